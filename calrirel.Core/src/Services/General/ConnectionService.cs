/*
 * Reports network availability by reading the connectivity plugin's current IsConnected flag.
 */
using calrirel.Core.Contracts.Services;
using Plugin.Connectivity;

namespace calrirel.Core.Services.General
{
    public class ConnectionService : IConnectionService
    {
        public bool CheckOnline()
        {
            return CrossConnectivity.Current.IsConnected;
        }
    }
}
