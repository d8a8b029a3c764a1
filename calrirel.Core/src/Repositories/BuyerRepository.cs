using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Model;

namespace calrirel.Core.Repositories
{
    /// <summary>
    /// Holds the buyer's recent addresses from the server. Login and search use the in-code user
    /// list.
    /// </summary>
    public class BuyerRepository : BaseRepository, IBuyerRepository
    {
        /// <summary>
        /// lock this if you want to update buyer
        /// </summary>
        public static bool Updating = false;
        private List<String> RecentAddresses { get; set; }

        public async Task<Buyer> SearchBuyer(string userName)
        {
            await LoadDataIfNeededAsync();
            // Looks up only the static AllKnownUsers list, not the server, once any addresses of a
            // selected buyer are loaded.
            return await Task.FromResult(AllKnownUsers.FirstOrDefault(u => u.UserName == userName));
        }

        public async Task<Buyer> Login(string userName, string password)
        {
            await LoadDataIfNeededAsync();
            return await Task.FromResult(AllKnownUsers.FirstOrDefault(u => u.UserName == userName && u.Password == password));

        }


        private static readonly List<Buyer> AllKnownUsers = new List<Buyer>
                                    {
                                        new Buyer
                                        {
                                            BuyerId = new Guid("25320c5e-f58a-4b1f-b63a-8ee07a840bff"),
                                            UserName = "demouser",
                                            Password = "<PASSWORD_PLACEHOLDER>",
                                            BuyerName = "کاربر",
                                            PhoneNumber = "09120000000",
                                            BuyerFamilyName = "نمونه",
                                            BirthDate = DateTime.UtcNow,
                                            BuyerAddress = "خ نمونه - ..."
                                        }
                                    };

        private string APIBaseuri = StaticHelper.ApiServerUri + "buyers/";
        public BuyerRepository()
        {
            // Background load that blocks a pool thread until a buyer is selected.
            Task.Run(() =>
                     {
                         LoadDataAsync(APIBaseuri).Wait();
                     });
        }

        /// <summary>
        /// Load All Data about Buyer From Server and also you can set Buyer from cash or Ui
        /// </summary>
        /// <returns></returns>
        private async Task LoadDataAsync(string uri)
        {
            // Waits, polling every 50 ms, until a buyer is selected; it never ends if none ever
            // is.
            while (StaticHelper.SelectedBuyer.BuyerId == Guid.Empty)//lock if selectedbuyer not found
                await Task.Delay(50);
            // Updating is a plain static flag, not a lock; LoadDataIfNeededAsync polls it, and it
            // is shared by all instances.
            Updating = true;
            RecentAddresses = await this.GetAsync<List<string>>(uri + StaticHelper.SelectedBuyer.BuyerId + "/RecentAddresses");
            // Drops blank entries. A null answer comes back from GetAsync as an empty list.
            RecentAddresses = RecentAddresses.Where(s => !string.IsNullOrWhiteSpace(s)).ToList();
            Updating = false;
        }

        private async Task LoadDataIfNeededAsync()
        {
            while (Updating) { await Task.Delay(50); }
            // An empty address list causes a new server request on every call. Before a buyer is
            // selected nothing is loaded, so a login or search does not wait for one.
            if ((RecentAddresses == null || RecentAddresses.Count == 0) && StaticHelper.SelectedBuyer.BuyerId != Guid.Empty)
            {
                await LoadDataAsync(APIBaseuri);

            }
        }
        public async Task<List<string>> GetRecentAddresses()
        {
            await LoadDataIfNeededAsync();
            return RecentAddresses;
        }

        public async Task<bool> UpdateBuyerAsync(Buyer selectedBuyer)
        {
            var runResult = new HttpResponseMessage();
            // Takes its result from the lambda; a failed put yields a failure status from the
            // PutAsync fallback.
            await Task.Run(async () =>
                           {
                               runResult = await this.PutAsync(APIBaseuri + selectedBuyer.BuyerId, selectedBuyer);
                           });
           return runResult.IsSuccessStatusCode ? true : false;
        }

        public async Task<Buyer> GetBuyerByIdAsync(Guid buyerId)
        {
            var buyer = await this.GetAsync<Buyer>(APIBaseuri + buyerId);
            // Always returns a buyer: a failed or empty response yields a stub carrying only the
            // requested id.
            if (buyer == null || buyer.BuyerId == Guid.Empty)
                buyer = new Buyer { BuyerId = buyerId };
            return buyer;
        }

        public async Task<bool> IsNickNameExist(string nickName)
        {
            // The nickname is escaped into the URL path; a failure returns false.
            return await this.GetAsync<bool>(APIBaseuri + "isnicknameexist/" + Uri.EscapeDataString(nickName));
        }
    }
}
