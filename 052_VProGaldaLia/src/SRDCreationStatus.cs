/*
 * Creation result states: NotCreated is 0, then Created, Warning and NotSupported.
 */
namespace VPro.GaldaLia
{
	public enum SRDCreationStatus
	{
		NotCreated = 0x0,
		Created,
		Warning,
		NotSupported
	}
}
