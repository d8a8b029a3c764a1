/*
 * Mirrors ISellerRepository: all sellers, a seller by id, and the sellers in the area of a buyer
 * arrival location.
 */
using calrirel.Core.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace calrirel.Core.Contracts.Services
{
    public interface ISellerDataService
    {
        Task<List<Seller>> GetAllSellers();
        Task<Seller> GetSellerById(Guid SellerId);
        Task<List<Seller>> GetSellersInArea(Location buyerArrivalLocation);
    }
}
