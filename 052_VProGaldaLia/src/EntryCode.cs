/*
 * Hosts a COM-creatable form that connects to a protector and opens a requested dialog or wizard
 * modally on the calling thread, returning a StatusMessage code. ShowDialog is the only public
 * entry: it sets the shared m_Protector and m_Connection fields first, then hands off to either
 * ShowRestoreComputerDlg or OpenDialog, which build their forms from those fields. The file also
 * holds shared constants (status codes, colors, font sizes, setting keys, agent and recovery-disk
 * options), an exception that carries a Result, assembly-level attributes that store short-name
 * and tag strings, and a list item that wraps an image location.
 */
using System;
using System.Management;
using System.Text;
using System.Runtime.InteropServices;
using VPro.GaldaLia;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Reflection;
using VProObj;
using System.IO;
using System.ServiceProcess;
using UI.Common;
using VProEsxConnection;

namespace VPro.GaldaLia
{
    /// <summary>
    /// The int and string const members are compiled into any assembly that uses them, so changing
    /// one needs those callers rebuilt; the static fields are read at run time instead.
    /// </summary>
    public class VProConsts
    {

        /// <summary>
        /// STATUS_UNKNOWN is -1 and the other status codes run from 0 through 5 with no gaps.
        /// </summary>
        public const int STATUS_UNKNOWN = -1;
        public const int STATUS_PROTECTED = 0;
        public const int STATUS_PARTIALLY_PROTECTED = 1;
        public const int STATUS_NOT_PROTECTED = 2;
        public const int STATUS_RP_STORAGE_LOCATION = 3;
        public const int STATUS_FILE_FOLDER = 4;
        public const int STATUS_IGNORED = 5;
        /// <summary>
        /// The licensing model strings are static fields rather than consts, so their values are
        /// read when used, not baked into callers.
        /// </summary>
        public static string LICENSING_MODEL_CONSUMER = "SN";
        public static string LICENSING_MODEL_ENTERPRISE = "ELS";
        public static string LICENSING_MODEL_NONE = "None";
        public const string LICENSE_INSTALLED_TYPE_NONE = "None";
        public const string LICENSE_INSTALLED_TYPE_TRIAL = "Trial";
        public const string LICENSE_INSTALLED_TYPE_SUBSCRIPTION = "Subscription";
        public const string LICENSE_INSTALLED_TYPE_FAIL = "Full";
        /// <summary>
        /// The deploy values combine as bits: SERVER (2) plus SMALL_BUSINESS_SERVER (4) gives
        /// ALL_SERVERS (6), and adding DESKTOP (1) gives ALL (7).
        /// </summary>
        public const int DEPLOY_AGENT_NONE = 0;
        public const int DEPLOY_AGENT_DESKTOP = 1;
        public const int DEPLOY_AGENT_SERVER = 2;
        public const int DEPLOY_AGETN_SMALL_BUSINESS_SERVER = 4;
        public const int DEPLOY_AGENT_ALL_SERVERS = 6;
        public const int DEPLOY_AGENT_ALL = 7;

        //Colors
        public static Color COLOR_PROTECTED = Color.FromArgb(8, 173, 8);
        /// <summary>
        /// Color.FromArgb with three arguments sets alpha to 255, so every color here is fully
        /// opaque.
        /// </summary>
        public static Color COLOR_PARTIALLY_PROTECTED = Color.FromArgb(213, 119, 39);
        public static Color COLOR_NOT_PROTECTED = Color.FromArgb(175, 26, 12);
        public static Color COLOR_BACKUP_LOCATION = Color.FromArgb(141, 178, 236);
        public static Color COLOR_NEUTRAL = Color.FromArgb(150, 150, 150);
        public static Color COLOR_INFOBACKGROUND = Color.FromArgb(255, 252, 185);

        //Font Size
        public static float FONT_SIZE_TOOL_STRIP_TEXT = 8.25f;
        public static float FONT_SIZE_WIZARD_HEADER = 14.0f;
        public static float FONT_SIZE_PAGE_LINK = 12.0f;

        public static float FONT_SIZE_TIMELINE_DEFAULT = 8.0f;
        public static float FONT_SIZE_TIMELINE_ELEMENT = 8.0f;
        public static float FONT_SIZE_TIMELINE_ROWHEADER = 8.0f;
        public static float FONT_SIZE_TIMELINE_HEADER = 10.0f;
        public static float FONT_SIZE_TIMELINE_HEADER_DATES = 7.5f;

