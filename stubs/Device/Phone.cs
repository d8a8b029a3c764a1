// The host's part: a "phone" that boots the app (the device's UI thread, data folder, application
// context, then the launcher activity through its lifecycle), starts and finishes activities as
// the app asks, runs the UI thread until the app is idle after each input, and prints the screen.
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.Diagnostics.Tracing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Com.Getkeepsafe.Taptargetview;
using Com.OneSignal;
using com.cunoraz.tagview;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Plugin.Location;
using Plugin.Connectivity;

namespace calrirel.Device
{
    public class Phone : IDisposable
    {
        private static readonly HttpWatch _http = new HttpWatch();
        private readonly UiThread _ui = new UiThread();
        private readonly List<Activity> _activities = new List<Activity>();
        private readonly HashSet<Activity> _resumed = new HashSet<Activity>();
        private readonly List<string> _notes = new List<string>();

        private Phone()
        {
        }

        /// <summary>True once every activity has finished.</summary>
        public bool Closed { get; private set; }

        public Activity Top => _activities.LastOrDefault();

        /// <summary>Starts the app as a phone does, keeping its data in dataFolder.</summary>
        public static Phone Boot(string dataFolder)
        {
            ThreadPool.SetMinThreads(Math.Max(32, Environment.ProcessorCount), Math.Max(32, Environment.ProcessorCount));
            var phone = new Phone();
            Application.AppFolder = AppContext.BaseDirectory;
            Application.DeviceDataPath = System.IO.Path.GetFullPath(dataFolder);
            Application.Context = new Application();
            Application.SynchronizationContext = phone._ui;
            Application.StartedIntents.Clear();
            Dialog.Showing.Clear();
            Toast.Shown.Clear();
            Snackbar.Shown.Clear();
            TapTargetView.Shown.Clear();
            MvxAndroidSetupSingleton.Reset();
            MvxAndroidLocationWatcher.Reset();
            OneSignal.Current.Reset();
            CrossConnectivity.Override = null;
            var launcher = Assembly.Load("calrirel.Droid").GetTypes()
                .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            phone.OnUiThread(() => phone.Launch(launcher), 0);
            return phone;
        }

        /// <summary>The phone is switched off: posts no longer wait for its UI thread.</summary>
        public void Dispose()
        {
            if (Application.SynchronizationContext == _ui)
                Application.SynchronizationContext = null;
            CrossConnectivity.Override = null;
        }

        /// <summary>One device command (tap, type, pick, ...); returns the screen after it.</summary>
        public string Run(string command)
        {
            var parts = command.Trim().Split(new[] { ' ' }, 2);
            var argument = parts.Length > 1 ? parts[1].Trim() : "";
            var wait = parts[0] == "wait" ? int.Parse(argument) : 0;
            OnUiThread(() =>
            {
                switch (parts[0])
                {
                    case "tap": Tap(argument); break;
                    case "type": TypeText(argument); break;
                    case "pick": Pick(argument); break;
                    case "refresh": With<SwipeRefreshLayout>(argument, v => v.PerformRefresh()); break;
                    case "swipe": var row = argument.Split(' '); With<RecyclerView>(row[0], v => v.ItemTouchHelper?.PerformSwipe(int.Parse(row[1]), Android.Support.V7.Widget.Helper.ItemTouchHelper.Left)); break;
                    case "map": WithMap(m => m.PerformMapClick(LatLngOf(argument))); break;
                    case "marker": WithMap(m => Marker(m, argument)); break;
                    case "back": Back(); break;
                    case "dialog": DialogButton(argument); break;
                    case "location": var at = LatLngOf(argument); MvxAndroidLocationWatcher.SetDeviceLocation(at.Latitude, at.Longitude); break;
                    case "notify": Notify(argument); break;
                    case "offline": CrossConnectivity.Override = false; break;
                    case "online": CrossConnectivity.Override = true; break;
                    case "wait": break;
                    default: _notes.Add("? commands: tap, type, pick, refresh, swipe, map, marker, back, dialog, location, notify, offline, online, wait, quit"); break;
                }
            }, wait);
            return Screen();
        }

