/*
 * An intro activity built on the AppIntro library. It shows three slides on one background color,
 * and both of its exits, done and skip, lead to GoToMainActivity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using AppIntro;
using Fragment = Android.Support.V4.App.Fragment;

namespace calrirel.Droid.Activities
{
    /// <summary>
    /// Shown on the first start only: done or skip stores firstStart = false, so MainActivity no
    /// longer sends the buyer here, and goes on to MainActivity.
    /// </summary>
    [Activity(Label = "CalriRel Intro", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait, Name = "calrirel.droid.activities.MyAppIntro")]
    public class MyAppIntro : AppIntro.AppIntro
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The base OnCreate runs first, as Android requires of every OnCreate override.
            base.OnCreate(savedInstanceState);

            // Color.ParseColor turns the resource's color text into the int that AppIntroFragment
            // takes, so every slide gets the same background.
            int backgroundColor = Color.ParseColor(Resources.GetString(Resource.Color.primary));
            AddSlide(AppIntroFragment.NewInstance("انتخاب فروشنده", "محل دریافت سفارش را روی نقشه مشخص کنید و یکی از فروشندگان نزدیک را انتخاب کنید.", Resource.Drawable.app_icon, backgroundColor));
            AddSlide(AppIntroFragment.NewInstance("لیست خرید", "نام کالاها را تایپ کنید و لیست خرید خود را برای فروشنده بفرستید.", Resource.Drawable.app_icon, backgroundColor));
            AddSlide(AppIntroFragment.NewInstance("پیگیری سفارش", "تایید، ویرایش یا رد سفارش توسط فروشنده را دنبال کنید.", Resource.Drawable.app_icon, backgroundColor));
        }

        public override void OnSkipPressed(Fragment currentFragment)
        {
            base.OnSkipPressed(currentFragment);
            GoToMainActivity();
        }

        public override void OnDonePressed(Fragment currentFragment)
        {
            base.OnDonePressed(currentFragment);
            GoToMainActivity();
        }

        private void GoToMainActivity()
        {
            // Apply saves to disk in the background, but the in-memory value changes at once, so a
            // read of firstStart right after this already sees false.
            PreferenceManager.GetDefaultSharedPreferences(BaseContext).Edit().PutBoolean("firstStart", false).Apply();
            StartActivity(new Intent(this, typeof(MainActivity)));
            // Finish removes the intro from the back stack, so Back in MainActivity does not
            // return here.
            Finish();
        }
    }
}