        public static float FONT_SIZE_PAGESTATUS_LBL1 = 9.5f;

        public static float FONT_SIZE_PAGESTATUS_LBL2 = 10f;

        /// <summary>
        /// Number of recovery point sets used when no other count is given.
        /// </summary>
        public static int DEFAULT_NUMBER_OF_RECOVERY_POINT_SETS = 3;

        //Setting Entries
        public static string SETTING_TRAY_RUN_CONSOLE = "TrayRunConsole";
        /// <summary>
        /// Each value is the key text itself, so changing a value changes which stored entry a
        /// lookup by that key finds.
        /// </summary>
        public static string SETTING_SHOW_WELCOME = "ShowWelcome";
        public static string SETTING_RUN_EASY_SETUP = "RunEasySetup";
        public static string SETTING_NEXT_NAG_TIME = "NextNagTime";
        public static string SETTING_RUN_LIVE_UPDATE = "RunLiveUpdate";
        public static string SETTING_HIDE_LICENSE_PAGE = "HideLicensePage";
        public static string SETTING_RESET_USER_PREFERENCES = "ResetUserPreferences";
        public static string SETTING_RESTORE_SELECTED_TAB = "RestoreSelectedTab";
        public static string SETTING_START_ACTIVATION_NAG = "StartActivationNag";
        public static string SETTING_SHOW_RECLAIM_DISK_SPACE = "ShowReclaimDiskSpace";
        public static string SETTING_LIMITED_OPTION_LICENSE = "LimitedOptionsLicense";
        public static string SETTING_DEPLOY_AGENT = "DeployAgent";
        public static string SETTING_COMPANY_URL = "CompanyURL";

        //Backup Constants
        public static string AGENT_SERVICE_PRINCIPAL_NAME = "VProRecovery";
        public static string AGENT_NAME_BESR = "Backup Exec System Recovery";
        public static string AGENT_NAME_LSR = "LiveState Recovery";
        public static string AGENT_NAME_V2I = "V2i Protector";
        /// <summary>
        /// The option strings below use two argument styles, "/option:" and "-option " with a
        /// space, so each must be passed exactly as written.
        /// </summary>
        public const string RecoveryDiskCreator_EXE = "SRDCreator.exe";
        public const string REMOVE_LIGHTSOUT = "/option:removelor";
        public const string SETUP_LIGHTSOUT = "/option:setuplor";
        public const string CREATE_RECOVERYDISK = "-option CreateSRD";
        public const string CREATE_RECOVERYDISK_NO_CUSTOMIZE = "-option CreateSRD_NoCustomization";
        public const string CUSTOMIZE_RECOVERYDISK = "/option:customizesrd";
    }

    /// <summary>
    /// COM-creatable entry point. The Guid is the class identity that COM clients bind to, so it
    /// must stay fixed. ClassInterfaceType.None means callers see only the members of IGaldaLia.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("5B839329-5830-448a-A65C-C4B02B58E493")]
    public class VProUICCW : UI.Forms.SymForm, IGaldaLia
    {
        VProConnection m_Connection = null; // connection to the Protector
        VProAuto.IProtectorAuto m_Protector; //handle to the Protector
        /// <summary>
        /// Holds the result of the most recent ShowDialog call and is overwritten on each call.
        /// </summary>
        private StatusMessage s_StatusMessage;

