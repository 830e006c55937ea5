/*
 * Searches a SharePoint server's backup for files whose names contain a search term, walking
 * depth-first from the server to web applications, content databases and folders. Each level
 * builds a node for the next and calls the matching SearchFiles overload, and every match is
 * appended to one list shared through ref. Before each web application, top-level folder and
 * subfolder is entered, the cancel delegate receives the results so far. A true return ends only
 * the current call, and each enclosing loop asks again before its next item. Exceptions are shown
 * and logged at the server and web application levels, ending that branch.
 */
namespace MIBELIX.SharePointControl
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using MIBELIX.MIBELIXObjects;
    using MIBELIX.MessageObjectProcessor;
    using MIBELIX.UIControl;
    using ELNETEC.SharePoint;

    internal sealed class SharePointSearchEngine
    {
        private static RecoveryPoint GetRecoveryPoint(TreeNode node)
        {
            if (node is SharePointServerNode)
            {
                return (node as SharePointServerNode).NodeRecoveryPoint;
            }

            return GetRecoveryPoint(node.Parent);
        }

        /// <summary>
        /// Construct SharePoint Tree hierarchy (Search the File Name) and append to the parent Node.
        /// </summary>
        internal static void SearchFiles(
            CheckForCancelDelegate cancelCheck,
            SharePointServerNode node,
            string searchTerm,
            ref List<SharePointFileEntry> searchResult)
        {
            var recoveryPoint = node.NodeRecoveryPoint;

            try
            {
                MountError mountError;
                // A null SPSInfo ends the search with no message, and mountError is not examined.
                SPSInfo serverInfo = recoveryPoint.GetSpsInfo(out mountError);

                if (null == serverInfo)
                {
                    return;
                }

                // Anything not flagged as 2007 or 2010 is treated as SharePoint2016FE.
                SharePointVersion version = SharePointVersion.SharePoint2016FE;

                if (serverInfo.IsSPS2007)
                {
                    version = SharePointVersion.SharePoint2007;
                }
                else if (serverInfo.IsSPS2010)
                {
                    version = SharePointVersion.SharePoint2010;
                }

                foreach (SPSWebService webService in serverInfo.WebSvcList)
                {
                    foreach (SPSWebApplication webApplication in webService.WebAppList)
                    {
                        if (cancelCheck.Invoke(searchResult))
                        {
                            return;
                        }

                        // Create a Web Application Node
                        WebApplicationNode webApplicationNode = new WebApplicationNode(node, webApplication, version);

                        SearchFiles(recoveryPoint, cancelCheck, webApplicationNode, searchTerm, ref searchResult);
                    }
                }
            }
            catch (OutOfDrivesException)
            {
                // OutOfDrivesException gets the DisplayModeError dialog instead of the generic
                // error box.
                ErrorDlg.ShowErrorDlg(ErrorList.DisplayModeError);
            }
            catch (Exception e)
            {
                ErrBox.Show(e.ToString());
                DebugController.OutputDebugInfo(e.ToString());
            }
        }

        /// <summary>
        /// Construct SharePoint Tree hierarchy and append to the parent Node.
        /// </summary>
        internal static void SearchFiles(
            RecoveryPoint recoveryPoint,
            CheckForCancelDelegate cancelCheck,
            WebApplicationNode node,
            string searchTerm,
            ref List<SharePointFileEntry> searchResult)
        {
            SPSWebApplication webApplication = node.WebApplication;

            try
            {
                // The two scratch files in BackupInformationFolder are deleted again before each
                // content database's manager is built, not once per web application.
                foreach (SPSContentDBInfo mdf in webApplication.ContentDBList)
                {
                    // If the file exists, delete it (so that the new one can be created).
                    if (true == Win32Manager.DeleteFile(Path.Combine(recoveryPoint.BackupInformationFolder, "AllDocs.mem")))
                    {
                        DebugController.OutputDebugInfo("File AllDocs.mem deleted");
                    }

                    if (true == Win32Manager.DeleteFile(Path.Combine(recoveryPoint.BackupInformationFolder, "DirCache.mem")))
                    {
                        DebugController.OutputDebugInfo("File DirCache.mem deleted");
                    }

                    // The MDF file name is trimmed of trailing spaces before mapping, e.g. "x.mdf
                    // " becomes "x.mdf".
                    SharePointManager sharePointManager = new SharePointManager(mdf.Name, recoveryPoint.MapPath(mdf.MDFInfo.FileName.TrimEnd(' '), true), recoveryPoint.BackupInformationFolder, mdf.MetaDataFileName, node.SPVersion);

                    foreach (SharePointFolder folder in sharePointManager.GetFolders(new object()))
                    {
                        if (cancelCheck.Invoke(searchResult))
                        {
                            return;
                        }

                        // The folder node carries this manager and its child nodes inherit it, so
                        // the whole folder tree is read through one content database.
                        SharePointFolderNode folderNode = new SharePointFolderNode(node, folder, sharePointManager);

                        SearchFiles(cancelCheck, folderNode, searchTerm, ref searchResult);
                    }
                }
            }
            catch (PathMappingException e)
            {
                // Only a PathMappingException whose Data has a "volume" key is reported, with that
                // key's value added to the log line; otherwise it is dropped with no message or
                // log.
                foreach (System.Collections.DictionaryEntry de in e.Data)
                {
                    if (de.Key.Equals(@"volume"))
                    {
                        ErrBox.Show(e.ToString());
                        DebugController.OutputDebugInfo(e.ToString() + " - " + ((de.Value != null) ? de.Value.ToString() : string.Empty));
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                ErrBox.Show(e.ToString());
                DebugController.OutputDebugInfo(e.ToString());
            }
        }

        /// <summary>
        /// Construct SharePoint Folder Tree (Search the File Name) hierarchy and append to the parent Node.
        /// </summary>
        internal static void SearchFiles(
            CheckForCancelDelegate cancelCheck,
            SharePointFolderNode node,
            string searchTerm,
            ref List<SharePointFileEntry> searchResult)
        {
            // CurrentFolderPath is the hierarchy value stored by the node, and it selects which
            // folder's objects are listed.
            foreach (ManagedSharePointObject spObject in node.SharePointManager.GetSharePointObjects(node.CurrentFolderPath))
            {
                if (true == spObject.IsFolder && null != cancelCheck)
                {
                    if (cancelCheck.Invoke(searchResult))
                    {
                        return;
                    }

                    SharePointFolderNode childFolderNode = new SharePointFolderNode(node, new SharePointFolder(spObject.SharePointObject));

                    SearchFiles(cancelCheck, childFolderNode, searchTerm, ref searchResult);
                }
                else
                {
                    // Only the object name is lowercased, so the match ignores case only when
                    // searchTerm is already lowercase; e.g. "Report.docx" matches "report" but not
                    // "Report".
                    if (spObject.Name.ToLower().Contains(searchTerm))
                    {
                        // The entry records the containing folder's DisplayPath, not a path that
                        // includes the file name.
                        searchResult.Add(new SharePointFileEntry(new SharePointFile(spObject.SharePointObject), node.DisplayPath));
                    }
                }
            }
        }
    }
}
