// Stand-in for the Android side of MvvmCross's Location and WebBrowser plugins: the location
// watcher gets its fixes from the device's GPS (DeviceLocation, set by the device's "location"
// command); the web browser task starts a VIEW intent for the page.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace MvvmCross.Plugin.Location
{
    public class MvxAndroidLocationWatcher : IMvxLocationWatcher
    {
        private static readonly List<MvxAndroidLocationWatcher> _started = new List<MvxAndroidLocationWatcher>();
        private Action<MvxGeoLocation> _success;

        /// <summary>The device's last GPS fix (null before the first).</summary>
        public static MvxGeoLocation DeviceLocation { get; private set; }

        public bool Started { get; private set; }

        public MvxGeoLocation CurrentLocation { get; private set; }

        /// <summary>The device's GPS reports a fix: every started watcher gets it on the UI thread.</summary>
        public static void SetDeviceLocation(double latitude, double longitude)
        {
            DeviceLocation = new MvxGeoLocation { Coordinates = new MvxCoordinates { Latitude = latitude, Longitude = longitude }, Timestamp = DateTimeOffset.Now };
            lock (_started)
                foreach (var watcher in _started.ToArray())
                    watcher.Deliver(DeviceLocation);
        }

        /// <summary>Forgets the fix and the watchers (a new device).</summary>
        public static void Reset()
        {
            DeviceLocation = null;
            lock (_started)
                _started.Clear();
        }

        /// <summary>Starts watching; a fix the device already has arrives at once (posted).</summary>
        public void Start(MvxLocationOptions options, Action<MvxGeoLocation> success, Action<MvxLocationError> error)
        {
            if (Started)
                throw new InvalidOperationException("The location watcher is already started");
            _success = success;
            Started = true;
            lock (_started)
                _started.Add(this);
            if (DeviceLocation != null)
                Deliver(DeviceLocation);
        }

        public void Stop()
        {
            Started = false;
            lock (_started)
                _started.Remove(this);
        }

        private void Deliver(MvxGeoLocation location)
        {
            Application.Post(() =>
            {
                if (!Started)
                    return;
                CurrentLocation = location;
                _success?.Invoke(location);
            });
        }
    }
}

namespace MvvmCross.Plugin.WebBrowser
{
    public class MvxWebBrowserTask : IMvxWebBrowserTask
    {
        /// <summary>Asks the device to view the page (recorded in Application.StartedIntents).</summary>
        public void ShowWebPage(string url)
        {
            Application.Context.StartActivity(new Intent(Intent.ActionView) { DataString = url });
        }
    }
}
