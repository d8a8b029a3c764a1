/*
 * Shows the seller account report as an MvvmCross-bound layout inside the main activity's content
 * frame, and animates parts of one report row when asked. OnViewCreated sets the title and back
 * button and hides the keyboard. It also stores the recycler view and two loaded animations in
 * static fields. The four animation methods read those fields, so they may only be called after a
 * view has been created.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Support.V4.App;
using Android.Views.Animations;
using calrirel.Core.ViewModel;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Droid.Support.V7.RecyclerView;
using Android.Support.V7.Widget;
using calrirel.Droid.Activities;
using calrirel.Core.Contracts.Helper;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using calrirel.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace calrirel.Droid.Views
{
    [Register("calrirel.droid.views.SellerAccountFragment")]
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, true)]
    public class SellerAccountReportFragment : MvxFragment<SellerAccountReportViewModel>, IAnimationHelper
    {
        /// <summary>
        /// Static, so every instance of this fragment shares the same two animations; each
        /// OnViewCreated call overwrites them with freshly loaded ones.
        /// </summary>
        private static Animation slideUpAnimation, slideDownAnimation;
        /// <summary>
        /// Also static: it holds the recycler view from the most recently created fragment view,
        /// and the animation methods look rows up in it.
        /// </summary>
        private static MvxRecyclerView recyclerView;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Inflates the layout and binds it to ViewModel with no parent, so the fragment
            // container attaches the returned view itself; the view returned by the base call is
            // not used.
            return this.BindingInflate(Resource.Layout.SellerVersion_SellerAccountReportView, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            (Activity as MainActivity).SetCustomTitle("گزارش حساب");
            (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Visible);
            recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.ReportsRecyclerView);
            // Both animations are loaded by raw resource id in this fragment's context; each
            // Animation object is then started on three views at once.
            slideUpAnimation = AnimationUtils.LoadAnimation(Context, 2130968595);
            slideDownAnimation = AnimationUtils.LoadAnimation(Context, 2130968594);
            (Activity.GetSystemService(global::Android.Content.Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager).HideSoftInputFromWindow(View.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
        }

        /// <summary>
        /// Finds the holder of the row the view model marks as animating and starts
        /// slideDownAnimation on that row's three first-section views. The row must currently be
        /// laid out, because FindViewHolderForPosition returns null for a position without a bound
        /// holder, and reading ItemView would then throw.
        /// </summary>
        public void startSlideUpAnimationForFirstSection(SellerAccountReportViewModel viewModel)
        {
            var lastHolder = recyclerView.FindViewHolderForPosition(viewModel.AnimatingItemIndex);
            var saleView = lastHolder.ItemView.FindViewById(Resource.Id.FirstSectionSale);
            var saleReturnView = lastHolder.ItemView.FindViewById(Resource.Id.FirstSectionSaleReturn);
            var settlementView = lastHolder.ItemView.FindViewById(Resource.Id.FirstSectionSettlement);
            saleView.StartAnimation(slideDownAnimation);
            saleReturnView.StartAnimation(slideDownAnimation);
            settlementView.StartAnimation(slideDownAnimation);
        }

        /// <summary>
        /// Same lookup as the first-section method, applied to the row's second-section views,
        /// again with slideDownAnimation.
        /// </summary>
        public void startSlideUpAnimationForSecondSection(SellerAccountReportViewModel viewModel)
        {
            var lastHolder = recyclerView.FindViewHolderForPosition(viewModel.AnimatingItemIndex);
            var saleView = lastHolder.ItemView.FindViewById(Resource.Id.SecondSectionSale);
            var saleReturnView = lastHolder.ItemView.FindViewById(Resource.Id.SecondSectionSaleReturn);
            var settlementView = lastHolder.ItemView.FindViewById(Resource.Id.SecondSectionSettlement);
            saleView.StartAnimation(slideDownAnimation);
            saleReturnView.StartAnimation(slideDownAnimation);
            settlementView.StartAnimation(slideDownAnimation);
        }

        /// <summary>
        /// Works on the same three first-section views as startSlideUpAnimationForFirstSection but
        /// starts slideUpAnimation instead.
        /// </summary>
        public void startSlideDownAnimationForFirstSection(SellerAccountReportViewModel viewModel)
        {
            var lastHolder = recyclerView.FindViewHolderForPosition(viewModel.AnimatingItemIndex);
            var saleView = lastHolder.ItemView.FindViewById(Resource.Id.FirstSectionSale);
            var saleReturnView = lastHolder.ItemView.FindViewById(Resource.Id.FirstSectionSaleReturn);
            var settlementView = lastHolder.ItemView.FindViewById(Resource.Id.FirstSectionSettlement);
            saleView.StartAnimation(slideUpAnimation);
            saleReturnView.StartAnimation(slideUpAnimation);
            settlementView.StartAnimation(slideUpAnimation);
        }

        /// <summary>
        /// Second-section counterpart of the method above, with the same requirement that
        /// AnimatingItemIndex point to a row that is currently shown.
        /// </summary>
        public void startSlideDownAnimationForSecondtSection(SellerAccountReportViewModel viewModel)
        {
            var lastHolder = recyclerView.FindViewHolderForPosition(viewModel.AnimatingItemIndex);
            var saleView = lastHolder.ItemView.FindViewById(Resource.Id.SecondSectionSale);
            var saleReturnView = lastHolder.ItemView.FindViewById(Resource.Id.SecondSectionSaleReturn);
            var settlementView = lastHolder.ItemView.FindViewById(Resource.Id.SecondSectionSettlement);
            saleView.StartAnimation(slideUpAnimation);
            saleReturnView.StartAnimation(slideUpAnimation);
            settlementView.StartAnimation(slideUpAnimation);
        }
    }
}
