using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace VPro.DalvoVel
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    internal class Strings
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Strings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("VPro.DalvoVel.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ADV_TASK_SAVE_FILE { get { return ResourceManager.GetString("ADV_TASK_SAVE_FILE", resourceCulture); } }
        internal static string AGENT_SUCCESSFULLY_DEPLOYED_REBOOTING { get { return ResourceManager.GetString("AGENT_SUCCESSFULLY_DEPLOYED_REBOOTING", resourceCulture); } }
        internal static string AGENT_SUCCESSFULLY_DEPLOYED_TO { get { return ResourceManager.GetString("AGENT_SUCCESSFULLY_DEPLOYED_TO", resourceCulture); } }
        internal static string BACKUP_LOCATION_NOT_DEFINED { get { return ResourceManager.GetString("BACKUP_LOCATION_NOT_DEFINED", resourceCulture); } }
        internal static string BACKUP_SIZE { get { return ResourceManager.GetString("BACKUP_SIZE", resourceCulture); } }
        internal static string CHECKBOX_INCLUDE_LOCAL { get { return ResourceManager.GetString("CHECKBOX_INCLUDE_LOCAL", resourceCulture); } }
        internal static string CONFIRM_LIGHTSOUT_REMOVE { get { return ResourceManager.GetString("CONFIRM_LIGHTSOUT_REMOVE", resourceCulture); } }
        internal static string DISABLED { get { return ResourceManager.GetString("DISABLED", resourceCulture); } }
        internal static string ERR_AGENT_DEPLOY_FAILED { get { return ResourceManager.GetString("ERR_AGENT_DEPLOY_FAILED", resourceCulture); } }
        internal static string ERR_AGENT_DEPLOY_FAILED_EXCEPTION { get { return ResourceManager.GetString("ERR_AGENT_DEPLOY_FAILED_EXCEPTION", resourceCulture); } }
        internal static string ERR_AGENT_INVALID_MACHINE_NAME { get { return ResourceManager.GetString("ERR_AGENT_INVALID_MACHINE_NAME", resourceCulture); } }
        internal static string ERR_AGENT_OPEN_PACKAGES_FAILED { get { return ResourceManager.GetString("ERR_AGENT_OPEN_PACKAGES_FAILED", resourceCulture); } }
        internal static string ERR_CANNOT_ADD_COMPUTER { get { return ResourceManager.GetString("ERR_CANNOT_ADD_COMPUTER", resourceCulture); } }
        internal static string ERR_CANNOT_CHECK_LICENSE { get { return ResourceManager.GetString("ERR_CANNOT_CHECK_LICENSE", resourceCulture); } }
        internal static string ERR_CANNOT_LAUNCH_PROGRAM { get { return ResourceManager.GetString("ERR_CANNOT_LAUNCH_PROGRAM", resourceCulture); } }
        internal static string ERR_CREATE_SRD { get { return ResourceManager.GetString("ERR_CREATE_SRD", resourceCulture); } }
        internal static string ERR_DEPLOY_INVALID_NAME { get { return ResourceManager.GetString("ERR_DEPLOY_INVALID_NAME", resourceCulture); } }
        internal static string ERR_DEPLOY_UNSUPPORTED_OS { get { return ResourceManager.GetString("ERR_DEPLOY_UNSUPPORTED_OS", resourceCulture); } }
        internal static string ERR_INSTALL_LOR { get { return ResourceManager.GetString("ERR_INSTALL_LOR", resourceCulture); } }
        internal static string ERR_LAUNCH_ELNETEC { get { return ResourceManager.GetString("ERR_LAUNCH_ELNETEC", resourceCulture); } }
        internal static string ERR_LICENSE_EXPIRED_SRD_CREATE { get { return ResourceManager.GetString("ERR_LICENSE_EXPIRED_SRD_CREATE", resourceCulture); } }
        internal static string ERR_LICENSING_NOT_SUPPORTED { get { return ResourceManager.GetString("ERR_LICENSING_NOT_SUPPORTED", resourceCulture); } }
        internal static string ERR_UNINSTALL_LOR { get { return ResourceManager.GetString("ERR_UNINSTALL_LOR", resourceCulture); } }
        internal static string FREE_SPACE { get { return ResourceManager.GetString("FREE_SPACE", resourceCulture); } }
        internal static string HEADER_PRODUCT_FEEDBACK { get { return ResourceManager.GetString("HEADER_PRODUCT_FEEDBACK", resourceCulture); } }
        internal static string HEADER_SHORTCUTS { get { return ResourceManager.GetString("HEADER_SHORTCUTS", resourceCulture); } }
        internal static string HOME_PAGE_RECOVERYDISK_HDR { get { return ResourceManager.GetString("HOME_PAGE_RECOVERYDISK_HDR", resourceCulture); } }
        internal static string HOME_PAGE_SCHEDULE_HDR { get { return ResourceManager.GetString("HOME_PAGE_SCHEDULE_HDR", resourceCulture); } }
        internal static string HOME_PAGE_STORAGE_HDR { get { return ResourceManager.GetString("HOME_PAGE_STORAGE_HDR", resourceCulture); } }
        internal static string LABEL_CONNECTION { get { return ResourceManager.GetString("LABEL_CONNECTION", resourceCulture); } }
        internal static string LABEL_THREATCON_DISABLED { get { return ResourceManager.GetString("LABEL_THREATCON_DISABLED", resourceCulture); } }
        internal static string LABEL_UNAVAILABLE { get { return ResourceManager.GetString("LABEL_UNAVAILABLE", resourceCulture); } }
        internal static string LBL_BACKUP_JOBS { get { return ResourceManager.GetString("LBL_BACKUP_JOBS", resourceCulture); } }
        internal static string LBL_BACKUPS { get { return ResourceManager.GetString("LBL_BACKUPS", resourceCulture); } }
        internal static string LBL_DRIVES { get { return ResourceManager.GetString("LBL_DRIVES", resourceCulture); } }
        internal static string LBL_STATUS_BACKUP_LOCATION { get { return ResourceManager.GetString("LBL_STATUS_BACKUP_LOCATION", resourceCulture); } }
        internal static string LBL_STATUS_FOR { get { return ResourceManager.GetString("LBL_STATUS_FOR", resourceCulture); } }
        internal static string LBL_STATUS_IGNORED { get { return ResourceManager.GetString("LBL_STATUS_IGNORED", resourceCulture); } }
        internal static string LBL_STATUS_NO_ERRORS { get { return ResourceManager.GetString("LBL_STATUS_NO_ERRORS", resourceCulture); } }
        internal static string LBL_STATUS_NOT_PROTECTED { get { return ResourceManager.GetString("LBL_STATUS_NOT_PROTECTED", resourceCulture); } }
        internal static string LBL_STATUS_PARTIALLY_PROTECTED { get { return ResourceManager.GetString("LBL_STATUS_PARTIALLY_PROTECTED", resourceCulture); } }
        internal static string LBL_STATUS_PROTECTED { get { return ResourceManager.GetString("LBL_STATUS_PROTECTED", resourceCulture); } }
        internal static string LINK_ARCHIVE_RECOVERY_POINT { get { return ResourceManager.GetString("LINK_ARCHIVE_RECOVERY_POINT", resourceCulture); } }
        internal static string LINK_CONVERT_ONETIME { get { return ResourceManager.GetString("LINK_CONVERT_ONETIME", resourceCulture); } }
        internal static string LINK_CONVERT_RECOVERY_POINT_TO_VIRTUAL { get { return ResourceManager.GetString("LINK_CONVERT_RECOVERY_POINT_TO_VIRTUAL", resourceCulture); } }
        internal static string LINK_COPY_HARDDRIVE { get { return ResourceManager.GetString("LINK_COPY_HARDDRIVE", resourceCulture); } }
        internal static string LINK_DEPLOY_AGENT { get { return ResourceManager.GetString("LINK_DEPLOY_AGENT", resourceCulture); } }
        internal static string LINK_LEGEND { get { return ResourceManager.GetString("LINK_LEGEND", resourceCulture); } }
        internal static string LINK_ONE_TIME_BACKUP { get { return ResourceManager.GetString("LINK_ONE_TIME_BACKUP", resourceCulture); } }
        internal static string LINK_OPTIMIZE_RECOVERY_STORAGE { get { return ResourceManager.GetString("LINK_OPTIMIZE_RECOVERY_STORAGE", resourceCulture); } }
        internal static string LINK_PROGESS_AND_PERFORMANCE { get { return ResourceManager.GetString("LINK_PROGESS_AND_PERFORMANCE", resourceCulture); } }
        internal static string LINK_RECONNECT { get { return ResourceManager.GetString("LINK_RECONNECT", resourceCulture); } }
        internal static string LINK_RECOVER_COMPUTER { get { return ResourceManager.GetString("LINK_RECOVER_COMPUTER", resourceCulture); } }
        internal static string LINK_RECOVER_FILES { get { return ResourceManager.GetString("LINK_RECOVER_FILES", resourceCulture); } }
        internal static string LINK_RUN_BACKUP { get { return ResourceManager.GetString("LINK_RUN_BACKUP", resourceCulture); } }
        internal static string LINK_SENDFEEDBACK { get { return ResourceManager.GetString("LINK_SENDFEEDBACK", resourceCulture); } }
        internal static string LINK_TASKS_CREATE_SRD { get { return ResourceManager.GetString("LINK_TASKS_CREATE_SRD", resourceCulture); } }
        internal static string LINK_TASKS_DOWNLOAD_OPENSTORAGE_FILES { get { return ResourceManager.GetString("LINK_TASKS_DOWNLOAD_OPENSTORAGE_FILES", resourceCulture); } }
        internal static string LINK_THREATCON_EVENT_TRIGGER { get { return ResourceManager.GetString("LINK_THREATCON_EVENT_TRIGGER", resourceCulture); } }
        internal static string LINK_VIEW_CONTENTS_OF_ELNETEC { get { return ResourceManager.GetString("LINK_VIEW_CONTENTS_OF_ELNETEC", resourceCulture); } }
        internal static string LINK_VIEW_CONTENTS_OF_RP { get { return ResourceManager.GetString("LINK_VIEW_CONTENTS_OF_RP", resourceCulture); } }
        internal static string MENU_CHANGE_LICENSE { get { return ResourceManager.GetString("MENU_CHANGE_LICENSE", resourceCulture); } }
        internal static string MENU_HELP_ABOUT { get { return ResourceManager.GetString("MENU_HELP_ABOUT", resourceCulture); } }
        internal static string MENU_HELP_CONTENTS { get { return ResourceManager.GetString("MENU_HELP_CONTENTS", resourceCulture); } }
        internal static string MENU_HELP_CUSTOMER_SERVICE { get { return ResourceManager.GetString("MENU_HELP_CUSTOMER_SERVICE", resourceCulture); } }
        internal static string MENU_HELP_EDUCATIONSERVICES { get { return ResourceManager.GetString("MENU_HELP_EDUCATIONSERVICES", resourceCulture); } }
        internal static string MENU_HELP_HELPTOPICS { get { return ResourceManager.GetString("MENU_HELP_HELPTOPICS", resourceCulture); } }
        internal static string MENU_HELP_HOME_PAGE { get { return ResourceManager.GetString("MENU_HELP_HOME_PAGE", resourceCulture); } }
        internal static string MENU_HELP_KNOWLEDGEBASE { get { return ResourceManager.GetString("MENU_HELP_KNOWLEDGEBASE", resourceCulture); } }
        internal static string MENU_HELP_LICENSE { get { return ResourceManager.GetString("MENU_HELP_LICENSE", resourceCulture); } }
        internal static string MENU_HELP_LICENSEAGREEMENT { get { return ResourceManager.GetString("MENU_HELP_LICENSEAGREEMENT", resourceCulture); } }
        internal static string MENU_HELP_PRODUCT_FAMILY { get { return ResourceManager.GetString("MENU_HELP_PRODUCT_FAMILY", resourceCulture); } }
        internal static string MENU_HELP_READMEFILE { get { return ResourceManager.GetString("MENU_HELP_READMEFILE", resourceCulture); } }
        internal static string MENU_HELP_SENDFEEDBACK { get { return ResourceManager.GetString("MENU_HELP_SENDFEEDBACK", resourceCulture); } }
        internal static string MENU_HELP_SHAREYOURIDEAS { get { return ResourceManager.GetString("MENU_HELP_SHAREYOURIDEAS", resourceCulture); } }
        internal static string MENU_HELP_SUPPORTCASE { get { return ResourceManager.GetString("MENU_HELP_SUPPORTCASE", resourceCulture); } }
        internal static string MENU_HELP_TECHCENTER { get { return ResourceManager.GetString("MENU_HELP_TECHCENTER", resourceCulture); } }
        internal static string MENU_HELP_TECHNICAL_SUPPORT { get { return ResourceManager.GetString("MENU_HELP_TECHNICAL_SUPPORT", resourceCulture); } }
        internal static string MENU_HELP_UPGRADE_LICENSE { get { return ResourceManager.GetString("MENU_HELP_UPGRADE_LICENSE", resourceCulture); } }
        internal static string MENU_HELP_USERFORUM { get { return ResourceManager.GetString("MENU_HELP_USERFORUM", resourceCulture); } }
        internal static string MENU_HELP_USERSGUIDE { get { return ResourceManager.GetString("MENU_HELP_USERSGUIDE", resourceCulture); } }
        internal static string MENU_HELP_WHITEPAPERS { get { return ResourceManager.GetString("MENU_HELP_WHITEPAPERS", resourceCulture); } }
        internal static string MENU_LOCAL_COMPUTER { get { return ResourceManager.GetString("MENU_LOCAL_COMPUTER", resourceCulture); } }
        internal static string MENU_MANAGE { get { return ResourceManager.GetString("MENU_MANAGE", resourceCulture); } }
        internal static string MENU_PRODUCT_ONLINE { get { return ResourceManager.GetString("MENU_PRODUCT_ONLINE", resourceCulture); } }
        internal static string MENU_RUN_LIVEUPDATE { get { return ResourceManager.GetString("MENU_RUN_LIVEUPDATE", resourceCulture); } }
        internal static string MENU_SYM_HELP { get { return ResourceManager.GetString("MENU_SYM_HELP", resourceCulture); } }
        internal static string MENU_TASKS { get { return ResourceManager.GetString("MENU_TASKS", resourceCulture); } }
        internal static string MENU_TASKS_ADD_COMPUTER { get { return ResourceManager.GetString("MENU_TASKS_ADD_COMPUTER", resourceCulture); } }
        internal static string MENU_TASKS_ADD_LOCAL_COMPUTER { get { return ResourceManager.GetString("MENU_TASKS_ADD_LOCAL_COMPUTER", resourceCulture); } }
        internal static string MENU_TASKS_ARCHIVE_RECOVERY_POINTS { get { return ResourceManager.GetString("MENU_TASKS_ARCHIVE_RECOVERY_POINTS", resourceCulture); } }
        internal static string MENU_TASKS_BACKUP_NOW { get { return ResourceManager.GetString("MENU_TASKS_BACKUP_NOW", resourceCulture); } }
        internal static string MENU_TASKS_CANCEL_THE_CURRENT_OPERATION { get { return ResourceManager.GetString("MENU_TASKS_CANCEL_THE_CURRENT_OPERATION", resourceCulture); } }
        internal static string MENU_TASKS_COPY_HARDDRIVE { get { return ResourceManager.GetString("MENU_TASKS_COPY_HARDDRIVE", resourceCulture); } }
        internal static string MENU_TASKS_CREATE_RECOVERY_DISK { get { return ResourceManager.GetString("MENU_TASKS_CREATE_RECOVERY_DISK", resourceCulture); } }
        internal static string MENU_TASKS_CUSTOMIZE_RECOVERY_DISK { get { return ResourceManager.GetString("MENU_TASKS_CUSTOMIZE_RECOVERY_DISK", resourceCulture); } }
        internal static string MENU_TASKS_DEFINE_NEW { get { return ResourceManager.GetString("MENU_TASKS_DEFINE_NEW", resourceCulture); } }
        internal static string MENU_TASKS_DEPLOY_AGENT { get { return ResourceManager.GetString("MENU_TASKS_DEPLOY_AGENT", resourceCulture); } }
        internal static string MENU_TASKS_DOWNLOAD_OPENSTORAGE_FILES { get { return ResourceManager.GetString("MENU_TASKS_DOWNLOAD_OPENSTORAGE_FILES", resourceCulture); } }
        internal static string MENU_TASKS_EXPLORE_RECOVERY_POINTS { get { return ResourceManager.GetString("MENU_TASKS_EXPLORE_RECOVERY_POINTS", resourceCulture); } }
        internal static string MENU_TASKS_GO_TO_DATE { get { return ResourceManager.GetString("MENU_TASKS_GO_TO_DATE", resourceCulture); } }
        internal static string MENU_TASKS_LIGHTSOUT_REMOVE { get { return ResourceManager.GetString("MENU_TASKS_LIGHTSOUT_REMOVE", resourceCulture); } }
        internal static string MENU_TASKS_LIGHTSOUT_SETUP { get { return ResourceManager.GetString("MENU_TASKS_LIGHTSOUT_SETUP", resourceCulture); } }
        internal static string MENU_TASKS_MANAGE_GROUPS { get { return ResourceManager.GetString("MENU_TASKS_MANAGE_GROUPS", resourceCulture); } }
        internal static string MENU_TASKS_ONE_TIME_BACKUP { get { return ResourceManager.GetString("MENU_TASKS_ONE_TIME_BACKUP", resourceCulture); } }
        internal static string MENU_TASKS_OPTIMIZE_RECOVERY_POINT_STORAGE { get { return ResourceManager.GetString("MENU_TASKS_OPTIMIZE_RECOVERY_POINT_STORAGE", resourceCulture); } }
        internal static string MENU_TASKS_OPTIONS { get { return ResourceManager.GetString("MENU_TASKS_OPTIONS", resourceCulture); } }
        internal static string MENU_TASKS_PROGRESS_AND_PERFORMANCE { get { return ResourceManager.GetString("MENU_TASKS_PROGRESS_AND_PERFORMANCE", resourceCulture); } }
        internal static string MENU_TASKS_RECONNECT { get { return ResourceManager.GetString("MENU_TASKS_RECONNECT", resourceCulture); } }
        internal static string MENU_TASKS_RECOVER_COMPUTER { get { return ResourceManager.GetString("MENU_TASKS_RECOVER_COMPUTER", resourceCulture); } }
        internal static string MENU_TASKS_RECOVER_FILES { get { return ResourceManager.GetString("MENU_TASKS_RECOVER_FILES", resourceCulture); } }
        internal static string MENU_TASKS_RESCAN_DISKS { get { return ResourceManager.GetString("MENU_TASKS_RESCAN_DISKS", resourceCulture); } }
        internal static string MENU_TASKS_RUN_MISSED_BACKUPS { get { return ResourceManager.GetString("MENU_TASKS_RUN_MISSED_BACKUPS", resourceCulture); } }
        internal static string MENU_TASKS_SHOW_HIDDEN_DRIVES { get { return ResourceManager.GetString("MENU_TASKS_SHOW_HIDDEN_DRIVES", resourceCulture); } }
        internal static string MENU_TASKS_UPGRADE_AGENT { get { return ResourceManager.GetString("MENU_TASKS_UPGRADE_AGENT", resourceCulture); } }
        internal static string MENU_TASKS_VIEW_EVENT_LOG { get { return ResourceManager.GetString("MENU_TASKS_VIEW_EVENT_LOG", resourceCulture); } }
        internal static string MENU_TASKS_VIEW_GRANULAR_RESTORE_OPTION { get { return ResourceManager.GetString("MENU_TASKS_VIEW_GRANULAR_RESTORE_OPTION", resourceCulture); } }
        internal static string MENU_TASKS_VIEW_RECOVERY_POINTS { get { return ResourceManager.GetString("MENU_TASKS_VIEW_RECOVERY_POINTS", resourceCulture); } }
        internal static string MENU_TASKS_VIRTUAL_DISK_CONVERSIONS { get { return ResourceManager.GetString("MENU_TASKS_VIRTUAL_DISK_CONVERSIONS", resourceCulture); } }
        internal static string MENU_UNLOCK_PRODUCT { get { return ResourceManager.GetString("MENU_UNLOCK_PRODUCT", resourceCulture); } }
        internal static string MENU_UPGRADE_PRODUCT { get { return ResourceManager.GetString("MENU_UPGRADE_PRODUCT", resourceCulture); } }
        internal static string MENU_GARDETEC_ONLINE { get { return ResourceManager.GetString("MENU_GARDETEC_ONLINE", resourceCulture); } }
        internal static string MENU_VIEW_ADVANCED { get { return ResourceManager.GetString("MENU_VIEW_ADVANCED", resourceCulture); } }
        internal static string MENU_VIEW_HOME { get { return ResourceManager.GetString("MENU_VIEW_HOME", resourceCulture); } }
        internal static string MENU_VIEW_RECOVERYDISK_STATUS { get { return ResourceManager.GetString("MENU_VIEW_RECOVERYDISK_STATUS", resourceCulture); } }
        internal static string MENU_VIEW_STATUS { get { return ResourceManager.GetString("MENU_VIEW_STATUS", resourceCulture); } }
        internal static string MENU_VIEW_TASKS { get { return ResourceManager.GetString("MENU_VIEW_TASKS", resourceCulture); } }
        internal static string MENU_VIEW_TOOLS { get { return ResourceManager.GetString("MENU_VIEW_TOOLS", resourceCulture); } }
        internal static string MSG_ARCHIVE_RECOVERY_POINT { get { return ResourceManager.GetString("MSG_ARCHIVE_RECOVERY_POINT", resourceCulture); } }
        internal static string MSG_BACKUP_NOW { get { return ResourceManager.GetString("MSG_BACKUP_NOW", resourceCulture); } }
        internal static string MSG_CANNOT_RUN_IN_SAFE_MODE { get { return ResourceManager.GetString("MSG_CANNOT_RUN_IN_SAFE_MODE", resourceCulture); } }
        internal static string MSG_CONVERT_ONETIME { get { return ResourceManager.GetString("MSG_CONVERT_ONETIME", resourceCulture); } }
        internal static string MSG_CONVERT_RECOVERY_POINT_TO_VIRTUAL { get { return ResourceManager.GetString("MSG_CONVERT_RECOVERY_POINT_TO_VIRTUAL", resourceCulture); } }
        internal static string MSG_COPY_HARDDRIVE { get { return ResourceManager.GetString("MSG_COPY_HARDDRIVE", resourceCulture); } }
        internal static string MSG_CURRENT_USER_READ_ONLY { get { return ResourceManager.GetString("MSG_CURRENT_USER_READ_ONLY", resourceCulture); } }
        internal static string MSG_LAST_FEEDBACK { get { return ResourceManager.GetString("MSG_LAST_FEEDBACK", resourceCulture); } }
        internal static string MSG_LOR_CANNOT_RUN { get { return ResourceManager.GetString("MSG_LOR_CANNOT_RUN", resourceCulture); } }
        internal static string MSG_NEVER { get { return ResourceManager.GetString("MSG_NEVER", resourceCulture); } }
        internal static string MSG_ONE_TIME_BACKUP { get { return ResourceManager.GetString("MSG_ONE_TIME_BACKUP", resourceCulture); } }
        internal static string MSG_OPTIMIZE_RECOVERY_STORAGE { get { return ResourceManager.GetString("MSG_OPTIMIZE_RECOVERY_STORAGE", resourceCulture); } }
        internal static string MSG_PROGRESS_AND_PERFORMANCE { get { return ResourceManager.GetString("MSG_PROGRESS_AND_PERFORMANCE", resourceCulture); } }
        internal static string MSG_RECOVER_COMPUTER { get { return ResourceManager.GetString("MSG_RECOVER_COMPUTER", resourceCulture); } }
        internal static string MSG_RECOVER_FILES { get { return ResourceManager.GetString("MSG_RECOVER_FILES", resourceCulture); } }
        internal static string MSG_TASKS_CREATE_SRD { get { return ResourceManager.GetString("MSG_TASKS_CREATE_SRD", resourceCulture); } }
        internal static string MSG_TASKS_DOWNLOAD_OPENSTORAGE_FILES { get { return ResourceManager.GetString("MSG_TASKS_DOWNLOAD_OPENSTORAGE_FILES", resourceCulture); } }
        internal static string MSG_TO_ALLOW_FULL_CONTROL { get { return ResourceManager.GetString("MSG_TO_ALLOW_FULL_CONTROL", resourceCulture); } }
        internal static string MSG_TO_ALLOW_FULL_CONTROL_ON_LOCAL { get { return ResourceManager.GetString("MSG_TO_ALLOW_FULL_CONTROL_ON_LOCAL", resourceCulture); } }
        internal static string MSG_VIEW_CONTENTS_OF_ELNETEC { get { return ResourceManager.GetString("MSG_VIEW_CONTENTS_OF_ELNETEC", resourceCulture); } }
        internal static string MSG_VIEW_CONTENTS_OF_RP { get { return ResourceManager.GetString("MSG_VIEW_CONTENTS_OF_RP", resourceCulture); } }
        internal static string MSG_VIEW_EVENT_LOG { get { return ResourceManager.GetString("MSG_VIEW_EVENT_LOG", resourceCulture); } }
        internal static string QUESTION_ADD_PRIVILEGES { get { return ResourceManager.GetString("QUESTION_ADD_PRIVILEGES", resourceCulture); } }
        internal static string SEARCH_DEFAULT_TEXT { get { return ResourceManager.GetString("SEARCH_DEFAULT_TEXT", resourceCulture); } }
        internal static string STATUS_RETRIEVING_VOLUMEINFO { get { return ResourceManager.GetString("STATUS_RETRIEVING_VOLUMEINFO", resourceCulture); } }
        internal static string TILE_ADVANCED { get { return ResourceManager.GetString("TILE_ADVANCED", resourceCulture); } }
        internal static string TILE_HOME { get { return ResourceManager.GetString("TILE_HOME", resourceCulture); } }
        internal static string TILE_STATUS { get { return ResourceManager.GetString("TILE_STATUS", resourceCulture); } }
        internal static string TILE_TASKS { get { return ResourceManager.GetString("TILE_TASKS", resourceCulture); } }
        internal static string TILE_TOOLS { get { return ResourceManager.GetString("TILE_TOOLS", resourceCulture); } }
        internal static string TIMELINE_FILES_AND_FOLDERS { get { return ResourceManager.GetString("TIMELINE_FILES_AND_FOLDERS", resourceCulture); } }
        internal static string TIMELINE_FUTURE_SCHEDULED { get { return ResourceManager.GetString("TIMELINE_FUTURE_SCHEDULED", resourceCulture); } }
        internal static string TIMELINE_HEADER_COLUMN_DATE { get { return ResourceManager.GetString("TIMELINE_HEADER_COLUMN_DATE", resourceCulture); } }
        internal static string TIMELINE_HISTORY { get { return ResourceManager.GetString("TIMELINE_HISTORY", resourceCulture); } }
        internal static string TIMELINE_JOB_BASE { get { return ResourceManager.GetString("TIMELINE_JOB_BASE", resourceCulture); } }
        internal static string TIMELINE_JOB_CALCULATED_BASE { get { return ResourceManager.GetString("TIMELINE_JOB_CALCULATED_BASE", resourceCulture); } }
        internal static string TIMELINE_JOB_CONSOLIDATED { get { return ResourceManager.GetString("TIMELINE_JOB_CONSOLIDATED", resourceCulture); } }
        internal static string TIMELINE_JOB_FILE_FOLDER { get { return ResourceManager.GetString("TIMELINE_JOB_FILE_FOLDER", resourceCulture); } }
        internal static string TIMELINE_JOB_FULL { get { return ResourceManager.GetString("TIMELINE_JOB_FULL", resourceCulture); } }
        internal static string TIMELINE_JOB_INCREMENTAL { get { return ResourceManager.GetString("TIMELINE_JOB_INCREMENTAL", resourceCulture); } }
        internal static string TIMELINE_JOB_UNKNOWN { get { return ResourceManager.GetString("TIMELINE_JOB_UNKNOWN", resourceCulture); } }
        internal static string TIMELINE_MANUAL { get { return ResourceManager.GetString("TIMELINE_MANUAL", resourceCulture); } }
        internal static string TIMELINE_MULTIPLE { get { return ResourceManager.GetString("TIMELINE_MULTIPLE", resourceCulture); } }
        internal static string TIMELINE_SCHEDULED { get { return ResourceManager.GetString("TIMELINE_SCHEDULED", resourceCulture); } }
        internal static string TIMELINE_TRIGGERED { get { return ResourceManager.GetString("TIMELINE_TRIGGERED", resourceCulture); } }
        internal static string TIMELINE_UPDATING_SCHEDULE { get { return ResourceManager.GetString("TIMELINE_UPDATING_SCHEDULE", resourceCulture); } }
        internal static string TIMELINE_VOLUME_NOT_PROTECTED { get { return ResourceManager.GetString("TIMELINE_VOLUME_NOT_PROTECTED", resourceCulture); } }
        internal static string TIMELINE_WEEKDAY_CHARACTER_FRIDAY { get { return ResourceManager.GetString("TIMELINE_WEEKDAY_CHARACTER_FRIDAY", resourceCulture); } }
        internal static string TIMELINE_WEEKDAY_CHARACTER_MONDAY { get { return ResourceManager.GetString("TIMELINE_WEEKDAY_CHARACTER_MONDAY", resourceCulture); } }
        internal static string TIMELINE_WEEKDAY_CHARACTER_SATURDAY { get { return ResourceManager.GetString("TIMELINE_WEEKDAY_CHARACTER_SATURDAY", resourceCulture); } }
        internal static string TIMELINE_WEEKDAY_CHARACTER_SUNDAY { get { return ResourceManager.GetString("TIMELINE_WEEKDAY_CHARACTER_SUNDAY", resourceCulture); } }
        internal static string TIMELINE_WEEKDAY_CHARACTER_THURSDAY { get { return ResourceManager.GetString("TIMELINE_WEEKDAY_CHARACTER_THURSDAY", resourceCulture); } }
        internal static string TIMELINE_WEEKDAY_CHARACTER_TUESDAY { get { return ResourceManager.GetString("TIMELINE_WEEKDAY_CHARACTER_TUESDAY", resourceCulture); } }
        internal static string TIMELINE_WEEKDAY_CHARACTER_WEDNESDAY { get { return ResourceManager.GetString("TIMELINE_WEEKDAY_CHARACTER_WEDNESDAY", resourceCulture); } }
        internal static string TITLE_BACKUP { get { return ResourceManager.GetString("TITLE_BACKUP", resourceCulture); } }
        internal static string TITLE_CONVERSION { get { return ResourceManager.GetString("TITLE_CONVERSION", resourceCulture); } }
        internal static string TITLE_ERROR { get { return ResourceManager.GetString("TITLE_ERROR", resourceCulture); } }
        internal static string TITLE_LIGHTSOUT_REMOVE { get { return ResourceManager.GetString("TITLE_LIGHTSOUT_REMOVE", resourceCulture); } }
        internal static string TITLE_PAGEADVACED { get { return ResourceManager.GetString("TITLE_PAGEADVACED", resourceCulture); } }
        internal static string TITLE_PAGEHOME { get { return ResourceManager.GetString("TITLE_PAGEHOME", resourceCulture); } }
        internal static string TITLE_PAGERECOVERY { get { return ResourceManager.GetString("TITLE_PAGERECOVERY", resourceCulture); } }
        internal static string TITLE_PAGETOOLS { get { return ResourceManager.GetString("TITLE_PAGETOOLS", resourceCulture); } }
        internal static string TITLE_RECOVER { get { return ResourceManager.GetString("TITLE_RECOVER", resourceCulture); } }
        internal static string TITLE_RECOVERY { get { return ResourceManager.GetString("TITLE_RECOVERY", resourceCulture); } }
        internal static string TITLE_STATUS { get { return ResourceManager.GetString("TITLE_STATUS", resourceCulture); } }
        internal static string TITLE_THREATCON { get { return ResourceManager.GetString("TITLE_THREATCON", resourceCulture); } }
        internal static string TITLE_TOOLS { get { return ResourceManager.GetString("TITLE_TOOLS", resourceCulture); } }
        internal static string TITLE_UNABLE_TO_CONNECT { get { return ResourceManager.GetString("TITLE_UNABLE_TO_CONNECT", resourceCulture); } }
        internal static string TOOLTIP_SENDFEEDBACK { get { return ResourceManager.GetString("TOOLTIP_SENDFEEDBACK", resourceCulture); } }
        internal static string TOOLTIP_THREATCON_EVENT_TRIGGER { get { return ResourceManager.GetString("TOOLTIP_THREATCON_EVENT_TRIGGER", resourceCulture); } }
        internal static string USED_NON_BACKUP { get { return ResourceManager.GetString("USED_NON_BACKUP", resourceCulture); } }
        internal static string WARNING_UPVERSION_MANAGEMENT { get { return ResourceManager.GetString("WARNING_UPVERSION_MANAGEMENT", resourceCulture); } }
    }
}
