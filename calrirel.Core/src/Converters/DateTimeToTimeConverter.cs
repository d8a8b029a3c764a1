/*
 * Turns a DateTime into hour-and-minute text for MvvmCross bindings, dropping date and seconds.
 */
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace calrirel.Core.Converters
{
    public class DateTimeToTimeConverter : MvxValueConverter<DateTime, string>
    {
        /// <summary>
        /// The parameter and culture arguments are ignored, so the ':' separator comes from the
        /// current thread culture.
        /// </summary>
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            // HH is a 24-hour clock, so 14:30 prints as "14:30".
            return value.ToString("HH:mm");
        }
    }
}
