/*
 * Serves as the shared base for the app's view models. It holds the messenger, ties the IsBusy
 * flag to a waiting dialog taken from the container, and gives subclasses an InitializeAsync hook
 * that ReloadDataAsync runs. It also copies the app-wide values kept on StaticHelper into a
 * SavedState object and back. When the platform saves a view model, SaveStateToBundle writes that
 * snapshot as JSON under one bundle key, and ReloadFromBundle writes every value back into
 * StaticHelper, so restoring any one view model resets the shared state that all view models read.
 */
using System;
using System.Threading.Tasks;
using calrirel.Core.Extensions;
using calrirel.Core.Model;
using calrirel.Core.Model.App;
using Newtonsoft.Json;
using MvvmCross;
using MvvmCross.ViewModels;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Localization;
using calrirel.Core.Contracts.Services;

namespace calrirel.Core.ViewModel
{
    public class BaseViewModel : MvxViewModel, IDisposable
    {
        protected IMvxMessenger Messenger;
        protected IDialogService _waitingDialogService;
        public BaseViewModel(IMvxMessenger messenger) : base()
        {
            Messenger = messenger;
            // The dialog service comes from the Mvx container rather than the constructor, so it
            // has to be registered before any view model is built.
            _waitingDialogService = Mvx.Resolve<IDialogService>();
        }

        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
                // The dialog is shown or hidden on every set, even when the value does not change,
                // so setting true twice calls ShowWaitingDialog twice.
                if (IsBusy)
                    _waitingDialogService.ShowWaitingDialog();
                else
                    _waitingDialogService.HideWaitingDialog();
            }
        }

        public IMvxLanguageBinder TextSource
        {
            // A new binder is built on each read and keyed by the runtime type name, so a
            // ContactUsViewModel looks up its texts under "ContactUsViewModel", not
            // "BaseViewModel".
            get { return new MvxLanguageBinder("", GetType().Name); }
        }

        /// <summary>
        /// Runs the subclass's InitializeAsync override. Exceptions are caught here, so callers
        /// such as Start see the call finish either way.
        /// </summary>
        protected async Task ReloadDataAsync()
        {
            try
            {
                await InitializeAsync();
            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// The default completes at once, so a subclass that loads nothing need not override it.
        /// </summary>
        protected virtual Task InitializeAsync() { return Task.FromResult(0); }
        /// <summary>
        /// Snapshot of the StaticHelper values that travels through the bundle as JSON. The
        /// initializers act only where the JSON leaves a member out.
        /// </summary>
        public class SavedState
        {
            
            public Seller ReplacingSeller { get; set; }
            public bool NeedToClearProdutList { get; set; }
            /// <summary>
            /// Json.NET writes this Type as its name string and resolves it back when loading.
            /// </summary>
            public Type BackingViewModel { get; set; }

		    public bool NeedGetInvoicesUpdateFromServer { get; set; } = true;

		    public bool NeedGetReportsUpdateFromServer { get; set; } = true;

		    public calrirel.Core.Model.Invoice SelectedInvoice { get; set; } = new calrirel.Core.Model.Invoice();

		    public string SelectedAddress { get; set; } = "";

		    public string AddingDescription { get; set; } = "";

		    public bool NotificationCount_NeedUpdate { get; set; } = true;

		    public Seller SelectedSeller { get; set; } = new Seller();

		    public Buyer SelectedBuyer { get; set; } = new Buyer();

		    public SearchParameters SearchParameters { get; set; } = new SearchParameters();

        }
        
        public void Dispose()
        {
            Messenger = null;
        }

        /// <summary>
        /// SaveState and ReloadState must list the same members. A value added to one but not the
        /// other is lost when the state is restored.
        /// </summary>
        public SavedState SaveState()
        {
            return new SavedState()
            {
                AddingDescription = StaticHelper.AddingDescription,
                BackingViewModel = StaticHelper.BackingViewModel,
                NeedGetReportsUpdateFromServer = StaticHelper.NeedGetReportsUpdateFromServer,
                NeedGetInvoicesUpdateFromServer = StaticHelper.NeedGetInvoicesUpdateFromServer,
                NeedToClearProdutList = StaticHelper.NeedToClearProdutList,
                NotificationCount_NeedUpdate = StaticHelper.NotificationCount_NeedUpdate,
                ReplacingSeller = StaticHelper.ReplacingSeller,
                SearchParameters = StaticHelper.SearchParameters,
                SelectedAddress = StaticHelper.SelectedAddress,
                SelectedBuyer = StaticHelper.SelectedBuyer,
                SelectedInvoice = StaticHelper.SelectedInvoice,
                SelectedSeller = StaticHelper.SelectedSeller
            };
        }

        public void ReloadState(SavedState savedState)
        {
            StaticHelper.AddingDescription = savedState.AddingDescription;
            StaticHelper.BackingViewModel = savedState.BackingViewModel;
            StaticHelper.NeedGetReportsUpdateFromServer = savedState.NeedGetReportsUpdateFromServer;
            StaticHelper.NeedGetInvoicesUpdateFromServer = savedState.NeedGetInvoicesUpdateFromServer;
            StaticHelper.NeedToClearProdutList = savedState.NeedToClearProdutList;
            StaticHelper.NotificationCount_NeedUpdate = savedState.NotificationCount_NeedUpdate;
            StaticHelper.ReplacingSeller = savedState.ReplacingSeller;
            StaticHelper.SearchParameters = savedState.SearchParameters;
            StaticHelper.SelectedAddress = savedState.SelectedAddress;
            StaticHelper.SelectedBuyer = savedState.SelectedBuyer;
            StaticHelper.SelectedInvoice = savedState.SelectedInvoice;
            StaticHelper.SelectedSeller = savedState.SelectedSeller;
        }

        protected override void SaveStateToBundle(IMvxBundle bundle)
        {
            base.SaveStateToBundle(bundle);
            // ReloadFromBundle reads this same key, so the two names must stay identical.
            bundle.Data["MyParameter"] = JsonConvert.SerializeObject(SaveState());
        }

        protected override void ReloadFromBundle(IMvxBundle state)
        {
            base.ReloadFromBundle(state);
            // The JSON is turned back into a SavedState, and ReloadState overwrites the global
            // StaticHelper values with it.
            var param = state.Data["MyParameter"];
            ReloadState(JsonConvert.DeserializeObject<SavedState>(param));
        }
    }
}