        // ----- commands

        private void Tap(string name)
        {
            var view = Find(name);
            if (view == null && name == "home" && Top != null)
            {
                Top.OnOptionsItemSelected(new HomeItem());
                return;
            }
            if (view == null)
                return;
            if (view is EditText)
                view.RequestFocus();
            if (view is CheckBox checkBox)
                checkBox.Checked = !checkBox.Checked;
            view.PerformClick();
        }

        private void TypeText(string argument)
        {
            var parts = argument.Split(new[] { ' ' }, 2);
            With<TextView>(parts[0], view =>
            {
                view.RequestFocus();
                view.Text = parts.Length > 1 ? parts[1] : "";
            });
        }

        private void Pick(string argument)
        {
            var parts = argument.Split(' ');
            var position = int.Parse(parts[parts.Length - 1]);
            var view = Find(parts[0]);
            switch (view)
            {
                case null: return;
                case AutoCompleteTextView field when field.Adapter == null || position >= field.Adapter.Count: _notes.Add("? " + parts[0] + " offers no item " + position); break;
                case AutoCompleteTextView field: field.PerformItemClick(position); break;
                case TagView tags: tags.PerformTagClick(position); break;
                case ViewGroup list when MvxItems.IsBound(list): MvxItems.For(list).PerformItemClick(position); break;
                case AdapterView spinner: spinner.SetSelection(position); break;
                default: _notes.Add("? " + parts[0] + " has no items"); break;
            }
        }

        private void Back()
        {
            var dialog = Dialog.Showing.LastOrDefault();
            if (dialog != null)
                dialog.Cancel();
            else
                Top?.OnBackPressed();
        }

        private void DialogButton(string argument)
        {
            if (Dialog.Showing.LastOrDefault() is AlertDialog dialog)
            {
                var buttons = Buttons(dialog);
                var index = int.TryParse(argument, out var n) ? n - 1 : buttons.FindIndex(b => b.Text == argument);
                if (index >= 0 && index < buttons.Count)
                    dialog.PerformButtonClick(buttons[index].Which);
                else
                    _notes.Add("? no button " + argument);
                return;
            }
            var snackbar = Snackbar.Shown.LastOrDefault(s => s.ActionText == argument || argument == "1");
            if (snackbar != null)
                snackbar.PerformAction();
            else
                _notes.Add("? no dialog");
        }

        private void Notify(string invoiceId)
        {
            var data = invoiceId.Length == 0 ? new Dictionary<string, object>() : new Dictionary<string, object> { ["invoiceId"] = invoiceId };
            if (!OneSignal.Current.PerformNotificationOpened("", data))
                _notes.Add("(the app registered no notification-opened handler)");
        }

        private void Marker(GoogleMap map, string text)
        {
            var marker = map.Markers.FirstOrDefault(m => m.Title == text || m.Snippet == text)
                ?? map.Markers.FirstOrDefault(m => (m.Title ?? "").Contains(text) || (m.Snippet ?? "").Contains(text));
            if (marker != null)
                map.PerformMarkerClick(marker);
            else
                _notes.Add("? no marker " + text);
        }

        private void With<T>(string name, Action<T> action) where T : View
        {
            if (Find(name) is T view)
                action(view);
            else if (Find(name) != null)
                _notes.Add("? " + name + " is not a " + typeof(T).Name);
        }

        private void WithMap(Action<GoogleMap> action)
        {
            var map = Views(Roots()).OfType<MapView>().FirstOrDefault();
            if (map != null)
                action(map.Map);
            else
                _notes.Add("? no map on screen");
        }

