/*
 * Reports synchronously whether the device is online.
 */
namespace calrirel.Core.Contracts.Services
{
    public interface IConnectionService
    {
        bool CheckOnline();
    }
}
