using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Org.Mentalis.Utilities
{
	/// <summary>
	/// Represents a locally unique identifier (LUID) and its attributes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct LUID_AND_ATTRIBUTES
	{
		/// <summary>
		/// Specifies an LUID value.
		/// </summary>
		public LUID pLuid;

		/// <summary>
		/// Specifies attributes of the LUID. This value contains up to 32 one-bit flags.
		/// </summary>
		public int Attributes;
	}
}
