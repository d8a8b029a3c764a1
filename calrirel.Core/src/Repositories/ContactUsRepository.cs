/*
 * Sends support messages to the server's supportmessage endpoint. The constructor starts a
 * background task and returns at once. That task polls until a buyer is selected, then sets and
 * clears the static Updating flag. SendMessageToSupport stamps the message with the current UTC
 * time, posts it, and reports success from the HTTP status.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using calrirel.Core.Contracts.Helper;
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Model;

namespace calrirel.Core.Repositories
{
    /// <summary>
    /// Support Repository
    /// </summary>
    public class ContactUsRepository : BaseRepository, IContactUsRepository
    {
        /// <summary>
        /// lock this if you want to update user
        /// </summary>
        public static bool Updating = false;

        private List<string> RecentAddresses { get; set; }

        private readonly ISellerDataService _sellerDataService;
        private readonly IBuyerDataService _buyerDataService;
        private readonly IStorageHelper _storageHelper;

        private string APIBaseuri = StaticHelper.ApiServerUri + "supportmessage/";
       
        public ContactUsRepository(ISellerDataService sellerDataService, IBuyerDataService buyerDataService, IStorageHelper storageHelper)
        {
            // The constructor does not wait for this task. Wait() blocks a thread-pool thread
            // until the polling loop ends.
            Task.Run(() =>
                     {
                         LoadDataAsync(APIBaseuri).Wait();
                     });
            _sellerDataService = sellerDataService;
            _buyerDataService = buyerDataService;
            _storageHelper = storageHelper;
        }
        private async Task LoadDataAsync(string uri)
        {
            // Polls every 50 ms while no buyer is selected. If a buyer is never selected, the loop
            // never ends.
            while (StaticHelper.SelectedBuyer.BuyerId == Guid.Empty)//lock if selectedbuyer not found
                await Task.Delay(50);
            Updating = true;
            Updating = false;
        }

        public async Task<bool> SendMessageToSupport(SupportMessage supportMessage)
        {
            var runResult = new HttpResponseMessage();
            await Task.Run(async () =>
            {
                // The time is set on the caller's own object before posting. The serialized body
                // therefore carries it, and the caller sees the new value afterwards.
                supportMessage.SupportMessageDateTime = DateTime.UtcNow;
                runResult = await this.PostAsync(APIBaseuri, supportMessage);
            });
            // A failed post returns a failure status from the fallback, so this reports false.
            return runResult.IsSuccessStatusCode ? true : false;
        }

    }

}
