/*
 * Registers the core's services with the MvvmCross container. MvvmCross calls Initialize when the
 * core app is set up, and each line maps an interface to the class the container builds for it.
 * View models and services that take these interfaces in their constructors then receive those
 * classes.
 */
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Repositories;
using calrirel.Core.Services.Data;
using calrirel.Core.Services.General;
using MvvmCross;
using MvvmCross.ViewModels;

namespace calrirel.Core
{
    /// <summary>
    /// The core's start: the repositories, the data services and the connection check, each one
    /// instance made when first asked for.
    /// </summary>
    public class App : MvxApplication
    {
        /// <summary>
        /// Only the core's own services are registered here; the Android Setup adds the platform's
        /// services in its own step.
        /// </summary>
        public override void Initialize()
        {
            // Construction is lazy, so a class and its own constructor dependencies are resolved
            // when it is first asked for, not here; these lines therefore need not be ordered by
            // what depends on what.
            Mvx.LazyConstructAndRegisterSingleton<IAppRepository, AppRepository>();
            Mvx.LazyConstructAndRegisterSingleton<IBuyerRepository, BuyerRepository>();
            Mvx.LazyConstructAndRegisterSingleton<IContactUsRepository, ContactUsRepository>();
            Mvx.LazyConstructAndRegisterSingleton<IInvoiceRepository, InvoiceRepository>();
            Mvx.LazyConstructAndRegisterSingleton<IProductRepository, ProductRepository>();
            Mvx.LazyConstructAndRegisterSingleton<IReportsRepository, ReportsRepository>();
            Mvx.LazyConstructAndRegisterSingleton<ISellerRepository, SellerRepository>();
            Mvx.LazyConstructAndRegisterSingleton<ISettingsRepository, SettingsRepository>();

            Mvx.LazyConstructAndRegisterSingleton<IAppDataService, AppDataService>();
            Mvx.LazyConstructAndRegisterSingleton<IBuyerDataService, BuyerDataService>();
            Mvx.LazyConstructAndRegisterSingleton<IContactUsDataService, ContactUsDataService>();
            Mvx.LazyConstructAndRegisterSingleton<IInvoiceDataService, InvoiceDataService>();
            Mvx.LazyConstructAndRegisterSingleton<IProductDataService, ProductDataService>();
            Mvx.LazyConstructAndRegisterSingleton<IReportsDataService, ReportsDataService>();
            Mvx.LazyConstructAndRegisterSingleton<ISellerDataService, SellerDataService>();
            Mvx.LazyConstructAndRegisterSingleton<ISettingsDataService, SettingsDataService>();

            // Like the rest, it is one shared instance, so any state it keeps is seen by every
            // caller.
            Mvx.LazyConstructAndRegisterSingleton<IConnectionService, ConnectionService>();
        }
    }
}
