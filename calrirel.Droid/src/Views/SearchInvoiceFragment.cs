/*
 * Search screen for orders, bound to SearchInvoiceViewModel. OnViewCreated sets the title, builds
 * two tag groups (time-range tags taken from the keys of ViewModel.HowLongTagsString, and a fixed
 * list of status labels), and sets up the results list, pull-to-refresh, a collapsible filter
 * panel and three autocomplete fields. A tag click updates the view model's selection
 * dictionaries, recolors every tag and asks the view model to refresh results. Tag text is the
 * dictionary key in both groups, so labels and keys must match exactly.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using com.cunoraz.tagview;
using calrirel.Core;
using calrirel.Core.Extensions;
using calrirel.Core.Model;
using calrirel.Core.Model.App;
using calrirel.Core.Utility;
using calrirel.Core.ViewModel;
using calrirel.Droid.Activities;
using calrirel.Droid.Extensions;
using FFImageLoading.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Presenters.Hints;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V4.View;
using Android.Animation;

namespace calrirel.Droid.Views
{
    [Register("calrirel.droid.views.SearchInvoiceFragment")]
    [MvxFragmentPresentationAttribute(
    typeof(MainViewModel),
    Resource.Id.content_frame, true)]
    public class SearchInvoiceFragment : MvvmCross.Droid.Support.V4.MvxFragment<SearchInvoiceViewModel>, TagView.IOnTagClickListener
    {

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            return this.BindingInflate(Resource.Layout.CommonView_SearchInvoiceView, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Invisible);
            (Activity as MainActivity).SetCustomTitle("جستجوی سفارشات");

            // A menu item for SearchInvoiceViewModel whose InvoiceStates equal this view model's,
            // ignoring order, supplies the title: {3,1} matches {1,3}. If several match, the last
            // one wins; if none match, the default title set above stays.
            foreach (MenuItem item in MenuViewModel._MenuItems)
                if (item.ViewModelType == typeof(SearchInvoiceViewModel))
                    if (item.Parameters.InvoiceStates.OrderBy(I => I).SequenceEqual(ViewModel.InvoiceStates.OrderBy(I => I)))
                        (Activity as MainActivity).SetCustomTitle(item.Title);

            // The TagView fields must be assigned before SetTags, which uses them through
            // RefreshTagsColor.
            _HowLongTagGroup = (TagView)View.FindViewById(Resource.Id.HowLongTagGroup);
            _HowLongTagGroup.SetHorizontalGravity(GravityFlags.CenterHorizontal);
            _HowLongTagGroup.SetOnTagClickListener(this);

            _StatusTagGroup = (TagView)View.FindViewById(Resource.Id.StatusTagGroup);
            _StatusTagGroup.SetHorizontalGravity(GravityFlags.CenterHorizontal);
            _StatusTagGroup.SetOnTagClickListener(this);

            SetTags();

            searchresults_list = view.FindViewById<MvvmCross.Droid.Support.V7.RecyclerView.MvxRecyclerView>(Resource.Id.searchresults_list);
            searchresults_list.ItemTemplateId = Resource.Layout.buyerversion_item_invoice_search_result;
            SearchResultSwipeContainer = view.FindViewById<MvvmCross.Droid.Support.V4.MvxSwipeRefreshLayout>(Resource.Id.searchresults_refresher);
            SearchResultSwipeContainer.Refresh += SearchResultSwipeContainer_Refresh;

            // These rows of the shared layout are hidden on this screen.
            view.FindViewById<View>(Resource.Id.id).Visibility = ViewStates.Gone;
            view.FindViewById<LinearLayout>(Resource.Id.Seller0Layout).Visibility = ViewStates.Gone;
            view.FindViewById<LinearLayout>(Resource.Id.Buyer0Layout).Visibility = ViewStates.Gone;
            view.FindViewById<LinearLayout>(Resource.Id.referenceId0Layout).Visibility = ViewStates.Gone;

            expandableFilter = view.FindViewById<LinearLayout>(Resource.Id.expand);
            // Starting Invisible makes the first ExpandCollapse_Click take the expand branch.
            expandableFilter.Visibility = ViewStates.Invisible;

            view.FindViewById<Android.Support.V7.Widget.CardView>(Resource.Id.show_extendable_filter_card).Click += ExpandCollapse_Click;

            extendableDownBar = view.FindViewById<LinearLayout>(Resource.Id.show_extendable_filter_down_bar);
            extendableDownBar.Click += ExpandCollapse_Click;

            // The clear control runs the same toggle handler; nothing in this class resets filter
            // values.
            view.FindViewById<LinearLayout>(Resource.Id.clear_extendable_filter).Click += ExpandCollapse_Click;

            //MyAutoCompleteAdapter
            var _SellerAutoComplete = (AutoCompleteTextView)this.View.FindViewById(Resource.Id.Seller);
            // Each field suggests from its own view-model option collection; LongClickable false
            // disables the long-press text menu.
            _SellerAutoComplete.Adapter = new ActivityExtensions.MyAutoCompleteAdapter(this.Context, Resource.Layout.autocompleteitem, ViewModel.SellerAutoCompleteOptions);
            _SellerAutoComplete.LongClickable = false;

            var _BuyerAutoComplete = (AutoCompleteTextView)this.View.FindViewById(Resource.Id.Buyer);
            _BuyerAutoComplete.Adapter = new ActivityExtensions.MyAutoCompleteAdapter(this.Context, Resource.Layout.autocompleteitem, ViewModel.BuyerAutoCompleteOptions);
            _BuyerAutoComplete.LongClickable = false;

            var _ReferenceIdlAutoComplete = (AutoCompleteTextView)this.View.FindViewById(Resource.Id.ReferenceId);
            _ReferenceIdlAutoComplete.Adapter = new ActivityExtensions.MyAutoCompleteAdapter(this.Context, Resource.Layout.autocompleteitem, ViewModel.ReferenceIdAutoCompleteOptions);
            _ReferenceIdlAutoComplete.LongClickable = false;



            var inputMethodManager = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(View.WindowToken, HideSoftInputFlags.None);
        }

        void SearchResultSwipeContainer_Refresh(object sender, EventArgs e)
        {
            this.View.FindViewById<MvvmCross.Droid.Support.V4.MvxSwipeRefreshLayout>(Resource.Id.searchresults_refresher).Refreshing = false;
        }

        /// <summary>
        /// Invisible or Gone counts as collapsed. The panel height animates in either direction,
        /// and the down bar is shown only while the panel is collapsed.
        /// </summary>
        void ExpandCollapse_Click(object sender, EventArgs e)
        {

            // expanded
            if (expandableFilter.Visibility.Equals(ViewStates.Invisible) || expandableFilter.Visibility.Equals(ViewStates.Gone))
            {

                // On expand, the negative top margins pull the panel and the results list up to
                // overlap the bar, and the Below rule puts the results under the panel.
                expandableFilter.Visibility = ViewStates.Visible;
                ((RelativeLayout.LayoutParams)expandableFilter.LayoutParameters).TopMargin = -11;
                ((RelativeLayout.LayoutParams)SearchResultSwipeContainer.LayoutParameters).TopMargin = -1;
                extendableDownBar.Visibility = ViewStates.Gone;

                ((RelativeLayout.LayoutParams)SearchResultSwipeContainer.LayoutParameters).AddRule(LayoutRules.Below, Resource.Id.expand);

                // The panel is measured at the fragment's exact width with unspecified height to
                // get its natural height, because after a collapse its height is 0. For example,
                // if it measures 240, the height animates from 0 to 240.
                int widthSpec = View.MeasureSpec.MakeMeasureSpec(this.View.Width, MeasureSpecMode.Exactly);
                int heightSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
                expandableFilter.Measure(widthSpec, heightSpec);

                slideAnimator(0, expandableFilter.MeasuredHeight, expandableFilter).Start();

            }
            //collapse
            else
            {
                // On collapse, the height shrinks from its current value to 0. The layout changes
                // wait for AnimationEnd so the panel stays visible while it shrinks.
                ValueAnimator mAnimator = slideAnimator(expandableFilter.Height, 0, expandableFilter);
                mAnimator.Start();

                mAnimator.AnimationEnd += (object animator, EventArgs arg) =>
                {
                    // Gone removes the panel from the layout, and the margins return to their
                    // collapsed values.
                    expandableFilter.Visibility = ViewStates.Gone;
                    ((RelativeLayout.LayoutParams)expandableFilter.LayoutParameters).TopMargin = -5;
                    ((RelativeLayout.LayoutParams)SearchResultSwipeContainer.LayoutParameters).TopMargin = 1;
                    extendableDownBar.Visibility = ViewStates.Visible;
                };

            }


        }

        /// <summary>
        /// Returns an animator that is not yet started. On each frame it writes the current int
        /// into the view's LayoutParams.Height.
        /// </summary>
        private ValueAnimator slideAnimator(int start, int end, LinearLayout mLinearLayout)
        {

            ValueAnimator animator = ValueAnimator.OfInt(start, end);
            animator.Update += (sender, e) =>
            {
                int value = (int)animator.AnimatedValue;

                ViewGroup.LayoutParams layoutParams = mLinearLayout.LayoutParameters;
                layoutParams.Height = value;
                // Reassigning LayoutParameters makes the view lay out again at the new height.
                mLinearLayout.LayoutParameters = layoutParams;
            };
            return animator;
        }

        void SetTags()
        {

            // Each label is looked up by its text in ViewModel.StatusTagsString, so each must be a
            // key there.
            var _StatusTagList = new List<string>() {
                "ویرایش شده توسط فروشنده",
                "جدید",
                "تایید شده توسط شما",
                "در حال ارسال",
                "ویرایش شده توسط شما",
                "منقضی شده توسط فروشنده",
                "تحویل شده",
                "کنسل شده توسط فروشنده",
                "منقضی شده توسط شما",
                "کنسل شده توسط شما",
            };

            // Time-range tags follow the key order of HowLongTagsString, and their text is the key
            // used in OnTagClick.
            List<Tag> howLongTags = new List<Tag>(new List<string>(ViewModel.HowLongTagsString.Keys.ToObservableCollection()).ConvertAll(delegate (string p) { return new Tag(p); }));
            foreach (Tag tag in howLongTags)
            {
                tag.radius = 10f;
                tag.tagTextSize = 10f;
                tag.typeFace = MainActivity.DefaultFont;
            }

            _HowLongTagGroup.AddTags(howLongTags);



            List<Tag> statusTags = new List<Tag>(_StatusTagList.ConvertAll(delegate (string p) { return new Tag(p); }));
            foreach (Tag tag in statusTags)
            {
                tag.radius = 10f;
                tag.tagTextSize = 10f;
                tag.typeFace = MainActivity.DefaultFont;
            }
            _StatusTagGroup.AddTags(statusTags);


            // Colors the tags from the view model's current selection flags before any click.
            RefreshTagsColor();
        }

        public override void OnStart()
        {
            base.OnStart();

        }

        /// <summary>
        /// Finds which group the tag belongs to by looking for it in each group's mTags.
        /// </summary>
        public void OnTagClick(Tag tag, int position)
        {
            if (_HowLongTagGroup.mTags.IndexOf(tag) >= 0)
            {
                // The time-range group is single-select: all flags are cleared, then the clicked
                // one is set.
                ViewModel.HowLongTagsString.ToList().ForEach(h => ViewModel.HowLongTagsString[h.Key] = false);
                ViewModel.HowLongTagsString[tag.text] = true;
            }
            else if (_StatusTagGroup.mTags.IndexOf(tag) >= 0)
            {
                // Status tags toggle independently (multi-select). SelectedInvoiceStatus takes the
                // clicked text whether the tag was switched on or off.
                ViewModel.StatusTagsString[tag.text] = !ViewModel.StatusTagsString[tag.text];
                ViewModel.SelectedInvoiceStatus = tag.text;
            }

            RefreshTagsColor();

            // UpdateSearchResult runs once for each SearchOrders menu item, passing that item's
            // IsSelected; with no such item, results are not refreshed.
            foreach (MenuItem m in MenuViewModel._MenuItems)
            {
                if (m.Option == MenuOption.SearchOrders)
                {
                    if (m.IsSelected)
                    {
                        ViewModel.UpdateSearchResult(true);
                    }
                    else
                        ViewModel.UpdateSearchResult(false);
                }
            }

        }
        /// <summary>
        /// Selected tags get ownRed and the others ownBlue. The color resource is read as a string
        /// and parsed with Color.ParseColor.
        /// </summary>
        private void RefreshTagsColor()
        {
            _HowLongTagGroup.mTags.ForEach(
                t =>
                {
                    if (ViewModel.HowLongTagsString[t.text])
                        t.layoutColor = Color.ParseColor(Resources.GetString(Resource.Color.ownRed));
                    else
                        t.layoutColor = Color.ParseColor(Resources.GetString(Resource.Color.ownBlue));
                }
                );


            _StatusTagGroup.mTags.ForEach(
            t =>
            {
                if (ViewModel.StatusTagsString[t.text])
                    t.layoutColor = Color.ParseColor(Resources.GetString(Resource.Color.ownRed));
                else
                    t.layoutColor = Color.ParseColor(Resources.GetString(Resource.Color.ownBlue));
            }
            );
            // Re-adds each group's current tags so the TagViews draw them again with the new
            // layoutColor values.
            _HowLongTagGroup.AddTags(_HowLongTagGroup.mTags);
            _StatusTagGroup.AddTags(_StatusTagGroup.mTags);

        }

        /// <summary>
        /// These fields are set in OnViewCreated and used by the click, refresh and tag handlers,
        /// which can only fire after the view exists.
        /// </summary>
        private TagView _HowLongTagGroup;
        private TagView _StatusTagGroup;

        LinearLayout expandableFilter;
        MvvmCross.Droid.Support.V7.RecyclerView.MvxRecyclerView searchresults_list;
        LinearLayout extendableDownBar;
        MvvmCross.Droid.Support.V4.MvxSwipeRefreshLayout SearchResultSwipeContainer;
    }
}
