/*
 * Menu choices with explicit numeric values, so the values stay fixed regardless of declaration
 * order. AdvanceChat is 2 even though it is listed last.
 */
namespace calrirel.Core.Utility
{
    public enum MenuOption
    {
        NewInvoce=10,
        Orders=20,
        OrdersThoseNeedAction=210,
        OrdersThoseReviewing=220,
        OrdersThoseDone=230,
        OrdersThoseAccepted=240,
        SearchOrders=250,
        Settings=30,
        About=40,
        SellerAcountReport=50,
        AdvanceChat=2,
    }
} 
