using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Security;
using System.ComponentModel;

namespace MIBELIX.MIBELIXObjects
{
	/// <summary>
	/// Defines the message store.
	/// </summary>
	[Serializable]
	public sealed class MessageStore : BaseEntity
	{
		/// <summary>
		/// Store the caption.
		/// </summary>
		public string _caption = string.Empty;

		/// <summary>
		/// Store the filename.
		/// </summary>
		public string _filename = string.Empty;

		/// <summary>
		/// Stores values indicating whether the DB is valid or not.
		/// </summary>
		public bool _isValid = true;

		/// <summary>
		/// Stores the fully qualified path
		/// to the STM database file.
		/// </summary>
		public string _stmFilename = string.Empty;

		/// <summary>
		/// Stores the log path.
		/// </summary>
		public string _logPath = string.Empty;

		/// <summary>
		/// Stores the log prefix.
		/// </summary>
		public string _logPrefix = string.Empty;

		/// <summary>
		/// Return the string representation of the object.
		/// </summary>
		public override string ToString()
		{
			// Lists and combo boxes that show the store by ToString display this caption; an empty
			// caption shows as a blank entry.
			return this._caption;
		}
	}

	/// <summary>
	/// Defines the storage group.
	/// </summary>
	[Serializable]
	public class StorageGroup : BaseEntity
	{
		/// <summary>
		/// Store the caption.
		/// </summary>
		public string _caption = string.Empty;

		/// <summary>
		/// Stores the log path.
		/// </summary>
		public string _logPath = string.Empty;

		/// <summary>
		/// Stores the log prefix.
		/// </summary>
		public string _logPrefix = string.Empty;

		/// <summary>
		/// Store the valid state.
		/// </summary>
		public bool _isValid = true;

		/// <summary>
		/// Store the Message Stores.
		/// </summary>
		public List<MessageStore> _messageStores = new List<MessageStore>();

		/// <summary>
		/// Return the string representation of the object.
		/// </summary>
		public override string ToString()
		{
			// The caption is also what a bound control displays for the storage group.
			return this._caption;
		}
	}

	/// <summary>
	/// Defines the mount point.
	/// </summary>
	[Serializable]
	public class MountPoint : BaseEntity
	{
		/// <summary>
		/// Storage for the path.
		/// </summary>
		public string _path;
	}

	/// <summary>
	/// Defines the volume info.
	/// </summary>
	[Serializable]
	public class VolumeInfo : BaseEntity
	{
		/// <summary>
		/// Store the volume name.
		/// </summary>
		public string _volumeName = string.Empty;

		/// <summary>
		/// Store the serial number.
		/// </summary>
		public string _serialNumber = string.Empty;

		/// <summary>
		/// Store the mount points.
		/// </summary>
		public List<MountPoint> _mountPoints = new List<MountPoint>();
	}

	/// <summary>
	/// Defines the exchange info.
	/// </summary>
	[Serializable]
	public sealed class ExchangeInfo : BaseEntity
	{
		/// <summary>
		/// Store the ssr platform.
		/// </summary>
		public string _ssrPlatform = string.Empty;

		/// <summary>
		/// Store the binary path.
		/// </summary>
		public string _binaryPath = string.Empty;

		/// <summary>
		/// Store the exchange version.
		/// </summary>
		public string _exchangeVersion = string.Empty;

		/// <summary>
		/// Store the EIF version.
		/// </summary>
		public string _eifVersion = string.Empty;

		/// <summary>
		/// Store the storage groups.
		/// </summary>
		public List<StorageGroup> _storageGroups = new List<StorageGroup>();

		/// <summary>
		/// Store the volume list.
		/// </summary>
		public List<VolumeInfo> _volumeList = new List<VolumeInfo>();
	}

	/// <summary>
	/// Defines the login information.
	/// </summary>
	sealed public class LoginInformation : BaseEntity
	{
		/// <summary>
		/// Store the EDB file path.
		/// </summary>
		public string EdbFilePath = string.Empty;

		/// <summary>
		/// Store the VSS path.
		/// </summary>
		public string VSSWriterPath = string.Empty;

		/// <summary>
		/// Store the log file path.
		/// </summary>
		public string LogFilePath = string.Empty;

