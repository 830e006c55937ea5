/*
 * Wraps a driver record from SreAPICom with a must-be-mined flag, a 64-bit flag and a folder
 * location, and gives it a display name. The constructor derives the 64-bit flag from the platform
 * string and, when the record has no .sys file name, fills one in from its file list. ToString
 * tries the description first, then the last path segment of DriverLocation, then the class GUID.
 */
#region

using System;

#endregion

namespace VPro.GaldaLia
{
	[Serializable]
	public class DriverItem
	{
		private SreAPICom.IDriverInfo m_Item;
		private bool m_driverMustBeMined;
		private bool m_Is64BitDriver;
		private string m_driverLocation;

		public SreAPICom.IDriverInfo Item
		{
			get { return m_Item; }
			set { m_Item = value; }
		}

		public bool DriverMustBeMined
		{
			get { return m_driverMustBeMined; }
			set { m_driverMustBeMined = value; }
		}

		public bool Is64BitDriver
		{
			get { return this.m_Is64BitDriver; }
			set { this.m_Is64BitDriver = value; }
		}

		public string DriverLocation
		{
			get { return this.m_driverLocation; }
			set { this.m_driverLocation = value; }
		}

		public DriverItem(SreAPICom.IDriverInfo item, bool driverMustBeMined)
		{
			Item = item;
			DriverMustBeMined = driverMustBeMined;
			// Any platform string containing "64", such as "x64" or "amd64", marks the driver as
			// 64-bit.
			if (item.sPlatformType.Contains("64"))
			{
				this.Is64BitDriver = true;
			}
			else
			{
				this.Is64BitDriver = false;
			}
			if (string.IsNullOrEmpty(Item.sDriversysFile))
			    Item.sDriversysFile = GetSysDriverFile();

			this.DriverLocation = "";
		}
		

		/// <summary>
		/// Returns the first entry in vDrvFileNames that ends in ".SYS" in any letter case, or an
		/// empty string when the list is null or has no match.
		/// </summary>
		private string GetSysDriverFile()
		{
			if (Item.vDrvFileNames != null)
			{
				foreach (string drvFile in (Array) Item.vDrvFileNames)
				{
					if (drvFile.ToUpper().EndsWith(".SYS"))
					{
						return drvFile;
					}
				}
			}

			return String.Empty;
		}

		public DriverItem()
		{
		}

		public override string ToString()
		{

			string retString;
			retString = m_Item.sDescription;

			if (string.IsNullOrEmpty(retString)) // thig that doesn't have a Descrition
			{
				if (!(string.IsNullOrEmpty(DriverLocation)))
				{
					// The split is on both backslash and slash, so "C:\drv\net/e1000" yields
					// "e1000".
					string[] driverLocationList = DriverLocation.Split("\\/".ToCharArray());
					int driverLocationListLength = driverLocationList.Length;
					retString = driverLocationList[driverLocationListLength - 1];
				}
				else
				{
					// driver does not have a description, or folder location. Very rare
					retString = m_Item.sClassGuid;
				}
			}

			return retString;
		}
	}
}
