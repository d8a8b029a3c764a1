/*
 * Buyer account states. Created is 0 and is therefore the default value.
 */
namespace calrirel.Core.Model
{
    public enum BuyerAccountStatus
    {
        Created,
        Active,
        Suspend
    }
}
