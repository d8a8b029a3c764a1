/*
 * Settings source held in memory: one currency, selected by list position, and an about text built
 * from a fixed message plus the version reported by the injected IAppVersion.
 */
using System.Collections.Generic;
using calrirel.Core.Contracts.Helper;
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Model;

namespace calrirel.Core.Repositories
{
    public class SettingsRepository : ISettingsRepository
    {
        /// <summary>
        /// Created once per process with a new random CurrencyId, so that id differs between runs.
        /// </summary>
        static readonly List<Currency> AllAvailableCurrencies = new List<Currency> {
            new Currency{ CurrencyId=System.Guid.NewGuid(), CurrencyName="تومان", CurrencySymbol="تومان" }
        };
        private IAppVersion _appVersion;
        public SettingsRepository(IAppVersion appVersion)
        {
            _appVersion = appVersion;
        }
        public List<Currency> GetAvailableCurrencies()
        {
            return AllAvailableCurrencies;
        }

        public Currency GetCurrencyById(int currencyId)
        {
            // Indexes by list position, not by CurrencyId; 0 is the only valid argument, and any
            // other throws ArgumentOutOfRangeException.
            return AllAvailableCurrencies[currencyId];
        }

        public string GetAboutContent()
        {
            // Fixed message, a blank line from two CRLF pairs, then a version line.
            return "به نسخه بتا اپلیکیشن دستیار خرید خوش آمدید. این نسخه، هنوز نسخه نهایی نرم افزار نیست. لطفا نظرات خور را برای تکمیل نرم افزار و رفع باگ ها ارسال نمایید." +
                "\r\n\r\n" + $"نسخه برنامه: {_appVersion.GetVersion()}";
        }
    }
}
