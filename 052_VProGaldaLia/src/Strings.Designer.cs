namespace VPro.GaldaLia {
    internal partial class Strings {
        
        internal static string CBX_CONSOLIDATE_SELDOM {
            get {
                return ResourceManager.GetString("CBX_CONSOLIDATE_SELDOM", resourceCulture);
            }
        }
        
        internal static string CBX_CONVERT_SEL_ESX_VMDK {
            get {
                return ResourceManager.GetString("CBX_CONVERT_SEL_ESX_VMDK", resourceCulture);
            }
        }
        
        internal static string CBX_CONVERT_SEL_V2I {
            get {
                return ResourceManager.GetString("CBX_CONVERT_SEL_V2I", resourceCulture);
            }
        }
        
        internal static string CBX_CONVERT_SEL_VHD {
            get {
                return ResourceManager.GetString("CBX_CONVERT_SEL_VHD", resourceCulture);
            }
        }
        
        internal static string CBX_CONVERT_SEL_VMDK {
            get {
                return ResourceManager.GetString("CBX_CONVERT_SEL_VMDK", resourceCulture);
            }
        }
        
        internal static string CBX_CREATESRD_REMIND_1DAY {
            get {
                return ResourceManager.GetString("CBX_CREATESRD_REMIND_1DAY", resourceCulture);
            }
        }
        
        internal static string CBX_CREATESRD_REMIND_2DAYS {
            get {
                return ResourceManager.GetString("CBX_CREATESRD_REMIND_2DAYS", resourceCulture);
            }
        }
        
        internal static string CBX_CREATESRD_REMIND_3DAYS {
            get {
                return ResourceManager.GetString("CBX_CREATESRD_REMIND_3DAYS", resourceCulture);
            }
        }
        
        internal static string CBX_CREATESRD_REMIND_NEVER {
            get {
                return ResourceManager.GetString("CBX_CREATESRD_REMIND_NEVER", resourceCulture);
            }
        }
        
        internal static string CBX_CRETESRD_REMIND_LATER {
            get {
                return ResourceManager.GetString("CBX_CRETESRD_REMIND_LATER", resourceCulture);
            }
        }
        
        internal static string CBX_ESX_2_0 {
            get {
                return ResourceManager.GetString("CBX_ESX_2_0", resourceCulture);
            }
        }
        
        internal static string CBX_ESX_3_0 {
            get {
                return ResourceManager.GetString("CBX_ESX_3_0", resourceCulture);
            }
        }
        
        internal static string CBX_ESX_4_0_LATER {
            get {
                return ResourceManager.GetString("CBX_ESX_4_0_LATER", resourceCulture);
            }
        }
        
        internal static string CBX_ESXI {
            get {
                return ResourceManager.GetString("CBX_ESXI", resourceCulture);
            }
        }
        
        internal static string CBX_HOUR {
            get {
                return ResourceManager.GetString("CBX_HOUR", resourceCulture);
            }
        }
        
        internal static string CBX_HOURS {
            get {
                return ResourceManager.GetString("CBX_HOURS", resourceCulture);
            }
        }
        
        internal static string CBX_INCLUDE_RELATED_VOLUMES {
            get {
                return ResourceManager.GetString("CBX_INCLUDE_RELATED_VOLUMES", resourceCulture);
            }
        }
        
        internal static string CBX_ITEM_SEL_VHD {
            get {
                return ResourceManager.GetString("CBX_ITEM_SEL_VHD", resourceCulture);
            }
        }
        
        internal static string CBX_ITEM_SEL_VHDX {
            get {
                return ResourceManager.GetString("CBX_ITEM_SEL_VHDX", resourceCulture);
            }
        }
        
        internal static string CBX_MANUAL_SELECTION {
            get {
                return ResourceManager.GetString("CBX_MANUAL_SELECTION", resourceCulture);
            }
        }
        
        internal static string CBX_MINUTES {
            get {
                return ResourceManager.GetString("CBX_MINUTES", resourceCulture);
            }
        }
        
        internal static string CBX_MOST_RECENT {
            get {
                return ResourceManager.GetString("CBX_MOST_RECENT", resourceCulture);
            }
        }
        
        internal static string CBX_PCANYWHERE_ENCRYPTION_LEVEL_NONE {
            get {
                return ResourceManager.GetString("CBX_PCANYWHERE_ENCRYPTION_LEVEL_NONE", resourceCulture);
            }
        }
        
        internal static string CBX_PCANYWHERE_ENCRYPTION_LEVEL_PCANYWHERE {
            get {
                return ResourceManager.GetString("CBX_PCANYWHERE_ENCRYPTION_LEVEL_PCANYWHERE", resourceCulture);
            }
        }
        
        internal static string CBX_PCANYWHERE_ENCRYPTION_LEVEL_SYMMETRIC {
            get {
                return ResourceManager.GetString("CBX_PCANYWHERE_ENCRYPTION_LEVEL_SYMMETRIC", resourceCulture);
            }
        }
        
        internal static string CBX_SEL_RECPOINT_OLDEST {
            get {
                return ResourceManager.GetString("CBX_SEL_RECPOINT_OLDEST", resourceCulture);
            }
        }
        
        internal static string CBX_USE_WINDOWS_FIREWALL {
            get {
                return ResourceManager.GetString("CBX_USE_WINDOWS_FIREWALL", resourceCulture);
            }
        }
        
        internal static string CBX_VMDK_SERVER {
            get {
                return ResourceManager.GetString("CBX_VMDK_SERVER", resourceCulture);
            }
        }
        
        internal static string CBX_VMDK_WORKSTATION_4 {
            get {
                return ResourceManager.GetString("CBX_VMDK_WORKSTATION_4", resourceCulture);
            }
        }
        
        internal static string CBX_VMDK_WORKSTATION_5 {
            get {
                return ResourceManager.GetString("CBX_VMDK_WORKSTATION_5", resourceCulture);
            }
        }
        
        internal static string CBX_VMDK_WORKSTATION_6 {
            get {
                return ResourceManager.GetString("CBX_VMDK_WORKSTATION_6", resourceCulture);
            }
        }
        
        internal static string CBX_VMDK_WORKSTATION_8 {
            get {
                return ResourceManager.GetString("CBX_VMDK_WORKSTATION_8", resourceCulture);
            }
        }
        
        internal static string CH_COMPUTERBROWSER_AGENTAVAILABLE {
            get {
                return ResourceManager.GetString("CH_COMPUTERBROWSER_AGENTAVAILABLE", resourceCulture);
            }
        }
        
        internal static string CH_COMPUTERBROWSER_NAME {
            get {
                return ResourceManager.GetString("CH_COMPUTERBROWSER_NAME", resourceCulture);
            }
        }
        
        internal static string CHECK_LAUNCH_EASY_SETUP {
            get {
                return ResourceManager.GetString("CHECK_LAUNCH_EASY_SETUP", resourceCulture);
            }
        }
        
        internal static string CHECK_RUN_LIVE_UPDATE {
            get {
                return ResourceManager.GetString("CHECK_RUN_LIVE_UPDATE", resourceCulture);
            }
        }
        
        internal static string CHECKBOX_AUTOMATIC_TRIGGER_OFFSITE {
            get {
                return ResourceManager.GetString("CHECKBOX_AUTOMATIC_TRIGGER_OFFSITE", resourceCulture);
            }
        }
        
        internal static string CHECKBOX_DEDUPE {
            get {
                return ResourceManager.GetString("CHECKBOX_DEDUPE", resourceCulture);
            }
        }
        
        internal static string CHECKBOX_ENABLE_OFFSITE {
            get {
                return ResourceManager.GetString("CHECKBOX_ENABLE_OFFSITE", resourceCulture);
            }
        }
        
        internal static string CHECKBOX_LABEL_REBOOT {
            get {
                return ResourceManager.GetString("CHECKBOX_LABEL_REBOOT", resourceCulture);
            }
        }
        
        internal static string CHECKBOX_LABEL_SEND_TELEMETRY {
            get {
                return ResourceManager.GetString("CHECKBOX_LABEL_SEND_TELEMETRY", resourceCulture);
            }
        }
        
        internal static string CHECKBOX_MISSEDBACKUP_VISIBILITY {
            get {
                return ResourceManager.GetString("CHECKBOX_MISSEDBACKUP_VISIBILITY", resourceCulture);
            }
        }
        
        internal static string CHECKBOX_SKIP_SRD_CUSTOMIZATION {
            get {
                return ResourceManager.GetString("CHECKBOX_SKIP_SRD_CUSTOMIZATION", resourceCulture);
            }
        }
        
        internal static string CHECKBOX_TRAY_VISIBILITY {
            get {
                return ResourceManager.GetString("CHECKBOX_TRAY_VISIBILITY", resourceCulture);
            }
        }
        
        internal static string CHECKBOX_TRAYOPTIONS {
            get {
                return ResourceManager.GetString("CHECKBOX_TRAYOPTIONS", resourceCulture);
            }
        }
        
        internal static string CHK_MEDIA_ROTATION {
            get {
                return ResourceManager.GetString("CHK_MEDIA_ROTATION", resourceCulture);
            }
        }
        
        internal static string CHK_SCHEDULE {
            get {
                return ResourceManager.GetString("CHK_SCHEDULE", resourceCulture);
            }
        }
        
        internal static string CHK_SHOW_SPLASH_SCREEN {
            get {
                return ResourceManager.GetString("CHK_SHOW_SPLASH_SCREEN", resourceCulture);
            }
        }
        
        internal static string CHK_USE_UTF8_ENCODING {
            get {
                return ResourceManager.GetString("CHK_USE_UTF8_ENCODING", resourceCulture);
            }
        }
        
        internal static string CHKBOX_REMOVE_AFTER_ARCHIVE {
            get {
                return ResourceManager.GetString("CHKBOX_REMOVE_AFTER_ARCHIVE", resourceCulture);
            }
        }
        
        internal static string CHKBX_ENABLE_NETWORK_THROTTLE {
            get {
                return ResourceManager.GetString("CHKBX_ENABLE_NETWORK_THROTTLE", resourceCulture);
            }
        }
        
        internal static string CHKBX_VIEW_ALL_DATES {
            get {
                return ResourceManager.GetString("CHKBX_VIEW_ALL_DATES", resourceCulture);
            }
        }
        
        internal static string CKBX_REMOTE_CONNECT_TO_COMPUTER {
            get {
                return ResourceManager.GetString("CKBX_REMOTE_CONNECT_TO_COMPUTER", resourceCulture);
            }
        }
        
        internal static string COL_AT_RISK {
            get {
                return ResourceManager.GetString("COL_AT_RISK", resourceCulture);
            }
        }
        
        internal static string COL_ATTENTION_NEEDED {
            get {
                return ResourceManager.GetString("COL_ATTENTION_NEEDED", resourceCulture);
            }
        }
        
        internal static string COL_BACKED_UP {
            get {
                return ResourceManager.GetString("COL_BACKED_UP", resourceCulture);
            }
        }
        
        internal static string COL_BACKUP_DESTINATION {
            get {
                return ResourceManager.GetString("COL_BACKUP_DESTINATION", resourceCulture);
            }
        }
        
        internal static string COL_CONVERT_DEST_FILENAME {
            get {
                return ResourceManager.GetString("COL_CONVERT_DEST_FILENAME", resourceCulture);
            }
        }
        
        internal static string COL_CONVERT_DEST_SOURCE_DRIVE {
            get {
                return ResourceManager.GetString("COL_CONVERT_DEST_SOURCE_DRIVE", resourceCulture);
            }
        }
        
        internal static string COL_COPY_DESTINATION {
            get {
                return ResourceManager.GetString("COL_COPY_DESTINATION", resourceCulture);
            }
        }
        
        internal static string COL_CREATEIMAGE_VOLUME_LASTIMAGE {
            get {
                return ResourceManager.GetString("COL_CREATEIMAGE_VOLUME_LASTIMAGE", resourceCulture);
            }
        }
        
        internal static string COL_CREATEIMAGE_VOLUME_NEXTIMAGE {
            get {
                return ResourceManager.GetString("COL_CREATEIMAGE_VOLUME_NEXTIMAGE", resourceCulture);
            }
        }
        
        internal static string COL_CREATION_DATE {
            get {
                return ResourceManager.GetString("COL_CREATION_DATE", resourceCulture);
            }
        }
        
        internal static string COL_DATE_MODIFIED {
            get {
                return ResourceManager.GetString("COL_DATE_MODIFIED", resourceCulture);
            }
        }
        
        internal static string COL_DESTINATION {
            get {
                return ResourceManager.GetString("COL_DESTINATION", resourceCulture);
            }
        }
        
        internal static string COL_DRIVE_SIZE {
            get {
                return ResourceManager.GetString("COL_DRIVE_SIZE", resourceCulture);
            }
        }
        
        internal static string COL_DRIVER_NAME {
            get {
                return ResourceManager.GetString("COL_DRIVER_NAME", resourceCulture);
            }
        }
        
        internal static string COL_DRIVES {
            get {
                return ResourceManager.GetString("COL_DRIVES", resourceCulture);
            }
        }
        
        internal static string COL_ELAPSEDTIME {
            get {
                return ResourceManager.GetString("COL_ELAPSEDTIME", resourceCulture);
            }
        }
        
        internal static string COL_EVENTS_DATE {
            get {
                return ResourceManager.GetString("COL_EVENTS_DATE", resourceCulture);
            }
        }
        
        internal static string COL_EXISTING_VERSION {
            get {
                return ResourceManager.GetString("COL_EXISTING_VERSION", resourceCulture);
            }
        }
        
        internal static string COL_FEATURE_VERSION {
            get {
                return ResourceManager.GetString("COL_FEATURE_VERSION", resourceCulture);
            }
        }
        
        internal static string COL_FILE_SYSTEM {
            get {
                return ResourceManager.GetString("COL_FILE_SYSTEM", resourceCulture);
            }
        }
        
        internal static string COL_FREE_SPACE {
            get {
                return ResourceManager.GetString("COL_FREE_SPACE", resourceCulture);
            }
        }
        
        internal static string COL_HDR_COMPUTER {
            get {
                return ResourceManager.GetString("COL_HDR_COMPUTER", resourceCulture);
            }
        }
        
        internal static string COL_IMAGE_FIRMWARE_TYPE {
            get {
                return ResourceManager.GetString("COL_IMAGE_FIRMWARE_TYPE", resourceCulture);
            }
        }
        
        internal static string COL_IMAGEJOBFOLDERSEDITOR_FILE {
            get {
                return ResourceManager.GetString("COL_IMAGEJOBFOLDERSEDITOR_FILE", resourceCulture);
            }
        }
        
        internal static string COL_IMAGES_DATE {
            get {
                return ResourceManager.GetString("COL_IMAGES_DATE", resourceCulture);
            }
        }
        
        internal static string COL_LAST_RUN {
            get {
                return ResourceManager.GetString("COL_LAST_RUN", resourceCulture);
            }
        }
        
        internal static string COL_LOCATION {
            get {
                return ResourceManager.GetString("COL_LOCATION", resourceCulture);
            }
        }
        
        internal static string COL_MEDIA {
            get {
                return ResourceManager.GetString("COL_MEDIA", resourceCulture);
            }
        }
        
        internal static string COL_NAME {
            get {
                return ResourceManager.GetString("COL_NAME", resourceCulture);
            }
        }
        
        internal static string COL_NEXT_RUN {
            get {
                return ResourceManager.GetString("COL_NEXT_RUN", resourceCulture);
            }
        }
        
        internal static string COL_NEXTSCHEDULEDBACKUP {
            get {
                return ResourceManager.GetString("COL_NEXTSCHEDULEDBACKUP", resourceCulture);
            }
        }
        
        internal static string COL_OFFSITE {
            get {
                return ResourceManager.GetString("COL_OFFSITE", resourceCulture);
            }
        }
        
        internal static string COL_PARTITION {
            get {
                return ResourceManager.GetString("COL_PARTITION", resourceCulture);
            }
        }
        
        internal static string COL_PLATFORM {
            get {
                return ResourceManager.GetString("COL_PLATFORM", resourceCulture);
            }
        }
        
        internal static string COL_PROPERTY {
            get {
                return ResourceManager.GetString("COL_PROPERTY", resourceCulture);
            }
        }
        
        internal static string COL_RESTORE_DESTINATION_DISK {
            get {
                return ResourceManager.GetString("COL_RESTORE_DESTINATION_DISK", resourceCulture);
            }
        }
        
        internal static string COL_SIZE {
            get {
                return ResourceManager.GetString("COL_SIZE", resourceCulture);
            }
        }
        
        internal static string COL_SOURCE_FILE {
            get {
                return ResourceManager.GetString("COL_SOURCE_FILE", resourceCulture);
            }
        }
        
        internal static string COL_SOURCE_FOLDER {
            get {
                return ResourceManager.GetString("COL_SOURCE_FOLDER", resourceCulture);
            }
        }
        
        internal static string COL_STATUS {
            get {
                return ResourceManager.GetString("COL_STATUS", resourceCulture);
            }
        }
        
        internal static string COL_TARGET_DRIVE {
            get {
                return ResourceManager.GetString("COL_TARGET_DRIVE", resourceCulture);
            }
        }
        
        internal static string COL_THREATCON {
            get {
                return ResourceManager.GetString("COL_THREATCON", resourceCulture);
            }
        }
        
        internal static string COL_TIME {
            get {
                return ResourceManager.GetString("COL_TIME", resourceCulture);
            }
        }
        
        internal static string COL_TYPE {
            get {
                return ResourceManager.GetString("COL_TYPE", resourceCulture);
            }
        }
        
        internal static string COL_UPGRADE {
            get {
                return ResourceManager.GetString("COL_UPGRADE", resourceCulture);
            }
        }
        
        internal static string COL_USED_SPACE {
            get {
                return ResourceManager.GetString("COL_USED_SPACE", resourceCulture);
            }
        }
        
        internal static string COL_VALUE {
            get {
                return ResourceManager.GetString("COL_VALUE", resourceCulture);
            }
        }
        
        internal static string COL_VOL_APPLICATION {
            get {
                return ResourceManager.GetString("COL_VOL_APPLICATION", resourceCulture);
            }
        }
        
        internal static string COL_VOLUME {
            get {
                return ResourceManager.GetString("COL_VOLUME", resourceCulture);
            }
        }
        
        internal static string COL_VOLUMES_DRIVENAME {
            get {
                return ResourceManager.GetString("COL_VOLUMES_DRIVENAME", resourceCulture);
            }
        }
        
        internal static string COL_VOLUMES_SECTORSIZE {
            get {
                return ResourceManager.GetString("COL_VOLUMES_SECTORSIZE", resourceCulture);
            }
        }
        
        internal static string COL_VOLUMES_USEDSPACE {
            get {
                return ResourceManager.GetString("COL_VOLUMES_USEDSPACE", resourceCulture);
            }
        }
        
        internal static string COLUMN_TITLE_EXTERNAL_DRIVE {
            get {
                return ResourceManager.GetString("COLUMN_TITLE_EXTERNAL_DRIVE", resourceCulture);
            }
        }
        
        internal static string COMPUTERBROWSER_ERR_INVALIDNAME {
            get {
                return ResourceManager.GetString("COMPUTERBROWSER_ERR_INVALIDNAME", resourceCulture);
            }
        }
        
        internal static string COMPUTERBROWSER_GB_RESULTS_FILTER {
            get {
                return ResourceManager.GetString("COMPUTERBROWSER_GB_RESULTS_FILTER", resourceCulture);
            }
        }
        
        internal static string COMPUTERBROWSER_RB_SHOW_ALL {
            get {
                return ResourceManager.GetString("COMPUTERBROWSER_RB_SHOW_ALL", resourceCulture);
            }
        }
        
        internal static string COMPUTERBROWSER_RB_SHOW_INSTALLED {
            get {
                return ResourceManager.GetString("COMPUTERBROWSER_RB_SHOW_INSTALLED", resourceCulture);
            }
        }
        
        internal static string COMPUTERBROWSER_RB_SHOW_NOT_INSTALLED {
            get {
                return ResourceManager.GetString("COMPUTERBROWSER_RB_SHOW_NOT_INSTALLED", resourceCulture);
            }
        }
        
        internal static string CONFIRM_EXIT_PROMPT {
            get {
                return ResourceManager.GetString("CONFIRM_EXIT_PROMPT", resourceCulture);
            }
        }
        
        internal static string CONVERT_DEST_HDR {
            get {
                return ResourceManager.GetString("CONVERT_DEST_HDR", resourceCulture);
            }
        }
        
        internal static string CONVERT_DEST_HDR_TEXT {
            get {
                return ResourceManager.GetString("CONVERT_DEST_HDR_TEXT", resourceCulture);
            }
        }
        
        internal static string CONVERT_DEST_HDR_TEXT_FOR_NONESX {
            get {
                return ResourceManager.GetString("CONVERT_DEST_HDR_TEXT_FOR_NONESX", resourceCulture);
            }
        }
        
        internal static string CONVERT_DISK_FILENAMES {
            get {
                return ResourceManager.GetString("CONVERT_DISK_FILENAMES", resourceCulture);
            }
        }
        
        internal static string CONVERT_GENERAL_OPTION_HDR {
            get {
                return ResourceManager.GetString("CONVERT_GENERAL_OPTION_HDR", resourceCulture);
            }
        }
        
        internal static string CONVERT_GENERAL_OPTION_HDR_TEXT {
            get {
                return ResourceManager.GetString("CONVERT_GENERAL_OPTION_HDR_TEXT", resourceCulture);
            }
        }
        
        internal static string CONVERT_GENERAL_OPTION_RUN_MINI_SETUP {
            get {
                return ResourceManager.GetString("CONVERT_GENERAL_OPTION_RUN_MINI_SETUP", resourceCulture);
            }
        }
        
        internal static string CONVERT_GENERAL_OPTION_SPLIT_DISK {
            get {
                return ResourceManager.GetString("CONVERT_GENERAL_OPTION_SPLIT_DISK", resourceCulture);
            }
        }
        
        internal static string CONVERT_OPTIONS_HDR {
            get {
                return ResourceManager.GetString("CONVERT_OPTIONS_HDR", resourceCulture);
            }
        }
        
        internal static string CONVERT_OPTIONS_HDR_TEXT {
            get {
                return ResourceManager.GetString("CONVERT_OPTIONS_HDR_TEXT", resourceCulture);
            }
        }
        
        internal static string CONVERT_REC_POINT_SELECTION_HDR {
            get {
                return ResourceManager.GetString("CONVERT_REC_POINT_SELECTION_HDR", resourceCulture);
            }
        }
        
        internal static string CONVERT_REC_POINT_SELECTION_HDR_TEXT {
            get {
                return ResourceManager.GetString("CONVERT_REC_POINT_SELECTION_HDR_TEXT", resourceCulture);
            }
        }
        
        internal static string CONVERT_SOURCE_FILE_TO_BE_CONVERTED {
            get {
                return ResourceManager.GetString("CONVERT_SOURCE_FILE_TO_BE_CONVERTED", resourceCulture);
            }
        }
        
        internal static string CONVERT_SOURCE_HDR {
            get {
                return ResourceManager.GetString("CONVERT_SOURCE_HDR", resourceCulture);
            }
        }
        
        internal static string CONVERT_SOURCE_HDR_TEXT {
            get {
                return ResourceManager.GetString("CONVERT_SOURCE_HDR_TEXT", resourceCulture);
            }
        }
        
        internal static string CONVERT_SOURCE_SRCFILE_HDR {
            get {
                return ResourceManager.GetString("CONVERT_SOURCE_SRCFILE_HDR", resourceCulture);
            }
        }
        
        internal static string CONVERT_SOURCE_SRCFILE_HDR_TEXT {
            get {
                return ResourceManager.GetString("CONVERT_SOURCE_SRCFILE_HDR_TEXT", resourceCulture);
            }
        }
        
        internal static string CONVERT_SYSTEM_SELECTION_HDR {
            get {
                return ResourceManager.GetString("CONVERT_SYSTEM_SELECTION_HDR", resourceCulture);
            }
        }
        
        internal static string CONVERT_SYSTEM_SELECTION_HDR_TEXT {
            get {
                return ResourceManager.GetString("CONVERT_SYSTEM_SELECTION_HDR_TEXT", resourceCulture);
            }
        }
        
        internal static string CONVERT_SYSTEM_TEXT {
            get {
                return ResourceManager.GetString("CONVERT_SYSTEM_TEXT", resourceCulture);
            }
        }
        
        internal static string CONVERTJOB_DISPLAY_TEXT {
            get {
                return ResourceManager.GetString("CONVERTJOB_DISPLAY_TEXT", resourceCulture);
            }
        }
        
        internal static string CS_LINK_TECH_SUPPORT {
            get {
                return ResourceManager.GetString("CS_LINK_TECH_SUPPORT", resourceCulture);
            }
        }
        
        internal static string CSV_FILTER_STRING {
            get {
                return ResourceManager.GetString("CSV_FILTER_STRING", resourceCulture);
            }
        }
        
        internal static string CW_ACCEPT_PARAGRAPH {
            get {
                return ResourceManager.GetString("CW_ACCEPT_PARAGRAPH", resourceCulture);
            }
        }
        
        internal static string CW_ACCEPT_THANK_YOU {
            get {
                return ResourceManager.GetString("CW_ACCEPT_THANK_YOU", resourceCulture);
            }
        }
        
        internal static string CW_CLICK_FINISH_TO_START {
            get {
                return ResourceManager.GetString("CW_CLICK_FINISH_TO_START", resourceCulture);
            }
        }
        
        internal static string CW_ERR_CANNOT_LAUNCH_PROGRAM {
            get {
                return ResourceManager.GetString("CW_ERR_CANNOT_LAUNCH_PROGRAM", resourceCulture);
            }
        }
        
        internal static string CW_MSG_CURRENT_USER_READ_ONLY {
            get {
                return ResourceManager.GetString("CW_MSG_CURRENT_USER_READ_ONLY", resourceCulture);
            }
        }
        
        internal static string CW_MSG_TO_ALLOW_FULL_CONTROL {
            get {
                return ResourceManager.GetString("CW_MSG_TO_ALLOW_FULL_CONTROL", resourceCulture);
            }
        }
        
        internal static string CW_QUESTION_ADD_PRIVILEGES {
            get {
                return ResourceManager.GetString("CW_QUESTION_ADD_PRIVILEGES", resourceCulture);
            }
        }
        
        internal static string CW_SELECT_HEADER {
            get {
                return ResourceManager.GetString("CW_SELECT_HEADER", resourceCulture);
            }
        }
        
        internal static string CW_SELECT_LIST_ITEM_REMIND_1_DAY {
            get {
                return ResourceManager.GetString("CW_SELECT_LIST_ITEM_REMIND_1_DAY", resourceCulture);
            }
        }
        
        internal static string CW_SELECT_LIST_ITEM_REMIND_1_WEEK {
            get {
                return ResourceManager.GetString("CW_SELECT_LIST_ITEM_REMIND_1_WEEK", resourceCulture);
            }
        }
        
        internal static string CW_SELECT_LIST_ITEM_REMIND_2_DAYS {
            get {
                return ResourceManager.GetString("CW_SELECT_LIST_ITEM_REMIND_2_DAYS", resourceCulture);
            }
        }
        
        internal static string CW_SELECT_LIST_ITEM_REMIND_2_WEEKS {
            get {
                return ResourceManager.GetString("CW_SELECT_LIST_ITEM_REMIND_2_WEEKS", resourceCulture);
            }
        }
        
        internal static string CW_SELECT_PARAGRAPH_1 {
            get {
                return ResourceManager.GetString("CW_SELECT_PARAGRAPH_1", resourceCulture);
            }
        }
        
        internal static string CW_SELECT_RADIO_ENABLE_PRODUCT {
            get {
                return ResourceManager.GetString("CW_SELECT_RADIO_ENABLE_PRODUCT", resourceCulture);
            }
        }
        
        internal static string CW_SELECT_RADIO_REMIND_ME {
            get {
                return ResourceManager.GetString("CW_SELECT_RADIO_REMIND_ME", resourceCulture);
            }
        }
        
        internal static string CW_SELECT_RADIO_UNINSTALL {
            get {
                return ResourceManager.GetString("CW_SELECT_RADIO_UNINSTALL", resourceCulture);
            }
        }
        
        internal static string CW_SELECT_TELL_ME_MORE_LINK {
            get {
                return ResourceManager.GetString("CW_SELECT_TELL_ME_MORE_LINK", resourceCulture);
            }
        }
        
        internal static string CW_UNINSTALL_CHECKBOX_RECLAIM {
            get {
                return ResourceManager.GetString("CW_UNINSTALL_CHECKBOX_RECLAIM", resourceCulture);
            }
        }
        
        internal static string CW_UNINSTALL_PARAGRAPH_1 {
            get {
                return ResourceManager.GetString("CW_UNINSTALL_PARAGRAPH_1", resourceCulture);
            }
        }
        
        internal static string CW_UNINSTALL_PARAGRAPH_2 {
            get {
                return ResourceManager.GetString("CW_UNINSTALL_PARAGRAPH_2", resourceCulture);
            }
        }
        
        internal static string CW_UNINSTALL_PARAGRAPH_3 {
            get {
                return ResourceManager.GetString("CW_UNINSTALL_PARAGRAPH_3", resourceCulture);
            }
        }
        
        internal static string CW_WELCOME_BULLET_1 {
            get {
                return ResourceManager.GetString("CW_WELCOME_BULLET_1", resourceCulture);
            }
        }
        
        internal static string CW_WELCOME_BULLET_2 {
            get {
                return ResourceManager.GetString("CW_WELCOME_BULLET_2", resourceCulture);
            }
        }
        
        internal static string CW_WELCOME_BULLET_3 {
            get {
                return ResourceManager.GetString("CW_WELCOME_BULLET_3", resourceCulture);
            }
        }
        
        internal static string CW_WELCOME_BULLET_4 {
            get {
                return ResourceManager.GetString("CW_WELCOME_BULLET_4", resourceCulture);
            }
        }
        
        internal static string CW_WELCOME_CLICK_NEXT {
            get {
                return ResourceManager.GetString("CW_WELCOME_CLICK_NEXT", resourceCulture);
            }
        }
        
        internal static string CW_WELCOME_LINE_1 {
            get {
                return ResourceManager.GetString("CW_WELCOME_LINE_1", resourceCulture);
            }
        }
        
        internal static string CW_WELCOME_LINE_2 {
            get {
                return ResourceManager.GetString("CW_WELCOME_LINE_2", resourceCulture);
            }
        }
        
        internal static string DEFAULT_CONVERSION_JOB_NAME {
            get {
                return ResourceManager.GetString("DEFAULT_CONVERSION_JOB_NAME", resourceCulture);
            }
        }
        
        internal static string DEPLOY_AGENT_TO_SERVER_ONLY_FMT {
            get {
                return ResourceManager.GetString("DEPLOY_AGENT_TO_SERVER_ONLY_FMT", resourceCulture);
            }
        }
        
        internal static string DESCRIPTION_VOLUMES_WITH_LIKE_TAGS {
            get {
                return ResourceManager.GetString("DESCRIPTION_VOLUMES_WITH_LIKE_TAGS", resourceCulture);
            }
        }
        
        internal static string DESTINATION_TYPE_LOGICAL {
            get {
                return ResourceManager.GetString("DESTINATION_TYPE_LOGICAL", resourceCulture);
            }
        }
        
        internal static string DESTINATION_TYPE_PRIMARY {
            get {
                return ResourceManager.GetString("DESTINATION_TYPE_PRIMARY", resourceCulture);
            }
        }
        
        internal static string DRIVE_LETTER_NONE {
            get {
                return ResourceManager.GetString("DRIVE_LETTER_NONE", resourceCulture);
            }
        }
        
        internal static string EASY_SETUP_USEPASSWORD {
            get {
                return ResourceManager.GetString("EASY_SETUP_USEPASSWORD", resourceCulture);
            }
        }
        
        internal static string EASYRESTORE_FINISH_DEST {
            get {
                return ResourceManager.GetString("EASYRESTORE_FINISH_DEST", resourceCulture);
            }
        }
        
        internal static string ERR_ADDING_IMAGEJOB {
            get {
                return ResourceManager.GetString("ERR_ADDING_IMAGEJOB", resourceCulture);
            }
        }
        
        internal static string ERR_ADDING_PROTECTION {
            get {
                return ResourceManager.GetString("ERR_ADDING_PROTECTION", resourceCulture);
            }
        }
        
        internal static string ERR_AGENT_PROPERTIES {
            get {
                return ResourceManager.GetString("ERR_AGENT_PROPERTIES", resourceCulture);
            }
        }
        
        internal static string ERR_AVAILABLE_DRIVE_LETTERS {
            get {
                return ResourceManager.GetString("ERR_AVAILABLE_DRIVE_LETTERS", resourceCulture);
            }
        }
    }
}
