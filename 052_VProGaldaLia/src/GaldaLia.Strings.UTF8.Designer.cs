namespace VPro.GaldaLia {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Strings {
        
        internal static string UIM_LABEL_HOW_TO_CREATE_POINTS {
            get {
                return ResourceManager.GetString("UIM_LABEL_HOW_TO_CREATE_POINTS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_IMAGE_DRIVES {
            get {
                return ResourceManager.GetString("UIM_LABEL_IMAGE_DRIVES", resourceCulture);
            }
        }
        internal static string UIM_LABEL_IMAGE_SCHEDULE {
            get {
                return ResourceManager.GetString("UIM_LABEL_IMAGE_SCHEDULE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_INCLUDE_SUBFOLDERS {
            get {
                return ResourceManager.GetString("UIM_LABEL_INCLUDE_SUBFOLDERS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_INJECTING_DRIVERS {
            get {
                return ResourceManager.GetString("UIM_LABEL_INJECTING_DRIVERS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_INJECTING_DRIVERS_DONE {
            get {
                return ResourceManager.GetString("UIM_LABEL_INJECTING_DRIVERS_DONE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_INJECTING_PLUGINS {
            get {
                return ResourceManager.GetString("UIM_LABEL_INJECTING_PLUGINS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_IP_ADDRESS {
            get {
                return ResourceManager.GetString("UIM_LABEL_IP_ADDRESS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_ISO_FILE_NAME {
            get {
                return ResourceManager.GetString("UIM_LABEL_ISO_FILE_NAME", resourceCulture);
            }
        }
        internal static string UIM_LABEL_KEYBOARD_LAYOUT_MENU_TEXT {
            get {
                return ResourceManager.GetString("UIM_LABEL_KEYBOARD_LAYOUT_MENU_TEXT", resourceCulture);
            }
        }
        internal static string UIM_LABEL_MINING_DRIVERS {
            get {
                return ResourceManager.GetString("UIM_LABEL_MINING_DRIVERS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_MINING_DRIVERS_DONE {
            get {
                return ResourceManager.GetString("UIM_LABEL_MINING_DRIVERS_DONE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_MODIFIABLE_SRD_WELCOME_TITLE {
            get {
                return ResourceManager.GetString("UIM_LABEL_MODIFIABLE_SRD_WELCOME_TITLE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_MOVE_ALL {
            get {
                return ResourceManager.GetString("UIM_LABEL_MOVE_ALL", resourceCulture);
            }
        }
        internal static string UIM_LABEL_MOVE_FILE_BACKUP_DATA {
            get {
                return ResourceManager.GetString("UIM_LABEL_MOVE_FILE_BACKUP_DATA", resourceCulture);
            }
        }
        internal static string UIM_LABEL_MOVE_LATEST {
            get {
                return ResourceManager.GetString("UIM_LABEL_MOVE_LATEST", resourceCulture);
            }
        }
        internal static string UIM_LABEL_MOVE_NONE {
            get {
                return ResourceManager.GetString("UIM_LABEL_MOVE_NONE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_MOVE_RECOVERY_POINTS {
            get {
                return ResourceManager.GetString("UIM_LABEL_MOVE_RECOVERY_POINTS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_MULT_RESTORE_FINISH_NOTE {
            get {
                return ResourceManager.GetString("UIM_LABEL_MULT_RESTORE_FINISH_NOTE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_NETWORK {
            get {
                return ResourceManager.GetString("UIM_LABEL_NETWORK", resourceCulture);
            }
        }
        internal static string UIM_LABEL_NETWORK_ADAPTORS {
            get {
                return ResourceManager.GetString("UIM_LABEL_NETWORK_ADAPTORS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_NEW_LOCATION {
            get {
                return ResourceManager.GetString("UIM_LABEL_NEW_LOCATION", resourceCulture);
            }
        }
        internal static string UIM_LABEL_NO_CREATE_WIZARD_IN_RECOVERY_ENVIRONMENT {
            get {
                return ResourceManager.GetString("UIM_LABEL_NO_CREATE_WIZARD_IN_RECOVERY_ENVIRONMENT", resourceCulture);
            }
        }
        internal static string UIM_LABEL_OPEN_PASSWORD {
            get {
                return ResourceManager.GetString("UIM_LABEL_OPEN_PASSWORD", resourceCulture);
            }
        }
        internal static string UIM_LABEL_OPEN_SESSION_DONE {
            get {
                return ResourceManager.GetString("UIM_LABEL_OPEN_SESSION_DONE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_OPEN_STORAGE_PLUGINS {
            get {
                return ResourceManager.GetString("UIM_LABEL_OPEN_STORAGE_PLUGINS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_OPENING_SESSION {
            get {
                return ResourceManager.GetString("UIM_LABEL_OPENING_SESSION", resourceCulture);
            }
        }
        internal static string UIM_LABEL_PCANYWHERE_OPTIONS {
            get {
                return ResourceManager.GetString("UIM_LABEL_PCANYWHERE_OPTIONS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_PLATFORM {
            get {
                return ResourceManager.GetString("UIM_LABEL_PLATFORM", resourceCulture);
            }
        }
        internal static string UIM_LABEL_PLUGIN_DESCRIPTION {
            get {
                return ResourceManager.GetString("UIM_LABEL_PLUGIN_DESCRIPTION", resourceCulture);
            }
        }
        internal static string UIM_LABEL_PLUGIN_INFO {
            get {
                return ResourceManager.GetString("UIM_LABEL_PLUGIN_INFO", resourceCulture);
            }
        }
        internal static string UIM_LABEL_PLUGIN_INFO_ADDITIONAL_PARAM {
            get {
                return ResourceManager.GetString("UIM_LABEL_PLUGIN_INFO_ADDITIONAL_PARAM", resourceCulture);
            }
        }
        internal static string UIM_LABEL_PLUGIN_NAME {
            get {
                return ResourceManager.GetString("UIM_LABEL_PLUGIN_NAME", resourceCulture);
            }
        }
        internal static string UIM_LABEL_PLUGIN_PATH {
            get {
                return ResourceManager.GetString("UIM_LABEL_PLUGIN_PATH", resourceCulture);
            }
        }
        internal static string UIM_LABEL_PRESS_FINISH_TO_CREATE_SRD {
            get {
                return ResourceManager.GetString("UIM_LABEL_PRESS_FINISH_TO_CREATE_SRD", resourceCulture);
            }
        }
        internal static string UIM_LABEL_PRESS_FINISH_TO_SET_UP_LOR {
            get {
                return ResourceManager.GetString("UIM_LABEL_PRESS_FINISH_TO_SET_UP_LOR", resourceCulture);
            }
        }
        internal static string UIM_LABEL_PROTECTION_WELCOME_TITLE {
            get {
                return ResourceManager.GetString("UIM_LABEL_PROTECTION_WELCOME_TITLE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_REASON {
            get {
                return ResourceManager.GetString("UIM_LABEL_REASON", resourceCulture);
            }
        }
        internal static string UIM_LABEL_RECOVERY_POINT_SET {
            get {
                return ResourceManager.GetString("UIM_LABEL_RECOVERY_POINT_SET", resourceCulture);
            }
        }
        internal static string UIM_LABEL_REMOVED_LOR {
            get {
                return ResourceManager.GetString("UIM_LABEL_REMOVED_LOR", resourceCulture);
            }
        }
        internal static string UIM_LABEL_REMOVING_LOR {
            get {
                return ResourceManager.GetString("UIM_LABEL_REMOVING_LOR", resourceCulture);
            }
        }
        internal static string UIM_LABEL_RESTORE_MY_COMPUTER {
            get {
                return ResourceManager.GetString("UIM_LABEL_RESTORE_MY_COMPUTER", resourceCulture);
            }
        }
        internal static string UIM_LABEL_RESTORE_PASSWORD {
            get {
                return ResourceManager.GetString("UIM_LABEL_RESTORE_PASSWORD", resourceCulture);
            }
        }
        internal static string UIM_LABEL_RUN_LATER {
            get {
                return ResourceManager.GetString("UIM_LABEL_RUN_LATER", resourceCulture);
            }
        }
        internal static string UIM_LABEL_RUN_NOW {
            get {
                return ResourceManager.GetString("UIM_LABEL_RUN_NOW", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SAVE_SESSION_DONE {
            get {
                return ResourceManager.GetString("UIM_LABEL_SAVE_SESSION_DONE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SAVING_SESSION {
            get {
                return ResourceManager.GetString("UIM_LABEL_SAVING_SESSION", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SCHEDULE_DETAILS {
            get {
                return ResourceManager.GetString("UIM_LABEL_SCHEDULE_DETAILS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SCHEDULE_POINT_CONVERT {
            get {
                return ResourceManager.GetString("UIM_LABEL_SCHEDULE_POINT_CONVERT", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SCHEDULE_POINT_CONVERT_DESC {
            get {
                return ResourceManager.GetString("UIM_LABEL_SCHEDULE_POINT_CONVERT_DESC", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SCHEDULE_POINT_CREATION {
            get {
                return ResourceManager.GetString("UIM_LABEL_SCHEDULE_POINT_CREATION", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SCHEDULE_POINT_CREATION_DESC {
            get {
                return ResourceManager.GetString("UIM_LABEL_SCHEDULE_POINT_CREATION_DESC", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SELECT_CREATE_CD_MEDIA {
            get {
                return ResourceManager.GetString("UIM_LABEL_SELECT_CREATE_CD_MEDIA", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SELECT_CREATE_ISO {
            get {
                return ResourceManager.GetString("UIM_LABEL_SELECT_CREATE_ISO", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SELECT_REMOVABLE_DEVICE {
            get {
                return ResourceManager.GetString("UIM_LABEL_SELECT_REMOVABLE_DEVICE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SETUP_LOR {
            get {
                return ResourceManager.GetString("UIM_LABEL_SETUP_LOR", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SETUP_LOR_DONE {
            get {
                return ResourceManager.GetString("UIM_LABEL_SETUP_LOR_DONE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SIZE {
            get {
                return ResourceManager.GetString("UIM_LABEL_SIZE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SIZE_OF_BACKUPS {
            get {
                return ResourceManager.GetString("UIM_LABEL_SIZE_OF_BACKUPS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SIZE_OF_FF_BACKUPS {
            get {
                return ResourceManager.GetString("UIM_LABEL_SIZE_OF_FF_BACKUPS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_STORAGE_AND_NETWORK_DRIVERS {
            get {
                return ResourceManager.GetString("UIM_LABEL_STORAGE_AND_NETWORK_DRIVERS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_STORAGE_LOCATION {
            get {
                return ResourceManager.GetString("UIM_LABEL_STORAGE_LOCATION", resourceCulture);
            }
        }
        internal static string UIM_LABEL_STORAGE_LOCATION_AT {
            get {
                return ResourceManager.GetString("UIM_LABEL_STORAGE_LOCATION_AT", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUBFOLDERS {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUBFOLDERS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUBNET_MASK {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUBNET_MASK", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_BACKUP_ALL_FILES {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_BACKUP_ALL_FILES", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_BACKUP_NAME {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_BACKUP_NAME", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_BACKUP_SCHEDULE {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_BACKUP_SCHEDULE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_BACKUP_STORAGE_LOCATION {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_BACKUP_STORAGE_LOCATION", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_BACKUP_XYZ_FILES {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_BACKUP_XYZ_FILES", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_EXCLUDE_SUBFOLDERS {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_EXCLUDE_SUBFOLDERS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_FILES_TO_BACK_UP {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_FILES_TO_BACK_UP", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_FOLDERS_TO_BACK_UP {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_FOLDERS_TO_BACK_UP", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_INCLUDE {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_INCLUDE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_INCLUDE_SUBFOLDERS {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_INCLUDE_SUBFOLDERS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_OPTIONS {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_OPTIONS", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_PROGRAM_FILES_FOLDER {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_PROGRAM_FILES_FOLDER", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_SCHEDULE {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_SCHEDULE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_TEMP_FOLDER {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_TEMP_FOLDER", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_TEMP_INTERNET_FOLDER {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_TEMP_INTERNET_FOLDER", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_TYPES_TO_BACK_UP {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_TYPES_TO_BACK_UP", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_WINDOWS_FOLDER {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_WINDOWS_FOLDER", resourceCulture);
            }
        }
        internal static string UIM_LABEL_SUMMARY_X_FILES {
            get {
                return ResourceManager.GetString("UIM_LABEL_SUMMARY_X_FILES", resourceCulture);
            }
        }
        internal static string UIM_LABEL_THREATCON_DESC {
            get {
                return ResourceManager.GetString("UIM_LABEL_THREATCON_DESC", resourceCulture);
            }
        }
        internal static string UIM_LABEL_THREATCON_INFO {
            get {
                return ResourceManager.GetString("UIM_LABEL_THREATCON_INFO", resourceCulture);
            }
        }
        internal static string UIM_LABEL_THREATCON_LEVEL_1_DESC {
            get {
                return ResourceManager.GetString("UIM_LABEL_THREATCON_LEVEL_1_DESC", resourceCulture);
            }
        }
        internal static string UIM_LABEL_THREATCON_LEVEL_2_DESC {
            get {
                return ResourceManager.GetString("UIM_LABEL_THREATCON_LEVEL_2_DESC", resourceCulture);
            }
        }
        internal static string UIM_LABEL_THREATCON_LEVEL_3_DESC {
            get {
                return ResourceManager.GetString("UIM_LABEL_THREATCON_LEVEL_3_DESC", resourceCulture);
            }
        }
        internal static string UIM_LABEL_THREATCON_LEVEL_4_DESC {
            get {
                return ResourceManager.GetString("UIM_LABEL_THREATCON_LEVEL_4_DESC", resourceCulture);
            }
        }
        internal static string UIM_LABEL_THREATCON_LEVEL0_DESC {
            get {
                return ResourceManager.GetString("UIM_LABEL_THREATCON_LEVEL0_DESC", resourceCulture);
            }
        }
        internal static string UIM_LABEL_THREATCON_LEVEL1 {
            get {
                return ResourceManager.GetString("UIM_LABEL_THREATCON_LEVEL1", resourceCulture);
            }
        }
        internal static string UIM_LABEL_THREATCON_LEVEL1_DESC {
            get {
                return ResourceManager.GetString("UIM_LABEL_THREATCON_LEVEL1_DESC", resourceCulture);
            }
        }
        internal static string UIM_LABEL_THREATCON_LEVEL2 {
            get {
                return ResourceManager.GetString("UIM_LABEL_THREATCON_LEVEL2", resourceCulture);
            }
        }
        internal static string UIM_LABEL_THREATCON_LEVEL2_DESC {
            get {
                return ResourceManager.GetString("UIM_LABEL_THREATCON_LEVEL2_DESC", resourceCulture);
            }
        }
        internal static string UIM_LABEL_THREATCON_LEVEL3 {
            get {
                return ResourceManager.GetString("UIM_LABEL_THREATCON_LEVEL3", resourceCulture);
            }
        }
        internal static string UIM_LABEL_THREATCON_LEVEL3_DESC {
            get {
                return ResourceManager.GetString("UIM_LABEL_THREATCON_LEVEL3_DESC", resourceCulture);
            }
        }
        internal static string UIM_LABEL_THREATCON_LEVEL4 {
            get {
                return ResourceManager.GetString("UIM_LABEL_THREATCON_LEVEL4", resourceCulture);
            }
        }
        internal static string UIM_LABEL_THREATCON_LEVEL4_DESC {
            get {
                return ResourceManager.GetString("UIM_LABEL_THREATCON_LEVEL4_DESC", resourceCulture);
            }
        }
        internal static string UIM_LABEL_TIME_TO_DISPLAY_BOOT_MENU {
            get {
                return ResourceManager.GetString("UIM_LABEL_TIME_TO_DISPLAY_BOOT_MENU", resourceCulture);
            }
        }
        internal static string UIM_LABEL_TIMEZONE {
            get {
                return ResourceManager.GetString("UIM_LABEL_TIMEZONE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_TYPE {
            get {
                return ResourceManager.GetString("UIM_LABEL_TYPE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_VIEW_DISQUALIFIED_DRIVES {
            get {
                return ResourceManager.GetString("UIM_LABEL_VIEW_DISQUALIFIED_DRIVES", resourceCulture);
            }
        }
        internal static string UIM_LABEL_VOLUMEPROPERTY_FILESYSTEM {
            get {
                return ResourceManager.GetString("UIM_LABEL_VOLUMEPROPERTY_FILESYSTEM", resourceCulture);
            }
        }
        internal static string UIM_LABEL_WRITE_SESSION_DONE {
            get {
                return ResourceManager.GetString("UIM_LABEL_WRITE_SESSION_DONE", resourceCulture);
            }
        }
        internal static string UIM_LABEL_WRITING_SESSION {
            get {
                return ResourceManager.GetString("UIM_LABEL_WRITING_SESSION", resourceCulture);
            }
        }
        internal static string UIM_LAST_BACKUP_AT {
            get {
                return ResourceManager.GetString("UIM_LAST_BACKUP_AT", resourceCulture);
            }
        }
        internal static string UIM_LINK_THREATCON_HELP_ME_DECIDE {
            get {
                return ResourceManager.GetString("UIM_LINK_THREATCON_HELP_ME_DECIDE", resourceCulture);
            }
        }
        internal static string UIM_LINK_THREATCON_TELL_ME_MORE {
            get {
                return ResourceManager.GetString("UIM_LINK_THREATCON_TELL_ME_MORE", resourceCulture);
            }
        }
        internal static string UIM_LIST_ITEM_BROWSE {
            get {
                return ResourceManager.GetString("UIM_LIST_ITEM_BROWSE", resourceCulture);
            }
        }
        internal static string UIM_LIST_ITEM_LOCAL_DRIVES {
            get {
                return ResourceManager.GetString("UIM_LIST_ITEM_LOCAL_DRIVES", resourceCulture);
            }
        }
        internal static string UIM_MENU_ADD_PROTECTION {
            get {
                return ResourceManager.GetString("UIM_MENU_ADD_PROTECTION", resourceCulture);
            }
        }
        internal static string UIM_MENU_ADVANCED_RECOVERY {
            get {
                return ResourceManager.GetString("UIM_MENU_ADVANCED_RECOVERY", resourceCulture);
            }
        }
        internal static string UIM_MENU_ARRANGE_BY {
            get {
                return ResourceManager.GetString("UIM_MENU_ARRANGE_BY", resourceCulture);
            }
        }
        internal static string UIM_MENU_ARRANGE_BY_DATE_TIME {
            get {
                return ResourceManager.GetString("UIM_MENU_ARRANGE_BY_DATE_TIME", resourceCulture);
            }
        }
        internal static string UIM_MENU_ARRANGE_BY_FOLDER {
            get {
                return ResourceManager.GetString("UIM_MENU_ARRANGE_BY_FOLDER", resourceCulture);
            }
        }
        internal static string UIM_MENU_ARRANGE_BY_SIZE {
            get {
                return ResourceManager.GetString("UIM_MENU_ARRANGE_BY_SIZE", resourceCulture);
            }
        }
        internal static string UIM_MENU_DELETE {
            get {
                return ResourceManager.GetString("UIM_MENU_DELETE", resourceCulture);
            }
        }
        internal static string UIM_MENU_DISABLE_BACKUP {
            get {
                return ResourceManager.GetString("UIM_MENU_DISABLE_BACKUP", resourceCulture);
            }
        }
        internal static string UIM_MENU_DISABLE_CONVERSION {
            get {
                return ResourceManager.GetString("UIM_MENU_DISABLE_CONVERSION", resourceCulture);
            }
        }
        internal static string UIM_MENU_EDIT {
            get {
                return ResourceManager.GetString("UIM_MENU_EDIT", resourceCulture);
            }
        }
        internal static string UIM_MENU_EDIT_BACKUP_STORAGE {
            get {
                return ResourceManager.GetString("UIM_MENU_EDIT_BACKUP_STORAGE", resourceCulture);
            }
        }
        internal static string UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU {
            get {
                return ResourceManager.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU", resourceCulture);
            }
        }
        internal static string UIM_MENU_ENABLE_BACKUP {
            get {
                return ResourceManager.GetString("UIM_MENU_ENABLE_BACKUP", resourceCulture);
            }
        }
        internal static string UIM_MENU_ENABLE_CONVERSION {
            get {
                return ResourceManager.GetString("UIM_MENU_ENABLE_CONVERSION", resourceCulture);
            }
        }
        internal static string UIM_MENU_EXIT {
            get {
                return ResourceManager.GetString("UIM_MENU_EXIT", resourceCulture);
            }
        }
        internal static string UIM_MENU_IMPORT_DATA {
            get {
                return ResourceManager.GetString("UIM_MENU_IMPORT_DATA", resourceCulture);
            }
        }
        internal static string UIM_MENU_ITEM_ALL {
            get {
                return ResourceManager.GetString("UIM_MENU_ITEM_ALL", resourceCulture);
            }
        }
        internal static string UIM_MENU_ITEM_BACK {
            get {
                return ResourceManager.GetString("UIM_MENU_ITEM_BACK", resourceCulture);
            }
        }
        internal static string UIM_MENU_ITEM_FORWARD {
            get {
                return ResourceManager.GetString("UIM_MENU_ITEM_FORWARD", resourceCulture);
            }
        }
        internal static string UIM_MENU_ITEM_GOTO {
            get {
                return ResourceManager.GetString("UIM_MENU_ITEM_GOTO", resourceCulture);
            }
        }
        internal static string UIM_MENU_ITEM_SELECT_ALL {
            get {
                return ResourceManager.GetString("UIM_MENU_ITEM_SELECT_ALL", resourceCulture);
            }
        }
        internal static string UIM_MENU_ITEM_SHOW_VERSIONS {
            get {
                return ResourceManager.GetString("UIM_MENU_ITEM_SHOW_VERSIONS", resourceCulture);
            }
        }
        internal static string UIM_MENU_MODIFY_PROTECTION {
            get {
                return ResourceManager.GetString("UIM_MENU_MODIFY_PROTECTION", resourceCulture);
            }
        }
        internal static string UIM_MENU_OPEN_LOCATION {
            get {
                return ResourceManager.GetString("UIM_MENU_OPEN_LOCATION", resourceCulture);
            }
        }
        internal static string UIM_MENU_OPTIMIZE {
            get {
                return ResourceManager.GetString("UIM_MENU_OPTIMIZE", resourceCulture);
            }
        }
        internal static string UIM_MENU_PROGRAM_HELP {
            get {
                return ResourceManager.GetString("UIM_MENU_PROGRAM_HELP", resourceCulture);
            }
        }
        internal static string UIM_MENU_PROGRAM_HELP_SUPPORT {
            get {
                return ResourceManager.GetString("UIM_MENU_PROGRAM_HELP_SUPPORT", resourceCulture);
            }
        }
        internal static string UIM_MENU_PROPERTIES {
            get {
                return ResourceManager.GetString("UIM_MENU_PROPERTIES", resourceCulture);
            }
        }
        internal static string UIM_MENU_RECOVER_FILES {
            get {
                return ResourceManager.GetString("UIM_MENU_RECOVER_FILES", resourceCulture);
            }
        }
        internal static string UIM_MENU_REMOVE_BACKUP {
            get {
                return ResourceManager.GetString("UIM_MENU_REMOVE_BACKUP", resourceCulture);
            }
        }
        internal static string UIM_MENU_REMOVE_P2VJOB {
            get {
                return ResourceManager.GetString("UIM_MENU_REMOVE_P2VJOB", resourceCulture);
            }
        }
        internal static string UIM_MENU_TOOLS {
            get {
                return ResourceManager.GetString("UIM_MENU_TOOLS", resourceCulture);
            }
        }
        internal static string UIM_MENU_VIEW_ALL_POINTS {
            get {
                return ResourceManager.GetString("UIM_MENU_VIEW_ALL_POINTS", resourceCulture);
            }
        }
        internal static string UIM_MENU_VIEW_ALL_VERSIONS {
            get {
                return ResourceManager.GetString("UIM_MENU_VIEW_ALL_VERSIONS", resourceCulture);
            }
        }
        internal static string UIM_MODSRD_SOURCE_NOTE {
            get {
                return ResourceManager.GetString("UIM_MODSRD_SOURCE_NOTE", resourceCulture);
            }
        }
        internal static string UIM_MSG_ADD_TO_EXISTING_DESC {
            get {
                return ResourceManager.GetString("UIM_MSG_ADD_TO_EXISTING_DESC", resourceCulture);
            }
        }
        internal static string UIM_MSG_ALL_BACKUPS_RUN {
            get {
                return ResourceManager.GetString("UIM_MSG_ALL_BACKUPS_RUN", resourceCulture);
            }
        }
        internal static string UIM_MSG_ALL_FILES {
            get {
                return ResourceManager.GetString("UIM_MSG_ALL_FILES", resourceCulture);
            }
        }
        internal static string UIM_MSG_ALL_LOCAL_DRIVES {
            get {
                return ResourceManager.GetString("UIM_MSG_ALL_LOCAL_DRIVES", resourceCulture);
            }
        }
        internal static string UIM_MSG_AMOUNT_BEFORE_TRIGGER {
            get {
                return ResourceManager.GetString("UIM_MSG_AMOUNT_BEFORE_TRIGGER", resourceCulture);
            }
        }
        internal static string UIM_MSG_AUTOMATIC_CONSOLIDATION_DESC {
            get {
                return ResourceManager.GetString("UIM_MSG_AUTOMATIC_CONSOLIDATION_DESC", resourceCulture);
            }
        }
        internal static string UIM_MSG_AUTOMATIC_WARNING {
            get {
                return ResourceManager.GetString("UIM_MSG_AUTOMATIC_WARNING", resourceCulture);
            }
        }
        internal static string UIM_MSG_AUTOMATICALLY_CONVERT_POINT {
            get {
                return ResourceManager.GetString("UIM_MSG_AUTOMATICALLY_CONVERT_POINT", resourceCulture);
            }
        }
        internal static string UIM_MSG_AUTOMATICALLY_CREATE_POINT {
            get {
                return ResourceManager.GetString("UIM_MSG_AUTOMATICALLY_CREATE_POINT", resourceCulture);
            }
        }
        internal static string UIM_MSG_BACKED_UP {
            get {
                return ResourceManager.GetString("UIM_MSG_BACKED_UP", resourceCulture);
            }
        }
    }
}
