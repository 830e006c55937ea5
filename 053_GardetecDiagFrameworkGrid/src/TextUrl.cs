using System.Collections.Generic;
using Interfaces;

namespace Gardetec.Diag.Framework.Grid {
	/// <summary>
	/// A text cell of a grid that holds links
	/// </summary>
	public class TextUrl: TextCell {
		/// <summary>
		/// links of the cell
		/// </summary>
		public List<Url> Urls { get; set; }
		/// <summary>
		/// constructor
		/// </summary>
		public TextUrl() {
			Init();
		}
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="text">texto</param>
		public TextUrl(string text): base(text) {
			Init();
		}
		/// <summary>
		/// Both constructors call this, so Urls starts as an empty list, never null.
		/// </summary>
		private void Init() {
			Urls = new List<Url>();
		}
		/// <summary>
		/// Get cell text
		/// </summary>
		/// <param name="local">local database</param>
		/// <param name="sdb">system database</param>
		/// <param name="translate">interface for app specific translations</param>
		/// <returns></returns>
		public override string GetCellText(DbLang local, DbLang sdb, ITranslate translate) {
			var ret = base.GetCellText(local, sdb, translate);
			// The public setter can make Urls null, so a null or empty list leaves the text
			// unchanged.
			if (Urls != null && Urls.Count > 0) {
				// Only the first link is shown; string concatenation turns it into text through
				// its ToString.
				ret = ret + " ( " + Urls[0] + " )";
			}
			return ret;
		}
	}
}
