/*
 * Data shapes for traceroute output written by Newtonsoft.Json. TraceRouteStatistics summarizes
 * one target with packet loss and minimum, maximum and average round trip times, and carries a
 * list of TraceRouteReplyInfo, each describing one hop by id, address, host name, reply time and
 * status.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace _quadatro.Model
{
    class TraceRoute
    {
        internal class TraceRouteStatistics
        {
            [JsonProperty(PropertyName = "Target", Order = 1)]
            internal string Target { get; set; }

            /// <summary>
            /// PacketsReceived is written under the key "Hop Count".
            /// </summary>
            [JsonProperty(PropertyName = "Hop Count", Order = 2)]
            internal int PacketsReceived { get; set; }

            [JsonProperty(PropertyName = "Packets Lost", Order = 3)]
            internal int PacketsLost { get; set; }

            [JsonProperty(PropertyName = "Packets Lost Percent", Order = 4)]
            internal double PacketsLostPercent { get; set; }

            /// <summary>
            /// Minimum and maximum are whole milliseconds held as long, while the average is a
            /// double.
            /// </summary>
            [JsonProperty(PropertyName = "RTT Minimum (milli-seconds)", Order = 5)]
            internal long RTT_Min_ms { get; set; }

            [JsonProperty(PropertyName = "RTT Maximum (milli-seconds)", Order = 6)]
            internal long RTT_Max_ms { get; set; }

            [JsonProperty(PropertyName = "RTT Average (milli-seconds)", Order = 7)]
            internal double RTT_Avg_ms { get; set; }

            /// <summary>
            /// The hop list starts empty and is written under the key "Ping Reply Information".
            /// </summary>
            [JsonProperty(PropertyName = "Ping Reply Information", Order = 8)]
            internal List<TraceRouteReplyInfo> TraceRouteReplyInfos = new List<TraceRouteReplyInfo>();
        }

        internal class TraceRouteReplyInfo
        {
            [JsonProperty(PropertyName = "Hop Id", Order = 1)]
            internal int HopId { get; set; }

            [JsonProperty(PropertyName = "IP Address", Order = 2)]
            internal string IpAddress { get; set; }

            [JsonProperty(PropertyName = "Hostname", Order = 3)]
            internal string Hostname { get; set; }

            /// <summary>
            /// ReplyTime is in milliseconds, as its key states.
            /// </summary>
            [JsonProperty(PropertyName = "Reply Time (ms)", Order = 4)]
            internal long ReplyTime { get; set; }

            [JsonProperty(PropertyName = "Reply Status", Order = 5)]
            internal string ReplyStatus { get; set; }
        }
    }
}
