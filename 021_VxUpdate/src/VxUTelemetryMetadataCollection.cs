/*
 * Groups the metadata entries reported with one telemetry counter, together with the source and
 * counter names they belong to. Entries go in through Add, which also builds a lowercase key
 * string from the values of entries flagged as keys, joined by hyphens in insertion order. The
 * list enumerates directly and serializes as a MetadataList array of MetadataValueElement items.
 * ToString gives a one-line summary for logging.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VxUpdate
{
	[System.Serializable]
	public class VxUTelemetryMetadataCollection : IEnumerable<VxUTelemetryMetadata>, IVxUTelemetryMetadataCollection
	{
		// member variables
		private string _sourceName;
		private string _mdKeyString;
		private string _counterName;
		private List<VxUTelemetryMetadata> _mdList;

		// properties
		public string SourceName
		{
			get { return _sourceName; }
		}
		public string MDKeyString
		{
			get { return _mdKeyString; }
			// Lowercased so a key string set from outside matches the lowercase form that Add
			// builds.
			set { _mdKeyString = value.ToLower(); }
		}
		public string CounterName
		{
			get { return _counterName; }
		}
		[XmlArray("MetadataList"), XmlArrayItem(typeof(VxUTelemetryMetadata), ElementName = "MetadataValueElement")]
		public List<VxUTelemetryMetadata> MetadataList
		{
			get { return _mdList; }
			set { _mdList = value; }
		}

		// constructors
		public VxUTelemetryMetadataCollection(string sourceName, string counterName)
		{
			_sourceName = sourceName;
            _counterName = counterName;
			_mdKeyString = "";
			_mdList = new List<VxUTelemetryMetadata>();
		}
		public VxUTelemetryMetadataCollection(string sourceName, string counterName, VxUTelemetryMetadata[] values)
		{
			_sourceName = sourceName;
            _counterName = counterName;
			_mdKeyString = "";
			_mdList = new List<VxUTelemetryMetadata>();
			foreach(var tmd in values)
			{
				// Null entries and entries with empty names are skipped. Each accepted entry goes
				// through Add, so key entries also extend the key string.
				if (tmd != null && tmd.MetadataName.Length > 0)
				{
					Add(tmd);
				}
			}
		}

		// IEnumerator<VxUTelemetryMetadata> methods
		public IEnumerator<VxUTelemetryMetadata> GetEnumerator()
		{
			return (IEnumerator<VxUTelemetryMetadata>) this._mdList.GetEnumerator();
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		// public methods
		public void Add(string mdName, object mdValue, bool bIsKey)
		{
			try
			{
				// An empty name is ignored silently. Example: adding key "A1", non-key "x", then
				// key "Ok" stores all three entries and gives the key string "a1-ok".
				if (mdName.Length > 0)
				{
					_mdList.Add(new VxUTelemetryMetadata(mdName, mdValue, bIsKey));
					if (bIsKey)
					{
						if (_mdKeyString.Length == 0)
						{
							_mdKeyString = mdValue.ToString().ToLower();
						}
						else
						{
							_mdKeyString += "-";
							_mdKeyString += mdValue.ToString().ToLower();
						}
					}
				}
			}
			catch (Exception e)
			{
				// Exceptions are logged and not rethrown, so Add never fails visibly to the
				// caller.
				string sErr0 = $"VxUTelemetryMetadataCollection.Add: Error Adding metadata {mdName},{mdValue},{bIsKey}.  Error message='{e.Message}'";
				Logger.Instance.LogError(sErr0);
			}
		}

		public void Add(VxUTelemetryMetadata md)
		{
			// Copies the fields into a new entry through the other overload rather than storing md
			// itself, so key-string handling is the same for both overloads.
			Add(md.MetadataName, md.MetadataValue, md.bIsKey);
		}
		public override string ToString()
		{
			string strRet;
			strRet = $"Source = \"{_sourceName}\", KeyString = \"{_mdKeyString}\", CounterName = \"{_counterName}\"";
			int index = 0;
			foreach(var md in _mdList)
			{
				strRet += $",Metadata {index++}:="; 
				strRet += "{";
				strRet += md.ToString();
				strRet += "}";
			}
			return ( strRet );
		}
	}
}
