/*
 * Forwards product searches and lookups to the product repository. The two name searches that do
 * not take a brand name also fill each product's Seller, using one seller lookup per product. The
 * other calls return the repository's products unchanged.
 */
using System;
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace calrirel.Core.Services.Data
{
    public class ProductDataService : IProductDataService
    {
        private readonly IProductRepository _ProductRepository;
        private readonly ISellerRepository _SellerRepository;

        public ProductDataService(IProductRepository ProductRepository, ISellerRepository SellerRepository)
        {
            _ProductRepository = ProductRepository;
            _SellerRepository = SellerRepository;
        }

        public async Task<IEnumerable<Product>> SearchProduct(string ProductName, Guid BrandId)
        {
            var Products = await _ProductRepository.SearchProduct(ProductName, BrandId);
            // The seller lookups run one after another, so ten products cost ten sequential seller
            // requests.
            foreach (var p in Products)
                p.Seller = await _SellerRepository.GetSellerById(p.SellerId);
            return Products;
        }

        public async Task<IEnumerable<Product>> SearchProduct(string ProductName)
        {
            var Products = await _ProductRepository.SearchProduct(ProductName);
            foreach (var p in Products)
                p.Seller = await _SellerRepository.GetSellerById(p.SellerId);
            return Products;
        }

        /// <summary>
        /// Products found by brand name come back without their Seller filled in.
        /// </summary>
        public async Task<IEnumerable<Product>> SearchProduct(string ProductName, string BrandName)
        {
            return await _ProductRepository.SearchProduct(ProductName, BrandName);
        }

        public async Task<Product> GetProductDetails(Guid ProductId)
        {
            return await _ProductRepository.GetProductDetails(ProductId);
        }

        public async Task<List<Product>> GetAllProducts()
        {
            return await _ProductRepository.GetAllProducts();
        }
    }
}
