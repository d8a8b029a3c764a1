/*
 * Feeds an AutoCompleteTextView with Google Places predictions. PerformFiltering asks for
 * predictions for the typed text and keeps them in the filter's _found list. PublishResults then
 * hands that list to the adapter and redraws the view. The view shows each place's full text,
 * while the adapter's indexer returns the whole PlaceInfo, so the caller can fetch the chosen
 * place by its id.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.Gms.Location.Places;
using Android.Gms.Maps.Model;
using Android.Widget;

namespace calrirel.Droid.Extensions
{
    /// <summary>
    /// A place suggested for the search text: its id, to fetch the place, and its full text.
    /// </summary>
    public class PlaceInfo
    {
        public PlaceInfo(string placeId, string description)
        {
            PlaceId = placeId;
            Description = description;
        }

        public string PlaceId { get; }
        public string Description { get; }

        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>
    /// Suggests places for the typed text from Google's place predictions inside the given bounds.
    /// Filtering runs off the UI thread, so it waits for the predictions there.
    /// </summary>
    public class PlacesAutocompleteAdapter : ArrayAdapter
    {
        private readonly GoogleApiClient _googleApiClient;
        private readonly LatLngBounds _bounds;
        private readonly AutocompleteFilter _placeFilter;
        /// <summary>
        /// Starts empty so Count and GetItem work before anything is typed.
        /// </summary>
        private List<PlaceInfo> _results = new List<PlaceInfo>();
        private Filter _filter;

        public PlacesAutocompleteAdapter(Context context, GoogleApiClient googleApiClient, LatLngBounds bounds, AutocompleteFilter filter)
            : base(context, Resource.Layout.common_item_place_auto_complete_row)
        {
            _googleApiClient = googleApiClient;
            _bounds = bounds;
            _placeFilter = filter;
        }

        /// <summary>
        /// Positions are those of the list shown, since Count and GetItem read the same _results.
        /// </summary>
        public PlaceInfo this[int position] => _results[position];

        public override int Count => _results.Count;

        public override Java.Lang.Object GetItem(int position)
        {
            return _results[position].Description;
        }

        public override Filter Filter => _filter ?? (_filter = new PlacesFilter(this));

        private class PlacesFilter : Filter
        {
            private readonly PlacesAutocompleteAdapter _adapter;
            /// <summary>
            /// Written by PerformFiltering and read by PublishResults. Each pass builds a new list,
            /// so a list already handed to the adapter is not changed afterwards.
            /// </summary>
            private List<PlaceInfo> _found = new List<PlaceInfo>();

            public PlacesFilter(PlacesAutocompleteAdapter adapter)
            {
                _adapter = adapter;
            }

            protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
            {
                // Resetting first means a null text, a disconnected client or a failed request all
                // end with no suggestions.
                _found = new List<PlaceInfo>();
                if (constraint != null && _adapter._googleApiClient.IsConnected)
                {
                    var predictions = PlacesClass.GeoDataApi.GetAutocompletePredictionsAsync(_adapter._googleApiClient,
                        constraint.ToString(), _adapter._bounds, _adapter._placeFilter).Result;
                    // A failed status leaves the empty list rather than throwing.
                    if (predictions.Status.IsSuccess)
                        _found = predictions.Select(p => new PlaceInfo(p.PlaceId, p.GetFullText(null))).ToList();
                }
                return new FilterResults { Count = _found.Count };
            }

            protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
            {
                // The whole list is swapped at once, so Count and GetItem agree with each other
                // while the view reads them.
                _adapter._results = _found;
                _adapter.NotifyDataSetChanged();
            }
        }
    }
}
