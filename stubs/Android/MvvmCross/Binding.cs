// Stand-in for MvvmCross's Android data binding: BindingInflate inflates a layout and binds each
// view's local:MvxBind ("Target Path; Target Converter(Path, Param)") to the owner's view model,
// following property changes along the path (dots and [key] indexers), writing edits back (Text,
// Checked, SelectedItem), running commands (Click, ItemClick, Refresh), and showing ItemsSource
// lists one local:MvxItemTemplate layout per item. View updates run on the UI thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Android.App;
using Android.Content.Res;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Converters;

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext
    {
        object DataContext { get; set; }
    }

    public class MvxBindingContext : IMvxBindingContext
    {
        private object _dataContext;

        public MvxBindingContext()
        {
        }

        public MvxBindingContext(object dataContext)
        {
            _dataContext = dataContext;
        }

        public object DataContext
        {
            get => _dataContext;
            set
            {
                if (ReferenceEquals(_dataContext, value))
                    return;
                _dataContext = value;
                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler DataContextChanged;
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }
}

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    public static class MvxBindingContextOwnerExtensions
    {
        /// <summary>Inflates the layout with the owner's activity (a fragment's host, or the
        /// activity itself) and binds it to the owner's binding context.</summary>
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
        {
            var context = (owner as global::Android.Support.V4.App.Fragment)?.Activity
                ?? owner as global::Android.Content.Context
                ?? Application.Context;
            var view = LayoutInflater.From(context).Inflate(resourceId, viewGroup);
            var root = viewGroup != null ? viewGroup.GetChildAt(viewGroup.ChildCount - 1) : view;
            MvvmCross.Platforms.Android.Binding.MvxLayoutBinder.BindTree(root, owner.BindingContext);
            return view;
        }
    }
}

namespace MvvmCross.Platforms.Android.Binding
{
    internal static class MvxLayoutBinder
    {
        public static void BindTree(View view, IMvxBindingContext context)
        {
            string template = null, bind = null;
            foreach (var attribute in view.Attributes)
            {
                if (attribute.Key.EndsWith("MvxItemTemplate"))
                    template = attribute.Value;
                else if (attribute.Key.EndsWith("MvxBind"))
                    bind = attribute.Value;
            }
            var isItemsHost = template != null || (bind != null && bind.Contains("ItemsSource"));
            if (template != null && view is ViewGroup host)
                MvxItems.For(host).TemplateId = ResourceTable.IdOfReference(template, false);
            if (bind != null)
                foreach (var description in MvxBindingDescription.Parse(bind))
                    new MvxViewBinding(view, context, description);
            if (view is ViewGroup group && !isItemsHost)
                for (var i = 0; i < group.ChildCount; i++)
                    BindTree(group.GetChildAt(i), context);
        }
    }

    internal class MvxBindingDescription
    {
        public string Target;
        public string Path = "";
        public string Converter;
        public string ConverterParameter;
        public string Fallback;
        public bool OneWay;

        /// <summary>"Target Path; Target Converter(Path, 'param'), FallbackValue=x, Mode=OneWay; ..."</summary>
        public static IEnumerable<MvxBindingDescription> Parse(string text)
        {
            foreach (var part in SplitTopLevel(text, ';').Select(p => p.Trim()).Where(p => p.Length > 0))
            {
                var space = part.IndexOfAny(new[] { ' ', '\t', '\n', '\r' });
                var description = new MvxBindingDescription { Target = space < 0 ? part : part.Substring(0, space) };
                var pieces = space < 0 ? new List<string> { "" } : SplitTopLevel(part.Substring(space + 1), ',');
                var main = pieces[0].Trim();
                var open = main.IndexOf('(');
                if (open > 0 && main.EndsWith(")"))
                {
                    description.Converter = main.Substring(0, open).Trim();
                    var inner = SplitTopLevel(main.Substring(open + 1, main.Length - open - 2), ',');
                    description.Path = inner[0].Trim();
                    if (inner.Count > 1)
                        description.ConverterParameter = Unquote(inner[1]);
                }
                else
                    description.Path = main;
                foreach (var option in pieces.Skip(1).Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2))
                {
                    switch (option[0].Trim())
                    {
                        case "Converter": description.Converter = option[1].Trim(); break;
                        case "ConverterParameter": description.ConverterParameter = Unquote(option[1]); break;
                        case "FallbackValue": description.Fallback = Unquote(option[1]); break;
                        // Only OneWay is told apart here. OneTime, OneWayToSource and any other
                        // mode bind as the default, where MvvmCross's OneTime reads the source
                        // once and then stops following it.
                        case "Mode": description.OneWay = option[1].Trim() == "OneWay"; break;
                    }
                }
                yield return description;
            }
        }

