namespace VPro.GaldaLia {
    internal partial class Strings {

        internal static string TITLE_RESTART_NOW {
            get {
                return ResourceManager.GetString("TITLE_RESTART_NOW", resourceCulture);
            }
        }
        
        internal static string TITLE_RESTORE_FILES {
            get {
                return ResourceManager.GetString("TITLE_RESTORE_FILES", resourceCulture);
            }
        }
        
        internal static string TITLE_RESTORE_MY_COMPUTER {
            get {
                return ResourceManager.GetString("TITLE_RESTORE_MY_COMPUTER", resourceCulture);
            }
        }
        
        internal static string TITLE_RUN_BACKUP_WITH_OPTIONS {
            get {
                return ResourceManager.GetString("TITLE_RUN_BACKUP_WITH_OPTIONS", resourceCulture);
            }
        }

        internal static string TITLE_SCHEDULE {
            get {
                return ResourceManager.GetString("TITLE_SCHEDULE", resourceCulture);
            }
        }
        
        internal static string TITLE_SEARCH_IN {
            get {
                return ResourceManager.GetString("TITLE_SEARCH_IN", resourceCulture);
            }
        }
        
        internal static string TITLE_SELECT_MACHINES {
            get {
                return ResourceManager.GetString("TITLE_SELECT_MACHINES", resourceCulture);
            }
        }
        
        internal static string TITLE_SELECT_MONITORING_LEVEL {
            get {
                return ResourceManager.GetString("TITLE_SELECT_MONITORING_LEVEL", resourceCulture);
            }
        }
        
        internal static string TITLE_SELECT_RECOVERY_POINT {
            get {
                return ResourceManager.GetString("TITLE_SELECT_RECOVERY_POINT", resourceCulture);
            }
        }
        
        internal static string TITLE_SELECT_SYSTEM_FILE {
            get {
                return ResourceManager.GetString("TITLE_SELECT_SYSTEM_FILE", resourceCulture);
            }
        }
        
        internal static string TITLE_SNMP_TRAPS_PROP {
            get {
                return ResourceManager.GetString("TITLE_SNMP_TRAPS_PROP", resourceCulture);
            }
        }
        
        internal static string TITLE_TARGET_DRIVE {
            get {
                return ResourceManager.GetString("TITLE_TARGET_DRIVE", resourceCulture);
            }
        }
        
        internal static string TITLE_UPGRADE_AGENT {
            get {
                return ResourceManager.GetString("TITLE_UPGRADE_AGENT", resourceCulture);
            }
        }
        
        internal static string TITLE_UPGRADE_LICENSE {
            get {
                return ResourceManager.GetString("TITLE_UPGRADE_LICENSE", resourceCulture);
            }
        }
        
        internal static string TITLE_GARDETEC_THREATCON {
            get {
                return ResourceManager.GetString("TITLE_GARDETEC_THREATCON", resourceCulture);
            }
        }
        
        internal static string TITLE_VOLUMES_WITH_LIKE_TAGS {
            get {
                return ResourceManager.GetString("TITLE_VOLUMES_WITH_LIKE_TAGS", resourceCulture);
            }
        }
        
        internal static string TITLE_WARNING {
            get {
                return ResourceManager.GetString("TITLE_WARNING", resourceCulture);
            }
        }
        
        internal static string TITLE_WINDOW_ADVANCED_OPTIONS {
            get {
                return ResourceManager.GetString("TITLE_WINDOW_ADVANCED_OPTIONS", resourceCulture);
            }
        }
        
        internal static string TITLE_WINDOW_PREVIEW {
            get {
                return ResourceManager.GetString("TITLE_WINDOW_PREVIEW", resourceCulture);
            }
        }
        
        internal static string TITLE_WIZ_LOCATION {
            get {
                return ResourceManager.GetString("TITLE_WIZ_LOCATION", resourceCulture);
            }
        }
        
        internal static string TITLE_WIZARD_CREATE_IMAGE {
            get {
                return ResourceManager.GetString("TITLE_WIZARD_CREATE_IMAGE", resourceCulture);
            }
        }
        
        internal static string TOOLBTN_ADD {
            get {
                return ResourceManager.GetString("TOOLBTN_ADD", resourceCulture);
            }
        }
        
