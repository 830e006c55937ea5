/*
 * COM-visible result codes; SUCCESS is 0 and each error code follows in declaration order.
 */
using System.Runtime.InteropServices;

namespace VPro.GaldaLia
{
	[ComVisible(true)]
	public enum StatusMessage
	{
		SUCCESS,
		ERR_CONNECTING,
		ERR_GENERIC,
		ERR_SHOWING_DIALOG,
		ERR_FORMTYPE_REQUIRED,
		ERR_DRIVE_REQUIRED,
		ERR_IMAGEFILE_REQUIRED
	}
}
