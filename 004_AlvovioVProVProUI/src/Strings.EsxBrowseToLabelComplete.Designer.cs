namespace Alvovio.VPro.VProUI {
    internal partial class Strings {
        
        internal static string ESX_BROWSE_FOR_IMPORT_LOCATION {
            get {
                return ResourceManager.GetString("ESX_BROWSE_FOR_IMPORT_LOCATION", resourceCulture);
            }
        }
        
        internal static string ESX_CONNECTION_FAILURE {
            get {
                return ResourceManager.GetString("ESX_CONNECTION_FAILURE", resourceCulture);
            }
        }
        
        internal static string ESX_CREATE_FOLDER_FAILURE {
            get {
                return ResourceManager.GetString("ESX_CREATE_FOLDER_FAILURE", resourceCulture);
            }
        }
        
        internal static string ESX_DELETE_FOLDER {
            get {
                return ResourceManager.GetString("ESX_DELETE_FOLDER", resourceCulture);
            }
        }
        
        internal static string ESX_FAILED_TO_CONNECT_FMT {
            get {
                return ResourceManager.GetString("ESX_FAILED_TO_CONNECT_FMT", resourceCulture);
            }
        }
        
        internal static string ESX_FAILED_TO_VALIDATE {
            get {
                return ResourceManager.GetString("ESX_FAILED_TO_VALIDATE", resourceCulture);
            }
        }
        
        internal static string ESX_NEW_FOLDER {
            get {
                return ResourceManager.GetString("ESX_NEW_FOLDER", resourceCulture);
            }
        }
        
        internal static string ESX_REFRESH {
            get {
                return ResourceManager.GetString("ESX_REFRESH", resourceCulture);
            }
        }
        
        internal static string ESX_RENAME_FOLDER {
            get {
                return ResourceManager.GetString("ESX_RENAME_FOLDER", resourceCulture);
            }
        }
        
        internal static string ESX_RENAME_FOLDER_FAILURE {
            get {
                return ResourceManager.GetString("ESX_RENAME_FOLDER_FAILURE", resourceCulture);
            }
        }
        
        internal static string ESX_VERIFY_CREDENTIALS {
            get {
                return ResourceManager.GetString("ESX_VERIFY_CREDENTIALS", resourceCulture);
            }
        }
        
        internal static string ESX_VERIFY_DELETE_FOLDER_FMT {
            get {
                return ResourceManager.GetString("ESX_VERIFY_DELETE_FOLDER_FMT", resourceCulture);
            }
        }
        
        internal static string EXTEND_TRIAL_SUCCESS_DESC {
            get {
                return ResourceManager.GetString("EXTEND_TRIAL_SUCCESS_DESC", resourceCulture);
            }
        }
        
        internal static string EXTENSION_ERR_INVALIDNAME {
            get {
                return ResourceManager.GetString("EXTENSION_ERR_INVALIDNAME", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_FINANCIAL {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_FINANCIAL", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_FINANCIAL_EXTS {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_FINANCIAL_EXTS", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_FINANCIAL_ORDER {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_FINANCIAL_ORDER", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_MAIL {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_MAIL", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_MAIL_EXTS {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_MAIL_EXTS", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_MAIL_ORDER {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_MAIL_ORDER", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_MUSIC {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_MUSIC", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_MUSIC_EXTS {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_MUSIC_EXTS", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_MUSIC_ORDER {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_MUSIC_ORDER", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_PICTURE {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_PICTURE", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_PICTURE_EXTS {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_PICTURE_EXTS", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_PICTURE_ORDER {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_PICTURE_ORDER", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_PRODUCTIVITY {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_PRODUCTIVITY", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_PRODUCTIVITY_EXTS {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_PRODUCTIVITY_EXTS", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_PRODUCTIVITY_ORDER {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_PRODUCTIVITY_ORDER", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_VIDEO {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_VIDEO", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_VIDEO_EXTS {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_VIDEO_EXTS", resourceCulture);
            }
        }
        
        internal static string EXTENSION_GROUP_VIDEO_ORDER {
            get {
                return ResourceManager.GetString("EXTENSION_GROUP_VIDEO_ORDER", resourceCulture);
            }
        }
        
        internal static string FILE_SIZE {
            get {
                return ResourceManager.GetString("FILE_SIZE", resourceCulture);
            }
        }
        
        internal static string FILE_SYSTEM_MULTIPLE {
            get {
                return ResourceManager.GetString("FILE_SYSTEM_MULTIPLE", resourceCulture);
            }
        }
        
        internal static string FILEACCESS_ERROR_INVALID_PATH_1 {
            get {
                return ResourceManager.GetString("FILEACCESS_ERROR_INVALID_PATH_1", resourceCulture);
            }
        }
        
        internal static string FILENAME_ERR_INVALIDNAME {
            get {
                return ResourceManager.GetString("FILENAME_ERR_INVALIDNAME", resourceCulture);
            }
        }
        
        internal static string GB_ADMIN_CREDENTIALS {
            get {
                return ResourceManager.GetString("GB_ADMIN_CREDENTIALS", resourceCulture);
            }
        }
        
        internal static string GBX_DEFAULT_PERFORMANCE {
            get {
                return ResourceManager.GetString("GBX_DEFAULT_PERFORMANCE", resourceCulture);
            }
        }
        
        internal static string GBX_NETWORK_CREDENTIALS {
            get {
                return ResourceManager.GetString("GBX_NETWORK_CREDENTIALS", resourceCulture);
            }
        }
        
        internal static string GBX_NETWORK_CREDENTIALS_FOR_COMMAND_FILES {
            get {
                return ResourceManager.GetString("GBX_NETWORK_CREDENTIALS_FOR_COMMAND_FILES", resourceCulture);
            }
        }
        
        internal static string GOOGLE_DESKTOP_LINK_DOWNLOAD {
            get {
                return ResourceManager.GetString("GOOGLE_DESKTOP_LINK_DOWNLOAD", resourceCulture);
            }
        }
        
        internal static string GROUP_DESTINATION_DETAILS {
            get {
                return ResourceManager.GetString("GROUP_DESTINATION_DETAILS", resourceCulture);
            }
        }
        
        internal static string GROUP_DESTINATION_DETAILS_N {
            get {
                return ResourceManager.GetString("GROUP_DESTINATION_DETAILS_N", resourceCulture);
            }
        }
        
        internal static string GROUP_EVENTPROPERTY_PROPERTIES {
            get {
                return ResourceManager.GetString("GROUP_EVENTPROPERTY_PROPERTIES", resourceCulture);
            }
        }
        
        internal static string GROUP_FIREWALL_SETTINGS {
            get {
                return ResourceManager.GetString("GROUP_FIREWALL_SETTINGS", resourceCulture);
            }
        }
        
        internal static string GROUP_IMAGEPROPERTY_PROPERTIES {
            get {
                return ResourceManager.GetString("GROUP_IMAGEPROPERTY_PROPERTIES", resourceCulture);
            }
        }
        
        internal static string GROUP_SRD_PROGRESS {
            get {
                return ResourceManager.GetString("GROUP_SRD_PROGRESS", resourceCulture);
            }
        }
        
        internal static string GROUP_VOLUMEPROPERTY_PROPERTIES {
            get {
                return ResourceManager.GetString("GROUP_VOLUMEPROPERTY_PROPERTIES", resourceCulture);
            }
        }
        
        internal static string GROUPBOX_FILTER_MSG {
            get {
                return ResourceManager.GetString("GROUPBOX_FILTER_MSG", resourceCulture);
            }
        }
        
        internal static string GROUPBOX_RECOVERY_POINT {
            get {
                return ResourceManager.GetString("GROUPBOX_RECOVERY_POINT", resourceCulture);
            }
        }
        
        internal static string HEADER_BACKUPS {
            get {
                return ResourceManager.GetString("HEADER_BACKUPS", resourceCulture);
            }
        }
        
        internal static string HEADER_DETAILS {
            get {
                return ResourceManager.GetString("HEADER_DETAILS", resourceCulture);
            }
        }
        
        internal static string HEADER_DISCONNECTED {
            get {
                return ResourceManager.GetString("HEADER_DISCONNECTED", resourceCulture);
            }
        }
        
        internal static string HEADER_DRIVES {
            get {
                return ResourceManager.GetString("HEADER_DRIVES", resourceCulture);
            }
        }
        
        internal static string HEADER_EVENTS {
            get {
                return ResourceManager.GetString("HEADER_EVENTS", resourceCulture);
            }
        }
        
        internal static string HEADER_HISTORY {
            get {
                return ResourceManager.GetString("HEADER_HISTORY", resourceCulture);
            }
        }
        
        internal static string HEADER_OFFSITE_DESTINATION {
            get {
                return ResourceManager.GetString("HEADER_OFFSITE_DESTINATION", resourceCulture);
            }
        }
        
        internal static string HEADER_PRIMARY_DESTINATION {
            get {
                return ResourceManager.GetString("HEADER_PRIMARY_DESTINATION", resourceCulture);
            }
        }
        
        internal static string HOME_LEGEND_FUTURE_BACKUP {
            get {
                return ResourceManager.GetString("HOME_LEGEND_FUTURE_BACKUP", resourceCulture);
            }
        }
        
        internal static string HOME_LEGEND_MANUAL_BACKUP {
            get {
                return ResourceManager.GetString("HOME_LEGEND_MANUAL_BACKUP", resourceCulture);
            }
        }
        
        internal static string HOME_LEGEND_SCHEDULED_BACKUP {
            get {
                return ResourceManager.GetString("HOME_LEGEND_SCHEDULED_BACKUP", resourceCulture);
            }
        }
        
        internal static string HOME_LEGEND_TRIGGERED_BACKUP {
            get {
                return ResourceManager.GetString("HOME_LEGEND_TRIGGERED_BACKUP", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_NO_PROTECTION_LINK {
            get {
                return ResourceManager.GetString("HOME_PAGE_NO_PROTECTION_LINK", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_NO_PROTECTION_TEXT {
            get {
                return ResourceManager.GetString("HOME_PAGE_NO_PROTECTION_TEXT", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PARTIAL_PROTECTION_LINK {
            get {
                return ResourceManager.GetString("HOME_PAGE_PARTIAL_PROTECTION_LINK", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PARTIAL_PROTECTION_TEXT {
            get {
                return ResourceManager.GetString("HOME_PAGE_PARTIAL_PROTECTION_TEXT", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PROBLEM_BACKUPSTORAGE_LOW {
            get {
                return ResourceManager.GetString("HOME_PAGE_PROBLEM_BACKUPSTORAGE_LOW", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PROBLEM_BACKUPSTORAGE_UNAVAILABLE {
            get {
                return ResourceManager.GetString("HOME_PAGE_PROBLEM_BACKUPSTORAGE_UNAVAILABLE", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PROBLEM_LASTBACKUP_FAILED {
            get {
                return ResourceManager.GetString("HOME_PAGE_PROBLEM_LASTBACKUP_FAILED", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PROBLEM_LASTBACKUP_FAILED_FF {
            get {
                return ResourceManager.GetString("HOME_PAGE_PROBLEM_LASTBACKUP_FAILED_FF", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PROBLEM_LASTBACKUP_MISSED {
            get {
                return ResourceManager.GetString("HOME_PAGE_PROBLEM_LASTBACKUP_MISSED", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PROBLEM_LASTBACKUP_MISSED_FF {
            get {
                return ResourceManager.GetString("HOME_PAGE_PROBLEM_LASTBACKUP_MISSED_FF", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PROBLEM_NO_BACKUP {
            get {
                return ResourceManager.GetString("HOME_PAGE_PROBLEM_NO_BACKUP", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PROBLEM_NO_BACKUP_FF {
            get {
                return ResourceManager.GetString("HOME_PAGE_PROBLEM_NO_BACKUP_FF", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PROBLEM_NO_BACKUPJOBS {
            get {
                return ResourceManager.GetString("HOME_PAGE_PROBLEM_NO_BACKUPJOBS", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PROBLEM_NO_BACKUPJOBS_FF {
            get {
                return ResourceManager.GetString("HOME_PAGE_PROBLEM_NO_BACKUPJOBS_FF", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PROBLEM_NO_RP_FF {
            get {
                return ResourceManager.GetString("HOME_PAGE_PROBLEM_NO_RP_FF", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PROBLEM_OLD_BACKUP {
            get {
                return ResourceManager.GetString("HOME_PAGE_PROBLEM_OLD_BACKUP", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PROBLEM_OLD_BACKUP_FF {
            get {
                return ResourceManager.GetString("HOME_PAGE_PROBLEM_OLD_BACKUP_FF", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_PROTECTED_TEXT {
            get {
                return ResourceManager.GetString("HOME_PAGE_PROTECTED_TEXT", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_REMEDY_CONNECT_BACKUPSTORAGE {
            get {
                return ResourceManager.GetString("HOME_PAGE_REMEDY_CONNECT_BACKUPSTORAGE", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_REMEDY_CREATE_RECOVERY_POINT {
            get {
                return ResourceManager.GetString("HOME_PAGE_REMEDY_CREATE_RECOVERY_POINT", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_REMEDY_CREATE_RECOVERY_POINT_FF {
            get {
                return ResourceManager.GetString("HOME_PAGE_REMEDY_CREATE_RECOVERY_POINT_FF", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_REMEDY_CREATE_RECOVERY_POINT_LINK {
            get {
                return ResourceManager.GetString("HOME_PAGE_REMEDY_CREATE_RECOVERY_POINT_LINK", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_REMEDY_DEFINE_BACKUP {
            get {
                return ResourceManager.GetString("HOME_PAGE_REMEDY_DEFINE_BACKUP", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_REMEDY_DEFINE_BACKUP_FF {
            get {
                return ResourceManager.GetString("HOME_PAGE_REMEDY_DEFINE_BACKUP_FF", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_REMEDY_DEFINE_BACKUP_LINK {
            get {
                return ResourceManager.GetString("HOME_PAGE_REMEDY_DEFINE_BACKUP_LINK", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_REMEDY_FREE_DISK_SPACE {
            get {
                return ResourceManager.GetString("HOME_PAGE_REMEDY_FREE_DISK_SPACE", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_REMEDY_FREE_DISK_SPACE_LINK {
            get {
                return ResourceManager.GetString("HOME_PAGE_REMEDY_FREE_DISK_SPACE_LINK", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_STATUS_CALCULATING {
            get {
                return ResourceManager.GetString("HOME_PAGE_STATUS_CALCULATING", resourceCulture);
            }
        }
        
        internal static string HOME_PAGE_STATUS_NOT_PROTECTED {
            get {
                return ResourceManager.GetString("HOME_PAGE_STATUS_NOT_PROTECTED", resourceCulture);
            }
        }
        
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
    }
}
