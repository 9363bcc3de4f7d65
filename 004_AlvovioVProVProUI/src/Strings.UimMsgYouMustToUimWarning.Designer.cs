namespace Alvovio.VPro.VProUI {
    using System;
    
    
    internal partial class Strings {

        /// <summary>
        ///   Looks up a localized string similar to You must select the 'Created Backup' check box..
        /// </summary>
        internal static string UIM_MSG_YOU_MUST_SELECT_CHKBOX_BACKUP {
            get {
                return ResourceManager.GetString("UIM_MSG_YOU_MUST_SELECT_CHKBOX_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must select the time : minute:second.
        /// </summary>
        internal static string UIM_MSG_YOU_MUST_SELECT_TIME {
            get {
                return ResourceManager.GetString("UIM_MSG_YOU_MUST_SELECT_TIME", resourceCulture);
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
        ///   Looks up a localized string similar to No backup schedule..
        /// </summary>
        internal static string UIM_NO_SCHEDULE {
            get {
                return ResourceManager.GetString("UIM_NO_SCHEDULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to n/a.
        /// </summary>
        internal static string UIM_NOT_APPLICABLE {
            get {
                return ResourceManager.GetString("UIM_NOT_APPLICABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recovery Points : {0}  |  Last Recovery Point : {1}.
        /// </summary>
        internal static string UIM_NUM_BACKUPS_AND_LAST_BACKUP {
            get {
                return ResourceManager.GetString("UIM_NUM_BACKUPS_AND_LAST_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OFF.
        /// </summary>
        internal static string UIM_OFF {
            get {
                return ResourceManager.GetString("UIM_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This option is only for unmanaged computers when you don&apos;t have access to a Ghost Solution Suite server..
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
        ///   Looks up a localized string similar to Press the button on your backup device..
        /// </summary>
        internal static string UIM_PRESS_SOLVAREL_ONETOUCH {
            get {
                return ResourceManager.GetString("UIM_PRESS_SOLVAREL_ONETOUCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to remove the selected destinations?.
        /// </summary>
        internal static string UIM_QUES_ARE_YOU_SURE_DEL_POINTS {
            get {
                return ResourceManager.GetString("UIM_QUES_ARE_YOU_SURE_DEL_POINTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to try to mount the disk, try to unmount the disk, or cancel the operation?.
        /// </summary>
        internal static string UIM_QUES_CANNOT_MOUNT_UNMOUNT {
            get {
                return ResourceManager.GetString("UIM_QUES_CANNOT_MOUNT_UNMOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This folder does not exist. Do you want to create it?.
        /// </summary>
        internal static string UIM_QUES_CREATE_FOLDER {
            get {
                return ResourceManager.GetString("UIM_QUES_CREATE_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to remove this from the scheduling list?.
        /// </summary>
        internal static string UIM_QUES_REMOVE_FROM_LIST {
            get {
                return ResourceManager.GetString("UIM_QUES_REMOVE_FROM_LIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to remove the selected jobs?.
        /// </summary>
        internal static string UIM_QUES_REMOVE_SELECTED_CONVERTJOBS {
            get {
                return ResourceManager.GetString("UIM_QUES_REMOVE_SELECTED_CONVERTJOBS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to remove the selected jobs?.
        /// </summary>
        internal static string UIM_QUES_REMOVE_SELECTED_IMAGEJOBS {
            get {
                return ResourceManager.GetString("UIM_QUES_REMOVE_SELECTED_IMAGEJOBS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try to connect to the alvovio firewall? (Check for installation/otherwise stopped services)........
        /// </summary>
        internal static string UIM_QUES_START_FIREWALL {
            get {
                return ResourceManager.GetString("UIM_QUES_START_FIREWALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your storage location is full. Do you want to open the Settings window and fix the problem?.
        /// </summary>
        internal static string UIM_QUES_STORAGE_OVER_LIMIT_FIX {
            get {
                return ResourceManager.GetString("UIM_QUES_STORAGE_OVER_LIMIT_FIX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add new streamlined recovery points to an existing series of streamlined recovery points..
        /// </summary>
        internal static string UIM_RB_ADD_TO_EXISTING {
            get {
                return ResourceManager.GetString("UIM_RB_ADD_TO_EXISTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;html&gt;
        ///&lt;head&gt;
        ///	&lt;meta http-equiv=&quot;Content-Type&quot; content=&quot;text/html; charset=windows-1252&quot;&gt;
        ///	&lt;style type=&quot;text/css&quot;&gt;
        ///	&lt;!--
        ///	body {
        ///		background-color: #ffffff;
        ///		color: #000000;
        ///		font-family: Verdana;
        ///		font-size: 10px;
        ///	}
        ///	--&gt;
        ///	.style1 {	font-weight: bold;
        ///		font-size: 13px;
        ///	}
        ///	.style2 {
        ///		font-size: 11px;
        ///		font-weight: bold;
        ///	}
        ///	&lt;/style&gt;
        ///&lt;/head&gt;
        ///
        ///&lt;body&gt;
        ///&lt;p&gt;&lt;span class=&quot;style1&quot;&gt;Alert Me&lt;/span&gt;&lt;br&gt;
        ///Check this option to be alerted when disk space is low&lt;br&gt;
        ///&lt;br&gt;
        ///&lt;span class=&quot;style2&quot;&gt;Skip backup if consolidation is needed&lt;/span&gt;&lt;br&gt;
        ///This option causes the backup to be skipped if consolidation is needed. D [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string UIM_RB_ALERT_ME {
            get {
                return ResourceManager.GetString("UIM_RB_ALERT_ME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatically manage the new streamlined recovery points and perform consolidation..
        /// </summary>
        internal static string UIM_RB_AUTO_MANAGE_POINTS {
            get {
                return ResourceManager.GetString("UIM_RB_AUTO_MANAGE_POINTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perform automatic backup consolidation when needed based on your policy..
        /// </summary>
        internal static string UIM_RB_AUTOMATIC_CONSOLIDATION {
            get {
                return ResourceManager.GetString("UIM_RB_AUTOMATIC_CONSOLIDATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;html&gt;
        ///&lt;head&gt;
        ///	&lt;meta http-equiv=&quot;Content-Type&quot; content=&quot;text/html; charset=windows-1252&quot;&gt;
        ///	&lt;style type=&quot;text/css&quot;&gt;
        ///	&lt;!--
        ///	body {
        ///		background-color: #ffffff;
        ///		color: #000000;
        ///		font-family: Verdana;
        ///		font-size: 10px;
        ///	}
        ///	--&gt;
        ///	.style1 {
        ///		font-size: 13px;
        ///		font-weight: bold;
        ///	}
        ///	.style2 {
        ///		font-size: 11px;
        ///		font-weight: bold;
        ///	}
        ///	&lt;/style&gt;
        ///&lt;/head&gt;
        ///
        ///&lt;body&gt;
        ///&lt;p&gt;&lt;span class=&quot;style1&quot;&gt;Start a New Base&lt;/span&gt;&lt;br&gt;
        ///This option is used to override normal incremental streamlined recovery &lt;br&gt;
        ///point  [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string UIM_RB_CREATE_FULL_ONLY {
            get {
                return ResourceManager.GetString("UIM_RB_CREATE_FULL_ONLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start a new base to create a new series of streamlined recovery points..
        /// </summary>
        internal static string UIM_RB_CREATE_NEW_BASE {
            get {
                return ResourceManager.GetString("UIM_RB_CREATE_NEW_BASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Define new first-backup settings now, when you connect to the agent..
        /// </summary>
        internal static string UIM_RB_DEFINE_NEW {
            get {
                return ResourceManager.GetString("UIM_RB_DEFINE_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use settings you previously defined in file..
        /// </summary>
        internal static string UIM_RB_DEFINE_NEW_FILE {
            get {
                return ResourceManager.GetString("UIM_RB_DEFINE_NEW_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Define new first-backup settings with Easy Setup..
        /// </summary>
        internal static string UIM_RB_DEFINE_USING_EASY_SETUP {
            get {
                return ResourceManager.GetString("UIM_RB_DEFINE_USING_EASY_SETUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete streamlined recovery points only when they exceed the limit for the streamlined recovery point set to which they belong..
        /// </summary>
        internal static string UIM_RB_DELETE_ALL_CONSOLIDATION {
            get {
                return ResourceManager.GetString("UIM_RB_DELETE_ALL_CONSOLIDATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dynamic IP Address.
        /// </summary>
        internal static string UIM_RB_DYNAMIC_IP_ADDRESS {
            get {
                return ResourceManager.GetString("UIM_RB_DYNAMIC_IP_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to I want to enter a product license key..
        /// </summary>
        internal static string UIM_RB_INPUT_LICENSE {
            get {
                return ResourceManager.GetString("UIM_RB_INPUT_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to I will license Recovery Point Management later..
        /// </summary>
        internal static string UIM_RB_LICENSE_LATER {
            get {
                return ResourceManager.GetString("UIM_RB_LICENSE_LATER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create protection on a new destination..
        /// </summary>
        internal static string UIM_RB_NEW_LOCATION {
            get {
                return ResourceManager.GetString("UIM_RB_NEW_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Managed LiveState Recovery Agent component is running in the recovery environment. In this environment the create protection wizard is disabled..
        /// </summary>
        internal static string UIM_RB_NO_CREATE_WIZARD_IN_RECOVERY_ENVIRONMENT {
            get {
                return ResourceManager.GetString("UIM_RB_NO_CREATE_WIZARD_IN_RECOVERY_ENVIRONMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup the Backup Data to a secondary detination.
        /// </summary>
        internal static string UIM_RB_SECONDARY_BACKUP {
            get {
                return ResourceManager.GetString("UIM_RB_SECONDARY_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Static IP Address.
        /// </summary>
        internal static string UIM_RB_STATIC_IP_ADDRESS {
            get {
                return ResourceManager.GetString("UIM_RB_STATIC_IP_ADDRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to I want to use the machine GUID to generate a product license key..
        /// </summary>
        internal static string UIM_RB_USE_MACHINE_LICENSE {
            get {
                return ResourceManager.GetString("UIM_RB_USE_MACHINE_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your first backup has been cancelled..
        /// </summary>
        internal static string UIM_RECOVERY_FFB_CANCELLED {
            get {
                return ResourceManager.GetString("UIM_RECOVERY_FFB_CANCELLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VMWare display adapter driver.
        /// </summary>
        internal static string UIM_REPLACE_DRIVER {
            get {
                return ResourceManager.GetString("UIM_REPLACE_DRIVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must select a recovery environment location..
        /// </summary>
        internal static string UIM_SELECT_SOURCE_RECOVERY_ENVIRONMENT_LOCATION {
            get {
                return ResourceManager.GetString("UIM_SELECT_SOURCE_RECOVERY_ENVIRONMENT_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setting Backup Drive : &lt;DEFAULT{0}&gt;...
        /// </summary>
        internal static string UIM_SET_DEFAULT_BACKUP_LOCATION {
            get {
                return ResourceManager.GetString("UIM_SET_DEFAULT_BACKUP_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setup Streamlined Recovery finished.
        /// </summary>
        internal static string UIM_SETUP_LOR_FINISHED {
            get {
                return ResourceManager.GetString("UIM_SETUP_LOR_FINISHED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BackupProtection.
        /// </summary>
        internal static string UIM_SRD_CD_LABEL {
            get {
                return ResourceManager.GetString("UIM_SRD_CD_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not write the image file to the media.
        ///.
        /// </summary>
        internal static string UIM_SRD_ERR_WRITING_TO_MEDIA {
            get {
                return ResourceManager.GetString("UIM_SRD_ERR_WRITING_TO_MEDIA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to It is likely that your media is full. Try deleting the drive letters that are not needed and try small drive letters. One possible solution is to select a different media..
        /// </summary>
        internal static string UIM_SRD_ERR_WRITING_TO_MEDIA_NO_SPACE {
            get {
                return ResourceManager.GetString("UIM_SRD_ERR_WRITING_TO_MEDIA_NO_SPACE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connecting to Agent on {0}.
        /// </summary>
        internal static string UIM_STATUS_CONNECTING_TO_AGENT_ON {
            get {
                return ResourceManager.GetString("UIM_STATUS_CONNECTING_TO_AGENT_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not connected.
        /// </summary>
        internal static string UIM_STATUS_NOT_CONNECTED {
            get {
                return ResourceManager.GetString("UIM_STATUS_NOT_CONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading recovery points...
        /// </summary>
        internal static string UIM_STATUS_READING_POINTS_BROWSE {
            get {
                return ResourceManager.GetString("UIM_STATUS_READING_POINTS_BROWSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading streamlined recovery point sets from the current location......
        /// </summary>
        internal static string UIM_STATUS_READING_POINTS_DEFAULT {
            get {
                return ResourceManager.GetString("UIM_STATUS_READING_POINTS_DEFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ready..
        /// </summary>
        internal static string UIM_STATUS_READY {
            get {
                return ResourceManager.GetString("UIM_STATUS_READY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Streamlined Recovery Point Sets.
        /// </summary>
        internal static string UIM_STATUS_RECOVERY_POINT_SETS {
            get {
                return ResourceManager.GetString("UIM_STATUS_RECOVERY_POINT_SETS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setup the protection for a computer by creating a new set of recovery points..
        /// </summary>
        internal static string UIM_TAB_MSG_NEW_SET {
            get {
                return ResourceManager.GetString("UIM_TAB_MSG_NEW_SET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add or remove computers from Protection Schedule. You can only schedule backups with Scheduling, but you can consolidate the backups to save on disk space usage..
        /// </summary>
        internal static string UIM_TAB_MSG_SCHEDULING {
            get {
                return ResourceManager.GetString("UIM_TAB_MSG_SCHEDULING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scheduled recovery point creation and consolidation defined in other Ghost products..
        /// </summary>
        internal static string UIM_TAB_MSG_THREATCON {
            get {
                return ResourceManager.GetString("UIM_TAB_MSG_THREATCON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start the Create New Recovery Point Set wizard..
        /// </summary>
        internal static string UIM_TAB_MSG_TRIGGERS {
            get {
                return ResourceManager.GetString("UIM_TAB_MSG_TRIGGERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Backup time.
        /// </summary>
        internal static string UIM_TAB_TITLE_BACKUP_TIME {
            get {
                return ResourceManager.GetString("UIM_TAB_TITLE_BACKUP_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create New Recovery Point Set.
        /// </summary>
        internal static string UIM_TAB_TITLE_NEW_SETS {
            get {
                return ResourceManager.GetString("UIM_TAB_TITLE_NEW_SETS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select computers to schedule.
        /// </summary>
        internal static string UIM_TAB_TITLE_SCHEDULING {
            get {
                return ResourceManager.GetString("UIM_TAB_TITLE_SCHEDULING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the volumes, folders, specific file types, or the operating system to backup and restore or set protection at the local directory to start protecting your computer..
        /// </summary>
        internal static string UIM_TB_PROTECTION_WELCOME_INTRO {
            get {
                return ResourceManager.GetString("UIM_TB_PROTECTION_WELCOME_INTRO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test the Recovery Disk software recovery environment by booting up from this computers&apos; hard drive.
        ///.
        /// </summary>
        internal static string UIM_TEST_CUSTOM_SRD {
            get {
                return ResourceManager.GetString("UIM_TEST_CUSTOM_SRD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Before testing boot from USB device, make sure it is not plugged in.;If it is plugged in, please eject it before testing..
        /// </summary>
        internal static string UIM_TEST_CUSTOM_SRD_EJECT_USB {
            get {
                return ResourceManager.GetString("UIM_TEST_CUSTOM_SRD_EJECT_USB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To save time, first create the Recovery Disk after closing this wizard, then test the ISO file..
        /// </summary>
        internal static string UIM_TEST_CUSTOM_SRD_ISO_NOW {
            get {
                return ResourceManager.GetString("UIM_TEST_CUSTOM_SRD_ISO_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If you specified a CD or USB bootable device as destination, please insert and test it after creation..
        /// </summary>
        internal static string UIM_TEST_CUSTOM_SRD_NOW {
            get {
                return ResourceManager.GetString("UIM_TEST_CUSTOM_SRD_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test the Streamlined Recovery software recovery environment by booting up either from the hard drive or from ghost/lorLINX.iso..
        /// </summary>
        internal static string UIM_TEST_LOR {
            get {
                return ResourceManager.GetString("UIM_TEST_LOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To save time, restart this wizard after creation then boot.
        ///.
        /// </summary>
        internal static string UIM_TEST_LOR_NOW {
            get {
                return ResourceManager.GetString("UIM_TEST_LOR_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add files and/or folders to the incremental recovery point of the selected series..
        /// </summary>
        internal static string UIM_TITLE_ADD_TO_EXISTING {
            get {
                return ResourceManager.GetString("UIM_TITLE_ADD_TO_EXISTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Selection.
        /// </summary>
        internal static string UIM_TITLE_BACKUP_LOCATION_MANAGER {
            get {
                return ResourceManager.GetString("UIM_TITLE_BACKUP_LOCATION_MANAGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup this computer now.
        /// </summary>
        internal static string UIM_TITLE_BACKUP_MY_COMPUTER_NOW {
            get {
                return ResourceManager.GetString("UIM_TITLE_BACKUP_MY_COMPUTER_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name the protection.
        /// </summary>
        internal static string UIM_TITLE_BACKUP_NAME {
            get {
                return ResourceManager.GetString("UIM_TITLE_BACKUP_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setup Automatic Protection Schedule on all selected computers.
        /// </summary>
        internal static string UIM_TITLE_BACKUP_SCHEDULES {
            get {
                return ResourceManager.GetString("UIM_TITLE_BACKUP_SCHEDULES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup this file now.
        /// </summary>
        internal static string UIM_TITLE_BACKUP_THIS_FILE {
            get {
                return ResourceManager.GetString("UIM_TITLE_BACKUP_THIS_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup this folder now.
        /// </summary>
        internal static string UIM_TITLE_BACKUP_THIS_FOLDER {
            get {
                return ResourceManager.GetString("UIM_TITLE_BACKUP_THIS_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Which type of backup?.
        /// </summary>
        internal static string UIM_TITLE_BACKUP_TYPE {
            get {
                return ResourceManager.GetString("UIM_TITLE_BACKUP_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse Folder to Search.
        /// </summary>
        internal static string UIM_TITLE_BROWSE_FOLDER_TO_SEARCH {
            get {
                return ResourceManager.GetString("UIM_TITLE_BROWSE_FOLDER_TO_SEARCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Protection Storage Location.
        /// </summary>
        internal static string UIM_TITLE_CHANGE_STORAGE_LOCATION {
            get {
                return ResourceManager.GetString("UIM_TITLE_CHANGE_STORAGE_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Query Restore Points Clean-up.
        /// </summary>
        internal static string UIM_TITLE_CLEAN_RESTORE {
            get {
                return ResourceManager.GetString("UIM_TITLE_CLEAN_RESTORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clean up Recovery Points That Were Deleted from the Storage Location Directory Extenally.
        /// </summary>
        internal static string UIM_TITLE_CLEAN_UP_DELETED_IN_STORAGE_LOCATION {
            get {
                return ResourceManager.GetString("UIM_TITLE_CLEAN_UP_DELETED_IN_STORAGE_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cold Imaging Partitions.
        /// </summary>
        internal static string UIM_TITLE_COLD_IMAGING {
            get {
                return ResourceManager.GetString("UIM_TITLE_COLD_IMAGING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configure communication settings for enabling pcAnywhere Remote Control.
        /// </summary>
        internal static string UIM_TITLE_CONFIGURE_PCANYWHERE {
            get {
                return ResourceManager.GetString("UIM_TITLE_CONFIGURE_PCANYWHERE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm To Remove File Versions.
        /// </summary>
        internal static string UIM_TITLE_CONFIRM_REMOVE_FILE_VERSIONS {
            get {
                return ResourceManager.GetString("UIM_TITLE_CONFIRM_REMOVE_FILE_VERSIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm To Remove Protection.
        /// </summary>
        internal static string UIM_TITLE_CONFIRM_REMOVE_PROTECTION {
            get {
                return ResourceManager.GetString("UIM_TITLE_CONFIRM_REMOVE_PROTECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Recovery Point Status.
        /// </summary>
        internal static string UIM_TITLE_COPY_STATUS {
            get {
                return ResourceManager.GetString("UIM_TITLE_COPY_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule Automatic Backups.
        /// </summary>
        internal static string UIM_TITLE_DEFINE_AUTOMATED_BACKUP {
            get {
                return ResourceManager.GetString("UIM_TITLE_DEFINE_AUTOMATED_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule automatic backups to happen on daily, weekly or monthly basis..
        /// </summary>
        internal static string UIM_TITLE_DEFINE_AUTOMATED_BACKUP_DESC {
            get {
                return ResourceManager.GetString("UIM_TITLE_DEFINE_AUTOMATED_BACKUP_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Backed Up Versions of Files.
        /// </summary>
        internal static string UIM_TITLE_DELETE_BACKED_UP_FILES {
            get {
                return ResourceManager.GetString("UIM_TITLE_DELETE_BACKED_UP_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete this recovery points set?.
        /// </summary>
        internal static string UIM_TITLE_DELETE_SET_CONFIRM {
            get {
                return ResourceManager.GetString("UIM_TITLE_DELETE_SET_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Selection.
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
        ///   Looks up a localized string similar to Choose Drivers to Include.
        /// </summary>
        internal static string UIM_TITLE_DRIVERS_TO_INCLUDE {
            get {
                return ResourceManager.GetString("UIM_TITLE_DRIVERS_TO_INCLUDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drives to Back Up.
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
        ///   Looks up a localized string similar to Edit Schedule Settings.
        /// </summary>
        internal static string UIM_TITLE_EDIT_SCHEDULE_SETTINGS {
            get {
                return ResourceManager.GetString("UIM_TITLE_EDIT_SCHEDULE_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter protection credentials.
        /// </summary>
        internal static string UIM_TITLE_ENTER_CREDENTIALS {
            get {
                return ResourceManager.GetString("UIM_TITLE_ENTER_CREDENTIALS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ESX connection error.
        /// </summary>
        internal static string UIM_TITLE_ESX_CONNECT_ERROR {
            get {
                return ResourceManager.GetString("UIM_TITLE_ESX_CONNECT_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event log.
        /// </summary>
        internal static string UIM_TITLE_EVENT_LOG {
            get {
                return ResourceManager.GetString("UIM_TITLE_EVENT_LOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exclude Folders.
        /// </summary>
        internal static string UIM_TITLE_EXCLUDE_FOLDERS {
            get {
                return ResourceManager.GetString("UIM_TITLE_EXCLUDE_FOLDERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set File Extension properties.
        /// </summary>
        internal static string UIM_TITLE_EXTENSION {
            get {
                return ResourceManager.GetString("UIM_TITLE_EXTENSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First Backup Summary.
        /// </summary>
        internal static string UIM_TITLE_FF_BACKUP_SUMMARY {
            get {
                return ResourceManager.GetString("UIM_TITLE_FF_BACKUP_SUMMARY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First-Time Backup Options.
        /// </summary>
        internal static string UIM_TITLE_FF_OPTIONS {
            get {
                return ResourceManager.GetString("UIM_TITLE_FF_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specify a First-Time Backup Folder and Compression and Split Files options.
        /// </summary>
        internal static string UIM_TITLE_FF_OPTIONS_DESC {
            get {
                return ResourceManager.GetString("UIM_TITLE_FF_OPTIONS_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First Backup Properties.
        /// </summary>
        internal static string UIM_TITLE_FF_PROPERTIES {
            get {
                return ResourceManager.GetString("UIM_TITLE_FF_PROPERTIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window add file type.
        /// </summary>
        internal static string UIM_TITLE_FILE_TYPE {
            get {
                return ResourceManager.GetString("UIM_TITLE_FILE_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Which backup should remain full?.
        /// </summary>
        internal static string UIM_TITLE_FIRST_BACKUP {
            get {
                return ResourceManager.GetString("UIM_TITLE_FIRST_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Connecting to Firewall..
        /// </summary>
        internal static string UIM_TITLE_HEADER_FIREWALL_MSG {
            get {
                return ResourceManager.GetString("UIM_TITLE_HEADER_FIREWALL_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recovery Point Sets to Copy.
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
        ///   Looks up a localized string similar to Location Management Options.
        /// </summary>
        internal static string UIM_TITLE_LOCATION_MANAGEMENT_OPTIONS {
            get {
                return ResourceManager.GetString("UIM_TITLE_LOCATION_MANAGEMENT_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual Consolidation.
        /// </summary>
        internal static string UIM_TITLE_MANUAL_CONSOLIDATION {
            get {
                return ResourceManager.GetString("UIM_TITLE_MANUAL_CONSOLIDATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solvarel OneTouch Backup Device Configuration.
        /// </summary>
        internal static string UIM_TITLE_SOLVAREL_ONETOUCH_CONFIGURATION {
            get {
                return ResourceManager.GetString("UIM_TITLE_SOLVAREL_ONETOUCH_CONFIGURATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modifiable Recovery Disk CD Burning Settings.
        /// </summary>
        internal static string UIM_TITLE_MODIFIABLE_SRD_CD_BURNING_SETTINGS {
            get {
                return ResourceManager.GetString("UIM_TITLE_MODIFIABLE_SRD_CD_BURNING_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modifiable Recovery Disk Creation Finish.
        /// </summary>
        internal static string UIM_TITLE_MODIFIABLE_SRD_FINISH {
            get {
                return ResourceManager.GetString("UIM_TITLE_MODIFIABLE_SRD_FINISH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mount drive.
        /// </summary>
        internal static string UIM_TITLE_MOUNT_CONFIRM {
            get {
                return ResourceManager.GetString("UIM_TITLE_MOUNT_CONFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mount - Select Drive Letter.
        /// </summary>
        internal static string UIM_TITLE_MOUNT_SELDRIVE_LETTER {
            get {
                return ResourceManager.GetString("UIM_TITLE_MOUNT_SELDRIVE_LETTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move Recovery Points.
        /// </summary>
        internal static string UIM_TITLE_MOVE_RECOVERY_POINTS {
            get {
                return ResourceManager.GetString("UIM_TITLE_MOVE_RECOVERY_POINTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window Multiple Recovery Point Storages.
        /// </summary>
        internal static string UIM_TITLE_MULT_POINT_STORAGE {
            get {
                return ResourceManager.GetString("UIM_TITLE_MULT_POINT_STORAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TCP/IP Internet Protocol Options.
        /// </summary>
        internal static string UIM_TITLE_NETWORK_OPTIONS {
            get {
                return ResourceManager.GetString("UIM_TITLE_NETWORK_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estimate Interrupted.
        /// </summary>
        internal static string UIM_TITLE_NOTE_ESTIMATE_INTERRUPTED {
            get {
                return ResourceManager.GetString("UIM_TITLE_NOTE_ESTIMATE_INTERRUPTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Estimate phase has finished!.
        /// </summary>
        internal static string UIM_TITLE_NOTE_ESTIMATE_ONLY {
            get {
                return ResourceManager.GetString("UIM_TITLE_NOTE_ESTIMATE_ONLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a file and/or folder to backup.
        /// </summary>
        internal static string UIM_TITLE_OPEN_DIALOG_SELECT_FILE {
            get {
                return ResourceManager.GetString("UIM_TITLE_OPEN_DIALOG_SELECT_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select file(s) and/or folder(s) to backup.
        /// </summary>
        internal static string UIM_TITLE_OPEN_DIALOG_SELECT_FILES {
            get {
                return ResourceManager.GetString("UIM_TITLE_OPEN_DIALOG_SELECT_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage Plugins Displays.
        /// </summary>
        internal static string UIM_TITLE_OPEN_STORAGE_PLUGINS {
            get {
                return ResourceManager.GetString("UIM_TITLE_OPEN_STORAGE_PLUGINS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Optimization.
        /// </summary>
        internal static string UIM_TITLE_OPTIMIZE {
            get {
                return ResourceManager.GetString("UIM_TITLE_OPTIMIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convert my computer to VMware virtual machine now.
        /// </summary>
        internal static string UIM_TITLE_P2VCONVERT_MY_COMPUTER_NOW {
            get {
                return ResourceManager.GetString("UIM_TITLE_P2VCONVERT_MY_COMPUTER_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recovery Point Properties.
        /// </summary>
        internal static string UIM_TITLE_POINT_PROPERTIES {
            get {
                return ResourceManager.GetString("UIM_TITLE_POINT_PROPERTIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recovery Point Storage Location.
        /// </summary>
        internal static string UIM_TITLE_POINT_STORAGE_LOCATION {
            get {
                return ResourceManager.GetString("UIM_TITLE_POINT_STORAGE_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View or Export Recovery Point.
        /// </summary>
        internal static string UIM_TITLE_POINT_TO_EXPORT {
            get {
                return ResourceManager.GetString("UIM_TITLE_POINT_TO_EXPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partial File List.
        /// </summary>
        internal static string UIM_TITLE_PREVIEW_NOTE_PARTIAL_RESULTS {
            get {
                return ResourceManager.GetString("UIM_TITLE_PREVIEW_NOTE_PARTIAL_RESULTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview Backup Results.
        /// </summary>
        internal static string UIM_TITLE_PREVIEW_NOTE_RESULTS {
            get {
                return ResourceManager.GetString("UIM_TITLE_PREVIEW_NOTE_RESULTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preview Backup Results.
        /// </summary>
        internal static string UIM_TITLE_PREVIEW_NOTE_SCANNING {
            get {
                return ResourceManager.GetString("UIM_TITLE_PREVIEW_NOTE_SCANNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protection Settings Selection.
        /// </summary>
        internal static string UIM_TITLE_PROTECTION_FINISH {
            get {
                return ResourceManager.GetString("UIM_TITLE_PROTECTION_FINISH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protection Settings Selection.
        /// </summary>
        internal static string UIM_TITLE_PROTECTION_SETTINGS {
            get {
                return ResourceManager.GetString("UIM_TITLE_PROTECTION_SETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to schedule this backup?.
        /// </summary>
        internal static string UIM_TITLE_QUES_SCHEDULE_AUTOMATED_BACKUPS {
            get {
                return ResourceManager.GetString("UIM_TITLE_QUES_SCHEDULE_AUTOMATED_BACKUPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verify PC Anywhere Settings for Multiple Volume Recovery.
        /// </summary>
        internal static string UIM_TITLE_RECOVER_MULTIPLE_VOLUMES {
            get {
                return ResourceManager.GetString("UIM_TITLE_RECOVER_MULTIPLE_VOLUMES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Recovery Point Sets.
        /// </summary>
        internal static string UIM_TITLE_REMOVE_SETS {
            get {
                return ResourceManager.GetString("UIM_TITLE_REMOVE_SETS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type Password For the Restore.
        /// </summary>
        internal static string UIM_TITLE_RESTORE_PASSWORD {
            get {
                return ResourceManager.GetString("UIM_TITLE_RESTORE_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Run Missed Backup.
        /// </summary>
        internal static string UIM_TITLE_RUN_MISSEDBACKUP {
            get {
                return ResourceManager.GetString("UIM_TITLE_RUN_MISSEDBACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Files and Folders.
        /// </summary>
        internal static string UIM_TITLE_SELECT_FILES_AND_FOLDERS {
            get {
                return ResourceManager.GetString("UIM_TITLE_SELECT_FILES_AND_FOLDERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setup Streamlined Recovery finished.
        /// </summary>
        internal static string UIM_TITLE_SET_UP_LOR_FINISH {
            get {
                return ResourceManager.GetString("UIM_TITLE_SET_UP_LOR_FINISH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Selection.
        /// </summary>
        internal static string UIM_TITLE_SOURCE_LOCATION {
            get {
                return ResourceManager.GetString("UIM_TITLE_SOURCE_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Startup and one touch options.
        /// </summary>
        internal static string UIM_TITLE_STARTUP_OPTIONS {
            get {
                return ResourceManager.GetString("UIM_TITLE_STARTUP_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successfully removed protection from this computer.
        /// </summary>
        internal static string UIM_TITLE_SUCCESS {
            get {
                return ResourceManager.GetString("UIM_TITLE_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter License Key.
        /// </summary>
        internal static string UIM_TITLE_VERIFY_KEY {
            get {
                return ResourceManager.GetString("UIM_TITLE_VERIFY_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window Advanced Search Options.
        /// </summary>
        internal static string UIM_TITLE_WINDOW_ADVANCED_SRCH_OPTIONS {
            get {
                return ResourceManager.GetString("UIM_TITLE_WINDOW_ADVANCED_SRCH_OPTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Wizard.
        /// </summary>
        internal static string UIM_TITLE_WIZ_FILE_FOLDER_BACKUP {
            get {
                return ResourceManager.GetString("UIM_TITLE_WIZ_FILE_FOLDER_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup data in file or folder format..
        /// </summary>
        internal static string UIM_TITLE_WIZ_FILE_FOLDER_BACKUP_DESC {
            get {
                return ResourceManager.GetString("UIM_TITLE_WIZ_FILE_FOLDER_BACKUP_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Protection wizard.
        /// </summary>
        internal static string UIM_TITLE_WIZARD_PROTECTION {
            get {
                return ResourceManager.GetString("UIM_TITLE_WIZARD_PROTECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter your Ghost plug-in&apos;s directory. The plug-in will appear in all backup and restore windows as an additional selection option. Use this to extend the amount of supported media..
        /// </summary>
        internal static string UIM_TOOLTIP_INFO_PLUGIN_PATH {
            get {
                return ResourceManager.GetString("UIM_TOOLTIP_INFO_PLUGIN_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display name for your supported media..
        /// </summary>
        internal static string UIM_TOOLTIP_INGO_PLUGIN_NAME {
            get {
                return ResourceManager.GetString("UIM_TOOLTIP_INGO_PLUGIN_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base and Incremental.
        /// </summary>
        internal static string UIM_TYPE_BASE_AND_INCREMENTAL {
            get {
                return ResourceManager.GetString("UIM_TYPE_BASE_AND_INCREMENTAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Consolidated into.
        /// </summary>
        internal static string UIM_TYPE_CONSOLIDATED {
            get {
                return ResourceManager.GetString("UIM_TYPE_CONSOLIDATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recovery Point Consolidation.
        /// </summary>
        internal static string UIM_TYPE_CONTINUOUS {
            get {
                return ResourceManager.GetString("UIM_TYPE_CONTINUOUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Copy - Full.
        /// </summary>
        internal static string UIM_TYPE_COPIED_FULL {
            get {
                return ResourceManager.GetString("UIM_TYPE_COPIED_FULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File/Folder.
        /// </summary>
        internal static string UIM_TYPE_FILE_FOLDER {
            get {
                return ResourceManager.GetString("UIM_TYPE_FILE_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full.
        /// </summary>
        internal static string UIM_TYPE_FULL_BACKUP {
            get {
                return ResourceManager.GetString("UIM_TYPE_FULL_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Some drivers stored in this driver repository are not supported in this Recovery Disk. They will not be included when creating a Recovery Disk..
        /// </summary>
        internal static string UIM_UNUSABLE_64_BIT_DRIVER {
            get {
                return ResourceManager.GetString("UIM_UNUSABLE_64_BIT_DRIVER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to proceed?.
        /// </summary>
        internal static string UIM_WANT_TO_PROCEED {
            get {
                return ResourceManager.GetString("UIM_WANT_TO_PROCEED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Performing this a task could result in the loss of data. Do you want to proceed?.
        /// </summary>
        internal static string UIM_WARNING_DESTINATIONS_OVERWRITE {
            get {
                return ResourceManager.GetString("UIM_WARNING_DESTINATIONS_OVERWRITE", resourceCulture);
            }
        }
    }
}
