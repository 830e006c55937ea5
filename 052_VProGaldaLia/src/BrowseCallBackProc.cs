/*
 * Signature for a native callback that receives a window handle, a message code and two
 * pointer-sized values.
 */
using System;

namespace VPro.GaldaLia
{
	internal delegate int BrowseCallBackProc(IntPtr hwnd, int msg, IntPtr lp, IntPtr wp);
}
