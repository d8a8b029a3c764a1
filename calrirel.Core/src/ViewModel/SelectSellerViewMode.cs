/*
 * The two states of seller selection: picking the buyer location or picking a seller.
 */
namespace calrirel.Core.ViewModel
{
    public enum SelectSellerViewMode
    {
        SelectingBuyerLocation,
        SelectingSeller,
    }
}
