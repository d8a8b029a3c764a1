/*
 * Mirrors IContactUsRepository: it sends a support message and reports success as a bool.
 */
using calrirel.Core.Model;
using System.Threading.Tasks;

namespace calrirel.Core.Contracts.Services
{
    public interface IContactUsDataService
    {
        Task<bool> SendMessageToSupport(SupportMessage supportMessage);
    }
}
