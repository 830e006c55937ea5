/*
 * Groups the per-hop statistics for one named route; the hop list starts empty, so it serializes
 * as an empty array rather than null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace _quadatro.Model
{
    internal class EndPoint
    {
        [JsonProperty(PropertyName = "Route Name", Order = 1)]
        internal string RouteName { get; set; }

        [JsonProperty(PropertyName = "Hop Statistics", Order = 2)]
        internal List<HopStatistic> hopStatistics = new List<HopStatistic>();
    }
}
