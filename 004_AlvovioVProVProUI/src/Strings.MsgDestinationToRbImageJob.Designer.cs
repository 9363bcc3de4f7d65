namespace Alvovio.VPro.VProUI {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Strings {
        
        internal static string MSG_DESTINATION_NETWORK {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_DESTINATION_NETWORK", resourceCulture);
            }
        }

        internal static string MSG_DESTINATION_OPENSTORAGE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_DESTINATION_OPENSTORAGE", resourceCulture);
            }
        }

        internal static string MSG_DESTINATION_OPTICAL {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_DESTINATION_OPTICAL", resourceCulture);
            }
        }

        internal static string MSG_DISABLED {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_DISABLED", resourceCulture);
            }
        }

        internal static string MSG_DISCONNECTED {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_DISCONNECTED", resourceCulture);
            }
        }

        internal static string MSG_DRIVE_IS_CURRENTLY_AVAILABLE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_DRIVE_IS_CURRENTLY_AVAILABLE", resourceCulture);
            }
        }

        internal static string MSG_DRIVE_IS_NOT_AVAILABLE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_DRIVE_IS_NOT_AVAILABLE", resourceCulture);
            }
        }

        internal static string MSG_DRIVE_IS_NOT_NAMED {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_DRIVE_IS_NOT_NAMED", resourceCulture);
            }
        }

        internal static string MSG_DRIVE_TYPE_CD_DVD {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_DRIVE_TYPE_CD_DVD", resourceCulture);
            }
        }

        internal static string MSG_ENABLE_TOC_TOOLTIP {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_ENABLE_TOC_TOOLTIP", resourceCulture);
            }
        }

        internal static string MSG_ENCRYPTED {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_ENCRYPTED", resourceCulture);
            }
        }

        internal static string MSG_EVENT_DRIVE_CHANGE_INC_MUST_HAVE_BASE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_EVENT_DRIVE_CHANGE_INC_MUST_HAVE_BASE", resourceCulture);
            }
        }

        internal static string MSG_EVENT_TRIGGERS {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_EVENT_TRIGGERS", resourceCulture);
            }
        }

        internal static string MSG_EXAMPLE_FOLDER_DESTINATION {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_EXAMPLE_FOLDER_DESTINATION", resourceCulture);
            }
        }

        internal static string MSG_EXAMPLE_FOLDER_DESTINATION_DEDUPE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_EXAMPLE_FOLDER_DESTINATION_DEDUPE", resourceCulture);
            }
        }

        internal static string MSG_EXAMPLE_OFFSITE_DESTINATION {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_EXAMPLE_OFFSITE_DESTINATION", resourceCulture);
            }
        }

        internal static string MSG_EXAMPLE_OFFSITE_DESTINATION_DEDUPE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_EXAMPLE_OFFSITE_DESTINATION_DEDUPE", resourceCulture);
            }
        }

        internal static string MSG_EXTERNAL_DRIVE_NAME_NOT_UNIQUE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_EXTERNAL_DRIVE_NAME_NOT_UNIQUE", resourceCulture);
            }
        }

        internal static string MSG_FF_SCHEDULE_DESC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_FF_SCHEDULE_DESC", resourceCulture);
            }
        }

        internal static string MSG_FILE_PARAM {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_FILE_PARAM", resourceCulture);
            }
        }

        internal static string MSG_FILE_SYSTEM_TYPE_OPEN_STORAGE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_FILE_SYSTEM_TYPE_OPEN_STORAGE", resourceCulture);
            }
        }

        internal static string MSG_FOUND_CSV_VOLUME {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_FOUND_CSV_VOLUME", resourceCulture);
            }
        }

        internal static string MSG_KILOBYTES {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_KILOBYTES", resourceCulture);
            }
        }

        internal static string MSG_LABEL_STATUS {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_LABEL_STATUS", resourceCulture);
            }
        }

        internal static string MSG_LOGICAL_STORAGE_UNIT {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_LOGICAL_STORAGE_UNIT", resourceCulture);
            }
        }

        internal static string MSG_MANAGED_LABEL {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_MANAGED_LABEL", resourceCulture);
            }
        }

        internal static string MSG_MANAGED_REMOTELY {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_MANAGED_REMOTELY", resourceCulture);
            }
        }

        internal static string MSG_MEGABYTES {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_MEGABYTES", resourceCulture);
            }
        }

        internal static string MSG_MODIFY_OFFSITE_DESCRIPTION {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_MODIFY_OFFSITE_DESCRIPTION", resourceCulture);
            }
        }

        internal static string MSG_MONITORING_LEVEL_DEFAULT {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_MONITORING_LEVEL_DEFAULT", resourceCulture);
            }
        }

        internal static string MSG_MONITORING_LEVEL_ERRORS_ONLY {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_MONITORING_LEVEL_ERRORS_ONLY", resourceCulture);
            }
        }

        internal static string MSG_MONITORING_LEVEL_IGNORE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_MONITORING_LEVEL_IGNORE", resourceCulture);
            }
        }

        internal static string MSG_MOUNTING_RECOVERY_POINTC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_MOUNTING_RECOVERY_POINTC", resourceCulture);
            }
        }

        internal static string MSG_NAME_EXTERNAL_DRIVE_EXPLAIN {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NAME_EXTERNAL_DRIVE_EXPLAIN", resourceCulture);
            }
        }

        internal static string MSG_NEW_EXTENSION {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NEW_EXTENSION", resourceCulture);
            }
        }

        internal static string MSG_NEW_EXTERNAL_DRIVE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NEW_EXTERNAL_DRIVE", resourceCulture);
            }
        }

        internal static string MSG_NEW_FILE_TYPE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NEW_FILE_TYPE", resourceCulture);
            }
        }

        internal static string MSG_NO {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NO", resourceCulture);
            }
        }

        internal static string MSG_NO_APPS_SELECTED {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NO_APPS_SELECTED", resourceCulture);
            }
        }

        internal static string MSG_NO_BACKUP_DEFINED {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NO_BACKUP_DEFINED", resourceCulture);
            }
        }

        internal static string MSG_NO_FF_DATA {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NO_FF_DATA", resourceCulture);
            }
        }

        internal static string MSG_NO_PERMISSIONS {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NO_PERMISSIONS", resourceCulture);
            }
        }

        internal static string MSG_NO_RECOVERY_POINTS {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NO_RECOVERY_POINTS", resourceCulture);
            }
        }

        internal static string MSG_NO_RECOVERY_POINTS_FOUND {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NO_RECOVERY_POINTS_FOUND", resourceCulture);
            }
        }

        internal static string MSG_NO_SCHEDULE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NO_SCHEDULE", resourceCulture);
            }
        }

        internal static string MSG_NO_TRIGGERS {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NO_TRIGGERS", resourceCulture);
            }
        }

        internal static string MSG_NO_VOLUME_INFO {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NO_VOLUME_INFO", resourceCulture);
            }
        }

        internal static string MSG_NONE_SELECTED {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NONE_SELECTED", resourceCulture);
            }
        }

        internal static string MSG_NOT_NAMED {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NOT_NAMED", resourceCulture);
            }
        }

        internal static string MSG_NOT_SUPPORTED {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NOT_SUPPORTED", resourceCulture);
            }
        }

        internal static string MSG_NUMBER_OF_ENTRIES {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_NUMBER_OF_ENTRIES", resourceCulture);
            }
        }

        internal static string MSG_OFFSITE_COPY_STATUS {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_OFFSITE_COPY_STATUS", resourceCulture);
            }
        }

        internal static string MSG_OFFSITE_DESTINATION {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_OFFSITE_DESTINATION", resourceCulture);
            }
        }

        internal static string MSG_OFFSITE_HEADER {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_OFFSITE_HEADER", resourceCulture);
            }
        }

        internal static string MSG_OPEN_STORAGE_PLUGIN {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_OPEN_STORAGE_PLUGIN", resourceCulture);
            }
        }

        internal static string MSG_POINT_CONVERT_SCHEDULE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_POINT_CONVERT_SCHEDULE", resourceCulture);
            }
        }

        internal static string MSG_POINT_SCHEDULE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_POINT_SCHEDULE", resourceCulture);
            }
        }

        internal static string MSG_RECOVERY_ENVIRONMENT {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_RECOVERY_ENVIRONMENT", resourceCulture);
            }
        }

        internal static string MSG_RECOVERY_POINT_SET_LIMIT {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_RECOVERY_POINT_SET_LIMIT", resourceCulture);
            }
        }

        internal static string MSG_RESIZE_DRIVE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_RESIZE_DRIVE", resourceCulture);
            }
        }

        internal static string MSG_RESTORE_GHO_FILES {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_RESTORE_GHO_FILES", resourceCulture);
            }
        }

        internal static string MSG_RESTORE_SIGNATURE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_RESTORE_SIGNATURE", resourceCulture);
            }
        }

        internal static string MSG_RUN_BACKUPS_MANUALLY {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_RUN_BACKUPS_MANUALLY", resourceCulture);
            }
        }

        internal static string MSG_SCHEDULE_TOO_MANY_INCS_ERROR {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_SCHEDULE_TOO_MANY_INCS_ERROR", resourceCulture);
            }
        }

        internal static string MSG_SCHEDULE_TOO_MANY_INCS_WARNING {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_SCHEDULE_TOO_MANY_INCS_WARNING", resourceCulture);
            }
        }

        internal static string MSG_SELECT_MONITORING_LEVEL {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_SELECT_MONITORING_LEVEL", resourceCulture);
            }
        }

        internal static string MSG_SELECT_MONITORING_LEVEL_FF {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_SELECT_MONITORING_LEVEL_FF", resourceCulture);
            }
        }

        internal static string MSG_SERVERNAME {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_SERVERNAME", resourceCulture);
            }
        }

        internal static string MSG_SET_DRIVE_ACTIVE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_SET_DRIVE_ACTIVE", resourceCulture);
            }
        }

        internal static string MSG_START_NEW_SET_MONTHLY {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_START_NEW_SET_MONTHLY", resourceCulture);
            }
        }

        internal static string MSG_START_NEW_SET_QUARTERLY {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_START_NEW_SET_QUARTERLY", resourceCulture);
            }
        }

        internal static string MSG_START_NEW_SET_WEEKLY {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_START_NEW_SET_WEEKLY", resourceCulture);
            }
        }

        internal static string MSG_START_NEW_SET_YEARLY {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_START_NEW_SET_YEARLY", resourceCulture);
            }
        }

        internal static string MSG_START_TIME {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_START_TIME", resourceCulture);
            }
        }

        internal static string MSG_SUBFOLDERS {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_SUBFOLDERS", resourceCulture);
            }
        }

        internal static string MSG_THREATCON_REACHES_X {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_THREATCON_REACHES_X", resourceCulture);
            }
        }

        internal static string MSG_TRAIL_DAYS_REMAINING {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_TRAIL_DAYS_REMAINING", resourceCulture);
            }
        }

        internal static string MSG_UNKNOWN {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_UNKNOWN", resourceCulture);
            }
        }

        internal static string MSG_VERIFY_RECOVERY_POINT_RESTORE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_VERIFY_RECOVERY_POINT_RESTORE", resourceCulture);
            }
        }

        internal static string MSG_VOLUMES_WITH_LIKE_TAGS {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_VOLUMES_WITH_LIKE_TAGS", resourceCulture);
            }
        }

        internal static string MSG_WOULD_YOU_ACTIVATE_NOW {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_WOULD_YOU_ACTIVATE_NOW", resourceCulture);
            }
        }

        internal static string MSG_YES {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("MSG_YES", resourceCulture);
            }
        }

        internal static string NOTE_VOLUMES_WITH_LIKE_TAGS {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("NOTE_VOLUMES_WITH_LIKE_TAGS", resourceCulture);
            }
        }

        internal static string NOTIFY_TEST_SOURCE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("NOTIFY_TEST_SOURCE", resourceCulture);
            }
        }

        internal static string NOTIFY_TEST_SUBJECT {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("NOTIFY_TEST_SUBJECT", resourceCulture);
            }
        }

        internal static string OFFSITE_WILL_BE_SPANNED {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("OFFSITE_WILL_BE_SPANNED", resourceCulture);
            }
        }

        internal static string OPEN_STORAGE_IMAGE_FILE_FILTER_DESCRIPTION {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("OPEN_STORAGE_IMAGE_FILE_FILTER_DESCRIPTION", resourceCulture);
            }
        }

        internal static string PRODUCT_EXPIRED_MESSAGE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_EXPIRED_MESSAGE", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_COMPANY_PAGE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_COMPANY_PAGE", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_CONSUMER_LICENSING {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_CONSUMER_LICENSING", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_CONSUMER_PURCHASE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_CONSUMER_PURCHASE", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_CUSTOMER_SERVICE_BACKUP_EXEC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_CUSTOMER_SERVICE_BACKUP_EXEC", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_CUSTOMER_SERVICE_GHOST {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_CUSTOMER_SERVICE_GHOST", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_EDUCATIONSERVICES_BACKUP_EXEC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_EDUCATIONSERVICES_BACKUP_EXEC", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_EDUCATIONSERVICES_GHOST {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_EDUCATIONSERVICES_GHOST", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_ENTERPRISE_LICENSING {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_ENTERPRISE_LICENSING", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_ENTERPRISE_PURCHASE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_ENTERPRISE_PURCHASE", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_KNOWLEDGE_BASE_BACKUP_EXEC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_KNOWLEDGE_BASE_BACKUP_EXEC", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_KNOWLEDGE_BASE_GHOST {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_KNOWLEDGE_BASE_GHOST", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_PRODUCT_PAGE_BACKUP_EXEC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_PRODUCT_PAGE_BACKUP_EXEC", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_PRODUCT_PAGE_GHOST {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_PRODUCT_PAGE_GHOST", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_SEARCH_KNOWLEDGE_BASE_BACKUP_EXEC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_SEARCH_KNOWLEDGE_BASE_BACKUP_EXEC", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_SEARCH_KNOWLEDGE_BASE_GHOST {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_SEARCH_KNOWLEDGE_BASE_GHOST", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_SHARE_YOUR_IDEAS_BACKUP_EXEC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_SHARE_YOUR_IDEAS_BACKUP_EXEC", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_SHARE_YOUR_IDEAS_GHOST {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_SHARE_YOUR_IDEAS_GHOST", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_SUPPORT_CASE_BACKUP_EXEC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_SUPPORT_CASE_BACKUP_EXEC", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_SUPPORT_CASE_GHOST {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_SUPPORT_CASE_GHOST", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_TECH_CENTER_BACKUP_EXEC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_TECH_CENTER_BACKUP_EXEC", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_TECH_CENTER_GHOST {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_TECH_CENTER_GHOST", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_TECHNICAL_SUPPORT_BACKUP_EXEC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_TECHNICAL_SUPPORT_BACKUP_EXEC", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_TECHNICAL_SUPPORT_GHOST {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_TECHNICAL_SUPPORT_GHOST", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_USER_FORUM_BACKUP_EXEC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_USER_FORUM_BACKUP_EXEC", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_USER_FORUM_GHOST {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_USER_FORUM_GHOST", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_USERS_GUIDE_BACKUP_EXEC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_USERS_GUIDE_BACKUP_EXEC", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_USERS_GUIDE_GHOST {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_USERS_GUIDE_GHOST", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_WHITE_PAPERS_BACKUP_EXEC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_WHITE_PAPERS_BACKUP_EXEC", resourceCulture);
            }
        }

        internal static string PRODUCT_URL_WHITE_PAPERS_GHOST {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PRODUCT_URL_WHITE_PAPERS_GHOST", resourceCulture);
            }
        }

        internal static string PROGRESS_PERCENT {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("PROGRESS_PERCENT", resourceCulture);
            }
        }

        internal static string QUERY_REMOVE_GROUP {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUERY_REMOVE_GROUP", resourceCulture);
            }
        }

        internal static string QUES_ACCEPT_KEY {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUES_ACCEPT_KEY", resourceCulture);
            }
        }

        internal static string QUES_ARE_YOU_SURE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUES_ARE_YOU_SURE", resourceCulture);
            }
        }

        internal static string QUES_ARE_YOU_SURE_PLUGIN {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUES_ARE_YOU_SURE_PLUGIN", resourceCulture);
            }
        }

        internal static string QUES_CANCEL {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUES_CANCEL", resourceCulture);
            }
        }

        internal static string QUES_CONFIRM_LOR_REINSTALL {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUES_CONFIRM_LOR_REINSTALL", resourceCulture);
            }
        }

        internal static string QUES_FORGET_VOLUME {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUES_FORGET_VOLUME", resourceCulture);
            }
        }

        internal static string QUES_GOOGLE_RESTORE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUES_GOOGLE_RESTORE", resourceCulture);
            }
        }

        internal static string QUES_REBOOT_TO_CUSTOM_SRD_NOW {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUES_REBOOT_TO_CUSTOM_SRD_NOW", resourceCulture);
            }
        }

        internal static string QUES_REBOOT_TO_CUSTOM_SRD_USB_NOW {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUES_REBOOT_TO_CUSTOM_SRD_USB_NOW", resourceCulture);
            }
        }

        internal static string QUES_REBOOT_TO_LOR_NOW {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUES_REBOOT_TO_LOR_NOW", resourceCulture);
            }
        }

        internal static string QUES_REMOVE_IMAGEJOB {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUES_REMOVE_IMAGEJOB", resourceCulture);
            }
        }

        internal static string QUES_REMOVE_LIGHTS_OUT {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUES_REMOVE_LIGHTS_OUT", resourceCulture);
            }
        }

        internal static string QUES_RESTORE_DEFAULT_ITEMS {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUES_RESTORE_DEFAULT_ITEMS", resourceCulture);
            }
        }

        internal static string QUES_SUGGEST_ENCRYPTION {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUES_SUGGEST_ENCRYPTION", resourceCulture);
            }
        }

        internal static string QUESTION_DO_YOU_WANT_TO_CONT {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUESTION_DO_YOU_WANT_TO_CONT", resourceCulture);
            }
        }

        internal static string QUESTION_WOULD_CONTINUE_ANYWAY {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("QUESTION_WOULD_CONTINUE_ANYWAY", resourceCulture);
            }
        }

        internal static string RAD_FTP_DESC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RAD_FTP_DESC", resourceCulture);
            }
        }

        internal static string RAD_GENERAL_DESC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RAD_GENERAL_DESC", resourceCulture);
            }
        }

        internal static string RAD_PERFORMANCE_DESC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RAD_PERFORMANCE_DESC", resourceCulture);
            }
        }

        internal static string RAD_TITLE_FTP {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RAD_TITLE_FTP", resourceCulture);
            }
        }

        internal static string RAD_TITLE_GENERAL {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RAD_TITLE_GENERAL", resourceCulture);
            }
        }

        internal static string RAD_TRAY_ICON_DESC {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RAD_TRAY_ICON_DESC", resourceCulture);
            }
        }

        internal static string RADIO_CONVERT_SEL_ESX_VMDK {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RADIO_CONVERT_SEL_ESX_VMDK", resourceCulture);
            }
        }

        internal static string RADIO_CONVERT_SEL_VHD {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RADIO_CONVERT_SEL_VHD", resourceCulture);
            }
        }

        internal static string RADIO_CONVERT_SEL_VMDK {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RADIO_CONVERT_SEL_VMDK", resourceCulture);
            }
        }

        internal static string RADIO_FTP_ACTIVE_MODE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RADIO_FTP_ACTIVE_MODE", resourceCulture);
            }
        }

        internal static string RADIO_FTP_PASSIVE_MODE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RADIO_FTP_PASSIVE_MODE", resourceCulture);
            }
        }

        internal static string RADIO_MONITORING_LEVEL_DEFAULT {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RADIO_MONITORING_LEVEL_DEFAULT", resourceCulture);
            }
        }

        internal static string RADIO_MONITORING_LEVEL_ERRORS_ONLY {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RADIO_MONITORING_LEVEL_ERRORS_ONLY", resourceCulture);
            }
        }

        internal static string RADIO_MONITORING_LEVEL_IGNORE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RADIO_MONITORING_LEVEL_IGNORE", resourceCulture);
            }
        }

        internal static string RADIO_USE_ALTERNATE_SYSTEM_INDEX {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RADIO_USE_ALTERNATE_SYSTEM_INDEX", resourceCulture);
            }
        }

        internal static string RADIO_USE_ALTERNATE_SYSTEM_INDEX_CONVERT {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RADIO_USE_ALTERNATE_SYSTEM_INDEX_CONVERT", resourceCulture);
            }
        }

        internal static string RADIO_USE_LATEST_RECOVERY_POINTS {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RADIO_USE_LATEST_RECOVERY_POINTS", resourceCulture);
            }
        }

        internal static string RADIO_USE_LATEST_RECOVERY_POINTS_CONVERT {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RADIO_USE_LATEST_RECOVERY_POINTS_CONVERT", resourceCulture);
            }
        }

        internal static string RB_ARCHIVE_BROWSE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RB_ARCHIVE_BROWSE", resourceCulture);
            }
        }

        internal static string RB_ARCHIVE_SEL_BY_DATE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RB_ARCHIVE_SEL_BY_DATE", resourceCulture);
            }
        }

        internal static string RB_ARCHIVE_USE_OLDEST {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RB_ARCHIVE_USE_OLDEST", resourceCulture);
            }
        }

        internal static string RB_ARCHIVE_USE_RECENT {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RB_ARCHIVE_USE_RECENT", resourceCulture);
            }
        }

        internal static string RB_CONVERT_SYSTEM_TO_VIRTUALDISK {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RB_CONVERT_SYSTEM_TO_VIRTUALDISK", resourceCulture);
            }
        }

        internal static string RB_CONVERT_VOLUME_TO_VIRTUALDISK {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RB_CONVERT_VOLUME_TO_VIRTUALDISK", resourceCulture);
            }
        }

        internal static string RB_COPYVOLUME_OPTIONS_COPYMBR {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RB_COPYVOLUME_OPTIONS_COPYMBR", resourceCulture);
            }
        }

        internal static string RB_IMAGEJOBTYPEFORM_BASE {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RB_IMAGEJOBTYPEFORM_BASE", resourceCulture);
            }
        }

        internal static string RB_IMAGEJOBTYPEFORM_FULL {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ResourceManager.GetString("RB_IMAGEJOBTYPEFORM_FULL", resourceCulture);
            }
        }
    }
}
