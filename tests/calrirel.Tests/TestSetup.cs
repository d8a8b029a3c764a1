/*
 * Boots the core App through MvxSetup for tests that need view models without a device screen.
 * Start resets the shared StaticHelper state and then initializes a new setup. Its
 * InitializeLastChance registers a dialog service that records message texts, plus interface
 * proxies that answer every call with a default value. WaitUntil polls a condition for tests that
 * wait on background work.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using calrirel.Core;
using calrirel.Core.Contracts.Helper;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Model;
using calrirel.Core.Model.App;
using calrirel.Core.ViewModel;
using MvvmCross;
using MvvmCross.Core;
using MvvmCross.Plugin.Location;
using MvvmCross.Plugin.WebBrowser;
using MvvmCross.ViewModels;

namespace calrirel.Tests
{
    /// <summary>
    /// Core's App started as the platform would, with recording or inert platform services.
    /// </summary>
    public class TestSetup : MvxSetup
    {
        /// <summary>
        /// Assigned on each Start; null before the first one.
        /// </summary>
        public static RecordingDialogService Dialogs { get; private set; }

        public static void Start()
        {
            // Resets first, so the App starts with an empty selection and every refresh flag on.
            ResetSession();
            new TestSetup().Initialize();
        }

        public static void ResetSession()
        {
            StaticHelper.ClearSelectedInvoice();
            StaticHelper.SelectedBuyer = new Buyer();
            StaticHelper.SelectedSeller = new Seller();
            StaticHelper.SearchParameters = new SearchParameters() { InvoiceStates = new List<InvoiceState>() };
            StaticHelper.NeedGetInvoicesUpdateFromServer = true;
            StaticHelper.NeedGetReportsUpdateFromServer = true;
            StaticHelper.NotificationCount_NeedUpdate = true;
            StaticHelper.ShowWaitingDialog = false;
        }

        public static void WaitUntil(Func<bool> condition, int milliseconds = 5000)
        {
            // The condition is checked before the deadline, so a true condition returns at once.
            // Otherwise it polls every 10 ms and throws TimeoutException after the given time, 5 s
            // by default.
            var end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException();
                System.Threading.Thread.Sleep(10);
            }
        }

        protected override MvxApplication CreateApp() => new App();

        protected override void InitializeLastChance()
        {
            // Dialogs is assigned here and registered as the IDialogService singleton, so tests
            // can read what was shown.
            Mvx.RegisterSingleton<IDialogService>(Dialogs = new RecordingDialogService());
            Mvx.RegisterSingleton(Inert<IAppVersion>());
            Mvx.RegisterSingleton(Inert<IStorageHelper>());
            Mvx.RegisterSingleton(Inert<IPersianHelper>());
            Mvx.RegisterSingleton(Inert<ILocationHelper>());
            Mvx.RegisterSingleton(Inert<IAnimationHelper>());
            Mvx.RegisterSingleton(Inert<IMvxLocationWatcher>());
            Mvx.RegisterSingleton(Inert<IMvxWebBrowserTask>());
        }

        /// <summary>
        /// DispatchProxy needs T to be an interface, and each call on the proxy goes to
        /// InertProxy.Invoke.
        /// </summary>
        private static T Inert<T>() where T : class => DispatchProxy.Create<T, InertProxy>();

        public class InertProxy : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                // A string gives empty text and a Task gives a finished task. Other value types
                // give their default, such as 0 or false. Void, Task<T> and other reference types
                // give null.
                var type = targetMethod.ReturnType;
                if (type == typeof(string)) return "";
                if (type == typeof(Task)) return Task.CompletedTask;
                return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }
    }

    public class RecordingDialogService : IDialogService
    {
        public List<string> Messages { get; } = new List<string>();

        public Task ShowAlertAsync(string message, string title, string buttonText) => Record(message);
        public Task ShowDisappearingMessageAsync(string message, string title, int time) => Record(message);
        public Task ShowYesNoMessageAsync<T>(string message, string title, string yesButtonText, string noButtonText, T viewModel, bool IsCancelable = true, string yesFunctionName = null, string noFunctionName = null) => Record(message);
        /// <summary>
        /// Yes/no prompts are only recorded and neither answer is invoked. The remove prompt
        /// records its position as "remove N".
        /// </summary>
        public void ShowYesNoMessageForRemoveProductFromInvoiceAsync(SelectProductViewModel searchProductViewModel, int position) => Record("remove " + position);
        public void ShowYesNoMessageForRejectInvoiceAsync(AdvanceChatViewModel viewModel) => Record("reject");
        /// <summary>
        /// Waiting dialogs show nothing and are not recorded.
        /// </summary>
        public void ShowWaitingDialog() { }
        public void HideWaitingDialog() { }
        public void AskForInternet() => Record("internet");
        public void AskToTurnOnLocation(string title, string message, string buttonRight, string buttonLeft) => Record(message);

        private Task Record(string message)
        {
            // Locked in case prompts come from more than one thread; every call completes at once.
            lock (Messages) Messages.Add(message);
            return Task.CompletedTask;
        }
    }
}
