/*
 * Caches the whole product list from the API in a static field shared by all instances and answers
 * every lookup from memory. The constructor starts a background load. Each public method first
 * calls LoadDataIfNeededAsync, which polls Updating every 50 ms and loads again while the list is
 * empty, then filters with exact string equality.
 */
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace calrirel.Core.Repositories
{
    public class ProductRepository : BaseRepository,IProductRepository
    {
        string APIBaseuri = StaticHelper.ApiServerUri + "products/";

        public ProductRepository()
        {
            // Starts loading as soon as the object exists, so later calls usually find the list
            // already filled; a call arriving before the load has begun waits for it.
            Updating = true;
            Task.Run(() =>
            {
                LoadDataAsync(APIBaseuri).Wait();
            });
        }

        /// <summary>
        /// Static, so all instances wait on the same flag.
        /// </summary>
        public static Boolean Updating = false;

        private static List<Product> AllProducts = new List<Product>();


        private async Task LoadDataIfNeededAsync()
        {
            while (Updating)
            {
                await Task.Delay(50);
            }
            if (AllProducts == null || AllProducts.Count == 0)
            {
                await LoadDataAsync(APIBaseuri);
            }
        }

        private async Task LoadDataAsync(string uri)
        {
            Updating = true;
            // Replaces the whole list with the server's.
            AllProducts = await GetAsync<List<Product>>(uri);
            Updating = false;
        }

        public async Task<IEnumerable<Product>> SearchProduct(string ProductName, Guid BrandId)
        {
            await LoadDataIfNeededAsync();
            // BrandId is compared with the product's SellerId.
            return await Task.FromResult(AllProducts.Where(c => c.SellerId == BrandId && c.ProductName == ProductName));
        }

        public async Task<IEnumerable<Product>> SearchProduct(string ProductName)
        {
            await LoadDataIfNeededAsync();
            return await Task.FromResult(AllProducts.Where(c => c.ProductName == ProductName));
        }

        public async Task<Product> GetProductDetails(Guid ProductId)
        {
            await LoadDataIfNeededAsync();
            return await Task.FromResult(AllProducts.Where(j => j.ProductId == ProductId).FirstOrDefault());
        }

        public async Task<List<Product>> GetAllProducts()
        {
            await LoadDataIfNeededAsync();
            // Returns the live cached list, not a copy.
            return await Task.FromResult(AllProducts);
        }

        public async Task<IEnumerable<Product>> SearchProduct(string ProductName, string BrandName)
        {
            await LoadDataIfNeededAsync();
            // Brands match when they are equal or when both are null, empty or whitespace; for
            // example, brand "" matches a null BrandName.
            return await Task.FromResult(AllProducts.Where(p => (p.BrandName == BrandName || (string.IsNullOrWhiteSpace(p.BrandName) && String.IsNullOrWhiteSpace(BrandName))) && p.ProductName == ProductName));
        }
    }
}
