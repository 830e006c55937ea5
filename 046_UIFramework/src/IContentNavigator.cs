/*
 * Declares navigation to a content string, optionally under an explicit CultureInfo.
 */
using System.Globalization;

namespace UI.Framework {
	public interface IContentNavigator { 
        void Navigate(string content);
		void Navigate(string content, CultureInfo cultureInfo);
	}
}
