/*
 * Callback type that receives an array of object items.
 */
namespace VPro.GaldaLia
{
	public delegate void ShowItemsInvoker(object[] items);
}
