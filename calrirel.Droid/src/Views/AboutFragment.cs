/*
 * Shows the about screen in the main activity's content frame, and sets the activity's title and
 * back button to suit it.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using calrirel.Core.ViewModel;
using calrirel.Droid.Activities;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace calrirel.Droid.Views
{
    /// <summary>
    /// The about text, which ends with the app's version; Back returns to the previous screen (see
    /// MainActivity.OnBackPressed).
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, true)]
    [Register("calrirel.droid.views.AboutFragment")]
    public class AboutFragment : MvxFragment<AboutViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // BindingInflate inflates the layout with bindings to AboutViewModel, and the view it
            // returns becomes the fragment's view.
            return this.BindingInflate(Resource.Layout.CommonView_AboutView, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Runs every time the view is created, so returning to this screen restores its title
            // and shows the back button again.
            base.OnViewCreated(view, savedInstanceState);
            (Activity as MainActivity).SetCustomTitle("درباره و راهنمای دستیار خرید");
            (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Visible);
        }
    }
}
