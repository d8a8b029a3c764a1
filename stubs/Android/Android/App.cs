// Stand-in for Android.App: the application (device-wide state: app context, UI-thread context,
// folders, started intents), activities with their window, and dialogs, which record what is
// shown (Dialog.Showing) and whose buttons the device can press.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        private static Context _context;
        private static string _deviceDataPath;

        public Application() : base(null)
        {
        }

        /// <summary>The application context (set by the device; a plain Application otherwise).</summary>
        public static Context Context
        {
            get => _context ?? (_context = new Application());
            set => _context = value;
        }

        /// <summary>The UI thread's context; the device sets it. RunOnUiThread and the stand-ins'
        /// own deferred work post to it (and run inline while it is unset).</summary>
        public static SynchronizationContext SynchronizationContext { get; set; }

        /// <summary>The folder the app is deployed in (Properties/AndroidManifest.xml, Resources/).</summary>
        public static string AppFolder { get; set; } = AppContext.BaseDirectory;

        /// <summary>The device's data folder (shared preferences); default device-data/ under the
        /// current folder.</summary>
        public static string DeviceDataPath
        {
            get => _deviceDataPath ?? Path.Combine(Directory.GetCurrentDirectory(), "device-data");
            set => _deviceDataPath = value;
        }

        /// <summary>Intents the app asked to start, in order; the device starts them.</summary>
        public static List<Intent> StartedIntents { get; } = new List<Intent>();

        internal static bool IsOnUiThread => SynchronizationContext == null || SynchronizationContext.Current == SynchronizationContext;

        /// <summary>Runs now when on the UI thread, else posts to it.</summary>
        internal static void RunOnUiThread(Action action)
        {
            if (IsOnUiThread)
                action();
            else
                SynchronizationContext.Post(_ => action(), null);
        }

        /// <summary>Work Android does on a later turn of the UI thread (inline while no UI thread).</summary>
        internal static void Post(Action action)
        {
            if (SynchronizationContext == null)
                action();
            else
                SynchronizationContext.Post(_ => action(), null);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public bool MainLauncher { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : ContextThemeWrapper
    {
        private Window _window;
        private FragmentManager _fragmentManager;

        public Activity() : base(null, 0)
        {
        }

        public Window Window => _window ?? (_window = new Window(this));

        public IWindowManager WindowManager => Android.Views.WindowManager.Instance;

        public FragmentManager FragmentManager => _fragmentManager ?? (_fragmentManager = new FragmentManager());

        public bool IsFinishing { get; private set; }

        /// <summary>
        /// These lifecycle callbacks are empty in this stub. On Android the base versions do work
        /// of their own, and an override that does not call them throws SuperNotCalledException.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        public void Finish()
        {
            // Here Finish only sets the flag. On Android it also closes the activity and runs its
            // pause, stop and destroy callbacks.
            IsFinishing = true;
        }

        /// <summary>Closes this and every other activity of the app (the device ends the app).</summary>
        public void FinishAffinity()
        {
            IsFinishing = true;
            IsAffinityFinished = true;
        }

        public bool IsAffinityFinished { get; private set; }

        public void SetContentView(int layoutResID)
        {
            Window.SetContentView(LayoutInflater.From(this).Inflate(layoutResID, null));
        }

        public View FindViewById(int id)
        {
            return Window.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        public void RunOnUiThread(Action action)
        {
            Application.RunOnUiThread(action);
        }

        /// <summary>
        /// Empty in this stub; on Android it makes the activity rebuild its options menu.
        /// </summary>
        public void InvalidateOptionsMenu()
        {
        }

        // The device drives the lifecycle through these.
        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        public void PerformStart() => OnStart();
        public void PerformPostCreate(Bundle savedInstanceState) => OnPostCreate(savedInstanceState);
        public void PerformResume() => OnResume();
        public void PerformPause() => OnPause();
        public void PerformStop() => OnStop();
    }

    /// <summary>The framework fragment (the app uses the support library's).</summary>
    public class Fragment : Java.Lang.Object
    {
    }

    public class FragmentManager : Java.Lang.Object
    {
    }

    public class Dialog : Java.Lang.Object
    {
        private Window _window;

        public Dialog(Context context)
        {
            Context = context;
        }

        /// <summary>Dialogs on screen, oldest first.</summary>
        public static List<Dialog> Showing { get; } = new List<Dialog>();

        public Context Context { get; }
        public Window Window => _window ?? (_window = new Window(Context));
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool CanceledOnTouchOutside { get; private set; } = true;

        public void SetCancelable(bool flag)
        {
            Cancelable = flag;
        }

        public void SetCanceledOnTouchOutside(bool cancel)
        {
            CanceledOnTouchOutside = cancel;
        }

        public virtual void Show()
        {
            lock (Showing)
            {
                if (IsShowing)
                    return;
                IsShowing = true;
                Showing.Add(this);
            }
        }

        public void Dismiss()
        {
            lock (Showing)
            {
                IsShowing = false;
                Showing.Remove(this);
            }
        }

        /// <summary>Back pressed on the dialog: closes it when cancelable.</summary>
        public void Cancel()
        {
            // This stub closes the dialog only when it is cancelable. Android's Dialog.Cancel
            // closes it whatever Cancelable says and also calls its cancel listener; Cancelable
            // there governs only the Back key and outside touches.
            if (Cancelable)
                Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;
        public const int ButtonNeutral = -3;

        private readonly Dictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> _buttons =
            new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

        protected internal AlertDialog(Context context) : base(context)
        {
        }

        public string Title { get; internal set; }
        public View CustomTitle { get; internal set; }
        public string Message { get; private set; }

        /// <summary>The button texts set, by ButtonPositive/Negative/Neutral.</summary>
        public IReadOnlyDictionary<int, string> ButtonTexts
        {
            get
            {
                var texts = new Dictionary<int, string>();
                foreach (var button in _buttons)
                    texts[button.Key] = button.Value.Text;
                return texts;
            }
        }

        public void SetMessage(string message)
        {
            Message = message;
            if (Window.FindViewById(Android.Resource.Id.Message) is TextView view)
                view.Text = message;
        }

        internal void SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            _buttons[which] = (text, handler);
        }

        /// <summary>The device presses a button: its handler runs, then the dialog closes.</summary>
        public void PerformButtonClick(int which)
        {
            if (_buttons.TryGetValue(which, out var button))
                button.Handler?.Invoke(this, new DialogClickEventArgs(which));
            Dismiss();
        }

        public override void Show()
        {
            if (Window.DecorView.ChildCount == 0)
            {
                var content = new LinearLayout(Context);
                if (CustomTitle != null)
                    content.AddView(CustomTitle);
                content.AddView(new TextView(Context) { Id = Android.Resource.Id.Message, Text = Message ?? "" });
                content.AddView(new TextView(Context) { Id = Android.Resource.Id.MessageArea });
                foreach (var (id, which) in new[] { (Android.Resource.Id.Button1, ButtonPositive), (Android.Resource.Id.Button2, ButtonNegative), (Android.Resource.Id.Button3, ButtonNeutral) })
                {
                    var button = new Button(Context) { Id = id, Visibility = _buttons.ContainsKey(which) ? ViewStates.Visible : ViewStates.Gone };
                    if (_buttons.TryGetValue(which, out var set))
                        button.Text = set.Text;
                    button.Click += (s, e) => PerformButtonClick(which);
                    content.AddView(button);
                }
                Window.SetContentView(content);
            }
            base.Show();
        }

        public class Builder : Java.Lang.Object
        {
            private readonly AlertDialog _dialog;

            public Builder(Context context)
            {
                _dialog = new AlertDialog(context);
            }

            /// <summary>
            /// The attribute is ignored here, while Android sets the dialog's icon from that theme
            /// attribute.
            /// </summary>
            public Builder SetIconAttribute(int attrId)
            {
                return this;
            }

            public Builder SetTitle(string title)
            {
                _dialog.Title = title;
                return this;
            }

            public Builder SetCustomTitle(View customTitleView)
            {
                _dialog.CustomTitle = customTitleView;
                return this;
            }

            public Builder SetMessage(string message)
            {
                _dialog.Message = message;
                return this;
            }

            public Builder SetMessage(Java.Lang.ICharSequence message)
            {
                _dialog.Message = message?.ToString();
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog.SetButton(ButtonPositive, text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog.SetButton(ButtonNegative, text, handler);
                return this;
            }

            public AlertDialog Create()
            {
                // This stub returns the same dialog on every call, whereas Android's Create builds
                // a new dialog each time.
                return _dialog;
            }
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner = 0,
        Horizontal = 1,
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context)
        {
        }

        public bool Indeterminate { get; set; }
        public ProgressDialogStyle ProgressStyle { get; private set; }

        public void SetProgressStyle(ProgressDialogStyle style)
        {
            ProgressStyle = style;
        }

        /// <summary>
        /// Empty in this stub; on Android it sets the text format of the progress numbers.
        /// </summary>
        public void SetProgressNumberFormat(string format)
        {
        }

        /// <summary>
        /// Empty in this stub; on Android it sets the format of the progress percentage.
        /// </summary>
        public void SetProgressPercentFormat(Java.Lang.Object format)
        {
        }
    }
}
