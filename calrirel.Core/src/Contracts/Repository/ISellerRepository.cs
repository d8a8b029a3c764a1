/*
 * Declares async seller queries: all sellers, one seller by id, and the sellers in the area of a
 * buyer arrival location.
 */
using calrirel.Core.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace calrirel.Core.Contracts.Repository
{
    public interface ISellerRepository
    {
        Task<List<Seller>> GetAllSellers();
        Task<Seller> GetSellerById(Guid SellerId);
        Task<List<Seller>> GetSellersInArea(Location buyerArrivalLocation);
    }
}
