/*
 * Captures one interface's IP traffic counters together with its IP configuration for JSON output.
 * Ipv4Statistics holds the counters and nests one IpProperties for addresses, DNS and gateways. It
 * also nests one IPv4Props and one IPv6Props for per-family index, MTU and flags. Each nested
 * object and list is created at construction, so a new instance serializes with empty objects and
 * arrays instead of nulls, and callers can add to the lists without creating them first.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace _quadatro.Model
{
    internal class Ipv4Statistics
    {
        /// <summary>
        /// Counters are long because byte and packet totals on a busy interface can exceed the int
        /// limit of about 2.1 billion.
        /// </summary>
        [JsonProperty(PropertyName = "Bytes Sent", Order = 1)]
        internal long BytesSent { get; set; }

        [JsonProperty(PropertyName = "Bytes Received", Order = 2)]
        internal long BytesReceived { get; set; }

        [JsonProperty(PropertyName = "Incoming Packets Discarded", Order = 3)]
        internal long IncomingPacketsDiscarded { get; set; }

        [JsonProperty(PropertyName = "Incoming Packets With Errors", Order = 4)]
        internal long IncomingPacketsWithErrors { get; set; }

        [JsonProperty(PropertyName = "Incoming Unknown Protocol Packets", Order = 5)]
        internal long IncomingUnknownProtocolPackets { get; set; }

        [JsonProperty(PropertyName = "Non Unicast Packets Received", Order = 6)]
        internal long NonUnicastPacketsReceived { get; set; }

        [JsonProperty(PropertyName = "Non Unicast Packets Sent", Order = 7)]
        internal long NonUnicastPacketsSent { get; set; }

        [JsonProperty(PropertyName = "Outgoing Packets Discarded", Order = 8)]
        internal long OutgoingPacketsDiscarded { get; set; }

        [JsonProperty(PropertyName = "Outgoing Packets With Errors", Order = 9)]
        internal long OutgoingPacketsWithErrors { get; set; }

        /// <summary>
        /// A queue length rather than a cumulative count, unlike the counters above it.
        /// </summary>
        [JsonProperty(PropertyName = "Output Queue Length", Order = 10)]
        internal long OutputQueueLength { get; set; }

        [JsonProperty(PropertyName = "Unicast Packets Received", Order = 11)]
        internal long UnicastPacketsReceived { get; set; }

        [JsonProperty(PropertyName = "IP Properties", Order = 12)]
        internal IpProperties IpProperties { get; set; } = new IpProperties();

        /// <summary>
        /// These two are fields rather than properties; the attribute still makes Newtonsoft.Json
        /// serialize them, and they stay non-null unless reassigned.
        /// </summary>
        [JsonProperty(PropertyName = "IPv4 Property Info", Order = 13)]
        internal IPv4Props IPv4PropertyInfo = new IPv4Props();

        [JsonProperty(PropertyName = "IPv6 Property Info", Order = 14)]
        internal IPv6Props IPv6PropertyInfo = new IPv6Props();
    }
    internal class IpProperties
    {
        /// <summary>
        /// Addresses are kept as strings, one entry per address, and every list starts empty.
        /// </summary>
        [JsonProperty(PropertyName = "Anycast Addresses", Order = 1)]
        internal List<string> AnycastAddresses { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "DHCP Server Addresses", Order = 2)]
        internal List<string> DhcpServerAddresses { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "DNS Addresses", Order = 3)]
        internal List<string> DnsAddresses { get; set; } = new List<string>();

        /// <summary>
        /// The only string member in this class, left null when unset, which Newtonsoft.Json writes
        /// as null by default.
        /// </summary>
        [JsonProperty(PropertyName = "DNS Suffix", Order = 4)]
        internal string DnsSuffix { get; set; }

        [JsonProperty(PropertyName = "Gateway Addresses", Order = 5)]
        internal List<string> GatewayAddresses { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "Is DNS Enabled", Order = 6)]
        internal bool IsDnsEnabled { get; set; }

        [JsonProperty(PropertyName = "Is Dynamic DNS Enabled", Order = 7)]
        internal bool IsDynamicDnsEnabled { get; set; }

        [JsonProperty(PropertyName = "Multicast Addresses", Order = 8)]
        internal List<string> MulticastAddresses { get; set; } = new List<string>();

        [JsonProperty(PropertyName = "Unicast Addresses", Order = 9)]
        internal List<string> UnicastAddresses { get; set; } = new List<string>();
    }

    internal class IPv4Props
    {
        [JsonProperty(PropertyName = "Index", Order = 1)]
        internal int Index { get; set; }

        [JsonProperty(PropertyName = "MTU", Order = 2)]
        internal long MTU { get; set; }

        /// <summary>
        /// Flags stay false until a caller sets them, so an unfilled instance reports every feature
        /// as off.
        /// </summary>
        [JsonProperty(PropertyName = "APIPA active", Order = 3)]
        internal bool APIPA_active { get; set; }

        [JsonProperty(PropertyName = "APIPA enabled", Order = 4)]
        internal bool APIPA_enabled { get; set; }

        [JsonProperty(PropertyName = "Forwarding Enabled", Order = 5)]
        internal bool ForwardingEnabled { get; set; }

        [JsonProperty(PropertyName = "Is DHCP Enabled", Order = 6)]
        internal bool IsDhcpEnabled { get; set; }

        [JsonProperty(PropertyName = "Users WINS", Order = 7)]
        internal bool UsesWINS { get; set; }

        /// <summary>
        /// Free text set by whoever fills the object; null unless assigned.
        /// </summary>
        [JsonProperty(PropertyName = "Message", Order = 8)]
        internal string Message { get; set; }
    }

    internal class IPv6Props
    {
        /// <summary>
        /// Same index and MTU shape as IPv4Props, without the IPv4-only flags.
        /// </summary>
        [JsonProperty(PropertyName = "Index", Order = 1)]
        internal int Index { get; set; }

        [JsonProperty(PropertyName = "MTU", Order = 2)]
        internal long MTU { get; set; }

        [JsonProperty(PropertyName = "Message", Order = 3)]
        internal string Message { get; set; }


    }
}