		/// <summary>
		/// Store the log file prefix.
		/// </summary>
		public string LogFilePrefix = string.Empty;

		/// <summary>
		/// Store the STM filename.
		/// </summary>
		public string StmFilename = string.Empty;

		/// <summary>
		/// Stores the Mail type.
		/// </summary>
		public ExchangeMailType ExchangeMailType = ExchangeMailType.Type2003;

		/// <summary>
		/// Stores the init result.
		/// </summary>
		public ErrorList InitResult = ErrorList.FailedToStart2007Engine;

		/// <summary>
		/// Stores the repair result.
		/// </summary>
		public int RepairResult = -1;

		/// <summary>
		/// Stores the login result.
		/// </summary>
		public int LoginResult = -1;
		
	}

	/// <summary>
	/// Defines the mount info.
	/// </summary>
	sealed public class MountInfo : BaseEntity
	{
		/// <summary>
		/// Store the mounted path.
		/// </summary>
		public string MountedPath = string.Empty;

		/// <summary>
		/// Store the image file.
		/// </summary>
		public string ImageFile = string.Empty;
	}

	/// <summary>
	/// Define the mount thread complete callack.
	/// </summary>
	public delegate void MountThreadCompleteDelegate(int result, string mountedPath);

	/// <summary>
	/// Defines the mount arguments.
	/// </summary>
	sealed public class MountArgs : EventArgs
	{
		/// <summary>
		/// Store the complete callback.
		/// </summary>
		public MountThreadCompleteDelegate MountThreadComplete;

		/// <summary>
		/// Store the image file name.
		/// </summary>
		public string ImageFilename = string.Empty;

		/// <summary>
		/// Store the password.
		/// </summary>
		public SecureString Pwd = new SecureString();

		/// <summary>
		/// Store the Win2k Drive Letter
		/// </summary>
		public string Win2kDriveLetter = string.Empty;
	}

	/// <summary>
	/// Defines the product information.
	/// </summary>
	sealed public class ProductInfo : BaseEntity
	{
		#region Member Variables
		/// <summary>
		/// Every field starts as an empty string, so a ProductInfo that was never filled in shows
		/// blanks instead of throwing on null.
		/// </summary>
		private string name = string.Empty;
		private string version = string.Empty;
		private string company = string.Empty;
		private string license = string.Empty;
		/// <summary>
		/// Defaults to the moment the object is built, so an unset install date looks like the
		/// current time rather than a missing value.
		/// </summary>
		private DateTime installDate = DateTime.Now;
		private string installPath = string.Empty;
		private string description = string.Empty;		
		#endregion

		#region Public Properties
		/// <summary>
		/// Exposes the name member variable
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
		
		/// <summary>
		/// Exposes the version member variable
		/// </summary>
		public string Version
		{
			get
			{
				return this.version;
			}
			set
			{
				this.version = value;
			}
		}

		/// <summary>
		/// Exposes the company member variable
		/// </summary>
		public string Company
		{
			get
			{
				return this.company;
			}
			set
			{
				this.company = value;
			}
		}

		/// <summary>
		/// Exposes the license member variable
		/// </summary>
		public string License
		{
			get
			{
				return this.license;
			}
			set
			{
				this.license = value;
			}
		}

		/// <summary>
		/// Exposes the installDate member variable
		/// </summary>
		public DateTime InstallationDate
		{
			get
			{
                return this.installDate;
			}
			set
			{
                this.installDate = value;
			}
		}

		/// <summary>
		/// Exposes the installPath member variable
		/// </summary>
		public string InstallPath
		{
			get
			{
				return this.installPath;
			}
			set
			{
				this.installPath = value;
			}
		}

