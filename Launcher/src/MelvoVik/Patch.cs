using System.Linq;
using System.Net.NetworkInformation;

namespace MelvoVik
{
    public static class Patch
    {
        /// <summary>
        /// Online when a network interface other than loopback or a tunnel is up. This is the rule
        /// of NetworkInterface.GetIsNetworkAvailable on Windows, asked of each interface so that
        /// Mono, whose GetIsNetworkAvailable counts loopback, gives the same answer.
        /// </summary>
        public static bool IsConnectedToInternet()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up
                && n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel);
        }
    }
}
