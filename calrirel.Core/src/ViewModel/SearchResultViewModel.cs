/*
 * Shows the invoices of a search that is set up elsewhere. InitializeAsync reads the dates and
 * states from StaticHelper.SearchParameters, which SearchInvoiceViewModel.SearchCommand fills
 * before navigating here, and runs SearchInvoice with them. ReloadDataCommand repeats that query
 * from the stored fields. Choosing an invoice closes this screen and opens InvoiceDetailViewModel
 * with it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Contracts.ViewModel;
using calrirel.Core.Extensions;
using calrirel.Core.Messages;
using calrirel.Core.Model;
using calrirel.Core.Model.App;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;

namespace calrirel.Core.ViewModel
{
    public class SearchResultViewModel : BaseViewModel, ISearchResultViewModel
    {
        private readonly IInvoiceDataService _InvoiceDataService;
        private readonly IMvxNavigationService _navigationService;
        private int _SellerId;
        private DateTime _InvoiceDate;
        private ObservableCollection<Invoice> _Invoices;
        private MvxSubscriptionToken _currencyChangedToken;

        public List<InvoiceState> InvoiceStates = new List<InvoiceState>();

        public DateTime StartDate, EndDate;

        public SearchResultViewModel(IMvxNavigationService navigationService, IMvxMessenger messenger,
            IInvoiceDataService InvoiceDataService) : base(messenger)
        {
            _navigationService = navigationService;
            _InvoiceDataService = InvoiceDataService;
            InitializeMessenger();
        }

        public ObservableCollection<Invoice> Invoices
        {
            get => _Invoices;
            set
            {
                _Invoices = value;
                RaisePropertyChanged(() => Invoices);
            }
        }

        public MvxCommand<Invoice> ShowInvoiceDetailsCommand
        {
            get
            {
                return new MvxCommand<Invoice>(selectedInvoice =>
                {
                    // Closes this screen first, then stores the choice for InvoiceDetailViewModel.
                    // Unlike the search screen, there is no product check.
                    _navigationService.Close(this);

                    StaticHelper.SelectedInvoice = selectedInvoice;
                    _navigationService.Navigate<InvoiceDetailViewModel>();
                });
            }
        }

        /// <summary>
        /// Runs the same query as InitializeAsync, using the stored fields.
        /// </summary>
        public MvxCommand ReloadDataCommand => new MvxCommand(async () =>
        {
            Invoices = (await _InvoiceDataService.SearchInvoice(StartDate, EndDate, InvoiceStates)).ToObservableCollection();
        });

        private void InitializeMessenger()
        {
            // The messenger holds its subscribers weakly; the kept token keeps this one alive.
            _currencyChangedToken = Messenger.Subscribe<CurrencyChangedMessage>(async message => { await ReloadDataAsync(); });
        }

        public void Init(SearchParameters parameters)
        {
        }

        /// <summary>
        /// async void, so the reload runs without the caller waiting for it.
        /// </summary>
        public override async void Start()
        {
            base.Start();
            await ReloadDataAsync();
        }

        protected override async Task InitializeAsync()
        {
            // Takes the list itself, not a copy, so changes made to it here also show through
            // StaticHelper.SearchParameters.
            InvoiceStates = StaticHelper.SearchParameters.InvoiceStates;
            StartDate = StaticHelper.SearchParameters.InvoiceStartDate;
            EndDate = StaticHelper.SearchParameters.InvoiceEndDate;
            Invoices = (await _InvoiceDataService.SearchInvoice(StartDate, EndDate, InvoiceStates)).ToObservableCollection();
        }
    }
}
