/*
 * Shows an estimate of the files a backup job would pick up, by running the job's file-backup
 * preview and polling its results. The constructor builds a lookup from resolved predefined folder
 * paths to display names. On Load, RunPreview expands each selector's extension-group IDs into
 * extensions, starts the preview and raises m_bScanning, and the timer then drains results into
 * the list every 100 ms. StopTimer handles completion, an empty result, the file cap, Stop and
 * errors: it strips the added extensions, sorts the list and reports why scanning ended. The one
 * button acts as Stop while scanning and as Close afterwards.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UI.Controls;
using UI.Forms;
using UI.Common;
using VPro.GaldaLia.Resources;


namespace VPro.GaldaLia
{
    public class DlgFileFolderPreviewDetails : BaseDialog
    {
        private IContainer components;
        private UI.Controls.SymButton m_btnClose;
        private PictureBox m_picAnimated;
        private Label m_lblStatus;
        private Label m_lblNote;
        private ListView m_listView;
        /// <summary>
        /// Maps a lower-cased, macro-resolved predefined folder path to that folder's display name;
        /// it is handed to each RestoreFileItem.
        /// </summary>
        private Hashtable m_htFolders;
        private ColumnHeader m_Description;
        private ColumnHeader m_Size;
        private ColumnHeader m_Date;
        private ColumnHeader m_Contents;
        private Timer timer1;

        /// <summary>
        /// One-shot flag that makes the next FormClosing cancel itself; it is reset there.
        /// </summary>
        private bool m_bCancelClose = false;
        /// <summary>
        /// True from a successful Preview() until StopTimer; it gates polling, the Stop behaviour
        /// and the restoring of selectors.
        /// </summary>
        private bool m_bScanning = false;
        private FileBackup.FileBackup m_fb = null;
        private Hashtable m_htDeg = null; // lookup for Display extension group based on its ID
        /// <summary>
        /// Running file count and source-byte total shown in the status label; the count is also
        /// checked against m_iMaxSearch.
        /// </summary>
        private UInt64 m_lNumFiles = 0;
        private UInt64 m_lFileSize = 0;
        private VProAuto.IProtectorAuto m_Protector;
        private VProObj.ImageJob m_ImageJob;

        /// <summary>
        /// Why scanning ended; it picks the note text and the message box that StopTimer shows.
        /// </summary>
        private enum StopStatus
        {
            SUCCESS,
            INTERRUPTED,
            MAX_REACHED,
            NOTHING_FOUND
        }

        /// <summary>
        /// Cap on listed files, and 0 would disable it. At 50 files per 100 ms tick, 10000 is
        /// reached after at least 200 ticks, about 20 seconds.
        /// </summary>
        private int m_iMaxSearch = 10000;

        /// <summary>
        /// Direction to use on the next click of each header; all start true.
        /// </summary>
        private Boolean[] SortAscending;

        public DlgFileFolderPreviewDetails(VProAuto.IProtectorAuto protector, VProObj.ImageJob ij)
        {			
            m_Protector = protector;
            m_ImageJob = ij;

            InitializeComponent();
            // Removes the sample rows that InitializeComponent adds to the list.
            m_listView.Items.Clear();

            SortAscending = new bool[m_listView.Columns.Count];
            for (int i = 0; i < m_listView.Columns.Count; i++)
                SortAscending[i] = true;
                        
            timer1.Interval = 100;

            // Build a hashtable where we can look up the Name, given the FolderName
            m_htFolders = new Hashtable();
            string sFolderName = null;
            FolderSelection[] fsPredefined = UIMainUtils.GetPredefinedFolders();
            foreach (FolderSelection fsFolder in fsPredefined)
            {
                // Keys are resolved and lower-cased; a later folder with the same resolved path
                // overwrites the earlier name.
                sFolderName = VPro.GaldaLia.UIMainUtils.ResolveMacros(fsFolder.FolderName);
                m_htFolders[sFolderName.ToLower()] = fsFolder.Name;
            }
        }

        public override void LocalizeText()
        {
            try
            {
                Text = StringTable.GetString("TITLE_WINDOW_PREVIEW");
                m_lblNote.Text = StringTable.GetString("UIM_TITLE_PREVIEW_NOTE_SCANNING");
                m_lblStatus.Text = "";

                m_Description.Text = StringTable.GetString("COL_NAME");
                m_Size.Text = StringTable.GetString("COL_SIZE");
                m_Date.Text = StringTable.GetString("COL_EVENTS_DATE");
                m_Contents.Text = StringTable.GetString("UIM_COL_FOLDER");

                // While scanning, the button reads Stop; StopTimer switches it to Close.
                m_btnClose.Text = StringTable.GetString("UIM_BUTTON_STOP");
            }
            catch
            {

            }
        }
        private void Close_Click(object sender, System.EventArgs e)
        {
            // The button's DialogResult is Cancel, so a click would close the form. While
            // scanning, it cancels the backup, sets m_bCancelClose so FormClosing keeps the form
            // open, and stops with partial results. Once StopTimer has cleared m_bScanning, the
            // next click closes the form.
            if (m_bScanning)
            {
                if (m_fb != null)
                    m_fb.Cancel();                
                m_bCancelClose = true;
                StopTimer(StopStatus.INTERRUPTED);
            }
            else
                this.Close();
        }

        private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Assigning the sorter re-sorts the list. The stored direction is used and then
            // flipped: the first click on Size sorts ascending, the second descending and the
            // third ascending again.
            m_listView.ListViewItemSorter = new RestoreFileItemComparer(e.Column, SortAscending[e.Column]);
            SortAscending[e.Column] = !SortAscending[e.Column];
        }
        private void RunPreview()
        {
            try
            {
                // A job that is not IImageJob3 makes ij3 null, so the next line throws and the
                // catch below handles it.
                VProObj.IImageJob3 ij3 = m_ImageJob as VProObj.IImageJob3;
                m_fb = ij3.FileBackup as FileBackup.FileBackup;
                ArrayList arSelectors = new ArrayList();
                foreach (FileBackup.Selector sel in m_fb.GetSelectors())
                {
                    // Each group ID is resolved to its group, and every extension in that group is
                    // added to the selector; unknown IDs give null and are skipped.
                    Array arExtGroups = sel.GetExtensionGroupIds();
                    if (arExtGroups != null)
                    {
                        DisplayExtensionGroup deg = null;
                        foreach (string sId in arExtGroups)
                        {
                            deg = LookupDisplayExtensionGroup(sId);
                            if (deg != null)
                            {
                                foreach (string sExtension in deg.Extensions) 
                                {
                                    sel.AddExtension(sExtension);
                                }
                            }
                        }
                    }

                    arSelectors.Add(sel);
                }

                // Need to remove all the selectors and re-add them, as the
                // GetSelectors() function always returns a copy
                m_fb.ClearSelectors();
                foreach (FileBackup.Selector sel in arSelectors)
                    m_fb.AddSelector(sel);
                
                // m_bScanning is raised only after Preview() returns; if anything above throws, it
                // stays false, so the timer started in Load does nothing.
                m_fb.Preview();
                m_bScanning = true;
            }
            catch (Exception ex)
            {
                StopTimer(StopStatus.INTERRUPTED);
                VPro.Result res = new Result("ERR_BACKUP_PROPERTIES");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, res, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        private DisplayExtensionGroup LookupDisplayExtensionGroup(string sId)
        {
            // Groups are fetched once, on the first lookup, and cached by ID; a missing ID returns
            // null from the Hashtable indexer.
            if (m_htDeg == null)
            {
                m_htDeg = new Hashtable();
                DisplayExtensionGroup[] arDeg = ProtectorUtils.GetExtensionGroups(m_Protector);
                foreach (DisplayExtensionGroup degTemp in arDeg)
                {
                    m_htDeg[degTemp.Id] = degTemp;
                }
            }

            return (DisplayExtensionGroup)m_htDeg[sId];
        }

        private void DlgFileFolderPreviewDetails_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A close requested by the Stop click is cancelled here. Any other close, such as from
            // the title bar, stops polling and cancels a running preview.
            e.Cancel = m_bCancelClose;
            m_bCancelClose = false;
            if (!e.Cancel)
            {
                timer1.Stop();
                if (m_bScanning)
                {
                    if (m_fb != null)
                        m_fb.Cancel();
                }
            }
        }
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (m_bScanning)
            {
                if (m_fb != null)
                {
                    try
                    {
                        // Status is read before the batch. The preview counts as done only when
                        // status is 0 and the batch is empty, so results still queued are drained
                        // on later ticks even after status reaches 0.
                        int iStatus = m_fb.GetPreviewStatus();
                        UInt32 uiMax = 50;
                        Array arRet = m_fb.GetPreviewFiles(uiMax);
                        foreach (FileBackup.BackedUpFileInfo bufi in arRet)
                        {
                            m_lNumFiles++;
                            m_lFileSize += bufi.SrcSize;
                            UpdateFileStats();

                            RestoreFileItem item = new RestoreFileItem(bufi);
                            item.ShowProperties(m_htFolders);
                            m_listView.Items.Add(item);

                            // Checked per file, so the list stops at exactly m_iMaxSearch items
                            // even mid-batch: with 9990 listed and a batch of 50, it stops after
                            // the tenth.
                            if (m_iMaxSearch != 0 && m_lNumFiles >= (ulong)m_iMaxSearch)
                            {                                
                                m_fb.Cancel();
                                StopTimer(StopStatus.MAX_REACHED);
                                break;
                            }                         
                        }

                        if (iStatus == 0 && arRet.Length == 0)
                        {
                            if (m_lNumFiles == 0)
                                StopTimer(StopStatus.NOTHING_FOUND);
                            else
                                StopTimer(StopStatus.SUCCESS);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {                        
                        // Any failure while polling ends the scan as interrupted before the error
                        // is shown.
                        StopTimer(StopStatus.INTERRUPTED);
                        VPro.Result res = new Result("ERR_BACKUP_PROPERTIES");
                        VProUtils.ShowErrorMessage(this.Handle, this.Text, res, ex.Message, VProUtils.MessageFlags.Error);
                    }
                }
            }
        }
        private void StopTimer(StopStatus sStatus)
        {
            // Exceptions here are swallowed, so a failure part-way skips the remaining steps, such
            // as the status message.
            try
            {
                timer1.Stop();
                m_picAnimated.Visible = false;
                if (m_bScanning)
                {
                    // Need to remove all the selectors and re-add them, as the
                    // GetSelectors() function always returns a copy...and all we really
                    // want to do here is clear the extensions (for GetFolderSize())
                    ArrayList arSelectors = new ArrayList();
                    foreach (FileBackup.Selector sel in m_fb.GetSelectors())
                    {
                        sel.ClearExtensions();
                        arSelectors.Add(sel);
                    }

                    m_fb.ClearSelectors();
                    foreach (FileBackup.Selector sel in arSelectors)
                        m_fb.AddSelector(sel);
                }
                m_bScanning = false;
                m_btnClose.Text = StringTable.GetString("BUTTON_CLOSE");

                // sort by file path
                m_listView.BeginUpdate();
                // Resets the order to ascending by the first column, whatever headers were clicked
                // during the scan. SortAscending is left as it is, so the next header click uses
                // its stored direction.
                m_listView.ListViewItemSorter = new RestoreFileItemComparer(0, true);
                m_listView.EndUpdate();
                
                // SUCCESS and NOTHING_FOUND label the results as complete, while INTERRUPTED and
                // MAX_REACHED label them as partial.
                switch (sStatus)
                {
                    case StopStatus.SUCCESS :
                        m_lblNote.Text = StringTable.GetString("UIM_TITLE_PREVIEW_NOTE_RESULTS");
                        AlertDialog.Show(this, StringTable.GetString("UIM_TITLE_NOTE_ESTIMATE_ONLY"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case StopStatus.INTERRUPTED :
                        m_lblNote.Text = StringTable.GetString("UIM_TITLE_PREVIEW_NOTE_PARTIAL_RESULTS");
                        AlertDialog.Show(this, StringTable.GetString("UIM_TITLE_NOTE_ESTIMATE_INTERRUPTED"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case StopStatus.MAX_REACHED:
                        m_lblNote.Text = StringTable.GetString("UIM_TITLE_PREVIEW_NOTE_PARTIAL_RESULTS");
                        AlertDialog.Show(this, StringTable.GetString("UIM_MSG_MAXIMUM_PREVIEW_REACHED"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case StopStatus.NOTHING_FOUND:
                        m_lblNote.Text = StringTable.GetString("UIM_TITLE_PREVIEW_NOTE_RESULTS");
                        AlertDialog.Show(this, StringTable.GetString("UIM_MSG_PREVIEW_FOUND_NOTHING"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    
                    default : 
                        break;
                }            
            }
            catch
            {
            }
           
        }
        private void UpdateFileStats()
        {           
            // Called once per received file, so the label follows every increment.
            m_lblStatus.Text =  StringTable.Format("UIM_MSG_SIZE_OF_DATA", m_lNumFiles.ToString(), UIMainUtils.GetSizeString(m_lFileSize));
        }
        private void FileFolderPreviewDetailsForm_Load(object sender, System.EventArgs e)
        {
            // The preview must start before the timer, because the timer only polls while
            // m_bScanning is set.
            RunPreview();
            timer1.Start();
        }
        #region Windows Form Designer generated code
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Cambridge Account.xls",
            "1 KB",
            "10/1/2005",
            "2:35 PM",
            "My Documents"}, 0);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "Project Proposal.doc",
            "2 MB",
            "9/26/2005",
            "10:15 AM",
            "C:\\Documents and Settings\\JoeUser\\My Documents\\"}, 0);
            this.m_btnClose = new UI.Controls.SymButton();
            this.m_Date = new System.Windows.Forms.ColumnHeader();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.m_Contents = new System.Windows.Forms.ColumnHeader();
            this.m_lblNote = new System.Windows.Forms.Label();
            this.m_listView = new System.Windows.Forms.ListView();
            this.m_Description = new System.Windows.Forms.ColumnHeader();
            this.m_Size = new System.Windows.Forms.ColumnHeader();
            this.m_picAnimated = new System.Windows.Forms.PictureBox();
            this.m_lblStatus = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picAnimated)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_picAnimated);
            this.BaseButtonBar.Controls.Add(this.m_lblStatus);
            this.BaseButtonBar.Controls.Add(this.m_btnClose);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 246);
            this.BaseButtonBar.Size = new System.Drawing.Size(768, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblNote);
            this.ContentArea.Controls.Add(this.m_listView);
            this.ContentArea.Size = new System.Drawing.Size(768, 246);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnClose, true);
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnClose.Location = new System.Drawing.Point(684, 10);
            this.m_btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnClose.TabIndex = 14;
            this.m_btnClose.Text = "*Close";
            this.m_btnClose.UseVisualStyleBackColor = false;
            this.m_btnClose.Click += new System.EventHandler(this.Close_Click);
            // 
            // m_Date
            // 
            this.m_Date.Text = "*Date";
            this.m_Date.Width = 130;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // m_Contents
            // 
            this.m_Contents.Text = "*Folder";
            this.m_Contents.Width = 270;
            // 
            // m_lblNote
            // 
            this.m_lblNote.Anchor = (System.Windows.Forms.AnchorStyles.Top 
                        | System.Windows.Forms.AnchorStyles.Left 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_lblNote.Location = new System.Drawing.Point(8, 9);
            this.m_lblNote.Name = "m_lblNote";
            this.m_lblNote.Size = new System.Drawing.Size(752, 24);
            this.m_lblNote.TabIndex = 3;
            this.m_lblNote.Text = "*Note: This represents an estimation of what files and folders would be backed up" +
                ".";
            this.m_lblNote.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_listView
            // 
            this.m_listView.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
                    | System.Windows.Forms.AnchorStyles.Left 
                    | System.Windows.Forms.AnchorStyles.Right);
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_Description,
            this.m_Size,
            this.m_Date,
            this.m_Contents});
            this.m_listView.FullRowSelect = true;
            this.m_listView.GridLines = true;
            this.m_listView.HideSelection = false;
            this.m_listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
            this.m_listView.Location = new System.Drawing.Point(9, 41);
            this.m_listView.MultiSelect = false;
            this.m_listView.Name = "m_listView";
            this.m_listView.Size = new System.Drawing.Size(750, 195);
            this.m_listView.TabIndex = 4;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
            // 
            // m_Description
            // 
            this.m_Description.Text = "*File";
            this.m_Description.Width = 200;
            // 
            // m_Size
            // 
            this.m_Size.Text = "*Size";
            this.m_Size.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Size.Width = 80;
            // 
            // m_picAnimated
            // 
            this.m_picAnimated.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.m_picAnimated.BackColor = System.Drawing.Color.Transparent;
            this.m_picAnimated.Image = global::VPro.GaldaLia.Properties.Resources.Processing_ANI;
            this.m_picAnimated.Location = new System.Drawing.Point(528, 10);
            this.m_picAnimated.Name = "m_picAnimated";
            this.m_picAnimated.Size = new System.Drawing.Size(140, 23);
            this.m_picAnimated.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_picAnimated.TabIndex = 16;
            this.m_picAnimated.TabStop = false;
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.BaseButtonBar.SetAutoResize508Label(this.m_lblStatus, true);
            this.m_lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.m_lblStatus.Location = new System.Drawing.Point(16, 14);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(464, 16);
            this.m_lblStatus.TabIndex = 15;
            this.m_lblStatus.Text = "*Status";
            // 
            // DlgFileFolderPreviewDetails
            // 
            this.AcceptButton = this.m_btnClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnClose;
            this.ClientSize = new System.Drawing.Size(768, 286);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 200);
            this.Name = "DlgFileFolderPreviewDetails";
            this.Text = "*Backup Preview Details";
            this.Load += new System.EventHandler(this.FileFolderPreviewDetailsForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderPreviewDetails_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_picAnimated)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion		
	}
}
