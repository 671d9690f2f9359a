// Stand-in for the Network List Manager COM interop (NETWORKLIST), which can't be had.
// Written from Fence's caller (AppData.InitInternetAvailable); asks System.Net.NetworkInformation instead.
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace NETWORKLIST
{
    public class NetworkListManager
    {
        /// <summary>
        /// True when some network interface other than loopback or a tunnel is up and has a default
        /// gateway or an IPv4 address.
        /// </summary>
        public bool IsConnectedToInternet
        {
            get
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.OperationalStatus != OperationalStatus.Up ||
                        ni.NetworkInterfaceType == NetworkInterfaceType.Loopback ||
                        ni.NetworkInterfaceType == NetworkInterfaceType.Tunnel)
                    {
                        continue;
                    }

                    IPInterfaceProperties properties = ni.GetIPProperties();
                    if (properties.GatewayAddresses.Count > 0)
                    {
                        return true;
                    }

                    foreach (UnicastIPAddressInformation address in properties.UnicastAddresses)
                    {
                        if (address.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address.Address))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
    }
}
