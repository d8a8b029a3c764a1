/*
 * Hosts the app's main screen: a drawer layout with a toolbar, into which MvvmCross view models
 * are shown, with startup routing, back navigation and background checks all kept in one activity.
 * OnCreate builds the toolbar and drawer and restores the stored buyer into StaticHelper. It then
 * starts OneSignal, Firebase analytics, the token upload and a two-second connectivity timer, and
 * picks the first screen from stored mobile-number flags. StaticHelper carries the state shared
 * with view models and fragments: selected buyer, pending notification invoice, refresh flags, the
 * background flag and the view model Back should return to. OnBackPressed waits until the view
 * model is idle, then steps back inside a fragment's own mode, returns to an invoice, opens the
 * drawer or asks before leaving, and finally re-marks the matching menu item.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using MvvmCross.Droid.Support.V7.AppCompat;
using Android.Support.V4.App;
using Fragment = Android.App.Fragment;
using Android.Support.V7.Widget;
using Android.Content.Res;
using Android.Support.V4.Widget;
using Android.Support.V4.View;
using calrirel.Core.ViewModel;
using Android.Support.V7.App;
using Android.Content;
using calrirel.Droid.Views;
using Android.Views;
using Android.Views.InputMethods;
using calrirel.Core;
using System;
using Android.Gms.Common;
using Plugin.CurrentActivity;
using System.Threading.Tasks;
using Plugin.FirebasePushNotification;
using Android.Media;
using System.Net.Http;
using Com.OneSignal.Abstractions;
using Com.OneSignal;
using MvvmCross.Platforms.Android.Views;
using Android.Graphics;
using Android.Net;
using AppIntro;
using Android.Preferences;
using Firebase.Analytics;
using calrirel.Core.Model;
using System.Text;
using Newtonsoft.Json;
using Android.Media.Session;
using System.Collections.Generic;
using calrirel.Core.Model.App;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;
using System.Linq;
using Android.Net.Wifi;
using System.Timers;
using Plugin.Connectivity;
using Android.Provider;
using Plugin.Permissions;
using Android.Content.PM;
using Android.Runtime;

namespace calrirel.Droid.Activities
{
    /// <summary>
    /// SingleTop means a launch intent aimed at an instance already on top reuses it instead of
    /// stacking a second main screen; portrait is fixed for every screen hosted here.
    /// </summary>
    [Activity(Label = "CalriRel Main Activity", MainLauncher = true, Theme = "@style/AppTheme", LaunchMode = LaunchMode.SingleTop, ScreenOrientation = ScreenOrientation.Portrait, Name = "calrirel.droid.activities.MainActivity")]
    public class MainActivity : MvvmCross.Droid.Support.V7.AppCompat.MvxAppCompatActivity<MainViewModel>
    {
        private const string TAG = "MainActivity";
        /// <summary>
        /// Default shared preferences, read in OnCreate for the first-start flag, the mobile-number
        /// flags and the stored buyer id.
        /// </summary>
        ISharedPreferences _preferences;
        private DrawerLayout _drawerLayout;
        private MvvmCross.Droid.Support.V7.AppCompat.MvxActionBarDrawerToggle _drawerToggle;
        private FirebaseAnalytics mFirebaseAnalytics;
        /// <summary>
        /// Set in OnCreate from the bundled bold font asset and used to restyle the exit dialog's
        /// message and buttons.
        /// </summary>
        public static Typeface DefaultFont;
        /// <summary>
        /// Starts at -15 so the first internet prompt comes late after launch: at one tick every
        /// two seconds it takes 17 offline foreground ticks (about 34 seconds) to reach 2, while
        /// after any online tick resets it to 0, only two ticks (about 4 seconds) are needed.
        /// </summary>
        public static int NotConnectedCounter = -15;
        internal DrawerLayout DrawerLayout
        {
            get
            {
                return _drawerLayout;
            }
        }
        /// <summary>
        /// Returns the static instance field, which is set once by its own initializer when the
        /// class is first used.
        /// </summary>
        public static MainActivity CurrentActivity
        {
            get
            {
                return instance;
            }

        }
        private static MainActivity instance = new MainActivity();
        /// <summary>
        /// Both version fields are read from the package manager through the application context
        /// when the class initializes, so they hold the installed package's values without needing
        /// an activity.
        /// </summary>
        public static string VersionName = Android.App.Application.Context.ApplicationContext.PackageManager
                                       .GetPackageInfo(Android.App.Application.Context.ApplicationContext.PackageName, 0).VersionName;
        public static int VersionNumber  = Android.App.Application.Context.ApplicationContext.PackageManager
                                       .GetPackageInfo(Android.App.Application.Context.ApplicationContext.PackageName, 0).VersionCode;

        new public MainViewModel ViewModel { get => base.ViewModel; set => base.ViewModel = value; }

        /// <summary>
        /// Stored in OnCreate; the fragment lookups in this class use SupportFragmentManager
        /// instead.
        /// </summary>
        Android.App.FragmentManager _fragmentManager;

        protected override void OnCreate(Bundle savedInstanceState)
        {
           
            base.OnCreate(savedInstanceState);


            // The timer is a System.Timers.Timer, so CheckConnectivity runs on a thread-pool
            // thread every two seconds for as long as the timer is referenced, independent of the
            // activity lifecycle.
            TimeSpan intervalSpan = TimeSpan.FromSeconds(2);
            Timer timer = new Timer
            {
                Interval = intervalSpan.TotalMilliseconds
            };
            timer.Elapsed += CheckConnectivity;
            timer.Start();

            // OnCreate already runs on the UI thread, so this action runs at once; on first start
            // it launches the intro and finishes this activity, but the remaining setup below
            // still executes in this call.
            RunOnUiThread(() =>
            {
                _preferences = PreferenceManager.GetDefaultSharedPreferences(BaseContext);
                bool isFirstStart = _preferences.GetBoolean("firstStart", true);
                if (isFirstStart == true)
                {
                    StartActivity(new Intent(this, typeof(MyAppIntro)));
                    Finish();
                }
            });

            _fragmentManager = FragmentManager;

            // The layout must be set before any FindViewById below, and the toolbar must become
            // the support action bar before SupportActionBar is touched.
            SetContentView(Resource.Layout.CommonView_MainView);

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            
            _drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            _drawerLayout.SetDrawerShadow(Resource.Drawable.drawer_shadow_dark, Android.Support.V4.View.GravityCompat.Start);

            // The toggle drives the home button icon; its open and close events refresh the
            // options menu and, on open, fill the drawer header.
            _drawerToggle = new MvvmCross.Droid.Support.V7.AppCompat.MvxActionBarDrawerToggle(this, _drawerLayout, Resource.String.drawer_open, Resource.String.drawer_close);
            _drawerToggle.DrawerClosed += _drawerToggle_DrawerClosed;
            _drawerToggle.DrawerOpened += _drawerToggle_DrawerOpened;

            SupportActionBar.SetDisplayShowTitleEnabled(false);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            _drawerToggle.DrawerIndicatorEnabled = true;
            // Registering the toggle as the drawer listener is what raises the DrawerOpened and
            // DrawerClosed handlers wired above.
            _drawerLayout.SetDrawerListener(_drawerToggle);
            _preferences = PreferenceManager.GetDefaultSharedPreferences(BaseContext);
            bool isMobileNumberEntered = _preferences.GetBoolean("isMobileNumberEntered", false);
            bool isMobileNumberVerified = _preferences.GetBoolean("isMobileNumberVerified", false);
            var mobileNumber = _preferences.GetString("mobileNumber", null);
            var buyerid = _preferences.GetString("buyerid", null);
            // Only the id is restored here; other buyer fields such as phone number stay empty
            // until the menu view model loads them when the drawer opens.
            if (buyerid != null)
            {
                StaticHelper.SelectedBuyer = new Buyer();
                StaticHelper.SelectedBuyer.BuyerId = Guid.Parse(buyerid);
            }
            // The close-menu image and the toolbar back image both route through OnBackPressed, so
            // their behaviour follows its decision tree.
            FindViewById(Resource.Id.img_close_menu).Click += (s, e) =>
            {      
                OnBackPressed();
            };
            // The toolbar's back button, shown by screens that can step back, routes the same way.
            FindViewById(Resource.Id.img_toolbar_back).Click += (s, e) =>
            {
                OnBackPressed();
            };

            // Calligraphy applies the font path attribute to inflated views, and the same asset is
            // loaded again as a Typeface for views built in code.
            Calligraphy.CalligraphyConfig.InitDefault(new Calligraphy.CalligraphyConfig.Builder().SetDefaultFontPath("fonts/iranyekanwebbold.ttf").SetFontAttrId(Resource.Attribute.fontPath).DisablePrivateFactoryInjection().Build());  
            DefaultFont = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "fonts/iranyekanwebbold.ttf");
           
            mFirebaseAnalytics = FirebaseAnalytics.GetInstance(this);
            Com.OneSignal.OneSignal.Current.StartInit("<ONESIGNAL_APP_ID>").HandleNotificationOpened(HandleNotificationOpened).EndInit();
            // Called for its side effect only: when Play Services is missing and the error cannot
            // be resolved by the user, the activity finishes.
            IsPlayServicesAvailable();
            // Not awaited, so the token upload runs alongside the rest of OnCreate.
            SendRegistrationTokenToServerAsync();
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = this;
            ViewModel.ShowMenu();
            ViewModel.CheckForVersionUpdate();
            // Routing by stored flags: verified number with a pending notification invoice goes to
            // that invoice, verified without one goes to the invoice search, entered but
            // unverified goes to SMS verification, and none entered goes to mobile-number entry.
            // Both unverified paths mark a first-time run.
            if (isMobileNumberEntered)
            {
                if (isMobileNumberVerified)
                {
                    // A notification invoice id set before startup opens that invoice directly,
                    // and the two flags make the invoice list and menu badge refresh from the
                    // server.
                    if (StaticHelper.PushNotificationInvoiceId != Guid.Empty)
                    {
                        SupportActionBar.Title = "در حال لود سفارش";
                        StaticHelper.NeedGetInvoicesUpdateFromServer = true;
                        StaticHelper.NotificationCount_NeedUpdate = true;
                        ViewModel.ShowInvoiceDetail(StaticHelper.PushNotificationInvoiceId);
                    }
                    else
                    {
                        ViewModel.ShowSearchInvoices();
                    }
                }
                else
                {
                    StaticHelper.IsFirstTimeRunOfApplication = true;
                    ViewModel.ShowSmsVerfication();
                }
            }
            else
            {
                StaticHelper.IsFirstTimeRunOfApplication = true;
                ViewModel.ShowEnterMobileNumber();
            }

            // Hides the close-menu image at startup; the click handler registered earlier stays
            // attached for when a screen shows it again.
            var closeMenuButton = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar)?.FindViewById(Resource.Id.img_close_menu);
            if (closeMenuButton != null)
            {
                closeMenuButton.Visibility = Android.Views.ViewStates.Gone;
            }

            // Hides any soft keyboard left open, using the drawer layout's window token.
            InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
            var view = FindViewById(Resource.Id.drawer_layout);
            imm.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
        }

        protected override void OnResume()
        {
            base.OnResume();
            
            // The background flag gates the connectivity prompt so it is not shown while the app
            // is paused.
            StaticHelper.IsAppInBackground = false;

            // Repeats the pending-invoice routing from OnCreate so a notification that arrives
            // while the activity exists opens its invoice on return; the id is not cleared here.
            if (StaticHelper.PushNotificationInvoiceId != Guid.Empty)
            {
                SupportActionBar.Title = "در حال لود سفارش";
                StaticHelper.NeedGetInvoicesUpdateFromServer = true;
                StaticHelper.NotificationCount_NeedUpdate = true;
                ViewModel.ShowInvoiceDetail(StaticHelper.PushNotificationInvoiceId);
            }


        }
        protected override void OnPause()
        {
            base.OnPause();
            StaticHelper.IsAppInBackground = true;
        }

        /// <summary>
        /// Each call builds a new client whose Accept header lists plain JSON and the app's vendor
        /// media type.
        /// </summary>
        static HttpClient CreateHttpClient()
        {
            var httpClient = new HttpClient();
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/vnd.calrirel.invoicewithDescription.full+json"));
            return httpClient;
        }

        /// <summary>
        /// Runs per timer tick. While offline and in the foreground the counter climbs, and the
        /// prompt fires only on the tick that makes it exactly 2, so one offline streak asks once;
        /// any online or background tick resets it to 0 and re-arms the prompt.
        /// </summary>
        void CheckConnectivity(object sender, ElapsedEventArgs e)
        {
            if (!CrossConnectivity.Current.IsConnected && !StaticHelper.IsAppInBackground)
            {
                ++NotConnectedCounter;
                if (NotConnectedCounter == 2)
                {
                    ViewModel.AskForInternet();
                }

            }
            else
            {
                NotConnectedCounter = 0; //Yes! no more counting for disable internet popup
            }
        }
        /// <summary>
        /// Opens the system data-usage settings screen by explicit component name.
        /// </summary>
        void AskToTurnOnData()
        {
            Intent intent = new Intent();
            intent.SetComponent(new ComponentName("com.android.settings", "com.android.settings.Settings$DataUsageSummaryActivity"));
            StartActivity(intent);
        }
        /// <summary>
        /// Turns Wi-Fi on directly through WifiManager.
        /// </summary>
        void AskToTurnOnWifi()
        {
            WifiManager wifi = (WifiManager)ApplicationContext.GetSystemService(Context.WifiService);
            wifi.SetWifiEnabled(true);
        }

        /// <summary>
        /// OneSignal callback for a tapped notification: if its additional data carries an
        /// invoiceId, that invoice is opened with the invoice list and badge marked for refresh. An
        /// empty Guid is ignored, and Guid.Parse throws on text that is not a Guid.
        /// </summary>
        void HandleNotificationOpened(OSNotificationOpenedResult result)
        {
            OSNotificationPayload payload = result.notification.payload;
            var additionalData = payload.additionalData;
            var body = payload.body;
            var actionId = result.action.actionID;
            if (additionalData != null)
            {
                if (additionalData.ContainsKey("invoiceId"))
                {
                    var invoiceId = Guid.Parse(additionalData["invoiceId"].ToString());
                    if (invoiceId == Guid.Empty)
                        return;
                    StaticHelper.NeedGetInvoicesUpdateFromServer = true;
                    StaticHelper.NotificationCount_NeedUpdate = true;
                    ViewModel.ShowInvoiceDetail(invoiceId);
                }

            }
        }


        /// <summary>
        /// PUTs the Firebase push token as a JSON object with a single "token" key to the
        /// verification/buyer/FireBaseToken path under the API base, keyed by the selected buyer
        /// id. The response is not inspected and any exception is caught and dropped.
        /// </summary>
        async Task SendRegistrationTokenToServerAsync()
        {
            string token = CrossFirebasePushNotification.Current.Token;

            HttpClient _httpClient = CreateHttpClient();
            try
            {
                var body = new Dictionary<string, string>() { { "token", token } };
                var tokenContent = new StringContent(JObject.FromObject(body).ToString());
                tokenContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/vnd.calrirel.invoicewithDescription.full+json");
                var _serverUri = StaticHelper.ApiServerUri + "verification/buyer/";
                var response = await _httpClient.PutAsync(_serverUri + "FireBaseToken/" + StaticHelper.SelectedBuyer.BuyerId, tokenContent);
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Refreshes the drawer each time it opens: loads the buyer when the phone number is still
        /// empty, and updates the notification count once per raised flag. It also hides the
        /// keyboard, shows the nickname and avatar, and hides the username and last name fields.
        /// </summary>
        private void _drawerToggle_DrawerOpened(object sender, ActionBarDrawerEventArgs e)
        {
            this.InvalidateOptionsMenu();
            // The menu fragment lives in content_frame_Menu, separate from the content_frame that
            // holds the current screen.
            var Fragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame_Menu) as MvvmCross.Droid.Support.V4.MvxFragment;
            if (string.IsNullOrWhiteSpace(StaticHelper.SelectedBuyer.PhoneNumber))
            {
                ((MenuViewModel)Fragment.ViewModel).GetBuyer();
            }
            // The flag is cleared right after the update is started, so later openings skip the
            // request until a notification or pending invoice raises it again.
            if (StaticHelper.NotificationCount_NeedUpdate && StaticHelper.SelectedBuyer.BuyerId != Guid.Empty)
            {
                ((MenuViewModel)Fragment.ViewModel).UpdateNotificationCountAsync();
                StaticHelper.NotificationCount_NeedUpdate = false;
            }
            InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
            var view = FindViewById(Resource.Id.drawer_layout);
            imm.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
            var nickNameTextView = FindViewById<TextView>(Resource.Id.txt_user_nick);
            var lastNameTextView = FindViewById<TextView>(Resource.Id.txt_user_lastname);
            var userNameTextView = FindViewById<TextView>(Resource.Id.txt_username);
            nickNameTextView.Text = StaticHelper.SelectedBuyer.BuyerNickName; ;
            (Fragment as MenuFragment)?.ShowBuyerAvatar(Fragment.View);
            userNameTextView.Visibility = ViewStates.Gone;
            lastNameTextView.Visibility = ViewStates.Gone;

        }

        private void _drawerToggle_DrawerClosed(object sender, ActionBarDrawerEventArgs e)
        {
            this.InvalidateOptionsMenu();
        }
        /// <summary>
        /// Closes every open drawer; screens call it after picking a menu entry.
        /// </summary>
        internal void CloseDrawerMenu()
        {
            _drawerLayout.CloseDrawers();
        }

        /// <summary>
        /// The action bar's own title is hidden (SetDisplayShowTitleEnabled(false)), so screens
        /// name themselves through the toolbar's title text view.
        /// </summary>
        public void SetCustomTitle(string title)
        {
            FindViewById<TextView>(Resource.Id.txt_toolbar_title).Text = title;
        }

        /// <summary>
        /// Shows or hides the toolbar back image, whose click goes through OnBackPressed.
        /// </summary>
        public void SetBackButtonVisibility(ViewStates visibility)
        {
            FindViewById(Resource.Id.img_toolbar_back).Visibility = visibility;
        }
        /// <summary>
        /// The toggle consumes taps on the home icon to open or close the drawer; other items fall
        /// through to the base handling.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (_drawerToggle.OnOptionsItemSelected(item))
            {
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Syncing after restore makes the toolbar icon match whether the drawer was left open.
        /// </summary>
        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            _drawerToggle.SyncState();
        }

        /// <summary>
        /// Resyncs the toggle icon after a configuration change so it keeps matching the drawer
        /// state.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            _drawerToggle.SyncState();
        }

        /// <summary>
        /// Async void so it can wait on IsBusy; the rest of the method runs on the UI thread after
        /// each delay.
        /// </summary>
        public override async void OnBackPressed()
        {
            var Fragment = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame) as MvvmCross.Droid.Support.V4.MvxFragment;

            // Waits for the view model to stop being busy before deciding where Back goes, so
            // navigation does not race an operation that is still running. The delay is awaited,
            // so the UI thread stays free for the work that clears the flag.
            while (ViewModel.IsBusy)
            {
                await Task.Delay(300);
            }
            // First branch, for a closed drawer: invoice detail, advanced chat, profile, about, or
            // product selection when not editing. These step back normally unless an invoice
            // detail is registered as the screen to return to.
            if (DrawerLayout != null && !DrawerLayout.IsDrawerOpen(GravityCompat.Start) && Fragment != null && (Fragment.FindAssociatedViewModelType(Fragment.Activity.GetType()) == typeof(InvoiceDetailViewModel) || Fragment.FindAssociatedViewModelType(Fragment.Activity.GetType()) == typeof(AdvanceChatViewModel) || Fragment.FindAssociatedViewModelType(Fragment.Activity.GetType()) == typeof(ProfileViewModel) || Fragment.FindAssociatedViewModelType(Fragment.Activity.GetType()) == typeof(AboutViewModel) || (Fragment.FindAssociatedViewModelType(Fragment.Activity.GetType()) == typeof(SelectProductViewModel) && ((SelectProductViewModel)Fragment.ViewModel).MainButtonState != SelectProductViewModel.MainButtonStates.EditProduct)))
            {
                // BackingViewModel, set elsewhere, marks that this screen was opened from an
                // invoice; it is cleared before going back so the next Back press behaves
                // normally.
                if (StaticHelper.BackingViewModel == typeof(InvoiceDetailViewModel))
                {
                    StaticHelper.BackingViewModel = null;
                    ViewModel.ShowInvoiceDetail();
                }
                else
                {
                    // Default Back handling pops the previous screen.
                    base.OnBackPressed();
                }
            }
            else if (DrawerLayout != null && !DrawerLayout.IsDrawerOpen(GravityCompat.Start) && Fragment != null && Fragment.FindAssociatedViewModelType(Fragment.Activity.GetType()) == typeof(SelectProductViewModel) && ((SelectProductViewModel)Fragment.ViewModel).MainButtonState == SelectProductViewModel.MainButtonStates.EditProduct)
            {
                ((SelectProductViewModel)Fragment.ViewModel).CancelEditingProduct();
            }
            else if (DrawerLayout != null && !DrawerLayout.IsDrawerOpen(GravityCompat.Start) && Fragment != null && Fragment.FindAssociatedViewModelType(Fragment.Activity.GetType()) == typeof(SelectLocationAndSellerViewModel) && ((SelectLocationAndSellerViewModel)Fragment.ViewModel).SelectSellerViewMode == SelectSellerViewMode.SelectingSeller)
            {
                // Seller-selection mode steps back to choosing the buyer location inside the same
                // fragment instead of leaving it, unless an invoice is waiting to be returned to.
                if (StaticHelper.BackingViewModel == typeof(InvoiceDetailViewModel))
                {
                    StaticHelper.BackingViewModel = null;
                    ViewModel.ShowInvoiceDetail();
                }
                else
                {
                    ((SelectLocationAndSellerViewModel)Fragment.ViewModel).SelectSellerViewMode = SelectSellerViewMode.SelectingBuyerLocation;
                    ((SelectLocationAndSellerFragment)Fragment).BackButton_Click();
                }
            }
            else if (DrawerLayout != null && !DrawerLayout.IsDrawerOpen(GravityCompat.Start) && Fragment != null && Fragment.FindAssociatedViewModelType(Fragment.Activity.GetType()) == typeof(VerificationViewModel) && ((VerificationViewModel)Fragment.ViewModel).VerificationViewMode == VerificationViewMode.SubmitVerificationCode)
            {
                // Code-entry mode steps back to entering the mobile number inside the same
                // fragment, unless an invoice is waiting to be returned to.
                if (StaticHelper.BackingViewModel == typeof(InvoiceDetailViewModel))
                {
                    StaticHelper.BackingViewModel = null;
                    ViewModel.ShowInvoiceDetail();
                }
                else
                {
                    ((VerificationViewModel)Fragment.ViewModel).VerificationViewMode = VerificationViewMode.SubmitMobileNumber;
                    ((VerificationFragment)Fragment).BackButton_Click();
                }
            }
            else if (DrawerLayout != null && DrawerLayout.IsDrawerOpen(GravityCompat.Start))
            {
                // With the drawer already open, Back asks before leaving; the positive button
                // finishes this activity and every one below it in the task, while the negative
                // button only dismisses the dialog.
                var builder = new Android.App.AlertDialog.Builder(this);
                builder.SetIconAttribute(Android.Resource.Attribute.AlertDialogIcon);
                builder.SetMessage("آیا می خواهید از اپلیکیشن خارج شوید؟");
                builder.SetPositiveButton("بله", (s, e) =>
                {
                    FinishAffinity();
                });
                builder.SetNegativeButton("خیر", (s, e) =>
                {
                });
                var dialog = builder.Create();
                dialog.Show();
                ((TextView)dialog.Window.FindViewById(Android.Resource.Id.MessageArea)).SetTypeface(DefaultFont, TypefaceStyle.Bold);
                ((TextView)dialog.Window.FindViewById(Android.Resource.Id.Button2)).SetTypeface(DefaultFont, TypefaceStyle.Bold);
                ((TextView)dialog.Window.FindViewById(Android.Resource.Id.Button1)).SetTypeface(DefaultFont, TypefaceStyle.Bold);
            }
            else
            {
                // Reached for any other screen with the drawer closed, such as the invoice search:
                // Back opens the menu rather than leaving.
                _drawerLayout.OpenDrawer(GravityCompat.Start);
            }

            // Read again after the branches above, because they may have changed the fragment in
            // content_frame.
            var fragmentAfterBack = SupportFragmentManager.FindFragmentById(Resource.Id.content_frame) as MvvmCross.Droid.Support.V4.MvxFragment;

            // A waiting screen is never left as the result of Back; it is popped too, so one press
            // goes past it.
            if (fragmentAfterBack != null && fragmentAfterBack.GetType() == typeof(WaitingFragment))
            {
                base.OnBackPressed();
            }


            // Re-marks the menu entry for the screen that was current when Back was pressed. Every
            // item is cleared, and only items whose view model type matches are selected again.
            if (Fragment != null && Fragment.GetType() != typeof(VerificationFragment))
            {
                foreach (var item in MenuViewModel._MenuItems)
                {
                    item.IsSelected = false;
                    if (item.ViewModelType == Fragment.ViewModel.GetType())
                    {
                        // Several menu entries can share the search view model with different
                        // state filters, so the filters are compared as sorted sequences: stored
                        // {2,1} and current {1,2} both become [1,2] and match, while {1} against
                        // {1,2} does not.
                        if (item.ViewModelType == typeof(SearchInvoiceViewModel))
                        {
                            if (item.Parameters.InvoiceStates.OrderBy(I => I).SequenceEqual(((SearchInvoiceViewModel)Fragment.ViewModel).InvoiceStates.OrderBy(I => I)))
                                item.IsSelected = true;
                        }
                        else
                            item.IsSelected = true;
                    }
                }

            }



        }
        /// <summary>
        /// Same keyboard hiding as in OnCreate and on drawer open, exposed for screens to call.
        /// </summary>
        public void HideSoftKeyBoard()
        {
            InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
            var view = FindViewById(Resource.Id.drawer_layout);
            imm.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
        }
        /// <summary>
        /// Returns true only when Play Services reports success. A user-resolvable error returns
        /// false with the activity left running, and any other error also finishes the activity.
        /// </summary>
        public bool IsPlayServicesAvailable()
        {
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != ConnectionResult.Success)
            {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                {
                    return false;
                }
                else
                {
                    Finish();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Forwarding to Plugin.Permissions lets permission requests made through that plugin
        /// receive the user's answer.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
