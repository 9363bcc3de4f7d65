/*
 * Shows the connection's backup jobs in a list view and offers commands on them through a menu
 * bar, a context menu, a toolbar and one action button whose text and effect depend on the JobMode
 * passed in. The constructor hands the list view and connection to a JobList object, which fills
 * the list and carries out each job operation the handlers ask for. Every selection change runs
 * one handler that enables, disables, hides or relabels all commands from the selected items'
 * state, licensing and whether the connection is local. Job and volume change notifications only
 * set a flag. The Application.Idle handler turns that flag, or a list-count mismatch, into a
 * restart of a 250 ms timer, and that timer refreshes the list. On load, a second timer can open
 * the initial-protection dialog once the form is up.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VProAuto;
using VProSvc;
using VProObj;
using System.Security.Principal;
using System.ServiceProcess;
using System.Management;
using System.IO;
using System.Security.Permissions;
using Alvovio.Resources;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI {
	/// <summary>
	/// BackupMyComputerNow dialog
	/// </summary>
	public class DlgBackupMyComputerNow : VProDialog
	{
		/// <summary>
		/// Chooses the title, description, help text and action-button text in LoadStrings. It also
		/// picks which JobList call the action button makes: BackupNow, EditImageJob or
		/// RemoveImageJob.
		/// </summary>
		public enum JobMode
		{
			BACKUP_NOW,
			EDIT,
			DELETE
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView m_JobsListView;
		private System.Windows.Forms.ColumnHeader NameHeader;
		private System.Windows.Forms.ColumnHeader ContentsHeader;
		private System.Windows.Forms.ColumnHeader LocationHeader;
		private System.Windows.Forms.ColumnHeader LastRunHeader;
		private System.Windows.Forms.ColumnHeader NextRunHeader;
		private Alvovio.UI.Controls.SymContextMenuStrip m_JobsListViewContextMenu;
		private System.Windows.Forms.ToolStripMenuItem m_BackupNowContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ChangeScheduleContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_EditJobContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_CreateJobContextMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_DeleteJobContextMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_DisableContextMenuItem;
		/// <summary>
		/// Placed at -1000,-1000 so it is never seen, but it is the form's CancelButton with Cancel
		/// result, so pressing Esc closes the dialog through OnExitMenuItemClick.
		/// </summary>
		private System.Windows.Forms.Button m_HiddenCloseButton;
		private System.Windows.Forms.Label m_lDescription;
		private System.Windows.Forms.ToolStripSeparator menuItem8;
		private System.Windows.Forms.ToolStripMenuItem m_ProgressMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_ViewMenu;
		private System.Windows.Forms.ToolStripMenuItem m_RefreshMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_ProgramHelpMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_HelpMenu;
		private System.Windows.Forms.ToolStripMenuItem m_DialogHelpMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_CreateJobMenuItem;
		private System.Windows.Forms.ToolStripSeparator menuItem4;
		private System.Windows.Forms.ToolStripMenuItem m_EditJobMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_DisableMenuItem;
		private System.Windows.Forms.ToolStripSeparator menuItem5;
		private System.Windows.Forms.ToolStripMenuItem m_DeleteJobMenuItem;
		/// <summary>
		/// Progress panel text is written by ShowStatus, which leaves it empty for progress 0 or -1
		/// and fills it with a formatted percentage otherwise.
		/// </summary>
		private System.Windows.Forms.StatusBarPanel m_statusBarPanelProgress;
		private System.Windows.Forms.StatusBarPanel m_statusBarPanelMain;
		/// <summary>
		/// One-shot timer started from Load when there are no jobs; its tick opens the
		/// initial-protection dialog after the form has appeared.
		/// </summary>
		private System.Windows.Forms.Timer m_Timer;
        private System.Windows.Forms.ToolStripMenuItem m_ChangeScheduleMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ExitMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_FileMenu;
		private Alvovio.UI.Controls.MenuStatusStrip m_baseMenu;
		private System.Windows.Forms.ToolStripMenuItem m_ToolsMenu;
		private System.Windows.Forms.ToolStripMenuItem m_BackupNowMenuItem;
		private System.Windows.Forms.ToolStripSeparator menuItem2;
		private Alvovio.UI.Controls.SymButton m_ActionButton;
		private System.Windows.Forms.ToolStripMenuItem m_PreviewContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_PreviewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_RunWithOptionsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_RunWithOptionsContextMenuItem;
		private System.Windows.Forms.ToolStrip m_ToolStrip;
		private System.Windows.Forms.ToolStripButton m_tsbBackupNowButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton m_tsbCreateNewBackupButton;
		private System.Windows.Forms.ToolStripButton m_tsbRemoveBackupButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton m_tsbEditScheduleButton;
		private System.Windows.Forms.ToolStripButton m_tsbEditSettingsButton;
		private System.Windows.Forms.ToolStripMenuItem m_EditOffsiteMenuItem;
		private System.Windows.Forms.ColumnHeader OffsiteHeader;
		private System.Windows.Forms.ToolStripMenuItem m_EditOffsiteContextMenuItem;
		private System.Windows.Forms.ToolStripButton m_tsbEditOffsiteButton;
		private System.Windows.Forms.ToolStripMenuItem m_PropertiesContextMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem m_PropertiesMenuItem;
		private System.Windows.Forms.ToolTip m_toolTip;
		/// <summary>
		/// Debounce timer with a 250 ms interval; restarted from the idle handler and stopped in
		/// its own tick before the list is refreshed.
		/// </summary>
		private System.Windows.Forms.Timer m_timerUpdate;

		/// <summary>
		/// Fixed for the life of the dialog; read by LoadStrings, the action button handler and the
		/// end of the selection handler.
		/// </summary>
		private JobMode m_Mode;
		/// <summary>
		/// One direction flag per list column, all true at start. A column click sorts with the
		/// column's current flag and then flips it, so clicking the same column alternates
		/// ascending and descending.
		/// </summary>
		private bool[] SortOtherAscending;
		/// <summary>
		/// Owns the filling and refreshing of m_JobsListView and the job operations (run, edit,
		/// remove, schedule, offsite, create) that the click handlers delegate to.
		/// </summary>
		private JobList m_JobList;
		/// <summary>
		/// Set by ImageJobsChanged and VolumesChanged and cleared by the idle handler and the
		/// update tick, so change notifications do no UI work themselves.
		/// </summary>
		private bool m_bUpdateList = false;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only an explicit Dispose releases the designer container; on the finalizer path
			// managed components are left alone.
			if(disposing)
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
		    // The base class runs its own cleanup in both paths.
		    base.Dispose(disposing);
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgBackupMyComputerNow));
            this.menuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.m_ProgressMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_RefreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ProgramHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DialogHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CreateJobMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_EditJobMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DisableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_DeleteJobMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_statusBarPanelProgress = new System.Windows.Forms.StatusBarPanel();
            this.m_HiddenCloseButton = new System.Windows.Forms.Button();
            this.m_statusBarPanelMain = new System.Windows.Forms.StatusBarPanel();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.m_ChangeScheduleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_BackupNowContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_JobsListViewContextMenu = new Alvovio.UI.Controls.SymContextMenuStrip(this.components);
            this.m_RunWithOptionsContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_PreviewContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_CreateJobContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DeleteJobContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_ChangeScheduleContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditJobContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditOffsiteContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.m_DisableContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.m_PropertiesContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NextRunHeader = new System.Windows.Forms.ColumnHeader();
            this.NameHeader = new System.Windows.Forms.ColumnHeader();
            this.m_lDescription = new System.Windows.Forms.Label();
            this.m_JobsListView = new System.Windows.Forms.ListView();
            this.ContentsHeader = new System.Windows.Forms.ColumnHeader();
            this.LocationHeader = new System.Windows.Forms.ColumnHeader();
            this.LastRunHeader = new System.Windows.Forms.ColumnHeader();
            this.OffsiteHeader = new System.Windows.Forms.ColumnHeader();
            this.m_ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_baseMenu = new Alvovio.UI.Controls.MenuStatusStrip();
            this.m_ToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_BackupNowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_RunWithOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_PreviewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_EditOffsiteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_PropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ActionButton = new Alvovio.UI.Controls.SymButton();
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsbBackupNowButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbCreateNewBackupButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbRemoveBackupButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbEditScheduleButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbEditSettingsButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbEditOffsiteButton = new System.Windows.Forms.ToolStripButton();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelMain)).BeginInit();
            this.m_JobsListViewContextMenu.SuspendLayout();
            this.m_baseMenu.SuspendLayout();
            this.m_ToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_ActionButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 276);
            this.BaseButtonBar.Size = new System.Drawing.Size(832, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_ToolStrip);
            this.ContentArea.Controls.Add(this.m_JobsListView);
            this.ContentArea.Controls.Add(this.m_HiddenCloseButton);
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Location = new System.Drawing.Point(0, 24);
            this.ContentArea.Size = new System.Drawing.Size(832, 252);
            // 
            // menuItem8
            // 
            this.menuItem8.Name = "menuItem8";
            this.menuItem8.Size = new System.Drawing.Size(203, 6);
            // 
            // m_ProgressMenuItem
            // 
            this.m_ProgressMenuItem.Name = "m_ProgressMenuItem";
            this.m_ProgressMenuItem.Size = new System.Drawing.Size(206, 22);
            this.m_ProgressMenuItem.Text = "*Progress and Performance";
            this.m_ProgressMenuItem.Click += new System.EventHandler(this.OnProgressMenuItemClick);
            // 
            // m_ViewMenu
            // 
            this.m_ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ProgressMenuItem,
            this.menuItem8,
            this.m_RefreshMenuItem});
            this.m_ViewMenu.Name = "m_ViewMenu";
            this.m_ViewMenu.Size = new System.Drawing.Size(46, 20);
            this.m_ViewMenu.Text = "*View";
            // 
            // m_RefreshMenuItem
            // 
            this.m_RefreshMenuItem.Name = "m_RefreshMenuItem";
            this.m_RefreshMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.m_RefreshMenuItem.Size = new System.Drawing.Size(206, 22);
            this.m_RefreshMenuItem.Text = "*Refresh";
            this.m_RefreshMenuItem.Click += new System.EventHandler(this.OnRefreshMenuItemClick);
            // 
            // m_ProgramHelpMenuItem
            // 
            this.m_ProgramHelpMenuItem.Name = "m_ProgramHelpMenuItem";
            this.m_ProgramHelpMenuItem.Size = new System.Drawing.Size(155, 22);
            this.m_ProgramHelpMenuItem.Text = "*Program Help";
            this.m_ProgramHelpMenuItem.Click += new System.EventHandler(this.OnProgramHelpMenuItemClick);
            // 
            // m_HelpMenu
            // 
            this.m_HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ProgramHelpMenuItem,
            this.m_DialogHelpMenuItem});
            this.m_HelpMenu.Name = "m_HelpMenu";
            this.m_HelpMenu.Size = new System.Drawing.Size(45, 20);
            this.m_HelpMenu.Text = "*Help";
            // 
            // m_DialogHelpMenuItem
            // 
            this.m_DialogHelpMenuItem.Name = "m_DialogHelpMenuItem";
            this.m_DialogHelpMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.m_DialogHelpMenuItem.Size = new System.Drawing.Size(155, 22);
            this.m_DialogHelpMenuItem.Text = "*Dialog Help";
            this.m_DialogHelpMenuItem.Click += new System.EventHandler(this.OnDialogHelpMenuItemClick);
            // 
            // m_CreateJobMenuItem
            // 
            this.m_CreateJobMenuItem.Name = "m_CreateJobMenuItem";
            this.m_CreateJobMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_CreateJobMenuItem.Text = "*&Define New Backup";
            this.m_CreateJobMenuItem.Click += new System.EventHandler(this.OnCreateJobMenuItemClick);
            // 
            // menuItem4
            // 
            this.menuItem4.Name = "menuItem4";
            this.menuItem4.Size = new System.Drawing.Size(181, 6);
            // 
            // m_EditJobMenuItem
            // 
            this.m_EditJobMenuItem.Name = "m_EditJobMenuItem";
            this.m_EditJobMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_EditJobMenuItem.Text = "*Edit S&ettings";
            this.m_EditJobMenuItem.Click += new System.EventHandler(this.OnEditJobMenuItemClick);
            // 
            // m_DisableMenuItem
            // 
            this.m_DisableMenuItem.Name = "m_DisableMenuItem";
            this.m_DisableMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_DisableMenuItem.Text = "*Disable Backup";
            this.m_DisableMenuItem.Click += new System.EventHandler(this.OnEnableDisableMenuItemClick);
            // 
            // menuItem5
            // 
            this.menuItem5.Name = "menuItem5";
            this.menuItem5.Size = new System.Drawing.Size(181, 6);
            // 
            // m_DeleteJobMenuItem
            // 
            this.m_DeleteJobMenuItem.Name = "m_DeleteJobMenuItem";
            this.m_DeleteJobMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.m_DeleteJobMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_DeleteJobMenuItem.Text = "*&Remove Backup";
            this.m_DeleteJobMenuItem.Click += new System.EventHandler(this.OnDeleteJobMenuItemClick);
            // 
            // m_statusBarPanelProgress
            // 
            this.m_statusBarPanelProgress.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_statusBarPanelProgress.Name = "m_statusBarPanelProgress";
            // 
            // m_HiddenCloseButton
            // 
            this.m_HiddenCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_HiddenCloseButton.Location = new System.Drawing.Point(-1000, -1000);
            this.m_HiddenCloseButton.Name = "m_HiddenCloseButton";
            this.m_HiddenCloseButton.Size = new System.Drawing.Size(89, 37);
            this.m_HiddenCloseButton.TabIndex = 21;
            this.m_HiddenCloseButton.TabStop = false;
            this.m_HiddenCloseButton.Text = "*Close";
            this.m_HiddenCloseButton.Click += new System.EventHandler(this.OnExitMenuItemClick);
            // 
            // m_statusBarPanelMain
            // 
            this.m_statusBarPanelMain.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.m_statusBarPanelMain.Name = "m_statusBarPanelMain";
            this.m_statusBarPanelMain.Width = 715;
            // 
            // m_Timer
            // 
            this.m_Timer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // m_ChangeScheduleMenuItem
            // 
            this.m_ChangeScheduleMenuItem.Name = "m_ChangeScheduleMenuItem";
            this.m_ChangeScheduleMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_ChangeScheduleMenuItem.Text = "*Edit &Schedule";
            this.m_ChangeScheduleMenuItem.Click += new System.EventHandler(this.OnChangeScheduleMenuItemClick);
            // 
            // m_BackupNowContextMenuItem
            // 
            this.m_BackupNowContextMenuItem.Name = "m_BackupNowContextMenuItem";
            this.m_BackupNowContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_BackupNowContextMenuItem.Text = "*Backup Now";
            this.m_BackupNowContextMenuItem.Click += new System.EventHandler(this.OnBackupNowButtonClick);
            // 
            // m_JobsListViewContextMenu
            // 
            this.m_JobsListViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_BackupNowContextMenuItem,
            this.m_RunWithOptionsContextMenuItem,
            this.m_PreviewContextMenuItem,
            this.toolStripSeparator4,
            this.m_CreateJobContextMenuItem,
            this.m_DeleteJobContextMenuItem,
            this.toolStripSeparator5,
            this.m_ChangeScheduleContextMenuItem,
            this.m_EditJobContextMenuItem,
            this.m_EditOffsiteContextMenuItem,
            this.toolStripSeparator6,
            this.m_DisableContextMenuItem,
            this.toolStripSeparator7,
            this.m_PropertiesContextMenuItem});
            this.m_JobsListViewContextMenu.Name = "m_JobsListViewContextMenu";
            this.m_JobsListViewContextMenu.Size = new System.Drawing.Size(178, 248);
            // 
            // m_RunWithOptionsContextMenuItem
            // 
            this.m_RunWithOptionsContextMenuItem.Name = "m_RunWithOptionsContextMenuItem";
            this.m_RunWithOptionsContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_RunWithOptionsContextMenuItem.Text = "*Run with Options";
            this.m_RunWithOptionsContextMenuItem.Click += new System.EventHandler(this.OnRunWithOptionsMenuItemClick);
            // 
            // m_PreviewContextMenuItem
            // 
            this.m_PreviewContextMenuItem.Name = "m_PreviewContextMenuItem";
            this.m_PreviewContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_PreviewContextMenuItem.Text = "*Preview";
            this.m_PreviewContextMenuItem.Click += new System.EventHandler(this.OnPreviewMenuItemClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(174, 6);
            // 
            // m_CreateJobContextMenuItem
            // 
            this.m_CreateJobContextMenuItem.Name = "m_CreateJobContextMenuItem";
            this.m_CreateJobContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_CreateJobContextMenuItem.Text = "*Create New Backup";
            this.m_CreateJobContextMenuItem.Click += new System.EventHandler(this.OnCreateJobMenuItemClick);
            // 
            // m_DeleteJobContextMenuItem
            // 
            this.m_DeleteJobContextMenuItem.Name = "m_DeleteJobContextMenuItem";
            this.m_DeleteJobContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_DeleteJobContextMenuItem.Text = "*Delete";
            this.m_DeleteJobContextMenuItem.Click += new System.EventHandler(this.OnDeleteJobMenuItemClick);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(174, 6);
            // 
            // m_ChangeScheduleContextMenuItem
            // 
            this.m_ChangeScheduleContextMenuItem.Name = "m_ChangeScheduleContextMenuItem";
            this.m_ChangeScheduleContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_ChangeScheduleContextMenuItem.Text = "*Schedule";
            this.m_ChangeScheduleContextMenuItem.Click += new System.EventHandler(this.OnChangeScheduleMenuItemClick);
            // 
            // m_EditJobContextMenuItem
            // 
            this.m_EditJobContextMenuItem.Name = "m_EditJobContextMenuItem";
            this.m_EditJobContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_EditJobContextMenuItem.Text = "*Modify";
            this.m_EditJobContextMenuItem.Click += new System.EventHandler(this.OnEditJobMenuItemClick);
            // 
            // m_EditOffsiteContextMenuItem
            // 
            this.m_EditOffsiteContextMenuItem.Name = "m_EditOffsiteContextMenuItem";
            this.m_EditOffsiteContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_EditOffsiteContextMenuItem.Text = "*Edit Offsite...";
            this.m_EditOffsiteContextMenuItem.Click += new System.EventHandler(this.m_EditOffsiteContextMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(174, 6);
            // 
            // m_DisableContextMenuItem
            // 
            this.m_DisableContextMenuItem.Name = "m_DisableContextMenuItem";
            this.m_DisableContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_DisableContextMenuItem.Text = "*Disable Backup";
            this.m_DisableContextMenuItem.Click += new System.EventHandler(this.OnEnableDisableMenuItemClick);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(174, 6);
            // 
            // m_PropertiesContextMenuItem
            // 
            this.m_PropertiesContextMenuItem.Name = "m_PropertiesContextMenuItem";
            this.m_PropertiesContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_PropertiesContextMenuItem.Text = "*Properties";
            this.m_PropertiesContextMenuItem.Click += new System.EventHandler(this.OnPropertiesMenuItemClick);
            // 
            // NextRunHeader
            // 
            this.NextRunHeader.Text = "*Next Run";
            this.NextRunHeader.Width = 141;
            // 
            // NameHeader
            // 
            this.NameHeader.Text = "*Name";
            this.NameHeader.Width = 162;
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(8, 49);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(816, 16);
            this.m_lDescription.TabIndex = 20;
            this.m_lDescription.Text = "*Select a backup from the list and click Backup Now.";
            // 
            // m_JobsListView
            // 
            this.m_JobsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_JobsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameHeader,
            this.ContentsHeader,
            this.LocationHeader,
            this.LastRunHeader,
            this.NextRunHeader,
            this.OffsiteHeader});
            this.m_JobsListView.ContextMenuStrip = this.m_JobsListViewContextMenu;
            this.m_JobsListView.FullRowSelect = true;
            this.m_JobsListView.GridLines = true;
            this.m_JobsListView.HideSelection = false;
            this.m_JobsListView.Location = new System.Drawing.Point(8, 65);
            this.m_JobsListView.Name = "m_JobsListView";
            this.m_JobsListView.Size = new System.Drawing.Size(814, 176);
            this.m_JobsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_JobsListView.TabIndex = 22;
            this.m_JobsListView.UseCompatibleStateImageBehavior = false;
            this.m_JobsListView.View = System.Windows.Forms.View.Details;
            this.m_JobsListView.SelectedIndexChanged += new System.EventHandler(this.OnJobsListViewSelectedIndexChanged);
            this.m_JobsListView.DoubleClick += new System.EventHandler(this.OnJobsListViewDoubleClick);
            this.m_JobsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnJobsListViewColumnClick);
            this.m_JobsListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnJobsListViewMouseMove);
            // 
            // ContentsHeader
            // 
            this.ContentsHeader.Text = "*Drives";
            this.ContentsHeader.Width = 138;
            // 
            // LocationHeader
            // 
            this.LocationHeader.Text = "*Destination";
            this.LocationHeader.Width = 158;
            // 
            // LastRunHeader
            // 
            this.LastRunHeader.Text = "*Last Run";
            this.LastRunHeader.Width = 190;
            // 
            // OffsiteHeader
            // 
            this.OffsiteHeader.Text = "*Offsite";
            this.OffsiteHeader.Width = 100;
            // 
            // m_ExitMenuItem
            // 
            this.m_ExitMenuItem.Name = "m_ExitMenuItem";
            this.m_ExitMenuItem.Size = new System.Drawing.Size(98, 22);
            this.m_ExitMenuItem.Text = "*Exit";
            this.m_ExitMenuItem.Click += new System.EventHandler(this.OnExitMenuItemClick);
            // 
            // m_FileMenu
            // 
            this.m_FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ExitMenuItem});
            this.m_FileMenu.Name = "m_FileMenu";
            this.m_FileMenu.Size = new System.Drawing.Size(39, 20);
            this.m_FileMenu.Text = "*File";
            // 
            // m_baseMenu
            // 
            this.m_baseMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_baseMenu.BackgroundImage")));
            this.m_baseMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_baseMenu.HideItemsDirection = Alvovio.UI.Controls.MenuStatusStrip.HideItemsDirectionStyle.Right;
            this.m_baseMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_FileMenu,
            this.m_ViewMenu,
            this.m_ToolsMenu,
            this.m_HelpMenu});
            this.m_baseMenu.Location = new System.Drawing.Point(0, 0);
            this.m_baseMenu.Name = "m_baseMenu";
            this.m_baseMenu.Size = new System.Drawing.Size(832, 24);
            this.m_baseMenu.TabIndex = 101;
            // 
            // m_ToolsMenu
            // 
            this.m_ToolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_BackupNowMenuItem,
            this.m_RunWithOptionsMenuItem,
            this.m_PreviewMenuItem,
            this.menuItem2,
            this.m_CreateJobMenuItem,
            this.m_DeleteJobMenuItem,
            this.menuItem4,
            this.m_ChangeScheduleMenuItem,
            this.m_EditJobMenuItem,
            this.m_EditOffsiteMenuItem,
            this.menuItem5,
            this.m_DisableMenuItem,
            this.toolStripSeparator3,
            this.m_PropertiesMenuItem});
            this.m_ToolsMenu.Name = "m_ToolsMenu";
            this.m_ToolsMenu.Size = new System.Drawing.Size(49, 20);
            this.m_ToolsMenu.Text = "*Tools";
            // 
            // m_BackupNowMenuItem
            // 
            this.m_BackupNowMenuItem.Name = "m_BackupNowMenuItem";
            this.m_BackupNowMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_BackupNowMenuItem.Text = "*Run &Backup Now";
            this.m_BackupNowMenuItem.Click += new System.EventHandler(this.OnBackupNowButtonClick);
            // 
            // m_RunWithOptionsMenuItem
            // 
            this.m_RunWithOptionsMenuItem.Name = "m_RunWithOptionsMenuItem";
            this.m_RunWithOptionsMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_RunWithOptionsMenuItem.Text = "*Run with Options";
            this.m_RunWithOptionsMenuItem.Click += new System.EventHandler(this.OnRunWithOptionsMenuItemClick);
            // 
            // m_PreviewMenuItem
            // 
            this.m_PreviewMenuItem.Name = "m_PreviewMenuItem";
            this.m_PreviewMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_PreviewMenuItem.Text = "*Preview";
            this.m_PreviewMenuItem.Click += new System.EventHandler(this.OnPreviewMenuItemClick);
            // 
            // menuItem2
            // 
            this.menuItem2.Name = "menuItem2";
            this.menuItem2.Size = new System.Drawing.Size(181, 6);
            // 
            // m_EditOffsiteMenuItem
            // 
            this.m_EditOffsiteMenuItem.Name = "m_EditOffsiteMenuItem";
            this.m_EditOffsiteMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_EditOffsiteMenuItem.Text = "*Edit Offsite...";
            this.m_EditOffsiteMenuItem.Click += new System.EventHandler(this.m_EditOffsiteContextMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(181, 6);
            // 
            // m_PropertiesMenuItem
            // 
            this.m_PropertiesMenuItem.Name = "m_PropertiesMenuItem";
            this.m_PropertiesMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_PropertiesMenuItem.Text = "*Properties";
            this.m_PropertiesMenuItem.Click += new System.EventHandler(this.OnPropertiesMenuItemClick);
            // 
            // m_ActionButton
            // 
            this.m_ActionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_ActionButton, true);
            this.m_ActionButton.Location = new System.Drawing.Point(687, 10);
            this.m_ActionButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_ActionButton.Name = "m_ActionButton";
            this.m_ActionButton.Size = new System.Drawing.Size(142, 23);
            this.m_ActionButton.TabIndex = 0;
            this.m_ActionButton.Text = "*Back Up Now";
            this.m_ActionButton.UseVisualStyleBackColor = false;
            this.m_ActionButton.Visible = false;
            this.m_ActionButton.Click += new System.EventHandler(this.OnActionButtonClick);
            // 
            // m_ToolStrip
            // 
            this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbBackupNowButton,
            this.toolStripSeparator1,
            this.m_tsbCreateNewBackupButton,
            this.m_tsbRemoveBackupButton,
            this.toolStripSeparator2,
            this.m_tsbEditScheduleButton,
            this.m_tsbEditSettingsButton,
            this.m_tsbEditOffsiteButton});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(832, 25);
            this.m_ToolStrip.TabIndex = 24;
            this.m_ToolStrip.TabStop = true;
            this.m_ToolStrip.Text = "toolStrip1";
            // 
            // m_tsbBackupNowButton
            // 
            this.m_tsbBackupNowButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbBackupNowButton.Name = "m_tsbBackupNowButton";
            this.m_tsbBackupNowButton.Size = new System.Drawing.Size(48, 22);
            this.m_tsbBackupNowButton.Text = "*Run...";
            this.m_tsbBackupNowButton.Click += new System.EventHandler(this.OnBackupNowButtonClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tsbCreateNewBackupButton
            // 
            this.m_tsbCreateNewBackupButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbCreateNewBackupButton.Name = "m_tsbCreateNewBackupButton";
            this.m_tsbCreateNewBackupButton.Size = new System.Drawing.Size(121, 22);
            this.m_tsbCreateNewBackupButton.Text = "*Define New Backup...";
            this.m_tsbCreateNewBackupButton.Click += new System.EventHandler(this.OnCreateJobMenuItemClick);
            // 
            // m_tsbRemoveBackupButton
            // 
            this.m_tsbRemoveBackupButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbRemoveBackupButton.Name = "m_tsbRemoveBackupButton";
            this.m_tsbRemoveBackupButton.Size = new System.Drawing.Size(105, 22);
            this.m_tsbRemoveBackupButton.Text = "*Remove Backup...";
            this.m_tsbRemoveBackupButton.Click += new System.EventHandler(this.OnDeleteJobMenuItemClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tsbEditScheduleButton
            // 
            this.m_tsbEditScheduleButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbEditScheduleButton.Name = "m_tsbEditScheduleButton";
            this.m_tsbEditScheduleButton.Size = new System.Drawing.Size(93, 22);
            this.m_tsbEditScheduleButton.Text = "*Edit Schedule...";
            this.m_tsbEditScheduleButton.Click += new System.EventHandler(this.OnChangeScheduleMenuItemClick);
            // 
            // m_tsbEditSettingsButton
            // 
            this.m_tsbEditSettingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbEditSettingsButton.Name = "m_tsbEditSettingsButton";
            this.m_tsbEditSettingsButton.Size = new System.Drawing.Size(89, 22);
            this.m_tsbEditSettingsButton.Text = "*Edit Settings...";
            this.m_tsbEditSettingsButton.Click += new System.EventHandler(this.OnEditJobMenuItemClick);
            // 
            // m_tsbEditOffsiteButton
            // 
            this.m_tsbEditOffsiteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbEditOffsiteButton.Name = "m_tsbEditOffsiteButton";
            this.m_tsbEditOffsiteButton.Size = new System.Drawing.Size(83, 22);
            this.m_tsbEditOffsiteButton.Text = "*Edit Offsite...";
            this.m_tsbEditOffsiteButton.Click += new System.EventHandler(this.m_EditOffsiteContextMenuItem_Click);
            // 
            // m_timerUpdate
            // 
            this.m_timerUpdate.Interval = 250;
            this.m_timerUpdate.Tick += new System.EventHandler(this.OnTimerUpdateTick);
            // 
            // DlgBackupMyComputerNow
            // 
            this.AcceptButton = this.m_ActionButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_HiddenCloseButton;
            this.ClientSize = new System.Drawing.Size(832, 316);
            this.Controls.Add(this.m_baseMenu);
            this.MainMenuStrip = this.m_baseMenu;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 250);
            this.Name = "DlgBackupMyComputerNow";
            this.Text = "*Backup My Computer Now";
            this.Load += new System.EventHandler(this.OnBackupMyComputerNowLoad);
            this.Controls.SetChildIndex(this.m_baseMenu, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelMain)).EndInit();
            this.m_JobsListViewContextMenu.ResumeLayout(false);
            this.m_baseMenu.ResumeLayout(false);
            this.m_baseMenu.PerformLayout();
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public DlgBackupMyComputerNow(VProConnection vProConn, JobMode mode) : this (vProConn, mode, null) {
		}

        /// <summary>
        /// Index of the list item whose tooltip is currently set, or a negative value when the
        /// pointer is over no item; it lets mouse moves within one item leave the tooltip alone.
        /// </summary>
        int m_iLastToolTipItem = -1;

        /// <summary>
        /// InitializeComponent must run first because JobList and the sorter setup below use
        /// m_JobsListView and its column count. The callbacks are attached before AddItemsToLists
        /// so they are in place when the list is first filled.
        /// </summary>
        public DlgBackupMyComputerNow(VProConnection vProConn, JobMode mode, ArrayList alSelectedJobItems) : base(vProConn)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_Mode = mode;
			m_JobList = new JobList(this, m_Connection, m_JobsListView);
			// Routes JobList's own selection notification to the same handler the list view's
			// SelectedIndexChanged uses, so command states follow either source.
			m_JobList.selectedIndexChanged += new EventHandler (OnJobsListViewSelectedIndexChanged);
			// These delegates let JobList call this dialog's private StartStatus and ShowStatus
			// without a reference to them.
			m_JobList.startStatus = new StartStatus(StartStatus);
			m_JobList.showStatus = new ShowStatus(ShowStatus);

			// Sized from the columns added in InitializeComponent, six here, so every ColumnClick
			// index has a flag.
			SortOtherAscending = new bool[this.m_JobsListView.Columns.Count];
            for (int i = 0; i < m_JobsListView.Columns.Count; i++)
            {
                SortOtherAscending[i] = true;
            }
			// The initial sort is column 0 ascending while SortOtherAscending[0] stays true. The
			// first click on the Name column therefore sorts ascending again, and only the second
			// click gives descending order.
			m_JobsListView.ListViewItemSorter = new OtherJobItemComparer(0, true);

			// create image lists for listview items
			m_JobsListView.SmallImageList = ImageService.MasterImageList16;

			// create image lists for toolstrip items
			m_ToolStrip.ImageList = ImageService.MasterImageList16;
			// Toolbar buttons take indices into the shared 16-pixel image list assigned just
			// above.
			m_tsbBackupNowButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_APPLY_OR_DEPLOY);
			m_tsbCreateNewBackupButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_ADDNEW);
			m_tsbRemoveBackupButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_REMOVE_PROTECT);
			m_tsbEditScheduleButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_CURRENTLOG);
			m_tsbEditSettingsButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_PROPERTIES);
			m_tsbEditOffsiteButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.OFFSITE_ICON);

			// The wait cursor only covers the initial fill of the list.
			Cursor = Cursors.WaitCursor;
			m_JobList.AddItemsToLists(alSelectedJobItems);
			Cursor = Cursors.Default;

			// A null Protector is treated as no connection: the status reads not connected, the
			// list is emptied and every command is turned off.
			if (m_Connection.Protector != null)
			{
				StartStatus();
				ShowStatus(StringTable.GetString("UIM_STATUS_READY"), 0);
			}
			else
			{
				ShowStatus(StringTable.GetString("UIM_STATUS_NOT_CONNECTED"), 0);
				m_JobsListView.Items.Clear();
				// Passing nulls is enough because the handler ignores sender and e. With the list
				// cleared it takes the no-selection branch and disables all selection-based
				// commands.
				OnJobsListViewSelectedIndexChanged(null, null);
				// The empty-selection branch does not touch the create commands, so they are
				// disabled here separately. StartStatus is the place that turns them back on.
				m_tsbCreateNewBackupButton.Enabled = false;
				m_CreateJobMenuItem.Enabled = false;
				m_CreateJobContextMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// Localization for this dialog is entirely LoadStrings.
		/// </summary>
		public override void LocalizeText()
		{
			LoadStrings();
		}

		/// <summary>
		/// Load localized strings for this dialog and child controls.
		/// </summary>
		private void LoadStrings()
		{
			// Any exception from the string lookups is swallowed, so texts already assigned before
			// a failing lookup keep their new values and the rest keep their designer defaults.
			try
			{
				// Only the mode-dependent texts differ; everything after the switch is the same
				// for all three modes.
				switch(m_Mode)
				{
					case JobMode.BACKUP_NOW:
						this.Text = StringTable.GetString("UIM_TITLE_BACKUP_MY_COMPUTER_NOW");
						m_lDescription.Text = StringTable.GetString("UIM_MSG_BACKUP_NOW_DESCRIPTION");
						m_ActionButton.Text = StringTable.GetString("BUTTON_BACKUP_NOW");
						m_DialogHelpMenuItem.Text = StringTable.GetString("UIM_HELP_BACKUP_MY_COMPUTER_NOW");
						break;
					case JobMode.EDIT:
						this.Text = StringTable.GetString("UIM_TITLE_PROTECTION_SETTINGS");
						m_lDescription.Text = StringTable.GetString("UIM_MSG_PROTECTION_SETTINGS_DESCRIPTION");
						m_ActionButton.Text = StringTable.GetString("UIM_BUTTON_PROTECTION_SETTINGS");
						m_DialogHelpMenuItem.Text = StringTable.GetString("UIM_HELP_PROTECTION_SETTINGS");
						break;
					case JobMode.DELETE:
						this.Text = StringTable.GetString("TITLE_REMOVE_PROTECTION");
						m_lDescription.Text = StringTable.GetString("UIM_MSG_REMOVE_PROTECTION_DESCRIPTION");
						m_ActionButton.Text = StringTable.GetString("BUTTON_REMOVE");
						m_DialogHelpMenuItem.Text = StringTable.GetString("MENU_REMOVE_PROTECTION");
						break;
				}

				m_tsbCreateNewBackupButton.Text = StringTable.GetString("TOOLBUTTON_ADD");
				m_tsbCreateNewBackupButton.ToolTipText = StringTable.GetString("MSG_DEFINE_NEW_BACKUP");

				NameHeader.Text = StringTable.GetString("COL_NAME");
				ContentsHeader.Text = StringTable.GetString("COL_DRIVES");
				LocationHeader.Text = StringTable.GetString("COL_DESTINATION");
				LastRunHeader.Text = StringTable.GetString("COL_LAST_RUN");
				NextRunHeader.Text = StringTable.GetString("COL_NEXT_RUN");
                OffsiteHeader.Text = StringTable.GetString("COL_OFFSITE");

				m_FileMenu.Text = StringTable.GetString("MENU_FILE");
				m_ExitMenuItem.Text = StringTable.GetString("UIM_MENU_EXIT");

				m_ToolsMenu.Text = StringTable.GetString("UIM_MENU_TOOLS");
				m_tsbBackupNowButton.Text = StringTable.GetString("BUTTON_RUN_NOW");
				m_tsbBackupNowButton.ToolTipText = StringTable.GetString("BUTTON_RUN_NOW_TIP");
				m_BackupNowMenuItem.Text = StringTable.GetString("BUTTON_BACKUP_NOW");
				m_BackupNowContextMenuItem.Text = StringTable.GetString("BUTTON_BACKUP_NOW");
				m_RunWithOptionsMenuItem.Text = StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
				m_RunWithOptionsContextMenuItem.Text = StringTable.GetString("MENU_RUN_BACKUP_WITH_OPTIONS");
				m_tsbEditScheduleButton.Text = StringTable.GetString("TOOLBUTTON_EDITSCHEDULE");
				m_tsbEditScheduleButton.ToolTipText = StringTable.GetString("UIM_ALT_EDIT_SCHEDULE");
				m_ChangeScheduleMenuItem.Text = StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
				m_ChangeScheduleContextMenuItem.Text = StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
				m_EditJobMenuItem.Text = StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
				m_EditJobContextMenuItem.Text = StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
				m_tsbEditSettingsButton.Text = StringTable.GetString("UIM_BUTTON_MODIFY_PROTECTION");
				m_tsbEditSettingsButton.ToolTipText = StringTable.GetString("UIM_MSG_PROTECTION_SETTINGS_DESCRIPTION");
				m_EditOffsiteMenuItem.Text = StringTable.GetString("MENU_MODIFY_OFFSITE");
				m_EditOffsiteContextMenuItem.Text = StringTable.GetString("MENU_MODIFY_OFFSITE");
				m_tsbEditOffsiteButton.Text = StringTable.GetString("BUTTON_MODIFY_OFFSITE");
				m_tsbEditOffsiteButton.ToolTipText = StringTable.GetString("MSG_MODIFY_OFFSITE_DESCRIPTION");

				m_tsbRemoveBackupButton.Text = StringTable.GetString("TOOLBUTTON_REMOVE");
				m_tsbRemoveBackupButton.ToolTipText = StringTable.GetString("UIM_MSG_REMOVE_BACKUP_DESCRIPTION");
				m_DeleteJobMenuItem.Text = StringTable.GetString("UIM_MENU_REMOVE_BACKUP");
				m_DeleteJobContextMenuItem.Text = StringTable.GetString("UIM_MENU_REMOVE_BACKUP");

				m_CreateJobMenuItem.Text = StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
				m_CreateJobContextMenuItem.Text = StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");

				m_PropertiesMenuItem.Text = StringTable.GetString("UIM_MENU_PROPERTIES");
				m_PropertiesContextMenuItem.Text = StringTable.GetString("UIM_MENU_PROPERTIES");

				m_ViewMenu.Text = StringTable.GetString("MENU_VIEW");
				m_RefreshMenuItem.Text = StringTable.GetString("MENU_REFRESH");
				m_ProgressMenuItem.Text = StringTable.GetString("MENU_PROGRESS_AND_PERFORMANCE");

				m_HelpMenu.Text = StringTable.GetString("MENU_HELP");
				m_ProgramHelpMenuItem.Text = StringTable.GetString("UIM_MENU_PROGRAM_HELP_SUPPORT");

				// The preview entries get a trailing ellipsis added to the looked-up text, since
				// they open a further dialog.
				m_PreviewMenuItem.Text = StringTable.GetString("UIM_BTN_PREVIEW") + "...";
				m_PreviewContextMenuItem.Text = StringTable.GetString("UIM_BTN_PREVIEW") + "...";
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Subscribes to idle processing while the dialog is shown. When there are no jobs, this
		/// is a workstation OS and the user has control access, initial setup is offered through
		/// the delayed timer. Failures while checking are ignored so that the dialog still opens.
		/// </summary>
		private void OnBackupMyComputerNowLoad(object sender, EventArgs e)
		{
			Application.Idle += new System.EventHandler(OnApplicationIdle);

			try {
				// An expired product skips the no-jobs check entirely, so the initial-protection
				// dialog is never offered.
				if (!VProUtils.IsProductExpired(m_Connection)) {
					try {
						// Both a null array and an empty array count as having no jobs.
						ImageJob[] jobs = m_Connection.Jobs;
						if ((jobs == null) || (jobs.Length == 0))
						{
							// Defaults to workstation: when the Protector does not implement
							// IProtectorAuto4 the OS type cannot be read and setup is still
							// offered.
							bool bServer = false;
							IProtectorAuto4 autoProtector = m_Connection.Protector as IProtectorAuto4;
							if (autoProtector != null)
								bServer = (ePPI_OSTYPE.PPI_OSTYPE_DESKTOP != autoProtector.OSType);

							// The dialog is not shown directly from Load; starting m_Timer lets
							// Load return and the form appear first, and the tick opens the setup
							// dialog on top of it.
							if (!bServer && UIMainUtils.CheckControlAccess(m_Connection, this, false, false))
							{
								m_Timer.Start();	// delayed call to the Add Protection dialog
							}
						}
					}
					catch (UnauthorizedAccessException noperm) {
						VProUtils.ShowErrorMessage(this.Handle, Text, new Result("MSG_NO_PERMISSIONS"), noperm.Message, VProUtils.MessageFlags.Error);
					}
				}
			}
			catch {
			}
		}

		/// <summary>
		/// Load subscribes to idle processing each time the dialog is shown; closing it
		/// unsubscribes, whether or not the dialog is disposed afterwards.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Removing a new delegate for the same instance method detaches the one added in Load,
			// because delegates compare equal by target and method.
			Application.Idle -= new System.EventHandler(OnApplicationIdle);
			base.OnFormClosed(e);
		}

		/// <summary>
		/// Schedules a list refresh when a change notification arrived or the number of list rows
		/// differs from the number of jobs. For example, 3 jobs against 2 rows triggers it even
		/// without a notification. Stop then Start restarts the 250 ms countdown instead of letting
		/// an earlier one finish.
		/// </summary>
		private void OnApplicationIdle(object sender, System.EventArgs e)
		{
			try
			{
				if (m_bUpdateList ||
					((m_JobsListView != null) &&
					(m_Connection != null) &&
					(m_JobsListView.Items != null) &&
					(m_Connection.Jobs != null) &&
					(m_JobsListView.Items.Count != m_Connection.Jobs.Length)))
				{
					// Clearing the flag here means a single notification triggers one restart;
					// only a lasting count mismatch keeps retriggering.
					m_bUpdateList = false;
					m_timerUpdate.Stop();
					m_timerUpdate.Start();
				}
			}
			catch(Exception ex)
			{
				AlertDialog.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Builds a new comparer for the clicked column each time; assigning ListViewItemSorter
		/// makes the list view re-sort immediately.
		/// </summary>
		private void OnJobsListViewColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try {
				this.m_JobsListView.ListViewItemSorter = new OtherJobItemComparer(e.Column, SortOtherAscending[e.Column]);
				SortOtherAscending[e.Column] = !SortOtherAscending[e.Column];
			}
			catch(Exception ex)
			{
				AlertDialog.Show(ex.ToString());
			}
		}

		/// <summary>
		/// The same button does different work per mode; with no matching mode it does nothing.
		/// </summary>
		private void OnActionButtonClick(object sender, System.EventArgs e) {
			try
			{
				if (m_Mode == JobMode.BACKUP_NOW)
				{
					m_JobList.BackupNow();
				}
				else if (m_Mode == JobMode.EDIT)
				{
					m_JobList.EditImageJob();
				}
				else if (m_Mode == JobMode.DELETE)
				{
					m_JobList.RemoveImageJob();
				}
			}
			catch(Exception ex)
			{
				AlertDialog.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Double-clicking edits the selected job like Edit Settings, but without the
		/// CheckControlAccess step that the menu handler performs.
		/// </summary>
		private void OnJobsListViewDoubleClick(object sender, System.EventArgs e) {
			try {
				OtherJobItem jobItem = m_JobsListView.SelectedItems[0] as OtherJobItem;
				if (jobItem.ImageJob.Type == eIMAGE_TYPE.IMAGE_FILE_BASE && m_Connection != null && !m_Connection.IsLocalComputer) {
					// the property page should not come out when double click a remote file/folder backup job since preview backupimages earlier
					// than SEP 11.x is not supported.
					return;
				}

				m_JobList.EditImageJob();
			}
			catch (Exception ex) {
				AlertDialog.Show(ex.ToString ());
			}
		}

		/// <summary>
		/// Shared by the Tools menu item, the context menu item and the toolbar button. It calls
		/// BackupNow without a control-access check here.
		/// </summary>
		private void OnBackupNowButtonClick(object sender, System.EventArgs e) {
			
			try {
				// HACK: we receive a click, even when this hidden (Mouse hook from Explorer Agent Scanner)
				m_ToolStrip.Capture = false;


				m_JobList.BackupNow();
			}
			catch(Exception ex)
			{
				AlertDialog.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Opens the run dialog only with control access, exactly one selected row and protection
		/// type 2 or 4. This matches the condition used to enable the command, minus the enabled
		/// and valid checks.
		/// </summary>
		private void OnRunWithOptionsMenuItemClick(object sender, System.EventArgs e)
		{
			try {
				if (!UIMainUtils.CheckControlAccess(m_Connection, this))
				{
					return;
				}

				if (m_JobsListView.SelectedItems.Count != 1)
					return;

				OtherJobItem jobItem = m_JobsListView.SelectedItems[0] as OtherJobItem;
				if (jobItem != null)
				{
					if (jobItem.iProtectionType == 2 || jobItem.iProtectionType == 4)	// system or files & folders
					{
						(new DlgImgJobType(m_Connection, jobItem.ImageJob)).ShowDialog();
					}
				}
			}
			catch (Exception ex) {
				// Every failure here, including one from opening the dialog, is shown as an error
				// starting the image job.
				VProUtils.ShowErrorMessage (this.Handle, Text, new Result ("ERR_STARTING_IMAGEJOB"), ex.Message, VProUtils.MessageFlags.Error);
			}
		}

        /// <summary>
        /// Reached from the Exit menu item and from the hidden Cancel button, so Esc and Exit both
        /// close the form the same way.
        /// </summary>
        private void OnExitMenuItemClick(object sender, System.EventArgs e)
		{
			try
			{
				Close ();
			}
			catch(Exception ex)
			{
				AlertDialog.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Schedule, settings and removal changes all require control access first; a failed check
		/// just skips the JobList call.
		/// </summary>
		private void OnChangeScheduleMenuItemClick(object sender, System.EventArgs e) {
			try {
				if (UIMainUtils.CheckControlAccess(m_Connection, this))
				{
					m_JobList.ChangeSchedule();
				}
			}
			catch(Exception ex)
			{
				AlertDialog.Show(ex.ToString());
			}
		}

		private void OnEditJobMenuItemClick(object sender, System.EventArgs e) {
			try {
				if (UIMainUtils.CheckControlAccess(m_Connection, this))
				{
					m_JobList.EditImageJob();
				}
			}
			catch(Exception ex)
			{
				AlertDialog.Show(ex.ToString());
			}
		}

		private void OnDeleteJobMenuItemClick(object sender, System.EventArgs e) {
			try {
				if (UIMainUtils.CheckControlAccess(m_Connection, this))
				{
					m_JobList.RemoveImageJob();
				}
			}
			catch(Exception ex)
			{
				AlertDialog.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Creating a backup has no control-access check in this handler, unlike edit, schedule and
		/// remove.
		/// </summary>
		private void OnCreateJobMenuItemClick(object sender, System.EventArgs e) {
			try {
				m_JobList.CreateFullBackup();
			}
			catch(Exception ex)
			{
				AlertDialog.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Preview applies only to file-based jobs; for other types the click does nothing.
		/// </summary>
		private void OnPreviewMenuItemClick(object sender, System.EventArgs e) {
			try {

				OtherJobItem jobItem = m_JobsListView.SelectedItems[0] as OtherJobItem;
				if (jobItem != null && jobItem.ImageJob.Type == eIMAGE_TYPE.IMAGE_FILE_BASE) {
					(new DlgFileFolderPreviewDetails(m_Connection.Protector, jobItem.ImageJob)).ShowDialog(this);
				}
			}
			catch(Exception ex)
			{
				AlertDialog.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Recomputes the state of every command from the current selection. Properties starts
		/// disabled and is re-enabled only in the single-selection branch. The mode switch at the
		/// end has the last word on the action button.
		/// </summary>
		private void OnJobsListViewSelectedIndexChanged(object sender, EventArgs e) {
			m_PropertiesMenuItem.Enabled = false;
			m_PropertiesContextMenuItem.Enabled = false;
			// No selection: every selection-based command is disabled and the toggle is reset to
			// its Disable wording.
			if (m_JobsListView.SelectedItems.Count == 0)
			{
				m_ActionButton.Enabled = false;
				m_tsbBackupNowButton.Enabled = false;
				m_BackupNowMenuItem.Enabled = false;
				m_BackupNowContextMenuItem.Enabled = false;
				m_RunWithOptionsMenuItem.Enabled = false;
				m_RunWithOptionsContextMenuItem.Enabled = false;
				m_tsbEditScheduleButton.Enabled = false;
				m_ChangeScheduleMenuItem.Enabled = false;
				m_ChangeScheduleContextMenuItem.Enabled = false;
				m_EditJobMenuItem.Enabled = false;
				m_EditJobContextMenuItem.Enabled = false;
				m_tsbEditSettingsButton.Enabled = false;
				m_EditOffsiteMenuItem.Enabled = false;
				m_EditOffsiteContextMenuItem.Enabled = false;
				m_tsbEditOffsiteButton.Enabled = false;
				m_DeleteJobMenuItem.Enabled = false;
				m_DeleteJobContextMenuItem.Enabled = false;
				m_tsbRemoveBackupButton.Enabled = false;
				m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
				m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
				m_DisableMenuItem.Enabled = false;
				m_DisableContextMenuItem.Enabled = false;
				m_PreviewMenuItem.Enabled = false;
				m_PreviewContextMenuItem.Enabled = false;
			}
			else
			{
				// Removal works for one or many rows, so it is enabled for any non-empty
				// selection.
				m_DeleteJobMenuItem.Enabled = true;
				m_DeleteJobContextMenuItem.Enabled = true;
				m_tsbRemoveBackupButton.Enabled = true;
				// Several rows: single-job commands are turned off and only run, toggle and remove
				// are reconsidered from the combined state.
				if (m_JobsListView.SelectedItems.Count > 1)
				{
					m_RunWithOptionsMenuItem.Enabled = false;
					m_RunWithOptionsContextMenuItem.Enabled = false;
					m_tsbEditScheduleButton.Enabled = false;
					m_ChangeScheduleMenuItem.Enabled = false;
					m_ChangeScheduleContextMenuItem.Enabled = false;
					m_EditJobMenuItem.Enabled = false;
					m_EditJobContextMenuItem.Enabled = false;
					m_tsbEditSettingsButton.Enabled = false;
					m_EditOffsiteMenuItem.Enabled = false;
					m_EditOffsiteContextMenuItem.Enabled = false;
					m_tsbEditOffsiteButton.Enabled = false;
					m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
					m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
					m_DisableMenuItem.Enabled = false;
					m_DisableContextMenuItem.Enabled = false;
					m_PreviewMenuItem.Enabled = false;
					m_PreviewContextMenuItem.Enabled = false;
					// After the loop, bEnabled is true when at least one selected job is disabled
					// and bDisabled is true when at least one is enabled. bInvalid marks any job
					// that is not valid.
					bool bEnabled = false;
					bool bDisabled = false;
					bool bInvalid = false;
					foreach (OtherJobItem item in m_JobsListView.SelectedItems)
					{
						if (!item.bJobValid)
						{
							bInvalid = true;
						}

						if (!item.bEnabled)
						{
							bEnabled = true;
						}
						else
						{
							bDisabled = true;
						}
					}

					// Run stays available only when every selected job is valid and none is
					// disabled. For example, two enabled valid jobs allow it, but adding one
					// disabled job turns it off.
					if (bInvalid)
					{
						m_tsbBackupNowButton.Enabled = false;
					}
					else
					{
						m_tsbBackupNowButton.Enabled = !bEnabled;
					}
					m_BackupNowMenuItem.Enabled = m_tsbBackupNowButton.Enabled;
					m_BackupNowContextMenuItem.Enabled = m_tsbBackupNowButton.Enabled;

					if (m_Mode == JobMode.BACKUP_NOW)
					{
						m_ActionButton.Enabled = !bEnabled;
					}

					// A mix of enabled and disabled jobs leaves the toggle disabled, since one
					// click could not mean both Enable and Disable.
					if (bEnabled && bDisabled)
					{
						// do nothing
					}
					else
					{
						// All disabled gives the Enable wording and all enabled gives Disable; in
						// both cases the toggle is usable.
						if (bEnabled)
						{
							m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
							m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
						}
						else if (bDisabled)
						{
							m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
							m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
						}
						m_DisableMenuItem.Enabled = true;
						m_DisableContextMenuItem.Enabled = true;
					}
				}
				else
				{
					// check if we should show or hide the schedule
					LicensingAbilities licensing = new LicensingAbilities(m_Connection);
					bool bScheduleEnabled = licensing.IsBackupSchedulingEnabled;
					m_tsbEditScheduleButton.Enabled = bScheduleEnabled;
					m_tsbEditScheduleButton.Visible = bScheduleEnabled;
					m_ChangeScheduleMenuItem.Enabled = bScheduleEnabled;
					m_ChangeScheduleMenuItem.Visible = bScheduleEnabled;
					m_ChangeScheduleContextMenuItem.Enabled = bScheduleEnabled;
					m_ChangeScheduleContextMenuItem.Visible = bScheduleEnabled;

					// check if we should show or hide offsite copy
					bool bOffsiteCopyEnabled = licensing.IsOffsiteCopyEnabled;
					m_EditOffsiteMenuItem.Enabled = bOffsiteCopyEnabled;
					m_EditOffsiteMenuItem.Visible = bOffsiteCopyEnabled;
					m_EditOffsiteContextMenuItem.Enabled = bOffsiteCopyEnabled;
					m_EditOffsiteContextMenuItem.Visible = bOffsiteCopyEnabled;
					m_tsbEditOffsiteButton.Enabled = bOffsiteCopyEnabled;
					m_tsbEditOffsiteButton.Visible = bOffsiteCopyEnabled;

					m_EditJobMenuItem.Enabled = true;
					m_EditJobContextMenuItem.Enabled = true;
					m_tsbEditSettingsButton.Enabled = true;

					// Exactly one row is selected here, so index 0 is the selected job.
					OtherJobItem jobItem = m_JobsListView.SelectedItems[0] as OtherJobItem;

					if (!jobItem.bEnabled)
					{
						m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
						m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
					}
					else
					{
						m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
						m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
					}

					// An invalid job can never be run; a valid one can be run only while it is
					// enabled.
					if (!jobItem.bJobValid)
					{
						m_tsbBackupNowButton.Enabled = false;
					}
					else
					{
						m_tsbBackupNowButton.Enabled = jobItem.bEnabled;
					}
					m_BackupNowMenuItem.Enabled = m_tsbBackupNowButton.Enabled;
					m_BackupNowContextMenuItem.Enabled = m_tsbBackupNowButton.Enabled;

					// Run with Options needs an enabled, valid job of protection type 2 or 4; the
					// context entry copies the menu entry's state.
					m_RunWithOptionsMenuItem.Enabled = jobItem.bEnabled && jobItem.bJobValid && (jobItem.iProtectionType == 2 || jobItem.iProtectionType == 4);
					m_RunWithOptionsContextMenuItem.Enabled = m_RunWithOptionsMenuItem.Enabled;

					// In Backup Now mode the action button follows the job's enabled state only,
					// not its validity.
					if (m_Mode == JobMode.BACKUP_NOW)
					{
						m_ActionButton.Enabled = jobItem.bEnabled;
					}

					m_DisableMenuItem.Enabled = true;
					m_DisableContextMenuItem.Enabled = true;

					// File-based jobs can be previewed but have no offsite settings. On a remote
					// connection, run, schedule, settings and preview are also turned off.
					if (jobItem.ImageJob.Type == eIMAGE_TYPE.IMAGE_FILE_BASE)
					{
						m_PreviewMenuItem.Enabled = true;
						m_PreviewContextMenuItem.Enabled = true;
						if (m_Connection != null && !m_Connection.IsLocalComputer)
						{
							m_BackupNowMenuItem.Enabled = false;
							m_BackupNowContextMenuItem.Enabled = false;
							m_tsbBackupNowButton.Enabled = false;
							m_tsbEditScheduleButton.Enabled = false;
							m_ChangeScheduleMenuItem.Enabled = false;
							m_ChangeScheduleContextMenuItem.Enabled = false;
							m_EditJobMenuItem.Enabled = false;
							m_EditJobContextMenuItem.Enabled = false;
							m_tsbEditSettingsButton.Enabled = false;
							m_PreviewMenuItem.Enabled = false;
							m_PreviewContextMenuItem.Enabled = false;
						}

						m_EditOffsiteMenuItem.Enabled = false;
						m_EditOffsiteContextMenuItem.Enabled = false;
						m_tsbEditOffsiteButton.Enabled = false;
					}
					else
					{
						m_PreviewMenuItem.Enabled = false;
						m_PreviewContextMenuItem.Enabled = false;
						m_EditOffsiteMenuItem.Enabled = true;
						m_EditOffsiteContextMenuItem.Enabled = true;
						m_tsbEditOffsiteButton.Enabled = true;
					}
					m_PropertiesMenuItem.Enabled = true;
					m_PropertiesContextMenuItem.Enabled = true;
				}

				// Runs for any non-empty selection after the branches above. Delete mode always
				// allows the action, and Edit mode allows it only for a single row.
				switch(m_Mode)
				{
					case JobMode.DELETE:
						m_ActionButton.Enabled = true;
						break;
					case JobMode.EDIT:
						if (m_JobsListView.SelectedItems.Count > 1)
							m_ActionButton.Enabled = false;
						else
							m_ActionButton.Enabled = true;
						break;
				}
			}
		}

		/// <summary>
		/// Toggles each selected job according to its own current state. It stops at the first
		/// locked or managed job or the first failure, and jobs already handled by then stay
		/// changed.
		/// </summary>
		private void OnEnableDisableMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				if (m_JobsListView.SelectedItems.Count > 0)
				{
					foreach(OtherJobItem item in m_JobsListView.SelectedItems)
					{
						// A true result ends the whole loop, not just this job.
						if (VProUtils.IsJobLockedOrManaged(this, Text, m_Connection, item.ImageJob))
							return;

						try
						{
							if (!item.bEnabled)
							{
								m_Connection.Protector.EnableImageJob(item.ImageJob.ID);
							}
							else
							{
								m_Connection.Protector.DisableImageJob(item.ImageJob.ID);
							}
						}
						catch (UnauthorizedAccessException noperm)
						{
							Result result = new Result("MSG_NO_PERMISSIONS");
							VProUtils.ShowErrorMessage(this.Handle, Text, result, noperm.Message, VProUtils.MessageFlags.Error);
							return;
						}
						catch (Exception ex)
						{
							Result result;
							// The error text follows the job's state: an enabled job failed to
							// disable, otherwise it failed to enable.
							if (item != null && item.bEnabled)
							{
								result = new Result("ERR_DISABLING_IMAGEJOB");
							}
							else
							{
								result = new Result("ERR_ENABLING_IMAGEJOB");
							}
							VProUtils.ShowErrorMessage(this.Handle, Text, result, ex.Message, VProUtils.MessageFlags.Error);
							return;
						}
					}
				}
			}
			catch(Exception ex)
			{
				// Reached only for failures outside the per-job try, such as reading the selection
				// or the lock check.
				VProUtils.ShowErrorMessage(this.Handle, Text, new Result("ERR_EDITING_IMAGEJOB"), ex.Message, VProUtils.MessageFlags.Error);
			}
		}

        /// <summary>
        /// Shows the progress window for the connection's Protector.
        /// </summary>
        private void OnProgressMenuItemClick(object sender, System.EventArgs e) {
            try {
                ProtectorUtils.ShowProgressDlg(this.Handle, m_Connection.Protector, false, false);
            }
            catch (Exception ex) {
                VProUtils.ShowErrorMessage(this.Handle, Text, new Result("ERR_PROGRESS_PERFORMANCE"), ex.Message, VProUtils.MessageFlags.Error);
            }
        }

		/// <summary>
		/// F5 and View &gt; Refresh reload the list immediately, bypassing the idle/timer path.
		/// </summary>
		private void OnRefreshMenuItemClick(object sender, System.EventArgs e) {
			try {
				m_JobList.RefreshData();
			}
			catch(Exception ex)
			{
				AlertDialog.Show(ex.Message);
			}
		}

		private void OnProgramHelpMenuItemClick(object sender, System.EventArgs e) {
			try
			{
				(new DlgUserAssistance()).ShowDialog(this);
			}
			catch (Exception ex)
			{
				AlertDialog.Show(ex.Message);
			}
		}

		/// <summary>
		/// Opens a fixed help topic, the same for all three modes.
		/// </summary>
		private void OnDialogHelpMenuItemClick(object sender, System.EventArgs e) {
			try
			{
				ProtectorUtils.DisplayHelp("RunManageBackup.htm");
			}
			catch (Exception ex)
			{
				AlertDialog.Show(ex.Message);
			}
		}

		/// <summary>
		/// Shared by the Tools menu item, the context menu item and the toolbar button for offsite
		/// settings.
		/// </summary>
		private void m_EditOffsiteContextMenuItem_Click(object sender, System.EventArgs e) {
		
			try {
				m_JobList.EditOffsite();
			}
			catch (Exception ex) {
				AlertDialog.Show(ex.Message);
			}
		}

		/// <summary>
		/// Opens the properties dialog for the first selected row; the command is only enabled when
		/// exactly one row is selected.
		/// </summary>
		private void OnPropertiesMenuItemClick(object sender, System.EventArgs e) {
			try {
				OtherJobItem jobItem = m_JobsListView.SelectedItems[0] as OtherJobItem;
				if (jobItem != null)
				{
					(new DlgBackupProperties(m_Connection, jobItem.ImageJob)).ShowDialog(this);
				}
			} catch (Exception ex) {
				AlertDialog.Show(ex.Message);
			}
		}

		/// <summary>
		/// Stopping first makes each restart from the idle handler fire once; clearing the flag
		/// drops notifications already covered by this refresh.
		/// </summary>
		private void OnTimerUpdateTick(object sender, System.EventArgs e)
		{
			try
			{
				m_timerUpdate.Stop();
				m_bUpdateList = false;
				m_JobList.UpdateItems();
			}
			catch(Exception ex)
			{
				AlertDialog.Show(ex.Message);
			}
		}
		
		/// <summary>
		/// Stops before showing the dialog. ShowDialog runs its own message loop, and a running
		/// timer would tick again and open a second copy.
		/// </summary>
		private void OnTimerTick(object sender, System.EventArgs e)
		{
			try {
				m_Timer.Stop();

				// you have to be an admin, we checked earlier so just show it.
				DlgAddInitialProtection dlg = new DlgAddInitialProtection(m_Connection, new ArrayList());
                // Keeps the modal setup dialog off the taskbar; it is owned by this form through
                // ShowDialog(this).
                dlg.ShowInTaskbar = false;
				Cursor = Cursors.Default;
				dlg.ShowDialog(this);

				// The list is refreshed only when setup was accepted; cancelling leaves it as it
				// was.
				if (dlg.DialogResult == DialogResult.OK) {
					if (m_JobList != null) {
						m_JobList.UpdateItems();
					}
				}
			}

			catch (Exception ex) {
				AlertDialog.Show(ex.Message);
			}
		}

		/// <summary>
		/// Updates the list view's tooltip only when the pointer moves onto a different row, so
		/// moving within one row does not reset it.
		/// </summary>
		private void OnJobsListViewMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				ItemHitTestEventArgs retval = UIMainUtils.GetItemUnderMouse(this.m_JobsListView, e);
				// Off any row, the tooltip is cleared and the negative index stored, so returning
				// to the previous row shows its tooltip again.
				if (retval.Item < 0)
				{
					this.m_iLastToolTipItem = retval.Item;
					this.ShowToolTip(null);
					return;
				}

				if (retval.Item != this.m_iLastToolTipItem)
				{
					if (retval.Item != this.m_iLastToolTipItem)
					{
						this.ShowToolTip(null);
						this.m_iLastToolTipItem = retval.Item;
						this.ShowToolTip(retval);
					}
				}
			}
			catch (Exception ex)
			{
				AlertDialog.Show(ex.Message);
			}
		}

		/// <summary>
		/// When connected, the agent's status text and progress go to the status bar. A
		/// COMException while reading it is treated like a lost connection, and any other error
		/// shows an error status with progress -1.
		/// </summary>
		protected override void AgentStatusChanged(bool bConnected)
		{
			if (bConnected)
			{
				try
				{
					AgentStatus status = (AgentStatus)m_Connection.Protector.Status;
					ShowStatus(status.Description, status.Progress);
				}
				catch (System.Runtime.InteropServices.COMException)
				{
					// Same reset as the not-connected path in the constructor: clear the list,
					// disable selection commands and disable creation.
					ShowStatus(StringTable.GetString("UIM_STATUS_NOT_CONNECTED"), 0);
					m_JobsListView.Items.Clear();
					OnJobsListViewSelectedIndexChanged(null, null);
					m_tsbCreateNewBackupButton.Enabled = false;
					m_CreateJobMenuItem.Enabled = false;
					m_CreateJobContextMenuItem.Enabled = false;
				}
				catch (Exception ex)
				{
					ShowStatus(StringTable.Format("STATUS_ERROR", VProUtils.GetErrorMessage(ex.Message, false)), -1);
				}
			}
			else
			{
				ShowStatus(StringTable.GetString("UIM_STATUS_NOT_CONNECTED"), 0);
				m_JobsListView.Items.Clear();
				OnJobsListViewSelectedIndexChanged(null, null);
				m_tsbCreateNewBackupButton.Enabled = false;
				m_CreateJobMenuItem.Enabled = false;
				m_CreateJobContextMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// Writes a one-line status. CR/LF pairs become spaces. Progress -1 and 0 clear the percent
		/// panel, and any other value is formatted through PROGRESS_PERCENT; for example, 45 gives
		/// that string filled with 45.
		/// </summary>
		private void ShowStatus(String description, int progress)
		{
			description = description.Replace("\r\n", " ");
			if (progress == -1)
			{
				m_statusBarPanelMain.Text = description;
				m_statusBarPanelProgress.Text = "";
			}
			else
			{
				m_statusBarPanelMain.Text = description;
				if (progress == 0)
				{
					m_statusBarPanelProgress.Text = "";
				}
				else
				{
					m_statusBarPanelProgress.Text = StringTable.Format("PROGRESS_PERCENT", progress);
				}
			}
		}
		/// <summary>
		/// Only re-enables the three create commands; it is called from the constructor and by
		/// JobList through the startStatus delegate.
		/// </summary>
		private void StartStatus()
		{
			m_tsbCreateNewBackupButton.Enabled = true;
			m_CreateJobMenuItem.Enabled = true;
			m_CreateJobContextMenuItem.Enabled = true;
		}

		/// <summary>
		/// Only sets the flag; the next idle pass restarts the update timer and the refresh happens
		/// in its tick.
		/// </summary>
		protected override void ImageJobsChanged()
		{
			m_bUpdateList = true;
		}

		/// <summary>
		/// Volume changes refresh the list the same deferred way as job changes.
		/// </summary>
		protected override void VolumesChanged()
		{
			m_bUpdateList = true;
		}

		/// <summary>
		/// A null argument clears the tooltip. Otherwise the hovered row's ToolTipText is set on
		/// the whole list view control, since a ToolTip attaches to controls, not rows.
		/// </summary>
		private void ShowToolTip(ItemHitTestEventArgs e)
		{
			if (e != null)
			{
				int iItem = e.Item;
				if (iItem >= 0)
				{
					ListViewItem item = this.m_JobsListView.Items[iItem];
					this.m_toolTip.SetToolTip(this.m_JobsListView, item.ToolTipText);
				}
			}
			else
			{
				this.m_toolTip.SetToolTip(this.m_JobsListView, String.Empty);
			}
		}
		
	}
}
