/*
 * Mirrors the async buyer operations of IBuyerRepository and adds GetActiveUser.
 */
using calrirel.Core.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace calrirel.Core.Contracts.Services
{
    public interface IBuyerDataService
    {
        Task<Buyer> SearchBuyer(string userName);
        Task<Buyer> Login(string userName, string password);
        /// <summary>
        /// Unlike every other member here, this returns a Buyer directly rather than a Task.
        /// </summary>
        Buyer GetActiveUser();
        Task<List<string>> GetRecentAddresses();
        Task<bool> UpdateBuyerAsync(Buyer selectedBuyer);
        Task<Buyer> GetBuyerByIdAsync(Guid buyerId);
        Task<bool> IsNickNameExist(string nickName);
    }
}
