namespace VPro.GaldaLia {
    internal partial class Strings {
        
        internal static string HOME_PAGE_STATUS_PARTIALLY_PROTECTED {
            get {
                return ResourceManager.GetString("HOME_PAGE_STATUS_PARTIALLY_PROTECTED", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_STATUS_PROTECTED {
            get {
                return ResourceManager.GetString("HOME_PAGE_STATUS_PROTECTED", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_STATUS_UNKNOWN {
            get {
                return ResourceManager.GetString("HOME_PAGE_STATUS_UNKNOWN", resourceCulture);
            }
        }
        
        internal static string IMAGE_COMPRESSION_HIGH {
            get {
                return ResourceManager.GetString("IMAGE_COMPRESSION_HIGH", resourceCulture);
            }
        }
        
        internal static string IMAGE_COMPRESSION_LOW {
            get {
                return ResourceManager.GetString("IMAGE_COMPRESSION_LOW", resourceCulture);
            }
        }
        
        internal static string IMAGE_COMPRESSION_MEDIUM {
            get {
                return ResourceManager.GetString("IMAGE_COMPRESSION_MEDIUM", resourceCulture);
            }
        }
        
        internal static string IMAGE_COMPRESSION_NONE {
            get {
                return ResourceManager.GetString("IMAGE_COMPRESSION_NONE", resourceCulture);
            }
        }
        
        internal static string IMAGE_ENCRYPTION_HIGH {
            get {
                return ResourceManager.GetString("IMAGE_ENCRYPTION_HIGH", resourceCulture);
            }
        }
        
        internal static string IMAGE_ENCRYPTION_MEDIUM {
            get {
                return ResourceManager.GetString("IMAGE_ENCRYPTION_MEDIUM", resourceCulture);
            }
        }
        
        internal static string IMAGE_ENCRYPTION_NONE {
            get {
                return ResourceManager.GetString("IMAGE_ENCRYPTION_NONE", resourceCulture);
            }
        }
        
        internal static string IMAGE_ENCRYPTION_STANDARD {
            get {
                return ResourceManager.GetString("IMAGE_ENCRYPTION_STANDARD", resourceCulture);
            }
        }
        
        internal static string IMAGE_FILE_FILTER {
            get {
                return ResourceManager.GetString("IMAGE_FILE_FILTER", resourceCulture);
            }
        }
        
        internal static string IMAGE_FILE_FILTER_DESCRIPTION {
            get {
                return ResourceManager.GetString("IMAGE_FILE_FILTER_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string IMAGE_FILE_FILTER_DESCRIPTION_OST {
            get {
                return ResourceManager.GetString("IMAGE_FILE_FILTER_DESCRIPTION_OST", resourceCulture);
            }
        }
        
        internal static string IMAGE_FILE_FILTER_OST {
            get {
                return ResourceManager.GetString("IMAGE_FILE_FILTER_OST", resourceCulture);
            }
        }
        
        internal static string IMAGE_REASON_AUTOMATIC {
            get {
                return ResourceManager.GetString("IMAGE_REASON_AUTOMATIC", resourceCulture);
            }
        }
        
        internal static string IMAGE_REASON_MANUAL {
            get {
                return ResourceManager.GetString("IMAGE_REASON_MANUAL", resourceCulture);
            }
        }
        
        internal static string IMAGE_REASON_TRIGGERED {
            get {
                return ResourceManager.GetString("IMAGE_REASON_TRIGGERED", resourceCulture);
            }
        }
        
        internal static string IMAGE_STATE_DELETED {
            get {
                return ResourceManager.GetString("IMAGE_STATE_DELETED", resourceCulture);
            }
        }
        
        internal static string IMAGE_STATE_NORMAL {
            get {
                return ResourceManager.GetString("IMAGE_STATE_NORMAL", resourceCulture);
            }
        }
        
        internal static string IMAGE_STATE_OFFSITE {
            get {
                return ResourceManager.GetString("IMAGE_STATE_OFFSITE", resourceCulture);
            }
        }
        
        internal static string IMAGE_STATE_UNAVAILABLE {
            get {
                return ResourceManager.GetString("IMAGE_STATE_UNAVAILABLE", resourceCulture);
            }
        }
        
        internal static string IMAGE_TYPE_BASE {
            get {
                return ResourceManager.GetString("IMAGE_TYPE_BASE", resourceCulture);
            }
        }
        
        internal static string IMAGE_TYPE_CONSOLIDATED {
            get {
                return ResourceManager.GetString("IMAGE_TYPE_CONSOLIDATED", resourceCulture);
            }
        }
        
        internal static string IMAGE_TYPE_DISPLAY_FORMAT {
            get {
                return ResourceManager.GetString("IMAGE_TYPE_DISPLAY_FORMAT", resourceCulture);
            }
        }
        
        internal static string IMAGE_TYPE_FULL {
            get {
                return ResourceManager.GetString("IMAGE_TYPE_FULL", resourceCulture);
            }
        }
        
        internal static string IMAGE_TYPE_INCREMENTAL {
            get {
                return ResourceManager.GetString("IMAGE_TYPE_INCREMENTAL", resourceCulture);
            }
        }
        
        internal static string IMAGEJOB_DISPLAYNAME_FORMAT {
            get {
                return ResourceManager.GetString("IMAGEJOB_DISPLAYNAME_FORMAT", resourceCulture);
            }
        }
        
        internal static string IMAGEJOB_NOT_SCHEDULED {
            get {
                return ResourceManager.GetString("IMAGEJOB_NOT_SCHEDULED", resourceCulture);
            }
        }
        
        internal static string IMAGEJOB_TYPE_FILE_FOLDER {
            get {
                return ResourceManager.GetString("IMAGEJOB_TYPE_FILE_FOLDER", resourceCulture);
            }
        }
        
        internal static string ITEM_TEXT_NONE {
            get {
                return ResourceManager.GetString("ITEM_TEXT_NONE", resourceCulture);
            }
        }
        
        internal static string ITEM_TEXT_NOTFOUND {
            get {
                return ResourceManager.GetString("ITEM_TEXT_NOTFOUND", resourceCulture);
            }
        }
        
        internal static string LABEL__DISABLED_OPTION {
            get {
                return ResourceManager.GetString("LABEL__DISABLED_OPTION", resourceCulture);
            }
        }
        
        internal static string LABEL_4KSECTOR_NOTE {
            get {
                return ResourceManager.GetString("LABEL_4KSECTOR_NOTE", resourceCulture);
            }
        }
        
        internal static string LABEL_ABOUT_AGENT_NAME {
            get {
                return ResourceManager.GetString("LABEL_ABOUT_AGENT_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_ABOUT_EXPIRATIONDATE {
            get {
                return ResourceManager.GetString("LABEL_ABOUT_EXPIRATIONDATE", resourceCulture);
            }
        }
        
        internal static string LABEL_ABOUT_EXPIRATIONDATE_TIMEBASED {
            get {
                return ResourceManager.GetString("LABEL_ABOUT_EXPIRATIONDATE_TIMEBASED", resourceCulture);
            }
        }
        
        internal static string LABEL_ABOUT_TRIGGER_APP {
            get {
                return ResourceManager.GetString("LABEL_ABOUT_TRIGGER_APP", resourceCulture);
            }
        }
        
        internal static string LABEL_ACTIVATED {
            get {
                return ResourceManager.GetString("LABEL_ACTIVATED", resourceCulture);
            }
        }
        
        internal static string LABEL_ACTIVATION_SUCCESS {
            get {
                return ResourceManager.GetString("LABEL_ACTIVATION_SUCCESS", resourceCulture);
            }
        }
        
        internal static string LABEL_ADD_COMPUTER_NAME {
            get {
                return ResourceManager.GetString("LABEL_ADD_COMPUTER_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_ADD_OR_REMOVE_DRIVERS_SUBTITLE {
            get {
                return ResourceManager.GetString("LABEL_ADD_OR_REMOVE_DRIVERS_SUBTITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_ADD_OR_REMOVE_OPENSTORAGE_PLUGINS_SUBTITLE {
            get {
                return ResourceManager.GetString("LABEL_ADD_OR_REMOVE_OPENSTORAGE_PLUGINS_SUBTITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_ADDCOMPUTERSFORM_GROUP {
            get {
                return ResourceManager.GetString("LABEL_ADDCOMPUTERSFORM_GROUP", resourceCulture);
            }
        }
        
        internal static string LABEL_ADVANCEDOPTIONS_CONFIRMPASSWORD {
            get {
                return ResourceManager.GetString("LABEL_ADVANCEDOPTIONS_CONFIRMPASSWORD", resourceCulture);
            }
        }
        
        internal static string LABEL_ADVANCEDOPTIONS_SECURITY_OPTIONS {
            get {
                return ResourceManager.GetString("LABEL_ADVANCEDOPTIONS_SECURITY_OPTIONS", resourceCulture);
            }
        }
        
        internal static string LABEL_AES_ENCRYPTION {
            get {
                return ResourceManager.GetString("LABEL_AES_ENCRYPTION", resourceCulture);
            }
        }
        
        internal static string LABEL_AGENTPP_AUTHENTICATION {
            get {
                return ResourceManager.GetString("LABEL_AGENTPP_AUTHENTICATION", resourceCulture);
            }
        }
        
        internal static string LABEL_AGENTPP_EMAILSERVER {
            get {
                return ResourceManager.GetString("LABEL_AGENTPP_EMAILSERVER", resourceCulture);
            }
        }
        
        internal static string LABEL_AGENTPP_EMAILSERVER_ENCYPT {
            get {
                return ResourceManager.GetString("LABEL_AGENTPP_EMAILSERVER_ENCYPT", resourceCulture);
            }
        }
        
        internal static string LABEL_AGENTPP_FROMADDRESS {
            get {
                return ResourceManager.GetString("LABEL_AGENTPP_FROMADDRESS", resourceCulture);
            }
        }
        
        internal static string LABEL_AGENTPP_LOCATION {
            get {
                return ResourceManager.GetString("LABEL_AGENTPP_LOCATION", resourceCulture);
            }
        }
        
        internal static string LABEL_AGENTPP_TOADDRESS {
            get {
                return ResourceManager.GetString("LABEL_AGENTPP_TOADDRESS", resourceCulture);
            }
        }
        
        internal static string LABEL_ANONYMOUS {
            get {
                return ResourceManager.GetString("LABEL_ANONYMOUS", resourceCulture);
            }
        }
        
        internal static string LABEL_ANOTHER_COMPUTER {
            get {
                return ResourceManager.GetString("LABEL_ANOTHER_COMPUTER", resourceCulture);
            }
        }
        
        internal static string LABEL_APPLICATION {
            get {
                return ResourceManager.GetString("LABEL_APPLICATION", resourceCulture);
            }
        }
        
        internal static string LABEL_ARCHIVE_DEST_FILENAME {
            get {
                return ResourceManager.GetString("LABEL_ARCHIVE_DEST_FILENAME", resourceCulture);
            }
        }
        
        internal static string LABEL_ARCHIVE_DEST_HEADER_DESC {
            get {
                return ResourceManager.GetString("LABEL_ARCHIVE_DEST_HEADER_DESC", resourceCulture);
            }
        }
        
        internal static string LABEL_ARCHIVE_DEST_HEADER_TITLE {
            get {
                return ResourceManager.GetString("LABEL_ARCHIVE_DEST_HEADER_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_ARCHIVE_FINISH_TITLE {
            get {
                return ResourceManager.GetString("LABEL_ARCHIVE_FINISH_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_ARCHIVE_MULTIVOL_HEADER_DESC {
            get {
                return ResourceManager.GetString("LABEL_ARCHIVE_MULTIVOL_HEADER_DESC", resourceCulture);
            }
        }
        
        internal static string LABEL_ARCHIVE_MULTIVOL_HEADER_TITLE {
            get {
                return ResourceManager.GetString("LABEL_ARCHIVE_MULTIVOL_HEADER_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_ARCHIVE_MULTIVOL_TEXT {
            get {
                return ResourceManager.GetString("LABEL_ARCHIVE_MULTIVOL_TEXT", resourceCulture);
            }
        }
        
        internal static string LABEL_ARCHIVE_SEL_BOLDED_DATE {
            get {
                return ResourceManager.GetString("LABEL_ARCHIVE_SEL_BOLDED_DATE", resourceCulture);
            }
        }
        
        internal static string LABEL_ARCHIVE_TITLE {
            get {
                return ResourceManager.GetString("LABEL_ARCHIVE_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_ARCHIVE_WELCOME_TEXT {
            get {
                return ResourceManager.GetString("LABEL_ARCHIVE_WELCOME_TEXT", resourceCulture);
            }
        }
        
        internal static string LABEL_ARCHIVE_WELCOME_TITLE {
            get {
                return ResourceManager.GetString("LABEL_ARCHIVE_WELCOME_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_BASIC {
            get {
                return ResourceManager.GetString("LABEL_BASIC", resourceCulture);
            }
        }
        
        internal static string LABEL_BIT {
            get {
                return ResourceManager.GetString("LABEL_BIT", resourceCulture);
            }
        }
        
        internal static string LABEL_CHOOSE_A_DIRECTORY {
            get {
                return ResourceManager.GetString("LABEL_CHOOSE_A_DIRECTORY", resourceCulture);
            }
        }
        
        internal static string LABEL_CLEANLY_QUIESCED {
            get {
                return ResourceManager.GetString("LABEL_CLEANLY_QUIESCED", resourceCulture);
            }
        }
        
        internal static string LABEL_CLICK_CUSTOM_RECOVERY_OPTIONS {
            get {
                return ResourceManager.GetString("LABEL_CLICK_CUSTOM_RECOVERY_OPTIONS", resourceCulture);
            }
        }
        
        internal static string LABEL_CLICK_NEXT {
            get {
                return ResourceManager.GetString("LABEL_CLICK_NEXT", resourceCulture);
            }
        }
        
        internal static string LABEL_COMPLETE_ACTIVE_DIRECTORY_BACKUP {
            get {
                return ResourceManager.GetString("LABEL_COMPLETE_ACTIVE_DIRECTORY_BACKUP", resourceCulture);
            }
        }
        
        internal static string LABEL_CONFIG_NTFS_ONLY {
            get {
                return ResourceManager.GetString("LABEL_CONFIG_NTFS_ONLY", resourceCulture);
            }
        }
        
        internal static string LABEL_CONFIGUREBACKUPJOBS_WIZARD_TITLE {
            get {
                return ResourceManager.GetString("LABEL_CONFIGUREBACKUPJOBS_WIZARD_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CONFIGUREJOB_FINISH_TITLE {
            get {
                return ResourceManager.GetString("LABEL_CONFIGUREJOB_FINISH_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CONFIRM_PASSWORD {
            get {
                return ResourceManager.GetString("LABEL_CONFIRM_PASSWORD", resourceCulture);
            }
        }
        
        internal static string LABEL_CONSUMER_INSTALL_BUY_NOW {
            get {
                return ResourceManager.GetString("LABEL_CONSUMER_INSTALL_BUY_NOW", resourceCulture);
            }
        }
        
        internal static string LABEL_CONSUMER_INSTALL_BUY_NOW_LINK {
            get {
                return ResourceManager.GetString("LABEL_CONSUMER_INSTALL_BUY_NOW_LINK", resourceCulture);
            }
        }
        
        internal static string LABEL_CONTEXT {
            get {
                return ResourceManager.GetString("LABEL_CONTEXT", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERSION_WELCOME_TITLE {
            get {
                return ResourceManager.GetString("LABEL_CONVERSION_WELCOME_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_BROWSE_DESTINATION_FOLDER {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_BROWSE_DESTINATION_FOLDER", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_BROWSE_TEMPORARY_FOLDER {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_BROWSE_TEMPORARY_FOLDER", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_DATE {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_DATE", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_DEST_TYPE {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_DEST_TYPE", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_DISPLAY_NAME {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_DISPLAY_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_ESX_WAITMESSAGE {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_ESX_WAITMESSAGE", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_EXAMPLE_FOR_NONESX {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_EXAMPLE_FOR_NONESX", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_FILE {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_FILE", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_FINISH {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_FINISH", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_FINISH_TITLE {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_FINISH_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_FOLDER_FOR_VIRTUAL_DISK {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_FOLDER_FOR_VIRTUAL_DISK", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_IMPORT_LOCATION {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_IMPORT_LOCATION", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_IMPORT_LOCATION_EXAMPLE {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_IMPORT_LOCATION_EXAMPLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_PASSWORD {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_PASSWORD", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_REC_POINTS_INCLUDE {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_REC_POINTS_INCLUDE", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_SERVER_CREDENTIALS {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_SERVER_CREDENTIALS", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_SERVER_EXAMPLE {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_SERVER_EXAMPLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_SERVER_NAME {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_SERVER_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_SYSTEM_FILE {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_SYSTEM_FILE", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_SYSTEM_NAME {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_SYSTEM_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_SYSTOVD_TEXT {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_SYSTOVD_TEXT", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_TEMP_LOCATION {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_TEMP_LOCATION", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_TEMP_LOCATION_CREDENTIALS {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_TEMP_LOCATION_CREDENTIALS", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_TITLE {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_UPLOAD_LOCATION {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_UPLOAD_LOCATION", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_USER_NAME {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_USER_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_VOLTOVD_TEXT {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_VOLTOVD_TEXT", resourceCulture);
            }
        }
        
        internal static string LABEL_CONVERT_WELCOME_TEXT {
            get {
                return ResourceManager.GetString("LABEL_CONVERT_WELCOME_TEXT", resourceCulture);
            }
        }
        
        internal static string LABEL_COPYVOLUME_DESTINATION_NOTE {
            get {
                return ResourceManager.GetString("LABEL_COPYVOLUME_DESTINATION_NOTE", resourceCulture);
            }
        }
        
        internal static string LABEL_COPYVOLUME_DESTINATION_SELECT {
            get {
                return ResourceManager.GetString("LABEL_COPYVOLUME_DESTINATION_SELECT", resourceCulture);
            }
        }
        
        internal static string LABEL_COPYVOLUME_DESTINATION_SUBTITLE {
            get {
                return ResourceManager.GetString("LABEL_COPYVOLUME_DESTINATION_SUBTITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_COPYVOLUME_DESTINATION_TITLE {
            get {
                return ResourceManager.GetString("LABEL_COPYVOLUME_DESTINATION_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_COPYVOLUME_FINISH_SUMMARY {
            get {
                return ResourceManager.GetString("LABEL_COPYVOLUME_FINISH_SUMMARY", resourceCulture);
            }
        }
        
        internal static string LABEL_COPYVOLUME_FINISH_TITLE {
            get {
                return ResourceManager.GetString("LABEL_COPYVOLUME_FINISH_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_COPYVOLUME_OPTIONS_PARTITIONTYPE {
            get {
                return ResourceManager.GetString("LABEL_COPYVOLUME_OPTIONS_PARTITIONTYPE", resourceCulture);
            }
        }
        
        internal static string LABEL_COPYVOLUME_OPTIONS_SUBTITLE {
            get {
                return ResourceManager.GetString("LABEL_COPYVOLUME_OPTIONS_SUBTITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_COPYVOLUME_OPTIONS_TITLE {
            get {
                return ResourceManager.GetString("LABEL_COPYVOLUME_OPTIONS_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_COPYVOLUME_SOURCE_SOURCEVOLUME {
            get {
                return ResourceManager.GetString("LABEL_COPYVOLUME_SOURCE_SOURCEVOLUME", resourceCulture);
            }
        }
        
        internal static string LABEL_COPYVOLUME_SOURCE_SUBTITLE {
            get {
                return ResourceManager.GetString("LABEL_COPYVOLUME_SOURCE_SUBTITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_COPYVOLUME_SOURCE_TITLE {
            get {
                return ResourceManager.GetString("LABEL_COPYVOLUME_SOURCE_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_COPYVOLUME_TITLE {
            get {
                return ResourceManager.GetString("LABEL_COPYVOLUME_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_COPYVOLUME_WELCOME_TITLE {
            get {
                return ResourceManager.GetString("LABEL_COPYVOLUME_WELCOME_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATE_RECOVERY_DISK_TITLE {
            get {
                return ResourceManager.GetString("LABEL_CREATE_RECOVERY_DISK_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATE_UNIQUE_FOLDER {
            get {
                return ResourceManager.GetString("LABEL_CREATE_UNIQUE_FOLDER", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_FINISH_TITLE {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_FINISH_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_FINISH_TO {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_FINISH_TO", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_LOCATION_SUBTITLE {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_LOCATION_SUBTITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_OPTIONS_COMPRESSION {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_OPTIONS_COMPRESSION", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_OPTIONS_CONSOLIDATE {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_OPTIONS_CONSOLIDATE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_OPTIONS_DESCRIPTION {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_OPTIONS_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_OPTIONS_JOBNAME {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_OPTIONS_JOBNAME", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_OPTIONS_MAXQUOTA {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_OPTIONS_MAXQUOTA", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_OPTIONS_SPANIMAGESIZE {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_OPTIONS_SPANIMAGESIZE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_OPTIONS_SUBTITLE {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_OPTIONS_SUBTITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_OPTIONS_TITLE {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_OPTIONS_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_SCRIPTS_CMDFILES {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_SCRIPTS_CMDFILES", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_SCRIPTS_NOTE {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_SCRIPTS_NOTE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_SCRIPTS_POSTIMAGE {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_SCRIPTS_POSTIMAGE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_SCRIPTS_POSTSNAP {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_SCRIPTS_POSTSNAP", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_SCRIPTS_PREIMAGE {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_SCRIPTS_PREIMAGE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_SCRIPTS_SUBTITLE {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_SCRIPTS_SUBTITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_SCRIPTS_TIMEOUT {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_SCRIPTS_TIMEOUT", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_SCRIPTS_TITLE {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_SCRIPTS_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_VOLUME_SUBTITLE {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_VOLUME_SUBTITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_VOLUME_VOLUMESTOBACKUP {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_VOLUME_VOLUMESTOBACKUP", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEIMAGE_WELCOME_TITLE {
            get {
                return ResourceManager.GetString("LABEL_CREATEIMAGE_WELCOME_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEJOB_FINISH_COMMANDFILES_HDR {
            get {
                return ResourceManager.GetString("LABEL_CREATEJOB_FINISH_COMMANDFILES_HDR", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEJOB_FINISH_COMMANDFILES_POSTIMAGE {
            get {
                return ResourceManager.GetString("LABEL_CREATEJOB_FINISH_COMMANDFILES_POSTIMAGE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEJOB_FINISH_COMMANDFILES_POSTSNAP {
            get {
                return ResourceManager.GetString("LABEL_CREATEJOB_FINISH_COMMANDFILES_POSTSNAP", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEJOB_FINISH_COMMANDFILES_PREIMAGE {
            get {
                return ResourceManager.GetString("LABEL_CREATEJOB_FINISH_COMMANDFILES_PREIMAGE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEJOB_FINISH_NONE {
            get {
                return ResourceManager.GetString("LABEL_CREATEJOB_FINISH_NONE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREATEJOB_TYPE_SUBTITLE {
            get {
                return ResourceManager.GetString("LABEL_CREATEJOB_TYPE_SUBTITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_CREDENTIALS_DESCRIPTION {
            get {
                return ResourceManager.GetString("LABEL_CREDENTIALS_DESCRIPTION", resourceCulture);
            }
        }
    }
}