        internal static string TOOLBTN_ADD_TIP {
            get {
                return ResourceManager.GetString("TOOLBTN_ADD_TIP", resourceCulture);
            }
        }
        
        internal static string TOOLBTN_CONNECT_ALL {
            get {
                return ResourceManager.GetString("TOOLBTN_CONNECT_ALL", resourceCulture);
            }
        }
        
        internal static string TOOLBTN_CONNECT_ALL_TIP {
            get {
                return ResourceManager.GetString("TOOLBTN_CONNECT_ALL_TIP", resourceCulture);
            }
        }
        
        internal static string TOOLBTN_REMOVE {
            get {
                return ResourceManager.GetString("TOOLBTN_REMOVE", resourceCulture);
            }
        }
        
        internal static string TOOLBTN_REMOVE_TIP {
            get {
                return ResourceManager.GetString("TOOLBTN_REMOVE_TIP", resourceCulture);
            }
        }
        
        internal static string TOOLBTN_UPGRADE {
            get {
                return ResourceManager.GetString("TOOLBTN_UPGRADE", resourceCulture);
            }
        }
        
        internal static string TOOLBTN_UPGRADE_TIP {
            get {
                return ResourceManager.GetString("TOOLBTN_UPGRADE_TIP", resourceCulture);
            }
        }
        
        internal static string TOOLBUTTON_ADD {
            get {
                return ResourceManager.GetString("TOOLBUTTON_ADD", resourceCulture);
            }
        }
        
        internal static string TOOLBUTTON_ALT_STORAGE_SETTINGS {
            get {
                return ResourceManager.GetString("TOOLBUTTON_ALT_STORAGE_SETTINGS", resourceCulture);
            }
        }
        
        internal static string TOOLBUTTON_EDITSCHEDULE {
            get {
                return ResourceManager.GetString("TOOLBUTTON_EDITSCHEDULE", resourceCulture);
            }
        }
        
        internal static string TOOLBUTTON_RECOVER_FILES {
            get {
                return ResourceManager.GetString("TOOLBUTTON_RECOVER_FILES", resourceCulture);
            }
        }
        
        internal static string TOOLBUTTON_RECOVER_NOW {
            get {
                return ResourceManager.GetString("TOOLBUTTON_RECOVER_NOW", resourceCulture);
            }
        }
        
        internal static string TOOLBUTTON_REMOVE {
            get {
                return ResourceManager.GetString("TOOLBUTTON_REMOVE", resourceCulture);
            }
        }

