/*
 * Formats a date as abbreviated month, two-digit day and four-digit year. It uses the thread's
 * current culture rather than the culture argument.
 */
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace calrirel.Core.Converters
{
    public class DateTimeToDayConverter : MvxValueConverter<DateTime, string>
    {
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToString("MMM dd, yyyy");
        }
    }
}
