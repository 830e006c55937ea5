/*
 * Drives a COM staging engine for the rest of the program. A caller constructs the wrapper and
 * calls Initialize, which subscribes SreApiEventHandler to the engine's APIEvent. After that it
 * starts long operations such as open, save, write, driver mining and injection, or LOR install,
 * and the engine reports their steps back as a numeric message id plus an event-data object. The
 * handler turns those messages into updates of m_currentOperationStatus, into Progress and Error
 * objects, and into calls on the public delegate fields. The staging paths that later calls hand
 * back to the engine are filled only by the staging-ready message or UpdatePathsAfterSrdSelected,
 * so path-based methods depend on one of those having run first.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Collections.Generic;
using SreAPICom;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Each wrapper owns one engine object, created in the constructor, and nearly every public
    /// method forwards to it; the fields below hold the session state that the message handler
    /// writes and the forwarding methods read.
    /// </summary>
    public class SreApiWrapper
    {
        #region Constants
        #region error codes
        /// <summary>
        /// Reply codes the handler writes into uMsgRetValue. CONTINUE is the same number as
        /// SUCCESS, so the handler's default reply and a success reply look identical to the
        /// engine.
        /// </summary>
        public const uint MODSRD_RET_SUCCESS              = 1;
        public const uint MODSRD_RET_CONTINUE             = MODSRD_RET_SUCCESS;
        public const uint MODSRD_RET_CANCEL               = 0;
        public const uint MODSRD_RET_RETRY                = 2;
        public const uint MODSRD_RET_SKIP_ERROR           = 3;
        #endregion
        #region general
        /// <summary>
        /// Message ids the engine passes as msgId. This block shares the 0x000a high half with the
        /// session and error groups below. Every id used as a case label in the handler must be
        /// distinct, because a duplicate case value does not compile.
        /// </summary>
        public const uint MODSRD_MSG_THREAD_FINISHED 		= 0x000a0000;
        public const uint MODSRD_MSG_SOURCE_SRD_VALIDATING 	= 0x000a0001;
        public const uint MODSRD_MSG_SOURCE_SRD_SELECTED 	= 0x000a0002;

        public const uint MODSRD_MSG_FILE_COPY_BEGIN 		= 0x000a0003;
        public const uint MODSRD_MSG_FILE_COPY_PROGRESS 	= 0x000a0004;
        public const uint MODSRD_MSG_FILE_COPY_END 			= 0x000a0005;

        public const uint MODSRD_MSG_SRD_CREATE_ISO 		= 0x000a0006;

        public const uint MODSRD_MSG_WIM_OPENING 			= 0x000a0007;
        public const uint MODSRD_MSG_WIM_OPENED 			= 0x000a0008;
        public const uint MODSRD_MSG_WIM_CLOSE_DENIED 		= 0x000a0009;
        public const uint MODSRD_MSG_WIM_CLOSE_PENDING 		= 0x000a000a;
        public const uint MODSRD_MSG_WIM_CLOSING 			= 0x000a000b;
        public const uint MODSRD_MSG_WIM_CLOSED 			= 0x000a000c;

        public const uint MODSRD_MSG_PLUGIN_NOTIFY		 	= 0x000a000d;
        #endregion

        #region opensession
        /// <summary>
        /// Session and media ids. The USB enumeration ids sit at 0x000a0150, so this list is not in
        /// numeric order; take care not to reuse a value when adding ids here.
        /// </summary>
        public const uint MODSRD_MSG_GEAR_INITIALIZE_LIB	= 0x000a0100;
        public const uint MODSRD_MSG_GEAR_WRITE_BEGIN		= 0x000a0101;
        public const uint MODSRD_MSG_GEAR_WRITE_MEDIA		= 0x000a0102;
        public const uint MODSRD_MSG_GEAR_WRITE_END			= 0x000a0103;

        public const uint MODSRD_MSG_GEAR_ENUM_MEDIA_BEGIN	= 0x000a0104;
        public const uint MODSRD_MSG_GEAR_ENUM_MEDIA_INFO	= 0x000a0105;
        public const uint MODSRD_MSG_GEAR_ENUM_MEDIA_LIST	= 0x000a0106;
        public const uint MODSRD_MSG_GEAR_ENUM_MEDIA_END	= 0x000a0107;

        public const uint MODSRD_MSG_USB_ENUM_MEDIA_BEGIN	= 0x000a0150;
        public const uint MODSRD_MSG_USB_ENUM_MEDIA_INFO	= 0x000a0151;
        public const uint MODSRD_MSG_USB_ENUM_MEDIA_LIST	= 0x000a0152;
        public const uint MODSRD_MSG_USB_ENUM_MEDIA_END		= 0x000a0153;

        /// <summary>
        /// Continues the session group from 0x000a0108. The THREAD_END ids here are the completion
        /// signals that the handler turns into Done callbacks.
        /// </summary>
        public const uint MODSRD_MSG_LIB_SHUTDOWN_COMPLETE 	= 0x000a0108;
        public const uint MODSRD_MSG_STAGING_BEGIN 			= 0x000a0109;
        public const uint MODSRD_MSG_STAGING_READY 			= 0x000a010a;
        public const uint MODSRD_MSG_THREAD_END_OPENSESSION	= 0x000a010b;
        public const uint MODSRD_MSG_THREAD_END_SAVESESSION	= 0x000a010c;
        public const uint MODSRD_MSG_THREAD_END_WRITESESSION= 0x000a010d;
        public const uint MODSRD_MSG_STAGING_REMOVED 		= 0x000a010e;
        public const uint MODSRD_MSG_THREAD_END_MINEANDINJECT = 0x000a010f;
        public const uint MODSRD_MSG_FILE_COPY_CANCELLED = 0x000a0110;
 		#endregion
        #region errors
        /// <summary>
        /// The single generic error message; its data is cast to IErrInfo in the handler, and what
        /// happens next depends on the current status and the error code.
        /// </summary>
        public const uint MODSRD_MSG_ERR 					= 0x000a0300;
        #endregion
        #region WIMGAPI
        // wimgapi messages
        public const uint MODSRD_MSG_WIMGAPI_TEXT 			= 0x000a0301;
        /// <summary>
        /// Progress ids for image work. The handler acts on SETRANGE, PROGRESS, PROCESS and SETPOS;
        /// the rest get only the default reply.
        /// </summary>
        public const uint MODSRD_MSG_WIMGAPI_PROGRESS 		= 0x000a0302;
        public const uint MODSRD_MSG_WIMGAPI_PROCESS 		= 0x000a0303;
        public const uint MODSRD_MSG_WIMGAPI_SCANNING 		= 0x000a0304;
        public const uint MODSRD_MSG_WIMGAPI_SETRANGE 		= 0x000a0305;
        public const uint MODSRD_MSG_WIMGAPI_SETPOS 		= 0x000a0306;
        public const uint MODSRD_MSG_WIMGAPI_STEPIT 		= 0x000a0307;
        public const uint MODSRD_MSG_WIMGAPI_COMPRESS 		= 0x000a0308;
        public const uint MODSRD_MSG_WIMGAPI_ERROR 			= 0x000a0309;
        public const uint MODSRD_MSG_WIMGAPI_ALIGNMENT 		= 0x000a030a;
        public const uint MODSRD_MSG_WIMGAPI_RETRY 			= 0x000a030b;
        public const uint MODSRD_MSG_WIMGAPI_SPLIT 			= 0x000a030c;
        public const uint MODSRD_MSG_WIMGAPI_FILEINFO 		= 0x000a030d;
        public const uint MODSRD_MSG_WIMGAPI_INFO 			= 0x000a030e;
        public const uint MODSRD_MSG_WIMGAPI_WARNING 		= 0x000a030f;
        public const uint MODSRD_MSG_WIMGAPI_CHK_PROCESS 	= 0x000a031a;
        public const uint MODSRD_MSG_SRD_INFO_DATA 			= 0x000a031b;

        // wimgapi notification return values
        public const uint MODSRD_WIMGAPI_RET_SUCCESS 		= ((uint)0);
        /// <summary>
        /// A separate set of numeric replies in the 0xFFFFFFxx range, kept apart from the
        /// MODSRD_RET_ codes above.
        /// </summary>
        public const uint MODSRD_WIMGAPI_RET_DONE 			= ((uint)0xFFFFFFF0);
        public const uint MODSRD_WIMGAPI_RET_SKIP_ERROR 	= ((uint)0xFFFFFFFE);
        public const uint MODSRD_WIMGAPI_RET_ABORT_IMAGE 	= ((uint)0xFFFFFFFF);
        #endregion

        #region CD/DVD burner
        /// <summary>
        /// The two error codes are compared against IErrInfo.dwErrCode to tell media errors from
        /// all others. UI_PERC_TRACK_MAKE_PHYSICAL is compared against iPercentageType, so only
        /// that kind of write percentage reaches the progress callback.
        /// </summary>
        public const uint ERR_CDVDBURNER_NO_WRITABLE_MEDIA_FOUND = 0xECA30BC3;
        public const uint ERR_CDVDBURNER_NON_ERASABLE_MEDIA      = 0xECA30BC5;
        public const uint UI_PERC_TRACK_MAKE_PHYSICAL            = 14;
        #endregion

		#region SreOR msgs ddef
        /// <summary>
        /// LOR ids use the 0x000B high half. Only the two THREAD_END ids change state in the
        /// handler.
        /// </summary>
        public const uint SRELOR_MSG_CONFIG_BOOTFOLDER 		= 0x000B0000;
        public const uint SRELOR_MSG_CONFIG_THINHOST 		= 0x000B0001;
        public const uint SRELOR_MSG_COPY_BOOT_FILES 		= 0x000B0002;
        public const uint SRELOR_MSG_THREAD_END_INSTALL  	= 0x000B0003;
        public const uint SRELOR_MSG_THREAD_END_UNINSTALL	= 0x000B0004;
		#endregion

        #region SreDRV

        /// <summary>
        /// Driver ids use the 0x000D high half. The MISSING_DRIVERS_END and PROCESS_ ... _DATA ids
        /// carry driver data that the handler wraps in DriverItem objects.
        /// </summary>
        public const uint SREDRV_MSG_CREATE_DRIVERINFO_BEGIN  = 0x000D0000;
        public const uint SREDRV_MSG_CREATE_DRIVERINFO_END    = 0x000D0001;
        public const uint SREDRV_MSG_PARSE_DRIVER_INF_BEGIN   = 0x000D0002;
        public const uint SREDRV_MSG_PARSE_DRIVER_INF_END     = 0x000D0003;
        public const uint SREDRV_MSG_SRD_MISSING_DRIVERS_BEGIN = 0x000D0004;
        public const uint SREDRV_MSG_SRD_MISSING_DRIVERS_END  = 0x000D0005;
        public const uint SREDRV_MSG_DRIVER_FOUND             = 0x000D0006;    
        public const uint SREDRV_MSG_DRIVER_MINING_BEGIN      = 0x000D0007;
        public const uint SREDRV_MSG_DRIVER_MINED             = 0x000D0008;              
        public const uint SREDRV_MSG_DRIVER_MINING_END        = 0x000D0009;
        public const uint SREDRV_MSG_DRIVER_INJECT_BEGIN      = 0x000D000A;
        public const uint SREDRV_MSG_DRIVER_INJECTED          = 0x000D000B;
        public const uint SREDRV_MSG_DRIVER_INJECT_END        = 0x000D000C;

        /// <summary>
        /// FILE and DATA ids come in pairs. For the plain driver pair the DATA message carries one
        /// IDriverInfo; for the SYMDRIVER pair it carries an IDriverInfoList.
        /// </summary>
        public const uint SREDRV_MSG_PROCESS_DRIVER_INF_FILE     = (0x000D000D);
        public const uint SREDRV_MSG_PROCESS_DRIVER_INF_DATA     = (0x000D000E);

        public const uint SREDRV_MSG_PROCESS_SYMDRIVER_INF_FILE  = (0x000D0011);
        public const uint SREDRV_MSG_PROCESS_SYMDRIVER_INF_DATA  = (0x000D0012);

        /// <summary>
        /// Per-driver failure reports; each message carries a single IDriverInfo that is forwarded
        /// as one DriverItem.
        /// </summary>
        public const uint SREDRV_MSG_DRIVER_INJECT_WIM_FAILED = (0x000D0013);
        public const uint SREDRV_MSG_DRIVER_COPY_DDB_FAILED = (0x000D0014);

		#endregion

        #region user defined msg "space"

        /// <summary>
        /// No case in the handler matches this value or anything above it, so such messages get
        /// CONTINUE, or CANCEL when Cancel is set.
        /// </summary>
        public const uint MODSRD_MSG_USER_DEFINED = 0x000F0000;

		#endregion
        #endregion

        #region delegates

        /// <summary>
        /// Signatures for the public callback fields. List-carrying callbacks are invoked directly
        /// inside the handler. The parameterless Done callbacks are started with BeginInvoke and no
        /// completion callback, so the handler replies to the engine without waiting for them.
        /// </summary>
        public delegate void DriverInjectionDoneDelegate();
        public delegate void MissingDriversDelegate(List<DriverItem> missingDrivers);
        public delegate void DriverInfDataDelegate(DriverItem driver);
        public delegate void ListOfExistingDriversReceivedDelegate(List<DriverItem> m_existingDrivers);
        public delegate void OpenSessionDoneDelegate();
        public delegate void DriverInfoGenerateDoneDelegate();
        public delegate void MineAndInjectDriversDoneDelegate();
        public delegate void SaveSessionDoneDelegate();
        public delegate void WriteSessionDoneDelegate();
        public delegate void SetupLorDoneDelegate();
        public delegate void RemoveLorDoneDelegate();
        public delegate void InstalledOpenStoragePluginsDelegate(
            List<ModifiableSrdSettings.OpenStoragePluginItem> installedOpenStoragePlugins);
        public delegate void ShowProgressDelegate(Progress progress);
        public delegate void ErrorHandlerDelegate(Error error);
        public delegate void InjectionWIMFailedDriverListDelegate(DriverItem driver);
        public delegate void CopyDDBFailedDriverListDelegate(DriverItem driver);

        #endregion
        #region events

        /// <summary>
        /// These are plain public delegate fields, not C# events. Assigning with = replaces every
        /// earlier subscriber. The handler checks each one for null before use, so leaving a field
        /// unset simply skips that notification.
        /// </summary>
        public ShowProgressDelegate ShowProgressUpdated;
        public ErrorHandlerDelegate ErrorOccured;
        public OpenSessionDoneDelegate OpenSessionDone;
        /// <summary>
        /// DriverInfDataFound and the two failure callbacks get DriverItems built with false, while
        /// the missing and existing driver lists are built with true.
        /// </summary>
        public DriverInfDataDelegate DriverInfDataFound;
        public MissingDriversDelegate MissingDriversFound;
        public InstalledOpenStoragePluginsDelegate InstalledOpenStoragePlugins;
        public MineAndInjectDriversDoneDelegate MineAndInjectDriversDone;
        public DriverInjectionDoneDelegate DriverInjectionDone;
        public SaveSessionDoneDelegate SaveSessionDone;
        public SetupLorDoneDelegate SetupLorDone;
        public RemoveLorDoneDelegate RemoveLorDone;
        public WriteSessionDoneDelegate WriteSessionDone;
        public DriverInfoGenerateDoneDelegate DriverInfoXMLGenerateDone;
        public ListOfExistingDriversReceivedDelegate ListOfExistingDriversReceived;
        /// <summary>
        /// Both failure callbacks fire once per failed driver, not once per batch.
        /// </summary>
        public InjectionWIMFailedDriverListDelegate InjectionWIMFailedDriverListReceived;
        public CopyDDBFailedDriverListDelegate CopyDDBFailedDriverListReceived;

        #endregion
        #region state

        /// <summary>
        /// Members are listed alphabetically, so their numeric values carry no order. Each member's
        /// name, via ToString, becomes the Operation text of Progress and Error objects, so
        /// renaming a member changes what consumers receive.
        /// </summary>
        public enum SreApiState
        {
            AddedDrivers,
            AddingDrivers,
            CancelDesired,
            Canceling,
            ClosedSession,
            ClosingSession,
            GeneratingDriverInfo,
            GeneratedDriverInfo,
            Initialized,
            Initializing,
            InjectedDriver,
            InjectingDriver,
            InjectingPlugin,
            InstallingLor,
            InstalledLor,
            MiningDrivers,
            MinedDrivers,
            None,
            OpenedSession,
            OpeningSession,
            SavedSession,
            SavingSession,
            RemovingLor,
            RemovedLor,
            WritingSession,
            WroteSession
        }

        #endregion
        #region private variables

        /// <summary>
        /// Created in the constructor and used by nearly every method. The event subscription made
        /// in Initialize is attached to this instance.
        /// </summary>
        private SreAPICom.SreAPI  m_SreApiClass;
        public bool m_bReadyToInjectUserDrivers;
        /// <summary>
        /// Holds the callback delegate so the runtime does not collect it while the COM object can
        /// still call it. Initialize assigns it.
        /// </summary>
        private SreAPICom._ISreAPIEvents_APIEventHandler m_mainCallback;
        /// <summary>
        /// Filled by the handler from CD and USB enumeration messages. No handler step clears it,
        /// so entries from earlier enumerations remain unless a caller clears the list returned by
        /// WritableMedia.
        /// </summary>
        public List<WritableMedia> m_WritableDrives;

        // architecture strings
        private const string PLATFORM_TYPE_32 = "win32";
        /// <summary>
        /// Platform strings handed to the engine by GetDriverInfo and MineAndInjectMissingDrivers,
        /// chosen from OsArchitecture.
        /// </summary>
        private const string PLATFORM_TYPE_64 = "win64-x64";

        /// <summary>
        /// Read at the end of every handler call; while it is true, every reply to the engine is
        /// CANCEL.
        /// </summary>
        private bool m_bCancel;
        private string mPathToSupportFiles;

        /// <summary>
        /// Written by the handler as messages arrive. The error case reads it to decide whether to
        /// prompt for media or to report the error.
        /// </summary>
        public SreApiState m_currentOperationStatus = SreApiState.None;
        /// <summary>
        /// The three staging paths start empty. Until STAGING_READY arrives or
        /// UpdatePathsAfterSrdSelected runs, Path.Combine calls on them return only the relative
        /// part, for example just "cfg\a.txt".
        /// </summary>
        private string m_sPathSrdImage = string.Empty;
        private string m_sPathRoot = string.Empty;
        private string m_sPathWimContent = string.Empty;

        #endregion

        #region public properties

        /// <summary>
        /// Binds the ANSI MCI command-string entry point of winmm. The error case uses it to send
        /// "set cdaudio door open" when no writable media is found.
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "mciSendStringA")]
        protected static extern int mciSendString(string mciCommand, StringBuilder returnValue, int returnLength, IntPtr callback);

        /// <summary>
        /// Returns the live list itself, so callers see later additions and may clear it between
        /// enumerations.
        /// </summary>
        public List<WritableMedia> WritableMedia
        {
            get { return m_WritableDrives; }
        }

        public bool Cancel
        {
            get { return m_bCancel; }
            set { m_bCancel = value; }
        }
        public string PathToSupportFiles
        {
            get { return mPathToSupportFiles; }
            set { mPathToSupportFiles = value; }
        }

        #endregion
        /// <summary>
        /// Only creates the engine object. Messages are not handled until Initialize subscribes the
        /// callback.
        /// </summary>
        public SreApiWrapper()
        {
            m_WritableDrives = new List<WritableMedia>();
            m_SreApiClass = new SreAPICom.SreAPI();

        }

        /// <summary>
        /// Keeps the support files path and hooks the engine's message callback. Both callers pass
        /// the support files path for both arguments.
        /// </summary>
        public void Initialize(string pathToSupportFiles, string pathToResourceFiles)
        {
            PathToSupportFiles = pathToSupportFiles;
            // Each call adds another subscription. The earlier delegate stays attached to the
            // engine, so calling Initialize twice would run the handler twice per message.
            m_mainCallback = new SreAPICom._ISreAPIEvents_APIEventHandler(SreApiEventHandler);
            m_SreApiClass.APIEvent += m_mainCallback;
        }
        
        #region public methods

        public bool IsInsideSVHD()
        {
            return m_SreApiClass.SreIsInsideSVHD();
        }

        /// <summary>
        /// Gets the operating system architecture
        /// </summary>
        public eSRE_OSARCHITECTURE OsArchitecture()
        {
            // GetDriverInfo and MineAndInjectMissingDrivers call this up to twice each, once per
            // architecture test.
            if (this.m_SreApiClass != null)
                return this.m_SreApiClass.OsArchitecture;
            else
                throw new InvalidOperationException();            
        }
        public void SelectSrd(string srdPath)
        {
            m_SreApiClass.SreSelectSrd(srdPath);
        }
        public void RequireBootUpdatesForLOR()
        {
            m_SreApiClass.SreLORRequireBootUpdates();
        }
        public bool IsValidSrd(string srdPath)
        {
            // Null or empty paths return false without calling the engine.
            if( String.IsNullOrEmpty(srdPath) )
                return false;

            return m_SreApiClass.SreIsValidSrd(srdPath);
        }
        public void OpenSession(bool copySrdOnly)
        {
            // The bool becomes 1 or 0 for the engine. When the engine sends
            // THREAD_END_OPENSESSION, the handler sets OpenedSession and starts OpenSessionDone.
            m_SreApiClass.SreOpenSession(copySrdOnly ? 1 : 0);
        }
        
        /// <summary>
        /// Stages text into the WIM content tree through the engine. Example: with content
        /// directory C:\Stage\Wim, subdirectory "cfg" and filename "a.txt", the text is written to
        /// a.txt in the temp folder, the engine creates C:\Stage\Wim\cfg and copies the file to
        /// C:\Stage\Wim\cfg\a.txt, and the temp copy is then deleted.
        /// </summary>
        public void CreateFileInWim(string subdirectory, string filename, string fileContents)
        {
            string fileDest = Path.Combine(this.GetStagingWimContentDir(), subdirectory);
            string filePath = Path.Combine(fileDest, filename);

            //store the contents to a tmp file
            var tmpFileName = Path.Combine(Path.GetTempPath(), filename);
            // WriteAllText overwrites any existing temp file with the same name.
            File.WriteAllText(tmpFileName, fileContents);

            //copy the file to the proper location
            m_SreApiClass.SreCreateFolder(fileDest);
            m_SreApiClass.SreCopyFile(tmpFileName, filePath);
            File.Delete(tmpFileName);

        }
        #region Drivers

        public void FindDrivers(string path)
        {
            // The engine reports the drivers it finds through its messages, not through a return
            // value.
            m_SreApiClass.SreGetLocalHostActiveDeviceDrivers(path);
        }

        public void FindInstalledOpensStoragePlugins(string path)
        {
        }

        public void GetDriverInfo(string path)
        {
            // Only the x64 and 32-bit architectures lead to an engine call; for any other value
            // the method returns without asking the engine for anything.
            if (OsArchitecture() == eSRE_OSARCHITECTURE.SRE_OSA_WINDOWS_X64)
                m_SreApiClass.SreGetInfFileDriverInfo(path, PLATFORM_TYPE_64);
            else if (OsArchitecture() == eSRE_OSARCHITECTURE.SRE_OSA_WINDOWS)
                m_SreApiClass.SreGetInfFileDriverInfo(path, PLATFORM_TYPE_32);
        }
        #endregion
        public string GetLorDestination()
        {
            // Builds a path on the system drive, for example C:\Windows\System32 gives C:\ and
            // then C:\Srd.
            return Path.Combine(Path.GetPathRoot(Environment.SystemDirectory), "Srd");
        }
        #region LOR Install/Uninstall
        /// <summary>
        /// Check the version of LOR - we use it to test if it is installed
        /// </summary>
        public bool IsLorInstalled()
        {
            // A new config object is created on each call, so the answer always reflects a fresh
            // query.
            LORConfigInfoClass x = new LORConfigInfoClass();
            x.GetLORVersion(out uint dwVersion);
            if (dwVersion != 0) //0 means it is not installed
                return true;

            return false;
        }

        public void InstallLor(string srcPath, bool copySrdOnly, ModifiableSrdSettings settings)
        {
            LORConfigInfo lorConfigInfo = new LORConfigInfoClass();
            // DestinationLocation must contain at least one backslash, or split[1] throws.
            // Example: "D:\Srd" gives drive "D:" and folder "Srd"; for "D:\Srd\Sub" the third part
            // is ignored.
            string[] split = settings.DestinationLocation.Split('\\');
            string drive = split[0];
            string folder = split[1];

            if (settings.NetworkOptions.IsUsingDynamicIp)
            {
                // With a dynamic address, every static address field and adapter identity is
                // blanked and the adapter index is 0, so no static values carry over from the
                // settings.
                lorConfigInfo.sIPAddress = "";
                lorConfigInfo.sIPDns = "";
                lorConfigInfo.sIPGateway = "";
                lorConfigInfo.sIPSubnet = "";
                // The same expression is used in both branches; it gives 0 here and 1 in the
                // static branch.
                lorConfigInfo.bStaticIp = (settings.NetworkOptions.IsUsingDynamicIp) ? 0 : 1;

                lorConfigInfo.sAdapterGUID = "";
                lorConfigInfo.sMacAddress = "";
                lorConfigInfo.uAdapterIndex = 0;
            }
            else
            {
                lorConfigInfo.sIPAddress = settings.NetworkOptions.StaticNetworkOptions.IPAddress;
                lorConfigInfo.sIPDns = settings.NetworkOptions.StaticNetworkOptions.DNSServerAddress;
                lorConfigInfo.sIPGateway = settings.NetworkOptions.StaticNetworkOptions.GatewayAddress;
                lorConfigInfo.sIPSubnet = settings.NetworkOptions.StaticNetworkOptions.SubnetMask;
                lorConfigInfo.bStaticIp = (settings.NetworkOptions.IsUsingDynamicIp) ? 0 : 1;

                lorConfigInfo.sAdapterGUID = settings.NetworkOptions.StaticNetworkOptions.NetworkAdaptorGuid;
                lorConfigInfo.sMacAddress = settings.NetworkOptions.StaticNetworkOptions.MacAddress;
                // The adapter index is cast to uint for the COM field.
                lorConfigInfo.uAdapterIndex = (uint)settings.NetworkOptions.StaticNetworkOptions.Index;
            }

            lorConfigInfo.sBootFolderName = folder;
            lorConfigInfo.sDriveLetter = drive;
            lorConfigInfo.uTimedisplay = settings.BootMenuOptions.SecondsToDisplayBootMenu;
            lorConfigInfo.sSrdBootMenuText = settings.BootMenuOptions.BootMenuText;
            // The Windows boot menu text is always sent empty.
            lorConfigInfo.sWindowsBootMenuText = "";

            // The handler's SRELOR_MSG_THREAD_END_INSTALL case is the one that sets InstalledLor
            // and starts SetupLorDone.
            lorConfigInfo.Install(srcPath, copySrdOnly ? 1 : 0);
        }

        public void UninstallLor()
        {            
            LORConfigInfo lorConfigInfo = new LORConfigInfoClass();
            // The handler's SRELOR_MSG_THREAD_END_UNINSTALL case sets RemovedLor and starts
            // RemoveLorDone.
            lorConfigInfo.UnInstall();
        }
        public void DeleteFolder(string path)
        {
            LORConfigInfo lorConfigInfo = new LORConfigInfoClass();
            lorConfigInfo.DeleteFolder(path);
        }

        #endregion

        public void GetSrdInfo(out System.Collections.ArrayList timezones, out SortedList<string, string> languages, out SortedList<string, string> keyboards)
        {
            var srdInfo = new SreAPICom.SrdInfoClass();
            // The language list is requested in the product culture, taken from the
            // GaldaLia*.properties resource files.
            srdInfo.GetInfo(ProtectorUtils.GetProductCulture("GaldaLia*.properties"));

            // The three output lists are always created, so callers get empty lists rather than
            // null when the engine returns no data.
            timezones = new System.Collections.ArrayList();
            languages = new SortedList<string, string>();
            keyboards = new SortedList<string, string>();

            // Each timezone group's entries are flattened in engine order into pairs of display
            // value and id. An ArrayList is used, so repeated values are kept.
            if (srdInfo.sStartupTZ != null)
                foreach (SreAPICom.ISrdTimeZoneInfo item in (object[])srdInfo.sStartupTZ)
                    foreach (SreAPICom.IIdValuePair zone in (object[])item.vTypes)
                        timezones.Add(new KeyValuePair<string, string>(zone.sValue, zone.sId));

            // Keyboards and languages are keyed by display value in a SortedList, so they come out
            // sorted by that value. A repeated value makes Add throw ArgumentException and ends
            // the method.
            if (srdInfo.sStartupKB != null)
                foreach (SreAPICom.ISrdKeyboardInfo keyboard in (object[])srdInfo.sStartupKB)
                    foreach (SreAPICom.IIdValuePair kb in (object[])keyboard.vTypes)
                        keyboards.Add(kb.sValue, kb.sId);

            if (srdInfo.sStartupLang != null)
                foreach (SreAPICom.ISrdLanguageInfo language in (object[])srdInfo.sStartupLang)
                    foreach (SreAPICom.IIdValuePair lang in (object[])language.vTypes)
                        languages.Add(lang.sValue, lang.sId);
        }
        public void GenerateDriverInfoXMLFile()
        {
            // Needs the staging area and WIM content paths to be set first. The handler's
            // SREDRV_MSG_CREATE_DRIVERINFO_END case sets GeneratedDriverInfo and starts
            // DriverInfoXMLGenerateDone.
            m_SreApiClass.SreGenerateSrdDriverInfoFile(GetStagingAreaDir(), GetStagingWimContentDir());
        }

        public void SetTimeZone(string timezone)
        {
            m_SreApiClass.SreSetStartupTimeZone(timezone);
        }
        
        public void SetLanguage(string language)
        {
            m_SreApiClass.SreSetStartupLanguage(language);
        }

        public void SetKeyboard(string keyboard)
        {
            m_SreApiClass.SreSetStartupKeyboard(keyboard);
        }                       
        
        public void SetAutoStartNetworking(bool autoStart)
        {
            // The bool becomes 1 or 0 for the engine. SaveSession calls this on every save.
            m_SreApiClass.SreSetStartupNetwork(autoStart ? 1 : 0);
        }
        
        public void SetAutoStartPcAnywhere(bool autoStart)
        {
            m_SreApiClass.SreSetStartupPCAnywhere(autoStart ? 1 : 0);
        }

        public void GetNicInfo(out List<NicInformation> networkAdaptors)
        {
            var nicInfoList = new SreAPICom.NicInfoListClass();
            // The output list is created before the try, so the caller always receives a list.
            networkAdaptors = new List<NicInformation>();

            try
            {
                // Any exception from the engine or from NicInformation is swallowed, and adapters
                // added before it stay in the list. For example, a failure on the third adapter
                // leaves two entries.
                nicInfoList.SreGetLocalHostNICList();
                
                if (nicInfoList.vNicInfos != null)
                {
                    foreach (SreAPICom.NicInfo nicInfo in (object[])nicInfoList.vNicInfos)
                    {
                        networkAdaptors.Add(new NicInformation(nicInfo));
                    }
                }
            }
            catch
            {
            }            
        }

        public string GetStagingAreaDir()
        {
            // Empty until STAGING_READY or UpdatePathsAfterSrdSelected fills it.
            return m_sPathSrdImage;
        }

        public string GetStagingRootDir()
        {
            return m_sPathRoot;
        }

        public string GetStagingWimContentDir()
        {
            return m_sPathWimContent;
        }

        public void MineAndInjectMissingDrivers(List<SreAPICom.IDriverInfo> drivers, string injectionDirectory)
        {
            // Copies the managed list into an engine-side list one driver at a time, then asks the
            // engine to mine and inject into injectionDirectory for the detected platform. The
            // handler's THREAD_END_MINEANDINJECT case sets MinedDrivers and starts
            // MineAndInjectDriversDone.
            var driverList = new DriverInfoListClass();
            foreach (var driver in drivers)
                driverList.Add2(driver);

            if (OsArchitecture() == eSRE_OSARCHITECTURE.SRE_OSA_WINDOWS_X64)                
                driverList.MineAndInject(PLATFORM_TYPE_64, injectionDirectory);
            else if (OsArchitecture() == eSRE_OSARCHITECTURE.SRE_OSA_WINDOWS)                
                driverList.MineAndInject(PLATFORM_TYPE_32, injectionDirectory);
        }

        /// <summary>
        /// Together with GetDriversToInject, this splits a list on DriverMustBeMined, so each
        /// driver lands in exactly one result. For example, three drivers with flags true, false,
        /// true give two here and one there, each list keeping input order.
        /// </summary>
        public List<DriverItem> GetDriversToMineAndInject(List<DriverItem> allDrivers)
        {
            var driversToMineAndInject = new List<DriverItem>();
            foreach (DriverItem driver in allDrivers)
            {
                if (driver.DriverMustBeMined)
                    driversToMineAndInject.Add(driver);
            }
            return driversToMineAndInject;
        }

        public List<DriverItem> GetDriversToInject(List<DriverItem> allDrivers)
        {
            var driversToInject = new List<DriverItem>();
            foreach (DriverItem driver in allDrivers)
            {
                if (driver.DriverMustBeMined == false)
                    driversToInject.Add(driver);
            }
            return driversToInject;
        }

        public void InjectDriversFromInfLocation(DriverItem driverToInject)
        {
            // The INF path is joined with a literal backslash, so "C:\drv" and "a.inf" give
            // "C:\drv\a.inf". A folder path already ending in a backslash yields a doubled
            // separator. The replacement version and path are passed through unchanged.
            m_SreApiClass.SreInjectDriversFromInfLocation(this.GetStagingWimContentDir(), driverToInject.Item.sInfFilePath + @"\" + driverToInject.Item.sInfFileName, driverToInject.Item.sDrvVersionForReplace, driverToInject.Item.sDrvInfPathForReplace);
        }

        public void InjectPluginFromList(List<ModifiableSrdSettings.OpenStoragePluginItem> pluginList)
        {
            // The array is sized to the list, so an empty list still sends an empty array to the
            // engine.
            object[] openStoragePluginArray = new object[pluginList.Count];

            int index = 0;
            foreach (ModifiableSrdSettings.OpenStoragePluginItem plugin in pluginList)
            {
                SreAPICom.IOpenStoragePlugin newPlugin = new OpenStoragePluginClass();
                newPlugin.sName = plugin.PluginName;
                newPlugin.sPluginFolderPath = plugin.PluginPath;
                newPlugin.sDescription = plugin.PluginDescription;
                newPlugin.sVersion = plugin.PluginVersion;
                // Each plugin's file names are copied into a plain string array, a form a COM
                // property can carry.
                string[] fileList = new string[plugin.FileList.Count];
                int count = 0;
                foreach (string fileName in plugin.FileList)
                    fileList[count++] = fileName;

                newPlugin.vPluginFileNames = fileList;
                openStoragePluginArray[index++] = newPlugin;
            }
            m_SreApiClass.SreInjectOpenStoragePluginList(this.GetStagingWimContentDir(), this.GetStagingAreaDir(), openStoragePluginArray);
        }

        public void GetExistingListOfDrivers(string srcPath)
        {
            m_SreApiClass.SreGetExistingDriverList(srcPath);
        }

        public void SaveNetworkSettings(ModifiableSrdSettings settings)
        {
            var staticOptions = settings.NetworkOptions.StaticNetworkOptions;
            // Sends the staging paths, then the static address fields in the engine's argument
            // order, with the adapter index cast to uint. SaveSession calls this only for a
            // recovery disk with a static address.
            m_SreApiClass.SreSetStaticNICSettings2(GetStagingAreaDir(), GetStagingWimContentDir(),
                staticOptions.MacAddress, staticOptions.NetworkAdaptorGuid, staticOptions.IPAddress,
                staticOptions.SubnetMask, staticOptions.GatewayAddress, staticOptions.DNSServerAddress,
                (uint)staticOptions.Index);
        }

        public void SaveFirewallSettings(ModifiableSrdSettings settings)
        {
            // The firewall flag becomes 1 or 0. SaveSession may force it to false before calling
            // this.
            m_SreApiClass.SreSaveFirewallSettings(GetStagingAreaDir(), settings.FirewallOptions.IsWindowsFirewallActive ? 1 : 0);
        }

        public void SavePcAnywhereSettings(ModifiableSrdSettings settings)
        {
            uint encryptionLevel;
            // Maps the encryption enum to the engine's number: the
            // PcAnywhereEncryptionLevels.pcAnywhere member gives 1, Symmetric gives 2, and any
            // other value gives 0.
            switch (settings.PcAnywhereOptions.EncryptionLevel)
            {
                case DlgCustomSrdConfigurePcAnywhere.PcAnywhereEncryptionLevels.pcAnywhere:
                    encryptionLevel = 1;
                    break;
                case DlgCustomSrdConfigurePcAnywhere.PcAnywhereEncryptionLevels.Symmetric:
                    encryptionLevel = 2;
                    break;
                default:
                    encryptionLevel = 0;
                    break;
            }

            m_SreApiClass.SreSetPCAThinHostConfig(settings.PcAnywhereOptions.UserName, settings.PcAnywhereOptions.Password, settings.PcAnywhereOptions.HostName, encryptionLevel);
        }
        #endregion
        #region Session

        /// <summary>
        /// Receives every engine message, one id and one data object per call, and sets the reply
        /// the engine reads from uMsgRetValue. The reply starts as CONTINUE. Ids without a case, or
        /// with an empty one, keep that reply. Only the error case changes it inside the switch.
        /// The Cancel check after the switch can override any reply, including a Retry picked in
        /// the dialog.
        /// </summary>
        private void SreApiEventHandler(uint msgId, object oEventData, out uint uMsgRetValue)
        {
            uMsgRetValue = MODSRD_RET_CONTINUE;

            switch (msgId)
            {
                #region Staging
                case MODSRD_MSG_STAGING_READY:
                    {
                        SreAPICom.ISrdStagingInfo msg = (SreAPICom.ISrdStagingInfo)oEventData;

                        // Stores the three staging paths that later forwarding methods pass back
                        // to the engine, and marks the wrapper Initialized.
                        this.m_sPathSrdImage = msg.sPathSrdImage;
                        this.m_sPathRoot = msg.sPathRoot;
                        this.m_sPathWimContent = msg.sPathWimContent;
                        this.m_currentOperationStatus = SreApiState.Initialized;
                    }
                    break;

                case MODSRD_MSG_FILE_COPY_BEGIN:
                {
                    // Setting OpeningSession here makes the copy progress that follows carry that
                    // operation name.
                    this.m_currentOperationStatus = SreApiState.OpeningSession;
                }
				break;

                case MODSRD_MSG_FILE_COPY_PROGRESS:
                    {
                        SreAPICom.ISrdFileCopyProgress msg = (SreAPICom.ISrdFileCopyProgress)oEventData;
                        if (ShowProgressUpdated != null)
                            ShowProgressUpdated(new Progress(this.m_currentOperationStatus.ToString(), msg.sFileSource, (int)((decimal)msg.uBytesTotal / UIMainUtils.MB_SIZE), (int)((decimal)msg.uBytesCopied / UIMainUtils.MB_SIZE)));
                    }
                    break;
                #endregion

                #region WriteTo media
                case MODSRD_MSG_GEAR_WRITE_BEGIN:
                    {
                        // The status is set before progress is reported. Media errors raised from
                        // now on get the retry prompt, because the error case checks for
                        // WritingSession.
                        m_currentOperationStatus = SreApiState.WritingSession;
                        if (ShowProgressUpdated != null)
                            ShowProgressUpdated(new Progress(this.m_currentOperationStatus.ToString(), "", 100, 0));
                    }
                    break;
                case MODSRD_MSG_GEAR_WRITE_MEDIA:
                    {
                        SreAPICom.ISrdWriteToMediaInfo msg = (SreAPICom.ISrdWriteToMediaInfo)oEventData;
                        // Only percentage type 14 is forwarded, as a value out of 100; other
                        // percentage types are ignored.
                        if (msg.iPercentageType == UI_PERC_TRACK_MAKE_PHYSICAL)
                        {
                            if (ShowProgressUpdated != null)
                                ShowProgressUpdated(new Progress(this.m_currentOperationStatus.ToString(), "", 100, (int)msg.iPercentageValue));
                        }
                    }
                    break;
                case MODSRD_MSG_GEAR_WRITE_END:
                    {
                        m_currentOperationStatus = SreApiState.WroteSession;
                        if (ShowProgressUpdated != null)
                            ShowProgressUpdated(new Progress(this.m_currentOperationStatus.ToString(), "", 100, 100));
                    }
                    break;
                #endregion

                #region driver sets
                case MODSRD_MSG_GEAR_ENUM_MEDIA_INFO:
                    {
                        // Null data is skipped. Data that does not implement ISrdWritableDevInfo3
                        // makes the cast throw inside the handler.
                        var drive = (SreAPICom.ISrdWritableDevInfo3)oEventData;
                        
                        if (drive is null)
                            break;
                        
                        m_WritableDrives.Add(new WritableMedia(drive, DeviceCategory.CD));
                    }
                    break;

                case MODSRD_MSG_STAGING_REMOVED:
                    {
                    }
                    break;

                case MODSRD_MSG_USB_ENUM_MEDIA_INFO:
                    {
                        var drive = (SreAPICom.ISrdWritableDevInfo3)oEventData;
                        if (drive is null)
                            break;

                        // Same as the CD case above, except the device is tagged USB.
                        m_WritableDrives.Add(new WritableMedia(drive, DeviceCategory.USB));
                    }
                    break;

                case MODSRD_MSG_WIMGAPI_SETRANGE:
                    {
                        SreAPICom.ISrdWimGapiInfo msg = (SreAPICom.ISrdWimGapiInfo)oEventData;
                        // The range's upper bound becomes MaxValue, and the current value restarts
                        // at 0.
                        var maxValue = msg.lParam;
                        if (ShowProgressUpdated != null)
                            ShowProgressUpdated(new Progress(this.m_currentOperationStatus.ToString(), "", maxValue, 0));
                    }
                    break;

                case MODSRD_MSG_WIMGAPI_PROGRESS:
                    {
                        SreAPICom.ISrdWimGapiInfo msg = (SreAPICom.ISrdWimGapiInfo)oEventData;
                        // The position is reported against a fixed maximum of 100.
                        var progressValue = (uint)msg.wParam;

                        if (ShowProgressUpdated != null)
                            ShowProgressUpdated(new Progress(this.m_currentOperationStatus.ToString(), "", 100, (int)progressValue));
                    }
                    break;

                case MODSRD_MSG_WIMGAPI_PROCESS:
                    {
                        SreAPICom.ISrdWimGapiInfo msg = (SreAPICom.ISrdWimGapiInfo)oEventData;
                        // wParam carries text here rather than a number; both numbers are -1, so
                        // this update carries only the text.
                        string processString = (string)msg.wParam;
                        if (ShowProgressUpdated != null)
                            ShowProgressUpdated(new Progress(this.m_currentOperationStatus.ToString(), processString, -1, -1));
                    }
                    break;

                case MODSRD_MSG_WIMGAPI_SETPOS:
                    {
                        SreAPICom.ISrdWimGapiInfo msg = (SreAPICom.ISrdWimGapiInfo)oEventData;
                        // The new position is passed as MaxValue, with 0 as the current value.
                        var setToValue = msg.lParam;
                        
                        if (ShowProgressUpdated != null)
                            ShowProgressUpdated(new Progress(this.m_currentOperationStatus.ToString(), "", setToValue, 0));
                    }
                    break;
                // Enumeration begin, list and end get only the default reply; m_WritableDrives is
                // not cleared at BEGIN, so each round appends.
                case MODSRD_MSG_GEAR_ENUM_MEDIA_BEGIN:
                    {
                        break;
                    }
                case MODSRD_MSG_USB_ENUM_MEDIA_BEGIN:
                    {

                        break;
                    }
                case MODSRD_MSG_GEAR_ENUM_MEDIA_LIST:
                    {
                        break;
                    }
                case MODSRD_MSG_USB_ENUM_MEDIA_LIST:
                    {

                        break;
                    }
                case MODSRD_MSG_GEAR_ENUM_MEDIA_END:
                    {
                        break;
                    }
                case MODSRD_MSG_USB_ENUM_MEDIA_END:
                    {

                        break;
                    }
                #endregion

                #region open session
                case MODSRD_MSG_THREAD_END_OPENSESSION:
                    {
                        // The status is set before the callback starts, so code run from
                        // OpenSessionDone sees OpenedSession.
                        m_currentOperationStatus = SreApiState.OpenedSession;
                        if (OpenSessionDone != null)
                            OpenSessionDone.BeginInvoke(null, null);
                    }
                    break;
                #endregion

                #region save session
                case MODSRD_MSG_THREAD_END_SAVESESSION:
                    {
                        // Marks SavedSession and starts SaveSessionDone without waiting.
                        m_currentOperationStatus = SreApiState.SavedSession;
                        if (SaveSessionDone != null)
                            SaveSessionDone.BeginInvoke(null, null);
                    }
                    break;
                #endregion

                #region SreOR
                #region lor event handlers

                case SRELOR_MSG_THREAD_END_INSTALL:
                    {
                        // Marks InstalledLor and starts SetupLorDone without waiting.
                        m_currentOperationStatus = SreApiState.InstalledLor;
                        if (SetupLorDone != null)
                            SetupLorDone.BeginInvoke(null, null);
                    }
                    break;

                case SRELOR_MSG_THREAD_END_UNINSTALL:
                    {
                        m_currentOperationStatus = SreApiState.RemovedLor;
                        if (RemoveLorDone != null)
                            RemoveLorDone.BeginInvoke(null, null);
                    }
                    break;

                #endregion
                #endregion

                #region write session
                case MODSRD_MSG_THREAD_END_WRITESESSION:
                    {
                        // Same status as GEAR_WRITE_END; whichever of the two arrives leaves
                        // WroteSession.
                        m_currentOperationStatus = SreApiState.WroteSession;
                        if (WriteSessionDone != null)
                            WriteSessionDone.BeginInvoke(null, null);
                    }
                    break;
                #endregion

                #region driver sets
                case SREDRV_MSG_SRD_MISSING_DRIVERS_END:
                    {
                        // The list is built only when someone is subscribed. Every entry is
                        // created with true, and the callback runs synchronously before the reply
                        // returns to the engine.
                        if (MissingDriversFound != null)
                        {
                            List<DriverItem> missingDrivers = new List<DriverItem>();
                            foreach (SreAPICom.IDriverInfo driverInfo in (object[])((SreAPICom.IDriverInfoList)oEventData).vDriverInfos)
                                missingDrivers.Add(new DriverItem(driverInfo, true));

                            MissingDriversFound(missingDrivers);
                        }
                    }
                    break;

                case SREDRV_MSG_PROCESS_DRIVER_INF_DATA:
                    {
                        if (DriverInfDataFound != null)
                        {
                            var driverInfo = (SreAPICom.IDriverInfo)oEventData;
                            DriverInfDataFound(new DriverItem(driverInfo, false));
                        }
                    }
                    break;

                case SREDRV_MSG_PROCESS_SYMDRIVER_INF_DATA:
                    {
                        // Unlike the missing-drivers case, the list is built even with no
                        // subscriber.
                        List<DriverItem> existingDrivers = new List<DriverItem>();
                        foreach (SreAPICom.IDriverInfo driverInfo in (object[])((SreAPICom.IDriverInfoList)oEventData).vDriverInfos)
                            existingDrivers.Add(new DriverItem(driverInfo, true));

                        if (ListOfExistingDriversReceived != null)
                            ListOfExistingDriversReceived(existingDrivers);
                    }
                    break;

                case SREDRV_MSG_CREATE_DRIVERINFO_END:
                    {
                        // Marks GeneratedDriverInfo and starts DriverInfoXMLGenerateDone without
                        // waiting.
                        m_currentOperationStatus = SreApiState.GeneratedDriverInfo;
                        if (DriverInfoXMLGenerateDone != null)
                            DriverInfoXMLGenerateDone.BeginInvoke(null, null);
                    }
                    break;

                case SREDRV_MSG_DRIVER_MINING_END:
                    {
                    }
                    break;

                case SREDRV_MSG_DRIVER_INJECT_END:
                    {
                        // Marks InjectedDriver and starts DriverInjectionDone without waiting.
                        m_currentOperationStatus = SreApiState.InjectedDriver;
                        if (DriverInjectionDone != null)
                            DriverInjectionDone.BeginInvoke(null, null);
                    }
                    break;

                case SREDRV_MSG_DRIVER_INJECT_WIM_FAILED:
                    {
                        if (InjectionWIMFailedDriverListReceived != null)
                        {
                            var driverInfo = (SreAPICom.IDriverInfo)oEventData;
                            InjectionWIMFailedDriverListReceived(new DriverItem(driverInfo, false));
                        }
                    }
                    break;

                case SREDRV_MSG_DRIVER_COPY_DDB_FAILED:
                    {
                        if (CopyDDBFailedDriverListReceived != null)
                        {
                            var driverInfo = (SreAPICom.IDriverInfo)oEventData;
                            CopyDDBFailedDriverListReceived(new DriverItem(driverInfo, false));
                        }
                    }
                    break;
                #endregion

                #region Generic error

                case MODSRD_MSG_ERR:
                    {
                        // With no ErrorOccured subscriber the whole case is skipped, so the error
                        // gets CONTINUE unless Cancel is set.
                        if (ErrorOccured != null)
                        {
                            SreAPICom.IErrInfo msg = (SreAPICom.IErrInfo)oEventData;

                            //if we have an error then cancel this operation
                            string removableMediaErrorStr = "";
                            bool removableMediaError = false;
                            // Only the two disc error codes count as media errors, and each brings
                            // its own localized message.
                            switch (msg.dwErrCode)
                            {
                                case SreApiWrapper.ERR_CDVDBURNER_NO_WRITABLE_MEDIA_FOUND:
                                    {
                                        removableMediaErrorStr = Resources.StringTable.GetString("UIM_ERR_NO_MEDIA");
                                        removableMediaError = true;
                                    }
                                    break;
                                case SreApiWrapper.ERR_CDVDBURNER_NON_ERASABLE_MEDIA:
                                    {
                                        removableMediaErrorStr = Resources.StringTable.GetString("UIM_ERR_NON_ERASABLE_MEDIA");
                                        removableMediaError = true;
                                    }
                                    break;
                                default:
                                    {
                                        removableMediaError = false;
                                    }
                                    break;
                            }

                            // The retry prompt appears only for a media error during a write. A
                            // media error in any other state goes to the else branch and cancels.
                            if (m_currentOperationStatus == SreApiState.WritingSession && removableMediaError != false)
                            {
                                // The tray is opened only for the no-media error. The check
                                // compares the stored message with a fresh lookup of the same
                                // resource key.
                                if (removableMediaErrorStr == Resources.StringTable.GetString("UIM_ERR_NO_MEDIA"))
                                {
                                    mciSendString("set cdaudio door open", null, 0, IntPtr.Zero);
                                }

                                DialogResult result = UI.Forms.AlertDialog.Show(removableMediaErrorStr,
                                     Resources.StringTable.GetString("TITLE_ERROR"),
                                    MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);

                                // Retry tells the engine to try the step again and Cancel stops
                                // it. Any other dialog result leaves CONTINUE.
                                if (result == DialogResult.Retry)
                                {
                                    uMsgRetValue = MODSRD_RET_RETRY;
                                }
                                else if (result == DialogResult.Cancel)
                                {
                                    uMsgRetValue = MODSRD_RET_CANCEL;
                                }
                            }
                            else
                            {
                                uMsgRetValue = MODSRD_RET_CANCEL; //stop the rest of staging operations if any error occurred

                                // ErrorOccured runs synchronously with the status name, the
                                // engine's code and its description.
                                ErrorOccured(new Error(this.m_currentOperationStatus.ToString(), msg.dwErrCode, msg.sDescription));
                            }
                        }
                    }
                    break;
                #endregion

                #region Enums
                // These ids, through the end of the switch, are acknowledged with the default
                // reply, except THREAD_END_MINEANDINJECT.
                case MODSRD_MSG_SOURCE_SRD_SELECTED:
                    {
                    }
                    break;
                case MODSRD_MSG_SRD_CREATE_ISO:
                    {
                    }
                    break;
                case MODSRD_MSG_GEAR_INITIALIZE_LIB:
                    {
                    }
                    break;
                case MODSRD_MSG_LIB_SHUTDOWN_COMPLETE:
                    {
                    }
                    break;
                case MODSRD_MSG_THREAD_FINISHED:
                    {
                    }
                    break;
                case MODSRD_MSG_WIM_OPENING:
                    {
                    }
                    break;
                case MODSRD_MSG_WIM_OPENED:
                    {
                    }
                    break;
                case MODSRD_MSG_WIM_CLOSE_DENIED:
                    {
                    }
                    break;
                case MODSRD_MSG_WIM_CLOSE_PENDING:
                    {
                    }
                    break;
                case MODSRD_MSG_WIM_CLOSING:
                    {
                    }
                    break;
                case MODSRD_MSG_WIM_CLOSED:
                    {
                    }
                    break;
                case MODSRD_MSG_THREAD_END_MINEANDINJECT:
                    {
                        // Marks MinedDrivers and starts MineAndInjectDriversDone without waiting.
                        m_currentOperationStatus = SreApiState.MinedDrivers;
                        if (MineAndInjectDriversDone != null)
                            MineAndInjectDriversDone.BeginInvoke(null, null);
                    }
                    break;
                case SREDRV_MSG_CREATE_DRIVERINFO_BEGIN:
                    {
                    }
                    break;
                case SREDRV_MSG_PARSE_DRIVER_INF_BEGIN:
                    {
                    }
                    break;
                case SREDRV_MSG_PARSE_DRIVER_INF_END:
                    {
                    }
                    break;
                case SREDRV_MSG_SRD_MISSING_DRIVERS_BEGIN:
                    {
                    }
                    break;
                case SREDRV_MSG_PROCESS_DRIVER_INF_FILE:
                    {
                    }
                    break;
                case SREDRV_MSG_PROCESS_SYMDRIVER_INF_FILE:
                    {
                    }
                    break;
                case SREDRV_MSG_DRIVER_FOUND:
                    {
                    }
                    break;
                case SREDRV_MSG_DRIVER_MINING_BEGIN:
                    {
                    }
                    break;
                case SREDRV_MSG_DRIVER_MINED:
                    {
                    }
                    break;
                case SREDRV_MSG_DRIVER_INJECT_BEGIN:
                    {
                    }
                    break;
                case SREDRV_MSG_DRIVER_INJECTED:
                    {
                    }
                    break;
                case MODSRD_MSG_FILE_COPY_CANCELLED:
                    {
                    }
                    break;
                case MODSRD_MSG_WIMGAPI_SCANNING:
                    {
                    }
                    break;
                case MODSRD_MSG_WIMGAPI_COMPRESS:
                    {
                    }
                    break;
                case MODSRD_MSG_WIMGAPI_ALIGNMENT:
                    {
                    }
                    break;
                case MODSRD_MSG_WIMGAPI_RETRY:
                    {
                    }
                    break;
                case MODSRD_MSG_WIMGAPI_SPLIT:
                    {
                    }
                    break;
                case MODSRD_MSG_WIMGAPI_FILEINFO:
                    {
                    }
                    break;
                case MODSRD_MSG_WIMGAPI_INFO:
                    {
                    }
                    break;
                case MODSRD_MSG_WIMGAPI_WARNING:
                    {
                    }
                    break;
                case MODSRD_MSG_WIMGAPI_CHK_PROCESS:
                    {
                    }
                    break;
                case MODSRD_MSG_PLUGIN_NOTIFY:
                    {
                    }
                    break;
                case MODSRD_MSG_SRD_INFO_DATA:
                    {
                    }
                    break;
                #endregion
            }
            // Runs after every message, whether or not it had a case.
            if (Cancel) {
                uMsgRetValue = MODSRD_RET_CANCEL;
            }
        }

        /// <summary>
        /// Pushes the settings to the engine in a fixed order and then saves. Static network
        /// settings are sent only for a recovery disk without a dynamic address. Remote-access
        /// settings are sent only when both user name and password are non-empty. Auto-start flags
        /// are always sent. The engine's THREAD_END_SAVESESSION message later sets SavedSession.
        /// </summary>
        public void SaveSession(bool commitChanges, ModifiableSrdSettings settings)
        {
            if (settings.IsCreatingRecoveryDisk && !settings.NetworkOptions.IsUsingDynamicIp)
                SaveNetworkSettings(settings);

            SetAutoStartNetworking(settings.NetworkOptions.IsAutoStartNetworkServices);

            if (!string.IsNullOrEmpty(settings.PcAnywhereOptions.UserName) && !string.IsNullOrEmpty(settings.PcAnywhereOptions.Password))
                SavePcAnywhereSettings(settings);

            SetAutoStartPcAnywhere(settings.IsAutoStartPcAnywhere);

            // This changes the caller's settings object: when not fetching from the Windows
            // firewall, the flag is forced off before it is sent.
            if (!settings.FirewallOptions.IsFetchFromWindowsFirewallSettings)
                settings.FirewallOptions.IsWindowsFirewallActive = false;
            SaveFirewallSettings(settings);

            var defaults = settings.DefaultOptions;
            // All three defaults must be present; if any one is null, none of them is sent.
            if (defaults.DefaultDisplayLanguage != null && defaults.DefaultKeyboardLayout != null && defaults.DefaultTimeZone != null)
            {
                SetLanguage(defaults.DefaultDisplayLanguage.Item.Value);
                SetKeyboard(defaults.DefaultKeyboardLayout.Item.Value);
                SetTimeZone(defaults.DefaultTimeZone.Item.Value);
            }

            m_SreApiClass.SreSaveSession(commitChanges ? 1 : 0);
        }
        
        #region OpenSession

        public void WriteSession(ModifiableSrdSettings settings)
        {
            // With null settings, all three arguments stay empty strings.
            string drive = "";
            string isoName = "";
            string diskLabel = "";

            if (settings != null)
            {
                // For CD or USB, the drive and label are taken. If the ISO flag is also set, the
                // ISO name is added and the label is taken again from the same field, so both
                // drive and ISO name reach the engine.
                if (settings.WritableDeviceOptions.IsWritingToCd || settings.WritableDeviceOptions.IsWritingToUSB)
                {
                    drive = settings.WritableDeviceOptions.Drive;
                    diskLabel = settings.WritableDeviceOptions.Label;
                }
            }

            if (settings != null && settings.WritableDeviceOptions.IsWritingToIso)
            {
                isoName = settings.WritableDeviceOptions.IsoName;
                diskLabel = settings.WritableDeviceOptions.Label;
            }
            
            m_SreApiClass.SreWriteSession(drive, isoName, diskLabel);
        }

        public void WriteSession(string writableMedia, string isoName, string diskLabel)
        {
            // Sends the arguments as given, with no checks.
            m_SreApiClass.SreWriteSession(writableMedia, isoName, diskLabel);
        }
        private void UpdatePathsAfterSrdSelected()
        {
            // Reads the same three paths that STAGING_READY delivers, but leaves
            // m_currentOperationStatus unchanged.
            var stagingInfo = m_SreApiClass.CurrentSrdInfo;

            this.m_sPathRoot = stagingInfo.sPathRoot;
            this.m_sPathSrdImage = stagingInfo.sPathSrdImage;
            this.m_sPathWimContent = stagingInfo.sPathWimContent;
        }

        #endregion

        public void CloseSession()
        {
            m_SreApiClass.SreCloseSession();                        
        }

        public List<string> GetCdDrives()
        {
            var cdDrives = new List<string>();
            // Works without the engine: it lists CD-ROM drives from DriveInfo by root name, such
            // as "D:\", in the order the system returns them.
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.DriveType == DriveType.CDRom)
                    cdDrives.Add(drive.Name);
            }
            return cdDrives;
        }

        #endregion
      

        #region View Models

            #region View Models for columns with special views
                #region progress bars

		        /// <summary>
		        /// Progress snapshot passed to ShowProgressUpdated. Operation and Text are fixed at
		        /// construction, while MaxValue and CurrentValue can be changed by the receiver.
		        /// </summary>
		        public class Progress
		        {
                    private string m_operation;
                    private string m_text;
                    private int m_maximumValue;
                    private int m_currentValue;

                    public string Operation
                    {
                        get { return m_operation; }
                    }

                    public string Text
                    {
                        get { return m_text; }
                    }

                    public int MaxValue
                    {
                        get { return m_maximumValue; }
                        set { m_maximumValue = value; }
                    }

                    public int CurrentValue
                    {
                        get { return m_currentValue; }
                        set { m_currentValue = value; }
                    }

			        public Progress(string operation, string text, int max, int current)
			        {
				        m_operation = operation;
				        m_text = text;
                        MaxValue = max;
                        CurrentValue = current;
			        }
		        }

		        #endregion

                #region error

		        /// <summary>
		        /// Read-only error report built by the handler from the current status name and the
		        /// engine's code and description.
		        /// </summary>
		        public class Error
		        {
			        private string m_operation;
                    private uint m_errorCode;
			        private string m_errorText;
			        
			        public string Operation
			        {
				        get { return m_operation; }
			        }

                    public uint ErrorCode
			        {
                        get { return m_errorCode; }
			        }
			        
			        public string ErrorText
			        {
				        get { return m_errorText; }
			        }

                    public Error(string operation, uint errorCode, string errorText)
			        {
				        m_operation = operation;
                        m_errorCode = errorCode;
				        m_errorText = errorText;
			        }
		        }

		        #endregion 
            #endregion 

        /// <summary>
        /// Copies the engine's adapter data into strings at construction. The setters change only
        /// this copy and never reach the engine.
        /// </summary>
        public class NicInformation
        {
            private NicInfo m_Nic;
            private string m_NetworkAdaptor;
            private string m_NetworkAdaptorGuid;
            private string m_Description;
            private string m_IpAddress;
            private string m_Gateway;
            private string m_SubNet;
            private string m_Dns;
            private string m_MacAddress;

            public NicInformation(NicInfo nic)
            {
                m_Nic = nic;
                // Sends the description and GUID to debug output for each adapter that is wrapped.
                ProtectorUtils.OutputDebugInfo("Nic description: " + nic.sDescription);
                ProtectorUtils.OutputDebugInfo("Nic guid: " + nic.sGuid);

                // Both m_NetworkAdaptor and m_Description come from sDescription.
                m_NetworkAdaptor = nic.sDescription;
                m_NetworkAdaptorGuid = nic.sGuid;
                m_Description = nic.sDescription;
                // Each address is turned into text and reparsed by ChangeToIPAddress before being
                // stored.
                m_IpAddress = ChangeToIPAddress(nic.Ip.ToString());
                m_Gateway = ChangeToIPAddress(nic.Gateway.ToString());
                m_SubNet = ChangeToIPAddress(nic.Subnet.ToString());
                m_Dns = ChangeToIPAddress(nic.Dns1.ToString());
                m_MacAddress = nic.sMacAddress;
            }
            private string ChangeToIPAddress(string currentIPAddress)
            {
                IPAddress iPAddress = IPAddress.None;

                if (IPAddress.TryParse(currentIPAddress, out iPAddress))
                    return iPAddress.ToString();
                else
                    return IPAddress.None.ToString();
            }

            public override string ToString()
            {
                // The description is returned, so lists and combo boxes show the adapter by its
                // description.
                return this.m_NetworkAdaptor;
            }

            public string NetworkAdaptor
            {
                get { return m_NetworkAdaptor; }
                set { m_NetworkAdaptor = value; }
            }

            public string NetworkAdaptorGuid
            {
                get { return m_NetworkAdaptorGuid; }
                set { m_NetworkAdaptorGuid = value; }
            }

            public string IpAddress
            {
                get { return m_IpAddress; }
                set { m_IpAddress = value; }
            }

            public string Gateway
            {
                get { return m_Gateway; }
                set { m_Gateway = value; }
            }

            public string SubNet
            {
                get { return m_SubNet; }
                set { m_SubNet = value; }
            }

            public string Dns
            {
                get { return m_Dns; }
                set { m_Dns = value; }
            }

            public string MacAddress
            {
                get { return this.m_MacAddress; }
                set { this.m_MacAddress = value; }
            }
        }

        #endregion //ViewModels
    }
}
