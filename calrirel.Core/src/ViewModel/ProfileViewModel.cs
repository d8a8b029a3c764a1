/*
 * Backs the profile screen for the current buyer: it exposes the buyer's fields as bindable
 * properties, validates them and sends the result to the buyer data service. Each field setter
 * writes straight into the selected buyer object and sets IsAnyChangesToSave, which in turn clears
 * InputHaveError. InitializeAsync loads the buyer and gender list from StaticHelper, clears the
 * change flag and records the stored nickname. SubmitCommand then runs Validate, copies the birth
 * date and gender onto the buyer, publishes it through StaticHelper and calls UpdateBuyerAsync.
 * Validate builds its rules fresh on each submit from whichever fields are not blank, and only a
 * changed nickname is checked against the service.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.WebBrowser;
using System.Collections.ObjectModel;
using calrirel.Core.Model;
using calrirel.Core.Contracts.ViewModel;
using calrirel.Core.Contracts.Services;
using Newtonsoft.Json;
using static calrirel.Core.Extensions.ValidationResultExtension;
using System.Text.RegularExpressions;
using calrirel.Core.Extensions;
using MvvmValidation;
using MvvmCross.Navigation;

namespace calrirel.Core.ViewModel
{
    /// <summary>
    /// Derives from BaseViewModel, which receives the messenger and supplies the Start,
    /// InitializeAsync and ReloadDataAsync members overridden or called below.
    /// </summary>
    public class ProfileViewModel : BaseViewModel, IProfileViewModel
    {
        #region Fields

        private readonly ISettingsDataService _settingsDataService;
        private readonly IMvxWebBrowserTask _webBrowser;
        /// <summary>
        /// Used for the update, the nickname uniqueness check and the fresh buyer record read in
        /// InitializeAsync.
        /// </summary>
        private readonly IBuyerDataService _buyerDataService;
        /// <summary>
        /// Shows the progress notice and the success or error alerts during submit.
        /// </summary>
        private readonly IDialogService _dialogService;
        private readonly IMvxNavigationService _navigationService;
        #endregion

        #region Properties
        private bool _IsAnyChangesToSave;
        /// <summary>
        /// Every edit sets this true, and every assignment, true or false, also clears
        /// InputHaveError, so a stale error flag is dropped by the next edit. InitializeAsync and a
        /// successful save set it false.
        /// </summary>
        public bool IsAnyChangesToSave
        { 
            get { return _IsAnyChangesToSave; }
            set
            {
                _IsAnyChangesToSave = value;
                RaisePropertyChanged(() => IsAnyChangesToSave);
                InputHaveError = false;
            }
        }

        private Buyer _SelectedBuyer;
        /// <summary>
        /// Replacing the buyer marks the screen as changed; InitializeAsync assigns it and then
        /// resets the flag. The Buyer field properties below read and write through this object, so
        /// it must be set before any of them is bound, or their getters throw
        /// NullReferenceException.
        /// </summary>
        public Buyer SelectedBuyer
        {
            get { return _SelectedBuyer; }
            set
            {
                _SelectedBuyer = value;
                RaisePropertyChanged(() => SelectedBuyer);
                IsAnyChangesToSave = true;
            }
        }

        private Seller _SelectedSeller;
        /// <summary>
        /// The Seller field properties below read and write through this object the same way, so it
        /// must be set before they are read.
        /// </summary>
        public Seller SelectedSeller
        {
            get { return _SelectedSeller; }
            set
            {
                _SelectedSeller = value;
                RaisePropertyChanged(() => SelectedSeller);
                IsAnyChangesToSave = true;
            }
            
        }
        /// <summary>
        /// Each name, contact and picture property from here on has no backing field of its own: it
        /// changes the shared buyer or seller object in place, raises its own change notice and
        /// marks the screen as changed.
        /// </summary>
        public string BuyerNickName
        {
            get { return _SelectedBuyer.BuyerNickName; }
            set
            {
                _SelectedBuyer.BuyerNickName = value;
                RaisePropertyChanged(() => BuyerNickName);
                IsAnyChangesToSave = true;
            }
        }

        public string SellerNickName
        {
            get { return _SelectedSeller.SellerNickName; }
            set
            { 
                _SelectedSeller.SellerNickName = value;
                RaisePropertyChanged(() => SellerNickName);
                IsAnyChangesToSave = true;
            }
        }

        public string BuyerName
        {
            get { return _SelectedBuyer.BuyerName; }
            set
            {
                _SelectedBuyer.BuyerName = value;
                RaisePropertyChanged(() => BuyerName);
                IsAnyChangesToSave = true;
            }
        }

        public string SellerName
        {
            get { return _SelectedSeller.SellerName; }
            set
            {
                _SelectedSeller.SellerName = value;
                RaisePropertyChanged(() => SellerName);
                IsAnyChangesToSave = true;
            }
        }

        public string BuyerFamilyName
        {
            get { return _SelectedBuyer.BuyerFamilyName; }
            set
            {
                _SelectedBuyer.BuyerFamilyName = value;
                RaisePropertyChanged(() => BuyerFamilyName);
                IsAnyChangesToSave = true;
            }
        }

        public string SellerFamilyName
        {
            get { return _SelectedSeller.SellerFamilyName; }
            set
            {
                _SelectedSeller.SellerFamilyName = value;
                RaisePropertyChanged(() => SellerFamilyName);
                IsAnyChangesToSave = true;
            }
        }

        public string BuyerEmail
        {
            get { return _SelectedBuyer.Email; }
            set
            {
                _SelectedBuyer.Email = value;
                RaisePropertyChanged(() => BuyerEmail);
                IsAnyChangesToSave = true;
            }
        }

       
        public string SellerEmail
        {
            get { return _SelectedSeller.Email; }
            set
            {
                _SelectedSeller.Email = value;
                RaisePropertyChanged(() => SellerEmail);
                IsAnyChangesToSave = true;
            }
        }

        public string BuyerAddress
        {
            get { return _SelectedBuyer.BuyerAddress; }
            set
            {
                _SelectedBuyer.BuyerAddress = value;
                RaisePropertyChanged(() => BuyerAddress);
                IsAnyChangesToSave = true;
            }
        }

        public string SellerAddress
        {
            get { return _SelectedSeller.SellerAddress; }
            set
            {
                _SelectedSeller.SellerAddress = value;
                RaisePropertyChanged(() => SellerAddress);
                IsAnyChangesToSave = true;
            }
        }

        public string BuyerPicture
        {
            get { return _SelectedBuyer.Picture; }
            set
            {
                _SelectedBuyer.Picture = value;
                RaisePropertyChanged(() => BuyerPicture);
                IsAnyChangesToSave = true;
            }
        }

        public string SellerPicture
        {
            get { return _SelectedSeller.Picture; }
            set
            {
                _SelectedSeller.Picture = value;
                RaisePropertyChanged(() => SellerPicture);
                IsAnyChangesToSave = true;
            }
        }

        public string BuyerPhoneNumber
        {
            get { return _SelectedBuyer.PhoneNumber; }
            set
            {
                _SelectedBuyer.PhoneNumber = value;
                RaisePropertyChanged(() => BuyerPhoneNumber);
                IsAnyChangesToSave = true;
            }
        }

        public string SellerPhoneNumber
        {
            get { return _SelectedSeller.PhoneNumber; }
            set
            {
                _SelectedSeller.PhoneNumber = value;
                RaisePropertyChanged(() => SellerPhoneNumber);
                IsAnyChangesToSave = true;
            }
        }
       
        /// <summary>
        /// Wraps the stored string in a new Gender on every read, so the returned object is never
        /// the same instance as a GenderList entry. The setter stores the incoming wrapper's Value
        /// back through its ToString property.
        /// </summary>
        public Gender BuyerGender
        {
            get {
                return new Gender() {Value = _SelectedBuyer.Gender };
            }
            set
            {
                _SelectedBuyer.Gender = value.ToString;
                RaisePropertyChanged(() => BuyerGender);
                IsAnyChangesToSave = true;
            }
        }

        private ObservableCollection<Gender> _GenderList = new ObservableCollection<Gender>();
        public ObservableCollection<Gender> GenderList
        {
            get { return _GenderList; }
            set
            {
                _GenderList = value;
                RaisePropertyChanged(() => GenderList);
            }
        }

        private Gender _SelectedGender;
        /// <summary>
        /// The value Submit writes into the buyer's Gender. InitializeAsync picks the first list
        /// entry by default and the second when the stored gender matches it.
        /// </summary>
        public Gender SelectedGender
        {
            get { return _SelectedGender; }
            set
            {
                _SelectedGender = value;
                RaisePropertyChanged(() => SelectedGender);
                IsAnyChangesToSave = true;
            }
        }

        private string _BirthDateString;
        /// <summary>
        /// Only validated, against a year/month/day pattern; Submit does not copy it onto the
        /// buyer.
        /// </summary>
        public string BirthDateString
        {
            get { return _BirthDateString; }
            set
            {
                _BirthDateString = value;
                RaisePropertyChanged(() => BirthDateString);
                IsAnyChangesToSave = true;
            }
        }

        private DateTime _BirthDate;
        /// <summary>
        /// The value Submit copies into the buyer's BirthDate.
        /// </summary>
        public DateTime BirthDate
        {
            get { return _BirthDate; }
            set
            {
                _BirthDate = value;
                RaisePropertyChanged(() => BirthDate);
                IsAnyChangesToSave = true;
            }
        }

        private ObservableDictionary<string, string> _errors;
        /// <summary>
        /// Replaced with a new dictionary built from each validation result; when validation
        /// throws, it keeps the previous run's errors.
        /// </summary>
        public ObservableDictionary<string, string> Errors
        {
            get { return _errors; }
            set
            {
                _errors = value;
                RaisePropertyChanged(() => Errors);
            }
        }

        /// <summary>
        /// The getter builds a new command on each access, unlike RefreshCommand, which is cached.
        /// The steps run in order: progress notice, waiting flag on, validation, save, alert,
        /// waiting flag off.
        /// </summary>
        public MvxCommand SubmitCommand
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    await _dialogService.ShowDisappearingMessageAsync("درحال پردازش اطلاعات", "پردازش اطلاعات", 300);
                    StaticHelper.ShowWaitingDialog = true;
                    // A failed validation, including a run that threw, returns here and leaves the
                    // edits and the change flag as they were.
                    if (!await Validate())
                    {
                        StaticHelper.ShowWaitingDialog = false;
                        return;
                    }

                    // No code here sets this flag true, and any field edit clears it, so it blocks
                    // the save only if something outside sets it after the last edit.
                    if (!InputHaveError)
                    {
                        // Only the birth date and the selected gender's text are copied here; the
                        // text fields already live on SelectedBuyer through their setters.
                        SelectedBuyer.BirthDate = BirthDate;
                        SelectedBuyer.Gender = SelectedGender.ToString;
                        // Published before the update call, so StaticHelper holds this object even
                        // if the update fails.
                        StaticHelper.SelectedBuyer = SelectedBuyer;
                        if (await _buyerDataService.UpdateBuyerAsync(SelectedBuyer))
                        {
                            await _dialogService.ShowAlertAsync("اطلاعات شما با موفقیت بروزرسانی شد.", "ثبت", "ادامه");
                            // The saved nickname is now the buyer's own, so a later save keeping it
                            // is not checked against the service again.
                            BuyerCurrentNickName = BuyerNickName;
                            // Reset only when the update succeeds; a failed update keeps the edits
                            // marked as unsaved.
                            IsAnyChangesToSave = false;
                        }
                        else
                        {
                            await _dialogService.ShowAlertAsync("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.", "خطا", "ادامه");
                        }
                    }
                    // Also reached after a failed update, so the waiting flag is cleared on both
                    // outcomes of the save.
                    StaticHelper.ShowWaitingDialog = false;
                });
            }
        }
        /// <summary>
        /// Returns true only if every rule registered for this run passes; fields left blank add no
        /// rules and so pass. Each Regex.IsMatch has a 250 ms timeout, and a timeout throws
        /// RegexMatchTimeoutException, which the catch below turns into false.
        /// </summary>
        private async Task<bool> Validate()
        {
            ValidationHelper helper = new ValidationHelper();

            if (!String.IsNullOrWhiteSpace(BuyerEmail))
            {
                helper.AddRule("Email", () =>
                {
                    return RuleResult.Assert(Regex.IsMatch(BuyerEmail, @"^(?(\"")(\"".+?(?<!\\)\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-0-9a-z]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$", RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250)), "لطفا ایمیل را صحیح وارد نمایید");
                });
            }

            // Two rules share the Name target. "A" fails only the length rule, "Al1" fails only
            // the letters rule, and "1" fails both. The \p{L} class matches any Unicode letter but
            // not spaces, so a two-word name fails.
            if (!String.IsNullOrWhiteSpace(BuyerName))
            {
                helper.AddRule("Name", () =>
                {
                    return RuleResult.Assert(Regex.IsMatch(BuyerName, @"^[\p{L}]+$", RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250)), "نام فقط باید از حروف الفبا تشکیل شده باشد");
                });

                helper.AddRule("Name", () =>
                {
                    return RuleResult.Assert(BuyerName.Length >= 2, "نام باید بیشتر از یک حرف باشد");
                });
            }

            // The same letters-only and minimum-length-two rules, applied to the family name.
            if (!String.IsNullOrWhiteSpace(BuyerFamilyName))
            {
                helper.AddRule("FamilyName", () =>
                {
                    return RuleResult.Assert(Regex.IsMatch(BuyerFamilyName, @"^[\p{L}]+$", RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250)), "نام خانوادگی فقط باید از حروف الفبا تشکیل شده باشد");
                });
                helper.AddRule("FamilyName", () =>
                {
                    return RuleResult.Assert((BuyerFamilyName.Length >= 2), "نام خانوادگی باید بیشتر از یک حرف باشد");
                });
            }

            // Letters and digits only, at least three characters: ab1 passes, ab fails on length
            // and ab_1 fails the pattern.
            if (!String.IsNullOrWhiteSpace(BuyerNickName))
            {
                helper.AddRule("NickName", () =>
                {
                    return RuleResult.Assert(Regex.IsMatch(BuyerNickName, @"^[\p{L}\d]+$", RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250)), "نام فقط باید از حروف الفبا اعداد تشکیل شده باشد");
                });
                helper.AddRule("NickName", () =>
                {
                    return RuleResult.Assert((BuyerNickName.Length >= 3), "نام کاربری باید بیشتر از دو حرف باشد");
                });
                // The service is asked only when the nickname differs from the one loaded or last
                // saved, so keeping one's own nickname is not reported as taken.
                if(BuyerCurrentNickName != BuyerNickName)
                helper.AddAsyncRule("NickName", async () =>
                {
                    return await IsNickNameExistAsync(BuyerNickName);
                });
            }

            // Checks shape and ranges only: a four-digit year, month 1 to 12 and day 1 to 31, with
            // optional leading zeros. So 1364/08/13 passes, and so does 1400/2/31, because days
            // are not checked against the month.
            if (!String.IsNullOrWhiteSpace(BirthDateString))
            {
                helper.AddRule("BirthDate", () =>
                {
                    return RuleResult.Assert(Regex.IsMatch(BirthDateString, @"^(\d{4})\/(0?[1-9]|1[012])\/(0?[1-9]|[12][0-9]|3[01])$", RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250)), "لطفا تاریخ را به درستی وارد نمایید مثلا 1364/8/13");
                });
            }

            try
            {
                // Awaits every rule, including the async nickname check, so the submit command
                // waits here for the service's answer without blocking the UI thread. Any exception
                // thrown while validating is swallowed and makes Validate return false, so the save
                // is skipped without an error message.
                var validationResult = await helper.ValidateAllAsync();
                Errors = validationResult.AsObservableDictionary();
                return validationResult.IsValid;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Passes only when the service reports the nickname as not taken. It reads the
        /// BuyerNickName property, which holds the same value Validate passes in.
        /// </summary>
        private async Task<RuleResult> IsNickNameExistAsync(string buyerNickName)
        {
            return RuleResult.Assert(!(await _buyerDataService.IsNickNameExist(BuyerNickName)), "نام کاربری قبلا انتخاب شده است");
        }

        private MvxCommand _refreshCommand;
        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        public ICommand RefreshCommand => _refreshCommand = _refreshCommand ?? new MvxCommand(DoRefreshCommand);
        /// <summary>
        /// Starts InitializeAsync without awaiting it, so a refresh reloads the buyer, resets the
        /// gender choice and clears the change flag in the background.
        /// </summary>
        private void DoRefreshCommand()
        {
            InitializeAsync();
        }

        /// <summary>
        /// Cleared by every IsAnyChangesToSave assignment; Submit skips the save while it is true.
        /// </summary>
        public bool InputHaveError { get; set; }
        /// <summary>
        /// The nickname the service already holds for this buyer, compared in Validate to decide
        /// whether to run the uniqueness check.
        /// </summary>
        private string BuyerCurrentNickName { get; set; }
        #endregion

        #region Ctor
        public ProfileViewModel(IMvxMessenger messenger, 
            ISettingsDataService settingsDataService,
            IMvxWebBrowserTask webBrowser, 
            IDialogService dialogService,
            IMvxNavigationService navigationService,
            IBuyerDataService buyerDataService
            ) : base(messenger)
        {
            _settingsDataService = settingsDataService;
            _webBrowser = webBrowser;
            _buyerDataService = buyerDataService;
            _dialogService = dialogService;
            _navigationService = navigationService;
        }
        #endregion

        #region Override
        public override async void Start()
        {
            base.Start();
            await ReloadDataAsync();
        }
        protected override Task InitializeAsync()
        {
            // Runs on a thread pool thread, so the property setters and their change notices fire
            // off the calling thread.
            return Task.Run(async () =>{

                // Assigning the buyer marks the screen as changed; the flag is reset further down,
                // once the gender is chosen.
                SelectedBuyer = StaticHelper.SelectedBuyer;

                // Built before it is assigned: the view's second start runs this at the same time.
                GenderList = new ObservableCollection<Gender> { new Gender() { Value = "مرد" }, new Gender() { Value = "زن" } };

                // First entry by default. The stored gender is compared with the second entry's
                // value, so any other stored value, including null or empty, selects the first.
                SelectedGender = GenderList[0];
                if (StaticHelper.SelectedBuyer.Gender == "زن")
                {
                    SelectedGender = GenderList[1];
                }
                // Must come after the setters above, each of which sets the flag true; moved
                // earlier, it would leave a freshly loaded screen marked as changed.
                IsAnyChangesToSave = false;

                // Keeps the nickname as it was when the screen loaded, for the comparison in
                // Validate. A successful save replaces it with the saved nickname.
                BuyerCurrentNickName = (await _buyerDataService.GetBuyerByIdAsync(StaticHelper.SelectedBuyer.BuyerId)).BuyerNickName;

            });
        }
        #endregion



    }

    /// <summary>
    /// One gender choice in GenderList. Value is the text stored in Buyer.Gender, and two instances
    /// with the same Value are still different objects.
    /// </summary>
    public class Gender
    {
        public int Id;
        public string Value;

        /// <summary>
        /// A property that returns Value; Submit and the BuyerGender setter read it to get the text
        /// stored on the buyer.
        /// </summary>
        public string ToString { get { return Value; } }
        public Gender()
        {

        }
    }
}
