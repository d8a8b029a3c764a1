using MvvmCross.Converters;
using System;
using System.Globalization;

namespace calrirel.Core.Converters
{
    public class DateTimeToTimeConverter : MvxValueConverter<DateTime, string>
    {
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            // hh is a 12-hour clock with no AM/PM marker, so 14:30 prints as "02:30".
            return value.ToString("hh:mm");
        }
    }
}
