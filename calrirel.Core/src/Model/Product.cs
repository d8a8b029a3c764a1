/*
 * Product line tied to a seller, with count, unit, brand and price. The three text properties trim
 * their input on assignment, and equality compares the descriptive fields rather than ids, so two
 * instances with different ProductId values can still be equal.
 */
using System;

namespace calrirel.Core.Model
{
    public class Product : BaseModel, IEquatable<Product>
    {
        public Guid ProductId { get; set; }
        public Guid SellerId { get; set; }
        public Seller Seller { get; set; }
        
        public string Image { get; set; }
        public double Count { get; set; }
        /// <summary>
        /// Recomputed on each read by passing Count.ToString(), which follows the current culture,
        /// to StaticHelper.GetPersianNumber.
        /// </summary>
        public string PersianCount { get => StaticHelper.GetPersianNumber(Count.ToString()); }
        public Guid BrandId { get; set; }
        /// <summary>
        /// Starts at -1 until a price is assigned.
        /// </summary>
        public double Price { get; set; } = -1;
        private string _ProductName;
        public string ProductName
        {
            get
            {
                return _ProductName;
            }
            set
            {
                // Non-blank input is trimmed, e.g. "  Milk " becomes "Milk"; null, empty or
                // whitespace-only input is stored exactly as given. Unit and BrandName follow the
                // same rule.
                _ProductName = string.IsNullOrWhiteSpace(value) ? value : value.Trim();
            }
        }
        private string _Unit;
        public string Unit
        {
            get
            {
                return _Unit;
            }
            set
            {
                _Unit = string.IsNullOrWhiteSpace(value) ? value : value.Trim();
            }
        }
        private string _BrandName;
        public string BrandName
        {
            get
            {
                return _BrandName;
            }
            set
            {
                _BrandName = string.IsNullOrWhiteSpace(value) ? value : value.Trim();
            }
        }
        public override string ToString()
        {
            return this.ProductName + " " + this.BrandName;
        }

        /// <summary>
        /// Compares name, brand, count and unit with ordinal string equality; ProductId, SellerId,
        /// BrandId, Price and Image are ignored, so the same item listed at a different price still
        /// counts as equal.
        /// </summary>
        public bool Equals(Product other)
        {
            return this.ProductName == other.ProductName &&
                this.BrandName == other.BrandName &&
                this.Count == other.Count &&
                this.Unit == other.Unit;
        }
    }
}
