/*
 * Runs phone verification for a buyer in two modes. In the submit-number mode, its command asks
 * the server to send a code to the entered phone number. In the submit-code mode, it asks the
 * server whether that number and code match and gets back a buyer id. A non-empty id marks the
 * code valid, stores a new buyer with that id and number in StaticHelper and navigates to
 * SelectLocationAndSellerViewModel, while an empty id shows an error alert. The phone number is
 * validated before either request, and validation messages are exposed through Errors.
 */
using calrirel.Core.Contracts.Services;
using calrirel.Core.Contracts.ViewModel;
using calrirel.Core.Extensions;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.WebBrowser;
using MvvmValidation;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace calrirel.Core.ViewModel
{
    public class VerificationViewModel : BaseViewModel, IProfileViewModel
    {

        private readonly ISettingsDataService _settingsDataService;
        private readonly IMvxWebBrowserTask _webBrowser;
        private readonly IBuyerDataService _buyerDataService;
        private readonly ISellerDataService _sellerdataService;
        private readonly IDialogService _dialogService;
        private readonly IMvxNavigationService _navigationService;

        private bool _IsAnyChangesToSave;

        public bool IsAnyChangesToSave
        {
            get
            {


                return _IsAnyChangesToSave;
            }

            // Every set clears InputHaveError, and the PhoneNumber setter sets this property on
            // each edit. Without this reset, one failed validation would keep blocking the command
            // even after the number is corrected.
            set
            {
                _IsAnyChangesToSave = value;
                RaisePropertyChanged(() => IsAnyChangesToSave);
                InputHaveError = false;
            }
        }

        /// <summary>
        /// Set to true by the command when validation fails and checked before any request. Only
        /// the IsAnyChangesToSave setter clears it.
        /// </summary>
        public bool InputHaveError { get; set; }

        /// <summary>
        /// Base address of the verification endpoints. The command appends the action name and the
        /// phone number, and the code check also appends the code, each part separated by a slash.
        /// </summary>
        private string APIBaseuri = StaticHelper.ApiServerUri + "verification/buyer/";

        private VerificationViewMode _VerificationViewMode;
        public VerificationViewMode VerificationViewMode
        {
            get
            {
                return _VerificationViewMode;
            }

            // Changing the mode also swaps the button caption: one caption for code submission and
            // another for every other mode.
            set
            {
                _VerificationViewMode = value;
                RaisePropertyChanged(() => VerificationViewMode);
                if (VerificationViewMode == VerificationViewMode.SubmitVerificationCode)
                    VerificationButtonText = "تایید";
                else
                    VerificationButtonText = "ارسال کد فعال سازی";
            }



        }
        /// <summary>
        /// Set to true only after the server returns a non-empty buyer id for the entered code, and
        /// nothing here resets it.
        /// </summary>
        public bool IsVerificationCodeValid { get; private set; }

        private string _VerificationCode;
        public string VerificationCode
        {
            get
            {
                return _VerificationCode;
            }

            set
            {
                _VerificationCode = value;
                RaisePropertyChanged(() => VerificationCode);
            }
        }

        /// <summary>
        /// Starts with the same caption that the mode setter uses for modes other than code
        /// submission.
        /// </summary>
        private string _VerificationButtonText = "ارسال کد فعال سازی";
        public string VerificationButtonText
        {
            get
            {
                return _VerificationButtonText;
            }

            set
            {
                _VerificationButtonText = value;
                RaisePropertyChanged(() => VerificationButtonText);
            }
        }


        private Model.Buyer _SelectedBuyer;
        public Model.Buyer SelectedBuyer
        {
            get
            {
                return _SelectedBuyer;
            }

            // Every assignment counts as an unsaved change, including the first one in
            // InitializeAsync, which resets the flag afterwards.
            set
            {
                _SelectedBuyer = value;
                RaisePropertyChanged(() => SelectedBuyer);
                IsAnyChangesToSave = true;
            }
        }

        private Model.Seller _SelectedSeller;
        public Model.Seller SelectedSeller
        {
            get
            {
                return _SelectedSeller;
            }

            set
            {
                _SelectedSeller = value;
                RaisePropertyChanged(() => SelectedSeller);
                IsAnyChangesToSave = true;
            }
        }

        /// <summary>
        /// Reads and writes the phone number on SelectedBuyer, so InitializeAsync must assign a
        /// buyer before this property is used.
        /// </summary>
        public string PhoneNumber
        {
            get
            {
                return _SelectedBuyer.PhoneNumber;
            }
            set
            {
                _SelectedBuyer.PhoneNumber = value;
                RaisePropertyChanged(() => PhoneNumber);
                IsAnyChangesToSave = true;
            }
        }

        private ObservableDictionary<string, string> _errors;
        public ObservableDictionary<string, string> Errors
        {
            get
            {
                return _errors;
            }
            set
            {
                _errors = value;
                RaisePropertyChanged(() => Errors);
            }
        }


        /// <summary>
        /// Each read builds a new command. A validation failure sets InputHaveError and stops, and
        /// otherwise the current mode decides which request runs.
        /// </summary>
        public MvxCommand SmsVerficationCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (!Validate())
                    {
                        InputHaveError = true;
                        return;
                    }
                    if (!InputHaveError)
                    {

                        // In the number mode, the send-code request runs on a background task that
                        // is not awaited. Its result, a Guid or Guid.Empty on failure, is
                        // discarded, and the command carries on at once.
                        if (VerificationViewMode == VerificationViewMode.SubmitMobileNumber)
                            Task.Run(async () => await LoadDataAsync(APIBaseuri + "sendverificationcode/" + PhoneNumber));
                        else
                        {
                            // The code check blocks the calling thread on Result until the request
                            // finishes. Any failure inside LoadDataAsync comes back as Guid.Empty
                            // and ends in the error alert.
                            Guid BuyerId = LoadDataAsync(APIBaseuri + "isverificationcodevalid/" + PhoneNumber + "/" + VerificationCode).Result;
                            if (BuyerId != Guid.Empty)
                            {

                                IsVerificationCodeValid = true;
                                // The app-wide selected buyer is replaced by a new buyer that
                                // holds only the returned id and the phone number, and this
                                // happens before navigation.
                                StaticHelper.SelectedBuyer = new Model.Buyer();
                                StaticHelper.SelectedBuyer.BuyerId = BuyerId;
                                StaticHelper.SelectedBuyer.PhoneNumber = PhoneNumber;
                                _navigationService.Navigate<SelectLocationAndSellerViewModel>();
                            }
                            else
                            {
                                _dialogService.ShowAlertAsync("کد وارد شده صحیح نیست. لطفا دوباره سعی کنید", "خطا", "تایید");
                            }


                        }
                        // Reached on both request paths, even after an invalid code. It clears the
                        // change flag and, through that flag's setter, InputHaveError.
                        IsAnyChangesToSave = false;
                    }
                });
            }
        }

        /// <summary>
        /// The number must be 11 characters starting with "09", for example 09123456789; an empty
        /// number fails too.
        /// </summary>
        private bool Validate()
        {
            // A new helper is built on each call, so this phone rule is the only one checked. The
            // call blocks until validation finishes, then replaces Errors with the result
            // converted by AsObservableDictionary.
            var validator = new ValidationHelper();
            validator.AddRule(nameof(PhoneNumber),
                () => RuleResult.Assert(!string.IsNullOrWhiteSpace(PhoneNumber) && PhoneNumber.Length == 11 && PhoneNumber.StartsWith("09"),
                    "لطفا شماره موبایل را صحیح وارد نمایید"));
            try
            {
                var result = validator.ValidateAllAsync().GetAwaiter().GetResult();
                Errors = result.AsObservableDictionary();
                return result.IsValid;
            }
            catch (Exception e)
            {
            }

            // If validation throws, Errors keeps its previous value and the input counts as
            // invalid.
            return false;
        }

        public VerificationViewModel(IMvxMessenger messenger, ISettingsDataService settingsDataService, IMvxWebBrowserTask webBrowser,
            IDialogService dialogService, IMvxNavigationService navigationService, IBuyerDataService buyerDataService, ISellerDataService sellerDataService) : base(messenger)
        {
            _settingsDataService = settingsDataService;
            _webBrowser = webBrowser;
            _buyerDataService = buyerDataService;
            _sellerdataService = sellerDataService;
            _dialogService = dialogService;
            _navigationService = navigationService;
        }
        public override async void Start()
        {
            base.Start();
            await ReloadDataAsync();
        }



        protected override Task InitializeAsync()
        {





            // Assigning the buyer and the seller raises IsAnyChangesToSave through their setters,
            // which is why the flag is reset to false last.
            return Task.Run(() =>
            {
                SelectedBuyer = new Model.Buyer();
                SelectedSeller = new Model.Seller();
                IsAnyChangesToSave = false;
            });
        }

        /// <summary>
        /// Finishes synchronously by blocking on the GET and on deserialization. The response body
        /// is parsed as a JSON Guid, and any failure, such as a network error, a non-success status
        /// or an unparsable body, returns Guid.Empty.
        /// </summary>
        private async Task<Guid> LoadDataAsync(string uri)
        {
            var httpClient = CreateHttpClient();
            try
            {
                string response = httpClient.GetStringAsync(uri).Result;
                return Task.Run<Guid>(() => { return JsonConvert.DeserializeObject<Guid>(response); }).Result;
            }
            catch (Exception ex)
            {
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Builds a client whose requests accept plain JSON and a vendor-specific JSON media type.
        /// </summary>
        private HttpClient CreateHttpClient()
        {
            var httpClient = new HttpClient
            {
                DefaultRequestHeaders =
                        {
                            Accept =
                            {
                                new MediaTypeWithQualityHeaderValue("application/json"),
                                new MediaTypeWithQualityHeaderValue("application/vnd.calrirel.invoicewithDescription.full+json")
                            }
                        }
            };
            return httpClient;
        }

    }
}
