/*
 * Mirrors IProductRepository member for member: product search by name with an optional brand id
 * or brand name, details by id, and the full list.
 */
using calrirel.Core.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace calrirel.Core.Contracts.Services
{
    public interface IProductDataService
    {
        Task<IEnumerable<Product>> SearchProduct(string ProductName, Guid BrandId);
        Task<IEnumerable<Product>> SearchProduct(string ProductName, string BrandName);
        Task<IEnumerable<Product>> SearchProduct(string ProductName);
        Task<Product> GetProductDetails(Guid ProductId);
        Task<List<Product>> GetAllProducts();
    }
}