        /// <summary>
        /// Both string-table calls run when the object is created, before ShowDialog can build any
        /// form.
        /// </summary>
        public VProUICCW()
        {
            // DisableEntryAssembly (and potential reverse calls from unmanaged code)
            UI.Resources.StringTable.DisableEntryAssembly();
            // Register assembly that has non-SMP string resources (dll or exe only, not namespace)
            UI.Resources.StringTable.AddDynamicallyLoadedAssembly(System.Reflection.Assembly.GetExecutingAssembly());
        }
        //************************************************************************
        // 
        // ShowDialog
        // 
        // Description: 
        //      Displays a Protector called from Windows service
        //      
        // Parameters:  
        //      frmType: FormType which should be displayed
        //      
        // Returns:     
        //      s_StatusMessage: Status message of the operation performed
        //************************************************************************/
        public StatusMessage ShowDialog(FormType frmType, object iProtectorAuto, String Drive, String ImageFile)
        {
            // A null argument casts to null; a non-null object that lacks the interface throws
            // InvalidCastException, which nothing in ShowDialog catches.
            m_Protector = (VProAuto.IProtectorAuto)iProtectorAuto;
            if (m_Protector == null)
            {
                // With no protector supplied, ShowDialog tries the local machine; on failure
                // m_Protector stays null.
                ConnectToComputer(); // important to connect before display the form to avoid wrong user preferences
            }
            else
            {
                // A supplied protector is wrapped with a null computer name, unlike the local
                // path, which passes SystemInformation.ComputerName.
                m_Connection = new VProConnection(m_Protector, null);
            }
            // This second null test catches a failed ConnectToComputer, because that method
            // reports failure only by leaving m_Protector null.
            if (m_Protector == null)
            {
                s_StatusMessage = StatusMessage.ERR_CONNECTING;
            }
            else
            {
                // Restore requests go to ShowRestoreComputerDlg, which needs both Drive and
                // ImageFile; every other form type goes through OpenDialog with Drive alone.
                if (frmType == FormType.RestoreComputerDlg)
                {
                    s_StatusMessage = ShowRestoreComputerDlg(Drive, ImageFile);
                }
                else
                {
                    s_StatusMessage = OpenDialog(frmType, Drive);
                }
            }
            return s_StatusMessage;
        }
        //************************************************************************
        // 
        // ConnectToComputer
        // 
        // Description: 
        //      Connect the UI to the local protector
        //      
        // Arguments:  
        //      None
        //      
        // Returns: 
        //      None
        //************************************************************************/
        private void ConnectToComputer()
        {
            // Construction sits outside the try, so a failure to create the automation object
            // propagates to ShowDialog instead of becoming ERR_CONNECTING.
            VProAuto.ProtectorAuto currProtector = new VProAuto.ProtectorAuto();


            try
            {
                currProtector.Connect(SystemInformation.ComputerName);
                m_Protector = currProtector;
                // m_Connection is assigned only after Connect succeeds, so a failed connect leaves
                // it unchanged.
                m_Connection = new VProConnection(m_Protector, SystemInformation.ComputerName);
            }
            catch
            {
                m_Protector = null; //Just in case
            }
        }
        //************************************************************************
        // 
        // OpenDialog
        // 
        // Description: 
        //      Instanciate and Display the passed dialog in the current thread
        //      
        // Arguments: 
        //      frmType: Type of Form to display
        //      
        // Returns: 
        //      StatusMessage: COM_API StatusMessage Status of the operation just performed
        //************************************************************************/
        private StatusMessage OpenDialog(FormType frmType, string Drive)
        {
            // The outer catch turns any exception thrown while building or showing a form into
            // ERR_SHOWING_DIALOG.
            try
            {
                switch (frmType)
                {
                    // Most cases follow one pattern: build the form from the shared connection,
                    // center it on screen, show it in the taskbar, and block in ShowDialog until
                    // the user closes it.
                    case FormType.BackupMyComputerNowDlg:
                        DlgBackupMyComputerNow dlgBackupMyComputerNow = new DlgBackupMyComputerNow(m_Connection, DlgBackupMyComputerNow.JobMode.BACKUP_NOW);
                        dlgBackupMyComputerNow.StartPosition = FormStartPosition.CenterScreen;
                        dlgBackupMyComputerNow.ShowInTaskbar = true;
                        dlgBackupMyComputerNow.ShowDialog();
                        break;

                    case FormType.ShowProgressDlg:
                        // IntPtr.Zero is passed as the owner window handle, so the progress dialog
                        // is not tied to this form.
                        ProtectorUtils.ShowProgressDlg(IntPtr.Zero, m_Protector, false, false);
                        break;

                    case FormType.AboutDlg:
                        try
                        {
                            SymAbout dlgAbout = new SymAbout(m_Connection);
                            dlgAbout.StartPosition = FormStartPosition.CenterScreen;
                            dlgAbout.ShowInTaskbar = true;
                            dlgAbout.ShowDialog();
                        }
                        catch (MultipleInstancesException)
                        {
                            return StatusMessage.SUCCESS; // ya esta abierta
                        }
                        break;

                    // ExportWizard opens nothing and falls through to SUCCESS;
                    // ExploreRestorePointsDlg does the same.
                    case FormType.ExportWizard:
                        break;

                    case FormType.ViewEventsDlg:
                        DlgViewEvents frmViewEvents = new DlgViewEvents(m_Protector);
                        frmViewEvents.StartPosition = FormStartPosition.CenterScreen;
                        frmViewEvents.ShowInTaskbar = true;
                        frmViewEvents.ShowDialog();
                        break;

                    case FormType.OptionsWizard:
                        // The options wizard also receives the computer name reported by the
                        // protector itself.
                        RADOptions RADWizard = new RADOptions(m_Connection, m_Protector.ConnectedComputer);
                        RADWizard.StartPosition = FormStartPosition.CenterScreen;
                        RADWizard.ShowInTaskbar = true;
                        RADWizard.ShowDialog();
                        break;

                    case FormType.RestoreComputerDlg:
                        DlgRestorePointsDate frmRestoreComputer = new DlgRestorePointsDate(m_Connection);
                        frmRestoreComputer.StartPosition = FormStartPosition.CenterScreen;
                        frmRestoreComputer.ShowInTaskbar = true;
                        frmRestoreComputer.ShowDialog();
                        break;

                    case FormType.RestoreFilesDlg:
                        DlgFileFolder frmRestoreFiles = new DlgFileFolder(m_Connection);
                        frmRestoreFiles.StartPosition = FormStartPosition.CenterScreen;
                        frmRestoreFiles.ShowInTaskbar = true;
                        frmRestoreFiles.ShowDialog();
                        break;


                    case FormType.ExploreRestorePointsDlg:
                        break;

                    case FormType.CopyDriveWizard:
                        VProObj.CopyJob copyJob = new VProObj.CopyJob();
                        WizardCopyVolume CopyDriveWizard = new WizardCopyVolume(m_Connection, copyJob);
                        CopyDriveWizard.StartPosition = FormStartPosition.CenterScreen;
                        CopyDriveWizard.ShowInTaskbar = true;
                        CopyDriveWizard.ShowDialog();
                        break;

                    case FormType.HelpDlg:
                        DlgUserAssistance frmUserAssist = new DlgUserAssistance();
                        // Unlike the other cases, the help dialog is owned by this form.
                        frmUserAssist.ShowDialog(this);
                        break;

                    case FormType.EnforceQuotaDlg:
                        UIMainUtils.EnforceSizeQuotas(null, m_Connection, null, null);
                        break;

                    case FormType.PushbuttonConfigDlg:
                        DlgPushButtonConfig dlgConfig = new DlgPushButtonConfig(m_Connection);
                        dlgConfig.StartPosition = FormStartPosition.CenterScreen;
                        dlgConfig.ShowInTaskbar = true;
                        dlgConfig.ShowDialog();
                        break;

                    case FormType.AddInitialProtectionDlg:
                        // The dialog starts with an empty list.
                        DlgAddInitialProtection frm = new DlgAddInitialProtection(m_Connection, new ArrayList());
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        frm.ShowInTaskbar = true;
                        frm.ShowDialog();
                        break;
                    case FormType.DriveBackUpDlg:
                        // A null or empty Drive returns ERR_DRIVE_REQUIRED before any dialog is
                        // built.
                        if (Drive != null && Drive.Length > 0)
                        {
                            ArrayList arr = new ArrayList();
                            arr = UIMainUtils.GetMatchingImageJobsBackupDrive(m_Connection, Drive);
                            DlgBackupMyComputerNow dlgBackUpDriveDialog;
                            // When backup jobs match the drive, they are handed to the dialog;
                            // with none, the dialog opens in its plain backup-now form, the same
                            // as BackupMyComputerNowDlg.
                            if (arr.Count > 0)
                            {
                                dlgBackUpDriveDialog = new DlgBackupMyComputerNow(m_Connection, DlgBackupMyComputerNow.JobMode.BACKUP_NOW, arr);
                            }
                            else
                            {
                                dlgBackUpDriveDialog = new DlgBackupMyComputerNow(m_Connection, DlgBackupMyComputerNow.JobMode.BACKUP_NOW);
                            }
                            dlgBackUpDriveDialog.StartPosition = FormStartPosition.CenterScreen;
                            dlgBackUpDriveDialog.ShowInTaskbar = true;
                            dlgBackUpDriveDialog.ShowDialog();
                        }
                        else
                        {
                            return StatusMessage.ERR_DRIVE_REQUIRED;//Needs Drive to work. 
                        }
                        break;
                    case FormType.MoveBackUpLocationDlg:
                        // Moving a backup location needs a drive for the same reason and fails the
                        // same way without one.
                        if (Drive != null && Drive.Length > 0)
                        {
                            DlgMoveBackupLocation dlgMoveBackupLocation = new DlgMoveBackupLocation(m_Connection, Drive);
                            dlgMoveBackupLocation.StartPosition = FormStartPosition.CenterScreen;
                            dlgMoveBackupLocation.ShowInTaskbar = true;
                            dlgMoveBackupLocation.ShowDialog();
                        }
                        else
                        {
                            return StatusMessage.ERR_DRIVE_REQUIRED;//Needs Drive to work. 
                        }
                        break;
                    // Any form type without a case returns ERR_SHOWING_DIALOG and shows nothing.
                    default:
                        return StatusMessage.ERR_SHOWING_DIALOG;
                }

                return StatusMessage.SUCCESS;
            }
            catch
            {
                return StatusMessage.ERR_SHOWING_DIALOG;
            }
        }
        //************************************************************************
        // 
        // ShowRestoreComputerDlg
        // 
        // Description: 
        //      Instanciate and Display the restore computer dialog in the current thread
        //      
        // Arguments: 
        //      Drive: drive to restore to volume based restore
        //      ImageFile: image file to restore to a volume
        //      
        // Returns: 
        //      StatusMessage: COM_API StatusMessage Status of the operation just performed
        //************************************************************************/

