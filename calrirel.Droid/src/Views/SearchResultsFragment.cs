/*
 * Shows search results bound to SearchResultViewModel, sets the title and back button, and hides
 * the soft keyboard. The _alreadyLoaded flag makes OnResume call ViewModel.Start again only when
 * the fragment comes back after OnStop without a new view being created.
 */
using Android.OS;
using Android.Views;
using Android.Support.V4.App;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using calrirel.Core.ViewModel;
using Android.Runtime;
using calrirel.Droid.Activities;
using calrirel.Droid.Extensions;
using Android.Views.InputMethods;
using Android.Content;

namespace calrirel.Droid.Views
{
    [Register("calrirel.droid.views.SearchResultsFragment")]
    [MvxFragmentPresentationAttribute(
        typeof(MainViewModel),
        Resource.Id.content_frame, true)]
    public class SearchResultsFragment : MvvmCross.Droid.Support.V4.MvxFragment<SearchResultViewModel>
    {
        /// <summary>
        /// Set true in OnCreateView and false in OnStop. A freshly created view does not call Start
        /// here; a stop followed by a resume on the same view does.
        /// </summary>
        private bool _alreadyLoaded = false;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _alreadyLoaded = true;
            base.OnCreateView(inflater, container, savedInstanceState);

            return this.BindingInflate(Resource.Layout.CommonView_SearchResultsView, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            (Activity as MainActivity).SetCustomTitle("نتایج جستجو");
            (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Visible);


            var inputMethodManager = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(View.WindowToken, HideSoftInputFlags.None);

        }

        public override void OnResume()
        {
            if (!_alreadyLoaded)
            {
                // Start runs before base.OnResume, so the view model reloads before the base
                // resume logic runs.
                ViewModel.Start();
            }
            base.OnResume();
        }

        public override void OnStop()
        {
            _alreadyLoaded = false;
            base.OnStop();
        }
    }
}
