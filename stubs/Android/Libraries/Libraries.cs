// Plain stand-ins for the Android UI libraries the app uses: Calligraphy (default font config),
// TapTargetView (hints recorded in TapTargetView.Shown), TagView (tags the device taps),
// AVLoadingIndicatorView (shown/hidden), AppIntro (slides; the device presses done/skip),
// OneSignal (the app's notification-opened handler, raised by the device) and Firebase Analytics
// (records nothing, sends nothing).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Calligraphy
{
    public class CalligraphyConfig : Java.Lang.Object
    {
        private CalligraphyConfig(string fontPath, int attrId)
        {
            FontPath = fontPath;
            AttrId = attrId;
        }

        public static CalligraphyConfig Default { get; private set; }

        public string FontPath { get; }
        public int AttrId { get; }

        public static void InitDefault(CalligraphyConfig config)
        {
            Default = config;
        }

        public class Builder : Java.Lang.Object
        {
            private string _fontPath;
            private int _attrId;

            public Builder SetDefaultFontPath(string defaultFontAssetPath)
            {
                _fontPath = defaultFontAssetPath;
                return this;
            }

            public Builder SetFontAttrId(int fontAssetAttrId)
            {
                _attrId = fontAssetAttrId;
                return this;
            }

            public Builder DisablePrivateFactoryInjection()
            {
                return this;
            }

            public CalligraphyConfig Build()
            {
                return new CalligraphyConfig(_fontPath, _attrId);
            }
        }
    }
}

namespace Com.Getkeepsafe.Taptargetview
{
    public class TapTarget : Java.Lang.Object
    {
        private TapTarget(View view, string title, string description)
        {
            View = view;
            Title = title;
            Description = description;
        }

        public View View { get; }
        public string Title { get; }
        public string Description { get; }
        public bool IsCancelable { get; private set; } = true;

        public static TapTarget ForView(View view, string title, string description)
        {
            return new TapTarget(view, title, description);
        }

        // Looks only: kept by nothing, as nothing is drawn.
        public TapTarget OuterCircleColor(int color) => this;
        public TapTarget OuterCircleAlpha(float alpha) => this;
        public TapTarget TargetCircleColor(int color) => this;
        public TapTarget TitleTextSize(int sp) => this;
        public TapTarget TitleTextColor(int color) => this;
        public TapTarget DescriptionTextSize(int sp) => this;
        public TapTarget DescriptionTextColor(int color) => this;
        public TapTarget TextColor(int color) => this;
        public TapTarget TextTypeface(Typeface typeface) => this;
        public TapTarget DimColor(int color) => this;
        public TapTarget DrawShadow(bool draw) => this;
        public TapTarget TransparentTarget(bool transparent) => this;
        public TapTarget TargetRadius(int radius) => this;

        public TapTarget Cancelable(bool status)
        {
            IsCancelable = status;
            return this;
        }
    }

    public class TapTargetView : Java.Lang.Object
    {
        /// <summary>Hints on screen (the device prints them and dismisses them).</summary>
        public static List<TapTarget> Shown { get; } = new List<TapTarget>();

        public static TapTargetView ShowFor(Android.App.Activity activity, TapTarget target, Listener userListener)
        {
            // Only records the target. The activity and userListener go unused, so no callback of
            // the listener ever runs, where TapTargetView draws the hint and calls the listener
            // when the hint is tapped or dismissed.
            lock (Shown)
                Shown.Add(target);
            return new TapTargetView();
        }

        public class Listener : Java.Lang.Object
        {
        }
    }
}

namespace com.cunoraz.tagview
{
    public class Tag : Java.Lang.Object
    {
        public Tag(string text)
        {
            this.text = text;
        }

        public string text;
        public float radius;
        public float tagTextSize;
        public Typeface typeFace;
        public int layoutColor;
    }

    /// <summary>A cloud of tags; the device taps one through PerformTagClick.</summary>
    public class TagView : ViewGroup
    {
        private IOnTagClickListener _listener;

        public TagView(Context context) : base(context)
        {
        }

        /// <summary>The tags shown, in order.</summary>
        public List<Tag> mTags = new List<Tag>();

        public GravityFlags HorizontalGravity { get; private set; }
        public int SameWidthTagsInARow { get; private set; }

        public void SetHorizontalGravity(GravityFlags gravity)
        {
            HorizontalGravity = gravity;
        }

        public void SetLayoutDireciotn(LayoutDirection direction)
        {
            LayoutDirection = direction;
        }

        public void SetSameWidthTagInARow(int count)
        {
            SameWidthTagsInARow = count;
        }

        public void SetOnTagClickListener(IOnTagClickListener listener)
        {
            _listener = listener;
        }

        /// <summary>Shows these tags in place of the ones shown.</summary>
        public void AddTags(List<Tag> tags)
        {
            mTags = new List<Tag>(tags);
        }

        public void RemoveAll()
        {
            mTags = new List<Tag>();
        }

        public void PerformTagClick(int position)
        {
            _listener?.OnTagClick(mTags[position], position);
        }

        public interface IOnTagClickListener
        {
            void OnTagClick(Tag tag, int position);
        }
    }
}

namespace Com.Wang.Avi
{
    public class AVLoadingIndicatorView : View
    {
        public AVLoadingIndicatorView(Context context) : base(context)
        {
        }

