/*
 * Backs a contact-us screen that edits the current buyer's profile. On Start, InitializeAsync
 * takes the buyer held in StaticHelper and clears the unsaved-changes flag. Each wrapper property
 * then writes straight into the selected Buyer, Seller or SupportMessage object and marks a
 * change. SubmitCommand validates the buyer's names, copies the buyer back to StaticHelper, sends
 * it through the buyer data service and shows an alert for the outcome. The changes flag stays set
 * when the update fails. Validation messages are published through Errors, keyed by field name.
 */
using calrirel.Core.Contracts.Services;
using calrirel.Core.Contracts.ViewModel;
using calrirel.Core.Model;
using calrirel.Core.Model.App;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.WebBrowser;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using calrirel.Core.Extensions;
using MvvmValidation;

namespace calrirel.Core.ViewModel
{
    public class ContactUsViewModel : BaseViewModel, IContactUsViewModel
    {

        readonly IContactUsDataService _contactUsDataService;
        readonly IMvxWebBrowserTask _webBrowser;
        readonly IBuyerDataService _buyerDataService;
        readonly IDialogService _dialogService;
        readonly IMvxNavigationService _navigationService;

        private bool _IsAnyChangesToSave;
        /// <summary>
        /// Any edit passes through this setter, which also resets InputHaveError. A new change
        /// therefore lets the next submit try the update again.
        /// </summary>
        public bool IsAnyChangesToSave
        {
            get => _IsAnyChangesToSave;
            set
            {
                _IsAnyChangesToSave = value;
                RaisePropertyChanged(() => IsAnyChangesToSave);
                InputHaveError = false;
            }
        }

        private Buyer _SelectedBuyer;
        public Buyer SelectedBuyer
        {
            get => _SelectedBuyer;
            set
            {
                _SelectedBuyer = value;
                RaisePropertyChanged(() => SelectedBuyer);
                // Replacing the whole buyer counts as a change. InitializeAsync relies on this and
                // clears the flag again after its assignment.
                IsAnyChangesToSave = true;

            }
        }

        private Seller _SelectedSeller;
        public Seller SelectedSeller
        {
            get => _SelectedSeller;
            set
            {
                _SelectedSeller = value;
                RaisePropertyChanged(() => SelectedSeller);
                IsAnyChangesToSave = true;
            }
        }

        /// <summary>
        /// These wrappers write into the current SelectedBuyer or SelectedSeller object and keep no
        /// copy here. The edit reaches the server only when SubmitCommand runs.
        /// </summary>
        public string BuyerNickName
        {
            get { return _SelectedBuyer.BuyerNickName; }
            set { _SelectedBuyer.BuyerNickName = value; RaisePropertyChanged(() => BuyerNickName); IsAnyChangesToSave = true; }
        }

        public string SellerNickName
        {
            get { return _SelectedSeller.SellerNickName; }
            set { _SelectedSeller.SellerNickName = value; RaisePropertyChanged(() => SellerNickName); IsAnyChangesToSave = true; }
        }

        public string BuyerName
        {
            get { return _SelectedBuyer.BuyerName; }
            set { _SelectedBuyer.BuyerName = value; RaisePropertyChanged(() => BuyerName); IsAnyChangesToSave = true; }
        }

        public string SellerName
        {
            get { return _SelectedSeller.SellerName; }
            set { _SelectedSeller.SellerName = value; RaisePropertyChanged(() => SellerName); IsAnyChangesToSave = true; }
        }


        public string BuyerFamilyName
        {
            get { return _SelectedBuyer.BuyerFamilyName; }
            set { _SelectedBuyer.BuyerFamilyName = value; RaisePropertyChanged(() => BuyerFamilyName); IsAnyChangesToSave = true; }
        }

        public string SellerFamilyName
        {
            get { return _SelectedSeller.SellerFamilyName; }
            set { _SelectedSeller.SellerFamilyName = value; RaisePropertyChanged(() => SellerFamilyName); IsAnyChangesToSave = true; }
        }

        public string BuyerPicture
        {
            get { return _SelectedBuyer.Picture; }
            set { _SelectedBuyer.Picture = value; RaisePropertyChanged(() => BuyerPicture); IsAnyChangesToSave = true; }
        }

        public string SellerPicture
        {
            get { return _SelectedSeller.Picture; }
            set { _SelectedSeller.Picture = value; RaisePropertyChanged(() => SellerPicture); IsAnyChangesToSave = true; }
        }

        public string BuyerPhoneNumber
        {
            get { return _SelectedBuyer.PhoneNumber; }
            set { _SelectedBuyer.PhoneNumber = value; RaisePropertyChanged(() => BuyerPhoneNumber); IsAnyChangesToSave = true; }
        }

        public string SellerPhoneNumber
        {
            get { return _SelectedSeller.PhoneNumber; }
            set { _SelectedSeller.PhoneNumber = value; RaisePropertyChanged(() => SellerPhoneNumber); IsAnyChangesToSave = true; }
        }
        
        /// <summary>
        /// Filled by Validate. Messages sit under the keys "Name" and "FamilyName", and the
        /// dictionary is replaced as a whole on each validation.
        /// </summary>
        private ObservableDictionary<string, string> _errors;
        public ObservableDictionary<string, string> Errors
        {
            get { return _errors; }
            set
            {
                _errors = value;
                RaisePropertyChanged(() => Errors);
            }
        }

        private SupportMessage _SelectedSupportMessage;
        public SupportMessage SelectedSupportMessage
        {
            get => _SelectedSupportMessage;
            set
            {
                _SelectedSupportMessage = value;
                RaisePropertyChanged(() => SelectedSupportMessage);
                IsAnyChangesToSave = true;
            }
        }

