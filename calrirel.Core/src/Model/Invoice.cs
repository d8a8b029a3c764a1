/*
 * Data holder for one order between a seller and a buyer, carrying both ids and the nested seller
 * and buyer objects, the product lines, price, timing, delivery location and state. The nested
 * objects and the product list are created up front, so a new Invoice has none of them null.
 */
using System;
using System.Collections.Generic;

namespace calrirel.Core.Model
{
    public class Invoice : BaseModel
    {

        public Guid InvoiceId { get; set; }
        public Guid SellerId { get; set; }
        public Guid BuyerId { get; set; }
        public Seller Seller { get; set; } = new Seller();
        /// <summary>
        /// Both rating fields and TotalPrice start at -1 rather than 0 until a caller assigns them.
        /// </summary>
        public int SellerGivenPoints { get; set; } = -1;
        public Buyer Buyer { get; set; } = new Buyer();
        public int BuyerGivenPoints { get; set; } = -1;
        public List<Product> Products { get; set; } = new List<Product>();
        public double TotalPrice { get; set; } = -1;
        public DateTime InvoiceDateTime { get; set; }
        public DateTime? ArrivalTime { get; set; }
        public bool RequestGettingTotalPriceBeforeAcceptance { get; set; }
        public string Platform { get; set; }

        public Location BuyerArrivalLocation { get; set; } = new Location();
        public string BuyerArrivalAddress { get; set; }
        public string InvoiceDescription { get; set; }
        public InvoiceState InvoiceState { get; set; }
        /// <summary>
        /// Looks up StaticHelper.InvoiceStateStrings by the enum's numeric value, so that array
        /// needs one entry per InvoiceState value, in the same order.
        /// </summary>
        public String InvoiceStateString { get => StaticHelper.InvoiceStateStrings[(int)InvoiceState]; }
        public string ServerHash { get; set; }
        public string InvoiceReferenceId { get; set; }
        public DateTime InvoiceLastUpdateDateTime { get; set; }
    }
}