        public bool IsShown { get; private set; }

        public void Show()
        {
            // Only the flag changes and Visibility stays as it was, where the library's show and
            // hide make the view visible or gone.
            IsShown = true;
        }

        public void Hide()
        {
            IsShown = false;
        }
    }
}

namespace AppIntro
{
    /// <summary>An intro screen of slides, shown with the app's layout intro_layout (title and
    /// description of the current slide; skip, next and done buttons) when it has one.</summary>
    public class AppIntro : Android.Support.V7.App.AppCompatActivity
    {
        public List<Android.Support.V4.App.Fragment> Slides { get; } = new List<Android.Support.V4.App.Fragment>();
        public int CurrentSlide { get; private set; }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var layout = Resources.GetIdentifier("intro_layout", "layout", PackageName);
            if (layout == 0 || !System.IO.File.Exists(System.IO.Path.Combine(Android.App.Application.AppFolder, "Resources", "layout", "intro_layout.axml")))
                return;
            SetContentView(layout);
            void Wire(string name, Action action)
            {
                var button = FindViewById(Resources.GetIdentifier(name, "id", PackageName));
                if (button != null)
                    button.Click += (s, e) => action();
            }
            Wire("skip", PerformSkip);
            Wire("next", PerformNext);
            Wire("done", PerformDone);
            ShowSlide();
        }

        public void AddSlide(Android.Support.V4.App.Fragment fragment)
        {
            Slides.Add(fragment);
            ShowSlide();
        }

        private void ShowSlide()
        {
            var slide = Slides.Count > 0 ? Slides[CurrentSlide] as AppIntroFragment : null;
            if (FindViewById(Resources.GetIdentifier("title", "id", PackageName)) is Android.Widget.TextView title)
                title.Text = slide?.Title;
            if (FindViewById(Resources.GetIdentifier("description", "id", PackageName)) is Android.Widget.TextView description)
                description.Text = slide?.Description;
        }

        public virtual void OnSkipPressed(Android.Support.V4.App.Fragment currentFragment)
        {
        }

        public virtual void OnDonePressed(Android.Support.V4.App.Fragment currentFragment)
        {
        }

        public void PerformNext()
        {
            if (CurrentSlide < Slides.Count - 1)
                CurrentSlide++;
            ShowSlide();
        }

        public void PerformSkip()
        {
            OnSkipPressed(Slides.Count > 0 ? Slides[CurrentSlide] : null);
        }

        public void PerformDone()
        {
            OnDonePressed(Slides.Count > 0 ? Slides[CurrentSlide] : null);
        }
    }

    /// <summary>A slide with a title, a description, an image and a background colour.</summary>
    public class AppIntroFragment : Android.Support.V4.App.Fragment
    {
        public string Title { get; private set; }
        public string Description { get; private set; }
        public int ImageDrawable { get; private set; }
        public int BgColor { get; private set; }

        public static AppIntroFragment NewInstance(string title, string description, int imageDrawable, int bgColor)
        {
            return new AppIntroFragment { Title = title, Description = description, ImageDrawable = imageDrawable, BgColor = bgColor };
        }
    }
}

namespace Com.OneSignal
{
    using Com.OneSignal.Abstractions;

    /// <summary>Push notifications: the app registers its notification-opened handler; the device
    /// opens a notification through PerformNotificationOpened.</summary>
    public class OneSignal
    {
        private Action<OSNotificationOpenedResult> _opened;

        public static OneSignal Current { get; } = new OneSignal();

        public OneSignal StartInit(string appId)
        {
            // The app id is ignored and no device is registered, so notifications reach the app
            // only through PerformNotificationOpened. The OneSignal SDK registers the device with
            // its service.
            return this;
        }

        public OneSignal HandleNotificationOpened(Action<OSNotificationOpenedResult> handler)
        {
            _opened = handler;
            return this;
        }

        public void EndInit()
        {
        }

        /// <summary>The user opens a notification carrying this data; false when the app
        /// registered no handler.</summary>
        public bool PerformNotificationOpened(string body, Dictionary<string, object> additionalData)
        {
            if (_opened == null)
                return false;
            _opened(new OSNotificationOpenedResult
            {
                notification = new OSNotification { payload = new OSNotificationPayload { body = body, additionalData = additionalData } },
                action = new OSNotificationAction(),
            });
            return true;
        }

        /// <summary>Forgets the handler (a new process).</summary>
        public void Reset()
        {
            _opened = null;
        }
    }
}

namespace Com.OneSignal.Abstractions
{
    public class OSNotificationOpenedResult
    {
        public OSNotification notification;
        public OSNotificationAction action;
    }

    public class OSNotification
    {
        public OSNotificationPayload payload;
    }

    public class OSNotificationPayload
    {
        public string body;
        public Dictionary<string, object> additionalData;
    }

    public class OSNotificationAction
    {
        public string actionID;
    }
}

namespace Firebase.Analytics
{
    public class FirebaseAnalytics : Java.Lang.Object
    {
        public static FirebaseAnalytics GetInstance(Context context)
        {
            // Gives a new object on every call, where Firebase's GetInstance hands back one shared
            // instance. Two calls here give objects that are not the same reference.
            return new FirebaseAnalytics();
        }
    }
}
