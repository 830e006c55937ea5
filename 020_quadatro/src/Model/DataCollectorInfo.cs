/*
 * Describes one collection run for JSON output. DataCollectorInfo carries the tool name, the
 * running program's version, the sanitization flag, the UTC start and end, and the status.
 * DataCollectorExtendedInfo carries request and packet settings. Every member is internal, so
 * Newtonsoft.Json writes it only because of its JsonProperty attribute, whose Order fixes where it
 * appears in the output.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace _quadatro.Model
{
    internal class DataCollectorInfo
    {
        [JsonProperty(PropertyName = "Name", Order = 1)]
        internal string Name { get; } = "QUADATRO";

        [JsonProperty(PropertyName = "Result Version", Order = 2)]
        internal string ResultVersion { get; } = Assembly.GetEntryAssembly().GetName().Version.Major.ToString() + "." +
            Assembly.GetEntryAssembly().GetName().Version.Minor.ToString() + "." +
            Assembly.GetEntryAssembly().GetName().Version.Build.ToString() + "." +
            Assembly.GetEntryAssembly().GetName().Version.Revision.ToString();

        [JsonProperty(PropertyName = "Collection Sanitized", Order = 3)]
        internal bool CollectionSanitized { get; set; }

        [JsonProperty(PropertyName = "Collection Start UTC", Order = 4)]
        internal DateTime CollectionStartUTC { get; set; }

        [JsonProperty(PropertyName = "Collection End UTC", Order = 5)]
        internal DateTime CollectionEndUTC { get; set; }

        [JsonProperty(PropertyName = "Collection Status Code", Order = 6)]
        internal int CollectionStatusCode { get; set; }

        [JsonProperty(PropertyName = "Collection Status Message", Order = 7)]
        internal string CollectionStatusMsg { get; set; }
    }

    internal class DataCollectorExtendedInfo
    {
        /// <summary>
        /// Orders jump from 1 to 5, but the serializer only compares them, so the gap does not
        /// change the output order.
        /// </summary>
        [JsonProperty(PropertyName = "Collections Requested", Order = 1)]
        internal long RequestedNumberOfCollections { get; set; }

        [JsonProperty(PropertyName = "Collection Execution", Order = 5)]
        internal long CollectionExecution { get; set; }

        [JsonProperty(PropertyName = "Collection Delay Between Executions", Order = 6)]
        internal TimeSpan CollectionDealyBetweenExecutions { get; set; }

        [JsonProperty(PropertyName = "Collection Data Packets Sent", Order = 7)]
        internal long CollectionDataPacketsSent { get; set; }

        [JsonProperty(PropertyName = "Collection Data Packet Size Bytes", Order = 8)]
        internal int CollectionDataPacketSizeBytes { get; set; }
    }
}
