/*
 * Callback type that updates status text together with an integer progress value.
 */
namespace VPro.GaldaLia
{
	public delegate void SetStatusBarInfo(string text, int progress);
}