        private StatusMessage ShowRestoreComputerDlg(string Drive, string ImageFile)
        {

            // Both strings must be non-empty for a volume-based restore; if either is missing,
            // control drops to the date-based restore dialog in the else branch.
            if (!string.IsNullOrEmpty(ImageFile) && !string.IsNullOrEmpty(Drive))
            {
                System.Windows.Forms.Form dialog = null;
                try
                {
                    // A null volume means the drive could not be resolved, so an error box is
                    // shown and ERR_GENERIC is returned before the image is checked.
                    VProObj.Volume drive = ProtectorUtils.GetVolume(m_Connection, Drive);

                    if (drive == null)
                    {
                        Result pResult = new Result("UIM_ERR_VOLUME_PROPERTIES", new object[0]);
                        VProUtils.ShowErrorMessage(this.Handle, UIMainUtils.GetProductName(), pResult, null, VProUtils.MessageFlags.Error);
                        return StatusMessage.ERR_GENERIC;
                    }

                    //Check if provided image file location exists
                    string imageFilePath = Path.GetDirectoryName(ImageFile);
                    // Only the folder part is validated: for an image at D:\Backups\disk.img the
                    // path passed is D:\Backups; the call takes it by ref, so the variable may be
                    // changed.
                    VProObj.FolderLocation loc = ProtectorUtils.GetLocationType(m_Connection, ref imageFilePath);
                    if (loc == null)
                    {
                        VProUtils.ShowErrorMessage(Handle, UIMainUtils.GetProductName(), UI.Resources.StringTable.Format("ERR_VALIDATE_IMAGE_LOCATION", ImageFile), null, VProUtils.MessageFlags.Error);
                        return StatusMessage.ERR_GENERIC;
                    }
                    // The location is parsed from the full image path, file name included, after
                    // the folder check passes.
                    loc.Parse(ImageFile);
                    VProObj.RestoreJob restoreJob = new VProObj.RestoreJob();
                    restoreJob.Source = (VProObj.IImageLocation)loc;
                    // Each destination segment ID is copied in order: a volume whose segments have
                    // IDs 5 and 9 gives Destinations {5, 9}, one entry per segment.
                    object[] arrSegments = (object[])((VProObj.IVolume)drive).Segments;
                    object[] dstSegments = new object[arrSegments.Length]; // segments mapping between original volume and destination
                    for (int i = 0; i < arrSegments.Length; i++)
                    {
                        dstSegments[i] = ((VProObj.Segment)(arrSegments[i])).ID;
                    }
                    restoreJob.Destinations = dstSegments;
                    dialog = new WizardRestoreVolume(m_Connection, restoreJob, false);
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    dialog.ShowInTaskbar = true;
                    // SUCCESS is returned once the wizard closes, whatever the user did inside it.
                    dialog.ShowDialog();
                    return StatusMessage.SUCCESS;

                }
                catch (System.Exception ex)
                {
                    Result pResult = new Result("UIM_ERR_RECOVERING_DRIVE", new object[0]);
                    VProUtils.ShowErrorMessage(this.Handle, UIMainUtils.GetProductName(), pResult, ex.Message, VProUtils.MessageFlags.Error);
                    return StatusMessage.ERR_GENERIC;
                }

            }
            else
            {
                // Fallback when the image or drive is missing: the date-based restore dialog opens
                // and the method returns SUCCESS after it closes.
                DlgRestorePointsDate frmRestoreComputer = new DlgRestorePointsDate(m_Connection);
                frmRestoreComputer.StartPosition = FormStartPosition.CenterScreen;
                frmRestoreComputer.ShowInTaskbar = true;
                frmRestoreComputer.ShowDialog();
            }
            return StatusMessage.SUCCESS;
        }

    }
    /// <summary>
    /// Carries a Result through exception handling; the base constructor receives no message, so
    /// the Result text is available only through ResultMessage or result.
    /// </summary>
    public class ResultException : ApplicationException
    {

