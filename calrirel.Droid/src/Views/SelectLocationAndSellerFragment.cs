/*
 * Hosts a Google map with two modes, selected by ViewModel.SelectSellerViewMode: choosing the
 * buyer's location, then choosing a seller near it. OnViewCreated sets up the static
 * GoogleApiClient, creates a fresh map fragment and wires the views; OnMapReady then configures
 * the map, lays out the current mode and only then subscribes the marker, camera-move and
 * map-click handlers. In buyer-location mode the buyer marker follows the camera centre, and a
 * places autocomplete or map taps move the camera. Tapping the buyer marker stores its position in
 * StaticHelper.SelectedInvoice.BuyerArrivalLocation, loads sellers, draws their markers and
 * switches to seller mode; BackButton_Click reverses this. Every camera move goes through the
 * static CurrentCamera and ChangeCamera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.Gms.Location.Places;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using calrirel.Core.ViewModel;
using calrirel.Droid.Activities;
using calrirel.Droid.Extensions;
using calrirel.Core;
using calrirel.Core.Contracts.Helper;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.AppCompat.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace calrirel.Droid.Views
{
    /// <summary>
    /// The fragment is presented in the MainViewModel host's content_frame and added to the back
    /// stack; Register fixes the Java class name it is exposed under.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, true)]
    [Register("calrirel.droid.views.SelectLocationAndSellerFragment")]
    public class SelectLocationAndSellerFragment : MvxFragment<SelectLocationAndSellerViewModel>, IOnMapReadyCallback, GoogleApiClient.IOnConnectionFailedListener, ILocationHelper
    {
        /// <summary>
        /// A shared, mutable camera template: each move sets only its Target and animates to it, so
        /// zoom 17, bearing 0 and tilt 30 are reused every time. Because it is static, the last
        /// target survives into later instances of the fragment.
        /// </summary>
        public static CameraPosition CurrentCamera =
        new CameraPosition.Builder()
            .Target(new LatLng(35.744778, 51.398953))
            .Zoom(17)
            .Bearing(0)
            .Tilt(30)
            .Build();

        /// <summary>
        /// These view references are looked up in OnViewCreated, and their Visibility is switched
        /// between the buyer-location layout and the seller layout.
        /// </summary>
        AutoCompleteTextView _SearchSellerAutoComplete;

        CardView _SelectedSellerCardView;

        MvxAppCompatSpinner _SelectedSellerSpinner;

        LinearLayout _NearSellersLinearLayout;

        TextView _SelectBuyerLocationTitleTextView;

        Button _SelectBuyerLocationAndSellerButton;

        /// <summary>
        /// Static and replaced with a new instance each time a view is created.
        /// </summary>
        static SupportMapFragment mapFragment;

        /// <summary>
        /// Static client shared by the places adapter and place lookups; it is built in
        /// OnViewCreated and set back to null in OnDestroyView.
        /// </summary>
        static GoogleApiClient googleApiClient;

        /// <summary>
        /// Created in OnMapReady, so it is null until the map is ready; its Title "BuyerLocation"
        /// is how Map_MarkerClick tells it apart from seller markers.
        /// </summary>
        Marker BuyerMarker;

        /// <summary>
        /// Seller markers currently on the map, kept so they can be removed before the markers are
        /// redrawn or when leaving seller mode.
        /// </summary>
        List<Marker> SellerMarkers = new List<Marker>();

        /// <summary>
        /// Adapts two optional Actions to the map's cancelable animation callback, which
        /// ChangeCamera can pass on to AnimateCamera.
        /// </summary>
        private class MyCancelableCallback : Java.Lang.Object, GoogleMap.ICancelableCallback
        {
            public MyCancelableCallback(Action cancelHandler, Action finishHandler)
            {
                CancelHandler = cancelHandler;
                FinishHandler = finishHandler;
            }

            public Action CancelHandler { get; private set; }
            public Action FinishHandler { get; private set; }

            public void OnCancel()
            {
                // Either handler may be null; the null-conditional call then does nothing.
                CancelHandler?.Invoke();
            }

            public void OnFinish()
            {
                FinishHandler?.Invoke();
            }
        }

        /// <summary>
        /// South-west and north-east corners of the rectangle handed to PlacesAutocompleteAdapter
        /// along with the shared client.
        /// </summary>
        private static readonly LatLngBounds BOUNDS_OF_TEHRAN = new LatLngBounds(
            new LatLng(35.603377, 51.174193), new LatLng(35.882159, 51.754374));

        readonly string[] PermissionsLocation =
        {
            Android.Manifest.Permission.AccessCoarseLocation,
            Android.Manifest.Permission.AccessFineLocation
        };

        const int RequestLocationId = 0;

        /// <summary>
        /// Distance in screen pixels for each step of the OnScroll* buttons.
        /// </summary>
        private const int SCROLL_BY_PX = 100;

        /// <summary>
        /// Static map set in OnMapReady; CheckReady treats null as not ready yet.
        /// </summary>
        private static GoogleMap map;

        public SelectLocationAndSellerFragment()
        {

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // BindingInflate attaches the layout's MvvmCross bindings to ViewModel; passing null
            // as the parent returns the view without attaching it to the container.
            return this.BindingInflate(Resource.Layout.BuyerVersion_SelectLocationAndSellerView, null);
        }

        private void GetLocation()
        {
            ViewModel.StartWatcherIfNotStarted();
        }

        /// <summary>
        /// Checks the location permission, asks for it if needed, and when it is granted, prompts
        /// the user if both the GPS and network providers are off. Exceptions from the permission
        /// plugin are swallowed, and the watcher is started at the end whatever the outcome.
        /// </summary>
        private async Task TryGetLocationAsync()
        {
            try
            {
                PermissionStatus status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Location);

                if (status != PermissionStatus.Granted)
                {
                    // The rationale snackbar is shown only when the system says one is due; its
                    // action button just dismisses it, and the request below follows either way.
                    if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Location))
                    {
                        Snackbar.Make(View, "اپلیکیشن برای ادامه به لوکیشن شما نیاز دارد.", Snackbar.LengthIndefinite)
                                .SetAction("قبول", (v) => { })
                                .Show();
                    }

                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Location);

                    // If the result dictionary has no Location entry, the status from the check is
                    // kept.
                    if (results.ContainsKey(Permission.Location))
                    {
                        status = results[Permission.Location];
                    }
                }

                if (status == PermissionStatus.Granted)
                {

                    LocationManager locationManager = (LocationManager)Activity.GetSystemService(global::Android.Content.Context.LocationService);

                    // The prompt appears only when neither provider is enabled; either one alone
                    // is enough to skip it.
                    if (!locationManager.IsProviderEnabled(LocationManager.GpsProvider) && !locationManager.IsProviderEnabled(LocationManager.NetworkProvider))
                    {
                        ViewModel.AskToTurnOnLocation("درخواست موقعیت", "موقعیت یاب دستگاه خاموش می‌باشد. برای تجربه کاربری بهتر لطفا آنرا روشن نمایید.", "روشن می‌کنم", "فعلا نه!");
                    }

                }
                else if (status != PermissionStatus.Unknown)
                {
                    Snackbar.Make(View, "اپلیکیشن برای ادامه به لوکیشن شما نیاز دارد.", Snackbar.LengthIndefinite)
                                .SetAction("OK", (v) => { })
                                .Show();
                }
            }
            catch (Exception)
            {

            }

            // Runs even when permission was refused or an exception was caught, since the call is
            // outside the try block.
            GetLocation();

        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Releases the client from this activity's lifecycle, so a recreated activity gets a
            // client of its own instead of one bound to the destroyed activity.
            googleApiClient.StopAutoManage(Activity);
            googleApiClient = null;
            // The screen is left, so its view model gets no more fixes; the next view created
            // starts the watcher again for its own view model.
            ViewModel._watcher.Stop();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {


            base.OnViewCreated(view, savedInstanceState);


            (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Invisible);

            // The client is static and built for the activity showing this view; it is shared by
            // the places adapter and released with the view in OnDestroyView.
            if (googleApiClient == null)
            {
                // EnableAutoManage ties connection handling to the activity and registers this
                // fragment as the connection-failure listener.
                googleApiClient = new GoogleApiClient
                    .Builder(Context)
                    .EnableAutoManage(Activity, 0, this)
                    .AddApi(PlacesClass.GEO_DATA_API)
                    .AddApi(LocationServices.API)
                    .Build();
            }

            if (!googleApiClient.IsConnected)
            {
                googleApiClient.Connect();
            }


            // A new map fragment is created for every view; GetMapAsync registers OnMapReady,
            // which fires once the child fragment is attached by the transaction below.
            mapFragment = SupportMapFragment.NewInstance();

            mapFragment.GetMapAsync(this);

            ChildFragmentManager.BeginTransaction().Replace(Resource.Id.mapFrameLayout, mapFragment).Commit();

            ViewModel.StartWatcherIfNotStarted();

            _SearchSellerAutoComplete = (AutoCompleteTextView)View.FindViewById(Resource.Id.autocompleteSearchSearchSeller);
            _SearchSellerAutoComplete.ItemClick += _SearchSellerAutoComplete_ItemClickAsync;
            _SearchSellerAutoComplete.FocusChange += _SearchSellerAutoComplete_FocusChange;
            // The adapter gets the same static client that the item-click lookup uses.
            _SearchSellerAutoComplete.Adapter = new PlacesAutocompleteAdapter(Context, googleApiClient, BOUNDS_OF_TEHRAN, null);
            _SearchSellerAutoComplete.LongClickable = false;


            _SelectedSellerCardView = (CardView)View.FindViewById(Resource.Id.card_view);

            _SelectedSellerSpinner = View.FindViewById<MvxAppCompatSpinner>(Resource.Id.spinnerSelectSeller);

            _SelectedSellerSpinner.ItemSelected += _SelectedSellerSpinner_ItemSelected;

            _NearSellersLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.nearSellersLinearLayout);

            _SelectBuyerLocationTitleTextView = view.FindViewById<TextView>(Resource.Id.titleTextview);

            _SelectBuyerLocationAndSellerButton = view.FindViewById<Button>(Resource.Id.selectBuyerLocationButton);

            // Centres the camera on the watcher's last fix if there is one. With no fix, it asks
            // the user to switch location on when both providers are off, or shows a right-to-left
            // snackbar otherwise, then starts the watcher; the early return skips that restart
            // when a fix exists.
            view.FindViewById(Resource.Id.buttonMyLocation).Click += (s, e) =>
            {
                if (ViewModel._watcher.CurrentLocation != null)
                {
                    CurrentCamera.Target = new LatLng(ViewModel._watcher.CurrentLocation.Coordinates.Latitude, ViewModel._watcher.CurrentLocation.Coordinates.Longitude);

                    ChangeCamera(CameraUpdateFactory.NewCameraPosition(CurrentCamera));
                    return;
                }
                else
                {
                    LocationManager locationManager = (LocationManager)Activity.GetSystemService(global::Android.Content.Context.LocationService);

                    if (!locationManager.IsProviderEnabled(LocationManager.GpsProvider) && !locationManager.IsProviderEnabled(LocationManager.NetworkProvider))
                    {
                        ViewModel.AskToTurnOnLocation("درخواست موقعیت", "موقعیت یاب دستگاه خاموش می‌باشد. برای تعیین مکان خود بر روی نقشه لطفا آنرا روشن نمایید.", "روشن می‌کنم", "فعلا نه!");
                    }
                    else
                    {
                        var snackbar = Snackbar.Make(View, "لوکیشن هنوز مشخص نشده است!", Snackbar.LengthLong);
                        // Sets the snackbar's layout direction to right-to-left.
                        ViewCompat.SetLayoutDirection(snackbar.View, ViewCompat.LayoutDirectionRtl);
                        snackbar.Show();
                    }
                }
                ViewModel.StartWatcherIfNotStarted();
            };

            // When the view is recreated while already in seller mode, the seller layout is
            // restored here; OnMapReady draws the markers later. AddRule(Above) anchors the map
            // and the location button above the seller card.
            if (ViewModel.SelectSellerViewMode == SelectSellerViewMode.SelectingSeller)
            {
                _SelectedSellerCardView.Visibility = ViewStates.Visible;
                _NearSellersLinearLayout.Visibility = ViewStates.Visible;
                _SearchSellerAutoComplete.Visibility = ViewStates.Gone;
                _SelectBuyerLocationAndSellerButton.Visibility = ViewStates.Visible;
                _SelectBuyerLocationTitleTextView.Visibility = ViewStates.Gone;
                (View.FindViewById(Resource.Id.mapFrameLayout).LayoutParameters as RelativeLayout.LayoutParams).AddRule(LayoutRules.Above, _SelectedSellerCardView.Id);
                (View.FindViewById(Resource.Id.buttonMyLocation).LayoutParameters as RelativeLayout.LayoutParams).AddRule(LayoutRules.Above, _SelectedSellerCardView.Id);

                (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Visible);

                InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                // Hides the soft keyboard, using the fragment view's window token.
                imm.HideSoftInputFromWindow(View.WindowToken, HideSoftInputFlags.None);
            }

        }

        /// <summary>
        /// In buyer-location mode the buyer marker follows the camera target on every move, so it
        /// stays at the map centre while the user pans. In seller mode all markers stay put.
        /// </summary>
        private void Map_CameraMove(object sender, EventArgs e)
        {
            if (ViewModel.SelectSellerViewMode == SelectSellerViewMode.SelectingBuyerLocation)
                BuyerMarker.Position = map.CameraPosition.Target;
        }

        /// <summary>
        /// Leaves seller mode: it restores the unselected buyer icon, title and buyer-location
        /// layout, and re-anchors the map and button above the title text, replacing the previous
        /// Above rule. It removes every seller marker and animates back to the saved
        /// BuyerArrivalLocation. BuyerMarker must already exist, so this can only run after
        /// OnMapReady.
        /// </summary>
        public void BackButton_Click()
        {
            BuyerMarker.Draggable = false;
            ViewModel.SelectSellerViewMode = SelectSellerViewMode.SelectingBuyerLocation;

            BuyerMarker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.buyer_location));

            (Activity as MainActivity).SetCustomTitle("تعیین محل دریافت سفارش");

            _SelectedSellerCardView.Visibility = ViewStates.Gone;
            _NearSellersLinearLayout.Visibility = ViewStates.Gone;
            _SearchSellerAutoComplete.Visibility = ViewStates.Visible;
            _SelectBuyerLocationAndSellerButton.Visibility = ViewStates.Gone;
            _SelectBuyerLocationTitleTextView.Visibility = ViewStates.Visible;

            (View.FindViewById(Resource.Id.mapFrameLayout).LayoutParameters as RelativeLayout.LayoutParams).AddRule(LayoutRules.Above, _SelectBuyerLocationTitleTextView.Id);
            (View.FindViewById(Resource.Id.buttonMyLocation).LayoutParameters as RelativeLayout.LayoutParams).AddRule(LayoutRules.Above, _SelectBuyerLocationTitleTextView.Id);


            foreach (Marker s in SellerMarkers)
            {
                s.Remove();
            }
            SellerMarkers.Clear();

            LatLng latLng = new LatLng(StaticHelper.SelectedInvoice.BuyerArrivalLocation.Latitude, StaticHelper.SelectedInvoice.BuyerArrivalLocation.Longitude);
            CurrentCamera.Target = latLng;
            ChangeCamera(CameraUpdateFactory.NewCameraPosition(CurrentCamera));

            (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Invisible);
        }

        /// <summary>
        /// Centres on ViewModel.SelectedSeller and redraws every seller marker, with the selected
        /// seller's marker using the selected drawable. Sellers are matched by SellerId, so a
        /// seller matching none gets the not-selected icon on every marker.
        /// </summary>
        private void _SelectedSellerSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            _SelectedSellerCardView.Visibility = ViewStates.Visible;

            CurrentCamera.Target = new LatLng(ViewModel.SelectedSeller.SellerLocation.Latitude, ViewModel.SelectedSeller.SellerLocation.Longitude);
            ChangeCamera(CameraUpdateFactory.NewCameraPosition(CurrentCamera));

            foreach (Marker s in SellerMarkers)
            {
                s.Remove();
            }
            SellerMarkers.Clear();

            foreach (Core.Model.Seller seller in ViewModel.SellersList)
            {
                // Each marker icon is a small inflated layout with the seller's nickname, rendered
                // to a bitmap.
                LinearLayout view = (LinearLayout)LayoutInflater.From(Context).Inflate(Resource.Layout.buyerversion_item_seller_marker, null, false);

                if (ViewModel.SelectedSeller.SellerId == seller.SellerId)
                {
                    view.FindViewById<ImageView>(Resource.Id.sellerDrawable).SetImageResource(Resource.Drawable.seller_marker_selected);
                }
                else
                {
                    view.FindViewById<ImageView>(Resource.Id.sellerDrawable).SetImageResource(Resource.Drawable.seller_marker_notselected);
                }

                view.FindViewById<TextView>(Resource.Id.textView).Text = seller.SellerNickName;
                view.FindViewById<TextView>(Resource.Id.textView).SetTypeface(MainActivity.DefaultFont, TypefaceStyle.BoldItalic);

                view.FindViewById<TextView>(Resource.Id.textView).SetTextColor(Color.ParseColor(Resources.GetString(Resource.Color.colorMarkerText)));

                // An inflated view that is not attached to a window has no size, so it is measured
                // with unspecified specs to get its natural size and laid out at the origin before
                // the drawing cache can produce a bitmap.
                view.Measure(View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                view.Layout(0, 0, view.MeasuredWidth, view.MeasuredHeight);

                view.DrawingCacheEnabled = true;
                view.BuildDrawingCache();

                Bitmap bmp = view.GetDrawingCache(false);

                // The Title holds the SellerId as a string, which Map_MarkerClick parses back into
                // a Guid to find the seller; the Snippet holds the nickname.
                SellerMarkers.Add(map.AddMarker(
                                            new MarkerOptions().SetPosition(new LatLng(seller.SellerLocation.Latitude, seller.SellerLocation.Longitude)).
                                            SetIcon(BitmapDescriptorFactory.FromBitmap(bmp)).
                                            SetSnippet(seller.SellerNickName).
                                            Visible(true).
                                            SetTitle(seller.SellerId.ToString())));


            }
        }

        private void _SearchSellerAutoComplete_FocusChange(object sender, View.FocusChangeEventArgs e)
        {

        }

        /// <summary>
        /// Looks up the place at the tapped adapter position by its PlaceId, using the shared
        /// client. If the status fails or the buffer is empty, it shows a toast and stops.
        /// Otherwise it moves the camera to the place, which in buyer-location mode also carries
        /// the buyer marker there through Map_CameraMove, and hides the keyboard.
        /// </summary>
        private async void _SearchSellerAutoComplete_ItemClickAsync(object sender, AdapterView.ItemClickEventArgs e)
        {
            PlaceInfo item = (_SearchSellerAutoComplete.Adapter as PlacesAutocompleteAdapter)[e.Position];

            var places = await PlacesClass.GeoDataApi.GetPlaceByIdAsync(
                googleApiClient,
                item.PlaceId);

            if (!places.Status.IsSuccess || !places.Any())
            {
                Toast.MakeText(Context, "خطا در خواندن اطلاعات محل", ToastLength.Short).Show();
                return;
            }

            // The buffer is non-empty at this point, so FirstOrDefault returns the first result
            // rather than null.
            IPlace place = places.FirstOrDefault();

            CurrentCamera.Target = place.LatLng;

            ChangeCamera(CameraUpdateFactory.NewCameraPosition(CurrentCamera));

            InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(View.WindowToken, HideSoftInputFlags.None);
        }

        /// <summary>
        /// Guards the map-control buttons: it shows a toast and returns false while the static map
        /// is still null.
        /// </summary>
        bool CheckReady()
        {
            if (map == null)
            {
                Toast.MakeText(Context, Resource.String.map_not_ready, ToastLength.Short).Show();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every camera change is animated over 1000 ms; Math.Max keeps the duration at least 1,
        /// since AnimateCamera needs a positive duration. A null callback means no notification
        /// when the animation ends.
        /// </summary>
        void ChangeCamera(CameraUpdate update, GoogleMap.ICancelableCallback callback = null)
        {
            int duration = 1000;

            map.AnimateCamera(update, Math.Max(duration, 1), callback);
        }

        /// <summary>
        /// Runs once the map fragment has its GoogleMap. It shows the my-location layer but hides
        /// the map's own button in favour of buttonMyLocation, and turns off zoom controls and
        /// rotation. It then sets up the current mode. The event handlers are subscribed last,
        /// after BuyerMarker exists, so Map_CameraMove and Map_MarkerClick never see it unset.
        /// </summary>
        public async void OnMapReady(GoogleMap googleMap)
        {
            map = googleMap;

            map.MyLocationEnabled = true;
            map.UiSettings.ZoomControlsEnabled = false;
            map.UiSettings.MyLocationButtonEnabled = false;
            map.UiSettings.RotateGesturesEnabled = false;

            if (ViewModel.SelectSellerViewMode == SelectSellerViewMode.SelectingBuyerLocation)
            {
                (Activity as MainActivity).SetCustomTitle("تعیین محل دریافت سفارش");

                _SelectedSellerCardView.Visibility = ViewStates.Gone;
                _NearSellersLinearLayout.Visibility = ViewStates.Gone;
                _SearchSellerAutoComplete.Visibility = ViewStates.Visible;
                _SelectBuyerLocationAndSellerButton.Visibility = ViewStates.Gone;
                _SelectBuyerLocationTitleTextView.Visibility = ViewStates.Visible;

                // The permission check is awaited, not waited on, so the UI thread stays free for
                // its continuations; the location watcher is started before the current location
                // is read below.
                await TryGetLocationAsync();

                // The camera starts at the view model's CurrentLocation, and that point is also
                // stored as the invoice's BuyerArrivalLocation until the user confirms another.
                LatLng latLng = new LatLng(ViewModel.CurrentLocation.Latitude, ViewModel.CurrentLocation.Longitude);
                CurrentCamera.Target = latLng;
                ChangeCamera(CameraUpdateFactory.NewCameraPosition(CurrentCamera));

                BuyerMarker = map.AddMarker(new MarkerOptions()
                           .SetPosition(latLng)
                           .SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.buyer_location))
                           .SetTitle("BuyerLocation")
                           .Draggable(false));

                StaticHelper.SelectedInvoice.BuyerArrivalLocation = new Core.Model.Location(latLng.Latitude, latLng.Longitude);
            }
            else
            {
                // Starts refreshing sellers for the stored buyer location; the markers below are
                // drawn from SellersList as it stands when the loop runs.
                ViewModel.UpdateSellerListAsync(StaticHelper.SelectedInvoice.BuyerArrivalLocation);


                (Activity as MainActivity).SetCustomTitle("انتخاب فروشنده");
                _SelectedSellerCardView.Visibility = ViewStates.Visible;
                _NearSellersLinearLayout.Visibility = ViewStates.Visible;
                _SearchSellerAutoComplete.Visibility = ViewStates.Gone;
                _SelectBuyerLocationAndSellerButton.Visibility = ViewStates.Visible;
                _SelectBuyerLocationTitleTextView.Visibility = ViewStates.Gone;

                LatLng latLng = new LatLng(StaticHelper.SelectedInvoice.BuyerArrivalLocation.Latitude, StaticHelper.SelectedInvoice.BuyerArrivalLocation.Longitude);

                // In seller mode the buyer marker uses the selected icon, matching the icon set
                // when the location was confirmed.
                BuyerMarker = map.AddMarker(new MarkerOptions()
                    .SetPosition(latLng)
                    .SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.buyer_location_selected))
                    .SetTitle("BuyerLocation")
                    .Draggable(false));


                foreach (Core.Model.Seller seller in ViewModel.SellersList)
                {
                    LinearLayout view = (LinearLayout)LayoutInflater.From(Context).Inflate(Resource.Layout.buyerversion_item_seller_marker, null, false);

                    view.FindViewById<ImageView>(Resource.Id.sellerDrawable).SetImageResource(Resource.Drawable.seller_marker_notselected);

                    view.FindViewById<TextView>(Resource.Id.textView).Text = seller.SellerNickName;
                    view.Measure(View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                    view.Layout(0, 0, view.MeasuredWidth, view.MeasuredHeight);

                    view.DrawingCacheEnabled = true;
                    view.BuildDrawingCache();

                    Bitmap bmp = view.GetDrawingCache(false);

                    SellerMarkers.Add(map.AddMarker(
                                                new MarkerOptions().SetPosition(new LatLng(seller.SellerLocation.Latitude, seller.SellerLocation.Longitude)).
                                                SetIcon(BitmapDescriptorFactory.FromBitmap(bmp)).
                                                SetSnippet(seller.SellerNickName).
                                                Visible(true).
                                                SetTitle(seller.SellerId.ToString())));
                }

                // Re-selects the seller remembered in StaticHelper.SelectedSeller; FirstOrDefault
                // yields null when no seller in the list has that id.
                ViewModel.SelectedSeller = ViewModel.SellersList.Where(s => s.SellerId == StaticHelper.SelectedSeller.SellerId).FirstOrDefault();
            }

            map.MarkerClick += Map_MarkerClick;

            map.CameraMove += Map_CameraMove;

            map.MapClick += Map_MapClick;
        }

        /// <summary>
        /// A tap recentres the camera on the tapped point; in buyer-location mode the camera-move
        /// handler then carries the buyer marker to it.
        /// </summary>
        private void Map_MapClick(object sender, GoogleMap.MapClickEventArgs e)
        {
            CurrentCamera.Target = e.Point;

            ChangeCamera(CameraUpdateFactory.NewCameraPosition(CurrentCamera));
        }

        /// <summary>
        /// Marker titles set in this fragment are either a SellerId string or "BuyerLocation". A
        /// seller marker selects that seller and centres on it. The buyer marker confirms the
        /// location, but only in buyer-location mode; in seller mode a tap on it does nothing here.
        /// </summary>
        private void Map_MarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
        {
            if (!String.IsNullOrEmpty(e.Marker.Title) && e.Marker.Title != "BuyerLocation")
            {
                ViewModel.SelectedSeller = ViewModel.SellersList.ToList().Where(s => s.SellerId == Guid.Parse(e.Marker.Title)).FirstOrDefault();
                CurrentCamera.Target = e.Marker.Position;
                ChangeCamera(CameraUpdateFactory.NewCameraPosition(CurrentCamera));
            }
            else
            {
                if (!String.IsNullOrEmpty(e.Marker.Title) && ViewModel.SelectSellerViewMode == SelectSellerViewMode.SelectingBuyerLocation && e.Marker.Title == "BuyerLocation")
                {
                    // Confirms the buyer location from the marker's current position, which tracks
                    // the camera centre.
                    StaticHelper.SelectedInvoice.BuyerArrivalLocation = new Core.Model.Location(BuyerMarker.Position.Latitude, BuyerMarker.Position.Longitude);

                    // The list is cleared and SelectedSeller reset before the refresh, so the
                    // count check below reads the state left after UpdateSellerListAsync is
                    // called.
                    ViewModel.SellersList.Clear();
                    ViewModel.SelectedSeller = new Core.Model.Seller();
                    ViewModel.UpdateSellerListAsync(StaticHelper.SelectedInvoice.BuyerArrivalLocation);

                    // With no sellers, it asks for internet access when the view model reports
                    // being offline, otherwise it shows an alert, and the view stays in
                    // buyer-location mode.
                    if (ViewModel.SellersList.Count == 0)
                    {
                        if (!ViewModel.CheckOnline())
                        {
                            ViewModel.AskForInternet();
                        }
                        else
                        {
                            ViewModel._dialogService.ShowAlertAsync("متاسفانه هیچ سوپر مارکت فعالی به این نقطه خدمات نمی دهد.", "خطا", "ادامه").Wait();
                        }
                    }
                    else
                    {

                        BuyerMarker.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.buyer_location_selected));

                        (Activity as MainActivity).SetCustomTitle("انتخاب فروشنده");

                        _SelectedSellerCardView.Visibility = ViewStates.Visible;
                        _NearSellersLinearLayout.Visibility = ViewStates.Visible;
                        _SearchSellerAutoComplete.Visibility = ViewStates.Gone;
                        _SelectBuyerLocationAndSellerButton.Visibility = ViewStates.Visible;
                        _SelectBuyerLocationTitleTextView.Visibility = ViewStates.Gone;

                        (View.FindViewById(Resource.Id.mapFrameLayout).LayoutParameters as RelativeLayout.LayoutParams).AddRule(LayoutRules.Above, _SelectedSellerCardView.Id);
                        (View.FindViewById(Resource.Id.buttonMyLocation).LayoutParameters as RelativeLayout.LayoutParams).AddRule(LayoutRules.Above, _SelectedSellerCardView.Id);

                        // These markers are created without Visible(true), relying on the marker
                        // default.
                        foreach (Core.Model.Seller seller in ViewModel.SellersList)
                        {
                            LinearLayout view = (LinearLayout)LayoutInflater.From(Context).Inflate(Resource.Layout.buyerversion_item_seller_marker, null, false);

                            view.FindViewById<ImageView>(Resource.Id.sellerDrawable).SetImageResource(Resource.Drawable.seller_marker_notselected);

                            view.FindViewById<TextView>(Resource.Id.textView).Text = seller.SellerNickName;
                            view.Measure(View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                            view.Layout(0, 0, view.MeasuredWidth, view.MeasuredHeight);

                            view.DrawingCacheEnabled = true;
                            view.BuildDrawingCache();

                            Bitmap bmp = view.GetDrawingCache(false);

                            SellerMarkers.Add(map.AddMarker(
                                                        new MarkerOptions().SetPosition(new LatLng(seller.SellerLocation.Latitude, seller.SellerLocation.Longitude)).
                                                        SetIcon(BitmapDescriptorFactory.FromBitmap(bmp)).
                                                        SetSnippet(seller.SellerNickName).
                                                        SetTitle(seller.SellerId.ToString())));
                        }

                        // Count is nonzero on this branch, so index 0 exists; the first seller is
                        // selected and the camera moves to it.
                        LatLng latLng = new LatLng(ViewModel.SellersList[0].SellerLocation.Latitude, ViewModel.SellersList[0].SellerLocation.Longitude);

                        ViewModel.SelectedSeller = ViewModel.SellersList[0];

                        CurrentCamera.Target = latLng;
                        ChangeCamera(CameraUpdateFactory.NewCameraPosition(CurrentCamera));

                        BuyerMarker.Draggable = false;
                        // The mode switches only after markers and layout are ready; from here
                        // Map_CameraMove no longer moves the buyer marker.
                        ViewModel.SelectSellerViewMode = SelectSellerViewMode.SelectingSeller;

                        (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Visible);


                        InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                        imm.HideSoftInputFromWindow(View.WindowToken, HideSoftInputFlags.None);
                    }


                }
            }

        }

        /// <summary>
        /// Export makes this method callable from Java under the given name, so a layout onClick
        /// attribute can reach it; each map-control handler below first checks CheckReady.
        /// </summary>
        [Java.Interop.Export("onStopAnimation")]
        public void OnStopAnimation(View view)
        {
            if (!CheckReady()) { return; }

            // Ask the Map instance to stop any animation
            map.StopAnimation();
        }

        [Java.Interop.Export("onZoomIn")]
        public void OnZoomIn(View view)
        {
            if (!CheckReady()) { return; }


            ChangeCamera(CameraUpdateFactory.ZoomIn());
        }

        [Java.Interop.Export("onZoomOut")]
        public void OnZoomOut(View view)
        {
            if (!CheckReady()) { return; }

            ChangeCamera(CameraUpdateFactory.ZoomOut());
        }

        /// <summary>
        /// Raises the tilt by 10 degrees, capped at 90: a tilt of 85 gives 95, which is clamped to
        /// 90.
        /// </summary>
        [Java.Interop.Export("onTiltMore")]
        public void OnTiltMore(View view)
        {
            if (!CheckReady()) { return; }

            CameraPosition current = map.CameraPosition;

            float tilt = current.Tilt + 10;
            tilt = (tilt > 90) ? 90 : tilt;
            CameraPosition update = new CameraPosition.Builder(current)
                    .Tilt(tilt)
                    .Build();
            ChangeCamera(CameraUpdateFactory.NewCameraPosition(update));
        }

        /// <summary>
        /// Lowers the tilt by 10 degrees, floored at 0: a tilt of 5 gives -5, which becomes 0.
        /// </summary>
        [Java.Interop.Export("onTiltLess")]
        public void OnTiltLess(View view)
        {
            if (!CheckReady()) { return; }

            CameraPosition current = map.CameraPosition;

            float tilt = current.Tilt - 10;
            tilt = (tilt > 0) ? tilt : 0;
            CameraPosition update = new CameraPosition.Builder(current)
                    .Tilt(tilt)
                    .Build();
            ChangeCamera(CameraUpdateFactory.NewCameraPosition(update));
        }


        /// <summary>
        /// ScrollBy moves the camera by screen pixels; a negative x scrolls left, a negative y
        /// scrolls up.
        /// </summary>
        [Java.Interop.Export("onScrollLeft")]
        public void OnScrollLeft(View view)
        {
            if (!CheckReady()) { return; }

            ChangeCamera(CameraUpdateFactory.ScrollBy(-SCROLL_BY_PX, 0));
        }


        [Java.Interop.Export("onScrollRight")]
        public void OnScrollRight(View view)
        {
            if (!CheckReady()) { return; }

            ChangeCamera(CameraUpdateFactory.ScrollBy(SCROLL_BY_PX, 0));
        }

        [Java.Interop.Export("onScrollUp")]
        public void OnScrollUp(View view)
        {
            if (!CheckReady()) { return; }

            ChangeCamera(CameraUpdateFactory.ScrollBy(0, -SCROLL_BY_PX));
        }


        [Java.Interop.Export("onScrollDown")]
        public void OnScrollDown(View view)
        {
            if (!CheckReady()) { return; }

            ChangeCamera(CameraUpdateFactory.ScrollBy(0, SCROLL_BY_PX));
        }



        /// <summary>
        /// Called by the auto-managed client registered in OnViewCreated when it cannot connect; it
        /// only shows a long toast.
        /// </summary>
        public void OnConnectionFailed(ConnectionResult result)
        {
            Toast.MakeText(Context, "خطا در اتصال به سرویس گوگل", ToastLength.Long).Show();
        }

        /// <summary>
        /// Uses the view model passed in, whose parameter name hides the fragment's ViewModel
        /// property. It acts only in buyer-location mode with StaticHelper.Location_NeedUpdate set:
        /// it centres on the watcher's fix and stores it as BuyerArrivalLocation.
        /// </summary>
        public void OnUserLocationInitialized(SelectLocationAndSellerViewModel ViewModel)
        {
            if (ViewModel.SelectSellerViewMode == SelectSellerViewMode.SelectingBuyerLocation && StaticHelper.Location_NeedUpdate)
            {
                LatLng latLng = new LatLng(ViewModel._watcher.CurrentLocation.Coordinates.Latitude, ViewModel._watcher.CurrentLocation.Coordinates.Longitude);
                CurrentCamera.Target = latLng;
                ChangeCamera(CameraUpdateFactory.NewCameraPosition(CurrentCamera));



                StaticHelper.SelectedInvoice.BuyerArrivalLocation = new Core.Model.Location(latLng.Latitude, latLng.Longitude);
                // Clearing the flag means later fixes no longer move the camera or overwrite the
                // location the user is picking until the flag is set again.
                StaticHelper.Location_NeedUpdate = false;
            }
        }
    }
}
