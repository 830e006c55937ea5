/*
 * One ping attempt as written out by Newtonsoft.Json: the target, who replied, payload sizes,
 * round trip time, TTL, don't-fragment flag and status, plus figures for the local outbound
 * interface and a timestamp. Bandwidth.SymmetricLink fills host and status on every record and the
 * reply fields only on success, so failed attempts keep 0, false and null there.
 */
using Newtonsoft.Json;
using System;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace _quadatro.Model
{
    class PingReplyInfo
    {
        [JsonProperty(PropertyName = "Remote Host", Order = 1)]
        internal string TargetHost { get; set; }

        [JsonProperty(PropertyName = "Reply from", Order = 2)]
        internal string ReplyFrom { get; set; }

        [JsonProperty(PropertyName = "Bytes Sent", Order = 3)]
        internal long BytesSent { get; set; }

        [JsonProperty(PropertyName = "Bytes Received", Order = 4)]
        internal long BytesReceived { get; set; }

        /// <summary>
        /// Milliseconds as reported by PingReply.RoundtripTime, and 0 for a failed attempt in
        /// Bandwidth.
        /// </summary>
        [JsonProperty(PropertyName = "RTT (ms)", Order = 5)]
        internal long RTT_ms { get; set; }

        [JsonProperty(PropertyName = "TTL", Order = 6)]
        internal long TTL { get; set; }

        [JsonProperty(PropertyName = "Do Not Fragement", Order = 7)]
        internal bool DontFragement { get; set; }

        [JsonProperty(PropertyName = "Status", Order = 8)]
        internal string Status { get; set; }

        [JsonProperty(PropertyName = "Local Outbound Interface Speed (Bytes)", Order = 9)]
        internal long LocalOutboundInterfaceSpeedBytes { get; set; }

        [JsonProperty(PropertyName = "Local Outbound Interface Bytes Sent", Order = 10)]
        internal long LocalOutboundInterfaceBytesSent { get; set; }

        [JsonProperty(PropertyName = "Local Outbound Interface Bytes Received", Order = 11)]
        internal long LocalOutboundInterfaceBytesReceived { get; set; }

        [JsonProperty(PropertyName = "Local Outbound Interface IP Address", Order = 8)]
        internal string LocalOutboundInterfaceIpAddress { get; set; } = "0.0.0.0";

        /// <summary>
        /// Stamped with UTC time when the object is constructed, not when a reply arrived.
        /// </summary>
        [JsonProperty(PropertyName = "Date Time", Order = 11)]
        internal DateTime DateTime { get; set; } = DateTime.UtcNow;
    }
}
