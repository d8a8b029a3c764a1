/*
 * Drives a seller account report screen. On start it takes the seller chosen elsewhere from
 * StaticHelper, fetches that seller's report elements and credit, and wraps each element in a
 * ReportElementWrap for binding. Each wrap exposes four commands that step the element's first or
 * second section selection up or down through the parent's bounds-checked methods. When a step
 * succeeds, the wrap raises a change on its item, stores the element's position in the parent's
 * AnimatingItemIndex and then asks the parent's animation helper to slide that section, passing
 * the parent along. The parent and its wraps therefore share the element list and the animating
 * index.
 */
using System;
using System.Collections.Generic;
using calrirel.Core.Contracts.Helper;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Contracts.ViewModel;
using calrirel.Core.Model;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.WebBrowser;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using MvvmValidation;
using Newtonsoft.Json;
using calrirel.Core.ViewModel;
using MvvmCross;
using Plugin.Connectivity;
using MvvmCross.Plugin.Location;
using System.Timers;
using Task = System.Threading.Tasks.Task;
using calrirel.Core.Extensions;





namespace calrirel.Core.ViewModel
{
    public class SellerAccountReportViewModel : BaseViewModel, ISellerAccountReportViewModel
    {
        private readonly ISettingsDataService _settingsDataService;
        private readonly IMvxWebBrowserTask _webBrowser;
        public readonly IReportsDataService _reportsDataService;
        private readonly IBuyerDataService _buyerDataService;
        private readonly IDialogService _dialogService;
        /// <summary>
        /// Read by ReportElementWrap commands to start the slide animations after a successful
        /// step.
        /// </summary>
        public readonly IAnimationHelper _animationHelper;
        /// <summary>
        /// Set by a wrap command just before its animation starts. It holds the element's position
        /// in ReportElementsList, or -1 when IndexOf cannot find the element.
        /// </summary>
        public int AnimatingItemIndex;

        private static bool isInitialized = false;

        public List<ReportElement> _ReportElemntsList;
        /// <summary>
        /// Wrap commands find their element in this list with IndexOf. Replacing this list without
        /// rebuilding ReportElementsWrapList leaves wraps holding elements that this list may not
        /// contain.
        /// </summary>
        public List<ReportElement> ReportElementsList
        {
            get
            {
                return _ReportElemntsList;
            }
            set
            {
                _ReportElemntsList = value;
                RaisePropertyChanged(() => ReportElementsList);
            }
        }


        public List<ReportElementWrap> _ReportElemntsWrapList;
        /// <summary>
        /// Bound list of per-element wrappers. Each wrapper holds the same ReportElement instance
        /// as the matching entry of ReportElementsList.
        /// </summary>
        public List<ReportElementWrap> ReportElementsWrapList
        {
            get
            {
                return _ReportElemntsWrapList;
            }
            set
            {
                _ReportElemntsWrapList = value;
                RaisePropertyChanged(() => ReportElementsWrapList);
            }
        }



        private Model.Seller _SelectedSeller;

        public SellerAccountReportViewModel(IMvxMessenger messenger, ISettingsDataService settingsDataService, IMvxWebBrowserTask webBrowser,
            IDialogService dialogService, IAnimationHelper animationHelper,
            IReportsDataService reportsDataService,
            IBuyerDataService buyerDataService
           )
            : base(messenger)
        {
            _settingsDataService = settingsDataService;
            _webBrowser = webBrowser;
            _buyerDataService = buyerDataService;
            _dialogService = dialogService;
            _animationHelper = animationHelper;
            _reportsDataService = reportsDataService;
            
        }

