/*
 * Declares save, file-browse and folder-browse dialog calls that return void and hand their string
 * result to a response callback, so callers continue in that callback instead of reading a return
 * value.
 */
using System;

namespace UI.Framework {
    public interface ICommonDialogBoxService {
		#region Methods

		void ShowSaveDialog(string fileName, string defaultExt, int filterIndex, string filter, Action<string> response);
		void ShowSaveDialog(string fileName, string defaultExt, int filterIndex, string filter, Action<string> response, string initialDirectory);
		void ShowFileBrowserDialog(string defaultExt, string filter, Action<string> response, string fileName, bool checkFileExists);
		void ShowFileBrowserDialog(string defaultExt, string filter, Action<string> response, string fileName, bool checkFileExists, string initialDirectory);
		void ShowFolderBrowserDialog(bool showNewFolderButton, Action<string> response);
		/// <summary>
		/// Argument order differs between overloads: here the extra path comes before the callback,
		/// while the file overloads append initialDirectory last.
		/// </summary>
		void ShowFolderBrowserDialog(bool showNewFolderButton, string defaultSelectedPath, Action<string> response);

        #endregion
    }
}
