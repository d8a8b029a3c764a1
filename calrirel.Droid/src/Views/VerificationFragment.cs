/*
 * Runs a two-step phone check: first the user enters a mobile number, then a verification code.
 * Progress is kept in the default shared preferences, so a re-created view opens on the code step
 * once a number was entered. OnViewCreated reads the stored flag and number and shows one
 * label-and-input pair. The button handler moves from the number step to the code step, and after
 * a valid code it stores a verified flag and the buyer id. BackButton_Click returns the screen to
 * the number step. The root view is kept in a field so these handlers can switch which pair is
 * shown.
 */
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using calrirel.Core;
using calrirel.Core.ViewModel;
using calrirel.Droid.Activities;
using calrirel.Droid.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using System;

namespace calrirel.Droid.Views
{
    /// <summary>
    /// Shares content_frame and back-stack behaviour with the other content fragments under
    /// MainViewModel.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel),Resource.Id.content_frame,true)]
    [Register("calrirel.droid.views.VerifictionFragment")]
    public class VerificationFragment : MvxFragment<VerificationViewModel>
    {
        /// <summary>
        /// Set in OnViewCreated; the click handler and BackButton_Click use it, so they must not
        /// run before the view exists.
        /// </summary>
        private View currentView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.Commonview_Verification, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            (Activity as MainActivity).SetCustomTitle("تایید شماره همراه");
            currentView = view;
            var prefs = PreferenceManager.GetDefaultSharedPreferences(Context);
            // Defaults to false, so a first visit starts on the number step.
            var isMobileNumberEntered= prefs.GetBoolean("isMobileNumberEntered",false);
            // Null when no number was stored yet.
            ViewModel.SelectedBuyer.PhoneNumber = prefs.GetString("mobileNumber", null);
            if (isMobileNumberEntered)
            {
                // The code step shows the back button so the user can return to change the number.
                ViewModel.VerificationViewMode = VerificationViewMode.SubmitVerificationCode;
                (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Visible);
                (view.FindViewById<TextView>(Resource.Id.mobileNumberEditTextLabel)).Visibility = ViewStates.Gone;
                (view.FindViewById<EditText>(Resource.Id.mobileNumberEditText)).Visibility = ViewStates.Gone;
                (View.FindViewById<TextView>(Resource.Id.verificationCodeEditTextLabel)).Visibility = ViewStates.Visible;
                (view.FindViewById<EditText>(Resource.Id.verificationCodeEditText)).Visibility = ViewStates.Visible;
            }
            else
            {
                // Invisible rather than Gone, so the back button keeps its space in the title bar
                // while hidden.
                ViewModel.VerificationViewMode = VerificationViewMode.SubmitMobileNumber;
                (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Invisible);
                (view.FindViewById<TextView>(Resource.Id.mobileNumberEditTextLabel)).Visibility = ViewStates.Visible;
                (view.FindViewById<EditText>(Resource.Id.mobileNumberEditText)).Visibility = ViewStates.Visible;
                (View.FindViewById<TextView>(Resource.Id.verificationCodeEditTextLabel)).Visibility = ViewStates.Gone;
                (view.FindViewById<EditText>(Resource.Id.verificationCodeEditText)).Visibility = ViewStates.Gone;
            }
            (view.FindViewById<Button>(Resource.Id.MobileNumberButton)).Click += MobileNumberButton_Click;
            // Reset to false each time the view is created, after the mode has been chosen.
            ViewModel.IsAnyChangesToSave = false;
            InputMethodManager inputMethodManager = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(View.WindowToken, HideSoftInputFlags.None);

        }

        void MobileNumberButton_Click(object sender, EventArgs e)
        {
            // While the view model reports an input error, a press does nothing and neither step
            // advances.
            if (ViewModel.InputHaveError == false)
            {
                var prefs = PreferenceManager.GetDefaultSharedPreferences(Context);
                if(ViewModel.VerificationViewMode==VerificationViewMode.SubmitMobileNumber)
                {
                    (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Visible);

                    currentView.FindViewById<TextView>(Resource.Id.mobileNumberEditTextLabel).Visibility = ViewStates.Gone;
                    currentView.FindViewById<EditText>(Resource.Id.mobileNumberEditText).Visibility = ViewStates.Gone;
                    currentView.FindViewById<TextView>(Resource.Id.verificationCodeEditTextLabel).Visibility = ViewStates.Visible;
                    currentView.FindViewById<EditText>(Resource.Id.verificationCodeEditText).Visibility = ViewStates.Visible;

                    // Each value is written in its own edit with Apply, which saves
                    // asynchronously. The number comes from ViewModel.PhoneNumber and is read back
                    // into SelectedBuyer.PhoneNumber on the next OnViewCreated.
                    prefs.Edit().PutBoolean("isMobileNumberEntered", true).Apply();
                    prefs.Edit().PutString("mobileNumber", ViewModel.PhoneNumber).Apply();
                    ViewModel.VerificationViewMode = VerificationViewMode.SubmitVerificationCode;
                }
                else 
                {
                    // With an invalid code nothing is stored, and the screen stays on the code
                    // step.
                    if (ViewModel.IsVerificationCodeValid)
                    {
                        prefs.Edit().PutBoolean("isMobileNumberVerified", true).Apply();
                        // The id comes from StaticHelper.SelectedBuyer, not from the view model's
                        // SelectedBuyer, and is stored as a string.
                        prefs.Edit().PutString("buyerid",StaticHelper.SelectedBuyer.BuyerId.ToString()).Apply();
                    }
                }
            }
        }

        /// <summary>
        /// Switches the screen back to the number step but leaves the stored isMobileNumberEntered
        /// flag as it is. A re-created view therefore still opens on the code step.
        /// </summary>
        internal void BackButton_Click()
        {
            ViewModel.VerificationViewMode = VerificationViewMode.SubmitMobileNumber;
            (Activity as MainActivity).SetBackButtonVisibility(ViewStates.Invisible);

            currentView.FindViewById<TextView>(Resource.Id.mobileNumberEditTextLabel).Visibility = ViewStates.Visible;
            currentView.FindViewById<EditText>(Resource.Id.mobileNumberEditText).Visibility = ViewStates.Visible;
            currentView.FindViewById<TextView>(Resource.Id.verificationCodeEditTextLabel).Visibility = ViewStates.Gone;
            currentView.FindViewById<EditText>(Resource.Id.verificationCodeEditText).Visibility = ViewStates.Gone;

        }
    }
}
