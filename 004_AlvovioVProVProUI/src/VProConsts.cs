/*
 * Values shared across the console: licensing model codes, protection status codes and their
 * colors, font sizes, setting names, agent names and deploy-agent bit flags. Only the status,
 * installed-license and deploy-agent values are const. The rest are public static fields, so any
 * code that assigns one changes it for every reader in the process.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Alvovio.VPro.VProUI
{
    public class VProConsts
    {
        public static string LICENSING_MODEL_CONSUMER = "SN";
        public static string LICENSING_MODEL_ENTERPRISE = "ELS";
        public static string LICENSING_MODEL_NONE = "None";

        /// <summary>
        /// Status codes are plain ints, -1 for unknown and 0 to 5 otherwise. They can be stored and
        /// compared as numbers, but nothing restricts a variable to this range.
        /// </summary>
        public const int STATUS_UNKNOWN = -1;
        public const int STATUS_PROTECTED = 0;
        public const int STATUS_PARTIALLY_PROTECTED = 1;
        public const int STATUS_NOT_PROTECTED = 2;
        public const int STATUS_RP_STORAGE_LOCATION = 3;
        public const int STATUS_FILE_FOLDER = 4;
        public const int STATUS_IGNORED = 5;

        public const string LICENSE_INSTALLED_TYPE_NONE = "None";
        public const string LICENSE_INSTALLED_TYPE_TRIAL = "Trial";
        public const string LICENSE_INSTALLED_TYPE_SUBSCRIPTION = "Subscription";
        public const string LICENSE_INSTALLED_TYPE_FAIL = "Full";

        /// <summary>
        /// Colors are given as red, green and blue parts in hex with full opacity; COLOR_PROTECTED,
        /// for example, is 8, 173, 8.
        /// </summary>
        public static Color COLOR_PROTECTED = Color.FromArgb(0x08, 0xAD, 0x08);
        public static Color COLOR_PARTIALLY_PROTECTED = Color.FromArgb(0xD5, 0x77, 0x27);
        public static Color COLOR_NOT_PROTECTED = Color.FromArgb(0xAF, 0x1A, 0x0C);
        public static Color COLOR_BACKUP_LOCATION = Color.FromArgb(0x8D, 0xB2, 0xEC);
        public static Color COLOR_NEUTRAL = Color.FromArgb(0x96, 0x96, 0x96);

        public static float FONT_SIZE_TOOL_STRIP_TEXT = 8.25F;
        public static float FONT_SIZE_WIZARD_HEADER = 14F;
        public static float FONT_SIZE_PAGE_LINK = 12F;
        public static float FONT_SIZE_TIMELINE_DEFAULT = 8f;
        public static float FONT_SIZE_TIMELINE_ELEMENT = 8f;
        public static float FONT_SIZE_TIMELINE_ROWHEADER = 8f;
        public static float FONT_SIZE_TIMELINE_HEADER = 10f;
        public static float FONT_SIZE_TIMELINE_HEADER_DATES = 7.5f;

        public static float FONT_SIZE_PAGESTATUS_LBL1 = 9.5f;
        public static float FONT_SIZE_PAGESTATUS_LBL2 = 10.0f;

        public static int DEFAULT_NUMBER_OF_RECOVERY_POINT_SETS = 3;

        public static string SETTING_TRAY_RUN_CONSOLE = "TrayRunConsole";
        public static string SETTING_SHOW_WELCOME = "ShowWelcome";
        public static string SETTING_RUN_EASY_SETUP = "RunEasySetup";
        public static string SETTING_NEXT_NAG_TIME = "NextNagTime";
        public static string SETTING_RUN_LIVE_UPDATE = "RunLiveUpdate";
        public static string SETTING_HIDE_LICENSE_PAGE = "HideLicensePage";
        public static string SETTING_RESET_USER_PREFERENCES = "ResetUserPreferences";
        public static string SETTING_RESTORE_SELECTED_TAB = "RestoreSelectedTab";
        public static string SETTING_START_ACTIVATION_NAG = "StartActivationNag";
        public static string SETTING_SHOW_RECLAIM_DISK_SPACE = "ShowReclaimDiskSpace";
        public static string SETTING_LIMITED_OPTION_LICENSE = "LimitedOptionsLicense";
        public static string SETTING_DEPLOY_AGENT = "DeployAgent";
        public static string SETTING_COMPANY_URL = "CompanyURL";

        public static string AGENT_SERVICE_PRINCIPAL_NAME = "VProRecovery";

        public static string AGENT_NAME_BESR = "Backup Exec System Recovery";
        public static string AGENT_NAME_LSR = "LiveState Recovery";
        public static string AGENT_NAME_V2I = "V2i Protector";

        /// <summary>
        /// Deploy-agent values are bit flags. DEPLOY_AGENT_ALL_SERVERS 0x06 is DEPLOY_AGENT_SERVER
        /// 0x02 combined with DEPLOY_AGETN_SMALL_BUSINESS_SERVER 0x04. DEPLOY_AGENT_ALL 0x07 adds
        /// DEPLOY_AGENT_DESKTOP 0x01. So (value &amp; DEPLOY_AGENT_SERVER) != 0 is true for both
        /// combined values and false for DEPLOY_AGENT_NONE.
        /// </summary>
        public const int DEPLOY_AGENT_NONE = 0x00;
        public const int DEPLOY_AGENT_DESKTOP = 0x01;
        public const int DEPLOY_AGENT_SERVER = 0x02;
        public const int DEPLOY_AGETN_SMALL_BUSINESS_SERVER = 0x04;
        public const int DEPLOY_AGENT_ALL_SERVERS = 0x06;
        public const int DEPLOY_AGENT_ALL = 0x07;
    }
}
