// Stand-in for the file backup engine (FileBackup): a file backup copies the selected folders' files into a
// catalog folder under the job's destination; the catalogs this user's engine knows are listed in one index file,
// where searches find the backed-up files and restores copy them back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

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

        /// <summary>Copies the files into the catalog under the destination as one backup, and makes the catalog known.</summary>
        public static void Update(string destination, IEnumerable<string> files)
        {
            string catalog = Path.Combine(destination, FolderName), snap = DateTime.UtcNow.Ticks.ToString();
            Directory.CreateDirectory(catalog);
            var lines = new List<string>();
            foreach (string file in files)
            {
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

        public void AddExtension(object a0) { extensionGroupIds.Add(a0); }
        public void ClearExtensions() { extensionGroupIds.Clear(); }
        public object[] GetExtensionGroupIds() { return extensionGroupIds.ToArray(); }
    }

    public partial class FileBackupClass
    {
        readonly List<Selector> selectors = new List<Selector>();
        readonly List<string> excluded = new List<string>();

        public void AddSelector(object a0) { selectors.Add((Selector)a0); }
        public object[] GetSelectors() { return selectors.ToArray(); }
        public void ClearSelectors() { selectors.Clear(); }
        public void AddExcludedFolder(object a0) { excluded.Add(Convert.ToString(a0)); }
        public object GetExcludedFolders() { return excluded.ToArray(); }
        public void ClearExcludedFolders() { excluded.Clear(); }

        /// <summary>Backs up the selectors' files into the catalog under the folder (a selector of "*", every drive, is
        /// not taken; extension groups are not told apart) and makes that catalog known; with no selectors it only
        /// makes known a catalog that is already there (an import).</summary>
        public void UpdateCatalog(object a0)
        {
            var files = new List<string>();
            foreach (Selector sel in selectors)
                if (File.Exists(sel.Folder)) files.Add(sel.Folder);
                else if (sel.Folder != "*" && Directory.Exists(sel.Folder))
                    files.AddRange(Directory.EnumerateFiles(sel.Folder, "*", sel.IncludeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                        .Where(f => !excluded.Any(x => f.StartsWith(x.TrimEnd('\\', '/') + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))));
            Catalog.Update(Convert.ToString(a0), files.Distinct());
        }
    }

    public partial class RestoreSelectorClass
    {
        readonly List<object> ids = new List<object>();

        public void AddBackedUpFileId(object a0) { ids.Add(Convert.ToUInt64(a0)); }
        public object[] GetBackedUpFileIds() { return ids.ToArray(); }
    }

    public partial class FileRestoreClass
    {
        readonly List<RestoreSelector> selectors = new List<RestoreSelector>();

        public void AddSelector(object a0) { selectors.Add((RestoreSelector)a0); }
        public object[] GetSelectors() { return selectors.ToArray(); }

        /// <summary>The backed-up files whose name matches a name with wildcards (anything else: every file).</summary>
        public object[] Search(object a0)
        {
            string pattern = a0 as string ?? "*";
            return Catalog.Files().Where(f => Catalog.Matches(f.SrcName, pattern)).ToArray();
        }

        /// <summary>Copies the selectors' file versions into the destination, or back into their own folders when there
        /// is none; a file already there is replaced only with Overwrite.</summary>
        public void Restore()
        {
            var chosen = new HashSet<ulong>(selectors.SelectMany(s => s.GetBackedUpFileIds()).Select(Convert.ToUInt64));
            foreach (BackedUpFileInfoClass f in Catalog.Files().Where(f => chosen.Contains(f.BackedUpFileID)))
            {
                string folder = string.IsNullOrEmpty(Destination) ? f.SrcDirPath : Destination, target = Path.Combine(folder, f.SrcName);
                Directory.CreateDirectory(folder);
                if (Overwrite || !File.Exists(target)) File.Copy(f.BackupMediaPath, target, true);
            }
        }
    }
}
