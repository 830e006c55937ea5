using System;
using System.Runtime.InteropServices;
using VProObj;

namespace VPro.GaldaLia
{
	/// <summary>
	/// The features the engine's licence allows: every one needs an installed (or trial) licence
	/// that has not expired; without one the gates stay closed.
	/// </summary>
	public class LicensingAbilities : VProAuto.ILicensing
	{
		private readonly bool m_bLicensed;
		private readonly bool m_bIncremental;
		private readonly string m_LicenseType = "";

		public LicensingAbilities(VProConnection conn)
		{
			try
			{
				AgentLicense license = conn == null || conn.Protector == null ? null : conn.Protector.License as AgentLicense;
				if (license != null)
				{
					m_bLicensed = (license.LicenseInstalled || license.TrialVersion) && !license.Expired;
					m_LicenseType = license.LicenseType ?? "";
				}
				AgentAbilities abilities = m_bLicensed ? conn.Protector.Abilities as AgentAbilities : null;
				m_bIncremental = m_bLicensed && (abilities == null || abilities.IncrementalImages);
			}
			catch (COMException)
			{
				m_bLicensed = false;
			}
		}

		public bool IsBackupSchedulingEnabled { get { return m_bLicensed; } }
		public bool IsFileAndFolderBackupEnabled { get { return m_bLicensed; } set { } }
		public bool IsOffsiteCopyEnabled { get { return m_bLicensed; } }
		public bool IsIncrementalImagesEnabled { get { return m_bIncremental; } }
		public bool IsImageCompressionEnabled { get { return m_bLicensed; } }
		public bool IsDataDedupeEnabled { get { return m_bLicensed; } }
		public bool IsTOCEnabled { get { return m_bLicensed; } }

		/// <summary>A product sold with a limited option set names it in its licence type.</summary>
		public bool IsLimitedOptionProduct()
		{
			return m_LicenseType.IndexOf("LIMITED", StringComparison.OrdinalIgnoreCase) >= 0;
		}

		public bool IsLimitedOptionProductUpgradedToFull()
		{
			return IsLimitedOptionProduct() && m_bLicensed && m_LicenseType.IndexOf("FULL", StringComparison.OrdinalIgnoreCase) >= 0;
		}
	}
}
