/*
 * Declares conversion of a DateTime into Persian date text, either the date alone or the date with
 * its time.
 */
using System;

namespace calrirel.Core.Contracts.Helper
{
    public interface IPersianHelper
    {
        string DateToPersianDate(DateTime InputDate);
        string DateTimeToPersianDateTime(DateTime InputDateTime);
    }
}
