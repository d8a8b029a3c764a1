/*
 * Serves currency settings and the about text from the settings repository. The active currency is
 * kept in a field. The first read loads currency id 0, and SetActiveCurrency replaces it.
 */
using System.Collections.Generic;
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Model;

namespace calrirel.Core.Services.Data
{
    public class SettingsDataService : ISettingsDataService
    {
        private readonly ISettingsRepository _settingsRepository;
        private Currency _activeCurrency;

        public SettingsDataService(ISettingsRepository settingsRepository)
        {
            _settingsRepository = settingsRepository;
        }

        public List<Currency> GetCurrencies()
        {
            return _settingsRepository.GetAvailableCurrencies();
        }

        public Currency GetActiveCurrency()
        {
            // Loads the first currency on first call and caches it. While that lookup returns null
            // it is repeated on every call.
            return _activeCurrency ?? (_activeCurrency = _settingsRepository.GetCurrencyById(0));
        }

        /// <summary>
        /// Setting null clears the cache, so the next GetActiveCurrency loads currency id 0 again.
        /// </summary>
        public void SetActiveCurrency(Currency currency)
        {
            _activeCurrency = currency;
        }

        public string GetAboutContent()
        {
            return _settingsRepository.GetAboutContent();
        }
    }
}
