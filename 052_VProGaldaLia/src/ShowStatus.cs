/*
 * Callback type that reports a status description with an integer progress value.
 */
namespace VPro.GaldaLia
{
	public delegate void ShowStatus(string description, int progress);
}
