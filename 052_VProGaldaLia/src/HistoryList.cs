/*
 * Fills a WinForms ListView with restore points gathered from the connection's volumes, plus
 * file-and-folder backup history when licensing enables it, and runs user actions on the selected
 * rows. Load posts UpdateItems to the form's thread. UpdateItems clears the view and notifies
 * selectedIndexChanged listeners. It then calls BuildLists, which merges images into one
 * RestorePointItem per backup event, and ShowItems, which adds them and selects the newest.
 * File-and-folder entries are added last. Each action method shows an alert when nothing is
 * selected and reports exceptions through ShowErrorMessage. Network credentials are passed by ref
 * so values entered during one restore or mount are reused later.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Text;	//for stringbuilder

using GaldaLia = VPro.GaldaLia;

using VPro.GaldaLia;
using VPro.GaldaLia.Resources;

//for UImain::CheckControlAccess

using VPro;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Builds and manages the list of restore points shown in the history view
	/// </summary>
	internal class HistoryList
	{
		/// <summary>
		/// Optional callback; UpdateItems invokes it only when set and ignores any exception it
		/// throws.
		/// </summary>
		public GaldaLia.SetStatusBarText setStatusBarText;

		private VProConnection m_Connection;
		private System.Windows.Forms.ListView m_HistoryListView;
		private System.Windows.Forms.Form m_Form;
		/// <summary>
		/// Replaced with a fresh list by BuildLists on every UpdateItems call.
		/// </summary>
		private System.Collections.ArrayList m_alShowAll; //We are going to show all the restore points
		/// <summary>
		/// Set by UpdateFFBItems, or set to null when file-and-folder history is disabled; the
		/// file-folder ShowItems overload skips a null list.
		/// </summary>
		private System.Collections.ArrayList m_alShowFFB; //We are going to show all the file and folder backup items

		//Used to not have to continuosly ask for offline password
		//until we change machine or connect to another computer
		private string m_sNetUsername;
		/// <summary>
		/// Both credential fields are passed by ref to Restore and DlgMountConfirm, so whatever
		/// those calls store persists for later calls on this instance.
		/// </summary>
		private string m_sNetPassword;

		/// <summary>
		/// Raised by UpdateItems with null sender and null arguments right after the list is
		/// cleared.
		/// </summary>
		public event System.EventHandler selectedIndexChanged;

		/// <summary>
		/// Overwritten from licensing in the constructor and the Connection setter; ShowFFBItemList
		/// can override it until the connection changes again.
		/// </summary>
		private bool m_bShowFFBHistoryList = true;

		#region constructors and destructors

		/// <summary>
		/// construct a history list object
		/// </summary>
		/// <param name="conn">
		/// the connection to the host
		/// </param>
		public HistoryList(System.Windows.Forms.Form frm, 
							VProConnection vProConn,
							System.Windows.Forms.ListView histListView	)
		{
			m_Form = frm;
			m_Connection = vProConn;
			m_HistoryListView = histListView;
			VProAuto.ILicensing lic = new VPro.GaldaLia.LicensingAbilities(m_Connection);
			m_bShowFFBHistoryList = lic.IsFileAndFolderBackupEnabled;
		}

		public void Load()
		{
			// BeginInvoke queues UpdateItems on the form's UI thread and returns at once, so the
			// list is still empty when Load returns.
			m_Form.BeginInvoke(new UpdateItemsInvoker(this.UpdateItems));
		}

		#endregion

		#region data manipulation methods and properties
		/// <summary>
		/// get/set the connection to the VProMachine
		/// </summary>
		public virtual VProConnection Connection
		{
			set
			{
				m_Connection = value;
				// Changing the connection re-reads the licensing flag but does not reload the
				// list; Load has to be called for that.
				VProAuto.ILicensing lic = new VPro.GaldaLia.LicensingAbilities(m_Connection);
				m_bShowFFBHistoryList = lic.IsFileAndFolderBackupEnabled;
			}
			get
			{
				return m_Connection;
			}
		}

		/// <summary>
		/// this gathers the file and folder backup history from the protector
		/// </summary>
		private void UpdateFFBItems()
		{
			ArrayList alFFBItems = new ArrayList();
			try
			{
				// A null result leaves an empty list. If the call throws, the catch leaves
				// m_alShowFFB as it was, so the previous history stays shown.
				object[] immoFFB = (object[])m_Connection.Protector.ffbHistory[true];
				if( immoFFB != null )
				{
					foreach(VProObj.FileFolderHistory immo in immoFFB)
					{
						alFFBItems.Add( immo );
					}
				}
				m_alShowFFB = new ArrayList(alFFBItems);
			}
			catch(Exception )
			{}
		}

		/// <summary>
		/// Sets whether the file and folder backup items are shown in the history list
		/// </summary>
		public void ShowFFBItemList( bool bShow )
		{
			m_bShowFFBHistoryList = bShow;
		}


		/// <summary>
		/// updates the items in the history view list
		/// </summary>
		public delegate void UpdateItemsInvoker();
		private void UpdateItems()
		{
			#region Debugging info
			System.DateTime dtStart = ProtectorUtils.OutputDebugInfo("HistoryList UpdateItems Start");
			#endregion

			// Cleared before listeners are notified, so handlers see a list with no selection.
			m_HistoryListView.Items.Clear();

			if( this.selectedIndexChanged != null )
			{
				#region kick off the selected index changed
				// Each handler is invoked separately with null sender and null EventArgs, so
				// handlers must not dereference either.
				System.Delegate[] dels = this.selectedIndexChanged.GetInvocationList();
				foreach( System.EventHandler del in dels )
				{
					del( null, null );
				}
				#endregion
			}

			try
			{
				if(setStatusBarText != null)
					setStatusBarText(
						StringTable.GetString("UIM_STATUS_READING_POINTS_DEFAULT") );
			}
			catch{}

			// The wait cursor is reset both in the catch and after it, so the cursor returns to
			// normal on either path.
			m_Form.Cursor = Cursors.WaitCursor;
			try
			{
				//Lets get all the restore points
				BuildLists( ref m_alShowAll );
				// The order matters: this overload clears the view, so file-and-folder items have
				// to be added after it or they would be wiped out.
				ShowItems( m_alShowAll );
				//Lets also get all the File and Folder titems
				ShowItems( m_alShowFFB, true );
			}
			catch(Exception exc)
			{
				VPro.Result r = new VPro.Result("ERR_VOLUME_HISTORY");
				VPro.GaldaLia.VProUtils.ShowErrorMessage(
					m_Form.Handle,
					m_Form.Text,
					r,
					exc.Message, 
					VPro.GaldaLia.VProUtils.MessageFlags.Error);
				m_Form.Cursor = Cursors.Default;
			}
			m_Form.Cursor = Cursors.Default;

			#region Debug
			ProtectorUtils.OutputDebugInfo("HistoryList UpdateItems end", dtStart);
			#endregion
		}

		/// <summary>
		/// For each image on each volume, looks for an existing item with getMatchingTime. A match
		/// gets the image added to it. Without a match, a new RestorePointHistoryItem is created
		/// unless the image is an IImage5 flagged Obsolete. An obsolete image that matches is still
		/// added to the existing item. Example: one job imaging volumes C and D gives both images
		/// the same job instance id, so they form one row.
		/// </summary>
		public void BuildLists(ref System.Collections.ArrayList alShowAll)
		{
			try
			{
				// The caller's reference is replaced here, so after an exception it holds whatever
				// was collected before the failure.
				alShowAll = new System.Collections.ArrayList();
				object[] obj;

				object[] vols = m_Connection.Volumes;
				obj = vols;
				if( obj != null )
				{
					foreach( VProObj.Volume iTmp in obj ) 
					{
						object[] immo = (object[])((VProObj.IVolume)iTmp).Images;

						RestorePointItem item = null;
						foreach (VProObj.Image image in immo)
						{
							VProObj.IImage5 image5 = image as VProObj.IImage5;
							item = getMatchingTime(m_Connection, image, iTmp, alShowAll, ((VProObj.IImage)image).Location);

							if (item == null)
							{
								if (image5 == null || !image5.Obsolete)
								{
									item = new RestorePointHistoryItem(m_Connection, iTmp, image);
							
									alShowAll.Add( item );
								}
							}
							else
							{
								//we found it in the list so just add this image
								item.addImage( iTmp, image );
							}

							if(image5 != null)
							{
								// Offsite copies are looked up with the offsite flag, so they
								// merge only into items already marked as offsite and never into
								// the onsite row of the same backup.
								object[] offsites = (object[]) image5.OffsiteCopies;
								if(offsites != null)
								{
									foreach(VProObj.Image offsite in offsites)
									{
										item = getMatchingTime(m_Connection, offsite, iTmp, alShowAll, ((VProObj.IImage)offsite).Location, true);

										if (item == null)
										{
											item = new RestorePointHistoryItem(m_Connection, iTmp, offsite);
											// Marking the new item lets later offsite copies of
											// the same backup find it through the offsite lookup.
											item.IsOffsiteLocation = true;
											alShowAll.Add( item );
										}
										else
										{
											//we found it in the list so just add this image
											item.addImage( iTmp, offsite );
										}
									}
								}
							}
						}
					}
				}
					
				//Display multimedia(file and folder) backup if it is enabled
				if(m_bShowFFBHistoryList == true)
				{
					UpdateFFBItems();
				}
				else
				{
					m_alShowFFB = null;
				}
			}
			catch(Exception exc)
			{
				VPro.Result r = new VPro.Result("ERR_VOLUME_HISTORY");
				VPro.GaldaLia.VProUtils.ShowErrorMessage(
					m_Form.Handle,
					m_Form.Text,
					r,
					exc.Message, 
					VPro.GaldaLia.VProUtils.MessageFlags.Error);
			}
		}

		/// <summary>
		/// From the list of Files and Folders in the restore point list view, we can create
		/// the required objects and set the ListViewHistory to the new List with added items
		/// </summary>
		/// <param name="alList">List of File and Folders Backup Items</param>
		private void ShowItems(System.Collections.ArrayList alList, bool bFileFolder)
		{
			// With false, this overload does nothing. Each history entry is wrapped in an FFBItem
			// and appended without clearing, so it lands after the restore points.
			if(bFileFolder == true)
			{
				if(alList != null)
				{
					foreach(VProObj.FileFolderHistory immo in alList)
					{
						FFBItem item = new FFBItem(Connection, immo);
						item.ShowProperties();
						m_HistoryListView.Items.Add( item );
					}
				}
			}
		}

		/// <summary>
		/// shows all the restore points and selects the newest one
		/// </summary>
		/// <param name="alList">List to show</param>
		private void ShowItems(System.Collections.ArrayList alList)
		{
			try
			{
				// BeginUpdate suppresses redraws while rows are added; EndUpdate sits after the
				// catch so it runs even when an error is shown.
				m_HistoryListView.BeginUpdate();
				m_HistoryListView.Items.Clear();
				RestorePointItem largestTimestamp = null;
				foreach( RestorePointItem item in alList )
				{
					item.ShowProperties();
					if( largestTimestamp == null )
					{
						largestTimestamp = item;
					}
					else if( item.Timestamp.CompareTo( largestTimestamp.Timestamp ) > 0 )
					{
						largestTimestamp = item;
					}
					m_HistoryListView.Items.Add( item );
					
				}
				if( largestTimestamp != null )
				{
					largestTimestamp.Selected = true;
					largestTimestamp.Focused = true;
				}
			}
			catch(Exception exc)
			{
				VPro.Result r = new VPro.Result("ERR_VOLUME_HISTORY");
				VPro.GaldaLia.VProUtils.ShowErrorMessage(
					m_Form.Handle,
					m_Form.Text,
					r,
					exc.Message, 
					VPro.GaldaLia.VProUtils.MessageFlags.Error);
			}
			m_HistoryListView.EndUpdate();
		}
		#endregion

		/// <summary>
		/// Convenience overload that performs an onsite lookup by passing false for the offsite
		/// flag.
		/// </summary>
		public static RestorePointItem getMatchingTime(VProConnection m_Connection, VProObj.Image img, VProObj.Volume vol, System.Collections.ArrayList alRestorePoints, VProObj.IImageLocation iLoc)
		{
			bool dummy=false;
			return ( getMatchingTime(m_Connection, img, vol, alRestorePoints, iLoc, dummy) );
		}

		/// <summary>
		/// Returns null when any of the image, list, connection or volume is null, when nothing
		/// matches, or on any exception. The first item in list order that matches wins. With
		/// isOffsiteLocation true, only items whose IsOffsiteLocation is set can match. Onsite
		/// lookups accept any matching item.
		/// </summary>
		public static RestorePointItem getMatchingTime(VProConnection m_Connection, VProObj.Image img, VProObj.Volume vol, System.Collections.ArrayList alRestorePoints, VProObj.IImageLocation iLoc, bool isOffsiteLocation)
		{
			if( img == null || alRestorePoints == null || m_Connection == null || vol == null ) return null;

			try
			{
				System.DateTime iTmp = ((VProObj.IImage)img).Timestamp;

				// Converted to local time because r.Timestamp is compared to it for exact
				// equality.
				System.DateTime newTmp = iTmp.ToLocalTime();

				string imgPath = ((VProObj.IFolderLocation)iLoc).Path.ToUpper();

				// Images that are not IImage6 have no job instance id and are matched by time and
				// location.
				VProObj.IImage6 img6 = img as VProObj.IImage6;
				string jobInstanceId = (img6 != null) ? img6.JobInstanceId : null;

				foreach(RestorePointItem r in alRestorePoints)
				{
					// When the image has a job instance id, only ids are compared and timestamps
					// are ignored. Images without an id fall through to the time and location
					// test.
					if(!string.IsNullOrEmpty(jobInstanceId))
					{
						ArrayList alImageRetPoints = r.alImageRestorePoints;
						if(alImageRetPoints != null)
						{
							foreach(GaldaLia.ImageRestorePoint imgRetPoint in alImageRetPoints)
							{
								VProObj.IImage6 thisImg;
								thisImg = imgRetPoint.Image as VProObj.IImage6;
								//There maybe mixture of old and new images, we need to only handle those with jobinstanceId
								if(thisImg != null && thisImg.JobInstanceId == jobInstanceId)
								{									
									if(!isOffsiteLocation)
									{
										return r;
									}
									else
									{
										if(r.IsOffsiteLocation)
										{
											return r;
										}
									}
								}
							}
						}
					}
					else
					{
						if(newTmp == r.Timestamp)
						{
							if( iLoc is VProObj.IExternalLocation )
							{
								// A throwaway item is built only to get the external location in
								// the same string form as r.Location; the two are compared
								// case-insensitively through ToUpper.
								RestorePointHistoryItem aTestAgainst = new RestorePointHistoryItem(m_Connection, vol, img);
								if( aTestAgainst.Location.ToUpper() == r.Location.ToUpper() )
								{
									if(!isOffsiteLocation)
									{
										return r;
									}
									else
									{
										if(r.IsOffsiteLocation)
										{
											return r;
										}
									}
								}
							}
							else
							{
								// For other locations, the upper-cased folder path is compared
								// with the item's upper-cased Location.
								if( imgPath == r.Location.ToUpper() )
								{
									if(!isOffsiteLocation)
									{
										return r;
									}
									else
									{
										if(r.IsOffsiteLocation)
										{
											return r;
										}
									}
								}
							}
						}
					}
				}
			}
			catch(Exception )
			{}
			return null;
		}

		#region interaction methods
		//bring up the restore volume wizard
		public void m_AdvancedRecoveryMenuItem_Click(object sender, EventArgs e)
		{
			VProObj.RestoreJob restoreJob = new VProObj.RestoreJobClass();
			// The host dialog's topmost flag is cleared while the modal wizard is open and set
			// again once it closes.
			if(m_Form != null && m_Form is VProDialog)
			{
				((VProDialog)m_Form).m_bIsTopmostWindow = false;
			}
			Form recoveryWizard = new GaldaLia.WizardRestoreVolume(m_Connection, restoreJob, false);
			recoveryWizard.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			recoveryWizard.ShowInTaskbar = false;
			recoveryWizard.ShowDialog();
			if(m_Form != null && m_Form is VProDialog)
			{
				((VProDialog)m_Form).m_bIsTopmostWindow = true;
			}
		}

		/// <summary>
		/// restore a computer
		/// </summary>
		public void RestoreComputer()
		{
			if(m_HistoryListView.SelectedItems.Count == 0 )
			{
				UI.Forms.AlertDialog.Show(m_Form, 
					VPro.GaldaLia.Resources.StringTable.GetString("ERR_UIM_MSG_YOU_MUST_SELECT_TIME"),
					VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ERROR"),
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);

				return;
			}

			// When CheckControlAccess returns false, the method returns without further UI of its
			// own.
			if( VPro.GaldaLia.UIMainUtils.CheckControlAccess( m_Connection, m_Form ) == false)
			{
				return;
			}

			m_Form.Cursor = Cursors.WaitCursor;
			try
			{
				foreach( RestorePointItem rpi in m_HistoryListView.SelectedItems )
				{
					// Selected items are restored one after another. An exception stops the
					// remaining items and shows a single error.
					rpi.Restore(m_Connection, m_Form, true, ref m_sNetUsername, ref m_sNetPassword);
				}
			}
			catch(Exception exc)
			{
				VPro.Result r = new VPro.Result("ERR_RECOVERING_FILES");
				VPro.GaldaLia.VProUtils.ShowErrorMessage(
					m_Form.Handle,
					m_Form.Text,
					r,
					exc.Message, 
					VPro.GaldaLia.VProUtils.MessageFlags.Error);
				m_Form.Cursor = Cursors.Default;
			}
			m_Form.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Call on each of the selected images
		/// </summary>
		public void BrowseFiles()
		{
			if(m_HistoryListView.SelectedItems.Count == 0 )
			{
				UI.Forms.AlertDialog.Show(m_Form,
					VPro.GaldaLia.Resources.StringTable.GetString("ERR_UIM_MSG_YOU_MUST_SELECT_TIME"),
					VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ERROR"),
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);

				return;
			}
			m_Form.Cursor = Cursors.WaitCursor;
			try
			{
				foreach(RestorePointItem rpi in m_HistoryListView.SelectedItems )
				{
					// RestoreFiles is called on each selected item in turn; the first exception
					// ends the loop.
					rpi.RestoreFiles();
				}
			}
			catch(Exception exc)
			{
				VPro.Result r = new VPro.Result("ERR_EXPLORING_TIMES");
				VPro.GaldaLia.VProUtils.ShowErrorMessage(
					m_Form.Handle,
					m_Form.Text,
					r,
					exc.Message, 
					VPro.GaldaLia.VProUtils.MessageFlags.Error);
				m_Form.Cursor = Cursors.Default;
			}
			m_Form.Cursor = Cursors.Default;
		}

		/// <summary>
		///  Call on each of the selected images
		/// </summary>
		public void ExploreFiles()
		{
			if(m_HistoryListView.SelectedItems.Count == 0 )
			{
				UI.Forms.AlertDialog.Show(m_Form, 
					VPro.GaldaLia.Resources.StringTable.GetString("ERR_UIM_MSG_YOU_MUST_SELECT_TIME"),
					VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ERROR"),
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);

				return;
			}
			m_Form.Cursor = Cursors.WaitCursor;
			try
			{
				// Image restore points from every selected item are pooled so that one mount
				// confirmation dialog handles them all.
				ArrayList alImageRestorePoints = new ArrayList();
				foreach( RestorePointItem rpi in m_HistoryListView.SelectedItems )
				{
					foreach(ImageRestorePoint imgrp in rpi.alImageRestorePoints)
					{
						alImageRestorePoints.Add(imgrp);
					}
				}

				DlgMountConfirm dlgMountConfirm = new DlgMountConfirm(alImageRestorePoints, m_Connection, true, ref m_sNetUsername, ref m_sNetPassword);
				dlgMountConfirm.ShowDialog(m_Form);
			}
			catch(Exception exc)
			{
				VPro.Result r = new VPro.Result("ERR_EXPLORING_TIMES");
				VPro.GaldaLia.VProUtils.ShowErrorMessage(
					m_Form.Handle,
					m_Form.Text,
					r,
					exc.Message, 
					VPro.GaldaLia.VProUtils.MessageFlags.Error);
				m_Form.Cursor = Cursors.Default;
			}
			m_Form.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Display the properties for the(first) backup point
		/// </summary>
		public void PointProperties()
		{
			if(m_HistoryListView.SelectedItems.Count == 0 )
			{
				UI.Forms.AlertDialog.Show(m_Form,
					VPro.GaldaLia.Resources.StringTable.GetString("ERR_UIM_MSG_YOU_MUST_SELECT_TIME"),
					VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ERROR"),
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);

				return;
			}
			try
			{
				// Opens a modal properties dialog for each selected item in turn, not just the
				// first.
				foreach( RestorePointItem rpi in m_HistoryListView.SelectedItems )
				{
					if(rpi != null)
					{
						DlgRecoveryPointProperties dlgPointProperties = null;
						dlgPointProperties = new DlgRecoveryPointProperties(m_Connection.Protector, rpi);

						dlgPointProperties.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
						dlgPointProperties.ShowInTaskbar = false;
						dlgPointProperties.ShowDialog(m_Form);
					
					}
				}
			}
			catch(Exception exc)
			{
				VPro.Result r = new VPro.Result("ERR_VOLUME_HISTORY");
				VPro.GaldaLia.VProUtils.ShowErrorMessage(
					m_Form.Handle,
					m_Form.Text,
					r,
					exc.Message, 
					VPro.GaldaLia.VProUtils.MessageFlags.Error);
				m_Form.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Call File and Folder Recovery wizard
		/// </summary>
		public void RecoverFilesAndFolders()
		{
			if(m_HistoryListView.SelectedItems.Count == 0 )
			{
				UI.Forms.AlertDialog.Show(m_Form,
					VPro.GaldaLia.Resources.StringTable.GetString("ERR_UIM_MSG_YOU_MUST_SELECT_TIME"),
					VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ERROR"),
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);

				return;
			}

			// Only the first selected row is taken. The `as` cast yields null for a row that is
			// not a RestorePointItem, and the dialog then opens with no default point.
			GaldaLia.RestorePointItem rpi = null;
			foreach( System.Windows.Forms.ListViewItem item in m_HistoryListView.SelectedItems )
			{
				rpi = item as GaldaLia.RestorePointItem;
				break;
			}
			m_Form.Cursor = Cursors.WaitCursor;

			try
			{
				DlgFileFolder dlgFileFolder = new DlgFileFolder(m_Connection);
				if(rpi != null)
				{
					dlgFileFolder.DefaultRestorePointItem = rpi;
				}
				dlgFileFolder.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				dlgFileFolder.ShowInTaskbar = false;
				dlgFileFolder.ShowDialog(m_Form);

				
			}
			catch(Exception exc)
			{
				// The cursor is reset before the modal error box, so it is not a wait cursor while
				// the message is shown.
				m_Form.Cursor = Cursors.Default;
				VPro.Result r = new VPro.Result("ERR_RECOVERING_FILES");
				VPro.GaldaLia.VProUtils.ShowErrorMessage(
					m_Form.Handle,
					m_Form.Text,
					r,
					exc.Message, 
					VPro.GaldaLia.VProUtils.MessageFlags.Error);
			}
			m_Form.Cursor = Cursors.Default;
		}
		#endregion
	}
}
