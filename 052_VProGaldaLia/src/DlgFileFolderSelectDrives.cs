/*
 * Lets the user tick the drives to back up. The constructor fills a checkbox list with each valid
 * volume of the given connection and stores the Volume in the item's Tag. SelectedDrives reads
 * those Tags back from the checked items, or checks items by volume ID. OK_Click requires at least
 * one checked drive and asks for confirmation when one has an encrypted file system. A refusal
 * sets m_bCancelClose, which DlgFileFolderSelectDrives_FormClosing turns into a cancelled close
 * and then clears.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

using UI.Forms;
using VProAuto;
using VProObj;
using UI.Controls;

namespace VPro.GaldaLia
{
	/// <summary>
	/// 	Represents the form that allows users to select drives to backup.
	/// </summary>
    public class DlgFileFolderSelectDrives : BaseDialog		
	{
		/// <summary>
		/// One-shot veto: set by OK_Click when the dialog must stay open, then read and reset by
		/// the FormClosing handler.
		/// </summary>
		private bool m_bCancelClose;
        private VProConnection m_Connection;

        private VProAuto.IProtectorAuto m_Protector;
		private System.ComponentModel.IContainer components;
    
        private SymButton m_btnOK;
        private SymButton m_btnCancel;
        private System.Windows.Forms.ListView m_lvDrives;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private ImageList imageList1;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="vProConn"> A VProConnection object that represents the current VPro connection.</param>
        public DlgFileFolderSelectDrives(VProConnection vProConn)
        {
            m_Connection = vProConn;
            if (m_Connection != null)
            {
                m_Protector = m_Connection.Protector;
            }
            InitializeComponent();

            try
            {
                // Removes the item InitializeComponent adds, so only volumes from the connection
                // are listed.
                m_lvDrives.Items.Clear();
                
                // With a null connection this throws, and the empty catch leaves the list empty.
                Volume[] volumes = m_Connection.Volumes;

                if (volumes != null)
                {
                    ListViewItem lvItem = null;

                    foreach (Volume volume in volumes)
                    {
                        // Invalid volumes are skipped, so SelectedDrives can never check or return
                        // them.
                        if (volume.Valid)
                        {
                            lvItem = new ListViewItem(volume.DisplayName);

                            lvItem.ImageIndex = 0;

                            // SelectedDrives casts this Tag back to Volume, so every item must
                            // carry one.
                            lvItem.Tag = volume;

                            m_lvDrives.Items.Add(lvItem);
                        }
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
		/// 	Initializes label and text values based on UI language (RFC).
		/// </summary>
		public override void LocalizeText()
		{
            try
            {
                // A failed lookup stops here and leaves designer text on the remaining controls.
                this.Text = Resources.StringTable.GetString("UIM_TITLE_DRIVES_TO_BACKUP"); //"Select Drives To Back Up";
                m_btnOK.Text = Resources.StringTable.GetString("BUTTON_OK"); //"OK";
                m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");//"Cancel";
            }
            catch
            {
            }

		}

        private void OK_Click(object sender, System.EventArgs e)
        {
            // With zero checked drives an error is shown and the veto is set, so the Close below
            // is cancelled.
            if (m_lvDrives.CheckedIndices.Count == 0)
            {
                AlertDialog.Show(this, Resources.StringTable.GetString("ERR_VOLUME_REQUIRED"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error); //"At least one volume must be selected.";
                m_bCancelClose = true;
            }
            else
            {
                try
                {
                    bool bEncrypted = false;

                    // Stops at the first volume that implements IVolume3 and reports an encrypted
                    // file system. Volumes without IVolume3 never trigger the warning.
                    foreach (Volume selectedVol in this.SelectedDrives)
                    {
                        IVolume3 volume2 = selectedVol as IVolume3;

                        if (volume2 != null && volume2.FileSystemEncrypted)
                        {
                            bEncrypted = true;

                            break;
                        }
                    }

                    if (bEncrypted)
                    {
                        string sMsg = Resources.StringTable.GetString("WARN_BACKUP_FAILURE_FOR_LOCKED_VOLUME");

                        DialogResult yesNo = AlertDialog.Show(this, sMsg, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                        // Any answer but Yes keeps the dialog open for a new choice.
                        if (yesNo != DialogResult.Yes)
                        {
                            m_bCancelClose = true;
                        }
                    }

                }
                catch
                {
                }
            }

            // Close raises FormClosing, which reads the flag set above.
            this.Close();
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
 
        private void FileFolderSelectDrivesForm_Load(object sender, System.EventArgs e)
        {
        
        }


        private void DlgFileFolderSelectDrives_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the flag after use means one veto blocks only one close attempt.
            e.Cancel = m_bCancelClose;
            m_bCancelClose = false;
        }


        /// <summary>
        /// The getter returns a new list of the checked items' Volume Tags in list order, empty
        /// when nothing is checked. The setter checks each item whose Volume ID equals the ID of
        /// some volume in value and unchecks all others. Value must not be null, and it is scanned
        /// once per list item.
        /// </summary>
        public ArrayList SelectedDrives 
        {    
            get
            {
                ArrayList selectedItems = new ArrayList();

                foreach (ListViewItem lvItem in m_lvDrives.CheckedItems)
                {
                    selectedItems.Add((Volume)lvItem.Tag);
                }

                return selectedItems;
            }
        
            set
            {
                //compare the tags with each volume in the input collection
                string strVolID = null;
                Volume volumeInCtrl = null;
                
                bool bFound = false;

                foreach (ListViewItem lvItem in m_lvDrives.Items)
                {
                    bFound = false;

                    volumeInCtrl = lvItem.Tag as Volume;

                    foreach (Volume volume in value)
                    {
                        strVolID = volume.ID;

                        // IDs are compared as strings, so distinct Volume objects match when their
                        // IDs are equal.
                        if (volumeInCtrl.ID == strVolID)
                        {
                            bFound = true;

                            break;
                        }
                    }

                    if (bFound)
                    {
                        lvItem.Checked = true;
                    }
                    else
                    {
                        lvItem.Checked = false;
                    }
                }
            }
        }
		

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

		#region Windows Form Designer generated code
		/// <summary>
		/// OK and Cancel are the Accept and Cancel buttons, so Enter and Esc reach OK_Click and
		/// Cancel_Click.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("*System (C:)");
            this.m_btnOK = new UI.Controls.SymButton();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.m_lvDrives = new System.Windows.Forms.ListView();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 237);
            this.BaseButtonBar.Size = new System.Drawing.Size(288, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lvDrives);
            this.ContentArea.Size = new System.Drawing.Size(288, 237);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(125, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 14;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(206, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 15;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "*Drives";
            this.columnHeader1.Width = 242;
            // 
            // m_lvDrives
            // 
            this.m_lvDrives.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvDrives.CheckBoxes = true;
            this.m_lvDrives.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.m_lvDrives.GridLines = true;
            this.m_lvDrives.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listViewItem1.StateImageIndex = 0;
            this.m_lvDrives.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.m_lvDrives.Location = new System.Drawing.Point(8, 10);
            this.m_lvDrives.Name = "m_lvDrives";
            this.m_lvDrives.Size = new System.Drawing.Size(272, 216);
            this.m_lvDrives.SmallImageList = this.imageList1;
            this.m_lvDrives.TabIndex = 1;
            this.m_lvDrives.UseCompatibleStateImageBehavior = false;
            this.m_lvDrives.View = System.Windows.Forms.View.Details;
            // 
            // DlgFileFolderSelectDrives
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(288, 277);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderSelectDrives";
            this.Text = "*Select Drives To Back Up";
            this.Load += new System.EventHandler(this.FileFolderSelectDrivesForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderSelectDrives_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	    #endregion
    }
}
