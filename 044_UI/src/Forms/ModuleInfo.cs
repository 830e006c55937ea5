/*
 * Holds a read-only description of an installed module (name, versions, licensee, install date and
 * path, optional licence text) plus an icon for display. The constructors set every field except
 * managementSystem, which alone has a setter. AboutEventArgs carries an instance through an event.
 */
#region Using directives

using System;
using System.Drawing;

#endregion

namespace UI.Forms
{
	public class ModuleInfo
	{
		private Icon icon;
		private string name;
		private string version;
		private string sunsetVersion;
		private string moduleName;
		private string licensedToCompany;
		private DateTime moduleInstallDate;
		private string moduleInstallPath;
		private string licenseInfo;
		private bool showLicense;
		/// <summary>
		/// No constructor sets this, so it stays null until the ManagementSystem setter is called.
		/// </summary>
		private string managementSystem;

		/// <summary>
		/// Leaves all fields at their defaults: strings null, showLicense false, moduleInstallDate
		/// DateTime.MinValue.
		/// </summary>
		public ModuleInfo()
		{
		}

		/// <summary>
		/// Chains to the full constructor with no licence text and showLicense false.
		/// </summary>
		public ModuleInfo(Icon icon, string name, string version, string sunsetVersion, string moduleName,
			string licensedToCompany, DateTime moduleInstallDate, string moduleInstallPath)
			: this(icon, name, version, sunsetVersion, moduleName, licensedToCompany, moduleInstallDate, moduleInstallPath, null, false) { }

		public ModuleInfo(Icon icon, string name, string version, string sunsetVersion, string moduleName,
			string licensedToCompany, DateTime moduleInstallDate, string moduleInstallPath,
			string licenseInfo, bool showLicense)
		{
			this.icon = icon;
			this.name = name;
			this.version = version;
			this.sunsetVersion = sunsetVersion;
			this.moduleName = moduleName;
			this.licensedToCompany = licensedToCompany;
			this.moduleInstallDate = moduleInstallDate;
			this.moduleInstallPath = moduleInstallPath;
			this.licenseInfo = licenseInfo;
			this.showLicense = showLicense;

		}

		public override string ToString()
		{
			// Null strings concatenate as empty, which leaves doubled spaces. ToLocalTime treats
			// an Unspecified date as UTC before the culture's long date format is applied.
			// licenseInfo is appended regardless of showLicense, while icon and managementSystem
			// are omitted.
			return name + " " + version + " " + sunsetVersion + " " + moduleName + " " + licensedToCompany + " "
				+ moduleInstallDate.ToLocalTime().ToLongDateString() + " " + moduleInstallPath + " " + licenseInfo;
		}

		#region Data Member Accessors

		public Icon Icon
		{
			get { return icon; }
		}

		public string Name
		{
			get { return name; }
		}

		public string Version
		{
			get { return version; }
		}

		public string SunsetVersion
		{
			get { return sunsetVersion; }
		}

		public string ModuleName
		{
			get { return moduleName; }
		}

		public string LicensedToCompany
		{
			get { return licensedToCompany; }
		}

		public DateTime ModuleInstallDate
		{
			get { return moduleInstallDate; }
		}

		public string ModuleInstallPath
		{
			get { return moduleInstallPath; }
		}

		public string LicenseInfo
		{
			get { return licenseInfo; }
		}

		public bool ShowLicense
		{
			get { return showLicense; }
		}

		public string ManagementSystem
		{
			get { return managementSystem; }
			set { managementSystem = value; }
		}
		#endregion
	}
}
