/*
 * Shows a dialog that lists the computers of a ManagedComputers store with a live status column,
 * and lets the user add, remove, connect and upgrade them. On Load it creates the status handler
 * and fills the list from every computer group. Each row added through AddComputerToListView
 * subscribes that handler to the row's connection, so later status events repaint that row on the
 * UI thread. The local computer always sits in the first row and follows the "include local"
 * checkbox. When the dialog closes, the handler is detached and the list is written back into the
 * first group, unless loading threw part way.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using UI.Controls;
using UI.Forms;

namespace VPro.GaldaLia
{

    public class DlgComputerGroupMgmt : BaseDialog
    {
        /// <summary>
        /// Sub-item index of the status column; index 0 is the item's own text, the computer name.
        /// </summary>
        private const int COL_STATUS = 1;

        /// <summary>
        /// Source of the groups shown on load and the target written on close; when null, the list
        /// starts empty and nothing is saved.
        /// </summary>
        private ManagedComputers m_managedComputers = null;
        /// <summary>
        /// Computer whose row is selected after loading, matched by reference against the row tags.
        /// </summary>
        private Computer m_initialComputer = null;
        /// <summary>
        /// Local computer row's object, found while loading or created by the checkbox handler; it
        /// is kept so rechecking the box reuses the same object and connection.
        /// </summary>
        private Computer m_localComputer = null;
        /// <summary>
        /// Created in the Load handler, and every row subscription and unsubscription uses this one
        /// instance; a row added before it exists subscribes nothing.
        /// </summary>
        private VProConnection.StatusInfoChangedDelegate StatusInfoChangedDel = null;
        /// <summary>
        /// Latched true by AddComputerToListView and never reset; it is read only once, in the Load
        /// handler.
        /// </summary>
        private bool m_bShowUpgradeButton = false;
        /// <summary>
        /// Set when loading the list failed part way, so the partial list is not saved over the
        /// stored group.
        /// </summary>
        private bool m_bLoadFailed = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private SymButton m_btnClose;
        private System.Windows.Forms.ListView m_lvComputers;
        private ColumnHeader m_colMachineName;
        private CheckBox m_chkLocalComputer;
        private SymButton m_btnConnect;
        private ColumnHeader m_colStatus;
        private ToolStrip m_ToolStrip;
        private ToolStripButton m_btnAdd;
        private ToolStripButton m_btnRemove;
        private ToolStripButton m_btnConnectAll;
        private ToolStripButton m_btnUpgrade;

        /// <summary>
        /// With both arguments null, the list loads empty and the close-time save is skipped.
        /// </summary>
        public DlgComputerGroupMgmt() : this(null, null)
        {
 
        }

        /// <summary>
        /// Strings load right after InitializeComponent, because LoadStrings writes into the
        /// controls that method creates.
        /// </summary>
        public DlgComputerGroupMgmt(ManagedComputers managedComputers, Computer cpu)
        {
            InitializeComponent();
            LoadStrings();
            m_managedComputers = managedComputers;
            m_initialComputer = cpu;

            // The toolbar and the list view share one image list, so every ImageIndex set here and
            // in SetListViewItemProperties indexes into that shared list.
            m_ToolStrip.ImageList = ImageService.PrimaryImageList16;
            m_btnAdd.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_ADDNEW);
            m_btnRemove.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_MINUS);
            m_btnConnectAll.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMPUTER_GROUP);
            m_btnUpgrade.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_APPLY_OR_DEPLOY);

            m_lvComputers.SmallImageList = ImageService.PrimaryImageList16;
        }

        public override void LocalizeText()
        {
            
        }

        private void LoadStrings()
        {
            this.Text = Resources.StringTable.GetString("TITLE_GROUP_MANAGEMENT");
            m_chkLocalComputer.Text = Resources.StringTable.GetString("CHECKBOX_INCLUDE_LOCAL");
            m_btnAdd.Text = Resources.StringTable.GetString("TOOLBTN_ADD");
            m_btnAdd.ToolTipText = Resources.StringTable.GetString("TOOLBTN_ADD_TIP");
            m_btnRemove.Text = Resources.StringTable.GetString("TOOLBTN_REMOVE");
            m_btnRemove.ToolTipText = Resources.StringTable.GetString("TOOLBTN_REMOVE_TIP");
            m_btnConnectAll.Text = Resources.StringTable.GetString("TOOLBTN_CONNECT_ALL");
            m_btnConnectAll.ToolTipText = Resources.StringTable.GetString("TOOLBTN_CONNECT_ALL_TIP");
            m_btnUpgrade.Text = Resources.StringTable.GetString("TOOLBTN_UPGRADE");
            m_btnUpgrade.ToolTipText = Resources.StringTable.GetString("TOOLBTN_UPGRADE_TIP");
            m_btnConnect.Text = Resources.StringTable.GetString("BUTTON_CONNECT");
            m_btnClose.Text = Resources.StringTable.GetString("BUTTON_CLOSE");
            m_colMachineName.Text = Resources.StringTable.GetString("COL_HDR_COMPUTER");
            m_colStatus.Text = Resources.StringTable.GetString("COL_STATUS");
            // Aligns the Connect and Close buttons after their localized texts have been assigned
            // above.
            ButtonAligner buttonAligner = new ButtonAligner();
            buttonAligner.AddControl(m_btnConnect);
            buttonAligner.AddControl(m_btnClose);
            buttonAligner.Layout();
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]        
        public void DlgComputerGroupMgmt_Load(object sender, System.EventArgs e)
        {
            // This must run before the list is loaded, because AddComputerToListView subscribes
            // each connection with this delegate.
            this.StatusInfoChangedDel = new VProConnection.StatusInfoChangedDelegate(this.OnStatusInfoChanged);
            LoadComputerGroupListViewControl();
            // The flag is set by the rows added during the load just above, so only computers
            // present at load can reveal the Upgrade button; the designer starts it hidden.
            if (m_bShowUpgradeButton == true)
            {
                m_btnUpgrade.Visible = true;
            }
        }

        private void DlgComputerGroupMgmt_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Unhooks the handler from every listed connection so that status events stop reaching
            // a closed form; the local computer is unhooked separately because its row may already
            // have been removed.
            if (this.StatusInfoChangedDel != null)
            {
                foreach (System.Windows.Forms.ListViewItem lvItem in m_lvComputers.Items)
                {
                    Computer cpu = lvItem.Tag as Computer;
                    if (cpu != null && cpu.Connection != null)
                    {
                        cpu.Connection.StatusInfoChanged -= this.StatusInfoChangedDel;
                    }
                }
                if (m_localComputer != null)
                {
                    m_localComputer.Connection.StatusInfoChanged -= this.StatusInfoChangedDel;
                }
            }
            // Saving runs on every close route, including Connect, Close and the window's close
            // box.
            SaveComputerGroupData();
        }

        /// <summary>
        /// Returns null unless exactly one row is selected; the designer turns MultiSelect off.
        /// </summary>
        public Computer SelectedComputer
        {
            get
            {
                Computer cpu = null;
                System.Windows.Forms.ListView.SelectedListViewItemCollection selItems = m_lvComputers.SelectedItems;
                if (selItems.Count == 1)
                {
                    cpu = selItems[0].Tag as Computer;
                }
                return cpu;
            }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        private void LoadComputerGroupListViewControl()
        {
            // Clear runs before BeginUpdate, so repeated loads start from an empty list.
            m_lvComputers.Items.Clear();
            m_lvComputers.BeginUpdate();
            try
            {
                // Every group's computers go into one flat list, and duplicate names across groups
                // are dropped by AddComputerToListView.
                if (m_managedComputers != null && m_managedComputers.ComputerGroups != null && 
                    m_managedComputers.ComputerGroups.Length > 0)
                {
                    bool bLocal = false;
                    ComputerGroup[] grps = m_managedComputers.ComputerGroups;
                    foreach (ComputerGroup grp in grps)
                    {
                        foreach (Computer cpu in grp.Computers)
                        {
                            // If more than one computer reports itself as local, the last one seen
                            // wins.
                            if (cpu.Connection != null && cpu.Connection.IsLocalComputer)
                            {
                                m_localComputer = cpu;
                                bLocal = true;
                            }
                            // The stored Selected flag of each computer decides whether its row
                            // starts selected.
                            AddComputerToListView(cpu, cpu.Selected);
                        }
                    }
                    // Setting Checked to true raises LocalComputer_CheckedChanged, which calls
                    // AddComputerToListView; that call finds the local row already present and
                    // adds nothing.
                    m_chkLocalComputer.Checked = bLocal;
                }
            }
            catch (Exception ex)
            {
                m_bLoadFailed = true;
                ProtectorUtils.OutputDebugInfo("DlgComputerGroupMgmt.LoadComputerGroupListViewControl Exception: " + ex.Message);
            }
            // EndUpdate is outside the try, so the list redraws even when loading failed part way;
            // that failure is logged and stops the partial list from being saved.
            m_lvComputers.EndUpdate();

            // The initial computer is selected only by reference identity, so an equal but
            // distinct Computer object is not matched.
            if (m_lvComputers.Items.Count > 0)
            {
                foreach (ListViewItem lvItem in m_lvComputers.Items)
                {
                    Computer cpu = lvItem.Tag as Computer;
                    if (cpu == m_initialComputer)
                    {
                        lvItem.Selected = true;
                        break;
                    }
                }
            }

            m_lvComputers.Focus();
        }

        private void SaveComputerGroupData()
        {
            try
            {
                // Writes nothing after a failed load, so the partial list does not replace the
                // stored data.
                if (!m_bLoadFailed && m_managedComputers != null && m_managedComputers.ComputerGroups != null && 
                    m_managedComputers.ComputerGroups.Length > 0)
                {
                    // All rows, from every group that was loaded, are written into the first group
                    // only, in list order, with the local computer first when it is present.
                    ComputerGroup cpuGrp = m_managedComputers.ComputerGroups[0];
                    cpuGrp.ClearComputers();
                    Computer cpu = null;
                    foreach (System.Windows.Forms.ListViewItem lvItem in m_lvComputers.Items)
                    {
                        cpu = (Computer)lvItem.Tag; 
                        cpuGrp.AddComputer(cpu);
                    }
                    m_managedComputers.WriteComputersData();
                }
            }
            catch (Exception ex)
            {
                // The exception message is placed into the localized error text, which is shown
                // with the dialog title.
                UI.Forms.AlertDialog.Show(string.Format(Resources.StringTable.GetString("ERR_SAVING_COMPUTER_GROUPS"), ex.Message), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns null when a computer with that name is already listed, case-insensitively;
        /// m_btnAdd_Click relies on that null to skip connecting duplicates.
        /// </summary>
        private Computer AddComputerNameToListView(string sComputerName)
        {
            Computer cpu = null;
            if (!IsItemFound(sComputerName))
            {
                cpu = AddComputerToListView(new Computer(sComputerName,false,false), true);
            }
            return cpu;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        private Computer AddComputerToListView(Computer cpu, bool bSel)
        {
            String sDisplayName;

            // A computer with no connection gets no row.
            if (cpu != null && cpu.Connection != null)
            {
                sDisplayName = cpu.Connection.ComputerName;
                if (cpu.Connection.IsLocalComputer)
                {
                    // Only the shown text gets the local label; IsItemFound and the save both work
                    // from the Computer object rather than this text.
                    sDisplayName = Resources.StringTable.Format("LBL_LOCAL_COMPUTER", sDisplayName);
                }

                if (!IsItemFound(cpu.Connection.ComputerName))
                {
                    System.Windows.Forms.ListViewItem lvItem = new ListViewItem(sDisplayName);
                    lvItem.Tag = cpu;
                    
                    // Empty description here makes the status column fall back to the connection's
                    // own Status text.
                    SetListViewItemProperties(lvItem, "", 0);
                    if (cpu.Connection.IsLocalComputer)
                    {
                        // Inserting at index 0 keeps the local computer at the top, ahead of rows
                        // that were added before it.
                        m_lvComputers.Items.Insert(0, lvItem);
                    }
                    else
                    {
                        m_lvComputers.Items.Add(lvItem);
                    }
                    if (bSel)
                    {
                        lvItem.Selected = true;
                        lvItem.Focused = true;
                    }
                    // Subscribes only when a new row was created, so a duplicate name never gets a
                    // second subscription.
                    cpu.Connection.StatusInfoChanged += this.StatusInfoChangedDel;
                }
                // Keeps the checkbox in step when the local computer comes in through loading or
                // the Add dialog, and that raises the checkbox handler; the handler's own add call
                // then finds the row already present.
                if (cpu.Connection.IsLocalComputer == true && m_chkLocalComputer.Checked == false)
                {
                    m_chkLocalComputer.Checked = true;
                }
            }
            if (cpu.Local == false && VProUtils.IsComputerUpgradable(cpu.Connection) == true)
            {
                m_bShowUpgradeButton = true;
            }
            return cpu;
        }

        private void SetListViewItemProperties(System.Windows.Forms.ListViewItem lvItem, string statusDescription, int statusProgress)
        {
            if (lvItem != null)
            {
                Computer cpu = lvItem.Tag as Computer;
                if (cpu != null && cpu.Connection != null)
                {
                    // Example: with description "Connecting" and progress 40 on a connected
                    // machine, the cell reads "Connecting - 40%"; a progress of 0 or less adds no
                    // suffix.
                    String strStatusDesc = statusDescription;
                    if (strStatusDesc == null || strStatusDesc.Length == 0)
                    {
                        strStatusDesc = cpu.Connection.Status;
                    }

                    ProtectorUtils.OutputDebugInfo("DlgComputerGroupMgmt.SetListViewItemProperties start: " + cpu.Connection.ComputerName + " - Status: " + strStatusDesc);

                    // A disconnected machine always gets the disconnected icon and no percentage,
                    // whatever the overall status is.
                    if (cpu.Connection.IsConnected)
                    {
                        if (statusProgress > 0)
                        {
                            strStatusDesc += (" - " + String.Format("{0}%", statusProgress));
                        }
                        if (cpu.Connection.OverallComputerStatus == ComputerOverallStatus.GREEN)
                        {
                            lvItem.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_GREEN);
                        }
                        else if (cpu.Connection.OverallComputerStatus == ComputerOverallStatus.ORANGE)
                        {
                            lvItem.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_ORANGE);
                        }
                        else if (cpu.Connection.OverallComputerStatus == ComputerOverallStatus.RED)
                        {
                            lvItem.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_RED);
                        }
                        else if (cpu.Connection.OverallComputerStatus == ComputerOverallStatus.BACKUP_STORAGE)
                        {
                            lvItem.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_BACKUP_STORAGE);
                        }
                        else
                        {
                            // Any overall status other than the four checked above gets the
                            // no-protection-required icon.
                            lvItem.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_NO_PROTECTION_REQUIRED);
                        }
                    }
                    else
                    {
                        lvItem.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMPUTER_DISCONNECTED);
                    }
                    // The status text goes in at the status column's index, behind the name.
                    lvItem.SubItems.Insert(COL_STATUS, new ListViewItem.ListViewSubItem(lvItem, strStatusDesc));
                }
            }
        }

        private bool IsItemFound(string sName)
        {
            bool bFound = false;
            foreach (ListViewItem item in m_lvComputers.Items)
            {
                Computer cpu = item.Tag as Computer;
                // Compares against Computer.Name with case ignored, so "PC01" and "pc01" count as
                // the same computer.
                if (cpu != null && String.Compare(sName , cpu.Name, true) == 0)
                {
                    bFound = true;
                    break;
                }
            }
            return bFound;
        }

        private void Computers_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_lvComputers.SelectedItems.Count > 0)
            {
                // Remove and Connect need only a selection, but Upgrade is enabled only for a
                // non-local computer that VProUtils reports as upgradable.
                m_btnRemove.Enabled = true;
                m_btnConnect.Enabled = true;
                m_btnUpgrade.Enabled = false;
                Computer cpu = m_lvComputers.SelectedItems[0].Tag as Computer;
                if (cpu != null && cpu.Local == false && VProUtils.IsComputerUpgradable(cpu.Connection) == true)
                {
                    m_btnUpgrade.Enabled = true;
                }                
            }
            else
            {
                m_btnRemove.Enabled = false;
                m_btnConnect.Enabled = false;
                m_btnUpgrade.Enabled = false;
            }
        }

        private void LocalComputer_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_chkLocalComputer.Checked)
            {
                // Reuses the local computer found at load, so unchecking and rechecking keeps the
                // same connection object and its subscription.
                if (m_localComputer == null)
                {
                    // Get the local computer                    
                    m_localComputer = new Computer(SystemInformation.ComputerName, false, false);
                }                
                // When the row already exists, as during loading, this call adds nothing.
                AddComputerToListView(m_localComputer, true);
            }
            else
            {
                //Find the line item for the localComputer and remove it
                foreach (ListViewItem item in m_lvComputers.Items)
                {
                    Computer cpu = item.Tag as Computer;
                    if(cpu != null && cpu.Connection != null && cpu.Connection.IsLocalComputer)
                    {
                        m_lvComputers.Items.Remove(item);
                    }
                }
            }
        }

        private void m_btnAdd_Click(object sender, System.EventArgs e)
        {
            // Multi-select lets one confirmation add several names; each name goes through the
            // duplicate check.
            DlgAddComputer dlgAddCpu = new DlgAddComputer();
            dlgAddCpu.AllowMultiSelect = true;
            if (DialogResult.OK == dlgAddCpu.ShowDialog(this))
            {
                if (dlgAddCpu.MachineList != null && dlgAddCpu.MachineList.Count > 0)
                {
                    foreach (String strComputerName in dlgAddCpu.MachineList)
                    {
                        Computer cpu = AddComputerNameToListView(strComputerName);
                        // Connecting is started only when the Add dialog asked for it, a new row
                        // was really created, and that connection is not already up.
                        if (dlgAddCpu.ConnectToComputer && cpu != null && cpu.Connection != null && cpu.Connection.IsConnected == false)
                        {
                            cpu.Connection.ConnectComputer();
                        }
                    }
                }
            }
        }

        private void m_btnRemove_Click(object sender, System.EventArgs e)
        {
            //We only support single select for this list box
            System.Windows.Forms.ListView.SelectedListViewItemCollection listItems = m_lvComputers.SelectedItems;
            if (listItems.Count > 0)
            {
                // Anything other than Yes, including closing the alert, cancels the removal.
                if (DialogResult.Yes != AlertDialog.Show(this, Resources.StringTable.GetString("UIM_MSG_CONFIRM_REMOVE_COMPUTER"),
                    this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    return;
                }

                bool bLocalComputer = false;
                foreach (System.Windows.Forms.ListViewItem lvItem in listItems)
                {
                    Computer cpu = lvItem.Tag as Computer;
                    if (cpu != null && cpu.Connection != null)
                    {
                        // The local computer stays subscribed here, because FormClosing unhooks it
                        // through m_localComputer.
                        if (cpu.Connection.IsLocalComputer)
                        {
                            bLocalComputer = true;
                        }
                        else
                        {
                            cpu.Connection.StatusInfoChanged -= this.StatusInfoChangedDel;
                        }
                    }

                    m_lvComputers.Items.Remove(lvItem);
                }

                // Unchecking raises LocalComputer_CheckedChanged, whose search for the local row
                // then finds nothing left to remove.
                if (bLocalComputer == true)
                {
                    m_chkLocalComputer.Checked = false;
                }
            }
        }

        /// <summary>
        /// Starts a connection for each listed computer that is not already connected; their rows
        /// update later through the status events.
        /// </summary>
        private void m_btnConnectAll_Click(object sender, System.EventArgs e)
        {
            foreach (ListViewItem lvItem in m_lvComputers.Items)
            {
                Computer cpu = lvItem.Tag as Computer;
                if (cpu != null && cpu.Connection != null && cpu.Connection.IsConnected == false)
                {
                    cpu.Connection.ConnectComputer();
                }
            }
        }

        private void m_btnConnect_Click(object sender, System.EventArgs e)
        {
            // The designer sets this button's DialogResult to OK, so closing here returns OK, and
            // the FormClosing handler saves the list.
            this.Close();
        }

        private void OnStatusInfoChanged(VProConnection vProConn, string statusDescription, int statusProgress)
        {
            // Events can still arrive after the form is gone; skipping them avoids touching
            // disposed controls.
            if (this.IsDisposed || vProConn == null)
            {
                return;
            }
            try
            {
                if (InvokeRequired)
                {
                    // Events may come from a non-UI thread; Invoke blocks while the same method
                    // runs again on the UI thread, where InvokeRequired is false.
                    Invoke(new VProConnection.StatusInfoChangedDelegate(OnStatusInfoChanged), new object[] { vProConn, statusDescription, statusProgress });
                }
                else
                {
                    ProtectorUtils.OutputDebugInfo("DlgComputerGroupMgmt.OnStatusInfoChanged start: " + vProConn.ComputerName + " - " + statusDescription);
                    foreach (ListViewItem lvItem in m_lvComputers.Items)
                    {
                        Computer cpu = lvItem.Tag as Computer;
                        // Rows are matched to the event by connection reference, and only the
                        // first matching row is updated.
                        if (cpu != null && cpu.Connection == vProConn)
                        {
                            SetListViewItemProperties(lvItem, statusDescription, statusProgress);
                            break;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                // Failures are logged and swallowed, so a bad status event cannot break the
                // connection that raised it.
                ProtectorUtils.OutputDebugInfo("DlgComputerGroupMgmt.OnStatusInfoChanged Exception: " + e.Message); 
            }
        }

        private void Upgrade_Click(object sender, EventArgs e)
        {
            try
            {
                Computer cpu = m_lvComputers.SelectedItems[0].Tag as Computer;
                if (cpu != null && cpu.Local == false)
                {
                    // The OS check runs before the upgrade check, so an unsupported machine gets
                    // an error alert and no deploy dialog.
                    if (cpu.Connection.IsSupportedOS() == false)
                    {
                        UI.Forms.AlertDialog.Show(Resources.StringTable.GetString("ERR_DEPLOY_UNSUPPORTED_OS"),
                                                    this.Text, MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error);
                        return;
                    }
                    if (VProUtils.IsComputerUpgradable(cpu.Connection) == true)
                    {
                        // Show Deploy Agent dialog
                        DlgDeployAgent dlgDeploy = new DlgDeployAgent(cpu.Connection.ComputerName, cpu.Connection);
                        // Modal with no owner; the list does not refresh afterwards except through
                        // status events.
                        dlgDeploy.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure in this handler is only written to debug output and not shown to
                // the user.
                ProtectorUtils.OutputDebugInfo("MainForm.miDeployAgent_Click exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees only the designer container; row connections are unhooked in FormClosing, not
            // here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnClose = new UI.Controls.SymButton();
            this.m_lvComputers = new System.Windows.Forms.ListView();
            this.m_colMachineName = new System.Windows.Forms.ColumnHeader();
            this.m_colStatus = new System.Windows.Forms.ColumnHeader();
            this.m_chkLocalComputer = new System.Windows.Forms.CheckBox();
            this.m_btnConnect = new UI.Controls.SymButton();
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_btnAdd = new System.Windows.Forms.ToolStripButton();
            this.m_btnRemove = new System.Windows.Forms.ToolStripButton();
            this.m_btnConnectAll = new System.Windows.Forms.ToolStripButton();
            this.m_btnUpgrade = new System.Windows.Forms.ToolStripButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_ToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnClose);
            this.BaseButtonBar.Controls.Add(this.m_btnConnect);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 326);
            this.BaseButtonBar.Size = new System.Drawing.Size(512, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_ToolStrip);
            this.ContentArea.Controls.Add(this.m_chkLocalComputer);
            this.ContentArea.Controls.Add(this.m_lvComputers);
            this.ContentArea.Size = new System.Drawing.Size(512, 326);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnClose, true);
            this.m_btnClose.AutoSize = true;
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_btnClose.Location = new System.Drawing.Point(428, 10);
            this.m_btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 24);
            this.m_btnClose.TabIndex = 3;
            this.m_btnClose.Text = "*Close";
            this.m_btnClose.UseVisualStyleBackColor = false;
            // 
            // m_lvComputers
            // 
            this.m_lvComputers.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_lvComputers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colMachineName,
            this.m_colStatus});
            this.m_lvComputers.FullRowSelect = true;
            this.m_lvComputers.GridLines = true;
            this.m_lvComputers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvComputers.HideSelection = false;
            this.m_lvComputers.Location = new System.Drawing.Point(7, 39);
            this.m_lvComputers.MultiSelect = false;
            this.m_lvComputers.Name = "m_lvComputers";
            this.m_lvComputers.Size = new System.Drawing.Size(493, 257);
            this.m_lvComputers.TabIndex = 0;
            this.m_lvComputers.UseCompatibleStateImageBehavior = false;
            this.m_lvComputers.View = System.Windows.Forms.View.Details;
            this.m_lvComputers.SelectedIndexChanged += new System.EventHandler(this.Computers_SelectedIndexChanged);
            // 
            // m_colMachineName
            // 
            this.m_colMachineName.Text = "*Remote Computers";
            this.m_colMachineName.Width = 200;
            // 
            // m_colStatus
            // 
            this.m_colStatus.Text = "*Status";
            this.m_colStatus.Width = 286;
            // 
            // m_chkLocalComputer
            // 
            this.m_chkLocalComputer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_chkLocalComputer.AutoSize = true;
            this.m_chkLocalComputer.Location = new System.Drawing.Point(7, 303);
            this.m_chkLocalComputer.Name = "m_chkLocalComputer";
            this.m_chkLocalComputer.Size = new System.Drawing.Size(137, 17);
            this.m_chkLocalComputer.TabIndex = 1;
            this.m_chkLocalComputer.Text = "*Include local computer";
            this.m_chkLocalComputer.UseVisualStyleBackColor = true;
            this.m_chkLocalComputer.CheckedChanged += new System.EventHandler(this.LocalComputer_CheckedChanged);
            // 
            // m_btnConnect
            // 
            this.m_btnConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnConnect, true);
            this.m_btnConnect.AutoSize = true;
            this.m_btnConnect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_btnConnect.Location = new System.Drawing.Point(347, 10);
            this.m_btnConnect.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnConnect.Name = "m_btnConnect";
            this.m_btnConnect.Size = new System.Drawing.Size(75, 24);
            this.m_btnConnect.TabIndex = 2;
            this.m_btnConnect.Text = "*Connect";
            this.m_btnConnect.UseVisualStyleBackColor = false;
            this.m_btnConnect.Click += new System.EventHandler(this.m_btnConnect_Click);
            // 
            // m_ToolStrip
            // 
            this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_btnAdd,
            this.m_btnRemove,
            this.m_btnConnectAll,
            this.m_btnUpgrade});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(512, 25);
            this.m_ToolStrip.TabIndex = 4;
            this.m_ToolStrip.TabStop = true;
            this.m_ToolStrip.Text = "toolStrip1";
            // 
            // m_btnAdd
            // 
            this.m_btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.Size = new System.Drawing.Size(36, 22);
            this.m_btnAdd.Text = "*Add";
            this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
            // 
            // m_btnRemove
            // 
            this.m_btnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnRemove.Name = "m_btnRemove";
            this.m_btnRemove.Size = new System.Drawing.Size(56, 22);
            this.m_btnRemove.Text = "*Remove";
            this.m_btnRemove.Click += new System.EventHandler(this.m_btnRemove_Click);
            // 
            // m_btnConnectAll
            // 
            this.m_btnConnectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnConnectAll.Name = "m_btnConnectAll";
            this.m_btnConnectAll.Size = new System.Drawing.Size(71, 22);
            this.m_btnConnectAll.Text = "*Connect All";
            this.m_btnConnectAll.Click += new System.EventHandler(this.m_btnConnectAll_Click);
            // 
            // m_btnUpgrade
            // 
            this.m_btnUpgrade.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnUpgrade.Name = "m_btnUpgrade";
            this.m_btnUpgrade.Size = new System.Drawing.Size(70, 22);
            this.m_btnUpgrade.Text = "*Upgrade...";
            this.m_btnUpgrade.Visible = false;
            this.m_btnUpgrade.Click += new System.EventHandler(this.Upgrade_Click);
            // 
            // DlgComputerGroupMgmt
            // 
            this.AcceptButton = this.m_btnConnect;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnClose;
            this.ClientSize = new System.Drawing.Size(512, 366);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 350);
            this.Name = "DlgComputerGroupMgmt";
            this.Text = "*Remote Computer List";
            this.Load += new System.EventHandler(this.DlgComputerGroupMgmt_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgComputerGroupMgmt_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }


} // namespace
