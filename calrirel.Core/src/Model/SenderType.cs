/*
 * Distinguishes a buyer sender from a seller sender. Buyer is the default.
 */
namespace calrirel.Core.Model
{
    public enum SenderType
    {
        Buyer,
        Seller,
    }
}
