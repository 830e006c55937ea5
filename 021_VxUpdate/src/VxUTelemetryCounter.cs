/*
 * Holds one named count for a source, keeps its key inside a metadata collection, and is shaped
 * for XML serialization, with source, key and timestamp written as attributes. The timestamp is
 * set only by a constructor or its setter, so neither Count nor ++ refreshes it.
 */
using System;
using System.Xml.Serialization;

namespace VxUpdate
{
    [Serializable]
    public class VxUTelemetryCounter : IVxUTelemetryCounter
    {
        int _count;

        VxUTelemetryMetadataCollection _metadata;

        string _sourceName;

        DateTime _lastUpdateDT;

        string _counterName;

        public string CounterName
        {
            get
            {
                return _counterName;
            }
            set
            {
                _counterName = value;
            }
        }       

        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
            }
        }

        [XmlAttribute]
        public string SourceName
        {
            get
            {
                return _sourceName;
            }
            set
            {
                _sourceName = value;
            }
        }
        /// <summary>
        /// The key is stored in the metadata object, not in this class. The setter lowercases it,
        /// so "ABC" reads back as "abc", and a null value throws on ToLower.
        /// </summary>
        [XmlAttribute]
        public string CounterKeyString
        {
            get
            {
                return _metadata.MDKeyString;
            }
            set
            {
                _metadata.MDKeyString = value.ToLower();
            }
        }
        [XmlAttribute]
        public DateTime LastUpdateDT
        {
            get
            {
                return _lastUpdateDT;
            }
            set
            {
                _lastUpdateDT = value;
            }
        }

        public VxUTelemetryMetadataCollection MetadataCollection { get { return _metadata; } }

        public VxUTelemetryCounter()
        {
            _count = 0;
            // Creates the metadata up front so the CounterKeyString setter has an object to write
            // into when a serializer fills a parameterless instance.
            _metadata = new VxUTelemetryMetadataCollection("", "");
            _counterName = "";
            _sourceName = "";
            _lastUpdateDT = DateTime.Now;
        }       

        public VxUTelemetryCounter(string sourceName, string counterName, int count, VxUTelemetryMetadataCollection values)
        {
            _count = count;
            // The collection is kept as given. If it is null, reading CounterKeyString or calling
            // ToString throws.
            _metadata = values;
            _counterName = counterName;
            _sourceName = sourceName;
            _lastUpdateDT = DateTime.Now;
        }

        /// <summary>
        /// increment the count of this counter
        /// </summary>
        public static VxUTelemetryCounter operator ++(VxUTelemetryCounter rhs)
        {
            // Changes the operand in place and returns the same instance, so both c++ and ++c
            // leave the shared counter incremented.
            rhs._count++;
            return rhs;
        }

        public override string ToString()
        {
            // Joins the parts with no separator. For example, "app", "hits" and "k1" give
            // "apphitsk1", followed by the time formatted in the current culture.
            return this._sourceName + this._counterName + CounterKeyString + this._lastUpdateDT.ToString();
        }

    }
}
