using System;
using System.Linq;

namespace calrirel.Core.Extensions
{
    public static class Ext
    {
        /// <summary>
        /// True when val equals any of values. Example: InvoiceState.New.IsIn(InvoiceState.New,
        /// InvoiceState.Received) is true.
        /// </summary>
        public static bool IsIn<T>(this T val, params T[] values) where T : struct
        {
            return values.Contains(val);
        }
    }
}
