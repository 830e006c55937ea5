/*
 * Shows the remote-install progress page of an install wizard: OnShow takes the configured server
 * list from shared data, adds each server object directly to the list view and starts its install
 * with one shared semaphore. A two-second timer then polls the list and enables Next once no item
 * reports Status 2. In a silent run, OnNext waits for that flag and fails on the first server
 * whose FinalStatus is 1. A right-click menu, shaped by each item's Status and FinalStatus, offers
 * retry, the two logs and a remote reboot.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

namespace IFrameSDK.Iframe2
{
    public class DlgRemoteInstallProgress : BaseDialog
    {
        /// <summary>
        /// Passed to every server's StartInstall and retry-free, created with five of five slots
        /// free; closed in Dispose.
        /// </summary>
        protected Semaphore PushSemaphore = null;
        /// <summary>
        /// Started in OnShow and again after a retry; stops itself once no item is still
        /// installing.
        /// </summary>
        protected System.Timers.Timer statusTimer;

        public DlgRemoteInstallProgress()
        {
            InitializeComponent();
            serverListView.Items.Clear();
            this.PushSemaphore = new Semaphore(5, 5);
            // Once the page has a window the tick is passed to the UI thread, which owns the list
            // view; a silent run has no window and no message loop, so it ticks on a pool thread.
            statusTimer = new System.Timers.Timer(2000);
            statusTimer.SynchronizingObject = this;
            statusTimer.Elapsed += statusTimer_Tick;
        }

        [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
        public override int OnShow()
        {
            // Items added below are the PushObjects themselves, so later code casts list items
            // straight back to PushObject.
            List<PushObject> servers = (List<PushObject>)m_sharedData.GetObject("SHARED_OBJ_CONFIGUREDSERVERS", null);
            if (servers == null || servers.Count < 1)
            {
                // An empty or absent list skips the page by advancing the wizard, and -1 is
                // returned without starting the timer.
                m_DlgController.SimulateNextClick();
                return -1;
            }

            foreach (PushObject server in servers)
            {
                server.Mode = 2;
                this.serverListView.Items.Add(server);
                server.StartInstall(this.PushSemaphore);
            }

            // Started only after every install has been launched, so the first tick sees all
            // servers in the list.
            statusTimer.Start();
            return 0;
        }

        private void statusTimer_Tick(object sender, EventArgs e)
        {
            bool bInstalling = false;
            // Status 2 counts as still installing; one such item is enough to keep Next disabled.
            foreach (PushObject server in this.serverListView.Items)
            {
                if (server.Status == 2)
                {
                    bInstalling = true;
                    break;
                }
            }
            // With an empty list this is reached on the first tick, so Next is enabled at once.
            if (bInstalling == false)
            {
                this.EnableNext = true;
                statusTimer.Stop();
            }
        }

        public override int OnNext()
        {
            if (this.Silent)
            {
                // Blocks until the timer tick sets EnableNext, checking every five seconds.
                while (!this.EnableNext)
                {
                    Thread.Sleep(5000);
                }
                List<PushObject> servers = (List<PushObject>)m_sharedData.GetObject("SHARED_OBJ_CONFIGUREDSERVERS", null);
                foreach (PushObject server in servers)
                {
                    // The first server with FinalStatus 1 ends the loop with -1, so servers after
                    // it get no log line.
                    if (server.FinalStatus == 1)
                    {
                        Logger.Log_Error(server.ServerName + " failed to install.");
                        return -1;
                    }
                    else
                    {
                        Logger.Log_Write(server.ServerName + " finished the remote install.");
                    }
                }
            }
            return 0;
        }

        public override bool Pass()
        {
            // A missing key reads as true; only an explicit false makes the page pass without
            // asking the base class.
            bool localPush = m_sharedData.GetBool("SSR_BOOL_INSTALL_LOCAL_INST", true);
            if (localPush == false)
            {
                return true;
            }
            else
            {
                return base.Pass();
            }
        }

        private void serverListView_MouseClick(object sender, MouseEventArgs e)
        {
            //Figure out which item in the list view was clicked
            if (e.Button == MouseButtons.Right)
            {
                // Only right-clicks on an item open a menu; clicks on empty space give a null item
                // and nothing happens.
                ListViewHitTestInfo h = serverListView.HitTest(e.Location);
                PushObject pitem = h.Item as PushObject;

                if (pitem != null)
                {
                    // Status 1 gets the full menu; an item not in Status 1 gets the reboot-only
                    // menu only when FinalStatus is 3010, and any other item gets no menu.
                    if (pitem.Status == 1)
                    {
                        //If it is Repro, no matter whether we need reboot or not, actually we need reboot after the push completed.
                        if(pitem.FinalStatus == 15000 || pitem.FinalStatus == 15002)
                        {
                            // For 15000 or 15002 the reboot entry is enabled whether or not a
                            // reboot was already requested.
                            resetClickMenuShow(false, true);
                            return;
                        }

                        // Here the reboot entry is enabled only if a reboot has already been
                        // requested for this server.
                        resetClickMenuShow(false, pitem.m_bRebootRequested);
                        return;
                    }
                    else if (pitem.FinalStatus == 3010)
                    {
                        // In the reboot-only menu the entry is enabled only while no reboot has
                        // been requested, so it cannot be sent twice from here.
                        resetClickMenuShow(true, pitem.m_bRebootRequested);
                    }
                }
            }
        }

        private void retryToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection cols =this.serverListView.SelectedItems;
            if (cols.Count == 0)
            {
                return;
            }

            // Retries every selected server, not only the one right-clicked.
            foreach (PushObject pitem in cols)
            {
                pitem.StartRetryInstall();
            }

            // Restarting the timer makes the tick check the retried items again and stop once none
            // has Status 2.
            statusTimer.Start();
        }
        private void viewInstLogToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // The log fetch runs on its own thread, so this click handler returns at once.
            Thread dlgThread = new Thread(new ThreadStart(InstallLogThread));
            dlgThread.Start();
        }
        
        private void InstallLogThread()
        {
            ListView.SelectedIndexCollection cols = this.serverListView.SelectedIndices;
            if (cols.Count == 0)
            {
                return;
            }

            // Each selected index is handled separately; its own try block lets one failure be
            // reported without skipping the rest.
            foreach (int i in cols)
            {
                try
                {
                    string msg = string.Empty;
                    string remoteInstLog = string.Empty;
                    bool OperationCanceled = false;

                    // A nonzero result means the log could not be fetched; a cancel by the user is
                    // left unreported.
                    uint ret = ((PushObject)this.serverListView.Items[i]).GetRemoteInstallLog(ref remoteInstLog, ref OperationCanceled);
                    if (ret != 0 && OperationCanceled == false)
                    {
                        if (this.Silent == false)
                        {
                            if (string.IsNullOrEmpty(remoteInstLog))
                            {
                                // An empty path gives the not-found text; otherwise the path is
                                // put into the log-file message.
                                msg = IFResources2.string_Error_Not_Found;
                            }
                            else
                            {
                                msg = string.Format(IFResources2.string_PushInstLogFile, remoteInstLog);
                            }
                            string dialogTitle = IFResources2.string_Install_Error;
                            // The box takes the active window's title when there is one, else the
                            // generic install-error title.
                            if (Form.ActiveForm != null)
                            {
                                dialogTitle = Form.ActiveForm.Text;
                            }
                            MessageBox.Show(msg, dialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // Logged in both silent and interactive runs; only the message box depends
                        // on Silent.
                        Logger.Log_Error(msg, "");
                    }
                }
                catch (Exception ex)
                {
                    if (this.Silent == false)
                    {
                        string dialogTitle = IFResources2.string_Install_Error;
                        if (Form.ActiveForm != null)
                        {
                            dialogTitle = Form.ActiveForm.Text;
                        }
                        MessageBox.Show(ex.Message, dialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    Logger.Log_Error(ex.Message, "");
                }
            }
        }

        private void viewPushLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection cols = this.serverListView.SelectedIndices;
            if (cols.Count == 0)
            {
                return;
            }

            foreach (int i in cols)
            {
                // Unlike the install log, the push log is a local path opened here on the UI
                // thread.
                string pushLog = ((PushObject)this.serverListView.Items[i]).GetPushLogFile();
                if (System.IO.File.Exists(pushLog))
                {
                    // Starting a file path opens it with the shell's default program for its type.
                    System.Diagnostics.Process.Start(pushLog);
                }
                else
                {
                    // The missing path itself is shown, or the not-found text when the path is
                    // empty; silent runs show nothing.
                    string msg = pushLog;
                    if (string.IsNullOrEmpty(msg))
                    {
                        msg = IFResources2.string_Error_Not_Found;
                    }
                    if (this.Silent == false)
                    {
                        MessageBox.Show(string.Format(IFResources2.string_PushFileError, msg), Form.ActiveForm != null ? Form.ActiveForm.Text : IFResources2.string_Install_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void rebootSelectedMachineMenuItem_Click(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection cols = this.serverListView.SelectedIndices;
            if (cols.Count == 0)
            {
                return;
            }

            foreach (int i in cols)
            {
                ((PushObject)this.serverListView.Items[i]).m_bRebootRequested = true;
                ((PushObject)this.serverListView.Items[i]).StatusText = IFResources2.string_RebootRequested;

                // For 15000 and 15002 the generic reboot text is replaced by a wait message naming
                // the server.
                if (((PushObject)this.serverListView.Items[i]).FinalStatus == 15000 || ((PushObject)this.serverListView.Items[i]).FinalStatus == 15002)
                {
                    ((PushObject)this.serverListView.Items[i]).StatusText = string.Format(IFResources2.string_WINMSI45_REBOOT_INITIATED_WAIT, ((PushObject)this.serverListView.Items[i]).ServerName);
                }
                ((PushObject)this.serverListView.Items[i]).RebootMachine(true);
            }
        }

        /// <summary>
        /// bShowReboot picks the reboot-only layout; bRebootRequested means opposite things in the
        /// two layouts, as traced in serverListView_MouseClick.
        /// </summary>
        private void resetClickMenuShow(bool bShowReboot, bool bRebootRequested)
        {
            if (bShowReboot)
            {
                // The reboot-only layout hides retry, the separator and both log entries, leaving
                // just the reboot entry.
                this.retryToolStripMenuItem.Visible = false;
                this.toolStripSeparator1.Visible = false;
                this.viewInstLogToolStripMenuItem.Visible = false;
                this.viewPushLogToolStripMenuItem.Visible = false;

                if (bRebootRequested == false)
                {
                    this.rebootSelectedMachineMenuItem.Enabled = true;
                }
                else
                {
                    this.rebootSelectedMachineMenuItem.Enabled = false;
                }
            }
            else
            {
                // The full layout shows every entry; the reboot entry's state is then set from
                // bRebootRequested alone.
                this.retryToolStripMenuItem.Visible = true;
                this.toolStripSeparator1.Visible = true;
                this.viewInstLogToolStripMenuItem.Visible = true;
                this.viewPushLogToolStripMenuItem.Visible = true;

                this.rebootSelectedMachineMenuItem.Enabled = false;

                if (bRebootRequested == true)
                {
                    this.rebootSelectedMachineMenuItem.Enabled = true;
                }
                else
                {
                    this.rebootSelectedMachineMenuItem.Enabled = false;
                }
            }

            // MousePosition is the cursor's screen position, so the menu opens where the user
            // right-clicked.
            this.clickMenu.Show(MousePosition);
        }

        #region Dispose Methods
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only on explicit disposal are the designer components and the semaphore released; a
            // finalizer pass goes straight to the base class.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                if (PushSemaphore != null)
                {
                    // Nulling after Close keeps a second Dispose call from closing the semaphore
                    // again.
                    PushSemaphore.Close();
                    PushSemaphore = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer System Generated Code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList statusImageList;
        private System.Windows.Forms.ColumnHeader serverHeader;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        /// <summary>
        /// Shown in details view with three columns; its small images are keyed successful, failed
        /// and busy, in that order.
        /// </summary>
        protected FlickerFreeListView serverListView;
        /// <summary>
        /// Holds retry, separator, install log, push log and reboot, in that order;
        /// resetClickMenuShow sets their visibility before each showing.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip clickMenu;
        private System.Windows.Forms.ToolStripMenuItem retryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewInstLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewPushLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rebootSelectedMachineMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgRemoteInstallProgress));
            this.label1 = new System.Windows.Forms.Label();
            this.statusImageList = new System.Windows.Forms.ImageList(this.components);
            this.serverHeader = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.serverListView = new IFrameSDK.Iframe2.FlickerFreeListView();
            this.clickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.retryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.viewInstLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewPushLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rebootSelectedMachineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clickMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // statusImageList
            // 
            this.statusImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("statusImageList.ImageStream")));
            this.statusImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.statusImageList.Images.SetKeyName(0, "Icon_Successful.ico");
            this.statusImageList.Images.SetKeyName(1, "Icon_Failed.ico");
            this.statusImageList.Images.SetKeyName(2, "Busy_Comp_1.gif");
            // 
            // serverHeader
            // 
            resources.ApplyResources(this.serverHeader, "serverHeader");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // serverListView
            // 
            this.serverListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.serverHeader,
            this.columnHeader1,
            this.columnHeader2});
            this.serverListView.FullRowSelect = true;
            this.serverListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.serverListView.HideSelection = false;
            resources.ApplyResources(this.serverListView, "serverListView");
            this.serverListView.Name = "serverListView";
            this.serverListView.SmallImageList = this.statusImageList;
            this.serverListView.UseCompatibleStateImageBehavior = false;
            this.serverListView.View = System.Windows.Forms.View.Details;
            this.serverListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.serverListView_MouseClick);
            // 
            // clickMenu
            // 
            this.clickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.retryToolStripMenuItem,
            this.toolStripSeparator1,
            this.viewInstLogToolStripMenuItem,
            this.viewPushLogToolStripMenuItem,
            this.rebootSelectedMachineMenuItem});
            this.clickMenu.Name = "contextMenuStrip1";
            resources.ApplyResources(this.clickMenu, "clickMenu");
            // 
            // retryToolStripMenuItem
            // 
            this.retryToolStripMenuItem.Name = "retryToolStripMenuItem";
            resources.ApplyResources(this.retryToolStripMenuItem, "retryToolStripMenuItem");
            this.retryToolStripMenuItem.Click += new System.EventHandler(this.retryToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // viewInstLogToolStripMenuItem
            // 
            this.viewInstLogToolStripMenuItem.Name = "viewInstLogToolStripMenuItem";
            resources.ApplyResources(this.viewInstLogToolStripMenuItem, "viewInstLogToolStripMenuItem");
            this.viewInstLogToolStripMenuItem.Click += new System.EventHandler(this.viewInstLogToolStripMenuItem_Click);
            // 
            // viewPushLogToolStripMenuItem
            // 
            this.viewPushLogToolStripMenuItem.Name = "viewPushLogToolStripMenuItem";
            resources.ApplyResources(this.viewPushLogToolStripMenuItem, "viewPushLogToolStripMenuItem");
            this.viewPushLogToolStripMenuItem.Click += new System.EventHandler(this.viewPushLogToolStripMenuItem_Click);
            // 
            // rebootSelectedMachineMenuItem
            // 
            resources.ApplyResources(this.rebootSelectedMachineMenuItem, "rebootSelectedMachineMenuItem");
            this.rebootSelectedMachineMenuItem.Name = "rebootSelectedMachineMenuItem";
            this.rebootSelectedMachineMenuItem.Click += new System.EventHandler(this.rebootSelectedMachineMenuItem_Click);
            // 
            // DlgRemoteInstallProgress
            // 
            this.AlreadyShown = true;
            this.Controls.Add(this.serverListView);
            this.Controls.Add(this.label1);
            this.EnableNext = false;
            this.Name = "DlgRemoteInstallProgress";
            this.ShowBack = false;
            this.ShowCancel = false;
            resources.ApplyResources(this, "$this");
            this.clickMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
