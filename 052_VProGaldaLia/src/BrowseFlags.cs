/*
 * Bit flags for configuring a browse dialog; each member is one distinct bit, so options combine
 * with bitwise OR.
 */
using System;

namespace VPro.GaldaLia
{
	/// <summary>
	/// The values 1024 and 2048 are not used; for example, ShowTextBox | NewDialogStyle gives 16 +
	/// 64 = 80.
	/// </summary>
	[Flags]
	public enum BrowseFlags
	{
		RestrictToFilesystem = 1,
		RestrictToDomain = 2,
		ShowStatusText = 4,
		RestrictToSubfolders = 8,
		ShowTextBox = 16,
		ValidateSelection = 32,
		NewDialogStyle = 64,
		BrowseIncludeURLs = 128,
		AddUsageHint = 256,
		NoNewFolderButton = 512,
		BrowseForComputer = 4096,
		BrowseForPrinter = 8192,
		BrowseForEverything = 16384,
		ShowShareable = 32768
	}
}
