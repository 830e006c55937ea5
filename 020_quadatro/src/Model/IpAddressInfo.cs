/*
 * One address bound to an interface, with the mask and lease expiry kept as display strings;
 * SubnetMask reads "n/a" unless set.
 */
using Newtonsoft.Json;

namespace _quadatro.Model
{
    internal class IpAddressInfo
    {
        [JsonProperty(PropertyName = "IP Address", Order = 1)]
        internal string IpAddress { get; set; }

        [JsonProperty(PropertyName = "Subnet Mask", Order = 2)]
        internal string SubnetMask { get; set; } = "n/a";

        [JsonProperty(PropertyName = "Lease Expires", Order = 3)]
        internal string LeaseExpires { get; set; }
    }
}
