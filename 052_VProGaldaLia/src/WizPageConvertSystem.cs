/*
 * Lists the volumes of a system that will be converted into virtual disks and lets the user choose
 * which recovery point supplies each volume. On activation it fills the list from the system info
 * given to the constructor. It then posts a rebuild that groups the connection's volume images
 * into restore points by time and location, and marks their days on the date picker. Picking a day
 * refills the list from that day's restore points, matching each one to a system volume by drive
 * letter. Each row's Tag holds the volume info object that the checkboxes, the Modify dialog and
 * Next write into. Next checks the image file and password of every included row before the wizard
 * may advance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;

using VPro.GaldaLia.Resources;
using VPro.GaldaLia;
using System.Diagnostics;
using UI.Controls;
using UI.Wizards;


namespace VPro.GaldaLia
{
	public class WizPageConvertSystem : ClassicWizardPage
	{
		#region Delegates
		
		/// <summary>
		/// Lets UpdateRestorePointItems be queued through BeginInvoke so it runs after Activate has
		/// returned.
		/// </summary>
		public delegate void UpdateImageItemsInvoker();
		#endregion // Delegates
		#region Private Members
		
		private VProConnection	m_Connection;
		/// <summary>
		/// Source of the rows and drive letters. ClearPage nulls it, so the constructor assigns it
		/// again afterwards.
		/// </summary>
		private VProObj.IP2vSystemInfo m_systemInfo;
		
		private String          loadedSv2iFile;
		
		private String textNone;
		private String	textNotFound;
		private String	textSystemNameValue;
		
		private const long InvalidDateTicks = 599264100000000000;
		
		/// <summary>
		/// One entry per distinct pair of local timestamp and upper-cased location path. Rebuilt by
		/// BuildImageCollection and read by the date picker and the day filter.
		/// </summary>
		private ArrangedItemsCollection<RestorePointItem> restorePointItems;
		/// <summary>
		/// Start date of the last picker selection that was acted on. A repeated selection of the
		/// same day does not rebuild the list.
		/// </summary>
		private DateTime dateSelected;
		#endregion // Private Members
		#region Constructor/Destructor

		public WizPageConvertSystem(VProConnection vProConn, VProObj.IP2vSystemInfo systemInfo)
		{
			m_systemInfo = systemInfo;
			
			try {
				InitializeComponent();
				
				this.loadedSv2iFile       = String.Empty;
				this.m_Connection         = vProConn;
				
				this.restorePointItems    = new ArrangedItemsCollection<RestorePointItem>();
				this.m_listView.ItemCheck += new ItemCheckEventHandler(m_listView_ItemCheck);
				// Clear page data
				this.ClearPage();
				m_systemInfo = systemInfo;
				dateTimePicker.DateSelected += new EventHandler(dateTimePicker_DateSelected);
			}
			catch (Exception e) {
				Trace.WriteLine(e);
			}
		}
		#endregion // Constructor/Destructor
		#region Interface Service Implementation
		
		public override void Activate()
		{
			base.Activate();
			
			// Queued rather than called directly, so the list and label below are shown before the
			// slower scan of volume images runs.
			this.BeginInvoke(new UpdateImageItemsInvoker(UpdateRestorePointItems));
			
			this.m_lblSysNameValue.Text = m_systemInfo.ComputerName;
			
			// Shows the system's own volumes first. A later day selection replaces these rows with
			// restore-point rows.
			UpdateListViewFromSystemInfo();
			
			this.btnModify.Enabled    = false;
		}
		
		public override void LocalizeText()
        {
			this.m_lblSysName.Text    = StringTable.GetString("LABEL_CONVERT_SYSTEM_NAME");
			
			textSystemNameValue       = StringTable.GetString("CONVERT_SYSTEM_TEXT");
			m_lblSysNameValue.Text    = textSystemNameValue;
			
			this.m_chVolumes.Text     = StringTable.GetString("COL_VOLUME");
			this.m_chCreateDate.Text  = StringTable.GetString("COL_CREATION_DATE");
			this.m_chLocation.Text    = StringTable.GetString("COL_LOCATION");
			
			this.m_lblRecPointsIncluded.Text = StringTable.GetString("LABEL_CONVERT_REC_POINTS_INCLUDE");
			this.btnModify.Text              = StringTable.GetString("BUTTON_MODIFY_");
			
			this.HeaderDescription = StringTable.GetString("CONVERT_REC_POINT_SELECTION_HDR_TEXT");
			this.HeaderTitle       = StringTable.GetString("CONVERT_REC_POINT_SELECTION_HDR");
			
			// These two texts are only set here. AddNewListViewItem writes them into rows, and
			// Next compares the location column against textNotFound, so they must be loaded
			// before rows are built.
			textNone     = StringTable.GetString("ITEM_TEXT_NONE");
			textNotFound = StringTable.GetString("ITEM_TEXT_NOTFOUND");
        }
		#endregion // Interface Service Implementation
		
		private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
		}
		private void UpdateRestorePointItems()
		{
			// Lets pending window messages run before the busy cursor is set and the scan starts.
			Application.DoEvents();
			
			Cursor = Cursors.AppStarting;
			try {
				BuildImageCollection();
				EnableDateTimePicker();
			} catch(Exception) {
			}
			finally {
				Cursor = Cursors.Default;
			}
		}
		public void BuildImageCollection()
		{
			try {
				// Images from different volumes taken at the same time into the same folder are
				// merged into one item. For example, C: and D: images sharing a timestamp and path
				// give one RestorePointItem holding two images.
				this.restorePointItems.Clear();
				object[] volumes;
				
				volumes = m_Connection.Volumes as object[];
				if(volumes != null) {
					foreach(VProObj.Volume volume in volumes) {
						object[] images = volume.Images as object[];
						RestorePointItem item = null;
						
						foreach(VProObj.Image image in images) {
							item = GetRestorePointItemWithMatchingTime(image);
							if(item == null) {
								item = new RestorePointItem(m_Connection, volume, image);
								this.restorePointItems.Add(item);
							} else {
								item.addImage(volume, image);
							}
						}
					}
				}
			}
			catch(Exception exc) {
				// Any failure while walking volumes or images ends the scan early and shows a
				// single volume-history error box. Items added before the failure stay in the
				// collection.
				Result result = new Result("ERR_VOLUME_HISTORY");
				
				VProUtils.ShowErrorMessage(this.Handle, this.Text,
				                           result, exc.Message, VProUtils.MessageFlags.Error);
			}
		}
		/// <summary>
		/// Returns the first item whose timestamp equals the image's local time and whose location
		/// matches, ignoring case. Null or any exception gives null, so the caller then starts a
		/// new item.
		/// </summary>
		private RestorePointItem GetRestorePointItemWithMatchingTime(VProObj.Image theImage)
		{
			if(theImage == null) {
				return null;
			}
			
			try {
				String loc = theImage.Location.Path.ToUpper();
				DateTime timestamp = theImage.Timestamp.ToLocalTime();
				
				foreach(RestorePointItem item in this.restorePointItems) {
					if(timestamp == item.Timestamp &&
					   loc == item.Location.ToUpper()) {
						return item;
					}
				}
			}
			catch {
			}
			return null;
		}
		public virtual void dateTimePicker_DateSelected(object sender, EventArgs e)
		{
			if(sender != null && e != null) {
				try {
					DateRangeEventArgs args = e as System.Windows.Forms.DateRangeEventArgs;
					// dateSelected begins as the default DateTime, so the first real selection
					// always passes this check.
					if(args != null && dateSelected != args.Start) {
						dateSelected = args.Start;
						UpdateRecoveryPointsList(args.Start, args.End);
					}
				} catch(Exception exc) {
					Trace.WriteLine(exc);
				}
			}
		}
		private void m_listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Enable to change path to restore point
			this.btnModify.Enabled    = (this.m_listView.SelectedItems.Count > 0);
		}
		private void btnModify_Click(object sender, EventArgs e)
		{
			DlgRecPointSelection dlg = new DlgRecPointSelection(m_Connection);
			
			if(dlg.ShowDialog() == DialogResult.OK) {
				RestorePointItem item = dlg.SelectedRestorePointItem;
				
				if(item != null) {
					ReplaceSelectedItemsPath(item.Filename);
				}
			}
		}
		/// <summary>
		/// ItemCheck fires before the row's Checked property changes. The changed row's new state
		/// is therefore read from e.NewValue, and every other row is read from Checked.
		/// </summary>
		public virtual void m_listView_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			ListViewItem changedItem = this.m_listView.Items[e.Index];
			VProObj.IP2vVolumeInfo volumeInfo = changedItem.Tag as VProObj.IP2vVolumeInfo;
			
			// Writes straight into the volume object held in the Tag, which Next and the rest of
			// the wizard later read.
			volumeInfo.IncludeInVirtualDisk = (e.NewValue == CheckState.Checked);
			
			// Determine if 'Next' should be enabled on the wizard
			// Examine changed item as well as other items in the list
			bool bNextEnabled = false;
			
			// For example, with rows A (checked) and B (unchecked), unchecking A leaves no checked
			// row and disables Next. Checking B instead stops at B with Next enabled.
			foreach(ListViewItem item in this.m_listView.Items) {
				if (item == changedItem) {
					if(e.NewValue == CheckState.Checked) {
						bNextEnabled = true;
					}
				} else if (item.Checked) {
					bNextEnabled = true;
					break;
				}
			}
			
			EnableNextButton(bNextEnabled);
		}
		private void EnableNextButton(bool enable)
		{
			// Without a parent form there are no wizard buttons to update, so nothing is set.
			if(this.ParentForm == null) { return; }
			
			this.EnableButtonNext = enable;
			// The wizard buttons are refreshed only when the parent form's direct base type is
			// VPro.GaldaLia.VProWizard; otherwise only EnableButtonNext is set.
			if(this.ParentForm.GetType().BaseType.FullName.CompareTo("VPro.GaldaLia.VProWizard") == 0) {
				((ClassicWizard)this.ParentForm).UpdatePageButtons();
			}
		}
		private void UpdateListViewFromSystemInfo()
		{
			this.m_listView.Items.Clear();
			
			if(this.m_systemInfo == null) { return; }
			
			VProObj.IP2vVolumeInfo theVolumeInfo;
			
			foreach(VProObj.IP2vDiskInfo diskInfo in m_systemInfo.Disks as System.Collections.IEnumerable) {
				if(diskInfo.Volumes != null) {
					// Adds one row for each volume of each disk. A disk whose Volumes is null is
					// skipped.
					foreach(VProObj.IP2vVolumeInfo volumeInfo in diskInfo.Volumes as System.Collections.IEnumerable) {
						theVolumeInfo = volumeInfo as VProObj.IP2vVolumeInfo;
						AddNewListViewItem(theVolumeInfo);
					}
				}
			}
		}
		/// <summary>
		/// Restore points whose mount point matches no drive letter in the system info produce no
		/// row.
		/// </summary>
		protected virtual void AddNewListViewItem(RestorePointItem rpItem)
		{
			VProObj.IP2vVolumeInfo theVolumeInfo = ReplaceVolumeByDriveLetter(rpItem);
			if(theVolumeInfo != null) {
				AddNewListViewItem(theVolumeInfo);
			}
		}
		private void AddNewListViewItem(VProObj.IP2vVolumeInfo volume)
		{
			try {
				ListViewItem item = new ListViewItem();
				// The checkbox starts from IncludeInVirtualDisk. Assigning Checked before the item
				// is in the list does not raise m_listView_ItemCheck.
				item.Checked = volume.IncludeInVirtualDisk;
				
				// Column 1
				item.Text = string.Format("{0} ({1})", volume.Label, volume.DriveLetter);
				
				// Column 2
				string strCreateDate = (volume.CreationDate.TimeOfDay.Ticks == 0 ? this.textNone : volume.CreationDate.ToLocalTime().ToString());
				
				item.SubItems.Add(new ListViewItem.ListViewSubItem(item, strCreateDate));
				
				// Column 3
				string strLoc = (volume.SourceLocation.DisplayFilename.Length > 0 ? volume.SourceLocation.DisplayFilename : this.textNotFound);
				
				item.SubItems.Add(new ListViewItem.ListViewSubItem(item, strLoc));
				
				item.Tag = volume;
				
				m_listView.Items.Add(item);
			}
			catch(Exception e) {
				Trace.WriteLine(e);
			}
		}
		/// <summary>
		/// Leaves the date picker disabled until EnableDateTimePicker runs after the restore-point
		/// scan.
		/// </summary>
		private void ClearPage()
		{
			m_lblSysNameValue.Text = textSystemNameValue;
			m_listView.Items.Clear();
			m_systemInfo = null;
			
			dateTimePicker.Enabled = false;
			dateTimePicker.Value   = DateTime.Now;
		}
		public void EnableDateTimePicker()
		{
			this.dateTimePicker.Enabled = true;
			
			if(this.restorePointItems.Count > 0) {
				DateTime[] boldDates = new DateTime[this.restorePointItems.Count];
				// Starts at tick 0, so any real timestamp replaces it and the picker ends on the
				// newest restore point.
				DateTime   lastRecovPointTimestamp = new DateTime(0);
				
				int i=0;
				foreach(RestorePointItem rpItem in this.restorePointItems) {
					boldDates[i++] = rpItem.Timestamp;
					
					if(rpItem.Timestamp.Ticks > lastRecovPointTimestamp.Ticks) {
						lastRecovPointTimestamp = rpItem.Timestamp;
					}
				}
				
				this.dateTimePicker.BoldDates = boldDates;
				this.dateTimePicker.Value     = lastRecovPointTimestamp;
			}
		}
		private void UpdateRecoveryPointsList(DateTime startDate, DateTime endDate)
		{
			m_listView.Items.Clear();
			
			foreach(RestorePointItem rpItem in this.restorePointItems) {
				// Only the date parts are compared, and both ends are inclusive. A one-day range
				// therefore includes an item taken at 23:59 of that day.
				if(rpItem.Timestamp.Date.Ticks >= startDate.Date.Ticks &&
				   rpItem.Timestamp.Date.Ticks <= endDate.Date.Ticks) {
					rpItem.Remove();
					AddNewListViewItem(rpItem);
				}
			}
			
			// Selecting the first row enables Modify through SelectedIndexChanged. Next is enabled
			// whenever at least one row was added, regardless of the checkboxes.
			if(m_listView.Items.Count > 0) {
				this.m_listView.Items[0].Selected = true;
				EnableNextButton(true);
			} else {
				EnableNextButton(false);
			}
		}
		protected virtual VProObj.IP2vVolumeInfo ReplaceVolumeByDriveLetter(RestorePointItem rpItem)
		{
			// Only the first image of the restore point is used for matching and for the values
			// copied below.
			ImageRestorePoint irp = rpItem.alImageRestorePoints[0] as ImageRestorePoint;
			String mountPoint = irp.Volume.MountPoint.ToLower();
			
			foreach(VProObj.IP2vDiskInfo diskInfo in m_systemInfo.Disks as System.Collections.IEnumerable) {
				System.Collections.IEnumerable volumes = diskInfo.Volumes as System.Collections.IEnumerable;
				
				if(volumes != null) {
					foreach(VProObj.IP2vVolumeInfo volumeInfo in volumes) {
						// The system volume is used only to confirm the drive letter exists. Every
						// value in the returned object comes from the image and its volume, not
						// from the system info.
						if(volumeInfo.DriveLetter.ToLower().CompareTo(mountPoint) == 0) {
							VProObj.P2vVolumeInfoClass p2vVolumeInfo = new VProObj.P2vVolumeInfoClass();
							
							p2vVolumeInfo.CreationDate              = irp.Image.Timestamp;
							p2vVolumeInfo.Description               = irp.Image.Description;
							p2vVolumeInfo.FreeSpaceMB               = (uint)irp.Volume.FreeSpaceMB;
							p2vVolumeInfo.IsActive                  = irp.Volume.Active;
							p2vVolumeInfo.IsSystemVolume            = irp.Volume.System;
							p2vVolumeInfo.Label                     = irp.Volume.Label;
							p2vVolumeInfo.DriveLetter               = irp.Volume.MountPoint;
							p2vVolumeInfo.SizeMB                    = (uint)(irp.Volume.SizeMB + 8);
							p2vVolumeInfo.SourceLocation            = irp.Location;
							p2vVolumeInfo.VolumeID                  = irp.Volume.ID;
							
							return p2vVolumeInfo;
						}
					}
				}
			}
			return null;
		}
		/// <summary>
		/// MultiSelect is off, so at most one row is selected and only that row changes.
		/// </summary>
		protected void ReplaceSelectedItemsPath(string newPath)
		{
			if(this.m_listView.SelectedItems.Count > 0) {
				ListViewItem item = this.m_listView.SelectedItems[0];
				VProObj.IP2vVolumeInfo volInfo = item.Tag as VProObj.IP2vVolumeInfo;
				VProObj.FolderLocationClass floc = new VProObj.FolderLocationClass();
				// For example, "D:\Backups\disk.v2i" gives Path "D:\Backups", FileSpec "disk.v2i"
				// and Extension ".v2i".
				FileInfo file = new FileInfo(newPath);
				
				floc.Path      = file.DirectoryName;
				floc.FileSpec  = file.Name;
				floc.Extension = file.Extension;
				
				volInfo.SourceLocation = floc;
				
				// The creation-date column now shows the chosen file's last access time, and the
				// location column shows the full path.
				item.SubItems[1].Text = file.LastAccessTime.ToLocalTime().ToString();
				item.SubItems[2].Text = newPath;
			}
		}
		public override string ToString()
		{
			// With no system loaded the summary is empty. Otherwise it lists the system name, then
			// three indented lines for each checked row.
			if(this.m_systemInfo == null) { return String.Empty; }
			
			StringBuilder sb = new StringBuilder();
			
			sb.AppendLine(this.m_lblSysName.Text);
			sb.AppendLine("\t" + this.m_lblSysNameValue.Text);
			sb.AppendLine(String.Empty);
			sb.AppendLine(this.m_lblRecPointsIncluded.Text);
			
			String str;
			
			foreach(ListViewItem item in this.m_listView.Items) {
				if(item.Checked) {
					str = "    " + String.Format(StringTable.GetString("WIZ_PAGE_CONVERT_SYSTEM_TOSTRING_VOLUME_FMT"),	   item.Text);
					sb.AppendLine(str);

					str = "    " + String.Format(StringTable.GetString("WIZ_PAGE_CONVERT_SYSTEM_TOSTRING_CREATEDATE_FMT"), item.SubItems[1].Text);
					sb.AppendLine(str);
					
					str = "    " + String.Format(StringTable.GetString("WIZ_PAGE_CONVERT_SYSTEM_TOSTRING_LOCATION_FMT"),	 item.SubItems[2].Text);
					sb.AppendLine(str);
				}
			}
			
			return sb.ToString();
		}
		public override bool Next()
		{
			try {
				// Validate if Image is encrypted or not
				// Prompt for correct password
				String pwd = String.Empty;
				
				// Every row is visited, but only rows whose volume is marked for inclusion are
				// validated. Rows showing the "not found" text are skipped before the Tag cast.
				foreach(ListViewItem item in m_listView.Items) {
					String strFile = item.SubItems[2].Text;
					if(strFile == textNotFound) {
						continue;
					}
					
					String strFileParts = new FileInfo(strFile).Name;
					VProObj.P2vVolumeInfo volInfo = (VProObj.P2vVolumeInfo)item.Tag;
					
					if(volInfo.IncludeInVirtualDisk) {
						// pwd carries across rows. A volume with its own stored password uses it;
						// otherwise the password accepted for an earlier row is offered for this
						// one.
						if(volInfo.SourceEncryptedPassword.Length > 0 &&
						   pwd != volInfo.SourceEncryptedPassword) {
							pwd = volInfo.SourceEncryptedPassword;
						}
						VProObj.IImageLocation loc = volInfo.SourceLocation;
						// Returning false keeps the wizard on this page at the first image that
						// fails validation. Rows after it are not checked.
						if(!ProtectorUtils.ValidateImageLocationFile(this,
						                                             m_Connection.Protector,
						                                             volInfo.VolumeID,
						                                             ref pwd,
						                                             ref loc,
						                                             strFileParts)) {
							return false;
						}
						
						// Stores the password as updated by the validation call, so it is kept for
						// later use and passed on to the next row.
						volInfo.SourceEncryptedPassword = pwd;
					}
				}
			} catch(Exception e) {
				// Any exception, including a Tag that is not a P2vVolumeInfo, keeps the wizard on
				// this page.
				Trace.WriteLine(e);
				return false;
			}
			return base.Next();
		}
		
		#region Dispose
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Designer Generated Code
		#region Class Vars
		
		private System.ComponentModel.IContainer components;
		
		protected System.Windows.Forms.Label m_lblSysName;
		protected System.Windows.Forms.Label m_lblSysNameValue;
		protected System.Windows.Forms.ListView m_listView;
		protected System.Windows.Forms.ColumnHeader m_chVolumes;
		protected System.Windows.Forms.ColumnHeader m_chCreateDate;
		protected System.Windows.Forms.ColumnHeader m_chLocation;
		protected System.Windows.Forms.Label m_lblRecPointsIncluded;
		protected UI.Controls.SymButton btnModify;
		private System.ComponentModel.BackgroundWorker backgroundWorker;
		/// <summary>
		/// Its DateSelected event is the only thing that switches the list to restore-point rows
		/// for a day.
		/// </summary>
		private UCtrlDateTimePickerEx dateTimePicker;
		#endregion // Class Vars
		#region InitializeComponent
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
									"C: [WINDOWS]",
									"3:00 PM 1/22/06",
									"E:\\Recovery Points\\DEV_HOST1_B1_C_Drive.v2i"}, -1);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
									"D: [DATA]",
									"1:21 AM 1/23/06",
									"E:\\Recovery Points\\DEV_HOST1_B1_D_Drive.v2i"}, -1);
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
									"E: [MISC]",
									"< None >",
									"< Not found >"}, -1);
			this.m_lblSysName = new System.Windows.Forms.Label();
			this.m_lblSysNameValue = new System.Windows.Forms.Label();
			this.m_listView = new System.Windows.Forms.ListView();
			this.m_chVolumes = new System.Windows.Forms.ColumnHeader();
			this.m_chCreateDate = new System.Windows.Forms.ColumnHeader();
			this.m_chLocation = new System.Windows.Forms.ColumnHeader();
			this.m_lblRecPointsIncluded = new System.Windows.Forms.Label();
			this.btnModify = new UI.Controls.SymButton();
			this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.dateTimePicker = new UCtrlDateTimePickerEx();
			this.SuspendLayout();
			// 
			// m_lblSysName
			// 
			this.m_lblSysName.AutoSize = true;
			this.m_lblSysName.Location = new System.Drawing.Point(16, 12);
			this.m_lblSysName.Name = "m_lblSysName";
			this.m_lblSysName.Size = new System.Drawing.Size(77, 13);
			this.m_lblSysName.TabIndex = 3;
			this.m_lblSysName.Text = "*System name:";
			// 
			// m_lblSysNameValue
			// 
			this.m_lblSysNameValue.AutoSize = true;
			this.m_lblSysNameValue.Location = new System.Drawing.Point(116, 12);
			this.m_lblSysNameValue.Name = "m_lblSysNameValue";
			this.m_lblSysNameValue.Size = new System.Drawing.Size(80, 13);
			this.m_lblSysNameValue.TabIndex = 4;
			this.m_lblSysNameValue.Text = "*None selected";
			// 
			// m_listView
			// 
			this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_listView.CheckBoxes = true;
			this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.m_chVolumes,
									this.m_chCreateDate,
									this.m_chLocation});
			this.m_listView.FullRowSelect = true;
			this.m_listView.GridLines = true;
			this.m_listView.HideSelection = false;
			listViewItem1.Checked = true;
			listViewItem1.StateImageIndex = 1;
			listViewItem2.Checked = true;
			listViewItem2.StateImageIndex = 1;
			listViewItem3.StateImageIndex = 0;
			this.m_listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
									listViewItem1,
									listViewItem2,
									listViewItem3});
			this.m_listView.Location = new System.Drawing.Point(19, 70);
			this.m_listView.MultiSelect = false;
			this.m_listView.Name = "m_listView";
			this.m_listView.Size = new System.Drawing.Size(477, 181);
			this.m_listView.TabIndex = 7;
			this.m_listView.UseCompatibleStateImageBehavior = false;
			this.m_listView.View = System.Windows.Forms.View.Details;
			this.m_listView.SelectedIndexChanged += new System.EventHandler(this.m_listView_SelectedIndexChanged);
			// 
			// m_chVolumes
			// 
			this.m_chVolumes.Text = "*Drive";
			this.m_chVolumes.Width = 100;
			// 
			// m_chCreateDate
			// 
			this.m_chCreateDate.Text = "*Creation date";
			this.m_chCreateDate.Width = 100;
			// 
			// m_chLocation
			// 
			this.m_chLocation.Text = "*Location";
			this.m_chLocation.Width = 273;
			// 
			// m_lblRecPointsIncluded
			// 
			this.m_lblRecPointsIncluded.AutoSize = true;
			this.m_lblRecPointsIncluded.Location = new System.Drawing.Point(16, 36);
			this.m_lblRecPointsIncluded.Name = "m_lblRecPointsIncluded";
			this.m_lblRecPointsIncluded.Size = new System.Drawing.Size(239, 13);
			this.m_lblRecPointsIncluded.TabIndex = 5;
			this.m_lblRecPointsIncluded.Text = "*Recovery points to be included in Virtual Disk(s):";
			// 
			// btnModify
			// 
			this.btnModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnModify.Location = new System.Drawing.Point(421, 256);
			this.btnModify.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(75, 23);
			this.btnModify.TabIndex = 9;
			this.btnModify.Text = "*Modify...";
			this.btnModify.UseVisualStyleBackColor = false;
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// backgroundWorker
			// 
			this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
			// 
			// dateTimePicker
			// 
			this.dateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dateTimePicker.BoldDates = new DateTime[0];
			this.dateTimePicker.CalendarMonthBackground = System.Drawing.SystemColors.ControlLight;
			this.dateTimePicker.CalendarTitleBackColor = System.Drawing.SystemColors.Desktop;
			this.dateTimePicker.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
			this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker.Location = new System.Drawing.Point(362, 30);
			this.dateTimePicker.Name = "dateTimePicker";
			this.dateTimePicker.Size = new System.Drawing.Size(134, 20);
			this.dateTimePicker.TabIndex = 6;
			// 
			// WizPageConvertSystem
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.dateTimePicker);
			this.Controls.Add(this.btnModify);
			this.Controls.Add(this.m_lblRecPointsIncluded);
			this.Controls.Add(this.m_listView);
			this.Controls.Add(this.m_lblSysNameValue);
			this.Controls.Add(this.m_lblSysName);
			this.HeaderDescription = "Select the system and recovery points to be converted into virtual disks";
			this.HeaderTitle = "System selection";
			this.Name = "WizPageConvertSystem";
			this.Size = new System.Drawing.Size(520, 299);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion  // InitializeComponent
		#endregion // Designer Generated Code
	}
}
