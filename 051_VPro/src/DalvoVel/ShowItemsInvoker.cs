/*
 * Declares a delegate type for methods that take an object array.
 */
namespace VPro.DalvoVel
{
	/// <summary>
	/// Matching methods return nothing; the whole batch arrives as one array.
	/// </summary>
	public delegate void ShowItemsInvoker(object[] items);
}
