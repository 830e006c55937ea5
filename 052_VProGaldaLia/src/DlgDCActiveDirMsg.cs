/*
 * Checks which volumes chosen in another list view are domain controllers and collects the Active
 * Directory volume ids each one reports. Volumes in that list whose ids match are copied into this
 * dialog's disabled list. The dialog is shown modally only when at least one of those copies was
 * not already selected. On OK with the checkbox checked, the matching volumes are selected in the
 * outside list as well. Domain controllers older than version 5.2 are recorded in a static list
 * shared by all instances. Callers set ListViewToCheck, and optionally ImageList, before calling
 * CheckForDomainControllerVolumes.
 */
namespace VPro.GaldaLia
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using UI.Forms;
    using VProObj;
    using UI.Controls;

    public class DlgDCActiveDirMsg : BaseDialog
    {        
        #region Static members
        /// <summary>
        /// Static, so it is shared by every instance; CheckDCsForVersionsEarlierThan2003Server
        /// clears and refills it on each check.
        /// </summary>
        private static ArrayList dcsEarlierThan2003Server = new ArrayList();
        #endregion
        #region Local members
        /// <summary>
        /// The outside list whose selection is read and possibly extended; it must be set before
        /// CheckForDomainControllerVolumes reads SelectedItems.
        /// </summary>
        private ListView listViewToCheck;        
        private bool needToDisplayMessage;
        #endregion
        #region Restricted header
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ColumnHeader colHdr;
		private SymButton btnOk;
		private SymButton btnCancel;
		private System.Windows.Forms.Label lblCompleteActiveDirBackup;
		private System.Windows.Forms.CheckBox ckbxIncludeActiveDirVols;
		private System.Windows.Forms.ImageList imageList;
		protected VProConnection m_Connection;
        #endregion
		private System.ComponentModel.IContainer components;

		#region Properties
		public static bool DCsEarlierThan2003ServerExist
        {
            get { return (dcsEarlierThan2003Server.Count > 0); }
        }
        
        public System.Windows.Forms.ImageList ImageList
        {
            get { return imageList; }
            // Sets the same list as both the small and large image list of listView, so the
            // ImageIndex copied onto cloned items refers to these images.
            set
            {
                imageList = value;
                listView.SmallImageList = imageList;
                listView.LargeImageList = imageList;
            }
        }

        private bool NeedToDisplayMessage
        {
            get { return needToDisplayMessage; }
            set { needToDisplayMessage = value; }
        }

        public System.Windows.Forms.ListView ListViewToCheck
        {
            get { return listViewToCheck; }
            set { listViewToCheck = value; }
        }
        #endregion
        #region Constructor
        public DlgDCActiveDirMsg(VProConnection connection)
        {
            m_Connection = connection;
            
            InitializeComponent();
        }
        #endregion
        #region BaseDialog Methods
        /// <summary>        
        /// This method is called when switching languages
        /// It should be implemented to reload text for all controls on the dialog.
        /// </summary>
        public override void LocalizeText()
        {
            this.Text = Resources.StringTable.GetString("STR_ACTIVE_DIRECTORY_VOLUMES");
        
            lblCompleteActiveDirBackup.Text = Resources.StringTable.GetString("LABEL_COMPLETE_ACTIVE_DIRECTORY_BACKUP");
            listView.Columns[0].Text        = Resources.StringTable.GetString("STR_ACTIVE_DIRECTORY_VOLUMES");
            ckbxIncludeActiveDirVols.Text   = Resources.StringTable.GetString("LABEL_INCLUDE_ACTIVE_DIRECTORY_VOLUMES");
            btnOk.Text                      = Resources.StringTable.GetString("BUTTON_OK");
            btnCancel.Text                  = Resources.StringTable.GetString("BUTTON_CANCEL");

        }
        #endregion

        #region Static Methods
        public static void ClearAll2003Servers()
        {
            // Removes entries from the front until the list is empty.
            while (dcsEarlierThan2003Server.Count > 0)
            {
                dcsEarlierThan2003Server.RemoveAt(0);
            }
        }

        public static void AddDcEarlierThan2003Server(VolumeItem item)
        {
            dcsEarlierThan2003Server.Add(item);
        }
        #endregion

        #region Methods
        public bool CheckForDomainControllerVolumes(IWin32Window parent)
        {
            // Stays true unless the dialog is shown and closed with Cancel; when no message is
            // needed, the method returns true without showing anything.
            bool ok = true;
            // get necessary information for items queried        
            ArrayList domainControllers = new ArrayList();
            ArrayList volumeIds = new ArrayList();
                                    
            // for each selected item
            foreach (VolumeItem item in listViewToCheck.SelectedItems)
            {
                try
                {
                    // A failed cast or iterator error for one item is swallowed; that item then
                    // contributes nothing, and the loop moves on to the next selection.
                    IVolume2 vol = (IVolume2)item.Volume;

                    // check to see if the volume is a domain controller
                    if (vol.IsDomainController)
                    {
                        domainControllers.Add(item);

                        // reset iterator and iterate through active directory volumes
                        vol.ResetIterationForActiveDirectoryVolumeIds();
                        string id = vol.ActiveDirectoryVolumeId;
                        // Iteration protocol: reset, read the current id, advance, and stop when
                        // the current id becomes null.
                        while (id != null)
                        {
                            // store volumeId
                            volumeIds.Add(id);
                            vol.NextActiveDirectoryVolumeId();
                            id = vol.ActiveDirectoryVolumeId;
                        }
                    }
                }
                catch (Exception) { }
            }

            // Runs even when no ids were found, so the static list is always rebuilt from this
            // selection.
            CheckDCsForVersionsEarlierThan2003Server(domainControllers);

            this.NeedToDisplayMessage = false;
            if (volumeIds.Count > 0)
            {
                // check every volume in the list
                foreach (VolumeItem item in listViewToCheck.Items)
                {
                    foreach (string id in volumeIds)
                    {
                        // If two domain controllers reported the same id, the matching volume is
                        // cloned and added once for each occurrence.
                        if ((item.Volume as IVolume4).IsID(id))
                        {
                            // clone item
                            try
                            {
                                // add volume to dialog listview
                                VolumeItem newItem = new VolumeItem(m_Connection, item.Volume);
                                newItem.ImageIndex = item.ImageIndex;
                                this.listView.Items.Add(newItem);
                                newItem.Selected = true;
                                // if volume isn't already selected
                                if (!item.Selected)
                                {
                                    // The message matters only when an Active Directory volume is
                                    // left out of the selection; if all are already selected,
                                    // listView is filled but never shown.
                                    this.NeedToDisplayMessage = true;
                                }
                            }
                            catch (Exception e)
                            {
                                Trace.WriteLine(e);
                            }
                        }
                    }
                }
            }

            // Cancel is the default, so when the dialog is not shown, the selection step below is
            // skipped.
            DialogResult result = DialogResult.Cancel;
            // if the message should be displayed
            if (this.NeedToDisplayMessage)
            {
                //show message
                result = this.ShowDialog(parent);
                // btnOk returns OK and btnCancel returns Cancel; any other result still counts as
                // ok but skips the selection step.
                ok = (result != DialogResult.Cancel);
            }
            
            // if ok and results are OK and checkbox is checked
            if ((result == DialogResult.OK) && ckbxIncludeActiveDirVols.Checked)
            {
                //select volumeids in our list also
                foreach (VolumeItem item in this.listView.Items)
                {
                    foreach (VolumeItem item2 in this.listViewToCheck.Items)
                    {
                        // Matches by volume ID and selects only the first matching item in the
                        // outside list.
                        if (((IVolume)item.Volume).ID == ((IVolume)item2.Volume).ID)                        
                        {
                            item2.Selected = true;
                            break;
                        }
                    }
                }
            }

            return ok;
        }

        private void CheckDCsForVersionsEarlierThan2003Server(ArrayList domainControllers)
        {
            ClearAll2003Servers();
            //check OS version for domain controller
            foreach (VolumeItem item in domainControllers)
            {
                try
                {
                    string osVerStr = ((IVolume2)item.Volume).OSVersion;
                    // An empty version string is skipped; a string that Version cannot parse
                    // throws, and the catch below ignores that item.
                    if (osVerStr.Length > 0)
                    {
                        Version osVer = new Version(osVerStr);
                        // Example: "5.1" gives Major 5 and Minor 1, so it is recorded; "5.2" fails
                        // Minor < 2, and "6.0" fails Major <= 5, so neither is recorded.
                        if ((osVer.Major <= 5) && (osVer.Minor < 2))    // for 2003 server major is already 5, Windows XP is 5.1
                        {
                            AddDcEarlierThan2003Server(item);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the components container is disposed here; the base class handles the rest.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblCompleteActiveDirBackup = new System.Windows.Forms.Label();
			this.listView = new System.Windows.Forms.ListView();
			this.colHdr = new System.Windows.Forms.ColumnHeader();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.btnOk = new UI.Controls.SymButton();
			this.btnCancel = new UI.Controls.SymButton();
			this.ckbxIncludeActiveDirVols = new System.Windows.Forms.CheckBox();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.btnCancel);
			this.BaseButtonBar.Controls.Add(this.btnOk);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 218);
			this.BaseButtonBar.Size = new System.Drawing.Size(437, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.ckbxIncludeActiveDirVols);
			this.ContentArea.Controls.Add(this.listView);
			this.ContentArea.Controls.Add(this.lblCompleteActiveDirBackup);
			this.ContentArea.Size = new System.Drawing.Size(437, 218);
			// 
			// lblCompleteActiveDirBackup
			// 
			this.lblCompleteActiveDirBackup.Location = new System.Drawing.Point(13, 9);
			this.lblCompleteActiveDirBackup.Name = "lblCompleteActiveDirBackup";
			this.lblCompleteActiveDirBackup.Size = new System.Drawing.Size(406, 45);
			this.lblCompleteActiveDirBackup.TabIndex = 0;
			this.lblCompleteActiveDirBackup.Text = "*label1";
			// 
			// listView
			// 
			this.listView.BackColor = System.Drawing.Color.White;
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHdr});
			this.listView.Enabled = false;
			this.listView.FullRowSelect = true;
			this.listView.GridLines = true;
			this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView.Location = new System.Drawing.Point(16, 61);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(404, 120);
			this.listView.SmallImageList = this.imageList;
			this.listView.TabIndex = 1;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			// 
			// colHdr
			// 
			this.colHdr.Text = "*ColumnHeaderText";
			this.colHdr.Width = 400;
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = AnchorStyles.Right|AnchorStyles.Bottom;
			this.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(272, 10);
			this.btnOk.Margin = new Padding(3, 2, 3, 2);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "*&OK";
			this.btnOk.UseVisualStyleBackColor = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Right|AnchorStyles.Bottom;
			this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(353, 10);
			this.btnCancel.Margin = new Padding(3, 2, 3, 2);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "*&Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// ckbxIncludeActiveDirVols
			// 
			this.ckbxIncludeActiveDirVols.Checked = true;
			this.ckbxIncludeActiveDirVols.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbxIncludeActiveDirVols.Location = new System.Drawing.Point(16, 187);
			this.ckbxIncludeActiveDirVols.Name = "ckbxIncludeActiveDirVols";
			this.ckbxIncludeActiveDirVols.Size = new System.Drawing.Size(404, 17);
			this.ckbxIncludeActiveDirVols.TabIndex = 5;
			this.ckbxIncludeActiveDirVols.Text = "*Update to include all active directory volumes";
			this.ckbxIncludeActiveDirVols.UseVisualStyleBackColor = true;
			// 
			// DlgDCActiveDirMsg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(437, 258);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgDCActiveDirMsg";
			this.Text = "*DlgDCActiveDirMsg";
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