        private static string Unquote(string text)
        {
            text = text.Trim();
            return text.Length >= 2 && (text[0] == '\'' || text[0] == '"') ? text.Substring(1, text.Length - 2) : text;
        }

        private static List<string> SplitTopLevel(string text, char separator)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            char quote = '\0';
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (quote != '\0') { if (c == quote) quote = '\0'; }
                else if (c == '\'' || c == '"') quote = c;
                else if (c == '(' || c == '[') depth++;
                else if (c == ')' || c == ']') depth--;
                else if (c == separator && depth == 0) { parts.Add(text.Substring(start, i - start)); start = i + 1; }
            }
            parts.Add(text.Substring(start));
            return parts;
        }
    }

    /// <summary>Reads (and writes) a path such as A.B[key].C from a source, telling when any
    /// object along it changes.</summary>
    internal sealed class MvxPathObserver
    {
        private readonly List<(string Name, string Key)> _steps = new List<(string, string)>();
        private readonly List<Action> _unsubscribe = new List<Action>();
        private readonly object _root;
        private readonly Action _changed;

        public MvxPathObserver(object root, string path, Action changed)
        {
            _root = root;
            _changed = changed;
            foreach (var segment in path.Split('.').Select(s => s.Trim()).Where(s => s.Length > 0))
            {
                var bracket = segment.IndexOf('[');
                if (bracket != 0)
                    _steps.Add((bracket < 0 ? segment : segment.Substring(0, bracket), null));
                for (; bracket >= 0; bracket = segment.IndexOf('[', bracket + 1))
                    _steps.Add((null, segment.Substring(bracket + 1, segment.IndexOf(']', bracket) - bracket - 1).Trim('\'', '"', ' ')));
            }
        }

        /// <summary>The value at the end of the path (null when a step is missing or throws);
        /// subscribes to every object on the way.</summary>
        public object Value
        {
            get
            {
                lock (_unsubscribe)
                {
                    Unsubscribe();
                    var current = _root;
                    foreach (var step in _steps)
                    {
                        if (current == null)
                            return null;
                        Subscribe(current, step);
                        current = Read(current, step);
                    }
                    return current;
                }
            }
        }

        public void SetValue(object value)
        {
            var current = _root;
            for (var i = 0; i < _steps.Count - 1 && current != null; i++)
                current = Read(current, _steps[i]);
            if (current == null || _steps.Count == 0)
                return;
            var step = _steps[_steps.Count - 1];
            var property = step.Name != null ? Property(current.GetType(), step.Name) : Indexer(current.GetType());
            if (property == null || !property.CanWrite)
                return;
            var converted = ChangeType(value, property.PropertyType);
            property.SetValue(current, converted, step.Name != null ? null : new[] { ChangeType(step.Key, property.GetIndexParameters()[0].ParameterType) });
        }

        public void Unsubscribe()
        {
            foreach (var unsubscribe in _unsubscribe)
                unsubscribe();
            _unsubscribe.Clear();
        }

        private void Subscribe(object source, (string Name, string Key) step)
        {
            if (source is INotifyPropertyChanged notifying)
            {
                PropertyChangedEventHandler handler = (s, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == step.Name || (step.Name == null && e.PropertyName == "Item[]"))
                        _changed();
                };
                notifying.PropertyChanged += handler;
                _unsubscribe.Add(() => notifying.PropertyChanged -= handler);
            }
            if (step.Name == null && source is INotifyCollectionChanged collection && !(source is INotifyPropertyChanged))
            {
                NotifyCollectionChangedEventHandler handler = (s, e) => _changed();
                collection.CollectionChanged += handler;
                _unsubscribe.Add(() => collection.CollectionChanged -= handler);
            }
        }

        private static object Read(object source, (string Name, string Key) step)
        {
            try
            {
                if (step.Name != null)
                    return Property(source.GetType(), step.Name)?.GetValue(source);
                if (source is IList list && int.TryParse(step.Key, out var index))
                    return index >= 0 && index < list.Count ? list[index] : null;
                var indexer = Indexer(source.GetType());
                return indexer?.GetValue(source, new[] { ChangeType(step.Key, indexer.GetIndexParameters()[0].ParameterType) });
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>The most derived public property of that name (a "new" one hides its base's).</summary>
        internal static PropertyInfo Property(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                var property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.GetIndexParameters().Length == 0)
                    return property;
            }
            return null;
        }

        private static PropertyInfo Indexer(Type type)
        {
            for (; type != null; type = type.BaseType)
            {
                var indexer = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(p => p.GetIndexParameters().Length == 1);
                if (indexer != null)
                    return indexer;
            }
            return null;
        }

        internal static object ChangeType(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            if (type == typeof(string))
                return value.ToString();
            var target = Nullable.GetUnderlyingType(type) ?? type;
            try
            {
                if (target.IsEnum)
                    return Enum.Parse(target, value.ToString());
                return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
        }
    }

    /// <summary>One "Target Path" of a view: view updates from the source, edits and commands back.</summary>
    internal sealed class MvxViewBinding
    {
        private readonly View _view;
        private readonly IMvxBindingContext _context;
        private readonly MvxBindingDescription _description;
        private MvxPathObserver _observer;
        private bool _updatingView;

        public MvxViewBinding(View view, IMvxBindingContext context, MvxBindingDescription description)
        {
            _view = view;
            _context = context;
            _description = description;
            if (context is MvxBindingContext observable)
                observable.DataContextChanged += (s, e) => Application.RunOnUiThread(Rebind);
            switch (description.Target)
            {
                case "Text" when view is EditText text && !description.OneWay:
                    text.TextChanged += (s, e) => { if (!_updatingView) _observer?.SetValue(text.Text); };
                    break;
                case "Checked" when view is CheckBox checkBox && !description.OneWay:
                    checkBox.CheckedChange += (s, e) => { if (!_updatingView) _observer?.SetValue(checkBox.Checked); };
                    break;
                case "Click":
                    // The view's Enabled is left alone here, where MvvmCross's Click binding also
                    // sets Enabled from the command's CanExecute and updates it on
                    // CanExecuteChanged.
                    view.Click += (s, e) => Execute(null);
                    break;
                case "Refresh":
                case "RefreshCommand":
                    if (view is SwipeRefreshLayout refresher)
                        refresher.Refresh += (s, e) => Execute(null);
                    break;
                case "ItemClick":
                    if (view is ViewGroup list)
                        MvxItems.For(list).ItemClick = Execute;
                    break;
                case "SelectedItem":
                    if (view is AdapterView adapterView)
                    {
                        MvxItems.For(adapterView).SelectedItem = () => Value;
                        adapterView.ItemSelected += (s, e) =>
                        {
                            var items = MvxItems.For(adapterView).Items;
                            if (!_updatingView && e.Position >= 0 && e.Position < items.Count)
                                _observer?.SetValue(items[e.Position]);
                        };
                    }
                    break;
            }
            Rebind();
        }

        private object Value
        {
            get
            {
                var value = _observer?.Value;
                if (_description.Converter == null)
                    return value ?? _description.Fallback;
                var converter = MvxValueConverterRegistry.Current?.Find(_description.Converter);
                try
                {
                    // The target type passed is always object here, where MvvmCross passes the
                    // type of the view property being bound.
                    return converter == null ? value : converter.Convert(value, typeof(object), _description.ConverterParameter, CultureInfo.CurrentUICulture);
                }
                catch (Exception)
                {
                    return _description.Fallback;
                }
            }
        }

        private void Rebind()
        {
            _observer?.Unsubscribe();
            _observer = new MvxPathObserver(_context.DataContext, _description.Path, () => Application.RunOnUiThread(UpdateView));
            UpdateView();
        }

        private void Execute(object parameter)
        {
            if (Value is ICommand command && command.CanExecute(parameter))
                command.Execute(parameter);
        }

        private void UpdateView()
        {
            var value = Value;
            _updatingView = true;
            try
            {
                switch (_description.Target)
                {
                    case "Text":
                        var text = value?.ToString() ?? "";
                        if (_view is TextView textView && textView.Text != text)
                            textView.Text = text;
                        break;
                    case "Visibility":
                    case "Visible":
                        _view.Visibility = value is ViewStates state ? state : IsTrue(value) ? ViewStates.Visible : ViewStates.Gone;
                        break;
                    case "Hidden":
                        _view.Visibility = IsTrue(value) ? ViewStates.Gone : ViewStates.Visible;
                        break;
                    case "Enabled":
                        _view.Enabled = IsTrue(value);
                        break;
                    case "Checked":
                        if (_view is CheckBox checkBox)
                            checkBox.Checked = IsTrue(value);
                        break;
                    case "Refreshing":
                        if (_view is SwipeRefreshLayout refresher)
                            refresher.Refreshing = IsTrue(value);
                        break;
                    case "ItemsSource":
                        if (_view is ViewGroup list)
                            MvxItems.For(list).SetItems(value as IEnumerable);
                        break;
                    case "SelectedItem":
                        if (_view is AdapterView adapterView)
                            MvxItems.For(adapterView).Select(value);
                        break;
                    case "Click":
                    case "ItemClick":
                    case "Refresh":
                    case "RefreshCommand":
                        break;
                    default:
                        var property = MvxPathObserver.Property(_view.GetType(), _description.Target);
                        if (property != null && property.CanWrite)
                            property.SetValue(_view, MvxPathObserver.ChangeType(value, property.PropertyType));
                        break;
                }
            }
            catch (Exception)
            {
                // A value the view cannot take leaves the view as it was (as a failed binding does).
            }
            finally
            {
                _updatingView = false;
            }
        }

        private static bool IsTrue(object value)
        {
            return value is bool b ? b : value is int n ? n != 0 : value != null;
        }
    }

    /// <summary>A list view's items: one child per item, inflated from the item template and bound
    /// to the item; redrawn when the collection changes.</summary>
    public sealed class MvxItems
    {
        private static readonly ConditionalWeakTable<ViewGroup, MvxItems> _all = new ConditionalWeakTable<ViewGroup, MvxItems>();
        private readonly ViewGroup _view;
        private IEnumerable _source;
        private int _templateId;

        private MvxItems(ViewGroup view)
        {
            _view = view;
        }

        public static MvxItems For(ViewGroup view)
        {
            return _all.GetValue(view, v => new MvxItems(v));
        }

        /// <summary>Whether the view shows a bound list.</summary>
        public static bool IsBound(ViewGroup view)
        {
            return _all.TryGetValue(view, out var items) && items._source != null;
        }

        /// <summary>The items shown, in order.</summary>
        public IList<object> Items { get; private set; } = new List<object>();

        public int TemplateId
        {
            get => _templateId;
            set
            {
                _templateId = value;
                if (_source != null)
                    Render();
            }
        }

        internal Action<object> ItemClick { get; set; }
        internal Func<object> SelectedItem { get; set; }

        /// <summary>A tap on the item at position: its ItemClick command runs with the item.</summary>
        public bool PerformItemClick(int position)
        {
            if (position < 0 || position >= Items.Count)
                return false;
            if (_view is AdapterView adapterView && ItemClick == null)
            {
                adapterView.SetSelection(position);
                return true;
            }
            ItemClick?.Invoke(Items[position]);
            return ItemClick != null;
        }

        internal void SetItems(IEnumerable source)
        {
            if (ReferenceEquals(source, _source))
                return;
            if (_source is INotifyCollectionChanged old)
                old.CollectionChanged -= OnCollectionChanged;
            _source = source;
            if (_source is INotifyCollectionChanged collection)
                collection.CollectionChanged += OnCollectionChanged;
            Render();
        }

        internal void Select(object item)
        {
            var position = Items.IndexOf(item);
            if (position >= 0 && _view is AdapterView adapterView)
                adapterView.SetSelection(position);
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Application.Post(() =>
            {
                if (ReferenceEquals(sender, _source))
                    Render();
            });
        }

        private void Render()
        {
            List<object> items;
            try
            {
                items = _source?.Cast<object>().ToList() ?? new List<object>();
            }
            catch (InvalidOperationException)
            {
                // Changed while being read on another thread: read it again on a later turn.
                Application.Post(Render);
                return;
            }
            Items = items;
            // Every render removes all item views and inflates and binds one new view per item,
            // even for a single added or removed item. MvvmCross's list adapters create views only
            // for rows on screen and reuse them.
            _view.RemoveAllViews();
            foreach (var item in items)
            {
                View itemView;
                if (_templateId != 0)
                {
                    itemView = LayoutInflater.From(_view.Context).Inflate(_templateId, null);
                    MvxLayoutBinder.BindTree(itemView, new MvxBindingContext(item));
                }
                else
                    itemView = new TextView(_view.Context) { Text = item?.ToString() ?? "" };
                _view.AddView(itemView);
            }
            if (_view is AdapterView adapterView)
            {
                var selected = SelectedItem?.Invoke();
                if (selected != null && items.Contains(selected))
                    adapterView.SetSelection(items.IndexOf(selected));
                else if (adapterView.SelectedItemPosition >= items.Count)
                    adapterView.ClearSelection();
            }
        }
    }
}

namespace MvvmCross.Presenters.Hints
{
    /// <summary>A hint to the presenter to change what is shown.</summary>
    public abstract class MvxPresentationHint
    {
    }
}
