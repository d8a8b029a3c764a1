/*
 * Sends a support message by forwarding it to the injected contact-us repository and returning the
 * repository's success flag.
 */
using calrirel.Core.Contracts.Repository;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Model;
using System.Threading.Tasks;

namespace calrirel.Core.Services.Data
{
    public class ContactUsDataService : IContactUsDataService
    {
        private readonly IContactUsRepository _contactUsRepository;
        private Currency _activeCurrency;

        public ContactUsDataService(IContactUsRepository contactUsRepository)
        {
            _contactUsRepository = contactUsRepository;
        }

        /// <summary>
        /// The repository call is awaited, so any exception it throws reaches the caller unchanged.
        /// </summary>
        public async Task<bool> SendMessageToSupport(SupportMessage supportMessage)
        {
            return await _contactUsRepository.SendMessageToSupport(supportMessage);
        }
    }
}
