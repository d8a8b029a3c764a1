/*
 * Plain data holder for a buyer account: identity, names, login fields, contact details, a map
 * Location alongside a free-text address, a birth date and an account status, all freely settable
 * with no validation and no defaults beyond the type defaults.
 */
using System;

namespace calrirel.Core.Model
{
    public class Buyer : BaseModel
    {
        public Guid BuyerId { get; set; }
        public string UserName { get; set; }
        public string BuyerName { get; set; }
        public string BuyerFamilyName { get; set; }
        public string BuyerNickName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public Location BuyerLocation { get; set; }
        public string BuyerAddress { get; set; }
        public string Picture { get; set; }
        public string PhoneNumber { get; set; }
        public string Gender { get; set; }
        public DateTime BirthDate { get; set; }
        public BuyerAccountStatus BuyerAccountStatus { get; set; }
    }
}
