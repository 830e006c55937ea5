/*
 * Event handler signature that carries IUnknownObtainedEventArgs alongside the sender.
 */
namespace VPro.GaldaLia
{
	public delegate void IUnknownObtainedEventHandler(object sender, IUnknownObtainedEventArgs args);
}