        public string SupportMessageTitle
        {
            get { return _SelectedSupportMessage.ConversationTitle; }
            set { _SelectedSupportMessage.ConversationTitle = value; RaisePropertyChanged(() => SupportMessageTitle); IsAnyChangesToSave = true; }
        }

        public string SupportMessageDescription
        {
            get { return _SelectedSupportMessage.SupportMessageDescription; }
            set { _SelectedSupportMessage.SupportMessageDescription = value; RaisePropertyChanged(() => SupportMessageDescription); IsAnyChangesToSave = true; }
        }

        public MvxCommand SubmitCommand
        {
            // A new command is built each time the property is read, so bindings that read it
            // twice hold two separate instances.
            get => new MvxCommand(async () =>
            {
                await _dialogService.ShowDisappearingMessageAsync("درحال پردازش اطلاعات", "پردازش اطلاعات", 300);
                // The waiting flag is cleared on both exits: the early return after failed
                // validation and the normal end.
                StaticHelper.ShowWaitingDialog = true;
                // Failed validation returns before any service call. Errors already holds the
                // messages for the view.
                if (!Validate())
                {
                    StaticHelper.ShowWaitingDialog = false;
                    return;
                }
                // The update runs only while InputHaveError is false, and any edit through
                // IsAnyChangesToSave resets it.
                if (!InputHaveError)
                {
                    // StaticHelper receives the buyer before the update call, so the shared state
                    // holds the edits even when the server rejects them.
                    StaticHelper.SelectedBuyer = SelectedBuyer;
                    var buyerUpdateResult = await _buyerDataService.UpdateBuyerAsync(SelectedBuyer);
                    if (buyerUpdateResult)
                    {
                        await _dialogService.ShowAlertAsync("اطلاعات شما با موفقیت بروزرسانی شد.", "ثبت", "ادامه");
                    }
                    else
                    {
                        await _dialogService.ShowAlertAsync("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.", "خطا", "ادامه");
                    }
                    // Cleared only on success, so a failed update still reports unsaved changes.
                    IsAnyChangesToSave = !buyerUpdateResult;
                }
               
                StaticHelper.ShowWaitingDialog = false;
            });
        }

        /// <summary>
        /// Builds rules only for names that are not blank, so empty names pass. Returns false if
        /// validation itself throws.
        /// </summary>
        private bool Validate()
        {
            var validationHelper = new ValidationHelper();
            // Each name must be letters only and at least two characters long. For example, "Ali2"
            // and "Ali Reza" fail the letter rule because of the digit and the space, and "A"
            // fails the length rule. The regex timeout of 250 ms throws if exceeded, which the
            // catch below turns into false.
            if (!string.IsNullOrWhiteSpace(BuyerName))
            {
                validationHelper.AddRule("Name", () => RuleResult.Assert(System.Text.RegularExpressions.Regex.IsMatch(BuyerName, @"^[\p{L}]+$", System.Text.RegularExpressions.RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250)), "نام فقط باید از حروف الفبا تشکیل شده باشد"));
                validationHelper.AddRule("Name", () => RuleResult.Assert(BuyerName.Length >= 2, "نام باید بیشتر از یک حرف باشد"));
            }
            if (!string.IsNullOrWhiteSpace(BuyerFamilyName))
            {
                validationHelper.AddRule("FamilyName", () => RuleResult.Assert(System.Text.RegularExpressions.Regex.IsMatch(BuyerFamilyName, @"^[\p{L}]+$", System.Text.RegularExpressions.RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250)), "نام خانوادگی فقط باید از حروف الفبا تشکیل شده باشد"));
                validationHelper.AddRule("FamilyName", () => RuleResult.Assert(BuyerFamilyName.Length >= 2, "نام خانوادگی باید بیشتر از یک حرف باشد"));
            }

            try
            {
                // Blocks until the asynchronous validation finishes, then publishes the per-field
                // messages before reporting validity.
                var result = validationHelper.ValidateAllAsync().GetAwaiter().GetResult();
                Errors = result.AsObservableDictionary();
                return result.IsValid;
            }
            catch (Exception)
            {
            }

            // Reached only when validation threw. The input counts as invalid, and Errors keeps
            // its previous contents.
            return false;
        }

        private MvxCommand _refreshCommand;
        /// <summary>
        /// The command is created on first read and reused after that.
        /// </summary>
        public ICommand RefreshCommand { get => _refreshCommand ?? (_refreshCommand = new MvxCommand(DoRefreshCommand)); }

        private void DoRefreshCommand()
        {
            // Reloads the buyer from StaticHelper. The task is not awaited, so the command returns
            // before the reload ends.
            InitializeAsync();
        }

        public bool InputHaveError { get; set; }

        private string BuyerCurrentNickName { get; set; }

        public ContactUsViewModel(IMvxMessenger messenger, IContactUsDataService contactUsDataService, IMvxWebBrowserTask webBrowser, IDialogService dialogService, IMvxNavigationService navigationService, IBuyerDataService buyerDataService) : base(messenger)
        {
            _contactUsDataService = contactUsDataService;
            _webBrowser = webBrowser;
            _buyerDataService = buyerDataService;
            _dialogService = dialogService;
            _navigationService = navigationService;
        }

        public override async void Start()
        {
            // The base Start runs first, then the data load through ReloadDataAsync.
            base.Start();
            await ReloadDataAsync();
        }

        protected override async Task InitializeAsync()
        {
            // The body runs on a thread-pool thread, so the property-changed events from these
            // setters are raised from there. Setting SelectedBuyer marks a change, so
            // IsAnyChangesToSave must be reset after it, or the screen would open showing unsaved
            // changes.
            await Task.Run(async () =>
            {
                SelectedBuyer = StaticHelper.SelectedBuyer;

                IsAnyChangesToSave = false;
            });
        }
    }
}
