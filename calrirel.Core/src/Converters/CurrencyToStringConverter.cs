/*
 * Binding converter that turns a price into display text. It appends the active currency symbol to
 * positive amounts and uses fixed texts for the other cases.
 */
using calrirel.Core.Contracts.Services;
using MvvmCross;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace calrirel.Core.Converters
{
    public class CurrencyToStringConverter : MvxValueConverter<double, string>
    {
        protected override string Convert(double value, Type targetType, object parameter, CultureInfo culture)
        {
           var settingsDataService= Mvx.Resolve<ISettingsDataService>();
            if (value > 0)
            {
                return value + " " + settingsDataService.GetActiveCurrency().CurrencySymbol;
            }
            else if (value == 0)
            {
                // Only an exact zero gets this text. Negative values and NaN fail both
                // comparisons, so they fall to the last branch.
                return "رایگان";
            }
            else
                return "نامشخص";
        }
    }
}
