/*
 * Lets the user choose which of the given backup definitions a drive should be removed from, and
 * hands the choice back in the caller's own list. The constructor builds a new OtherJobItem for
 * each entry and adds it checked to a checkbox list view. OK clears the caller's list and refills
 * it with the checked list items. Cancel and any other close leave it empty, so after ShowDialog
 * the caller reads the result from that same list object, also exposed as alCheckedJobs. Row
 * selection is undone as soon as it happens, so only the checkboxes carry the choice.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using System.ComponentModel;
using System.Data;

using VPro.GaldaLia.Resources;
using UI.Forms;
using UI.Controls;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Dialog for selecting the backup definitions a drive is removed from.
    /// </summary>
    public class DlgRemoveProtectionSelect : BaseDialog
    {
        /// <summary>
        /// Used as both input and output. It is the caller's ArrayList object, cleared and refilled
        /// in place rather than replaced.
        /// </summary>
        private ArrayList m_alJobs;
        VProConnection m_Connection;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// After the dialog closes this holds the checked items on OK and is empty otherwise.
        /// </summary>
        public ArrayList alCheckedJobs           { get { return this.m_alJobs; } }
        
        #region Windows Form Designer generated code
        private System.Windows.Forms.ListView m_JobsListView;
        private System.Windows.Forms.ColumnHeader NameHeader;
        private System.Windows.Forms.ColumnHeader ContentsHeader;
        private System.Windows.Forms.ColumnHeader LocationHeader;
        private System.Windows.Forms.ColumnHeader LastRunHeader;
        private System.Windows.Forms.ColumnHeader NextRunHeader;
        private System.Windows.Forms.Label m_labelHeading;
        private UI.Controls.SymButton MyOKButton;
        private UI.Controls.SymButton MyCancelButton;
        #endregion

        public DlgRemoveProtectionSelect( VProConnection conn, string sDrive, ArrayList alJobs )
        {
            this.m_Connection = conn;
            this.m_alJobs = alJobs;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            LoadGraphics();

            // sDrive is passed as the format argument for the heading text.
            m_labelHeading.Text = StringTable.Format("UIM_MSG_REMOVE_DRIVE_FROM_SELECTED_BACKUPS", sDrive );
            AddItemsToLists();
        }
        public override void LocalizeText()
        {
            // A failed lookup is swallowed; any text not yet assigned keeps its "*" designer
            // value.
            try
            {
                this.Text = StringTable.GetString("TITLE_REMOVE_PROTECTION");
                MyOKButton.Text = StringTable.GetString("BUTTON_OK");
                MyCancelButton.Text = StringTable.GetString("BUTTON_CANCEL");

                NameHeader.Text = StringTable.GetString("COL_NAME");
                ContentsHeader.Text = StringTable.GetString("COL_TYPE");
                LocationHeader.Text = StringTable.GetString("COL_DESTINATION");
                LastRunHeader.Text = StringTable.GetString("COL_LAST_RUN");
                NextRunHeader.Text = StringTable.GetString("COL_NEXT_RUN");
            }
            catch { }
        }
        private void LoadGraphics()
        {
            m_JobsListView.SmallImageList = ImageService.PrimaryImageList16;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        #region Add to LIsts

        /// <summary>
        /// Each entry is rebuilt from the connection, its volume, image job and protection type. So
        /// on OK the caller gets these new objects, not the ones it passed in.
        /// </summary>
        private void AddItemsToLists()
        {
            try
            {
                m_JobsListView.BeginUpdate();
                m_JobsListView.Items.Clear();

                bool bFirst = true;

                foreach( OtherJobItem joItem in m_alJobs )
                {
                    OtherJobItem thisItem = new OtherJobItem(m_Connection, joItem.Volume, joItem.ImageJob, joItem.iProtectionType);
                    thisItem.ShowProperties();
                    m_JobsListView.Items.Add(thisItem);
                    // Every item starts checked, so pressing OK at once selects all listed
                    // definitions.
                    thisItem.Checked = true;
                    // Only the first item added gets the focus.
                    if( bFirst )
                    {
                        thisItem.Focused = true;
                        bFirst = false;
                    }
                }

                // The finally block still runs EndUpdate after this return and after each catch.
                return;
            }
            catch (System.UnauthorizedAccessException ulae)
            {
                Result result1 = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result1, ulae.Message, VProUtils.MessageFlags.Error);
                return;
            }
            catch (Exception ex)
            {
                Result result1 = new Result("ERR_READING_BACKUP_DEFINITIONS");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result1, ex.Message, VProUtils.MessageFlags.Error);
                return;
            }
            finally
            {
                m_JobsListView.EndUpdate();
            }
        }

        #endregion

        #region Control Event Handlers
        /// <summary>
        /// Example: with three definitions listed and two checked, m_alJobs ends up holding those
        /// two items. With none checked an error is shown and the dialog stays open.
        /// </summary>
        private void MyOKButton_Click(object sender, System.EventArgs e)
        {
            if (m_JobsListView.CheckedItems.Count == 0)
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_SELECT_DEFINITION"), StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Cleared before the refill so the input entries do not stay in the result.
            this.m_alJobs.Clear();

            foreach( OtherJobItem oji in m_JobsListView.CheckedItems )
            {
                this.m_alJobs.Add( oji );
            }


            DialogResult = DialogResult.OK;
            Close();
        }

        private void MyCancelButton_Click(object sender, System.EventArgs e)
        {
            this.m_alJobs.Clear();

            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Any close other than OK, including the title-bar close box, leaves the list empty.
            if (DialogResult != DialogResult.OK)
                this.m_alJobs.Clear();
            base.OnFormClosed(e);
        }

        #endregion

        /// <summary>
        /// Deselecting raises this event again, but each later call finds fewer selected items, and
        /// the handler stops once none are selected.
        /// </summary>
        private void m_JobsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iItems = m_JobsListView.SelectedItems.Count;
            if( iItems > 0 )
            {
                foreach(OtherJobItem oj in m_JobsListView.SelectedItems)
                {
                    oj.Selected = false;
                }
            }
        }


        /// <summary>
        /// CancelButton and the cancel button's DialogResult both close with Cancel, and
        /// OnFormClosed then empties the list.
        /// </summary>
        private void InitializeComponent()
        {
            this.NextRunHeader = new System.Windows.Forms.ColumnHeader();
            this.LastRunHeader = new System.Windows.Forms.ColumnHeader();
            this.m_labelHeading = new System.Windows.Forms.Label();
            this.NameHeader = new System.Windows.Forms.ColumnHeader();
            this.m_JobsListView = new System.Windows.Forms.ListView();
            this.ContentsHeader = new System.Windows.Forms.ColumnHeader();
            this.LocationHeader = new System.Windows.Forms.ColumnHeader();
            this.MyOKButton = new UI.Controls.SymButton();
            this.MyCancelButton = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.MyOKButton);
            this.BaseButtonBar.Controls.Add(this.MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 228);
            this.BaseButtonBar.Size = new System.Drawing.Size(830, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_JobsListView);
            this.ContentArea.Controls.Add(this.m_labelHeading);
            this.ContentArea.Size = new System.Drawing.Size(830, 228);
            // 
            // NextRunHeader
            // 
            this.NextRunHeader.Text = "*Next Run";
            this.NextRunHeader.Width = 141;
            // 
            // LastRunHeader
            // 
            this.LastRunHeader.Text = "*Last Run";
            this.LastRunHeader.Width = 190;
            // 
            // m_labelHeading
            // 
            this.m_labelHeading.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_labelHeading.Location = new System.Drawing.Point(7, 7);
            this.m_labelHeading.Name = "m_labelHeading";
            this.m_labelHeading.Size = new System.Drawing.Size(815, 49);
            this.m_labelHeading.TabIndex = 0;
            this.m_labelHeading.Text = "*The following backup definitoinis protect {0}.  Select backup definitions to hav" +
                "e {0} removed.";
            this.m_labelHeading.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // NameHeader
            // 
            this.NameHeader.Text = "*Name";
            this.NameHeader.Width = 162;
            // 
            // m_JobsListView
            // 
            this.m_JobsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_JobsListView.CheckBoxes = true;
            this.m_JobsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameHeader,
            this.ContentsHeader,
            this.LocationHeader,
            this.LastRunHeader,
            this.NextRunHeader});
            this.m_JobsListView.FullRowSelect = true;
            this.m_JobsListView.GridLines = true;
            this.m_JobsListView.Location = new System.Drawing.Point(7, 61);
            this.m_JobsListView.Name = "m_JobsListView";
            this.m_JobsListView.Size = new System.Drawing.Size(815, 154);
            this.m_JobsListView.TabIndex = 1;
            this.m_JobsListView.UseCompatibleStateImageBehavior = false;
            this.m_JobsListView.View = System.Windows.Forms.View.Details;
            this.m_JobsListView.SelectedIndexChanged += new System.EventHandler(this.m_JobsListView_SelectedIndexChanged);
            // 
            // ContentsHeader
            // 
            this.ContentsHeader.Text = "*Drives";
            this.ContentsHeader.Width = 138;
            // 
            // LocationHeader
            // 
            this.LocationHeader.Text = "*Destination";
            this.LocationHeader.Width = 158;
            // 
            // MyOKButton
            // 
            this.MyOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.MyOKButton, true);
            this.MyOKButton.Location = new System.Drawing.Point(667, 10);
            this.MyOKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MyOKButton.Name = "MyOKButton";
            this.MyOKButton.Size = new System.Drawing.Size(75, 23);
            this.MyOKButton.TabIndex = 0;
            this.MyOKButton.Text = "*OK";
            this.MyOKButton.UseVisualStyleBackColor = false;
            this.MyOKButton.Click += new System.EventHandler(this.MyOKButton_Click);
            // 
            // MyCancelButton
            // 
            this.MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.MyCancelButton, true);
            this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.MyCancelButton.Location = new System.Drawing.Point(748, 10);
            this.MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MyCancelButton.Name = "MyCancelButton";
            this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.MyCancelButton.TabIndex = 1;
            this.MyCancelButton.Text = "*Cancel";
            this.MyCancelButton.UseVisualStyleBackColor = false;
            this.MyCancelButton.Click += new System.EventHandler(this.MyCancelButton_Click);
            // 
            // DlgRemoveProtectionSelect
            // 
            this.AcceptButton = this.MyOKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.MyCancelButton;
            this.ClientSize = new System.Drawing.Size(830, 268);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgRemoveProtectionSelect";
            this.Text = "*Remove Protection";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
