/*
 * Shows the waiting layout in the main activity's content frame, titled for an order that is
 * loading, with the back button hidden.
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
    /// Shown while an order opened from a notification loads; Back pops it (see
    /// MainActivity.OnBackPressed).
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, true)]
    [Register("calrirel.droid.views.WaitingFragment")]
    public class WaitingFragment : MvxFragment<WaitingViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // BindingInflate binds the layout to WaitingViewModel, and the view it returns becomes
            // the fragment's view.
            return this.BindingInflate(Resource.Layout.CommonView_Waiting, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Each screen sets the title and back button itself when its view is created. This
            // screen hides the button, while AboutFragment shows it.
            base.OnViewCreated(view, savedInstanceState);
            (Activity as MainActivity).SetCustomTitle("در حال لود سفارش");
            (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Invisible);
        }
    }
}
