/*
 * Seller account model with identity, contact details, location, rating, balance and opening
 * hours, plus its status and type enums. ToString shows the seller's name.
 */
using System;

namespace calrirel.Core.Model
{
    public class Seller : BaseModel
    {
        public Guid SellerId { get; set; }

        public string UserName {get;set;}

        public string Email { get; set; }

        public string Password { get; set; }

        public string SellerName { get; set; }

        public string SellerFamilyName { get; set; }

        public string SellerNickName { get; set; }

        /// <summary>
        /// Starts non-null, unlike the other string properties, which default to null.
        /// </summary>
        public string SellerDescription { get; set; } = "";

        public string SellerAddress { get; set; }

        public Location SellerLocation { get; set; } = new Location();

        public string Picture { get; set; }

        public string PhoneNumber { get; set; }

        /// <summary>
        /// Defaults to -1, not 0, for a new Seller.
        /// </summary>
        public int SellerRating { get; set; } = -1;

        public SellerAccountStatus SellerAccountStatus { get; set; }

        /// <summary>
        /// Returns SellerName, so it returns null when no name is set.
        /// </summary>
        public override string ToString()
        {
            return SellerName;
        }

        public double Balance { get; set; }

        public DateTimeOffset OpenTime { get; set; }

        public DateTimeOffset CloseTime { get; set; }

        public SellerAccountType SellerAccountType { get; set; }



    }
    public enum SellerAccountStatus
    {
        Created,
        Active,
        Suspend
    }
    /// <summary>
    /// SupportPerson has a negative value, and an unset SellerAccountType is 0, which is Seller.
    /// </summary>
    public enum SellerAccountType
    {
        SupportPerson=-3,
        Seller=0,
        Delivery=1
    }
}
