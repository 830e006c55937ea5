/*
 * A modal dialog where the user picks a driver INF file, has the shared SreApiWrapper read it,
 * reviews five properties of the driver, and then confirms or cancels. The constructor subscribes
 * to the wrapper's data and error events, and Load builds the five list rows that SetDriverInfo
 * later fills by fixed index. Browsing calls GetDriverInfo, and the answer comes back through
 * OnDriverData or OnErrorHandler. Both handlers may run off the UI thread, so they re-invoke
 * themselves on it. OK stays disabled until a valid result fills m_SelectedDriver, which callers
 * read through SelectedDriver, and FormClosed detaches both handlers again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using UI.Controls;

namespace VPro.GaldaLia
{
	public class DlgDriverInfo : UI.Forms.BaseDialog  
    {
		#region Form Variables
		private System.ComponentModel.IContainer components;
		#endregion
        /// <summary>
        /// Supplied by the caller and shared beyond this dialog; its events are attached in the
        /// constructor and detached in DlgDriverInfo_FormClosed.
        /// </summary>
        private SreApiWrapper m_SreApiWrapper;

        /// <summary>
        /// The delegate instances are kept in fields so the exact same objects can be removed from
        /// the wrapper's events when the form closes.
        /// </summary>
        private SreApiWrapper.DriverInfDataDelegate m_DriverDataFunction;
        private SreApiWrapper.ErrorHandlerDelegate m_ErrorHandlerFunction;

        /// <summary>
        /// Starts as an empty item, becomes null on Cancel or on any rejected or failed lookup, and
        /// is filled in by OnDriverData on success, so callers must check SelectedDriver for null.
        /// </summary>
        private DriverItem m_SelectedDriver = new DriverItem();

        private Label m_lblDriverInstallationFileName;

        /// <summary>
        /// Read-only in the designer, so its text changes only through Browse or
        /// ClearDriverInformation; it feeds both GetDriverInfo and DriverLocation.
        /// </summary>
        private TextBox m_tbDriverInfLocation;
        private SymButton m_btnBrowse;
        private SymButton m_btnOk;
        private SymButton m_btnCancel;
        private OpenFileDialog m_OpenFileDialog;
        private SymListView lvDriverDetails;
        private ColumnHeader chProperties;
        private ColumnHeader chValues;
        private Label lblDriverDetails;
        private ModifiableSrdSettings m_Settings;
        /// <summary>
        /// Row indices into lvDriverDetails; they must match the order in which DlgDriverInfo_Load
        /// adds the rows.
        /// </summary>
        private const int DRIVERITEM_CLASS = 0;
        private const int DRIVERITEM_CLASSGUID = 1;
        private const int DRIVERITEM_PLATFORM = 2;
        private const int DRIVERITEM_VERSION = 3;
        private const int DRIVERITEM_DESCRIPTION = 4;

        public DlgDriverInfo(SreApiWrapper sreApiWrapper, ModifiableSrdSettings settings)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            #region SreApiWrapper
            this.m_SreApiWrapper = sreApiWrapper;
            this.Load += new EventHandler(DlgDriverInfo_Load);
            m_DriverDataFunction = new SreApiWrapper.DriverInfDataDelegate(OnDriverData);
            m_SreApiWrapper.DriverInfDataFound += m_DriverDataFunction;


            m_ErrorHandlerFunction = new SreApiWrapper.ErrorHandlerDelegate(OnErrorHandler);
            m_SreApiWrapper.ErrorOccured += m_ErrorHandlerFunction;
            #endregion
            m_Settings = settings;
        }

        void DlgDriverInfo_Load(object sender, EventArgs e)
        {
            // The designer sets Ascending sorting, which would reorder the rows by their label
            // text; turning it off before adding keeps insertion order, so the DRIVERITEM_ indices
            // point at the right property.
            lvDriverDetails.Sorting = SortOrder.None;
            ListViewItem DriverClassItem = new ListViewItem(VPro.GaldaLia.Resources.StringTable.GetString("UIM_LABEL_DEVICE_TYPE"));
            // Each row gets an empty second subitem so SetDriverInfo can write SubItems[1] without
            // checking that it exists.
            DriverClassItem.SubItems.Add(string.Empty);

            ListViewItem DriverClassGuidItem = new ListViewItem(VPro.GaldaLia.Resources.StringTable.GetString("UIM_LABEL_DEVICE_ID"));
            DriverClassGuidItem.SubItems.Add(string.Empty);

            ListViewItem DriverPlatformItem = new ListViewItem(VPro.GaldaLia.Resources.StringTable.GetString("UIM_LABEL_PLATFORM"));
            DriverPlatformItem.SubItems.Add(string.Empty);

            ListViewItem DriverVersionItem = new ListViewItem(VPro.GaldaLia.Resources.StringTable.GetString("UIM_LABEL_DRIVER_VERSION"));
            DriverVersionItem.SubItems.Add(string.Empty);
            
            ListViewItem DriverDescriptionItem = new ListViewItem(VPro.GaldaLia.Resources.StringTable.GetString("UIM_LABEL_DESCRIPTION"));
            DriverDescriptionItem.SubItems.Add(string.Empty);

           
            lvDriverDetails.Items.AddRange(new ListViewItem[] { 
                DriverClassItem, 
                DriverClassGuidItem, 
                DriverPlatformItem, 
                DriverVersionItem, DriverDescriptionItem });
        }

		#region Local Methods

        /// <summary>
        /// Localizes the dialog text
        /// </summary>
        public override void LocalizeText()
        {
            this.Text = VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ADD_DRIVER");
            m_lblDriverInstallationFileName.Text= VPro.GaldaLia.Resources.StringTable.GetString( "UIM_LABEL_DRIVER_FILENAME");
            lblDriverDetails.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_LABEL_DRIVER_DETAILS");
            // Blanks the value column by indexing rows 0 to 4, so it relies on the five rows
            // already being present in lvDriverDetails.
            SetDriverInfo(null);
            this.m_btnOk.Text     = VPro.GaldaLia.Resources.StringTable.GetString( "BUTTON_OK");
            this.m_btnCancel.Text = VPro.GaldaLia.Resources.StringTable.GetString( "BUTTON_CANCEL");
            this.m_btnBrowse.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_BROWSE");
            this.chProperties.Text = VPro.GaldaLia.Resources.StringTable.GetString("COL_PROPERTY");
            this.chValues.Text = VPro.GaldaLia.Resources.StringTable.GetString("COL_VALUE");

        }
        public DriverItem SelectedDriver
        {
            // Holds the driver confirmed with OK; after Cancel or a rejected lookup this is null.
            get { return m_SelectedDriver; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Close dialog
                DialogResult = DialogResult.OK;
                Close();

            }
            catch (Exception ex)
            {
                UI.Forms.AlertDialog.Show(ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Close dialog
                DialogResult = DialogResult.Cancel;
                // Discarding the selection makes SelectedDriver return null to the caller after
                // Cancel.
                m_SelectedDriver = null;
                Close();

            }
            catch (Exception ex)
            {
                UI.Forms.AlertDialog.Show(ex.ToString());
            }
        }
		#endregion

        private void m_btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {

                // Turn off AutoUpgradeEnabled where the property is available
                System.Reflection.PropertyInfo propertyAutoUpgradeEnabled = typeof(System.Windows.Forms.OpenFileDialog).GetProperty("AutoUpgradeEnabled");
                // GetProperty returns null when the running framework lacks the property, so the
                // switch is skipped instead of failing; going through reflection avoids a
                // compile-time reference to it.
                if (propertyAutoUpgradeEnabled != null)
                {
                    propertyAutoUpgradeEnabled.SetValue(m_OpenFileDialog,false,null);
                }

                // An empty or blank box leaves the designer's InitialDirectory of "." in place.
                if (!string.IsNullOrEmpty(m_tbDriverInfLocation.Text.Trim()))
                {
                    m_OpenFileDialog.InitialDirectory = m_tbDriverInfLocation.Text.Trim();

                }
                

                // Dismissing the picker returns before any lookup, so the text box, list and OK
                // button keep their previous state.
                if (m_OpenFileDialog.ShowDialog() != DialogResult.OK)
                    return;

                //Validate the file being a driver .INF
                if (!m_OpenFileDialog.FileName.Trim().ToLower().EndsWith(".inf"))
                {
                    // The filter also offers All files, so any file can be picked; the test
                    // ignores case and surrounding spaces, so "D:\Drv\NET.INF " passes while
                    // "net.sys" shows this error and nothing is looked up.
                    UI.Forms.AlertDialog.Show(this, VPro.GaldaLia.Resources.StringTable.GetString("UIM_ERR_INVALID_DRIVER_FILE"), VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ADD_DRIVER"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
               
                m_tbDriverInfLocation.Text = m_OpenFileDialog.FileName;
            }
            catch (NotSupportedException)
            {
                // The method does not return after this message, so the lookup below still runs
                // with whatever path the text box already holds.
                UI.Forms.AlertDialog.Show(this, VPro.GaldaLia.Resources.StringTable.GetString("UIM_ERR_MUST_ENTER_VALID_FILE"),
                    VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ADD_DRIVER"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
                //Disable OK button until the driver info is received
                EnablePage(false);

                // The wait cursor stays until OnDriverData accepts a driver, OnErrorHandler runs,
                // or the call below throws.
                Cursor = Cursors.WaitCursor;
                // No result is returned here; it arrives later through the DriverInfDataFound or
                // ErrorOccured events, handled by OnDriverData and OnErrorHandler.
                m_SreApiWrapper.GetDriverInfo(m_tbDriverInfLocation.Text);

            }

            catch (Exception ex)
            {
               UI.Forms.AlertDialog.Show(this,ex.ToString(), VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ADD_DRIVER"), MessageBoxButtons.OK, MessageBoxIcon.Error);
               Cursor = Cursors.Default;
            }

        }


        /// <summary>
        /// Called When the form is being closed, used to release the sreApi functions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DlgDriverInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaching stops the caller-owned wrapper from invoking handlers on this closed form
            // and from keeping a reference to the dialog.
            try
            {
                // Release the SreAPI delegate.
                m_SreApiWrapper.DriverInfDataFound -= m_DriverDataFunction;
                m_SreApiWrapper.ErrorOccured -= m_ErrorHandlerFunction;

            }
            catch (Exception ex)
            {
                UI.Forms.AlertDialog.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Updates the Driver Information
        /// </summary>
        /// <param name="DriverInfo"></param>
        private void SetDriverInfo(DriverItem DriverInfo)
        {
            // A null item blanks all five value cells; LocalizeText and ClearDriverInformation use
            // this path.
            if (DriverInfo == null)
            {
                lvDriverDetails.Items[0].SubItems[1].Text = string.Empty;
                lvDriverDetails.Items[1].SubItems[1].Text = string.Empty;
                lvDriverDetails.Items[2].SubItems[1].Text = string.Empty;
                lvDriverDetails.Items[3].SubItems[1].Text = string.Empty;
                lvDriverDetails.Items[4].SubItems[1].Text = string.Empty;
            }
            else
            {
                lvDriverDetails.Items[DRIVERITEM_CLASS].SubItems[1].Text = DriverInfo.Item.sClass;
                lvDriverDetails.Items[DRIVERITEM_CLASSGUID].SubItems[1].Text = DriverInfo.Item.sClassGuid;
                // The platform cell uses the LABEL_BIT format string with 64 or 32 as its
                // argument, chosen by Is64BitDriver.
                lvDriverDetails.Items[DRIVERITEM_PLATFORM].SubItems[1].Text = DriverInfo.Is64BitDriver ? VPro.GaldaLia.Resources.StringTable.Format("LABEL_BIT", 64) : VPro.GaldaLia.Resources.StringTable.Format("LABEL_BIT", 32);
                lvDriverDetails.Items[DRIVERITEM_VERSION].SubItems[1].Text = DriverInfo.Item.sVersion;
                lvDriverDetails.Items[DRIVERITEM_DESCRIPTION].SubItems[1].Text = DriverInfo.Item.sDescription;
            }
        }


        private void EnablePage(bool bEnabled)
        {
             // Only the OK button is toggled, so Browse and Cancel stay usable for a retry or to
             // leave.
             this.m_btnOk.Enabled = bEnabled;
        }

        /// <summary>
        /// OnDriverData - Receives the values for the driver found in the INF file.
        /// </summary>
        /// <param name="driverInfo"></param>
        private void OnDriverData(DriverItem driverInfo)
        {
            // Wrapper events may fire on a worker thread; Invoke re-enters this method on the UI
            // thread and waits for it to finish, and then the worker-thread call returns.
            if (this.InvokeRequired == true)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new SreApiWrapper.DriverInfDataDelegate(OnDriverData), driverInfo);
                    return;
                }
            }

            // A 64-bit driver is rejected when the upper-cased product short name equals one
            // particular value; the selection and path are cleared and OK is disabled.
            if ((VProUtils.GetProductShortName().ToUpper() == "NORTON GHOST") && (driverInfo.Is64BitDriver))
            {
                //Drivers with param64 are not supported on Norton Ghost
                UI.Forms.AlertDialog.Show(this, VPro.GaldaLia.Resources.StringTable.GetString("UIM_ERR_INVALID_DRIVER_FILE"),
                                               VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ADD_DRIVER"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ClearDriverInformation();
                EnablePage(false);
                return;
            }

            //Check the driver .INF data is not null
            if (string.IsNullOrEmpty(driverInfo.Item.sClass))
            {
                // An empty class is taken to mean the INF gave no usable driver data, so the item
                // is rejected in the same way.
                UI.Forms.AlertDialog.Show(this, VPro.GaldaLia.Resources.StringTable.GetString("UIM_ERR_INVALID_DRIVER_FILE"),
                VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ADD_DRIVER"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ClearDriverInformation();
                EnablePage(false);
            }
            else
            {
                SetDriverInfo(driverInfo);

                // A null selection, left by Cancel or by an earlier cleared lookup, is replaced
                // with a fresh item before it is filled.
                if (m_SelectedDriver == null)
                    m_SelectedDriver = new DriverItem();

                // The fields are copied from the event's item, and the location comes from the
                // text box, which Browse set before calling GetDriverInfo.
                m_SelectedDriver.DriverMustBeMined = false;
                m_SelectedDriver.Item = driverInfo.Item;
                m_SelectedDriver.Is64BitDriver = driverInfo.Is64BitDriver;
                m_SelectedDriver.DriverLocation = m_tbDriverInfLocation.Text;
                this.Cursor = Cursors.Default;
                EnablePage(true);
            }

        }

        /// <summary>
        /// OnErrorHandler - Error handler for the SreApi
        /// </summary>
        /// <param name="error"></param>
        private void OnErrorHandler(SreApiWrapper.Error error)
        {
            try
            {
                if (InvokeRequired == true)
                {
                    // This uses the same UI-thread re-entry as OnDriverData.
                    this.Invoke(new SreApiWrapper.ErrorHandlerDelegate(OnErrorHandler), error);
                    return;
                }

                Cursor = Cursors.Default;

                UI.Forms.AlertDialog.Show(
                    error.ErrorText,
                    VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ERROR"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                
                // Any earlier selection is discarded; Browse disabled OK before the lookup, so OK
                // stays disabled here.
                ClearDriverInformation();
                
            }
            catch (Exception ex)
            {
                // If showing the error or clearing fails, the dialog reports it under its own
                // title and closes.
                UI.Forms.AlertDialog.Show(VPro.GaldaLia.Resources.StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message,
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();

            }
        }

        private void ClearDriverInformation()
        {
            // Selection, path and value column are reset together, so the list never shows details
            // for a driver that SelectedDriver no longer holds.
            m_SelectedDriver = null;
            m_tbDriverInfLocation.Text = null;
            SetDriverInfo(null);
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit Dispose, not when called
            // with false.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgDriverInfo));
            this.m_lblDriverInstallationFileName = new System.Windows.Forms.Label();
            this.m_btnBrowse = new UI.Controls.SymButton();
            this.m_tbDriverInfLocation = new System.Windows.Forms.TextBox();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_btnOk = new UI.Controls.SymButton();
            this.m_OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.lvDriverDetails = new UI.Controls.SymListView();
            this.chProperties = new System.Windows.Forms.ColumnHeader();
            this.chValues = new System.Windows.Forms.ColumnHeader();
            this.lblDriverDetails = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Controls.Add(this.m_btnOk);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 255);
            this.BaseButtonBar.Size = new System.Drawing.Size(582, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.lblDriverDetails);
            this.ContentArea.Controls.Add(this.lvDriverDetails);
            this.ContentArea.Controls.Add(this.m_tbDriverInfLocation);
            this.ContentArea.Controls.Add(this.m_btnBrowse);
            this.ContentArea.Controls.Add(this.m_lblDriverInstallationFileName);
            this.ContentArea.Size = new System.Drawing.Size(582, 255);
            // 
            // m_lblDriverInstallationFileName
            // 
            this.m_lblDriverInstallationFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblDriverInstallationFileName.AutoSize = true;
            this.m_lblDriverInstallationFileName.Location = new System.Drawing.Point(13, 36);
            this.m_lblDriverInstallationFileName.Name = "m_lblDriverInstallationFileName";
            this.m_lblDriverInstallationFileName.Size = new System.Drawing.Size(136, 13);
            this.m_lblDriverInstallationFileName.TabIndex = 0;
            this.m_lblDriverInstallationFileName.Text = "*Driver installation filename:";
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowse.Location = new System.Drawing.Point(474, 51);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnBrowse.TabIndex = 1;
            this.m_btnBrowse.Text = "*Browse...";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_tbDriverInfLocation
            // 
            this.m_tbDriverInfLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbDriverInfLocation.Location = new System.Drawing.Point(16, 53);
            this.m_tbDriverInfLocation.Name = "m_tbDriverInfLocation";
            this.m_tbDriverInfLocation.ReadOnly = true;
            this.m_tbDriverInfLocation.Size = new System.Drawing.Size(452, 20);
            this.m_tbDriverInfLocation.TabIndex = 2;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(495, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 4;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // m_btnOk
            // 
            this.m_btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOk, true);
            this.m_btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOk.Enabled = false;
            this.m_btnOk.Location = new System.Drawing.Point(414, 10);
            this.m_btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(75, 23);
            this.m_btnOk.TabIndex = 5;
            this.m_btnOk.Text = "*OK";
            this.m_btnOk.UseVisualStyleBackColor = false;
            this.m_btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // m_OpenFileDialog
            // 
            this.m_OpenFileDialog.Filter = "Driver file (*.inf)|*.inf|All files (*.*)|*.*";
            this.m_OpenFileDialog.InitialDirectory = ".";
            this.m_OpenFileDialog.RestoreDirectory = true;
            // 
            // lvDriverDetails
            // 
            this.lvDriverDetails.AscendingSortImage = ((System.Drawing.Image)(resources.GetObject("lvDriverDetails.AscendingSortImage")));
            this.lvDriverDetails.AutoArrange = false;
            this.lvDriverDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chProperties,
            this.chValues});
            this.lvDriverDetails.ColumnSortOrder = System.Windows.Forms.SortOrder.None;
            this.lvDriverDetails.DescendingSortImage = ((System.Drawing.Image)(resources.GetObject("lvDriverDetails.DescendingSortImage")));
            this.lvDriverDetails.GridLines = true;
            this.lvDriverDetails.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvDriverDetails.Location = new System.Drawing.Point(16, 105);
            this.lvDriverDetails.MultiSelect = false;
            this.lvDriverDetails.Name = "lvDriverDetails";
            this.lvDriverDetails.OwnerDraw = true;
            this.lvDriverDetails.Scrollable = false;
            this.lvDriverDetails.ShowGroups = false;
            this.lvDriverDetails.Size = new System.Drawing.Size(452, 100);
            this.lvDriverDetails.SortColumn = 0;
            this.lvDriverDetails.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvDriverDetails.TabIndex = 4;
            this.lvDriverDetails.UseCompatibleStateImageBehavior = false;
            this.lvDriverDetails.View = System.Windows.Forms.View.Details;
            // 
            // chProperties
            // 
            this.chProperties.Text = "*Properties";
            this.chProperties.Width = 119;
            // 
            // chValues
            // 
            this.chValues.Text = "*Values";
            this.chValues.Width = 328;
            // 
            // lblDriverDetails
            // 
            this.lblDriverDetails.AutoSize = true;
            this.lblDriverDetails.Location = new System.Drawing.Point(13, 89);
            this.lblDriverDetails.Name = "lblDriverDetails";
            this.lblDriverDetails.Size = new System.Drawing.Size(77, 13);
            this.lblDriverDetails.TabIndex = 5;
            this.lblDriverDetails.Text = "*Driver Details:";
            // 
            // DlgDriverInfo
            // 
            this.AcceptButton = this.m_btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(582, 295);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgDriverInfo";
            this.Text = "*Add Driver";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgDriverInfo_FormClosed);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
