/*
 * Lets the user build the list of storage and network drivers that the wizard will include.
 * Activate can start an asynchronous driver search through the parent wizard's SreApiWrapper and
 * keeps the page disabled until OnMissingDriversFound fills the list view and stores the result
 * for Reset. The first Add requests the existing-driver database, and OnExistingDriverListReceived
 * then validates and adds the driver the user picked. Later adds validate straight away against
 * that database and against the list view. Next copies the listed drivers into the wizard
 * settings, and RemoveCallback unhooks the handlers that Activate attached.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UI.Controls;
using UI.Forms;

#endregion

namespace VPro.GaldaLia
{
    public class WizPageModifiableSrdSelectDrivers : RandomAccessOrWizardBasePage
    {
        /// <summary>
        /// This is appended to the source location to form the path passed to
        /// GetExistingListOfDrivers.
        /// </summary>
        private const string SRD_DRIVER_DATABASE = "\\SYMDRIVERINFO.XML";
        private WizardModifiableSrd parentWizard;
        /// <summary>
        /// Stays true until the first Activate subscribes the existing-list handler, so later
        /// activations do not subscribe it a second time.
        /// </summary>
        private bool isExistingDriverListRequired = true;
        /// <summary>
        /// Holds the last search result. RestoreDefaultDrivers rebuilds the list from it, and Reset
        /// does nothing while it is null.
        /// </summary>
        private List<DriverItem> m_missingDrivers = null;
        private SreApiWrapper.MissingDriversDelegate m_MissingDriversFoundFunction = null;
        private SreApiWrapper.ListOfExistingDriversReceivedDelegate m_ExistingDriversFunction = null;
        private bool m_IsRunning64BitOS = false;
        private List<DriverItem> existingDriverList;
        /// <summary>
        /// Stays false until OnExistingDriverListReceived runs. While it is false, an add must
        /// first request the existing list.
        /// </summary>
        private bool isDriverLoaded = false;
        /// <summary>
        /// Holds the driver picked in the Add dialog during the asynchronous existing-list request,
        /// so the callback can finish the add. It is cleared when the user declines a replacement
        /// or the driver is a duplicate.
        /// </summary>
        private DriverItem selectedDriverItem;

        private IContainer components = null;
        private Label m_lblStorageAndNetworkDrivers;
        private SymButton m_btnAdd;
        private SymButton m_btnRemove;
        private OpenFileDialog m_OpenFileDialog;
        private SymButton m_btnReset;
        private SymListView m_lvStorageAndNetworkDrivers;
        private ColumnHeader chDriverName;
        private ColumnHeader chDriverType;
        private ColumnHeader chVersion;
        private ColumnHeader chExistingVersion;
        private ColumnHeader chPlatform;
        private ColumnHeader chUpgrade;

        #region IWizardPage Implementation

        /// <summary>
        /// Nothing is done here. The text is set once by LoadStrings from the constructor.
        /// </summary>
        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            base.HeaderTitle = Resources.StringTable.GetString("UIM_TITLE_DRIVERS_TO_INCLUDE");
            base.HeaderDescription = Resources.StringTable.GetString("LABEL_ADD_OR_REMOVE_DRIVERS_SUBTITLE");
            m_lblStorageAndNetworkDrivers.Text = Resources.StringTable.GetString("UIM_LABEL_STORAGE_AND_NETWORK_DRIVERS");
            m_btnAdd.Text = Resources.StringTable.GetString("BTN_ADD");
            m_btnRemove.Text = Resources.StringTable.GetString("BTN_REMOVE");
            m_btnReset.Text = Resources.StringTable.GetString("BUTTON_RESET");
            chDriverName.Text = Resources.StringTable.GetString("COL_DRIVER_NAME");
            chDriverType.Text = Resources.StringTable.GetString("COL_TYPE");
            chVersion.Text = Resources.StringTable.GetString("COL_FEATURE_VERSION");
            chExistingVersion.Text = Resources.StringTable.GetString("COL_EXISTING_VERSION");
            chPlatform.Text = Resources.StringTable.GetString("COL_PLATFORM");
            chUpgrade.Text = Resources.StringTable.GetString("COL_UPGRADE");
            
        }

        public WizPageModifiableSrdSelectDrivers()
        {
            InitializeComponent();
            this.LoadStrings();
        }

        public override void Activate()
        {
            // The Drivers setting is cleared on every activation, and Next sets it again.
            parentWizard = (WizardModifiableSrd)WizParent;
            parentWizard.m_wizardSettings.Drivers = null;

            SreAPICom.eSRE_OSARCHITECTURE arch = parentWizard.m_SreApiWrapper.OsArchitecture();
            if (arch == SreAPICom.eSRE_OSARCHITECTURE.ESRE_OSARCHITECTURE_64BIT)
            {
                m_IsRunning64BitOS = true;
            }

            // The search runs only while the wizard flag is set. OnMissingDriversFound clears the
            // flag, so returning to the page keeps the user's edits.
            if (parentWizard.m_bNeedToSearchForDrivers)
            {
                EnablePage(false);
                // The handler is attached only when nothing is attached to MissingDriversFound
                // yet, which prevents duplicate callbacks.
                if (parentWizard.m_SreApiWrapper.MissingDriversFound == null)
                {
                    this.m_MissingDriversFoundFunction = new SreApiWrapper.MissingDriversDelegate(OnMissingDriversFound);
                    parentWizard.m_SreApiWrapper.MissingDriversFound += this.m_MissingDriversFoundFunction;
                }

                this.Cursor = Cursors.WaitCursor;
                parentWizard.m_SreApiWrapper.FindDrivers(parentWizard.m_wizardSettings.SourceLocation);
            }
            else
            {
                // Without a search, this only refreshes whether Remove is enabled.
                m_lvStorageAndNetworkDrivers_SelectedIndexChanged(this, EventArgs.Empty);
            }

            if (isExistingDriverListRequired)
            {
                this.m_ExistingDriversFunction = new SreApiWrapper.ListOfExistingDriversReceivedDelegate(OnExistingDriverListReceived);
                parentWizard.m_SreApiWrapper.ListOfExistingDriversReceived += this.m_ExistingDriversFunction;
                existingDriverList = new List<DriverItem>();
                isExistingDriverListRequired = false;
            }
        }

        public override bool Next()
        {
           
            
                // Entries whose Driver is null are skipped. The saved order follows the list
                // view's item order.
                List<DriverItem> drivers = new List<DriverItem>();
                foreach (DriverListItem driver in m_lvStorageAndNetworkDrivers.Items)
                {
                    if (driver.Driver != null)
                        drivers.Add(driver.Driver);
                }

                parentWizard.m_wizardSettings.Drivers = drivers;
            
            return true;
        }

        #endregion

        private void m_btnAdd_Click(object sender, EventArgs e)
        {
            DlgDriverInfo dlg = new DlgDriverInfo(parentWizard.m_SreApiWrapper, parentWizard.m_wizardSettings);
            
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // A dialog result without a driver, an Item or a class name is ignored.
                if (dlg.SelectedDriver != null && dlg.SelectedDriver.Item != null &&
                    !string.IsNullOrEmpty(dlg.SelectedDriver.Item.sClass))
                {
                    selectedDriverItem = dlg.SelectedDriver;
                    // On the first add, the existing list is requested and
                    // OnExistingDriverListReceived completes the add. After that, validation
                    // happens immediately.
                    if (!isDriverLoaded)
                    {
                        GetExistingDriverList();
                    }
                    else
                    {
                        ValidateAndAddDriver(selectedDriverItem);

                    }
                }

            }
        }

        /// <summary>
        /// A match in the database on provider and .sys file leads to one of two outcomes. If class
        /// and version also match, an "already added" message is shown and the driver is dropped.
        /// If only the version (or the class) differs, the user is asked whether to replace, and No
        /// drops the driver. A driver that is not in the database, or one accepted for replacement,
        /// goes on to the list-view check.
        /// </summary>
        private void ValidateAndAddDriver(DriverItem driverItem)
        {
            if (IsDriverExistsInDriverList(driverItem, existingDriverList))
            {
                if (!IsSameDriverVersionExistsInDriverList(driverItem, existingDriverList))
                {
                    DialogResult userResult = AlertDialog.Show(Resources.StringTable.GetString("UIM_REPLACE_DRIVER"),
                                                               Resources.StringTable.GetString("TITLE_ADD_DRIVER"),
                                                               MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DialogResult.No == userResult)
                    {
                        selectedDriverItem = null;
                        return;
                    }
                }
                else
                {
                    AlertDialog.Show(Resources.StringTable.GetString("ERR_DRIVER_ALREADY_ADDED"),
                                     Resources.StringTable.GetString("TITLE_ADD_DRIVER"),
                                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    selectedDriverItem = null;
                    return;
                }
            }
            AddDriverToUIList(driverItem);
        }

        /// <summary>
        /// The second check runs against the list view. When a matching entry has a different
        /// version and the user agrees, the old entry is removed first. When the version is the
        /// same, a message is shown and nothing is added. A successful add enables Reset.
        /// </summary>
        private void AddDriverToUIList(DriverItem driverItem)
        {
            DriverListItem existingDriverItem = isDriverExistInTheUIList(driverItem);

            if (existingDriverItem != null)
            {
                if (existingDriverItem.Driver.Item.sVersion != driverItem.Item.sVersion)
                {
                    DialogResult userResult = AlertDialog.Show(Resources.StringTable.GetString("UIM_REPLACE_DRIVER"),
                                                               Resources.StringTable.GetString("TITLE_ADD_DRIVER"),
                                                               MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DialogResult.Yes == userResult)
                    {
                        m_lvStorageAndNetworkDrivers.Items.Remove(existingDriverItem);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    AlertDialog.Show(Resources.StringTable.GetString("ERR_DRIVER_ALREADY_ADDED"),
                                     Resources.StringTable.GetString("TITLE_ADD_DRIVER"),
                                     MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            m_btnReset.Enabled = true;
           
            m_lvStorageAndNetworkDrivers.Items.Add(new DriverListItem(driverItem));
            m_lvStorageAndNetworkDrivers_SelectedIndexChanged(this, EventArgs.Empty);

        }

        /// <summary>
        /// Provider and .sys file are compared case-insensitively through ToUpper. A null or empty
        /// list gives false.
        /// </summary>
        private bool IsDriverExistsInDriverList(DriverItem driverItem, List<DriverItem> existingDriverList)
        {
            if (existingDriverList == null || existingDriverList.Count < 1)
                return false;

            foreach (DriverItem driver in existingDriverList)
            {
                if (driver.Item.sProvider.ToUpper() == driverItem.Item.sProvider.ToUpper() &&
                   driver.Item.sDriversysFile.ToUpper() == driverItem.Item.sDriversysFile.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The match also requires the class name. If the version string differs, the existing
        /// version and INF path are copied onto the new item for replacement. For example, existing
        /// "1.0" against new "2.0" sets sDrvVersionForReplace to "1.0" and returns false. Versions
        /// are compared as exact strings.
        /// </summary>
        private bool IsSameDriverVersionExistsInDriverList(DriverItem driverItem, List<DriverItem> existingDriverList)
        {
            if (existingDriverList == null || existingDriverList.Count < 1)
                return false;

            foreach (DriverItem driver in existingDriverList)
            {

                if (driver.Item.sProvider.ToUpper() == driverItem.Item.sProvider.ToUpper() &&
                   driver.Item.sDriversysFile.ToUpper() == driverItem.Item.sDriversysFile.ToUpper() &&
                   driver.Item.sClass.ToUpper() == driverItem.Item.sClass.ToUpper())
                {
                    if(driver.Item.sVersion == driverItem.Item.sVersion)
                        return true;
                    else
                        {
                            //Note: Needed for Replace Drivers.
                            driverItem.Item.sDrvVersionForReplace = driver.Item.sVersion;
                            driverItem.Item.sDrvInfPathForReplace = driver.Item.sInfFileName;
                            return false;
                        }
                }
            }
            return false;
        }

        private void GetExistingDriverList()
        {
            // For example, SourceLocation "D:\SRD" gives "D:\SRD\SYMDRIVERINFO.XML".
            string srdExistingDriversFile = parentWizard.m_wizardSettings.SourceLocation + SRD_DRIVER_DATABASE;
            // Any exception from the request is discarded. The pending add then depends on whether
            // OnExistingDriverListReceived is still invoked.
            try
            {
                parentWizard.m_SreApiWrapper.GetExistingListOfDrivers(srdExistingDriversFile);
            }
            catch
            {
            }

        }
        /// <summary>
        /// The class GUID is compared exactly, and the other fields are compared
        /// case-insensitively. The first matching entry is returned, or null if none matches.
        /// </summary>
        private DriverListItem isDriverExistInTheUIList(DriverItem driverItem)
        {
            foreach (DriverListItem item in m_lvStorageAndNetworkDrivers.Items)
            {
                if (item.Driver.Item.sClassGuid == driverItem.Item.sClassGuid &&
                   item.Driver.Item.sClass.ToUpper() == driverItem.Item.sClass.ToUpper() &&
                   item.Driver.Item.sProvider.ToUpper() == driverItem.Item.sProvider.ToUpper() &&
                   item.Driver.Item.sDriversysFile.ToUpper() == driverItem.Item.sDriversysFile.ToUpper())
                {
                    return item;
                }
            }
            return null;
        }

        private void m_btnRemove_Click(object sender, EventArgs e)
        {
            if (m_lvStorageAndNetworkDrivers.SelectedItems.Count > 0)
            {
                if (DialogResult.Yes == AlertDialog.Show(Resources.StringTable.GetString("QUES_ARE_YOU_SURE"),
                                                         Resources.StringTable.GetString("TITLE_REMOVE_DRIVER"),
                                                         MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // Selected items are copied first, because removing an item changes the
                    // SelectedItems collection that is being enumerated.
                    List<DriverListItem> itemsToRemove = new List<DriverListItem>();
                    foreach (DriverListItem item in m_lvStorageAndNetworkDrivers.SelectedItems)
                    {
                        itemsToRemove.Add(item);
                    }

                    foreach (DriverListItem item in itemsToRemove)
                    {
                        m_lvStorageAndNetworkDrivers.Items.Remove(item);
                    }

                    m_btnReset.Enabled = true;
                }
                // This runs whether or not the user confirmed, so the Remove state always matches
                // the current selection.
                m_lvStorageAndNetworkDrivers_SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// With true, Remove is enabled even when nothing is selected. Callers then call the
        /// selection handler to correct it. When the list has items and both Next and Back are
        /// enabled, focus moves to Next.
        /// </summary>
        private void EnablePage(bool bEnabled)
        {
            m_btnAdd.Enabled = bEnabled;
            m_btnRemove.Enabled = bEnabled;
            EnableButtonNext = bEnabled;
            EnableButtonBack = bEnabled;

            if (parentWizard != null)
                parentWizard.UpdatePageButtons();

            if (m_lvStorageAndNetworkDrivers.Items.Count > 0 && EnableButtonNext && EnableButtonBack && parentWizard != null)
                this.parentWizard.SetFocusToNextButton();

        }

        private void m_btnReset_Click(object sender, EventArgs e)
        {
            // Reset does anything only after a search result has been stored.
            if (m_missingDrivers != null)
            {
                if (DialogResult.Yes == AlertDialog.Show(Resources.StringTable.GetString("QUES_RESTORE_DEFAULT_ITEMS"),
                                                         Resources.StringTable.GetString("TITLE_RESET_DRIVER_LIST"),
                                                         MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Question))
                {
                    RestoreDefaultDrivers();
                    m_btnReset.Enabled = false;
                    m_lvStorageAndNetworkDrivers_SelectedIndexChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The list is cleared and refilled from the search result, so drivers the user added are
        /// lost.
        /// </summary>
        private void RestoreDefaultDrivers()
        {
            m_lvStorageAndNetworkDrivers.Items.Clear();

            if (m_missingDrivers != null)
            {
                foreach (DriverItem driver in m_missingDrivers)
                {
                    m_lvStorageAndNetworkDrivers.Items.Add(new DriverListItem(driver));
                }
            }
        }

        private void m_lvStorageAndNetworkDrivers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_lvStorageAndNetworkDrivers.SelectedItems.Count > 0)
            {
                m_btnRemove.Enabled = true;
            }
            else
            {
                m_btnRemove.Enabled = false;
            }
        }

        private void OnMissingDriversFound(List<DriverItem> missingDrivers)
        {
            // The wrapper's callback may arrive on another thread. It is re-invoked synchronously
            // on the UI thread with the same list.
            if (this.InvokeRequired)
            {
                this.Invoke(new SreApiWrapper.MissingDriversDelegate(OnMissingDriversFound),
                    new object[] { missingDrivers });
            }
            else
            {
                // Clearing the flag stops later activations from running the search again.
                parentWizard.m_bNeedToSearchForDrivers = false;

                // keep this list of default values, in case the user wants to reset
                m_missingDrivers = missingDrivers;

                // A null result leaves the current list as it is, but the page is still re-enabled
                // below.
                if (missingDrivers != null)
                {
                    m_lvStorageAndNetworkDrivers.Items.Clear();

                    foreach (DriverItem driver in missingDrivers)
                    {
                        m_lvStorageAndNetworkDrivers.Items.Add(new DriverListItem(driver));
                    }
                }

                this.Cursor = Cursors.Default;
                EnablePage(true);

                m_lvStorageAndNetworkDrivers_SelectedIndexChanged(this, EventArgs.Empty);
            }

        }

        private void OnExistingDriverListReceived(List<DriverItem> driverItemList)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SreApiWrapper.ListOfExistingDriversReceivedDelegate(OnExistingDriverListReceived),
                    new object[] { driverItemList });
            }
            else
            {
                // The list is stored and marked as loaded, and then the driver pending in
                // selectedDriverItem is validated and added.
                existingDriverList = driverItemList;
                isDriverLoaded = true;
                ValidateAndAddDriver(selectedDriverItem);
            }
        }

        /// <summary>
        /// Detaches both handlers attached in Activate. It does nothing when there is no parent
        /// wizard or wrapper.
        /// </summary>
        public void RemoveCallback()
        {
            if (parentWizard != null && parentWizard.m_SreApiWrapper != null)
            {
                parentWizard.m_SreApiWrapper.MissingDriversFound -= this.m_MissingDriversFoundFunction;
                parentWizard.m_SreApiWrapper.ListOfExistingDriversReceived -= this.m_ExistingDriversFunction;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WizPageModifiableSrdSelectDrivers));
            this.m_lblStorageAndNetworkDrivers = new Label();
            this.m_btnAdd = new SymButton();
            this.m_btnRemove = new SymButton();
            this.m_OpenFileDialog = new OpenFileDialog();
            this.m_btnReset = new SymButton();
            this.m_lvStorageAndNetworkDrivers = new SymListView();
            this.chDriverName = new ColumnHeader();
            this.chDriverType = new ColumnHeader();
            this.chVersion = new ColumnHeader();
            this.chExistingVersion = new ColumnHeader();
            this.chPlatform = new ColumnHeader();
            this.chUpgrade = new ColumnHeader();
            this.SuspendLayout();
            // 
            // m_lblStorageAndNetworkDrivers
            // 
            this.m_lblStorageAndNetworkDrivers.AutoSize = true;
            this.m_lblStorageAndNetworkDrivers.Location = new Point(23, 35);
            this.m_lblStorageAndNetworkDrivers.Name = "m_lblStorageAndNetworkDrivers";
            this.m_lblStorageAndNetworkDrivers.Size = new Size(151, 13);
            this.m_lblStorageAndNetworkDrivers.TabIndex = 0;
            this.m_lblStorageAndNetworkDrivers.Text = "*Storage and Network Drivers:";
            // 
            // m_btnAdd
            // 
            this.m_btnAdd.Location = new Point(26, 282);
            this.m_btnAdd.Margin = new Padding(3, 2, 3, 2);
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.Size = new Size(90, 23);
            this.m_btnAdd.TabIndex = 2;
            this.m_btnAdd.Text = "*&Add...";
            this.m_btnAdd.UseVisualStyleBackColor = true;
            this.m_btnAdd.Click += new EventHandler(this.m_btnAdd_Click);
            // 
            // m_btnRemove
            // 
            this.m_btnRemove.Location = new Point(122, 282);
            this.m_btnRemove.Margin = new Padding(3, 2, 3, 2);
            this.m_btnRemove.Name = "m_btnRemove";
            this.m_btnRemove.Size = new Size(90, 23);
            this.m_btnRemove.TabIndex = 3;
            this.m_btnRemove.Text = "*&Remove...";
            this.m_btnRemove.UseVisualStyleBackColor = true;
            this.m_btnRemove.Click += new EventHandler(this.m_btnRemove_Click);
            // 
            // m_OpenFileDialog
            // 
            this.m_OpenFileDialog.Filter = "Driver file(*.inf)|*.inf|All files(*.*)|*.*";
            // 
            // m_btnReset
            // 
            this.m_btnReset.Enabled = false;
            this.m_btnReset.Location = new Point(218, 282);
            this.m_btnReset.Margin = new Padding(3, 2, 3, 2);
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.Size = new Size(90, 23);
            this.m_btnReset.TabIndex = 4;
            this.m_btnReset.Text = "*Reset...";
            this.m_btnReset.UseVisualStyleBackColor = true;
            this.m_btnReset.Click += new EventHandler(this.m_btnReset_Click);
            // 
            // m_lvStorageAndNetworkDrivers
            // 
            this.m_lvStorageAndNetworkDrivers.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lvStorageAndNetworkDrivers.AscendingSortImage = (Image)resources.GetObject("m_lvStorageAndNetworkDrivers.AscendingSortImage");
            this.m_lvStorageAndNetworkDrivers.Columns.AddRange(new ColumnHeader[] {
                this.chDriverName,
                this.chDriverType,
                this.chVersion,
                this.chExistingVersion,
                this.chPlatform,
                this.chUpgrade});
            this.m_lvStorageAndNetworkDrivers.ColumnSortOrder = SortOrder.Ascending;
            this.m_lvStorageAndNetworkDrivers.DescendingSortImage = (Image)resources.GetObject("m_lvStorageAndNetworkDrivers.DescendingSortImage");
            this.m_lvStorageAndNetworkDrivers.FullRowSelect = true;
            this.m_lvStorageAndNetworkDrivers.GridLines = true;
            this.m_lvStorageAndNetworkDrivers.Location = new Point(26, 52);
            this.m_lvStorageAndNetworkDrivers.Name = "m_lvStorageAndNetworkDrivers";
            this.m_lvStorageAndNetworkDrivers.OwnerDraw = true;
            this.m_lvStorageAndNetworkDrivers.Size = new Size(491, 225);
            this.m_lvStorageAndNetworkDrivers.SortColumn = 0;
            this.m_lvStorageAndNetworkDrivers.Sorting = SortOrder.Ascending;
            this.m_lvStorageAndNetworkDrivers.TabIndex = 8;
            this.m_lvStorageAndNetworkDrivers.UseCompatibleStateImageBehavior = false;
            this.m_lvStorageAndNetworkDrivers.View = View.Details;
            this.m_lvStorageAndNetworkDrivers.SelectedIndexChanged += new EventHandler(this.m_lvStorageAndNetworkDrivers_SelectedIndexChanged);
            // 
            // chDriverName
            // 
            this.chDriverName.Text = "*Driver Name";
            this.chDriverName.Width = 200;
            // 
            // chDriverType
            // 
            this.chDriverType.Text = "*Type";
            this.chDriverType.Width = 75;
            // 
            // chVersion
            // 
            this.chVersion.Text = "*Version";
            this.chVersion.Width = 80;
            // 
            // chExistingVersion
            // 
            this.chExistingVersion.Text = "*Existing Version";
            this.chExistingVersion.Width = 90;
            // 
            // chPlatform
            // 
            this.chPlatform.Text = "*Platform";
            this.chPlatform.Width = 50;
            // 
            // chUpgrade
            // 
            this.chUpgrade.Text = "*Upgrade";
            // 
            // WizPageModifiableSrdSelectDrivers
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_lvStorageAndNetworkDrivers);
            this.Controls.Add(this.m_btnReset);
            this.Controls.Add(this.m_btnRemove);
            this.Controls.Add(this.m_btnAdd);
            this.Controls.Add(this.m_lblStorageAndNetworkDrivers);
            this.Name = "WizPageModifiableSrdSelectDrivers";
            this.Size = new Size(546, 415);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
