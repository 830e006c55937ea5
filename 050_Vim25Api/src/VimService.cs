namespace Vim25Api {
    /// <summary>
    /// The vim25 service operations that this code base calls.
    /// </summary>
    public interface VimPortType {
        /// <summary>
        /// Each Begin call is paired with an End call that takes the IAsyncResult it returned and
        /// yields the result or the fault.
        /// </summary>
        ManagedObjectReference EndCreatePropertyCollector(System.IAsyncResult result);
        void DestroyPropertyCollector(ManagedObjectReference _this);
        System.IAsyncResult BeginDestroyPropertyCollector(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState);
        void EndDestroyPropertyCollector(System.IAsyncResult result);
        void DestroyPropertyFilter(ManagedObjectReference _this);
        System.IAsyncResult BeginDestroyPropertyFilter(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState);
        void EndDestroyPropertyFilter(System.IAsyncResult result);
        /// <summary>
        /// When vmSearch is true, the search looks for a virtual machine; when it is false, it
        /// looks for a host.
        /// </summary>
        ManagedObjectReference FindByIp(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch);
        ManagedObjectReference FindByDnsName(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch);
        ManagedObjectReference FindByInventoryPath(ManagedObjectReference _this, string inventoryPath);
        /// <summary>
        /// A _Task method returns a Task reference. Its TaskInfo.result holds the search results
        /// once the state is success. SearchDatastore_Task looks only in datastorePath, while the
        /// SubFolders variant also searches the folders below it.
        /// </summary>
        ManagedObjectReference SearchDatastore_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec);
        ManagedObjectReference SearchDatastoreSubFolders_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec);
        /// <summary>
        /// When createParentDirectories is true, any missing folders along the path are created
        /// too.
        /// </summary>
        void MakeDirectory(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool createParentDirectories);
        ManagedObjectReference DeleteDatastoreFile_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter);
        /// <summary>
        /// When force is true, an existing destination is overwritten.
        /// </summary>
        ManagedObjectReference MoveDatastoreFile_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force);
    }

    public partial class VimPortTypeClient {
        /// <summary>
        /// These client methods forward to the channel and block until the server answers.
        /// </summary>
        public ManagedObjectReference FindByIp(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch) {
            return base.Channel.FindByIp(_this, datacenter, ip, vmSearch);
        }

        public ManagedObjectReference FindByDnsName(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch) {
            return base.Channel.FindByDnsName(_this, datacenter, dnsName, vmSearch);
        }

        public ManagedObjectReference FindByInventoryPath(ManagedObjectReference _this, string inventoryPath) {
            return base.Channel.FindByInventoryPath(_this, inventoryPath);
        }

        public ManagedObjectReference SearchDatastore_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
            return base.Channel.SearchDatastore_Task(_this, datastorePath, searchSpec);
        }

        public ManagedObjectReference SearchDatastoreSubFolders_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
            return base.Channel.SearchDatastoreSubFolders_Task(_this, datastorePath, searchSpec);
        }

        public void MakeDirectory(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool createParentDirectories) {
            base.Channel.MakeDirectory(_this, name, datacenter, createParentDirectories);
        }

        public ManagedObjectReference DeleteDatastoreFile_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            return base.Channel.DeleteDatastoreFile_Task(_this, name, datacenter);
        }

        public ManagedObjectReference MoveDatastoreFile_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force) {
            return base.Channel.MoveDatastoreFile_Task(_this, sourceName, sourceDatacenter, destinationName, destinationDatacenter, force);
        }
    }

    /// <summary>
    /// A managed object is addressed by both its type and its Value together.
    /// </summary>
    public class ManagedObjectReference {
        public string type;
        public string Value;
    }

    /// <summary>
    /// One named property value as returned by a property collector.
    /// </summary>
    public class DynamicProperty {
        public string name;
        public object val;
    }

    public class ObjectContent {
        public ManagedObjectReference obj;
        public DynamicProperty[] propSet;
    }

    public class AboutInfo {
        public string fullName;
        public string version;
    }

    public class ServiceContent {
        public AboutInfo about;
        public ManagedObjectReference propertyCollector;
        public ManagedObjectReference searchIndex;
        public ManagedObjectReference fileManager;
        public ManagedObjectReference licenseManager;
    }

    public class DatastoreSummary {
        public string name;
        /// <summary>
        /// The free space is given in bytes.
        /// </summary>
        public long freeSpace;
    }

    public class FileQuery {
    }

    /// <summary>
    /// Putting this query in the query list makes folders appear in the search results.
    /// </summary>
    public class FolderFileQuery : FileQuery {
    }

    public class FileQueryFlags {
        public bool fileType;
        public bool fileSize;
        public bool modification;
        public bool fileOwner;
        /// <summary>
        /// Under XML serialization, fileOwner is sent only when this flag is true.
        /// </summary>
        public bool fileOwnerSpecified;
    }

    public class HostDatastoreBrowserSearchSpec {
        public FileQuery[] query;
        public FileQueryFlags details;
    }

    public class FileInfo {
        public string path;
    }

    public class HostDatastoreBrowserSearchResults {
        public string folderPath;
        public FileInfo[] file;
    }

    /// <summary>
    /// A task is queued or running until it reaches success or error, so polling continues until
    /// one of those two states.
    /// </summary>
    public enum TaskInfoState {
        queued,
        running,
        success,
        error,
    }

    public class TaskInfo {
        public TaskInfoState state;
        public object result;
        /// <summary>
        /// This is set when the state is error. The type of its fault field tells which failure
        /// occurred, for example NotFound or InvalidDatastore.
        /// </summary>
        public LocalizedMethodFault error;
    }

    public class KeyAnyValue {
        public string key;
        public object value;
    }

    public class LicenseManagerLicenseInfo {
        public KeyAnyValue[] properties;
    }

    public class MethodFault {
    }

    public class LocalizedMethodFault {
        public MethodFault fault;
        public string localizedMessage;
    }

    public class RuntimeFault : MethodFault {
    }

    public class NotFound : MethodFault {
    }

    public class HostConfigFault : MethodFault {
    }

    public class InvalidDatastore : MethodFault {
    }
}
