namespace Gardetec.Diag.Framework.Grid {
	/// <summary>
	/// A header of a grid column
	/// </summary>
	public class StatusHeader : Header {
		/// <summary>
		/// Constructor
		/// </summary>
		public StatusHeader() {
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text">text</param>
		public StatusHeader(string text) : base(text) {
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text">text</param>
		/// <param name="shFont">font</param>
		public StatusHeader(string text, ShFont shFont)
			: base(text, shFont) {
		}
	}
}
