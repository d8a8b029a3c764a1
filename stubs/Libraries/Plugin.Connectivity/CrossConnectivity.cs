// Stand-in for Plugin.Connectivity: IsConnected reads the machine's network state; the device
// stand-in may override it (offline/online).
using System.Net.NetworkInformation;

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }
    }
}

namespace Plugin.Connectivity
{
    using Plugin.Connectivity.Abstractions;

    public class CrossConnectivity : IConnectivity
    {
        public static IConnectivity Current { get; set; } = new CrossConnectivity();

        /// <summary>When set, forces the answer (the device's offline/online switch).</summary>
        public static bool? Override { get; set; }

        public bool IsConnected => Override ?? NetworkInterface.GetIsNetworkAvailable();
    }
}
