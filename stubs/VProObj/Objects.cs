// Stand-in for the backup engine's object model (VProObj): the behaviour of the objects that jobs use.
// The engine itself cannot be had; these objects hold their state in memory and read this machine's file systems.
using System;
using System.Collections.Generic;
using System.IO;

namespace VProObj
{
    public partial class VolumeClass : IAlertee
    {
        /// <summary>A volume of this machine, read from its file system.</summary>
        public static VolumeClass FromDrive(DriveInfo drive)
        {
            var v = new VolumeClass();
            v.ID = drive.Name;
            v.MountPoint = drive.Name;
            v.Valid = drive.IsReady;
            v.Mounted = drive.IsReady;
            v.Snapable = drive.IsReady;
            string system = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
            v.System = drive.Name == (string.IsNullOrEmpty(system) ? "/" : Path.GetPathRoot(system));
            v.UsageType = drive.Name.TrimEnd('/', '\\').EndsWith("efi", StringComparison.OrdinalIgnoreCase) ? "efi system" : "basic data";
            if (drive.IsReady)
            {
                v.Label = drive.VolumeLabel;
                v.FileSystem = drive.DriveFormat;
                v.Size = (ulong)drive.TotalSize;
                v.FreeSpace = (ulong)drive.AvailableFreeSpace;
                v.SizeMB = (int)(drive.TotalSize >> 20);
                v.FreeSpaceMB = (int)(drive.AvailableFreeSpace >> 20);
            }
            v.DisplayName = string.IsNullOrEmpty(v.Label) || v.Label == drive.Name ? drive.Name : drive.Name + " (" + v.Label + ")";
            v.Images = new object[0];
            v.Segments = new object[0];
            v.VolumeTagInclusive = v.VolumeTagExclusive = "";
            return v;
        }

        public Image LastImage
        {
            get { return Images != null && Images.Length > 0 ? (Image)Images[Images.Length - 1] : null; }
            set { }
        }

        public int ImageCount { get { return Images == null ? 0 : Images.Length; } set { } }

        public bool IsID(object id) { return string.Equals(ID, Convert.ToString(id), StringComparison.OrdinalIgnoreCase); }
    }

    public partial class FolderLocationClass
    {
        public FolderLocationClass() { Extension = ".v2i"; }

        public string DisplayFilename
        {
            get { return string.IsNullOrEmpty(FileSpec) ? Path : global::System.IO.Path.Combine(Path ?? "", FileSpec + Extension); }
            set { Parse(value); }
        }

        public string NextFilename { get { return DisplayFilename; } set { } }

        public void Parse(object text)
        {
            string s = Convert.ToString(text) ?? "";
            if (global::System.IO.Path.HasExtension(s))
            {
                Path = global::System.IO.Path.GetDirectoryName(s);
                FileSpec = global::System.IO.Path.GetFileNameWithoutExtension(s);
                Extension = global::System.IO.Path.GetExtension(s);
            }
            else Path = s;
        }

        public IImageLocation Copy() { return (IImageLocation)MemberwiseClone(); }
    }

    public partial class ImageJobClass
    {
        readonly Dictionary<string, IImageLocation> locations = new Dictionary<string, IImageLocation>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, CommandFile> commandFiles = new Dictionary<string, CommandFile>();

        public ImageJobClass() { Enabled = true; Volumes = new object[0]; EventMonitors = new object[0]; OffsiteCopyLocations = new object[0]; Description = ""; }

        string password;

        /// <summary>A password protects the job's images; the engine keeps it as its images' header does, hashed.</summary>
        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                PasswordProtected = !string.IsNullOrEmpty(value);
                EncryptedPassword = PasswordProtected ? HashPassword(value) : null;
            }
        }

        /// <summary>A password in the engine's encrypted form: its SHA-256, as hex.</summary>
        public static string HashPassword(string password)
        {
            using (var sha = System.Security.Cryptography.SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password))).Replace("-", "");
        }

        /// <summary>The location of one volume's images; the job's common location when none was set for the volume.</summary>
        public IImageLocation get_Location(object volumeId)
        {
            IImageLocation loc;
            if (locations.TryGetValue(Convert.ToString(volumeId) ?? "", out loc)) return loc;
            if (locations.TryGetValue("", out loc)) return loc;
            foreach (var l in locations.Values) return l;
            return null;
        }

        public void set_Location(object volumeId, object location)
        {
            locations[Convert.ToString(volumeId) ?? ""] = (IImageLocation)location;
        }

        public string get_Filename(object volumeId)
        {
            string vol = Convert.ToString(volumeId) ?? "";
            foreach (char c in Path.GetInvalidFileNameChars()) vol = vol.Replace(c, '_');
            return Environment.MachineName + "_" + vol.Trim('_', ':', '\\', '/') + "_" + (DisplayName ?? ID);
        }

        public string get_DisplayFilename(object volumeId)
        {
            var loc = get_Location(volumeId);
            return Path.Combine(loc == null ? "" : loc.Path ?? "", get_Filename(volumeId) + ".v2i");
        }

        public CommandFile get_CommandFile(object phase)
        {
            CommandFile f;
            return commandFiles.TryGetValue(Convert.ToString(phase), out f) ? f : null;
        }

        public void set_CommandFile(object phase, object file) { commandFiles[Convert.ToString(phase)] = (CommandFile)file; }

        public ImageJob Copy() { return (ImageJob)MemberwiseClone(); }
    }

    public partial class AgentLicenseClass
    {
        /// <summary>No licence is installed: the engine answers unlicensed and expired.</summary>
        public AgentLicenseClass() { LicenseInstalled = false; TrialVersion = false; Expired = true; SerialNumber = ""; LicenseType = ""; InstalledLicenseType = ""; }
    }
}

namespace VProObj
{
    public partial class PolicyListClass
    {
        readonly List<IAlertPolicy> policies = new List<IAlertPolicy>();

        public System.Collections.IEnumerator GetEnumerator() { return policies.GetEnumerator(); }

        public void Add(IAlertPolicy policy) { policies.Add(policy); }
    }

    public partial class VolumeClass : IDestinationVolume
    {
        /// <summary>The System.IO.DriveType of its drive, as a number; set where the volume is a destination's.</summary>
        public object DriveType { get; set; }
    }
}
