// Stand-in do Xam.Plugin.Connectivity (a rede do celular): so o que o app usa.
using System.Net.NetworkInformation;

namespace Plugin.Connectivity
{
    /// <summary>
    /// IsConnected is settable here; the plugin's is read-only.
    /// </summary>
    public class CrossConnectivity
    {
        public static CrossConnectivity Current { get; } = new CrossConnectivity();

        // Comeca do estado real da rede da maquina; o host ou um teste pode mudar
        public bool IsConnected { get; set; } = NetworkInterface.GetIsNetworkAvailable();
    }
}
