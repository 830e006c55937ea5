using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using RPAM;
using Security;

namespace MIBELIX.MessageObjectProcessor
{
    /// <summary>
    /// One recovery point image file, read and mounted through RPAM.
    /// </summary>
    public class V2iFile
    {
        private const string BackupInformationFolder = "Backup Information";
        private const string ExchangeInfoFileName = "ExchangeInfo.xml";
        private const string SharePointInfoFileName = "spsinfo.xml";
        private readonly IV2iImageInfo imageInfo;
        private readonly List<string> mountPointPathList = new List<string>();
        private IMount mount;
        private string password = string.Empty;

        public V2iFile(IV2iImageInfo imageInfo)
        {
            this.imageInfo = imageInfo;
        }

        public string Name { get { return imageInfo.FilePath; } }
        public DateTime BackupTime { get { return imageInfo.CreationTime; } }
        public string ComputerName { get { return ((IV2iExposedHeaders)imageInfo.ExposedHeaders).MachineName; } }
        public string JobInstanceId { get { return imageInfo.JobInstanceId; } }
        public string SerialNumber { get { return imageInfo.SerialNumber; } }
        public string VolumeLabel { get { return imageInfo.VolumeLabel; } }
        public bool PasswordProtectedImage { get { return imageInfo.IsEncrypted; } }
        public bool MountInProgress { get; private set; }
        public uint MountResultCode { get; private set; }
        public bool Mounted { get { return mount != null; } }
        public string MountedPath { get { return mount == null ? string.Empty : mount.Mountpoint; } }

        /// <summary>Original paths the image answers for; "*:\" stands for any path.</summary>
        public List<string> MountPointPathList { get { return mountPointPathList; } }

        /// <summary>True when the volume was mounted on a folder rather than a drive root.</summary>
        public bool MountPointExist
        {
            get { return !string.IsNullOrEmpty(VolumeLabel) && VolumeLabel.TrimEnd('\\').Length > 2; }
        }

        /// <summary>Checks that the image file is still there and its header readable; throws otherwise.</summary>
        public void Initialize()
        {
            if (!File.Exists(Name))
                throw new FileNotFoundException("Recovery point file not found", Name);
            DebugController.OutputDebugInfo(string.Format("V2iFile::Initialize: '{0}' of {1}, {2}", Name, ComputerName, BackupTime));
        }

        /// <summary>
        /// True when the password opens the image; it is then kept for later mounts. A file system
        /// that cannot be read throws FileSystemNotSupportedException.
        /// </summary>
        public bool VerifyPassword(SecureString pwd)
        {
            string plain = StringOperations.ToPlainString(pwd);
            try
            {
                new MountContainerClass().Mount(Name, plain).Dismount();
            }
            catch (COMException e)
            {
                if ((uint)e.ErrorCode == FileSystemNotSupportedException.ERROR_HRESULT_REFS_FILESYSTEM_NOT_SUPPORTED)
                    throw new FileSystemNotSupportedException((uint)e.ErrorCode, e.Message);
                return false;
            }
            password = plain;
            return true;
        }

        /// <summary>Mounts the image; true when MountedPath is ready. A failure leaves its HRESULT in MountResultCode.</summary>
        public bool Mount()
        {
            if (mount != null)
                return true;
            MountInProgress = true;
            try
            {
                mount = new MountContainerClass().Mount(Name, password);
                MountResultCode = 0;
                DebugController.OutputDebugInfo(string.Format("V2iFile::Mount: '{0}' mounted at '{1}'", Name, mount.Mountpoint));
            }
            catch (COMException e)
            {
                MountResultCode = (uint)e.ErrorCode;
                DebugController.OutputDebugInfo(string.Format("V2iFile::Mount: '{0}' failed, {1}", Name, e.Message));
            }
            finally
            {
                MountInProgress = false;
            }
            return mount != null;
        }

        public void Dismount()
        {
            if (mount == null)
                return;
            IMount mounted = mount;
            mount = null;
            RecoveryPointMountDriver.Instance.Dismount(mounted.Mountpoint);
        }

        public string GetExchangeInfoFilePath()
        {
            return BackupInformationFile(ExchangeInfoFileName);
        }

        public string GetSharePointFilePath()
        {
            return BackupInformationFile(SharePointInfoFileName);
        }

        /// <summary>The file in the mounted image's backup information folder, or empty when absent.</summary>
        private string BackupInformationFile(string fileName)
        {
            if (!Mounted)
                return string.Empty;
            string path = Path.Combine(Path.Combine(MountedPath, BackupInformationFolder), fileName);
            return File.Exists(path) ? path : string.Empty;
        }
    }
}
