/*
 * Keeps one cache of the selected buyer's invoices in static fields shared by every instance,
 * filled from local storage and the invoice API, and sends invoice reads and writes to that API.
 * Reads first go through LoadDataIfNeededAsync, which waits on the static Updating flag while a
 * load runs and loads again if the cache is still empty. Both loaders clear
 * StaticHelper.NeedGetInvoicesUpdateFromServer and hold Updating until they finish. The lighter
 * loader keeps a stored invoice when its hash matches the server's, then saves the merged list.
 * GetInvoiceDetails fills one invoice with products, buyer and seller and puts it back in the
 * cache.
 */
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Model;
using calrirel.Core.Contracts.Helper;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace calrirel.Core.Repositories
{
    public class InvoiceRepository : BaseRepository, IInvoiceRepository
    {
        readonly ISellerDataService _sellerDataService;
        readonly IBuyerDataService _buyerDataService;

        /// <summary>
        /// Every request appends a path to this prefix, and most also append DateTime.UtcNow.Ticks,
        /// so each request URL is distinct.
        /// </summary>
        string APIBaseuri = StaticHelper.ApiServerUri + "invoices/";
        private readonly IStorageHelper _storageHelper;

        public InvoiceRepository(ISellerDataService sellerDataService, IBuyerDataService buyerDataService, IStorageHelper storageHelper)
        {
            _sellerDataService = sellerDataService;
            _buyerDataService = buyerDataService;
            _storageHelper = storageHelper;
            // The background load runs only when the flag is set; LoadDataAsyncWithOutProducts
            // clears that flag again before any request goes out. Updating is raised before the
            // load is started, so a caller arriving first waits for it instead of loading too.
            if (StaticHelper.NeedGetInvoicesUpdateFromServer)
            {
                Updating = true;
                Task.Run(() =>
                {
                    LoadDataAsyncWithOutProducts(APIBaseuri).Wait();
                });
            }
        }

        /// <summary>
        /// Static, so all instances share it; it holds only invoices whose BuyerId matched the
        /// buyer selected when it was loaded.
        /// </summary>
        static List<Invoice> AllInvoices { get; set; } = new List<Invoice>();
        public static Boolean Updating = false;
        /// <summary>
        /// Invoice id to server hash, filled only by GetInvoiceDetails; the loaders use their own
        /// fetched copy instead.
        /// </summary>
        public static Dictionary<Guid, string> AllInvoicesHash { get; set; } = new Dictionary<Guid, string>();
        /// <summary>
        /// Raised around the hash refresh in GetInvoiceDetails so that concurrent calls wait
        /// instead of fetching the hashes too.
        /// </summary>
        public static bool HashUpdatingFlag = false;

        private async Task LoadDataIfNeededAsync()
        {
            // Polls every 50 ms until the running load clears the flag in its finally block.
            while (Updating) { 
                await Task.Delay(50);
            }
            // If the server returned no invoices for the buyer, the list stays empty and every
            // later call loads again.
            if (AllInvoices == null || AllInvoices.Count == 0)
            {
                await LoadDataAsyncWithOutProducts(APIBaseuri);
            }
        }

        private async Task LoadDataAsync(string uri)
        {
            StaticHelper.NeedGetInvoicesUpdateFromServer = false;
            Updating = true;
            try
            {
                // When storage holds a list, it is used as it is and the server is not asked at
                // all.
                if (_storageHelper.GetObjectFromStorage<List<Invoice>>("AllInvoices") != null)
                {
                    AllInvoices = _storageHelper.GetObjectFromStorage<List<Invoice>>("AllInvoices");
                }
                else
                {
                    AllInvoices = (await GetAsync<List<Invoice>>(uri + "allinvoices/" + DateTime.UtcNow.Ticks)).Where(tai => tai.BuyerId == StaticHelper.SelectedBuyer.BuyerId).ToList();
                    var invoiceProductsTasks = new List<Task<List<Product>>>();
                    foreach (var invoice in AllInvoices)
                    {
                        invoice.Buyer = await _buyerDataService.GetBuyerByIdAsync(invoice.BuyerId);
                        invoice.Seller = await _sellerDataService.GetSellerById(invoice.SellerId);
                        // Products are requested in parallel, while buyer and seller are awaited
                        // one invoice at a time.
                        invoiceProductsTasks.Add(GetAsync<List<Product>>(uri + invoice.InvoiceId + "/products"));
                    }
                    await Task.WhenAll(invoiceProductsTasks);
                    // Task i was added for invoice i, so the results pair with the invoices by
                    // position.
                    for (int i = 0; i < invoiceProductsTasks.Count; i++)
                    {
                        AllInvoices[i].Products = invoiceProductsTasks[i].Result;
                    }
                }
            }
            finally
            {
                // Cleared even when a request throws, so callers polling Updating stop waiting.
                Updating = false;
            }
        }

        private async Task LoadDataAsyncWithOutProducts(string uri)
        {
            StaticHelper.NeedGetInvoicesUpdateFromServer = false;
            Updating = true;
            try
            {
                // Starts empty so that, with nothing stored, every server invoice is taken as new.
                List<Invoice> StoredInvoices = new List<Invoice>();
                if (_storageHelper.GetObjectFromStorage<List<Invoice>>("AllInvoices") != null)
                {
                    StoredInvoices = _storageHelper.GetObjectFromStorage<List<Invoice>>("AllInvoices");
                }

                var AllHashes = await GetAllInvoicesHash();

                AllInvoices = (await GetAsync<List<Invoice>>(uri + "allinvoices/" + DateTime.UtcNow.Ticks)).Where(tai => tai.BuyerId == StaticHelper.SelectedBuyer.BuyerId).ToList();

                List<Invoice> FinalInvoices = new List<Invoice>();

                foreach (var serverInvoice in AllInvoices)
                {
                    // Example: stored invoice A has hash "h1"; if the server reports "h1", the
                    // stored copy stays, with any products loaded earlier, and if it reports "h2",
                    // the server copy replaces it. The hash lookup runs only when the id is
                    // stored. Stored invoices that the server no longer lists drop out, because
                    // the loop runs over the server list.
                    if (StoredInvoices.Select(i => i.InvoiceId).Contains(serverInvoice.InvoiceId) && StoredInvoices.Where(i => i.InvoiceId == serverInvoice.InvoiceId).FirstOrDefault().ServerHash == AllHashes[serverInvoice.InvoiceId])
                    {
                        FinalInvoices.Add(StoredInvoices.Where(i => i.InvoiceId == serverInvoice.InvoiceId).FirstOrDefault());
                    }
                    else
                    {
                        FinalInvoices.Add(serverInvoice);
                    }
                }

                // The cache now holds the server's invoices, in the server's order.
                AllInvoices = FinalInvoices;

                _storageHelper.SaveObjectToStorage("AllInvoices", AllInvoices);
            }
            finally
            {
                Updating = false;
            }
        }


        public async Task<Invoice> GetInvoiceDetails(Guid InvoiceId)
        {
            await LoadDataIfNeededAsync();
            var needToStore = false;
            // Null when the invoice is not cached; it is then fetched below.
            var gettingInvoice = AllInvoices.FirstOrDefault(j => j.InvoiceId == InvoiceId);
            // Waits for both a running load and another call's hash refresh, checking every 300
            // ms.
            while (HashUpdatingFlag || Updating)
            {
                await Task.Delay(300);
            }
            // The hashes are fetched again only when this id is missing, so one request serves
            // later lookups of known ids.
            if (!AllInvoicesHash.Keys.Contains(InvoiceId))
            {
                HashUpdatingFlag = true;
                AllInvoicesHash = await GetAllInvoicesHash();
                HashUpdatingFlag = false;
            }
            // An invoice that is missing or has a changed hash is fetched from the server. The
            // fetched copy is stamped with the current hash so the next call finds it current.
            if (gettingInvoice == null || gettingInvoice.ServerHash != AllInvoicesHash[gettingInvoice.InvoiceId])
            {
                gettingInvoice = await GetAsync<Invoice>(APIBaseuri + InvoiceId);
                gettingInvoice.ServerHash = AllInvoicesHash[gettingInvoice.InvoiceId];
                needToStore = true;
            }
            // An empty product list marks an invoice that has not yet been filled in; products,
            // buyer and seller are then fetched.
            if (gettingInvoice != null && gettingInvoice.Products.Count == 0)
            {
                gettingInvoice.Products = await GetAsync<List<Product>>(APIBaseuri + InvoiceId + "/products");
                gettingInvoice.Buyer = await _buyerDataService.GetBuyerByIdAsync(gettingInvoice.BuyerId);
                gettingInvoice.Seller = await _sellerDataService.GetSellerById(gettingInvoice.SellerId);
            }
            // Replaces the cached entry at its index, so the list keeps its order; unknown
            // invoices are appended.
            if (AllInvoices.Any(i => i.InvoiceId == gettingInvoice.InvoiceId))
            {
                AllInvoices[AllInvoices.IndexOf(AllInvoices.Where(i => i.InvoiceId == gettingInvoice.InvoiceId).FirstOrDefault())] = gettingInvoice;
            }
            else
            {
                AllInvoices.Add(gettingInvoice);
            }
            // Written to storage only after a server fetch; filling in the products of an invoice
            // that was already current stays in memory.
            if (needToStore)
            {
                _storageHelper.SaveObjectToStorage("AllInvoices", AllInvoices);
            }
            // Returns a JSON round-trip copy, so edits by the caller do not reach the cached
            // object.
            return JsonConvert.DeserializeObject<Invoice> (JsonConvert.SerializeObject(gettingInvoice));
        }

        public async Task<bool> AddInvoice(Invoice invoice)
        {
            System.Net.Http.HttpResponseMessage runResult = new System.Net.Http.HttpResponseMessage();
            await Task.Run(async () =>
            {
                // Buyer and Seller must be set; the ids are copied from them.
                invoice.BuyerId = invoice.Buyer.BuyerId;
                invoice.SellerId = invoice.Seller.SellerId;
                // ArrivalTime is set to 30 minutes after now.
                invoice.ArrivalTime = DateTime.UtcNow.AddMinutes(30);
                invoice.InvoiceLastUpdateDateTime = DateTime.UtcNow;
                // The invoice goes to the front of the cache before the POST and is taken out again
                // if the post fails.
                AllInvoices.Insert(0, invoice);
                runResult = await PostAsync(APIBaseuri, invoice);
                if (!runResult.IsSuccessStatusCode)
                    AllInvoices.Remove(invoice);
            });
            // runResult is assigned inside the awaited task, so it holds the POST response here.
            if (runResult.IsSuccessStatusCode)
            {
                return true;
            }
            return false;
        }

        public async Task<IEnumerable<Invoice>> GetAllInvoces()
        {
            await LoadDataIfNeededAsync();
            // The flag can only be set again by other code after a load, because the loaders clear
            // it; the full loader then runs.
            if (StaticHelper.NeedGetInvoicesUpdateFromServer)
            {
                await LoadDataAsync(APIBaseuri);
            }
            // Returns the live cached list, not a copy.
            return await Task.FromResult(AllInvoices);
        }

        public async Task<IEnumerable<Invoice>> GetAllInvocesWithOutLoadingProducts()
        {
            await LoadDataIfNeededAsync();
            // Unlike GetAllInvoces, this also reloads when the cache is still empty after waiting.
            if (StaticHelper.NeedGetInvoicesUpdateFromServer || AllInvoices.Count == 0)
            {
                await LoadDataAsyncWithOutProducts(APIBaseuri);
            }
            return await Task.FromResult(JsonConvert.DeserializeObject<List<Invoice>>(JsonConvert.SerializeObject(AllInvoices)));
        }

        /// <summary>
        /// Sends only the PUT with new timestamps; the cache is not changed here, and true means a
        /// success status.
        /// </summary>
        public async Task<bool> Update(Invoice invoice)
        {
            System.Net.Http.HttpResponseMessage runResult = new System.Net.Http.HttpResponseMessage();
            await Task.Run(async () =>
            {
                invoice.ArrivalTime = DateTime.UtcNow.AddMinutes(30);
                invoice.InvoiceLastUpdateDateTime = DateTime.UtcNow;
                runResult = await PutAsync<Invoice>(APIBaseuri + invoice.InvoiceId, invoice);
            });
            if (runResult.IsSuccessStatusCode)
            {
                return true;
            }
            return false;
        }

        public async Task<Dictionary<Guid, string>> GetAllInvoicesHash()
        {
            // The response maps each invoice id to its hash string, which is compared against
            // Invoice.ServerHash.
            return await GetAsync<Dictionary<Guid, string>>(APIBaseuri + "hashes/" + DateTime.UtcNow.Ticks);
        }

        public async Task<Dictionary<InvoiceState, int>> GetInvoicesCounts()
        {
            // Counts the selected buyer's invoices for each InvoiceState.
            return await GetAsync<Dictionary<InvoiceState, int>>(APIBaseuri + "buyerinvoicescounts/" + StaticHelper.SelectedBuyer.BuyerId + "/" + DateTime.UtcNow.Ticks);
        }

        public async Task<Guid> GetNewId()
        {         
            return await GetAsync<Guid>(APIBaseuri + "getnewinvoiceid/" + DateTime.UtcNow.Ticks); ;
        }

        public async Task<string> GetNewReferenceId()
        {
            // Strips double quotes from the raw response, so a JSON string "R-1" becomes R-1.
            return (await GetAsync(APIBaseuri + "getnewinvoicereferenceid/" + DateTime.UtcNow.Ticks)).Replace("\"","");
        }
    }
}
