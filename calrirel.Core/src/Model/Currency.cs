/*
 * Currency record whose ToString renders the name then the symbol in parentheses, e.g. name X and
 * symbol Y give "X (Y)".
 */
using System;

namespace calrirel.Core.Model
{
    public class Currency
    {
        public string CurrencyName { get; set; }
        public string CurrencySymbol { get; set; }
        public Guid CurrencyId { get; set; }
        public override string ToString()
        {
            return $"{CurrencyName} ({CurrencySymbol})";
        }
    }
}
