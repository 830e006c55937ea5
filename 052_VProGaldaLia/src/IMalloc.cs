/*
 * Managed view of the standard COM memory allocator interface, identified by its well-known IID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VPro.GaldaLia
{
	[ComImport]
	[Guid("00000002-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IMalloc
	{
		/// <summary>
		/// PreserveSig passes native results through unchanged instead of turning failure HRESULTs
		/// into exceptions; the method order must match the native vtable.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		IntPtr Alloc(IntPtr cb);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		IntPtr Realloc(IntPtr pv, IntPtr cb);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void Free(IntPtr pv);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		IntPtr GetSize(IntPtr pv);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		int DidAlloc(IntPtr pv);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		void HeapMinimize();
	}
}
