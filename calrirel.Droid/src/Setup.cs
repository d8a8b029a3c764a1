/*
 * Sets up the Android side of MvvmCross on top of the core App. It registers the platform services
 * that core code asks for by interface, and it names four value converters for use in layout
 * bindings.
 */
using calrirel.Core;
using calrirel.Core.Contracts.Helper;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Converters;
using calrirel.Droid.Extensions;
using calrirel.Droid.Services;
using calrirel.Droid.Views;
using MvvmCross;
using MvvmCross.Converters;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Plugin.Location;
using MvvmCross.Plugin.WebBrowser;

namespace calrirel.Droid
{
    /// <summary>
    /// The Android start of the app: Core's App, then the platform's services. The location and
    /// animation helpers are their fragments; the state those calls use is static.
    /// </summary>
    public class Setup : MvxAppCompatSetup<App>
    {
        protected override void InitializeLastChance()
        {
            // The base call runs first, so the framework's own setup is complete before these
            // registrations are added.
            base.InitializeLastChance();
            Mvx.LazyConstructAndRegisterSingleton<IDialogService, DialogService>();
            Mvx.LazyConstructAndRegisterSingleton<IAppVersion, Version_Android>();
            Mvx.LazyConstructAndRegisterSingleton<IPersianHelper, PersianHelper_Android>();
            Mvx.LazyConstructAndRegisterSingleton<IStorageHelper, StorageHelper_Android>();
            Mvx.LazyConstructAndRegisterSingleton<IMvxLocationWatcher, MvxAndroidLocationWatcher>();
            Mvx.LazyConstructAndRegisterSingleton<IMvxWebBrowserTask, MvxWebBrowserTask>();
            // Unlike the lazy singletons above, RegisterType builds a new instance on every
            // resolve, so each caller gets its own fragment object.
            Mvx.RegisterType<ILocationHelper, SelectLocationAndSellerFragment>();
            Mvx.RegisterType<IAnimationHelper, SellerAccountReportFragment>();
        }

        protected override void FillValueConverters(IMvxValueConverterRegistry registry)
        {
            base.FillValueConverters(registry);
            // These names are how layouts refer to the converters in bindings. AddOrOverwrite
            // replaces any converter already registered under the same name.
            registry.AddOrOverwrite("CurrencyToString", new CurrencyToStringConverter());
            registry.AddOrOverwrite("DateTimeToDay", new DateTimeToDayConverter());
            registry.AddOrOverwrite("DateTimeToTime", new DateTimeToTimeConverter());
            registry.AddOrOverwrite("InvoiceStateToString", new InvoiceStateToStringConverter());
        }
    }
}
