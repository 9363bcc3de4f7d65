namespace Alvovio.VPro.VProUI {
    internal partial class Strings {
        
        internal static string RB_IMAGEJOBTYPEFORM_INCREMENTAL {
            get {
                return ResourceManager.GetString("RB_IMAGEJOBTYPEFORM_INCREMENTAL", resourceCulture);
            }
        }
        
        internal static string RB_RECOVER_USE_SELECTED {
            get {
                return ResourceManager.GetString("RB_RECOVER_USE_SELECTED", resourceCulture);
            }
        }
        
        internal static string RB_RESTORE_OPTIONS_LOGICALPARTITION {
            get {
                return ResourceManager.GetString("RB_RESTORE_OPTIONS_LOGICALPARTITION", resourceCulture);
            }
        }
        
        internal static string RB_RESTORE_OPTIONS_PRIMARYPARTITION {
            get {
                return ResourceManager.GetString("RB_RESTORE_OPTIONS_PRIMARYPARTITION", resourceCulture);
            }
        }
        
        internal static string RB_SELECT_RECOVERY_POINT_BY_DATE {
            get {
                return ResourceManager.GetString("RB_SELECT_RECOVERY_POINT_BY_DATE", resourceCulture);
            }
        }
        
        internal static string RB_SHOW_ALL_MSG {
            get {
                return ResourceManager.GetString("RB_SHOW_ALL_MSG", resourceCulture);
            }
        }
        
        internal static string RB_SHOW_ERR_MSG {
            get {
                return ResourceManager.GetString("RB_SHOW_ERR_MSG", resourceCulture);
            }
        }
        
        internal static string RB_SNMP_VERSION1 {
            get {
                return ResourceManager.GetString("RB_SNMP_VERSION1", resourceCulture);
            }
        }
        
        internal static string RB_SNMP_VERSION2 {
            get {
                return ResourceManager.GetString("RB_SNMP_VERSION2", resourceCulture);
            }
        }
        
        internal static string RBTN_CUSTOM_SELECTION_VOLUME {
            get {
                return ResourceManager.GetString("RBTN_CUSTOM_SELECTION_VOLUME", resourceCulture);
            }
        }
        
        internal static string RBTN_IGNORE_VOLUME {
            get {
                return ResourceManager.GetString("RBTN_IGNORE_VOLUME", resourceCulture);
            }
        }
        
        internal static string RBTN_INCLUDE_VOLUME {
            get {
                return ResourceManager.GetString("RBTN_INCLUDE_VOLUME", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_1 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_1", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_10 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_10", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_11 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_11", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_12 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_12", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_13 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_13", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_14 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_14", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_15 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_15", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_16 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_16", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_17 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_17", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_18 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_18", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_19 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_19", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_2 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_2", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_20 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_20", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_21 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_21", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_22 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_22", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_23 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_23", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_24 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_24", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_25 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_25", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_26 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_26", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_27 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_27", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_28 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_28", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_29 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_29", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_3 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_3", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_30 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_30", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_31 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_31", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_4 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_4", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_5 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_5", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_6 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_6", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_7 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_7", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_8 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_8", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_9 {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_9", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DAYS_OF_MONTH_LAST {
            get {
                return ResourceManager.GetString("SCHEDULE_DAYS_OF_MONTH_LAST", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DESCRIPTION_FORMAT_NEXT_RUN {
            get {
                return ResourceManager.GetString("SCHEDULE_DESCRIPTION_FORMAT_NEXT_RUN", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_DESCRIPTION_FORMAT2 {
            get {
                return ResourceManager.GetString("SCHEDULE_DESCRIPTION_FORMAT2", resourceCulture);
            }
        }
        
        internal static string SCHEDULE_TYPE_BASE {
            get {
                return ResourceManager.GetString("SCHEDULE_TYPE_BASE", resourceCulture);
            }
        }
        
        internal static string SHORT_NAME_EVENT_LOG_NOTIFICATION {
            get {
                return ResourceManager.GetString("SHORT_NAME_EVENT_LOG_NOTIFICATION", resourceCulture);
            }
        }
        
        internal static string SHORT_NAME_LOG_FILE_NOTIFICATION {
            get {
                return ResourceManager.GetString("SHORT_NAME_LOG_FILE_NOTIFICATION", resourceCulture);
            }
        }
        
        internal static string SHORT_NAME_SMTP_EMAIL_NOTIFICATION {
            get {
                return ResourceManager.GetString("SHORT_NAME_SMTP_EMAIL_NOTIFICATION", resourceCulture);
            }
        }
        
        internal static string SHORT_NAME_SNMP_TRAPS {
            get {
                return ResourceManager.GetString("SHORT_NAME_SNMP_TRAPS", resourceCulture);
            }
        }
        
        internal static string SIZE_MB {
            get {
                return ResourceManager.GetString("SIZE_MB", resourceCulture);
            }
        }
        
        internal static string SSRB_TITLE {
            get {
                return ResourceManager.GetString("SSRB_TITLE", resourceCulture);
            }
        }
        
        internal static string SSRO_TITLE {
            get {
                return ResourceManager.GetString("SSRO_TITLE", resourceCulture);
            }
        }
        
        internal static string STATUS_CONNECTING {
            get {
                return ResourceManager.GetString("STATUS_CONNECTING", resourceCulture);
            }
        }
        
        internal static string STATUS_CONNECTING_TO_AGENT_ON {
            get {
                return ResourceManager.GetString("STATUS_CONNECTING_TO_AGENT_ON", resourceCulture);
            }
        }
        
        internal static string STATUS_ERROR {
            get {
                return ResourceManager.GetString("STATUS_ERROR", resourceCulture);
            }
        }
        
        internal static string STATUS_READING_BACKUP_JOB_INFO {
            get {
                return ResourceManager.GetString("STATUS_READING_BACKUP_JOB_INFO", resourceCulture);
            }
        }
        
        internal static string STATUS_READING_BACKUP_LOCATION_INFO {
            get {
                return ResourceManager.GetString("STATUS_READING_BACKUP_LOCATION_INFO", resourceCulture);
            }
        }
        
        internal static string STATUS_READING_DRIVE_INFO {
            get {
                return ResourceManager.GetString("STATUS_READING_DRIVE_INFO", resourceCulture);
            }
        }
        
        internal static string STATUS_READING_LICENSE_INFO {
            get {
                return ResourceManager.GetString("STATUS_READING_LICENSE_INFO", resourceCulture);
            }
        }
        
        internal static string STATUS_RETRIEVING {
            get {
                return ResourceManager.GetString("STATUS_RETRIEVING", resourceCulture);
            }
        }
        
        internal static string STATUS_RETRIEVING_INFO {
            get {
                return ResourceManager.GetString("STATUS_RETRIEVING_INFO", resourceCulture);
            }
        }
        
        internal static string STATUS_STARTCONNECTION {
            get {
                return ResourceManager.GetString("STATUS_STARTCONNECTION", resourceCulture);
            }
        }
        
        internal static string STATUS_STARTCONNECTION_PERMISSION {
            get {
                return ResourceManager.GetString("STATUS_STARTCONNECTION_PERMISSION", resourceCulture);
            }
        }
        
        internal static string STR_ACTIVE_DIRECTORY_VOLUMES {
            get {
                return ResourceManager.GetString("STR_ACTIVE_DIRECTORY_VOLUMES", resourceCulture);
            }
        }
        
        internal static string STR_EXCHANGE_SERVER_MESSAGE {
            get {
                return ResourceManager.GetString("STR_EXCHANGE_SERVER_MESSAGE", resourceCulture);
            }
        }
        
        internal static string STR_LICENSE_EXPIRED {
            get {
                return ResourceManager.GetString("STR_LICENSE_EXPIRED", resourceCulture);
            }
        }
        
        internal static string STR_NTBACKUPINSTRUCTIONS_PARA1_LINE1 {
            get {
                return ResourceManager.GetString("STR_NTBACKUPINSTRUCTIONS_PARA1_LINE1", resourceCulture);
            }
        }
        
        internal static string STR_NTBACKUPINSTRUCTIONS_PARA2_LINE1 {
            get {
                return ResourceManager.GetString("STR_NTBACKUPINSTRUCTIONS_PARA2_LINE1", resourceCulture);
            }
        }

        internal static string STR_NTBACKUPINSTRUCTIONS_PARA2_LINE2 {
            get {
                return ResourceManager.GetString("STR_NTBACKUPINSTRUCTIONS_PARA2_LINE2", resourceCulture);
            }
        }

        internal static string STR_NTBACKUPINSTRUCTIONS_PARA2_LINE3 {
            get {
                return ResourceManager.GetString("STR_NTBACKUPINSTRUCTIONS_PARA2_LINE3", resourceCulture);
            }
        }
        
        internal static string STR_NTBACKUPINSTRUCTIONS_PARA2_LINE4 {
            get {
                return ResourceManager.GetString("STR_NTBACKUPINSTRUCTIONS_PARA2_LINE4", resourceCulture);
            }
        }
        
        internal static string STR_NTBACKUPINSTRUCTIONS_PARA3_LINE1 {
            get {
                return ResourceManager.GetString("STR_NTBACKUPINSTRUCTIONS_PARA3_LINE1", resourceCulture);
            }
        }
        
        internal static string STR_NTBACKUPINSTRUCTIONS_SUBTITLE1 {
            get {
                return ResourceManager.GetString("STR_NTBACKUPINSTRUCTIONS_SUBTITLE1", resourceCulture);
            }
        }
        
        internal static string STR_NTBACKUPINSTRUCTIONS_SUBTITLE2 {
            get {
                return ResourceManager.GetString("STR_NTBACKUPINSTRUCTIONS_SUBTITLE2", resourceCulture);
            }
        }
        
        internal static string STR_NTBACKUPINSTRUCTIONS_SUBTITLE3 {
            get {
                return ResourceManager.GetString("STR_NTBACKUPINSTRUCTIONS_SUBTITLE3", resourceCulture);
            }
        }
        
        internal static string STR_NTBACKUPINSTRUCTIONS_TITLE {
            get {
                return ResourceManager.GetString("STR_NTBACKUPINSTRUCTIONS_TITLE", resourceCulture);
            }
        }
        
        internal static string STR_RECOMMENDED {
            get {
                return ResourceManager.GetString("STR_RECOMMENDED", resourceCulture);
            }
        }
        
        internal static string STR_TRIAL_LICENSE {
            get {
                return ResourceManager.GetString("STR_TRIAL_LICENSE", resourceCulture);
            }
        }
        
        internal static string STR_TRIAL_VERSION {
            get {
                return ResourceManager.GetString("STR_TRIAL_VERSION", resourceCulture);
            }
        }
        
        internal static string TAB_AGENTPP_DEFAULTS {
            get {
                return ResourceManager.GetString("TAB_AGENTPP_DEFAULTS", resourceCulture);
            }
        }
        
        internal static string TAB_AGENTPP_DESTINATIONS {
            get {
                return ResourceManager.GetString("TAB_AGENTPP_DESTINATIONS", resourceCulture);
            }
        }
        
        internal static string TAB_AGENTPP_NOTIFICATIONS {
            get {
                return ResourceManager.GetString("TAB_AGENTPP_NOTIFICATIONS", resourceCulture);
            }
        }
        
        internal static string TAB_AGENTPP_PERFORMANCE {
            get {
                return ResourceManager.GetString("TAB_AGENTPP_PERFORMANCE", resourceCulture);
            }
        }
        
        internal static string TAB_EXTERNAL_DEVICES {
            get {
                return ResourceManager.GetString("TAB_EXTERNAL_DEVICES", resourceCulture);
            }
        }
        
        internal static string TAB_GENERAL {
            get {
                return ResourceManager.GetString("TAB_GENERAL", resourceCulture);
            }
        }
        
        internal static string TAB_OPTIONS_DEFAULT {
            get {
                return ResourceManager.GetString("TAB_OPTIONS_DEFAULT", resourceCulture);
            }
        }
        
        internal static string TAB_THREATCON_RESPONSE {
            get {
                return ResourceManager.GetString("TAB_THREATCON_RESPONSE", resourceCulture);
            }
        }
        
        internal static string TAG__NESTED_SVHD_MESSAGE {
            get {
                return ResourceManager.GetString("TAG__NESTED_SVHD_MESSAGE", resourceCulture);
            }
        }
        
        internal static string TAG__SVHD_MESSAGE {
            get {
                return ResourceManager.GetString("TAG__SVHD_MESSAGE", resourceCulture);
            }
        }
        
        internal static string TAG_ACTIVE_DIRECTORY_VOLUME_PAIR {
            get {
                return ResourceManager.GetString("TAG_ACTIVE_DIRECTORY_VOLUME_PAIR", resourceCulture);
            }
        }
        
        internal static string TAG_BOOT_CONFIGURATION_DATA_VOLUME_PAIR {
            get {
                return ResourceManager.GetString("TAG_BOOT_CONFIGURATION_DATA_VOLUME_PAIR", resourceCulture);
            }
        }
        
        internal static string TAG_CLUSTER_SHARED_VOLUMES {
            get {
                return ResourceManager.GetString("TAG_CLUSTER_SHARED_VOLUMES", resourceCulture);
            }
        }
        
        internal static string TAG_EXCHANGE_SERVER_VOLUME_PAIR {
            get {
                return ResourceManager.GetString("TAG_EXCHANGE_SERVER_VOLUME_PAIR", resourceCulture);
            }
        }
        
        internal static string TAG_HYPER_V_SERVER_VOLUME_PAIR {
            get {
                return ResourceManager.GetString("TAG_HYPER_V_SERVER_VOLUME_PAIR", resourceCulture);
            }
        }
        
        internal static string TB_COPYVOLUME_WELCOME_INTRO {
            get {
                return ResourceManager.GetString("TB_COPYVOLUME_WELCOME_INTRO", resourceCulture);
            }
        }
        
        internal static string TB_CREATEIMAGE_WELCOME_INTRO {
            get {
                return ResourceManager.GetString("TB_CREATEIMAGE_WELCOME_INTRO", resourceCulture);
            }
        }
        
        internal static string TB_RESTORE_WELCOME_INTRO {
            get {
                return ResourceManager.GetString("TB_RESTORE_WELCOME_INTRO", resourceCulture);
            }
        }
        
        internal static string TB_RESTORE_WELCOME_WARNING {
            get {
                return ResourceManager.GetString("TB_RESTORE_WELCOME_WARNING", resourceCulture);
            }
        }
        
        internal static string TEXT_OFFSITE_COPY_INTRO {
            get {
                return ResourceManager.GetString("TEXT_OFFSITE_COPY_INTRO", resourceCulture);
            }
        }
        
        internal static string TITLE_ADD_DRIVER {
            get {
                return ResourceManager.GetString("TITLE_ADD_DRIVER", resourceCulture);
            }
        }
        
        internal static string TITLE_ADD_FILE_TYPE {
            get {
                return ResourceManager.GetString("TITLE_ADD_FILE_TYPE", resourceCulture);
            }
        }
        
        internal static string TITLE_ADD_FOLDER {
            get {
                return ResourceManager.GetString("TITLE_ADD_FOLDER", resourceCulture);
            }
        }
        
        internal static string TITLE_ADD_OPENSTORAGE_PLUGIN {
            get {
                return ResourceManager.GetString("TITLE_ADD_OPENSTORAGE_PLUGIN", resourceCulture);
            }
        }
        
        internal static string TITLE_ADD_PROTECTION {
            get {
                return ResourceManager.GetString("TITLE_ADD_PROTECTION", resourceCulture);
            }
        }
        
        internal static string TITLE_ADDCOMPUTERSFORM {
            get {
                return ResourceManager.GetString("TITLE_ADDCOMPUTERSFORM", resourceCulture);
            }
        }
        
        internal static string TITLE_BACKUP_PROPERTIES {
            get {
                return ResourceManager.GetString("TITLE_BACKUP_PROPERTIES", resourceCulture);
            }
        }
        
        internal static string TITLE_BACKUPS_FILE_NAME {
            get {
                return ResourceManager.GetString("TITLE_BACKUPS_FILE_NAME", resourceCulture);
            }
        }
        
        internal static string TITLE_BROWSE_FOR_FOLDER {
            get {
                return ResourceManager.GetString("TITLE_BROWSE_FOR_FOLDER", resourceCulture);
            }
        }
        
        internal static string TITLE_BROWSE_OPEN_STORAGE_DESTINATION {
            get {
                return ResourceManager.GetString("TITLE_BROWSE_OPEN_STORAGE_DESTINATION", resourceCulture);
            }
        }
        
        internal static string TITLE_BROWSE_OPEN_STORAGE_FILE {
            get {
                return ResourceManager.GetString("TITLE_BROWSE_OPEN_STORAGE_FILE", resourceCulture);
            }
        }
        
        internal static string TITLE_CANCEL {
            get {
                return ResourceManager.GetString("TITLE_CANCEL", resourceCulture);
            }
        }
        
        internal static string TITLE_CHANGE_THREATCON {
            get {
                return ResourceManager.GetString("TITLE_CHANGE_THREATCON", resourceCulture);
            }
        }
        
        internal static string TITLE_CONVERSION_PROPERTIES {
            get {
                return ResourceManager.GetString("TITLE_CONVERSION_PROPERTIES", resourceCulture);
            }
        }
        
        internal static string TITLE_CUSTOM_SRD_TEST {
            get {
                return ResourceManager.GetString("TITLE_CUSTOM_SRD_TEST", resourceCulture);
            }
        }
        
        internal static string TITLE_DEPLOY_AGENT {
            get {
                return ResourceManager.GetString("TITLE_DEPLOY_AGENT", resourceCulture);
            }
        }
        
        internal static string TITLE_DRIVES_FILE_NAME {
            get {
                return ResourceManager.GetString("TITLE_DRIVES_FILE_NAME", resourceCulture);
            }
        }
        
        internal static string TITLE_EDIT_BASE_SCHEDULE {
            get {
                return ResourceManager.GetString("TITLE_EDIT_BASE_SCHEDULE", resourceCulture);
            }
        }
        
        internal static string TITLE_EDIT_FILE {
            get {
                return ResourceManager.GetString("TITLE_EDIT_FILE", resourceCulture);
            }
        }
        
        internal static string TITLE_EDIT_FILE_TYPE {
            get {
                return ResourceManager.GetString("TITLE_EDIT_FILE_TYPE", resourceCulture);
            }
        }
        
        internal static string TITLE_EDIT_FOLDER {
            get {
                return ResourceManager.GetString("TITLE_EDIT_FOLDER", resourceCulture);
            }
        }
        
        internal static string TITLE_ERROR {
            get {
                return ResourceManager.GetString("TITLE_ERROR", resourceCulture);
            }
        }
        
        internal static string TITLE_EVENT_TRIGGERS {
            get {
                return ResourceManager.GetString("TITLE_EVENT_TRIGGERS", resourceCulture);
            }
        }
        
        internal static string TITLE_EXPLORE_RESTORE_POINT {
            get {
                return ResourceManager.GetString("TITLE_EXPLORE_RESTORE_POINT", resourceCulture);
            }
        }
        
        internal static string TITLE_EXTENSION_CATEGORIES {
            get {
                return ResourceManager.GetString("TITLE_EXTENSION_CATEGORIES", resourceCulture);
            }
        }
        
        internal static string TITLE_EXTENSION_DESCRIPTION {
            get {
                return ResourceManager.GetString("TITLE_EXTENSION_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string TITLE_EXTERNAL_DRIVES {
            get {
                return ResourceManager.GetString("TITLE_EXTERNAL_DRIVES", resourceCulture);
            }
        }
        
        internal static string TITLE_EXTERNAL_DRIVES_DESCRIPTION {
            get {
                return ResourceManager.GetString("TITLE_EXTERNAL_DRIVES_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string TITLE_GOOGLEDESKTOP {
            get {
                return ResourceManager.GetString("TITLE_GOOGLEDESKTOP", resourceCulture);
            }
        }
        
        internal static string TITLE_GOOGLEDESKTOP_DESC {
            get {
                return ResourceManager.GetString("TITLE_GOOGLEDESKTOP_DESC", resourceCulture);
            }
        }
        
        internal static string TITLE_GROUP_MANAGEMENT {
            get {
                return ResourceManager.GetString("TITLE_GROUP_MANAGEMENT", resourceCulture);
            }
        }
        
        internal static string TITLE_HISTORY_FILE_NAME {
            get {
                return ResourceManager.GetString("TITLE_HISTORY_FILE_NAME", resourceCulture);
            }
        }
        
        internal static string TITLE_IMPORT_DESTINATION {
            get {
                return ResourceManager.GetString("TITLE_IMPORT_DESTINATION", resourceCulture);
            }
        }
        
        internal static string TITLE_INFORMATION {
            get {
                return ResourceManager.GetString("TITLE_INFORMATION", resourceCulture);
            }
        }
        
        internal static string TITLE_LOG_FILE_NOTIFICATION_PROP {
            get {
                return ResourceManager.GetString("TITLE_LOG_FILE_NOTIFICATION_PROP", resourceCulture);
            }
        }
        
        internal static string TITLE_LOR_TEST {
            get {
                return ResourceManager.GetString("TITLE_LOR_TEST", resourceCulture);
            }
        }
        
        internal static string TITLE_NAME_EXTERNAL_DRIVE {
            get {
                return ResourceManager.GetString("TITLE_NAME_EXTERNAL_DRIVE", resourceCulture);
            }
        }
        
        internal static string TITLE_NETWORK_DESTINATION {
            get {
                return ResourceManager.GetString("TITLE_NETWORK_DESTINATION", resourceCulture);
            }
        }
        
        internal static string TITLE_OFFSITE_COPY {
            get {
                return ResourceManager.GetString("TITLE_OFFSITE_COPY", resourceCulture);
            }
        }
        
        internal static string TITLE_OFFSITE_COPY_SETTINGS {
            get {
                return ResourceManager.GetString("TITLE_OFFSITE_COPY_SETTINGS", resourceCulture);
            }
        }
        
        internal static string TITLE_OPEN_STORAGE_DESTINATION {
            get {
                return ResourceManager.GetString("TITLE_OPEN_STORAGE_DESTINATION", resourceCulture);
            }
        }
        
        internal static string TITLE_OPTIONS {
            get {
                return ResourceManager.GetString("TITLE_OPTIONS", resourceCulture);
            }
        }
        
        internal static string TITLE_OPTIONS_DEFAULT_SETTINGS {
            get {
                return ResourceManager.GetString("TITLE_OPTIONS_DEFAULT_SETTINGS", resourceCulture);
            }
        }
        
        internal static string TITLE_OPTIONS_DEFAULT_SETTINGS_DESC {
            get {
                return ResourceManager.GetString("TITLE_OPTIONS_DEFAULT_SETTINGS_DESC", resourceCulture);
            }
        }
        
        internal static string TITLE_REMOVE_CONVERSION {
            get {
                return ResourceManager.GetString("TITLE_REMOVE_CONVERSION", resourceCulture);
            }
        }
        
        internal static string TITLE_REMOVE_DRIVER {
            get {
                return ResourceManager.GetString("TITLE_REMOVE_DRIVER", resourceCulture);
            }
        }
        
        internal static string TITLE_REMOVE_GROUP {
            get {
                return ResourceManager.GetString("TITLE_REMOVE_GROUP", resourceCulture);
            }
        }
        
        internal static string TITLE_REMOVE_OPEN_STORAGE_PLUGIN {
            get {
                return ResourceManager.GetString("TITLE_REMOVE_OPEN_STORAGE_PLUGIN", resourceCulture);
            }
        }
        
        internal static string TITLE_REMOVE_PROTECTION {
            get {
                return ResourceManager.GetString("TITLE_REMOVE_PROTECTION", resourceCulture);
            }
        }
        
        internal static string TITLE_REMOVING_LOR {
            get {
                return ResourceManager.GetString("TITLE_REMOVING_LOR", resourceCulture);
            }
        }
        
        internal static string TITLE_RENAME_RECOVERY_POINT {
            get {
                return ResourceManager.GetString("TITLE_RENAME_RECOVERY_POINT", resourceCulture);
            }
        }
        
        internal static string TITLE_RENAME_RECOVERY_POINTS {
            get {
                return ResourceManager.GetString("TITLE_RENAME_RECOVERY_POINTS", resourceCulture);
            }
        }
        
        internal static string TITLE_RESET_DRIVER_LIST {
            get {
                return ResourceManager.GetString("TITLE_RESET_DRIVER_LIST", resourceCulture);
            }
        }
        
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
        
        internal static string TITLE_ALVOVIO_THREATCON {
            get {
                return ResourceManager.GetString("TITLE_ALVOVIO_THREATCON", resourceCulture);
            }
        }
    }
}
