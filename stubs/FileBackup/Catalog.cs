// Stand-in for the file backup engine (FileBackup): a file backup copies the selected folders' files into a
// catalog folder under the job's destination; the catalogs this user's engine knows are listed in one index file,
// where searches find the backed-up files, restores copy them back and deletes remove them; a preview lists what a
// backup would copy, and a backup's or restore's status tells the file at hand and the percentage done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace FileBackup
{
    static class Catalog
    {
        const string FolderName = "FileBackupCatalog", ListName = "catalog.txt";

        static string Index
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FileBackup", "catalogs.txt"); }
        }

        /// <summary>The catalog folders known, those still on disk.</summary>
        static string[] Known()
        {
            return File.Exists(Index) ? File.ReadAllLines(Index).Where(c => File.Exists(Path.Combine(c, ListName))).Distinct().ToArray() : new string[0];
        }

        /// <summary>Copies the files into the catalog under the destination as one backup, telling copying each file and
        /// how many went before it, and makes the catalog known.</summary>
        public static void Update(string destination, IEnumerable<string> files, Action<string, int> copying)
        {
            string catalog = Path.Combine(destination, FolderName), snap = DateTime.UtcNow.Ticks.ToString();
            Directory.CreateDirectory(catalog);
            var lines = new List<string>();
            foreach (string file in files)
            {
                copying(file, lines.Count);
                string copy = Path.Combine(snap, lines.Count.ToString(), Path.GetFileName(file)), target = Path.Combine(catalog, copy);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
                File.SetLastWriteTimeUtc(target, File.GetLastWriteTimeUtc(file));
                lines.Add(snap + "\t" + file + "\t" + copy);
            }
            File.AppendAllLines(Path.Combine(catalog, ListName), lines);
            Directory.CreateDirectory(Path.GetDirectoryName(Index));
            File.WriteAllLines(Index, Known().Concat(new[] { Path.GetFullPath(catalog) }).Distinct());
        }

        /// <summary>Every version of every backed-up file, in the catalogs known.</summary>
        public static IEnumerable<BackedUpFileInfoClass> Files()
        {
            foreach (string catalog in Known())
                foreach (string[] f in File.ReadAllLines(Path.Combine(catalog, ListName)).Select(l => l.Split('\t')))
                {
                    var copy = new FileInfo(Path.Combine(catalog, f[2]));
                    if (!copy.Exists) continue;
                    yield return new BackedUpFileInfoClass
                    {
                        BackedUpFileID = Id(copy.FullName), BackupMediaPath = copy.FullName, BackupMediaType = catalog.StartsWith(@"\\") ? "Remote" : "Fixed",
                        SnapTime = new DateTime(long.Parse(f[0]), DateTimeKind.Utc), SrcDirPath = Path.GetDirectoryName(f[1]), SrcName = Path.GetFileName(f[1]),
                        SrcModTime = copy.LastWriteTime, SrcSize = (ulong)copy.Length
                    };
                }
        }

        /// <summary>Removes the file version from its catalog and deletes its copy.</summary>
        public static void Delete(ulong id)
        {
            foreach (string catalog in Known())
            {
                string list = Path.Combine(catalog, ListName);
                string[] lines = File.ReadAllLines(list), gone = lines.Where(l => Id(Path.GetFullPath(Path.Combine(catalog, l.Split('\t')[2]))) == id).ToArray();
                if (gone.Length == 0) continue;
                File.WriteAllLines(list, lines.Where(l => !gone.Contains(l)));
                foreach (string l in gone) File.Delete(Path.Combine(catalog, l.Split('\t')[2]));
            }
        }

        /// <summary>The folder with '/' between its names and at its end, and none in front (so "/tmp" is "tmp/").</summary>
        public static string Slashed(string folder)
        {
            return folder.Replace('\\', '/').Trim('/') + "/";
        }

        static ulong Id(string path)
        {
            using (var md5 = MD5.Create()) return BitConverter.ToUInt64(md5.ComputeHash(Encoding.UTF8.GetBytes(path)), 0);
        }

        /// <summary>True when the name matches the pattern, with * and ? as wildcards, in any case.</summary>
        public static bool Matches(string name, string pattern)
        {
            return Regex.IsMatch(name, "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
        }
    }

    public partial class SelectorClass
    {
        readonly List<object> extensionGroupIds = new List<object>();
        readonly List<string> extensions = new List<string>();

        /// <summary>Adds an extension group's ID (EXTENSION_GROUP_... or a {GUID}), or else a name pattern ("*.jpg").</summary>
        public void AddExtension(object extension)
        {
            string s = Convert.ToString(extension);
            if (s.StartsWith("EXTENSION_GROUP_") || Guid.TryParseExact(s, "B", out _)) extensionGroupIds.Add(extension); else extensions.Add(s);
        }

        /// <summary>Removes the name patterns; the group IDs stay.</summary>
        public void ClearExtensions() { extensions.Clear(); }
        public object[] GetExtensionGroupIds() { return extensionGroupIds.ToArray(); }

        /// <summary>The name patterns, one of which the files taken match; none: every file is taken.</summary>
        internal string[] Patterns() { return extensions.ToArray(); }
    }

    public partial class FBStatusClass
    {
        /// <summary>An operation in the running status, at the file, which follows done others of count (its percentage
        /// counts the file).</summary>
        internal static FBStatusClass Running(eSTATUS running, string file, int done, int count)
        {
            return new FBStatusClass { OperationStatus = running, FileName = file, Progress = (uint)((done + 1) * 100 / count) };
        }

        /// <summary>Copies this status into the caller's.</summary>
        internal void CopyTo(object target)
        {
            FBStatus to = (FBStatus)target;
            to.OperationStatus = OperationStatus;
            to.Operation = Operation;
            to.FileName = FileName;
            to.Progress = Progress;
        }
    }

    public partial class FileBackupClass
    {
        readonly List<Selector> selectors = new List<Selector>();
        readonly List<string> excluded = new List<string>();
        readonly Queue<BackedUpFileInfo> previewed = new Queue<BackedUpFileInfo>();
        Thread previewing;
        Exception previewFailure;
        FBStatusClass status = new FBStatusClass();

        public void AddSelector(object selector) { selectors.Add((Selector)selector); }
        public object[] GetSelectors() { return selectors.ToArray(); }
        public void ClearSelectors() { selectors.Clear(); }
        public void AddExcludedFolder(object folder) { excluded.Add(Convert.ToString(folder)); }
        public object GetExcludedFolders() { return excluded.ToArray(); }
        public void ClearExcludedFolders() { excluded.Clear(); }

        /// <summary>The files the selectors select (a selector of "*" those of each ready fixed volume; a selector with
        /// name patterns those that match one), found as they are enumerated while going, from the selectors, their
        /// patterns and the excluded folders set now (an empty one excludes nothing).</summary>
        IEnumerable<string> Selected(Func<bool> going)
        {
            string[] skip = excluded.Where(x => x.Length > 0).Select(x => x.TrimEnd('\\', '/') + Path.DirectorySeparatorChar).ToArray();
            Func<string, bool> kept = f => !skip.Any(x => f.StartsWith(x, StringComparison.OrdinalIgnoreCase));
            // Other file systems (on Linux /proc, /sys, ...) are mounted on folders of a volume; the walk leaves them out.
            var mounts = new HashSet<string>(File.Exists("/proc/mounts") ? File.ReadAllLines("/proc/mounts").Select(l => l.Split(' ')[1]) : new string[0]);
            return selectors.Select(sel => new { sel.Folder, sel.IncludeSubFolders, patterns = ((SelectorClass)sel).Patterns() }).ToArray()
                .SelectMany(sel => (File.Exists(sel.Folder) ? new[] { sel.Folder }
                    : sel.Folder == "*" ? DriveInfo.GetDrives().Where(d => d.IsReady && d.DriveType == DriveType.Fixed)
                        .SelectMany(d => Walk(d.Name, f => kept(f + Path.DirectorySeparatorChar) && !mounts.Contains(f), going))
                    : Directory.Exists(sel.Folder)
                        ? Directory.EnumerateFiles(sel.Folder, "*", sel.IncludeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).Where(kept)
                        : new string[0]).Where(f => sel.patterns.Length == 0 || sel.patterns.Any(p => Catalog.Matches(Path.GetFileName(f), p)))).Distinct();
        }

        /// <summary>The files in the folder and in the subfolders walked, while going; not through links, and past the
        /// folders it cannot read.</summary>
        static IEnumerable<string> Walk(string folder, Func<string, bool> walked, Func<bool> going)
        {
            string[] files = new string[0];
            DirectoryInfo[] folders = new DirectoryInfo[0];
            try { files = Directory.GetFiles(folder); folders = new DirectoryInfo(folder).GetDirectories(); }
            catch (Exception e) when (e is UnauthorizedAccessException || e is IOException) { }
            foreach (string f in files) yield return f;
            foreach (DirectoryInfo d in folders.Where(d => going() && (d.Attributes & FileAttributes.ReparsePoint) == 0 && walked(d.FullName)))
                foreach (string f in Walk(d.FullName, walked, going)) yield return f;
        }

        /// <summary>Backs up the selected files into the catalog under the folder and makes that catalog known; with no
        /// selectors it only makes known a catalog that is already there (an import).</summary>
        public void UpdateCatalog(object folder)
        {
            string[] files = Selected(() => true).ToArray();
            Catalog.Update(Convert.ToString(folder), files, (file, done) => status = FBStatusClass.Running(eSTATUS.iam_running, file, done, files.Length));
            status = new FBStatusClass();
        }

        public void UpdateStatus(object target) { status.CopyTo(target); }

        /// <summary>Starts listing, on a thread of its own, the files a backup would copy, with their sizes and dates.</summary>
        public void Preview()
        {
            Thread thread = null;
            IEnumerable<string> files = Selected(() => previewing == thread);
            thread = new Thread(() =>
            {
                try
                {
                    foreach (FileInfo f in files.Select(file => new FileInfo(file)))
                        lock (previewed)
                        {
                            if (previewing != thread) return;
                            previewed.Enqueue(new BackedUpFileInfoClass { SrcDirPath = f.DirectoryName, SrcName = f.Name, SrcSize = (ulong)f.Length, SrcModTime = f.LastWriteTime });
                        }
                }
                catch (Exception e) { lock (previewed) if (previewing == thread) previewFailure = e; }
            }) { IsBackground = true };
            lock (previewed)
            {
                previewed.Clear();
                previewFailure = null;
                previewing = thread;
            }
            thread.Start();
        }

        /// <summary>iam_running while the preview lists files, eSTATUS_OK once it is over.</summary>
        public int GetPreviewStatus()
        {
            Thread thread = previewing;
            return (int)(thread != null && thread.IsAlive ? eSTATUS.iam_running : eSTATUS.eSTATUS_OK);
        }

        /// <summary>At most max of the files listed and not yet handed out; the preview's failure, if it failed.</summary>
        public Array GetPreviewFiles(object max)
        {
            lock (previewed)
            {
                if (previewFailure != null) throw previewFailure;
                var files = new List<BackedUpFileInfo>();
                while (files.Count < Convert.ToInt32(max) && previewed.Count > 0) files.Add(previewed.Dequeue());
                return files.ToArray();
            }
        }

        /// <summary>Stops the preview.</summary>
        public void Cancel()
        {
            lock (previewed) previewing = null;
        }
    }

    public partial class RestoreSelectorClass
    {
        /// <summary>The start of file times (FILETIME's zero): no date range.</summary>
        static readonly DateTime NoDate = new DateTime(1601, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        readonly List<object> ids = new List<object>(), patterns = new List<object>();
        DateTime from = NoDate, to = NoDate;
        ulong min, max;

        public void AddBackedUpFileId(object id) { ids.Add(Convert.ToUInt64(id)); }
        public object[] GetBackedUpFileIds() { return ids.ToArray(); }
        public void AddPattern(object pattern) { patterns.Add(Convert.ToString(pattern)); }
        public object[] GetPatterns() { return patterns.ToArray(); }
        public void SetDateRange(object start, object end) { from = Convert.ToDateTime(start); to = Convert.ToDateTime(end); }
        public void GetDateRange(out DateTime from, out DateTime to) { from = this.from; to = this.to; }
        public void SetSizeRange(object smallest, object largest) { min = Convert.ToUInt64(smallest); max = Convert.ToUInt64(largest); }
        public void GetSizeRange(out ulong min, out ulong max) { min = this.min; max = this.max; }

        /// <summary>True when the version's name matches a pattern, it is in the folder (or under it, with subfolders),
        /// and its modification time (UTC) and size lie in the ranges; what is not set does not count.</summary>
        internal bool Selects(BackedUpFileInfo f)
        {
            DateTime time = f.SrcModTime.ToUniversalTime();
            string dir = Catalog.Slashed(f.SrcDirPath);
            return (patterns.Count == 0 || patterns.Any(p => Catalog.Matches(f.SrcName, (string)p)))
                && (string.IsNullOrEmpty(Folder) || (IncludeSubFolders ? dir.StartsWith(Catalog.Slashed(Folder), StringComparison.OrdinalIgnoreCase)
                    : string.Equals(dir, Catalog.Slashed(Folder), StringComparison.OrdinalIgnoreCase)))
                && (to == NoDate || time >= from && time <= to)
                && (max == 0 || f.SrcSize >= min && f.SrcSize <= max);
        }
    }

    public partial class FileRestoreClass
    {
        readonly List<RestoreSelector> selectors = new List<RestoreSelector>();
        FBStatusClass status = new FBStatusClass();

        public void AddSelector(object selector) { selectors.Add((RestoreSelector)selector); }
        public object[] GetSelectors() { return selectors.ToArray(); }

        /// <summary>The backed-up files whose name matches a name with wildcards (anything else: every file) and that a
        /// selector selects, when there are selectors.</summary>
        public object[] Search(object name)
        {
            string pattern = name as string ?? "*";
            return Catalog.Files().Where(f => Catalog.Matches(f.SrcName, pattern)
                && (selectors.Count == 0 || selectors.Any(s => ((RestoreSelectorClass)s).Selects(f)))).ToArray();
        }

        /// <summary>The names (each ending in '/') of the folders in the path (its names each followed by '/') that hold
        /// backed-up files or folders; an empty path gives the roots: the drives ("C:/"), or on this machine the top
        /// folders, since the browser shows names without their '/'.</summary>
        public object[] GetSubdirectories(object folder)
        {
            string path = Convert.ToString(folder).Replace('\\', '/').TrimStart('/');
            return Catalog.Files().Select(f => Catalog.Slashed(f.SrcDirPath))
                .Where(d => d.Length > path.Length && d.StartsWith(path, StringComparison.OrdinalIgnoreCase))
                .Select(d => d.Substring(path.Length, d.IndexOf('/', path.Length) + 1 - path.Length))
                .Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
        }

        public void DeleteBackedUpFile(object id) { Catalog.Delete(Convert.ToUInt64(id)); }

        public void UpdateStatus(object target) { status.CopyTo(target); }

        /// <summary>Copies the selectors' file versions into the destination, or back into their own folders when there
        /// is none; a file already there is replaced only with Overwrite.</summary>
        public void Restore()
        {
            var chosen = new HashSet<ulong>(selectors.SelectMany(s => s.GetBackedUpFileIds()).Select(Convert.ToUInt64));
            BackedUpFileInfoClass[] files = Catalog.Files().Where(f => chosen.Contains(f.BackedUpFileID)).ToArray();
            for (int i = 0; i < files.Length; i++)
            {
                BackedUpFileInfoClass f = files[i];
                string folder = string.IsNullOrEmpty(Destination) ? f.SrcDirPath : Destination, target = Path.Combine(folder, f.SrcName);
                status = FBStatusClass.Running(eSTATUS.statusCheckForCancel, target, i, files.Length);
                Directory.CreateDirectory(folder);
                if (Overwrite || !File.Exists(target)) File.Copy(f.BackupMediaPath, target, true);
            }
            status = new FBStatusClass();
        }
    }
}
