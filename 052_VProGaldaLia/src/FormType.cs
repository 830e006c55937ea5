/*
 * Lists the dialogs and wizards that can be requested and is exposed to COM; members take implicit
 * values 0 through 15, so inserting or reordering members changes the numbers COM callers use.
 */
using System.Runtime.InteropServices;

namespace VPro.GaldaLia
{
	[ComVisible(true)]
	public enum FormType
	{
		BackupMyComputerNowDlg,
		ShowProgressDlg,
		AboutDlg,
		ExportWizard,
		ViewEventsDlg,
		OptionsWizard,
		RestoreComputerDlg,
		RestoreFilesDlg,
		ExploreRestorePointsDlg,
		CopyDriveWizard,
		HelpDlg,
		EnforceQuotaDlg,
		PushbuttonConfigDlg,
		AddInitialProtectionDlg,
		DriveBackUpDlg,
		MoveBackUpLocationDlg
	}
}
