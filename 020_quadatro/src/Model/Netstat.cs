/*
 * One row of a connection table: protocol, local endpoint, foreign endpoint and state, all as
 * text. quadatroNetstat also uses this row for placeholder entries filled with "-".
 */
using Newtonsoft.Json;

namespace _quadatro.Model
{
    internal class Netstat
    {
        [JsonProperty(PropertyName = "Protocol", Order = 1)]
        internal string Protocol { get; set; }

        [JsonProperty(PropertyName = "Local Address", Order = 2)]
        internal string LocalAddress { get; set; }

        [JsonProperty(PropertyName = "Foreign Address", Order = 3)]
        internal string ForeignAddress { get; set; }

        [JsonProperty(PropertyName = "State", Order = 3)]
        internal string State { get; set; }
    }
}
