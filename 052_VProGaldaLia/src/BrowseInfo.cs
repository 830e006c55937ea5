/*
 * Browse-dialog settings laid out sequentially for interop, so the field order defines the native
 * layout.
 */
using System;
using System.Runtime.InteropServices;

namespace VPro.GaldaLia
{
	internal struct BrowseInfo
	{
		public IntPtr hwndOwner;

		public IntPtr pidlRoot;

		[MarshalAs(UnmanagedType.LPTStr)]
		public string displayname;

		[MarshalAs(UnmanagedType.LPTStr)]
		public string title;

		public int flags;

		/// <summary>
		/// Marshalled as a native function pointer, so the delegate must stay referenced while
		/// native code can call it.
		/// </summary>
		[MarshalAs(UnmanagedType.FunctionPtr)]
		public BrowseCallBackProc callback;

		public IntPtr lparam;

		public int image;
	}
}
