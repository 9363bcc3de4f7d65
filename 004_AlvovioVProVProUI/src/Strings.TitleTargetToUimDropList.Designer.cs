namespace Alvovio.VPro.VProUI {
    using System;
    
    
    internal partial class Strings {
        
        /// <summary>
        ///   Looks up a localized string similar to Target drive.
        /// </summary>
        internal static string TITLE_TARGET_DRIVE {
            get {
                return ResourceManager.GetString("TITLE_TARGET_DRIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade Agent.
        /// </summary>
        internal static string TITLE_UPGRADE_AGENT {
            get {
                return ResourceManager.GetString("TITLE_UPGRADE_AGENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade License.
        /// </summary>
        internal static string TITLE_UPGRADE_LICENSE {
            get {
                return ResourceManager.GetString("TITLE_UPGRADE_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volumes with Like Block Sizes.
        /// </summary>
        internal static string TITLE_VOLUMES_WITH_LIKE_TAGS {
            get {
                return ResourceManager.GetString("TITLE_VOLUMES_WITH_LIKE_TAGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string TITLE_WARNING {
            get {
                return ResourceManager.GetString("TITLE_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced Options.
        /// </summary>
        internal static string TITLE_WINDOW_ADVANCED_OPTIONS {
            get {
                return ResourceManager.GetString("TITLE_WINDOW_ADVANCED_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected files.
        /// </summary>
        internal static string TITLE_WINDOW_PREVIEW {
            get {
                return ResourceManager.GetString("TITLE_WINDOW_PREVIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore Location.
        /// </summary>
        internal static string TITLE_WIZ_LOCATION {
            get {
                return ResourceManager.GetString("TITLE_WIZ_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup and Recovery Wizard.
        /// </summary>
        internal static string TITLE_WIZARD_CREATE_IMAGE {
            get {
                return ResourceManager.GetString("TITLE_WIZARD_CREATE_IMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Add....
        /// </summary>
        internal static string TOOLBTN_ADD {
            get {
                return ResourceManager.GetString("TOOLBTN_ADD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add clients to the vBlock deployment task.
        /// </summary>
        internal static string TOOLBTN_ADD_TIP {
            get {
                return ResourceManager.GetString("TOOLBTN_ADD_TIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;All.
        /// </summary>
        internal static string TOOLBTN_CONNECT_ALL {
            get {
                return ResourceManager.GetString("TOOLBTN_CONNECT_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connect to all computers.
        /// </summary>
        internal static string TOOLBTN_CONNECT_ALL_TIP {
            get {
                return ResourceManager.GetString("TOOLBTN_CONNECT_ALL_TIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re&amp;move.
        /// </summary>
        internal static string TOOLBTN_REMOVE {
            get {
                return ResourceManager.GetString("TOOLBTN_REMOVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove highlighted clients from the vBlock deployment task.
        /// </summary>
        internal static string TOOLBTN_REMOVE_TIP {
            get {
                return ResourceManager.GetString("TOOLBTN_REMOVE_TIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to U&amp;pgrade....
        /// </summary>
        internal static string TOOLBTN_UPGRADE {
            get {
                return ResourceManager.GetString("TOOLBTN_UPGRADE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade the Alvovio Recovery Agent on highlighted computers.
        /// </summary>
        internal static string TOOLBTN_UPGRADE_TIP {
            get {
                return ResourceManager.GetString("TOOLBTN_UPGRADE_TIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        internal static string TOOLBUTTON_ADD {
            get {
                return ResourceManager.GetString("TOOLBUTTON_ADD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify Backup Location.
        /// </summary>
        internal static string TOOLBUTTON_ALT_STORAGE_SETTINGS {
            get {
                return ResourceManager.GetString("TOOLBUTTON_ALT_STORAGE_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Schedule.
        /// </summary>
        internal static string TOOLBUTTON_EDITSCHEDULE {
            get {
                return ResourceManager.GetString("TOOLBUTTON_EDITSCHEDULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recover Files.
        /// </summary>
        internal static string TOOLBUTTON_RECOVER_FILES {
            get {
                return ResourceManager.GetString("TOOLBUTTON_RECOVER_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore Computer.
        /// </summary>
        internal static string TOOLBUTTON_RECOVER_NOW {
            get {
                return ResourceManager.GetString("TOOLBUTTON_RECOVER_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        internal static string TOOLBUTTON_REMOVE {
            get {
                return ResourceManager.GetString("TOOLBUTTON_REMOVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse for Folder.
        /// </summary>
        internal static string TOOLTIP_BROWSE_FOLDER {
            get {
                return ResourceManager.GetString("TOOLTIP_BROWSE_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Storage Location.
        /// </summary>
        internal static string TOOLTIP_BROWSE_OPEN_STORAGE {
            get {
                return ResourceManager.GetString("TOOLTIP_BROWSE_OPEN_STORAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right Click to Explore, Delete, or Optimize a backup image..
        /// </summary>
        internal static string TOOLTIP_CONTEXT {
            get {
                return ResourceManager.GetString("TOOLTIP_CONTEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filter.
        /// </summary>
        internal static string TOOLTIP_FILTER {
            get {
                return ResourceManager.GetString("TOOLTIP_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination Disk or folder.
        /// </summary>
        internal static string TOOLTIP_MOVE_DESTINATION {
            get {
                return ResourceManager.GetString("TOOLTIP_MOVE_DESTINATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click to Recover Files.
        /// </summary>
        internal static string TOOLTIP_RECOVER_FILES {
            get {
                return ResourceManager.GetString("TOOLTIP_RECOVER_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click to Restore Computer.
        /// </summary>
        internal static string TOOLTIP_RECOVER_NOW {
            get {
                return ResourceManager.GetString("TOOLTIP_RECOVER_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create a service request to receive assistance with a problem, rate a service incident, or check the status of an incident.
        /// </summary>
        internal static string UA_CUSTOMER_SERVICE_DESC {
            get {
                return ResourceManager.GetString("UA_CUSTOMER_SERVICE_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized customer service link.
        /// </summary>
        internal static string UA_CUSTOMER_SERVICE_LINK {
            get {
                return ResourceManager.GetString("UA_CUSTOMER_SERVICE_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search the Alvovio knowledge base for articles, manuals, and more.
        /// </summary>
        internal static string UA_KNOWLEDGE_BASE_DESC {
            get {
                return ResourceManager.GetString("UA_KNOWLEDGE_BASE_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized knowledge base link.
        /// </summary>
        internal static string UA_KNOWLEDGE_BASE_LINK {
            get {
                return ResourceManager.GetString("UA_KNOWLEDGE_BASE_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View product documentation.
        /// </summary>
        internal static string UA_PRODUCT_HELP_DESC {
            get {
                return ResourceManager.GetString("UA_PRODUCT_HELP_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized product help link.
        /// </summary>
        internal static string UA_PRODUCT_HELP_LINK {
            get {
                return ResourceManager.GetString("UA_PRODUCT_HELP_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized documentation feedback link.
        /// </summary>
        internal static string UA_SEND_FEEDBACK_LINK {
            get {
                return ResourceManager.GetString("UA_SEND_FEEDBACK_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get advice from other IT administrators on Alvovio product usage and management.
        /// </summary>
        internal static string UA_TECH_CENTER_DESC {
            get {
                return ResourceManager.GetString("UA_TECH_CENTER_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized tech center link.
        /// </summary>
        internal static string UA_TECH_CENTER_LINK {
            get {
                return ResourceManager.GetString("UA_TECH_CENTER_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alvovio technical support options and response times.
        /// </summary>
        internal static string UA_TECHNICAL_SUPPORT_DESC {
            get {
                return ResourceManager.GetString("UA_TECHNICAL_SUPPORT_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized technical support link.
        /// </summary>
        internal static string UA_TECHNICAL_SUPPORT_LINK {
            get {
                return ResourceManager.GetString("UA_TECHNICAL_SUPPORT_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get help from other users in our online user forums.
        /// </summary>
        internal static string UA_USER_FORUM_DESC {
            get {
                return ResourceManager.GetString("UA_USER_FORUM_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized user forum link.
        /// </summary>
        internal static string UA_USER_FORUM_LINK {
            get {
                return ResourceManager.GetString("UA_USER_FORUM_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access information about product deployment and management.
        /// </summary>
        internal static string UA_USERS_GUIDE_DESC {
            get {
                return ResourceManager.GetString("UA_USERS_GUIDE_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized user's guide link.
        /// </summary>
        internal static string UA_USERS_GUIDE_LINK {
            get {
                return ResourceManager.GetString("UA_USERS_GUIDE_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse titles for IT professionals about products and solutions.
        /// </summary>
        internal static string UA_WHITE_PAPERS_DESC {
            get {
                return ResourceManager.GetString("UA_WHITE_PAPERS_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up the localized white papers link.
        /// </summary>
        internal static string UA_WHITE_PAPERS_LINK {
            get {
                return ResourceManager.GetString("UA_WHITE_PAPERS_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arrange By.
        /// </summary>
        internal static string UIM_ALT_ARRANGE_BY {
            get {
                return ResourceManager.GetString("UIM_ALT_ARRANGE_BY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clean Recovery Points.
        /// </summary>
        internal static string UIM_ALT_CLEAN_HISTORY {
            get {
                return ResourceManager.GetString("UIM_ALT_CLEAN_HISTORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete All.
        /// </summary>
        internal static string UIM_ALT_DELETE_DATE_RANGE {
            get {
                return ResourceManager.GetString("UIM_ALT_DELETE_DATE_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Details.
        /// </summary>
        internal static string UIM_ALT_DETAILS {
            get {
                return ResourceManager.GetString("UIM_ALT_DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Schedule.
        /// </summary>
        internal static string UIM_ALT_EDIT_P2V_SCHEDULE {
            get {
                return ResourceManager.GetString("UIM_ALT_EDIT_P2V_SCHEDULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Job.
        /// </summary>
        internal static string UIM_ALT_EDIT_SCHEDULE {
            get {
                return ResourceManager.GetString("UIM_ALT_EDIT_SCHEDULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse Contents.
        /// </summary>
        internal static string UIM_ALT_EXPLORE {
            get {
                return ResourceManager.GetString("UIM_ALT_EXPLORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse Points.
        /// </summary>
        internal static string UIM_ALT_EXPLORE_DATE_RANGE {
            get {
                return ResourceManager.GetString("UIM_ALT_EXPLORE_DATE_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy To...
        /// </summary>
        internal static string UIM_ALT_EXPORT {
            get {
                return ResourceManager.GetString("UIM_ALT_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find an unprotected file.
        /// </summary>
        internal static string UIM_ALT_OPEN_FILE {
            get {
                return ResourceManager.GetString("UIM_ALT_OPEN_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compact All.
        /// </summary>
        internal static string UIM_ALT_OPTIMIZE_DATE_RANGE {
            get {
                return ResourceManager.GetString("UIM_ALT_OPTIMIZE_DATE_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove from List.
        /// </summary>
        internal static string UIM_ALT_REMOVE_FROM_LIST {
            get {
                return ResourceManager.GetString("UIM_ALT_REMOVE_FROM_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Files Versions....
        /// </summary>
        internal static string UIM_ALT_VIEW_ALL_VERSIONS {
            get {
                return ResourceManager.GetString("UIM_ALT_VIEW_ALL_VERSIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Files and folders that were modified since the last backup could not be recovered..
        /// </summary>
        internal static string UIM_BACKSUPS_MODIFIED {
            get {
                return ResourceManager.GetString("UIM_BACKSUPS_MODIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alvovio Recover Files Utility.
        /// </summary>
        internal static string UIM_BOOT_MENU_TEXT {
            get {
                return ResourceManager.GetString("UIM_BOOT_MENU_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the backup storage folder.
        /// </summary>
        internal static string UIM_BROWSE_FOLDER_LOCATION {
            get {
                return ResourceManager.GetString("UIM_BROWSE_FOLDER_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add File....
        /// </summary>
        internal static string UIM_BTN_ADD_FILE {
            get {
                return ResourceManager.GetString("UIM_BTN_ADD_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add File Type....
        /// </summary>
        internal static string UIM_BTN_ADD_FILE_TYPE {
            get {
                return ResourceManager.GetString("UIM_BTN_ADD_FILE_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Folder....
        /// </summary>
        internal static string UIM_BTN_ADD_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_ADD_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All files in the recovery point.
        /// </summary>
        internal static string UIM_BTN_ALL_FILES {
            get {
                return ResourceManager.GetString("UIM_BTN_ALL_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program Files folder.
        /// </summary>
        internal static string UIM_BTN_CHKBOX_PROGRAM_FILES_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_CHKBOX_PROGRAM_FILES_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temp and TMP environment variables.
        /// </summary>
        internal static string UIM_BTN_CHKBOX_TEMP_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_CHKBOX_TEMP_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temporary Internet Files folders.
        /// </summary>
        internal static string UIM_BTN_CHKBOX_TEMP_INTERNET_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_CHKBOX_TEMP_INTERNET_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Default Fail Over Locations.
        /// </summary>
        internal static string UIM_BTN_CHKBOX_USE_DEFAULT {
            get {
                return ResourceManager.GetString("UIM_BTN_CHKBOX_USE_DEFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows folder.
        /// </summary>
        internal static string UIM_BTN_CHKBOX_WINDOWS_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_CHKBOX_WINDOWS_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configure a backup for the file or folder.
        /// </summary>
        internal static string UIM_BTN_DEFINE_SCHEDULE {
            get {
                return ResourceManager.GetString("UIM_BTN_DEFINE_SCHEDULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit....
        /// </summary>
        internal static string UIM_BTN_EDIT {
            get {
                return ResourceManager.GetString("UIM_BTN_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit....
        /// </summary>
        internal static string UIM_BTN_EDIT_D {
            get {
                return ResourceManager.GetString("UIM_BTN_EDIT_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit....
        /// </summary>
        internal static string UIM_BTN_EDIT_I {
            get {
                return ResourceManager.GetString("UIM_BTN_EDIT_I", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort file list by Date.
        /// </summary>
        internal static string UIM_BTN_FILE_DATE {
            get {
                return ResourceManager.GetString("UIM_BTN_FILE_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort file list by Size.
        /// </summary>
        internal static string UIM_BTN_FILE_SIZE {
            get {
                return ResourceManager.GetString("UIM_BTN_FILE_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced Search.
        /// </summary>
        internal static string UIM_BTN_LINK_SEARCH_ADVANCED {
            get {
                return ResourceManager.GetString("UIM_BTN_LINK_SEARCH_ADVANCED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic Search.
        /// </summary>
        internal static string UIM_BTN_LINK_SEARCH_BASIC {
            get {
                return ResourceManager.GetString("UIM_BTN_LINK_SEARCH_BASIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;b&gt;Look In:&lt;/b&gt;.
        /// </summary>
        internal static string UIM_BTN_LOOK_IN {
            get {
                return ResourceManager.GetString("UIM_BTN_LOOK_IN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No, I&apos;ll backup my files manually.
        /// </summary>
        internal static string UIM_BTN_NO_MANUAL_BACKUP {
            get {
                return ResourceManager.GetString("UIM_BTN_NO_MANUAL_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Preview....
        /// </summary>
        internal static string UIM_BTN_PREVIEW {
            get {
                return ResourceManager.GetString("UIM_BTN_PREVIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recover files to an alternate folder.
        /// </summary>
        internal static string UIM_BTN_RECOVER_FILE_ALTERNATE_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_RECOVER_FILE_ALTERNATE_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Put recovered files on the desktop.
        /// </summary>
        internal static string UIM_BTN_RECOVER_FILE_DESKTOP_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_RECOVER_FILE_DESKTOP_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recover files to their original folder.
        /// </summary>
        internal static string UIM_BTN_RECOVER_FILE_ORIGINAL_FOLDER {
            get {
                return ResourceManager.GetString("UIM_BTN_RECOVER_FILE_ORIGINAL_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recover Files.
        /// </summary>
        internal static string UIM_BTN_RECOVER_FILES_ORIGINAL_FOLDERS {
            get {
                return ResourceManager.GetString("UIM_BTN_RECOVER_FILES_ORIGINAL_FOLDERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Back up Files and Folders Now.
        /// </summary>
        internal static string UIM_BTN_RUN_BACKUP_NOW {
            get {
                return ResourceManager.GetString("UIM_BTN_RUN_BACKUP_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected files and conditions in the recovery point.
        /// </summary>
        internal static string UIM_BTN_SELECTED_FILES {
            get {
                return ResourceManager.GetString("UIM_BTN_SELECTED_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Back Up Files and Folders.
        /// </summary>
        internal static string UIM_BTN_WIZ_BACK_UP_FILES_FOLDERS {
            get {
                return ResourceManager.GetString("UIM_BTN_WIZ_BACK_UP_FILES_FOLDERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click to back up or restore files and folders to any location on your hard drive or another storage device.
        /// </summary>
        internal static string UIM_BTN_WIZ_BACK_UP_FILES_FOLDERS_DESC {
            get {
                return ResourceManager.GetString("UIM_BTN_WIZ_BACK_UP_FILES_FOLDERS_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protect the Computer.
        /// </summary>
        internal static string UIM_BTN_WIZ_PROTECT_COMPUTER {
            get {
                return ResourceManager.GetString("UIM_BTN_WIZ_PROTECT_COMPUTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click to protect your computer by creating a backup job.  You can adjust global protection settings, automate disk image copies or create them manually.  You can also run multiple point backup jobs of different types, set limits on the number of points, and more..
        /// </summary>
        internal static string UIM_BTN_WIZ_PROTECT_COMPUTER_DESC {
            get {
                return ResourceManager.GetString("UIM_BTN_WIZ_PROTECT_COMPUTER_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automate backup image copies and monitor the amount of disk storage space being used by backup jobs..
        /// </summary>
        internal static string UIM_BTN_YES_AUTOMATE_BACKUP {
            get {
                return ResourceManager.GetString("UIM_BTN_YES_AUTOMATE_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arrange By....
        /// </summary>
        internal static string UIM_BUTTON_ARRANGE_BY {
            get {
                return ResourceManager.GetString("UIM_BUTTON_ARRANGE_BY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Back.
        /// </summary>
        internal static string UIM_BUTTON_BACK_SEARCH {
            get {
                return ResourceManager.GetString("UIM_BUTTON_BACK_SEARCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to B;rowse....
        /// </summary>
        internal static string UIM_BUTTON_BROWSE {
            get {
                return ResourceManager.GetString("UIM_BUTTON_BROWSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C&amp;hange....
        /// </summary>
        internal static string UIM_BUTTON_CHANGE {
            get {
                return ResourceManager.GetString("UIM_BUTTON_CHANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom.
        /// </summary>
        internal static string UIM_BUTTON_CUSTOM {
            get {
                return ResourceManager.GetString("UIM_BUTTON_CUSTOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to De&amp;lete.
        /// </summary>
        internal static string UIM_BUTTON_DELETE {
            get {
                return ResourceManager.GetString("UIM_BUTTON_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit&amp;... button.
        /// </summary>
        internal static string UIM_BUTTON_EDIT_BACKUP_STORAGE {
            get {
                return ResourceManager.GetString("UIM_BUTTON_EDIT_BACKUP_STORAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fix.
        /// </summary>
        internal static string UIM_BUTTON_FIX {
            get {
                return ResourceManager.GetString("UIM_BUTTON_FIX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &gt; &amp;Forward.
        /// </summary>
        internal static string UIM_BUTTON_FORWARD_SEARCH {
            get {
                return ResourceManager.GetString("UIM_BUTTON_FORWARD_SEARCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify...button.
        /// </summary>
        internal static string UIM_BUTTON_MODIFY_PROTECTION {
            get {
                return ResourceManager.GetString("UIM_BUTTON_MODIFY_PROTECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;No.
        /// </summary>
        internal static string UIM_BUTTON_NO {
            get {
                return ResourceManager.GetString("UIM_BUTTON_NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Open Location.
        /// </summary>
        internal static string UIM_BUTTON_OPEN_LOCATION {
            get {
                return ResourceManager.GetString("UIM_BUTTON_OPEN_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimi&amp;ze....
        /// </summary>
        internal static string UIM_BUTTON_OPTIMIZE {
            get {
                return ResourceManager.GetString("UIM_BUTTON_OPTIMIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overwrite File.
        /// </summary>
        internal static string UIM_BUTTON_OVERWRITE_FILE {
            get {
                return ResourceManager.GetString("UIM_BUTTON_OVERWRITE_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overwrite Files.
        /// </summary>
        internal static string UIM_BUTTON_OVERWRITE_FILES {
            get {
                return ResourceManager.GetString("UIM_BUTTON_OVERWRITE_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modif&amp;y....
        /// </summary>
        internal static string UIM_BUTTON_PROTECTION_SETTINGS {
            get {
                return ResourceManager.GetString("UIM_BUTTON_PROTECTION_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re&amp;cover....
        /// </summary>
        internal static string UIM_BUTTON_RECOVER {
            get {
                return ResourceManager.GetString("UIM_BUTTON_RECOVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Re&amp;fresh.
        /// </summary>
        internal static string UIM_BUTTON_REFRESH {
            get {
                return ResourceManager.GetString("UIM_BUTTON_REFRESH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Search.
        /// </summary>
        internal static string UIM_BUTTON_SEARCH {
            get {
                return ResourceManager.GetString("UIM_BUTTON_SEARCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Skip.
        /// </summary>
        internal static string UIM_BUTTON_SKIP {
            get {
                return ResourceManager.GetString("UIM_BUTTON_SKIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Stop.
        /// </summary>
        internal static string UIM_BUTTON_STOP {
            get {
                return ResourceManager.GetString("UIM_BUTTON_STOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;View All Points....
        /// </summary>
        internal static string UIM_BUTTON_VIEW_ALL_POINTS {
            get {
                return ResourceManager.GetString("UIM_BUTTON_VIEW_ALL_POINTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View &amp;All Versions....
        /// </summary>
        internal static string UIM_BUTTON_VIEW_ALL_VERSIONS {
            get {
                return ResourceManager.GetString("UIM_BUTTON_VIEW_ALL_VERSIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Yes.
        /// </summary>
        internal static string UIM_BUTTON_YES {
            get {
                return ResourceManager.GetString("UIM_BUTTON_YES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make this my choice for future Full File Type backups.
        /// </summary>
        internal static string UIM_CB_AUTOMATIC_IN_FUTURE {
            get {
                return ResourceManager.GetString("UIM_CB_AUTOMATIC_IN_FUTURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatically start network services necessary to restore a computer over the network.
        /// </summary>
        internal static string UIM_CB_AUTOMATICALLY_START_NETWORK_SERVICES {
            get {
                return ResourceManager.GetString("UIM_CB_AUTOMATICALLY_START_NETWORK_SERVICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Also create recovery point(s) for System State and other system areas.
        /// </summary>
        internal static string UIM_CB_CREATE_MULTIPLE_POINTS {
            get {
                return ResourceManager.GetString("UIM_CB_CREATE_MULTIPLE_POINTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limit the backup to a specified number of versions of each backed-up file.
        /// </summary>
        internal static string UIM_CB_LIMIT_FILE_VERSIONS {
            get {
                return ResourceManager.GetString("UIM_CB_LIMIT_FILE_VERSIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monitor disk space.
        /// </summary>
        internal static string UIM_CB_MONITOR_DISK_SPACE {
            get {
                return ResourceManager.GetString("UIM_CB_MONITOR_DISK_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start pcAnywhere services so we can enable remote management capabilities.
        /// </summary>
        internal static string UIM_CB_PCANYWHERE_OPTIONS {
            get {
                return ResourceManager.GetString("UIM_CB_PCANYWHERE_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy image to CD one time without a schedule.
        /// </summary>
        internal static string UIM_CB_RUN_NOW {
            get {
                return ResourceManager.GetString("UIM_CB_RUN_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create a recovery point on the computer according to this schedule.
        /// </summary>
        internal static string UIM_CB_SCHEDULE_POINT_CREATION {
            get {
                return ResourceManager.GetString("UIM_CB_SCHEDULE_POINT_CREATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trigger full backup after software install.
        /// </summary>
        internal static string UIM_CB_TRIGGER_INSTALL {
            get {
                return ResourceManager.GetString("UIM_CB_TRIGGER_INSTALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Backup Jobs to specify the recovery point storage location.
        /// </summary>
        internal static string UIM_CB_USE_BACKUP_JOBS {
            get {
                return ResourceManager.GetString("UIM_CB_USE_BACKUP_JOBS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use this storage limit (minimum 4000 MB).
        /// </summary>
        internal static string UIM_CB_USE_THRESHOLD {
            get {
                return ResourceManager.GetString("UIM_CB_USE_THRESHOLD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drive Letter.
        /// </summary>
        internal static string UIM_COL_DRIVE_LETTER {
            get {
                return ResourceManager.GetString("UIM_COL_DRIVE_LETTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder.
        /// </summary>
        internal static string UIM_COL_FOLDER {
            get {
                return ResourceManager.GetString("UIM_COL_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Files and Folders Included in this Backup.
        /// </summary>
        internal static string UIM_COL_HDR_FILES_TO_BACK_UP {
            get {
                return ResourceManager.GetString("UIM_COL_HDR_FILES_TO_BACK_UP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;b&gt;Backup Name, Types, and Schedule&lt;/b&gt;.
        /// </summary>
        internal static string UIM_COL_HDR_TYPES_AND_FOLDERS {
            get {
                return ResourceManager.GetString("UIM_COL_HDR_TYPES_AND_FOLDERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Range.
        /// </summary>
        internal static string UIM_COL_IMAGE_RANGE {
            get {
                return ResourceManager.GetString("UIM_COL_IMAGE_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Location.
        /// </summary>
        internal static string UIM_COL_IMAGE_RESTORE_POINTS {
            get {
                return ResourceManager.GetString("UIM_COL_IMAGE_RESTORE_POINTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Drive Letter.
        /// </summary>
        internal static string UIM_COL_NEW_DRIVE_LETTER {
            get {
                return ResourceManager.GetString("UIM_COL_NEW_DRIVE_LETTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recovery Point File.
        /// </summary>
        internal static string UIM_COL_RECOVERY_POINT_FILE {
            get {
                return ResourceManager.GetString("UIM_COL_RECOVERY_POINT_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recovery Point Contents.
        /// </summary>
        internal static string UIM_COL_RESTORE_POINT_CONTENTS {
            get {
                return ResourceManager.GetString("UIM_COL_RESTORE_POINT_CONTENTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to move the existing Recovery Point(s)?.
        /// </summary>
        internal static string UIM_CONFIRM_MOVE_RECOVERYPOINTS {
            get {
                return ResourceManager.GetString("UIM_CONFIRM_MOVE_RECOVERYPOINTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to move the existing image(s)?.
        /// </summary>
        internal static string UIM_CONFIRM_MOVEBACKUP {
            get {
                return ResourceManager.GetString("UIM_CONFIRM_MOVEBACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected files and conditions in the recovery point will be recovered to their original locations on your restored computer..
        /// </summary>
        internal static string UIM_CONTINUOUS_GOBACK_PROTECTION {
            get {
                return ResourceManager.GetString("UIM_CONTINUOUS_GOBACK_PROTECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Recovery Disk was created for {0}.
        /// </summary>
        internal static string UIM_CREATE_CUSTOM_SRD_CD_FINISHED {
            get {
                return ResourceManager.GetString("UIM_CREATE_CUSTOM_SRD_CD_FINISHED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Recovery Disk is being created for &lt;b&gt;{0}&lt;/b&gt;.
        /// </summary>
        internal static string UIM_CREATING_ALVOVIO_RECOVERY_DISK {
            get {
                return ResourceManager.GetString("UIM_CREATING_ALVOVIO_RECOVERY_DISK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The {0} folder already contains a file with the name {1}. Do you want to replace the file with {1}?.
        /// </summary>
        internal static string UIM_CS_MSG_DELETE_EXISTING_FILE {
            get {
                return ResourceManager.GetString("UIM_CS_MSG_DELETE_EXISTING_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The folder already contains a file named {0}.
        /// </summary>
        internal static string UIM_CS_MSG_FOLDER_CONTAINS_FILE {
            get {
                return ResourceManager.GetString("UIM_CS_MSG_FOLDER_CONTAINS_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If you replace an existing file, it will be overwritten when you save it. If you do not want to replace the file, choose a different location to save it.
        ///Do you want to replace {1}?.
        /// </summary>
        internal static string UIM_CS_MSG_REPLACE_EXISTING_FILE {
            get {
                return ResourceManager.GetString("UIM_CS_MSG_REPLACE_EXISTING_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Replace.
        /// </summary>
        internal static string UIM_CS_TITLE_CONFIRM_FILE_REPLACE {
            get {
                return ResourceManager.GetString("UIM_CS_TITLE_CONFIRM_FILE_REPLACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fri.
        /// </summary>
        internal static string UIM_DAYOFWEEK_FRI {
            get {
                return ResourceManager.GetString("UIM_DAYOFWEEK_FRI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mon.
        /// </summary>
        internal static string UIM_DAYOFWEEK_MON {
            get {
                return ResourceManager.GetString("UIM_DAYOFWEEK_MON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sat.
        /// </summary>
        internal static string UIM_DAYOFWEEK_SAT {
            get {
                return ResourceManager.GetString("UIM_DAYOFWEEK_SAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sun.
        /// </summary>
        internal static string UIM_DAYOFWEEK_SUN {
            get {
                return ResourceManager.GetString("UIM_DAYOFWEEK_SUN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thu.
        /// </summary>
        internal static string UIM_DAYOFWEEK_THU {
            get {
                return ResourceManager.GetString("UIM_DAYOFWEEK_THU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tue.
        /// </summary>
        internal static string UIM_DAYOFWEEK_TUE {
            get {
                return ResourceManager.GetString("UIM_DAYOFWEEK_TUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wed.
        /// </summary>
        internal static string UIM_DAYOFWEEK_WED {
            get {
                return ResourceManager.GetString("UIM_DAYOFWEEK_WED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default backup location.
        /// </summary>
        internal static string UIM_DEFAULT_BACKUP_LOCATION {
            get {
                return ResourceManager.GetString("UIM_DEFAULT_BACKUP_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Folder Backup - {0}.
        /// </summary>
        internal static string UIM_DEFAULT_JOB_NAME_FILE_FOLDER_BACKUP {
            get {
                return ResourceManager.GetString("UIM_DEFAULT_JOB_NAME_FILE_FOLDER_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visible row count differs from actual row count. Click refresh to reset.
        /// </summary>
        internal static string UIM_DELAY_CHANGES {
            get {
                return ResourceManager.GetString("UIM_DELAY_CHANGES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logical.
        /// </summary>
        internal static string UIM_DESTINATION_TYPE_LOGICAL {
            get {
                return ResourceManager.GetString("UIM_DESTINATION_TYPE_LOGICAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary.
        /// </summary>
        internal static string UIM_DESTINATION_TYPE_PRIMARY {
            get {
                return ResourceManager.GetString("UIM_DESTINATION_TYPE_PRIMARY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Complete the Recover Files process to install the suggested drivers.
        ///
        /// Select &quot;Click here to see offline drivers&quot; to continue without installing these drivers..
        /// </summary>
        internal static string UIM_DRIVER_DDB_FAILED {
            get {
                return ResourceManager.GetString("UIM_DRIVER_DDB_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We have found that this driver is already installed on your computer..
        /// </summary>
        internal static string UIM_DRIVER_EXISTS_IN_DDB {
            get {
                return ResourceManager.GetString("UIM_DRIVER_EXISTS_IN_DDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One of the required drivers could not be automatically installed.
        ///
        /// Select &quot;Click here to select a driver manually&quot;, or &quot;Click here to see offline drivers&quot; to continue without installing these drivers..
        /// </summary>
        internal static string UIM_DRIVER_INJECTION_FAILED {
            get {
                return ResourceManager.GetString("UIM_DRIVER_INJECTION_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Items After.
        /// </summary>
        internal static string UIM_DROPLIST_AFTER {
            get {
                return ResourceManager.GetString("UIM_DROPLIST_AFTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All items.
        /// </summary>
        internal static string UIM_DROPLIST_ANY_SIZE {
            get {
                return ResourceManager.GetString("UIM_DROPLIST_ANY_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to At any time.
        /// </summary>
        internal static string UIM_DROPLIST_ANY_TIME {
            get {
                return ResourceManager.GetString("UIM_DROPLIST_ANY_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Items Before.
        /// </summary>
        internal static string UIM_DROPLIST_BEFORE {
            get {
                return ResourceManager.GetString("UIM_DROPLIST_BEFORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Items Between.
        /// </summary>
        internal static string UIM_DROPLIST_BETWEEN {
            get {
                return ResourceManager.GetString("UIM_DROPLIST_BETWEEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contains.
        /// </summary>
        internal static string UIM_DROPLIST_CONTAINS {
            get {
                return ResourceManager.GetString("UIM_DROPLIST_CONTAINS", resourceCulture);
            }
        }
    }
}
