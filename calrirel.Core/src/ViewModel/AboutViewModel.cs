using calrirel.Core.Contracts.Services;
using MvvmCross.Plugin.Messenger;

namespace calrirel.Core.ViewModel
{
    /// <summary>
    /// The about screen: the app's about text, which ends with its version.
    /// </summary>
    public class AboutViewModel : BaseViewModel
    {
        private readonly ISettingsDataService _settingsDataService;

        public AboutViewModel(IMvxMessenger messenger, ISettingsDataService settingsDataService) : base(messenger)
        {
            _settingsDataService = settingsDataService;
        }

        public string AboutContent => _settingsDataService.GetAboutContent();
    }
}
