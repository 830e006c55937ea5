/*
 * Holds the measurements for one hop of a route for JSON output: address and name, packet and loss
 * counts, local interface capacity, MTU, latency, jitter and round-trip times, followed by the
 * ICMP statistics gathered for that hop. Members are internal and serialized through their
 * JsonProperty attributes in Order 1 to 19.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace _quadatro.Model
{
    internal class HopStatistic
    {
        [JsonProperty(PropertyName = "Hop", Order = 1)]
        internal int Hop { get; set; }

        [JsonProperty(PropertyName = "Ip Address", Order = 2)]
        internal string IpAddress { get; set; }

        [JsonProperty(PropertyName = "Hostname", Order = 3)]
        internal string Hostname { get; set; }

        /// <summary>
        /// Packet counts are typed double here, unlike the int counts in PingStatistics, so
        /// Newtonsoft.Json writes them with a decimal part, for example 4.0.
        /// </summary>
        [JsonProperty(PropertyName = "Data Packets Sent", Order = 4)]
        internal double DataPacketsSent { get; set; }

        [JsonProperty(PropertyName = "Data Packets Size", Order = 5)]
        internal double DataPacketSizeBytes { get; set; }

        [JsonProperty(PropertyName = "Data Packets Lost", Order = 6)]
        internal double DataPacketsLost { get; set; }

        [JsonProperty(PropertyName = "Data Loss %", Order = 7)]
        internal double DataLossPercent { get; set; }

        [JsonProperty(PropertyName = "Local Interface Total Capacity Mbps", Order = 8)]
        internal double LocalInterfaceTotalCapacityMbps { get; set; }

        [JsonProperty(PropertyName = "Local Interface Available Capacity Mbps", Order = 9)]
        internal double LocalInterfaceAvailableCapacityMbps { get; set; }

        [JsonProperty(PropertyName = "Local Interface Utilized Capacity Mbps", Order = 10)]
        internal double LocalInterfaceUtilizedCapacityMbps { get; set; }

        [JsonProperty(PropertyName = "Local Interface Utilization %", Order = 11)]
        internal double LocalInterfaceUtilizationPercent { get; set; }

        [JsonProperty(PropertyName = "Max Measured MTU Payload (bytes)", Order = 12)]
        internal long MaxMeasuredMTUPayloadBytes { get; set; }

        [JsonProperty(PropertyName = "Latency (ms)", Order = 13)]
        internal double Latency_ms { get; set; }


        [JsonProperty(PropertyName = "Jitter Avg", Order = 14)]
        internal double Jitter_avg { get; set; }

        [JsonProperty(PropertyName = "Jitter Max", Order = 15)]
        internal double Jitter_max { get; set; }

        [JsonProperty(PropertyName = "RTT Min (ms)", Order = 16)]
        internal double RTT_Min_ms { get; set; }

        [JsonProperty(PropertyName = "RTT Avg (ms)", Order = 17)]
        internal double RTT_Avg_ms { get; set; }

        [JsonProperty(PropertyName = "RTT Max (ms)", Order = 18)]
        internal double RTT_Max_ms { get; set; }

        /// <summary>
        /// This is a field rather than a property, initialized empty so it serializes as [] until
        /// entries are added; each entry carries its own packet size and reply evidence.
        /// </summary>
        [JsonProperty(PropertyName = "ICMP Statistics", Order = 19)]
        internal List<PingStatistics> pingStatistics = new List<PingStatistics>();
    }
}