        private Result m_Result;

        public ResultException(Result r)
        {
            m_Result = r;
        }

        public string ResultMessage
        {
            get
            {
                // A null Result yields a null ResultMessage instead of throwing.
                if (m_Result != null)
                {
                    return m_Result.GetString();
                }

                return null;
            }
        }
        /// <summary>
        /// Exposes the wrapped Result itself, which may be null.
        /// </summary>
        public Result result { get { return m_Result; } }
    }
    // Class for assigning short names and feature controlling to CAP assemblies
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ProductShortName : System.Attribute
    {
        /// <summary>
        /// AllowMultiple lets one assembly carry several of these attributes; each instance stores
        /// its string exactly as given, which reflection can read back from the assembly.
        /// </summary>
        private string m_sShortName;

        public ProductShortName(string sShortName)
        {
            m_sShortName = sShortName;
        }

        public string ShortName
        {
            get
            {
                return m_sShortName;
            }
        }
    }
    // Class for assigning short names and feature controlling to CAP assemblies
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class BESRProductShortName : System.Attribute
    {
        private string m_sBESRShortName;

        /// <summary>
        /// Same single-string pattern as ProductShortName, stored under its own attribute type so
        /// that reflection can ask for it separately.
        /// </summary>
        public BESRProductShortName(string sBESRShortName)
        {
            m_sBESRShortName = sBESRShortName;
        }

        public string BESRShortName
        {
            get
            {
                return m_sBESRShortName;
            }
        }
    }

