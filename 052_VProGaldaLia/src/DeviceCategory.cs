/*
 * Tells the two device kinds apart, CD as 0 and USB as 1.
 */
namespace VPro.GaldaLia
{
	public enum DeviceCategory
	{
		CD = 0x0,
		USB = 0x1
	}
}
