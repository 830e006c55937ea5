using System.Security.Permissions;

namespace Org.Mentalis.Utilities
{
	/// <summary>
	/// Specifies options for restarting a machine.
	/// </summary>
	public enum RestartOptions
	{
		/// <summary>
		/// Close all the windows and log off.
		/// </summary>
		LogOff = 0,

		/// <summary>
		/// Shut down the system and turn off the power.
		/// </summary>
		PowerOff = 0x00000008,

		/// <summary>
		/// Close all the windows, log off and restart.
		/// </summary>
		Reboot = 0x00000002,

		/// <summary>
		/// Shut down the system.
		/// </summary>
		ShutDown = 0x00000001,

		/// <summary>
		/// Suspend the machine.
		/// </summary>
		Suspend = -0x00000001,

		/// <summary>
		/// Hibernate the machine.
		/// </summary>
		Hibernate = -0x00000002,
	}
}
