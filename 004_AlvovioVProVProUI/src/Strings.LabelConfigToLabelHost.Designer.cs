namespace Alvovio.VPro.VProUI {
    internal partial class Strings {
        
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
        
        internal static string LABEL_CURRENT_DIRECTORY_C {
            get {
                return ResourceManager.GetString("LABEL_CURRENT_DIRECTORY_C", resourceCulture);
            }
        }
        
        internal static string LABEL_CUSTOM_SRD_CREATE_SRD_PURPOSE {
            get {
                return ResourceManager.GetString("LABEL_CUSTOM_SRD_CREATE_SRD_PURPOSE", resourceCulture);
            }
        }
        
        internal static string LABEL_CUSTOM_SRD_IMPORTANT_INFO {
            get {
                return ResourceManager.GetString("LABEL_CUSTOM_SRD_IMPORTANT_INFO", resourceCulture);
            }
        }
        
        internal static string LABEL_CUSTOM_SRD_INSTALL_LOR_PURPOSE {
            get {
                return ResourceManager.GetString("LABEL_CUSTOM_SRD_INSTALL_LOR_PURPOSE", resourceCulture);
            }
        }
        
        internal static string LABEL_CUSTOM_SRD_NEED_CD_MEDIA {
            get {
                return ResourceManager.GetString("LABEL_CUSTOM_SRD_NEED_CD_MEDIA", resourceCulture);
            }
        }
        
        internal static string LABEL_CUSTOM_SRD_WELCOME_CREATE_SRD {
            get {
                return ResourceManager.GetString("LABEL_CUSTOM_SRD_WELCOME_CREATE_SRD", resourceCulture);
            }
        }
        
        internal static string LABEL_CUSTOM_SRD_WELCOME_INSTALL_LOR {
            get {
                return ResourceManager.GetString("LABEL_CUSTOM_SRD_WELCOME_INSTALL_LOR", resourceCulture);
            }
        }
        
        internal static string LABEL_DEFINE_CONVERSION_TITLE {
            get {
                return ResourceManager.GetString("LABEL_DEFINE_CONVERSION_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_DEPLOY_AGENT_DESCRIPTION {
            get {
                return ResourceManager.GetString("LABEL_DEPLOY_AGENT_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string LABEL_DEPLOY_PLEASE_WAIT {
            get {
                return ResourceManager.GetString("LABEL_DEPLOY_PLEASE_WAIT", resourceCulture);
            }
        }
        
        internal static string LABEL_DESCRIPTION {
            get {
                return ResourceManager.GetString("LABEL_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string LABEL_DRIVE_LETTER {
            get {
                return ResourceManager.GetString("LABEL_DRIVE_LETTER", resourceCulture);
            }
        }
        
        internal static string LABEL_EDIT_NETWORK_DESTINATION_DESC {
            get {
                return ResourceManager.GetString("LABEL_EDIT_NETWORK_DESTINATION_DESC", resourceCulture);
            }
        }
        
        internal static string LABEL_EDIT_NETWORK_DESTINATION_DESC_DEDUP {
            get {
                return ResourceManager.GetString("LABEL_EDIT_NETWORK_DESTINATION_DESC_DEDUP", resourceCulture);
            }
        }
        
        internal static string LABEL_EDIT_OPEN_STORAGE_DESTINATION_DESC {
            get {
                return ResourceManager.GetString("LABEL_EDIT_OPEN_STORAGE_DESTINATION_DESC", resourceCulture);
            }
        }
        
        internal static string LABEL_ELAPSED_TIME {
            get {
                return ResourceManager.GetString("LABEL_ELAPSED_TIME", resourceCulture);
            }
        }
        
        internal static string LABEL_ENABLE_GOOGLE_FILE_INDEXING {
            get {
                return ResourceManager.GetString("LABEL_ENABLE_GOOGLE_FILE_INDEXING", resourceCulture);
            }
        }
        
        internal static string LABEL_ENABLE_GOOGLE_FILE_INDEXING_DESC {
            get {
                return ResourceManager.GetString("LABEL_ENABLE_GOOGLE_FILE_INDEXING_DESC", resourceCulture);
            }
        }
        
        internal static string LABEL_ENABLE_TOC_GENERATION {
            get {
                return ResourceManager.GetString("LABEL_ENABLE_TOC_GENERATION", resourceCulture);
            }
        }
        
        internal static string LABEL_ENABLED {
            get {
                return ResourceManager.GetString("LABEL_ENABLED", resourceCulture);
            }
        }
        
        internal static string LABEL_ENCRYPTION_LEVEL {
            get {
                return ResourceManager.GetString("LABEL_ENCRYPTION_LEVEL", resourceCulture);
            }
        }
        
        internal static string LABEL_ENCRYPTION_LEVEL_NONE {
            get {
                return ResourceManager.GetString("LABEL_ENCRYPTION_LEVEL_NONE", resourceCulture);
            }
        }
        
        internal static string LABEL_ENCRYPTION_LEVEL_PCA {
            get {
                return ResourceManager.GetString("LABEL_ENCRYPTION_LEVEL_PCA", resourceCulture);
            }
        }
        
        internal static string LABEL_ENCRYPTION_LEVEL_SYMMETRIC {
            get {
                return ResourceManager.GetString("LABEL_ENCRYPTION_LEVEL_SYMMETRIC", resourceCulture);
            }
        }
        
        internal static string LABEL_ENTER_EXTERNAL_DRIVE_NAME {
            get {
                return ResourceManager.GetString("LABEL_ENTER_EXTERNAL_DRIVE_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_ESX_VERSION {
            get {
                return ResourceManager.GetString("LABEL_ESX_VERSION", resourceCulture);
            }
        }
        
        internal static string LABEL_EVENT_TRIGGERS {
            get {
                return ResourceManager.GetString("LABEL_EVENT_TRIGGERS", resourceCulture);
            }
        }
        
        internal static string LABEL_EVENTPROPERTY_DATE {
            get {
                return ResourceManager.GetString("LABEL_EVENTPROPERTY_DATE", resourceCulture);
            }
        }
        
        internal static string LABEL_EVENTPROPERTY_DESCRIPTION {
            get {
                return ResourceManager.GetString("LABEL_EVENTPROPERTY_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string LABEL_EVENTPROPERTY_SOURCE {
            get {
                return ResourceManager.GetString("LABEL_EVENTPROPERTY_SOURCE", resourceCulture);
            }
        }
        
        internal static string LABEL_EVENTPROPERTY_TYPE {
            get {
                return ResourceManager.GetString("LABEL_EVENTPROPERTY_TYPE", resourceCulture);
            }
        }
        
        internal static string LABEL_EVENTS_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("LABEL_EVENTS_INSTRUCTIONS", resourceCulture);
            }
        }
        
        internal static string LABEL_EVENTS_TITLE {
            get {
                return ResourceManager.GetString("LABEL_EVENTS_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_EXPORT_TITLE {
            get {
                return ResourceManager.GetString("LABEL_EXPORT_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_EXTENSIONS {
            get {
                return ResourceManager.GetString("LABEL_EXTENSIONS", resourceCulture);
            }
        }
        
        internal static string LABEL_EXTENSIONS_FOR_X {
            get {
                return ResourceManager.GetString("LABEL_EXTENSIONS_FOR_X", resourceCulture);
            }
        }
        
        internal static string LABEL_FAST {
            get {
                return ResourceManager.GetString("LABEL_FAST", resourceCulture);
            }
        }
        
        internal static string LABEL_FF_SCHEDULE_DESC {
            get {
                return ResourceManager.GetString("LABEL_FF_SCHEDULE_DESC", resourceCulture);
            }
        }
        
        internal static string LABEL_FILE_EXTENSION_CATEGORIES {
            get {
                return ResourceManager.GetString("LABEL_FILE_EXTENSION_CATEGORIES", resourceCulture);
            }
        }
        
        internal static string LABEL_FILE_NAME {
            get {
                return ResourceManager.GetString("LABEL_FILE_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_ARCHIVE_DESTINATION {
            get {
                return ResourceManager.GetString("LABEL_FINISH_ARCHIVE_DESTINATION", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_ARCHIVE_LOCATIONS {
            get {
                return ResourceManager.GetString("LABEL_FINISH_ARCHIVE_LOCATIONS", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_ARCHIVE_SOURCE {
            get {
                return ResourceManager.GetString("LABEL_FINISH_ARCHIVE_SOURCE", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_BACKUP_FILE_INDEPENDENT {
            get {
                return ResourceManager.GetString("LABEL_FINISH_BACKUP_FILE_INDEPENDENT", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_BACKUP_FILE_LIMIT {
            get {
                return ResourceManager.GetString("LABEL_FINISH_BACKUP_FILE_LIMIT", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_COMPRESSION_LEVEL {
            get {
                return ResourceManager.GetString("LABEL_FINISH_COMPRESSION_LEVEL", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_CONSOLIDATE_INCREMENTALS {
            get {
                return ResourceManager.GetString("LABEL_FINISH_CONSOLIDATE_INCREMENTALS", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_DISABLE_SMARTSECTOR_COPYING {
            get {
                return ResourceManager.GetString("LABEL_FINISH_DISABLE_SMARTSECTOR_COPYING", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_DRIVES_AND_BACKUP_LOC {
            get {
                return ResourceManager.GetString("LABEL_FINISH_DRIVES_AND_BACKUP_LOC", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_ENCRYPTION_LEVEL {
            get {
                return ResourceManager.GetString("LABEL_FINISH_ENCRYPTION_LEVEL", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_HIR_ENABLED {
            get {
                return ResourceManager.GetString("LABEL_FINISH_HIR_ENABLED", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_HIR_NOT_ENABLED {
            get {
                return ResourceManager.GetString("LABEL_FINISH_HIR_NOT_ENABLED", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_IGNORE_BAD_SECTORS {
            get {
                return ResourceManager.GetString("LABEL_FINISH_IGNORE_BAD_SECTORS", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_JOB_HIR_ENABLED {
            get {
                return ResourceManager.GetString("LABEL_FINISH_JOB_HIR_ENABLED", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_JOB_NAME {
            get {
                return ResourceManager.GetString("LABEL_FINISH_JOB_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_MAX_FILE_SIZE {
            get {
                return ResourceManager.GetString("LABEL_FINISH_MAX_FILE_SIZE", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_NOTE {
            get {
                return ResourceManager.GetString("LABEL_FINISH_NOTE", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_PERFORM_FULL_VSS_BACKUP {
            get {
                return ResourceManager.GetString("LABEL_FINISH_PERFORM_FULL_VSS_BACKUP", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_USE_PASSWORD {
            get {
                return ResourceManager.GetString("LABEL_FINISH_USE_PASSWORD", resourceCulture);
            }
        }
        
        internal static string LABEL_FINISH_VERIFY_BACKUP_FILES {
            get {
                return ResourceManager.GetString("LABEL_FINISH_VERIFY_BACKUP_FILES", resourceCulture);
            }
        }
        
        internal static string LABEL_FOLDER_FOR_RPC {
            get {
                return ResourceManager.GetString("LABEL_FOLDER_FOR_RPC", resourceCulture);
            }
        }
        
        internal static string LABEL_FTP_CONNECTION_METHOD {
            get {
                return ResourceManager.GetString("LABEL_FTP_CONNECTION_METHOD", resourceCulture);
            }
        }
        
        internal static string LABEL_FTP_DEFAULTPORT {
            get {
                return ResourceManager.GetString("LABEL_FTP_DEFAULTPORT", resourceCulture);
            }
        }
        
        internal static string LABEL_FTP_RETRY_COUNT {
            get {
                return ResourceManager.GetString("LABEL_FTP_RETRY_COUNT", resourceCulture);
            }
        }
        
        internal static string LABEL_FTP_TIMEOUT {
            get {
                return ResourceManager.GetString("LABEL_FTP_TIMEOUT", resourceCulture);
            }
        }
        
        internal static string LABEL_FULL_SCHEDULE_DESC {
            get {
                return ResourceManager.GetString("LABEL_FULL_SCHEDULE_DESC", resourceCulture);
            }
        }
        
        internal static string LABEL_GENERAL {
            get {
                return ResourceManager.GetString("LABEL_GENERAL", resourceCulture);
            }
        }
        
        internal static string LABEL_GROUP_LOGON_CREDENTIALS {
            get {
                return ResourceManager.GetString("LABEL_GROUP_LOGON_CREDENTIALS", resourceCulture);
            }
        }
        
        internal static string LABEL_GROUP_OPTIONAL_PARAMS {
            get {
                return ResourceManager.GetString("LABEL_GROUP_OPTIONAL_PARAMS", resourceCulture);
            }
        }
        
        internal static string LABEL_HIDE_ERRORS_AND_WARNINGS {
            get {
                return ResourceManager.GetString("LABEL_HIDE_ERRORS_AND_WARNINGS", resourceCulture);
            }
        }
        
        internal static string LABEL_HIGH {
            get {
                return ResourceManager.GetString("LABEL_HIGH", resourceCulture);
            }
        }
        
        internal static string LABEL_HOST_NAME {
            get {
                return ResourceManager.GetString("LABEL_HOST_NAME", resourceCulture);
            }
        }
    }
}
