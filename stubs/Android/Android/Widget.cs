// Stand-in for Android.Widget: text views (setting Text raises TextChanged/AfterTextChanged, as on
// a device), buttons, images, layouts with their layout params, adapter views with adapters and
// filters, and toasts (recorded in Toast.Shown). The device types and picks through the
// Perform* entries.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Text.Method;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        private string _text = "";

        public TextView(Context context) : base(context)
        {
        }

        public string Text
        {
            get => _text;
            set
            {
                var before = _text;
                _text = value ?? "";
                TextChanged?.Invoke(this, new TextChangedEventArgs(_text, 0, before.Length, _text.Length));
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(new SpannedString(_text)));
                OnTextSet();
            }
        }

        public string Hint { get; set; }
        public float TextSize { get; set; }
        public GravityFlags Gravity { get; set; }
        public Typeface Typeface { get; private set; }
        public TypefaceStyle TypefaceStyle { get; private set; }
        public Color CurrentTextColor { get; private set; }
        public ColorStateList TextColors { get; private set; }
        public IKeyListener KeyListener { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        internal virtual void OnTextSet()
        {
        }

        /// <summary>
        /// The BufferType is ignored and only the string of the text is kept, so any spans are
        /// lost, unlike Android, which keeps the styled text.
        /// </summary>
        public void SetText(Java.Lang.ICharSequence text, BufferType type)
        {
            Text = text?.ToString();
        }

        public void Append(string text)
        {
            Text = _text + text;
        }

        public void SetTypeface(Typeface typeface, TypefaceStyle style)
        {
            Typeface = typeface;
            TypefaceStyle = style;
        }

        public void SetTextColor(Color color)
        {
            CurrentTextColor = color;
        }

        public void SetTextColor(ColorStateList colors)
        {
            TextColors = colors;
        }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            Focusable = true;
        }

        public int SelectionStart { get; private set; }

        public void SetSelection(int index)
        {
            SelectionStart = index;
        }
    }

    public class AutoCompleteTextView : EditText
    {
        private IListAdapter _adapter;

        public AutoCompleteTextView(Context context) : base(context)
        {
        }

        public IListAdapter Adapter
        {
            get => _adapter;
            set => _adapter = value;
        }

        public bool IsPopupShowing { get; private set; }

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

        /// <summary>Typed text filters the adapter's suggestions.</summary>
        internal override void OnTextSet()
        {
            (_adapter as IFilterable)?.Filter?.InvokeFilter(Text);
        }

        public void ShowDropDown()
        {
            IsPopupShowing = true;
        }

        public void DismissDropDown()
        {
            IsPopupShowing = false;
        }

        /// <summary>The device picks a suggestion: it becomes the text, then ItemClick is raised.</summary>
        public void PerformItemClick(int position)
        {
            var item = _adapter.GetItem(position)?.ToString();
            Text = item;
            IsPopupShowing = false;
            ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(null, this, position, position));
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
            Clickable = true;
        }
    }

    /// <summary>
    /// PerformClick does not toggle Checked here, unlike Android's CheckBox, where a click flips
    /// the checked state. Only setting Checked raises CheckedChange.
    /// </summary>
    public class CheckBox : Button
    {
        private bool _checked;

        public CheckBox(Context context) : base(context)
        {
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                CheckedChange?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler CheckedChange;
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public int ImageResource { get; private set; }
        public Drawable Drawable { get; private set; }

        public void SetImageResource(int resId)
        {
            ImageResource = resId;
            Drawable = null;
        }

        public void SetImageDrawable(Drawable drawable)
        {
            Drawable = drawable;
            ImageResource = 0;
        }
    }

    /// <summary>
    /// Children added without params get wrap-content margin params from ViewGroup, unlike
    /// Android's FrameLayout, whose default params match the parent in both directions.
    /// </summary>
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        /// <summary>
        /// The default is always wrap-content in both directions, unlike Android, where a vertical
        /// LinearLayout defaults to match-parent width.
        /// </summary>
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, 0f);
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height, float weight) : base(width, height)
            {
                Weight = weight;
            }

            public float Weight { get; set; }
        }
    }

    public enum LayoutRules
    {
        Above = 2,
        Below = 3,
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public IDictionary<LayoutRules, int> Rules { get; } = new Dictionary<LayoutRules, int>();

            public void AddRule(LayoutRules verb, int subject)
            {
                Rules[verb] = subject;
            }
        }
    }

    public class AdapterView : ViewGroup
    {
        private int _selectedItemPosition = -1;

        public AdapterView(Context context) : base(context)
        {
        }

        public int SelectedItemPosition => _selectedItemPosition;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// <summary>Selects an item (the device picks one, or the app sets it): raises ItemSelected
        /// when the selection changes.</summary>
        public void SetSelection(int position)
        {
            if (position == _selectedItemPosition)
                return;
            _selectedItemPosition = position;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, position, position));
        }

        /// <summary>No item selected any more (the list emptied); raises nothing.</summary>
        internal void ClearSelection()
        {
            _selectedItemPosition = -1;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public class AbsSpinner : AdapterView
    {
        public AbsSpinner(Context context) : base(context)
        {
        }

        public ISpinnerAdapter Adapter { get; set; }
    }

    public class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context)
        {
        }
    }

    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    public interface IFilterable
    {
        Filter Filter { get; }
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public event EventHandler DataSetChanged;

        public void NotifyDataSetChanged()
        {
            DataSetChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A list of items shown one per row of the given item layout.</summary>
    public class ArrayAdapter : BaseAdapter, IFilterable
    {
        private readonly List<Java.Lang.Object> _items = new List<Java.Lang.Object>();

        public ArrayAdapter(Context context, int textViewResourceId)
        {
            Context = context;
            ResourceId = textViewResourceId;
        }

        public Context Context { get; }
        public int ResourceId { get; }

        public override int Count => _items.Count;

        public override Java.Lang.Object GetItem(int position)
        {
            return _items[position];
        }

        /// <summary>
        /// No filter is given here, so an AutoCompleteTextView that uses a plain ArrayAdapter
        /// filters nothing, unlike Android, whose ArrayAdapter returns a filter that matches items
        /// by prefix.
        /// </summary>
        public virtual Filter Filter => null;
    }

    public class FilterResults : Java.Lang.Object
    {
        public Java.Lang.Object Values { get; set; }
        public int Count { get; set; }
    }

    /// <summary>Filters a list by a constraint; here the filtering runs at once on the caller's
    /// thread.</summary>
    public abstract class Filter : Java.Lang.Object
    {
        protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);

        protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);

        public void InvokeFilter(Java.Lang.ICharSequence constraint)
        {
            PublishResults(constraint, PerformFiltering(constraint));
        }

        public void InvokeFilter(string constraint)
        {
            InvokeFilter(constraint == null ? null : new SpannedString(constraint));
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast : Java.Lang.Object
    {
        private Toast(string text, ToastLength duration)
        {
            Text = text;
            Duration = duration;
        }

        /// <summary>Toasts shown, oldest first (the device prints and clears them).</summary>
        public static List<Toast> Shown { get; } = new List<Toast>();

        public string Text { get; }
        public ToastLength Duration { get; }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text, duration);
        }

        public static Toast MakeText(Context context, int resId, ToastLength duration)
        {
            return new Toast(context.Resources.GetString(resId), duration);
        }

        public void Show()
        {
            lock (Shown)
                Shown.Add(this);
        }
    }
}
