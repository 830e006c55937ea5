namespace Gardetec.Diag.Framework.Grid {
	/// <summary>
	/// A header of a grid column
	/// </summary>
	public class ExpanderHeader : Header {
		/// <summary>
		/// Constructor
		/// </summary>
		public ExpanderHeader() {
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text">text</param>
		public ExpanderHeader(string text) : base(text) {
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text">text</param>
		/// <param name="shFont">font</param>
		public ExpanderHeader(string text, ShFont shFont)
			: base(text, shFont) {
		}
	}
}
