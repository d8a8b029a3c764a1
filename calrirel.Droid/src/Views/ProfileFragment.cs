/*
 * Shows the selected buyer's profile through ProfileViewModel and converts the birth date between
 * a Gregorian DateTime and a Persian-calendar "yyyy/MM/dd" string. OnViewCreated fills
 * ViewModel.BirthDateString from StaticHelper.SelectedBuyer, locks the birth-date field against
 * typing, and wires the submit button and pull-to-refresh. SubmitButton_Click parses the string
 * back into ViewModel.BirthDate, or sets InputHaveError and shows a toast when parsing fails.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using calrirel.Core;
using calrirel.Core.ViewModel;
using calrirel.Droid.Activities;
using calrirel.Droid.Extensions;
using FFImageLoading.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Presenters.Hints;
using System.Globalization;
using MvvmCross.Navigation;
using Android.Support.V7.Widget;
using MvvmCross.ViewModels;

namespace calrirel.Droid.Views
{
    /// <summary>
    /// The fragment is shown in content_frame of the activity hosting MainViewModel, and the final
    /// true adds it to the back stack.
    /// </summary>
    [MvxFragmentPresentationAttribute(
    typeof(MainViewModel),
    Resource.Id.content_frame, true)]
    [Register("calrirel.droid.views.ProfileFragment")]
    public class ProfileFragment : MvvmCross.Droid.Support.V4.MvxFragment<ProfileViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // BindingInflate inflates the layout with MvvmCross bindings against ViewModel; the
            // null root means the view is not attached here.
            return this.BindingInflate(Resource.Layout.BuyerVersion_ProfileView, null);

        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);


            (Activity as MainActivity).SetCustomTitle("مشخصات کاربری");
            (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Visible);

            var persianCalendar = new System.Globalization.PersianCalendar();

            System.DateTime birthDate = StaticHelper.SelectedBuyer.BirthDate;
            // A year below 1800 is treated as "no birth date", so a default DateTime (year 1)
            // shows an empty field. Otherwise each part is zero-padded: Persian year 1379, month
            // 1, day 5 becomes "1379/01/05".
            if (birthDate.Year < 1800)
                ViewModel.BirthDateString = "";
            else
                ViewModel.BirthDateString = persianCalendar.GetYear(birthDate).ToString("0000") + "/" +
                    persianCalendar.GetMonth(birthDate).ToString("00") + "/" +
                     persianCalendar.GetDayOfMonth(birthDate).ToString("00");

            view.FindViewById<Button>(Resource.Id.submit).Click += SubmitButton_Click;

            // Set after BirthDateString is assigned, so the flag is false once the form is filled.
            ViewModel.IsAnyChangesToSave = false;

            var txtDate = view.FindViewById<EditText>(Resource.Id.birthdate);
            // A null KeyListener stops typing, and Focusable false keeps focus and the keyboard
            // away, so this field is not edited by hand.
            txtDate.KeyListener = null;
            txtDate.Hint = "";
            txtDate.Focusable = false;

            MvvmCross.Droid.Support.V4.MvxSwipeRefreshLayout _ProfilePageSwipeContainer = (MvvmCross.Droid.Support.V4.MvxSwipeRefreshLayout)view.FindViewById(Resource.Id.profile_refresher);
            _ProfilePageSwipeContainer.Refresh += ProfilePageSwipeContainer_Refresh;


            // Hides any soft keyboard left open, using this fragment's window token.
            var inputMethodManager = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(View.WindowToken, HideSoftInputFlags.None);

        }

        void ProfilePageSwipeContainer_Refresh(object sender, EventArgs e)
        {
            // The refresh only stops the spinner; nothing is reloaded.
            this.View.FindViewById<MvvmCross.Droid.Support.V4.MvxSwipeRefreshLayout>(Resource.Id.profile_refresher).Refreshing = false;
        }

        void SubmitButton_Click(object sender, EventArgs e)
        {

            var persianCalendar = new System.Globalization.PersianCalendar();
            try
            {
                // An empty or blank string skips parsing, so ViewModel.BirthDate keeps its current
                // value.
                if (!string.IsNullOrWhiteSpace(ViewModel.BirthDateString))
                {
                    // The string must be "year/month/day". A year below 1200, such as
                    // "1100/05/10", is thrown on purpose so that it lands in the same catch as
                    // other parse errors.
                    if (int.Parse(ViewModel.BirthDateString.Split('/')[0]) < 1200)
                    {
                        throw new Exception("تاریخ تولد کوچک تر از 1200");

                    }
                    // A non-numeric part (FormatException), a missing part
                    // (IndexOutOfRangeException) or an invalid date such as "1400/13/01"
                    // (ArgumentOutOfRangeException from ToDateTime) all end in the catch below.
                    ViewModel.BirthDate = persianCalendar.ToDateTime(int.Parse(ViewModel.BirthDateString.Split('/')[0]), int.Parse(ViewModel.BirthDateString.Split('/')[1]), int.Parse(ViewModel.BirthDateString.Split('/')[2]), 0, 0, 0, 0);
                }
            }
            catch
            {
                // Every parse failure is reported the same way: the error flag plus a long toast.
                ViewModel.InputHaveError = true;
                Toast.MakeText(this.Context, "خطا! لطفا تاریخ تولد را چک کنید", ToastLength.Long).Show();
            }



        }
    }
}
