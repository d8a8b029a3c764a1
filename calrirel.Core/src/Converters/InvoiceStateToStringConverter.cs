/*
 * Maps an invoice state to display text by indexing StaticHelper.InvoiceStateStrings with the
 * state's numeric value. The table therefore needs an entry at every value, for example index 12
 * for ExpiredBySellerAndClosed.
 */
using calrirel.Core.Model;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace calrirel.Core.Converters
{
    public class InvoiceStateToStringConverter : MvxValueConverter<InvoiceState, string>
    {
        protected override string Convert(InvoiceState value, Type targetType, object parameter, CultureInfo culture)
        {
            return StaticHelper.InvoiceStateStrings[(int)value];
        }
    }
}
