// Stand-in for the backup engine's automation root (VProAuto.ProtectorAuto): checks where images, copies and
// restores go, on this machine's drives (mount points), as the engine's errors the console handles.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using VProObj;

namespace VProAuto
{
    public partial class ProtectorAutoClass
    {
        const int FileExists = unchecked((int)0x80070050), DiskFull = unchecked((int)0x80070070),
            NetworkPathNotFound = unchecked((int)0x80070035), ImageFileNotFound = unchecked((int)0xE7D1000E);

        /// <summary>The drive a path (taken from the current folder when relative) lies on: the one with the longest
        /// mount point the full path starts with.</summary>
        static DriveInfo DriveOf(string path)
        {
            Func<string, string> folder = p => p.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = folder(Path.GetFullPath(path));
            return DriveInfo.GetDrives().Where(d => full.StartsWith(folder(d.Name), StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(d => d.Name.Length).First();
        }

        /// <summary>Checks a location in the constraints' context: a valid full path (an FTP address for FTP) on a
        /// share that answers; it is there, unless the context is one that creates it; a file to find is there
        /// and one to save is not; its drive has RequiredSizeMB free.</summary>
        public void ValidateLocation(object location, object constraints)
        {
            CheckConnected();
            string path = ((IImageLocation)location).Path;
            var c = (LocationConstraints)constraints;
            if (location is IFtpLocation)
            {
                if (!Uri.IsWellFormedUriString(path, UriKind.Absolute)) throw new ArgumentException("The FTP address \"" + path + "\" is not valid.");
                return;
            }
            if (string.IsNullOrEmpty(path) || !Path.IsPathRooted(path) || path.Any(ch => ch < ' ' || "<>\"|?*".IndexOf(ch) >= 0))
                throw new ArgumentException("The path \"" + path + "\" is not a valid full path.");
            DriveInfo drive = DriveOf(path);
            string[] unc = path.StartsWith(@"\\") ? path.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries) : null;
            if (unc != null && (unc.Length < 2 || !Directory.Exists(@"\\" + unc[0] + @"\" + unc[1])))
                throw new COMException("The network path " + path + " was not found.", NetworkPathNotFound);
            if (!Directory.Exists(path) && !File.Exists(path) && c.Context != eLOCATION_CONTEXT.eLOCATION_CONTEXT_CREATE && c.Context != eLOCATION_CONTEXT.LC_CONTEXT_CREATE_FOLDER)
                throw new DirectoryNotFoundException("The folder " + path + " does not exist.");
            string file = string.IsNullOrEmpty(c.Filename) ? null : Path.Combine(path, c.Filename);
            if (c.Context == eLOCATION_CONTEXT.eLOCATION_CONTEXT_FIND && file != null && !File.Exists(file))
                throw new COMException("The file " + file + " was not found.", ImageFileNotFound);
            if (c.Context == eLOCATION_CONTEXT.eLOCATION_CONTEXT_SAVE && file != null && File.Exists(file))
                throw new COMException("The file " + file + " exists.", FileExists);
            if (c.RequiredSizeMB > 0 && drive.AvailableFreeSpace >> 20 < c.RequiredSizeMB)
                throw new COMException("There is not enough space on " + drive.Name + " for " + c.RequiredSizeMB + " MB.", DiskFull);
        }

        /// <summary>A drive can be copied to destinations of this machine that hold its used space.</summary>
        public void ValidateCopyDestination(object sourceVolumeId, object destinationIds)
        {
            var source = get_Volume(sourceVolumeId) as Volume;
            if (source == null) throw new ArgumentException("The drive " + sourceVolumeId + " is not on this computer.");
            CheckDestinations(destinationIds, source.Size - source.FreeSpace);
        }

        /// <summary>A recovery point can be restored to destinations of this machine that hold its volume's minimum size.</summary>
        public void ValidateRestoreDestination(object restoreJob, object destinationIds)
        {
            CheckDestinations(destinationIds, ((IRestoreJob3)restoreJob).MinVolumeSize);
        }

        void CheckDestinations(object destinationIds, ulong requiredBytes)
        {
            var ids = destinationIds as object[];
            if (ids == null || ids.Length == 0) throw new ArgumentException("No destination is selected.");
            ulong size = 0;
            foreach (object id in ids)
            {
                var destination = get_Destination(id) as Destination;
                if (destination == null) throw new ArgumentException("The destination " + id + " is not on this computer.");
                size += destination.Size;
            }
            if (size < requiredBytes) throw new COMException("The destination is too small: " + (requiredBytes >> 20) + " MB are needed.", DiskFull);
        }

        /// <summary>The volume of the drive the location's path lies on, with that drive's type.</summary>
        public object GetDestinationVolume(object location)
        {
            DriveInfo drive = DriveOf(((IImageLocation)location).Path);
            var volume = (VolumeClass)get_Volume(drive.Name);
            volume.DriveType = (int)drive.DriveType;
            return volume;
        }

        /// <summary>A volume is a backup location while a job's destination folder lies on its drive.</summary>
        public bool IsBackupLocation(object volumeId)
        {
            return DestinationFolders().Any(f => string.Equals(DriveOf(f).Name, Convert.ToString(volumeId), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The type (System.IO.DriveType) of the drive a path lies on.</summary>
        public object GetDriveTypeFromPath(object path) { return (int)DriveOf(Convert.ToString(path)).DriveType; }
    }
}
