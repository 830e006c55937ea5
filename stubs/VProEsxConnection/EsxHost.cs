// Stand-in for an ESX host (its vim25 service), in process. It answers from a folder on this
// machine named by the environment variable ESX_HOST_DATASTORES: each subfolder stands for a
// datastore. Tasks run at once. The host runs an evaluation licence that has expired.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using Vim25Api;

namespace VProEsxConnection
{
    internal class EsxHost : VimPortType
    {
        public static readonly string[] ApiVersions = { "2.5", "4.0", "4.1", "5.0", "5.1", "5.5", "6.0", "6.5", "6.7" };

        private readonly string m_root;
        private readonly Dictionary<string, TaskInfo> m_tasks = new Dictionary<string, TaskInfo>();

        public readonly ServiceContent Content = new ServiceContent
        {
            about = new AboutInfo { fullName = "ESX host stand-in 6.7.0", version = "6.7.0" },
            propertyCollector = Mor("PropertyCollector", "ha-property-collector"),
            searchIndex = Mor("SearchIndex", "ha-searchindex"),
            fileManager = Mor("FileManager", "ha-nfc-file-manager"),
            licenseManager = Mor("LicenseManager", "ha-license-manager"),
        };

        /// <summary>
        /// Throws as an unreachable host does when no datastore folder is set.
        /// </summary>
        public EsxHost()
        {
            m_root = Environment.GetEnvironmentVariable("ESX_HOST_DATASTORES");
            if (String.IsNullOrEmpty(m_root) || !Directory.Exists(m_root))
            {
                throw new System.Net.WebException("Unable to connect to the remote server (ESX_HOST_DATASTORES names no folder).");
            }
        }

        private static ManagedObjectReference Mor(string type, string value)
        {
            return new ManagedObjectReference { type = type, Value = value };
        }

        /// <summary>
        /// The value of a managed object's property, such as "datastore" of the host or
        /// "info.state" of a task.
        /// </summary>
        public object GetProperty(ManagedObjectReference mor, string name)
        {
            switch (mor.type + "." + name)
            {
                case "HostSystem.datastore":
                    return Directory.GetDirectories(m_root).OrderBy(d => d).Select(d => Mor("Datastore", Path.GetFileName(d))).ToArray();
                case "Datastore.browser":
                    return Mor("HostDatastoreBrowser", "ha-host-datastorebrowser");
                case "Datastore.summary":
                    return new DatastoreSummary { name = mor.Value, freeSpace = new DriveInfo(Path.Combine(m_root, mor.Value)).AvailableFreeSpace };
                case "Task.info":
                    return m_tasks[mor.Value];
                case "Task.info.state":
                    return m_tasks[mor.Value].state;
                case "Task.info.result":
                    return m_tasks[mor.Value].result;
                case "LicenseManager.licenses":
                    KeyAnyValue expiry = new KeyAnyValue { key = "expirationDate", value = DateTime.Today.AddDays(-1) };
                    return new LicenseManagerLicenseInfo[] { new LicenseManagerLicenseInfo { properties = new KeyAnyValue[] { expiry } } };
            }
            throw new ArgumentException("Invalid property " + name + " of " + mor.type);
        }

        /// <summary>
        /// The folder or file for a datastore path such as "[store1] a/b".
        /// </summary>
        private string LocalPath(string datastorePath)
        {
            Match m = Regex.Match(datastorePath, @"^\[([^\]]+)\]\s*(.*)$");
            string store = m.Success ? Path.Combine(m_root, m.Groups[1].Value) : null;
            if (store == null || !Directory.Exists(store))
            {
                throw new FaultException<InvalidDatastore>(new InvalidDatastore(), "Invalid datastore path '" + datastorePath + "'.");
            }
            return Path.Combine(store, m.Groups[2].Value.TrimStart('/'));
        }

        /// <summary>
        /// Tasks finish before this returns, so their state is already success or error. On a real
        /// host a task starts queued or running and must be polled.
        /// </summary>
        private ManagedObjectReference RunTask(Func<object> work)
        {
            TaskInfo info = new TaskInfo();
            try
            {
                info.result = work();
                info.state = TaskInfoState.success;
            }
            catch (Exception e)
            {
                info.state = TaskInfoState.error;
                info.error = new LocalizedMethodFault { fault = new RuntimeFault(), localizedMessage = e.Message };
            }
            string key = "task-" + (m_tasks.Count + 1);
            m_tasks[key] = info;
            return Mor("Task", key);
        }

