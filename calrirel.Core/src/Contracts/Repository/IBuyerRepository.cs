/*
 * Declares async buyer operations: lookup by user name or by id, login with user name and
 * password, recent addresses, a nickname existence check, and an update that reports success as a
 * bool.
 */
using calrirel.Core.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace calrirel.Core.Contracts.Repository
{
    public interface IBuyerRepository
    {
        Task<Buyer> SearchBuyer(string userName);
        Task<Buyer> Login(string userName, string password);
        Task<List<string>> GetRecentAddresses();
        Task<bool> UpdateBuyerAsync(Buyer selectedBuyer);
        Task<Buyer> GetBuyerByIdAsync(Guid buyerId);
        Task<bool> IsNickNameExist(string nickName);
    }
}
