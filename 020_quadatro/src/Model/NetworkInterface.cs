/*
 * Describes one local network adapter for JSON output: its identity, its addresses as
 * IpAddressInfo entries, hardware address, type, status, speed and multicast support, plus an
 * Ipv4Statistics block with counters and IP configuration. The type shares its name with
 * System.Net.NetworkInformation.NetworkInterface, which is why quadatroPing writes the framework
 * type out in full.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace _quadatro.Model
{
    internal class NetworkInterface
    {
        [JsonProperty(PropertyName = "ID", Order = 1)]
        internal string Id { get; set; }

        [JsonProperty(PropertyName = "Name", Order = 2)]
        internal string Name { get; set; }

        [JsonProperty(PropertyName = "Description", Order = 3)]
        internal string Description { get; set; }

        /// <summary>
        /// A field initialized empty, so an adapter with no addresses serializes as an empty array.
        /// </summary>
        [JsonProperty(PropertyName = "IP Address Infos", Order = 4)]
        internal List<IpAddressInfo> IpAddressInfos = new List<IpAddressInfo>();

        [JsonProperty(PropertyName = "Physical Address", Order = 5)]
        internal string PhysicalAddress { get; set; }

        [JsonProperty(PropertyName = "Is Receive Only", Order = 6)]
        internal bool IsReceiveOnly { get; set; }

        [JsonProperty(PropertyName = "Network Interface Type", Order = 7)]
        internal string NetworkInterfaceType { get; set; }

        [JsonProperty(PropertyName = "Operational Status", Order = 8)]
        internal string OperationalStatus { get; set; }

        /// <summary>
        /// The two speed members hold separate values; nothing here converts one into the other.
        /// </summary>
        [JsonProperty(PropertyName = "Speed Bits", Order = 9)]
        internal long SpeedBits { get; set; }

        [JsonProperty(PropertyName = "Speed Megabytes", Order = 10)]
        internal long SpeedMegabytes { get; set; }

        [JsonProperty(PropertyName = "Supports Multicast", Order = 11)]
        internal bool SupportsMulticast { get; set; }

        [JsonProperty(PropertyName = "IPv4 Statistic Info", Order = 12)]
        internal Ipv4Statistics IPv4Statistics { get; set; } = new Ipv4Statistics();
    }
}