        private static HostDatastoreBrowserSearchResults Search(string folderPath, string dir, HostDatastoreBrowserSearchSpec spec)
        {
            // The spec's matchPattern is ignored, so every entry is listed. vSphere returns only
            // names that match it.
            bool foldersOnly = spec.query != null && spec.query.Any(q => q is FolderFileQuery);
            IEnumerable<string> entries = foldersOnly ? Directory.GetDirectories(dir) : Directory.GetFileSystemEntries(dir);
            return new HostDatastoreBrowserSearchResults
            {
                folderPath = folderPath,
                file = entries.OrderBy(e => e).Select(e => new Vim25Api.FileInfo { path = Path.GetFileName(e) }).ToArray(),
            };
        }

        public ManagedObjectReference SearchDatastore_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec)
        {
            string dir = LocalPath(datastorePath);
            return RunTask(() => new HostDatastoreBrowserSearchResults[] { Search(datastorePath, dir, searchSpec) });
        }

        /// <summary>
        /// One result for the folder and one for each folder below it, parents first.
        /// </summary>
        public ManagedObjectReference SearchDatastoreSubFolders_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec)
        {
            string dir = LocalPath(datastorePath);
            return RunTask(() =>
            {
                List<HostDatastoreBrowserSearchResults> results = new List<HostDatastoreBrowserSearchResults>();
                Queue<KeyValuePair<string, string>> folders = new Queue<KeyValuePair<string, string>>();
                folders.Enqueue(new KeyValuePair<string, string>(datastorePath.TrimEnd(), dir));
                while (folders.Count > 0)
                {
                    KeyValuePair<string, string> folder = folders.Dequeue();
                    results.Add(Search(folder.Key, folder.Value, searchSpec));
                    string separator = folder.Key.EndsWith("]") ? " " : "/";
                    foreach (string sub in Directory.GetDirectories(folder.Value).OrderBy(d => d))
                        folders.Enqueue(new KeyValuePair<string, string>(folder.Key + separator + Path.GetFileName(sub), sub));
                }
                return results.ToArray();
            });
        }

        public void MakeDirectory(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool createParentDirectories)
        {
            string dir = LocalPath(name);
            if (Directory.Exists(dir) || (!createParentDirectories && !Directory.Exists(Path.GetDirectoryName(dir))))
            {
                throw new FaultException<RuntimeFault>(new RuntimeFault(), "Cannot create the folder " + name + ".");
            }
            Directory.CreateDirectory(dir);
        }

        public ManagedObjectReference DeleteDatastoreFile_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter)
        {
            string path = LocalPath(name);
            return RunTask(() =>
            {
                if (Directory.Exists(path))
                    Directory.Delete(path, true);
                else if (File.Exists(path))
                    File.Delete(path);
                else
                    throw new FileNotFoundException("File " + name + " was not found.");
                return null;
            });
        }

        /// <summary>
        /// force is ignored here, so an existing destination makes the move fail. On a real host,
        /// force true overwrites it.
        /// </summary>
        public ManagedObjectReference MoveDatastoreFile_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force)
        {
            string source = LocalPath(sourceName);
            string destination = LocalPath(destinationName);
            return RunTask(() =>
            {
                if (Directory.Exists(source))
                    Directory.Move(source, destination);
                else
                    File.Move(source, destination);
                return null;
            });
        }

        /// <summary>
        /// A standalone host: any address or name that reached it finds the host itself.
        /// </summary>
        public ManagedObjectReference FindByIp(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch)
        {
            // Any address finds this host. A real host returns null when no host or VM matches.
            return Mor("HostSystem", "ha-host");
        }

        public ManagedObjectReference FindByDnsName(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch)
        {
            return Mor("HostSystem", "ha-host");
        }

        public ManagedObjectReference FindByInventoryPath(ManagedObjectReference _this, string inventoryPath)
        {
            return inventoryPath == "ha-datacenter" ? Mor("Datacenter", "ha-datacenter") : null;
        }

        public ManagedObjectReference EndCreatePropertyCollector(IAsyncResult result) { throw new NotSupportedException(); }
        public void DestroyPropertyCollector(ManagedObjectReference _this) { throw new NotSupportedException(); }
        public IAsyncResult BeginDestroyPropertyCollector(ManagedObjectReference _this, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndDestroyPropertyCollector(IAsyncResult result) { throw new NotSupportedException(); }
        public void DestroyPropertyFilter(ManagedObjectReference _this) { throw new NotSupportedException(); }
        public IAsyncResult BeginDestroyPropertyFilter(ManagedObjectReference _this, AsyncCallback callback, object asyncState) { throw new NotSupportedException(); }
        public void EndDestroyPropertyFilter(IAsyncResult result) { throw new NotSupportedException(); }
    }
}
