/*
 * Sends one support message asynchronously and reports the outcome as a bool.
 */
using calrirel.Core.Model;
using System.Threading.Tasks;

namespace calrirel.Core.Contracts.Repository
{
    public interface IContactUsRepository
    {
        Task<bool> SendMessageToSupport(SupportMessage supportMessage);
    }
}
