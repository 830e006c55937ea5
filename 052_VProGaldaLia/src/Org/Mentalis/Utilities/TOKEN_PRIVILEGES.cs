using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Org.Mentalis.Utilities
{
	/// <summary>
	/// Contains information about a set of privileges for an access token.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct TOKEN_PRIVILEGES
	{
		/// <summary>
		/// Specifies the number of entries in the Privileges array.
		/// </summary>
		public int PrivilegeCount;

		/// <summary>
		/// Specifies an array of LUID_AND_ATTRIBUTES.
		/// </summary>
		public LUID_AND_ATTRIBUTES Privileges;
	}
}
