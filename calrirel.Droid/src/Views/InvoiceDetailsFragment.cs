/*
 * Shows one invoice and reshapes the screen by the view model's FormMode: New, Edit and View each
 * show or hide their own set of headers, action buttons and inputs. The layout is inflated with
 * MvvmCross binding, and the button clicks pass straight to view-model commands. The address box
 * rebuilds its suggestion adapter from RecentAddresses each time it gains focus or is clicked.
 * After the mode setup, the description is drawn as justified HTML, the soft keyboard is hidden,
 * and at most one guidance overlay is shown. In Edit mode the fragment also listens to the view
 * model's PropertyChanged.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using calrirel.Core.ViewModel;
using calrirel.Droid.Activities;
using calrirel.Droid.Extensions;
using Com.Getkeepsafe.Taptargetview;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using System;
using calrirel.Core.Model;

namespace calrirel.Droid.Views
{
    /// <summary>
    /// Placed in content_frame under the MainViewModel host; the final true adds the transaction to
    /// the back stack, so Back returns to the previous fragment.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel),Resource.Id.content_frame,true)]
    [Register("calrirel.droid.views.InvoiceDetailsFragment")]
    public class InvoiceDetailsFragment : MvxFragment<InvoiceDetailViewModel>
    {

        /// <summary>
        /// Kept as a field so the focus and click handlers can swap its adapter and open the
        /// dropdown. It is assigned in OnViewCreated, so those handlers rely on that method having
        /// run first.
        /// </summary>
        AutoCompleteTextView invoiceAddressListSpinner;

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // BindingInflate ties the layout's bindings to ViewModel. The root is inflated with no
            // parent and returned, and the fragment manager adds it to the container.
            return this.BindingInflate(Resource.Layout.CommonView_InvoiceDetailsView, null);
        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Visible);
            (Activity as MainActivity).SetCustomTitle("جزئیات سفارش");
            var applyButton = view.FindViewById(Resource.Id.InvoiceDetailApplyChangesButton);
            var descriptionText = (EditText)view.FindViewById(Resource.Id.InvoiceDetailDescriptionTextView);
            // Removing the key listener stops typing, and turning off focus stops the cursor. The
            // box still shows the spanned text set near the end of this method.
            descriptionText.KeyListener = null;
            descriptionText.Hint = "";
            descriptionText.Focusable = false;
            RelativeLayout invoiceDescriptionHeaderLayot = view.FindViewById<RelativeLayout>(Resource.Id.ListSpinnerLayout);
            RelativeLayout invoiceActionButtonsLayout = view.FindViewById<RelativeLayout>(Resource.Id.InvoiceDetailsActionButtonsLayout);

            // Each button gets its text, icon and click handler here. Its visibility is then
            // chosen per mode below.
            RelativeLayoutButton editSellerBtn = new RelativeLayoutButton(Activity, Resource.Id.EditBuyerButton);
            editSellerBtn.Text = "انتخاب فروشنده‌ای دیگر";
            editSellerBtn.SetImageResource(Resource.Mipmap.notificationIcon);
            editSellerBtn.Click += EditSellerButton_Click;

            RelativeLayoutButton editProductBtn = new RelativeLayoutButton(Activity, Resource.Id.EditProductsOfInvoiceButton);
            editProductBtn.Text = "ویرایش اقلام";
            editProductBtn.SetImageResource(Resource.Mipmap.notificationIcon);
            editProductBtn.Click += EditProductListButton_Click;

            RelativeLayoutButton applyRequestedChanges = new RelativeLayoutButton(Activity, Resource.Id.ApplyRequestedChangesButton);
            applyRequestedChanges.Click += ApplyRequestedChangesButton_Click;
            applyRequestedChanges.Text = "حذف اقلام مشخص شده";
            applyRequestedChanges.SetImageResource(Resource.Mipmap.emptyIcon);

            var descriptionLabel = view.FindViewById<EditText>(Resource.Id.InvoiceDetailDescriptionLabel);

            invoiceAddressListSpinner = (AutoCompleteTextView)view.FindViewById(Resource.Id.InvoiceAddressListSpinner);
            // Seeded once with RecentAddresses here. The focus and click handlers build a fresh
            // adapter from the same property, so the dropdown reflects its value at that moment.
            invoiceAddressListSpinner.Adapter = new ActivityExtensions.MyAutoCompleteAdapter(Context, Resource.Layout.myauto,
                                       ViewModel.RecentAddresses);
            // Turning off long-press on both text views blocks their long-press menu.
            invoiceAddressListSpinner.LongClickable = false;
            descriptionLabel.LongClickable = false;
            CheckBox priceRequestCheckBox = view.FindViewById<CheckBox>(Resource.Id.InvoiceDetailIsPriceRequestChecked);           

            // The product list and its column header stay hidden in every mode.
            view.FindViewById<LinearLayout>(Resource.Id.ProductListAndColumnHeader).Visibility = ViewStates.Gone;

            // In New and Edit, a click or focus on the address box opens its suggestions, and the
            // read-only label is hidden. View mode does the reverse: it hides the box and shows
            // the label.
            if (ViewModel.FormMode != FormMode.View)
            {
                invoiceAddressListSpinner.Click += InvoiceAddressListSpinner_Click;
                invoiceAddressListSpinner.FocusChange += (InvoiceAddressListSpinner_FocusChange);
                descriptionLabel.Visibility = ViewStates.Gone;
            }

            if (ViewModel.FormMode == FormMode.New)
            {
                // A new invoice keeps only the action layout. The description header, the
                // flagged-items button, the price-request text and both cart totals are hidden.
                invoiceDescriptionHeaderLayot.Visibility = ViewStates.Gone;
                invoiceActionButtonsLayout.Visibility = ViewStates.Visible;
                applyRequestedChanges.Visibility = ViewStates.Gone;
                view.FindViewById<TextView>(Resource.Id.TextViewHeader).Visibility = ViewStates.Gone;
                view.FindViewById<TextView>(Resource.Id.IsPriceRequestInvoiceDetailText).Visibility = ViewStates.Gone;
                view.FindViewById<TextView>(Resource.Id.CartSumTextView).Visibility = ViewStates.Gone;
                view.FindViewById<TextView>(Resource.Id.CartPriceTextView).Visibility = ViewStates.Gone;
            }
            else if (ViewModel.FormMode == FormMode.Edit)
            {
                // The header appears only when Description has non-whitespace text. For example, a
                // value of "  " hides it just as null does.
                if (string.IsNullOrWhiteSpace(ViewModel.Description))
                {
                    invoiceDescriptionHeaderLayot.Visibility = ViewStates.Gone;
                }
                else
                {
                    invoiceDescriptionHeaderLayot.Visibility = ViewStates.Visible;
                }
               
                invoiceActionButtonsLayout.Visibility = ViewStates.Visible;
                // Sets the starting state only; the handler below keeps it in step afterwards.
                if(ViewModel.IsDeletedFlagedItemExists)
                {
                    applyRequestedChanges.Visibility = ViewStates.Visible;
                }
                else
                {
                    applyRequestedChanges.Visibility = ViewStates.Gone;
                }
                // The view model may still be loading when the view is created, so the button
                // also follows later changes of the flag.
                ViewModel.PropertyChanged += (s, e) =>
                {
                    // Filters on the property name, so changes to any other property leave the
                    // button alone.
                    if (e.PropertyName == nameof(ViewModel.IsDeletedFlagedItemExists))
                        applyRequestedChanges.Visibility = ViewModel.IsDeletedFlagedItemExists ? ViewStates.Visible : ViewStates.Gone;
                };
            }
            else if (ViewModel.FormMode == FormMode.View)
            {
                // View mode is read-only. The apply, edit and flagged-items buttons and the whole
                // action layout are hidden.
                applyButton.Visibility = ViewStates.Gone;
                editProductBtn.Visibility = ViewStates.Gone;
                editSellerBtn.Visibility = ViewStates.Gone;
                applyRequestedChanges.Visibility = ViewStates.Gone;
                if (string.IsNullOrWhiteSpace(ViewModel.Description))
                {
                    invoiceDescriptionHeaderLayot.Visibility = ViewStates.Gone;
                }
                else
                {
                    invoiceDescriptionHeaderLayot.Visibility = ViewStates.Visible;
                }
                    
                invoiceActionButtonsLayout.Visibility = ViewStates.Gone;
                // Turning off both focus and clicks keeps the shown price-request value from being
                // toggled.
                priceRequestCheckBox.Focusable = false;
                priceRequestCheckBox.Clickable = false;

                // The card about notifying the seller stays only when the order was a price
                // request.
                if (!ViewModel.IsPriceRequestChecked)
                {
                    view.FindViewById<CardView>(Resource.Id.NotifyChangesToSellerCardView).Visibility = ViewStates.Gone;
                }

                invoiceAddressListSpinner.Visibility = ViewStates.Gone;
                descriptionLabel.KeyListener = null;
                descriptionLabel.Hint = "";
                descriptionLabel.Focusable = false;
                descriptionLabel.Visibility = ViewStates.Visible;
            }
            ISpanned description;
            // API 24 (N) added the Html.FromHtml overload that takes flags, and ModeLegacy keeps
            // the older parsing. Earlier versions use the one-argument overload. Description is
            // joined into the markup as is, so any tags in it are parsed. A null Description joins
            // as "" and gives an empty justified paragraph.
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                description = Html.FromHtml(@"<p align=""justify""> "
                                        + ViewModel.Description + "</p>", FromHtmlOptions.ModeLegacy);
            }
            else
            {
                description = Html.FromHtml(@"<p align=""justify""> "
                                       + ViewModel.Description + "</p>");
            }

            // BufferType.Spannable keeps the spans produced from the HTML.
            descriptionText.SetText(description, TextView.BufferType.Spannable);
            InputMethodManager inputMethodManager = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
            // Uses the fragment's root view token, which exists once OnCreateView has returned, so
            // the screen opens with the keyboard closed.
            inputMethodManager.HideSoftInputFromWindow(View.WindowToken, HideSoftInputFlags.None);

            // Only one hint is shown per visit, and the flagged-item hint comes first. The
            // send-order hint needs a priced order edited by the seller.
            if (ViewModel.TapTargetRemoveRequestedProducts)
            {
                // Points the overlay at the flagged-items button, found under the fragment's root.
                TapTarget removeTapTarget = TapTarget.ForView(View.FindViewById(Resource.Id.ApplyRequestedChangesButton),
                                "برای حذف اقلامی که فروشنده درخواست حذف آن را داده است می توانید به روی این دکمه کلیک کنید", "").OuterCircleColor(Resource.Color.colorPrimaryDeepTrans).OuterCircleAlpha(0.76f).TargetCircleColor(Resource.Color.md_white_1000).TitleTextSize(20).TitleTextColor(Resource.Color.md_white_1000).DescriptionTextSize(10).DescriptionTextColor(Resource.Color.md_grey_300).TextColor(Resource.Color.md_white_1000).TextTypeface(MainActivity.DefaultFont).DimColor(Resource.Color.md_white_1000).DrawShadow(true).Cancelable(true).TransparentTarget(true).TargetRadius(72);

                // A bare Listener keeps the library's default handling, and Cancelable(true) lets
                // a tap outside dismiss the overlay.
                TapTargetView.ShowFor(Activity, removeTapTarget, new TapTargetView.Listener());
            }
            else if (ViewModel.SelectedInvoice.TotalPrice > 0 && ViewModel.SelectedInvoice.InvoiceState == InvoiceState.EditedBySeller)
            {
                // Both conditions must hold. A total of 0 or any state other than EditedBySeller
                // shows no overlay and leaves MainButtonText unchanged.
                TapTarget summitInvoiceTapTarget = TapTarget.ForView(View.FindViewById(Resource.Id.actionbar_notifcation_textview),
                                "قیمت کل مشخص شده است. برای تکمیل و دریافت سفارش دکمه ارسال سفارش را بزنید.", "").OuterCircleColor(Resource.Color.colorPrimaryDeepTrans).OuterCircleAlpha(0.76f).TargetCircleColor(Resource.Color.md_white_1000).TitleTextSize(20).TitleTextColor(Resource.Color.md_white_1000).DescriptionTextSize(10).DescriptionTextColor(Resource.Color.md_grey_300).TextColor(Resource.Color.md_white_1000).TextTypeface(MainActivity.DefaultFont).DimColor(Resource.Color.md_white_1000).DrawShadow(true).Cancelable(true).TransparentTarget(true).TargetRadius(72);

                TapTargetView.ShowFor(Activity, summitInvoiceTapTarget, new TapTargetView.Listener());
                // A priced order the seller edited is ready to send, so the main button's text
                // changes to match.
                ViewModel.MainButtonText = "ارسال سفارش برای فروشنده";
            }            
        }

        void EditProductListButton_Click(object sender, EventArgs e)
        {
            // The click handlers hold no logic of their own; each runs one view-model command.
            ViewModel.EditProductOfInvoiceCommand.Execute();
        }

        void EditSellerButton_Click(object sender, EventArgs e)
        {
            ViewModel.ChangeSellerOfInvoiceCommand.Execute();
        }

        void ApplyRequestedChangesButton_Click(object sender, EventArgs e)
        {
            // After the removal command runs, the tapped button hides itself. In Edit mode the
            // PropertyChanged handler can show it again if the flag later turns true.
            ViewModel.RemoveRequestedProductsFromInvoiceCommand.Execute();
            ((Android.Views.View)sender).Visibility = ViewStates.Gone;
        }

        void InvoiceAddressListSpinner_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // Acts only on gaining focus; losing focus does nothing.
            if (e.HasFocus)
            {
                invoiceAddressListSpinner.Adapter = new ActivityExtensions.MyAutoCompleteAdapter(Context, Resource.Layout.myauto,
                                    ViewModel.RecentAddresses);
                invoiceAddressListSpinner.ShowDropDown();
            }          
        }

        /// <summary>
        /// A click on a box that already has focus raises no FocusChange, so the click handler
        /// repeats the same refresh and dropdown.
        /// </summary>
        void InvoiceAddressListSpinner_Click(object sender, EventArgs e)
        {
            invoiceAddressListSpinner.Adapter = new ActivityExtensions.MyAutoCompleteAdapter(Context, Resource.Layout.myauto,
                                    ViewModel.RecentAddresses);
            invoiceAddressListSpinner.ShowDropDown();
        }        
    }


}
