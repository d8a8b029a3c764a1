/*
 * Invoice lifecycle states with explicit values 0 to 10. The two closed states follow implicitly
 * as 11 and 12, and converters look up text by these numbers.
 */
namespace calrirel.Core.Model
{
    public enum InvoiceState
    {
        Creating = 0,
        New = 1,
        AcceptedBySeller=2,
        EditedBySeller=3,
        RejectedBySeller=4,
        ExpiredBySeller=5,
        AcceptedByBuyer=6,
        EditedByBuyer=7,
        RejectedByBuyer=8,
        ExpiredByBuyer=9,
        Received=10,
        RejectedBySellerAndClosed,
        ExpiredBySellerAndClosed
    }
}
