/*
 * Forwards seller queries to the seller repository, including all sellers, one seller by id, and
 * the sellers in the area of a buyer's arrival location.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Model;

namespace calrirel.Core.Services.Data
{
    public class SellerDataService : ISellerDataService
    {
        private readonly ISellerRepository _SellerRepository;

        public SellerDataService(ISellerRepository SellerRepository)
        {
            _SellerRepository = SellerRepository;
        }

        /// <summary>
        /// Declared virtual, so a subclass can replace where the seller list comes from.
        /// </summary>
        public virtual async Task<List<Seller>> GetAllSellers()
        {
            return await _SellerRepository.GetAllSellers();
        }

        public async Task<Seller> GetSellerById(Guid SellerId)
        {
            return await _SellerRepository.GetSellerById(SellerId);
        }

        public async Task<List<Seller>> GetSellersInArea(Location buyerArrivalLocation)
        {
            return await _SellerRepository.GetSellersInArea(buyerArrivalLocation);

        }
    }
}
