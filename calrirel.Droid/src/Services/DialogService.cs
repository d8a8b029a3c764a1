/*
 * Shows alerts, timed progress popups, yes/no prompts, internet and location prompts, and an
 * in-layout loading indicator, all on whichever activity CrossCurrentActivity reports when the UI
 * work runs. The Task-returning methods only queue work: Task.Run posts a callback to the
 * application's synchronization context, so the task ends once the post is made, not when the
 * dialog closes. Each dialog is built, shown, and only then restyled, because its message and
 * button views exist only after Show. Styling reuses a FontTitle title layout, right-aligned 13 sp
 * text, MainActivity.DefaultFont, and colors read from resources as strings.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Widget;
using calrirel.Core;
using calrirel.Core.Contracts.Services;
using calrirel.Droid.Activities;
using Com.Wang.Avi;
using Android.Support.V7.View;
using Android.Graphics;
using Android.Views;
using Android.Net.Wifi;
using Plugin.CurrentActivity;
using calrirel.Core.ViewModel;
using ContextThemeWrapper = Android.Support.V7.View.ContextThemeWrapper;

namespace calrirel.Droid.Services
{
    public class DialogService : IDialogService
    {
        /// <summary>
        /// Read anew on every use, so a dialog targets the activity that is current when the posted
        /// callback runs. The waiting-indicator methods check it for null; the dialog builders do
        /// not.
        /// </summary>
        protected Activity CurrentActivity => CrossCurrentActivity.Current.Activity;

        public Task ShowAlertAsync(string message, string title, string buttonText)
        {


            // The returned task finishes as soon as Alert has posted its callback. Awaiting it
            // does not wait for the user to close the alert.
            return Task.Run(() =>
            {
                Alert(message, title, buttonText);
            });
        }

        private void Alert(string message, string title, string okButton)
        {
            // Posting to the application's synchronization context runs the callback on the main
            // thread, where Android requires dialogs to be created and shown.
            Application.SynchronizationContext.Post(_ =>
            {
                ISpanned content;

                // From API 24 the overload with flags is used, and legacy mode keeps its parsing
                // in line with the older overload. The message is inserted as HTML, so any tags in
                // it become formatting.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                {
                    content = Html.FromHtml("<p align=\"justify\"> " + message + "</p>", FromHtmlOptions.ModeLegacy);
                }
                else
                {
#pragma warning disable CS0618
                    // CS0618 is suppressed because the one-argument FromHtml is obsolete from API
                    // 24 on, yet it is the only overload available below that level.
                    content = Html.FromHtml("<p align=\"justify\"> " + message + "</p>");
#pragma warning restore CS0618
                }

                // Wrapping the current activity in the Holo light dialog theme gives the dialog
                // that style whatever theme the activity itself uses.
                AlertDialog.Builder builder = new AlertDialog.Builder(new ContextThemeWrapper(CurrentActivity, Android.Resource.Style.ThemeHoloLightDialog));
                    builder.SetIconAttribute(Android.Resource.Attribute.AlertDialogIcon);

                // The custom title is inflated from FontTitle with no parent. Its txtFullTitle
                // view then gets the title text, color, size, bold font and right alignment.
                LayoutInflater factory = LayoutInflater.From(CurrentActivity.ApplicationContext);
            LinearLayout view = (LinearLayout)factory.Inflate(Resource.Layout.FontTitle, null);
            //Title text settings -----------------------------

            view.FindViewById<TextView>(Resource.Id.txtFullTitle).Text = title;
            // Color.ParseColor parses the string form of the color resource; a value it cannot
            // parse throws and no dialog appears.
            view.FindViewById<TextView>(Resource.Id.txtFullTitle).SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.txtColor)));
            // Setting TextSize with a bare number uses scaled pixels, so this is 13 sp and grows
            // with the user's font-size setting.
            view.FindViewById<TextView>(Resource.Id.txtFullTitle).TextSize = 13;
            view.FindViewById<TextView>(Resource.Id.txtFullTitle).SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
            view.FindViewById<TextView>(Resource.Id.txtFullTitle).Gravity = GravityFlags.Right;
            // TextAlignment.Gravity lets the Right gravity set above decide the horizontal
            // alignment.
            view.FindViewById<TextView>(Resource.Id.txtFullTitle).TextAlignment = TextAlignment.Gravity;

             builder.SetCustomTitle(view);

                    builder.SetMessage(content);
                    // The OK handler is empty because the dialog closes itself on any button tap.
                    builder.SetPositiveButton(okButton, (e, h) => { });
                    AlertDialog diag = builder.Create();
                    // Show must come before the window lookups below, because the message and
                    // button views are created when the dialog is first shown.
                    diag.Show();

                // Message, Button1, Button2 and Button3 are the framework ids of the message,
                // positive, negative and neutral views in AlertDialog's own layout.
                TextView messageText = (TextView)diag.Window.FindViewById(Android.Resource.Id.Message);
                messageText.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Normal);
                messageText.TextSize = 13;
                messageText.Gravity = GravityFlags.Right;
                messageText.TextAlignment = TextAlignment.Gravity;

                Button positiveButton = (Button)diag.Window.FindViewById(Android.Resource.Id.Button1);
                positiveButton.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
                positiveButton.SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.Button1ColorTheme)));

                // Only a positive button was added, so the negative and neutral views exist but
                // stay hidden. Styling them has no visible effect here.
                Button negativeButton = (Button)diag.Window.FindViewById(Android.Resource.Id.Button2);
                negativeButton.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
                negativeButton.SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.Button1ColorTheme)));

                Button neutralButton = (Button)diag.Window.FindViewById(Android.Resource.Id.Button3);
                neutralButton.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
                neutralButton.SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.Button1ColorTheme)));
            }, null);
        }

        /// <summary>
        /// As with ShowAlertAsync, the task ends once the popup is queued, not when it disappears.
        /// time is in milliseconds.
        /// </summary>
        public Task ShowDisappearingMessageAsync(string message, string title, int time)
        {
            return Task.Run(() =>
            {
                DisappearingMessage(message, title, time);
            });
        }

        private void DisappearingMessage(string message, string title, int time)
        {
            // The async lambda resumes on the posted context after each await, so the waiting
            // never blocks the UI thread and Dismiss runs on it.
            Application.SynchronizationContext.Post(async _ =>
            {
                ProgressDialog progress = new ProgressDialog(CurrentActivity);
                progress.Indeterminate = true;
                // An indeterminate horizontal bar with an empty number format and a null percent
                // format shows only the moving bar and the message, with no counts.
                progress.SetProgressStyle(ProgressDialogStyle.Horizontal);
                progress.SetProgressNumberFormat("");
                progress.SetProgressPercentFormat(null);
                progress.SetMessage(message);
                // Not cancelable, so the back key cannot close it; only the Dismiss below does.
                progress.SetCancelable(false);
                progress.Show();
                // The popup stays up for at least time ms, then for as long as
                // StaticHelper.ShowWaitingDialog is true, checked every 300 ms. For example, with
                // time 2000 and the flag clearing at 2500, the checks fall at 2000 and 2300 and
                // the popup closes at about 2600.
                await Task.Delay(time);
                while (StaticHelper.ShowWaitingDialog)
                {
                    await Task.Delay(300);
                }
                // The activity may have been finished meanwhile; dismissing a detached window
                // throws, and the popup has gone with its window anyway.
                try
                {
                    progress.Dismiss();
                }
                catch (Java.Lang.Exception) { }
            }, null);
        }

        /// <summary>
        /// Returns once the prompt is queued. The reaction to a button tap happens later, through
        /// the named view-model methods, not through this task.
        /// </summary>
        public Task ShowYesNoMessageAsync<T>(string message, string title, string yesButtonText, string noButtonText, T viewModel, bool IsCancelable = true, string yesFunctionName = null, string noFunctionName = null)
        {
            return Task.Run(() =>
            {
                YesNoMessage(message, title, yesButtonText, noButtonText, viewModel, IsCancelable, yesFunctionName, noFunctionName);
            });
        }

        /// <summary>
        /// Each tap looks up its method name on typeof(T), the static type and not viewModel's
        /// runtime type. It invokes that method on viewModel with no arguments. The name must match
        /// exactly one public parameterless method; a name that matches nothing makes GetMethod
        /// return null and the tap throws.
        /// </summary>
        private void YesNoMessage<T>(string message, string title, string yesButtonText, string noButtonText, T viewModel, bool IsCancelable = true, string yesFunctionName = null, string noFunctionName = null)
        {
            Application.SynchronizationContext.Post(_ =>
            {
                ISpanned content;


                if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                {
                    // Same HTML wrapping and API-level split as in Alert.
                    content = Html.FromHtml("<p align=\"justify\"> " + message + "</p>", FromHtmlOptions.ModeLegacy);
                }
                else
                {
#pragma warning disable CS0618
                    content = Html.FromHtml("<p align=\"justify\"> " + message + "</p>");
#pragma warning restore CS0618
                }


                AlertDialog.Builder builder = new AlertDialog.Builder(new ContextThemeWrapper(CurrentActivity, Android.Resource.Style.ThemeHoloLightDialog));

                LayoutInflater factory = LayoutInflater.From(CurrentActivity.ApplicationContext);
                // Same custom title layout and styling as in Alert.
                LinearLayout view = (LinearLayout)factory.Inflate(Resource.Layout.FontTitle, null);

                //Title text settings -----------------------------

                view.FindViewById<TextView>(Resource.Id.txtFullTitle).Text = title;
                view.FindViewById<TextView>(Resource.Id.txtFullTitle).SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.txtColor)));
                view.FindViewById<TextView>(Resource.Id.txtFullTitle).TextSize = 13;
                view.FindViewById<TextView>(Resource.Id.txtFullTitle).SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
                view.FindViewById<TextView>(Resource.Id.txtFullTitle).Gravity = GravityFlags.Right;
                view.FindViewById<TextView>(Resource.Id.txtFullTitle).TextAlignment = TextAlignment.Gravity;

                builder.SetCustomTitle(view);


                    builder.SetMessage(content);
                    // The yes text goes on the negative slot (Button2) and the no text on the
                    // positive slot (Button1).
                    builder.SetNegativeButton(yesButtonText, (e, h) =>
                    {
                        // A null, empty or whitespace name leaves the tap with no action beyond
                        // closing the dialog.
                        if (!string.IsNullOrWhiteSpace(yesFunctionName))
                        {
                            typeof(T).GetMethod(yesFunctionName).Invoke(viewModel, null);
                        }
                    });

                    builder.SetPositiveButton(noButtonText, (e, h) =>
                    {
                        if (!string.IsNullOrWhiteSpace(noFunctionName))
                        {
                            typeof(T).GetMethod(noFunctionName).Invoke(viewModel, null);
                        }
                    });
                    AlertDialog diag = builder.Create();
                    // With IsCancelable false, neither the back key nor an outside tap closes the
                    // dialog, so one of the two buttons must be chosen.
                    diag.SetCancelable(IsCancelable);
                    diag.Show();

                    TextView messageText = (TextView)diag.Window.FindViewById(Android.Resource.Id.Message);
                    messageText.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Normal);
                    messageText.TextSize = 13;
                    messageText.Gravity = GravityFlags.Right;
                    messageText.TextAlignment = TextAlignment.Gravity;


                    // Unlike in Alert, the buttons keep the theme's text color; only their
                    // typeface changes.
                    Button positiveButton = (Button)diag.Window.FindViewById(Android.Resource.Id.Button1);
                    positiveButton.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);

                    Button negativeButton = (Button)diag.Window.FindViewById(Android.Resource.Id.Button2);
                    negativeButton.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
            }, null);
        }

        /// <summary>
        /// Returns void right after posting, so callers get no task to await. It uses a fixed
        /// Persian prompt with no custom title. Closing the dialog with the back key or an outside
        /// tap runs neither handler.
        /// </summary>
        public void ShowYesNoMessageForRemoveProductFromInvoiceAsync(SelectProductViewModel viewModel, int position)
        {
            Application.SynchronizationContext.Post(_ =>
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(new ContextThemeWrapper(CurrentActivity, Android.Resource.Style.ThemeHoloLightDialog));
                builder.SetMessage("آیا از حذف محصول اطمینان دارید؟");
                builder.SetPositiveButton("بله", (e, h) =>
                {
                    // Confirming removes the product at position; the call's result is not awaited
                    // here.
                    viewModel.removeProductFromSelectedProductsByPositionAsync(position);

                });
                builder.SetNegativeButton("خیر", (e, h) =>
                {
                    // Declining passes the same position to RefreshSelectedProducts and removes
                    // nothing.
                    viewModel.RefreshSelectedProducts(position);
                });
                AlertDialog diag = builder.Create();
                // Shown first so that the message and button views below exist.
                diag.Show();

                TextView messageText = (TextView)diag.Window.FindViewById(Android.Resource.Id.Message);
                messageText.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Normal);
                messageText.TextSize = 13;
                messageText.Gravity = GravityFlags.Right;
                messageText.TextAlignment = TextAlignment.Gravity;

                Button positiveButton = (Button)diag.Window.FindViewById(Android.Resource.Id.Button1);
                positiveButton.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
                positiveButton.SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.Button1ColorTheme)));

                Button negativeButton = (Button)diag.Window.FindViewById(Android.Resource.Id.Button2);
                negativeButton.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
                negativeButton.SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.Button1ColorTheme)));

                Button neutralButton = (Button)diag.Window.FindViewById(Android.Resource.Id.Button3);
                neutralButton.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
                neutralButton.SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.Button1ColorTheme)));
            }, null);
        }

        /// <summary>
        /// Also posts and returns void. Confirming calls RejectInovoice, and declining only closes
        /// the dialog. Here the message is bold and keeps the default size and alignment.
        /// </summary>
        public void ShowYesNoMessageForRejectInvoiceAsync(AdvanceChatViewModel viewModel)
        {
            Application.SynchronizationContext.Post(_ =>
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(new ContextThemeWrapper(CurrentActivity, Android.Resource.Style.ThemeHoloLightDialog));
                builder.SetMessage("آیا از رد نمودن این درخواست اطمینان دارید؟");
                builder.SetPositiveButton("بله", (e, h) =>
                {
                    viewModel.RejectInovoice();

                });
                builder.SetNegativeButton("خیر", (e, h) =>
                {
                });
                AlertDialog diag = builder.Create();
                diag.Show();
                // Only the typeface is changed here. Size and gravity are left at the theme
                // defaults.
                TextView messageText = (TextView)diag.Window.FindViewById(Android.Resource.Id.Message);
                messageText.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);

                Button positiveButton = (Button)diag.Window.FindViewById(Android.Resource.Id.Button1);
                positiveButton.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
                positiveButton.SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.Button1ColorTheme)));

                Button negativeButton = (Button)diag.Window.FindViewById(Android.Resource.Id.Button2);
                negativeButton.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
                negativeButton.SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.Button1ColorTheme)));

                Button neutralButton = (Button)diag.Window.FindViewById(Android.Resource.Id.Button3);
                neutralButton.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
                neutralButton.SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.Button1ColorTheme)));
            }, null);
        }

        /// <summary>
        /// Runs through the current activity's RunOnUiThread instead of the synchronization
        /// context. A Java exception thrown while building, showing or styling is swallowed, and
        /// then the prompt may not appear.
        /// </summary>
        public void AskForInternet()
        {
            CurrentActivity.RunOnUiThread(() =>
            {
                try
                {
                    AlertDialog.Builder builder = new AlertDialog.Builder(new ContextThemeWrapper(CurrentActivity, Android.Resource.Style.ThemeHoloLightDialog));

                    LayoutInflater factory = LayoutInflater.From(CurrentActivity.ApplicationContext);
                // Same custom title styling as in Alert, with a fixed Persian title.
                LinearLayout view = (LinearLayout)factory.Inflate(Resource.Layout.FontTitle, null);
                //Title text settings -----------------------------

                view.FindViewById<TextView>(Resource.Id.txtFullTitle).Text = "فعال سازی اینترنت";
                view.FindViewById<TextView>(Resource.Id.txtFullTitle).SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.txtColor)));
                view.FindViewById<TextView>(Resource.Id.txtFullTitle).TextSize = 13;
                view.FindViewById<TextView>(Resource.Id.txtFullTitle).SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
                view.FindViewById<TextView>(Resource.Id.txtFullTitle).Gravity = GravityFlags.Right;
                view.FindViewById<TextView>(Resource.Id.txtFullTitle).TextAlignment = TextAlignment.Gravity;

                builder.SetCustomTitle(view);

                    builder.SetMessage("لطفا اینترنت دستگاه خود را متصل نمایید\r\nبرای اتصال یکی از موارد زیر را انتخاب نمایید");
                    // The WIFI button switches the adapter on directly through WifiManager instead
                    // of opening settings. The result flag of SetWifiEnabled is ignored.
                    builder.SetPositiveButton("WIFI", (e, h) =>
                    {
                        WifiManager wifiManager = (WifiManager)CurrentActivity.ApplicationContext.GetSystemService(Activity.WifiService);
                        wifiManager.SetWifiEnabled(true);
                    });
                    builder.SetNegativeButton("دیتای سیم کارت", (e, h) =>
                    {
                        var intent = new Intent();
                        // Opens a specific system settings screen by component name; on devices
                        // without that activity StartActivity throws, and the tap does nothing.
                        intent.SetComponent(new ComponentName("com.android.settings", "com.android.settings.Settings$DataUsageSummaryActivity"));
                        try
                        {
                            CurrentActivity.StartActivity(intent);
                        }
                        catch (Java.Lang.Exception) { }
                    });
                    AlertDialog diag = builder.Create();
                    // Outside taps no longer close the prompt, but the back key still can, because
                    // the dialog stays cancelable.
                    diag.SetCanceledOnTouchOutside(false);
                    diag.Show();

                    TextView messageText = (TextView)diag.Window.FindViewById(Android.Resource.Id.Message);
                    messageText.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
                    messageText.TextSize = 13;
                    messageText.Gravity = GravityFlags.Right;
                    messageText.TextAlignment = TextAlignment.Gravity;

                    Button positiveButton = (Button)diag.Window.FindViewById(Android.Resource.Id.Button1);
                    positiveButton.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
                    positiveButton.SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.Button1ColorTheme)));

                    Button negativeButton = (Button)diag.Window.FindViewById(Android.Resource.Id.Button2);
                    negativeButton.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
                    negativeButton.SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.Button1ColorTheme)));
                }
                catch (Java.Lang.Exception) { }
            });
        }

        /// <summary>
        /// Builds and shows the dialog on the calling thread, with no posting, so it must be called
        /// from the UI thread. buttonRight sits on the negative slot and opens the system
        /// location-source settings; buttonLeft sits on the positive slot and only closes the
        /// dialog.
        /// </summary>
        public void AskToTurnOnLocation(string title, string message, string buttonRight, string buttonLeft)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(new ContextThemeWrapper(CurrentActivity, Android.Resource.Style.ThemeHoloLightDialog));

            LayoutInflater factory = LayoutInflater.From(CurrentActivity.ApplicationContext);
            LinearLayout view = (LinearLayout)factory.Inflate(Resource.Layout.FontTitle, null);

            //Title text settings -----------------------------

            view.FindViewById<TextView>(Resource.Id.txtFullTitle).Text = title;
            view.FindViewById<TextView>(Resource.Id.txtFullTitle).SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.txtColor)));
            view.FindViewById<TextView>(Resource.Id.txtFullTitle).TextSize = 13;
            view.FindViewById<TextView>(Resource.Id.txtFullTitle).SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
            view.FindViewById<TextView>(Resource.Id.txtFullTitle).Gravity = GravityFlags.Right;
            view.FindViewById<TextView>(Resource.Id.txtFullTitle).TextAlignment = TextAlignment.Gravity;

            builder.SetCustomTitle(view);

            builder.SetMessage(message);
            builder.SetNegativeButton(buttonRight, (e, h) =>
            {
                var intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
                CurrentActivity.StartActivity(intent);
            });
            builder.SetPositiveButton(buttonLeft, (e, h) =>
            {
            });
            AlertDialog diag = builder.Create();
            // As in AskForInternet, outside taps are ignored but the back key still cancels.
            diag.SetCanceledOnTouchOutside(false);
            diag.Show();

            // Looked up after Show, when AlertDialog has created its message and button views.
            TextView messageText = (TextView)diag.Window.FindViewById(Android.Resource.Id.Message);
            messageText.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
            messageText.TextSize = 13;
            messageText.Gravity = GravityFlags.Right;
            messageText.TextAlignment = TextAlignment.Gravity;

            Button positiveButton = (Button)diag.Window.FindViewById(Android.Resource.Id.Button1);
            positiveButton.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
            positiveButton.SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.Button1ColorTheme)));

            Button negativeButton = (Button)diag.Window.FindViewById(Android.Resource.Id.Button2);
            negativeButton.SetTypeface(MainActivity.DefaultFont, TypefaceStyle.Bold);
            negativeButton.SetTextColor(Color.ParseColor(CurrentActivity.Resources.GetString(Resource.Color.Button1ColorTheme)));
        }

        /// <summary>
        /// Shows the loading indicator with id avi that sits in the current activity's layout, not
        /// a dialog. That layout must contain it, or FindViewById returns null and the call throws.
        /// Does nothing when no activity is current.
        /// </summary>
        public void ShowWaitingDialog()
        {
            if (CurrentActivity != null)
            {
                var avi = CurrentActivity.FindViewById<AVLoadingIndicatorView>(Resource.Id.avi);
                avi.Visibility = ViewStates.Visible;
                avi.Show();
            }
        }

        /// <summary>
        /// The reverse of ShowWaitingDialog: Gone removes the indicator from the layout so it takes
        /// no space, then Hide stops it.
        /// </summary>
        public void HideWaitingDialog()
        {
            if (CurrentActivity != null)
            {
                var avi = CurrentActivity.FindViewById<AVLoadingIndicatorView>(Resource.Id.avi);
                avi.Visibility = ViewStates.Gone;
                avi.Hide();
            }
        }
    }
}
