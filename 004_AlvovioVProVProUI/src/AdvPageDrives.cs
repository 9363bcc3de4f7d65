/*
 * Shows the connection's drives in a sortable details list with a properties panel below, and
 * offers drive tasks through a right-click menu and a cloned set of items for an outer Tasks menu.
 * VolumesChanged and JobsChanged either ask for a refresh at once, when the page is initialized
 * and visible, or leave a pending flag that VisibleChanged replays later. Application.Idle turns
 * each refresh request into a restart of a 250 ms timer, whose tick calls ShowItems. ShowItems has
 * DriveList refill the list, restores the selection and reruns the selection handler. The
 * selection handler then decides which tasks are visible and enabled in both menus, and the task
 * handlers open wizards or dialogs or hand the work to DriveList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Text;

using Alvovio.UI.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Themes;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    public class AdvPageDrives : Alvovio.VPro.VProUI.AdvPageBase
    {
		#region "Designer generated code"

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		protected override void Dispose(bool disposing)
        {
			// SystemEvents is static and keeps a reference to every subscriber, so without this
			// the disposed page would stay alive and still receive OnSysColorsChanged.
			if (disposing)
				Microsoft.Win32.SystemEvents.UserPreferenceChanged -= new Microsoft.Win32.UserPreferenceChangedEventHandler(OnSysColorsChanged);
			if (disposing && ( components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public const int IMAGE_INDEX_VOL = 0;
		public const int IMAGE_INDEX_VOL_IMAGED = 1;
		public const int IMAGE_INDEX_VOL_UNAVAILABLE = 2;
		public const int IMAGE_INDEX_VOL_TRACKED = 3;

		// these indexes must match the task menu indexes in init
		public const int TASK_ADD_PROTECTION = 0;
		public const int TASK_ONE_TIME_BACKUP = 1;
		public const int TASK_REMOVE_PROTECTION = 2;
		public const int TASK_COPY_DRIVE = 3;
		public const int TASK_RECOVER_DRIVE = 4;
		public const int TASK_CUSTOMIZE_STATUS_SETTING = 5;
		public const int TASK_MANAGE_STORAGE = 6;
		public const int TASK_DRIVES_FILE_SAVE = 7;
		public const int TASK_FORGET_DRIVE = 8;
		/// <summary>
		/// Sizes TaskMenuItems. A new task needs its own constant, a higher count, a clone in init
		/// and enable/visible handling in the selection handler.
		/// </summary>
		public const int NUMBER_OF_TASKS = 9;

		// volume state flag for drives hidden by policy
		private const long VOLUME_STATE_HIDDEN_BY_POLICY = 0x40000000L;

        /// <summary>
        /// Bottom-docked details panel. The selection handler gives it the connection and the array
        /// of selected volumes, or sets Volumes to null when nothing is selected.
        /// </summary>
        private UCtrlDriveDetails m_PropertyPage;

		/// <summary>
		/// Set as the list's ContextMenuStrip. Its Opening handler cancels the menu when no row is
		/// selected.
		/// </summary>
		public Alvovio.UI.Controls.SymContextMenuStrip m_contextMenuStrip;
		private Alvovio.VPro.VProUI.UCtrlToolStripMenuItem miAddProtection;
		private Alvovio.VPro.VProUI.UCtrlToolStripMenuItem miRemoveProtection;
		private Alvovio.VPro.VProUI.UCtrlToolStripMenuItem miCopyDrive;
		private Alvovio.VPro.VProUI.UCtrlToolStripMenuItem miRecoverDrive;
		private Alvovio.VPro.VProUI.UCtrlToolStripMenuItem miManageStorage;
		private Alvovio.VPro.VProUI.UCtrlToolStripMenuItem miForget;
		private Alvovio.VPro.VProUI.UCtrlToolStripMenuItem miSaveAs;
		private Alvovio.VPro.VProUI.UCtrlToolStripMenuItem miCustomizeStatusSetting;
		private Alvovio.VPro.VProUI.UCtrlToolStripMenuItem miOneTimeBackup;

        private System.Windows.Forms.ToolStripLabel m_tslDrives;
		private System.Windows.Forms.ToolStrip m_tsDrives;
		/// <summary>
		/// DriveList fills this list. Every item is cast to DriveItem throughout the page.
		/// </summary>
		public Alvovio.UI.Controls.SymListView m_listItems;
		private System.Windows.Forms.ColumnHeader m_colName;
		private System.Windows.Forms.ColumnHeader m_colProtection;
		private System.Windows.Forms.ColumnHeader m_colLastImage;
		private System.Windows.Forms.ColumnHeader m_colNextImage;
		private System.Windows.Forms.ColumnHeader m_colSize;
		private System.Windows.Forms.ColumnHeader m_colUsedSpace;
		/// <summary>
		/// Behaves as a one-shot delay, because Update_Tick stops it before doing any work.
		/// </summary>
		private System.Windows.Forms.Timer m_timerUpdate;

		/// <summary>
		/// Fills both list views and carries out the protection, backup and storage actions on the
		/// current selection.
		/// </summary>
		protected DriveList m_DriveList;
		/// <summary>
		/// Never added to Controls. PopulateJobs fills it with OtherJobItem rows for the selected
		/// drives, and the selection handler reads those rows to decide whether Remove protection
		/// applies.
		/// </summary>
		private System.Windows.Forms.ListView m_jobsListView;
		/// <summary>
		/// Null when the parameterless constructor is used.
		/// </summary>
		private System.Windows.Forms.Form m_Form;
		/// <summary>
		/// Copies of the context-menu items for the outer Tasks menu, indexed by the TASK_
		/// constants.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem[] TaskMenuItems;
		/// <summary>
		/// Stays null until SetTaskMenuItems supplies the outer menu.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem m_menuTasks;
		/// <summary>
		/// Holds the direction each column will sort in on its next header click. It is created in
		/// the Load handler.
		/// </summary>
		private bool[] SortAscending;
		/// <summary>
		/// Pending flag, set when volumes change while the page is hidden or not yet initialized.
		/// </summary>
		private bool m_bVolumesChanged;
		/// <summary>
		/// Pending flag, set when jobs change while the page is hidden or not yet initialized.
		/// </summary>
		private bool m_bJobsChanged;
		/// <summary>
		/// Refresh request, consumed by Application_Idle.
		/// </summary>
		private bool m_bUpdateList;
		
		//Required by the Windows Form Designer
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.m_contextMenuStrip = new Alvovio.UI.Controls.SymContextMenuStrip(this.components);
			this.miAddProtection = new Alvovio.VPro.VProUI.UCtrlToolStripMenuItem();
			this.miOneTimeBackup = new Alvovio.VPro.VProUI.UCtrlToolStripMenuItem();
			this.miRemoveProtection = new Alvovio.VPro.VProUI.UCtrlToolStripMenuItem();
			this.miCopyDrive = new Alvovio.VPro.VProUI.UCtrlToolStripMenuItem();
			this.miRecoverDrive = new Alvovio.VPro.VProUI.UCtrlToolStripMenuItem();
			this.miCustomizeStatusSetting = new Alvovio.VPro.VProUI.UCtrlToolStripMenuItem();
			this.miManageStorage = new Alvovio.VPro.VProUI.UCtrlToolStripMenuItem();
			this.miSaveAs = new Alvovio.VPro.VProUI.UCtrlToolStripMenuItem();
			this.miForget = new Alvovio.VPro.VProUI.UCtrlToolStripMenuItem();
			this.m_PropertyPage = new Alvovio.VPro.VProUI.UCtrlDriveDetails();
			this.m_tslDrives = new System.Windows.Forms.ToolStripLabel();
			this.m_tsDrives = new System.Windows.Forms.ToolStrip();
			this.m_listItems = new Alvovio.UI.Controls.SymListView();
			this.m_colName = new System.Windows.Forms.ColumnHeader();
			this.m_colProtection = new System.Windows.Forms.ColumnHeader();
			this.m_colLastImage = new System.Windows.Forms.ColumnHeader();
			this.m_colNextImage = new System.Windows.Forms.ColumnHeader();
			this.m_colSize = new System.Windows.Forms.ColumnHeader();
			this.m_colUsedSpace = new System.Windows.Forms.ColumnHeader();
			this.m_timerUpdate = new System.Windows.Forms.Timer(this.components);
			this.m_contextMenuStrip.SuspendLayout();
			this.m_tsDrives.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_contextMenuStrip
			// 
			this.m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAddProtection,
            this.miOneTimeBackup,
            this.miRemoveProtection,
            this.miCopyDrive,
            this.miRecoverDrive,
            this.miCustomizeStatusSetting,
            this.miManageStorage,
            this.miSaveAs,
            this.miForget});
			this.m_contextMenuStrip.Name = "m_contextMenuStrip";
			this.m_contextMenuStrip.Size = new System.Drawing.Size(204, 202);
			this.m_contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.m_contextMenuStrip_Opening);
			// 
			// miAddProtection
			// 
			this.miAddProtection.Name = "miAddProtection";
			this.miAddProtection.Size = new System.Drawing.Size(203, 22);
			this.miAddProtection.Text = "*Add protection...";
			this.miAddProtection.Click += new System.EventHandler(this.OnAddProtection);
			// 
			// miOneTimeBackup
			// 
			this.miOneTimeBackup.Name = "miOneTimeBackup";
			this.miOneTimeBackup.Size = new System.Drawing.Size(203, 22);
			this.miOneTimeBackup.Text = "*One time backup...";
			this.miOneTimeBackup.Click += new System.EventHandler(this.OnOneTimeBackup);
			// 
			// miRemoveProtection
			// 
			this.miRemoveProtection.Name = "miRemoveProtection";
			this.miRemoveProtection.Size = new System.Drawing.Size(203, 22);
			this.miRemoveProtection.Text = "*Remove protection...";
			this.miRemoveProtection.Click += new System.EventHandler(this.OnRemoveProtection);
			// 
			// miCopyDrive
			// 
			this.miCopyDrive.Name = "miCopyDrive";
			this.miCopyDrive.Size = new System.Drawing.Size(203, 22);
			this.miCopyDrive.Text = "*Copy drive...";
			this.miCopyDrive.Click += new System.EventHandler(this.OnCopyDrive);
			// 
			// miRecoverDrive
			// 
			this.miRecoverDrive.Name = "miRecoverDrive";
			this.miRecoverDrive.Size = new System.Drawing.Size(203, 22);
			this.miRecoverDrive.Text = "*Recover drive...";
			this.miRecoverDrive.Click += new System.EventHandler(this.OnRecoverDrive);
			// 
			// miCustomizeStatusSetting
			// 
			this.miCustomizeStatusSetting.Name = "miCustomizeStatusSetting";
			this.miCustomizeStatusSetting.Size = new System.Drawing.Size(203, 22);
			this.miCustomizeStatusSetting.Text = "*Customize status setting...";
			this.miCustomizeStatusSetting.Click += new System.EventHandler(this.OnCustomizeStatusSetting);
			// 
			// miManageStorage
			// 
			this.miManageStorage.Name = "miManageStorage";
			this.miManageStorage.Size = new System.Drawing.Size(203, 22);
			this.miManageStorage.Text = "*Manage storage...";
			this.miManageStorage.Click += new System.EventHandler(this.OnManageStorage);
			// 
			// miSaveAs
			// 
			this.miSaveAs.Name = "miSaveAs";
			this.miSaveAs.Size = new System.Drawing.Size(203, 22);
			this.miSaveAs.Text = "*Save As...";
			this.miSaveAs.Click += new System.EventHandler(this.OnSaveFile);
			// 
			// miForget
			// 
			this.miForget.Name = "miForget";
			this.miForget.Size = new System.Drawing.Size(203, 22);
			this.miForget.Text = "*Remove drive from list";
			this.miForget.Click += new System.EventHandler(this.OnForget);
			// 
			// m_PropertyPage
			// 
			this.m_PropertyPage.AutoScroll = true;
			this.m_PropertyPage.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_PropertyPage.Location = new System.Drawing.Point(0, 445);
			this.m_PropertyPage.Margin = new System.Windows.Forms.Padding(0);
			this.m_PropertyPage.Name = "m_PropertyPage";
			this.m_PropertyPage.Size = new System.Drawing.Size(845, 200);
			this.m_PropertyPage.TabIndex = 4;
			this.m_PropertyPage.TabStop = false;
			this.m_PropertyPage.Volumes = null;
			// 
			// m_tslDrives
			// 
			this.m_tslDrives.AutoSize = false;
			this.m_tslDrives.Name = "m_tslDrives";
			this.m_tslDrives.Size = new System.Drawing.Size(150, 22);
			this.m_tslDrives.Text = "*Drives";
			this.m_tslDrives.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_tsDrives
			// 
			this.m_tsDrives.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.m_tsDrives.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tslDrives});
			this.m_tsDrives.Location = new System.Drawing.Point(0, 0);
			this.m_tsDrives.Name = "m_tsDrives";
			this.m_tsDrives.Size = new System.Drawing.Size(845, 25);
			this.m_tsDrives.TabIndex = 0;
			this.m_tsDrives.Text = "toolStrip1";
			// 
			// m_listItems
			// 
			this.m_listItems.AscendingSortImage = global::Alvovio.VPro.VProUI.Properties.Resources.uptwistarrows16;
			this.m_listItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colName,
            this.m_colProtection,
            this.m_colLastImage,
            this.m_colNextImage,
            this.m_colSize,
            this.m_colUsedSpace});
			this.m_listItems.ColumnSortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.m_listItems.ContextMenuStrip = this.m_contextMenuStrip;
			this.m_listItems.DescendingSortImage = global::Alvovio.VPro.VProUI.Properties.Resources.downtwistarrows16;
			this.m_listItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_listItems.FullRowSelect = true;
			this.m_listItems.GridLines = true;
			this.m_listItems.HideSelection = false;
			this.m_listItems.Location = new System.Drawing.Point(0, 25);
			this.m_listItems.Name = "m_listItems";
			this.m_listItems.OwnerDraw = true;
			this.m_listItems.Size = new System.Drawing.Size(845, 420);
			this.m_listItems.SortColumn = 0;
			this.m_listItems.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_listItems.TabIndex = 5;
			this.m_listItems.UseCompatibleStateImageBehavior = false;
			this.m_listItems.View = System.Windows.Forms.View.Details;
			this.m_listItems.Enter += new System.EventHandler(this.m_listItems_Enter);
			this.m_listItems.SelectedIndexChanged += new System.EventHandler(this.m_listItems_SelectedIndexChanged);
			this.m_listItems.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listItems_ColumnClick);
			// 
			// m_colName
			// 
			this.m_colName.Text = "*Drive";
			this.m_colName.Width = 125;
			// 
			// m_colProtection
			// 
			this.m_colProtection.Text = "*Status";
			this.m_colProtection.Width = 150;
			// 
			// m_colLastImage
			// 
			this.m_colLastImage.Text = "*Last Backup";
			this.m_colLastImage.Width = 170;
			// 
			// m_colNextImage
			// 
			this.m_colNextImage.Text = "*Next Backup";
			this.m_colNextImage.Width = 130;
			// 
			// m_colSize
			// 
			this.m_colSize.Text = "*Drive Size";
			this.m_colSize.Width = 90;
			// 
			// m_colUsedSpace
			// 
			this.m_colUsedSpace.Text = "*Used Space";
			this.m_colUsedSpace.Width = 90;
			// 
			// m_timerUpdate
			// 
			this.m_timerUpdate.Interval = 250;
			this.m_timerUpdate.Tick += new System.EventHandler(this.Update_Tick);
			// 
			// AdvPageDrives
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_listItems);
			this.Controls.Add(this.m_tsDrives);
			this.Controls.Add(this.m_PropertyPage);
			this.Name = "AdvPageDrives";
			this.Size = new System.Drawing.Size(845, 645);
			this.Title = "Drives";
			this.VisibleChanged += new System.EventHandler(this.AdvPageDrives_VisibleChanged);
			this.Load += new System.EventHandler(this.AdvPageDrives_Load);
			this.m_contextMenuStrip.ResumeLayout(false);
			this.m_tsDrives.ResumeLayout(false);
			this.m_tsDrives.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion
#region standard c'tors and init

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)] // interop, dllimport
		public AdvPageDrives()
        {
            // Starts with no form and no connection. A connection can be assigned later through
            // the Connection property.
            init(null, null, false);
		}

        [	SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)] // interop, dllimport
		public AdvPageDrives(System.Windows.Forms.Form frm, VProConnection vProConn) {
            init(frm, vProConn, false);
        }
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)] // interop, dllimport
        public AdvPageDrives(System.Windows.Forms.Form frm, VProConnection vProConn, bool calledFromManager)
        {
            // Flows into the DriveList constructor as its last argument.
            init(frm, vProConn, calledFromManager);
        }
        
        /// <summary>
        /// Every constructor runs this setup, so it runs once per instance.
        /// </summary>
        [	SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)] // interop, dllimport
        public void init(System.Windows.Forms.Form frm, VProConnection vProConn, bool calledFromManager)
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            // Replaces the designer font of the header label with the bold tool-strip font.
            m_tslDrives.Font = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TOOL_STRIP_TEXT, FontStyle.Bold);
            
            // init form
            m_Form = frm;
            // the control is not actually holding this data, jobs view will be populated in m_listItems_SelectedIndexChanged
            m_jobsListView = new ListView();
            // Built after InitializeComponent because it needs the designer-created list view.
            m_DriveList = new DriveList(m_Form, vProConn, m_listItems, m_jobsListView, true, calledFromManager);

            // m_Form may be null here when the parameterless constructor is used, in which case
            // GetShowHiddenFlag is given no parent form.
            bool showHiddenDrives = VProUtils.GetShowHiddenFlag(m_Form != null ? m_Form.ParentForm : null, false);
			// Takes the initial show-hidden setting from the parent form when one exists;
			// otherwise false is passed as the default.
			m_DriveList.ShowAll = showHiddenDrives;

			// Selection changes raised by DriveList go to the same handler as the list's own, so
			// both paths refresh the task menus.
			m_DriveList.selectedIndexChanged += new System.EventHandler(this.m_listItems_SelectedIndexChanged);

            // Runs before the cloning below, so the clones are made from the items after their
            // text has been localized.
            LocalizeText();
			
			// WinForms lets a ToolStripItem belong to only one strip at a time, so the outer Tasks
			// menu gets its own clones rather than the context-menu items.
			TaskMenuItems = new ToolStripMenuItem[NUMBER_OF_TASKS];
			TaskMenuItems[TASK_ADD_PROTECTION] = (UCtrlToolStripMenuItem) miAddProtection.Clone();
			TaskMenuItems[TASK_ONE_TIME_BACKUP] = (UCtrlToolStripMenuItem) miOneTimeBackup.Clone();
			TaskMenuItems[TASK_REMOVE_PROTECTION] = (UCtrlToolStripMenuItem) miRemoveProtection.Clone();
			TaskMenuItems[TASK_COPY_DRIVE] = (UCtrlToolStripMenuItem) miCopyDrive.Clone();
			TaskMenuItems[TASK_RECOVER_DRIVE] = (UCtrlToolStripMenuItem) miRecoverDrive.Clone();
			TaskMenuItems[TASK_CUSTOMIZE_STATUS_SETTING] = (UCtrlToolStripMenuItem) miCustomizeStatusSetting.Clone();
			TaskMenuItems[TASK_MANAGE_STORAGE] = (UCtrlToolStripMenuItem) miManageStorage.Clone();
			TaskMenuItems[TASK_DRIVES_FILE_SAVE] = (UCtrlToolStripMenuItem) miSaveAs.Clone();
            TaskMenuItems[TASK_FORGET_DRIVE] = (UCtrlToolStripMenuItem) miForget.Clone();
			
            // get volumes
            Connection = vProConn;

			// Set once here. The list uses the shared 16-pixel image list for its icons.
			m_listItems.SmallImageList = ImageService.MasterImageList16;
			m_listItems.KeyDown += new KeyEventHandler(SpecialListViewHandlers.OnKeyDown);

			// The matching unsubscribe is in Dispose(true).
			Microsoft.Win32.SystemEvents.UserPreferenceChanged  += new Microsoft.Win32.UserPreferenceChangedEventHandler(OnSysColorsChanged);
		}

#endregion

		/// <summary>
		/// Replaces the designer placeholder texts, the ones starting with "*", with strings from
		/// the string table.
		/// </summary>
		public void LocalizeText()
        {
			Title = StringTable.GetString("HEADER_DRIVES");
			m_tslDrives.Text = StringTable.GetString("HEADER_DRIVES");

            m_colName.Text = StringTable.GetString("COL_VOLUMES_DRIVENAME");
            m_colProtection.Text = StringTable.GetString("COL_STATUS");
            m_colLastImage.Text = StringTable.GetString("COL_CREATEIMAGE_VOLUME_LASTIMAGE");
            m_colNextImage.Text = StringTable.GetString("COL_CREATEIMAGE_VOLUME_NEXTIMAGE");
			m_colSize.Text = StringTable.GetString("COL_DRIVE_SIZE");
			m_colUsedSpace.Text = StringTable.GetString("COL_USED_SPACE");
            
            miAddProtection.Text = StringTable.GetString("ADV_MENU_ADD_PROTECTION");
            miOneTimeBackup.Text = StringTable.GetString("ADV_MENU_ONE_TIME_BACKUP");
            miRemoveProtection.Text = StringTable.GetString("ADV_MENU_REMOVE_BACKUP");
            miCopyDrive.Text = StringTable.GetString("ADV_MENU_COPY_DRIVE");
            miRecoverDrive.Text = StringTable.GetString("ADV_MENU_RECOVER_DRIVE");
			miCustomizeStatusSetting.Text = StringTable.GetString("ADV_MENU_CUSTOMIZE_STATUS_SETTING");
            miManageStorage.Text = StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
			miSaveAs.Text = StringTable.GetString("ADV_MENU_SAVE_AS");
			miForget.Text = StringTable.GetString("MENU_FORGET_VOLUME");
        }
		/// <summary>
		/// Only a setter is overridden. Reads go to the base property.
		/// </summary>
		public override VProConnection Connection
		{
			set
			{
				base.Connection = value;
                // This guard covers a set that happens before init has created the DriveList.
                if (m_DriveList != null)
                {
                    m_DriveList.Connection = base.Connection;
                }
				try
				{
					// With no Protector, the menus are left as they are and no refresh is
					// scheduled.
					if (Protector != null)
					{
						AgentAbilities abilities = (AgentAbilities)Protector.Abilities;
						bool bAllowCopyDrive = false;
						if(abilities != null)
						{
                            // Copy drive is allowed when the agent reports volume copy or when the
                            // UI config allows it. The non-short-circuit | evaluates both.
                            bAllowCopyDrive = abilities.VolumeCopy | VProUIConfig.AllowDriveCopy;
						}
						miCopyDrive.Enabled = TaskMenuItems[TASK_COPY_DRIVE].Enabled = bAllowCopyDrive;
						VProUtils.ShowMenuItem(m_contextMenuStrip, miCopyDrive, miRemoveProtection, bAllowCopyDrive);
						VProUtils.ShowMenuItem(m_menuTasks, TaskMenuItems[TASK_COPY_DRIVE], TaskMenuItems[TASK_REMOVE_PROTECTION], bAllowCopyDrive);
						SetTaskVisible(TASK_COPY_DRIVE, bAllowCopyDrive);
						// Schedules a list refresh for the new connection.
						VolumesChanged();
					}
				}
				catch (Exception)
				{}
            }
		}
		/// <summary>
		/// If the page can refresh now, a single refresh request clears both pending flags, because
		/// ShowItems reloads volumes and jobs together.
		/// </summary>
		public override void VolumesChanged()
		{
            if (Initialized && this.Visible)
            {
                m_bUpdateList = true;
                m_bVolumesChanged = false;
                m_bJobsChanged = false;
            }
            else
            {
                m_bVolumesChanged = true;
            }
		}
		/// <summary>
		/// Follows the same rule as VolumesChanged. Either flag leads to the same full refresh.
		/// </summary>
		public override void JobsChanged()
		{
            if (Initialized && this.Visible)
            {
                m_bUpdateList = true;
                m_bVolumesChanged = false;
                m_bJobsChanged = false;
            }
            else
            {
                m_bJobsChanged = true;
            }
		}
		/// <summary>
		/// Rebuilds the columns in a fixed order so that the column indexes passed to
		/// DriveItemComparer are 0 to 5. Every column starts out sorting ascending.
		/// </summary>
		private void AdvPageDrives_Load(object sender, System.EventArgs e)
        {
			m_listItems.Columns.Clear();
			m_listItems.Columns.Insert( 0, m_colName );
			m_listItems.Columns.Insert( 1, m_colProtection );
			m_listItems.Columns.Insert( 2, m_colLastImage );
			m_listItems.Columns.Insert( 3, m_colNextImage );
			m_listItems.Columns.Insert( 4, m_colSize );
			m_listItems.Columns.Insert( 5, m_colUsedSpace );
			
			SortAscending = new bool[m_listItems.Columns.Count];
			for (int i = 0; i < m_listItems.Columns.Count; i++)
				SortAscending[i] = true;

            // Marks the data as pending so that the first time the page becomes visible it
            // triggers a load.
            m_bVolumesChanged = true;

            Application.Idle += new System.EventHandler(this.Application_Idle);
		}

        /// <summary>
        /// Consumes the request and restarts the timer. Restarting resets the countdown, so changes
        /// arriving within 250 ms of each other lead to one ShowItems call.
        /// </summary>
        private void Application_Idle(object sender, System.EventArgs e)
        {
            if (m_bUpdateList)
            {
                m_bUpdateList = false;
                m_timerUpdate.Stop();
                m_timerUpdate.Start();

            }
        }

        /// <summary>
        /// Stops the timer first so each tick runs once per request.
        /// </summary>
        private void Update_Tick(object sender, System.EventArgs e)
        {
            m_timerUpdate.Stop();
            m_bUpdateList = false;
           
            Cursor = Cursors.WaitCursor;
            ShowItems();
            Cursor = Cursors.Default;
        }


        /// <summary>
        /// Replays any change missed while the page was hidden. Only one call is needed, since both
        /// methods schedule the same refresh.
        /// </summary>
        private void AdvPageDrives_VisibleChanged(object sender, System.EventArgs e)
        {
            if (this.Visible)
            {
                if (m_bJobsChanged)
                {
                    JobsChanged();
                }
                else if (m_bVolumesChanged)
                {
                    VolumesChanged();
                }
            }
        }

        /// <summary>
        /// Sorts with the stored direction and then flips it. For example, the first click on
        /// column 2 sorts ascending and the second sorts descending. Assigning ListViewItemSorter
        /// makes the ListView sort at once.
        /// </summary>
        private void m_listItems_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			m_listItems.ListViewItemSorter = new DriveItemComparer(e.Column, SortAscending[e.Column]);
			SortAscending[e.Column] = !SortAscending[e.Column];
		}

		/// <summary>
		/// When the list gains focus with nothing selected, the first row is selected, so keyboard
		/// actions and the task menus have a target.
		/// </summary>
		private void m_listItems_Enter(object sender, System.EventArgs e)
		{
			if (m_listItems.Items.Count > 0 && m_listItems.SelectedItems.Count == 0)
			{
				m_listItems.Items[0].Selected = true;
				m_listItems.Items[0].Focused = true;
			}
		}

        /// <summary>
        /// Starts from the no-selection defaults: Add protection, One-time backup, Manage storage
        /// and Save As are on, and every other task is off.
        /// </summary>
        private void m_listItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            m_DriveList.PopulateJobs();

            // update for drive selection
			bool bAddProtection = true;
            bool bOneTimeBackup = true;
			bool bRemoveProtection = false;
			bool bCopyVolume = false;
			bool bRecoverDrive = false;
            bool bCustomizeStatusSetting = false;
            bool bManageStorage = true;
            bool bIsHiddenDrive = false;
            bool bSaveAs = true;

			if (m_listItems.SelectedItems.Count > 0)
			{
				Volume[] volumes = new Volume[m_listItems.SelectedItems.Count];
				// Check if all of the selected volumes are hidden
				for (int i = 0; i < m_listItems.SelectedItems.Count; i++)
				{
					Volume vol = ((DriveItem) m_listItems.SelectedItems[i]).Volume;
					if (i == 0)
					{
						// Hidden is true only if every selected volume has the hidden-by-policy
						// bit. For example, with the first drive hidden and the second not, the
						// result is false and Forget stays off.
						bIsHiddenDrive = ((vol.State & VOLUME_STATE_HIDDEN_BY_POLICY) != 0);
					}
					else
					{
						bIsHiddenDrive = (bIsHiddenDrive && ((vol.State & VOLUME_STATE_HIDDEN_BY_POLICY) != 0));
					}
					volumes[i] = vol;
				}
				// The panel is given the connection again on each selection, so it always uses the
				// page's current connection.
				m_PropertyPage.Connection = m_Connection;
				m_PropertyPage.Volumes = volumes;

				// the following actions are enabled on only 1 drive at a time
				if (m_listItems.SelectedItems.Count == 1)
				{
					DriveItem item = (DriveItem) m_listItems.SelectedItems[0];
					bool bEnableRemove = false;
					// Remove protection applies only if at least one job row for the selected
					// drive has an ImageJob.
					foreach (OtherJobItem jobItem in m_jobsListView.Items)
					{
						if (jobItem.ImageJob != null)
						{
							bEnableRemove = true;
							break;
						}
					}
                    // A hidden drive allows only Customize status among the single-drive actions.
                    bRemoveProtection = bEnableRemove && !bIsHiddenDrive;
					bCopyVolume = !bIsHiddenDrive;
					bRecoverDrive = !bIsHiddenDrive;
					bCustomizeStatusSetting = true;
				}
			}
			else
			{
				m_PropertyPage.Volumes = null;
			}

            // Each task is updated in three places: its visibility in the Tasks menu, its enabled
            // clone, and its enabled context-menu item.
            SetTaskVisible(TASK_ADD_PROTECTION, bAddProtection);
			TaskMenuItems[TASK_ADD_PROTECTION].Enabled = bAddProtection;
            miAddProtection.Enabled = bAddProtection;

            SetTaskVisible(TASK_ONE_TIME_BACKUP, bOneTimeBackup);
			TaskMenuItems[TASK_ONE_TIME_BACKUP].Enabled = bOneTimeBackup;
            miOneTimeBackup.Enabled = bOneTimeBackup;

            SetTaskVisible(TASK_REMOVE_PROTECTION, bRemoveProtection);
			TaskMenuItems[TASK_REMOVE_PROTECTION].Enabled = bRemoveProtection;
            miRemoveProtection.Enabled = bRemoveProtection;

            SetTaskVisible(TASK_COPY_DRIVE, bCopyVolume);
			TaskMenuItems[TASK_COPY_DRIVE].Enabled = bCopyVolume;
            miCopyDrive.Enabled = bCopyVolume;

            SetTaskVisible(TASK_RECOVER_DRIVE, bRecoverDrive);
			TaskMenuItems[TASK_RECOVER_DRIVE].Enabled = bRecoverDrive;
            miRecoverDrive.Enabled = bRecoverDrive;

            SetTaskVisible(TASK_CUSTOMIZE_STATUS_SETTING, bCustomizeStatusSetting);
            TaskMenuItems[TASK_CUSTOMIZE_STATUS_SETTING].Enabled = bCustomizeStatusSetting;
            miCustomizeStatusSetting.Enabled = bCustomizeStatusSetting;

            SetTaskVisible(TASK_MANAGE_STORAGE, bManageStorage);
            TaskMenuItems[TASK_MANAGE_STORAGE].Enabled = bManageStorage;
            miManageStorage.Enabled = bManageStorage;

			SetTaskVisible(TASK_DRIVES_FILE_SAVE, bSaveAs);
			TaskMenuItems[TASK_DRIVES_FILE_SAVE].Enabled = bSaveAs;
			miSaveAs.Enabled = bSaveAs;

			SetTaskVisible(TASK_FORGET_DRIVE, bIsHiddenDrive);
			TaskMenuItems[TASK_FORGET_DRIVE].Enabled = bIsHiddenDrive;
			miForget.Enabled = bIsHiddenDrive;

			SetTaskVisible(TASK_FORGET_DRIVE, bIsHiddenDrive);
			// Forget is shown, not only enabled, only when every selected drive is hidden.
			VProUtils.ShowMenuItem(m_contextMenuStrip, miForget, miSaveAs, bIsHiddenDrive);
			VProUtils.ShowMenuItem(m_menuTasks, TaskMenuItems[TASK_FORGET_DRIVE], TaskMenuItems[TASK_DRIVES_FILE_SAVE], bIsHiddenDrive);
        }
		
		/// <summary>
		/// Collects the first segment ID of each selected drive as the restore destinations.
		/// </summary>
		public void OnRecoverDrive(object source, System.EventArgs e)
		{
			if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form)) {
				return;
			}

			bool bMultipleVolumes = false;
            System.DateTime mostRecentTime = System.DateTime.MinValue;
			RestorePointItem mostRecentImageItem = null;

            RestoreJob job = new RestoreJobClass();
			
			// only one item at a time, but fill in destinations
			try
            {
                VProObj.Volume volItem = null;
				object[] selectedVols = new object[m_listItems.SelectedItems.Count];
				int i = 0;
				foreach (DriveItem item in m_listItems.SelectedItems)
				{
					object[] Segments = (object[])item.Volume.Segments;
                    // Only the first segment of each volume is used as its destination.
                    selectedVols[i++] = ((VProObj.Segment)Segments[0]).ID;
					volItem = item.Volume; 
				}
                job.Destinations = selectedVols;

				if (i > 1)
				{
					// violates multiple volume restore rules
					bMultipleVolumes = true;
				}
                else if (i == 1 && volItem != null)
				{
					// if one volume, get most recent restore point as well, and store in RestorePointItem
					object[] images = (object[])volItem.Images;
					// Keeps the newest image. For example, with images from 10:00 and 12:00, the
					// 12:00 image becomes the restore point. If the drive has no images, the item
					// stays null and the wizard is used.
					foreach (VProObj.Image img in images)
					{
						if (img.Timestamp > mostRecentTime)
						{
							mostRecentTime = img.Timestamp;
                            mostRecentImageItem = new RestorePointItem(m_Connection, volItem, img);
						}
					}
				}
			}
			catch (System.Exception)	// old agent may throw not implemented exception
			{}

			// without a single most recent restore point, show the restore wizard
            if (mostRecentImageItem == null || bMultipleVolumes)
            {
                // The wizard runs for several drives, for none, or when no restore point was
                // found. It is shown only if it built at least one page.
                WizardRestoreVolume wizWiz = new WizardRestoreVolume(Connection, job, false);
                // this pops up an error message if none of the volumes can be restored from
                if (wizWiz.WizardPages.Length > 0)
                {
                    wizWiz.ShowDialog(this);
                }
            }
            else
            {
                string strError = "";
                string strErrDetail = "";
                // A single drive with a known newest image is restored straight from that point,
                // without the wizard.
                mostRecentImageItem.Restore(m_Connection, ParentForm, true, ref strError, ref strErrDetail);
            }
		}

		/// <summary>
		/// Only the first selected drive becomes the copy source. If reading it fails, the wizard
		/// opens with no source set.
		/// </summary>
		public void OnCopyDrive(object sender, System.EventArgs e)
		{
            CopyJob job = new CopyJobClass();

			try
			{
				if (m_listItems.SelectedItems.Count > 0)
					job.SourceVolumeID = ((DriveItem) m_listItems.SelectedItems[0]).Volume.ID;
			}
			catch (System.Exception)
			{}
			VProUtils.ShowWizardCopyVolume(Connection, m_Form, job);
		}

		/// <summary>
		/// The confirmation caption is the Drive column title followed by "-" and the display text
		/// of each selected drive.
		/// </summary>
		public void OnForget(object sender, System.EventArgs e) {

			if (Protector != null && m_listItems.SelectedItems.Count > 0) {
				string strCaption = StringTable.GetString("COL_VOLUMES_DRIVENAME");
				foreach (DriveItem item in m_listItems.SelectedItems) {
					Volume volume = ((DriveItem)item).Volume;
					strCaption += "-" + VProUtils.GetVolumeDisplayText(((Volume)volume));
				}
				if (DialogResult.Yes == AlertDialog.Show(
						StringTable.GetString("QUES_FORGET_VOLUME"), 
						strCaption, 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question)) {
					try {
						foreach (DriveItem item in m_listItems.SelectedItems) {
							Volume volume = ((DriveItem)item).Volume;
							// The first failing call ends the loop and shows one error. Drives
							// handled before it have already been forgotten.
							Protector.ForgetVolume(volume.ID);
						}
					} catch (System.Exception ex) {
						Result res = new Result("ERR_GENERIC");
						VProUtils.ShowErrorMessage(this.Handle, StringTable.GetString("TITLE_ERROR"),
						   res, ex.Message, VProUtils.MessageFlags.Error);
					}
				}
			}
		}

		/// <summary>
		/// Resets the list background to the current system window colour after a system preference
		/// change.
		/// </summary>
		private void OnSysColorsChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			m_listItems.BackColor = System.Drawing.SystemColors.Window;
		}

		/// <summary>
		/// DriveList works on the current selection.
		/// </summary>
		public void OnRemoveProtection(object sender, System.EventArgs e)
		{
			m_DriveList.RemoveImageJob();
		}

		/// <summary>
		/// DriveList works on the current selection.
		/// </summary>
		public void OnAddProtection(object sender, System.EventArgs e)
		{
			m_DriveList.CreateFullBackup();
        }

		/// <summary>
		/// Requires control access, then opens the backup wizard with the selected drives
		/// preselected, if any.
		/// </summary>
		public void OnOneTimeBackup(object sender, System.EventArgs e)
		{
			if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form)) {
				return;
			}

			ImageJob job = new ImageJobClass();

			// selected volume, if any
			if (m_listItems.SelectedItems.Count > 0)
			{
				try
				{
					// save selected volumes
                    int i = 0;
                    object[] volids = new object[m_listItems.SelectedItems.Count];
                    foreach (DriveItem vol in m_listItems.SelectedItems)
					{
                        volids[i++] = VProUtils.GetVolumeID(vol.Volume);		// volume id
					}
                    job.Volumes = volids;
				}
				catch (System.Exception)
				{}
			}
			WizardCreateImage wiz = new WizardCreateImage(m_Connection, job, true);
			wiz.ShowDialog(this);
		}

        /// <summary>
        /// Works only with exactly one selected drive. After OK, the item's properties are shown
        /// again so the new status setting appears.
        /// </summary>
        public void OnCustomizeStatusSetting(object sender, System.EventArgs e)
        {
            try
            {
                if (m_listItems.SelectedItems.Count == 1)
                {
                    DriveItem item = (DriveItem)m_listItems.SelectedItems[0];
                    
                    if (item != null)
                    {
                        string volumeId = item.Volume.ID;
                        DlgEditStatusLevel dlg = new DlgEditStatusLevel(m_Connection, volumeId);
                        dlg.ShowDialog(this);
                    
                        if (dlg.DialogResult == DialogResult.OK)
                        {
                            item.ShowProperties();
                        }
                    }
                }
            }
            catch
            {}
        }

        /// <summary>
        /// This function optimize the storage for the selected drive
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		public void OnManageStorage(object sender, System.EventArgs e)
        {
            m_DriveList.OptimizeStorage();
		}

		/// <summary>
		/// Exports the list as it is displayed to a CSV file, offering a default file name from the
		/// string table.
		/// </summary>
		public void OnSaveFile(object sender, System.EventArgs e)
        {
			VProUtils.SaveListViewToCSV(m_Form, StringTable.GetString("TITLE_DRIVES_FILE_NAME"),
				m_listItems);
		}

		/// <summary>
		/// Calls from other threads are marshalled to the UI thread before the list is touched.
		/// </summary>
		private void ShowItems()
		{
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(ShowItems));
                return;
            }

            DateTime startTime = ProtectorUtils.OutputDebugInfo("AdvPageDrives ShowItems Start ");

			int iSelectedIndex = -1;
			bool bEmpty = (m_listItems.Items.Count == 0);

			// Returns before filling when the control has no window handle or there is no
			// connection.
			if (!this.Created || m_Connection == null)
				return;
			
			// A single selection is remembered by index. An empty list targets row 0, so the first
			// fill selects the first drive. A multiple selection gives -1 and nothing is
			// reselected.
			if (m_listItems.SelectedItems.Count == 1)
				iSelectedIndex = m_listItems.SelectedItems[0].Index;
			else if (m_listItems.Items.Count == 0)
				iSelectedIndex = 0;

			// add the drive(s)
			m_DriveList.FillVolList(m_Connection.Volumes);

			// select last selected
			try
			{
				if (iSelectedIndex >= 0 && iSelectedIndex < m_listItems.Items.Count)
				{
					if (bEmpty)
					{
						// On the first fill, the list is sorted by name ascending, and the stored
						// direction is set so the next Name click sorts descending.
						m_listItems.ListViewItemSorter = new DriveItemComparer(0, true);
						SortAscending[0] = false;
					}
					m_listItems.Items[iSelectedIndex].Selected = true;
					m_listItems.Items[iSelectedIndex].Focused = true;
				}
				// Always run after the fill, so the menus and the details panel match the new list
				// even when nothing was reselected.
				m_listItems_SelectedIndexChanged(this, new System.EventArgs());
			}
			catch (System.Exception)
			{}

            ProtectorUtils.OutputDebugInfo("AdvPageDrives ShowItems End ", startTime);
		}

		/// <summary>
		/// ToggleShowAll flips the setting, so it is called only when the requested value differs
		/// from the current one.
		/// </summary>
		public void UpdateVisibleDrives(bool showHiddenDrives)
		{
			if (m_DriveList.ShowAll != showHiddenDrives)
			    m_DriveList.ToggleShowAll();
		}

		/// <summary>
		/// Cancels the menu when no drive is selected.
		/// </summary>
		private void m_contextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			if (m_listItems.SelectedItems.Count < 1)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Stores the outer menu for later visibility updates, adds all the clones to it, and
		/// starts with Forget hidden in both menus.
		/// </summary>
		public void SetTaskMenuItems(ToolStripMenuItem menuTasks)
		{
			m_menuTasks = menuTasks;
			m_menuTasks.DropDownItems.AddRange(TaskMenuItems);
			
			SetTaskVisible(TASK_FORGET_DRIVE, false);
			VProUtils.ShowMenuItem(m_contextMenuStrip, miForget, miSaveAs, false);
			VProUtils.ShowMenuItem(m_menuTasks, TaskMenuItems[TASK_FORGET_DRIVE], TaskMenuItems[TASK_DRIVES_FILE_SAVE], false);
		}
	}
}
