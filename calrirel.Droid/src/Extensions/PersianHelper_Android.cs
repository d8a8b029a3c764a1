/*
 * Formats dates for display in the Persian calendar using .NET's PersianCalendar.
 */
using System;
using System.Globalization;
using calrirel.Core.Contracts.Helper;

namespace calrirel.Droid.Extensions
{
    /// <summary>
    /// Persian-calendar dates as year/month/day, e.g. 1405/9/22, with the time as hour:minute.
    /// </summary>
    public class PersianHelper_Android : IPersianHelper
    {
        private static readonly PersianCalendar _calendar = new PersianCalendar();

        public string DateToPersianDate(DateTime InputDate)
        {
            // The parts are not zero-padded, so month 9 is written "9", not "09".
            return $"{_calendar.GetYear(InputDate)}/{_calendar.GetMonth(InputDate)}/{_calendar.GetDayOfMonth(InputDate)}";
        }

        public string DateTimeToPersianDateTime(DateTime InputDateTime)
        {
            // HH gives 24-hour time, and the invariant culture keeps its digits ASCII; 2:05 pm
            // becomes "14:05".
            return DateToPersianDate(InputDateTime) + " " + InputDateTime.ToString("HH:mm", CultureInfo.InvariantCulture);
        }
    }
}
