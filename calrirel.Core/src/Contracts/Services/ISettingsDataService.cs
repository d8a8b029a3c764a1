/*
 * Lists currencies, gets and sets the active currency, and returns the about text, all
 * synchronously.
 */
using calrirel.Core.Model;
using System.Collections.Generic;

namespace calrirel.Core.Contracts.Services
{
    public interface ISettingsDataService
    {
        List<Currency> GetCurrencies();
        Currency GetActiveCurrency();
        void SetActiveCurrency(Currency currency);
        string GetAboutContent();
    }
}
