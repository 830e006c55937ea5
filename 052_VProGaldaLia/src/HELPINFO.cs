/*
 * Help-request data: size, context type, control id, handles and mouse position.
 */
using System;
using System.Drawing;

namespace VPro.GaldaLia
{
	public struct HELPINFO
	{
		public uint cbSize;

		public int iContextType;

		public int iCtrlId;

		public IntPtr hItemHandle;

		public IntPtr dwContextId;

		public Point MousePos;
	}
}
