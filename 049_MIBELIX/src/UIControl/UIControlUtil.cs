/*
 * Holds static UI helpers that check folder paths and report mount results. IsValidUNCPath checks
 * the form of a UNC path, then tests access by listing its subfolders. On failure it connects to
 * the remote location through the given window handle, creates the folder if it is missing, and
 * tries again, showing an error box whenever it returns false. ReportMountOperationsFailure shows
 * a different dialog for the Error and Warning severities. Each one changes its message when any
 * failed entry's key equals RefsBasedStorageError.
 */
using System;
using System.Windows.Forms;
using MIBELIX.MIBELIXObjects;
using MIBELIX.MessageObjectProcessor;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Security;

namespace MIBELIX.UIControl
{
    public sealed class UIControlUtil
    {
        /// <summary>
        /// Compared with each key of MountError.FailedFileAndDate to choose the ReFS-specific
        /// messages.
        /// </summary>
        private const uint RefsBasedStorageError = 3918463034u;

        private UIControlUtil() { }

        public static bool IsValidUNCPath(string folderPath, IntPtr winHandle)
        {
            // The appended separator makes GetDirectoryName return the folder itself rather than
            // its parent, so "\\srv\share\dir" stays "\\srv\share\dir".
            string path = System.IO.Path.GetDirectoryName(folderPath + @"\");
            if (string.IsNullOrEmpty(path))
            {
                ErrBox.Show(string.Format(MIBELIX.UIControl.Properties.Resources.InvalidUNCLocation, folderPath));
                return false;
            }

            // The search starts at index 2 to skip the leading "\\", so a separator must follow
            // the server name.
            if (path.IndexOf(@"\", 2) == -1)
            {
                ErrBox.Show(string.Format(MIBELIX.UIControl.Properties.Resources.InvalidUNCLocation, folderPath));
                return false;
            }

            try
            {
                // Listing subfolders is only an access probe, and its result is discarded. Any
                // exception moves on to the connect attempt.
                System.IO.Directory.GetDirectories(path);
            }
            catch
            {
                if (!Win32NativeManager.ConnectToRemoteLocation(winHandle, path))
                {
                    ErrBox.Show(new System.IO.DirectoryNotFoundException(MIBELIX.UIControl.Properties.Resources.LocationNotAccessible));
                    return false;
                }
                else
                {
                    try
                    {
                        // After a successful connection, a missing folder is created before the
                        // second probe. Any exception from these steps is shown and gives false.
                        if (!Directory.Exists(path))
                        {
                            System.IO.Directory.CreateDirectory(path);
                        }
                        System.IO.Directory.GetDirectories(path);
                    }
                    catch (Exception ex)
                    {
                        ErrBox.Show(ex);
                        return false;
                    }
                }
            }
            return true;
        }


        public static bool IsValidDirectory(string path)
        {
            // Paths that start with "\\" are accepted without any character checks.
            if (!path.StartsWith(@"\\"))
            {
                string badChars = new string(System.IO.Path.GetInvalidPathChars());
                badChars += "*?<>+!@#$%^&~";
                // "C:\data" passes. "data" fails because it has no backslash, and "C:\a#b" fails
                // on '#'.
                if (path.IndexOfAny(badChars.ToCharArray()) >= 0 || path.IndexOf(@"\") < 0)
                {
                    return false;
                }
            }
            return true;
        }

        public static void ReportMountOperationsFailure(MountError mountError)
        {
            if (mountError == null)
                throw new ArgumentNullException("mountError");

            bool isRefsVolume = false;
            // Error severity shows a single error dialog, chosen by whether a ReFS code is among
            // the keys. Severities other than Error and Warning show nothing.
            if (mountError.Severity == MountErrorSeverity.Error)
            {
                foreach (uint errorcode in mountError.FailedFileAndDate.Keys)
                {
                    if(errorcode == RefsBasedStorageError)
                    {
                        DebugController.OutputDebugInfo("Mount failed due to unsupported ReFS file system.");
                        isRefsVolume = true;
                        break;
                    }
                }

                if(isRefsVolume)
                    ErrorDlg.ShowErrorDlg(ErrorList.VersionMountOperationFailDueToRefs);
                else
                    ErrorDlg.ShowErrorDlg(ErrorList.VersionMountOperationFail);
            }
            else if (mountError.Severity == MountErrorSeverity.Warning)
            {
                // The warning text starts with the resource message, then lists every
                // FailedFileAndDate value on its own line, then adds numbered suggested actions.
                StringBuilder strBuilder = new StringBuilder(MIBELIX.UIControl.Properties.Resources.MountWarningMsg);

                strBuilder.AppendLine(System.Environment.NewLine);
                foreach (string val in mountError.FailedFileAndDate.Values)
                {
                    strBuilder.AppendLine(val);
                }

                foreach (uint errorcode in mountError.FailedFileAndDate.Keys)
                {
                    if (errorcode == RefsBasedStorageError)
                    {
                        isRefsVolume = true;
                        break;
                    }
                }

                strBuilder.AppendLine(System.Environment.NewLine);

                // For ReFS, VersionMountAction4 is added as item (i) and the usual three actions
                // move down to (ii)-(iv). Otherwise only those three are listed as (i)-(iii).
                if(isRefsVolume)
                {
                    strBuilder.AppendLine(string.Format("(i) {0}{1}", MIBELIX.UIControl.Properties.Resources.VersionMountAction4, System.Environment.NewLine));
                    strBuilder.AppendLine(string.Format("(ii) {0}{1}", MIBELIX.UIControl.Properties.Resources.VersionMountAction1, System.Environment.NewLine));
                    strBuilder.AppendLine(string.Format("(iii) {0}{1}", MIBELIX.UIControl.Properties.Resources.VersionMountAction2, System.Environment.NewLine));
                    strBuilder.Append(string.Format("(iv) {0}", MIBELIX.UIControl.Properties.Resources.VersionMountAction3));
                }
                else
                {
                    strBuilder.AppendLine(string.Format("(i) {0}{1}", MIBELIX.UIControl.Properties.Resources.VersionMountAction1, System.Environment.NewLine));
                    strBuilder.AppendLine(string.Format("(ii) {0}{1}", MIBELIX.UIControl.Properties.Resources.VersionMountAction2, System.Environment.NewLine));
                    strBuilder.Append(string.Format("(iii) {0}", MIBELIX.UIControl.Properties.Resources.VersionMountAction3));
                }
                
                MsgBox.Show(strBuilder.ToString(), MIBELIX.UIControl.Properties.Resources.MountWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

    }
}
