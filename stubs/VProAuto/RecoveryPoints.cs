// Stand-in for the backup engine's automation root (VProAuto.ProtectorAuto): the recovery points on disk.
// The engine knows the images in its jobs' destination folders, and opens an image or system index file
// that the user picks. An image file is in the RPAM stand-in's format (a zip of the header "image.ini" and
// the volume's files; in the header, Label is the volume the image is of and FileSystem its file system); a system
// index (.sv2i) names a computer's volumes and the image file of each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using VProObj;

namespace VProAuto
{
    public partial class ProtectorAutoClass
    {
        const int FileNotFound = unchecked((int)0x80070002);
        const int NotAnImage = unchecked((int)0x8007000D);
        /// <summary>HRESULT of a wrong or missing image password.</summary>
        public const int InvalidPassword = unchecked((int)0x80070056);
        // Image files read so far, by full path, and the password hash of each encrypted one.
        readonly Dictionary<string, ImageClass> imageFiles = new Dictionary<string, ImageClass>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> imagePasswords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        static bool IsImageFile(string file)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            return ext == ".v2i" || ext == ".iv2i";
        }

        static IImageLocation At(IImageLocation location, string file)
        {
            IImageLocation at = location.Copy();
            at.Parse(file);
            return at;
        }

        /// <summary>The folders the jobs back up to.</summary>
        IEnumerable<string> DestinationFolders()
        {
            return imageJobs.SelectMany(j => (j.Volumes ?? new object[0]).Select(v => j.get_Location(v)))
                .Where(l => l != null && !string.IsNullOrEmpty(l.Path) && Directory.Exists(l.Path))
                .Select(l => Path.GetFullPath(l.Path)).Distinct(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>The images in the destination folders that no run of this engine recorded, by their volume.</summary>
        ILookup<string, ImageClass> ImagesInDestinations()
        {
            var recorded = new HashSet<string>(images.Values.SelectMany(l => l).Cast<Image>().Select(i => Path.GetFullPath(i.Filename)), StringComparer.OrdinalIgnoreCase);
            return DestinationFolders().SelectMany(Directory.GetFiles).Where(f => IsImageFile(f) && !recorded.Contains(f))
                .Select(f => ReadImage(f, null)).Where(i => i != null).ToLookup(i => i.OriginalDriveLetter, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>A volume that is not on this machine but has recovery points: known by its images only.</summary>
        static VolumeClass UnmountedVolume(string id, IEnumerable<ImageClass> images)
        {
            ulong size = images.Max(i => i.VolumeSize);
            return new VolumeClass
            {
                ID = id, MountPoint = id, DisplayName = id, Label = "", FileSystem = images.Select(i => i.SourceFSName).LastOrDefault(f => f.Length > 0) ?? "",
                Size = size, SizeMB = (int)(size >> 20), Images = new object[0], VolumeTagInclusive = "", VolumeTagExclusive = ""
            };
        }

        /// <summary>The image in the file, read from its header once; null when the file is no image.</summary>
        ImageClass ReadImage(string file, string id)
        {
            file = Path.GetFullPath(file);
            ImageClass image;
            if (imageFiles.TryGetValue(file, out image)) return image;
            var header = new Dictionary<string, string>();
            long volumeSize = 0;
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(file))
                {
                    ZipArchiveEntry entry = zip.GetEntry("image.ini");
                    if (entry == null) return null;
                    using (var reader = new StreamReader(entry.Open()))
                        for (string line; (line = reader.ReadLine()) != null;)
                            if (line.IndexOf('=') > 0) header[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
                    volumeSize = zip.Entries.Where(e => e != entry).Sum(e => e.Length);
                }
            }
            catch (InvalidDataException) { return null; }
            catch (IOException) { return null; }
            string value;
            DateTime time;
            DateTime.TryParse(header.TryGetValue("Time", out value) ? value : "", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out time);
            string hash = header.TryGetValue("Password", out value) ? value : "";
            image = new ImageClass
            {
                ID = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString("B") : id, Filename = file, DisplayFilename = file,
                Location = At(new FolderLocationClass(), file), Timestamp = time, Type = eIMAGE_TYPE.IMAGE_TYPE_FULL, State = eIMAGE_STATE.STATE_OK,
                OriginalDriveLetter = header.TryGetValue("Label", out value) ? value : "",
                JobID = header.TryGetValue("Job", out value) ? value : "", SourceFSName = header.TryGetValue("FileSystem", out value) ? value : "",
                UsageType = header.TryGetValue("UsageType", out value) ? value : "", Description = "", Size = (ulong)new FileInfo(file).Length,
                VolumeSize = (ulong)volumeSize, LogicalSectorSize = 512,
                Encryption = hash.Length > 0 ? eIMAGE_ENCRYPTION.IE_AES256 : eIMAGE_ENCRYPTION.IE_NONE
            };
            if (hash.Length > 0) imagePasswords[file] = hash;
            return imageFiles[file] = image;
        }

        /// <summary>The size of the file of the volume's recovery point with the given id.</summary>
        public ulong ImageFileSize(object volumeId, object imageId)
        {
            List<object> list;
            Image image = images.TryGetValue(Convert.ToString(volumeId), out list) ? list.Cast<Image>().FirstOrDefault(i => i.ID == Convert.ToString(imageId)) : null;
            if (image == null || !File.Exists(image.Filename)) throw new COMException("The recovery point " + imageId + " was not found.", FileNotFound);
            return (ulong)new FileInfo(image.Filename).Length;
        }

        /// <summary>Opens the image file at the location: the image the engine knows there, else the file read under the
        /// given id. An encrypted image opens with its password, typed or in the engine's encrypted form, which the image
        /// then holds as EncryptedPassword.</summary>
        public object LoadV2i(object location, object id, object password)
        {
            string file = ((IImageLocation)location).DisplayFilename;
            if (!File.Exists(file)) throw new COMException("The recovery point " + file + " was not found.", FileNotFound);
            file = Path.GetFullPath(file);
            Image image = images.Values.SelectMany(l => l).Cast<Image>().FirstOrDefault(i => string.Equals(Path.GetFullPath(i.Filename), file, StringComparison.OrdinalIgnoreCase))
                ?? ReadImage(file, Convert.ToString(id));
            if (image == null) throw new COMException("Not a recovery point image: " + file, NotAnImage);
            string hash, given = Convert.ToString(password) ?? "";
            if (imagePasswords.TryGetValue(file, out hash))
            {
                if (!string.Equals(given, hash, StringComparison.OrdinalIgnoreCase)
                    && !string.Equals(ImageJobClass.HashPassword(given), hash, StringComparison.OrdinalIgnoreCase))
                    throw new COMException("The password is not correct.", InvalidPassword);
                image.EncryptedPassword = hash;
            }
            return image;
        }

        /// <summary>The size in MB of the volume a conversion's image is of, read from the image.</summary>
        public uint GetVolumeSizeMBFromV2i(object volumeInfo)
        {
            string file = ((IP2vVolumeInfo)volumeInfo).SourceLocation.DisplayFilename;
            ImageClass image = File.Exists(file) ? ReadImage(file, null) : null;
            if (image == null) throw new COMException("Not a recovery point image: " + file, NotAnImage);
            return (uint)(image.VolumeSize >> 20);
        }

        /// <summary>Reads a system index: the computer's one disk, with a volume for each image it names (the volume the
        /// image is of, its drive letter and size); the virtual disks go beside the index.</summary>
        public object LoadSV2i(object location)
        {
            IImageLocation index = (IImageLocation)location;
            string file = Path.GetFullPath(index.DisplayFilename), folder = Path.GetDirectoryName(file);
            XElement system = XDocument.Load(file).Descendants("SystemRecoveryPointSDOInfo").First();
            object[] volumes = system.Descendants("SystemRecoveryPointVolumeInfo").Select(v =>
            {
                string imageFile = Path.Combine(folder, (string)v.Element("ImageFile"));
                ImageClass image = File.Exists(imageFile) ? ReadImage(imageFile, null) : null;
                if (image == null) throw new COMException("The recovery point " + imageFile + " was not found.", FileNotFound);
                return (object)new P2vVolumeInfoClass
                {
                    VolumeID = image.OriginalDriveLetter, DriveLetter = (string)v.Element("DriveLetter"), Label = image.OriginalDriveLetter,
                    CreationDate = image.Timestamp, SizeMB = (uint)(image.VolumeSize >> 20), SourceLocation = At(index, imageFile),
                    SourceEncryptedPassword = "", IncludeInVirtualDisk = true, LogicalSectorSize = 512
                };
            }).ToArray();
            var disk = new P2vDiskInfoClass { Volumes = volumes, Location = At(index, Path.Combine(folder, "Disk0.vmdk")) };
            return new P2vSystemInfoClass
            {
                ID = Guid.NewGuid().ToString("B").ToUpper(), ComputerName = (string)system.Element("ComputerName"), Disks = new object[] { disk },
                Sv2iFileLocation = index.Copy(), DestinationLocation = disk.Location.Copy()
            };
        }

        /// <summary>The newest system index in the destination folders; null when there is none.</summary>
        public string GetSV2iFilePath()
        {
            return DestinationFolders().SelectMany(d => Directory.GetFiles(d, "*.sv2i")).OrderBy(File.GetLastWriteTimeUtc).LastOrDefault();
        }
    }
}
