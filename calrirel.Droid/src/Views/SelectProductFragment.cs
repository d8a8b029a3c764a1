/*
 * Lets the user build a shopping list by entering a product name, brand, count and unit, with
 * tappable suggestion tags and a two-column list of the products already selected. OnViewCreated
 * finds the views, wires every handler and seeds the adapters from the view model. After that,
 * item clicks, focus changes and tag taps move focus along product, brand, count and unit. The
 * view model's TagFlag is shared state that records which field the tag row serves (1 product, 2
 * brand, 3 neither), and OnTagClick reads it to decide what a tapped tag fills. The handlers use
 * the cached view fields, so they depend on OnViewCreated having run.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Support.V4.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Com.Getkeepsafe.Taptargetview;
using com.cunoraz.tagview;
using calrirel.Core.Model;
using calrirel.Core.ViewModel;
using calrirel.Droid.Activities;
using calrirel.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.RecyclerView;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using static Android.Views.View;
using static calrirel.Droid.Extensions.ActivityExtensions;

namespace calrirel.Droid.Views
{
    /// <summary>
    /// Shown inside the activity hosting MainViewModel, placed in content_frame and added to the
    /// back stack; Register fixes the Java-side class name.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, true)]
    [Register("calrirel.droid.views.SelectProductFragment")]
    public class SelectProductFragment : MvxFragment<SelectProductViewModel>, TagView.IOnTagClickListener
    {
        /// <summary>
        /// These view references belong to this instance and hold the views from its last
        /// OnViewCreated.
        /// </summary>
        AutoCompleteTextView _ProductAutoComplete;
        AutoCompleteTextView _BrandAutoComplete;
        AutoCompleteTextView _CountSpinner;
        AutoCompleteTextView _UnitSpinner;
        MvxRecyclerView _recyclerView;
        TagView _TagGroup;
        Button _RegisterOrderOrAddProductButton;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is ignored; the view actually used comes from BindingInflate, so
            // MvvmCross bindings in the layout are attached to this fragment's view model.
            base.OnCreateView(inflater, container, savedInstanceState);

            // The layout is inflated with a null root, so it gets no parent layout parameters at
            // this point.
            return this.BindingInflate(Resource.Layout.BuyerVersion_SelectProductView, null);
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Visible);
            _TagGroup = (TagView)View.FindViewById(Resource.Id.tag_group);
            _TagGroup.SetHorizontalGravity(GravityFlags.CenterHorizontal);
            _TagGroup.SetLayoutDireciotn(LayoutDirection.Rtl);
            _TagGroup.SetSameWidthTagInARow(4);
            // Tag taps are routed to OnTagClick on this fragment.
            _TagGroup.SetOnTagClickListener(this);
            // Only below API 21 is the card around the tags given wrap-content size and these
            // fixed negative margins; newer versions keep the parameters from the layout.
            if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
            {
                CardView cardView = (CardView)View.FindViewById(Resource.Id.tag_group_parent);
                LinearLayout.LayoutParams cardParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent,
                                                                 ViewGroup.LayoutParams.WrapContent, 0f);
                cardParams.SetMargins(-5, -9, -5, -3);
                cardView.LayoutParameters = cardParams;
            }
            _ProductAutoComplete = (AutoCompleteTextView)View.FindViewById(Resource.Id.product_name_autocomplete);
            // Picking a product suggestion moves focus to the brand field, and focus changes swap
            // the tag row between product and brand tags.
            _ProductAutoComplete.ItemClick += _ProductAutoComplete_ItemClick;
            _ProductAutoComplete.FocusChange += _productAutoComplete_FocusChange;
            _ProductAutoComplete.Adapter = new MyAutoCompleteAdapter(this.Context, Resource.Layout.autocomplete_listitem, ViewModel.ProductNameAutoCompleteOptions);
            // Long press is turned off on each of the four input fields.
            _ProductAutoComplete.LongClickable = false;

            _BrandAutoComplete = (AutoCompleteTextView)View.FindViewById(Resource.Id.brand_name_autocomplete);
            _BrandAutoComplete.ItemClick += _BrandAutoComplete_ItemClick;
            _BrandAutoComplete.FocusChange += _brandAutoComplete_FocusChange;
            _BrandAutoComplete.Adapter = new MyAutoCompleteAdapter(this.Context, Resource.Layout.autocomplete_listitem, ViewModel.BrandAutoCompleteOptions);
            _BrandAutoComplete.LongClickable = false;

            _CountSpinner = (AutoCompleteTextView)view.FindViewById(Resource.Id.product_count_number_picker);
            // The count field is seeded from the view model. Like the unit field, it rebuilds its
            // adapter on focus and click, and picking a count moves on to the unit.
            _CountSpinner.Text = ViewModel.SelectedCount;
            _CountSpinner.ItemClick += _CountSpinner_ItemClick;
            _CountSpinner.Click += _CountSpinner_Click;
            _CountSpinner.FocusChange += _CountSpinner_FocusChange;
            _CountSpinner.Adapter = new MyAutoCompleteAdapter(this.Context, Resource.Layout.autocomplete_listitem, ViewModel.PosibleCounts);
            _CountSpinner.LongClickable = false;

            _UnitSpinner = (AutoCompleteTextView)view.FindViewById(Resource.Id.product_unit_number_picker);
            _UnitSpinner.Click += _UnitSpinner_Click;
            _UnitSpinner.FocusChange += _UnitSpinner_FocusChange;
            _UnitSpinner.Adapter = new MyAutoCompleteAdapter(this.Context, Resource.Layout.autocomplete_listitem, ViewModel.PosibleUnits);
            _UnitSpinner.LongClickable = false;

            MvxSwipeRefreshLayout mvxSwipeRefreshLayout = (MvxSwipeRefreshLayout)view.FindViewById(Resource.Id.selectedProductsSwipeContainer);
            // A pull-to-refresh gesture does not reload anything; the handler only stops the
            // spinner.
            mvxSwipeRefreshLayout.Refresh += SelectedProductsSwipeContainer_Refresh;

            _recyclerView = (MvxRecyclerView)view.FindViewById(Resource.Id.recyclerView);
            // The selected products are shown in a two-column grid.
            _recyclerView.SetLayoutManager(new Android.Support.V7.Widget.GridLayoutManager(this.Activity, 2));
            //Instantiate an ItemTouchHelper and attach to RecyclerView, pass our callback instance
            ItemTouchHelper itemTouchHelper = new ItemTouchHelper(new Swipe2DismissTouchHelperCallback(ViewModel));
            itemTouchHelper.AttachToRecyclerView(_recyclerView);

            _RegisterOrderOrAddProductButton = (Button)view.FindViewById(Resource.Id.register_shopping_button);
            _RegisterOrderOrAddProductButton.Click += _RegisterOrderOrAddProductButton_Click;
            // The button's text changing serves as the signal to check MustGoToTheEndOfText, which
            // is handled below.
            _RegisterOrderOrAddProductButton.AfterTextChanged += _RegisterOrderOrAddProductButton_AfterTextChanged;

            (Activity as MainActivity).SetCustomTitle("ایجاد لیست خرید");

            // The tap-target hint over the product field is shown once, then the flag is cleared
            // so later view creations skip it for as long as the view model keeps it false.
            if (ViewModel.IsNeedToShowTapTargetForSearchProduct)
            {
                var tapTarget = TapTarget.ForView(View.FindViewById(Resource.Id.product_name_autocomplete), "نام کالا را تایپ کرده و به لیست خرید اضافه کنید.", "")
                                  .OuterCircleColor(Resource.Color.bootstrap_orange)
                                  .OuterCircleAlpha(.76f)
                                  .TargetCircleColor(Resource.Color.tap_target_menu_max_background)
                                  .TitleTextSize(20)
                                  .TitleTextColor(Resource.Color.tap_target_menu_max_background)
                                  .DescriptionTextSize(10)
                                  .DescriptionTextColor(Resource.Color.tap_target_text_color)
                                  .TextColor(Resource.Color.tap_target_menu_max_background)
                                  .TextTypeface(MainActivity.DefaultFont)
                                  .DimColor(Resource.Color.tap_target_menu_max_background)
                                  .DrawShadow(true)
                                  .Cancelable(true)
                                  .TransparentTarget(true)
                                  .TargetRadius(150);
                TapTargetView.ShowFor(Activity, tapTarget, new TapTargetView.Listener());
                ViewModel.IsNeedToShowTapTargetForSearchProduct = false;
            }
            // Hides any open soft keyboard on entry and makes the window resize instead of panning
            // when it appears later.
            InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(View.WindowToken, HideSoftInputFlags.None);
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);

        }
        void SelectedProductsSwipeContainer_Refresh(object sender, System.EventArgs e)
        {
            // Clearing Refreshing right away ends the swipe animation without waiting for any
            // work.
            this.View.FindViewById<MvxSwipeRefreshLayout>(Resource.Id.selectedProductsSwipeContainer).Refreshing = false;
        }

        void _RegisterOrderOrAddProductButton_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            // When the view model asks for it, the caret in both text fields jumps to the end of
            // their text, and the flag is reset so this happens once per request.
            if (ViewModel.MustGoToTheEndOfText)
            {
                _ProductAutoComplete.SetSelection(_ProductAutoComplete.Text.Length);
                _BrandAutoComplete.SetSelection(_BrandAutoComplete.Text.Length);
                ViewModel.MustGoToTheEndOfText = false;
            }

        }

        void _RegisterOrderOrAddProductButton_Click(object sender, EventArgs e)
        {
            // After a tap, focus returns to the product field for the next entry and the grid
            // scrolls to its first item.
            _ProductAutoComplete.RequestFocus();
            _recyclerView.ScrollToPosition(0);
        }

        void _ProductAutoComplete_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            _BrandAutoComplete.RequestFocus();
        }

        void _BrandAutoComplete_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Picking a brand while the product field is blank sends the user back to the product
            // field with product tags shown; otherwise input continues at the count.
            if (string.IsNullOrWhiteSpace(_ProductAutoComplete.Text))
            {
                ViewModel.TagFlag = 1;
                _SetTags(ViewModel.ProductNameTags);
                _ProductAutoComplete.RequestFocus();
                return;
            }
            _CountSpinner.RequestFocus();
        }

        void _CountSpinner_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Choosing a count moves straight on to the unit field.
            _UnitSpinner.RequestFocus();
        }

        void _UnitSpinner_FocusChange(object sender, FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                // A fresh adapter is built from the current PosibleUnits each time the field gains
                // focus, so the drop-down reflects the view model at that moment.
                _UnitSpinner.Adapter = new MyAutoCompleteAdapter(this.Context, Resource.Layout.autocomplete_listitem, ViewModel.PosibleUnits);
                _UnitSpinner.ShowDropDown();
            }
        }
        void _CountSpinner_FocusChange(object sender, FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                _CountSpinner.Adapter = new MyAutoCompleteAdapter(this.Context, Resource.Layout.autocomplete_listitem, ViewModel.PosibleCounts);
                _CountSpinner.ShowDropDown();
            }
        }
        void _UnitSpinner_Click(object sender, EventArgs e)
        {
            // On click the adapter is rebuilt and the list opened; clearing and requesting focus
            // makes the field lose and regain focus, so the FocusChange handler runs as well.
            _UnitSpinner.Adapter = new MyAutoCompleteAdapter(this.Context, Resource.Layout.autocomplete_listitem, ViewModel.PosibleUnits);
            _UnitSpinner.ShowDropDown();
            _UnitSpinner.ClearFocus();
            _UnitSpinner.RequestFocus();
        }
        void _CountSpinner_Click(object sender, EventArgs e)
        {
            // Same sequence as the unit field, using PosibleCounts.
            _CountSpinner.Adapter = new MyAutoCompleteAdapter(this.Context, Resource.Layout.autocomplete_listitem, ViewModel.PosibleCounts);
            _CountSpinner.ShowDropDown();
            _CountSpinner.ClearFocus();
            _CountSpinner.RequestFocus();
        }

        void _brandAutoComplete_FocusChange(object sender, FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                // Gaining focus makes the tag row serve the brand field; losing it empties the
                // row.
                ViewModel.TagFlag = 2;
                _SetTags(ViewModel.BrandTags);
            }
            else
            {
                _TagGroup.AddTags(new List<Tag>());
                _TagGroup.RemoveAll();
            }
        }

        void _productAutoComplete_FocusChange(object sender, FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                // Gaining focus makes the tag row serve the product field; losing it empties the
                // row.
                ViewModel.TagFlag = 1;
                _SetTags(ViewModel.ProductNameTags);
            }
            else
            {
                _TagGroup.AddTags(new List<Tag>());
                _TagGroup.RemoveAll();
            }
        }

        /// <summary>
        /// Turns each string into a Tag with a rounded radius, the app font and the tag colour,
        /// then hands the list to the tag view. The collection is copied first, so the loop works
        /// on a snapshot.
        /// </summary>
        void _SetTags(ObservableCollection<string> TagsStrings)
        {
            try
            {
                var strL = new List<string>(TagsStrings);
                var TagsObjectList = new List<Tag>(strL.ConvertAll((string p) => { return new Tag(p); }));

                foreach (Tag item in TagsObjectList)
                {
                    item.radius = 10f;
                    item.typeFace = MainActivity.DefaultFont;
                    item.layoutColor = Color.ParseColor(this.Resources.GetString(Resource.Color.tag_color));
                    // A tag whose text equals the brand or product name of the last selected
                    // product is drawn dark red; for example, if the last product's ProductName is
                    // "A", the tag "A" turns red. With no selected products every tag keeps the
                    // default colour.
                    if (ViewModel.SelectedProducts.Count > 0)
                    {
                        if (ViewModel.SelectedProducts[ViewModel.SelectedProducts.Count - 1].BrandName == item.text ||
                           ViewModel.SelectedProducts[ViewModel.SelectedProducts.Count - 1].ProductName == item.text)
                            item.layoutColor = Color.DarkRed;
                    }
                }
                // Any exception while building or adding the tags is swallowed, so the tag row is
                // left without the new tags.
                _TagGroup.AddTags(TagsObjectList);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the field named by TagFlag with the tapped tag, then moves on. If the other of
        /// product and brand is still blank, the tags switch to it; if not, the tags are cleared,
        /// TagFlag becomes 3 and focus goes to the count. Taps while TagFlag is 3 do nothing.
        /// </summary>
        public void OnTagClick(Tag tag, int position)
        {
            if (ViewModel.TagFlag == 1)
            {
                // The field is emptied, then the text is appended, so the tag replaces any typed
                // text; appending also leaves the caret at the end. A tag " X" becomes "X " in the
                // field.
                _ProductAutoComplete.Text = "";
                _ProductAutoComplete.Append($"{tag.text.Trim()} ");
                if (string.IsNullOrWhiteSpace(_BrandAutoComplete.Text))
                {
                    ViewModel.TagFlag = 2;
                    _SetTags(ViewModel.BrandTags);
                    _BrandAutoComplete.RequestFocus();
                }
                else
                {
                    _TagGroup.RemoveAll();
                    ViewModel.TagFlag = 3;
                    _CountSpinner.RequestFocus();
                }
            }
            else if (ViewModel.TagFlag == 2)
            {
                _BrandAutoComplete.Text = "";
                _BrandAutoComplete.Append($"{tag.text.Trim()} ");
                if (string.IsNullOrWhiteSpace(_ProductAutoComplete.Text))
                {
                    ViewModel.TagFlag = 1;
                    _SetTags(ViewModel.ProductNameTags);
                    _ProductAutoComplete.RequestFocus();
                }
                else
                {
                    // The flag is set before focus moves, because focusing the count field makes
                    // the brand field lose focus, and its handler empties the tag row.
                    ViewModel.TagFlag = 3;
                    _CountSpinner.RequestFocus();
                    _TagGroup.AddTags(new List<Tag>());
                    _TagGroup.RemoveAll();
                }
            }
        }

        public override void OnStart()
        {
            base.OnStart();
        }
    }
}
