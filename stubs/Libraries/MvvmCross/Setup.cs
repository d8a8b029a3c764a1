// Stand-in for MvvmCross's setup: starts the IoC container with the framework's own services
// (navigation, messenger), creates and initializes the app, then lets the platform register its
// services.
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace MvvmCross.Core
{
    public abstract class MvxSetup
    {
        public MvxApplication App { get; private set; }

        protected abstract MvxApplication CreateApp();

        protected virtual void InitializeFirstChance()
        {
        }

        protected virtual void InitializeLastChance()
        {
        }

        public virtual void Initialize()
        {
            Mvx.Reset();
            Mvx.LazyConstructAndRegisterSingleton<IMvxNavigationService, MvxNavigationService>();
            Mvx.LazyConstructAndRegisterSingleton<IMvxMessenger, MvxMessengerHub>();
            InitializeFirstChance();
            App = CreateApp();
            App.Initialize();
            InitializeLastChance();
        }
    }
}
