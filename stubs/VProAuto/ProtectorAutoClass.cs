// Stand-in for the backup engine's automation root (VProAuto.ProtectorAuto). The engine cannot be had here:
// this one serves this machine only, keeps its jobs, extension groups, history and events in memory per instance,
// answers unlicensed and refuses every licence key.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using VProObj;

namespace VProAuto
{
    public partial class ProtectorAutoClass
    {
        const int RpcServerUnavailable = -2147023174;
        const int LicenceRefused = -2147467259;
        readonly List<ImageJob> imageJobs = new List<ImageJob>();
        readonly List<IP2vSystemInfo> conversionJobs = new List<IP2vSystemInfo>();
        readonly List<FileBackup.ExtensionGroupClass> extensionGroups = new List<FileBackup.ExtensionGroupClass>();
        readonly List<EventLogRecord> events = new List<EventLogRecord>();
        readonly Dictionary<string, List<object>> images = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase);
        readonly NotificationHandlerMap notificationHandlers = new NotificationHandlerMap();
        string connectedComputer;

        static bool IsThisMachine(string host)
        {
            if (string.IsNullOrEmpty(host) || host == "." || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)
                || string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase)) return true;
            IPAddress ip;
            return IPAddress.TryParse(host, out ip) && IPAddress.IsLoopback(ip);
        }

        public void Connect(object host)
        {
            string name = Convert.ToString(host);
            if (!IsThisMachine(name)) throw new COMException("The engine on " + name + " cannot be reached.", RpcServerUnavailable);
            connectedComputer = Environment.MachineName;
        }

        public void ConnectEx(object host, object user, object password, object domain) { Connect(host); }

        public string ConnectedComputer { get { return connectedComputer; } set { } }

        void CheckConnected()
        {
            if (connectedComputer == null) throw new COMException("Not connected to an engine.", RpcServerUnavailable);
        }

        public object About
        {
            get
            {
                CheckConnected();
                var asm = typeof(ProtectorAutoClass).Assembly.GetName();
                return new AgentInfoClass { ProductName = asm.Name, ProductVersion = asm.Version.ToString() };
            }
            set { }
        }

        // Volumes are this machine's file systems, then the volumes of other recovery points in the destination folders,
        // with the images the engine made of each and those in the destination folders, oldest first.
        public object[] Volumes
        {
            get
            {
                CheckConnected();
                var onDisk = ImagesInDestinations();
                var volumes = DriveInfo.GetDrives().Select(VolumeClass.FromDrive).ToList();
                volumes.AddRange(onDisk.Select(g => g.Key).Where(id => id.Length > 0 && !volumes.Any(v => v.IsID(id))).Select(id => UnmountedVolume(id, onDisk[id])));
                return volumes.Select(v =>
                {
                    v.Segments = new object[] { new SegmentClass { ID = v.ID, DiskNumber = 0, SectorSize = 512, DeviceId = @"\\.\PhysicalDrive0" } };
                    List<object> list;
                    if (!images.TryGetValue(v.ID, out list)) list = new List<object>();
                    v.Images = list.Concat(onDisk[v.ID]).OrderBy(i => ((Image)i).Timestamp).ToArray();
                    return (object)v;
                }).ToArray();
            }
            set { }
        }

        public object get_Volume(object id)
        {
            return Volumes.Cast<Volume>().FirstOrDefault(v => string.Equals(v.ID, Convert.ToString(id), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Where a drive can be copied to: each volume of this machine (not those known only by their images),
        /// as an allocated partition of its one disk.</summary>
        public object[] Destinations
        {
            get
            {
                return Volumes.Cast<Volume>().Where(v => v.Mounted).Select(v => (object)new DestinationClass
                {
                    ID = v.ID, DisplayName = v.DisplayName, MountPoint = v.MountPoint, Allocated = true, Disk = 1,
                    Size = v.Size, SizeMB = v.SizeMB, LogicalSectorSize = 512
                }).ToArray();
            }
            set { }
        }

        public object get_Destination(object id) { return Destinations.Cast<Destination>().FirstOrDefault(d => d.ID == Convert.ToString(id)); }

        /// <summary>The drive letters no volume of this machine uses.</summary>
        public object[] AvailableDriveLetters
        {
            get
            {
                var used = Volumes.Cast<Volume>().Select(v => v.MountPoint.ToUpperInvariant()).ToList();
                return Enumerable.Range('C', 24).Select(c => (char)c + ":\\").Where(l => !used.Contains(l)).Cast<object>().ToArray();
            }
            set { }
        }

        public object[] ImageJobs { get { CheckConnected(); return imageJobs.Cast<object>().ToArray(); } set { } }

        public object get_ImageJob(object id)
        {
            return imageJobs.FirstOrDefault(j => j.ID == Convert.ToString(id));
        }

        public void AddImageJob(object job)
        {
            CheckConnected();
            var j = (ImageJob)job;
            if (string.IsNullOrEmpty(j.ID)) j.ID = Guid.NewGuid().ToString("B");
            imageJobs.RemoveAll(x => x.ID == j.ID);
            imageJobs.Add(j);
            Log(eEVENTLOG_TYPE.EVENTLOG_TYPE_INFORMATION, "Backup job \"" + j.DisplayName + "\" saved.");
        }

        public void RemoveImageJob(object id) { imageJobs.RemoveAll(x => x.ID == Convert.ToString(id)); }

        public void EnableImageJob(object id) { SetEnabled(id, true); }

        public void DisableImageJob(object id) { SetEnabled(id, false); }

        void SetEnabled(object id, bool enabled)
        {
            var j = get_ImageJob(id) as IImageJob2;
            if (j == null) throw new COMException("No such backup job.", RpcServerUnavailable);
            j.Enabled = enabled;
        }

        public void AddConversionJob(object job)
        {
            var j = (IP2vSystemInfo)job;
            if (string.IsNullOrEmpty(j.ID)) j.ID = Guid.NewGuid().ToString("B");
            conversionJobs.RemoveAll(x => x.ID == j.ID);
            conversionJobs.Add(j);
        }

        public object GetConversionJob(object id) { return conversionJobs.FirstOrDefault(x => x.ID == Convert.ToString(id)); }

        public object ConversionJobs { get { return conversionJobs.Cast<object>().ToArray(); } set { } }

        public void EnableConversionJob(object id) { var j = GetConversionJob(id) as IP2vSystemInfo2; if (j != null) j.Enabled = true; }

        public void DisableConversionJob(object id) { var j = GetConversionJob(id) as IP2vSystemInfo2; if (j != null) j.Enabled = false; }

        public object[] ExtensionGroups { get { return extensionGroups.Cast<object>().ToArray(); } set { } }

        public void AddExtensionGroup(object group) { extensionGroups.Add((FileBackup.ExtensionGroupClass)group); }

        public void RemoveExtensionGroup(object id) { extensionGroups.RemoveAll(g => g.Id == Convert.ToString(id)); }

        /// <summary>Runs a backup job now: writes one image file per volume into the job's destination folder,
        /// records it in the volume's history and logs an event; a file and folder job backs up its files into the
        /// catalog in its destination instead, a selector's group IDs standing for the extensions of the engine's
        /// groups of those IDs while it runs, as the job's preview takes them.</summary>
        public void RunJob(ImageJob job, eIMAGE_TYPE type)
        {
            CheckConnected();
            if (job == null || job.Volumes == null || job.Volumes.Length == 0) throw new COMException("The backup job has no volumes.", LicenceRefused);
            DateTime now = DateTime.UtcNow;
            foreach (object volumeId in job.Volumes)
            {
                var loc = job.get_Location(volumeId);
                if (loc == null || string.IsNullOrEmpty(loc.Path))
                {
                    Log(eEVENTLOG_TYPE.EVENTLOG_TYPE_ERROR, "Backup job \"" + job.DisplayName + "\" has no destination.");
                    throw new COMException("The backup job has no destination.", LicenceRefused);
                }
                Directory.CreateDirectory(loc.Path);
                if (job.Type == eIMAGE_TYPE.eIMAGE_TYPE_FILE_FOLDER)
                {
                    // Its volumes are those that hold its files, all backed up to the one destination: one run.
                    var fb = (FileBackup.FileBackup)((IImageJob3)job).FileBackup;
                    foreach (FileBackup.Selector sel in fb.GetSelectors())
                        foreach (object ext in sel.GetExtensionGroupIds().SelectMany(id => extensionGroups.Where(g => g.Id == Convert.ToString(id))).SelectMany(g => g.GetExtensions()))
                            sel.AddExtension(ext);
                    fb.UpdateCatalog(loc.Path);
                    foreach (FileBackup.Selector sel in fb.GetSelectors()) sel.ClearExtensions();
                    Log(eEVENTLOG_TYPE.EVENTLOG_TYPE_INFORMATION, "Files and folders of backup job \"" + job.DisplayName + "\" backed up to " + loc.Path);
                    break;
                }
                string file = Path.Combine(loc.Path, ((ImageJobClass)job).get_Filename(volumeId) + "_" + now.ToString("yyyyMMddHHmmss") + ".v2i");
                string root = Convert.ToString(volumeId);
                WriteImage(file, root, job, now);
                var image = new ImageClass
                {
                    ID = Guid.NewGuid().ToString("B"), JobID = job.ID, Timestamp = now, Type = type, State = eIMAGE_STATE.STATE_OK,
                    Reason = eIMAGE_REASON.IMAGE_MANUAL, Filename = file, DisplayFilename = file, Location = At(loc, file),
                    Size = (ulong)new FileInfo(file).Length, OriginalDriveLetter = root, Description = job.Description
                };
                List<object> list;
                if (!images.TryGetValue(root, out list)) images[root] = list = new List<object>();
                list.Add(image);
                Log(eEVENTLOG_TYPE.EVENTLOG_TYPE_INFORMATION, "Recovery point of " + root + " created: " + file);
            }
            var job2 = job as IImageJob2;
            if (job2 != null) job2.LastBackup = now;
            // Incrementals since the last full image of the set.
            if (job2 != null) job2.IncrementalIndex = type == eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL ? job2.IncrementalIndex + 1 : 0;
        }

        /// <summary>Writes the image as the mount library reads it: a zip of the header "image.ini" (with the job's
        /// password as the job keeps it, hashed) and the volume's top level (its folders, empty, and its small files;
        /// a stand-in keeps images small).</summary>
        static void WriteImage(string file, string root, ImageJob job, DateTime now)
        {
            using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                using (var w = new StreamWriter(zip.CreateEntry("image.ini").Open()))
                    w.Write("Machine=" + Environment.MachineName + "\nTime=" + now.ToString("s") + "\nLabel=" + root
                        + "\nJob=" + job.ID + "\nPassword=" + job.EncryptedPassword + "\n");
                if (!Directory.Exists(root)) return;
                foreach (string dir in Directory.EnumerateDirectories(root)) zip.CreateEntry(Path.GetFileName(dir) + "/");
                foreach (var f in new DirectoryInfo(root).EnumerateFiles().Where(f => f.Length <= 65536))
                    try { zip.CreateEntryFromFile(f.FullName, f.Name); }
                    catch (IOException) { }
                    catch (UnauthorizedAccessException) { }
            }
        }

        void Log(eEVENTLOG_TYPE type, string message)
        {
            events.Add(new EventLogRecordClass { RecordNumber = events.Count + 1, TimeGenerated = DateTime.UtcNow, EventType = type, Message = message });
        }

        /// <summary>The events after the given record number, newest first.</summary>
        public object[] get_EventLogRecords(object lastRecordNumber)
        {
            int last = Convert.ToInt32(lastRecordNumber);
            return events.Where(e => e.RecordNumber > last).Reverse().Cast<object>().ToArray();
        }

        // Licence: none installed; every key is refused.
        public object License { get { return new AgentLicenseClass(); } set { } }

        public object get_LicenseEx(object a0, object a1) { return new AgentLicenseClass(); }

        public void InstallLicenseEx(object a0, object a1, object key) { throw new COMException("The licence key is not valid.", LicenceRefused); }

        public void InstallSLICLicenseEx(object a0, object a1, object file) { throw new COMException("The licence file is not valid.", LicenceRefused); }

        public NotificationHandlerMap NotificationHandler { get { return notificationHandlers; } }

        /// <summary>The file and folder backup history, as COM's indexed property ffbHistory[includeAll] reads it.</summary>
        public FileFolderHistoryMap ffbHistory { get { return new FileFolderHistoryMap(all => get_ffbHistoryEx(null, all)); } }

        public object get_NotificationHandler(object clsid) { return notificationHandlers[clsid]; }

        public void set_NotificationHandler(object clsid, object handler) { notificationHandlers[clsid] = handler; }

        /// <summary>The engine stands for a Windows agent on this machine: a workstation, whatever the host runs.</summary>
        public ePPI_OSTYPE OSType { get { return ePPI_OSTYPE.ePPI_OSTYPE_WORKSTATION; } set { } }

        public bool IsAgentSupported() { return connectedComputer != null; }

        /// <summary>The computer's policy level: the highest level of a policy violated on any of its volumes;
        /// the policy lists are in the order of the volumes.</summary>
        public eALERTPOLICY_LEVEL get_ComputerPolicyLevel(bool refresh, out object volumes, out object policies)
        {
            var all = Volumes.Cast<Volume>().ToArray();
            volumes = all.Select(v => (object)v.ID).ToArray();
            PolicyListClass[] lists = all.Select(VolumePolicies).ToArray();
            policies = lists.Cast<object>().ToArray();
            return lists.SelectMany(l => l.Cast<IAlertPolicy>()).Where(p => p.Violated).Select(p => p.Level).DefaultIfEmpty(eALERTPOLICY_LEVEL.ALERTPOLICY_NONE).Max();
        }

        /// <summary>A volume's policy level, as the drive list reads it: in error while it has no recovery point,
        /// an alert while no enabled job backs it up, else not to be ignored (backed up).</summary>
        public eALERTPOLICY_LEVEL get_VolumePolicyLevel(string volumeId, out object policies)
        {
            var volume = get_Volume(volumeId) as Volume;
            if (volume == null) throw new COMException("No such volume: " + volumeId, RpcServerUnavailable);
            PolicyListClass list = VolumePolicies(volume);
            policies = list;
            var violated = list.Cast<IAlertPolicy>().Where(p => p.Violated).ToArray();
            return violated.Any(p => p.Level == eALERTPOLICY_LEVEL.ALERTPOLICY_ERROR) ? eALERTPOLICY_LEVEL.epolicy_Error
                : violated.Length > 0 ? eALERTPOLICY_LEVEL.epolicy_Alert : eALERTPOLICY_LEVEL.epolicy_DoNotIgnore;
        }

        /// <summary>The policies a volume is held to: it has a recovery point (at risk without), and an enabled
        /// backup job backs it up (attention needed without).</summary>
        PolicyListClass VolumePolicies(Volume volume)
        {
            bool inJob = imageJobs.Any(j => ((IImageJob2)j).Enabled && (j.Volumes ?? new object[0]).Any(volume.IsID));
            var list = new PolicyListClass();
            list.Add(new AlertPolicyClass { Type = eALERTPOLICY_TYPE.ALP_BACKUPED_VOLUMES, Remedy = eALERTPOLICY_REMEDY.ALS_BACKUP_BACKUP, Level = eALERTPOLICY_LEVEL.ALERTPOLICY_ERROR, Violated = volume.ImageCount == 0 });
            list.Add(new AlertPolicyClass { Type = eALERTPOLICY_TYPE.ALP_TASK_ENABLED, Remedy = eALERTPOLICY_REMEDY.ALS_BACKUP_NOTIFY, Level = eALERTPOLICY_LEVEL.ALERTPOLICY_WARN, Violated = !inJob });
            return list;
        }
    }
}
