using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Management;

namespace UI.UsageAnalysis
{
	[Serializable]
	public class Context
	{
		private string mAppID;
		private string mAppFeatures;
		private string mHash1;
		private string mHash2;

		private bool mAllowMods = true;

		[XmlAttribute]
		public string AppID
		{
			get { return mAppID; } set { mAppID = value; }
		}

		[XmlAttribute]
		public string AppFeatures
		{
			get { return mAppFeatures; } set { mAppFeatures = value; }
		}

		[XmlAttribute]
		public string Hash1
		{
			// The setter throws InvalidOperationException only on a locked context, which in this
			// code is the active one.
			get { return mHash1; } set { if (mAllowMods) mHash1 = value; else throw new InvalidOperationException(); }
		}

		[XmlAttribute]
		public string Hash2
		{
			get { return mHash2; } set { if (mAllowMods) mHash2 = value; else throw new InvalidOperationException(); }
		}

		private static Context theActiveContext;

		public static Context ActiveContext
		{
			get
			{
				if (theActiveContext == null)
				{
					theActiveContext = new Context();
					theActiveContext.mHash1 = Util.GetPrintableOneWayHash(SystemInformation.UserDomainName + "\\" + SystemInformation.UserName);
					theActiveContext.mHash2 = Util.GetPrintableOneWayHash(SystemInformation.ComputerName + Util.MacAddress);
					theActiveContext.AppID = Util.AppID;
					theActiveContext.mAllowMods = false;
				}

				return theActiveContext;
			}
		}

		public override bool Equals(object obj)
		{
			if (obj is Context)
			{
				Context other = obj as Context;
				// Equality needs both hashes and AppID. GetHashCode uses only the hashes, which
				// still agrees because equal objects share them.
				return
					other.mHash1 == mHash1 &&
					other.Hash2 == mHash2 &&
					other.AppID == mAppID;
			}

			return false;
		}

		public override int GetHashCode()
		{
			return (string.IsNullOrEmpty(mHash1) ? 0 : mHash1.GetHashCode())
					+ (string.IsNullOrEmpty(mHash2) ? 0 : mHash2.GetHashCode());
		}
	}
}