        private static LatLng LatLngOf(string argument)
        {
            var parts = argument.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            return new LatLng(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
        }

        /// <summary>The visible view of that id name: in the open dialog first, then the screen.</summary>
        private View Find(string name)
        {
            var view = Views(Roots()).FirstOrDefault(v => NameOf(v) == name);
            if (view == null && name != "home")
                _notes.Add("? no view " + name + " on screen");
            return view;
        }

        private IEnumerable<View> Roots()
        {
            foreach (var dialog in Dialog.Showing.ToArray().Reverse())
                yield return dialog.Window.DecorView;
            if (Top != null)
                yield return Top.Window.DecorView;
        }

        /// <summary>Visible views, depth first (a closed drawer's content left out).</summary>
        private static IEnumerable<View> Views(IEnumerable<View> roots)
        {
            foreach (var root in roots)
            {
                if (root.Visibility != ViewStates.Visible)
                    continue;
                yield return root;
                if (!(root is ViewGroup group))
                    continue;
                var children = Enumerable.Range(0, group.ChildCount).Select(group.GetChildAt);
                if (group is DrawerLayout drawer && !drawer.IsDrawerOpen(Android.Support.V4.View.GravityCompat.Start))
                    children = children.Take(1);
                foreach (var view in Views(children))
                    yield return view;
            }
        }

        // ----- the device's UI thread and activities

        private void OnUiThread(Action action, int minimumMilliseconds)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(_ui);
            try
            {
                Guard(action);
                Settle(minimumMilliseconds);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>Runs the UI thread until it has had nothing to do for a while and no HTTP
        /// request is in flight (at most 10 s past the minimum).</summary>
        private void Settle(int minimumMilliseconds)
        {
            var clock = Stopwatch.StartNew();
            var quietSince = 0L;
            while (true)
            {
                var worked = _ui.RunPending(Guard);
                Guard(() => worked |= Activities());
                if (worked)
                    quietSince = clock.ElapsedMilliseconds;
                else if (clock.ElapsedMilliseconds >= minimumMilliseconds && clock.ElapsedMilliseconds - quietSince >= 300 && HttpWatch.InFlight <= 0)
                {
                    if (!LayoutPass())
                        return;
                    quietSince = clock.ElapsedMilliseconds;
                }
                if (clock.ElapsedMilliseconds > minimumMilliseconds + 10000)
                    return;
                if (!worked)
                    _ui.WaitForPost(20);
            }
        }

        /// <summary>As a layout would: a shown spinner with items and no selection selects its
        /// first item; a screen with no view focused gives its first edit field the focus.</summary>
        private bool LayoutPass()
        {
            foreach (var spinner in Views(Roots()).OfType<AbsSpinner>())
            {
                var count = MvxItems.IsBound(spinner) ? MvxItems.For(spinner).Items.Count : spinner.Adapter?.Count ?? 0;
                if (count > 0 && spinner.SelectedItemPosition < 0)
                {
                    Guard(() => spinner.SetSelection(0));
                    return true;
                }
            }
            var shown = Dialog.Showing.Count == 0 && Top != null ? Views(new[] { Top.Window.DecorView }).ToList() : new List<View>();
            var field = shown.OfType<EditText>().FirstOrDefault(e => e.Focusable && e.Enabled);
            if (field != null && !shown.Any(v => v.IsFocused))
            {
                Guard(() => field.RequestFocus());
                return true;
            }
            return false;
        }

        /// <summary>Starts the activities the app asked for and takes away finished ones.</summary>
        private bool Activities()
        {
            var changed = false;
            while (true)
            {
                Android.Content.Intent intent;
                lock (Application.StartedIntents)
                {
                    if (Application.StartedIntents.Count == 0)
                        break;
                    intent = Application.StartedIntents[0];
                    Application.StartedIntents.RemoveAt(0);
                }
                changed = true;
                // An intent for the activity type already on top, when that type is declared
                // SingleTop, only counts as a change here. Android would pass the intent to that
                // activity's OnNewIntent, but here the intent is dropped and no lifecycle call is
                // made.
                if (intent.ActivityType == null)
                    _notes.Add("opened: " + (intent.Action ?? "") + " " + (intent.DataString ?? intent.Component?.ClassName ?? ""));
                else if (Top != null && !Top.IsFinishing && Top.GetType() == intent.ActivityType
                    && intent.ActivityType.GetCustomAttribute<ActivityAttribute>()?.LaunchMode == Android.Content.PM.LaunchMode.SingleTop)
                    continue;
                else
                    Launch(intent.ActivityType);
            }
            if (_activities.Any(a => a.IsAffinityFinished))
                foreach (var activity in _activities)
                    if (!activity.IsFinishing)
                        activity.Finish();
            // A finished activity that is still resumed is paused and stopped, and then dropped
            // from the stack. PerformDestroy is never called, although Android would also run
            // OnDestroy on it.
            foreach (var activity in _activities.Where(a => a.IsFinishing).ToList())
            {
                if (_resumed.Remove(activity))
                {
                    activity.PerformPause();
                    activity.PerformStop();
                }
                _activities.Remove(activity);
                changed = true;
            }
            if (Top != null && !_resumed.Contains(Top))
            {
                _resumed.Add(Top);
                Top.PerformStart();
                Top.PerformResume();
            }
            Closed = _activities.Count == 0;
            return changed;
        }

        private void Launch(Type type)
        {
            var previous = Top;
            if (previous != null && _resumed.Contains(previous))
                previous.PerformPause();
            var activity = (Activity)Activator.CreateInstance(type);
            _activities.Add(activity);
            activity.PerformCreate(null);
            if (!activity.IsFinishing)
            {
                activity.PerformStart();
                activity.PerformPostCreate(null);
                activity.PerformResume();
                _resumed.Add(activity);
            }
            if (previous != null && _resumed.Remove(previous))
                previous.PerformStop();
        }

        private void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                var inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                _notes.Add("!! crash: " + inner.GetType().Name + ": " + inner.Message + " " + inner.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
            }
        }

        // ----- the screen

        public string Screen()
        {
            var text = new StringBuilder();
            lock (_notes)
            {
                foreach (var note in _notes)
                    text.AppendLine(note);
                _notes.Clear();
            }
            if (Closed || Top == null)
                return text.AppendLine("(the app is closed)").ToString();
            text.AppendLine("== " + Top.GetType().Name + " ==");
            var toolbar = Views(new[] { Top.Window.DecorView }).OfType<Toolbar>().FirstOrDefault();
            var title = !string.IsNullOrEmpty(toolbar?.Title) ? toolbar.Title : toolbar == null ? null : Texts(toolbar).FirstOrDefault();
            if (title != null)
                text.AppendLine("title: " + title);
            foreach (var dialog in Dialog.Showing.ToArray())
                text.AppendLine(Describe(dialog));
            foreach (var toast in Take(Toast.Shown, t => true))
                text.AppendLine("toast: " + toast.Text);
            foreach (var snackbar in Take(Snackbar.Shown, s => s.Duration != Snackbar.LengthIndefinite))
                text.AppendLine("snackbar: " + snackbar.Text + (snackbar.ActionText != null ? " [" + snackbar.ActionText + "]" : ""));
            foreach (var hint in Take(TapTargetView.Shown, t => true))
                text.AppendLine("hint: " + hint.Title + (string.IsNullOrEmpty(hint.Description) ? "" : " - " + hint.Description));
            // An animation started since the last screen has run by now: it is shown once, then ends.
            foreach (var view in Views(new[] { Top.Window.DecorView }).Where(v => v.Animation != null).ToList())
            {
                text.AppendLine("animation: " + NameOf(view) + " " + view.Animation.ResourceId);
                view.ClearAnimation();
            }
            Print(Top.Window.DecorView, 0, text);
            return text.ToString();
        }

        private static List<T> Take<T>(List<T> shown, Func<T, bool> remove)
        {
            lock (shown)
            {
                var all = shown.ToList();
                shown.RemoveAll(x => remove(x));
                return all;
            }
        }

        private static string Describe(Dialog dialog)
        {
            if (dialog is ProgressDialog progress)
                return "progress: " + progress.Message;
            if (!(dialog is AlertDialog alert))
                return "dialog: " + string.Join(" | ", Texts(dialog.Window.DecorView));
            var title = alert.Title ?? (alert.CustomTitle != null ? string.Join(" ", Texts(alert.CustomTitle)) : null);
            var buttons = Buttons(alert).Select((b, i) => "[" + (i + 1) + "] " + b.Text);
            return "dialog: " + (string.IsNullOrEmpty(title) ? "" : title + ": ") + alert.Message?.Replace("\r", "").Replace("\n", " ") + "  " + string.Join("  ", buttons);
        }

        private static List<(int Which, string Text)> Buttons(AlertDialog dialog)
        {
            return new[] { AlertDialog.ButtonPositive, AlertDialog.ButtonNegative, AlertDialog.ButtonNeutral }
                .Where(dialog.ButtonTexts.ContainsKey).Select(w => (w, dialog.ButtonTexts[w])).ToList();
        }

        private static void Print(View view, int depth, StringBuilder text)
        {
            if (view.Visibility != ViewStates.Visible)
                return;
            var name = NameOf(view);
            var line = Line(view, name);
            var indent = new string(' ', depth * 2);
            if (line != null)
                text.AppendLine(indent + line);
            var childDepth = line != null ? depth + 1 : depth;
            if (view is MapView map)
            {
                var camera = map.Map.CameraPosition;
                text.AppendLine(indent + "  camera " + Format(camera.Target) + " zoom " + camera.Zoom.ToString(CultureInfo.InvariantCulture));
                foreach (var marker in map.Map.Markers.Where(m => m.Visible))
                    text.AppendLine(indent + "  marker " + Format(marker.Position) + " " + marker.Title + (string.IsNullOrEmpty(marker.Snippet) ? "" : " (" + marker.Snippet + ")"));
                return;
            }
            if (!(view is ViewGroup group))
                return;
            if ((group is RecyclerView || MvxItems.IsBound(group)) && !(group is AbsSpinner))
            {
                for (var i = 0; i < group.ChildCount; i++)
                    if (group.GetChildAt(i).Visibility == ViewStates.Visible)
                        text.AppendLine(indent + "  [" + i + "] " + string.Join(" | ", Texts(group.GetChildAt(i))));
                return;
            }
            if (group is AbsSpinner)
                return;
            for (var i = 0; i < group.ChildCount; i++)
            {
                if (group is DrawerLayout drawer && i == 1)
                {
                    text.AppendLine(indent + "drawer (" + (drawer.IsDrawerOpen(Android.Support.V4.View.GravityCompat.Start) ? "open" : "closed") + "):");
                    childDepth = depth + 1;
                }
                Print(group.GetChildAt(i), childDepth, text);
            }
        }

        /// <summary>"name Type 'text'" for a view worth a line, else null.</summary>
        private static string Line(View view, string name)
        {
            var type = view.GetType().Name;
            switch (view)
            {
                case AutoCompleteTextView field:
                    var suggestions = field.Adapter != null && field.Adapter.Count > 0 && (field.IsPopupShowing || field.IsFocused)
                        ? "  suggestions: " + string.Join(" | ", Enumerable.Range(0, field.Adapter.Count).Select(i => "[" + i + "] " + field.Adapter.GetItem(i)))
                        : "";
                    return Join(name, type, Quote(field.Text, field.Hint) + suggestions);
                case CheckBox checkBox:
                    return Join(name, type, (checkBox.Checked ? "[x] " : "[ ] ") + Quote(checkBox.Text, null));
                case EditText edit:
                    return Join(name, type, Quote(edit.Text, edit.Hint));
                case TextView textView:
                    return name == null && string.IsNullOrEmpty(textView.Text) ? null : Join(name, type, Quote(textView.Text, null));
                case AbsSpinner spinner:
                    var items = MvxItems.IsBound(spinner)
                        ? MvxItems.For(spinner).Items.Select((item, i) => string.Join(" ", Texts(spinner.GetChildAt(i))))
                        : Enumerable.Range(0, spinner.Adapter?.Count ?? 0).Select(i => spinner.Adapter.GetItem(i)?.ToString());
                    return Join(name, type, string.Join(" | ", items.Select((t, i) => (i == spinner.SelectedItemPosition ? "*" : "") + "[" + i + "] " + t)));
                case TagView tags:
                    return Join(name, type, string.Join(" | ", tags.mTags.Select((t, i) => "[" + i + "] " + t.text + (t.layoutColor == 0 ? "" : " #" + (t.layoutColor & 0xFFFFFF).ToString("X6")))));
                case MapView _:
                    return Join(name ?? "map", type, "");
                case FFImageLoading.Views.ImageViewAsync image:
                    return name == null ? null : Join(name, type, image.ImageSource ?? "");
                case Com.Wang.Avi.AVLoadingIndicatorView avi:
                    return Join(name, type, avi.IsShown ? "(loading)" : "");
                default:
                    return name == null ? null : Join(name, type, "");
            }
        }

        private static string Join(string name, string type, string rest)
        {
            return ((name == null ? "" : name + " ") + type + (rest.Length > 0 ? " " + rest : "")).Trim();
        }

        private static string Quote(string text, string hint)
        {
            return "\"" + (text ?? "") + "\"" + (string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(hint) ? " (hint: " + hint + ")" : "");
        }

        /// <summary>The texts shown in a view and its visible children.</summary>
        private static IEnumerable<string> Texts(View view)
        {
            return Views(new[] { view }).OfType<TextView>().Select(t => t is CheckBox c ? (c.Checked ? "[x] " : "[ ] ") + c.Text : t.Text)
                .Where(t => !string.IsNullOrEmpty(t));
        }

        private static string NameOf(View view)
        {
            if (view.Id == View.NoId || view.Id == 0)
                return null;
            try
            {
                return Application.Context.Resources.GetResourceEntryName(view.Id);
            }
            catch (Java.Lang.Exception)
            {
                return null;
            }
        }

        private static string Format(LatLng at)
        {
            return at == null ? "-" : at.Latitude.ToString("0.######", CultureInfo.InvariantCulture) + "," + at.Longitude.ToString("0.######", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Stands in for the toolbar's up button when tapping "home". Only ItemId is given, with
        /// Android.Resource.Id.Home, while Android's menu items carry a title, icon and other state
        /// as well.
        /// </summary>
        private class HomeItem : IMenuItem
        {
            public int ItemId => Android.Resource.Id.Home;
        }

        /// <summary>The device's UI thread: work posted from any thread, run when the device pumps.</summary>
        private sealed class UiThread : SynchronizationContext
        {
            private readonly Queue<(SendOrPostCallback Callback, object State)> _queue = new Queue<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (_queue)
                {
                    _queue.Enqueue((d, state));
                    Monitor.PulseAll(_queue);
                }
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Current == this)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    Post(s => { try { d(s); } finally { done.Set(); } }, state);
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;

            public bool RunPending(Action<Action> guard)
            {
                var ran = false;
                var catchUp = 500;
                while (true)
                {
                    (SendOrPostCallback Callback, object State) work;
                    lock (_queue)
                    {
                        if (_queue.Count == 0)
                            return ran;
                        work = _queue.Dequeue();
                    }
                    ran = true;
                    guard(() => work.Callback(work.State));
                    // A phone's UI thread is the slow one: work queued for the background starts
                    // before the next post runs.
                    for (var waited = 0; ThreadPool.PendingWorkItemCount > 0 && waited < 50 && catchUp > 0; waited += 2, catchUp -= 2)
                        Thread.Sleep(2);
                }
            }

            public void WaitForPost(int milliseconds)
            {
                lock (_queue)
                    if (_queue.Count == 0)
                        Monitor.Wait(_queue, milliseconds);
            }
        }

        /// <summary>Counts the app's HTTP requests in flight (the runtime's System.Net.Http events).</summary>
        private sealed class HttpWatch : EventListener
        {
            public static int InFlight;

            protected override void OnEventSourceCreated(EventSource eventSource)
            {
                if (eventSource.Name == "System.Net.Http")
                    EnableEvents(eventSource, EventLevel.Informational);
            }

            protected override void OnEventWritten(EventWrittenEventArgs eventData)
            {
                if (eventData.EventName == "RequestStart")
                    Interlocked.Increment(ref InFlight);
                else if (eventData.EventName == "RequestStop")
                    Interlocked.Decrement(ref InFlight);
            }
        }
    }
}
