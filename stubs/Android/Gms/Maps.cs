// Stand-in for Google Maps (Android.Gms.Maps): a map that holds its camera and markers and raises
// MapClick/MarkerClick when the device taps it (PerformMapClick/PerformMarkerClick) and CameraMove
// when an animated camera move runs (the UI thread's next turn); nothing is drawn, no tiles are fetched.
using System;
using System.Collections.Generic;
using Android.Gms.Maps.Model;
using Android.Graphics;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public class SupportMapFragment : Android.Support.V4.App.Fragment
    {
        public GoogleMap Map { get; } = new GoogleMap();

        public static SupportMapFragment NewInstance()
        {
            return new SupportMapFragment();
        }

        /// <summary>The map's place on the screen (the device prints and taps the map through it).</summary>
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            return new MapView(inflater.Context, Map);
        }

        /// <summary>The map is handed over on the UI thread's next turn, as on a device.</summary>
        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            Android.App.Application.Post(() => callback.OnMapReady(Map));
        }
    }

    public class MapView : Android.Views.ViewGroup
    {
        public MapView(Android.Content.Context context, GoogleMap map) : base(context)
        {
            Map = map;
        }

        public GoogleMap Map { get; }
    }

    public class UiSettings : Java.Lang.Object
    {
        public bool ZoomControlsEnabled { get; set; } = true;
        public bool MyLocationButtonEnabled { get; set; } = true;
        public bool RotateGesturesEnabled { get; set; } = true;
    }

    public class GoogleMap : Java.Lang.Object
    {
        private readonly List<Marker> _markers = new List<Marker>();

        public bool MyLocationEnabled { get; set; }
        public UiSettings UiSettings { get; } = new UiSettings();
        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2, 0, 0);

        /// <summary>Markers on the map, in the order they were added.</summary>
        public IReadOnlyList<Marker> Markers => _markers;

        public event EventHandler<MarkerClickEventArgs> MarkerClick;
        public event EventHandler CameraMove;
        public event EventHandler<MapClickEventArgs> MapClick;

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(this, options);
            _markers.Add(marker);
            return marker;
        }

        internal void RemoveMarker(Marker marker)
        {
            _markers.Remove(marker);
        }

        /// <summary>The camera moves on the UI thread's next turn (an animation runs after the
        /// caller returns), then CameraMove and the callback's OnFinish are raised.</summary>
        public void AnimateCamera(CameraUpdate update, int durationMs, ICancelableCallback callback)
        {
            // durationMs is ignored and the camera jumps in one step, so CameraMove is raised once
            // per call. The Maps SDK moves the camera over the duration, raises move events many
            // times, and cancels an animation still running when a newer one starts.
            Android.App.Application.Post(() =>
            {
                CameraPosition = update.Apply(CameraPosition);
                CameraMove?.Invoke(this, EventArgs.Empty);
                callback?.OnFinish();
            });
        }

        /// <summary>
        /// Empty here, so a move already posted by AnimateCamera still runs and its callback gets
        /// OnFinish. The Maps SDK stops the animation and calls OnCancel instead.
        /// </summary>
        public void StopAnimation()
        {
        }

        /// <summary>The device taps the map at a point.</summary>
        public void PerformMapClick(LatLng point)
        {
            MapClick?.Invoke(this, new MapClickEventArgs(point));
        }

        /// <summary>The device taps a marker.</summary>
        public void PerformMarkerClick(Marker marker)
        {
            MarkerClick?.Invoke(this, new MarkerClickEventArgs(marker));
        }

        public interface ICancelableCallback
        {
            void OnCancel();
            void OnFinish();
        }

        public class MarkerClickEventArgs : EventArgs
        {
            public MarkerClickEventArgs(Marker marker)
            {
                Marker = marker;
            }

            public Marker Marker { get; }
            public bool Handled { get; set; } = true;
        }

        public class MapClickEventArgs : EventArgs
        {
            public MapClickEventArgs(LatLng point)
            {
                Point = point;
            }

            public LatLng Point { get; }
        }
    }

    public class CameraUpdate : Java.Lang.Object
    {
        private readonly Func<CameraPosition, CameraPosition> _apply;

        internal CameraUpdate(Func<CameraPosition, CameraPosition> apply)
        {
            _apply = apply;
        }

        internal CameraPosition Apply(CameraPosition current) => _apply(current);
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition)
        {
            var copy = new CameraPosition(cameraPosition.Target, cameraPosition.Zoom, cameraPosition.Tilt, cameraPosition.Bearing);
            return new CameraUpdate(current => copy);
        }

        public static CameraUpdate ZoomIn()
        {
            return new CameraUpdate(c => new CameraPosition(c.Target, c.Zoom + 1, c.Tilt, c.Bearing));
        }

        public static CameraUpdate ZoomOut()
        {
            // Zoom is not clamped here: from the starting zoom of 2, ZoomOut gives 1, then 0 and
            // below. The Maps SDK keeps zoom between the map's minimum and maximum levels.
            return new CameraUpdate(c => new CameraPosition(c.Target, c.Zoom - 1, c.Tilt, c.Bearing));
        }

        /// <summary>Screen pixels need a projection, which a map that draws nothing has not: the
        /// camera stays.</summary>
        public static CameraUpdate ScrollBy(float xPixel, float yPixel)
        {
            return new CameraUpdate(c => c);
        }
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            // Kept as given here, where the Maps SDK clamps latitude into -90..90 and wraps
            // longitude into -180..180. A longitude of 200 reads back as -160 there but as 200
            // here.
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }

        public override string ToString()
        {
            // The Maps SDK's LatLng prints as lat/lng: (latitude,longitude), while this stub gives
            // latitude, longitude in invariant digits.
            return FormattableString.Invariant($"{Latitude}, {Longitude}");
        }
    }

    public class LatLngBounds : Java.Lang.Object
    {
        public LatLngBounds(LatLng southwest, LatLng northeast)
        {
            Southwest = southwest;
            Northeast = northeast;
        }

        public LatLng Southwest { get; }
        public LatLng Northeast { get; }
    }

    public class CameraPosition : Java.Lang.Object
    {
        public LatLng Target;
        public float Zoom;
        public float Tilt;
        public float Bearing;

        public CameraPosition(LatLng target, float zoom, float tilt, float bearing)
        {
            Target = target;
            Zoom = zoom;
            Tilt = tilt;
            Bearing = bearing;
        }

        public class Builder : Java.Lang.Object
        {
            private LatLng _target;
            private float _zoom;
            private float _tilt;
            private float _bearing;

            public Builder()
            {
            }

            public Builder(CameraPosition camera)
            {
                _target = camera.Target;
                _zoom = camera.Zoom;
                _tilt = camera.Tilt;
                _bearing = camera.Bearing;
            }

            public Builder Target(LatLng location)
            {
                _target = location;
                return this;
            }

            public Builder Zoom(float zoom)
            {
                _zoom = zoom;
                return this;
            }

            public Builder Tilt(float tilt)
            {
                _tilt = tilt;
                return this;
            }

            public Builder Bearing(float bearing)
            {
                _bearing = bearing;
                return this;
            }

            public CameraPosition Build()
            {
                return new CameraPosition(_target, _zoom, _tilt, _bearing);
            }
        }
    }

    public class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(int resourceId, Bitmap bitmap)
        {
            ResourceId = resourceId;
            Bitmap = bitmap;
        }

        public int ResourceId { get; }
        public Bitmap Bitmap { get; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId)
        {
            return new BitmapDescriptor(resourceId, null);
        }

        public static BitmapDescriptor FromBitmap(Bitmap image)
        {
            return new BitmapDescriptor(0, image);
        }
    }

    public class MarkerOptions : Java.Lang.Object
    {
        internal LatLng PositionValue;
        internal BitmapDescriptor IconValue;
        internal string TitleValue;
        internal string SnippetValue;
        internal bool DraggableValue;
        internal bool VisibleValue = true;

        public MarkerOptions SetPosition(LatLng latlng)
        {
            PositionValue = latlng;
            return this;
        }

        public MarkerOptions SetIcon(BitmapDescriptor icon)
        {
            IconValue = icon;
            return this;
        }

        public MarkerOptions SetTitle(string title)
        {
            TitleValue = title;
            return this;
        }

        public MarkerOptions SetSnippet(string snippet)
        {
            SnippetValue = snippet;
            return this;
        }

        public MarkerOptions Draggable(bool draggable)
        {
            DraggableValue = draggable;
            return this;
        }

        public MarkerOptions Visible(bool visible)
        {
            VisibleValue = visible;
            return this;
        }
    }

    public class Marker : Java.Lang.Object
    {
        private readonly Android.Gms.Maps.GoogleMap _map;

        internal Marker(Android.Gms.Maps.GoogleMap map, MarkerOptions options)
        {
            _map = map;
            Position = options.PositionValue;
            Icon = options.IconValue;
            Title = options.TitleValue;
            Snippet = options.SnippetValue;
            Draggable = options.DraggableValue;
            Visible = options.VisibleValue;
        }

        public LatLng Position { get; set; }
        public string Title { get; set; }
        public string Snippet { get; set; }
        public bool Draggable { get; set; }
        public bool Visible { get; set; }
        public BitmapDescriptor Icon { get; private set; }

        public void SetIcon(BitmapDescriptor icon)
        {
            Icon = icon;
        }

        public void Remove()
        {
            _map.RemoveMarker(this);
        }
    }
}
