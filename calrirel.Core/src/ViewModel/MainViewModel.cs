/*
 * Drives the main screen's actions: it routes the user to the order search, to an order's details,
 * to verification and to the menu, and it checks the installed build against the latest one. Order
 * screens are fed through StaticHelper. Its SearchParameters and SelectedInvoice are set here
 * before navigating, so the screen opened next finds them already in place. Each order action
 * shows the waiting dialog first and hides it once its navigation, or an error alert, is done. The
 * version check hands the dialog service this instance together with the names of GetUpdate and
 * ExitApp.
 */
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Location;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.WebBrowser;
using MvvmCross.ViewModels;
using calrirel.Core.Contracts.Helper;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Model;
using calrirel.Core.Model.App;
using calrirel.Core.Utility;
using Newtonsoft.Json;
using Plugin.Connectivity.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace calrirel.Core.ViewModel
{
    public class MainViewModel : BaseViewModel,
                                     calrirel.Core.Contracts.ViewModel.IMainViewModel
    {
        /// <summary>
        /// Built through the IoC container on the first read of SearchInvoiceViewModel rather than
        /// in the constructor, so the child view model and its dependencies cost nothing until
        /// something reads it; the profile view model below works the same way.
        /// </summary>
        private readonly Lazy<SearchInvoiceViewModel> _searchInvoiceViewModel;
        public SearchInvoiceViewModel SearchInvoiceViewModel => _searchInvoiceViewModel.Value;

        private readonly Lazy<ProfileViewModel> _settingsViewModel;
        public ProfileViewModel SettingsViewModel => _settingsViewModel.Value;


        private readonly IMvxNavigationService _navigationService;
        private readonly ISellerDataService _SellerDataService;
        private readonly IProductDataService _ProductDataService;
        private readonly IInvoiceDataService _InvoiceDataService;
        private readonly IAppDataService _appDataService;
        public readonly IMvxLocationWatcher _watcher;


        public readonly IDialogService _dialogService;


        public readonly IBuyerDataService _buyerDataService;

        public readonly calrirel.Core.Contracts.Helper.IAppVersion _appVersion;
        private readonly IMvxWebBrowserTask _webBrowser;

        public MainViewModel(IMvxNavigationService navigationService,
                          IMvxMessenger messenger,
                          IProductDataService ProductDataService,
                          IInvoiceDataService InvoiceDataService,
                          ISellerDataService SellerDataService,
                          IBuyerDataService BuyerDataService,
                          IMvxLocationWatcher watcher,
                          IConnectionService connectionService,
                          IAppVersion appVersion,
                          IAppDataService appDataService,
                          IMvxWebBrowserTask webBrowser,
                          IDialogService dialogService)
                          : base(messenger)
        {
            _InvoiceDataService = InvoiceDataService;
            _SellerDataService = SellerDataService;
            _buyerDataService = BuyerDataService;
            _ProductDataService = ProductDataService;
            _dialogService = dialogService;
            _watcher = watcher;
            _navigationService = navigationService;
            _appVersion = appVersion;
            _appDataService = appDataService;
            _webBrowser = webBrowser;


            _searchInvoiceViewModel = new Lazy<SearchInvoiceViewModel>(Mvx.IocConstruct<SearchInvoiceViewModel>);
            _settingsViewModel = new Lazy<ProfileViewModel>(Mvx.IocConstruct<ProfileViewModel>);
        }


        #region commands

        public void ShowMenu()
        {
            _navigationService.Navigate<MenuViewModel>();
        }

        /// <summary>
        /// Decides where a fresh visit to the orders lands. When any order waits on the buyer after
        /// a seller edit, expiry or rejection, it opens the filtered search; otherwise it starts a
        /// new order. The search below is started without being awaited, so the counts request runs
        /// alongside it.
        /// </summary>
        public void ShowSearchInvoices()
        {
            this._dialogService.ShowWaitingDialog();

            this._InvoiceDataService.SearchInvoiceWithOutLoadingProducts(DateTime.MinValue, DateTime.UtcNow,
                new List<InvoiceState> { InvoiceState.New,
                                                        InvoiceState.AcceptedBySeller,
                                                        InvoiceState.AcceptedByBuyer,
                                                        InvoiceState.EditedBySeller,
                                                        InvoiceState.EditedByBuyer,
                                                        InvoiceState.ExpiredBySeller,
                                                        InvoiceState.ExpiredByBuyer,
                                                        InvoiceState.RejectedBySeller,
                                                        InvoiceState.RejectedByBuyer,
                                                        InvoiceState.Received });

            // The counts arrive through the task awaiter's callback rather than through await, so
            // this method returns at once and the waiting dialog stays up until the callback has
            // navigated.
            var countsAwaiter = this._InvoiceDataService.GetInvoicesCounts().GetAwaiter();
            int OrdersNeedActionCount = 0;
            countsAwaiter.OnCompleted(() =>
                {
                    var dic = countsAwaiter.GetResult();
                    // States absent from the dictionary count as zero. Example: counts of
                    // EditedBySeller 2 and RejectedBySeller 1, with no ExpiredBySeller key, give 2
                    // + 0 + 1 = 3, so the search branch runs and the alert reports 3.
                    OrdersNeedActionCount +=
                       (dic.Keys.Contains(InvoiceState.EditedBySeller) ? dic[InvoiceState.EditedBySeller] : 0) +
                       (dic.Keys.Contains(InvoiceState.ExpiredBySeller) ? dic[InvoiceState.ExpiredBySeller] : 0) +
                       (dic.Keys.Contains(InvoiceState.RejectedBySeller) ? dic[InvoiceState.RejectedBySeller] : 0);

                    if (OrdersNeedActionCount > 0)
                    {
                        // Set before navigating, with the same three states the menu's
                        // needs-action entry stores before it opens this screen.
                        StaticHelper.SearchParameters = new SearchParameters
                        {
                            InvoiceStates = new List<InvoiceState> {
                                                                            InvoiceState.EditedBySeller,
                                                                            InvoiceState.ExpiredBySeller,
                                                                            InvoiceState.RejectedBySeller
                                                         }
                        };
                        _navigationService.Navigate<SearchInvoiceViewModel>();
                        // The alert is started after the navigation and is not awaited, so the
                        // waiting dialog is hidden without waiting for the user to dismiss the
                        // alert.
                        _dialogService.ShowAlertAsync($"{StaticHelper.GetPersianNumber(OrdersNeedActionCount.ToString())} سفارشِ نیازمند به رسیدگی موجود می باشد","توجه","تایید");
                    }
                    else
                    {
                        _navigationService.Navigate<SelectLocationAndSellerViewModel>();
                    }

                    this._dialogService.HideWaitingDialog();
                });
        }

        /// <summary>
        /// async void, so callers cannot await it and an exception here is not returned to them;
        /// a failed load shows an error instead.
        /// </summary>
        public async void ShowInvoiceDetail(Guid invoiceId)
        {
            // The waiting screen is shown and awaited first, so the refresh and the detail load
            // happen behind it; the state list here adds the two closed states to the ten used
            // elsewhere in this class.
            await this._navigationService.Navigate<WaitingViewModel>();
            this._dialogService.ShowWaitingDialog();

            try
            {
                await this._InvoiceDataService.SearchInvoiceWithOutLoadingProducts(DateTime.MinValue, DateTime.UtcNow,
                    new List<InvoiceState> { InvoiceState.New,
                                                            InvoiceState.AcceptedBySeller,
                                                            InvoiceState.AcceptedByBuyer,
                                                            InvoiceState.EditedBySeller,
                                                            InvoiceState.EditedByBuyer,
                                                            InvoiceState.ExpiredBySeller,
                                                            InvoiceState.ExpiredBySellerAndClosed,
                                                            InvoiceState.ExpiredByBuyer,
                                                            InvoiceState.RejectedBySeller,
                                                            InvoiceState.RejectedByBuyer,
                                                            InvoiceState.RejectedBySellerAndClosed,
                                                            InvoiceState.Received });

                // The old selection is cleared before the await, so if the detail load throws,
                // nothing of the previous order is left selected.
                StaticHelper.ClearSelectedInvoice();
                StaticHelper.SelectedInvoice = await _InvoiceDataService.GetInvoiceDetails(invoiceId);
                await _navigationService.Navigate<InvoiceDetailViewModel>();
            }
            catch (Exception)
            {
                // A failed search or detail load, e.g. an order the server does not know, is
                // told to the user instead of leaving the waiting dialog up.
                await this._dialogService.ShowAlertAsync("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.", "خطا", "ادامه");
            }
            // Reached both after success and after the error alert is dismissed.
            this._dialogService.HideWaitingDialog();
        }

        /// <summary>
        /// Opens the detail screen for whatever StaticHelper.SelectedInvoice already holds, without
        /// loading or clearing anything.
        /// </summary>
        public async void ShowInvoiceDetail()
        {
            await _navigationService.Navigate<InvoiceDetailViewModel>();
        }

        /// <summary>
        /// Both this method and ShowEnterMobileNumber open the same verification screen and then
        /// hide a waiting dialog that a caller may have shown.
        /// </summary>
        public void ShowSmsVerfication()
        {
            this._navigationService.Navigate<VerificationViewModel>();
            this._dialogService.HideWaitingDialog();
        }

        public void ShowEnterMobileNumber()
        {
            this._navigationService.Navigate<VerificationViewModel>();
            this._dialogService.HideWaitingDialog();
        }

        public void AskForInternet()
        {
            this._dialogService.AskForInternet();
        }

        /// <summary>
        /// Compares build numbers, and nothing happens unless the server's latest build exceeds the
        /// installed one. Example: installed 40 and latest 42 leads to MustUpdate(40). Its answer
        /// picks between a prompt that passes ExitApp's name alongside the second button text and
        /// one that passes null in that place.
        /// </summary>
        public async void CheckForVersionUpdate()
        {


            var currentversion = this._appVersion.GetBuild();
            var lastestversion = await this._appDataService.LatestVersion();

            if (currentversion < lastestversion)
            {
                if (await this._appDataService.MustUpdate(this._appVersion.GetBuild()))
                {
                    await this._dialogService.ShowYesNoMessageAsync<MainViewModel>(
                                                                        "نسخه‌ی شما برای کارکرد صحیح باید بروزرسانی شود",
                                                         "بروزرسانی",
                                                         "بروزرسانی",
                                                         "خروج",
                                                         this,
                                                         false,
                                                         nameof(GetUpdate),
                                                         nameof(ExitApp));
                }
                else
                {
                    await this._dialogService.ShowYesNoMessageAsync<MainViewModel>(
                                                                "نسخه‌ی جدیدی از اپلیکیشن موجود می‌باشد، مایل به بروزرسانی هستید؟",
                                                 "بروزرسانی",
                                                 "بله",
                                                 "بعدا",
                                                 this,
                                                 false,
                                                 nameof(GetUpdate),
                                                 null);
                }
            }

        }
        /// <summary>
        /// Closes this view model through the navigation service; GetUpdate ends the same way.
        /// </summary>
        public void ExitApp()
        {

            this._navigationService.Close(this);
        }

        /// <summary>
        /// Opens the latest version's download address in the browser, converting the returned URI
        /// to a string, then closes this view model. Being async void, a failure fetching the
        /// address is not returned to any caller.
        /// </summary>
        public async void GetUpdate()
        {
            this._webBrowser.ShowWebPage((await this._appDataService.DownloadUriOfLatestVersion()).ToString());
            this._navigationService.Close(this);

        }
    }

    #endregion
}
