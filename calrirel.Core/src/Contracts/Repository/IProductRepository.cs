/*
 * Declares async product lookup: search by name alone or with a brand, product details by id, and
 * the full product list.
 */
using calrirel.Core.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace calrirel.Core.Contracts.Repository
{
    public interface IProductRepository
    {
        /// <summary>
        /// The three SearchProduct overloads differ only in the brand argument, given as a Guid, as
        /// a name, or left out.
        /// </summary>
        Task<IEnumerable<Product>> SearchProduct(string ProductName, Guid BrandId);
        Task<IEnumerable<Product>> SearchProduct(string ProductName, string BrandName);
        Task<IEnumerable<Product>> SearchProduct(string ProductName);
        Task<Product> GetProductDetails(Guid ProductId);
        Task<List<Product>> GetAllProducts();
    }
}