        internal static string TOOLTIP_BROWSE_FOLDER {
            get {
                return ResourceManager.GetString("TOOLTIP_BROWSE_FOLDER", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_BROWSE_OPEN_STORAGE {
            get {
                return ResourceManager.GetString("TOOLTIP_BROWSE_OPEN_STORAGE", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_CONTEXT {
            get {
                return ResourceManager.GetString("TOOLTIP_CONTEXT", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_FILTER {
            get {
                return ResourceManager.GetString("TOOLTIP_FILTER", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_MOVE_DESTINATION {
            get {
                return ResourceManager.GetString("TOOLTIP_MOVE_DESTINATION", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_RECOVER_FILES {
            get {
                return ResourceManager.GetString("TOOLTIP_RECOVER_FILES", resourceCulture);
            }
        }
        
        internal static string TOOLTIP_RECOVER_NOW {
            get {
                return ResourceManager.GetString("TOOLTIP_RECOVER_NOW", resourceCulture);
            }
        }
        
        internal static string UA_CUSTOMER_SERVICE_DESC {
            get {
                return ResourceManager.GetString("UA_CUSTOMER_SERVICE_DESC", resourceCulture);
            }
        }
        
        internal static string UA_CUSTOMER_SERVICE_LINK {
            get {
                return ResourceManager.GetString("UA_CUSTOMER_SERVICE_LINK", resourceCulture);
            }
        }
        
        internal static string UA_KNOWLEDGE_BASE_DESC {
            get {
                return ResourceManager.GetString("UA_KNOWLEDGE_BASE_DESC", resourceCulture);
            }
        }
        
        internal static string UA_KNOWLEDGE_BASE_LINK {
            get {
                return ResourceManager.GetString("UA_KNOWLEDGE_BASE_LINK", resourceCulture);
            }
        }
        
        internal static string UA_PRODUCT_HELP_DESC {
            get {
                return ResourceManager.GetString("UA_PRODUCT_HELP_DESC", resourceCulture);
            }
        }
        
        internal static string UA_PRODUCT_HELP_LINK {
            get {
                return ResourceManager.GetString("UA_PRODUCT_HELP_LINK", resourceCulture);
            }
        }
        
        internal static string UA_PRODUCT_VIDEOS_DESC {
            get {
                return ResourceManager.GetString("UA_PRODUCT_VIDEOS_DESC", resourceCulture);
            }
        }
        
        internal static string UA_PRODUCT_VIDEOS_LINK {
            get {
                return ResourceManager.GetString("UA_PRODUCT_VIDEOS_LINK", resourceCulture);
            }
        }
        
        internal static string UA_SEND_FEEDBACK_LINK {
            get {
                return ResourceManager.GetString("UA_SEND_FEEDBACK_LINK", resourceCulture);
            }
        }
        
        internal static string UA_TECHNICAL_SUPPORT_DESC {
            get {
                return ResourceManager.GetString("UA_TECHNICAL_SUPPORT_DESC", resourceCulture);
            }
        }
        
        internal static string UA_TECHNICAL_SUPPORT_LINK {
            get {
                return ResourceManager.GetString("UA_TECHNICAL_SUPPORT_LINK", resourceCulture);
            }
        }
        
        internal static string UA_USER_FORUM_DESC {
            get {
                return ResourceManager.GetString("UA_USER_FORUM_DESC", resourceCulture);
            }
        }
        
        internal static string UA_USER_FORUM_LINK {
            get {
                return ResourceManager.GetString("UA_USER_FORUM_LINK", resourceCulture);
            }
        }
        
        internal static string UA_USERS_GUIDE_DESC {
            get {
                return ResourceManager.GetString("UA_USERS_GUIDE_DESC", resourceCulture);
            }
        }
        
        internal static string UA_USERS_GUIDE_LINK {
            get {
                return ResourceManager.GetString("UA_USERS_GUIDE_LINK", resourceCulture);
            }
        }
        
        internal static string UA_WHITE_PAPERS_DESC {
            get {
                return ResourceManager.GetString("UA_WHITE_PAPERS_DESC", resourceCulture);
            }
        }
        
        internal static string UA_WHITE_PAPERS_LINK {
            get {
                return ResourceManager.GetString("UA_WHITE_PAPERS_LINK", resourceCulture);
            }
        }
        
        internal static string UIM_ALT_ARRANGE_BY {
            get {
                return ResourceManager.GetString("UIM_ALT_ARRANGE_BY", resourceCulture);
            }
        }
        
        internal static string UIM_ALT_CLEAN_HISTORY {
            get {
                return ResourceManager.GetString("UIM_ALT_CLEAN_HISTORY", resourceCulture);
            }
        }
        
        internal static string UIM_ALT_DELETE_DATE_RANGE {
            get {
                return ResourceManager.GetString("UIM_ALT_DELETE_DATE_RANGE", resourceCulture);
            }
        }
        
        internal static string UIM_ALT_DETAILS {
            get {
                return ResourceManager.GetString("UIM_ALT_DETAILS", resourceCulture);
            }
        }
        
        internal static string UIM_ALT_EDIT_P2V_SCHEDULE {
            get {
                return ResourceManager.GetString("UIM_ALT_EDIT_P2V_SCHEDULE", resourceCulture);
            }
        }
        
        internal static string UIM_ALT_EDIT_SCHEDULE {
            get {
                return ResourceManager.GetString("UIM_ALT_EDIT_SCHEDULE", resourceCulture);
            }
        }
        
        internal static string UIM_ALT_EXPLORE {
            get {
                return ResourceManager.GetString("UIM_ALT_EXPLORE", resourceCulture);
            }
        }
        
        internal static string UIM_ALT_EXPLORE_DATE_RANGE {
            get {
                return ResourceManager.GetString("UIM_ALT_EXPLORE_DATE_RANGE", resourceCulture);
            }
        }
        
        internal static string UIM_ALT_EXPORT {
            get {
                return ResourceManager.GetString("UIM_ALT_EXPORT", resourceCulture);
            }
        }
        
        internal static string UIM_ALT_OPEN_FILE {
            get {
                return ResourceManager.GetString("UIM_ALT_OPEN_FILE", resourceCulture);
            }
        }
        
        internal static string UIM_ALT_OPTIMIZE_DATE_RANGE {
            get {
                return ResourceManager.GetString("UIM_ALT_OPTIMIZE_DATE_RANGE", resourceCulture);
            }
        }
        
        internal static string UIM_ALT_REMOVE_FROM_LIST {
            get {
                return ResourceManager.GetString("UIM_ALT_REMOVE_FROM_LIST", resourceCulture);
            }
        }
        
        internal static string UIM_ALT_VIEW_ALL_VERSIONS {
            get {
                return ResourceManager.GetString("UIM_ALT_VIEW_ALL_VERSIONS", resourceCulture);
            }
        }
        
        internal static string UIM_BACKSUPS_MODIFIED {
            get {
                return ResourceManager.GetString("UIM_BACKSUPS_MODIFIED", resourceCulture);
            }
        }
        
        internal static string UIM_BOOT_MENU_TEXT {
            get {
                return ResourceManager.GetString("UIM_BOOT_MENU_TEXT", resourceCulture);
            }
        }
        
        internal static string UIM_BROWSE_FOLDER_LOCATION {
            get {
                return ResourceManager.GetString("UIM_BROWSE_FOLDER_LOCATION", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_ADD_FILE {
            get {
                return ResourceManager.GetString("UIM_BTN_ADD_FILE", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_ADD_FILE_TYPE {
            get {
                return ResourceManager.GetString("UIM_BTN_ADD_FILE_TYPE", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_ADD_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_ADD_FOLDER", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_ALL_FILES {
            get {
                return ResourceManager.GetString("UIM_BTN_ALL_FILES", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_CHKBOX_PROGRAM_FILES_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_CHKBOX_PROGRAM_FILES_FOLDER", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_CHKBOX_TEMP_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_CHKBOX_TEMP_FOLDER", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_CHKBOX_TEMP_INTERNET_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_CHKBOX_TEMP_INTERNET_FOLDER", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_CHKBOX_USE_DEFAULT {
            get {
                return ResourceManager.GetString("UIM_BTN_CHKBOX_USE_DEFAULT", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_CHKBOX_WINDOWS_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_CHKBOX_WINDOWS_FOLDER", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_DEFINE_SCHEDULE {
            get {
                return ResourceManager.GetString("UIM_BTN_DEFINE_SCHEDULE", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_EDIT {
            get {
                return ResourceManager.GetString("UIM_BTN_EDIT", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_EDIT_D {
            get {
                return ResourceManager.GetString("UIM_BTN_EDIT_D", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_EDIT_I {
            get {
                return ResourceManager.GetString("UIM_BTN_EDIT_I", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_FILE_DATE {
            get {
                return ResourceManager.GetString("UIM_BTN_FILE_DATE", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_FILE_SIZE {
            get {
                return ResourceManager.GetString("UIM_BTN_FILE_SIZE", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_LINK_SEARCH_ADVANCED {
            get {
                return ResourceManager.GetString("UIM_BTN_LINK_SEARCH_ADVANCED", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_LINK_SEARCH_BASIC {
            get {
                return ResourceManager.GetString("UIM_BTN_LINK_SEARCH_BASIC", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_LOOK_IN {
            get {
                return ResourceManager.GetString("UIM_BTN_LOOK_IN", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_NO_MANUAL_BACKUP {
            get {
                return ResourceManager.GetString("UIM_BTN_NO_MANUAL_BACKUP", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_PREVIEW {
            get {
                return ResourceManager.GetString("UIM_BTN_PREVIEW", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_RECOVER_FILE_ALTERNATE_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_RECOVER_FILE_ALTERNATE_FOLDER", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_RECOVER_FILE_DESKTOP_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_RECOVER_FILE_DESKTOP_FOLDER", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_RECOVER_FILE_ORIGINAL_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_RECOVER_FILE_ORIGINAL_FOLDER", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_RECOVER_FILES_ORIGINAL_FOLDERS {
            get {
                return ResourceManager.GetString("UIM_BTN_RECOVER_FILES_ORIGINAL_FOLDERS", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_RUN_BACKUP_NOW {
            get {
                return ResourceManager.GetString("UIM_BTN_RUN_BACKUP_NOW", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_SELECTED_FILES {
            get {
                return ResourceManager.GetString("UIM_BTN_SELECTED_FILES", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_WIZ_BACK_UP_FILES_FOLDERS {
            get {
                return ResourceManager.GetString("UIM_BTN_WIZ_BACK_UP_FILES_FOLDERS", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_WIZ_BACK_UP_FILES_FOLDERS_DESC {
            get {
                return ResourceManager.GetString("UIM_BTN_WIZ_BACK_UP_FILES_FOLDERS_DESC", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_WIZ_PROTECT_COMPUTER {
            get {
                return ResourceManager.GetString("UIM_BTN_WIZ_PROTECT_COMPUTER", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_WIZ_PROTECT_COMPUTER_DESC {
            get {
                return ResourceManager.GetString("UIM_BTN_WIZ_PROTECT_COMPUTER_DESC", resourceCulture);
            }
        }
        
        internal static string UIM_BTN_YES_AUTOMATE_BACKUP {
            get {
                return ResourceManager.GetString("UIM_BTN_YES_AUTOMATE_BACKUP", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_ARRANGE_BY {
            get {
                return ResourceManager.GetString("UIM_BUTTON_ARRANGE_BY", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_BACK_SEARCH {
            get {
                return ResourceManager.GetString("UIM_BUTTON_BACK_SEARCH", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_BROWSE {
            get {
                return ResourceManager.GetString("UIM_BUTTON_BROWSE", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_CHANGE {
            get {
                return ResourceManager.GetString("UIM_BUTTON_CHANGE", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_CONTINUE {
            get {
                return ResourceManager.GetString("UIM_BUTTON_CONTINUE", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_CUSTOM {
            get {
                return ResourceManager.GetString("UIM_BUTTON_CUSTOM", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_DELETE {
            get {
                return ResourceManager.GetString("UIM_BUTTON_DELETE", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_EDIT_BACKUP_STORAGE {
            get {
                return ResourceManager.GetString("UIM_BUTTON_EDIT_BACKUP_STORAGE", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_FIX {
            get {
                return ResourceManager.GetString("UIM_BUTTON_FIX", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_FORWARD_SEARCH {
            get {
                return ResourceManager.GetString("UIM_BUTTON_FORWARD_SEARCH", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_MODIFY_PROTECTION {
            get {
                return ResourceManager.GetString("UIM_BUTTON_MODIFY_PROTECTION", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_NO {
            get {
                return ResourceManager.GetString("UIM_BUTTON_NO", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_OPEN_LOCATION {
            get {
                return ResourceManager.GetString("UIM_BUTTON_OPEN_LOCATION", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_OPTIMIZE {
            get {
                return ResourceManager.GetString("UIM_BUTTON_OPTIMIZE", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_OVERWRITE_FILE {
            get {
                return ResourceManager.GetString("UIM_BUTTON_OVERWRITE_FILE", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_OVERWRITE_FILES {
            get {
                return ResourceManager.GetString("UIM_BUTTON_OVERWRITE_FILES", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_PROTECTION_SETTINGS {
            get {
                return ResourceManager.GetString("UIM_BUTTON_PROTECTION_SETTINGS", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_RECOVER {
            get {
                return ResourceManager.GetString("UIM_BUTTON_RECOVER", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_REFRESH {
            get {
                return ResourceManager.GetString("UIM_BUTTON_REFRESH", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_SEARCH {
            get {
                return ResourceManager.GetString("UIM_BUTTON_SEARCH", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_SKIP {
            get {
                return ResourceManager.GetString("UIM_BUTTON_SKIP", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_STOP {
            get {
                return ResourceManager.GetString("UIM_BUTTON_STOP", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_VIEW_ALL_POINTS {
            get {
                return ResourceManager.GetString("UIM_BUTTON_VIEW_ALL_POINTS", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_VIEW_ALL_VERSIONS {
            get {
                return ResourceManager.GetString("UIM_BUTTON_VIEW_ALL_VERSIONS", resourceCulture);
            }
        }
        
        internal static string UIM_BUTTON_YES {
            get {
                return ResourceManager.GetString("UIM_BUTTON_YES", resourceCulture);
            }
        }
        
        internal static string UIM_CB_AUTOMATIC_IN_FUTURE {
            get {
                return ResourceManager.GetString("UIM_CB_AUTOMATIC_IN_FUTURE", resourceCulture);
            }
        }
        
        internal static string UIM_CB_AUTOMATICALLY_START_NETWORK_SERVICES {
            get {
                return ResourceManager.GetString("UIM_CB_AUTOMATICALLY_START_NETWORK_SERVICES", resourceCulture);
            }
        }
        
        internal static string UIM_CB_CREATE_MULTIPLE_POINTS {
            get {
                return ResourceManager.GetString("UIM_CB_CREATE_MULTIPLE_POINTS", resourceCulture);
            }
        }
        
        internal static string UIM_CB_LIMIT_FILE_VERSIONS {
            get {
                return ResourceManager.GetString("UIM_CB_LIMIT_FILE_VERSIONS", resourceCulture);
            }
        }
        
        internal static string UIM_CB_MONITOR_DISK_SPACE {
            get {
                return ResourceManager.GetString("UIM_CB_MONITOR_DISK_SPACE", resourceCulture);
            }
        }
        
        internal static string UIM_CB_PCANYWHERE_OPTIONS {
            get {
                return ResourceManager.GetString("UIM_CB_PCANYWHERE_OPTIONS", resourceCulture);
            }
        }

        internal static string UIM_CB_RUN_NOW {
            get {
                return ResourceManager.GetString("UIM_CB_RUN_NOW", resourceCulture);
            }
        }
        
        internal static string UIM_CB_SCHEDULE_POINT_CREATION {
            get {
                return ResourceManager.GetString("UIM_CB_SCHEDULE_POINT_CREATION", resourceCulture);
            }
        }
        
        internal static string UIM_CB_TRIGGER_INSTALL {
            get {
                return ResourceManager.GetString("UIM_CB_TRIGGER_INSTALL", resourceCulture);
            }
        }
        
        internal static string UIM_CB_USE_BACKUP_JOBS {
            get {
                return ResourceManager.GetString("UIM_CB_USE_BACKUP_JOBS", resourceCulture);
            }
        }
        
        internal static string UIM_CB_USE_THRESHOLD {
            get {
                return ResourceManager.GetString("UIM_CB_USE_THRESHOLD", resourceCulture);
            }
        }
        
        internal static string UIM_COL_DRIVE_LETTER {
            get {
                return ResourceManager.GetString("UIM_COL_DRIVE_LETTER", resourceCulture);
            }
        }
        
        internal static string UIM_COL_FOLDER {
            get {
                return ResourceManager.GetString("UIM_COL_FOLDER", resourceCulture);
            }
        }
        
        internal static string UIM_COL_HDR_FILES_TO_BACK_UP {
            get {
                return ResourceManager.GetString("UIM_COL_HDR_FILES_TO_BACK_UP", resourceCulture);
            }
        }
        
        internal static string UIM_COL_HDR_TYPES_AND_FOLDERS {
            get {
                return ResourceManager.GetString("UIM_COL_HDR_TYPES_AND_FOLDERS", resourceCulture);
            }
        }
        
        internal static string UIM_COL_IMAGE_RANGE {
            get {
                return ResourceManager.GetString("UIM_COL_IMAGE_RANGE", resourceCulture);
            }
        }
        
        internal static string UIM_COL_IMAGE_RESTORE_POINTS {
            get {
                return ResourceManager.GetString("UIM_COL_IMAGE_RESTORE_POINTS", resourceCulture);
            }
        }
        
        internal static string UIM_COL_NEW_DRIVE_LETTER {
            get {
                return ResourceManager.GetString("UIM_COL_NEW_DRIVE_LETTER", resourceCulture);
            }
        }
        
        internal static string UIM_COL_RECOVERY_POINT_FILE {
            get {
                return ResourceManager.GetString("UIM_COL_RECOVERY_POINT_FILE", resourceCulture);
            }
        }
        
        internal static string UIM_COL_RESTORE_POINT_CONTENTS {
            get {
                return ResourceManager.GetString("UIM_COL_RESTORE_POINT_CONTENTS", resourceCulture);
            }
        }
        
        internal static string UIM_CONFIRM_MOVE_RECOVERYPOINTS {
            get {
                return ResourceManager.GetString("UIM_CONFIRM_MOVE_RECOVERYPOINTS", resourceCulture);
            }
        }
        
        internal static string UIM_CONFIRM_MOVEBACKUP {
            get {
                return ResourceManager.GetString("UIM_CONFIRM_MOVEBACKUP", resourceCulture);
            }
        }
        
        internal static string UIM_CONTINUOUS_GOBACK_PROTECTION {
            get {
                return ResourceManager.GetString("UIM_CONTINUOUS_GOBACK_PROTECTION", resourceCulture);
            }
        }
        
        internal static string UIM_CREATE_CUSTOM_SRD_CD_FINISHED {
            get {
                return ResourceManager.GetString("UIM_CREATE_CUSTOM_SRD_CD_FINISHED", resourceCulture);
            }
        }
        
        internal static string UIM_CREATING_GARDETEC_RECOVERY_DISK {
            get {
                return ResourceManager.GetString("UIM_CREATING_GARDETEC_RECOVERY_DISK", resourceCulture);
            }
        }
        
        internal static string UIM_CS_MSG_DELETE_EXISTING_FILE {
            get {
                return ResourceManager.GetString("UIM_CS_MSG_DELETE_EXISTING_FILE", resourceCulture);
            }
        }
        
        internal static string UIM_CS_MSG_FOLDER_CONTAINS_FILE {
            get {
                return ResourceManager.GetString("UIM_CS_MSG_FOLDER_CONTAINS_FILE", resourceCulture);
            }
        }
        
        internal static string UIM_CS_MSG_REPLACE_EXISTING_FILE {
            get {
                return ResourceManager.GetString("UIM_CS_MSG_REPLACE_EXISTING_FILE", resourceCulture);
            }
        }
        
        internal static string UIM_CS_TITLE_CONFIRM_FILE_REPLACE {
            get {
                return ResourceManager.GetString("UIM_CS_TITLE_CONFIRM_FILE_REPLACE", resourceCulture);
            }
        }
        
        internal static string UIM_DAYOFWEEK_FRI {
            get {
                return ResourceManager.GetString("UIM_DAYOFWEEK_FRI", resourceCulture);
            }
        }
        
        internal static string UIM_DAYOFWEEK_MON {
            get {
                return ResourceManager.GetString("UIM_DAYOFWEEK_MON", resourceCulture);
            }
        }
        
        internal static string UIM_DAYOFWEEK_SAT {
            get {
                return ResourceManager.GetString("UIM_DAYOFWEEK_SAT", resourceCulture);
            }
        }
        
        internal static string UIM_DAYOFWEEK_SUN {
            get {
                return ResourceManager.GetString("UIM_DAYOFWEEK_SUN", resourceCulture);
            }
        }
        
        internal static string UIM_DAYOFWEEK_THU {
            get {
                return ResourceManager.GetString("UIM_DAYOFWEEK_THU", resourceCulture);
            }
        }
        
        internal static string UIM_DAYOFWEEK_TUE {
            get {
                return ResourceManager.GetString("UIM_DAYOFWEEK_TUE", resourceCulture);
            }
        }
        
        internal static string UIM_DAYOFWEEK_WED {
            get {
                return ResourceManager.GetString("UIM_DAYOFWEEK_WED", resourceCulture);
            }
        }
        
        internal static string UIM_DEFAULT_BACKUP_LOCATION {
            get {
                return ResourceManager.GetString("UIM_DEFAULT_BACKUP_LOCATION", resourceCulture);
            }
        }
    }
}
