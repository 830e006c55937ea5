/*
 * Top-level document shape for serialization: collector info, extended collector info and a Result
 * holding the origin host, target names, interface settings, netstat rows and endpoint data. Every
 * nested object and list is created with the instance, so callers can add to them at once without
 * null checks.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace _quadatro.Model.DTO
{
    class DRABERA_NetworkInfo
    {
        [JsonProperty(PropertyName = "Data Collector Info", Order = 1)]
        internal DataCollectorInfo DataCollectorInfo = new DataCollectorInfo();
        [JsonProperty(PropertyName = "Data Collector Extended Info", Order = 2)]
        internal DataCollectorExtendedInfo DataCollectorExtendedInfo = new DataCollectorExtendedInfo();
        [JsonProperty(PropertyName = "DRABERA Networking Collection DTO", Order = 3)]
        internal Result Results = new Result();
    }

    class Result
    {
        [JsonProperty(PropertyName = "Origination Hostname", Order = 1)]
        internal string OriginationHostname { get; set; }

        [JsonProperty(PropertyName = "Origination IP Address", Order = 2)]
        internal string OriginationIpAddress { get; set; }

        /// <summary>
        /// Several targets can be listed, one string each, holding a host name or an IP address as
        /// the key says.
        /// </summary>
        [JsonProperty(PropertyName = "Target Hostname or IP", Order = 3)]
        internal List<string> TargetHostnameOrIP = new List<string>();

        [JsonProperty(PropertyName = "Network Interface Settings", Order = 6)]
        internal List<NetworkInterface> NetworkInterfaceInfos = new List<NetworkInterface>();

        [JsonProperty(PropertyName = "Netstat -an", Order = 7)]
        internal List<Netstat> Netstats_an = new List<Netstat>();

        [JsonProperty(PropertyName = "Target End Points", Order = 7)]
        internal List<EndPoint> NetworkStatistics = new List<EndPoint>();

    }
}
