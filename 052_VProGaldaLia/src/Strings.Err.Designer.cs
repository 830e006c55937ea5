namespace VPro.GaldaLia {
    internal partial class Strings {
        
        internal static string ERR_BACKUP_CANT_DELETE {
            get {
                return ResourceManager.GetString("ERR_BACKUP_CANT_DELETE", resourceCulture);
            }
        }
        
        internal static string ERR_BACKUP_LOCKED {
            get {
                return ResourceManager.GetString("ERR_BACKUP_LOCKED", resourceCulture);
            }
        }
        
        internal static string ERR_BACKUP_LOCKED_FRONT {
            get {
                return ResourceManager.GetString("ERR_BACKUP_LOCKED_FRONT", resourceCulture);
            }
        }
        
        internal static string ERR_BACKUP_MANAGED {
            get {
                return ResourceManager.GetString("ERR_BACKUP_MANAGED", resourceCulture);
            }
        }
        
        internal static string ERR_BACKUP_PROPERTIES {
            get {
                return ResourceManager.GetString("ERR_BACKUP_PROPERTIES", resourceCulture);
            }
        }
        
        internal static string ERR_BLANK_EXTENSION {
            get {
                return ResourceManager.GetString("ERR_BLANK_EXTENSION", resourceCulture);
            }
        }
        
        internal static string ERR_BROWSING_FOR_DEST {
            get {
                return ResourceManager.GetString("ERR_BROWSING_FOR_DEST", resourceCulture);
            }
        }
        
        internal static string ERR_CANCEL {
            get {
                return ResourceManager.GetString("ERR_CANCEL", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_BACKUP_LOCKED_VOLUME {
            get {
                return ResourceManager.GetString("ERR_CANNOT_BACKUP_LOCKED_VOLUME", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_BACKUP_TO_FTP {
            get {
                return ResourceManager.GetString("ERR_CANNOT_BACKUP_TO_FTP", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_BACKUP_TO_ONE_DRIVE {
            get {
                return ResourceManager.GetString("ERR_CANNOT_BACKUP_TO_ONE_DRIVE", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_BACKUP_TO_OPEN_STORAGE {
            get {
                return ResourceManager.GetString("ERR_CANNOT_BACKUP_TO_OPEN_STORAGE", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_CONVERT_OPTICAL {
            get {
                return ResourceManager.GetString("ERR_CANNOT_CONVERT_OPTICAL", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_FILE_BACKUP_TO_ONE_DRIVE {
            get {
                return ResourceManager.GetString("ERR_CANNOT_FILE_BACKUP_TO_ONE_DRIVE", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_GET_SYS_INFO {
            get {
                return ResourceManager.GetString("ERR_CANNOT_GET_SYS_INFO", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE {
            get {
                return ResourceManager.GetString("ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE_TERSE {
            get {
                return ResourceManager.GetString("ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE_TERSE", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_MOUNT_ALL_RECOVERY_POINT {
            get {
                return ResourceManager.GetString("ERR_CANNOT_MOUNT_ALL_RECOVERY_POINT", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_MOUNT_RECOVERY_POINT {
            get {
                return ResourceManager.GetString("ERR_CANNOT_MOUNT_RECOVERY_POINT", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_OFFSITE_FILESYSTEM {
            get {
                return ResourceManager.GetString("ERR_CANNOT_OFFSITE_FILESYSTEM", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_OFFSITE_OPTICAL {
            get {
                return ResourceManager.GetString("ERR_CANNOT_OFFSITE_OPTICAL", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_RESTORE_FROM_FTP {
            get {
                return ResourceManager.GetString("ERR_CANNOT_RESTORE_FROM_FTP", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_RESTORE_FROM_S3 {
            get {
                return ResourceManager.GetString("ERR_CANNOT_RESTORE_FROM_S3", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_RESTORE_TO_OPTICAL {
            get {
                return ResourceManager.GetString("ERR_CANNOT_RESTORE_TO_OPTICAL", resourceCulture);
            }
        }
        
        internal static string ERR_CANNOT_RUN_AS_STANDALONE_APP {
            get {
                return ResourceManager.GetString("ERR_CANNOT_RUN_AS_STANDALONE_APP", resourceCulture);
            }
        }
        
        internal static string ERR_CANT_ADD_TO_EXISTING {
            get {
                return ResourceManager.GetString("ERR_CANT_ADD_TO_EXISTING", resourceCulture);
            }
        }
        
        internal static string ERR_CANT_DISPLAY_WIZARD {
            get {
                return ResourceManager.GetString("ERR_CANT_DISPLAY_WIZARD", resourceCulture);
            }
        }
        
        internal static string ERR_CDVD_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("ERR_CDVD_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string ERR_COMMANDFILE_PROPERTIES {
            get {
                return ResourceManager.GetString("ERR_COMMANDFILE_PROPERTIES", resourceCulture);
            }
        }
        
        internal static string ERR_COMPUTER_IS_NOT_VALID {
            get {
                return ResourceManager.GetString("ERR_COMPUTER_IS_NOT_VALID", resourceCulture);
            }
        }
        
        internal static string ERR_CONNECTING {
            get {
                return ResourceManager.GetString("ERR_CONNECTING", resourceCulture);
            }
        }
        
        internal static string ERR_CONNECTION_LOST {
            get {
                return ResourceManager.GetString("ERR_CONNECTION_LOST", resourceCulture);
            }
        }
        
        internal static string ERR_CONVERSION_LOCKED {
            get {
                return ResourceManager.GetString("ERR_CONVERSION_LOCKED", resourceCulture);
            }
        }
        
        internal static string ERR_CONVERSION_MANAGED {
            get {
                return ResourceManager.GetString("ERR_CONVERSION_MANAGED", resourceCulture);
            }
        }
        
        internal static string ERR_COPY_SOURCE_MUST_BE_PUREDISK {
            get {
                return ResourceManager.GetString("ERR_COPY_SOURCE_MUST_BE_PUREDISK", resourceCulture);
            }
        }
        
        internal static string ERR_CREATE_CUSTOM_SRD_CD_FINISHED {
            get {
                return ResourceManager.GetString("ERR_CREATE_CUSTOM_SRD_CD_FINISHED", resourceCulture);
            }
        }
        
        internal static string ERR_CREDENTIALS_BLANK {
            get {
                return ResourceManager.GetString("ERR_CREDENTIALS_BLANK", resourceCulture);
            }
        }
        
        internal static string ERR_CREDENTIALS_REQUIRED {
            get {
                return ResourceManager.GetString("ERR_CREDENTIALS_REQUIRED", resourceCulture);
            }
        }
        
        internal static string ERR_DATA_DEDUPLICATION_ROLE_NOT_ENABLED {
            get {
                return ResourceManager.GetString("ERR_DATA_DEDUPLICATION_ROLE_NOT_ENABLED", resourceCulture);
            }
        }
        
        internal static string ERR_DCOMDISABLED {
            get {
                return ResourceManager.GetString("ERR_DCOMDISABLED", resourceCulture);
            }
        }
        
        internal static string ERR_DEDUPE_VOLUME_RESTORE_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("ERR_DEDUPE_VOLUME_RESTORE_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string ERR_DELETING_DB_ITEMS {
            get {
                return ResourceManager.GetString("ERR_DELETING_DB_ITEMS", resourceCulture);
            }
        }
        
        internal static string ERR_DEST_SAME_AS_OFFSITE {
            get {
                return ResourceManager.GetString("ERR_DEST_SAME_AS_OFFSITE", resourceCulture);
            }
        }
        
        internal static string ERR_DEST_SAME_AS_SOURCE {
            get {
                return ResourceManager.GetString("ERR_DEST_SAME_AS_SOURCE", resourceCulture);
            }
        }
        
        internal static string ERR_DESTINATION_COLLISION {
            get {
                return ResourceManager.GetString("ERR_DESTINATION_COLLISION", resourceCulture);
            }
        }
        
        internal static string ERR_DESTINATION_INVALID {
            get {
                return ResourceManager.GetString("ERR_DESTINATION_INVALID", resourceCulture);
            }
        }
        
        internal static string ERR_DESTINATION_PROPERTIES {
            get {
                return ResourceManager.GetString("ERR_DESTINATION_PROPERTIES", resourceCulture);
            }
        }
        
        internal static string ERR_DESTINATION_REQUIRED {
            get {
                return ResourceManager.GetString("ERR_DESTINATION_REQUIRED", resourceCulture);
            }
        }
        
        internal static string ERR_DESTINATION_UNAVAILABLE {
            get {
                return ResourceManager.GetString("ERR_DESTINATION_UNAVAILABLE", resourceCulture);
            }
        }
        
        internal static string ERR_DESTINATIONS_CREATE_PARTITION {
            get {
                return ResourceManager.GetString("ERR_DESTINATIONS_CREATE_PARTITION", resourceCulture);
            }
        }
        
        internal static string ERR_DESTINATIONS_DIFF_DISK {
            get {
                return ResourceManager.GetString("ERR_DESTINATIONS_DIFF_DISK", resourceCulture);
            }
        }
        
        internal static string ERR_DESTINATIONS_NOT_CONTIGUOUS {
            get {
                return ResourceManager.GetString("ERR_DESTINATIONS_NOT_CONTIGUOUS", resourceCulture);
            }
        }
        
        internal static string ERR_DETERMINING_PROTECTION {
            get {
                return ResourceManager.GetString("ERR_DETERMINING_PROTECTION", resourceCulture);
            }
        }
        
        internal static string ERR_DEVICE_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("ERR_DEVICE_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string ERR_DIRECTORY_DOESNOT_EXIST {
            get {
                return ResourceManager.GetString("ERR_DIRECTORY_DOESNOT_EXIST", resourceCulture);
            }
        }
        
        internal static string ERR_DISABLING_CONVERSIONJOB {
            get {
                return ResourceManager.GetString("ERR_DISABLING_CONVERSIONJOB", resourceCulture);
            }
        }
        
        internal static string ERR_DISABLING_IMAGEJOB {
            get {
                return ResourceManager.GetString("ERR_DISABLING_IMAGEJOB", resourceCulture);
            }
        }
        
        internal static string ERR_DRIVER_ALREADY_ADDED {
            get {
                return ResourceManager.GetString("ERR_DRIVER_ALREADY_ADDED", resourceCulture);
            }
        }
        
        internal static string ERR_DRIVES_NOT_IN_SAME_JOB {
            get {
                return ResourceManager.GetString("ERR_DRIVES_NOT_IN_SAME_JOB", resourceCulture);
            }
        }
        
        internal static string ERR_DUP_OFFSITE_DESTINATION {
            get {
                return ResourceManager.GetString("ERR_DUP_OFFSITE_DESTINATION", resourceCulture);
            }
        }
        
        internal static string ERR_DUPLICATE_FILENAME {
            get {
                return ResourceManager.GetString("ERR_DUPLICATE_FILENAME", resourceCulture);
            }
        }
        
        internal static string ERR_EASYSETUP {
            get {
                return ResourceManager.GetString("ERR_EASYSETUP", resourceCulture);
            }
        }
        
        internal static string ERR_EDIT_CONVERSION_ESX2 {
            get {
                return ResourceManager.GetString("ERR_EDIT_CONVERSION_ESX2", resourceCulture);
            }
        }
        
        internal static string ERR_EDIT_CONVERSION_ESX2_HELP_URL {
            get {
                return ResourceManager.GetString("ERR_EDIT_CONVERSION_ESX2_HELP_URL", resourceCulture);
            }
        }
        
        internal static string ERR_EDITING_CONVERSION_SCHEDULE {
            get {
                return ResourceManager.GetString("ERR_EDITING_CONVERSION_SCHEDULE", resourceCulture);
            }
        }
        
        internal static string ERR_EDITING_CONVERSIONJOB {
            get {
                return ResourceManager.GetString("ERR_EDITING_CONVERSIONJOB", resourceCulture);
            }
        }
        
        internal static string ERR_EDITING_IMAGEJOB {
            get {
                return ResourceManager.GetString("ERR_EDITING_IMAGEJOB", resourceCulture);
            }
        }
        
        internal static string ERR_EDITING_SCHEDULE {
            get {
                return ResourceManager.GetString("ERR_EDITING_SCHEDULE", resourceCulture);
            }
        }
        
        internal static string ERR_ENABLING_CONVERSIONJOB {
            get {
                return ResourceManager.GetString("ERR_ENABLING_CONVERSIONJOB", resourceCulture);
            }
        }
        
        internal static string ERR_ENABLING_IMAGEJOB {
            get {
                return ResourceManager.GetString("ERR_ENABLING_IMAGEJOB", resourceCulture);
            }
        }
        
        internal static string ERR_ENCRYPTION_NOT_SELECTED {
            get {
                return ResourceManager.GetString("ERR_ENCRYPTION_NOT_SELECTED", resourceCulture);
            }
        }
        
        internal static string ERR_ESX_CREATE_FOLDER_FAILURE {
            get {
                return ResourceManager.GetString("ERR_ESX_CREATE_FOLDER_FAILURE", resourceCulture);
            }
        }
        
        internal static string ERR_ESX_FOLDER_NAME_INVALID_CHARACTERS {
            get {
                return ResourceManager.GetString("ERR_ESX_FOLDER_NAME_INVALID_CHARACTERS", resourceCulture);
            }
        }
        
        internal static string ERR_ESX_RENAME_FOLDER_FAILURE {
            get {
                return ResourceManager.GetString("ERR_ESX_RENAME_FOLDER_FAILURE", resourceCulture);
            }
        }
        
        internal static string ERR_EVENT_PROPERTIES {
            get {
                return ResourceManager.GetString("ERR_EVENT_PROPERTIES", resourceCulture);
            }
        }
        
        internal static string ERR_EXTERNAL_DRIVE_NAME_INVALID {
            get {
                return ResourceManager.GetString("ERR_EXTERNAL_DRIVE_NAME_INVALID", resourceCulture);
            }
        }
        
        internal static string ERR_FEATURE_NOT_ENABLED {
            get {
                return ResourceManager.GetString("ERR_FEATURE_NOT_ENABLED", resourceCulture);
            }
        }
        
        internal static string ERR_FILE_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("ERR_FILE_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        internal static string ERR_FILE_ALREADY_EXISTS_OVERWRITE {
            get {
                return ResourceManager.GetString("ERR_FILE_ALREADY_EXISTS_OVERWRITE", resourceCulture);
            }
        }
        
        internal static string ERR_FILE_DOESNOT_EXIST {
            get {
                return ResourceManager.GetString("ERR_FILE_DOESNOT_EXIST", resourceCulture);
            }
        }
        
        internal static string ERR_FILE_TYPE_EXISTS {
            get {
                return ResourceManager.GetString("ERR_FILE_TYPE_EXISTS", resourceCulture);
            }
        }
        
        internal static string ERR_FILEFOLDER_HISTORY {
            get {
                return ResourceManager.GetString("ERR_FILEFOLDER_HISTORY", resourceCulture);
            }
        }
        
        internal static string ERR_FILEFOLDERBACKUP {
            get {
                return ResourceManager.GetString("ERR_FILEFOLDERBACKUP", resourceCulture);
            }
        }
        
        internal static string ERR_FILENAME_INVALID {
            get {
                return ResourceManager.GetString("ERR_FILENAME_INVALID", resourceCulture);
            }
        }
        
        internal static string ERR_FILENAME_INVALID_CHARACTERS {
            get {
                return ResourceManager.GetString("ERR_FILENAME_INVALID_CHARACTERS", resourceCulture);
            }
        }
        
        internal static string ERR_FIREWALL_SERVICE_NOT_STARTED {
            get {
                return ResourceManager.GetString("ERR_FIREWALL_SERVICE_NOT_STARTED", resourceCulture);
            }
        }
        
        internal static string ERR_FOLDER_REQUIRED {
            get {
                return ResourceManager.GetString("ERR_FOLDER_REQUIRED", resourceCulture);
            }
        }
        
        internal static string ERR_FROM_ADDRESS_REQUIRED {
            get {
                return ResourceManager.GetString("ERR_FROM_ADDRESS_REQUIRED", resourceCulture);
            }
        }
        
        internal static string ERR_FTP_CANNOT_VIRTUAL_DISK_DEST {
            get {
                return ResourceManager.GetString("ERR_FTP_CANNOT_VIRTUAL_DISK_DEST", resourceCulture);
            }
        }
        
        internal static string ERR_FTP_EXTENDED_CHARS_STOP {
            get {
                return ResourceManager.GetString("ERR_FTP_EXTENDED_CHARS_STOP", resourceCulture);
            }
        }
        
        internal static string ERR_FTP_EXTENDED_CHARS_WARN {
            get {
                return ResourceManager.GetString("ERR_FTP_EXTENDED_CHARS_WARN", resourceCulture);
            }
        }
        
        internal static string ERR_GENERIC {
            get {
                return ResourceManager.GetString("ERR_GENERIC", resourceCulture);
            }
        }
        
        internal static string ERR_HIDDENPART_CANNOT_VIRTUAL_DISK_DEST {
            get {
                return ResourceManager.GetString("ERR_HIDDENPART_CANNOT_VIRTUAL_DISK_DEST", resourceCulture);
            }
        }
        
        internal static string ERR_IMAGE_IS_REMOVED {
            get {
                return ResourceManager.GetString("ERR_IMAGE_IS_REMOVED", resourceCulture);
            }
        }
        
        internal static string ERR_IMAGE_LOCATION_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERR_IMAGE_LOCATION_NOT_FOUND", resourceCulture);
            }
        }
        
        internal static string ERR_IMAGE_PROPERTIES {
            get {
                return ResourceManager.GetString("ERR_IMAGE_PROPERTIES", resourceCulture);
            }
        }
        
        internal static string ERR_IMAGEJOB_PROPERTIES {
            get {
                return ResourceManager.GetString("ERR_IMAGEJOB_PROPERTIES", resourceCulture);
            }
        }
        
        internal static string ERR_IMPORTING_DB_ITEMS {
            get {
                return ResourceManager.GetString("ERR_IMPORTING_DB_ITEMS", resourceCulture);
            }
        }
        
        internal static string ERR_INIT_IMAGE_ITEMS {
            get {
                return ResourceManager.GetString("ERR_INIT_IMAGE_ITEMS", resourceCulture);
            }
        }
        
        internal static string ERR_INSUFFICIENT_OFFSITE_SPACE {
            get {
                return ResourceManager.GetString("ERR_INSUFFICIENT_OFFSITE_SPACE", resourceCulture);
            }
        }
        
        internal static string ERR_INSUFFICIENT_SPACE {
            get {
                return ResourceManager.GetString("ERR_INSUFFICIENT_SPACE", resourceCulture);
            }
        }
        
        internal static string ERR_INSUFFICIENT_SPACE_CONTINUE {
            get {
                return ResourceManager.GetString("ERR_INSUFFICIENT_SPACE_CONTINUE", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_ADDRESS {
            get {
                return ResourceManager.GetString("ERR_INVALID_ADDRESS", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_APPLICATION {
            get {
                return ResourceManager.GetString("ERR_INVALID_APPLICATION", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_EMAIL_ADDRESS {
            get {
                return ResourceManager.GetString("ERR_INVALID_EMAIL_ADDRESS", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_FOLDER {
            get {
                return ResourceManager.GetString("ERR_INVALID_FOLDER", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_LICENSE_FILE {
            get {
                return ResourceManager.GetString("ERR_INVALID_LICENSE_FILE", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_NAME {
            get {
                return ResourceManager.GetString("ERR_INVALID_NAME", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_NUMBER {
            get {
                return ResourceManager.GetString("ERR_INVALID_NUMBER", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_PATH {
            get {
                return ResourceManager.GetString("ERR_INVALID_PATH", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_PORT_NUMBER {
            get {
                return ResourceManager.GetString("ERR_INVALID_PORT_NUMBER", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_SELECTION {
            get {
                return ResourceManager.GetString("ERR_INVALID_SELECTION", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_SMTP_SERVER {
            get {
                return ResourceManager.GetString("ERR_INVALID_SMTP_SERVER", resourceCulture);
            }
        }
        
        internal static string ERR_INVALID_THINHOST_CONFIG {
            get {
                return ResourceManager.GetString("ERR_INVALID_THINHOST_CONFIG", resourceCulture);
            }
        }
        
        internal static string ERR_JOB_FAILED {
            get {
                return ResourceManager.GetString("ERR_JOB_FAILED", resourceCulture);
            }
        }
        
        internal static string ERR_LAUNCH_IMAGE_BROWSER {
            get {
                return ResourceManager.GetString("ERR_LAUNCH_IMAGE_BROWSER", resourceCulture);
            }
        }
        
        internal static string ERR_LICENSE_KEY {
            get {
                return ResourceManager.GetString("ERR_LICENSE_KEY", resourceCulture);
            }
        }
        
        internal static string ERR_LOCAL_ONLY_OPERATION {
            get {
                return ResourceManager.GetString("ERR_LOCAL_ONLY_OPERATION", resourceCulture);
            }
        }
        
        internal static string ERR_LOCATION_PROPERTIES {
            get {
                return ResourceManager.GetString("ERR_LOCATION_PROPERTIES", resourceCulture);
            }
        }
        
        internal static string ERR_LOG_FILE_LOCATION_REQUIRED {
            get {
                return ResourceManager.GetString("ERR_LOG_FILE_LOCATION_REQUIRED", resourceCulture);
            }
        }
        
        internal static string ERR_LOG_FILE_NETWORK_LOCATION {
            get {
                return ResourceManager.GetString("ERR_LOG_FILE_NETWORK_LOCATION", resourceCulture);
            }
        }
        
        internal static string ERR_LOR_NOT_ALLOWED_INSIDE_VHD {
            get {
                return ResourceManager.GetString("ERR_LOR_NOT_ALLOWED_INSIDE_VHD", resourceCulture);
            }
        }
        
        internal static string ERR_MANAGE_BACKUPS {
            get {
                return ResourceManager.GetString("ERR_MANAGE_BACKUPS", resourceCulture);
            }
        }
        
        internal static string ERR_MAX_FILESIZE {
            get {
                return ResourceManager.GetString("ERR_MAX_FILESIZE", resourceCulture);
            }
        }
        
        internal static string ERR_MISSING_ESX_DATA {
            get {
                return ResourceManager.GetString("ERR_MISSING_ESX_DATA", resourceCulture);
            }
        }
        
        internal static string ERR_MOVE_BOTH_NETWORK_DEDUPE {
            get {
                return ResourceManager.GetString("ERR_MOVE_BOTH_NETWORK_DEDUPE", resourceCulture);
            }
        }
        
        internal static string ERR_MOVE_BOTH_OPEN_STORAGE {
            get {
                return ResourceManager.GetString("ERR_MOVE_BOTH_OPEN_STORAGE", resourceCulture);
            }
        }
        
        internal static string ERR_MOVE_SAME_OPEN_STORAGE_PLUGIN {
            get {
                return ResourceManager.GetString("ERR_MOVE_SAME_OPEN_STORAGE_PLUGIN", resourceCulture);
            }
        }
        
        internal static string ERR_MOVE_SOURCE_DESTINATION_SAME {
            get {
                return ResourceManager.GetString("ERR_MOVE_SOURCE_DESTINATION_SAME", resourceCulture);
            }
        }
        
        internal static string ERR_MSG_NO_PERMISSIONS {
            get {
                return ResourceManager.GetString("ERR_MSG_NO_PERMISSIONS", resourceCulture);
            }
        }
        
        internal static string ERR_MSG_SELECT_MACHINES {
            get {
                return ResourceManager.GetString("ERR_MSG_SELECT_MACHINES", resourceCulture);
            }
        }
        
        internal static string ERR_MUST_ENTER_SERVER {
            get {
                return ResourceManager.GetString("ERR_MUST_ENTER_SERVER", resourceCulture);
            }
        }
        
        internal static string ERR_NAME_REQUIRED {
            get {
                return ResourceManager.GetString("ERR_NAME_REQUIRED", resourceCulture);
            }
        }
        
        internal static string ERR_NO_PATH {
            get {
                return ResourceManager.GetString("ERR_NO_PATH", resourceCulture);
            }
        }
        
        internal static string ERR_NOT_IMAGE_FILE {
            get {
                return ResourceManager.GetString("ERR_NOT_IMAGE_FILE", resourceCulture);
            }
        }
        
        internal static string ERR_NUMBER_NOT_IN_RANGE {
            get {
                return ResourceManager.GetString("ERR_NUMBER_NOT_IN_RANGE", resourceCulture);
            }
        }
        
        internal static string ERR_OFFSITE_COLLISION {
            get {
                return ResourceManager.GetString("ERR_OFFSITE_COLLISION", resourceCulture);
            }
        }
        
        internal static string ERR_OFFSITE_DEDUPE_MIXED {
            get {
                return ResourceManager.GetString("ERR_OFFSITE_DEDUPE_MIXED", resourceCulture);
            }
        }
        
        internal static string ERR_OPEN_STORAGE_DEDUPE_CONFLICT {
            get {
                return ResourceManager.GetString("ERR_OPEN_STORAGE_DEDUPE_CONFLICT", resourceCulture);
            }
        }
        
        internal static string ERR_OPEN_STORAGE_PLUGIN_CONFLICT {
            get {
                return ResourceManager.GetString("ERR_OPEN_STORAGE_PLUGIN_CONFLICT", resourceCulture);
            }
        }
        
        internal static string ERR_OPENING_FFB_BACKUPDELETED {
            get {
                return ResourceManager.GetString("ERR_OPENING_FFB_BACKUPDELETED", resourceCulture);
            }
        }
        
        internal static string ERR_OPENING_RESTORE_ITEM {
            get {
                return ResourceManager.GetString("ERR_OPENING_RESTORE_ITEM", resourceCulture);
            }
        }
        
        internal static string ERR_OPTIONS_PERFORMANCE {
            get {
                return ResourceManager.GetString("ERR_OPTIONS_PERFORMANCE", resourceCulture);
            }
        }
        
        internal static string ERR_OPTIONS_SETTINGS {
            get {
                return ResourceManager.GetString("ERR_OPTIONS_SETTINGS", resourceCulture);
            }
        }
        
        internal static string ERR_OST_DEST_SAME_AS_OFFSITE {
            get {
                return ResourceManager.GetString("ERR_OST_DEST_SAME_AS_OFFSITE", resourceCulture);
            }
        }
        
        internal static string ERR_OST_DOWNLOAD_GENERIC {
            get {
                return ResourceManager.GetString("ERR_OST_DOWNLOAD_GENERIC", resourceCulture);
            }
        }
        
        internal static string ERR_OST_DOWNLOAD_INVALID_LSU {
            get {
                return ResourceManager.GetString("ERR_OST_DOWNLOAD_INVALID_LSU", resourceCulture);
            }
        }
        
        internal static string ERR_OST_DOWNLOAD_INVALID_PLUGIN {
            get {
                return ResourceManager.GetString("ERR_OST_DOWNLOAD_INVALID_PLUGIN", resourceCulture);
            }
        }
        
        internal static string ERR_OST_DOWNLOAD_OVERWRITE_MSG {
            get {
                return ResourceManager.GetString("ERR_OST_DOWNLOAD_OVERWRITE_MSG", resourceCulture);
            }
        }
        
        internal static string ERR_OST_DOWNLOAD_SPACE {
            get {
                return ResourceManager.GetString("ERR_OST_DOWNLOAD_SPACE", resourceCulture);
            }
        }
        
        internal static string ERR_OST_INSUFFICIENT_SPACE_CONTINUE {
            get {
                return ResourceManager.GetString("ERR_OST_INSUFFICIENT_SPACE_CONTINUE", resourceCulture);
            }
        }
        
        internal static string ERR_P2V_TO_OST {
            get {
                return ResourceManager.GetString("ERR_P2V_TO_OST", resourceCulture);
            }
        }
        
        internal static string ERR_PASSWORD_MISMATCH {
            get {
                return ResourceManager.GetString("ERR_PASSWORD_MISMATCH", resourceCulture);
            }
        }
        
        internal static string ERR_PASSWORD_REQUIRED {
            get {
                return ResourceManager.GetString("ERR_PASSWORD_REQUIRED", resourceCulture);
            }
        }
        
        internal static string ERR_PASSWORD_TOOSHORT {
            get {
                return ResourceManager.GetString("ERR_PASSWORD_TOOSHORT", resourceCulture);
            }
        }
        
        internal static string ERR_PATH_TOO_LONG {
            get {
                return ResourceManager.GetString("ERR_PATH_TOO_LONG", resourceCulture);
            }
        }
        
        internal static string ERR_POSSIBLE_CAUSES {
            get {
                return ResourceManager.GetString("ERR_POSSIBLE_CAUSES", resourceCulture);
            }
        }
        
        internal static string ERR_PROGRESS_PERFORMANCE {
            get {
                return ResourceManager.GetString("ERR_PROGRESS_PERFORMANCE", resourceCulture);
            }
        }
        
        internal static string ERR_READ_ONLY_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("ERR_READ_ONLY_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        internal static string ERR_READING_BACKUP_DEFINITIONS {
            get {
                return ResourceManager.GetString("ERR_READING_BACKUP_DEFINITIONS", resourceCulture);
            }
        }
        
        internal static string ERR_READING_DB_ITEMS {
            get {
                return ResourceManager.GetString("ERR_READING_DB_ITEMS", resourceCulture);
            }
        }
        
        internal static string ERR_READING_PRODUCT_NAME {
            get {
                return ResourceManager.GetString("ERR_READING_PRODUCT_NAME", resourceCulture);
            }
        }
        
        internal static string ERR_READING_SCHEDULE {
            get {
                return ResourceManager.GetString("ERR_READING_SCHEDULE", resourceCulture);
            }
        }
        
        internal static string ERR_READING_STORAGE_LOCATIONS {
            get {
                return ResourceManager.GetString("ERR_READING_STORAGE_LOCATIONS", resourceCulture);
            }
        }
        
        internal static string ERR_REBOOT_PENDING {
            get {
                return ResourceManager.GetString("ERR_REBOOT_PENDING", resourceCulture);
            }
        }
    }
}