        public string _CreditValue;
        /// <summary>
        /// Holds the credit returned by the reports service, turned into text with ToString.
        /// </summary>
        public string CreditValue
        {
            get
            {
                return _CreditValue;
            }
            set
            {
                _CreditValue = value;
                RaisePropertyChanged(() => CreditValue);
            }
        }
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
            }
        }
        /// <summary>
        /// These pass-through properties read and write fields on SelectedSeller directly, so they
        /// need SelectedSeller to be set first. Assigning SelectedSeller raises no change for them,
        /// so bindings to them refresh only through their own setters.
        /// </summary>
        public string SellerNickName
        {
            get
            {
                return _SelectedSeller.SellerNickName;
            }

            set
            {
                _SelectedSeller.SellerNickName = value;
                RaisePropertyChanged(() => SellerNickName);
            }
        }
        public string SellerName
        {
            get
            {
                return _SelectedSeller.SellerName;
            }

            set
            {
                _SelectedSeller.SellerName = value;
                RaisePropertyChanged(() => SellerName);
            }
        }
        public string SellerFamilyName
        {
            get
            {
                return _SelectedSeller.SellerFamilyName;
            }

            set
            {
                _SelectedSeller.SellerFamilyName = value;
                RaisePropertyChanged(() => SellerFamilyName);
            }
        }
        public string SellerPicture
        {
            get
            {
                return _SelectedSeller.Picture;
            }

            set
            {
                _SelectedSeller.Picture = value;
                RaisePropertyChanged(() => SellerPicture);
            }
        }
        /// <summary>
        /// Because Start is async void, it returns to its caller before ReloadDataAsync finishes,
        /// and the caller gets nothing to await.
        /// </summary>
        public override async void Start()
        {
            base.Start();
            await ReloadDataAsync();
        }

        /// <summary>
        /// Runs on a thread-pool task, so these property setters fire there. The order matters:
        /// both queries need SelectedSeller.SellerId, and the wraps are built from the
        /// ReportElementsList that was just assigned.
        /// </summary>
        protected override Task InitializeAsync()
        {
            return Task.Run(async () =>
            {
                SelectedSeller = StaticHelper.SelectedSeller;
                // ToList gives the view model a new list of the returned elements.
                ReportElementsList = (await _reportsDataService.GetAllReportElements(SelectedSeller.SellerId)).ToList();
                ReportElementsWrapList = ReportElementsList.Select(re => new ReportElementWrap(re, this)).ToList();
                CreditValue = (await _reportsDataService.GetCredit(SelectedSeller.SellerId)).ToString();
            });
        }
        /// <summary>
        /// Moves the first-section selection one step back. It returns false when the selection is
        /// already at 0, so callers skip the refresh and the animation. From index 2 the selection
        /// becomes 1 and the method returns true.
        /// </summary>
        internal bool FirstSectionUpBtnClick(Model.ReportElement reportElement)
        {
            if (reportElement.FirstSectionSelectedItemIndex == 0)
                return false;
            
            reportElement.FirstSectionSelectedItemIndex = Math.Max(reportElement.FirstSectionSelectedItemIndex - 1, 0);
            return true;
        }
        /// <summary>
        /// Returns false when the index already equals the last position of
        /// FirstSectionValueTitles, for example 2 with three titles. Otherwise it advances the
        /// index by one and returns true.
        /// </summary>
        internal bool FirstSectionDownBtnClick(Model.ReportElement reportElement)
        {
            if (reportElement.FirstSectionSelectedItemIndex == reportElement.FirstSectionValueTitles.Count - 1)
                return false;

            reportElement.FirstSectionSelectedItemIndex = Math.Min(reportElement.FirstSectionSelectedItemIndex + 1, reportElement.FirstSectionValueTitles.Count - 1);
            return true;
        }
        /// <summary>
        /// Follows the same rules as FirstSectionUpBtnClick, applied to the second section's index.
        /// </summary>
        internal bool SecondSectionUpBtnClick(Model.ReportElement reportElement)
        {
            if (reportElement.SecondSectionSelectedItemIndex == 0)
                return false;
            reportElement.SecondSectionSelectedItemIndex = Math.Max(reportElement.SecondSectionSelectedItemIndex - 1, 0);
            return true;
        }
        /// <summary>
        /// Follows the same rules as FirstSectionDownBtnClick, checked against
        /// SecondSectionValueTitles.
        /// </summary>
        internal bool SecondSectionDownBtnClick(Model.ReportElement reportElement)
        {
            if (reportElement.SecondSectionSelectedItemIndex == reportElement.SecondSectionValueTitles.Count - 1)
                return false;

            reportElement.SecondSectionSelectedItemIndex = Math.Min(reportElement.SecondSectionSelectedItemIndex + 1, reportElement.SecondSectionValueTitles.Count - 1);
            return true;
        }

    }
    /// <summary>
    /// Binds one ReportElement to the report list's commands. It keeps the parent view model so its
    /// commands can call the parent's stepping methods and set the parent's animation state.
    /// </summary>
    public class ReportElementWrap : MvvmCross.ViewModels.MvxNotifyPropertyChanged
    {
        private Model.ReportElement _ReportElement;
        private SellerAccountReportViewModel _parent;
        public ReportElementWrap(Model.ReportElement item,SellerAccountReportViewModel parent)
        {
            this._ReportElement = item;
            _parent = parent;
        }

        /// <summary>
        /// Each read builds a new command. On a successful step the command notifies Item so bound
        /// section values refresh, then sets the parent's AnimatingItemIndex, and only after that
        /// starts the slide animation with the parent as argument.
        /// </summary>
        public IMvxCommand FirstSectionUpClickedCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (_parent.FirstSectionUpBtnClick(_ReportElement)) {
                        RaisePropertyChanged(() => Item);
                        _parent.AnimatingItemIndex = _parent.ReportElementsList.IndexOf(this.Item);
                        _parent._animationHelper.startSlideUpAnimationForFirstSection(_parent);
                    }
                });
            }
        }
        /// <summary>
        /// Same flow as the first-section up command, but it steps down and starts the first
        /// section's slide-down animation.
        /// </summary>
        public IMvxCommand FirstSectionDownClickedCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (_parent.FirstSectionDownBtnClick(_ReportElement))
                    {
                        RaisePropertyChanged(() => Item);
                        _parent.AnimatingItemIndex = _parent.ReportElementsList.IndexOf(this.Item);
                        _parent._animationHelper.startSlideDownAnimationForFirstSection(_parent);
                    }
                });
            }
        }
        /// <summary>
        /// Same flow, applied to the second section's index and its slide-up animation.
        /// </summary>
        public IMvxCommand SecondSectionUpClickedCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (_parent.SecondSectionUpBtnClick(_ReportElement))
                    {
                        RaisePropertyChanged(() => Item);
                        _parent.AnimatingItemIndex = _parent.ReportElementsList.IndexOf(this.Item);
                        _parent._animationHelper.startSlideUpAnimationForSecondSection(_parent);
                    }
                });
            }
        }
        /// <summary>
        /// Same flow, applied to the second section's index and its slide-down animation.
        /// </summary>
        public IMvxCommand SecondSectionDownClickedCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (_parent.SecondSectionDownBtnClick(_ReportElement))
                    {
                        RaisePropertyChanged(() => Item);
                        _parent.AnimatingItemIndex = _parent.ReportElementsList.IndexOf(this.Item);
                        _parent._animationHelper.startSlideDownAnimationForSecondtSection(_parent);
                    }
                });
            }
        }
        /// <summary>
        /// Read-only, because the wrapped element is fixed at construction.
        /// </summary>
        public Model.ReportElement Item
        {
            get{return _ReportElement;}
        }
    }
}
