/*
 * Shows a developer window that lists the application's dialogs, wizards and pages, and opens the
 * one the user picks with a connection and placeholder arguments. The constructor fills the list:
 * the designer's text entries come first, then a few self-running test objects are appended. On
 * load the form gets a connection and protector, either from the caller or by connecting to the
 * local computer, and keeps both in fields for every later test. The Start button, or a
 * double-click, dispatches the selection: test objects run through their own RunIt, and text
 * entries are matched exactly against a switch that builds and shows the matching form.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

#endregion

namespace VPro
{
    namespace GaldaLia
    {
        ///<summary>
        /// CLASS:   DlgTest
        /// PURPOSE: Dialog to run the various dialogs/wizards to test/debug
        ///          changes to the dialog/wizard.
        ///</summary>
        public class DlgTest : Form
        {
            #region Member Variables

            /// <summary>
            /// Never assigned in InitializeComponent, so it stays null and the Dispose guard skips
            /// it.
            /// </summary>
            private System.ComponentModel.IContainer components;

            /// <summary>
            /// Shared by every test; either handed to the constructor or created in MainWin_Load
            /// before any click can happen.
            /// </summary>
            VProConnection connection = null;

            // Purpose: Variable that holds our real protector.
            // in.....: none
            // out....: none
            // returns: none
            public VProAuto.ProtectorAuto realProtector = null;
            /// <summary>
            /// Set in MainWin_Load, from the connection or newly created, and passed to the tests
            /// whose forms take the protector instead of the connection.
            /// </summary>
            private VProAuto.IProtectorAuto protector = null;

            #endregion

            #region UI Elements

            /// <summary>
            /// Holds a mix of plain strings and DlgTestItem objects; button1_Click treats the two
            /// kinds differently.
            /// </summary>
            private System.Windows.Forms.ListBox lbxWizards;
            private System.Windows.Forms.Label label1;
            private System.Windows.Forms.Button button1;

            #endregion

            //<summary>
            // CTOR:  DlgTest
            // PURPOSE: Public constructor to create the form
            //  
            //  IN: conn  An already created VProConnection.  null only if
            //            a VPro page is going to be inserted into this dialog.
            //  OUT: none
            //  RETURNS:  Nothing
            //</summary>
            public DlgTest(VProConnection conn)
            {
                // Must run first: it creates lbxWizards and loads the designer's strings, so the
                // Items.Add calls below append after them rather than hitting a null list box.
                InitializeComponent();

                // A null here is replaced in MainWin_Load by a new connection to the local
                // computer.
                connection = conn;

                // These four entries land at the very end of the list. The "========" row is a
                // plain string, so clicking it reaches the switch, matches no case and opens
                // nothing.
                lbxWizards.Items.Add("========"); // First Category...
                // Test items are objects, not strings; the list box shows their ToString text, and
                // button1_Click runs them through RunIt. Adding a test this way needs no switch
                // case.
                lbxWizards.Items.Add(new TestDlgDeployAgentPleaseWait());
                lbxWizards.Items.Add(new TestDlgNTBackupInfo());
                lbxWizards.Items.Add(new TestIconViewer());
            }

            //<summary>
            // FUNC: MainWin_Load
            // PURPOSE: This function initializes the "Setup" Wizard.
            //  
            // IN:   Args
            // OUT:  Nothing
            // RETURNS:  Nothing
            //</summary>
            private void MainWin_Load(object sender, EventArgs e)
            {
                // On success the last list entry, the Icon Viewer test added in the constructor,
                // becomes the default selection.
                try
                {
                    // With no connection supplied, build a protector and connect to this machine
                    // by its own name, so every test has a live connection.
                    if (connection == null)
                    {
                        protector = new VProAuto.ProtectorAutoClass();

                        connection = new VProConnection(protector, SystemInformation.ComputerName);
                        connection.ConnectComputer();
                    }
                    else
                    {
                        // Reuse the caller's protector so that protector and connection refer to
                        // the same session.
                        protector = connection.Protector;
                    }

                    // Select the default item
                    lbxWizards.SetSelected(lbxWizards.Items.Count - 1, true);

                }
                catch (Exception ex)
                {
                    // Any failure while creating or connecting lands here; the default-selection
                    // step is then skipped, and connection or protector may still be null for the
                    // tests that follow.
                    UI.Forms.AlertDialog.Show("Unable to connect to VProAuto interface - " + ex.Message);
                }
            }

            //<summary>
            // FUNC: button1_Click
            // PURPOSE: This function run the selected dialog/wizard.
            //  
            // IN:   Args
            // OUT:  Nothing
            // RETURNS:  Nothing
            //</summary>
            private void button1_Click(object sender, EventArgs e)
            {
                // 'as' yields null for the plain strings and for an empty selection, so only
                // DlgTestItem entries take this branch.
                DlgTestItem item = lbxWizards.SelectedItem as DlgTestItem;
                if (item != null)
                {
                    // The return keeps DlgTestItem entries out of the code below, where the direct
                    // string cast would throw InvalidCastException.
                    item.RunIt(connection);
                    return;
                }

                // All the code/dialogs/wizards need the job.
                VProObj.ImageJob job = new VProObj.ImageJobClass();

                // Declared once because all sections of a switch share one scope. For the same
                // reason, the location cases use the names volPath2 and volPath3.
                UI.Wizards.ClassicWizard wiz;
                Form dlg;
                // Every entry that is not a DlgTestItem is a string, so the cast holds; with
                // nothing selected it yields null, which matches no case, and the click does
                // nothing.
                string seltext = (string)lbxWizards.SelectedItem;

                // Matching is by exact text, so a case label must equal its list string character
                // for character. Blank rows, separators and any text with no case fall through and
                // open nothing. The entry "All Points in Image Set Dialog" appears twice in the
                // list, and both copies reach the same case.
                switch (seltext)
                {
                    case "Create Image Wizard":

                        // Show is modeless: the handler returns at once and the tester stays
                        // usable while the wizard is open. The ShowDialog cases block until their
                        // form is closed.
                        wiz = new WizardCreateImage(connection, job, true);
                        wiz.Show();
                        break;

                    case "Copy Volume Wizard":

                        // The copy wizard takes its own job type; the image job created above is
                        // not used here.
                        VProObj.CopyJob cjob = new VProObj.CopyJobClass();
                        wiz = new WizardCopyVolume(connection, cjob);
                        wiz.Show();
                        break;

                    case "Restore Volume Wizard":

                        VProObj.RestoreJob rjob = new VProObj.RestoreJobClass();
                        // The false third argument is the only constructor difference from the
                        // "Modify Restore Job Wizard" case, which passes true and opens modally.
                        wiz = new WizardRestoreVolume(connection, rjob, false);
                        wiz.Show();
                        break;

                    case "Convert Wizard":

                        wiz = new WizardConvert(connection);
                        wiz.Show();
                        break;

                    case "Archive Wizard":

                        // A null second argument opens the archive wizard without any extra input.
                        wiz = new WizardArchive(connection, null);
                        wiz.Show();
                        break;

                    case "About Dialog":

                        dlg = new SymAbout(connection);
                        dlg.ShowDialog();
                        break;

                    case "Backup Type Dialog":

                        dlg = new DlgImgJobType(connection, job);
                        dlg.ShowDialog();
                        break;

                    case "Install License Dialog":

                        // Unlike the other wizards this one uses ShowDialog, so the tester is
                        // blocked until it closes.
                        wiz = new WizardInstallLicense(connection);
                        wiz.ShowDialog();
                        break;

                    case "Active Directory Volumes Dialog":

                        dlg = new DlgDCActiveDirMsg(connection);
                        dlg.ShowDialog();
                        break;

                    case "Options Random Access Dialog":

                        // The options dialog gets the local computer name rather than a job.
                        string sComputer = SystemInformation.ComputerName;
                        RADOptions dlgOptions = new RADOptions(connection, sComputer);
                        dlgOptions.ShowDialog();
                        break;

                    case "Scheduling Random Access Dialog":
                        
                        // Gets the shared image job plus three flags; the Base-only case below
                        // differs only in its fourth argument being true.
                        RADSchedule dlgSchedule = new RADSchedule(connection, job, true, false, true);
                        dlgSchedule.ShowDialog();
                        break;

                    case "Scheduling Random Access Dialog (Base only)":
                        
                        RADSchedule dlgScheduleBaseOnly = new RADSchedule(connection, job, true, true, true);
                        dlgScheduleBaseOnly.ShowDialog();
                        break;

                    case "Scheduling Random Access Dialog (LSRM)":
                        
                        RADSchedule dlgLSRM = new RADSchedule(connection, job, true, false, true);
                        dlgLSRM.ShowDialog();
                        break;
                    
                    // Each advanced page is built alone, localized, then hosted in a UCtrlTestForm
                    // under a caption. In all four page cases LocalizeText runs before
                    // UpdateSelectedPage.
                    case "Advanced Event Page":

                        // Just test one page for now.
                        AdvPageEvents pageEvents = new AdvPageEvents(connection);

                        // Localize the text.
                        pageEvents.LocalizeText();

                        // Here the host is created after localizing; in the next three cases it is
                        // created before. Only the order relative to UpdateSelectedPage is the
                        // same in all four.
                        UCtrlTestForm dlgEvents = new UCtrlTestForm(connection);
                        dlgEvents.UpdateSelectedPage(pageEvents, "Advanced Page Events");

                        dlgEvents.ShowDialog();
                        break;

                    case "Advanced Jobs Page":

                        // Just test one page for now.
                        AdvPageJobs pageJobs = new AdvPageJobs(this, connection);
                        
                        // The Jobs, History and Drives pages receive this tester form as their
                        // first argument; the Events page does not.
                        UCtrlTestForm dlgJobs = new UCtrlTestForm(connection);

                        // Localize the text.
                        pageJobs.LocalizeText();

                        dlgJobs.UpdateSelectedPage(pageJobs, "Advanced Page Jobs");

                        dlgJobs.ShowDialog();
                        break;

                    case "Advanced History Page":

                        // Just test one page for now.
                        AdvPageHistory pageHistory = new AdvPageHistory(this, connection);
                        
                        UCtrlTestForm dlgHistory = new UCtrlTestForm(connection);

                        // Localize the text.
                        pageHistory.LocalizeText();
                        
                        dlgHistory.UpdateSelectedPage(pageHistory, "Advanced Page History");
                                            
                        dlgHistory.ShowDialog();
                        break;

                    case "Advanced Drives Page":

                        // Just test one page for now.
                        AdvPageDrives pageDrives = new AdvPageDrives(this, connection);

                        UCtrlTestForm dlgDrives = new UCtrlTestForm(connection);

                        // Localize the text.
                        pageDrives.LocalizeText();

                        dlgDrives.UpdateSelectedPage(pageDrives, "Advanced Page Drives");

                        dlgDrives.ShowDialog();
                        break;

                    case "Add to Existing Backup Dialog":

                        // A single empty VolumeClass gives the dialog a non-empty volume list.
                        System.Collections.ArrayList arrayAdd = new System.Collections.ArrayList();
                        arrayAdd.Add(new VProObj.VolumeClass());

                        dlg = new DlgAddToExistingBackup(connection, arrayAdd);
                        dlg.ShowDialog();
                        break;

                    case "All Points in Image Set Dialog":

                        // Opened with both arguments null, so it starts with no input.
                        dlg = new DlgAllPointsInImageSet(null, null);
                        dlg.ShowDialog();
                        break;

                    case "Backup Location Contents Dialog":

                        dlg = new DlgBackupLocationContents(connection, null);
                        dlg.ShowDialog();
                        break;

                    case "Backup My Computer Now Dialog":

                        dlg = new DlgBackupMyComputerNow(connection, DlgBackupMyComputerNow.JobMode.BACKUP_NOW);
                        dlg.ShowDialog();
                        break;

                    case "Confirm Delete Set Dialog":

                        dlg = new DlgConfirmDeleteSet(null);
                        dlg.ShowDialog();
                        break;

                    case "Confirm Move Backup Dialog":

                        System.Collections.ArrayList arrayConfirmMove = new System.Collections.ArrayList();
                        // The checked item wraps its own new image job, not the shared job created
                        // above.
                        arrayConfirmMove.Add(new ImageJobCheckedItem(new VProObj.ImageJobClass(), connection));

                        // Opens with a C:\ destination, an empty hashtable and a false flag.
                        dlg = new DlgConfirmMoveBackup(connection, arrayConfirmMove, @"C:\", new System.Collections.Hashtable(), false);
                        dlg.ShowDialog();
                        break;

                    case "Confirm Restore Computer Dialog":

                        dlg = new DlgConfirmRestoreComputerDetails(null);
                        dlg.ShowDialog();
                        break;

                    case "Consolidation Type Dialog":

                        dlg = new DlgConsolidationType(@"C:\");
                        dlg.ShowDialog();
                        break;

                    case "Copy Progress Dialog":

                        dlg = new DlgCopyProgressDialog();
                        dlg.ShowDialog();
                        break;

                    case "Export Which Points in Range Dialog":

                        dlg = new DlgExportWhichPointInRange(null, @"C:\");
                        dlg.ShowDialog();
                        break;

                    case "Location Management Options Dialog":

                        // Passed by ref below, so GetLocationType may rewrite it; Parse then
                        // receives that value rather than the literal.
                        string volPath = @"C:\";

                        // Pick the template to parse the path/friendly name, attach to template
                        VProObj.IImageLocation volLocation = GaldaLia.ProtectorUtils.GetLocationType(connection, ref volPath);
                        // A null result means no location type was returned. The fallback is a
                        // static template on ProtectorUtils, the same object the other two
                        // location cases fall back to.
                        if (volLocation == null) volLocation = GaldaLia.ProtectorUtils.s_FolderLocTemplate;

                        // Basic location init
                        volLocation.Parse(volPath);

                        // Wraps the parsed location together with an empty volume so that the
                        // options dialog has one location item to show.
                        BackupLocationItem locItem = new BackupLocationItem(connection, volLocation, new VProObj.VolumeClass(), false);

                        dlg = new DlgLocationManagementOptions(connection, locItem);
                        dlg.ShowDialog();
                        break;

                    case "Delete Recovery Points Manually Dialog":

                        dlg = new DlgManualConsolidate(null);
                        dlg.ShowDialog();
                        break;

                    case "Move Backup Location Dialog":

                        dlg = new DlgMoveBackupLocation(connection, "C:");
                        dlg.ShowDialog();
                        break;

                    case "Multiple Over Quota Dialog":

                        // Same location setup as the "Location Management Options Dialog" case,
                        // but the item goes into a one-element list because this dialog takes
                        // several locations.
                        string volPath2 = @"C:\";

                        // Pick the template to parse the path/friendly name, attach to template
                        VProObj.IImageLocation volLocation2 = GaldaLia.ProtectorUtils.GetLocationType(connection, ref volPath2);
                        if (volLocation2 == null) volLocation2 = GaldaLia.ProtectorUtils.s_FolderLocTemplate;

                        // Basic location init
                        volLocation2.Parse(volPath2);

                        System.Collections.ArrayList arrayOverQuota = new System.Collections.ArrayList();
                        arrayOverQuota.Add(new BackupLocationItem(connection, volLocation2, new VProObj.VolumeClass(), false));

                        dlg = new DlgMultipleOverQuota(connection, arrayOverQuota);
                        dlg.ShowDialog();
                        break;

                    case "Network Credentials Dialog":
                        
                        // Takes the protector rather than the connection, as do the Recovery Point
                        // Properties, View Events, Preview Details and Select Files tests.
                        dlg = new DlgNetworkCredentials(protector);
                        dlg.ShowDialog();
                        break;

                    case "Over Quota Remove Points Dialog":

                        string volPath3 = @"C:\";

                        // Pick the template to parse the path/friendly name, attach to template
                        VProObj.IImageLocation volLocation3 = GaldaLia.ProtectorUtils.GetLocationType(connection, ref volPath3);
                        if (volLocation3 == null) volLocation3 = GaldaLia.ProtectorUtils.s_FolderLocTemplate;

                        // Basic location init
                        volLocation3.Parse(volPath3);

                        // Same single-location setup as above, passed as a single item rather than
                        // a list.
                        BackupLocationItem item3= new BackupLocationItem(connection, volLocation3, new VProObj.VolumeClass(), false);

                        dlg = new DlgOverQuotaRemovePoints(connection, item3);
                        dlg.ShowDialog();
                        break;

                    case "Push Button Config Dialog":

                        dlg = new DlgPushButtonConfig(connection);
                        dlg.ShowDialog();
                        break;

                    case "Recovery Point Properties Dialog":

                        dlg = new DlgRecoveryPointProperties(protector, null);
                        dlg.ShowDialog();
                        break;

                    case "Remove Protection Select Dialog":

                        System.Collections.ArrayList arrayRemoveProtection = new System.Collections.ArrayList();
                        // A single default OtherJobItem gives the dialog one entry to list.
                        arrayRemoveProtection.Add(new OtherJobItem());

                        dlg = new DlgRemoveProtectionSelect(connection, @"C:\", arrayRemoveProtection);
                        dlg.ShowDialog();
                        break;

                    case "Restore Multiple Volumes Dialog":

                        System.Collections.ArrayList arrayRestoreMulVolumes = new System.Collections.ArrayList();
                        // A one-element list holding a new restore job.
                        arrayRestoreMulVolumes.Add(new VProObj.RestoreJobClass());

                        dlg = new DlgRestoreMultipleVolumes(connection, arrayRestoreMulVolumes);
                        dlg.ShowDialog();
                        break;

                    case "Restore Points Dialog":

                        dlg = new DlgRestorePointsDate(connection);
                        dlg.ShowDialog();
                        break;

                    case "View Events Dialog":

                        dlg = new DlgViewEvents(protector);
                        dlg.ShowDialog();
                        break;

                    case "Modify Restore Job Wizard":

                        // Passing true instead of false sets up the restore volume wizard for
                        // modifying a job, and it opens modally.
                        wiz = new WizardRestoreVolume(connection, new VProObj.RestoreJobClass(), true);
                        wiz.ShowDialog();
                        break;

                    case "Add Initial Protection Dialog":

                        dlg = new DlgAddInitialProtection(connection, new System.Collections.ArrayList());
                        dlg.ShowDialog();
                        break;

                    case "Easy Setup Complete Dialog":

                        // Both arguments are new, separate image jobs.
                        dlg = new DlgEasySetupComplete(new VProObj.ImageJobClass(), new VProObj.ImageJobClass());
                        dlg.ShowDialog();
                        break;

                    case "East Setup Schedule Details Dialog":

                        // Opened with two new image jobs and a position of (0, 0).
                        dlg = new DlgEasySetupScheduleDetails(new VProObj.ImageJobClass(), new VProObj.ImageJobClass(), new Point(0, 0));

                        dlg.ShowDialog();
                        break;

                    case "Missed Backups Dialog":

                        // Left empty, so the dialog opens with no missed backups to show.
                        System.Collections.ArrayList arrayMissed = new System.Collections.ArrayList();
                        
                        dlg = new DlgMissedBackup(connection, arrayMissed);
                        
                        dlg.ShowDialog();
                        break;

                    case "Add Protection Wizard":

                        // Uses the shared image job with both flags true, and opens modeless like
                        // the other wizards shown with Show.
                        wiz = new WizardAddProtection(connection, job, true, true);
                        wiz.Show();
                        break;

                    case "Advanced Options Dialog":

                        dlg = new DlgFileFolderAdvOptions(connection, job);
                        dlg.ShowDialog();
                        break;

                    case "Backup File Dialog":

                        dlg = new DlgFileFolderBackupFile(connection, null);
                        dlg.ShowDialog();
                        break;

                    case "Custom Backup Folder Dialog":

                        dlg = new DlgFileFolderCustomBackupFolder(connection, job, null);
                        dlg.ShowDialog();
                        break;

                    case "Edit File Type Dialog":

                        dlg = new DlgFileFolderEditFileType(null);
                        dlg.ShowDialog();
                        break;

                    case "Overwrite File Dialog":

                        // A fixed file path stands in as the file being overwritten.
                        dlg = new DlgFileFolderOverwriteFile(@"F:\Backups\Test.v2i");
                        dlg.ShowDialog();
                        break;

                    case "Password Prompt Dialog":

                        // Opened with a null first argument, a fixed name string and a false flag.
                        dlg = new DlgFileFolderPasswordPrompt(null, "File Name", false);
                        dlg.ShowDialog();
                        break;

                    case "Preview Details Dialog":

                        dlg = new DlgFileFolderPreviewDetails(protector, job);
                        dlg.ShowDialog();
                        break;

                    case "Restore File Dialog":

                        dlg = new DlgFileFolderRestoreFile(connection, null);
                        dlg.ShowDialog();
                        break;

                    case "Restore Progress Dialog":

                        dlg = new DlgFileFolderRestoreProgress(null);
                        dlg.ShowDialog();
                        break;

                    case "Select Drives Dialog":

                        dlg = new DlgFileFolderSelectDrives(connection);
                        dlg.ShowDialog();
                        break;

                    case "Select Files Dialog":

                        dlg = new DlgFileFolderSelectFiles(protector);
                        dlg.ShowDialog();
                        break;

                    case "Restore Files Dialog":

                        dlg = new DlgFileFolder(connection);
                        dlg.ShowDialog();
                        break;

                    case "Search Files Advanced Dialog":

                        dlg = new DlgSearchFilesAdvanced(connection);
                        dlg.ShowDialog();
                        break;

                    case "Config Wizard":

                        // The config wizard is the only wizard here built without a connection.
                        ConfigWizard configWiz = new ConfigWizard();
                        configWiz.ShowDialog();
                        break;
                }

            }

            /// <summary>
            /// Double-clicking an entry runs the same dispatch as the Start button. The null
            /// arguments are harmless because button1_Click never reads sender or e.
            /// </summary>
            private void lbxWizards_DoubleClick(object sender, System.EventArgs e)
            {
                button1_Click(null, null);
            }

            //<summary>
            // FUNC: Dispose
            // PURPOSE: Called when the dialog is destroyed, used to clean
            //          up the member variables.
            //  
            // IN:   disposing - the destroying
            // OUT:  Nothing
            // RETURNS:  Nothing
            //</summary>
            protected override void Dispose(bool disposing)
            {
                // Dispose components only on an explicit dispose, then always let the base class
                // release the form itself.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            //<summary>
            // FUNC: InitializeComponent
            // PURPOSE: This function is machine generated by the designer
            //          initializes the GUI components.
            //  
            // IN:   Nothing
            // OUT:  Nothing
            // RETURNS:  Nothing
            //</summary>
            private void InitializeComponent()
            {
                this.lbxWizards = new System.Windows.Forms.ListBox();
                this.label1 = new System.Windows.Forms.Label();
                this.button1 = new System.Windows.Forms.Button();
                this.SuspendLayout();
                // 
                // lbxWizards
                // 
                this.lbxWizards.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.lbxWizards.FormattingEnabled = true;
                this.lbxWizards.Items.AddRange(new object[] {
            "Create Image Wizard",
            "Copy Volume Wizard",
            "Restore Volume Wizard",
            "Convert Wizard",
            "Archive Wizard",
            "About Dialog",
            "Backup Type Dialog",
            "Install License Dialog",
            "Active Directory Volumes Dialog",
            "Options Random Access Dialog",
            "Scheduling Random Access Dialog",
            "Scheduling Random Access Dialog (Base only)",
            "Scheduling Random Access Dialog (LSRM)",
            "Config Wizard",
            "",
            "--------------------------------------------------",
            "",
            "Advanced Event Page",
            "All Points in Image Set Dialog",
            "Advanced Jobs Page",
            "Advanced History Page",
            "Advanced Drives Page",
            "",
            "-------- UIMain Dialogs ---------------------",
            "",
            "Add to Existing Backup Dialog",
            "All Points in Image Set Dialog",
            "Backup Location Contents Dialog",
            "Backup My Computer Now Dialog",
            "Change Backup Location Dialog",
            "Confirm Delete Set Dialog",
            "Confirm Move Backup Dialog",
            "Confirm Restore Computer Dialog",
            "Consolidation Type Dialog",
            "Copy Progress Dialog",
            "Export Which Points in Range Dialog",
            "Location Management Options Dialog",
            "Delete Recovery Points Manually Dialog",
            "Move Backup Location Dialog",
            "Multiple Over Quota Dialog",
            "Network Credentials Dialog",
            "Over Quota Remove Points Dialog",
            "Push Button Config Dialog",
            "Recovery Point Properties Dialog",
            "Remove Protection Select Dialog",
            "Restore Multiple Volumes Dialog",
            "Restore Points Dialog",
            "View Events Dialog",
            "Modify Restore Job Wizard",
            "Add Initial Protection Dialog",
            "Easy Setup Complete Dialog",
            "East Setup Schedule Details Dialog",
            "Missed Backups Dialog",
            "",
            "-------- File Folder Dialogs ---------------------",
            "",
            "Add Protection Wizard",
            "Advanced Options Dialog",
            "Backup File Dialog",
            "Custom Backup Folder Dialog",
            "Edit File Type Dialog",
            "Overwrite File Dialog",
            "Password Prompt Dialog",
            "Preview Details Dialog",
            "Restore File Dialog",
            "Restore Progress Dialog",
            "Select Drives Dialog",
            "Select Files Dialog",
            "Restore Files Dialog",
            "Search Files Advanced Dialog"});
                this.lbxWizards.Location = new System.Drawing.Point(27, 43);
                this.lbxWizards.Name = "lbxWizards";
                this.lbxWizards.Size = new System.Drawing.Size(298, 407);
                this.lbxWizards.TabIndex = 3;
                this.lbxWizards.DoubleClick += new System.EventHandler(this.lbxWizards_DoubleClick);
                // 
                // label1
                // 
                this.label1.AutoSize = true;
                this.label1.Location = new System.Drawing.Point(29, 18);
                this.label1.Name = "label1";
                this.label1.Size = new System.Drawing.Size(149, 13);
                this.label1.TabIndex = 4;
                this.label1.Text = "Select a Dialog/Wizard to test";
                // 
                // button1
                // 
                this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.button1.Location = new System.Drawing.Point(250, 465);
                this.button1.Name = "button1";
                this.button1.Size = new System.Drawing.Size(75, 23);
                this.button1.TabIndex = 5;
                this.button1.Text = "Start test";
                this.button1.Click += new System.EventHandler(this.button1_Click);
                // 
                // DlgTest
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                this.BackColor = System.Drawing.SystemColors.Control;
                this.ClientSize = new System.Drawing.Size(356, 498);
                this.Controls.Add(this.button1);
                this.Controls.Add(this.label1);
                this.Controls.Add(this.lbxWizards);
                this.Name = "DlgTest";
                this.Text = "Dialog Tester";
                this.Load += new System.EventHandler(this.MainWin_Load);
                this.ResumeLayout(false);
                this.PerformLayout();
            }
        } // CLASS:  DlgTest

        /// <summary>
        /// A list entry that runs itself: ToString provides the text the list box displays, and
        /// button1_Click calls RunIt instead of matching text. The base RunIt does nothing, so a
        /// plain DlgTestItem would appear in the list but open nothing.
        /// </summary>
        public class DlgTestItem
        {
            private string m_sText;

            /// <summary>
            /// The text is fixed at construction and is what the user sees and selects in the list.
            /// </summary>
            public DlgTestItem(string sText)
            {
                m_sText = sText;
            }

            public override string ToString()
            {
                return m_sText;
            }

            public virtual void RunIt(VProConnection conn)
            {

            }
        }

        /// <summary>
        /// Test entry that opens the deploy-agent wait dialog.
        /// </summary>
        public class TestDlgDeployAgentPleaseWait : DlgTestItem
        {
            public TestDlgDeployAgentPleaseWait() : base("Deploy Agent Please Wait") { }

            public override void RunIt(VProConnection conn)
            {
                // The dialog gets the local computer name and a null second argument; conn is not
                // used.
                DlgDeployAgentPleaseWait dlg = new DlgDeployAgentPleaseWait(SystemInformation.ComputerName , null);
                dlg.ShowDialog();
            }
        }

        public class TestDlgNTBackupInfo : DlgTestItem
        {
            /// <summary>
            /// The text passed to the base constructor is the label shown in the list.
            /// </summary>
            public TestDlgNTBackupInfo() : base("NT Backup Instructions Dialog") { }

            public override void RunIt(VProConnection conn)
            {
                // Opens the dialog with no arguments and ignores conn.
                var dlg = new DlgNTBackupInfo();
                dlg.ShowDialog();
            }
        }

        public class TestIconViewer : DlgTestItem
        {
            public TestIconViewer() : base("Icon Viewer") { }

            public override void RunIt(VProConnection conn)
            {
                // Ignores conn and only calls ImageService with the flag true.
                ImageService.ShowIconViewer(true);
            }
        }
    } // NAMESPACE  GaldaLia
} // NAMESPACE VPro
