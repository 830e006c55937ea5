namespace VPro.GaldaLia {
    using System;
    
    
    internal partial class Strings {
        
        /// <summary>
        ///   Looks up a localized string similar to End all explorer processes that are potentially locking recovery points?.
        /// </summary>
        internal static string UIM_MSG_WOULD_YOU_LIKE_TO_END_ALL_EXPLORES {
            get {
                return ResourceManager.GetString("UIM_MSG_WOULD_YOU_LIKE_TO_END_ALL_EXPLORES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} files found.
        /// </summary>
        internal static string UIM_MSG_X_FILES_FOUND {
            get {
                return ResourceManager.GetString("UIM_MSG_X_FILES_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} file selected.
        /// </summary>
        internal static string UIM_MSG_X_FILES_SELECTED {
            get {
                return ResourceManager.GetString("UIM_MSG_X_FILES_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yesterday at {0}.
        /// </summary>
        internal static string UIM_MSG_YESTERDAY_AT_TIME {
            get {
                return ResourceManager.GetString("UIM_MSG_YESTERDAY_AT_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yesterday.
        /// </summary>
        internal static string UIM_MSG_YESTERDAY_HOURS_AGO {
            get {
                return ResourceManager.GetString("UIM_MSG_YESTERDAY_HOURS_AGO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No protection.
        /// </summary>
        internal static string UIM_NO_PROTECTION {
            get {
                return ResourceManager.GetString("UIM_NO_PROTECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No schedule.
        /// </summary>
        internal static string UIM_NO_SCHEDULE {
            get {
                return ResourceManager.GetString("UIM_NO_SCHEDULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (not applicable).
        /// </summary>
        internal static string UIM_NOT_APPLICABLE {
            get {
                return ResourceManager.GetString("UIM_NOT_APPLICABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} (Last Backup: {1}).
        /// </summary>
        internal static string UIM_NUM_BACKUPS_AND_LAST_BACKUP {
            get {
                return ResourceManager.GetString("UIM_NUM_BACKUPS_AND_LAST_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Off.
        /// </summary>
        internal static string UIM_OFF {
            get {
                return ResourceManager.GetString("UIM_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One-Touch Button information..
        /// </summary>
        internal static string UIM_ONE_TOUCH_INFO {
            get {
                return ResourceManager.GetString("UIM_ONE_TOUCH_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partially protected.
        /// </summary>
        internal static string UIM_PARTIALLY_PROTECTED {
            get {
                return ResourceManager.GetString("UIM_PARTIALLY_PROTECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please be sure that One-Touch Button is enabled and press the Backup button on your ObsaVio hard drive..
        /// </summary>
        internal static string UIM_PRESS_SOLVAREL_ONETOUCH {
            get {
                return ResourceManager.GetString("UIM_PRESS_SOLVAREL_ONETOUCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you would like to delete the selected points?.
        /// </summary>
        internal static string UIM_QUES_ARE_YOU_SURE_DEL_POINTS {
            get {
                return ResourceManager.GetString("UIM_QUES_ARE_YOU_SURE_DEL_POINTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recovery Environment cannot mount or unmount {0} until points from the same computer are present on the storage location..
        /// </summary>
        internal static string UIM_QUES_CANNOT_MOUNT_UNMOUNT {
            get {
                return ResourceManager.GetString("UIM_QUES_CANNOT_MOUNT_UNMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Would you like me to create this folder now?.
        /// </summary>
        internal static string UIM_QUES_CREATE_FOLDER {
            get {
                return ResourceManager.GetString("UIM_QUES_CREATE_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Would you like to remove {0} from the list of folders being monitored by {1}?.
        /// </summary>
        internal static string UIM_QUES_REMOVE_FROM_LIST {
            get {
                return ResourceManager.GetString("UIM_QUES_REMOVE_FROM_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Would you like to remove the selected jobs from the queue?.
        /// </summary>
        internal static string UIM_QUES_REMOVE_SELECTED_CONVERTJOBS {
            get {
                return ResourceManager.GetString("UIM_QUES_REMOVE_SELECTED_CONVERTJOBS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Would you like to remove the selected jobs from the backup queue?.
        /// </summary>
        internal static string UIM_QUES_REMOVE_SELECTED_IMAGEJOBS {
            get {
                return ResourceManager.GetString("UIM_QUES_REMOVE_SELECTED_IMAGEJOBS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If you say no, I will try again to start it on my own. Click &apos;Yes&apos; if you would like to start the firewall on my own , click &apos;No&apos; if you would like to try and start the firewall for yourself..
        /// </summary>
        internal static string UIM_QUES_START_FIREWALL {
            get {
                return ResourceManager.GetString("UIM_QUES_START_FIREWALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The storage location you selected does not have enough space for this new set. Would you like to let me help you fix this problem?.
        /// </summary>
        internal static string UIM_QUES_STORAGE_OVER_LIMIT_FIX {
            get {
                return ResourceManager.GetString("UIM_QUES_STORAGE_OVER_LIMIT_FIX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add and update this existing .
        /// </summary>
        internal static string UIM_RB_ADD_TO_EXISTING {
            get {
                return ResourceManager.GetString("UIM_RB_ADD_TO_EXISTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert me only if the storage location will soon run out of space.
        /// </summary>
        internal static string UIM_RB_ALERT_ME {
            get {
                return ResourceManager.GetString("UIM_RB_ALERT_ME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage this locations points for me (recommended).
        /// </summary>
        internal static string UIM_RB_AUTO_MANAGE_POINTS {
            get {
                return ResourceManager.GetString("UIM_RB_AUTO_MANAGE_POINTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save space by keeping up to date data but compressing older points..
        /// </summary>
        internal static string UIM_RB_AUTOMATIC_CONSOLIDATION {
            get {
                return ResourceManager.GetString("UIM_RB_AUTOMATIC_CONSOLIDATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Computer&apos;s free Space only...
        /// </summary>
        internal static string UIM_RB_CREATE_FULL_ONLY {
            get {
                return ResourceManager.GetString("UIM_RB_CREATE_FULL_ONLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Always create from scratch for the next backup .
        /// </summary>
        internal static string UIM_RB_CREATE_NEW_BASE {
            get {
                return ResourceManager.GetString("UIM_RB_CREATE_NEW_BASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Define a new .
        /// </summary>
        internal static string UIM_RB_DEFINE_NEW {
            get {
                return ResourceManager.GetString("UIM_RB_DEFINE_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Define a new .
        /// </summary>
        internal static string UIM_RB_DEFINE_NEW_FILE {
            get {
                return ResourceManager.GetString("UIM_RB_DEFINE_NEW_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New scratch backup for my selection using Easy Setup (recommended for new users).
        /// </summary>
        internal static string UIM_RB_DEFINE_USING_EASY_SETUP {
            get {
                return ResourceManager.GetString("UIM_RB_DEFINE_USING_EASY_SETUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to I will delete it from the computer after the backup.
        /// </summary>
        internal static string UIM_RB_DELETE_ALL_CONSOLIDATION {
            get {
                return ResourceManager.GetString("UIM_RB_DELETE_ALL_CONSOLIDATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to I prefer to use the Dynamic IP Address mode.
        /// </summary>
        internal static string UIM_RB_DYNAMIC_IP_ADDRESS {
            get {
                return ResourceManager.GetString("UIM_RB_DYNAMIC_IP_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input a License Key:.
        /// </summary>
        internal static string UIM_RB_INPUT_LICENSE {
            get {
                return ResourceManager.GetString("UIM_RB_INPUT_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License later.
        /// </summary>
        internal static string UIM_RB_LICENSE_LATER {
            get {
                return ResourceManager.GetString("UIM_RB_LICENSE_LATER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skip the assignment of a storage location for the set.
        /// </summary>
        internal static string UIM_RB_NEW_LOCATION {
            get {
                return ResourceManager.GetString("UIM_RB_NEW_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recovery Environment CD does not support creating of a new .
        /// </summary>
        internal static string UIM_RB_NO_CREATE_WIZARD_IN_RECOVERY_ENVIRONMENT {
            get {
                return ResourceManager.GetString("UIM_RB_NO_CREATE_WIZARD_IN_RECOVERY_ENVIRONMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Second Secondary.
        /// </summary>
        internal static string UIM_RB_SECONDARY_BACKUP {
            get {
                return ResourceManager.GetString("UIM_RB_SECONDARY_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to I prefer to use the Static IP Address mode.
        /// </summary>
        internal static string UIM_RB_STATIC_IP_ADDRESS {
            get {
                return ResourceManager.GetString("UIM_RB_STATIC_IP_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Provide one license for all machines simultaneously.
        /// </summary>
        internal static string UIM_RB_USE_MACHINE_LICENSE {
            get {
                return ResourceManager.GetString("UIM_RB_USE_MACHINE_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait while your point is being converted to a Virtual Recovery Environment on the target ESX server ....
        /// </summary>
        internal static string UIM_RECOVERY_FFB_CANCELLED {
            get {
                return ResourceManager.GetString("UIM_RECOVERY_FFB_CANCELLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replace Driver.
        /// </summary>
        internal static string UIM_REPLACE_DRIVER {
            get {
                return ResourceManager.GetString("UIM_REPLACE_DRIVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security Options.
        /// </summary>
        internal static string UIM_SECURITY_OPTIONS_TITLE {
            get {
                return ResourceManager.GetString("UIM_SECURITY_OPTIONS_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the appropriate source location for this Recovery Environment..
        /// </summary>
        internal static string UIM_SELECT_SOURCE_RECOVERY_ENVIRONMENT_LOCATION {
            get {
                return ResourceManager.GetString("UIM_SELECT_SOURCE_RECOVERY_ENVIRONMENT_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Default Backup Location.
        /// </summary>
        internal static string UIM_SET_DEFAULT_BACKUP_LOCATION {
            get {
                return ResourceManager.GetString("UIM_SET_DEFAULT_BACKUP_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recovery Environment has been successfully installed on your computer..
        /// </summary>
        internal static string UIM_SETUP_LOR_FINISHED {
            get {
                return ResourceManager.GetString("UIM_SETUP_LOR_FINISHED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recovery CD.
        /// </summary>
        internal static string UIM_SRD_CD_LABEL {
            get {
                return ResourceManager.GetString("UIM_SRD_CD_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was a problem making your recovery media. Please install a blank disc and try again..
        /// </summary>
        internal static string UIM_SRD_ERR_WRITING_TO_MEDIA {
            get {
                return ResourceManager.GetString("UIM_SRD_ERR_WRITING_TO_MEDIA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was a problem making recovery media.  Your USB device may be out of space. Please free up space on your USB device and try again..
        /// </summary>
        internal static string UIM_SRD_ERR_WRITING_TO_MEDIA_NO_SPACE {
            get {
                return ResourceManager.GetString("UIM_SRD_ERR_WRITING_TO_MEDIA_NO_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connecting with Agent on .
        /// </summary>
        internal static string UIM_STATUS_CONNECTING_TO_AGENT_ON {
            get {
                return ResourceManager.GetString("UIM_STATUS_CONNECTING_TO_AGENT_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not connected to a storage location, yet.
        /// </summary>
        internal static string UIM_STATUS_NOT_CONNECTED {
            get {
                return ResourceManager.GetString("UIM_STATUS_NOT_CONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading recovery points from: .
        /// </summary>
        internal static string UIM_STATUS_READING_POINTS_BROWSE {
            get {
                return ResourceManager.GetString("UIM_STATUS_READING_POINTS_BROWSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading recovery points....
        /// </summary>
        internal static string UIM_STATUS_READING_POINTS_DEFAULT {
            get {
                return ResourceManager.GetString("UIM_STATUS_READING_POINTS_DEFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ready.
        /// </summary>
        internal static string UIM_STATUS_READY {
            get {
                return ResourceManager.GetString("UIM_STATUS_READY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating the display.
        /// </summary>
        internal static string UIM_STATUS_RECOVERY_POINT_SETS {
            get {
                return ResourceManager.GetString("UIM_STATUS_RECOVERY_POINT_SETS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create a New Comprehensive Backup Set.
        /// </summary>
        internal static string UIM_TAB_MSG_NEW_SET {
            get {
                return ResourceManager.GetString("UIM_TAB_MSG_NEW_SET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control schedule settings for protection and management..
        /// </summary>
        internal static string UIM_TAB_MSG_SCHEDULING {
            get {
                return ResourceManager.GetString("UIM_TAB_MSG_SCHEDULING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify the 3 levels of ThreatCon for the current Set..
        /// </summary>
        internal static string UIM_TAB_MSG_THREATCON {
            get {
                return ResourceManager.GetString("UIM_TAB_MSG_THREATCON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose your schedule triggers and other automated triggers for the Set.
        /// </summary>
        internal static string UIM_TAB_MSG_TRIGGERS {
            get {
                return ResourceManager.GetString("UIM_TAB_MSG_TRIGGERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Time.
        /// </summary>
        internal static string UIM_TAB_TITLE_BACKUP_TIME {
            get {
                return ResourceManager.GetString("UIM_TAB_TITLE_BACKUP_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New .
        /// </summary>
        internal static string UIM_TAB_TITLE_NEW_SETS {
            get {
                return ResourceManager.GetString("UIM_TAB_TITLE_NEW_SETS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scheduling.
        /// </summary>
        internal static string UIM_TAB_TITLE_SCHEDULING {
            get {
                return ResourceManager.GetString("UIM_TAB_TITLE_SCHEDULING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a storage location once for safe keeping and use.
        /// </summary>
        internal static string UIM_TB_PROTECTION_WELCOME_INTRO {
            get {
                return ResourceManager.GetString("UIM_TB_PROTECTION_WELCOME_INTRO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Recovery CD.
        /// </summary>
        internal static string UIM_TEST_CUSTOM_SRD {
            get {
                return ResourceManager.GetString("UIM_TEST_CUSTOM_SRD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;Eject USB Device&apos; option enabled for your recovery media..
        /// </summary>
        internal static string UIM_TEST_CUSTOM_SRD_EJECT_USB {
            get {
                return ResourceManager.GetString("UIM_TEST_CUSTOM_SRD_EJECT_USB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recovery image saved to: .
        /// </summary>
        internal static string UIM_TEST_CUSTOM_SRD_ISO_NOW {
            get {
                return ResourceManager.GetString("UIM_TEST_CUSTOM_SRD_ISO_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Custom Media Results.
        /// </summary>
        internal static string UIM_TEST_CUSTOM_SRD_NOW {
            get {
                return ResourceManager.GetString("UIM_TEST_CUSTOM_SRD_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recovery Environment successfully created..
        /// </summary>
        internal static string UIM_TEST_LOR {
            get {
                return ResourceManager.GetString("UIM_TEST_LOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show RE Set Up Results.
        /// </summary>
        internal static string UIM_TEST_LOR_NOW {
            get {
                return ResourceManager.GetString("UIM_TEST_LOR_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Existing Backup.
        /// </summary>
        internal static string UIM_TITLE_ADD_TO_EXISTING {
            get {
                return ResourceManager.GetString("UIM_TITLE_ADD_TO_EXISTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Location Manager.
        /// </summary>
        internal static string UIM_TITLE_BACKUP_LOCATION_MANAGER {
            get {
                return ResourceManager.GetString("UIM_TITLE_BACKUP_LOCATION_MANAGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scratch Backup Now.
        /// </summary>
        internal static string UIM_TITLE_BACKUP_MY_COMPUTER_NOW {
            get {
                return ResourceManager.GetString("UIM_TITLE_BACKUP_MY_COMPUTER_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Name.
        /// </summary>
        internal static string UIM_TITLE_BACKUP_NAME {
            get {
                return ResourceManager.GetString("UIM_TITLE_BACKUP_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intellisnap &amp; Frequency.
        /// </summary>
        internal static string UIM_TITLE_BACKUP_SCHEDULES {
            get {
                return ResourceManager.GetString("UIM_TITLE_BACKUP_SCHEDULES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup This File.
        /// </summary>
        internal static string UIM_TITLE_BACKUP_THIS_FILE {
            get {
                return ResourceManager.GetString("UIM_TITLE_BACKUP_THIS_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup This Folder.
        /// </summary>
        internal static string UIM_TITLE_BACKUP_THIS_FOLDER {
            get {
                return ResourceManager.GetString("UIM_TITLE_BACKUP_THIS_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Type.
        /// </summary>
        internal static string UIM_TITLE_BACKUP_TYPE {
            get {
                return ResourceManager.GetString("UIM_TITLE_BACKUP_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse to td folder to search.
        /// </summary>
        internal static string UIM_TITLE_BROWSE_FOLDER_TO_SEARCH {
            get {
                return ResourceManager.GetString("UIM_TITLE_BROWSE_FOLDER_TO_SEARCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Backup Location.
        /// </summary>
        internal static string UIM_TITLE_CHANGE_STORAGE_LOCATION {
            get {
                return ResourceManager.GetString("UIM_TITLE_CHANGE_STORAGE_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compressed Restore.
        /// </summary>
        internal static string UIM_TITLE_CLEAN_RESTORE {
            get {
                return ResourceManager.GetString("UIM_TITLE_CLEAN_RESTORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Deleted From Storage Locations.
        /// </summary>
        internal static string UIM_TITLE_CLEAN_UP_DELETED_IN_STORAGE_LOCATION {
            get {
                return ResourceManager.GetString("UIM_TITLE_CLEAN_UP_DELETED_IN_STORAGE_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cold Imaging Options.
        /// </summary>
        internal static string UIM_TITLE_COLD_IMAGING {
            get {
                return ResourceManager.GetString("UIM_TITLE_COLD_IMAGING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configure pcAnywhere.
        /// </summary>
        internal static string UIM_TITLE_CONFIGURE_PCANYWHERE {
            get {
                return ResourceManager.GetString("UIM_TITLE_CONFIGURE_PCANYWHERE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove File Versions.
        /// </summary>
        internal static string UIM_TITLE_CONFIRM_REMOVE_FILE_VERSIONS {
            get {
                return ResourceManager.GetString("UIM_TITLE_CONFIRM_REMOVE_FILE_VERSIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Protection.
        /// </summary>
        internal static string UIM_TITLE_CONFIRM_REMOVE_PROTECTION {
            get {
                return ResourceManager.GetString("UIM_TITLE_CONFIRM_REMOVE_PROTECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local Backup.
        /// </summary>
        internal static string UIM_TITLE_COPY_STATUS {
            get {
                return ResourceManager.GetString("UIM_TITLE_COPY_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automated Backup.
        /// </summary>
        internal static string UIM_TITLE_DEFINE_AUTOMATED_BACKUP {
            get {
                return ResourceManager.GetString("UIM_TITLE_DEFINE_AUTOMATED_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set up regularly occurring automated backups of your machine..
        /// </summary>
        internal static string UIM_TITLE_DEFINE_AUTOMATED_BACKUP_DESC {
            get {
                return ResourceManager.GetString("UIM_TITLE_DEFINE_AUTOMATED_BACKUP_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Backed Up Files.
        /// </summary>
        internal static string UIM_TITLE_DELETE_BACKED_UP_FILES {
            get {
                return ResourceManager.GetString("UIM_TITLE_DELETE_BACKED_UP_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Set Confirmation.
        /// </summary>
        internal static string UIM_TITLE_DELETE_SET_CONFIRM {
            get {
                return ResourceManager.GetString("UIM_TITLE_DELETE_SET_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination Location.
        /// </summary>
        internal static string UIM_TITLE_DESTINATION_LOCATION {
            get {
                return ResourceManager.GetString("UIM_TITLE_DESTINATION_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disqualified Drives.
        /// </summary>
        internal static string UIM_TITLE_DISQUALIFIED_DRIVES {
            get {
                return ResourceManager.GetString("UIM_TITLE_DISQUALIFIED_DRIVES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drivers To Include.
        /// </summary>
        internal static string UIM_TITLE_DRIVERS_TO_INCLUDE {
            get {
                return ResourceManager.GetString("UIM_TITLE_DRIVERS_TO_INCLUDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drives To Backup.
        /// </summary>
        internal static string UIM_TITLE_DRIVES_TO_BACKUP {
            get {
                return ResourceManager.GetString("UIM_TITLE_DRIVES_TO_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Easy Setup.
        /// </summary>
        internal static string UIM_TITLE_EASY_SETUP {
            get {
                return ResourceManager.GetString("UIM_TITLE_EASY_SETUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Schedule Settings.
        /// </summary>
        internal static string UIM_TITLE_EDIT_SCHEDULE_SETTINGS {
            get {
                return ResourceManager.GetString("UIM_TITLE_EDIT_SCHEDULE_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter SMB Credentials.
        /// </summary>
        internal static string UIM_TITLE_ENTER_CREDENTIALS {
            get {
                return ResourceManager.GetString("UIM_TITLE_ENTER_CREDENTIALS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection Error.
        /// </summary>
        internal static string UIM_TITLE_ESX_CONNECT_ERROR {
            get {
                return ResourceManager.GetString("UIM_TITLE_ESX_CONNECT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event Log.
        /// </summary>
        internal static string UIM_TITLE_EVENT_LOG {
            get {
                return ResourceManager.GetString("UIM_TITLE_EVENT_LOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exclude Folders From Backups.
        /// </summary>
        internal static string UIM_TITLE_EXCLUDE_FOLDERS {
            get {
                return ResourceManager.GetString("UIM_TITLE_EXCLUDE_FOLDERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extension.
        /// </summary>
        internal static string UIM_TITLE_EXTENSION {
            get {
                return ResourceManager.GetString("UIM_TITLE_EXTENSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summary.
        /// </summary>
        internal static string UIM_TITLE_FF_BACKUP_SUMMARY {
            get {
                return ResourceManager.GetString("UIM_TITLE_FF_BACKUP_SUMMARY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File and Folder Backup and Recovery Options.
        /// </summary>
        internal static string UIM_TITLE_FF_OPTIONS {
            get {
                return ResourceManager.GetString("UIM_TITLE_FF_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set options for File and Folder level backups and recoveries..
        /// </summary>
        internal static string UIM_TITLE_FF_OPTIONS_DESC {
            get {
                return ResourceManager.GetString("UIM_TITLE_FF_OPTIONS_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File/Folder Backup Properties.
        /// </summary>
        internal static string UIM_TITLE_FF_PROPERTIES {
            get {
                return ResourceManager.GetString("UIM_TITLE_FF_PROPERTIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Type.
        /// </summary>
        internal static string UIM_TITLE_FILE_TYPE {
            get {
                return ResourceManager.GetString("UIM_TITLE_FILE_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First Scratch.
        /// </summary>
        internal static string UIM_TITLE_FIRST_BACKUP {
            get {
                return ResourceManager.GetString("UIM_TITLE_FIRST_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firewall Notification.
        /// </summary>
        internal static string UIM_TITLE_HEADER_FIREWALL_MSG {
            get {
                return ResourceManager.GetString("UIM_TITLE_HEADER_FIREWALL_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import disk data as File and Folder data.
        /// </summary>
        internal static string UIM_TITLE_IMPORT_DATA_FOLDER {
            get {
                return ResourceManager.GetString("UIM_TITLE_IMPORT_DATA_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licensing.
        /// </summary>
        internal static string UIM_TITLE_LICENSING {
            get {
                return ResourceManager.GetString("UIM_TITLE_LICENSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage Location Options.
        /// </summary>
        internal static string UIM_TITLE_LOCATION_MANAGEMENT_OPTIONS {
            get {
                return ResourceManager.GetString("UIM_TITLE_LOCATION_MANAGEMENT_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Consolidate Points.
        /// </summary>
        internal static string UIM_TITLE_MANUAL_CONSOLIDATION {
            get {
                return ResourceManager.GetString("UIM_TITLE_MANUAL_CONSOLIDATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solvarel OneTouch Configuration.
        /// </summary>
        internal static string UIM_TITLE_SOLVAREL_ONETOUCH_CONFIGURATION {
            get {
                return ResourceManager.GetString("UIM_TITLE_SOLVAREL_ONETOUCH_CONFIGURATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CD Burning Settings.
        /// </summary>
        internal static string UIM_TITLE_MODIFIABLE_SRD_CD_BURNING_SETTINGS {
            get {
                return ResourceManager.GetString("UIM_TITLE_MODIFIABLE_SRD_CD_BURNING_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Recovery CD Finish.
        /// </summary>
        internal static string UIM_TITLE_MODIFIABLE_SRD_FINISH {
            get {
                return ResourceManager.GetString("UIM_TITLE_MODIFIABLE_SRD_FINISH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mount Confirmation.
        /// </summary>
        internal static string UIM_TITLE_MOUNT_CONFIRM {
            get {
                return ResourceManager.GetString("UIM_TITLE_MOUNT_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a Drive Letter for Mount.
        /// </summary>
        internal static string UIM_TITLE_MOUNT_SELDRIVE_LETTER {
            get {
                return ResourceManager.GetString("UIM_TITLE_MOUNT_SELDRIVE_LETTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move Points.
        /// </summary>
        internal static string UIM_TITLE_MOVE_RECOVERY_POINTS {
            get {
                return ResourceManager.GetString("UIM_TITLE_MOVE_RECOVERY_POINTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple Point Storage Location.
        /// </summary>
        internal static string UIM_TITLE_MULT_POINT_STORAGE {
            get {
                return ResourceManager.GetString("UIM_TITLE_MULT_POINT_STORAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Networking Options.
        /// </summary>
        internal static string UIM_TITLE_NETWORK_OPTIONS {
            get {
                return ResourceManager.GetString("UIM_TITLE_NETWORK_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size Estimation Results: INTERRUPTED.
        /// </summary>
        internal static string UIM_TITLE_NOTE_ESTIMATE_INTERRUPTED {
            get {
                return ResourceManager.GetString("UIM_TITLE_NOTE_ESTIMATE_INTERRUPTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview Mode Only! Complete Size Estimation Results..
        /// </summary>
        internal static string UIM_TITLE_NOTE_ESTIMATE_ONLY {
            get {
                return ResourceManager.GetString("UIM_TITLE_NOTE_ESTIMATE_ONLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a File.
        /// </summary>
        internal static string UIM_TITLE_OPEN_DIALOG_SELECT_FILE {
            get {
                return ResourceManager.GetString("UIM_TITLE_OPEN_DIALOG_SELECT_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Files.
        /// </summary>
        internal static string UIM_TITLE_OPEN_DIALOG_SELECT_FILES {
            get {
                return ResourceManager.GetString("UIM_TITLE_OPEN_DIALOG_SELECT_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Storage Plug-Ins.
        /// </summary>
        internal static string UIM_TITLE_OPEN_STORAGE_PLUGINS {
            get {
                return ResourceManager.GetString("UIM_TITLE_OPEN_STORAGE_PLUGINS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimize Points.
        /// </summary>
        internal static string UIM_TITLE_OPTIMIZE {
            get {
                return ResourceManager.GetString("UIM_TITLE_OPTIMIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P2V Convert My Computer Now!.
        /// </summary>
        internal static string UIM_TITLE_P2VCONVERT_MY_COMPUTER_NOW {
            get {
                return ResourceManager.GetString("UIM_TITLE_P2VCONVERT_MY_COMPUTER_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point Properties.
        /// </summary>
        internal static string UIM_TITLE_POINT_PROPERTIES {
            get {
                return ResourceManager.GetString("UIM_TITLE_POINT_PROPERTIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage Location Settings.
        /// </summary>
        internal static string UIM_TITLE_POINT_STORAGE_LOCATION {
            get {
                return ResourceManager.GetString("UIM_TITLE_POINT_STORAGE_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a Point.
        /// </summary>
        internal static string UIM_TITLE_POINT_TO_EXPORT {
            get {
                return ResourceManager.GetString("UIM_TITLE_POINT_TO_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partial results in Preview Results will be shown..
        /// </summary>
        internal static string UIM_TITLE_PREVIEW_NOTE_PARTIAL_RESULTS {
            get {
                return ResourceManager.GetString("UIM_TITLE_PREVIEW_NOTE_PARTIAL_RESULTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size Estimation Completed, Valid Preview Results..
        /// </summary>
        internal static string UIM_TITLE_PREVIEW_NOTE_RESULTS {
            get {
                return ResourceManager.GetString("UIM_TITLE_PREVIEW_NOTE_RESULTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size Estimation Results: SCANNING.
        /// </summary>
        internal static string UIM_TITLE_PREVIEW_NOTE_SCANNING {
            get {
                return ResourceManager.GetString("UIM_TITLE_PREVIEW_NOTE_SCANNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protection Summary.
        /// </summary>
        internal static string UIM_TITLE_PROTECTION_FINISH {
            get {
                return ResourceManager.GetString("UIM_TITLE_PROTECTION_FINISH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protection Settings.
        /// </summary>
        internal static string UIM_TITLE_PROTECTION_SETTINGS {
            get {
                return ResourceManager.GetString("UIM_TITLE_PROTECTION_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule Automated Backups.
        /// </summary>
        internal static string UIM_TITLE_QUES_SCHEDULE_AUTOMATED_BACKUPS {
            get {
                return ResourceManager.GetString("UIM_TITLE_QUES_SCHEDULE_AUTOMATED_BACKUPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Records State Virtual Recovery Environment.
        /// </summary>
        internal static string UIM_TITLE_RECOVER_MULTIPLE_VOLUMES {
            get {
                return ResourceManager.GetString("UIM_TITLE_RECOVER_MULTIPLE_VOLUMES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Sets.
        /// </summary>
        internal static string UIM_TITLE_REMOVE_SETS {
            get {
                return ResourceManager.GetString("UIM_TITLE_REMOVE_SETS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore Exclusions.
        /// </summary>
        internal static string UIM_TITLE_RESTORE_PASSWORD {
            get {
                return ResourceManager.GetString("UIM_TITLE_RESTORE_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Run Scheduled Backup.
        /// </summary>
        internal static string UIM_TITLE_RUN_MISSEDBACKUP {
            get {
                return ResourceManager.GetString("UIM_TITLE_RUN_MISSEDBACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local File and Folder Backup.
        /// </summary>
        internal static string UIM_TITLE_SELECT_FILES_AND_FOLDERS {
            get {
                return ResourceManager.GetString("UIM_TITLE_SELECT_FILES_AND_FOLDERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Install Recovery Environment Finish.
        /// </summary>
        internal static string UIM_TITLE_SET_UP_LOR_FINISH {
            get {
                return ResourceManager.GetString("UIM_TITLE_SET_UP_LOR_FINISH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Location.
        /// </summary>
        internal static string UIM_TITLE_SOURCE_LOCATION {
            get {
                return ResourceManager.GetString("UIM_TITLE_SOURCE_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Startup Options.
        /// </summary>
        internal static string UIM_TITLE_STARTUP_OPTIONS {
            get {
                return ResourceManager.GetString("UIM_TITLE_STARTUP_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Success.
        /// </summary>
        internal static string UIM_TITLE_SUCCESS {
            get {
                return ResourceManager.GetString("UIM_TITLE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verify Access Key.
        /// </summary>
        internal static string UIM_TITLE_VERIFY_KEY {
            get {
                return ResourceManager.GetString("UIM_TITLE_VERIFY_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced Search Options.
        /// </summary>
        internal static string UIM_TITLE_WINDOW_ADVANCED_SRCH_OPTIONS {
            get {
                return ResourceManager.GetString("UIM_TITLE_WINDOW_ADVANCED_SRCH_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Files and Folders.
        /// </summary>
        internal static string UIM_TITLE_WIZ_FILE_FOLDER_BACKUP {
            get {
                return ResourceManager.GetString("UIM_TITLE_WIZ_FILE_FOLDER_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Back up files to your storage location..
        /// </summary>
        internal static string UIM_TITLE_WIZ_FILE_FOLDER_BACKUP_DESC {
            get {
                return ResourceManager.GetString("UIM_TITLE_WIZ_FILE_FOLDER_BACKUP_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protection Wizard.
        /// </summary>
        internal static string UIM_TITLE_WIZARD_PROTECTION {
            get {
                return ResourceManager.GetString("UIM_TITLE_WIZARD_PROTECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location of the Plug-In .DLL.
        /// </summary>
        internal static string UIM_TOOLTIP_INFO_PLUGIN_PATH {
            get {
                return ResourceManager.GetString("UIM_TOOLTIP_INFO_PLUGIN_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plug-In Name.
        /// </summary>
        internal static string UIM_TOOLTIP_INGO_PLUGIN_NAME {
            get {
                return ResourceManager.GetString("UIM_TOOLTIP_INGO_PLUGIN_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic Block Level (Incremental but will consolidate to base).
        /// </summary>
        internal static string UIM_TYPE_BASE_AND_INCREMENTAL {
            get {
                return ResourceManager.GetString("UIM_TYPE_BASE_AND_INCREMENTAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup (Consolidated to base).
        /// </summary>
        internal static string UIM_TYPE_CONSOLIDATED {
            get {
                return ResourceManager.GetString("UIM_TYPE_CONSOLIDATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continuous Block Level.
        /// </summary>
        internal static string UIM_TYPE_CONTINUOUS {
            get {
                return ResourceManager.GetString("UIM_TYPE_CONTINUOUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scratch (New Base).
        /// </summary>
        internal static string UIM_TYPE_COPIED_FULL {
            get {
                return ResourceManager.GetString("UIM_TYPE_COPIED_FULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File and Folder.
        /// </summary>
        internal static string UIM_TYPE_FILE_FOLDER {
            get {
                return ResourceManager.GetString("UIM_TYPE_FILE_FOLDER", resourceCulture);
            }
        }
    }
}
