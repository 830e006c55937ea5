using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Org.Mentalis.Utilities
{
	/// <summary>
	/// Describes a locally unique identifier (LUID).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct LUID
	{
		/// <summary>
		/// Specifies the low order 32 bits.
		/// </summary>
		public int LowPart;

		/// <summary>
		/// Specifies the high order 32 bits.
		/// </summary>
		public int HighPart;
	}
}
