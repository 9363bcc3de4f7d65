namespace Alvovio.VPro.VProUI {
    internal partial class Strings {

        internal static string UIM_DROPLIST_ENDS_WITH {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_DROPLIST_ENDS_WITH", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }
        
        internal static string UIM_DROPLIST_GREATER_THAN {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_DROPLIST_GREATER_THAN", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_DROPLIST_IS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_DROPLIST_IS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_DROPLIST_LESS_THAN {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_DROPLIST_LESS_THAN", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_DROPLIST_LEVEL0 {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_DROPLIST_LEVEL0", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_DROPLIST_LEVEL1 {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_DROPLIST_LEVEL1", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }
        
        internal static string UIM_DROPLIST_LEVEL2 {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_DROPLIST_LEVEL2", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_DROPLIST_LEVEL3 {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_DROPLIST_LEVEL3", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }
        
        internal static string UIM_DROPLIST_LEVEL4 {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_DROPLIST_LEVEL4", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }
        
        internal static string UIM_DROPLIST_ON {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_DROPLIST_ON", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }
        
        internal static string UIM_DROPLIST_STARTS_WITH {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_DROPLIST_STARTS_WITH", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_EASYRESTORE_FINISH_ADVANCED {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_EASYRESTORE_FINISH_ADVANCED", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }
        
        internal static string UIM_EASYRESTORE_FINISH_DRIVE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_EASYRESTORE_FINISH_DRIVE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }
        
        internal static string UIM_EASYRESTORE_FINISH_OPTIONS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_EASYRESTORE_FINISH_OPTIONS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }
        
        internal static string UIM_EASYRESTORE_FINISH_SRC {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_EASYRESTORE_FINISH_SRC", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_CANNOT_FIND_STORAGE_LOCATION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_CANNOT_FIND_STORAGE_LOCATION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_CANNOT_SCHEDULE_OPTICAL {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_CANNOT_SCHEDULE_OPTICAL", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_CHANGE_BACKUP_LOCATION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_CHANGE_BACKUP_LOCATION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_CONNECTION_LOST {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_CONNECTION_LOST", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_CREATING_CUSTOM_SRD {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_CREATING_CUSTOM_SRD", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }
        
        internal static string UIM_ERR_DESTINATION_REQUIRED {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_DESTINATION_REQUIRED", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_DETERMINING_BACKUP_LOC {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_DETERMINING_BACKUP_LOC", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_DUPLICATE_DESTINATIONS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_DUPLICATE_DESTINATIONS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_DUPLICATE_DRIVE_LETTERS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_DUPLICATE_DRIVE_LETTERS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_ERROR_ADDING_PLUGIN {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_ERROR_ADDING_PLUGIN", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_FAILED_TO_REMOVE_LOR {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_FAILED_TO_REMOVE_LOR", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_GENERIC {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_GENERIC", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_INVALID_DRIVER_FILE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_INVALID_DRIVER_FILE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_INVALID_GROUPING {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_INVALID_GROUPING", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_INVALID_ISO_FILE_NAME_LENGTH {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_INVALID_ISO_FILE_NAME_LENGTH", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_INVALID_PATH_SPECIFIED {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_INVALID_PATH_SPECIFIED", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_JOB_CONTAINS_INVALID_VOLUMES {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_JOB_CONTAINS_INVALID_VOLUMES", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_LOCATION_NOT_AVAILABLE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_LOCATION_NOT_AVAILABLE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_MUST_ENTER_FOLDER {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_MUST_ENTER_FOLDER", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }
        
        internal static string UIM_ERR_MUST_ENTER_PASSWORD {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_MUST_ENTER_PASSWORD", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_MUST_ENTER_USERNAME {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_MUST_ENTER_USERNAME", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_MUST_ENTER_VALID_FILE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_MUST_ENTER_VALID_FILE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_MUST_SELECT_CD_DRIVE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_MUST_SELECT_CD_DRIVE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_MUST_SELECT_CD_OR_ISO {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_MUST_SELECT_CD_OR_ISO", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_MUST_SELECT_DEFINITION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_MUST_SELECT_DEFINITION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_MUST_SELECT_EXISTING_BACKUP {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_MUST_SELECT_EXISTING_BACKUP", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_MUST_SELECT_FOLDER_WITH_FILES {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_MUST_SELECT_FOLDER_WITH_FILES", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_MUST_SELECT_GROUPING {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_MUST_SELECT_GROUPING", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_MUST_SELECT_LOCATION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_MUST_SELECT_LOCATION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_MUST_SELECT_POINT {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_MUST_SELECT_POINT", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_NO_BACKUP_LOCATION_SPECIFIED {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_NO_BACKUP_LOCATION_SPECIFIED", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_NO_BASE_TO_OPTICAL {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_NO_BASE_TO_OPTICAL", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_NO_MEDIA {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_NO_MEDIA", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_NON_ERASABLE_MEDIA {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_NON_ERASABLE_MEDIA", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_NOTHING_TO_RECOVER {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_NOTHING_TO_RECOVER", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_PATH_NOT_LOCAL {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_PATH_NOT_LOCAL", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_REMOVE_JOB_FROM_BACKUP_LOCATION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_REMOVE_JOB_FROM_BACKUP_LOCATION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_SCHEDULE_SELECT_DAY {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_SCHEDULE_SELECT_DAY", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_SELECT_FILE_OR_FOLDER {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_SELECT_FILE_OR_FOLDER", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_SELECT_FILE_TYPE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_SELECT_FILE_TYPE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_SELECT_VALID_SOURCE_ISO_SRD {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_SELECT_VALID_SOURCE_ISO_SRD", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_SELECT_VALID_SOURCE_SRD {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_SELECT_VALID_SOURCE_SRD", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_SELECTED_TIMES_CANNOT_CONSOLIDATE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_SELECTED_TIMES_CANNOT_CONSOLIDATE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_SPECIFY_ONE_EXTENSION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_SPECIFY_ONE_EXTENSION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_VALIDATE_DESTINATION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_VALIDATE_DESTINATION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_VALIDATING_CREDENTIALS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_VALIDATING_CREDENTIALS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERR_VOLUME_ALREADY_TRACKED {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERR_VOLUME_ALREADY_TRACKED", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_ERROR_SRD_INSUFFICIENT_SPACE_DESTINATION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_ERROR_SRD_INSUFFICIENT_SPACE_DESTINATION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_FOLDER_MY_DESKTOP {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_FOLDER_MY_DESKTOP", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_FOLDER_MY_DOCUMENTS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_FOLDER_MY_DOCUMENTS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_FOLDER_MY_INTERNET_FAVORITES {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_FOLDER_MY_INTERNET_FAVORITES", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_FOLDER_MY_MUSIC {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_FOLDER_MY_MUSIC", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_FOLDER_MY_PICTURES {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_FOLDER_MY_PICTURES", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_FOLDER_MY_VIDEO {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_FOLDER_MY_VIDEO", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_FOLDER_RECOVERED_FILES {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_FOLDER_RECOVERED_FILES", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_FULLY_PROTECTED {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_FULLY_PROTECTED", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_GOOGLE_DESKTOP_INSTALL {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_GOOGLE_DESKTOP_INSTALL", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_GOOGLE_DESKTOP_INSTALL_DESC {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_GOOGLE_DESKTOP_INSTALL_DESC", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_GOOGLE_DESKTOP_INSTALL_URL {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_GOOGLE_DESKTOP_INSTALL_URL", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_GOOGLE_NOT_STARTED {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_GOOGLE_NOT_STARTED", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_GOOGLE_NOT_STARTED_DESC {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_GOOGLE_NOT_STARTED_DESC", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_GROUP_MANUALLY {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_GROUP_MANUALLY", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_GROUP_MONTHLY {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_GROUP_MONTHLY", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_GROUP_ONCE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_GROUP_ONCE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_GROUP_QUARTERLY {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_GROUP_QUARTERLY", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_GROUP_WEEKLY {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_GROUP_WEEKLY", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_GROUP_YEARLY {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_GROUP_YEARLY", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_HELP_BACKUP_LOCATION_MANAGER {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_HELP_BACKUP_LOCATION_MANAGER", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_HELP_BACKUP_MY_COMPUTER_NOW {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_HELP_BACKUP_MY_COMPUTER_NOW", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_HELP_CONVERT_MY_COMPUTER_NOW {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_HELP_CONVERT_MY_COMPUTER_NOW", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_HELP_EVENT_LOG {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_HELP_EVENT_LOG", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_HELP_PROTECTION_SETTINGS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_HELP_PROTECTION_SETTINGS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_HELP_RECOVER_MULTIPLE_VOLUMES {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_HELP_RECOVER_MULTIPLE_VOLUMES", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_HELP_RESTORE_FILES {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_HELP_RESTORE_FILES", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_HELP_RESTORE_MY_COMPUTER {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_HELP_RESTORE_MY_COMPUTER", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_IDS_LABEL_FROM_FILE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_IDS_LABEL_FROM_FILE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_IDS_LABEL_MOVING {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_IDS_LABEL_MOVING", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_IDS_LABEL_PROGRESS_OPERATION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_IDS_LABEL_PROGRESS_OPERATION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_IDS_LABEL_TO_FILE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_IDS_LABEL_TO_FILE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_IGNORED {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_IGNORED", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_INSTALL_SOLVAREL_ONETOUCH {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_INSTALL_SOLVAREL_ONETOUCH", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_JOBS_MODIFIED {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_JOBS_MODIFIED", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_ADD_PROTECTION_TO {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_ADD_PROTECTION_TO", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_ADD_TO_EXISTING_DESC {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_ADD_TO_EXISTING_DESC", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_AUTO_DESCRIPTION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_AUTO_DESCRIPTION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_AUTOMATICALLY_OPTIMIZE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_AUTOMATICALLY_OPTIMIZE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_BACK_STORAGE_LOCATION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_BACK_STORAGE_LOCATION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_BACK_UP_MY_COMPUTER {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_BACK_UP_MY_COMPUTER", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_BACK_UP_MY_DOCUMENTS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_BACK_UP_MY_DOCUMENTS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_BACKUP_STORAGE_LOCATION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_BACKUP_STORAGE_LOCATION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_BOOT_OPTIONS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_BOOT_OPTIONS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_CLOSE_SESSION_DONE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_CLOSE_SESSION_DONE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_CLOSING_SESSION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_CLOSING_SESSION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_COLD_IMAGING_USAGE_NOTICE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_COLD_IMAGING_USAGE_NOTICE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_COPY_PROGRESS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_COPY_PROGRESS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_CREATED {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_CREATED", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_CREDENTIALS_DESC {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_CREDENTIALS_DESC", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_CURRENT_LOCATION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_CURRENT_LOCATION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_CURRENT_SIZE_OF_BACKUPS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_CURRENT_SIZE_OF_BACKUPS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_CURRENT_SIZE_OF_FF_BACKUPS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_CURRENT_SIZE_OF_FF_BACKUPS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_CUSTOM_SRD_ISO_NAME {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_CUSTOM_SRD_ISO_NAME", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_DATE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_DATE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_DESCRIPTION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_DESCRIPTION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_DESTINATION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_DESTINATION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_DEVICE_ID {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_DEVICE_ID", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_DEVICE_TYPE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_DEVICE_TYPE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_DISK_LABEL {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_DISK_LABEL", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_DISK_USAGE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_DISK_USAGE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_DISPLAY_LANGUAGE_MENU_TEXT {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_DISPLAY_LANGUAGE_MENU_TEXT", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_DISTRIBUTE_MINUTES {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_DISTRIBUTE_MINUTES", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_DNS_SERVER_ADDRESS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_DNS_SERVER_ADDRESS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_DRIVER_DETAILS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_DRIVER_DETAILS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_DRIVER_FILENAME {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_DRIVER_FILENAME", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_DRIVER_VERSION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_DRIVER_VERSION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_DRIVES {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_DRIVES", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_EASY_DESTINATION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_EASY_DESTINATION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_ENTER_BOOT_MENU_TEXT {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_ENTER_BOOT_MENU_TEXT", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_ENTER_LICENSE_KEY {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_ENTER_LICENSE_KEY", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_ENTER_SEARCH_TEXT {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_ENTER_SEARCH_TEXT", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_EVENTPROPERTY_DESCRIPTION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_EVENTPROPERTY_DESCRIPTION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_FF_FILES {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_FF_FILES", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_FF_OPTIONS_DESCRIPTION {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_FF_OPTIONS_DESCRIPTION", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_FF_SCHEDULE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_FF_SCHEDULE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_FF_SCHEDULE_SUMMARY {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_FF_SCHEDULE_SUMMARY", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_FILE_TO_BACK_UP {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_FILE_TO_BACK_UP", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_FINISHED_CUSTOM_SRD_WIZARD {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_FINISHED_CUSTOM_SRD_WIZARD", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_FOLDER_TO_BACK_UP {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_FOLDER_TO_BACK_UP", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_GATEWAY_ADDRESS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_GATEWAY_ADDRESS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_GENERATING_DRIVER_DETAILS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_GENERATING_DRIVER_DETAILS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_HOW_TO_CREATE_POINTS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_HOW_TO_CREATE_POINTS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_IMAGE_DRIVES {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_IMAGE_DRIVES", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_IMAGE_SCHEDULE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_IMAGE_SCHEDULE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_INCLUDE_SUBFOLDERS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_INCLUDE_SUBFOLDERS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_INJECTING_DRIVERS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_INJECTING_DRIVERS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_INJECTING_DRIVERS_DONE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_INJECTING_DRIVERS_DONE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_INJECTING_PLUGINS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_INJECTING_PLUGINS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_IP_ADDRESS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_IP_ADDRESS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_ISO_FILE_NAME {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_ISO_FILE_NAME", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_KEYBOARD_LAYOUT_MENU_TEXT {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_KEYBOARD_LAYOUT_MENU_TEXT", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_MINING_DRIVERS {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_MINING_DRIVERS", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_MINING_DRIVERS_DONE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_MINING_DRIVERS_DONE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_MODIFIABLE_SRD_WELCOME_TITLE {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_MODIFIABLE_SRD_WELCOME_TITLE", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }

        internal static string UIM_LABEL_MOVE_ALL {
            get {
                return global::Alvovio.VPro.VProUI.Strings.ResourceManager.GetString("UIM_LABEL_MOVE_ALL", global::Alvovio.VPro.VProUI.Strings.resourceCulture);
            }
        }
    }
}
