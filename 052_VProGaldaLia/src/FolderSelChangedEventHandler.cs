/*
 * Event handler signature that carries FolderSelChangedEventArgs alongside the sender.
 */
namespace VPro.GaldaLia
{
	public delegate void FolderSelChangedEventHandler(object sender, FolderSelChangedEventArgs e);
}
