using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using MIBELIX.MIBELIXObjects;
using Microsoft.Win32;

namespace MIBELIX.MessageObjectProcessor
{
    public enum RTCFileStatus
    {
        Valid,
        NotFound,
        Corrupted
    }

    /// <summary>
    /// The run-time configuration (edition switches) from GranularRestore.rtc beside the program:
    /// section [GranularRestore], keys FilesAndFolders, ExchangeMail, SharePoint, DataDedupe with
    /// the values enabled or disabled.
    /// </summary>
    public static class RTCController
    {
        public const string RTCFileName = "GranularRestore.rtc";
        private const string Section = "GranularRestore";
        private static bool loaded;
        private static RTCFileStatus status;
        private static bool allowDedupe, allowFilesAndFolders, allowExchangeMail, allowSharePoint;

        public static RTCFileStatus RTCFileStatus { get { Load(); return status; } }
        public static bool AllowDedupe { get { Load(); return allowDedupe; } }
        public static bool AllowFilesAndFolders { get { Load(); return allowFilesAndFolders; } }
        public static bool AllowExchangeMail { get { Load(); return allowExchangeMail; } }
        public static bool AllowSharePoint { get { Load(); return allowSharePoint; } }

        private static void Load()
        {
            if (!loaded)
                LoadRTC();
        }

        public static void LoadRTC()
        {
            // Set first, so a missing or bad file is not re-read on every property access. Call
            // LoadRTC again to re-read it.
            loaded = true;
            // Every switch stays off unless the file loads as Valid.
            allowDedupe = allowFilesAndFolders = allowExchangeMail = allowSharePoint = false;
            string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RTCFileName);
            if (!File.Exists(fileName))
            {
                status = RTCFileStatus.NotFound;
                return;
            }
            ComConfig.Instance config = new ComConfig.InstanceClass();
            foreach (string key in new[] { "FilesAndFolders", "ExchangeMail", "SharePoint", "DataDedupe" })
                config.DefineItem(key, "", "disabled", ComConfig.ComValidatorType.EnumType_String, 0);
            try
            {
                // The header must appear as a whole line exactly as written. " [GranularRestore]"
                // with a leading space counts as Corrupted.
                if (Array.IndexOf(File.ReadAllLines(fileName), "[" + Section + "]") < 0)
                {
                    status = RTCFileStatus.Corrupted;
                    return;
                }
                config.LoadRtcEx(fileName, Section, false);
            }
            catch (IOException ex)
            {
                DebugController.OutputDebugInfo(ex.ToString());
                status = RTCFileStatus.Corrupted;
                return;
            }
            status = RTCFileStatus.Valid;
            allowFilesAndFolders = config.GetValueBoolean("FilesAndFolders");
            allowExchangeMail = config.GetValueBoolean("ExchangeMail");
            allowSharePoint = config.GetValueBoolean("SharePoint");
            allowDedupe = config.GetValueBoolean("DataDedupe");
        }
    }

    /// <summary>The installed product, as its setup recorded it in the registry.</summary>
    public static class BackupExecMgmtProvider
    {
        public const string ERUProductName = "Gardetec Granular Restore Option";
        private const string ProductKey = @"SOFTWARE\Gardetec\Granular Restore";

        public static string ProductName
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ProductKey))
                    return key == null ? string.Empty : key.GetValue("ProductName", string.Empty) as string;
            }
        }
    }

    public static class StartupCheckController
    {
        /// <summary>True when Outlook is registered on this computer.</summary>
        public static bool IsOutlookInstalled()
        {
            // Checks only the COM class registration, not which version is installed.
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"Outlook.Application\CLSID"))
                return key != null;
        }
    }

    public static class SharePointInfoHelper
    {
        /// <summary>Reads spsinfo.xml; null when it cannot be read.</summary>
        public static SPSInfo Load(string fileName)
        {
            try
            {
                // ReadWrite sharing lets the file be read while another process has it open for
                // writing.
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    return (SPSInfo)new XmlSerializer(typeof(SPSInfo)).Deserialize(stream);
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException || ex is UnauthorizedAccessException)
            {
                DebugController.OutputDebugInfo(ex.Message);
                return null;
            }
        }
    }

    /// <summary>
    /// Prepares a mail store of a mounted recovery point and starts the mail engine on it, on a
    /// worker thread, while the caller's thread keeps pumping messages.
    /// </summary>
    public static class ExchangeRepairThreadManager
    {
        /// <summary>
        /// Set by Stop on another thread and read by both Run and the worker.
        /// </summary>
        private static volatile bool stopRequested;

        /// <summary>Blocks until the store is opened or Stop is called.</summary>
        public static LoginInformation Run(RecoveryPoint recoveryPoint, StorageGroup storageGroup, MessageStore messageStore)
        {
            // Reset on each Run, so a Stop from an earlier run does not end this one. A Stop made
            // before Run is therefore lost.
            stopRequested = false;
            LoginInformation info = new LoginInformation();
            Thread worker = new Thread(() => Repair(info, recoveryPoint, storageGroup, messageStore)) { IsBackground = true };
            worker.Start();
            // Waits up to 50 ms at a time, then pumps messages so the caller's window stays
            // responsive.
            while (!stopRequested && !worker.Join(50))
                Application.DoEvents();
            // After Stop this returns at once. The worker may still be running and may fill in
            // info later.
            return info;
        }

        public static void Stop()
        {
            stopRequested = true;
        }

        private static void Repair(LoginInformation info, RecoveryPoint recoveryPoint, StorageGroup storageGroup, MessageStore messageStore)
        {
            try
            {
                Version version;
                ExchangeInfo exchangeInfo = recoveryPoint.ExchangeInformationFile;
                // The major version becomes the mail type: "14.3.123" gives 14. A missing or
                // unparsable version leaves the default.
                if (exchangeInfo != null && Version.TryParse(exchangeInfo._exchangeVersion, out version))
                    info.ExchangeMailType = (ExchangeMailType)version.Major;
                info.EdbFilePath = recoveryPoint.MapPath(messageStore._filename);
                if (!string.IsNullOrEmpty(messageStore._stmFilename))
                    info.StmFilename = recoveryPoint.MapPath(messageStore._stmFilename);
                // The store's own log path and prefix win over the storage group's when set.
                info.LogFilePath = recoveryPoint.MapPath(string.IsNullOrEmpty(messageStore._logPath) ? storageGroup._logPath : messageStore._logPath);
                info.LogFilePrefix = string.IsNullOrEmpty(messageStore._logPrefix) ? storageGroup._logPrefix : messageStore._logPrefix;
                info.VSSWriterPath = info.LogFilePath;
                ExchangePrivilageManager.EnableAccess(info);

                info.InitResult = ExchangeEngine.Instance.InitializeEngine(info.ExchangeMailType);
                // Stop is checked only here: a request made after the engine has started skips the
                // repair.
                if (info.InitResult == ErrorList.Success && !stopRequested)
                    info.RepairResult = ExchangeEngine.Instance.RepairStorageGroup(info.EdbFilePath, info.StmFilename,
                        info.VSSWriterPath, info.LogFilePath, info.LogFilePrefix, info.ExchangeMailType);
            }
            catch (PathMappingException ex)
            {
                DebugController.OutputDebugInfo(ex.ToString());
                // This overwrites InitResult even if the engine had already started.
                info.InitResult = ErrorList.FailedToMapPath;
            }
            catch (Exception ex)
            {
                DebugController.OutputDebugInfo(ex.ToString());
                info.InitResult = ErrorList.UnknownException;
            }
        }
    }
}
