/*
 * Runs the console's main window, which talks to the agent on one managed computer and shows its
 * home, status, tasks, tools and advanced pages behind tiles in a left navigation bar. The
 * constructor sets the UI culture and menu text, Load builds tiles and pages, and the first time
 * the window is visible SetCurComputer connects. ComputerConnectionChanged then checks access and
 * license and builds the connected view, while agent events from other threads are marshalled back
 * with Invoke and drop to a home-only view when the link fails. Run can instead parse switches and
 * open one requested screen.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

using System.Globalization;

using System.Windows.Forms;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Security.Principal;
using System.Threading;

using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.UI.Themes;
using Alvovio.UI.UsageAnalysis;
using Alvovio.Resources;
using Alvovio.VPro.VProUI;
using VProAuto;
using VProSvc;

using VProObj;

namespace Alvovio.VPro.VProConsole
{
	public partial class MainForm : PersistedSettingsForm
	{
        //constants
        private const string CLP_NOSPLASH = "-NoSplash";
        /// <summary>
        /// Switch names are compared with ==, so matching is exact and case-sensitive;
        /// InitCommandLineFlags tests them in a fixed order, and several count only when
        /// -ConsoleHide appeared earlier on the command line.
        /// </summary>
        private const string CLP_CONSOLEHIDE = "-ConsoleHide";
        private const string CLP_CREATEWIZARD = "-CreateWizard";
        private const string CLP_MOVEBACKUPLOCATION = "-MoveBackupLocation";
        private const string CLP_CREATEIMAGEJOBWIZARD = "-CreateImageJobWizard";
        private const string CLP_RESTOREWIZARD = "-RestoreWizard";
        private const string CLP_RUNBACKUPSNOW = "-RunBackupsNow";
        private const string CLP_RESTOREMYCOMPUTER = "-RestoreMyComputer";
        private const string CLP_SCHEDULETAB = "-ScheduleTab";
        private const string CLP_OPTIONS = "-Options";
        private const string CLP_ABOUTBOX = "-AboutBox";
        private const string CLP_RESTOREFILES = "-RestoreFiles";
        private const string CLP_ABOUT = "-About";
        private const string CLP_CREATENEWBACKUP = "-CreateNewBackup";
        private const string CLP_BACKUPMYCOMPUTERNOW = "-BackupMyComputerNow";
        private const string CLP_EXPLORERESTOREPOINT = "-ExploreRestorePoint";
        private const string CLP_VIEWEVENTLOG = "-ViewEventLog";
        private const string CLP_COPYDRIVE = "-CopyDrive";
        private const string CLP_VIEWPROGRESS = "-ViewProgress";
        private const string CLP_HELP = "-Help";
        private const string CLP_ADDINITIALPROTECTION = "-AddInitialProtection";
        private const string CLP_ENFORCEQUOTA = "-EnforceQuota";
        private const string CLP_PUSHBUTTONBACKUP = "-PushButtonBackup";
        private const string CLP_DIALOGVIEWER = "-DialogViewer";
        private const string CLP_MISSEDBACKUP = "-MissedBackup";
        private const string CLP_BACKUPLOCATIONCONTENTS = "-BackupLocationContents";

		// Private member variables
        private ManagedComputers m_managedComputers = null;
        /// <summary>
        /// m_curComputer and m_curVProConn are set together in SetCurComputer; every agent event
        /// handler below drops notifications whose connection is not m_curVProConn, so events from
        /// a previously selected computer are ignored.
        /// </summary>
        private Computer m_curComputer = null;
        private VProConnection m_curVProConn = null;
		/// <summary>
		/// Caches the current connection's protector; InitDisconnectedPages sets it to null, and
		/// StartConnection, SetCurComputer and ComputerConnectionChanged replace it.
		/// </summary>
		private IProtectorAuto m_Protector = null;
		/// <summary>
		/// True while the full connected tile set is shown; InitPrimaryNavBarAndPagesDisconnected
		/// clears it, and OnAgentStatusChange treats the false value as the cue to rebuild the
		/// connected view once the agent is connected and idle.
		/// </summary>
		private bool m_bShowingConnectedPages = true;
        /// <summary>
        /// Maps each navigation tile to its page; pages stay here even while their tiles are out of
        /// the bar, so the disconnected view can hide them and the connected view can put them back
        /// without recreating them.
        /// </summary>
        private Dictionary<Tile,PageBase> mPages = null;
        /// <summary>
        /// Help-menu link targets, read in ComputerConnectionChanged; the click handlers open them
        /// only when non-empty.
        /// </summary>
        private string m_AlvovioOnlineUrl = "";
        private string m_ProductOnlineUrl = "";
        /// <summary>
        /// Cleared by the first ShowForm call so that only the first command-line screen becomes
        /// the application's main form.
        /// </summary>
        private bool m_bFirst = true;
        /// <summary>
        /// Guards StartFirstConnection so the initial connection happens once even though
        /// VisibleChanged can fire repeatedly.
        /// </summary>
        private bool m_bHaveStartFirstConnection = false;
        /// <summary>
        /// Image-list indices filled by LoadGraphics in the order the icons are added: home 0,
        /// tasks 1, status 2, tools 3, advanced 4; -1 means LoadGraphics has not run yet.
        /// </summary>
        private int TAB_TILE_HOME = -1;
        private int TAB_TILE_TASKS = -1;
        private int TAB_TILE_TOOLS = -1;
        private int TAB_TILE_STATUS = -1;
        private int TAB_TILE_ADVANCED = -1;
        /// <summary>
        /// Message Windows broadcasts when the system time changes; WndProc reacts to it.
        /// </summary>
        private const int WM_TIMECHANGE = 0x001E;

        /// <summary>
        /// Index of the selected tile; ShowPage counts it over mPages, while
        /// InitPrimaryNavBarAndPages and InitPrimaryNavBarAndPagesConnected use it as an index into
        /// primaryNavBar.Items.
        /// </summary>
        private int m_iSelectedTab = 0;
        /// <summary>
        /// Set in InitPrimaryNavBarAndPages from a stored setting: any value other than 0,
        /// including a missing one, turns restoring on.
        /// </summary>
        private bool m_bRestoreLastSelectedTab = false;
		/// <summary>
		/// Static, so it is shared by every MainForm instance; it says whether the Advanced tile
		/// belongs in the bar and is written by the preference load, the View menu toggle and
		/// OnShowAdvancedPage.
		/// </summary>
		static private bool bShowAdvancedPage	= false;
		/// <summary>
		/// Drive and image arguments taken from the command line by InitCommandLineFlags;
		/// ShowFormType and the missed-backup and location-contents dialogs receive them, and both
		/// stay null when no such argument is given.
		/// </summary>
		static private string s_Drive			= null;
		static private string s_ImageFile			= null;
		/// <summary>
		/// Starts as the local machine name; StartConnection connects to whatever computer this
		/// names.
		/// </summary>
		static public string selComputer		= SystemInformation.ComputerName;
		/// <summary>
		/// Advanced-pane index persisted with the user preferences: read in
		/// InitPrimaryNavBarAndPages and written back in SaveNavBarSelection.
		/// </summary>
		static public int AdvancedPaneIndex		= 0;
		
		/// <summary>
		/// Appended to Application.StartupPath; the recovery-disk and both LightsOut menu items
		/// launch this one executable with different arguments, and the two Is...Installed checks
		/// test whether it exists.
		/// </summary>
		public static string ModifiableSRD_EXE	= "\\..\\Agent\\ModifiableSRD.exe";
		
		//Command Line Parameters
		private bool m_bOptions						= false;
		/// <summary>
		/// One flag per recognised command-line switch, set by InitCommandLineFlags and acted on by
		/// RunCommandLine.
		/// </summary>
		private bool m_bNoSplash					= false;
		private bool m_bConsoleHide					= false;
		private bool m_bCreateWizard				= false;
		private bool m_bCreateImageJobWizard		= false;
		private bool m_bRestoreWizard				= false;
		private bool m_bScheduleTab					= false;
		private bool m_bAbout						= false;
		private bool m_bAboutBox					= false;
		private bool m_bBackUpNow					= false;
		private bool m_bRestoreFiles				= false;
		private bool m_bRestoreMyComputer			= false;
		private bool m_bViewEventLog				= false;
		private bool m_bCopyDrive					= false;
		private bool m_bProgressAndPerformance		= false;
		private bool m_bHelp						= false;
		private bool m_bAddInitialProtection		= false;
		private bool m_bEnforceQuota				= false;
		/// <summary>
		/// Set by the -PushButtonBackup switch.
		/// </summary>
		private bool m_bOneTouchConfig				= false;
		private bool m_bDialogViewer				= false;
		private bool m_bCreateNewBackup				= false;
		private bool m_bMoveBackupLocation				= false;
		private bool m_bRunBackups				= false;
		/// <summary>
		/// Serves two uses: the -MissedBackup switch sets it, and connection and job events
		/// overwrite it with whether the agent reports missed backup jobs, which then drives
		/// miRunMissedBackups.Enabled.
		/// </summary>
		private bool m_bMissedBackup			= false;
		/// <summary>
		/// When true the next first-connection license prompt is skipped; Load sets it after the
		/// configuration wizard, the activation countdown can set it, and ComputerConnectionChanged
		/// clears it when it skips the prompt.
		/// </summary>
		private bool m_bSkipLicensePrompt		= false;
		/// <summary>
		/// Taken from the configuration wizard's result in Load; ComputerConnectionChanged clears
		/// it and posts LaunchEasySetup only for an agent reporting a desktop OS.
		/// </summary>
		private bool m_bRunEasySetup			= false;
		private bool m_bBackupLocationContents	= false;
		/// <summary>
		/// Static copy of the arguments passed to Run.
		/// </summary>
		static private string[] m_sCommandLineArgs = null;
        /// <summary>
        /// Set at the very end of Load, after the splash screen closes; ComputerConnectionChanged
        /// ignores calls until then, while m_bLoadFinished, set slightly earlier, gates
        /// VisibleChanged and the closing logic.
        /// </summary>
        private bool m_bIsLoadedComplete = false;
        /// <summary>
        /// Static license state set by LicenseStatusUpdate and read by
        /// UpdateLORAndRecoveryDiskSettings, so the license must be evaluated before those menu
        /// items are enabled.
        /// </summary>
        private static bool m_bIsLicensed = false;

		/// <summary>
		/// Created once in AddComputerNodeChangeHandlers and reused, so the same instances are
		/// subscribed and later unsubscribed; StatusInfoChangedDel being null means nothing has
		/// been subscribed yet.
		/// </summary>
		private VProConnection.AgentStatusChangedDelegate		AgentStatusChangedDel = null;
		private VProConnection.JobCompletedChangedDelegate		JobCompletedChangedDel = null;
		private VProConnection.VolumesChangedDelegate			VolumesChangedDel = null;
		private VProConnection.ImageJobsChangedDelegate			ImageJobsChangedDel = null;
		private VProConnection.StatusInfoChangedDelegate		StatusInfoChangedDel = null;
		/// <summary>
		/// Id of the registered window message that toggles the remove-LightsOut item; 0 means not
		/// registered yet, and WndProc registers it on the first message it sees.
		/// </summary>
		private uint											InstallLORMsgID = 0;

		// Windows Controls
		private System.ComponentModel.IContainer		components;
		private System.Windows.Forms.Panel				pnPageHolder;
		private System.Windows.Forms.ImageList			ilstLargeIcons;
		private Alvovio.UI.Controls.MenuStatusStrip	menuStatusStrip;
		private System.Windows.Forms.ToolStripMenuItem	mnuFile;
		private System.Windows.Forms.ToolStripMenuItem	miExit;
		private System.Windows.Forms.ToolStripMenuItem	mnuView;
		private System.Windows.Forms.ToolStripMenuItem	mnuHelp;
		private System.Windows.Forms.ToolStripMenuItem	miAbout;
		private Alvovio.UI.Controls.PrimaryNavBar		primaryNavBar;
		private Alvovio.UI.Controls.Tile				AdvancedTile;
        private System.Windows.Forms.ToolStripMenuItem	miCancel;
        private System.Windows.Forms.ToolStripMenuItem	mnuShowAdvancedPage;
        private System.Windows.Forms.ToolStripMenuItem	miContents;
        private System.Windows.Forms.ToolStripMenuItem	miLicense;
        private System.Windows.Forms.ToolStripSeparator	toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem	mnuShowHidden;
        private Alvovio.UI.Controls.StatusBar			statusBar;
        private System.Windows.Forms.Label				lblStatusProgress;
        private System.Windows.Forms.ToolStripMenuItem	mnuTasks;
        private System.Windows.Forms.ToolStripMenuItem	miBackupNow;
        private System.Windows.Forms.ToolStripMenuItem	miDefineNewBackup;
        private System.Windows.Forms.ToolStripMenuItem	miCopyDrive;
        private System.Windows.Forms.ToolStripMenuItem	miRecoverComputer;
        private System.Windows.Forms.ToolStripMenuItem	miRecoverFiles;
        private System.Windows.Forms.ToolStripMenuItem	miExplorePoints;
        private System.Windows.Forms.ToolStripMenuItem	miOptimizeStorage;
        private System.Windows.Forms.ToolStripMenuItem	miArchive;
        private System.Windows.Forms.ToolStripMenuItem	miVirtualDisk;
        private System.Windows.Forms.ToolStripSeparator	miTaskSeparator;
        private System.Windows.Forms.ToolStripMenuItem	miOptions;
        private System.ComponentModel.BackgroundWorker  backgroundWorker;
        private System.Windows.Forms.ToolStripMenuItem miLightsOutSetup;
        private System.Windows.Forms.ToolStripMenuItem miRescanDisks;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem miProgress;
        private System.Windows.Forms.ToolStripMenuItem manageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_miManageGroups;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem mnuAdvTasks;
		public System.Windows.Forms.ToolStripMenuItem miOptions2;
        private System.Windows.Forms.ToolStripMenuItem miSendFeedbackToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miCreateAlvovioRecoveryDisk;
        private System.Windows.Forms.ToolStripMenuItem miLiveUpdate;
        private System.Windows.Forms.ToolStripMenuItem miViewRecoveryPoints;
        private System.Windows.Forms.PictureBox m_PreReleasePic;
		private System.Windows.Forms.ToolStripMenuItem miOneTimeBackup;
        private System.Windows.Forms.ToolStripMenuItem m_miAddComputer;
        private System.Windows.Forms.ToolStripMenuItem m_miAddLocalComputer;
        private System.Windows.Forms.ToolStripSeparator m_miComputerSeparator;
        private System.Windows.Forms.ToolStripMenuItem miGoToDate;
        private System.Windows.Forms.ToolStripMenuItem miRunMissedBackups;
        private System.Windows.Forms.ToolStripMenuItem miEventLog;
        private System.Windows.Forms.ToolStripMenuItem miAlvovioOnline;
        private System.Windows.Forms.ToolStripMenuItem miProductOnline;
        private System.Windows.Forms.ToolStripMenuItem miLightsOutRemove;
        private System.Windows.Forms.ToolStripMenuItem miManageBackupDestination;
        private System.Windows.Forms.ToolStripMenuItem miCustomizeStatusReporting;
        private bool m_bLoadFinished = false;
        private System.Windows.Forms.ToolStripMenuItem m_miUpgradeAgent;
        private System.Windows.Forms.ToolStripSeparator m_miComputerSeparator2;
		
		#region NONCONTROLLED

		#region DLL
		/// <summary>
		/// Entry points in a native helper library; InitBetaComments tries the three-argument one
		/// first and falls back to the parameterless one when the library lacks it.
		/// </summary>
		[DllImport("bclib.dll")]
        public static extern void InitializeBetaComments();

        [DllImport("bclib.dll")]
        public static extern void InitializeBetaCommentsEx([MarshalAs(UnmanagedType.BStr)]string LinkText,            
                                                           [MarshalAs(UnmanagedType.BStr)]string FormUrl,
                                                           [MarshalAs(UnmanagedType.BStr)]string BetaSiteUrl);        

        /// <summary>
        /// Returns a system-wide message id for a name; any process registering the same name gets
        /// the same id, so a message with that id can come from outside this process.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint RegisterWindowMessage(string lpString);
		#endregion DLL

		#region Localization

		/// <summary>
		/// Left empty: menu and title text are set by LoadStrings, which the constructor calls
		/// after InitializeComponent.
		/// </summary>
		public override void LocalizeText() {
		}

        /// <summary>
        /// Replaces the designer text of the menu items with localized strings, then sets the
        /// window title. The whole block shares one try, so a failing lookup skips the remaining
        /// assignments and SetMainTitle and is only logged.
        /// </summary>
        private void LoadStrings() {
            try {
                mnuFile.Text				= StringTable.GetString( "MENU_FILE" );
                miExit.Text					= StringTable.GetString("UIM_MENU_EXIT");
                mnuView.Text				= StringTable.GetString("MENU_VIEW");
                mnuTasks.Text				= StringTable.GetString("MENU_TASKS");
                miBackupNow.Text			= StringTable.GetString("MENU_TASKS_BACKUP_NOW");
                miOneTimeBackup.Text        = StringTable.GetString("MENU_TASKS_ONE_TIME_BACKUP");
                miCopyDrive.Text			= StringTable.GetString("MENU_TASKS_COPY_HARDDRIVE");
                miRecoverComputer.Text		= StringTable.GetString("MENU_TASKS_RECOVER_COMPUTER");
                miRecoverFiles.Text			= StringTable.GetString("MENU_TASKS_RECOVER_FILES");
                miExplorePoints.Text		= StringTable.GetString("MENU_TASKS_EXPLORE_RECOVERY_POINTS");
                miOptimizeStorage.Text      = StringTable.GetString("MENU_TASKS_OPTIMIZE_RECOVERY_POINT_STORAGE");
                miViewRecoveryPoints.Text   = StringTable.GetString("MENU_TASKS_VIEW_RECOVERY_POINTS");
                miArchive.Text				= StringTable.GetString("MENU_TASKS_ARCHIVE_RECOVERY_POINTS");
                miVirtualDisk.Text          = StringTable.GetString("MENU_TASKS_VIRTUAL_DISK_CONVERSIONS");
                miRescanDisks.Text          = StringTable.GetString("MENU_TASKS_RESCAN_DISKS");
                manageToolStripMenuItem.Text= StringTable.GetString("MENU_MANAGE");
                miProgress.Text             = StringTable.GetString("MENU_TASKS_PROGRESS_AND_PERFORMANCE");
                miEventLog.Text             = StringTable.GetString("MENU_TASKS_VIEW_EVENT_LOG");
                miCancel.Text				= StringTable.GetString("MENU_TASKS_CANCEL_THE_CURRENT_OPERATION");
                miLightsOutSetup.Text		= StringTable.GetString("MENU_TASKS_LIGHTSOUT_SETUP");
                miLightsOutRemove.Text		= StringTable.GetString("MENU_TASKS_LIGHTSOUT_REMOVE");
                miCreateAlvovioRecoveryDisk.Text = StringTable.GetString("MENU_TASKS_CREATE_SRD");
                miOptions.Text				= StringTable.GetString("MENU_TASKS_OPTIONS");
                mnuAdvTasks.Text            = StringTable.GetString("MENU_TASKS");
                m_miAddComputer.Text        = StringTable.GetString("MENU_TASKS_ADD_COMPUTER");
                m_miAddLocalComputer.Text   = StringTable.GetString("MENU_TASKS_ADD_LOCAL_COMPUTER");
                m_miManageGroups.Text       = StringTable.GetString("MENU_TASKS_MANAGE_GROUPS");
                m_miUpgradeAgent.Text       = StringTable.GetString("MENU_TASKS_UPGRADE_AGENT");
                miOptions2.Text             = StringTable.GetString("MENU_TASKS_OPTIONS");
                miGoToDate.Text             = StringTable.GetString("MENU_TASKS_GO_TO_DATE");
                miDefineNewBackup.Text      = StringTable.GetString("MENU_TASKS_DEFINE_NEW");
                miManageBackupDestination.Text = StringTable.GetString("MENU_TASKS_OPTIMIZE_RECOVERY_POINT_STORAGE");
                miCustomizeStatusReporting.Text = StringTable.GetString("ADV_MENU_CUSTOMIZE_STATUS_SETTING");
                miRunMissedBackups.Text     = StringTable.GetString("MENU_TASKS_RUN_MISSED_BACKUPS");
                mnuHelp.Text				= StringTable.GetString("MENU_HELP");
                miContents.Text				= StringTable.GetString("MENU_HELP_CONTENTS");
                miLicense.Text              = StringTable.GetString("MENU_HELP_LICENSE");
                miSendFeedbackToolStripMenuItem.Text = StringTable.GetString("MENU_HELP_SENDFEEDBACK");
                miLiveUpdate.Text           = StringTable.GetString( "MENU_RUN_LIVEUPDATE" );
                miAbout.Text				= StringTable.GetString("MENU_HELP_ABOUT");
                miAlvovioOnline.Text       = StringTable.GetString("MENU_ALVOVIO_ONLINE");
                // Uses the product name formatted for the about box; ComputerConnectionChanged
                // later redoes this text with the connected agent's short product name.
                miProductOnline.Text        = StringTable.Format("MENU_PRODUCT_ONLINE", UIMainUtils.GetProductNameForAboutBox(UIMainUtils.GetProductName()));
                SetMainTitle();
            }
            catch (Exception e)
            {
                ProtectorUtils.OutputDebugInfo(e, "MainForm.LoadStrings exception: ");
            }
        }
		#endregion Localization

		#region Graphics

        /// <summary>
        /// Registers the five tile icons and records each one's image index in the TAB_TILE_
        /// fields, so the add order here decides which icon each Tile constructor later gets.
        /// </summary>
        private void LoadGraphics() {
            int i = 0;
            TAB_TILE_HOME = i++;
            ilstLargeIcons.Images.Add(Properties.Resources.Home32);
            TAB_TILE_TASKS = i++;
            ilstLargeIcons.Images.Add(Properties.Resources.Tasks32);
            TAB_TILE_STATUS = i++;
            ilstLargeIcons.Images.Add(Properties.Resources.Monitor32);
            TAB_TILE_TOOLS = i++;
            ilstLargeIcons.Images.Add(Properties.Resources.Tools32);
            TAB_TILE_ADVANCED = i++;
            ilstLargeIcons.Images.Add(Properties.Resources.Sys_Admin32);

            m_PreReleasePic.Image = Properties.Resources.prerelease_sw;
            m_PreReleasePic.BackColor = Color.FromArgb(141, 178, 236);
            // The pre-release picture is hidden when its image is under 10 pixels wide; the check
            // keys off the resource's width alone.
            if (m_PreReleasePic.Image.Size.Width < 10)
            {
                m_PreReleasePic.Visible = false;
            }
        }

        #endregion Graphics

		#endregion NONCONTROLLED
		
		#region Constructor

        // Main Protector window
        public MainForm() {

            // Each construction step is timestamped in the debug log relative to startTime, so
            // slow start-up stages can be seen.
            DateTime startTime = ProtectorUtils.OutputDebugInfo("MainForm.MainForm Start: ");
            try {
                //Set to English if a language beyond English is required and yet there's no language resource available.
                string strlang = "";
                // GetFiles throws when the Shared folder is missing, which the outer catch only
                // logs, leaving the default UI culture.
                DirectoryInfo sharedDir = new System.IO.DirectoryInfo(Application.StartupPath + "/../Shared");
                FileInfo[] fileList = sharedDir.GetFiles("VProConsole*.properties");
                try {
                    // Only exactly one matching properties file selects a language; none or
                    // several leave the culture unchanged.
                    if (fileList.Length == 1) {
                        // get the locale from the filename
                        strlang = fileList[0].Name.Substring(12, fileList[0].Name.Length - 23);
                        strlang = strlang.Replace("_", "-");
                        // check if the lang is only "pt", if yes change it to pt-BR
                        if (string.Compare(strlang, "pt", true) == 0) {
                            strlang = "pt-BR";
                        }
                        // Only the UI culture changes, which is what resource lookup uses; passing
                        // false makes the culture ignore the user's regional overrides.
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(strlang, false);
                    }
                }
                catch (Exception e) {
                    // An unknown locale makes the CultureInfo constructor throw; this warning text
                    // is hard-coded English and the console carries on in English.
                    AlertDialog.Show(String.Format("Cannot set the language to {0}, using English instead.", strlang), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ProtectorUtils.OutputDebugInfo(e, "MainForm.MainForm exception: " + String.Format("Cannot set the language to {0}, using English instead.", strlang));
                }
            }
            catch (Exception e) {
                ProtectorUtils.OutputDebugInfo(e, "MainForm.MainForm exception: ");
            }

            ProtectorUtils.OutputDebugInfo( "MainForm.MainForm 1: ", startTime );
            
            // InitializeComponent must run before LoadGraphics and LoadStrings, which fill
            // controls it creates.
            InitializeComponent();

            ProtectorUtils.OutputDebugInfo( "MainForm.MainForm 2: ", startTime );

            
            LoadGraphics();

            ProtectorUtils.OutputDebugInfo( "MainForm.MainForm 3: ", startTime );
            
            LoadStrings();

            ProtectorUtils.OutputDebugInfo( "MainForm.MainForm 4: ", startTime );
              
            // A stored reset flag of 1 deletes saved user preferences and stops this window from
            // restoring its saved location and size, then writes 0 back so the reset happens once.
            String resetUserPref = VProUtils.ReadAppData( VProConsts.SETTING_RESET_USER_PREFERENCES );
            
            ProtectorUtils.OutputDebugInfo( "MainForm.MainForm 5: ", startTime );            
            if ( resetUserPref == "1" ) {                
                UserPreferences.DeleteUserPreferences();
                PersistLocation = false;
                PersistSize     = false;
                VProUtils.WriteAppData( VProConsts.SETTING_RESET_USER_PREFERENCES , "0");
            }
                        
            ProtectorUtils.OutputDebugInfo( "MainForm.MainForm 6: ", startTime );            
            pnPageHolder.BackColor	= Enterprise.CanvasColor;
            // When a product icon is found it becomes this window's icon and the shared title-bar
            // icon.
            Icon errIcon = VProUtils.GetProductIcon();
            ProtectorUtils.OutputDebugInfo( "MainForm.MainForm 7: ", startTime );
            if ( errIcon != null ) {
                Icon = errIcon;
                Enterprise.TitleBarIcon	= errIcon;
            }
            // Cancel starts disabled; agent status updates enable it while the current operation
            // is cancellable.
            miCancel.Enabled = false;

            InitOptionsProductInfo();

			ProtectorUtils.OutputDebugInfo( "MainForm.MainForm 8: ", startTime );
            
            // Start the all important UsageAnalysis
            Analyzer.Instance.Start(null);

            ProtectorUtils.OutputDebugInfo( "MainForm.MainForm end: ", startTime );
        }

        /// <summary>
        /// Switches the navigation bar to a watermark image for limited-option products. Called
        /// from the constructor, when m_curVProConn is still null, so the abilities are computed
        /// without a connection.
        /// </summary>
        private void InitOptionsProductInfo()
        {
            LicensingAbilities abilities = new LicensingAbilities(m_curVProConn);
            if (abilities.IsLimitedOptionProduct())
            {
                primaryNavBar.Watermark = Properties.Resources.MainSideBarWatermark;
            }
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Setting it pushes the value to the status and advanced pages when they exist; GetPage
        /// finds them by control name, so a page with a different Name is not updated.
        /// </summary>
        public bool ShowHiddenDrives
        {
            get
            {
                return bShowHiddenDrives;
            }
            set
            {
                bShowHiddenDrives = value;
                PageStatus pageStatus = GetPage( "PageStatus" ) as PageStatus;
                if ( null != pageStatus ) {
                    pageStatus.UpdateVisibleDrives( value );
                }

                PageAdvanced pageAdvanced = GetPage( "PageAdvanced") as PageAdvanced;
                if ( null != pageAdvanced ) {
                    pageAdvanced.UpdateVisibleDrives( value );
                }
            }
        }

        /// <summary>
        /// Re-runs the whole connection-changed pass for the current connection, which re-reads the
        /// license and rebuilds menus and pages; it does nothing before Load completes or without a
        /// current connection.
        /// </summary>
        public void RefreshLicenseMenu()
        {
            ComputerConnectionChanged(m_curVProConn);
        }
        private bool bShowHiddenDrives = false;

        #endregion

        #region EVENT HANDLES

        /// <summary>
        /// Load order: UI configuration, managed computer list, optional configuration wizard, menu
        /// trimming, tile and page creation, then splash shutdown. No connection is made here;
        /// MainForm_VisibleChanged starts it after the window is shown.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e) {
            DateTime startTime = ProtectorUtils.OutputDebugInfo("MainForm.MainForm_Load Start: ");
            VProThemeUIConfig.LoadRTC();
            VProUIConfig.LoadRTC();
            
            ProtectorUtils.OutputDebugInfo( "MainForm.MainForm_Load 1: ", startTime );            
            String agentInstalled = VProUtils.ReadProductRegistryString( "AGENT" );
            
            ProtectorUtils.OutputDebugInfo( "MainForm.MainForm_Load 2: ", startTime );            
            m_managedComputers = ManagedComputers.GetManagedComputers();
            
            ProtectorUtils.OutputDebugInfo( "MainForm.MainForm_Load 3: ", startTime );            
            String bEnableTipsAndTricks = VProUtils.ReadAppData( VProConsts.SETTING_SHOW_WELCOME );
            // The wizard runs only when the welcome setting is 1 and the agent marker is not N
            // (case-insensitive); a missing marker compares unequal to N, so it also lets the
            // wizard run.
            if ( ( bEnableTipsAndTricks == "1" ) && ( String.Compare( agentInstalled, "N", true ) != 0 ) ) {           
                StartupEvent startupEvent = new StartupEvent();
                startupEvent.FireStartupEvent();

                // The splash screen is shut down before the modal wizard is shown.
                SplashScreen.ShutDown();
                ConfigWizard configWizard = new ConfigWizard();
                configWizard.ShowDialog();
                DialogResult result = configWizard.WizardResult;
                if ( result == DialogResult.Cancel ) {
                    // Cancelling the wizard closes the form and throws MainFormClosingException to
                    // abandon the rest of Load; with m_bLoadFinished still false, FormClosing
                    // skips saving preferences.
                    Close();
                    throw new MainFormClosingException();
                } else {
                    // After the wizard, the license prompt on the first connection is skipped and
                    // LaunchEasySetup may be posted from ComputerConnectionChanged.
                    m_bRunEasySetup = configWizard.RunEasySetup;
                    m_curVProConn = null;
                    m_bSkipLicensePrompt = true;
                }
            }

            // Both LightsOut items start shown or hidden by configuration alone;
            // UpdateLORAndRecoveryDiskSettings refines them once a connection exists.
            ShowLightsOutSetup( VProUIConfig.AllowLightsOut );
            ShowLightsOutRemove( VProUIConfig.AllowLightsOut );
            
            // AdvancedTile is not created by InitializeComponent, so it is built here once, before
            // InitPrimaryNavBarAndPages and OnShowAdvancedPage use it.
            if ( AdvancedTile == null ) {
                AdvancedTile = new Tile( StringTable.GetString( "TILE_ADVANCED" ), ilstLargeIcons, TAB_TILE_ADVANCED );
            }

            ProtectorUtils.OutputDebugInfo( "MainForm.MainForm_Load 4: ", startTime );            
            InitPrimaryNavBarAndPages();

            ProtectorUtils.OutputDebugInfo( "MainForm.MainForm_Load 5: ", startTime );
            if ( false == VProUtils.IsLiveUpdateAvailable() ) {
                VProUtils.ShowMenuItem( mnuHelp, miLiveUpdate, null, false );
            }
            
            // From here on VisibleChanged may start the first connection and closing saves
            // preferences.
            m_bLoadFinished = true;
            ProtectorUtils.OutputDebugInfo( "MainForm.MainForm_Load 6: ", startTime );

            // The splash screen is given this form as owner before it is shut down.
            SplashScreen.Owner = this;
            SplashScreen.ShutDown();
            
            m_bIsLoadedComplete = true;
            ProtectorUtils.OutputDebugInfo( "MainForm.MainForm_Load 7: ", startTime );
            // With remote management disabled the whole Manage menu is removed and its groups item
            // hidden; otherwise the computer list is built now, before any connection, so its
            // check mark follows the initially selected computer.
            if ( VProUIConfig.AllowRemote ) {
                
                UpdateComputerMenuList();
            } else {
                menuStatusStrip.Items.Remove( manageToolStripMenuItem );
                m_miManageGroups.Visible = false;
            }
            ProtectorUtils.OutputDebugInfo("MainForm.MainForm_Load end: ", startTime);
        }

        /// <summary>
        /// Defers the first connection with BeginInvoke so it runs from the message loop after the
        /// window has become visible rather than inside the visibility change; nothing happens
        /// until Load has finished.
        /// </summary>
        private void MainForm_VisibleChanged( object sender , EventArgs e ) {
            if (!m_bLoadFinished)
                return;

            if ( Visible && !m_bHaveStartFirstConnection ) {
                ProtectorUtils.OutputDebugInfo("MainForm.MainForm_VisibleChanged");
                BeginInvoke(new MethodInvoker(StartFirstConnection));
            }
        }

        /// <summary>
        /// Connects once to the computer the managed list marks as initially selected; a null list
        /// leaves the flag unset, so a later visibility change tries again.
        /// </summary>
        private void StartFirstConnection() {
            if ( !m_bHaveStartFirstConnection && m_managedComputers != null ) {
                m_bHaveStartFirstConnection = true;
                ProtectorUtils.OutputDebugInfo("MainForm.StartConnection");
                SetCurComputer( m_managedComputers.InitialSelectedComputer );
            }
        }


        private void MainForm_Activated( object sender , EventArgs e ) {
            ProtectorUtils.OutputDebugInfo("\n\nMainForm.MainForm_Activated start: !!!!!!!!!!!!!!!!!!!\n");
        }

        /// <summary>
        /// Rebuilds the Manage menu: fixed items, an upgrade entry when it applies, then the local
        /// computer followed by the other computers in name order, each tagged with its Computer
        /// for SelectComputer_Click. m_managedComputers must be non-null.
        /// </summary>
        private void UpdateComputerMenuList() {
            manageToolStripMenuItem.DropDownItems.Clear();
            
            manageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]{
                 m_miAddComputer 
                ,m_miAddLocalComputer
                ,m_miManageGroups
                ,m_miComputerSeparator});

            // filter for upgradable computers
            if (m_curVProConn != null && !m_curVProConn.IsLocalComputer && VProUtils.IsComputerUpgradable(m_curVProConn)) {
                manageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]{
                    m_miUpgradeAgent,
                    m_miComputerSeparator2});
            }
			
            // Remote computers go into a SortedList keyed by name, giving alphabetical order;
            // SortedList.Add throws on a repeated key, so names must be unique across all groups.
            // The last computer whose connection is local becomes localComputer.
            SortedList         sortedList		= new SortedList();
            Computer           localComputer	= null;
            if ( m_managedComputers.ComputerGroups != null ) {
                foreach ( ComputerGroup group in m_managedComputers.ComputerGroups) {
                    if ( group.Computers != null ) {
                        foreach ( Computer c in group.Computers ) {
                            if ( c.Connection != null && c.Connection.IsLocalComputer ) {
                                localComputer = c;
                            } else {
                                sortedList.Add( c.Name, c );
                            }
                        }
                    }
                }
            }

            // Numbering starts at 1; the check mark goes to the current connection's computer, or
            // to the initially selected one before any connection, compared case-insensitively.
            int count = 1;
            string computerToSelect = "";
            if ( m_curVProConn != null ) {
                computerToSelect = m_curVProConn.ComputerName;
            } else if ( m_managedComputers != null && m_managedComputers.InitialSelectedComputer != null && m_managedComputers.InitialSelectedComputer.Connection != null ) {
                computerToSelect = m_managedComputers.InitialSelectedComputer.Connection.ComputerName;
            }
			
			// The listed local computer disables Add Local, since it is already managed; without
			// one Add Local is enabled.
			if (null != localComputer) {
    			m_miAddLocalComputer.Enabled = false;
    			string computerName = localComputer.Name;
    			ToolStripMenuItem miComputer = new ToolStripMenuItem();
    			miComputer.Name = "Computer" + count + "::" + computerName; //Unique key for testing.
    			miComputer.Text = StringTable.Format( "MENU_LOCAL_COMPUTER", count, computerName );
    			miComputer.Click += new EventHandler( SelectComputer_Click );
    			miComputer.Tag = localComputer;
    			if ( 0 == String.Compare(computerName, computerToSelect , true )) {
    				miComputer.Checked = true;
    			}
                count++;
    			manageToolStripMenuItem.DropDownItems.Add( miComputer );
			} else {
                m_miAddLocalComputer.Enabled = true;
            }
			
			foreach ( Computer c in sortedList.Values ) {
				ToolStripMenuItem miComputer = new ToolStripMenuItem();
				miComputer.Name = "Computer" + count + "::" + c.Name; //Unique key for testing.
				miComputer.Click += new EventHandler( SelectComputer_Click );
				// Only counts 1 to 9 get numbered entries with an & mnemonic. With the local
				// computer taking 1, remote computers fill 2 to 9, so the ninth remote computer
				// becomes a final More item with a null Tag, which SelectComputer_Click turns into
				// the group dialog; the loop then stops.
				if ( count < 10 ) {
					miComputer.Text = String.Format( "&{0} {1}", count, c.Name );
					miComputer.Tag = c;
					if ( 0 == String.Compare(c.Name, computerToSelect , true )) {
						miComputer.Checked = true;
					}
					manageToolStripMenuItem.DropDownItems.Add( miComputer );
				} else {
					miComputer.Text = StringTable.GetString( "MENU_MORE_DDD" );
					miComputer.Tag = null;
					manageToolStripMenuItem.DropDownItems.Add( miComputer );
					break;
				}
                count++;			
			}
        }

        /// <summary>
        /// Sets LightsOut setup, LightsOut remove and recovery-disk items: all off without a
        /// connection; for the local computer they depend on the helper executable, licensing and
        /// agent abilities; for a remote computer they are off.
        /// </summary>
        private void UpdateLORAndRecoveryDiskSettings()
        {
            ShowLightsOutSetup(VProUIConfig.AllowLightsOut);
            
            //Check to see if the current connection != null
            if (m_curVProConn == null)
            {
                miLightsOutSetup.Enabled = false;                
                ShowLightsOutRemove(false);

                miCreateAlvovioRecoveryDisk.Enabled = false;
                return;
            }

            // check to see if its possible to use LightsOut
            LicensingAbilities abilities = new LicensingAbilities(m_curVProConn);
            // Setup is shown when configuration allows it or the agent's abilities enable
            // LightsOut restore; the non-short-circuit | evaluates both sides.
            ShowLightsOutSetup(VProUIConfig.AllowLightsOut | abilities.IsLightsOutRestoreEnabled);

            // Check to see if the current connection = the local machine
            if (m_curVProConn.IsLocalComputer)
            {
                // Enabling setup needs the helper executable, the ability and m_bIsLicensed, so
                // LicenseStatusUpdate must have run for the answer to be current.
                miLightsOutSetup.Enabled = IsLightsOutSetupInstalled() && abilities.IsLightsOutRestoreEnabled && m_bIsLicensed;

                try
                {
                    // Remove is offered only when the agent reports a non-empty LightsOut restore
                    // path; an agent lacking these interfaces makes the as-casts yield null, the
                    // property access throw, and the catch hide the item.
                    IProtectorAuto4 proctor = m_curVProConn.Protector as IProtectorAuto4;
                    IAgentAbilities3 abilities2 = proctor.Abilities as IAgentAbilities3;

                    string path = abilities2.LightsOutRestorePath;
                    bool BSFInstalled = (path != null && path.Length > 0);
                    ShowLightsOutRemove(IsLightsOutSetupInstalled() && BSFInstalled && m_bIsLicensed);
                }
                catch (Exception ex)
                {
                    ProtectorUtils.OutputDebugInfo("MainForm.UpdateLORAndRecoveryDiskSettings exception: " + ex.Message);
                    ShowLightsOutRemove( false );
                }

                miCreateAlvovioRecoveryDisk.Enabled = IsCreateAlvovioRecoveryDiskInstalled() && m_bIsLicensed;
                return;
            }
            

            // if the computer is not local but still connected it's not possible to use LOR
            miLightsOutSetup.Enabled = false;
            ShowLightsOutRemove(false);

            miCreateAlvovioRecoveryDisk.Enabled = false;
        }

        /// <summary>
        /// Subscribes this form and the advanced page to a connection's change events. Removing
        /// first keeps the handlers from being attached twice when the same connection is selected
        /// again.
        /// </summary>
        private void AddComputerNodeChangeHandlers(VProConnection vProConn) {
            if (vProConn == null)
                return;
            RemoveComputerNodeChangeHandlers( vProConn );
            if ( StatusInfoChangedDel == null ) {
                AgentStatusChangedDel	= new VProConnection.AgentStatusChangedDelegate( OnAgentStatusChange );
                JobCompletedChangedDel	= new VProConnection.JobCompletedChangedDelegate( OnJobCompletedChange );
                VolumesChangedDel		= new VProConnection.VolumesChangedDelegate( OnVolumesChanged );
                ImageJobsChangedDel		= new VProConnection.ImageJobsChangedDelegate( OnImageJobsChanged );
                StatusInfoChangedDel	= new VProConnection.StatusInfoChangedDelegate( OnStatusInfoChanged );
            }
            vProConn.AgentStatusChanged	+= AgentStatusChangedDel;
            vProConn.JobCompletedChanged += JobCompletedChangedDel;
            vProConn.VolumesChanged += VolumesChangedDel;
            vProConn.ImageJobsChanged += ImageJobsChangedDel;
            vProConn.StatusInfoChanged += StatusInfoChangedDel;

            PageAdvanced pageAdvanced = GetPage( "PageAdvanced" ) as PageAdvanced;
            if ( null != pageAdvanced ) {
                pageAdvanced.AddComputerNodeChangeHandlers( vProConn );
            }

        }
        
        /// <summary>
        /// Unsubscribes the same delegate fields AddComputerNodeChangeHandlers attached; when they
        /// were never created there is nothing to remove.
        /// </summary>
        private void RemoveComputerNodeChangeHandlers(VProConnection vProConn) {
            if ( vProConn == null || StatusInfoChangedDel == null ) {
                return;
            }
            vProConn.AgentStatusChanged	-= AgentStatusChangedDel;

            vProConn.JobCompletedChanged -= JobCompletedChangedDel;
            vProConn.VolumesChanged -= VolumesChangedDel;
            vProConn.ImageJobsChanged -= ImageJobsChangedDel;
            vProConn.StatusInfoChanged -= StatusInfoChangedDel;
            
            PageAdvanced pageAdvanced = GetPage( "PageAdvanced" ) as PageAdvanced;
            if ( null != pageAdvanced ) {
                pageAdvanced.RemoveComputerNodeChangeHandlers( vProConn );
            }
        }

        /// <summary>
        /// Probes the connection by reading the license serial number, which is otherwise unused.
        /// Access denied shows an error and returns false; any other failure returns false
        /// silently.
        /// </summary>
        private bool VerifyValidConnection(VProConnection connection) {
            bool isValid = true;
            try {
                IProtectorAuto2 pro2 = ( IProtectorAuto2 )( connection.Protector );
                AgentLicense license = ( AgentLicense ) pro2.get_LicenseEx( null ,  null );
                String sn = license.SerialNumber;
            } catch ( UnauthorizedAccessException ) {
                String error = StringTable.Format( "ERR_CONNECTING" , connection.ComputerName );
                AlertDialog.ShowError( StringTable.GetString("UIM_TITLE_ESX_CONNECT_ERROR") , error );
                ProtectorUtils.OutputDebugInfo("MainForm.VerifyValidConnection UnauthorizedAccessException - " + error);
                isValid = false;
            } catch {
                isValid = false;
            }
            return isValid;
        }

		/// <summary>
		/// Central refresh after a connection is selected or reconnects. It ignores stale or early
		/// calls, marshals to the UI thread, re-verifies access, then either builds the connected
		/// view or, by throwing, falls into the catch that shows the disconnected view.
		/// </summary>
		private void ComputerConnectionChanged(VProConnection vProConn) {
			if ( vProConn == null || vProConn != m_curVProConn ) {
				return;
			}
            if ( !Created || !m_bIsLoadedComplete ) {
                ProtectorUtils.OutputDebugInfo("MainForm.ComputerConnectionChanged !!!!!!!@@@@@@@@@ Not loaded yet @@@@@@!!!!!: ");                
                return;            
            }
			if ( InvokeRequired ) {
				object[] args = new object[]{vProConn};
				Invoke( new VProConnection.ComputerConnectionChangedDelegate(this.ComputerConnectionChanged),args );
				return;
			}
			DateTime startTime = ProtectorUtils.OutputDebugInfo("MainForm.ComputerConnectionChanged Start: " + vProConn.ComputerName);
			// A connection marked connected is re-checked with VerifyValidConnection and marked
			// disconnected when the probe fails, which sends the code below into the disconnected
			// branch.
			if (m_curVProConn.IsConnected)
                m_curVProConn.IsConnected = VerifyValidConnection(m_curVProConn);
			SetMainTitle();
			string statusText = "";
            try {
				// Throwing here routes the not-connected case into the same catch as real
				// failures, which calls InitDisconnectedPages.
				if ( !vProConn.IsConnected ) {
					string error = StringTable.GetString("UIM_STATUS_NOT_CONNECTED");
					throw new Exception(error);
				}

                //STARTUP
                m_Protector = m_curVProConn.Protector;
                statusText = StringTable.Format( "STATUS_RETRIEVING_INFO", m_curVProConn.ComputerName);
                UpdateStatusBar(statusText);
                statusText = StringTable.GetString("STATUS_READING_LICENSE_INFO");
                UpdateStatusBar(statusText);

                // Work done once per connection, guarded by its HandledFirstConnection flag: the
                // privilege check, optional LaunchEasySetup and the license prompt.
                if (!m_curVProConn.HandledFirstConnection) {
                    m_curVProConn.HandledFirstConnection = true;
                    CheckUserPriviledges();
                    IProtectorAuto4 pro = m_curVProConn.Protector as IProtectorAuto4;
                    // Run EasySetup only if OS is supported
                    if(m_bRunEasySetup && pro != null)
						m_bRunEasySetup = pro.OSType == ePPI_OSTYPE.PPI_OSTYPE_DESKTOP;

                    if (m_bRunEasySetup) {                        
                        m_bRunEasySetup = false;
                        // Posted with BeginInvoke so the dialog opens after this handler returns.
                        BeginInvoke( new MethodInvoker( this.LaunchEasySetup ) );
                    }                   
                    if (m_bSkipLicensePrompt) {
                        m_bSkipLicensePrompt = false;
                    } 
                    else {
                        AgentLicense license = ( AgentLicense ) m_Protector.License;
                        // The prompt is considered when the license is in a warning or grace
                        // period, expired, or an uninstalled trial.
                        if (
                            license.WarningPeriod ||
                            license.GracePeriod   ||
                            license.Expired       ||
                            ( !license.LicenseInstalled && license.TrialVersion )
                        ) {
                            // A stored countdown suppresses the prompt while more days remain than
                            // the countdown value: with a setting of 15 and 30 days left, 15 < 30
                            // skips it; with 10 days left it is shown. A value Int32.Parse rejects
                            // is logged and the prompt is shown.
                            string countdown = VProUtils.ReadAppData( VProConsts.SETTING_START_ACTIVATION_NAG );
                            if ( null != countdown && countdown.Length > 0 ) {
                                try {
                                    int expirationDays = VProUtils.GetExpirationDays( m_curVProConn );
                                    int activationCommandlineValue = Int32.Parse( countdown );
                                    if ( activationCommandlineValue < expirationDays ) {
                                        m_bSkipLicensePrompt = true;
                                    }
                                } catch ( Exception ex ) {
                                    ProtectorUtils.OutputDebugInfo("MainForm.ComputerConnectionChanged exception - " + ex.Message);
                                }
                            }
                            if ( !m_bSkipLicensePrompt ) {
                                // OnActivateProduct is posted rather than called, so it runs after
                                // the pages below are built.
                                BeginInvoke( new EventHandler( this.OnActivateProduct ) );
                            }
                        }
                    }
                }

				// Order matters: license state first, since it feeds the LightsOut items, then the
				// tile rebuild, then handing the connection to each page.
				LicenseStatusUpdate();
                InitPrimaryNavBarAndPagesConnected();
				UpdatePages();
				
				// The status bar and Cancel item are seeded from the agent's current status.
				IAgentStatus status = ( IAgentStatus ) ( m_Protector.Status );
                UpdateStatusBar(status.Description, status.Progress);
				miCancel.Enabled = status.IsCancellable;
                try
                {
                    IProtectorAuto4 proctor = (IProtectorAuto4)m_Protector;
                    // Missed-backup state is refreshed only when the agent exposes it; when
                    // MissedBackupVisibility is false the previous value is kept, and any failure
                    // resets it to false.
                    if (proctor.MissedBackupVisibility)
                    {
                        object[] missedBackupImageJobs = (object[])proctor.MissedBackupImageJobs;
                        // Verify if there's any matching image job
                        if (missedBackupImageJobs.Length > 0)
						{
							m_bMissedBackup = true;
						}
						else
						{
							m_bMissedBackup = false;
						}
                    }
                }
                catch ( Exception ex )
                {
                    ProtectorUtils.OutputDebugInfo("MainForm.ComputerConnectionChanged MissedBackupImageJobs exception - " + ex.Message);
					m_bMissedBackup = false;
                }

				miRunMissedBackups.Enabled = m_bMissedBackup;

			    // The company link item is removed from Help when its URL string is empty or
			    // missing; nothing here adds it back.
			    m_AlvovioOnlineUrl = StringTable.GetString("PRODUCT_URL_COMPANY_PAGE");
			    if (m_AlvovioOnlineUrl == null || m_AlvovioOnlineUrl.Length <= 0)
			        mnuHelp.DropDownItems.Remove(miAlvovioOnline);
			    
                // The consumer URL replaces the default product URL when configured; a URL of one
                // character or fewer removes the item, otherwise its text uses the agent's short
                // product name.
                m_ProductOnlineUrl = VProUtils.GetString("PRODUCT_URL_PRODUCT_PAGE_BACKUP_EXEC");
			    if (VProUIConfig.UseConsumerURLs)
			    {
                    m_ProductOnlineUrl = VProUtils.GetString("PRODUCT_URL_PRODUCT_PAGE_GHOST");
			    }

                if( m_ProductOnlineUrl != null && m_ProductOnlineUrl.Length > 1) {
                    AgentInfo info = ( AgentInfo )m_Protector.About;
                    miProductOnline.Text = StringTable.Format("MENU_PRODUCT_ONLINE", UIMainUtils.GetProductNameForAboutBox(info.ShortProductName));
                }
                else {
                    mnuHelp.DropDownItems.Remove(miProductOnline);
                }
                
			} catch (Exception e) {
				// Failures drop to the disconnected view, and access denied also shows a
				// permissions error; the inner try keeps an error during that recovery from
				// escaping the handler.
				try {
					ProtectorUtils.OutputDebugInfo(e, "MainForm.ComputerConnectionChanged exception");
					InitDisconnectedPages();
					
					if ( e is UnauthorizedAccessException ) {
						 AlertDialog.Show(StringTable.GetString("MSG_NO_PERMISSIONS"), StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				} catch {
				}
            }
			
			ProtectorUtils.OutputDebugInfo( "MainForm.ComputerConnectionChanged End", startTime );
		}

        /// <summary>
        /// When CheckAccessLevel denies access, explains that the user is read-only and, for the
        /// local computer, may offer to run SecurityConfig.exe to grant read/write; a remote
        /// computer gets only a message. Any failure is logged.
        /// </summary>
        private void CheckUserPriviledges() {
            try {
                IProtectorAuto2 proctor3 = m_Protector as IProtectorAuto2;
                if ( proctor3 != null ) {
                    proctor3.CheckAccessLevel( false );
                }
            } catch ( UnauthorizedAccessException ) {
                // The principal policy must be set before Thread.CurrentPrincipal can be cast to
                // WindowsPrincipal for the administrator check.
                AppDomain.CurrentDomain.SetPrincipalPolicy( PrincipalPolicy.WindowsPrincipal );
                WindowsPrincipal principal = ( WindowsPrincipal) Thread.CurrentPrincipal;
                bool currentPlatformIsAdmin = principal.IsInRole( WindowsBuiltInRole.Administrator );

                WindowsIdentity w = WindowsIdentity.GetCurrent();
                string id = WindowsIdentity.GetCurrent().Name.ToString();
                string processPath = Application.StartupPath + "\\..\\Agent\\SecurityConfig.exe";
                string processQuery = "/addrw \"" + id.Replace("\"", "") + "\"";
                string message1 = StringTable.Format( "MSG_CURRENT_USER_READ_ONLY" , id);
                message1 += "\n\n";
                if ( m_curVProConn.IsLocalComputer ) {
                    OperatingSystem osInfo	= Environment.OSVersion;
                    // Version major 6 on Win32NT qualifies for the offer by itself; otherwise the
                    // user must be an administrator, and others only get instructions.
                    bool platformIsEnterprise = osInfo.Platform == PlatformID.Win32NT && osInfo.Version.Major == 6;
                    if ( platformIsEnterprise ) {
                        message1 += StringTable.GetString( "QUESTION_ADD_PRIVILEGES" );
                        DialogResult Result = AlertDialog.Show( message1 , Text , MessageBoxButtons.YesNo , MessageBoxIcon.Exclamation );
                        if ( Result == DialogResult.Yes ) {
                            try {
                                Process.Start( processPath , processQuery );
                            } catch ( Exception ex ) {
                                ProtectorUtils.OutputDebugInfo(ex, "MainForm.CheckUserPriviledges exception starting: " + processPath);
                                AlertDialog.Show( StringTable.Format( "ERR_CANNOT_LAUNCH_PROGRAM" , processPath ) + "\n\n" + ex.Message , StringTable.GetString( "TITLE_ERROR" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                            }
                        }
                    } else if ( currentPlatformIsAdmin ) {
                        message1 += StringTable.GetString( "QUESTION_ADD_PRIVILEGES" );
                        DialogResult Result = AlertDialog.Show( message1 , Text , MessageBoxButtons.YesNo , MessageBoxIcon.Exclamation );
                        if ( Result == DialogResult.Yes ) {
                            try {
                                Process.Start( processPath , processQuery );
                            } catch ( Exception ex ) {
                                ProtectorUtils.OutputDebugInfo(ex, "MainForm.CheckUserPriviledges exception starting: " + processPath);
                                AlertDialog.Show( StringTable.Format( "ERR_CANNOT_LAUNCH_PROGRAM" , processPath ) + "\n\n" + ex.Message , StringTable.GetString( "TITLE_ERROR" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                            }
                        }
                    } else {
                        message1 += StringTable.GetString( "MSG_TO_ALLOW_FULL_CONTROL" );
                        AlertDialog.Show( message1 , Text , MessageBoxButtons.OK , MessageBoxIcon.Exclamation );
                    }
                } else {
                    message1 += StringTable.GetString( "MSG_TO_ALLOW_FULL_CONTROL_ON_LOCAL" );
                    AlertDialog.Show( message1 , Text , MessageBoxButtons.OK , MessageBoxIcon.Exclamation );
                }
            } catch (Exception ex) {
                ProtectorUtils.OutputDebugInfo(ex, "MainForm.CheckUserPriviledges exception end");
            }
        }

		/// <summary>
		/// Reads the license, preferring get_LicenseEx and falling back to License, then sets the
		/// Help license item and m_bIsLicensed. A hide-license setting of 1 skips the whole chain,
		/// so the item's visibility and m_bIsLicensed keep their previous values.
		/// </summary>
		private void LicenseStatusUpdate() {
			try {
                AgentLicense license;
                try {
                    IProtectorAuto2 protector2 = ( IProtectorAuto2 )( m_Protector );
                    license = ( AgentLicense ) protector2.get_LicenseEx( null , null );
                } catch ( Exception ) {
                    license = ( AgentLicense ) m_Protector.License;
                } 
				
				bool showLicMenu = true;
                String hideLicenseRegStr = VProUtils.ReadAppData( VProConsts.SETTING_HIDE_LICENSE_PAGE );
                // check the registry if the license page needs to be hidden
                if ( hideLicenseRegStr == "1" )
                    showLicMenu = false;
                else if (license.TrialVersion) {
					// Trial is tested before LicenseInstalled, so a trial shows the unlock text
					// whatever LicenseInstalled says.
					miLicense.Text = StringTable.GetString( "MENU_UNLOCK_PRODUCT" );
					VProUtils.ShowMenuItem( mnuHelp, miLicense, miContents, showLicMenu );
                    m_bIsLicensed = false;
				} else if ( !license.LicenseInstalled ) {
					miLicense.Text = StringTable.GetString( "MENU_UPGRADE_PRODUCT" );
					VProUtils.ShowMenuItem( mnuHelp, miLicense, miContents, showLicMenu );
                    m_bIsLicensed = false;
                } else if ( license.LicenseInstalled ) {
                    if (VProUIConfig.ShowChangeLicenseMenu) {
                        miLicense.Text = StringTable.GetString("MENU_CHANGE_LICENSE");
                        VProUtils.ShowMenuItem( mnuHelp, miLicense, miContents, showLicMenu );
                    } else {
                        VProUtils.ShowMenuItem(mnuHelp, miLicense, null, false);
                    }
                    m_bIsLicensed = true;
                }
                // Refreshed after m_bIsLicensed is updated, since the LightsOut and recovery-disk
                // items depend on it.
                UpdateLORAndRecoveryDiskSettings();
				VProUtils.FindMenuItem( mnuHelp , miLicense );
            } catch ( Exception e ) {
                ProtectorUtils.OutputDebugInfo(e, "MainForm.LicenseStatusUpdate exception end: ");
                AlertDialog.Show( e.Message , StringTable.GetString( "TITLE_ERROR" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
            }
		}

		/// <summary>
		/// Opens the missed-backup dialog only when the agent exposes missed jobs and reports at
		/// least one; it receives the jobs matching s_Drive, which is null unless a command-line
		/// drive was given. Failures are only logged.
		/// </summary>
		private void LaunchMissedBackupDialog() {
            try
            {
                IProtectorAuto4 proctor = (IProtectorAuto4)m_Protector;
                if (proctor.MissedBackupVisibility)
                {
                    object[] missedBackupImageJobs = (object[])proctor.MissedBackupImageJobs;

                    if (missedBackupImageJobs.Length > 0)
                    {
                        ArrayList jobs = new ArrayList();

                        // Drive to backup
                        jobs = UIMainUtils.GetMatchingImageJobsBackupDrive(m_curVProConn, s_Drive);
                        
                        DlgMissedBackup dlgMissedBackup = new DlgMissedBackup(m_curVProConn, jobs);
                        dlgMissedBackup.ShowDialog();

                    }
                }
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "MainForm.LaunchMissedBackupDialog exception: ");
            }
        }

		/// <summary>
		/// Runs the initial-protection dialog with an empty job list, modal and centred on this
		/// window.
		/// </summary>
		private void LaunchEasySetup() {
            DlgAddInitialProtection dlg = new DlgAddInitialProtection(m_curVProConn, new ArrayList());
            dlg.StartPosition	= FormStartPosition.CenterParent;
            dlg.ShowInTaskbar   = false;
            dlg.ShowDialog(this);
        }

		/// <summary>
		/// License menu handler, also posted after the first connection. A get_LicenseEx probe
		/// stops the flow on access denied (with an error) or any other failure (silently);
		/// otherwise the license wizard runs unless the hide-license setting is 1, and success
		/// refreshes the menus.
		/// </summary>
		private void OnActivateProduct(object source, EventArgs e) {
			try {
				IProtectorAuto2 protector2 = ( IProtectorAuto2 )( m_curVProConn.Protector );
				AgentLicense license = ( AgentLicense ) protector2.get_LicenseEx( null , null );
			} catch ( UnauthorizedAccessException ex ) {				
				Result result = new Result( "MSG_NO_PERMISSIONS" );
				String message = ex.Message;
				VProUtils.ShowErrorMessage( IntPtr.Zero , StringTable.GetString( "TITLE_ERROR" ) , result , message, 0 );
                return;
			} catch ( Exception ) {
                return;
            }
            try {
                String activate = VProUtils.ReadAppData( VProConsts.SETTING_HIDE_LICENSE_PAGE );
                if ( activate != null && activate == "1") {
                    // Do nothing
                } else {             
                    
                    WizardInstallLicense wizard = new WizardInstallLicense( m_curVProConn );
                    wizard.ShowDialog();
					if (wizard.LicenseSuccess) {
						RefreshLicenseMenu();
					}
                }
            } catch ( Exception ex ) {
                ProtectorUtils.OutputDebugInfo(ex, "MainForm.OnActivateProduct exception: ");
                AlertDialog.Show( ex.Message , StringTable.GetString( "TITLE_ERROR" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
            }
		}

		/// <summary>
		/// Updates the status bar and Cancel item; when the disconnected view is showing but the
		/// agent is connected and idle, reselects the current computer to rebuild the connected
		/// view.
		/// </summary>
		private void OnAgentStatusChange(VProConnection vProConn) {
			if ( vProConn == null || vProConn != m_curVProConn ) {
				return;
			}
			DateTime startTime = DateTime.Now;
			try {
				if ( InvokeRequired ) {
					object[] args = new object[]{vProConn};
					Invoke( new VProConnection.AgentStatusChangedDelegate( this.OnAgentStatusChange ) , args );
					return;
				}
				if ( m_curVProConn.IsConnected ) {
					IAgentStatus status = ( IAgentStatus ) ( vProConn.Protector.Status );
                    UpdateStatusBar(status.Description, status.Progress);
					miCancel.Enabled = status.IsCancellable;
					
					if ( !m_bShowingConnectedPages && ( vProConn.IsConnected && status.OperationStatus == eOPERATION_STATUS.eNOT_PROCESSING ) ) {
						//
						// watch out for reentrant problems in the event that there is a race
						// between regular and reconnect notification events.  the flags should 
						// suffice...
						//
						m_bShowingConnectedPages = true;
						SetCurComputer( m_curComputer );
					}
				}
			} catch ( Exception e ) {
				ProtectorUtils.OutputDebugInfo("MainForm.OnAgentStatusChange exception: " + e.Message);
			}
			
			
			// A connection found down here, including after a caught exception, switches to the
			// disconnected view.
			if (!vProConn.IsConnected)
				InitDisconnectedPages();
			ProtectorUtils.OutputDebugInfo(
                "MainForm.OnAgentStatusChange End: "
                + vProConn.ComputerName + " Connected: " + vProConn.IsConnected
                , startTime
            );
		}

		/// <summary>
		/// Resets the missed-backup flag, re-reads status and missed jobs and updates the Run
		/// Missed Backups item; unlike ComputerConnectionChanged, an agent hiding missed backups
		/// leaves the flag false.
		/// </summary>
		private void OnJobCompletedChange(VProConnection vProConn) {
			if ( vProConn == null || vProConn != m_curVProConn ) {
				return;
			}
			try {
				if ( InvokeRequired ) {
					object[] args = new object[]{vProConn};
					Invoke( new VProConnection.JobCompletedChangedDelegate( this.OnJobCompletedChange ) , args );
					return;
				}
                DateTime startTime = ProtectorUtils.OutputDebugInfo("MainForm.OnJobCompletedChange Start: " + vProConn.ComputerName);
				m_bMissedBackup = false;
                IAgentStatus status = ( IAgentStatus ) ( vProConn.Protector.Status );
                UpdateStatusBar(status.Description, status.Progress);
                miCancel.Enabled = status.IsCancellable;

                try
                {
                    IProtectorAuto4 proctor = (IProtectorAuto4)vProConn.Protector;
                    if (proctor.MissedBackupVisibility)
                    {
                        object[] missedBackupImageJobs = (object[])proctor.MissedBackupImageJobs;
                        // Verify if there's any matching image job
                        if (missedBackupImageJobs.Length > 0)
						{
                            m_bMissedBackup = true;
						}
                    }
                }
                catch ( Exception ex )
                {
                    ProtectorUtils.OutputDebugInfo("MainForm.OnJobCompletedChange exception - " + ex.Message);
                }
            }
			catch ( Exception ex ) {
				ProtectorUtils.OutputDebugInfo("MainForm.OnJobCompletedChange exception2 - " + ex.Message);
			}
			if (!vProConn.IsConnected)
				InitDisconnectedPages();
			miRunMissedBackups.Enabled = m_bMissedBackup;
			ProtectorUtils.OutputDebugInfo("MainForm.OnJobCompletedChange End");
		}

		/// <summary>
		/// Shows a retrieving message with a wait cursor, lets each page reload volumes, and in
		/// finally restores the status bar from the agent's current status. An Invoke failure goes
		/// to the disconnected view only when the connection is down.
		/// </summary>
		private void OnVolumesChanged(VProConnection vProConn) {
			if ( vProConn == null || vProConn != m_curVProConn ) {
				return;
			}
			try {
				if ( InvokeRequired ) {
					object[] args = new object[]{vProConn};
					Invoke( new VProConnection.VolumesChangedDelegate( this.OnVolumesChanged ) , args );
					return;
				}
			} catch (Exception ex) {
				ProtectorUtils.OutputDebugInfo("MainForm.OnVolumesChanged exception: " + ex.Message);
				if (!vProConn.IsConnected)
					InitDisconnectedPages();
				return;
			}
			DateTime startTime = ProtectorUtils.OutputDebugInfo("MainForm.OnVolumesChanged Start: " + vProConn.ComputerName);
			try {
                Cursor = Cursors.WaitCursor;
                if (vProConn.IsConnected)
				    UpdateStatusBar( StringTable.GetString( "STATUS_RETRIEVING_VOLUMEINFO" ) , 0);
				if ( mPages != null ) {
					// An exception from one page's VolumesChanged skips the remaining pages and is
					// only logged.
					foreach ( KeyValuePair<Tile,PageBase> kvp in mPages ) {
						if (kvp.Value != null) {
							ProtectorUtils.OutputDebugInfo("MainForm.OnVolumesChanged page: " + kvp.Value.Name, startTime);
							kvp.Value.VolumesChanged();
						}
					}
				}
			    Cursor = Cursors.Default;
			} catch (Exception ex) {
				ProtectorUtils.OutputDebugInfo("MainForm.OnVolumesChanged exception2: " + ex.Message);
			} finally {
				try {
					if ( m_Protector != null ) {
						IAgentStatus status = ( IAgentStatus ) ( m_Protector.Status );
                        UpdateStatusBar(status.Description , status.Progress);
					}
				} catch ( Exception ex ) {
					ProtectorUtils.OutputDebugInfo("MainForm.OnVolumesChanged exception finally: " + ex.Message);
				}
			}
			
			
			if (!vProConn.IsConnected)
				InitDisconnectedPages();
			ProtectorUtils.OutputDebugInfo("MainForm.OnVolumesChanged End", startTime );
		}

        /// <summary>
        /// Tells each page in mPages through JobsChanged; one page's exception stops the remaining
        /// pages and is only logged.
        /// </summary>
        private void OnImageJobsChanged(VProConnection vProConn) {
            if ((null == vProConn) || (vProConn != m_curVProConn)) {
                return;
			}
			try {
                if ( InvokeRequired ) {
					object[] args = new object[]{vProConn};
					Invoke( new VProConnection.ImageJobsChangedDelegate( this.OnImageJobsChanged ) , args );
					return;
				}
			} catch (Exception ex) {
				ProtectorUtils.OutputDebugInfo("MainForm.OnImageJobsChanged exception: " + ex.Message);
				if (!vProConn.IsConnected)
					InitDisconnectedPages();
				return;
			}
            DateTime startTime = ProtectorUtils.OutputDebugInfo("MainForm.OnImageJobsChanged Start: " + vProConn.ComputerName);
            try {
                if ( mPages != null ) {
					foreach ( KeyValuePair<Tile,PageBase> kvp in mPages ) {
						ProtectorUtils.OutputDebugInfo("MainForm.OnImageJobsChanged page: " + kvp.Value.Name, startTime);
						kvp.Value.JobsChanged();
					}
				}
			} catch (Exception ex) {
				ProtectorUtils.OutputDebugInfo("MainForm.OnImageJobsChanged exception2: " + ex.Message);
			}
            
            if ( !vProConn.IsConnected )
                InitDisconnectedPages();
            ProtectorUtils.OutputDebugInfo("MainForm.OnImageJobsChanged End", startTime );
        }

        /// <summary>
        /// IsDisposed is checked before Invoke, since invoking on a disposed form would throw.
        /// </summary>
        private void OnStatusInfoChanged(VProConnection vProConn, string statusDescription, int statusProgress)
        {
            if (IsDisposed || vProConn == null || vProConn != m_curVProConn)
            {
                return;
            }
            try
            {
                if ( InvokeRequired ) {
                    object[] args = new object[]{vProConn,statusDescription,statusProgress};
                    Invoke( new VProConnection.StatusInfoChangedDelegate( this.OnStatusInfoChanged ) , args );
                    return;
                }
                UpdateStatusBar(statusDescription, statusProgress);
            }
            catch ( Exception ex )
            {
                ProtectorUtils.OutputDebugInfo("MainForm.OnStatusInfoChanged Exception: " + ex.Message);
            }
            
            if (!vProConn.IsConnected)
                InitDisconnectedPages();
        }

        /// <summary>
        /// Public overload for pages; progress 0 clears the percentage label.
        /// </summary>
        public void UpdateStatusBar(string statusDescription)
        {
            UpdateStatusBar(statusDescription, 0);
        }

        /// <summary>
        /// Progress above 0 shows a framed percentage, for example 42 becomes 42% with a 3D border;
        /// 0 or any negative value clears the label. The disconnected views pass -1.
        /// </summary>
        private void UpdateStatusBar(string statusDescription, int statusProgress)
        {
            try
            {
                statusBar.Text = statusDescription;
                if (statusProgress > -1)
                {
                    if (statusProgress == 0)
                    {
                        lblStatusProgress.Text = "";
                        lblStatusProgress.BorderStyle = BorderStyle.None;
                    }
                    else
                    {
                        lblStatusProgress.Text = String.Format("{0}%", statusProgress);
                        lblStatusProgress.BorderStyle = BorderStyle.Fixed3D;
                    }
                }
				else
				{
					lblStatusProgress.Text = "";
					lblStatusProgress.BorderStyle = BorderStyle.None;
				}
            }
            catch ( Exception ex )
            {
                ProtectorUtils.OutputDebugInfo("MainForm.UpdateStatusBar exception: " + ex.Message);
                lblStatusProgress.Text = "";
                lblStatusProgress.BorderStyle = BorderStyle.None;
            }
            ProtectorUtils.OutputDebugInfo("MainForm.UpdateStatusBar - " + statusDescription + " [" + statusProgress + "]");
        }

		/// <summary>
		/// Checks the tile stored in Tag; the page switch itself is left to
		/// primaryNavBar_TileCheckedChanged.
		/// </summary>
		private void mnuViewPageX_Clicked(object sender, EventArgs e) {
			ToolStripMenuItem mnu = sender as ToolStripMenuItem;
			Tile t = (Tile)mnu.Tag;
			t.Checked = true;
		}

        /// <summary>
        /// The progress dialog opens only while a percentage is shown and the user passes
        /// CheckControlAccess; mouse capture is held around the modal call.
        /// </summary>
        private void lblStatusProgress_DoubleClick(object sender, System.EventArgs e)
        {
            if ( lblStatusProgress.Text != "" )
            {
                if (!UIMainUtils.CheckControlAccess(m_curVProConn, this, true))
                    return;
                Capture = true;
                ProtectorUtils.ShowProgressDlg( Handle, m_Protector, false, false );
                Capture = false;
            }
        }

		/// <summary>
		/// Toggles the check and pushes it through ShowHiddenDrives to the pages.
		/// </summary>
		private void mnuShowHiddenDrives_Clicked(object sender, EventArgs e) {
			ToolStripMenuItem mnu = sender as ToolStripMenuItem;
			mnu.Checked = !mnu.Checked;
			ShowHiddenDrives = mnu.Checked;
		}

		/// <summary>
		/// Unchecking a tile also raises this event; only the newly checked tile rebuilds the Tasks
		/// menu and shows its page.
		/// </summary>
		private void primaryNavBar_TileCheckedChanged(object navBarSender, TileEventArgs tea) {
			if ( !tea.Tile.Checked ) {
				return;
			}
			UpdateMenus(tea.Tile);
			ShowPage(tea.Tile);
		}

		/// <summary>
		/// Hides every Tasks item, then shows the ones for the selected tile and binds their Click
		/// handlers to that tile's page. The tile is identified by comparing its text with the
		/// localized tile names.
		/// </summary>
		private void UpdateMenus(Tile curTile) {
			foreach ( ToolStripItem mi in mnuTasks.DropDownItems ) {
				mi.Visible = false;
			}
			miOptions.Visible = true;
			// m_miManageGroups lives in the Manage menu, not Tasks, so the loop above leaves it
			// alone and it is re-shown here when remote management is allowed.
			if ( VProUIConfig.AllowRemote ) m_miManageGroups.Visible = true;

			int iTab = 0;
			// A tile whose text matches none of these names leaves iTab at 0.
			if ( curTile.Text == StringTable.GetString( "TILE_HOME" ) )
			{
				iTab = (int)(VProUIHomeTab.HT_HOME);
			}
			else if ( curTile.Text == StringTable.GetString( "TILE_TASKS" ) )
			{
				iTab = (int)(VProUIHomeTab.HT_TASKS);
			}
            else if ( curTile.Text == StringTable.GetString( "TILE_TOOLS" ) )
            {
                iTab = (int) ( VProUIHomeTab.HT_TOOLS );
            }
			else if ( curTile.Text == StringTable.GetString( "TILE_STATUS" ) )
			{
				iTab = (int)(VProUIHomeTab.HT_STATUS);
			}
			else if ( curTile.Text == StringTable.GetString( "TILE_ADVANCED" ) )
			{
				iTab = (int)(VProUIHomeTab.HT_ADVANCED);
			}

			switch ( ( VProUIHomeTab ) iTab ) {
				case VProUIHomeTab.HT_HOME:
					// Go to date belongs to the status tile; every other case removes it from
					// View.
					mnuView.DropDownItems.Remove(miGoToDate);
					mnuTasks.Visible = true;
					mnuAdvTasks.Visible = false;
					PageHome pageHome = mPages[curTile] as PageHome;
					miBackupNow.Visible = true;
					miRecoverComputer.Visible = true;
					miRecoverFiles.Visible = true;
					miTaskSeparator.Visible = true;
                    miRunMissedBackups.Visible = true;
					miTaskSeparator.Visible = true;
                    miLightsOutSetup.Visible = true;
                    miLightsOutRemove.Visible = true;
					miCreateAlvovioRecoveryDisk.Visible = true;
                    UpdateLORAndRecoveryDiskSettings();
                    toolStripSeparator2.Visible = true;

                    miRunMissedBackups.Enabled = m_bMissedBackup;

					// Tag marks that a handler is attached, so switching tiles again does not
					// stack duplicates; whichever of Home or Tasks is shown first owns
					// miBackupNow, miRecoverComputer and miRecoverFiles for the rest of the
					// session.
					if ( miBackupNow.Tag == null ) {
						miBackupNow.Click += new EventHandler(pageHome.m_llBackupMyComputerNow_Click);
						miBackupNow.Tag = pageHome;
					}
					
					if ( miRecoverComputer.Tag == null ) {
						miRecoverComputer.Click += new EventHandler(pageHome.m_llRecoveryMyComputer_Click);
						miRecoverComputer.Tag = pageHome;
					}	
					
					if ( miRecoverFiles.Tag == null ) {
						miRecoverFiles.Click += new EventHandler(pageHome.m_llRecoverMyFiles_Click);
						miRecoverFiles.Tag = pageHome;
					}
				break;
				case VProUIHomeTab.HT_TASKS:
					mnuView.DropDownItems.Remove(miGoToDate);
					mnuTasks.Visible = true;
					mnuAdvTasks.Visible = false;
					PageTasks pageTasks = mPages[curTile] as PageTasks;
					miBackupNow.Visible = true;
					miOneTimeBackup.Visible = true;
					miRecoverComputer.Visible = true;
					miRecoverFiles.Visible = true;
					// Shown only when the tasks pane would show its browser.
					miViewRecoveryPoints.Visible = pageTasks.Pane.ShouldShowBrowser();
					miTaskSeparator.Visible = true;
                    miLightsOutSetup.Visible = true;
                    miLightsOutRemove.Visible = true;
					miCreateAlvovioRecoveryDisk.Visible = true;
                    UpdateLORAndRecoveryDiskSettings();
					toolStripSeparator2.Visible = true;
					
					if ( miBackupNow.Tag == null ) {
						miBackupNow.Click += new EventHandler(pageTasks.Pane.m_llBackupMyComputerNow_Click);
						miBackupNow.Tag = pageTasks;
					}
					
					if ( miOneTimeBackup.Tag == null ) {
						miOneTimeBackup.Click += new EventHandler( pageTasks.Pane.m_llOneTimeBackup_Click );
						miOneTimeBackup.Tag = pageTasks;
					}
					
					if ( miRecoverComputer.Tag == null ) {
						miRecoverComputer.Click += new EventHandler(pageTasks.Pane.m_llRecoveryMyComputer_Click);
						miRecoverComputer.Tag = pageTasks;
					}
					if ( miRecoverFiles.Tag == null ) {
						miRecoverFiles.Click += new EventHandler(pageTasks.Pane.m_llRecoverMyFiles_Click);
						miRecoverFiles.Tag = pageTasks;
					}
					if ( miViewRecoveryPoints.Tag == null ) {
						miViewRecoveryPoints.Click += new EventHandler(pageTasks.Pane.View_Click);
						miViewRecoveryPoints.Tag = pageTasks;
					}
				break;
                case VProUIHomeTab.HT_TOOLS:
                    mnuView.DropDownItems.Remove(miGoToDate);
					mnuTasks.Visible = true;
					mnuAdvTasks.Visible = false;
					PageTools pageTools		= mPages[curTile] as PageTools;
					// Tool items follow the tools pane's own ShouldShowItem answers.
					miOptimizeStorage.Visible   = pageTools.Pane.ShouldShowItem( pageTools.Pane.ITEM_OPTIMIZE_STORAGE );
                    miCopyDrive.Visible         = pageTools.Pane.ShouldShowItem( pageTools.Pane.ITEM_DRIVE_COPY );
                    miArchive.Visible           = pageTools.Pane.ShouldShowItem( pageTools.Pane.ITEM_ARCHIVE );
					miVirtualDisk.Visible       = pageTools.Pane.ShouldShowItem( pageTools.Pane.ITEM_CONVERT );
					miTaskSeparator.Visible		= true;
					miTaskSeparator.Visible = true;
                    miLightsOutSetup.Visible = true;
                    miLightsOutRemove.Visible = true;
					miCreateAlvovioRecoveryDisk.Visible = true;
                    UpdateLORAndRecoveryDiskSettings();
					toolStripSeparator2.Visible = true;
					if ( miCopyDrive.Tag == null ) {
						miCopyDrive.Click += new EventHandler(pageTools.Pane.m_llCopyDrive_Click);
						miCopyDrive.Tag = pageTools;
					}
					
					if ( miOptimizeStorage.Tag == null ) {
						miOptimizeStorage.Click += new EventHandler(pageTools.Pane.m_llOptimizeStorage_Click);
						miOptimizeStorage.Tag = pageTools;
					}					
										
					if ( miArchive.Tag == null ) {
						miArchive.Click += new EventHandler(pageTools.Pane.m_llArchive_Clicked);
                        miArchive.Tag = pageTools;
                    }

					if ( miVirtualDisk.Tag == null ) {
						miVirtualDisk.Click += new EventHandler(pageTools.Pane.m_llConvert_Clicked);
						miVirtualDisk.Tag = pageTools;
					}
				break;
				case VProUIHomeTab.HT_STATUS:
					mnuTasks.Visible = true;
					mnuAdvTasks.Visible = false;
					PageStatus pageStatus = mPages[curTile] as PageStatus;
					miDefineNewBackup.Visible = true;
                    miManageBackupDestination.Visible = true;
                    miCustomizeStatusReporting.Visible = true;
					miTaskSeparator.Visible = true;
                    miLightsOutSetup.Visible = true;
                    miLightsOutRemove.Visible = true;
					miCreateAlvovioRecoveryDisk.Visible = true;
                    UpdateLORAndRecoveryDiskSettings();
					toolStripSeparator2.Visible = true;
					
					if ( miDefineNewBackup.Tag == null ) {
						miDefineNewBackup.Click += new EventHandler(pageStatus.DefineNewBackupToolStripMenuItem_Click);
						miDefineNewBackup.Tag = pageStatus;
					}

                    if(miManageBackupDestination.Tag == null)
                    {
                        miManageBackupDestination.Click += new EventHandler(pageStatus.ManageBackupDestination_Clicked);
                        miManageBackupDestination.Tag = pageStatus;
                    }

                    if(miCustomizeStatusReporting.Tag == null)
                    {
                        miCustomizeStatusReporting.Click += new EventHandler(pageStatus.CustomizeStatusReporting_Click);
                        miCustomizeStatusReporting.Tag = pageStatus;
                    }

					// Index 2 places Go to date after the progress and event-log items that
					// PopulateViewMenu puts first.
					mnuView.DropDownItems.Insert(2, miGoToDate);
					if (miGoToDate.Tag == null)
					{
						miGoToDate.Click += new EventHandler(pageStatus.GoToDate_Click);
						miGoToDate.Tag = pageStatus;
					}
				break;
				case VProUIHomeTab.HT_ADVANCED:
					mnuView.DropDownItems.Remove(miGoToDate);
					mnuTasks.Visible = false;
					mnuAdvTasks.Visible = true;
					// The advanced page received mnuAdvTasks when it was created; here only the
					// two Tasks menus swap visibility.
					PageAdvanced pageAdvanced = mPages[curTile] as PageAdvanced;

				break;
			}
		}

		#endregion EVENT HANDLERS

		#region METHODS

		#region INIT

		/// <summary>
		/// Creates each page once with the current connection, still null here, adds the tiles
		/// disabled, builds the View toggles, applies saved preferences and restores the last tile
		/// when allowed.
		/// </summary>
		private void InitPrimaryNavBarAndPages() {
			DateTime startTime = ProtectorUtils.OutputDebugInfo("MainForm.InitPrimaryNavBarAndPages Start: ");
			
			//
			// Add pages and tiles.
			//
			AddTileAndPage( new Tile( StringTable.GetString( "TILE_HOME" ),    ilstLargeIcons, TAB_TILE_HOME  ), new PageHome ( pnPageHolder, m_curVProConn ) );
            ProtectorUtils.OutputDebugInfo( "MainForm.InitPrimaryNavBarAndPages 1: ", startTime );            

            AddTileAndPage( new Tile( StringTable.GetString( "TILE_STATUS" ), ilstLargeIcons, TAB_TILE_STATUS ), new PageStatus( pnPageHolder, m_curVProConn ) );
            ProtectorUtils.OutputDebugInfo( "MainForm.InitPrimaryNavBarAndPages 2: ", startTime );            
			
            AddTileAndPage( new Tile( StringTable.GetString( "TILE_TASKS" ),   ilstLargeIcons, TAB_TILE_TASKS ), new PageTasks( pnPageHolder, m_curVProConn ) );
            ProtectorUtils.OutputDebugInfo( "MainForm.InitPrimaryNavBarAndPages 3: ", startTime );            
			
			AddTileAndPage( new Tile( StringTable.GetString( "TILE_TOOLS" ), ilstLargeIcons, TAB_TILE_TOOLS ), new PageTools( pnPageHolder, m_curVProConn ) );
            ProtectorUtils.OutputDebugInfo( "MainForm.InitPrimaryNavBarAndPages 4: ", startTime );            
			
			// The advanced page is created here only when AdvancedView is configured, but a saved
			// preference below can still add it through OnShowAdvancedPage.
			if ( VProUIConfig.AdvancedView ) {
				AddTileAndPage( AdvancedTile,                                   new PageAdvanced( pnPageHolder, m_curVProConn, mnuAdvTasks ) );
				bShowAdvancedPage = true;
			}
			
			mnuShowHidden		  = new ToolStripMenuItem(StringTable.GetString("MENU_TASKS_SHOW_HIDDEN_DRIVES"), null, new EventHandler( this.mnuShowHiddenDrives_Clicked) );
			mnuShowAdvancedPage	  = new ToolStripMenuItem( StringTable.GetString( "LABEL_SHOW_ADVANCED_PAGE" ), null, new EventHandler( this.mnuShowAdvancedPage_Clicked ) );
			ProtectorUtils.OutputDebugInfo( "MainForm.InitPrimaryNavBarAndPages 5: ", startTime );            
			string restoreLastSelectedTab = VProUtils.ReadAppData( VProConsts.SETTING_RESTORE_SELECTED_TAB );
			m_bRestoreLastSelectedTab = !( restoreLastSelectedTab == "0" );

			UserPreferences userPref = UserPreferences.GetUserPreferences();
			if ( null != userPref ) {
				bShowAdvancedPage = userPref.ShowAdvancedTile;
				AdvancedPaneIndex = userPref.AdvancedPaneIndex;
				mnuShowHidden.Checked = userPref.ShowHiddenDrives;
				
				if ( m_bRestoreLastSelectedTab ) {
					m_iSelectedTab    = userPref.UserSelectedTile;
				}

			}
			
			// Reapplies the preference-loaded check through the property so the existing pages
			// receive it.
			ShowHiddenDrives = mnuShowHidden.Checked;
			
			ProtectorUtils.OutputDebugInfo( "MainForm.InitPrimaryNavBarAndPages 6: ", startTime );            
			OnShowAdvancedPage( bShowAdvancedPage );
			
			ProtectorUtils.OutputDebugInfo( "MainForm.InitPrimaryNavBarAndPages 7: ", startTime );            
			// The saved index is used only while it is inside the bar: a stored 4 with the
			// advanced tile hidden, leaving four tiles, is ignored.
			if ( m_bRestoreLastSelectedTab && m_iSelectedTab < primaryNavBar.Items.Count ) {
				primaryNavBar.CheckedTile = primaryNavBar.Items[ m_iSelectedTab ];
				ShowPage( primaryNavBar.Items[ m_iSelectedTab ] );
			
			}
			ProtectorUtils.OutputDebugInfo("MainForm.InitPrimaryNavBarAndPages end: ", startTime);
		}

		/// <summary>
		/// Switches to the home-only view and reports the connection error, clears the protector
		/// and Cancel, and hands the current connection to all pages.
		/// </summary>
		private void InitDisconnectedPages() {
            InitPrimaryNavBarAndPagesDisconnected();
            string error;			
            string root = "";
            if ( m_curVProConn != null ) {
                root = m_curVProConn.ComputerName;
            }
			error = StringTable.Format( "ERR_CONNECTING", root );
            ProtectorUtils.OutputDebugInfo(error);

            m_Protector = null;
            miCancel.Enabled		= false;
            UpdateStatusBar(error, -1);
            UpdatePages();
        }

		private void InitPrimaryNavBarAndPagesDisconnected() {
            //
            // Remove all but HOME page.
            //
			ProtectorUtils.OutputDebugInfo( "MainForm.InitPrimaryNavBarAndPagesDisconnected bShowing: " + m_bShowingConnectedPages );
			// Cleared so a later idle status event can restore the connected view.
			m_bShowingConnectedPages = false;
			string s = string.Empty;
			if ( m_curVProConn != null ) {
				s = StringTable.Format( "ERR_CONNECTING", m_curVProConn.ComputerName );
			}
			UpdateStatusBar( s , -1 );
			// The bar is rebuilt only when it does not already hold exactly one tile; then only
			// the home tile and page are put back and shown. Otherwise just the home page's
			// computer name is updated.
			bool bNeedAddPages = ( primaryNavBar.Items.Count != 1 );
			if ( bNeedAddPages ) {
				ClearPages();
			}
			if ( mPages != null ) {
				foreach ( KeyValuePair< Tile , PageBase > kvp in mPages ) {
					PageHome pageHome = kvp.Value as PageHome;
					if ( pageHome != null ) {
						string computerToHomePage;
						if ( m_curVProConn != null ) {
							computerToHomePage = m_curVProConn.ComputerName;
						} else {
							// With no connection the local machine name is shown.
							computerToHomePage = Environment.MachineName;
						}
						if ( bNeedAddPages ) {
							//
							// Add home page.
							//
							Tile t = kvp.Key;
							t.Enabled = true;
							primaryNavBar.Items.Add( t );
							pnPageHolder.Controls.Add( kvp.Value );
							ToolStripMenuItem mnu = new ToolStripMenuItem( StringTable.GetString( "MENU_VIEW_HOME" ) , null ,
							                                               new EventHandler( this.mnuViewPageX_Clicked ) );
							mnu.Tag = kvp.Key;
							mnuView.DropDownItems.Add( mnu );
							pageHome.SetDisconnected( computerToHomePage );
							ShowPage( primaryNavBar.Items[ 0 ] );
							break;
						} else {
							pageHome.SetDisconnectedComputerName = computerToHomePage;
							break;
						}
					}
				}
			}
			UpdateLORAndRecoveryDiskSettings();
		}

		/// <summary>
		/// Restores all tiles after connecting, shows the remembered tile, enables the Tasks items
		/// and refreshes the LightsOut items.
		/// </summary>
		private void InitPrimaryNavBarAndPagesConnected() {
			m_bShowingConnectedPages = true;
		    
			if ( mPages != null ) {
				// Page and tile counts decide on a rebuild; while the advanced page exists but its
				// tile is hidden the counts differ, so each call rebuilds the bar.
				bool bNeedAddPages = ( mPages.Count != primaryNavBar.Items.Count );
				int iTile = m_iSelectedTab;
				if ( bNeedAddPages ) {
					ClearPages();
				}

				if ( mPages != null ) {
					
					// Go through all pages and signal that connection is created
					foreach ( KeyValuePair< Tile , PageBase > kvp in mPages ) {
						Tile t = kvp.Key;
						t.Enabled = true;
						if ( bNeedAddPages ) {
							// The advanced page is added to the holder even when its tile stays
							// out of the bar.
							if ( t != AdvancedTile || bShowAdvancedPage ) {
								primaryNavBar.Items.Add( t );
							}
							pnPageHolder.Controls.Add( kvp.Value );
						}
						if ( kvp.Value is PageHome ) {
							((PageHome)kvp.Value).SetConnected();
						}
					}
					
					PopulateViewMenu();
					
					// Tasks items are enabled except Run Missed Backups, which follows
					// m_bMissedBackup.
					foreach ( ToolStripItem item in mnuTasks.DropDownItems ) {
                       if( item == miRunMissedBackups )
						   item.Enabled = m_bMissedBackup;
					   else
						   item.Enabled = true;
                    }
					
					miLicense.Enabled		= true;
				}
				// The index captured before the rebuild is reselected if it still exists, and
				// menus and page are updated directly.
				if ( iTile < primaryNavBar.Items.Count ) {
					primaryNavBar.CheckedTile = primaryNavBar.Items[ iTile ];
					Tile t = primaryNavBar.Items[ iTile ];
					UpdateMenus( t );
					ShowPage( t );
				}
			}
			UpdateLORAndRecoveryDiskSettings();
		}

		/// <summary>
		/// Points each page at the current connection, which may be null.
		/// </summary>
		private void UpdatePages() {
			if ( mPages != null ) {
				foreach ( KeyValuePair< Tile , PageBase > kvp in mPages ) {
					if ( kvp.Value != null ) {
						kvp.Value.Connection	= m_curVProConn;
					}
				}
			}
		}
		
		/// <summary>
		/// New tiles start disabled until a connected or disconnected view enables them; assigning
		/// mPages[t] replaces any page already mapped to the same tile, as happens when the
		/// advanced tile is re-added.
		/// </summary>
		private void AddTileAndPage( Tile t, PageBase page ) {
			t.Enabled = false;
			if ( mPages == null ) {
				mPages	= new Dictionary<Tile,PageBase>();
			}
			mPages[t]	= page;
			primaryNavBar.Items.Add( t );
		}

		#endregion INIT
		
		#region CLICKS

		#region MENU

		private void mnuShowAdvancedPage_Clicked(object sender, EventArgs e) {
			ToolStripMenuItem mnu = sender as ToolStripMenuItem;
			mnu.Checked = !mnu.Checked;
			bShowAdvancedPage	= mnu.Checked;
			OnShowAdvancedPage( bShowAdvancedPage );
		}

		#endregion MENU
		
		#region ADVANCED

		/// <summary>
		/// Showing re-adds the tile with a fresh PageAdvanced when it is missing from the bar; the
		/// page is not put in pnPageHolder here, which happens on the next connected rebuild.
		/// Hiding only removes the tile and keeps the page in mPages.
		/// </summary>
		private void OnShowAdvancedPage( bool visible ) {
			bShowAdvancedPage		= visible;
			if ( visible ) {
				if ( !primaryNavBar.Items.Contains( AdvancedTile ) ) {
					AddTileAndPage( AdvancedTile, new PageAdvanced( pnPageHolder, m_curVProConn, mnuAdvTasks ) );
					AdvancedTile.Enabled		= true;
				}
			} else {
				primaryNavBar.Items.Remove( AdvancedTile );
			}
			PopulateViewMenu();
		}

		/// <summary>
		/// Rebuilds View from scratch: progress, event log, separator, one item per tile in bar
		/// order, then hidden drives, the advanced toggle and rescan. The advanced toggle is
		/// checked when the advanced tile is in the bar; nothing here unchecks it.
		/// </summary>
		private void PopulateViewMenu() {
			mnuView.DropDownItems.Clear();
			mnuView.DropDownItems.Add(miProgress);
			mnuView.DropDownItems.Add(miEventLog);
			mnuView.DropDownItems.Add(new ToolStripSeparator() );
			foreach ( Tile t in primaryNavBar.Items ) {
				string s = "";
				if ( t.Text == StringTable.GetString( "TILE_HOME" ) ) {
					s = StringTable.GetString( "MENU_VIEW_HOME" );
				} else if ( t.Text == StringTable.GetString( "TILE_TASKS" ) ) {
					s = StringTable.GetString( "MENU_VIEW_TASKS" );
				} else if ( t.Text == StringTable.GetString( "TILE_TOOLS" ) ) {
					s = StringTable.GetString( "MENU_VIEW_TOOLS" );
				} else if ( t.Text == StringTable.GetString( "TILE_STATUS" ) ) {
					s = StringTable.GetString( "MENU_VIEW_STATUS" );
				} else if ( t.Text == StringTable.GetString( "TILE_ADVANCED" ) ) {
					s = StringTable.GetString( "MENU_VIEW_ADVANCED" );
					mnuShowAdvancedPage.Checked = true;
				}
				ToolStripMenuItem mnu = new ToolStripMenuItem( s , null , new EventHandler( this.mnuViewPageX_Clicked ) );
				mnu.Checked = t.Checked;
				ExcludeControlFromLocalization( t );
				mnu.Tag = t;
				mnuView.DropDownItems.Add( mnu );
			}
			
			mnuView.DropDownItems.Add(new ToolStripSeparator() );
			mnuView.DropDownItems.Add( mnuShowHidden );
			mnuView.DropDownItems.Add( mnuShowAdvancedPage );
			mnuView.DropDownItems.Add(new ToolStripSeparator() );
			mnuView.DropDownItems.Add( miRescanDisks );
		}

		#endregion ADVANCED
		#region SHOW

		/// <summary>
		/// Empties the page holder, bar and View menu and disables connection-dependent items;
		/// callers re-add what they need.
		/// </summary>
		private void ClearPages() {
			pnPageHolder.Controls.Clear();
			primaryNavBar.Items.Clear();
			mnuView.DropDownItems.Clear();
			miBackupNow.Enabled			= false;
			miRecoverComputer.Enabled	= false;
			miRecoverFiles.Enabled		= false;
			miOptions.Enabled			= false;
			miRunMissedBackups.Enabled  = false;
			miLicense.Enabled			= false;
		}
		
		/// <summary>
		/// Makes only the page for tile t visible and checks its View entry; the advanced page is
		/// resized to the holder and DoEvents is pumped before it is shown.
		/// </summary>
		private void ShowPage( Tile t ) {
			if ( t != null && mPages != null ) {
				int tileIndex = 0;
				foreach ( KeyValuePair< Tile , PageBase > kvp in mPages ) {
					if ( t == kvp.Key ) {
						m_iSelectedTab = tileIndex;
						if ( kvp.Value is PageAdvanced ) {
							kvp.Value.Size = pnPageHolder.Size;
							Application.DoEvents();
						}
					}
					kvp.Value.Visible			= ( t == kvp.Key );
					tileIndex++;
				}
				foreach ( ToolStripItem item in mnuView.DropDownItems ) {
					if ( item is ToolStripMenuItem && item.Tag != null && item.Tag is Tile ) {
						ToolStripMenuItem mnu		= item as ToolStripMenuItem;
						mnu.Checked					= ( mnu.Tag == t );
					}
				}
			}
			Refresh();
		}

        #endregion SHOW
		#region APP
		private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
			Close();
		}
		#endregion APP
		#region HELP
		/// <summary>
		/// A MultipleInstancesException from the dialog is only logged.
		/// </summary>
		private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e) {
			try {
				SymAbout dlgAbout = new SymAbout( m_curVProConn );
	            dlgAbout.ShowDialog();
			} catch ( MultipleInstancesException me ) {
				ProtectorUtils.OutputDebugInfo("MainForm.aboutToolStripMenuItem_Click exception: " + me.Message);
			}
		}
		#endregion HELP

        #region VIEW

        /// <summary>
        /// Needs control access on the current connection before the progress dialog opens.
        /// </summary>
        private void progressandPerformanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UIMainUtils.CheckControlAccess(m_curVProConn, this, true))
                return;
            ProtectorUtils.ShowProgressDlg( Handle , m_Protector, false, false );
		}
		
		private void miEventLog_Click(object sender, EventArgs e) {
            if (!UIMainUtils.CheckControlAccess(m_curVProConn, this, true))
                return;
			
			Cursor = Cursors.WaitCursor;
			DlgViewEvents dlgViewEvents = new DlgViewEvents( m_Protector );
			dlgViewEvents.ShowDialog( this );
			Cursor = Cursors.Default;
		}

        #endregion VIEW

        #region TOOLS

        #region OPTIONS

        /// <summary>
        /// Shared by miOptions and miOptions2; the dialog is disposed after it closes, and the
        /// current connection's computer name is read after the access check.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e) {
            if (!UIMainUtils.CheckControlAccess(m_curVProConn, this, true))
                return;

			RADOptions options = new RADOptions( m_curVProConn, m_curVProConn.ComputerName );
			options.ShowDialog();
			options.Dispose();
		}
        #endregion OPTIONS

        #endregion TOOLS
		#endregion CLICKS

        #region STATUS LABEL DOUBLECLICK

        /// <summary>
        /// Pins the percentage label to the right edge, left of the brand image if any. With the
        /// designer sizes (status bar 767 wide, label 47) and no image, its left is 767 - 57 = 710;
        /// a 100-pixel image moves it to 610.
        /// </summary>
        private void statusBar_Layout(object sender, LayoutEventArgs e) {
            statusBar.WidthAdjust = lblStatusProgress.Width + 20;
            int right = statusBar.Width - ( lblStatusProgress.Width + 10 );
            if ( statusBar.BrandImage != null ) {
                right = statusBar.Width - ( statusBar.BrandImage.Width + lblStatusProgress.Width + 10 );
            }
            lblStatusProgress.Left = right;
            lblStatusProgress.BringToFront();
        }
        #endregion STATUS LABEL DOUBLECLICK
        
		#region STATUS BAR

		/// <summary>
		/// Asks the current connection to rescan; without one nothing happens.
		/// </summary>
		private void rescanDisksToolStripMenuItem_Click(object sender, EventArgs e) {
			if ( m_curVProConn != null ) {
				m_curVProConn.RescanDisks();
			}
		}
		#endregion

		#endregion METHODS

		#region NONCONTROLLED

		/// <summary>
		/// Cancels the agent's current operation after confirmation; any failure, including a null
		/// protector, shows the cancel error.
		/// </summary>
		private void miCancelToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				if (DialogResult.Yes == AlertDialog.Show(StringTable.GetString("QUES_CANCEL"), StringTable.GetString("TITLE_CANCEL"), MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
					m_Protector.Cancel();
				}
			} catch ( Exception ex ) {
				ProtectorUtils.OutputDebugInfo("MainForm.miCancelToolStripMenuItem_Click exception: " + ex.Message);
				Result result = new Result( "ERR_CANCEL" );
				VProUtils.ShowErrorMessage( Handle , StringTable.GetString( "TITLE_ERROR" ) , result.GetString() , ex.Message, 0 );
			}
		}

        /// <summary>
        /// Launches the helper executable with -bootfolder after an access check; a Win32Exception
        /// from Process.Start, as for a missing file, is only logged, while other errors also show
        /// a dialog.
        /// </summary>
        private void miLightsOutSetup_Click(object sender, EventArgs e)
        {
            if (!UIMainUtils.CheckControlAccess(m_curVProConn, this))
                return;

            string processPath = Application.StartupPath + ModifiableSRD_EXE;

            try
            {
                Process.Start(processPath, "-bootfolder");
            }
            catch (Win32Exception ex)
            {
                ProtectorUtils.OutputDebugInfo("MainForm.miLightsOutSetup_Click exception: " + ex.Message);
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo("MainForm.miLightsOutSetup_Click exception: " + ex.Message);
                AlertDialog.Show(StringTable.Format("ERR_CANNOT_LAUNCH_PROGRAM", processPath), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Launches the same helper with no arguments, with the same error handling.
        /// </summary>
        private void miCreateAlvovioRecoveryDiskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!UIMainUtils.CheckControlAccess(m_curVProConn, this))
                return;

            string processPath = Application.StartupPath + ModifiableSRD_EXE;
            try
            {
                Process.Start(processPath, "");
            }
            catch (Win32Exception ex)
            {
                ProtectorUtils.OutputDebugInfo("MainForm.miCreateAlvovioRecoveryDiskToolStripMenuItem_Click exception: " + ex.Message);
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo("MainForm.miCreateAlvovioRecoveryDiskToolStripMenuItem_Click exception: " + ex.Message);
                AlertDialog.Show(StringTable.Format("ERR_CANNOT_LAUNCH_PROGRAM", processPath), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }            

        /// <summary>
        /// Both installed checks reduce to whether the helper executable exists under the startup
        /// folder.
        /// </summary>
        private bool IsLightsOutSetupInstalled()
        {
            bool bBootDirectoryExists = false;
            string processPath = Application.StartupPath + ModifiableSRD_EXE;
            if (File.Exists(processPath))
                bBootDirectoryExists = true;

            return bBootDirectoryExists;
        }

        private bool IsCreateAlvovioRecoveryDiskInstalled()
        {
            bool bCreateAlvovioRecoveryDiskInstalled = false;
            string processPath = Application.StartupPath + ModifiableSRD_EXE;
            if (File.Exists(processPath))
                bCreateAlvovioRecoveryDiskInstalled = true;

            return bCreateAlvovioRecoveryDiskInstalled;
        }
		#endregion NONCONTROLLED
		
		#region COMMAND LINE
		#region StartConnection
		
		/// <summary>
		/// Creates a fresh protector and connection for selComputer and waits, pumping messages
		/// every 100 ms for at most 200 rounds, so 20 seconds. It returns true whenever no
		/// exception is thrown, whether or not the connection came up.
		/// </summary>
		private bool StartConnection() {
            int sleepCount;
            try {
				m_Protector			= null;
                m_Protector			= new ProtectorAutoClass();
                m_curVProConn		= new VProConnection( m_Protector, selComputer );
                m_curVProConn.ConnectComputer();
                for ( sleepCount = 0; sleepCount < 200 && !m_curVProConn.IsConnected; ++sleepCount ) {
					Application.DoEvents();
					Thread.Sleep( 100 );
				}
            } catch ( UnauthorizedAccessException ex ) {
                ProtectorUtils.OutputDebugInfo("MainForm.StartConnection exception: " + ex.Message);
                Result result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage( Handle , StringTable.GetString( "TITLE_ERROR" ) , result , ex.Message, 0 );
				return false;
            } catch ( Exception ex ) {
                string s = "MainForm.StartConnection exception: " + StringTable.Format( StringTable.GetString( "ERR_CONNECTING" ) , selComputer);
                ProtectorUtils.OutputDebugInfo(ex, s);
				return false;            
            } 
			return true;
        }
		
		/// <summary>
		/// Stores the arguments, parses them, and runs the command-line actions only when at least
		/// one switch was recognised.
		/// </summary>
		public void Run( string[] s_commandLineArgs ) {
			m_sCommandLineArgs = s_commandLineArgs;
			if (InitCommandLineFlags())
			{
				RunCommandLine();
			}
		}
		
		/// <summary>
		/// One pass in argument order where the if-chain order decides who takes a value. After
		/// -RestoreMyComputer, C: becomes s_Drive and the next argument s_ImageFile, and any later
		/// argument not matched by an earlier-tested switch, even -RestoreFiles, overwrites
		/// s_ImageFile.
		/// </summary>
		private bool InitCommandLineFlags() {
			bool commandParameterFound = false;
			if ( m_sCommandLineArgs != null && m_sCommandLineArgs.Length > 0 ) {
				foreach ( string arg in m_sCommandLineArgs )
				{
					if ( arg == CLP_NOSPLASH )
					{
							m_bNoSplash = true;
							commandParameterFound = true;
					}
					else if ( arg == CLP_CONSOLEHIDE )
					{
							m_bConsoleHide = true;
							commandParameterFound = true;
					}
					else if ( m_bConsoleHide && arg == CLP_CREATEWIZARD )
					{
							m_bCreateWizard = true;
							commandParameterFound = true;
					}
					else if ( m_bConsoleHide && arg == CLP_CREATEIMAGEJOBWIZARD )
					{
							m_bCreateImageJobWizard = true;
							commandParameterFound = true;
					}
					else if ( m_bConsoleHide && arg == CLP_RESTOREWIZARD )
					{
							m_bRestoreWizard = true;
							commandParameterFound = true;
					}
					else if ( arg == CLP_SCHEDULETAB )
					{
							m_bScheduleTab = true;
							commandParameterFound = true;
					}
					else if ( m_bConsoleHide && arg == CLP_OPTIONS )
					{
							m_bOptions = true;
							commandParameterFound = true;
					}
					else if ( m_bConsoleHide && arg == CLP_ABOUTBOX )
					{
							m_bAboutBox = true;
							commandParameterFound = true;
					}
					else if ( arg == CLP_RESTOREMYCOMPUTER )
					{
							m_bRestoreMyComputer = true;
							commandParameterFound = true;
					}
					else if ( m_bRestoreMyComputer && s_Drive == null )
					{
							s_Drive = arg;
					}
					else if ( m_bRestoreMyComputer && s_Drive != null )
					{
							s_ImageFile = arg;
					}
					else if ( arg == CLP_RESTOREFILES )
					{
							m_bRestoreFiles = true;
							commandParameterFound = true;
					}
					else if ( m_bRestoreFiles && s_Drive == null)
					{
							s_Drive = arg;
					}
					else if ( arg == CLP_MOVEBACKUPLOCATION )
					{
							m_bMoveBackupLocation = true;
							commandParameterFound = true;
					}
					else if (m_bMoveBackupLocation )
					{
						if(s_Drive == null)
						{
							s_Drive = arg;
						}
						commandParameterFound = true;
					}
					else if ( arg == CLP_RUNBACKUPSNOW )
					{
							m_bRunBackups = true;
							commandParameterFound = true;
					}
					else if (m_bRunBackups )
					{
						if(s_Drive == null)
						{
							s_Drive = arg;
						}
					}
					else if ( arg == CLP_ABOUT )
					{
							m_bAbout = true;
							commandParameterFound = true;
					}
					else if ( arg == CLP_CREATENEWBACKUP )
					{
							m_bCreateNewBackup = true;
							commandParameterFound = true;
					}
					else if ( arg == CLP_BACKUPMYCOMPUTERNOW )
					{
							m_bBackUpNow = true;
							commandParameterFound = true;
					}
					else if ( arg == CLP_VIEWEVENTLOG )
					{
							m_bViewEventLog = true;
							commandParameterFound = true;
					}
					else if ( arg == CLP_COPYDRIVE )
					{
							m_bCopyDrive = true;
							commandParameterFound = true;
					}
					else if ( arg == CLP_VIEWPROGRESS )
					{
							m_bProgressAndPerformance = true;
							commandParameterFound = true;
					}
					else if ( arg == CLP_HELP )
					{
							m_bHelp = true;
							commandParameterFound = true;
					}
					else if ( arg == CLP_ADDINITIALPROTECTION )
					{
                            m_bAddInitialProtection = true;
							commandParameterFound = true;
					}
					else if (m_bAddInitialProtection )
					{
						if(s_Drive == null)
						{
							s_Drive = arg;
						}
						commandParameterFound = true;
					}
					else if ( arg == CLP_ENFORCEQUOTA )
					{
							m_bEnforceQuota = true;
							commandParameterFound = true;
					}
					else if ( arg == CLP_PUSHBUTTONBACKUP )
					{
							m_bOneTouchConfig = true;
							commandParameterFound = true;
					}
					else if ( arg == CLP_DIALOGVIEWER )
					{
							m_bDialogViewer = true;
							commandParameterFound = true;
					}
					else if ( arg == CLP_MISSEDBACKUP )
					{
							m_bMissedBackup = true;
							commandParameterFound = true;
					}
					else if ( arg == CLP_BACKUPLOCATIONCONTENTS )
					{
                            m_bBackupLocationContents = true;
							commandParameterFound = true;
					} 
					else if ( m_bBackupLocationContents && s_Drive == null )
					{
							s_Drive = arg;
					}
				}
			}
			return commandParameterFound;
		}

		/// <summary>
		/// Does what the parsed switches ask. Each switch that names a screen connects to the local
		/// computer once and opens its screen through ShowForm: the first runs as the
		/// application's main form, later ones as dialogs, and the console itself is then closed
		/// unshown. -ScheduleTab only makes the console open on the status tile.
		/// </summary>
		private void RunCommandLine() {
			if ( m_bScheduleTab ) {
				// Added after MainForm_Load, so it runs after the saved tile has been restored.
				Load += new EventHandler( this.ScheduleTab_Load );
			}
			// -NoSplash, -ConsoleHide and -ScheduleTab alone are not screen switches, so the
			// console starts normally.
			if ( !( m_bCreateWizard || m_bCreateImageJobWizard || m_bRestoreWizard || m_bOptions || m_bAboutBox
			     || m_bRestoreMyComputer || m_bRestoreFiles || m_bMoveBackupLocation || m_bRunBackups || m_bAbout
			     || m_bCreateNewBackup || m_bBackUpNow || m_bViewEventLog || m_bCopyDrive || m_bProgressAndPerformance
			     || m_bHelp || m_bAddInitialProtection || m_bEnforceQuota || m_bOneTouchConfig || m_bDialogViewer
			     || m_bMissedBackup || m_bBackupLocationContents ) ) {
				return;
			}
			// A failed connection skips every screen but still closes the console.
			if ( StartConnection() ) {
				if ( m_bCreateWizard ) {
					ShowForm( new WizardCreateImage( m_curVProConn, new ImageJobClass(), true ) );
				}
				if ( m_bCreateImageJobWizard || m_bCreateNewBackup ) {
					ShowForm( new WizardAddProtection( m_curVProConn, null, false, true ) );
				}
				if ( m_bRestoreWizard ) {
					ShowForm( new WizardRestoreVolume( m_curVProConn, new RestoreJobClass(), false ) );
				}
				if ( m_bOptions ) {
					ShowFormType( FormType.OptionsWizard );
				}
				if ( m_bAboutBox || m_bAbout ) {
					ShowFormType( FormType.AboutDlg );
				}
				if ( m_bRestoreMyComputer ) {
					ShowFormType( FormType.RestoreComputerDlg );
				}
				if ( m_bRestoreFiles ) {
					ShowFormType( FormType.RestoreFilesDlg );
				}
				if ( m_bMoveBackupLocation ) {
					ShowFormType( FormType.MoveBackUpLocationDlg );
				}
				if ( m_bRunBackups ) {
					ShowFormType( FormType.DriveBackUpDlg );
				}
				if ( m_bBackUpNow ) {
					ShowFormType( FormType.BackupMyComputerNowDlg );
				}
				if ( m_bViewEventLog ) {
					ShowFormType( FormType.ViewEventsDlg );
				}
				if ( m_bCopyDrive ) {
					ShowFormType( FormType.CopyDriveWizard );
				}
				if ( m_bProgressAndPerformance ) {
					ShowFormType( FormType.ShowProgressDlg );
				}
				if ( m_bHelp ) {
					ShowFormType( FormType.HelpDlg );
				}
				if ( m_bAddInitialProtection ) {
					ShowFormType( FormType.AddInitialProtectionDlg );
				}
				if ( m_bEnforceQuota ) {
					ShowFormType( FormType.EnforceQuotaDlg );
				}
				if ( m_bOneTouchConfig ) {
					ShowFormType( FormType.PushbuttonConfigDlg );
				}
				if ( m_bDialogViewer ) {
					ShowForm( new DlgTest( m_curVProConn ) );
				}
				if ( m_bMissedBackup ) {
					LaunchMissedBackupDialog();
				}
				if ( m_bBackupLocationContents ) {
					ShowForm( new DlgBackupLocationContents( m_curVProConn, s_Drive ) );
				}
			}
			Close();
		}

		/// <summary>
		/// Opens the screen that the product's other programs open through IVproUI; progress and
		/// quota enforcement run their own windows and give no form.
		/// </summary>
		private void ShowFormType( FormType formType ) {
			Form form = VproUIDialog.CreateForm( formType, m_curVProConn, s_Drive, s_ImageFile );
			if ( form != null ) {
				ShowForm( form );
			}
		}

		/// <summary>
		/// Points the selected tile at the status tab's enum value, which
		/// InitPrimaryNavBarAndPagesConnected uses as a bar index.
		/// </summary>
		private void ScheduleTab_Load( object sender, EventArgs e ) {
			m_iSelectedTab = (int)VProUIHomeTab.HT_STATUS;
		}
		#endregion StartConnection		
		#endregion COMMAND LINE

        #region GROUPS
        /// <summary>
        /// OK switches to the dialog's selected computer; otherwise, if the current computer was
        /// removed, the dialog's selection or the first listed computer takes over. The Manage menu
        /// is rebuilt either way.
        /// </summary>
        public void miManageGroups_Click( object sender, EventArgs e )
        {
			DlgComputerGroupMgmt dlgMgmt = new DlgComputerGroupMgmt( m_managedComputers,m_curComputer );
            dlgMgmt.ShowDialog();
            if(dlgMgmt.DialogResult == DialogResult.OK )
            {
                Computer newMachineName = dlgMgmt.SelectedComputer;
                SetCurComputer( newMachineName );
            }
            else if( !m_managedComputers.IsComputerInList( m_curComputer ) ) 
            {   // Current Computer could be removed
                // use selected, or first from list if selected is removed
                Computer newMachineName = dlgMgmt.SelectedComputer;
                if ( newMachineName == null )
                    newMachineName = m_managedComputers.GetFirstComputerInList();
                SetCurComputer( newMachineName );
            }
            UpdateComputerMenuList();
		}

	    /// <summary>
	    /// Items carry their Computer in Tag; a null Tag, as on the More item, opens the group
	    /// dialog instead.
	    /// </summary>
	    public void SelectComputer_Click( object sender, EventArgs e ) {
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			if ( menuItem != null )
			{
				Computer newComputer = menuItem.Tag as Computer;
				if ( newComputer != null )
				{
					SetCurComputer( newComputer );
					UpdateComputerMenuList();
				}
				else
					miManageGroups_Click( sender, e );
			}
		}

        /// <summary>
        /// Adds each chosen machine name, saves the list, and connects to the first added one when
        /// the dialog asks to connect.
        /// </summary>
        public void AddComputer_Click( object sender, EventArgs e ) {
            DlgAddComputer dlgAdd = new DlgAddComputer();
			dlgAdd.AllowMultiSelect = true;
            if ( dlgAdd.ShowDialog( this ) == DialogResult.OK ) {
				ArrayList machines = dlgAdd.MachineList;
				if ( machines != null && machines.Count > 0 ) {
					Computer newComputer = null;
					Computer cc = null;
					foreach (string computerName in machines)
					{
						cc = m_managedComputers.AddComputer( computerName );
						if ( newComputer == null ) {
							newComputer = cc;
						}
					}
					m_managedComputers.WriteComputersData();
					if (dlgAdd.ConnectToComputer && newComputer != null)
					{
						SetCurComputer( newComputer );
					}
					UpdateComputerMenuList();
				}
			}
		}

        /// <summary>
        /// Adds this machine by name and saves; UpdateComputerMenuList then disables Add Local once
        /// the local computer is listed.
        /// </summary>
        public void AddLocalComputer_Click( object sender, EventArgs e ) {
			m_managedComputers.AddComputer( SystemInformation.ComputerName );
			m_managedComputers.WriteComputersData();
			UpdateComputerMenuList();
        }

        
        /// <summary>
        /// Makes cpu current: an unconnected computer first gets the connect dialog. Fields are
        /// assigned before ComputerConnectionChanged, which ignores any connection other than
        /// m_curVProConn, and handlers are attached only after that pass.
        /// </summary>
        public void SetCurComputer( Computer cpu ) {
			if ( cpu == null ) {
				return;
			}
			if ( cpu.Connection == null ) {
				// Kludge: this case is arising when a remote machine is managed (has a connection) and then
				// it is disconnected.  When createconnections... is called the machine is not in the enumeration
				// since remotes are only enumerated as connected, and therefore has no connection.
				// currently the only way to create a connection for it is to ConnectComputer with a null protector.
				cpu.Connection = new VProConnection( null, cpu.Name );
			}
            if (m_curComputer != null)
            {
                // Handlers come off the previous computer before switching, so its events stop
                // reaching this form.
                RemoveComputerNodeChangeHandlers(m_curComputer.Connection);
            }
            if ( !cpu.Connection.IsConnected ) {
                DlgConnect dlgConnect = new DlgConnect(cpu);
                dlgConnect.ShowDialog( this );
            }
            Cursor = Cursors.WaitCursor;
			try {
				m_curComputer = cpu;
				m_curVProConn = cpu.Connection;
				if ( !cpu.Connection.IsConnected ) {
					InitDisconnectedPages();
				} else {
					m_Protector = m_curVProConn.Protector;
					ComputerConnectionChanged( m_curVProConn );
					AddComputerNodeChangeHandlers( m_curVProConn );
				}
				SetMainTitle();
				Cursor = Cursors.Default;
			} catch ( System.Runtime.InteropServices.COMException ex ) {
				ProtectorUtils.OutputDebugInfo("MainForm.SetCurComputer exception: " + ex.Message);
				Cursor = Cursors.Default;
			}
        }
		
		/// <summary>
		/// Title is the product name, plus " - " and the computer name for a remote connection, for
		/// example Product - SERVER01.
		/// </summary>
		private void SetMainTitle() {
			string title = VProUtils.GetProductNameEx(m_curVProConn);
            if ( ( m_curVProConn != null ) && !m_curVProConn.IsLocalComputer )
                title = title + " - " + m_curComputer.Name;
            Text = title;
		}

        /// <summary>
        /// Reconnects by reselecting the current computer, or the initially selected one when none
        /// is current.
        /// </summary>
        public void miReconnect_Click(object sender, System.EventArgs e)
        {
            Computer cpu = m_curComputer;
            if (cpu == null)
                cpu = m_managedComputers.InitialSelectedComputer ;
            SetCurComputer(cpu );
        }

        /// <summary>
        /// Opens the deploy dialog for the current connection's computer and rebuilds the Manage
        /// menu afterwards; with no connection or name an error is shown.
        /// </summary>
        public void miDeployAgent_Click( object sender, EventArgs e )
        {
            DialogResult results = DialogResult.Yes;

			if (results == DialogResult.Yes)
            {
                if (( m_curVProConn != null ) && (m_curVProConn.ComputerName != null))
                {
                    try
                    {
                        DlgDeployAgent dedAgent = new DlgDeployAgent(m_curVProConn.ComputerName, m_curVProConn);
                        dedAgent.ShowDialog();
                        UpdateComputerMenuList();
                    }
                    catch( Exception ex )
                    {
                        ProtectorUtils.OutputDebugInfo("MainForm.miDeployAgent_Click exception: " + ex.Message);
                    }
                }
                else
                {
                    AlertDialog.Show(StringTable.GetString("ERR_DEPLOY_INVALID_NAME"), UIMainUtils.GetProductName());
                }
            }
        }
		#endregion GROUPS
		
		#region MISC

        /// <summary>
        /// Finds a page by its control Name, returning the first match or null.
        /// </summary>
        private PageBase GetPage( string type ) {
            if ( null != mPages ) {
                foreach ( KeyValuePair<Tile, PageBase> kvp in mPages ) {
                    if ( kvp.Value.Name == type ) {
                        return kvp.Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writes a new preferences object: the checked tile's position in the bar, whether the
        /// advanced tile is in the bar, the advanced pane index and the hidden-drives flag. With no
        /// checked tile, UserSelectedTile keeps the new object's default.
        /// </summary>
        private void SaveNavBarSelection()
        {
            UserPreferences prefs = new UserPreferences();

            for ( int inx = 0 ; inx < primaryNavBar.Items.Count ; inx++ )
            {
                if ( primaryNavBar.Items[inx] == primaryNavBar.CheckedTile )
                    prefs.UserSelectedTile = inx;
            }

            if ( primaryNavBar.Items.Contains( AdvancedTile ) )
                prefs.ShowAdvancedTile = true;
            else
                prefs.ShowAdvancedTile = false;
            
			prefs.AdvancedPaneIndex = AdvancedPaneIndex;
			prefs.ShowHiddenDrives = ShowHiddenDrives;

            prefs.SaveUserPreferences();
        }

        /// <summary>
        /// Before Load finished, closing only unsubscribes. Otherwise it saves preferences, offers
        /// to end mounted explores with Cancel aborting the close, unsubscribes and stores the
        /// current computer as the selected one.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            if ( !m_bLoadFinished ) {
                e.Cancel = false;
                if ( m_curVProConn != null)
                {
                    RemoveComputerNodeChangeHandlers( m_curVProConn );
                }
                return;
            }

            // save user preferences 
            SaveNavBarSelection();
            
            if ( Mount.GetNumberOfMountPoints() > 0 ) {
                DialogResult result = AlertDialog.Show( this , StringTable.GetString( "UIM_MSG_WOULD_YOU_LIKE_TO_END_ALL_EXPLORES" ) , Text , MessageBoxButtons.YesNoCancel , MessageBoxIcon.Question );
                if ( result == DialogResult.Cancel ) {
                    e.Cancel = true;
                    return;
                } else if (result == DialogResult.Yes) {
                    Cursor = Cursors.WaitCursor;
                    try {
                        Mount.UnMountAllImages();
                    } catch ( Exception ex ) {
                        ProtectorUtils.OutputDebugInfo("MainForm.MainForm_FormClosing exception: " + ex.Message);
                        Result ret = new Result("ERR_END_EXPLORING_TIMES");
                        VProUtils.ShowErrorMessage(Handle, Text, ret, ex.Message, 0);
                        Cursor = Cursors.Default;
                    }
                    Cursor = Cursors.Default;
                }
            }
            e.Cancel			= false;
            if ( m_curVProConn != null ) {
                RemoveComputerNodeChangeHandlers( m_curVProConn );
            }
			
			if ( m_curVProConn != null && m_curVProConn.ComputerName != null) {
				m_managedComputers.SetSelectedComputer(m_curComputer);
				m_managedComputers.WriteComputersData();
			}

        }

		/// <summary>
		/// Registers the feedback link in the native helper, trying the three-argument entry point
		/// and then the parameterless one when that is missing; a missing library or any other
		/// error is only logged.
		/// </summary>
		public static void InitBetaComments() 
		{
			try
			{

				string bstrLinkText			  = "Comments?";

				string bstrFormUrl			  = "http://beta.example/cap/Beta_Feedback_Tool/Webform.asp";

				string bstrBetaSiteUrl		  = "http://beta.example/cap";

				InitializeBetaCommentsEx( bstrLinkText, bstrFormUrl, bstrBetaSiteUrl );

			}
			catch (EntryPointNotFoundException )
			{
				try	
				{
					InitializeBetaComments();
				}
				catch (EntryPointNotFoundException ex )
				{
					ProtectorUtils.OutputDebugInfo("MainForm.InitBetaComments exception: " + ex.Message);
				}
			
			}
			catch (DllNotFoundException ex)
			{
				ProtectorUtils.OutputDebugInfo("MainForm.InitBetaComments exception: " + ex.Message);
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo("MainForm.InitBetaComments exception: " + ex.Message);
			}
		}

        /// <summary>
        /// The first form runs under Application.Run with its own context, which blocks until that
        /// context ends, so later forms are shown as modal dialogs afterwards. The splash screen is
        /// handed to the first form and shut down.
        /// </summary>
        private void ShowForm(Form form)
        {
            if (m_bFirst)
            {
                m_bFirst = false;
                SplashScreen.Owner = form;
                SplashScreen.ShutDown();
                Application.Run(new MyApplicationContext(form));
            }
            else
            {
                form.ShowDialog();
            }
        }
		#endregion MISC

        private void sendFeedbackToolStripMenuItem_Click(object sender, EventArgs e) {
	        VProUtils.PromptForFeedback(this);
		}

        private void miLiveUpdate_Click( object sender, EventArgs e ) {
	        VProUtils.RunLiveUpdate( false );
		}
		
        private void miRunMissedBackups_Click(object sender, EventArgs e)
        {
            LaunchMissedBackupDialog();
        }
        
        #region WNDPROC
        protected override void WndProc( ref Message m )
        {
            // Cached culture data is cleared on a time change so later formatting re-reads current
            // settings.
            if ( m.Msg == WM_TIMECHANGE )
            {
                ProtectorUtils.OutputDebugInfo( "MainForm.WndProc clear cached data");
                CultureInfo.CurrentCulture.ClearCachedData();
            }
            
			// The message id is obtained lazily on the first message this window processes.
			if (InstallLORMsgID == 0)
			{
				try
				{
					InstallLORMsgID = RegisterWindowMessage("LORInstallMsg");
				}
				catch (TypeLoadException)
				{
					// Without user32 (Mono on Linux) no message is registered, and none matches.
					InstallLORMsgID = uint.MaxValue;
				}
			}
			
			// Any message with the registered id sets Remove LightsOut visibility from WParam:
			// nonzero shows it, zero hides it.
			if ( ( uint )( m.Msg ) == InstallLORMsgID )
			{
				// Use Remove LOR visibility
				ShowLightsOutRemove(Convert.ToBoolean(m.WParam.ToInt32()));
			}
			
			base.WndProc(ref m);
        }

        #endregion WNDPROC
        
        #region Contents Handlers
       	/// <summary>
       	/// Help contents open as a modal dialog owned by this window.
       	/// </summary>
       	private void miContents_Click(object sender, EventArgs e) {
			DlgUserAssistance dlgUserAssistance = new DlgUserAssistance();
            dlgUserAssistance.ShowDialog(this);
		}
		#endregion

		/// <summary>
		/// Opens the stored URL through the shell; an empty value does nothing.
		/// </summary>
		private void miAlvovioOnline_Click(object sender, EventArgs e) {
            if (m_AlvovioOnlineUrl != null && m_AlvovioOnlineUrl.Length > 0)
            {
                Process.Start(m_AlvovioOnlineUrl);
            }
		}

		private void miProductOnline_Click(object sender, EventArgs e) {
            if (m_ProductOnlineUrl != null && m_ProductOnlineUrl.Length > 0)
            {
                Process.Start(m_ProductOnlineUrl);
            }
		}

        /// <summary>
        /// Confirms with No as the default button before launching the helper with -bootfolder
        /// -uninstall; only a No result stops it.
        /// </summary>
        private void miLightsOutRemove_Click(object sender, EventArgs e) {
            if(!UIMainUtils.CheckControlAccess(m_curVProConn, this))
                return;

            QuestionDialog dlg = new QuestionDialog( StringTable.GetString("TITLE_LIGHTSOUT_REMOVE"),
                StringTable.GetString("CONFIRM_LIGHTSOUT_REMOVE"), 
                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2 );
            dlg.ShowInTaskbar   = false;
            dlg.StartPosition   = FormStartPosition.CenterParent;
            if (dlg.ShowDialog(this) == DialogResult.No)
                return;

            string processPath = Application.StartupPath + ModifiableSRD_EXE;

            try
            {
                Process.Start(processPath, "-bootfolder -uninstall");
            }
            catch (Win32Exception ex)
            {
                ProtectorUtils.OutputDebugInfo("MainForm.miLightsOutRemove_Click exception: " + ex.Message);
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo("MainForm.miLightsOutRemove_Click exception: " + ex.Message);
                AlertDialog.Show(StringTable.Format("ERR_CANNOT_LAUNCH_PROGRAM", processPath), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		/// <summary>
		/// Runs the license wizard with true as its second argument and refreshes the menus on
		/// success.
		/// </summary>
		private void miUpgrade_Click( object sender, EventArgs e ) {
			WizardInstallLicense wizard = new WizardInstallLicense( m_curVProConn, true );
			wizard.ShowDialog();
			if ( wizard.LicenseSuccess ) {
				RefreshLicenseMenu();
			}
		}

        /// <summary>
        /// Both helpers delegate to VProUtils.ShowMenuItem within mnuTasks; the remove item passes
        /// miLightsOutSetup as the third argument.
        /// </summary>
        private void ShowLightsOutSetup( bool bShow )
        {
            VProUtils.ShowMenuItem(mnuTasks, miLightsOutSetup, null, bShow);
        }
        private void ShowLightsOutRemove( bool bShow )
        {
            VProUtils.ShowMenuItem(mnuTasks, miLightsOutRemove, miLightsOutSetup, bShow);
        }

        /// <summary>
        /// Call the computer group upgrade handler to do the Agent Upgrade
        /// </summary>
        private void UpgradeAgent_Click(object sender, EventArgs e)
        {
            // Passes null sender and args, which miDeployAgent_Click does not read.
            miDeployAgent_Click(null, null);
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: page holder filling the client area, navigation bar docked left, menu
        /// strip and status bar; the menu texts set here are overwritten by LoadStrings. It ends by
        /// loading persisted form settings through IPersistComponentSettings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnPageHolder = new System.Windows.Forms.Panel();
            this.ilstLargeIcons = new System.Windows.Forms.ImageList(this.components);
            this.primaryNavBar = new Alvovio.UI.Controls.PrimaryNavBar();
            this.statusBar = new Alvovio.UI.Controls.StatusBar();
            this.lblStatusProgress = new System.Windows.Forms.Label();
            this.menuStatusStrip = new Alvovio.UI.Controls.MenuStatusStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miLightsOutSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.miLightsOutRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.miCreateAlvovioRecoveryDisk = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.miProgress = new System.Windows.Forms.ToolStripMenuItem();
            this.miEventLog = new System.Windows.Forms.ToolStripMenuItem();
            this.miGoToDate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTasks = new System.Windows.Forms.ToolStripMenuItem();
            this.miBackupNow = new System.Windows.Forms.ToolStripMenuItem();
            this.miOneTimeBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.miDefineNewBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.miRecoverComputer = new System.Windows.Forms.ToolStripMenuItem();
            this.miRecoverFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.miExplorePoints = new System.Windows.Forms.ToolStripMenuItem();
            this.miOptimizeStorage = new System.Windows.Forms.ToolStripMenuItem();
            this.miArchive = new System.Windows.Forms.ToolStripMenuItem();
            this.miVirtualDisk = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopyDrive = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewRecoveryPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.miRunMissedBackups = new System.Windows.Forms.ToolStripMenuItem();
            this.miCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.miManageBackupDestination = new System.Windows.Forms.ToolStripMenuItem();
            this.miCustomizeStatusReporting = new System.Windows.Forms.ToolStripMenuItem();
            this.miTaskSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.miOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvTasks = new System.Windows.Forms.ToolStripMenuItem();
            this.miOptions2 = new System.Windows.Forms.ToolStripMenuItem();
            this.manageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miAddComputer = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miAddLocalComputer = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miManageGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miComputerSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miContents = new System.Windows.Forms.ToolStripMenuItem();
            this.miLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miSendFeedbackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miAlvovioOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.miProductOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.miLiveUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.miRescanDisks = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.m_PreReleasePic = new System.Windows.Forms.PictureBox();
            this.m_miUpgradeAgent = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miComputerSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.statusBar.SuspendLayout();
            this.menuStatusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PreReleasePic)).BeginInit();
            this.SuspendLayout();
            // 
            // pnPageHolder
            // 
            this.pnPageHolder.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.pnPageHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnPageHolder.Location = new System.Drawing.Point(80, 24);
            this.pnPageHolder.Name = "pnPageHolder";
            this.pnPageHolder.Size = new System.Drawing.Size(687, 614);
            this.pnPageHolder.TabIndex = 0;
            // 
            // ilstLargeIcons
            // 
            this.ilstLargeIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilstLargeIcons.ImageSize = new System.Drawing.Size(32, 32);
            this.ilstLargeIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // primaryNavBar
            // 
            this.primaryNavBar.AccessibleName = "primary navigation bar";
            this.primaryNavBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.primaryNavBar.CheckedTile = null;
            this.primaryNavBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.primaryNavBar.Location = new System.Drawing.Point(0, 24);
            this.primaryNavBar.Name = "primaryNavBar";
            this.primaryNavBar.ScrollInterval = 62;
            this.primaryNavBar.ShowScrollButtons = true;
            this.primaryNavBar.Size = new System.Drawing.Size(80, 614);
            this.primaryNavBar.TabIndex = 6;
            this.primaryNavBar.Watermark = null;
            this.primaryNavBar.WrapTileText = false;
            this.primaryNavBar.TileCheckedChanged += new Alvovio.UI.Controls.TileCheckedChangedHandler(this.primaryNavBar_TileCheckedChanged);
            // 
            // statusBar
            // 
            this.statusBar.AccessibleDescription = "An area where context-sensitive status messages are displayed";
            this.statusBar.AccessibleName = "Status Bar";
            this.statusBar.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
            this.statusBar.BrandImage = Properties.Resources.AlvovioStatusBarLogo;
            this.statusBar.BrandImageTransparencyKey = System.Drawing.Color.FromArgb(213, 216, 233);
            this.statusBar.Controls.Add(this.lblStatusProgress);
            this.statusBar.MaxHistory = 25;
            this.statusBar.Name = "statusBar";
            this.statusBar.WidthAdjust = 0;
            this.statusBar.Layout += new System.Windows.Forms.LayoutEventHandler(this.statusBar_Layout);
            // 
            // lblStatusProgress
            // 
            this.lblStatusProgress.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblStatusProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblStatusProgress.Location = new System.Drawing.Point(2886, 3);
            this.lblStatusProgress.Name = "lblStatusProgress";
            this.lblStatusProgress.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStatusProgress.Size = new System.Drawing.Size(47, 22);
            this.lblStatusProgress.TabIndex = 1;
            this.lblStatusProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblStatusProgress.DoubleClick += new System.EventHandler(this.lblStatusProgress_DoubleClick);
            // 
            // menuStatusStrip
            // 
            this.menuStatusStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.menuStatusStrip.HideItemsDirection = Alvovio.UI.Controls.MenuStatusStrip.HideItemsDirectionStyle.RightToLeft;
            this.menuStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuFile,
                this.mnuView,
                this.mnuTasks,
                this.mnuAdvTasks,
                this.manageToolStripMenuItem,
                this.mnuHelp});
            this.menuStatusStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStatusStrip.Name = "menuStatusStrip";
            this.menuStatusStrip.Size = new System.Drawing.Size(767, 24);
            this.menuStatusStrip.TabIndex = 4;
            this.menuStatusStrip.Text = "menuStatusStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.miExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(39, 20);
            this.mnuFile.Text = "*File";
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.Size = new System.Drawing.Size(244, 22);
            this.miExit.Text = "*Exit";
            this.miExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.miProgress,
                this.miEventLog,
                this.miGoToDate,
                this.toolStripSeparator3});
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(46, 20);
            this.mnuView.Text = "*View";
            // 
            // miProgress
            // 
            this.miProgress.Name = "miProgress";
            this.miProgress.Size = new System.Drawing.Size(206, 22);
            this.miProgress.Text = "*Progress and Performance";
            this.miProgress.Click += new System.EventHandler(this.progressandPerformanceToolStripMenuItem_Click);
            // 
            // miEventLog
            // 
            this.miEventLog.Name = "miEventLog";
            this.miEventLog.Size = new System.Drawing.Size(206, 22);
            this.miEventLog.Text = "*Event Log...";
            this.miEventLog.Click += new System.EventHandler(this.miEventLog_Click);
            // 
            // miGoToDate
            // 
            this.miGoToDate.Name = "miGoToDate";
            this.miGoToDate.Size = new System.Drawing.Size(206, 22);
            this.miGoToDate.Text = "*Go to date...";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(203, 6);
            // 
            // mnuTasks
            // 
            this.mnuTasks.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.miBackupNow,
                this.miOneTimeBackup,
                this.miDefineNewBackup,
                this.miRecoverComputer,
                this.miRecoverFiles,
                this.miExplorePoints,
                this.miOptimizeStorage,
                this.miArchive,
                this.miVirtualDisk,
                this.miCopyDrive,
                this.miViewRecoveryPoints,
                this.miRunMissedBackups,
                this.miCancel,
                this.miManageBackupDestination,
                this.miCustomizeStatusReporting,
                this.miTaskSeparator,
                this.miLightsOutSetup,
                this.miLightsOutRemove,
                this.miCreateAlvovioRecoveryDisk,
                this.toolStripSeparator2,
                this.miOptions});
            this.mnuTasks.Name = "mnuTasks";
            this.mnuTasks.Size = new System.Drawing.Size(52, 20);
            this.mnuTasks.Text = "*Tasks";
            // 
            // miBackupNow
            // 
            this.miBackupNow.Enabled = false;
            this.miBackupNow.Name = "miBackupNow";
            this.miBackupNow.Size = new System.Drawing.Size(251, 22);
            this.miBackupNow.Text = "*Backup now...";
            // 
            // miOneTimeBackup
            // 
            this.miOneTimeBackup.Enabled = false;
            this.miOneTimeBackup.Name = "miOneTimeBackup";
            this.miOneTimeBackup.Size = new System.Drawing.Size(251, 22);
            this.miOneTimeBackup.Text = "*One Time Backup...";
            // 
            // miDefineNewBackup
            // 
            this.miDefineNewBackup.Enabled = false;
            this.miDefineNewBackup.Name = "miDefineNewBackup";
            this.miDefineNewBackup.Size = new System.Drawing.Size(251, 22);
            this.miDefineNewBackup.Text = "*Define new backup...";
            // 
            // miRecoverComputer
            // 
            this.miRecoverComputer.Enabled = false;
            this.miRecoverComputer.Name = "miRecoverComputer";
            this.miRecoverComputer.Size = new System.Drawing.Size(251, 22);
            this.miRecoverComputer.Text = "*Recover computer...";
            // 
            // miRecoverFiles
            // 
            this.miRecoverFiles.Enabled = false;
            this.miRecoverFiles.Name = "miRecoverFiles";
            this.miRecoverFiles.Size = new System.Drawing.Size(251, 22);
            this.miRecoverFiles.Text = "*Recover files...";
            // 
            // miExplorePoints
            // 
            this.miExplorePoints.Enabled = false;
            this.miExplorePoints.Name = "miExplorePoints";
            this.miExplorePoints.Size = new System.Drawing.Size(251, 22);
            this.miExplorePoints.Text = "*Explore recovery points...";
            // 
            // miOptimizeStorage
            // 
            this.miOptimizeStorage.Enabled = false;
            this.miOptimizeStorage.Name = "miOptimizeStorage";
            this.miOptimizeStorage.Size = new System.Drawing.Size(251, 22);
            this.miOptimizeStorage.Text = "*Optimize recovery point storage...";
            // 
            // miArchive
            // 
            this.miArchive.Enabled = false;
            this.miArchive.Name = "miArchive";
            this.miArchive.Size = new System.Drawing.Size(251, 22);
            this.miArchive.Text = "*Archive recovery points...";
            // 
            // miVirtualDisk
            // 
            this.miVirtualDisk.Enabled = false;
            this.miVirtualDisk.Name = "miVirtualDisk";
            this.miVirtualDisk.Size = new System.Drawing.Size(251, 22);
            this.miVirtualDisk.Text = "*Virtual disk conversions...";
            // 
            // miCopyDrive
            // 
            this.miCopyDrive.Enabled = false;
            this.miCopyDrive.Name = "miCopyDrive";
            this.miCopyDrive.Size = new System.Drawing.Size(251, 22);
            this.miCopyDrive.Text = "*Copy hard drive...";
            // 
            // miViewRecoveryPoints
            // 
            this.miViewRecoveryPoints.Enabled = false;
            this.miViewRecoveryPoints.Name = "miViewRecoveryPoints";
            this.miViewRecoveryPoints.Size = new System.Drawing.Size(251, 22);
            this.miViewRecoveryPoints.Text = "*View Contents of Recovery Points...";
            // 
            // miRunMissedBackups
            // 
            this.miRunMissedBackups.Enabled = false;
            this.miRunMissedBackups.Name = "miRunMissedBackups";
            this.miRunMissedBackups.Size = new System.Drawing.Size(251, 22);
            this.miRunMissedBackups.Text = "*Run Missed Backups";
            this.miRunMissedBackups.Click += new System.EventHandler(this.miRunMissedBackups_Click);
            // 
            // miCancel
            // 
            this.miCancel.Enabled = false;
            this.miCancel.Name = "miCancel";
            this.miCancel.Size = new System.Drawing.Size(251, 22);
            this.miCancel.Text = "*Cancel the Current Operation";
            this.miCancel.Click += new System.EventHandler(this.miCancelToolStripMenuItem_Click);
            // 
            // miManageBackupDestination
            // 
            this.miManageBackupDestination.Enabled = false;
            this.miManageBackupDestination.Name = "miManageBackupDestination";
            this.miManageBackupDestination.Size = new System.Drawing.Size(251, 22);
            this.miManageBackupDestination.Text = "*Manage Backup Destination...";
            this.miManageBackupDestination.Visible = false;
            // 
            // miCustomizeStatusReporting
            // 
            this.miCustomizeStatusReporting.Enabled = false;
            this.miCustomizeStatusReporting.Name = "miCustomizeStatusReporting";
            this.miCustomizeStatusReporting.Size = new System.Drawing.Size(251, 22);
            this.miCustomizeStatusReporting.Text = "*Customize Status Reporting...";
            this.miCustomizeStatusReporting.Visible = false;
            // 
            // miTaskSeparator
            // 
            this.miTaskSeparator.Name = "miTaskSeparator";
            this.miTaskSeparator.Size = new System.Drawing.Size(248, 6);
            // 
            // miLightsOutSetup
            // 
            this.miLightsOutSetup.Enabled = false;
            this.miLightsOutSetup.Name = "miLightsOutSetup";
            this.miLightsOutSetup.Size = new System.Drawing.Size(244, 22);
            this.miLightsOutSetup.Text = "*LightsOut Setup...";
            this.miLightsOutSetup.Click += new System.EventHandler(this.miLightsOutSetup_Click);
            // 
            // miLightsOutRemove
            // 
            this.miLightsOutRemove.Name = "miLightsOutRemove";
            this.miLightsOutRemove.Size = new System.Drawing.Size(244, 22);
            this.miLightsOutRemove.Text = "*Remove LightsOut Restore...";
            this.miLightsOutRemove.Click += new System.EventHandler(this.miLightsOutRemove_Click);
            // 
            // miCreateAlvovioRecoveryDisk
            // 
            this.miCreateAlvovioRecoveryDisk.Enabled = false;
            this.miCreateAlvovioRecoveryDisk.Name = "miCreateAlvovioRecoveryDisk";
            this.miCreateAlvovioRecoveryDisk.Size = new System.Drawing.Size(244, 22);
            this.miCreateAlvovioRecoveryDisk.Text = "*Create Alvovio Recovery Disk...";
            this.miCreateAlvovioRecoveryDisk.Click += new System.EventHandler(this.miCreateAlvovioRecoveryDiskToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(241, 6);
            // 
            // miOptions
            // 
            this.miOptions.Enabled = false;
            this.miOptions.Name = "miOptions";
            this.miOptions.Size = new System.Drawing.Size(251, 22);
            this.miOptions.Text = "*Options...";
            this.miOptions.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // mnuAdvTasks
            // 
            this.mnuAdvTasks.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.miOptions2});
            this.mnuAdvTasks.Name = "mnuAdvTasks";
            this.mnuAdvTasks.Size = new System.Drawing.Size(52, 20);
            this.mnuAdvTasks.Text = "*Tasks";
            // 
            // miOptions2
            // 
            this.miOptions2.Name = "miOptions2";
            this.miOptions2.Size = new System.Drawing.Size(126, 22);
            this.miOptions2.Text = "*Options...";
            this.miOptions2.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // manageToolStripMenuItem
            // 
            this.manageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.m_miAddComputer,
                this.m_miAddLocalComputer,
                this.m_miManageGroups,
                this.m_miComputerSeparator,
                this.m_miUpgradeAgent,
                this.m_miComputerSeparator2});
            this.manageToolStripMenuItem.Name = "manageToolStripMenuItem";
            this.manageToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.manageToolStripMenuItem.Text = "*Manage";
            // 
            // m_miAddComputer
            // 
            this.m_miAddComputer.Name = "m_miAddComputer";
            this.m_miAddComputer.Size = new System.Drawing.Size(162, 22);
            this.m_miAddComputer.Text = "*Add...";
            this.m_miAddComputer.Click += new System.EventHandler(this.AddComputer_Click);
            // 
            // m_miAddLocalComputer
            // 
            this.m_miAddLocalComputer.Name = "m_miAddLocalComputer";
            this.m_miAddLocalComputer.Size = new System.Drawing.Size(162, 22);
            this.m_miAddLocalComputer.Text = "*Add Local";
            this.m_miAddLocalComputer.Click += new System.EventHandler(this.AddLocalComputer_Click);
            // 
            // m_miManageGroups
            // 
            this.m_miManageGroups.Name = "m_miManageGroups";
            this.m_miManageGroups.Size = new System.Drawing.Size(162, 22);
            this.m_miManageGroups.Text = "*Edit List...";
            this.m_miManageGroups.Click += new System.EventHandler(this.miManageGroups_Click);
            // 
            // m_miComputerSeparator
            // 
            this.m_miComputerSeparator.Name = "m_miComputerSeparator";
            this.m_miComputerSeparator.Size = new System.Drawing.Size(159, 6);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.miContents,
                this.miLicense,
                this.toolStripSeparator1,
                this.miSendFeedbackToolStripMenuItem,
                this.miAlvovioOnline,
                this.miProductOnline,
                this.miLiveUpdate,
                this.miAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(45, 20);
            this.mnuHelp.Text = "*Help";
            // 
            // miContents
            // 
            this.miContents.Name = "miContents";
            this.miContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.miContents.Size = new System.Drawing.Size(178, 22);
            this.miContents.Text = "*Contents";
            this.miContents.Click += new System.EventHandler(this.miContents_Click);
            // 
            // miLicense
            // 
            this.miLicense.Name = "miLicense";
            this.miLicense.Size = new System.Drawing.Size(178, 22);
            this.miLicense.Text = "*License";
            this.miLicense.Click += new System.EventHandler(this.OnActivateProduct);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(175, 6);
            // 
            // miSendFeedbackToolStripMenuItem
            // 
            this.miSendFeedbackToolStripMenuItem.Name = "miSendFeedbackToolStripMenuItem";
            this.miSendFeedbackToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.miSendFeedbackToolStripMenuItem.Text = "*&Send Feedback...";
            this.miSendFeedbackToolStripMenuItem.Click += new System.EventHandler(this.sendFeedbackToolStripMenuItem_Click);
            // 
            // miAlvovioOnline
            // 
            this.miAlvovioOnline.Name = "miAlvovioOnline";
            this.miAlvovioOnline.Size = new System.Drawing.Size(178, 22);
            this.miAlvovioOnline.Text = "*Alvovio Online";
            this.miAlvovioOnline.Click += new System.EventHandler(this.miAlvovioOnline_Click);
            // 
            // miProductOnline
            // 
            this.miProductOnline.Name = "miProductOnline";
            this.miProductOnline.Size = new System.Drawing.Size(178, 22);
            this.miProductOnline.Text = "*Backup Exec Online";
            this.miProductOnline.Click += new System.EventHandler(this.miProductOnline_Click);
            // 
            // miLiveUpdate
            // 
            this.miLiveUpdate.Name = "miLiveUpdate";
            this.miLiveUpdate.Size = new System.Drawing.Size(178, 22);
            this.miLiveUpdate.Text = "*Run LiveUpdate";
            this.miLiveUpdate.Click += new System.EventHandler(this.miLiveUpdate_Click);
            // 
            // miAbout
            // 
            this.miAbout.Name = "miAbout";
            this.miAbout.Size = new System.Drawing.Size(178, 22);
            this.miAbout.Text = "*About...";
            this.miAbout.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // miRescanDisks
            // 
            this.miRescanDisks.Name = "miRescanDisks";
            this.miRescanDisks.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.miRescanDisks.Size = new System.Drawing.Size(251, 22);
            this.miRescanDisks.Text = "*Rescan Disks";
            this.miRescanDisks.Click += new System.EventHandler(this.rescanDisksToolStripMenuItem_Click);
            // 
            // m_PreReleasePic
            // 
            this.m_PreReleasePic.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.m_PreReleasePic.BackColor = System.Drawing.SystemColors.Control;
            this.m_PreReleasePic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_PreReleasePic.Image = Properties.Resources.prerelease_sw;
            this.m_PreReleasePic.Location = new System.Drawing.Point(12, 495);
            this.m_PreReleasePic.Name = "m_PreReleasePic";
            this.m_PreReleasePic.Size = new System.Drawing.Size(61, 143);
            this.m_PreReleasePic.TabIndex = 8;
            this.m_PreReleasePic.TabStop = false;
            // 
            // m_miUpgradeAgent
            // 
            this.m_miUpgradeAgent.Name = "m_miUpgradeAgent";
            this.m_miUpgradeAgent.Size = new System.Drawing.Size(162, 22);
            this.m_miUpgradeAgent.Text = "*Upgrade Agent...";
            this.m_miUpgradeAgent.Click += new System.EventHandler(this.UpgradeAgent_Click);
            // 
            // m_miComputerSeparator2
            // 
            this.m_miComputerSeparator2.Name = "m_miComputerSeparator2";
            this.m_miComputerSeparator2.Size = new System.Drawing.Size(159, 6);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(767, 666);
            this.Controls.Add(this.m_PreReleasePic);
            this.Controls.Add(this.pnPageHolder);
            this.Controls.Add(this.primaryNavBar);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.menuStatusStrip);
            this.MinimumSize = new System.Drawing.Size(730, 670);
            this.Name = "MainForm";
            this.PersistLocation = true;
            this.PersistSize = true;
            this.PersistWindowState = true;
            this.SaveSettings = true;
            this.SettingsKey = "PersistedSettingsForm";
            this.Text = "*Backup Console";
            this.VisibleChanged += new System.EventHandler(this.MainForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.statusBar.ResumeLayout(false);
            this.menuStatusStrip.ResumeLayout(false);
            this.menuStatusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PreReleasePic)).EndInit();
            ((System.Configuration.IPersistComponentSettings)(this)).LoadComponentSettings();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