		/// <summary>
		/// Exposes the description member variable
		/// </summary>
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		} 
		#endregion
	}

	/// <summary>
	/// Defines the product information collection.
	/// </summary>
	public class ProductInfoCollection : SortableBindingList<ProductInfo>
	{
	}

	/// <summary>
	/// Defines the restore options.
	/// </summary>
	public sealed class RestoreOptions
	{

		#region Member Variables
		/// <summary>
		/// By default a restore goes back to where the item came from, and Location has no effect
		/// until this is turned off.
		/// </summary>
		private bool restoreToOriginalLocation = true;
		private string location = String.Empty;
		private bool singleFolder = false;
		/// <summary>
		/// Left unset, this is the enum's zero value, AlwaysOverwrite, so existing items are
		/// replaced unless the caller picks another rule.
		/// </summary>
		private OverwriteRule overwriteRule;
		#endregion


		#region Public Properties
		
		/// <summary>
		/// Exposes the RestoreToOriginalLocation member variable.
		/// Toggle to restore to original location.
		/// </summary>
		public Boolean RestoreToOriginalLocation
		{
			get
			{
				return this.restoreToOriginalLocation;
			}
			set
			{
				this.restoreToOriginalLocation = value;
			}
		}

		/// <summary>
		/// Target folder for the restore, used only when RestoreToOriginalLocation is false; it
		/// stays empty until it is set.
		/// </summary>
		public String Location
		{
			get
			{
				return this.location;
			}
			set
			{
				this.location = value;
			}
		}

		public Boolean SingleFolder
		{
			get
			{
				return this.singleFolder;
			}
			set
			{
				this.singleFolder = value;
			}
		}

		public OverwriteRule Overwrite
		{
			get
			{
				return this.overwriteRule;
			}
			set
			{
				this.overwriteRule = value;
			}
		}
		#endregion

		/// <summary>
		/// Backed by a byte, so the first member is 0 and becomes the default for any field left
		/// uninitialised.
		/// </summary>
		public enum OverwriteRule : byte
		{
			AlwaysOverwrite,
			PromptToOverwrite,
			NeverOverwrite,
			Always = AlwaysOverwrite, Overwrite = AlwaysOverwrite, OverwriteObjectsServer = AlwaysOverwrite,
			Prompt = PromptToOverwrite, Confirm = PromptToOverwrite, OverwritePromptUser = PromptToOverwrite,
			Never = NeverOverwrite, Skip = NeverOverwrite, OverwriteNever = NeverOverwrite
		}

	}

	/// <summary>
	/// Base for the database file descriptors; FileName starts empty, never null.
	/// </summary>
	public abstract class SharePointBaseInfo : BaseEntity
	{
		public string FileName = string.Empty;

	}

	public class SharePointMDFInfo : SharePointBaseInfo
	{
	}

	public class SharePointLDFInfo : SharePointBaseInfo
	{
	}

	public class SharePointObjectInfo : BaseEntity
	{
		public String Id = String.Empty;
		public String Name = String.Empty;
		public String ClassId = String.Empty;
		public String ParentId = String.Empty;

		/// <summary>
		/// Skipped during XML serialization, so this value is lost when an object is written out
		/// and read back.
		/// </summary>
		[XmlIgnore]
		public string Properties = string.Empty;
	}

	public class SharePointSiteMap : BaseEntity
	{
		public string Id = string.Empty;
		public string ApplicationId = string.Empty;
		public string DatabaseId = string.Empty;
		public string Path = string.Empty;
		public bool HostHeaderIsSiteName;
	}

	/// <summary>
	/// XmlInclude lets XmlSerializer handle SharePointSiteMap objects held in the untyped
	/// SiteMapList ArrayList; a new element type added to the list needs its own XmlInclude.
	/// </summary>
	[XmlInclude(typeof(SharePointSiteMap))]
	public class SPSContentDBInfo : SharePointObjectInfo
	{
		public System.Collections.ArrayList SiteMapList;
		public bool UseHostHeader;
		public SharePointMDFInfo MDFInfo;
		public SharePointLDFInfo LDFInfo;
		public string MetaDataFileName = string.Empty;

		/// <summary>
		/// The constructor creates every child object, so a newly built or deserialized instance
		/// never has null MDFInfo, LDFInfo or SiteMapList.
		/// </summary>
		public SPSContentDBInfo()
		{
			this.MDFInfo = new SharePointMDFInfo();
			this.LDFInfo = new SharePointLDFInfo();
			this.SiteMapList = new System.Collections.ArrayList();
		}
	}

	/// <summary>
	/// The ArrayList is untyped, so XmlInclude is what tells the serializer that its items are
	/// SPSContentDBInfo.
	/// </summary>
	[XmlInclude(typeof(SPSContentDBInfo))]
	public class SPSWebApplication : SharePointObjectInfo
	{
		public System.Collections.ArrayList ContentDBList;

		public SPSWebApplication()
		{
			this.ContentDBList = new System.Collections.ArrayList();
		}
	}

	/// <summary>
	/// Needed so the untyped WebAppList can be serialized with SPSWebApplication items.
	/// </summary>
	[XmlInclude(typeof(SPSWebApplication))]
	public class SPSWebService : SharePointObjectInfo
	{
		/// <summary>
		/// The farm is created empty in the constructor, so callers can read its fields without a
		/// null check.
		/// </summary>
		public SharePointObjectInfo SPSFarm;
		public System.Collections.ArrayList WebAppList;

		public SPSWebService()
		{
			this.WebAppList = new System.Collections.ArrayList();
			this.SPSFarm = new SharePointObjectInfo();
		}

	}

	/// <summary>
	/// Needed so the untyped WebSvcList can be serialized with SPSWebService items.
	/// </summary>
	[XmlInclude(typeof(SPSWebService))]
	public class SPSInfo : BaseEntity
	{
		/// <summary>
		/// These are independent flags, so nothing stops more than one from being set at once.
		/// </summary>
		public bool IsSPS2013;
		public bool IsSPS2010;
		public bool IsSPS2007;
		public bool IsSPS2003;
		public System.Collections.ArrayList WebSvcList;

		public SPSInfo()
		{
			this.WebSvcList = new System.Collections.ArrayList();
		}
	}

	/// <summary>
	/// Class to hold the system recovery point segment information.
	/// </summary>
	[Serializable]
	public class SystemRecoveryPointSegmentInfo : BaseEntity
	{
		/// <summary>
		/// Store whether the segment is logical.
		/// </summary>
		public bool IsLogical;
		/// <summary>
		/// Store the size of the segment.
		/// </summary>
		public ulong Size;
		/// <summary>
		/// Store the offset in the SDO.
		/// </summary>
		public ulong OffsetOnMedia;
		/// <summary>
		/// Store the Class Id of the segment.
		/// </summary>
		public string ClsId = string.Empty;
		/// <summary>
		/// Store the device number.
		/// </summary>
		public string DeviceNumber = string.Empty;
	}

	/// <summary>
	/// Class to hold the system recovery point volume information.
	/// </summary>
	[Serializable]
	public class SystemRecoveryPointVolumeInfo : BaseEntity
	{
		/// <summary>
		/// Store whether the volume is hidden.
		/// </summary>
		public bool IsHidden;
		/// <summary>
		/// Store whether the volume is active.
		/// </summary>
		public bool IsActive;
		/// <summary>
		/// Store whether the volume is a server volume.
		/// </summary>
		public bool IsExchangeServer;
		/// <summary>
		/// Store the size of the volume.
		/// </summary>
		public ulong Size;
		/// <summary>
		/// Store the Class Id of the volume.
		/// </summary>
		public string ClsId = string.Empty;
		/// <summary>
		/// Store the volume type.
		/// </summary>
		public string VolumeType = string.Empty;
		/// <summary>
		/// Store the path to the VMDK if the volume is a VM.
		/// </summary>
		public string ImageFile = string.Empty;
		/// <summary>
		/// Store the drive letter.
		/// </summary>
		public string DriveLetter = string.Empty;
		/// <summary>
		/// Store the path to the history file.
		/// </summary>
		public string HistoryFile = string.Empty;
		/// <summary>
		/// Store the encryption password.
		/// </summary>
		public string Password = string.Empty;
		/// <summary>
		/// Store the segment / extent list for the volume.
		/// </summary>
		public List<SystemRecoveryPointSegmentInfo> SegmentList = new List<SystemRecoveryPointSegmentInfo>();
	}

	/// <summary>
	/// Class to hold the system recovery point sdo information.
	/// </summary>
	[Serializable]
	public class SystemRecoveryPointSDOInfo : BaseEntity
	{
		/// <summary>
		/// Store the VM memory size.
		/// </summary>
		public ulong MemorySize;
		/// <summary>
		/// Store the SDO Class Id.
		/// </summary>
		public string ClsId = string.Empty;
		/// <summary>
		/// Store the computer name that created the data.
		/// </summary>
		public string ComputerName = string.Empty;
		/// <summary>
		/// Store the operating system type.
		/// </summary>
		public string OperatingSystemType = string.Empty;
		/// <summary>
		/// Store the volume list.
		/// </summary>
		public List<SystemRecoveryPointVolumeInfo> VolumeList = new List<SystemRecoveryPointVolumeInfo>();
	}

	/// <summary>
	/// Defines the current state.
	/// </summary>
	public enum CurrentState : byte
	{
		/// <summary>
		/// Backed by a byte; any new state must be added at the end so the values already defined
		/// keep their numbers.
		/// </summary>
		NotStarted = 0,
		Mounting,
		Repairing,
		Connecting,
		Complete,
		Cancelled,
		LoadingMailboxes,
		LoadingMailboxesComplete,
		LoadingMessages,
		LoadingMessagesComplete,
		LoadingFile,
		LoadingFileComplete,
		LoadingRecoveryPointFolder,
		LoadingRecoveryPointFolderComplete,
		Searching,
		SearchComplete,
		SearchCancelled,
        Clear,
		Current,
		Succeeded,
		StorageGroupMessageStoreMissing,
		// Other names the callers use for the same states.
		Default = NotStarted, Ready = NotStarted, NotCurrent = NotStarted,
		MountingVolume = Mounting, VolumeMounting = Mounting,
		MountVolumeComplete = Repairing, StorageMounting = Repairing,
		RepairingStoreComplete = Connecting, StorageMounted = Connecting,
		OpeningStoreComplete = Complete, MessageStoreMounted = Complete,
		Cancelling = Cancelled, Cancel = Cancelled,
		AddingMailboxes = LoadingMailboxes, AddedMailboxes = LoadingMailboxesComplete,
		LoadingMailStore = LoadingMessages, BeginMessageProcessing = LoadingMessages,
		LoadingMailStoreComplete = LoadingMessagesComplete, MessageProcessingComplete = LoadingMessagesComplete,
		OpeningFile = LoadingFile, Opening = LoadingFile,
		IdleState = LoadingFileComplete, Selected = LoadingFileComplete,
		LoadingRecoveryPointComplete = LoadingRecoveryPointFolderComplete,
		SearchCompleted = SearchComplete, SearchCanceled = SearchCancelled,
		EnableUserInput = Clear,
		Loading = Current, SelectedSP = Succeeded
	}

	/// <summary>
	/// Defines the error list.
	/// </summary>
	public enum ErrorList : byte
	{
		/// <summary>
		/// Success must stay 0 and new codes go at the end, because each member's value comes from
		/// its position and is stored in a byte.
		/// </summary>
		Success = 0,
		Fail,
		Cancelled,
		MissingEif,
		FailedToStart2007Engine,
		RunningOn32BitMachine,
		UnableToFindMailEngine,
		UnableToFind32bitMailEngine,
		UnableToConnectToEngine,
		PrepareFailed,
		BadMessageStore,
		CorruptImage,
		V2IDriverNotFound,
		NetworkUnavailable,
		MountFailed,
		VersionMountFailed,
		VersionMountFailedWithReFS,
		OutlookNotInstalled,
		OutOfDrives,
		FailedToMapPath,
		NoLicense,
		MissingSpsInfo,
		UnknownException,
		MissingVCSP1x64,
		MissingVCSP1x64InstallFailure,
		Ex2010IncorrectOS,
		MissingMailboxServerRole,
		Ex2013IncorrectOS,
		Ex2003SupportRemoved,
		// Other names the callers use for the same errors.
		GIRNO_ERROR = Success, NoError = Success,
		Error_EifNotFound = MissingEif, ExchangeInfoFileMissig = MissingEif,
		Error_FailedToStart = FailedToStart2007Engine, ShimNotStarted = FailedToStart2007Engine,
		Error_32bitSystem = RunningOn32BitMachine, ClientRunningIn64Bit = RunningOn32BitMachine,
		Error_Missing64BitEngine = UnableToFindMailEngine, ShimPathNotFound = UnableToFindMailEngine,
		Error_Missing32BitEngine = UnableToFind32bitMailEngine, Shim32bitPathNotFound = UnableToFind32bitMailEngine,
		Error_UnableToConnect = UnableToConnectToEngine, ChanelRegistrationFailed = UnableToConnectToEngine,
		Error_PrepareProductFailed = PrepareFailed, ExchangeRepairFailure = PrepareFailed,
		DefaultPSTMissing = BadMessageStore,
		Error_ImageProcessingFailed = CorruptImage,
		Error_MissingDriver = V2IDriverNotFound,
		Error_NotOnNetwork = NetworkUnavailable, RECOVERY_POINT_NOT_ACCESSABLE = NetworkUnavailable, error_share_access_failed = NetworkUnavailable,
		Error_CannotDeterminePropertyPath = MountFailed, VolumeMountFailed = MountFailed,
		Error_CannotMountFile = VersionMountFailed, VersionMountOperationFail = VersionMountFailed,
		Error_CannotDetermineVersion = VersionMountFailedWithReFS, VersionMountOperationFailDueToRefs = VersionMountFailedWithReFS,
		Error_OutlookMissing = OutlookNotInstalled, E_OUTLOOK_NOT_INSTALLED = OutlookNotInstalled,
		Error_OutOfDrives = OutOfDrives, OUT_OF_DRIVES = OutOfDrives, OutOfDrivesException = OutOfDrives,
		error_insufficient_drive_letter = OutOfDrives, DisplayModeError = OutOfDrives,
		Error_NotFolder = FailedToMapPath,
		ErrorNoLicense = NoLicense,
		Error_SPSInfoNotFound = MissingSpsInfo, error_sharepoint_configuration_file_format = MissingSpsInfo,
		Error_GeneralError = UnknownException, UnknownError = UnknownException, error_generic = UnknownException,
		Error_MissingVCSP1x64 = MissingVCSP1x64, VisualC80SP1Cancelled = MissingVCSP1x64,
		Error_MissingVCSP1x64InstallFailure = MissingVCSP1x64InstallFailure, VisualC80SP1Error = MissingVCSP1x64InstallFailure,
		Error_Exchange2010IncorrectOS = Ex2010IncorrectOS, GIRERR_VCB_INSTRCTRLDEVICE = Ex2010IncorrectOS,
		Error_ExchangeMailboxServerRoleNotFound = MissingMailboxServerRole,
		Error_Exchange2013IncorrectOS = Ex2013IncorrectOS, GIRERR_EXCHANGE2007_RECOVERY_NOT_SUPPORTED = Ex2013IncorrectOS,
		Error_Exchange2003NotSupported = Ex2003SupportRemoved, SBSVistaNotSupported = Ex2003SupportRemoved
	}

	/// <summary>
	/// Defines the exchange mail type.
	/// </summary>
	public enum ExchangeMailType : byte
	{
		/// <summary>
		/// These values are set explicitly and are not in sequence, so the next value cannot be
		/// found by adding one; a new mail type needs its own explicit number.
		/// </summary>
		Type2003 = 6,
		Type2007 = 8,
		Type2010 = 14,
		Type2013 = 15,
		// Other names the callers use for the same types.
		Undefined = 0, GW = Undefined,
		Exchange2000 = Type2003, Exchange2003 = Type2007,
		Exchange2007 = Type2010, Exchange2010 = Type2010, EdbFile = Type2010,
		Exchange20076464 = Type2013, Exchange2013 = Type2013, Exchange2007EdbImOut = Type2013,
		// Connection kinds with no number of their own in this list.
		ExchangeServerWAN = 16, OfflineFile, ExchangeServerAsCachedMode, MigrationProcessor, CloudImportProcessor, Token, SPO
	};

	/// <summary>
	/// Defines the state change callback.
	/// </summary>
	public delegate void StateChangeCallbackDelegate(CurrentState currentState);

	/// <summary>
	/// Defines the statechange message callback.
	/// </summary>
	public delegate void StateChangeMessageCallbackDelegate(CurrentState currentState, string message);

	/// <summary>
	/// Defines the Sharepoint server type.
	/// </summary>
	public enum SharePointServerType : byte
	{
		/// <summary>
		/// These members have no explicit values, so they are numbered 0, 1 and 2 in the order they
		/// are listed.
		/// </summary>
		Type2003,
		Type2007,
		Type2009
	}
}