    //    Class for assigning short names and feature controlling to CAP assemblies
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class SSRProductShortName : System.Attribute
    {
        private string m_sSSRShortName;

        /// <summary>
        /// A third independent short-name attribute with the same storage and multiplicity rules.
        /// </summary>
        public SSRProductShortName(string sSSRShortName)
        {
            m_sSSRShortName = sSSRShortName;
        }

        public string SSRShortName
        {
            get
            {
                return m_sSSRShortName;
            }
        }
    }
    // Class for assigning tags version for recovery Points
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ProductTagsVersion : System.Attribute
    {
        private string m_sTagsVersion;

        /// <summary>
        /// Stores the tags version string for recovery points exactly as passed, with no parsing or
        /// validation.
        /// </summary>
        public ProductTagsVersion(string sProductTagsVersion)
        {
            m_sTagsVersion = sProductTagsVersion;
        }
        public string TagsVersion
        {
            get
            {
                return m_sTagsVersion;
            }
        }
    }

    /// <summary>
    /// Wraps a backup destination so it can sit in a list whose displayed text comes from ToString.
    /// </summary>
    public class BackupDestinationItem
    {
        public IImageLocation Location { get; set; }
        public BackupDestinationItem(IImageLocation loc)
        {
            Location = loc;
        }
        /// <summary>
        /// The display text comes from the location's display path, so two items with equal paths
        /// look identical even when their Location objects differ.
        /// </summary>
        public override string ToString()
        {
            return VProUtils.GetLocationDisplayPath(Location);
        }

    }
}
