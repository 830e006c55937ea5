namespace VPro.GaldaLia {
    internal partial class Strings {
        
        internal static string UIM_MSG_BACKUP_LOC_SPACE {
            get {
                return ResourceManager.GetString("UIM_MSG_BACKUP_LOC_SPACE", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_BACKUP_LOCATION {
            get {
                return ResourceManager.GetString("UIM_MSG_BACKUP_LOCATION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_BACKUP_NAME {
            get {
                return ResourceManager.GetString("UIM_MSG_BACKUP_NAME", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_BACKUP_NOW_DESCRIPTION {
            get {
                return ResourceManager.GetString("UIM_MSG_BACKUP_NOW_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_BACKUP_TYPE {
            get {
                return ResourceManager.GetString("UIM_MSG_BACKUP_TYPE", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_BROWSE_FOR_RECOVERY_FOLDER {
            get {
                return ResourceManager.GetString("UIM_MSG_BROWSE_FOR_RECOVERY_FOLDER", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CANNOT_BE_ZERO {
            get {
                return ResourceManager.GetString("UIM_MSG_CANNOT_BE_ZERO", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CLEANUP_DELETED_DESCRIPTION {
            get {
                return ResourceManager.GetString("UIM_MSG_CLEANUP_DELETED_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CLEANUP_DESCRIPTION {
            get {
                return ResourceManager.GetString("UIM_MSG_CLEANUP_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_COMPLETE_SYSTEM_RECOVERY {
            get {
                return ResourceManager.GetString("UIM_MSG_COMPLETE_SYSTEM_RECOVERY", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CONFIRM_DELETE_ALL {
            get {
                return ResourceManager.GetString("UIM_MSG_CONFIRM_DELETE_ALL", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CONFIRM_DELETE_DELETED {
            get {
                return ResourceManager.GetString("UIM_MSG_CONFIRM_DELETE_DELETED", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CONFIRM_DELETE_FILE_BACKUP_DATA {
            get {
                return ResourceManager.GetString("UIM_MSG_CONFIRM_DELETE_FILE_BACKUP_DATA", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CONFIRM_DELETE_TIMES {
            get {
                return ResourceManager.GetString("UIM_MSG_CONFIRM_DELETE_TIMES", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CONFIRM_MOVE_CANCEL {
            get {
                return ResourceManager.GetString("UIM_MSG_CONFIRM_MOVE_CANCEL", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CONFIRM_REMOVE_COMPUTER {
            get {
                return ResourceManager.GetString("UIM_MSG_CONFIRM_REMOVE_COMPUTER", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CONFIRM_REMOVE_FILE_VERSIONS {
            get {
                return ResourceManager.GetString("UIM_MSG_CONFIRM_REMOVE_FILE_VERSIONS", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CONSOLIDATION_TYPE_DESC {
            get {
                return ResourceManager.GetString("UIM_MSG_CONSOLIDATION_TYPE_DESC", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CONVERSION_SETTINGS_DESCRIPTION {
            get {
                return ResourceManager.GetString("UIM_MSG_CONVERSION_SETTINGS_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CONVERT_LOCATION {
            get {
                return ResourceManager.GetString("UIM_MSG_CONVERT_LOCATION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CONVERT_NAME {
            get {
                return ResourceManager.GetString("UIM_MSG_CONVERT_NAME", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CREATE_FULL_ONLY_DESC {
            get {
                return ResourceManager.GetString("UIM_MSG_CREATE_FULL_ONLY_DESC", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_CREATE_NEW_BASE_DESC {
            get {
                return ResourceManager.GetString("UIM_MSG_CREATE_NEW_BASE_DESC", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_DAYS_AGO {
            get {
                return ResourceManager.GetString("UIM_MSG_DAYS_AGO", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_DEFAULT_FILE_FOLDER_NAME {
            get {
                return ResourceManager.GetString("UIM_MSG_DEFAULT_FILE_FOLDER_NAME", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_DEFAULT_IMAGE_NAME {
            get {
                return ResourceManager.GetString("UIM_MSG_DEFAULT_IMAGE_NAME", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_DEFAULT_MY_COMPUTER_DESCRIPTION {
            get {
                return ResourceManager.GetString("UIM_MSG_DEFAULT_MY_COMPUTER_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_DEFAULT_MY_DOCUMENTS_DESCRIPTION {
            get {
                return ResourceManager.GetString("UIM_MSG_DEFAULT_MY_DOCUMENTS_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_DELETING_FILE_X {
            get {
                return ResourceManager.GetString("UIM_MSG_DELETING_FILE_X", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_DELETING_POINTS_DESC {
            get {
                return ResourceManager.GetString("UIM_MSG_DELETING_POINTS_DESC", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_DESTINATION_CANT_HOLD_JOBS {
            get {
                return ResourceManager.GetString("UIM_MSG_DESTINATION_CANT_HOLD_JOBS", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_EASY_SETUP_DESC {
            get {
                return ResourceManager.GetString("UIM_MSG_EASY_SETUP_DESC", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_EASY_SETUP_SUCCESS {
            get {
                return ResourceManager.GetString("UIM_MSG_EASY_SETUP_SUCCESS", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_EASY_SETUP_WHAT_NOW {
            get {
                return ResourceManager.GetString("UIM_MSG_EASY_SETUP_WHAT_NOW", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_ENTER_SEARCH_CRITERIA_BELOW {
            get {
                return ResourceManager.GetString("UIM_MSG_ENTER_SEARCH_CRITERIA_BELOW", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_ENTER_SEARCH_TEXT {
            get {
                return ResourceManager.GetString("UIM_MSG_ENTER_SEARCH_TEXT", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_ESX_CONNECT_ERROR {
            get {
                return ResourceManager.GetString("UIM_MSG_ESX_CONNECT_ERROR", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_EXPLORE_WHICH_POINT {
            get {
                return ResourceManager.GetString("UIM_MSG_EXPLORE_WHICH_POINT", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_EXPORT_IMAGES_DESCRIPTION {
            get {
                return ResourceManager.GetString("UIM_MSG_EXPORT_IMAGES_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_EXPORT_WHICH_POINT {
            get {
                return ResourceManager.GetString("UIM_MSG_EXPORT_WHICH_POINT", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_CHANGED_AFTER {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_CHANGED_AFTER", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_CHANGED_BEFORE {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_CHANGED_BEFORE", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_CHANGED_BETWEEN {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_CHANGED_BETWEEN", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_CHANGED_ON {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_CHANGED_ON", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_NAME {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_NAME", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_NAME_CONTAINING {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_NAME_CONTAINING", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_NAME_ENDS_WITH {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_NAME_ENDS_WITH", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_NAME_STARTS_WITH {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_NAME_STARTS_WITH", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_NAMED {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_NAMED", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_SIZE_BETWEEN {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_SIZE_BETWEEN", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_SIZE_EXCEEDS {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_SIZE_EXCEEDS", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_SIZE_GREATER_THAN {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_SIZE_GREATER_THAN", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_SIZE_LESS_THAN {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_SIZE_LESS_THAN", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_SUCCESSFULLY_RECOVERED {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_SUCCESSFULLY_RECOVERED", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_SYSTEM_TYPE_LOCAL {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_SYSTEM_TYPE_LOCAL", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_SYSTEM_TYPE_NETWORK {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_SYSTEM_TYPE_NETWORK", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_SYSTEM_TYPE_OPTICAL {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_SYSTEM_TYPE_OPTICAL", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILE_SYSTEM_TYPE_REMOVABLE {
            get {
                return ResourceManager.GetString("UIM_MSG_FILE_SYSTEM_TYPE_REMOVABLE", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FILES_SUCCESSFULLY_RECOVERED {
            get {
                return ResourceManager.GetString("UIM_MSG_FILES_SUCCESSFULLY_RECOVERED", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FOLDER_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("UIM_MSG_FOLDER_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FOLDER_IMPORTED {
            get {
                return ResourceManager.GetString("UIM_MSG_FOLDER_IMPORTED", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_FOLDER_NAME {
            get {
                return ResourceManager.GetString("UIM_MSG_FOLDER_NAME", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_GIGABYTES {
            get {
                return ResourceManager.GetString("UIM_MSG_GIGABYTES", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_GROUP_POINTS {
            get {
                return ResourceManager.GetString("UIM_MSG_GROUP_POINTS", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_HOURS_AGO {
            get {
                return ResourceManager.GetString("UIM_MSG_HOURS_AGO", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_HOURS_BETWEEN_POINTS {
            get {
                return ResourceManager.GetString("UIM_MSG_HOURS_BETWEEN_POINTS", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_HOW_TO_CONSOLIDATE {
            get {
                return ResourceManager.GetString("UIM_MSG_HOW_TO_CONSOLIDATE", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_IMPORTING_FILE_X {
            get {
                return ResourceManager.GetString("UIM_MSG_IMPORTING_FILE_X", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_INCLUDE {
            get {
                return ResourceManager.GetString("UIM_MSG_INCLUDE", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_INITIAL_EMPTY_LIST {
            get {
                return ResourceManager.GetString("UIM_MSG_INITIAL_EMPTY_LIST", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_LAST_CONVERSION_AT {
            get {
                return ResourceManager.GetString("UIM_MSG_LAST_CONVERSION_AT", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_LAST_CONVERSION_AT_NEXT {
            get {
                return ResourceManager.GetString("UIM_MSG_LAST_CONVERSION_AT_NEXT", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_LAST_RECOVERY_POINT_AT {
            get {
                return ResourceManager.GetString("UIM_MSG_LAST_RECOVERY_POINT_AT", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_LAST_RECOVERY_POINT_AT_NEXT {
            get {
                return ResourceManager.GetString("UIM_MSG_LAST_RECOVERY_POINT_AT_NEXT", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_LOCATION_TYPE {
            get {
                return ResourceManager.GetString("UIM_MSG_LOCATION_TYPE", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_LOOK_IN {
            get {
                return ResourceManager.GetString("UIM_MSG_LOOK_IN", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_LOOK_IN_SUBFOLDERS {
            get {
                return ResourceManager.GetString("UIM_MSG_LOOK_IN_SUBFOLDERS", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_MANUAL_CONSOLIDATION_DESC {
            get {
                return ResourceManager.GetString("UIM_MSG_MANUAL_CONSOLIDATION_DESC", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_MANUAL_CONSOLIDATION_HOWTO {
            get {
                return ResourceManager.GetString("UIM_MSG_MANUAL_CONSOLIDATION_HOWTO", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_MAXIMUM_PREVIEW_REACHED {
            get {
                return ResourceManager.GetString("UIM_MSG_MAXIMUM_PREVIEW_REACHED", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_MAXIMUM_SEARCH_REACHED {
            get {
                return ResourceManager.GetString("UIM_MSG_MAXIMUM_SEARCH_REACHED", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_MAXTOR_ONETOUCH_TRADEMARK {
            get {
                return ResourceManager.GetString("UIM_MSG_MAXTOR_ONETOUCH_TRADEMARK", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_MAXTORONETOUCH {
            get {
                return ResourceManager.GetString("UIM_MSG_MAXTORONETOUCH", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_MINUTES_AGO {
            get {
                return ResourceManager.GetString("UIM_MSG_MINUTES_AGO", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_MINUTES_BETWEEN_POINTS {
            get {
                return ResourceManager.GetString("UIM_MSG_MINUTES_BETWEEN_POINTS", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_MISSEDBACKUPS_NOW_DESCRIPTION {
            get {
                return ResourceManager.GetString("UIM_MSG_MISSEDBACKUPS_NOW_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_MOUNT_CONFIRM_INFO {
            get {
                return ResourceManager.GetString("UIM_MSG_MOUNT_CONFIRM_INFO", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_MOUNT_CONFIRM_WARNING {
            get {
                return ResourceManager.GetString("UIM_MSG_MOUNT_CONFIRM_WARNING", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_MOVE_CANCELLED {
            get {
                return ResourceManager.GetString("UIM_MSG_MOVE_CANCELLED", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_MULT_OVER_THRESH_DESC {
            get {
                return ResourceManager.GetString("UIM_MSG_MULT_OVER_THRESH_DESC", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_MUST_DO_CUSTOM {
            get {
                return ResourceManager.GetString("UIM_MSG_MUST_DO_CUSTOM", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_NEXT_CONVERSION_AT {
            get {
                return ResourceManager.GetString("UIM_MSG_NEXT_CONVERSION_AT", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_NEXT_RECOVERY_POINT_AT {
            get {
                return ResourceManager.GetString("UIM_MSG_NEXT_RECOVERY_POINT_AT", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_NEXT_RUN {
            get {
                return ResourceManager.GetString("UIM_MSG_NEXT_RUN", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_NO_JOBS_TO_DRIVE {
            get {
                return ResourceManager.GetString("UIM_MSG_NO_JOBS_TO_DRIVE", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_NO_LOCATIONS_OVER_LIMIT {
            get {
                return ResourceManager.GetString("UIM_MSG_NO_LOCATIONS_OVER_LIMIT", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_NO_SCHEDULING_AVAILABLE {
            get {
                return ResourceManager.GetString("UIM_MSG_NO_SCHEDULING_AVAILABLE", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_NO_SET_UNMOUNTED {
            get {
                return ResourceManager.GetString("UIM_MSG_NO_SET_UNMOUNTED", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_NUMBER_POINTS_PER_DAY {
            get {
                return ResourceManager.GetString("UIM_MSG_NUMBER_POINTS_PER_DAY", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_ONE_HOUR_AGO {
            get {
                return ResourceManager.GetString("UIM_MSG_ONE_HOUR_AGO", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_ONE_MINUTE_AGO {
            get {
                return ResourceManager.GetString("UIM_MSG_ONE_MINUTE_AGO", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_ONE_RESTORE_POINT {
            get {
                return ResourceManager.GetString("UIM_MSG_ONE_RESTORE_POINT", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_ONLY_ONE_SET_PER_DRIVE {
            get {
                return ResourceManager.GetString("UIM_MSG_ONLY_ONE_SET_PER_DRIVE", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_OPTICAL_NOT_BEST {
            get {
                return ResourceManager.GetString("UIM_MSG_OPTICAL_NOT_BEST", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_OUTBREAKALERT {
            get {
                return ResourceManager.GetString("UIM_MSG_OUTBREAKALERT", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_P2VCONVERSION_NOW_DESCRIPTION {
            get {
                return ResourceManager.GetString("UIM_MSG_P2VCONVERSION_NOW_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_POINT_SCHEDULE {
            get {
                return ResourceManager.GetString("UIM_MSG_POINT_SCHEDULE", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_PREVIEW_FOUND_NOTHING {
            get {
                return ResourceManager.GetString("UIM_MSG_PREVIEW_FOUND_NOTHING", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_PROTECTION_SETTINGS_DESCRIPTION {
            get {
                return ResourceManager.GetString("UIM_MSG_PROTECTION_SETTINGS_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_RANGE {
            get {
                return ResourceManager.GetString("UIM_MSG_RANGE", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_RECOVER_MULT_VOLUMES_DESC {
            get {
                return ResourceManager.GetString("UIM_MSG_RECOVER_MULT_VOLUMES_DESC", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_REMOVE_BACKUP_DESCRIPTION {
            get {
                return ResourceManager.GetString("UIM_MSG_REMOVE_BACKUP_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_REMOVE_CONVERSION_DESCRIPTION {
            get {
                return ResourceManager.GetString("UIM_MSG_REMOVE_CONVERSION_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_REMOVE_DRIVE_FROM_ALL_BACKUPS {
            get {
                return ResourceManager.GetString("UIM_MSG_REMOVE_DRIVE_FROM_ALL_BACKUPS", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_REMOVE_DRIVE_FROM_SELECTED_BACKUPS {
            get {
                return ResourceManager.GetString("UIM_MSG_REMOVE_DRIVE_FROM_SELECTED_BACKUPS", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_REMOVE_FILE_FOLDER_FROM_ALL_DRIVES {
            get {
                return ResourceManager.GetString("UIM_MSG_REMOVE_FILE_FOLDER_FROM_ALL_DRIVES", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_REMOVE_P2VJOB_DESCRIPTION {
            get {
                return ResourceManager.GetString("UIM_MSG_REMOVE_P2VJOB_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_REMOVE_PROTECTION_DESCRIPTION {
            get {
                return ResourceManager.GetString("UIM_MSG_REMOVE_PROTECTION_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_RESTORE_POINTS {
            get {
                return ResourceManager.GetString("UIM_MSG_RESTORE_POINTS", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_RESTORING_FILE_X {
            get {
                return ResourceManager.GetString("UIM_MSG_RESTORING_FILE_X", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SCHEDULE {
            get {
                return ResourceManager.GetString("UIM_MSG_SCHEDULE", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SEARCH_FOR {
            get {
                return ResourceManager.GetString("UIM_MSG_SEARCH_FOR", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SEARCH_FOUND_NOTHING {
            get {
                return ResourceManager.GetString("UIM_MSG_SEARCH_FOUND_NOTHING", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SELECT_BACKUP_DEFINITION {
            get {
                return ResourceManager.GetString("UIM_MSG_SELECT_BACKUP_DEFINITION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SELECT_BACKUP_LOCATION {
            get {
                return ResourceManager.GetString("UIM_MSG_SELECT_BACKUP_LOCATION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SELECT_BACKUP_STORE_LOCATION {
            get {
                return ResourceManager.GetString("UIM_MSG_SELECT_BACKUP_STORE_LOCATION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SELECT_DAYS_OF_MONTH {
            get {
                return ResourceManager.GetString("UIM_MSG_SELECT_DAYS_OF_MONTH", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SELECT_DAYS_OF_MONTH_CONVERT {
            get {
                return ResourceManager.GetString("UIM_MSG_SELECT_DAYS_OF_MONTH_CONVERT", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SELECT_DAYS_OF_WEEK {
            get {
                return ResourceManager.GetString("UIM_MSG_SELECT_DAYS_OF_WEEK", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SELECT_DAYS_OF_WEEK_CONVERT {
            get {
                return ResourceManager.GetString("UIM_MSG_SELECT_DAYS_OF_WEEK_CONVERT", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SELECT_DIFF_LOCATION {
            get {
                return ResourceManager.GetString("UIM_MSG_SELECT_DIFF_LOCATION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SELECT_FOLDER {
            get {
                return ResourceManager.GetString("UIM_MSG_SELECT_FOLDER", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SELECT_SINGLE_DAY {
            get {
                return ResourceManager.GetString("UIM_MSG_SELECT_SINGLE_DAY", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SELECT_SINGLE_DAY_CONVERT {
            get {
                return ResourceManager.GetString("UIM_MSG_SELECT_SINGLE_DAY_CONVERT", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SELECTED_TIMES_DELETED {
            get {
                return ResourceManager.GetString("UIM_MSG_SELECTED_TIMES_DELETED", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SET_SCHEDULE {
            get {
                return ResourceManager.GetString("UIM_MSG_SET_SCHEDULE", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SIZE_OF_DATA {
            get {
                return ResourceManager.GetString("UIM_MSG_SIZE_OF_DATA", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SRD_AVOID_OPERATION {
            get {
                return ResourceManager.GetString("UIM_MSG_SRD_AVOID_OPERATION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SUCCESS_MOVEBACKUP {
            get {
                return ResourceManager.GetString("UIM_MSG_SUCCESS_MOVEBACKUP", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SUCCESSFULLY_SAVED_BACKUP {
            get {
                return ResourceManager.GetString("UIM_MSG_SUCCESSFULLY_SAVED_BACKUP", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_SYSTEM_DIRECTORY {
            get {
                return ResourceManager.GetString("UIM_MSG_SYSTEM_DIRECTORY", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_THRESHOLD_FOR_EXCEEDED {
            get {
                return ResourceManager.GetString("UIM_MSG_THRESHOLD_FOR_EXCEEDED", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_TODAY_AT_TIME {
            get {
                return ResourceManager.GetString("UIM_MSG_TODAY_AT_TIME", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_TOMORROW_AT_TIME {
            get {
                return ResourceManager.GetString("UIM_MSG_TOMORROW_AT_TIME", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_TRIGGER_APPLICATION {
            get {
                return ResourceManager.GetString("UIM_MSG_TRIGGER_APPLICATION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_TRIGGER_APPLICATION_INSTALLATION {
            get {
                return ResourceManager.GetString("UIM_MSG_TRIGGER_APPLICATION_INSTALLATION", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_TRIGGER_LOGOFF {
            get {
                return ResourceManager.GetString("UIM_MSG_TRIGGER_LOGOFF", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_TRIGGER_LOGON {
            get {
                return ResourceManager.GetString("UIM_MSG_TRIGGER_LOGON", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_TRIGGERS_DESC {
            get {
                return ResourceManager.GetString("UIM_MSG_TRIGGERS_DESC", resourceCulture);
            }
        }
        
        internal static string UIM_MSG_USB_BOOT_ACTIVE {
            get {
                return ResourceManager.GetString("UIM_MSG_USB_BOOT_ACTIVE", resourceCulture);
            }
        }
    }
}
