// Stand-in for the recovery-point access and mount COM library (RPAM), which cannot be had here.
// A recovery point image file (.v2i/.iv2i) is a zip archive: the entry "image.ini" holds the
// image's header (key=value lines: Machine, Time, Label, Serial, Job, Password as SHA-256 hex),
// every other entry is a file of the backed-up volume. Mounting extracts the volume to a folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace RPAM
{
    [Flags]
    public enum eADDLOCATIONTYPE
    {
        LTYPE_VIRTUALIMAGE_OS = 1,
        LTYPE_SINGLE_SESSION = 2
    }

    public interface IV2iExposedHeaders
    {
        string MachineName { get; }
    }

    public interface IV2iImageInfo
    {
        string FilePath { get; }
        string ImageName { get; }
        object ExposedHeaders { get; }
        DateTime CreationTime { get; }
        string VolumeLabel { get; }
        string SerialNumber { get; }
        string JobInstanceId { get; }
        bool IsEncrypted { get; }
    }

    public interface IMount
    {
        string Mountpoint { get; }
        string SymbolicLink { get; }
        string ImagePath { get; }
        void Dismount();
    }

    public interface RPAMConfiguration
    {
        object StorageLocations { get; set; }
        void AddLocationEx(string location, eADDLOCATIONTYPE type);
        object GetImageInfo(string computer, string domain, string location, string a, string b, string c, string d, DateTime from, DateTime to);
        object GetImageInfoFromUrl(string url);
        void AddPassword(string password);
    }

    public interface MountContainer
    {
        object MountedImages { get; }
        IMount Mount(string imagePath, string password);
    }

    public class RPAMConfigurationClass : RPAMConfiguration
    {
        private readonly List<KeyValuePair<string, eADDLOCATIONTYPE>> locations = new List<KeyValuePair<string, eADDLOCATIONTYPE>>();
        internal static readonly List<string> Passwords = new List<string>();

        public object StorageLocations
        {
            get { return locations.Select(l => l.Key).ToArray(); }
            set { locations.Clear(); }
        }

        public void AddLocationEx(string location, eADDLOCATIONTYPE type)
        {
            locations.RemoveAll(l => l.Key == location);
            locations.Add(new KeyValuePair<string, eADDLOCATIONTYPE>(location, type));
        }

        public void AddPassword(string password)
        {
            lock (Passwords)
                if (!Passwords.Contains(password))
                    Passwords.Add(password);
        }

        public object GetImageInfo(string computer, string domain, string location, string a, string b, string c, string d, DateTime from, DateTime to)
        {
            List<IV2iImageInfo> found = new List<IV2iImageInfo>();
            foreach (KeyValuePair<string, eADDLOCATIONTYPE> loc in locations)
            {
                if (!Directory.Exists(loc.Key))
                    continue;
                SearchOption depth = (loc.Value & eADDLOCATIONTYPE.LTYPE_SINGLE_SESSION) != 0 ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories;
                foreach (string file in Directory.GetFiles(loc.Key, "*", depth).Where(V2iImageInfo.IsImageName))
                {
                    V2iImageInfo image = V2iImageInfo.Read(file);
                    if (image != null && image.CreationTime >= from && image.CreationTime <= to &&
                        (string.IsNullOrEmpty(computer) || string.Equals(computer, image.MachineName, StringComparison.OrdinalIgnoreCase)))
                        found.Add(image);
                }
            }
            return found.Count == 0 ? null : found.ToArray();
        }

        public object GetImageInfoFromUrl(string url)
        {
            return File.Exists(url) && V2iImageInfo.IsImageName(url) ? V2iImageInfo.Read(url) : null;
        }
    }

    /// <summary>The header of one image file.</summary>
    internal sealed class V2iImageInfo : IV2iImageInfo, IV2iExposedHeaders
    {
        internal const string HeaderEntry = "image.ini";
        private Dictionary<string, string> header;

        public string FilePath { get; private set; }
        public string ImageName { get { return Path.GetFileName(FilePath); } }
        public object ExposedHeaders { get { return this; } }
        public string MachineName { get { return Value("Machine"); } }
        public DateTime CreationTime { get { return DateTime.Parse(Value("Time"), System.Globalization.CultureInfo.InvariantCulture); } }
        public string VolumeLabel { get { return Value("Label"); } }
        public string SerialNumber { get { return Value("Serial"); } }
        public string JobInstanceId { get { return Value("Job"); } }
        public bool IsEncrypted { get { return Value("Password").Length > 0; } }

        private string Value(string key)
        {
            string value;
            return header.TryGetValue(key, out value) ? value : string.Empty;
        }

        internal static bool IsImageName(string path)
        {
            string ext = Path.GetExtension(path).ToLowerInvariant();
            return ext == ".v2i" || ext == ".iv2i";
        }

        /// <summary>Null when the file is no readable image.</summary>
        internal static V2iImageInfo Read(string path)
        {
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(path))
                {
                    ZipArchiveEntry entry = zip.GetEntry(HeaderEntry);
                    if (entry == null)
                        return null;
                    V2iImageInfo info = new V2iImageInfo { FilePath = Path.GetFullPath(path), header = new Dictionary<string, string>() };
                    using (StreamReader reader = new StreamReader(entry.Open()))
                        for (string line; (line = reader.ReadLine()) != null;)
                        {
                            int eq = line.IndexOf('=');
                            if (eq > 0)
                                info.header[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                        }
                    return info;
                }
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        internal bool Accepts(string password)
        {
            if (!IsEncrypted)
                return true;
            using (SHA256 sha = SHA256.Create())
            {
                string hash = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty))).Replace("-", "");
                return string.Equals(hash, Value("Password"), StringComparison.OrdinalIgnoreCase);
            }
        }
    }

    public class MountContainerClass : MountContainer
    {
        /// <summary>HRESULT of a wrong or missing password.</summary>
        public const int E_INVALID_PASSWORD = unchecked((int)0x80070056);
        /// <summary>HRESULT of a file that is no image.</summary>
        public const int E_NOT_AN_IMAGE = unchecked((int)0x8007000D);
        private static readonly List<MountedImage> mounts = new List<MountedImage>();

        public object MountedImages
        {
            get { lock (mounts) return mounts.Cast<IMount>().ToArray(); }
        }

        /// <summary>
        /// Extracts the image's volume into a new folder and returns the mount. The given password,
        /// or one added to the configuration, must open an encrypted image.
        /// </summary>
        public IMount Mount(string imagePath, string password)
        {
            V2iImageInfo info = V2iImageInfo.Read(imagePath);
            if (info == null)
                throw new COMException("Not a recovery point image: " + imagePath, E_NOT_AN_IMAGE);
            bool accepted = info.Accepts(password);
            lock (RPAMConfigurationClass.Passwords)
                accepted = accepted || RPAMConfigurationClass.Passwords.Any(info.Accepts);
            if (!accepted)
                throw new COMException("The password is not correct.", E_INVALID_PASSWORD);
            string folder = Path.Combine(Path.GetTempPath(), "rpam", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (ZipArchive zip = ZipFile.OpenRead(imagePath))
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    if (entry.FullName == V2iImageInfo.HeaderEntry)
                        continue;
                    string target = Path.Combine(folder, entry.FullName.Replace('\\', '/'));
                    if (entry.FullName.EndsWith("/"))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            MountedImage mount = new MountedImage(folder + Path.DirectorySeparatorChar, info.FilePath);
            lock (mounts)
                mounts.Add(mount);
            return mount;
        }

        private sealed class MountedImage : IMount
        {
            internal MountedImage(string mountpoint, string imagePath)
            {
                Mountpoint = mountpoint;
                ImagePath = imagePath;
            }

            public string Mountpoint { get; private set; }
            public string SymbolicLink { get { return Mountpoint; } }
            public string ImagePath { get; private set; }

            public void Dismount()
            {
                lock (mounts)
                    mounts.Remove(this);
                if (Directory.Exists(Mountpoint))
                    Directory.Delete(Mountpoint, true);
            }
        }
    }
}
