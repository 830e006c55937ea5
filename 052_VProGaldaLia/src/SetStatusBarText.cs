/*
 * Callback type that takes a single string of status text.
 */
namespace VPro.GaldaLia
{
	public delegate void SetStatusBarText(string text);
}
