using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

using MIBELIX.MIBELIXObjects;
using MIBELIX.MessageObjectProcessor;
using MIBELIX.UIControl;
using MIBELIX.UIControl.Properties;
using MIBELIX.SharePointControl;
using ELNETEC.SharePoint;

namespace MIBELIX.SharePointControl
{
	/// <summary>
	/// Derived BaseRestoreView for displaying SharePoint Restore content 
	/// </summary>
	public partial class SharePointRestoreView : BaseRestoreView
	{
		#region Fields

		private LoadingWaitDlg loadWait		= null;
		private IContainer components		= null;
		
		#endregion

		#region Constructors

		/// <summary>
		/// Constructs a SharePointRestoreView object
		/// </summary>
		public SharePointRestoreView ()
		{
			// The designer builds searchTextBox before ClearSearch sets its placeholder text and
			// colour, so this order must hold.
			InitializeComponent ();
			// Puts the box into its placeholder state: disabled colour plus the prompt text, which
			// the search handlers read as "no search term".
			ClearSearch ();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets a value indicating whether file is selected
		/// </summary>
		public bool IsFileSelected
		{
			get
			{
				return restoreTree.IsFileSelected;
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether file is checked
		/// </summary>
		public bool IsFileChecked
		{
			get
			{
				// The restore button is enabled only while the server node is checked, so its
				// state doubles as the "something is checked" flag.
				return restoreToolStripButton.Enabled;
			}
		}

		#endregion

		#region Event Handlers not related to any Control

		/// <summary>
		/// Cleans up any resources being used
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false</param>
		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Layout controls for SharePointRestoreView
		/// </summary>
		protected override void LayoutControls ()
		{
			// Setup method delegates for the restore tree event.
			this.restoreTree.treeView.BeforeExpand += new TreeViewCancelEventHandler(this.OnTreeViewBeforeExpand);
			this.restoreTree.treeView.AfterSelect += new TreeViewEventHandler(this.OnTreeViewAfterSelect);

			this.restoreTree.restoreItemDataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler (this.OnDataGridViewCellFormatting);

			// Delegates are handed to the tree control rather than subscribed as events, so
			// assigning again replaces any earlier handler.
			this.restoreTree.TreeCheckDelegate = new AfterTreeCheckDelegate(OnTreeViewAfterCheck);
			this.restoreTree.VersionsDelegate = new VersionsDelegate(GetVersions);
			this.restoreTree.HandleOpenFileDelegate = new OpenFileDelegate(OpenFile);
		} // LayoutControls

		/// <summary>
		/// Display Loading window and layout the controls
		/// </summary>
		/// <param name="stateChangeCallback">State change callback</param>
		/// <param name="stateChangeMessageCallback">State change message callback</param>
		/// <param name="recoveryPoint">Recovery point</param>
		public void SetRecoveryPoint(StateChangeCallbackDelegate stateChangeCallback, StateChangeMessageCallbackDelegate stateChangeMessageCallback, RecoveryPoint recoveryPoint)
		{
			this.StateChangeCallback = stateChangeCallback;
			this.StateChangeMessageCallback = stateChangeMessageCallback;

			// Must cleanup first otherwise BindServerNode won't get called.
			this.Close();

			this.restoreTree.treeView.Nodes.Add(new SharePointServerNode(recoveryPoint));
			// Selecting the root raises AfterSelect, which clears the search box and refreshes the
			// file view for the new recovery point.
			this.restoreTree.treeView.SelectedNode = restoreTree.treeView.Nodes[ 0 ];

			this.loadWait = new LoadingWaitDlg(recoveryPoint, stateChangeCallback, this.restoreTree);
			this.loadWait.StartPosition = FormStartPosition.CenterParent;
			// Modal; returns only after the dialog is closed, which OnTreeViewBeforeExpand does in
			// its finally block once loading ends.
			this.loadWait.ShowDialog(this);	// wait here for user to finished
		}

		/// <summary>
		/// Cleans up any resources being used
		/// </summary>
		public override void Close()
		{
			// While isClosed is true, OnSearchTextBoxEnter leaves the text box alone, so toggling
			// Enabled here does not clear the placeholder.
			this.isClosed = true;
			this.StopSearchThread();	// tell search thread to cancel
			this.searchTextBox.Enabled = false;
			this.restoreToolStripButton.Enabled = false;
			this.searchTextBox.Enabled = true;
			this.restoreTree.Close();
			this.isClosed = false;
		}

		/// <summary>
		/// Display file properties
		/// </summary>
		public void DisplayFileProperties()
		{
			this.restoreTree.DisplayFileProperties();
		}

		/// <summary>
		/// Get recovery point matching the tree node
		/// </summary>
		/// <param name="node">Tree node</param>
		/// <returns>Matching recovery point</returns>
		RecoveryPoint GetRecoveryPoint(TreeNode node)
		{
			// Walks up the parents until the server node; a node with no server ancestor would
			// reach a null parent and throw.
			if (!(node is SharePointServerNode))
			{
				return GetRecoveryPoint (node.Parent);
			}

			return (node as SharePointServerNode).NodeRecoveryPoint;
		}

		/// <summary>
		/// Activates restore button after checkbox change.
		/// </summary>
		private void OnTreeViewAfterCheck ()
		{
			// Each server node overwrites the button state, so with several roots the last
			// ServerNode decides.
			foreach (TreeNode serverNode in this.restoreTree.treeView.Nodes)
			{
				if (serverNode is ServerNode)
				{
					ServerNode server = serverNode as ServerNode;
					this.restoreToolStripButton.Enabled = server.IsChecked;
				}
			}
		} // OnTreeViewAfterCheck

		/// <summary>
		/// Get version list (currently not implemented)
		/// </summary>
		/// <param name="parent">File entry</param>
		/// <param name="filterEngine">Filter engine to apply</param>
		/// <param name="dgv">DataGridView to apply filter to</param>
		/// <returns>String list of file versions</returns>
		public List<FileEntry> GetVersions (FileEntry parent, FilterEngine filterEngine, DataGridView dgv)
		{
			return new List<FileEntry>();
		} // GetVersions
		#endregion

		#region Event Handlers to Bind / Load Tree

		/// <summary>
		/// Bind the server node to load web application node.
		/// </summary>
		/// <param name="node">Server node</param>
		private void BindServerNode (SharePointServerNode node)
		{
			// After the user cancels the loading dialog, the placeholder is kept so a later expand
			// can try to bind again.
			if (this.loadWait.IsCancelled)
			{
				return;	// we asked to cancel so abort
			}

			// Only bind once
			if (node.Nodes.Count > 0 && node.Nodes[0].Text == "@@placeholder@@")
			{
				node.Nodes.Clear();

				MountError errMnt;
				RecoveryPoint recPt = node.NodeRecoveryPoint;
				try
				{
					SPSInfo spsInfo = recPt.GetSpsInfo(out errMnt);
					if (spsInfo != null)
					{
						// Any layout other than 2007 or 2010 is passed on as Unknown to each web
						// application node.
						SharePointVersion verSpns = SharePointVersion.Unknown;
						if (spsInfo.IsSPS2007)
						{
							verSpns = SharePointVersion.SharePoint2007;
						}
						else if (spsInfo.IsSPS2010)
						{
							verSpns = SharePointVersion.SharePoint2010;
						}

						foreach (SPSWebService webSvc in spsInfo.WebSvcList)
						{
							// web app
							foreach (SPSWebApplication webApp in webSvc.WebAppList)
							{
								node.Nodes.Add(new WebApplicationNode(node, webApp, verSpns));
							}
						}

						// loading completed
					} // if
					else // failed
					{
						// check user cancel
						if (!loadWait.IsCancelled)
						{
							// Mount failures that name files get the detailed report; any other
							// null result is treated as a bad configuration file.
							if (errMnt != null && errMnt.FailedFileAndDate.Count > 0)
							{
								UIControlUtil.ReportMountOperationsFailure(errMnt);
							}
							else
							{
								ErrorDlg.ShowErrorDlg(ErrorList.error_sharepoint_configuration_file_format);
							}
						}
						else
						{
							// process window message
							Application.DoEvents();
						}
					} // else
				} // try
				catch (OutOfDrivesException)
				{
					ErrorDlg.ShowErrorDlg(ErrorList.error_insufficient_drive_letter);
				}
				catch (System.Exception ex)
				{
					ErrorDlg.ShowErrorDlg(ErrorList.error_generic, ex.Message);
				} // catch
			} // if
		} // BindServerNode


        /// <summary>
        /// Bind the application node to load the folder node and file node.
        /// </summary>
        /// <param name="e">Tree view cancel event argument</param>
        /// <param name="node">Web application node</param>
        private void BindApplicationNode(TreeViewCancelEventArgs e, WebApplicationNode node)
        {
            // Only bind once
            if (node.Nodes.Count > 0 && node.Nodes[0].Text == "@@placeholder@@")
            {
                // We don't get the "path" to the drive letter before mount.
                // Call MountAll here to preset the path.
                MIBELIX.MessageObjectProcessor.RecoveryPoint recPt = GetRecoveryPoint(e.Node);
                recPt.MountAll();

                // The placeholder is removed before loading, so a failure below leaves the node
                // empty and it is not retried.
                node.Nodes.Clear();

                SPSWebApplication webApp = node.WebApplication;
                try
                {
                    foreach (SPSContentDBInfo dbInfo in webApp.ContentDBList)
                    {
                        // clean up old file if it exists
                        if (Win32Manager.DeleteFile(
                                Path.Combine(recPt.BackupInformationFolder, "AllDocs.mem")))
                        {
                            DebugController.OutputDebugInfo(string.Format("File {0} deleted", "AllDocs.mem"));
                        }

                        // clean up old file as well
                        if (Win32Manager.DeleteFile(
                                Path.Combine(recPt.BackupInformationFolder, "DirCache.mem")))
                        {
                            DebugController.OutputDebugInfo(string.Format("File {0} deleted", "DirCache.mem"));
                        }

                        // MapPath with true mounts the volume holding the database's MDF file;
                        // trailing spaces are trimmed from the stored name first.
                        SharePointManager manager = new SharePointManager(dbInfo.Name /*database name*/,
                            recPt.MapPath(dbInfo.MDFInfo.FileName.TrimEnd(' '), true /* mount */),
                            recPt.BackupInformationFolder,
                            dbInfo.MetaDataFileName,
                            node.SPVersion);

                        // A new plain object is passed to GetFolders here, while child folders
                        // later use CurrentFolderPath.
                        foreach (SharePointFolder folder in manager.GetFolders(new object()))
                        {
                            SharePointFolderNode folderNode = new SharePointFolderNode(node, folder, manager);
                            // Each folder takes its checkbox image from the filter engine's state
                            // for its display path, so earlier checks survive reloading.
                            folderNode.StateImageIndex = (int)restoreTree.RestoreFilterEngine.GetItemState(folderNode.DisplayPath);
                            node.Nodes.Add(folderNode);
                        }
                    } // foreach
                } // try
                catch (PathMappingException ex)
                {
                    // Only a PathMappingException whose Data holds a "volume" key is shown;
                    // without one it is dropped silently.
                    foreach (DictionaryEntry de in ex.Data)
                    {
                        if (de.Key.Equals("volume"))
                        {
                            ErrBox.Show(ex.ToString());
                            DebugController.OutputDebugInfo(ex.ToString() + " - " + de.Value);
                            break;
                        }
                    }
                } // catch
                catch (Exception ex)
                {
                    ErrBox.Show(ex.ToString());
                    DebugController.OutputDebugInfo(ex.ToString());
                } // catch
            } // if
        } // BindApplicationNode

		/// <summary>
		/// Bind the folder node to spawn child sharepoint folders / files
		/// </summary>
		/// <param name="node">Sharepoint folder node</param>
		private void BindFolderNode (SharePointFolderNode node)
		{
			// Only bind once
			if (node.Nodes.Count > 0 && node.Nodes[0].Text == "@@placeholder@@")
			{
				// initiate folders contents
				node.Nodes.Clear();
				try
				{
					foreach (SharePointFolder folder in node.SharePointManager.GetFolders(node.CurrentFolderPath))
					{
                        // Child folders are built without a manager argument; only top-level
                        // folders are given one here.
                        SharePointFolderNode childNode = new SharePointFolderNode(node, folder);
                        childNode.StateImageIndex = (int)restoreTree.RestoreFilterEngine.GetItemState(childNode.DisplayPath);
						node.Nodes.Add(childNode);
					}
				}
				catch(Exception ex)
				{
					ErrBox.Show(ex.ToString());
					DebugController.OutputDebugInfo(ex.ToString());
				}
			}
		} // BindFolderNode
		
		#endregion

		#region File view handling

		/// <summary>
		/// Update file view by attribute
		/// </summary>
		/// <param name="treeNode">Content node</param>
		void UpdateFileView(TreeNode treeNode)
		{
			this.Cursor = Cursors.WaitCursor;

			// stop search thread if in progress
			this.StopSearchThread();

			FileList fileList = this.restoreTree.restoreItemDataGridView.DataSource as FileList;
			if (fileList != null)
			{
				// clear file view
				fileList.Clear();

				SharePointFolderNode spFolderNode = treeNode as SharePointFolderNode;
				// Only folder nodes have files; for server and web application nodes the list is
				// just left empty.
				if (spFolderNode != null)
				{
					foreach (SharePointFile file in spFolderNode.SharePointManager.GetFiles(spFolderNode.CurrentFolderPath))
					{
						fileList.Add(new SharePointFileEntry(file, spFolderNode.DisplayPath));
					}
				}
			}

			this.Cursor = Cursors.Default;
		} // UpdateFileView

        /// <summary>
        /// Open file
        /// </summary>
        [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
        public void OpenFile()
        {
			DialogResult dlgResult = DialogResult.Yes;

			// confirm only if no. of selected files is greater than specified
			if (this.restoreTree.restoreItemDataGridView.SelectedRows.Count >= 5)
			{
				dlgResult = MsgBox.Show(
					string.Format(Resources.FilesOpeningWarning,
					this.restoreTree.restoreItemDataGridView.SelectedRows.Count),
					null, /* caption */
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Exclamation);
			}

			if (dlgResult == DialogResult.Yes)
			{
				// state GUI update 
				if (this.StateChangeCallback != null)
				{
					this.StateChangeCallback(CurrentState.Opening);
					// Lets the status change paint before the workers start.
					Application.DoEvents();
				}

				// Change the mouse pointer to a wait pointer during open operation. 
				this.Cursor = Cursors.WaitCursor;
				if (this.restoreTree.restoreItemDataGridView.SelectedRows.Count > 0)
				{
					FileList fileList = this.restoreTree.restoreItemDataGridView.DataSource as FileList;
					foreach (DataGridViewRow row in this.restoreTree.restoreItemDataGridView.SelectedRows)
					{
						// Looks the entry up by the row index in the bound list, so it relies on
						// rows being in list order.
						SharePointFileEntry fileEntry = fileList[row.Index] as SharePointFileEntry;
						try
						{
							// One BackgroundWorker per file; a copy or launch failure is handled
							// inside OnBackgroundWorkerDoWork, not by this catch.
							BackgroundWorker bw = new BackgroundWorker();
                            // Set up the background worker to open the file.
                            bw.DoWork += new DoWorkEventHandler(OnBackgroundWorkerDoWork);
                            // Start up the background thread.
                            bw.RunWorkerAsync(fileEntry);
                        }
						catch (Exception ex)
						{
							DebugController.OutputDebugInfo(ex.ToString());
							ErrBox.Show (String.Format (Resources.FailedToOpen, fileEntry.Name) + Environment.NewLine + ex.Message + ".");
						}
					} // foreach
				} // if

				// Revert to arrow pointer after open operation.
				this.Cursor = Cursors.Default;
				if (this.StateChangeCallback != null)
				{
					this.StateChangeCallback(CurrentState.Selected);
				}
			}
        }
		
		/// <summary>
		/// Restore opened files.
		/// </summary>
		public void RestoreFiles()
		{
			if(LicenseController.GetBESRLicense() == BESRLicense.UNLICENSED /* unlicensed*/)
			{
					ErrBox.Show (Resources.NoLicense);
					return;
			}

			// make sure we have files to restore
			if( this.restoreTree.treeView.Nodes.Count > 0 &&
				this.restoreTree.treeView.Nodes[ 0 ].Nodes.Count == 0 )
			{
				MsgBox.Show(Resources.NoValidSharePointData);
			}
			else
			{
				// open restore dialog
				RecoveryOptionsDlg metabaseRestoreOptionsDlg = new RecoveryOptionsDlg ();
                // The network check runs only after the user presses OK, so a missing backup file
                // is reported at that point.
                if (DialogResult.OK == metabaseRestoreOptionsDlg.ShowDialog(this) && IsNetworkAccessable())
				{
					RestoreOptions recoveryOptions =
						metabaseRestoreOptionsDlg.GetFileRestoreOptions();

					// Retrieve the existing server node
					SharePointServerNode serverNode =
						this.restoreTree.treeView.Nodes[0] as
						SharePointServerNode;

					// Create and display recover file progress bar and dialog. 
					RecoveryProgressDlg recoverProgress =
						new RecoveryProgressDlg ();

					recoverProgress.DisplayDialog(recoveryOptions,
						serverNode,
						this.restoreTree.RestoreFilterEngine);
				} // if
			} // else
		} // RestoreFiles

		/// <summary>
		/// Verify if network is accessible
		/// </summary>
		/// <returns>True if network is accessible</returns>
		private bool IsNetworkAccessable ()
		{
			RecoveryPoint recPt =
				((SharePointServerNode)this.restoreTree.treeView.Nodes[0]).
				NodeRecoveryPoint;

			// Each V2i file of the recovery point must still be reachable; the first missing one
			// shows the share error.
			foreach (V2iFile file in recPt.V2iFileList)
			{
				if (!System.IO.File.Exists(file.Name))
				{
					ErrorDlg.ShowErrorDlg(
						ErrorList.error_share_access_failed);
					return false;
				}
			}
			return true;
		} // IsNetworkAccessable
		#endregion

		#region SharePoint Search Engine

		/// <summary>
		/// Clear search box.
		/// </summary>
		private void ClearSearch ()
		{
			this.searchTextBox.ForeColor = this.disabledColor;
			this.searchTextBox.Text	= Resources.FileSearch;			
		} // ClearSearch

		// IN MULTI THREAD
		/// <summary>
		/// Search thread.
		/// </summary>
		/// <param name="searchThreadArgsObject">Search thread argument</param>
		private void SearchThread (object searchThreadArgsObject )
		{
			SearchThreadArgs searchThreadArgs =
				searchThreadArgsObject as SearchThreadArgs;

#region Prepare files for search thread
			List<SharePointFileEntry> searchResult =
				new List<SharePointFileEntry>();

            // The search scope is the node selected when the search started; other node types give
            // no results.
            if (searchThreadArgs.treeNode is SharePointServerNode)
            {
                SharePointServerNode serverNode =
                    searchThreadArgs.treeNode as SharePointServerNode;

                if (serverNode != null)
                {
                    SharePointSearchEngine.SearchFiles (
                        new CheckForCancelDelegate(CheckForCancel),
                        serverNode,
                        searchThreadArgs.searchTerm,
                        ref searchResult);
                } // if
            }
            else if (searchThreadArgs.treeNode is WebApplicationNode )
            {
                WebApplicationNode appNode =
                            searchThreadArgs.treeNode as WebApplicationNode;

                if (appNode != null)
                {
                    SharePointSearchEngine.SearchFiles(GetRecoveryPoint(appNode),
                        new CheckForCancelDelegate(CheckForCancel),
                        appNode,
                        searchThreadArgs.searchTerm,
                        ref searchResult);
                } // if      
            }
            else if (searchThreadArgs.treeNode is SharePointFolderNode)
            {
                // folder and its children
                SharePointFolderNode folderNode =
                    searchThreadArgs.treeNode as SharePointFolderNode;

                if (folderNode != null)
                {
                    SharePointSearchEngine.SearchFiles(
                        new CheckForCancelDelegate(CheckForCancel),
                        folderNode,
                        searchThreadArgs.searchTerm,
                        ref searchResult);
                } // if	
            }
#endregion

			// Update UI and post a cleanup message
			this.Invoke (new UpdateSearchUIDelegate (UpdateSearchUI),
				new object [] { searchResult });
			this.Invoke (new SearchCompleteDelegate (SearchComplete));
            // Resetting running releases StopSearchThread's wait loop; stop is reset only
            // afterwards so SearchComplete could still see a cancel.
            searchThreadRunning.Reset();
            searchThreadStop.Reset();
		} // SearchThread
		void SearchComplete()
		{
			// WaitOne(0) only polls: the stop flag tells a cancelled search from a finished one.
			if( searchThreadStop.WaitOne( 0, false ) )
			{
				if( this.StateChangeMessageCallback != null )
				{
					this.StateChangeCallback( CurrentState.SearchCanceled );
				}
			}
			else
			{
				if( this.StateChangeMessageCallback != null )
				{
					this.StateChangeMessageCallback( CurrentState.SearchComplete,
						this.restoreTree.treeView.SelectedNode.Text );
				} // if
			} // else
		} // SearchComplete

		/// <summary>
		/// Check for search cancel.
		/// </summary>
		/// <param name="searchResult">Search result</param>
		/// <returns>True if user has cancelled</returns>
		private bool CheckForCancel (List<SharePointFileEntry> searchResult)
		{
			if( this.searchThreadStop.WaitOne( 0, false ) )
			{
				return true;
			}

			// move result and clear thread's copy
			List<SharePointFileEntry> threadResult =
				new List<SharePointFileEntry> ();
			foreach (SharePointFileEntry sharePointFileEntry in searchResult)
			{
				threadResult.Add (sharePointFileEntry);
			}
			this.Invoke (new UpdateSearchUIDelegate (UpdateSearchUI),
				new object[] { threadResult });
			searchResult.Clear ();

			return false;
		} // CheckForCancel

		/// <summary>
		/// Update search UI.
		/// </summary>
		/// <param name="threadResult">Search thread result</param>
		private void UpdateSearchUI (List<SharePointFileEntry> threadResult)
		{
			// Batches that arrive after a cancel are discarded so they do not mix into the next
			// view.
			if( !this.searchThreadStop.WaitOne( 0, false ) )
			{
				FileList fileList = this.restoreTree.restoreItemDataGridView.DataSource as FileList;
				// update UI
				foreach (SharePointFileEntry sharePointFileEntry in
					threadResult)
				{
					fileList.Add (sharePointFileEntry);
				}
			} // if
		} // UpdateSearchUI

		/// <summary>
		/// Stop search thread.
		/// </summary>
		private void StopSearchThread ()
		{
			// tell search thread to cancel
			if( this.searchThreadRunning.WaitOne( 0, false ) )
			{
				this.searchThreadStop.Set ();
			}

			// wait on thread to finish if running
			while (this.searchThreadRunning.WaitOne (100 , true))
			{
				Application.DoEvents ();
				Thread.Sleep (25);
			}

			if (this.StateChangeMessageCallback != null)
			{
				this.StateChangeCallback (CurrentState.SearchCanceled);
			}
		} // StopSearchThread
		#endregion

		#region Handle File Data Grid View

		/// <summary>
		/// Format the grid view cell before display.
		/// </summary>
		/// <param name="e">DataGridViewCellFormattingEventArgs</param>
		private void FormatGridViewCell (DataGridViewCellFormattingEventArgs e)
		{
			// Format size.
			if (this.restoreTree.restoreItemDataGridView.Columns[e.ColumnIndex].Name.Equals(
				"sizeDataGridViewTextBoxColumn"))
			{
				// The size column holds a long; a negative value would make Convert.ToUInt64
				// throw.
				long size = ((FileEntry)this.restoreTree.restoreItemDataGridView.Rows[e.RowIndex].DataBoundItem).Size;
				e.Value = StreamUtil.FormatSize (Convert.ToUInt64 (size));
			} // if

			this.restoreTree.FormatGridViewCell (e);
		} // FormatGridViewCell
		#endregion

		#region Event handler for File view

		/// <summary>
		/// Event handler for Restore Tool button
		/// </summary>
		/// <param name="sender">owner</param>
		/// <param name="e">EventArgs</param>
		private void OnRestoreToolStripButtonClick (object sender, EventArgs e)
		{
			try
			{
				this.RestoreFiles ();
			}
			catch (Exception ex)
			{
				ErrBox.Show (ex);
			}
		} // OnRestoreToolStripButtonClick

		/// <summary>
		/// Event handler for Search Picture Box click.
		/// </summary>
		/// <param name="sender">owner</param>
		/// <param name="e">EventArgs</param>
		private void OnSearchPictureBoxClick (object sender, EventArgs e)
		{
			try
			{
				// The enabled colour means real user text, not the placeholder; clearing the text
				// raises TextChanged, which restores the file view.
				if (this.searchTextBox.ForeColor == this.enabledColor &&
					this.searchTextBox.Text.Trim().Length > 0)
				{
					this.StopSearchThread ();
					this.searchTextBox.Text = string.Empty;
					this.searchPictureBox.BackgroundImage = null;
					this.searchPictureBox.Padding = new Padding (2);
					this.searchPictureBox.Image = Resources.Search;
					this.searchTextBox.Select ();
				}
			}
			catch (Exception ex)
			{
				ErrBox.Show (ex);
			}
		} // OnSearchPictureBoxClick

		/// <summary>
		/// Event handler for Search Picture box mouse enter.
		/// </summary>
		/// <param name="sender">owner</param>
		/// <param name="e">EventArgs</param>
		private void OnSearchPictureBoxMouseEnter (object sender, EventArgs e)
		{
			try
			{
				if (this.searchTextBox.ForeColor == this.enabledColor &&
					this.searchTextBox.Text.Length > 0)
				{
					this.searchPictureBox.BackgroundImage =
						Resources.SearchOverlay;
				}
			}
			catch (Exception ex)
			{
				ErrBox.Show (ex);
			}
		} // OnSearchPictureBoxMouseEnter

		/// <summary>
		/// Event handler for Search Picture box mouse leave.
		/// </summary>
		/// <param name="sender">owner</param>
		/// <param name="e">EventArgs</param>
		private void OnSearchPictureBoxMouseLeave (object sender, EventArgs e)
		{
			try
			{
				this.searchPictureBox.BackgroundImage = null;
			}
			catch (Exception ex)
			{
				ErrBox.Show (ex);
			}
		} // OnSearchPictureBoxMouseLeave

		/// <summary>
		/// Event handler for Search Text box mouse enter.
		/// </summary>
		/// <param name="sender">owner</param>
		/// <param name="e">EventArgs</param>
		private void OnSearchTextBoxEnter (object sender, EventArgs e)
		{
			try
			{
				if( !this.isClosed )
				{
					if (this.searchTextBox.ForeColor == this.disabledColor)
					{
						this.searchTextBox.ForeColor = this.enabledColor;
						this.searchTextBox.Clear ();
					}
				}
			}
			catch (Exception ex)
			{
				ErrBox.Show (ex);
			}
		} // OnSearchTextBoxEnter

		/// <summary>
		/// Event handler for Search Text box mouse leave.
		/// </summary>
		/// <param name="sender">owner</param>
		/// <param name="e">EventArgs</param>
		private void OnSearchTextBoxLeave (object sender, EventArgs e)
		{
			try
			{
				if (this.searchTextBox.Text.Length == 0)
				{
					this.ClearSearch ();
				}
			}
			catch (Exception ex)
			{
				ErrBox.Show (ex);
			}
		} // OnSearchTextBoxLeave

		/// <summary>
		/// Event handler for restore tree selected.
		/// </summary>
		/// <param name="sender">owner</param>
		/// <param name="e">TreeViewEventArgs</param>
		private void OnTreeViewAfterSelect (object sender, TreeViewEventArgs e)
		{
			try
			{
				// Clear search filter text upon tree node selection.
				// We are not clearing upon NodeMouseDoubleClick because
				// expanding node expects open children node and we end
				// up displaying child file nodes upon double click.
				this.ClearSearch();

				// Update data grid view files.
				this.UpdateFileView(e.Node);
			}
			catch (Exception ex)
			{
				ErrBox.Show (ex);
			}
		} // OnTreeViewAfterSelect

		/// <summary>
		/// Event handler for search text box changed.
		/// </summary>
		/// <param name="sender">owner</param>
		/// <param name="e">TreeViewEventArgs</param>
		private void OnSearchTextBoxTextChanged (object sender, EventArgs e)
		{
			try
			{ // check if stop search thread here
				// Every keystroke cancels the running search and starts a new one from scratch.
				this.StopSearchThread ();
				FileList fileList = this.restoreTree.restoreItemDataGridView.DataSource as FileList;
				if (this.searchTextBox.ForeColor == this.enabledColor &&
					this.searchTextBox.Text.Length > 0)
				{
					fileList.Clear ();
					this.searchPictureBox.Padding = new Padding (4);
					this.searchPictureBox.Image = Resources.StopSearch;

					// we can start here
					this.searchThreadRunning.Set ();

					// initiate search (recursive search in MT)
					SearchThreadArgs searchThreadArgs =
						new SearchThreadArgs ();
					searchThreadArgs.treeNode =
						this.restoreTree.treeView.SelectedNode;
					// The term is lower-cased here, so matching is expected to compare against
					// lower-case names.
					searchThreadArgs.searchTerm = this.searchTextBox.Text.ToLower();

					// update status
					if (this.StateChangeMessageCallback != null)
					{
						this.StateChangeMessageCallback (CurrentState.Searching,
							this.restoreTree.treeView.SelectedNode.Text);
					}

					ThreadPool.QueueUserWorkItem (new WaitCallback (
						this.SearchThread), searchThreadArgs);
				} // if
				else if (this.searchTextBox.Text.Length == 0)
				{
					this.searchPictureBox.BackgroundImage = null;
					this.searchPictureBox.Padding = new Padding (2);
					this.searchPictureBox.Image = Resources.Search;
					this.UpdateFileView (
						this.restoreTree.treeView.SelectedNode);
				} // else if
			}
			catch (Exception ex)
			{
				ErrBox.Show (ex);
			}
		} // OnSearchTextBoxTextChanged

		/// <summary>
		/// Event handler for file view cell formatting
		/// </summary>
		/// <param name="sender">owner</param>
		/// <param name="e">TreeViewEventArgs</param>
		private void OnDataGridViewCellFormatting (object sender,
			DataGridViewCellFormattingEventArgs e)
		{
			try
			{
				this.FormatGridViewCell (e);
			}
			catch (Exception ex)
			{
				ErrBox.Show (ex);
			}
		} // OnDataGridViewCellFormatting
		#endregion

		#region Event handler for restore tree view

		/// <summary>
		/// Event handler for restore tree selected.
		/// </summary>
		/// <param name="sender">owner</param>
		/// <param name="e">TreeViewCancelEventArgs</param>
		private void OnTreeViewBeforeExpand (object sender, TreeViewCancelEventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				this.StopSearchThread();
				loadWait.SetCurrentState(CurrentState.Loading);
				
				// we need to filter the child node before expanding root node.
				// or node will be expanded and events fired without any filter.

				// check if server node or application node
				if (e.Node is SharePointServerNode)
				{
					SharePointServerNode serverNode =
						e.Node as SharePointServerNode;
					BindServerNode (serverNode);
				}
				else if (e.Node is WebApplicationNode)
				{
					WebApplicationNode applicationNode =
						e.Node as WebApplicationNode;
					BindApplicationNode (e, applicationNode);
				}
				else if (e.Node is SharePointFolderNode)
				{
					SharePointFolderNode folderNode = e.Node as SharePointFolderNode;
					BindFolderNode (folderNode);
				}
				this.Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				ErrBox.Show (ex);
			}
			finally
			{
				// Runs on every expand, closing the first loading dialog; later calls act on a
				// dialog that is already closed.
				loadWait.SetCurrentState(CurrentState.SelectedSP);
				loadWait.Close();
			}
		} // OnTreeViewBeforeExpand
		#endregion

        /// <summary>
        /// Event handler for background worker thread.
        /// </summary>
        /// <param name="sender">Owner of the event</param>
        /// <param name="e">Event argument</param>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            SharePointFileEntry fileEntry = e.Argument as SharePointFileEntry;
            try
            {
                // The file is copied under its own name into the temporary folder, so the same
                // name overwrites an earlier copy.
                string sTemp = GlobalSettings.Instance.TemporaryDirectory +
                    @"\" + fileEntry.Name;
                fileEntry.SPFile.CopyTo(sTemp);

                // Open with the default program
                Process.Start(sTemp);                            
            }
            catch (Exception ex)
            {
                DebugController.OutputDebugInfo(ex.ToString());
                // Runs on a worker thread, so this message box is shown away from the UI thread.
                ErrBox.Show(String.Format(Resources.FailedToOpen, Path.GetFileName(fileEntry.Name)) + Environment.NewLine + ex.Message);
            }
        }
    } // SharePointRestoreView
} // MIBELIX.SharePointControl
