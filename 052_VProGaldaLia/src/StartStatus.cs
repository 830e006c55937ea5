/*
 * Callback type that takes no parameters and returns nothing.
 */
namespace VPro.GaldaLia
{
	public delegate void StartStatus();
}
