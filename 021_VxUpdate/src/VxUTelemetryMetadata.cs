/*
 * Represents one named piece of telemetry metadata: a name, a value of any type, and a flag saying
 * whether the value takes part in the owning collection's key string. Name and flag serialize as
 * XML attributes and the value as an element. Equality compares all three fields, with the value
 * compared through its own Equals. The hash code XORs the three hashes, so equal items hash alike.
 * The == operator treats two nulls as equal.
 */
using System.Xml.Serialization;

namespace VxUpdate
{
	[System.Serializable]
	public class VxUTelemetryMetadata
	{
		// member variables
		private string _mdName;
		private object _mdValue;
		private bool _bIsKey;

		// properties
		[XmlAttribute]
		public string MetadataName
		{
			get { return _mdName; }
			set { _mdName = value; }
		}
		public object MetadataValue
		{
			get { return _mdValue; }
			set { _mdValue = value; }
		}
		[XmlAttribute]
		public bool bIsKey
		{
			get { return _bIsKey; }
			set { _bIsKey = value; }
		}

		// constructors
		public VxUTelemetryMetadata()
		{
			_mdName = "";
			_mdValue = null;
			_bIsKey = false;
		}
		public VxUTelemetryMetadata(string name, object oValue, bool bIsKey)
		{
			_mdName = name;
			_mdValue = oValue;
			_bIsKey = bIsKey;
		}

		// overrides
        public override string ToString()
		{
			return ( "name=\"" + _mdName + "\", value=\"" + _mdValue.ToString() + "\", iskey=\"" + _bIsKey.ToString() + "\"" );
		}
		public override bool Equals(object obj)
		{
			// If parameter is null return false.
			if (object.ReferenceEquals(obj, null) || this.GetType() != obj.GetType())
				return false;

			VxUTelemetryMetadata vxuCI = (VxUTelemetryMetadata)obj;
			return ( _mdName == vxuCI._mdName && _mdValue.Equals(vxuCI._mdValue) && _bIsKey == vxuCI._bIsKey);
		}
		public static bool operator == (VxUTelemetryMetadata lhs, VxUTelemetryMetadata rhs)
		{
			if (object.ReferenceEquals(lhs, null))
				return object.ReferenceEquals(rhs, null);
			return lhs.Equals(rhs);
		}
		public static bool operator != (VxUTelemetryMetadata lhs, VxUTelemetryMetadata rhs)
		{
			return ! (lhs == rhs);
		}
		public override int GetHashCode()
		{
			return ( _mdName.GetHashCode() ^  _mdValue.GetHashCode() ^ _bIsKey.GetHashCode() );
		}
	}
}
