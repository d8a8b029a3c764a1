// Stand-in for the smaller Android namespaces the app uses: Android.Animation (animators jump to
// their end value on the UI thread's next turn), Android.Locations (location manager whose
// providers the device turns on/off), Android.Net.Wifi, Android.Provider, Android.Preferences
// (default shared preferences, a JSON file in the device's data folder), and namespaces the app
// imports without calling anything in them.
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;

namespace Android.Animation
{
    public class ValueAnimator : Java.Lang.Object
    {
        private readonly int[] _values;

        private ValueAnimator(int[] values)
        {
            _values = values;
            AnimatedValue = values[0];
        }

        public object AnimatedValue { get; private set; }

        public event EventHandler<AnimatorUpdateEventArgs> Update;
        public event EventHandler AnimationEnd;

        public static ValueAnimator OfInt(params int[] values)
        {
            return new ValueAnimator(values);
        }

        public void Start()
        {
            Application.Post(() =>
            {
                AnimatedValue = _values[_values.Length - 1];
                Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
                AnimationEnd?.Invoke(this, EventArgs.Empty);
            });
        }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation)
            {
                Animation = animation;
            }

            public ValueAnimator Animation { get; }
        }
    }
}

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        /// <summary>Providers the device has switched off (all are on by default).</summary>
        public static HashSet<string> DisabledProviders { get; } = new HashSet<string>();

        public bool IsProviderEnabled(string provider)
        {
            return !DisabledProviders.Contains(provider);
        }
    }
}

namespace Android.Net.Wifi
{
    public class WifiManager : Java.Lang.Object
    {
        public bool IsWifiEnabled { get; private set; }

        public bool SetWifiEnabled(bool enabled)
        {
            IsWifiEnabled = enabled;
            return true;
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        private static JsonSharedPreferences _preferences;

        /// <summary>The app's preferences, kept in DeviceDataPath/shared_prefs.json.</summary>
        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
        {
            var path = Path.Combine(Application.DeviceDataPath, "shared_prefs.json");
            lock (typeof(PreferenceManager))
            {
                if (_preferences == null || _preferences.Path != path)
                    _preferences = new JsonSharedPreferences(path);
                return _preferences;
            }
        }
    }
}

// The app imports these namespaces but calls nothing in them; one type each makes them exist.
namespace Android.Media
{
    /// <summary>Namespace marker (nothing of Android.Media is used).</summary>
    public static class MediaNamespace
    {
    }
}

namespace Android.Media.Session
{
    /// <summary>Namespace marker (nothing of Android.Media.Session is used).</summary>
    public static class MediaSessionNamespace
    {
    }
}

namespace Android.Net
{
    /// <summary>Namespace marker (nothing of Android.Net itself is used).</summary>
    public static class NetNamespace
    {
    }
}

namespace Android.Util
{
    /// <summary>Namespace marker (nothing of Android.Util is used).</summary>
    public static class UtilNamespace
    {
    }
}
