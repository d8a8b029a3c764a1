// Stand-in for Google Play services: availability (answers Success), the API client (connects at
// once, no network), fused-location callbacks, and Places (knows no places: no network).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.Gms.Maps.Model;

namespace Android.Gms.Common
{
    public class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;

        public ConnectionResult(int errorCode)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context)
        {
            // Answers Success whatever the device has, where Google Play services returns an error
            // code when the services are missing, disabled or out of date.
            return ConnectionResult.Success;
        }

        public bool IsUserResolvableError(int errorCode)
        {
            // Always false here, where Google Play services answers true for errors the user can
            // fix, such as services that need an update.
            return false;
        }
    }
}

namespace Android.Gms.Common.Apis
{
    /// <summary>An API a client is built with.</summary>
    public class Api : Java.Lang.Object
    {
        internal Api(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class Statuses : Java.Lang.Object
    {
        public Statuses(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }
    }

    public class GoogleApiClient : Java.Lang.Object
    {
        private GoogleApiClient(IList<Api> apis)
        {
            Apis = apis;
        }

        public IList<Api> Apis { get; }
        public bool IsConnected { get; private set; }

        public void Connect()
        {
            IsConnected = true;
        }

        public void StopAutoManage(Android.Support.V4.App.FragmentActivity fragmentActivity)
        {
            IsConnected = false;
        }

        public interface IOnConnectionFailedListener
        {
            void OnConnectionFailed(Android.Gms.Common.ConnectionResult result);
        }

        public class Builder : Java.Lang.Object
        {
            private readonly List<Api> _apis = new List<Api>();

            public Builder(Context context)
            {
            }

            public Builder EnableAutoManage(Android.Support.V4.App.FragmentActivity fragmentActivity, int clientId, IOnConnectionFailedListener unresolvedConnectionFailedListener)
            {
                // The arguments are ignored. Nothing follows the activity's lifecycle and the
                // listener is never called, so the client stays unconnected until Connect runs.
                // Google Play services connects such a client itself when the activity starts.
                return this;
            }

            public Builder AddApi(Api api)
            {
                _apis.Add(api);
                return this;
            }

            public GoogleApiClient Build()
            {
                return new GoogleApiClient(_apis);
            }
        }
    }
}

namespace Android.Gms.Location
{
    public static class LocationServices
    {
        public static readonly Api API = new Api("LocationServices.API");
    }

    public class LocationResult : Java.Lang.Object
    {
        public LocationResult(Android.Locations.Location lastLocation)
        {
            LastLocation = lastLocation;
        }

        public Android.Locations.Location LastLocation { get; }
    }

    /// <summary>Receives location fixes (the device delivers them).</summary>
    public class LocationCallback : Java.Lang.Object
    {
        public virtual void OnLocationResult(LocationResult result)
        {
        }
    }
}

namespace Android.Gms.Location.Places
{
    public interface IPlace
    {
        string Id { get; }
        LatLng LatLng { get; }
    }

    public interface IAutocompletePrediction
    {
        string PlaceId { get; }
        string GetFullText(Java.Lang.Object matchStyle);
    }

    public class AutocompleteFilter : Java.Lang.Object
    {
    }

    /// <summary>Results of a places query with its status.</summary>
    public class DataBuffer<T> : Java.Lang.Object, IEnumerable<T>
    {
        private readonly List<T> _items;

        internal DataBuffer(List<T> items, Statuses status)
        {
            _items = items;
            Status = status;
        }

        public Statuses Status { get; }

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PlaceBuffer : DataBuffer<IPlace>
    {
        internal PlaceBuffer(List<IPlace> places, Statuses status) : base(places, status)
        {
        }
    }

    public class AutocompletePredictionBuffer : DataBuffer<IAutocompletePrediction>
    {
        internal AutocompletePredictionBuffer(List<IAutocompletePrediction> predictions, Statuses status) : base(predictions, status)
        {
        }
    }

    /// <summary>Places of Google's geo data; with no network here, it finds nothing.</summary>
    public class GeoDataApi : Java.Lang.Object
    {
        public Task<PlaceBuffer> GetPlaceByIdAsync(GoogleApiClient client, params string[] placeIds)
        {
            return Task.FromResult(new PlaceBuffer(new List<IPlace>(), new Statuses(true)));
        }

        public Task<AutocompletePredictionBuffer> GetAutocompletePredictionsAsync(GoogleApiClient client, string query, LatLngBounds bounds, AutocompleteFilter filter)
        {
            return Task.FromResult(new AutocompletePredictionBuffer(new List<IAutocompletePrediction>(), new Statuses(true)));
        }
    }

    public static class PlacesClass
    {
        public static readonly Api GEO_DATA_API = new Api("Places.GEO_DATA_API");

        public static GeoDataApi GeoDataApi { get; } = new GeoDataApi();
    }
}
