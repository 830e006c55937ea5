/*
 * Looks up the DHCP server addresses recorded for one network interface and, when there are any,
 * converts each address to its bytes.
 */
using System.Net;
using System.Net.NetworkInformation;

namespace _quadatro.Helpers
{
    class DHCP_ServerAddresses
    {
        internal static void getDHCP_ServerAddresses(System.Net.NetworkInformation.NetworkInterface networkInterface)
        {

            // GetIPProperties reads the interface's current IP configuration on each call.
            IPAddressCollection addr = networkInterface.GetIPProperties().DhcpServerAddresses;

            /// DHCP SETTINGS: https://stackoverflow.com/questions/6484127/how-to-get-dhcp-and-dns-ip-information-using-c-sharp
            if (addr.Count > 0)
            {
                foreach (IPAddress a in addr)
                {
                    a.GetAddressBytes().ToString();

                }
            }

        }
    }
}
