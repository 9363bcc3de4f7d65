namespace Alvovio.VPro.VProUI {
    internal partial class Strings {

        internal static string LABEL_SETUP_LIGHTSOUT_TITLE {
            get {
                return ResourceManager.GetString("LABEL_SETUP_LIGHTSOUT_TITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_SHOW_ADVANCED_PAGE {
            get {
                return ResourceManager.GetString("LABEL_SHOW_ADVANCED_PAGE", resourceCulture);
            }
        }
        
        internal static string LABEL_SHOW_ERRORS_AND_WARNINGS {
            get {
                return ResourceManager.GetString("LABEL_SHOW_ERRORS_AND_WARNINGS", resourceCulture);
            }
        }
        
        internal static string LABEL_SIZE_MB {
            get {
                return ResourceManager.GetString("LABEL_SIZE_MB", resourceCulture);
            }
        }
        
        internal static string LABEL_SLOW {
            get {
                return ResourceManager.GetString("LABEL_SLOW", resourceCulture);
            }
        }
        
        internal static string LABEL_SNMP_VERSION {
            get {
                return ResourceManager.GetString("LABEL_SNMP_VERSION", resourceCulture);
            }
        }
        
        internal static string LABEL_SOURCE_DRIVE_0 {
            get {
                return ResourceManager.GetString("LABEL_SOURCE_DRIVE_0", resourceCulture);
            }
        }
        
        internal static string LABEL_SPECIFY_WHEN_RUN {
            get {
                return ResourceManager.GetString("LABEL_SPECIFY_WHEN_RUN", resourceCulture);
            }
        }
        
        internal static string LABEL_START_TIME {
            get {
                return ResourceManager.GetString("LABEL_START_TIME", resourceCulture);
            }
        }
        
        internal static string LABEL_STARTUP_OPTIONS_SUBTITLE {
            get {
                return ResourceManager.GetString("LABEL_STARTUP_OPTIONS_SUBTITLE", resourceCulture);
            }
        }
        
        internal static string LABEL_STATUS_DETAILS {
            get {
                return ResourceManager.GetString("LABEL_STATUS_DETAILS", resourceCulture);
            }
        }
        
        internal static string LABEL_SUMMARY_DESCRIPTION {
            get {
                return ResourceManager.GetString("LABEL_SUMMARY_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string LABEL_TIME_BETWEEN_BACKUPS {
            get {
                return ResourceManager.GetString("LABEL_TIME_BETWEEN_BACKUPS", resourceCulture);
            }
        }
        
        internal static string LABEL_TIME_BETWEEN_CONVERSIONS {
            get {
                return ResourceManager.GetString("LABEL_TIME_BETWEEN_CONVERSIONS", resourceCulture);
            }
        }
        
        internal static string LABEL_TOC_GENERATION {
            get {
                return ResourceManager.GetString("LABEL_TOC_GENERATION", resourceCulture);
            }
        }
        
        internal static string LABEL_TOC_GENERATION_NO_COLON {
            get {
                return ResourceManager.GetString("LABEL_TOC_GENERATION_NO_COLON", resourceCulture);
            }
        }
        
        internal static string LABEL_UNIT_SECONDS {
            get {
                return ResourceManager.GetString("LABEL_UNIT_SECONDS", resourceCulture);
            }
        }
        
        internal static string LABEL_USER_NAME {
            get {
                return ResourceManager.GetString("LABEL_USER_NAME", resourceCulture);
            }
        }
        
        internal static string LABEL_USER_NAME_N {
            get {
                return ResourceManager.GetString("LABEL_USER_NAME_N", resourceCulture);
            }
        }
        
        internal static string LABEL_VAC_BYTES {
            get {
                return ResourceManager.GetString("LABEL_VAC_BYTES", resourceCulture);
            }
        }
        
        internal static string LABEL_VAC_CAPACITY {
            get {
                return ResourceManager.GetString("LABEL_VAC_CAPACITY", resourceCulture);
            }
        }
        
        internal static string LABEL_VAC_FREESPACE {
            get {
                return ResourceManager.GetString("LABEL_VAC_FREESPACE", resourceCulture);
            }
        }
        
        internal static string LABEL_VAC_GB {
            get {
                return ResourceManager.GetString("LABEL_VAC_GB", resourceCulture);
            }
        }
        
        internal static string LABEL_VAC_KB {
            get {
                return ResourceManager.GetString("LABEL_VAC_KB", resourceCulture);
            }
        }
        
        internal static string LABEL_VAC_TB {
            get {
                return ResourceManager.GetString("LABEL_VAC_TB", resourceCulture);
            }
        }
        
        internal static string LABEL_VAC_USEDSPACE {
            get {
                return ResourceManager.GetString("LABEL_VAC_USEDSPACE", resourceCulture);
            }
        }
        
        internal static string LABEL_VERIFY_IMAGE {
            get {
                return ResourceManager.GetString("LABEL_VERIFY_IMAGE", resourceCulture);
            }
        }
        
        internal static string LABEL_VMDK_VERSION {
            get {
                return ResourceManager.GetString("LABEL_VMDK_VERSION", resourceCulture);
            }
        }
        
        internal static string LABEL_VOLUMEPROPERTY_FILESYSTEM {
            get {
                return ResourceManager.GetString("LABEL_VOLUMEPROPERTY_FILESYSTEM", resourceCulture);
            }
        }
        
        internal static string LABEL_VOLUMEPROPERTY_LASTIMAGEDATE {
            get {
                return ResourceManager.GetString("LABEL_VOLUMEPROPERTY_LASTIMAGEDATE", resourceCulture);
            }
        }
        
        internal static string LABEL_VOLUMEPROPERTY_VOLUME {
            get {
                return ResourceManager.GetString("LABEL_VOLUMEPROPERTY_VOLUME", resourceCulture);
            }
        }
        
        internal static string LABEL_VOLUMES_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("LABEL_VOLUMES_INSTRUCTIONS", resourceCulture);
            }
        }
        
        internal static string LBL_FILTER_FILES {
            get {
                return ResourceManager.GetString("LBL_FILTER_FILES", resourceCulture);
            }
        }
        
        internal static string LBL_INFO_OPEN_STORAGE_PLUGINS {
            get {
                return ResourceManager.GetString("LBL_INFO_OPEN_STORAGE_PLUGINS", resourceCulture);
            }
        }
        
        internal static string LBL_LOCAL_COMPUTER {
            get {
                return ResourceManager.GetString("LBL_LOCAL_COMPUTER", resourceCulture);
            }
        }
        
        internal static string LBL_RECOVERY_POINT_CREATEDC {
            get {
                return ResourceManager.GetString("LBL_RECOVERY_POINT_CREATEDC", resourceCulture);
            }
        }
        
        internal static string LBL_RECOVERY_POINT_FILENAMEC {
            get {
                return ResourceManager.GetString("LBL_RECOVERY_POINT_FILENAMEC", resourceCulture);
            }
        }
        
        internal static string LBL_SYSTEM_INDEX_FILE_NAME {
            get {
                return ResourceManager.GetString("LBL_SYSTEM_INDEX_FILE_NAME", resourceCulture);
            }
        }
        
        internal static string LBL_VIEW_BY {
            get {
                return ResourceManager.GetString("LBL_VIEW_BY", resourceCulture);
            }
        }
        
        internal static string LIC_CHANGE_PRODUCT_KEY_DESC {
            get {
                return ResourceManager.GetString("LIC_CHANGE_PRODUCT_KEY_DESC", resourceCulture);
            }
        }
        
        internal static string LIC_CHANGE_PRODUCT_KEY_TITLE {
            get {
                return ResourceManager.GetString("LIC_CHANGE_PRODUCT_KEY_TITLE", resourceCulture);
            }
        }
        
        internal static string LIC_LABEL_LOCATION {
            get {
                return ResourceManager.GetString("LIC_LABEL_LOCATION", resourceCulture);
            }
        }
        
        internal static string LIC_LABEL_PRODUCT_KEY {
            get {
                return ResourceManager.GetString("LIC_LABEL_PRODUCT_KEY", resourceCulture);
            }
        }
        
        internal static string LIC_PRODUCT_ACTIVATION_CHANGE_LATER {
            get {
                return ResourceManager.GetString("LIC_PRODUCT_ACTIVATION_CHANGE_LATER", resourceCulture);
            }
        }
        
        internal static string LIC_PRODUCT_ACTIVATION_DESC {
            get {
                return ResourceManager.GetString("LIC_PRODUCT_ACTIVATION_DESC", resourceCulture);
            }
        }
        
        internal static string LIC_PRODUCT_ACTIVATION_GENERIC_DESC {
            get {
                return ResourceManager.GetString("LIC_PRODUCT_ACTIVATION_GENERIC_DESC", resourceCulture);
            }
        }
        
        internal static string LIC_PRODUCT_ACTIVATION_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("LIC_PRODUCT_ACTIVATION_INSTRUCTIONS", resourceCulture);
            }
        }
        
        internal static string LIC_PRODUCT_ACTIVATION_REMINDER {
            get {
                return ResourceManager.GetString("LIC_PRODUCT_ACTIVATION_REMINDER", resourceCulture);
            }
        }
        
        internal static string LIC_PRODUCT_ACTIVATION_THANK_YOU {
            get {
                return ResourceManager.GetString("LIC_PRODUCT_ACTIVATION_THANK_YOU", resourceCulture);
            }
        }
        
        internal static string LIC_PRODUCT_ACTIVATION_TITLE {
            get {
                return ResourceManager.GetString("LIC_PRODUCT_ACTIVATION_TITLE", resourceCulture);
            }
        }
        
        internal static string LIC_PRODUCT_ACTIVATION_TRIAL_DESC {
            get {
                return ResourceManager.GetString("LIC_PRODUCT_ACTIVATION_TRIAL_DESC", resourceCulture);
            }
        }
        
        internal static string LIC_PRODUCT_EXPIRED_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("LIC_PRODUCT_EXPIRED_INSTRUCTIONS", resourceCulture);
            }
        }
        
        internal static string LIC_PRODUCT_EXPIRED_REMINDER {
            get {
                return ResourceManager.GetString("LIC_PRODUCT_EXPIRED_REMINDER", resourceCulture);
            }
        }
        
        internal static string LIC_PRODUCT_LICENSED_THANK_YOU {
            get {
                return ResourceManager.GetString("LIC_PRODUCT_LICENSED_THANK_YOU", resourceCulture);
            }
        }
        
        internal static string LIC_PRODUCT_UPGRADE_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("LIC_PRODUCT_UPGRADE_INSTRUCTIONS", resourceCulture);
            }
        }
        
        internal static string LIC_PRODUCT_UPGRADE_REMINDER {
            get {
                return ResourceManager.GetString("LIC_PRODUCT_UPGRADE_REMINDER", resourceCulture);
            }
        }
        
        internal static string LIC_PRODUCT_UPGRADED_THANK_YOU {
            get {
                return ResourceManager.GetString("LIC_PRODUCT_UPGRADED_THANK_YOU", resourceCulture);
            }
        }
        
        internal static string LIC_RADIO_ACTIVATE_LATER {
            get {
                return ResourceManager.GetString("LIC_RADIO_ACTIVATE_LATER", resourceCulture);
            }
        }
        
        internal static string LIC_RADIO_ACTIVATE_LATER_NO_DAYS {
            get {
                return ResourceManager.GetString("LIC_RADIO_ACTIVATE_LATER_NO_DAYS", resourceCulture);
            }
        }
        
        internal static string LIC_RADIO_CHANGE_LATER {
            get {
                return ResourceManager.GetString("LIC_RADIO_CHANGE_LATER", resourceCulture);
            }
        }
        
        internal static string LIC_RADIO_DIFFERENT_KEY {
            get {
                return ResourceManager.GetString("LIC_RADIO_DIFFERENT_KEY", resourceCulture);
            }
        }
        
        internal static string LIC_RADIO_HAVE_KEY {
            get {
                return ResourceManager.GetString("LIC_RADIO_HAVE_KEY", resourceCulture);
            }
        }
        
        internal static string LIC_RADIO_HAVE_LICENSE {
            get {
                return ResourceManager.GetString("LIC_RADIO_HAVE_LICENSE", resourceCulture);
            }
        }
        
        internal static string LIC_RADIO_INSTALL_LATER {
            get {
                return ResourceManager.GetString("LIC_RADIO_INSTALL_LATER", resourceCulture);
            }
        }
        
        internal static string LIC_RADIO_INSTALL_LATER_NO_DAYS {
            get {
                return ResourceManager.GetString("LIC_RADIO_INSTALL_LATER_NO_DAYS", resourceCulture);
            }
        }
        
        internal static string LIC_TITLE_ACTIVATE_LATER {
            get {
                return ResourceManager.GetString("LIC_TITLE_ACTIVATE_LATER", resourceCulture);
            }
        }
        
        internal static string LIC_TITLE_CHANGE_LATER {
            get {
                return ResourceManager.GetString("LIC_TITLE_CHANGE_LATER", resourceCulture);
            }
        }
        
        internal static string LIC_TITLE_INSTALL_LATER {
            get {
                return ResourceManager.GetString("LIC_TITLE_INSTALL_LATER", resourceCulture);
            }
        }
        
        internal static string LIC_TITLE_SUCCESSFULLY_ACTIVATED {
            get {
                return ResourceManager.GetString("LIC_TITLE_SUCCESSFULLY_ACTIVATED", resourceCulture);
            }
        }
        
        internal static string LIC_TITLE_SUCCESSFULLY_LICENSED {
            get {
                return ResourceManager.GetString("LIC_TITLE_SUCCESSFULLY_LICENSED", resourceCulture);
            }
        }
        
        internal static string LICENSE_AGREEMENT_DESC {
            get {
                return ResourceManager.GetString("LICENSE_AGREEMENT_DESC", resourceCulture);
            }
        }
        
        internal static string LICENSE_AGREEMENT_HEADER {
            get {
                return ResourceManager.GetString("LICENSE_AGREEMENT_HEADER", resourceCulture);
            }
        }
        
        internal static string LICENSE_AGREEMENT_RADIO_ACCEPT {
            get {
                return ResourceManager.GetString("LICENSE_AGREEMENT_RADIO_ACCEPT", resourceCulture);
            }
        }
        
        internal static string LICENSE_AGREEMENT_RADIO_DECLINE {
            get {
                return ResourceManager.GetString("LICENSE_AGREEMENT_RADIO_DECLINE", resourceCulture);
            }
        }
        
        internal static string LINK_ADD_ANOTHER_DESTINATION {
            get {
                return ResourceManager.GetString("LINK_ADD_ANOTHER_DESTINATION", resourceCulture);
            }
        }
        
        internal static string LINK_BACKING_UP_HYPERV_SERVER {
            get {
                return ResourceManager.GetString("LINK_BACKING_UP_HYPERV_SERVER", resourceCulture);
            }
        }
        
        internal static string LINK_BASIC_RESTOREFILES {
            get {
                return ResourceManager.GetString("LINK_BASIC_RESTOREFILES", resourceCulture);
            }
        }
        
        internal static string LINK_BROWSE_OPEN_STORAGE {
            get {
                return ResourceManager.GetString("LINK_BROWSE_OPEN_STORAGE", resourceCulture);
            }
        }
        
        internal static string LINK_CHANGE_SCHEDULE {
            get {
                return ResourceManager.GetString("LINK_CHANGE_SCHEDULE", resourceCulture);
            }
        }
        
        internal static string LINK_EDIT_OFFSITE_SETTINGS {
            get {
                return ResourceManager.GetString("LINK_EDIT_OFFSITE_SETTINGS", resourceCulture);
            }
        }
        
        internal static string LINK_HIDE_VOLUMES {
            get {
                return ResourceManager.GetString("LINK_HIDE_VOLUMES", resourceCulture);
            }
        }
        
        internal static string LINK_LABEL_CLICK_TO_CUSTOMIZE_LINK {
            get {
                return ResourceManager.GetString("LINK_LABEL_CLICK_TO_CUSTOMIZE_LINK", resourceCulture);
            }
        }
        
        internal static string LINK_LABEL_DEFAULT_PROTECTION_MONITORING {
            get {
                return ResourceManager.GetString("LINK_LABEL_DEFAULT_PROTECTION_MONITORING", resourceCulture);
            }
        }
        
        internal static string LINK_LABEL_ERROR_PROTECTION_MONITORING {
            get {
                return ResourceManager.GetString("LINK_LABEL_ERROR_PROTECTION_MONITORING", resourceCulture);
            }
        }
        
        internal static string LINK_LABEL_HELP_ME_CHOOSE {
            get {
                return ResourceManager.GetString("LINK_LABEL_HELP_ME_CHOOSE", resourceCulture);
            }
        }
        
        internal static string LINK_LABEL_IGNORE_PROTECTION_MONITORING {
            get {
                return ResourceManager.GetString("LINK_LABEL_IGNORE_PROTECTION_MONITORING", resourceCulture);
            }
        }
        
        internal static string LINK_MANAGE_GROUPS {
            get {
                return ResourceManager.GetString("LINK_MANAGE_GROUPS", resourceCulture);
            }
        }
        
        internal static string LINK_NOTE_TO_CUSTOMIZE {
            get {
                return ResourceManager.GetString("LINK_NOTE_TO_CUSTOMIZE", resourceCulture);
            }
        }
        
        internal static string LINK_RENAME_RECOVERY_POINTS {
            get {
                return ResourceManager.GetString("LINK_RENAME_RECOVERY_POINTS", resourceCulture);
            }
        }
        
        internal static string LINK_SELECT_TRIGGERS {
            get {
                return ResourceManager.GetString("LINK_SELECT_TRIGGERS", resourceCulture);
            }
        }
        
        internal static string LINK_SHOW_VOLUMES {
            get {
                return ResourceManager.GetString("LINK_SHOW_VOLUMES", resourceCulture);
            }
        }
        
        internal static string LINK_TELL_ME_MORE_EXCHANGE {
            get {
                return ResourceManager.GetString("LINK_TELL_ME_MORE_EXCHANGE", resourceCulture);
            }
        }
        
        internal static string LINK_THREATCON_WEB_PAGE_URL {
            get {
                return ResourceManager.GetString("LINK_THREATCON_WEB_PAGE_URL", resourceCulture);
            }
        }
        
        internal static string LINK_USE_ONLY_ONE_DESTINATION {
            get {
                return ResourceManager.GetString("LINK_USE_ONLY_ONE_DESTINATION", resourceCulture);
            }
        }
        
        internal static string LINKLABLE_SHARE_YOUR_IDEAS {
            get {
                return ResourceManager.GetString("LINKLABLE_SHARE_YOUR_IDEAS", resourceCulture);
            }
        }
        
        internal static string LISTBOX_FILE_AND_FOLDER {
            get {
                return ResourceManager.GetString("LISTBOX_FILE_AND_FOLDER", resourceCulture);
            }
        }
        
        internal static string LISTBOX_RECOVERY_POINT {
            get {
                return ResourceManager.GetString("LISTBOX_RECOVERY_POINT", resourceCulture);
            }
        }
        
        internal static string MENU_CLEANUP_HISTORY {
            get {
                return ResourceManager.GetString("MENU_CLEANUP_HISTORY", resourceCulture);
            }
        }
        
        internal static string MENU_COPY_VOLUME {
            get {
                return ResourceManager.GetString("MENU_COPY_VOLUME", resourceCulture);
            }
        }
        
        internal static string MENU_DELETE_SET {
            get {
                return ResourceManager.GetString("MENU_DELETE_SET", resourceCulture);
            }
        }
        
        internal static string MENU_DO_IMAGEJOB {
            get {
                return ResourceManager.GetString("MENU_DO_IMAGEJOB", resourceCulture);
            }
        }
        
        internal static string MENU_EXPLORE {
            get {
                return ResourceManager.GetString("MENU_EXPLORE", resourceCulture);
            }
        }
        
        internal static string MENU_EXPLORE_CONTENTS {
            get {
                return ResourceManager.GetString("MENU_EXPLORE_CONTENTS", resourceCulture);
            }
        }
        
        internal static string MENU_EXPORT {
            get {
                return ResourceManager.GetString("MENU_EXPORT", resourceCulture);
            }
        }
        
        internal static string MENU_FILE {
            get {
                return ResourceManager.GetString("MENU_FILE", resourceCulture);
            }
        }
        
        internal static string MENU_FORGET_VOLUME {
            get {
                return ResourceManager.GetString("MENU_FORGET_VOLUME", resourceCulture);
            }
        }
        
        internal static string MENU_HELP {
            get {
                return ResourceManager.GetString("MENU_HELP", resourceCulture);
            }
        }
        
        internal static string MENU_MODIFY_OFFSITE {
            get {
                return ResourceManager.GetString("MENU_MODIFY_OFFSITE", resourceCulture);
            }
        }
        
        internal static string MENU_MORE_DDD {
            get {
                return ResourceManager.GetString("MENU_MORE_DDD", resourceCulture);
            }
        }
        
        internal static string MENU_MOVE_LOCATION {
            get {
                return ResourceManager.GetString("MENU_MOVE_LOCATION", resourceCulture);
            }
        }
        
        internal static string MENU_PROGRESS_AND_PERFORMANCE {
            get {
                return ResourceManager.GetString("MENU_PROGRESS_AND_PERFORMANCE", resourceCulture);
            }
        }
        
        internal static string MENU_REFRESH {
            get {
                return ResourceManager.GetString("MENU_REFRESH", resourceCulture);
            }
        }
        
        internal static string MENU_REMOVE_CONVERSION {
            get {
                return ResourceManager.GetString("MENU_REMOVE_CONVERSION", resourceCulture);
            }
        }
        
        internal static string MENU_REMOVE_PROTECTION {
            get {
                return ResourceManager.GetString("MENU_REMOVE_PROTECTION", resourceCulture);
            }
        }
        
        internal static string MENU_RESCAN_DISKS {
            get {
                return ResourceManager.GetString("MENU_RESCAN_DISKS", resourceCulture);
            }
        }
        
        internal static string MENU_RESTORE_FILES {
            get {
                return ResourceManager.GetString("MENU_RESTORE_FILES", resourceCulture);
            }
        }
        
        internal static string MENU_RESTORE_VOLUME {
            get {
                return ResourceManager.GetString("MENU_RESTORE_VOLUME", resourceCulture);
            }
        }
        
        internal static string MENU_RUN_BACKUP_WITH_OPTIONS {
            get {
                return ResourceManager.GetString("MENU_RUN_BACKUP_WITH_OPTIONS", resourceCulture);
            }
        }
        
        internal static string MENU_VIEW {
            get {
                return ResourceManager.GetString("MENU_VIEW", resourceCulture);
            }
        }
        
        internal static string MSG_ADD_COMPUTER_NAME {
            get {
                return ResourceManager.GetString("MSG_ADD_COMPUTER_NAME", resourceCulture);
            }
        }
        
        internal static string MSG_ADD_SECOND_OFFSITE_DESTINATION_INFO {
            get {
                return ResourceManager.GetString("MSG_ADD_SECOND_OFFSITE_DESTINATION_INFO", resourceCulture);
            }
        }
        
        internal static string MSG_ADVANCED_OPTIONS {
            get {
                return ResourceManager.GetString("MSG_ADVANCED_OPTIONS", resourceCulture);
            }
        }
        
        internal static string MSG_ALL_DRIVES {
            get {
                return ResourceManager.GetString("MSG_ALL_DRIVES", resourceCulture);
            }
        }
        
        internal static string MSG_ALL_FILES_FILTER {
            get {
                return ResourceManager.GetString("MSG_ALL_FILES_FILTER", resourceCulture);
            }
        }
        
        internal static string MSG_APPS_TRIGGER_BACKUP {
            get {
                return ResourceManager.GetString("MSG_APPS_TRIGGER_BACKUP", resourceCulture);
            }
        }
        
        internal static string MSG_AUTOMATIC_TRIGGER_OFFSITE {
            get {
                return ResourceManager.GetString("MSG_AUTOMATIC_TRIGGER_OFFSITE", resourceCulture);
            }
        }
        
        internal static string MSG_CANNOT_BACKUP_EXFAT {
            get {
                return ResourceManager.GetString("MSG_CANNOT_BACKUP_EXFAT", resourceCulture);
            }
        }
        
        internal static string MSG_CANNOT_COPY_EXFAT {
            get {
                return ResourceManager.GetString("MSG_CANNOT_COPY_EXFAT", resourceCulture);
            }
        }
        
        internal static string MSG_CANNOT_DELETE_VOLUME_CONNECTED {
            get {
                return ResourceManager.GetString("MSG_CANNOT_DELETE_VOLUME_CONNECTED", resourceCulture);
            }
        }
        
        internal static string MSG_CANNOT_DELETE_VOLUME_IN_USE {
            get {
                return ResourceManager.GetString("MSG_CANNOT_DELETE_VOLUME_IN_USE", resourceCulture);
            }
        }
        
        internal static string MSG_CANNOT_RENAME_VOLUME_DISCONNECTED {
            get {
                return ResourceManager.GetString("MSG_CANNOT_RENAME_VOLUME_DISCONNECTED", resourceCulture);
            }
        }
        
        internal static string MSG_CHECK_FILE_SYSTEM_ERRORS {
            get {
                return ResourceManager.GetString("MSG_CHECK_FILE_SYSTEM_ERRORS", resourceCulture);
            }
        }
        
        internal static string MSG_CHOSEN_DRIVE_LETTER_NOT_FREE {
            get {
                return ResourceManager.GetString("MSG_CHOSEN_DRIVE_LETTER_NOT_FREE", resourceCulture);
            }
        }
        
        internal static string MSG_CLEANLY_QUIESCED_WARN {
            get {
                return ResourceManager.GetString("MSG_CLEANLY_QUIESCED_WARN", resourceCulture);
            }
        }
        
        internal static string MSG_CO_MANAGED {
            get {
                return ResourceManager.GetString("MSG_CO_MANAGED", resourceCulture);
            }
        }
        
        internal static string MSG_COMPUTER_ON_REMINDER {
            get {
                return ResourceManager.GetString("MSG_COMPUTER_ON_REMINDER", resourceCulture);
            }
        }
        
        internal static string MSG_CONNECTING_AND_RETRIEVING {
            get {
                return ResourceManager.GetString("MSG_CONNECTING_AND_RETRIEVING", resourceCulture);
            }
        }
        
        internal static string MSG_CONVERT_DEST_TYPE {
            get {
                return ResourceManager.GetString("MSG_CONVERT_DEST_TYPE", resourceCulture);
            }
        }
        
        internal static string MSG_CONVERT_DISPLAY_NAME {
            get {
                return ResourceManager.GetString("MSG_CONVERT_DISPLAY_NAME", resourceCulture);
            }
        }
        
        internal static string MSG_CONVERT_FOLDER_FOR_TEMPORARY_FILES {
            get {
                return ResourceManager.GetString("MSG_CONVERT_FOLDER_FOR_TEMPORARY_FILES", resourceCulture);
            }
        }
        
        internal static string MSG_CONVERT_FOLDER_FOR_VIRTUAL_DISK {
            get {
                return ResourceManager.GetString("MSG_CONVERT_FOLDER_FOR_VIRTUAL_DISK", resourceCulture);
            }
        }
        
        internal static string MSG_CONVERT_GENERAL_OPTION {
            get {
                return ResourceManager.GetString("MSG_CONVERT_GENERAL_OPTION", resourceCulture);
            }
        }
        
        internal static string MSG_CONVERT_IMPORT_LOCATION {
            get {
                return ResourceManager.GetString("MSG_CONVERT_IMPORT_LOCATION", resourceCulture);
            }
        }
        
        internal static string MSG_CONVERT_REMOVE_FILES {
            get {
                return ResourceManager.GetString("MSG_CONVERT_REMOVE_FILES", resourceCulture);
            }
        }
        
        internal static string MSG_CONVERT_SEL_DIVIDE {
            get {
                return ResourceManager.GetString("MSG_CONVERT_SEL_DIVIDE", resourceCulture);
            }
        }
        
        internal static string MSG_CONVERT_SEL_ONEDISKPERVOLUME {
            get {
                return ResourceManager.GetString("MSG_CONVERT_SEL_ONEDISKPERVOLUME", resourceCulture);
            }
        }
        
        internal static string MSG_CONVERT_SEL_RUNSYSPREP {
            get {
                return ResourceManager.GetString("MSG_CONVERT_SEL_RUNSYSPREP", resourceCulture);
            }
        }
        
        internal static string MSG_CONVERT_SEL_STORE_ESX {
            get {
                return ResourceManager.GetString("MSG_CONVERT_SEL_STORE_ESX", resourceCulture);
            }
        }
        
        internal static string MSG_CONVERT_SERVER_NAME {
            get {
                return ResourceManager.GetString("MSG_CONVERT_SERVER_NAME", resourceCulture);
            }
        }
        
        internal static string MSG_CONVERT_UPLOAD_LOCATION {
            get {
                return ResourceManager.GetString("MSG_CONVERT_UPLOAD_LOCATION", resourceCulture);
            }
        }
        
        internal static string MSG_CONVERT_USER_NAME {
            get {
                return ResourceManager.GetString("MSG_CONVERT_USER_NAME", resourceCulture);
            }
        }
        
        internal static string MSG_CREATE_NEW_JOB {
            get {
                return ResourceManager.GetString("MSG_CREATE_NEW_JOB", resourceCulture);
            }
        }
        
        internal static string MSG_CREATE_UNIQUE_FOLDER {
            get {
                return ResourceManager.GetString("MSG_CREATE_UNIQUE_FOLDER", resourceCulture);
            }
        }
        
        internal static string MSG_CREATEIMAGE_SCRIPTS_NOTE {
            get {
                return ResourceManager.GetString("MSG_CREATEIMAGE_SCRIPTS_NOTE", resourceCulture);
            }
        }
        
        internal static string MSG_CREATEJOB_EVENTS_DRIVECHANGES {
            get {
                return ResourceManager.GetString("MSG_CREATEJOB_EVENTS_DRIVECHANGES", resourceCulture);
            }
        }
        
        internal static string MSG_CUSTOM {
            get {
                return ResourceManager.GetString("MSG_CUSTOM", resourceCulture);
            }
        }
        
        internal static string MSG_CUSTOM_MONTHLY {
            get {
                return ResourceManager.GetString("MSG_CUSTOM_MONTHLY", resourceCulture);
            }
        }
        
        internal static string MSG_CUSTOM_WEEKLY {
            get {
                return ResourceManager.GetString("MSG_CUSTOM_WEEKLY", resourceCulture);
            }
        }
        
        internal static string MSG_DEDUPE_SETTING {
            get {
                return ResourceManager.GetString("MSG_DEDUPE_SETTING", resourceCulture);
            }
        }
        
        internal static string MSG_DEFAULT_IMAGE_JOB_NAME {
            get {
                return ResourceManager.GetString("MSG_DEFAULT_IMAGE_JOB_NAME", resourceCulture);
            }
        }
        
        internal static string MSG_DEFINE_NEW_BACKUP {
            get {
                return ResourceManager.GetString("MSG_DEFINE_NEW_BACKUP", resourceCulture);
            }
        }
        
        internal static string MSG_DEFINE_NEW_CONVERSION {
            get {
                return ResourceManager.GetString("MSG_DEFINE_NEW_CONVERSION", resourceCulture);
            }
        }
        
        internal static string MSG_DESC_DEPLOY_AGENT {
            get {
                return ResourceManager.GetString("MSG_DESC_DEPLOY_AGENT", resourceCulture);
            }
        }
        
        internal static string MSG_DESC_EDIT_COMPUTER_LIST {
            get {
                return ResourceManager.GetString("MSG_DESC_EDIT_COMPUTER_LIST", resourceCulture);
            }
        }
        
        internal static string MSG_DESC_RECONNECT {
            get {
                return ResourceManager.GetString("MSG_DESC_RECONNECT", resourceCulture);
            }
        }
        
        internal static string MSG_DESTINATION_EXTERNAL {
            get {
                return ResourceManager.GetString("MSG_DESTINATION_EXTERNAL", resourceCulture);
            }
        }
        
        internal static string MSG_DESTINATION_FTP {
            get {
                return ResourceManager.GetString("MSG_DESTINATION_FTP", resourceCulture);
            }
        }
        
        internal static string MSG_DESTINATION_LOCAL {
            get {
                return ResourceManager.GetString("MSG_DESTINATION_LOCAL", resourceCulture);
            }
        }
    }
}
