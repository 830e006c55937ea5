/*
 * COM-exposed entry point with a fixed GUID that shows a dialog and returns a StatusMessage.
 */
using System;
using System.Runtime.InteropServices;

namespace VPro.GaldaLia
{
	[ComVisible(true)]
	[Guid("09A7F3C9-17DD-4b4e-9DE0-CEB1DA757C3D")]
	public interface IGaldaLia
	{
		StatusMessage ShowDialog(FormType frmType, object iProtectorAuto, string Drive, string ImageFile);
	}
}
