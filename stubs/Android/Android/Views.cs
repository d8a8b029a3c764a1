// Stand-in for Android.Views: views keep their properties, children, attributes (as written in the
// layout) and handlers, and raise events only when the app or the device acts on them
// (PerformClick, text set, focus requested); nothing is measured or drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views.Animations;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        Right = 5,
        CenterHorizontal = 1,
    }

    public enum TextAlignment
    {
        Gravity = 1,
    }

    public enum LayoutDirection
    {
        Ltr = 0,
        Rtl = 1,
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
    }

    [Flags]
    public enum SoftInput
    {
        AdjustResize = 16,
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    public interface IViewParent
    {
    }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        private static View _focused;
        private static readonly IBinder _windowToken = new Binder();

        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public int Id { get; set; } = NoId;

        /// <summary>The attributes the layout wrote on this view ("android:id", "local:MvxBind", ...).</summary>
        public IDictionary<string, string> Attributes { get; } = new Dictionary<string, string>();

        public ViewStates Visibility { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public IViewParent Parent { get; internal set; }
        public bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        public bool LongClickable { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public bool IsFocused => _focused == this;
        /// <summary>
        /// Every view returns this one shared token, even a view never added to a window, unlike
        /// Android, where a view that is not attached to a window gives null.
        /// </summary>
        public IBinder WindowToken => _windowToken;
        public Drawable Background { get; private set; }
        public LayoutDirection LayoutDirection { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public Android.Views.Animations.Animation Animation { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }
        public bool DrawingCacheEnabled { get; set; }

        public event EventHandler Click;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        /// <summary>A tap on the view.</summary>
        public bool PerformClick()
        {
            if (Click == null)
                return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Focus is always taken and true returned, even for a view that is not focusable, is
        /// disabled or is hidden, unlike Android, which refuses focus to such views and returns
        /// false.
        /// </summary>
        public bool RequestFocus()
        {
            if (_focused == this)
                return true;
            var previous = _focused;
            _focused = this;
            previous?.FocusChange?.Invoke(previous, new FocusChangeEventArgs(false));
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            return true;
        }

        public void ClearFocus()
        {
            if (_focused != this)
                return;
            _focused = null;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
        }

        public View FindViewById(int id)
        {
            return FindViewTraversal(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        internal virtual View FindViewTraversal(int id)
        {
            return Id == id ? this : null;
        }

        public void SetBackgroundDrawable(Drawable background)
        {
            Background = background;
        }

        public void StartAnimation(Android.Views.Animations.Animation animation)
        {
            Animation = animation;
        }

        public void ClearAnimation()
        {
            Animation = null;
        }

        /// <summary>
        /// Nothing is measured here, so MeasuredWidth and MeasuredHeight stay 0, unlike Android,
        /// which sets them from the specs. Only Layout sets a size.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
        }

        public void Layout(int l, int t, int r, int b)
        {
            Width = r - l;
            Height = b - t;
        }

        public void BuildDrawingCache()
        {
        }

        /// <summary>
        /// Each call returns a new, empty Bitmap rather than a picture of the view, since nothing
        /// is drawn.
        /// </summary>
        public Bitmap GetDrawingCache(bool autoScale)
        {
            return new Bitmap();
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode)
            {
                return size | (int)mode;
            }
        }
    }

    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => _children.Count;

        public View GetChildAt(int index)
        {
            return index >= 0 && index < _children.Count ? _children[index] : null;
        }

        public int IndexOfChild(View child)
        {
            return _children.IndexOf(child);
        }

        public void AddView(View child)
        {
            AddView(child, -1);
        }

        /// <summary>
        /// A child that already has a parent is simply moved under this one, and an index past the
        /// end appends. Android throws in both cases.
        /// </summary>
        public void AddView(View child, int index)
        {
            if (child.LayoutParameters == null)
                child.LayoutParameters = GenerateDefaultLayoutParams();
            child.Parent = this;
            if (index < 0 || index > _children.Count)
                _children.Add(child);
            else
                _children.Insert(index, child);
        }

        public void RemoveView(View view)
        {
            if (_children.Remove(view))
                view.Parent = null;
        }

        public void RemoveViewAt(int index)
        {
            RemoveView(_children[index]);
        }

        public void RemoveAllViews()
        {
            while (_children.Count > 0)
                RemoveViewAt(0);
        }

        protected virtual LayoutParams GenerateDefaultLayoutParams()
        {
            return new MarginLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id)
                return this;
            foreach (var child in _children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                    return found;
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper(Context baseContext, int themeResId) : base(baseContext)
        {
            ThemeResId = themeResId;
        }

        public int ThemeResId { get; }
    }

    /// <summary>A window: its decor view holds the content view.</summary>
    public class Window : Java.Lang.Object
    {
        public Window(Context context)
        {
            DecorView = new Android.Widget.FrameLayout(context);
        }

        public ViewGroup DecorView { get; }
        public SoftInput SoftInputMode { get; private set; }

        public void SetContentView(View view)
        {
            DecorView.RemoveAllViews();
            DecorView.AddView(view);
        }

        public View FindViewById(int id)
        {
            return DecorView.FindViewById(id);
        }

        public void SetSoftInputMode(SoftInput mode)
        {
            SoftInputMode = mode;
        }
    }

    public class Display : Java.Lang.Object
    {
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    internal class WindowManager : Java.Lang.Object, IWindowManager
    {
        public static readonly WindowManager Instance = new WindowManager();

        public Display DefaultDisplay { get; } = new Display();
    }
}

namespace Android.Views.Animations
{
    /// <summary>An animation resource, only named by its id (nothing moves).</summary>
    public class Animation : Java.Lang.Object
    {
        public Animation(int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; }
    }

    public static class AnimationUtils
    {
        /// <summary>
        /// Any id gives an animation here, even one that names no resource, unlike Android, which
        /// throws when the resource is not found.
        /// </summary>
        public static Animation LoadAnimation(Context context, int id)
        {
            return new Animation(id);
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
    }

    public class InputMethodManager : Java.Lang.Object
    {
        public bool IsSoftInputShown { get; set; }

        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags)
        {
            var wasShown = IsSoftInputShown;
            IsSoftInputShown = false;
            return wasShown;
        }
    }
}
