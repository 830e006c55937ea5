/*
 * Summarizes a series of ICMP requests at one packet size: sent, received and lost counts, loss
 * percent, and minimum, maximum and average round-trip times, with the individual replies kept as
 * evidence.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace _quadatro.Model
{
    internal class PingStatistics
    {
        [JsonProperty(PropertyName = "Packet Size", Order = 1)]
        internal int PacketSizeBytes { get; set; }

        [JsonProperty(PropertyName = "Packets Sent", Order = 2)]
        internal int PacketsSent { get; set; }

        [JsonProperty(PropertyName = "Packets Received", Order = 3)]
        internal int PacketsReceived { get; set; }

        [JsonProperty(PropertyName = "Packets Lost", Order = 4)]
        internal int PacketsLost { get; set; }

        [JsonProperty(PropertyName = "Packets Lost Percent", Order = 5)]
        internal double PacketsLostPercent { get; set; }

        /// <summary>
        /// Minimum and maximum are whole milliseconds while the average is a double, because a mean
        /// of whole values can be fractional; for example, 10 and 11 average to 10.5.
        /// </summary>
        [JsonProperty(PropertyName = "RTT Minimum (milli-seconds)", Order = 6)]
        internal long RTT_Min_ms { get; set; }

        [JsonProperty(PropertyName = "RTT Maximum (milli-seconds)", Order = 7)]
        internal long RTT_Max_ms { get; set; }

        [JsonProperty(PropertyName = "RTT Average (milli-seconds)", Order = 8)]
        internal double RTT_Avg_ms { get; set; }

        [JsonProperty(PropertyName = "ICMP Reply Evidence", Order = 9)]
        internal List<PingReplyInfo> PingReplyInfos = new List<PingReplyInfo>();
    }
}
