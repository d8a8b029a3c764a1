/*
 * Wraps a buyer repository and passes each search, update, lookup and nickname check straight
 * through. It also keeps the buyer returned by the last login, so other code can read that buyer
 * later without another repository call.
 */
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace calrirel.Core.Services.Data
{
    public class BuyerDataService : IBuyerDataService
    {
        private readonly IBuyerRepository _buyerRepository;
        /// <summary>
        /// Holds the result of the most recent Login call. It stays null until Login runs, and it
        /// is overwritten with whatever the repository returns, null included.
        /// </summary>
        private Buyer _activeUser;

        public BuyerDataService(IBuyerRepository buyerRepository)
        {
            _buyerRepository = buyerRepository;
        }

        public async Task<Buyer> SearchBuyer(string userName)
        {
            return await _buyerRepository.SearchBuyer(userName);
        }

        public async Task<Buyer> Login(string userName, string password)
        {
            _activeUser = await _buyerRepository.Login(userName, password);
            return _activeUser;
        }

        /// <summary>
        /// Returns the buyer cached by Login without calling the repository, so it reflects only
        /// the last login made through this instance.
        /// </summary>
        public Buyer GetActiveUser()
        {
            return _activeUser;
        }

        public async Task<List<string>> GetRecentAddresses()
        {
            return await _buyerRepository.GetRecentAddresses();
        }

        public async Task<bool> UpdateBuyerAsync(Buyer selectedBuyer)
        {
            return await _buyerRepository.UpdateBuyerAsync(selectedBuyer);
        }

        public async Task<Buyer> GetBuyerByIdAsync(Guid buyerId)
        {
            return await _buyerRepository.GetBuyerByIdAsync(buyerId);
        }

        public async Task<bool> IsNickNameExist(string nickName)
        {
            return await _buyerRepository.IsNickNameExist(nickName);
        }
    }
}
