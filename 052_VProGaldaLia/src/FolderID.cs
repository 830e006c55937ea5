/*
 * Named numeric identifiers for standard shell folders; the values are explicit and
 * non-contiguous, so each name stands for a fixed number.
 */
namespace VPro.GaldaLia
{
	public enum FolderID
	{
		Desktop = 0x0,
		Printers = 0x4,
		MyDocuments = 0x5,
		Favorites = 0x6,
		Recent = 0x8,
		SendTo = 0x9,
		StartMenu = 0xb,
		MyComputer = 0x11,
		NetworkNeighborhood = 0x12,
		Templates = 0x15,
		MyPictures = 0x27,
		NetAndDialUpConnections = 0x31
	}
}
