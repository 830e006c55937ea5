/*
 * Shared helpers: a lazily created SHA-1 hasher, a MAC address looked up through WMI, an app ID
 * taken from the entry module, and a data folder under the common application data path. It also
 * provides XML serialization helpers that report failure by returning false or null instead of
 * throwing.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography;
using System.Management;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace UI.UsageAnalysis
{
	internal class Util
	{
		private static HashAlgorithm mOneWayHasher;

		internal static HashAlgorithm OneWayHasher
		{
			get
			{
				if (mOneWayHasher == null)
				{
					mOneWayHasher = SHA1.Create();
				}

				return mOneWayHasher;
			}
		}

		internal static string MacAddress
		{
			get
			{
				string retval = "";
				try
				{
					ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
					ManagementObjectCollection moc = mc.GetInstances();
					foreach (ManagementObject mo in moc)
					{
						if ((bool)mo["IPEnabled"])
						{
							retval = mo["MacAddress"].ToString();
						}
						mo.Dispose();
						// Stops at the first IP-enabled adapter with an address; any WMI failure
						// leaves the empty string.
						if (!string.IsNullOrEmpty(retval))
							break;
					}
				}
				catch
				{
				}

				return retval;
			}
		}

		internal static byte[] GetOneWayHash(string s)
		{ 
			return OneWayHasher.ComputeHash(Encoding.UTF8.GetBytes(s)); 
		}

		internal static string GetPrintableOneWayHash(string s)
		{
			// SHA-1 gives 20 bytes, which encode to 28 Base64 characters ending in one '='.
			// Dropping it and swapping '+' and '/' leaves 27 characters usable in file names.
			s = Convert.ToBase64String(GetOneWayHash(s));
			if (s.EndsWith("="))
				s = s.Substring(0, s.Length - 1);
			s = s.Replace('+', '!').Replace('/', '-');
			return s;
		}

		private static string appID;

		public static string AppID
		{
			get
			{
				if (appID == null)
					appID = Assembly.GetEntryAssembly().GetModules()[0].ModuleVersionId.ToString();

				return appID;
			}
		}

		#region XML Serialization

		private static string dataFolder;

		public static string DataFolder
		{
			get
			{
				if (dataFolder == null)
				{
					string baseFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
					string appName = Assembly.GetEntryAssembly().FullName;
					// FullName starts with the simple name before the first ", ", so "MyApp,
					// Version=..." gives "MyApp".
					appName = appName.Substring(0, appName.IndexOf(", "));
					dataFolder = baseFolder + "\\Gardetec\\" + appName + "\\";
					if (!Directory.Exists(dataFolder))
						Directory.CreateDirectory(dataFolder);
				}
				return dataFolder;
			}
		}

		internal static bool SerializeToXml(object o, string path)
		{
			bool retval = true;

			try
			{
				TextWriter writer = new StreamWriter(path);
				XmlSerializer x = new XmlSerializer(o.GetType());
				x.Serialize(writer, o);
				writer.Close();
			}

			catch (Exception)
			{
				retval = false;
			}

			return retval;
		}

		internal static T DeserializeFromXml<T>(string path) where T : class
		{ 
			T retval = default(T);

			try
			{
				TextReader reader = new StreamReader(path);
				XmlReaderSettings settings = new XmlReaderSettings();
				// DTDs are refused and no resolver is set, so the file cannot pull in external
				// content.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				XmlSerializer x = new XmlSerializer(typeof(T));
				retval = x.Deserialize(XmlReader.Create(reader, settings)) as T;
				reader.Close();
			}

			catch (Exception)
			{
			}

			return retval;
		}

		#endregion
	}
}
