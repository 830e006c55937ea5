/*
 * Opens a dialog-viewer tool that is loaded at runtime by reflection, and builds this program's
 * forms when the tool asks for them by class name. InvokeDialogViewer loads the "DialogViewerCs"
 * assembly and finds its "Core" and "DialogViewerUI" classes by name. It gives the core the
 * assembly names, class-name filters and filter groups, hooks the core's OnLoad event to
 * DialogLoadEvent, and shows the UI modally. For each request, DialogLoadEvent connects a new
 * ProtectorAutoClass to the local computer and wraps it in a VProConnection. It then routes the
 * name by namespace prefix to GetForm or GetFormfromVProView, which construct the form with fixed
 * arguments such as null, empty strings or new empty collections. The m_ImageJob field is the
 * shared state: GetFormfromVProView overwrites it from the connection, and several constructors
 * read it.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using NotifyHandler;
using UI.Forms;
using System.Collections;
using VPro.GaldaLia;
using FileBackup;
using VProAuto;
using VProObj;
using System.Drawing;

namespace VPro.DalvoVel
{
    /// <summary>
    /// Holds the main form and three object fields, and acts as the target of the viewer's OnLoad
    /// delegate.
    /// </summary>
    public class DialogViewerHandler
    {
        /// <summary>
        /// Creates COM class instances for the three object fields, so m_ImageJob is non-null
        /// before any connection exists; GetFormfromVProView replaces it only when a connection
        /// reports at least one job.
        /// </summary>
        public DialogViewerHandler(MainForm mainCmd)
        {
            m_MainCmd = mainCmd;

            m_ImageJob = new ImageJobClass();
            m_Volume = new VolumeClass();
            m_RestoreJob = new RestoreJobClass();
        }

        /// <summary>
        /// Nothing here catches exceptions, so a failure in Assembly.Load, GetTypes, CreateInstance
        /// or a reflected Invoke propagates to the caller. A missing type or member is different:
        /// it makes the method return quietly without showing anything.
        /// </summary>
        public void InvokeDialogViewer()
        {
            Assembly oDialogViewerCoreAsm = Assembly.Load("DialogViewerCs");
 
            Type[] allTypes = oDialogViewerCoreAsm.GetTypes();

            object dvc = null;
            object ui = null;
            MethodInfo miIgnoreControlText = null;
            MethodInfo miAddAssembly = null;
            MethodInfo miSetAssemblyList = null;
            MethodInfo miAddFilters = null;
            MethodInfo miLoadStringIDs = null;
            EventInfo onDialogLoad = null;
            MethodInfo miSetDialogViewerCore = null;
            MethodInfo miAddFilterGroup = null;

            // Types are matched by simple Name only, not by namespace. If two classes share the
            // name "Core" or "DialogViewerUI", the later one in GetTypes order overwrites the
            // earlier instance and method lookups.
            foreach (Type t in allTypes)
            {
                //Core class
                if (t.IsClass && t.Name.Equals("Core"))
                {
                    // Activator.CreateInstance needs a public parameterless constructor on the
                    // found type; otherwise it throws and the whole method fails.
                    dvc = Activator.CreateInstance(t);
                    miIgnoreControlText = t.GetMethod("IgnoreControlText");
                    miAddAssembly = t.GetMethod("AddAssembly");
                    // This is the setter of an AssemblyList property, which reflection exposes as
                    // a method under the set_ name.
                    miSetAssemblyList = t.GetMethod("set_AssemblyList");
                    // GetMethod by name alone throws AmbiguousMatchException if the core declares
                    // overloads of the method, so these members must stay unique.
                    miAddFilters = t.GetMethod("AddFilters");
                    miAddFilterGroup = t.GetMethod("AddFilterGroup");
                    miLoadStringIDs = t.GetMethod("LoadStringIDs");
                    // GetEvent returns null when no public event of that name exists, and the
                    // guard below then stops the method.
                    onDialogLoad = t.GetEvent("OnLoad");
                    t.GetMethod("AddAdditionalControl");

                }
                else if (t.IsClass && t.Name.Equals("DialogViewerUI"))  //DialogViewerUI class
                {
                    ui = Activator.CreateInstance(t);
                    // Setter of the UI's dialogViewerCore property, invoked later to hand over the
                    // configured core.
                    miSetDialogViewerCore = t.GetMethod("set_dialogViewerCore");
                }
            }

            // Every instance and member found above is required. If any is null, the viewer is
            // never shown and no error is reported.
            if (dvc == null || ui == null || miIgnoreControlText == null 
                || miAddAssembly == null ||miSetAssemblyList == null 
                || miAddFilters == null || miLoadStringIDs == null || onDialogLoad == null ||miSetDialogViewerCore == null || miAddFilterGroup ==null)
            {
                return;
            }

            // Set references to all our assemblies
            Assembly curAsm = Assembly.GetExecutingAssembly();
            // The setter receives the names of assemblies this one references. The next call adds
            // this assembly's own name, which GetReferencedAssemblies does not include.
            miSetAssemblyList.Invoke(dvc, new object[] { Assembly.GetExecutingAssembly().GetReferencedAssemblies() });
            miAddAssembly.Invoke(dvc, new object[] { curAsm.GetName() });

            // Add filters so we only show certain forms (Add full class names)
            miAddFilters.Invoke(dvc, new object[] { "UI.Controls.CommandEditor" });
            // Class names are passed as plain strings, so renaming one of these classes still
            // compiles; the matching string here must be updated by hand.
            miAddFilters.Invoke(dvc, new object[] { "UI.Controls.SuppressableMessageBox" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Forms.AboutBox" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Forms.AlertDialog" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Forms.BaseDialog" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Forms.EulaDialog" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Forms.FeedbackDialog" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Forms.ItemDetailsDialog" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Forms.LogonDialog" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Forms.PersistedSettingsForm" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Forms.ProgressBox" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Forms.RandomAccessDialog" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Forms.SmallItemDetailsDialog" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Forms.SSFrm" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Forms.SymForm" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Forms.ThreadedForm" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Forms.Toaster" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Localization.SelectLanguage" });
            miAddFilters.Invoke(dvc, new object[] { "UI.Wizards.ClassicWizard" });
            // Names listed here may come from any namespace, but only names beginning
            // "VPro.GaldaLia" later reach GetFormfromVProView. For example, a request for
            // "VPro.DalvoVel.PageHome" goes to GetForm, which returns null for it.
            miAddFilters.Invoke(dvc, new object[] { "VPro.GaldaLia.DlgDeployAgent" });
            miAddFilters.Invoke(dvc, new object[] { "VPro.GaldaLia.UCtrlTestForm" });
            miAddFilters.Invoke(dvc, new object[] { "VPro.GaldaLia.VProDialog" });
            miAddFilters.Invoke(dvc, new object[] { "VPro.GaldaLia.VProUICCW" });
            miAddFilters.Invoke(dvc, new object[] { "VPro.DalvoVel.PageAdvanced" });
            miAddFilters.Invoke(dvc, new object[] { "VPro.DalvoVel.PageBase" });
            miAddFilters.Invoke(dvc, new object[] { "VPro.DalvoVel.PageHome" });
            miAddFilters.Invoke(dvc, new object[] { "VPro.DalvoVel.PageStatus" });
            miAddFilters.Invoke(dvc, new object[] { "VPro.DalvoVel.PageTasks" });
            miAddFilters.Invoke(dvc, new object[] { "VPro.DalvoVel.PageTools" });
            miAddFilters.Invoke(dvc, new object[] { "VPro.GaldaLia.DlgAddInitialProtection" });
            miAddFilters.Invoke(dvc, new object[] { "VPro.GaldaLia.DlgFileFolderBrowser" });

             // Filter groups take a single group name rather than a full class name; two groups
             // are added.
             miAddFilterGroup.Invoke(dvc, new object[] { "Nevron" });
             miAddFilterGroup.Invoke(dvc, new object[] { "Crownwood" });

            // A null argument array invokes the parameterless LoadStringIDs. It runs after every
            // filter is added and before the core is given to the UI.
            miLoadStringIDs.Invoke(dvc, null);
            // Gives the UI the fully configured core; the UI must not be shown before this call.
            miSetDialogViewerCore.Invoke(ui, new object[] { dvc });

            //load event.
            Delegate loadEvt = null;
            // The delegate is bound to this instance by the method name string. DialogLoadEvent's
            // signature (string, Assembly, out Form, returning int) must match the event's
            // delegate type, or CreateDelegate throws ArgumentException. Renaming the method also
            // breaks this line without a compile error.
            loadEvt = Delegate.CreateDelegate(onDialogLoad.EventHandlerType, this, "DialogLoadEvent");
            // The handler is attached before ShowDialog so that it is in place for the first
            // request. ShowDialog blocks until the viewer window closes.
            onDialogLoad.AddEventHandler(dvc, loadEvt);
            
            ((Form)ui).ShowDialog();
        }
        //Handling DialogViewer Load event. when the user open dialog( using ControlText)
        public int DialogLoadEvent(string strClassName, Assembly asm, out Form form)
        {
            // The out parameter must be assigned before the try, so the viewer receives null if
            // connecting fails before either routing method runs.
            form = null;

            // Every exception in this block is swallowed. The viewer then gets whatever form held
            // at the moment of failure, which is null if the failure came before routing.
            try
            {
                // A new MainForm is created for each request, separate from the m_MainCmd stored
                // by the constructor.
                MainForm mainCmd = new MainForm();
                form = null;
                string sHost;
                sHost = SystemInformation.ComputerName;
                VProAuto.ProtectorAuto protector = null;

                // We need to delete the existing protectorauto and create a new one. 
                // This is because of the security settings. For the DialogViewer they do not wish to view dialogs with security settings 
                // in mind so they make Console user an administrator. Since VProj.dll has already initialized the protectorauto based 
                // on our settings we need to re-create it.

                sHost = SystemInformation.ComputerName;
                // A new protector is created and connected to the local computer name for every
                // dialog request. An exception from Connect lands in the empty catch and leaves
                // form null.
                protector = new VProAuto.ProtectorAutoClass();
                protector.Connect(sHost);

                // This connection and the same protector instance are passed down, so dialogs
                // built in GetFormfromVProView share one live connection per request.
                VPro.GaldaLia.VProConnection m_curVProConn = new VPro.GaldaLia.VProConnection(protector, sHost);

                // Routing depends only on the namespace prefix. Names under "VPro.GaldaLia" go to
                // the large table, and all other names go to GetForm.
                if (!strClassName.StartsWith("VPro.GaldaLia"))
                {
                    GetForm(mainCmd, strClassName, m_curVProConn, out form);
                }
                else if (strClassName.StartsWith("VPro.GaldaLia"))
                {
                    GetFormfromVProView(sHost, protector, strClassName, m_curVProConn, out form);
                }

                // form is null when the routing method did not recognise the name, and positioning
                // is then skipped.
                if (form != null)
                {
                    // If form is not null set its position to CenterScreen
                    form.StartPosition = FormStartPosition.CenterScreen;
                }
            }
            catch (Exception) // do nothing
            {

            }
            // The return value is 0 in all cases, success or failure; the viewer learns the
            // outcome only from form.
            return 0;
        }
        /// <summary>
        /// Builds forms for names outside "VPro.GaldaLia". Only "UI.Forms.FeedbackMoreDetails" is
        /// recognised, and any other name yields null. Because form starts as a blank Form, an
        /// exception thrown by Connect or by the constructor returns that blank Form instead of
        /// null. The method creates and connects its own protector, separate from the one in
        /// DialogLoadEvent.
        /// </summary>
        public void GetForm(MainForm mainCmd, string strClassName, VPro.GaldaLia.VProConnection m_curVProConn, out Form form)
        {
            form = new Form();
            try
            {
                string sHost;
                sHost = SystemInformation.ComputerName;

                IProtectorAuto protector = null;
                protector = new VProAuto.ProtectorAutoClass();
                protector.Connect(sHost);

                if (strClassName.Equals("UI.Forms.FeedbackMoreDetails"))
                {
                    form = new UI.Forms.FeedbackMoreDetails(7);
                }
                else
                {
                    form = null;
                }
            }
            catch (Exception) // do nothing
            {
            }
        }

        /// <summary>
        /// Maps each recognised class name to a constructed form through exact, case-sensitive
        /// Equals checks, and the first matching branch wins. An unmatched name gives null. form
        /// starts as a blank Form, so a constructor that throws, or a matched branch that assigns
        /// nothing, returns that blank Form. A new dialog needs its own branch here, and its name
        /// must start with "VPro.GaldaLia" to be routed here.
        /// </summary>
        public void GetFormfromVProView(string sHost, VProAuto.ProtectorAuto protector, string className, VPro.GaldaLia.VProConnection m_curVProConn, out Form form)
        {
            form = new Form();
            try
            {
                // If Jobs returns null, reading Length throws and the catch leaves the blank Form
                // in place.
                VProObj.ImageJob[] jobs = m_curVProConn.Jobs;
                if (jobs.Length != 0)
                {
                    // Only the first job is kept. With an empty job list, m_ImageJob keeps its
                    // earlier value: the constructor's new ImageJobClass, or the job from an
                    // earlier request.
                    m_ImageJob = jobs[0];
                }
                // This name does not start with "VPro.GaldaLia", so DialogLoadEvent never routes it
                // here.
                if (className.Equals("VProView.NotificationEditorSMTPEmail"))
                {
                    string emailGuid = "{69EB42D1-2701-437A-BFA4-EDA0042E2F0F}";
                    NotifyHandler.INotifyEmail email = (NotifyHandler.INotifyEmail)protector.get_NotificationHandler(emailGuid);
                }
                else if (className.Equals("VPro.GaldaLia.DlgAddToExistingBackup"))
                {
                    form = new VPro.GaldaLia.DlgAddToExistingBackup(m_curVProConn, new ArrayList());
                }
                else if (className.Equals("VPro.GaldaLia.ConfigWizard"))
                {
                    form = new VPro.GaldaLia.ConfigWizard();
                }
                else if (className.Equals("VPro.GaldaLia.DlgAddComputer"))
                {
                    form = new VPro.GaldaLia.DlgAddComputer();
                }
                else if (className.Equals("VPro.GaldaLia.DlgAdvOptions"))
                {
                    form = new VPro.GaldaLia.DlgAdvOptions(null);
                }
                else if (className.Equals("VPro.GaldaLia.DlgAllPointsInImageSet"))
                {
                    form = new VPro.GaldaLia.DlgAllPointsInImageSet(null, "");
                }
                else if (className.Equals("VPro.GaldaLia.DlgBackupMyComputerNow"))
                {
                    form = new VPro.GaldaLia.DlgBackupMyComputerNow(m_curVProConn, VPro.GaldaLia.DlgBackupMyComputerNow.JobMode.BACKUP_NOW);
                }
                else if (className.Equals("VPro.GaldaLia.DlgChangeBackupLocation"))
                {
                    // The requested name and the constructed class differ here: a request for
                    // DlgChangeBackupLocation opens a DlgMoveBackupLocation with the path "D:".
                    form = new VPro.GaldaLia.DlgMoveBackupLocation(m_curVProConn, "D:");
                }
                else if (className.Equals("VPro.GaldaLia.DlgComputerGroupMgmt"))
                {
                    form = new VPro.GaldaLia.DlgComputerGroupMgmt();
                }
                else if (className.Equals("VPro.GaldaLia.DlgConfirmDeleteSet"))
                {
                    form = new VPro.GaldaLia.DlgConfirmDeleteSet(null);
                }
                else if (className.Equals("VPro.GaldaLia.DlgConfirmMoveBackup"))
                {
                    ArrayList files = new ArrayList();
                    // The single list entry wraps a new ImageJobClass, not m_ImageJob, so this
                    // dialog does not depend on the connection's jobs.
                    files.Add(new ImageJobCheckedItem(new ImageJobClass(), m_curVProConn));
                    form = new VPro.GaldaLia.DlgConfirmMoveBackup(m_curVProConn, files, "C:\\", new Hashtable(), false);
                }
                else if (className.Equals("VPro.GaldaLia.DlgDateSelect"))
                {
                    DateTime testTime = new DateTime();
                    // new DateTime() is the default value, equal to DateTime.MinValue.
                    form = new VPro.GaldaLia.DlgDateSelect(testTime);
                }
                else if (className.Equals("VPro.GaldaLia.DlgConfirmRestoreComputerDetails"))
                {
                    form = new VPro.GaldaLia.DlgConfirmRestoreComputerDetails("");
                }
                else if (className.Equals("VPro.GaldaLia.DlgConsolidationType"))
                {
                    form = new VPro.GaldaLia.DlgConsolidationType("");
                }
                else if (className.Equals("VPro.GaldaLia.DlgDeployAgent"))
                {
                    form = new VPro.GaldaLia.DlgDeployAgent(sHost, null);
                }
                else if (className.Equals("VPro.GaldaLia.DlgDeployAgentPleaseWait"))
                {
                    form = new VPro.GaldaLia.DlgDeployAgentPleaseWait(sHost, null);
                }
                else if (className.Equals("VPro.GaldaLia.DlgEasySetupComplete"))
                {
                    form = new VPro.GaldaLia.DlgEasySetupComplete(null, null);
                }
                else if (className.Equals("VPro.GaldaLia.DlgEasySetupScheduleDetails"))
                {
                    form = new VPro.GaldaLia.DlgEasySetupScheduleDetails(null, null, new Point());
                }
                else if (className.Equals("VPro.GaldaLia.DlgESXBrowser"))
                {
                    form = new VPro.GaldaLia.DlgESXBrowser("", "", "", false, "", "");
                }
                else if (className.Equals("VPro.GaldaLia.DlgExportWhichPointInRange"))
                {
                    // The branch after this one matches a nested-looking name but assigns nothing,
                    // so that request receives the blank Form, not null.
                    form = new VPro.GaldaLia.DlgExportWhichPointInRange(null, "c:\\");
                }
                else if (className.Equals("VPro.GaldaLia.DlgESXBrowser.DlgExportWhichPointInRange"))
                {
                }
                else if (className.Equals("VPro.GaldaLia.DlgFileFolder"))
                {
                    form = new VPro.GaldaLia.DlgFileFolder(m_curVProConn);
                }
                else if (className.Equals("VPro.GaldaLia.DlgFileFolderBackupFile"))
                {
                    form = new VPro.GaldaLia.DlgFileFolderBackupFile(m_curVProConn, "");
                }
                else if (className.Equals("VPro.GaldaLia.DlgFileFolderBrowser"))
                {
                    form = new VPro.GaldaLia.DlgFileFolderBrowser();
                }
                else if (className.Equals("VPro.GaldaLia.DlgFileFolderCustomBackupFolder"))
                {
                    // m_ImageJob here is the first connection job when one exists, as set at the
                    // top of this method.
                    form = new VPro.GaldaLia.DlgFileFolderCustomBackupFolder(m_curVProConn, m_ImageJob, null);
                }
                else if (className.Equals("VPro.GaldaLia.DlgFileFolderDeleteProgress"))
                {
                    form = new VPro.GaldaLia.DlgFileFolderDeleteProgress(new ListView());

                }
                else if (className.Equals("VPro.GaldaLia.DlgFileFolderEditFileType"))
                {
                    form = new VPro.GaldaLia.DlgFileFolderEditFileType("");
                }
                else if (className.Equals("VPro.GaldaLia.DlgFileFolderImportProgress"))
                {
                    form = new VPro.GaldaLia.DlgFileFolderImportProgress("");
                }
                else if (className.Equals("VPro.GaldaLia.DlgFileFolderOverwriteFile"))
                {
                    form = new VPro.GaldaLia.DlgFileFolderOverwriteFile("");
                }
                else if (className.Equals("VPro.GaldaLia.DlgFileFolderPreviewDetails"))
                {
                    form = new VPro.GaldaLia.DlgFileFolderPreviewDetails(protector, null);
                }
                else if (className.Equals("VPro.GaldaLia.DlgFileFolderRestoreFile"))
                {
                    form = new VPro.GaldaLia.DlgFileFolderRestoreFile(m_curVProConn, null);
                }
                else if (className.Equals("VPro.GaldaLia.DlgFileFolderRestoreProgress"))
                {
                    form = new VPro.GaldaLia.DlgFileFolderRestoreProgress(null);
                }
                else if (className.Equals("VPro.GaldaLia.DlgFileFolderSelectFiles"))
                {
                    form = new VPro.GaldaLia.DlgFileFolderSelectFiles(protector);
                }
                else if (className.Equals("VPro.GaldaLia.DlgFileFolderSelectDrives"))
                {
                    form = new VPro.GaldaLia.DlgFileFolderSelectDrives(m_curVProConn);
                }
                else if (className.Equals("VPro.GaldaLia.DlgImgJobType"))
                {
                    form = new VPro.GaldaLia.DlgImgJobType(m_curVProConn, m_ImageJob);
                }
                else if (className.Equals("VPro.GaldaLia.DlgLocationManagementOptions"))
                {
                    string file = "C:\\";
                    // The path is passed by ref and may be changed by GetLocationType. A null
                    // result falls back to the shared folder-location template, and the path is
                    // then parsed into whichever location object was chosen.
                    VProObj.IImageLocation imageLocation = VPro.GaldaLia.ProtectorUtils.GetLocationType(m_curVProConn, ref file);
                    if (imageLocation == null)
                        imageLocation = VPro.GaldaLia.ProtectorUtils.s_FolderLocTemplate;

                    imageLocation.Parse(file);

                    // The item gets a new VolumeClass rather than the m_Volume field.
                    VPro.GaldaLia.BackupLocationItem item = new VPro.GaldaLia.BackupLocationItem(m_curVProConn, imageLocation, new VolumeClass(), false);
                    form = new VPro.GaldaLia.DlgLocationManagementOptions(m_curVProConn, item);
                }
                else if (className.Equals("VPro.GaldaLia.DlgManualConsolidate"))
                {
                    form = new VPro.GaldaLia.DlgManualConsolidate(null);
                }
                else if (className.Equals("VPro.GaldaLia.DlgMissedBackup"))
                {
                    form = new VPro.GaldaLia.DlgMissedBackup(m_curVProConn, new System.Collections.ArrayList());
                }
                else if (className.Equals("VPro.GaldaLia.DlgMountConfirm"))
                {
                    string prompt = "";
                    // The same local string is passed to both ref parameters, so the two
                    // parameters refer to one variable and a write through either is seen by both.
                    form = new VPro.GaldaLia.DlgMountConfirm(null, m_curVProConn, false, ref prompt, ref prompt);
                }
                else if (className.Equals("VPro.GaldaLia.DlgMountSelDriveLetter"))
                {
                    ArrayList excludeNames = new ArrayList();
                    excludeNames.Add("C:");
                    excludeNames.Add("D:");
                    // Drive names "C:" and "D:" go in the exclusion list, and "C:" is passed as
                    // the second argument.
                    form = new VPro.GaldaLia.DlgMountSelDriveLetter(excludeNames, "C:");
                }
                else if (className.Equals("VPro.GaldaLia.DlgMultipleOverQuota"))
                {
                    form = new VPro.GaldaLia.DlgMultipleOverQuota(m_curVProConn, new ArrayList());
                }
                else if (className.Equals("VPro.GaldaLia.DlgNetworkCredentials"))
                {
                    form = new VPro.GaldaLia.DlgNetworkCredentials(protector);
                }
                else if (className.Equals("VPro.GaldaLia.DlgPushButtonConfig"))
                {
                    form = new VPro.GaldaLia.DlgPushButtonConfig(m_curVProConn);
                }
                else if (className.Equals("VPro.GaldaLia.DlgRecoveryPointProperties"))
                {
                    form = new VPro.GaldaLia.DlgRecoveryPointProperties(protector, null);
                }
                else if (className.Equals("VPro.GaldaLia.DlgRecPointSelection"))
                {
                    form = new VPro.GaldaLia.DlgRecPointSelection(m_curVProConn);
                }
                else if (className.Equals("VPro.GaldaLia.DlgRemoveProtectionSelect"))
                {
                    form = new VPro.GaldaLia.DlgRemoveProtectionSelect(m_curVProConn, "", new ArrayList());
                }
                else if (className.Equals("VPro.GaldaLia.DlgRestoreMultipleVolumes"))
                {
                    form = new VPro.GaldaLia.DlgRestoreMultipleVolumes(m_curVProConn, new ArrayList());
                }
                else if (className.Equals("VPro.GaldaLia.DlgRestorePointsDate"))
                {
                    form = new VPro.GaldaLia.DlgRestorePointsDate(m_curVProConn);
                }
                else if (className.Equals("VPro.GaldaLia.DlgSearchFilesAdvanced"))
                {
                    form = new VPro.GaldaLia.DlgSearchFilesAdvanced(m_curVProConn);
                }
                else if (className.Equals("VPro.GaldaLia.DlgTest"))
                {
                    form = new VPro.GaldaLia.DlgTest(m_curVProConn);
                }
                else if (className.Equals("VPro.GaldaLia.RADOptions"))
                {
                    form = new VPro.GaldaLia.RADOptions(m_curVProConn, "");
                }
                else if (className.Equals("VPro.GaldaLia.RADSchedule"))
                {
                    // Receives the shared m_ImageJob along with three false flags.
                    form = new VPro.GaldaLia.RADSchedule(m_curVProConn, m_ImageJob, false, false, false);
                }
                else if (className.Equals("VPro.GaldaLia.SymAbout"))
                {
                    form = new VPro.GaldaLia.SymAbout(m_curVProConn);
                }
                else if (className.Equals("VPro.GaldaLia.UCtrlTestForm"))
                {
                    form = new VPro.GaldaLia.UCtrlTestForm(m_curVProConn);
                }
                else if (className.Equals("VPro.GaldaLia.VProWizard"))
                {
                    form = new VPro.GaldaLia.VProWizard(m_curVProConn);
                }
                else if (className.Equals("VPro.GaldaLia.WizardAddProtection"))
                {
                    form = new VPro.GaldaLia.WizardAddProtection(m_curVProConn, null, false, false);
                }
                else if (className.Equals("VPro.GaldaLia.WizardArchive"))
                {
                    form = new VPro.GaldaLia.WizardArchive(m_curVProConn, null);
                }
                else if (className.Equals("VPro.GaldaLia.WizardConvert"))
                {
                    form = new VPro.GaldaLia.WizardConvert(m_curVProConn);
                }
                else if (className.Equals("VPro.GaldaLia.WizardCopyVolume"))
                {
                    form = new VPro.GaldaLia.WizardCopyVolume(m_curVProConn, null);
                }
                else if (className.Equals("VPro.GaldaLia.WizardCreateImage"))
                {
                    form = new VPro.GaldaLia.WizardCreateImage(m_curVProConn, null, false);
                }
                else if (className.Equals("VPro.GaldaLia.WizardInstallLicense"))
                {
                    form = new VPro.GaldaLia.WizardInstallLicense(m_curVProConn);
                }
                else if (className.Equals("VPro.GaldaLia.WizardRestoreVolume"))
                {
                    form = new VPro.GaldaLia.WizardRestoreVolume(m_curVProConn, null, false);
                }
                else if (className.Equals("VPro.GaldaLia.DlgOffsiteSettings"))
                {
                    form = new VPro.GaldaLia.DlgOffsiteSettings(m_curVProConn, m_ImageJob, false);
                }
                else
                {
                    // Unknown names end here with null, which tells DialogLoadEvent not to set a
                    // start position.
                    form = null;
                }
            }
            catch (Exception) // do nothing
            {
            }
        }

        /// <summary>
        /// Set once by the constructor from its argument.
        /// </summary>
        MainForm m_MainCmd = null;

        /// <summary>
        /// Shared across requests: created by the constructor, overwritten by GetFormfromVProView
        /// when the connection has jobs, and passed into several dialog constructors.
        /// </summary>
        VProObj.ImageJob m_ImageJob = null;
        /// <summary>
        /// Created by the constructor, together with m_RestoreJob below.
        /// </summary>
        VProObj.Volume m_Volume = null;
        VProObj.RestoreJob m_RestoreJob = null;
    }
}
