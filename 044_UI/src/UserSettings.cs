using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace UI
{
	/// <summary>
	/// Per-user window and sidebar state; a zero size or location means not saved yet. Each form
	/// or sidebar sets SettingsKey to its name.
	/// </summary>
	public sealed class UserSettings : ApplicationSettingsBase
	{
		[UserScopedSetting, DefaultSettingValue("0, 0"), DebuggerNonUserCode]
		public Point ClassicWizardLocation
		{
			get { return (Point)this["ClassicWizardLocation"]; }
			set { this["ClassicWizardLocation"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0, 0"), DebuggerNonUserCode]
		public Size ClassicWizardSize
		{
			get { return (Size)this["ClassicWizardSize"]; }
			set { this["ClassicWizardSize"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0, 0"), DebuggerNonUserCode]
		public Point RandomAccessDialogLocation
		{
			get { return (Point)this["RandomAccessDialogLocation"]; }
			set { this["RandomAccessDialogLocation"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0, 0"), DebuggerNonUserCode]
		public Size RandomAccessDialogSize
		{
			get { return (Size)this["RandomAccessDialogSize"]; }
			set { this["RandomAccessDialogSize"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("False"), DebuggerNonUserCode]
		public bool SidebarCollapsed
		{
			get { return (bool)this["SidebarCollapsed"]; }
			set { this["SidebarCollapsed"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("True"), DebuggerNonUserCode]
		public bool SidebarGroupExpanded
		{
			get { return (bool)this["SidebarGroupExpanded"]; }
			set { this["SidebarGroupExpanded"] = value; }
		}

		[UserScopedSetting, DefaultSettingValue("0"), DebuggerNonUserCode]
		public int SidebarWidth
		{
			get { return (int)this["SidebarWidth"]; }
			set { this["SidebarWidth"] = value; }
		}
	}
}
