/*
 * Summary of one collection run from a host: its name and address, UTC start and end, a status
 * code and message, and the ping statistics gathered, serialized by Newtonsoft.Json under readable
 * key names.
 */
using Newtonsoft.Json;
using System;

namespace _quadatro.Model
{
    class DRABERA_NetworkInfo
    {
        /// <summary>
        /// Newtonsoft.Json serializes these internal members because JsonProperty marks them.
        /// </summary>
        [JsonProperty(PropertyName = "Origination Host Name", Order = 1)]
        internal string OriginationHostname { get; set; }

        [JsonProperty(PropertyName = "Origination IP Address", Order = 2)]
        internal string OriginationIpAddress { get; set; }

        [JsonProperty(PropertyName = "Collection Start UTC", Order = 3)]
        internal DateTime CollectionStartUTC { get; set; }

        [JsonProperty(PropertyName = "Collection End UTC", Order = 3)]
        internal DateTime CollectionEndUTC { get; set; }

        [JsonProperty(PropertyName = "Collection Status Code", Order = 4)]
        internal int CollectionStatusCode { get; set; }

        [JsonProperty(PropertyName = "Collection Status Message", Order = 5)]
        internal string CollectionStatusMsg { get; set; }

        /// <summary>
        /// Starts as an empty PingStatistics, so it is not null unless replaced.
        /// </summary>
        [JsonProperty(PropertyName = "Ping Reply Statistics", Order = 6)]
        internal PingStatistics PingReplyStatistics = new PingStatistics();
    }
}
