/*
 * Declares synchronous access to the available currencies, a currency by its integer id, and the
 * about-page text.
 */
using calrirel.Core.Model;
using System.Collections.Generic;

namespace calrirel.Core.Contracts.Repository
{
    public interface ISettingsRepository
    {
        List<Currency> GetAvailableCurrencies();
        Currency GetCurrencyById(int currencyId);
        string GetAboutContent();
    }
}
