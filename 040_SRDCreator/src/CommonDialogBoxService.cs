using System;
using Microsoft.Win32;
using UI.Framework;

namespace SRDCreator
{
    /// <summary>
    /// The Windows file and folder dialogs. The chosen path goes to the response callback; a
    /// cancelled dialog passes an empty string.
    /// </summary>
    public class CommonDialogBoxService : ICommonDialogBoxService
    {
        public void ShowSaveDialog(string fileName, string defaultExt, int filterIndex, string filter, Action<string> response)
        {
            // An empty initial directory leaves the starting folder to the dialog.
            ShowSaveDialog(fileName, defaultExt, filterIndex, filter, response, string.Empty);
        }

        public void ShowSaveDialog(string fileName, string defaultExt, int filterIndex, string filter, Action<string> response, string initialDirectory)
        {
            SaveFileDialog dialog = new SaveFileDialog() { FileName = fileName, DefaultExt = defaultExt, FilterIndex = filterIndex, Filter = filter, InitialDirectory = initialDirectory };
            // ShowDialog returns a bool?; false and null both count as cancel. The callback runs
            // in every case before this method returns.
            response(dialog.ShowDialog() == true ? dialog.FileName : string.Empty);
        }

        public void ShowFileBrowserDialog(string defaultExt, string filter, Action<string> response, string fileName, bool checkFileExists)
        {
            ShowFileBrowserDialog(defaultExt, filter, response, fileName, checkFileExists, string.Empty);
        }

        public void ShowFileBrowserDialog(string defaultExt, string filter, Action<string> response, string fileName, bool checkFileExists, string initialDirectory)
        {
            OpenFileDialog dialog = new OpenFileDialog() { DefaultExt = defaultExt, Filter = filter, FileName = fileName, CheckFileExists = checkFileExists, InitialDirectory = initialDirectory };
            response(dialog.ShowDialog() == true ? dialog.FileName : string.Empty);
        }

        public void ShowFolderBrowserDialog(bool showNewFolderButton, Action<string> response)
        {
            ShowFolderBrowserDialog(showNewFolderButton, string.Empty, response);
        }

        public void ShowFolderBrowserDialog(bool showNewFolderButton, string defaultSelectedPath, Action<string> response)
        {
            // Only the Windows Forms folder dialog is disposable, hence the using. A null default
            // path becomes empty.
            using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog() { ShowNewFolderButton = showNewFolderButton, SelectedPath = defaultSelectedPath ?? string.Empty })
            {
                // Only OK counts; any other result passes an empty string.
                response(dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.SelectedPath : string.Empty);
            }
        }
    }
}
