/*
 * Shows the backup jobs of a protector connection in a list view, with a details panel below it
 * and per-job actions offered both in a context menu and in cloned task-menu items. init builds
 * the designer controls, localizes their text, clones the nine context-menu items into
 * TaskMenuItems by TASK_ index, and hands the list view to a JobList, which fills it and carries
 * out most actions on the selection. Setting Connection forwards it to the details panel and the
 * JobList and then reloads the list. JobsChanged and VolumesChanged refresh only while the page is
 * initialized and visible; otherwise they set flags that the VisibleChanged handler consumes
 * later. Every selection change recomputes which tasks are visible and enabled and which job the
 * details panel shows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;
using Alvovio.Resources;
using Alvovio.UI;
using Alvovio.UI.Controls;
using VProObj;
using VProSvc;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Represents the Jobs group in the sidebar. This is the page that shows the
    /// backup jobs.
    /// </summary>
    public class AdvPageJobs : AdvPageBase
    {
        #region Constructors

        // Constructs page with properties page
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public AdvPageJobs()
        {
            // With no connection, m_Form stays null and the Connection setter only clears the
            // details panel and base connection; no list is loaded.
            this.init(null);
        }

        // Constructs page with properties page
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public AdvPageJobs(Form frm, VProConnection vProConn)
        {
            // Stored before init runs, because init passes m_Form to the JobList constructor.
            this.m_Form = frm;
            this.init(vProConn);
        }
        #endregion

        #region Public Methods

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public void init(VProConnection vProConn)
        {
            // Must come first: every later step in init uses controls created here.
            InitializeComponent();

            //Localize text on ATP
            LocalizeText();

            this.m_lblJobsTitle.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TOOL_STRIP_TEXT, FontStyle.Bold);

            // The array has NUMBER_OF_TASKS (9) slots, and each slot index equals a TASK_
            // constant, so SetTaskVisible, the clone and the original menu item can all be
            // addressed by the same number.
            this.TaskMenuItems = new ToolStripItem[NUMBER_OF_TASKS];
            // The clones are separate items from the context-menu originals, which is why every
            // enabled or visible change below is written to both.
            this.TaskMenuItems[TASK_BACK_UP_NOW] = this.miBackupNow.Clone();
            this.TaskMenuItems[TASK_BACK_UP_WITH_OPTIONS] = this.miBackUpWithOptions.Clone();
            this.TaskMenuItems[TASK_EDIT_SCHEDULE] = this.miEditSchedule.Clone();
            this.TaskMenuItems[TASK_EDIT_SETTINGS] = this.miEditSettings.Clone();
            this.TaskMenuItems[TASK_EDIT_OFFSITE] = this.miEditOffsite.Clone();
            this.TaskMenuItems[TASK_NEW_BACKUP] = this.miDefineNewBackup.Clone();
            this.TaskMenuItems[TASK_REMOVE_BACKUP] = this.miRemoveBackup.Clone();
            this.TaskMenuItems[TASK_ENABLE_DISABLE_BACKUP] = this.miEnableBackup.Clone();
            this.TaskMenuItems[TASK_BACKUPS_FILE_SAVE] = this.miSaveAs.Clone();

            // On this first call m_JobList is still null, so the setter's refresh block is
            // skipped; JobList gets the connection through its constructor instead.
            Connection = vProConn;

            this.m_JobList = new JobList(this.m_Form, vProConn, this.m_listItems);
            // The list view's own SelectedIndexChanged is also wired to this handler in
            // InitializeComponent; the handler recomputes everything from the current selection,
            // so running it twice gives the same state.
            this.m_JobList.selectedIndexChanged += new System.EventHandler(this.m_listItems_SelectedIndexChanged);

            this.m_listItems.SmallImageList = ImageService.MasterImageList16;

            // Handlers run in subscription order, so the shared list-view key handling runs before
            // this page's Enter-key handling.
            this.m_listItems.KeyDown += new KeyEventHandler(SpecialListViewHandlers.OnKeyDown);
            this.m_listItems.KeyDown += new KeyEventHandler(OnKeyDown);
            this.m_listItems.DoubleClick += new EventHandler(OnDoubleClickItem);

            // Set the listview color
            SystemEvents.UserPreferenceChanged += this.OnSysColorsChanged;
        }
        
        /// <summary>
        /// Replaces the designer placeholder texts with string-table values; init calls it before
        /// the menu items are cloned.
        /// </summary>
        public void LocalizeText()
        {
            this.Title = StringTable.GetString("HEADER_BACKUPS");

            this.m_lblJobsTitle.Text = StringTable.GetString("HEADER_BACKUPS");
            this.m_colName.Text = StringTable.GetString("COL_NAME");
            this.m_colDrives.Text = StringTable.GetString("COL_DRIVES");
            this.m_colDestination.Text = StringTable.GetString("COL_DESTINATION");
            this.m_colLastRun.Text = StringTable.GetString("COL_LAST_RUN");
            this.m_colNextRun.Text = StringTable.GetString("COL_NEXT_RUN");
            this.m_colOffsite.Text = StringTable.GetString("COL_OFFSITE");

            this.miBackupNow.Text = StringTable.GetString("ADV_MENU_BACK_UP_NOW");
            this.miBackUpWithOptions.Text = StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
            this.miEditSchedule.Text = StringTable.GetString("ADV_MENU_EDIT_SCHEDULE");
            this.miEditSettings.Text = StringTable.GetString("ADV_MENU_EDIT_SETTINGS");
            this.miEditOffsite.Text = StringTable.GetString("MENU_MODIFY_OFFSITE");
            this.miDefineNewBackup.Text = StringTable.GetString("ADV_MENU_DEFINE_NEW_BACKUP");
            this.miRemoveBackup.Text = StringTable.GetString("ADV_MENU_REMOVE_BACKUP");
            this.miEnableBackup.Text = StringTable.GetString("ADV_MENU_ENABLE_BACKUP");
            this.miSaveAs.Text = StringTable.GetString("ADV_MENU_SAVE_AS");
        }

        /// <summary>
        /// Set the connection to the protector and pass it on to all the children
        /// that need it.
        /// </summary>
        public override VProConnection Connection
        {
            // The details panel is updated before the base, and the refresh below reads the
            // connection back from base.Connection.
            set
            {
                this.m_PropertyPage.Connection = value;
                base.Connection = value;

                //Update the lists
                if (base.Connection != null && this.m_JobList != null)
                {
                    // Only reached once JobList exists, so calls made from init never get here.
                    this.m_JobList.Connection = base.Connection;
                    // May only set the deferred flag if the page is hidden at this moment.
                    this.JobsChanged();
                    this.m_PropertyPage.Volumes = base.Connection.Volumes;
                }
            }
        }

        /// <summary>
        /// Updates the list with the latest jobs from the protector, but only if the 
        /// page is visible. Otherwise defers the update until the page becomes visible.
        /// </summary>
        public override void JobsChanged()
        {
            // Hidden or not yet initialized pages skip the reload; the flag set in the else branch
            // is picked up by AdvPageJobs_VisibleChanged.
            if (this.Initialized && this.Visible)
            {
                // The returned start time is passed to the closing debug call so it can report the
                // elapsed time.
                DateTime functionTimer = ProtectorUtils.OutputDebugInfo("AdvPageJobs JobsChanged Start");

                this.Cursor = Cursors.WaitCursor;
                // A full reload also refreshes the volume status, so both pending flags are
                // cleared; VisibleChanged then has nothing left to do.
                this.m_bJobsChanged = false;
                this.m_bVolumesChanged = false;

                // Rebuilds the list from the connection's jobs; the argument here is always null.
                this.m_JobList.AddItemsToLists(null);

                this.Cursor = Cursors.Default;

                ProtectorUtils.OutputDebugInfo("AdvPageJobs ShowItems End", functionTimer);
            }
            else
            {
                // Only the jobs flag is set; a pending volumes flag is left as it was.
                this.m_bJobsChanged = true;
            }
        }

        /// <summary>
        /// Update the status on the volumes using the volume list, but only if this
        /// page is visible. Otherwise, defer the update until the page becomes visible.
        /// </summary>
        public override void VolumesChanged()
        {
            // Same visibility gate as JobsChanged, but only the existing rows are updated, not
            // rebuilt.
            if (this.Initialized && this.Visible)
            {
                DateTime functionTimer = ProtectorUtils.OutputDebugInfo("AdvPageJobs VolumesChanged Start");

                this.Cursor = Cursors.WaitCursor;
                this.m_bVolumesChanged = false;

                // Updates existing rows in place instead of reloading every job.
                this.m_JobList.UpdateItems();

                this.Cursor = Cursors.Default;

                ProtectorUtils.OutputDebugInfo("AdvPageJobs VolumesChanged End", functionTimer);
            }
            else
            {
                // Left set until the page becomes visible and VisibleChanged calls this method
                // again.
                this.m_bVolumesChanged = true;
            }
        }
        #endregion

        #region Constants
		
        /// <summary>
        /// Image-list indexes for the two job kinds.
        /// </summary>
        public const int IMAGE_INDEX_FULL = 0;
        public const int IMAGE_INDEX_INCREMENTAL = 1;

        /// <summary>
        /// Task indexes; each one is the slot in TaskMenuItems and the value compared with a
        /// sidebar node's Tag.
        /// </summary>
        public const int TASK_BACK_UP_NOW = 0;
        public const int TASK_BACK_UP_WITH_OPTIONS = 1;
        public const int TASK_EDIT_SCHEDULE = 2;
        public const int TASK_EDIT_SETTINGS = 3;
        public const int TASK_EDIT_OFFSITE = 4;
        public const int TASK_NEW_BACKUP = 5;
        public const int TASK_REMOVE_BACKUP = 6;
        public const int TASK_ENABLE_DISABLE_BACKUP = 7;
        public const int TASK_BACKUPS_FILE_SAVE = 8;
        /// <summary>
        /// Array size for TaskMenuItems; must stay one more than the highest TASK_ index.
        /// </summary>
        public const int NUMBER_OF_TASKS = 9;
        #endregion

        #region Containers

        private System.ComponentModel.IContainer components;
        private UCtrlJobDetails m_PropertyPage;
        private System.Windows.Forms.ToolStrip m_tsJobs;
        private System.Windows.Forms.ToolStripLabel m_lblJobsTitle;
        public Alvovio.UI.Controls.SymContextMenuStrip m_contextMenuStrip;
        private UCtrlToolStripMenuItem miBackupNow;
        private UCtrlToolStripMenuItem miEditSchedule;
        private UCtrlToolStripMenuItem miEditSettings;
        private UCtrlToolStripMenuItem miDefineNewBackup;
        private UCtrlToolStripMenuItem miRemoveBackup;
        private UCtrlToolStripMenuItem miEnableBackup;
        private UCtrlToolStripMenuItem miBackUpWithOptions;
        private UCtrlToolStripMenuItem miSaveAs;
        private Alvovio.UI.Controls.SymListView m_listItems;
        private System.Windows.Forms.ColumnHeader m_colName;
        private System.Windows.Forms.ColumnHeader m_colDrives;
        private System.Windows.Forms.ColumnHeader m_colDestination;
        private System.Windows.Forms.ColumnHeader m_colLastRun;
        private System.Windows.Forms.ColumnHeader m_colNextRun;
        private UCtrlToolStripMenuItem miEditOffsite;
        private System.Windows.Forms.ColumnHeader m_colOffsite;

        private JobList m_JobList;
        private Form m_Form;
        /// <summary>
        /// Clones of the context-menu items, indexed by the TASK_ constants.
        /// </summary>
        public ToolStripItem[] TaskMenuItems;
        /// <summary>
        /// Next sort direction for each column; true means ascending. Allocated in
        /// AdvPageJobs_Load.
        /// </summary>
        private bool[] SortAscending;
        /// <summary>
        /// Set when a volume update arrived while the page was hidden.
        /// </summary>
        private bool m_bVolumesChanged;
        /// <summary>
        /// Set when a job update arrived while the page was hidden, and on Load so the first
        /// showing loads the list.
        /// </summary>
        private bool m_bJobsChanged;

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // SystemEvents is static and keeps a reference to every subscriber, so without this
            // the page would stay reachable and keep receiving color changes after disposal.
            if (disposing)
                SystemEvents.UserPreferenceChanged -= this.OnSysColorsChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, wires menu clicks to the handlers below, and docks the details
        /// panel at the bottom, the title strip at the top and the list view in the remaining
        /// space.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_contextMenuStrip = new Alvovio.UI.Controls.SymContextMenuStrip(this.components);
            this.miBackupNow = new UCtrlToolStripMenuItem();
            this.miBackUpWithOptions = new UCtrlToolStripMenuItem();
            this.miEditSchedule = new UCtrlToolStripMenuItem();
            this.miEditSettings = new UCtrlToolStripMenuItem();
            this.miEditOffsite = new UCtrlToolStripMenuItem();
            this.miDefineNewBackup = new UCtrlToolStripMenuItem();
            this.miRemoveBackup = new UCtrlToolStripMenuItem();
            this.miEnableBackup = new UCtrlToolStripMenuItem();
            this.miSaveAs = new UCtrlToolStripMenuItem();
            this.m_PropertyPage = new UCtrlJobDetails();
            this.m_tsJobs = new System.Windows.Forms.ToolStrip();
            this.m_lblJobsTitle = new System.Windows.Forms.ToolStripLabel();
            this.m_listItems = new Alvovio.UI.Controls.SymListView();
            this.m_colName = new System.Windows.Forms.ColumnHeader();
            this.m_colDrives = new System.Windows.Forms.ColumnHeader();
            this.m_colDestination = new System.Windows.Forms.ColumnHeader();
            this.m_colLastRun = new System.Windows.Forms.ColumnHeader();
            this.m_colNextRun = new System.Windows.Forms.ColumnHeader();
            this.m_colOffsite = new System.Windows.Forms.ColumnHeader();
            this.m_contextMenuStrip.SuspendLayout();
            this.m_tsJobs.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_contextMenuStrip
            // 
            this.m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miBackupNow,
            this.miBackUpWithOptions,
            this.miEditSchedule,
            this.miEditSettings,
            this.miEditOffsite,
            this.miDefineNewBackup,
            this.miRemoveBackup,
            this.miEnableBackup,
            this.miSaveAs});
            this.m_contextMenuStrip.Name = "m_contextMenuStrip";
            this.m_contextMenuStrip.Size = new System.Drawing.Size(190, 202);
            // 
            // miBackupNow
            // 
            this.miBackupNow.Name = "miBackupNow";
            this.miBackupNow.Size = new System.Drawing.Size(189, 22);
            this.miBackupNow.Text = "Back up now";
            this.miBackupNow.Click += new System.EventHandler(this.m_BackupNowContextMenuItem_Click);
            // 
            // miBackUpWithOptions
            // 
            this.miBackUpWithOptions.Name = "miBackUpWithOptions";
            this.miBackUpWithOptions.Size = new System.Drawing.Size(189, 22);
            this.miBackUpWithOptions.Text = "*Back up with options...";
            this.miBackUpWithOptions.Click += new System.EventHandler(this.miBackUpWithOptions_Click);
            // 
            // miEditSchedule
            // 
            this.miEditSchedule.Name = "miEditSchedule";
            this.miEditSchedule.Size = new System.Drawing.Size(189, 22);
            this.miEditSchedule.Text = "Edit schedule...";
            this.miEditSchedule.Click += new System.EventHandler(this.m_ChangeScheduleMenuItem_Click);
            // 
            // miEditSettings
            // 
            this.miEditSettings.Name = "miEditSettings";
            this.miEditSettings.Size = new System.Drawing.Size(189, 22);
            this.miEditSettings.Text = "Edit settings...";
            this.miEditSettings.Click += new System.EventHandler(this.m_EditJobMenuItem_Click);
            // 
            // miEditOffsite
            // 
            this.miEditOffsite.Name = "miEditOffsite";
            this.miEditOffsite.Size = new System.Drawing.Size(189, 22);
            this.miEditOffsite.Text = "*Edit Offsite...";
            this.miEditOffsite.Click += new System.EventHandler(this.m_EditOffsiteMenuItem_Click);
            // 
            // miDefineNewBackup
            // 
            this.miDefineNewBackup.Name = "miDefineNewBackup";
            this.miDefineNewBackup.Size = new System.Drawing.Size(189, 22);
            this.miDefineNewBackup.Text = "Define new backup...";
            this.miDefineNewBackup.Click += new System.EventHandler(this.m_CreateJobMenuItem_Click);
            // 
            // miRemoveBackup
            // 
            this.miRemoveBackup.Name = "miRemoveBackup";
            this.miRemoveBackup.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.miRemoveBackup.Size = new System.Drawing.Size(189, 22);
            this.miRemoveBackup.Text = "Remove backup...";
            this.miRemoveBackup.Click += new System.EventHandler(this.m_DeleteJobMenuItem_Click);
            // 
            // miEnableBackup
            // 
            this.miEnableBackup.Name = "miEnableBackup";
            this.miEnableBackup.Size = new System.Drawing.Size(189, 22);
            this.miEnableBackup.Text = "Enable backup";
            this.miEnableBackup.Click += new System.EventHandler(this.m_DisableContextMenuItem_Click);
            // 
            // miSaveAs
            // 
            this.miSaveAs.Name = "miSaveAs";
            this.miSaveAs.Size = new System.Drawing.Size(189, 22);
            this.miSaveAs.Text = "*Save As...";
            this.miSaveAs.Click += new System.EventHandler(this.OnSaveFile);
            // 
            // m_PropertyPage
            // 
            this.m_PropertyPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_PropertyPage.Location = new System.Drawing.Point(0, 258);
            this.m_PropertyPage.Margin = new System.Windows.Forms.Padding(0);
            this.m_PropertyPage.Name = "m_PropertyPage";
            this.m_PropertyPage.Size = new System.Drawing.Size(845, 387);
            this.m_PropertyPage.TabIndex = 4;
            // 
            // m_tsJobs
            // 
            this.m_tsJobs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_tsJobs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lblJobsTitle});
            this.m_tsJobs.Location = new System.Drawing.Point(0, 0);
            this.m_tsJobs.Name = "m_tsJobs";
            this.m_tsJobs.Size = new System.Drawing.Size(845, 25);
            this.m_tsJobs.TabIndex = 6;
            this.m_tsJobs.Text = "toolStrip1";
            // 
            // m_lblJobsTitle
            // 
            this.m_lblJobsTitle.Name = "m_lblJobsTitle";
            this.m_lblJobsTitle.Size = new System.Drawing.Size(52, 22);
            this.m_lblJobsTitle.Text = "*Backups";
            this.m_lblJobsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_listItems
            // 
            this.m_listItems.AscendingSortImage = global::Alvovio.VPro.VProUI.Properties.Resources.uptwistarrows16;
            this.m_listItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colName,
            this.m_colDrives,
            this.m_colDestination,
            this.m_colLastRun,
            this.m_colNextRun,
            this.m_colOffsite});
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
            this.m_listItems.Size = new System.Drawing.Size(845, 233);
            this.m_listItems.SortColumn = 0;
            this.m_listItems.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_listItems.TabIndex = 7;
            this.m_listItems.UseCompatibleStateImageBehavior = false;
            this.m_listItems.View = System.Windows.Forms.View.Details;
            this.m_listItems.SelectedIndexChanged += new System.EventHandler(this.m_listItems_SelectedIndexChanged);
            this.m_listItems.Enter += new System.EventHandler(this.m_listItems_Enter);
            this.m_listItems.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listItems_ColumnClick);
            // 
            // m_colName
            // 
            this.m_colName.Text = "*Name";
            this.m_colName.Width = 162;
            // 
            // m_colDrives
            // 
            this.m_colDrives.Text = "*Drives";
            this.m_colDrives.Width = 138;
            // 
            // m_colDestination
            // 
            this.m_colDestination.Text = "*Destination";
            this.m_colDestination.Width = 158;
            // 
            // m_colLastRun
            // 
            this.m_colLastRun.Text = "*Last Run";
            this.m_colLastRun.Width = 190;
            // 
            // m_colNextRun
            // 
            this.m_colNextRun.Text = "*Next Run";
            this.m_colNextRun.Width = 141;
            // 
            // m_colOffsite
            // 
            this.m_colOffsite.Text = "*Offsite";
            this.m_colOffsite.Width = 100;
            // 
            // AdvPageJobs
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_listItems);
            this.Controls.Add(this.m_tsJobs);
            this.Controls.Add(this.m_PropertyPage);
            this.Name = "AdvPageJobs";
            this.Size = new System.Drawing.Size(845, 645);
            this.Title = "Backup Jobs";
            this.Load += new System.EventHandler(this.AdvPageJobs_Load);
            this.VisibleChanged += new System.EventHandler(this.AdvPageJobs_VisibleChanged);
            this.m_contextMenuStrip.ResumeLayout(false);
            this.m_tsJobs.ResumeLayout(false);
            this.m_tsJobs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Event Handlers

        //The deleted volume will be removed from protection.
        public delegate void DisableVolumeTrackingForJobDelegate(string ImageJobID);

        /// <summary>
        /// Reinserts the columns in a fixed order, so the indexes ColumnClick reports run from 0
        /// (Name) to 5 (Offsite).
        /// </summary>
        private void AdvPageJobs_Load(object sender, EventArgs e)
        {
            this.m_listItems.Columns.Clear();
            this.m_listItems.Columns.Insert(0, this.m_colName);
            this.m_listItems.Columns.Insert(1, this.m_colDrives);
            this.m_listItems.Columns.Insert(2, this.m_colDestination);
            this.m_listItems.Columns.Insert(3, this.m_colLastRun);
            this.m_listItems.Columns.Insert(4, this.m_colNextRun);
            this.m_listItems.Columns.Insert(5, this.m_colOffsite);

            // Sized from the column count after reinsertion, which is six.
            this.SortAscending = new Boolean[this.m_listItems.Columns.Count];
            for (int i = 0; i < this.m_listItems.Columns.Count; i++)
            {
                SortAscending[i] = true;
            }

            // Ensures the first time the page becomes visible triggers a full job load.
            this.m_bJobsChanged = true;
        }

        /// <summary>
        /// Handles deferred refreshes; jobs take priority because JobsChanged also clears the
        /// volumes flag, so a single reload covers both.
        /// </summary>
        private void AdvPageJobs_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                if (this.m_bJobsChanged)
                {
                    this.JobsChanged();      //Will change m_bJobsChanged also
                }
                else if (this.m_bVolumesChanged)
                {
                    this.VolumesChanged();      //Will change m_bVolumesChanged also
                }
            }
        }

        /// <summary>
        /// Each column keeps its own direction. For example, clicking Name twice sorts it ascending
        /// and then descending, while the first click on Drives is still ascending.
        /// </summary>
        private void m_listItems_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            //Sort the items in the list view
            this.m_listItems.ListViewItemSorter = new OtherJobItemComparer(e.Column, SortAscending[e.Column]);
            // Flipped after the sorter is built, so the current click uses the old value and the
            // next click on this column reverses it.
            SortAscending[e.Column] = !SortAscending[e.Column];
        }

        /// <summary>
        /// When focus arrives with nothing selected, the first row is selected, so the task states
        /// and details panel reflect a job right away.
        /// </summary>
        private void m_listItems_Enter(object sender, EventArgs e)
        {
            if (this.m_listItems.Items.Count > 0 && this.m_listItems.SelectedItems.Count == 0)
            {
                this.m_listItems.Items[0].Selected = true;
                this.m_listItems.Items[0].Focused = true;
            }
        }

        public void m_BackupNowContextMenuItem_Click(object sender, EventArgs e)
        {
            // A failed access check ends the handler with no further action.
            if (!UIMainUtils.CheckControlAccess(m_Connection, this.ParentForm, true))
            {
                return;
            }
            this.m_JobList.BackupNow();
        }

        public void miBackUpWithOptions_Click(object sender, EventArgs e)
        {
            if (!UIMainUtils.CheckControlAccess(m_Connection, this.ParentForm, true))
            {
                return;
            }

            // Any exception from the selection or the dialog is reported as ERR_STARTING_IMAGEJOB.
            try
            {
                // only enabled for Other jobs
                if (this.m_listItems.SelectedItems.Count != 1)
                {
                    // Works on exactly one selected row; zero or several selections do nothing.
                    return;
                }
                // The as-cast yields null for rows of another type, and those are ignored.
                OtherJobItem currentlySelectedJobItem = this.m_listItems.SelectedItems[0] as OtherJobItem;
                if (null != currentlySelectedJobItem) 
                {
                    // Uses the same protection-type test as the enabling logic in
                    // m_listItems_SelectedIndexChanged.
                    if (currentlySelectedJobItem.iProtectionType == 2
                        || currentlySelectedJobItem.iProtectionType == 4) 
                    {
                        // Opened modally for the selected job; the handler waits until the dialog
                        // closes.
                        DlgImgJobType dlg = new DlgImgJobType(this.m_Connection, currentlySelectedJobItem.ImageJob);
                        dlg.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_STARTING_IMAGEJOB");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        public void m_ChangeScheduleMenuItem_Click(object sender, EventArgs e)
        {
            // Delegates to JobList, which works on the list view it was given.
            this.m_JobList.ChangeSchedule();
        }

        public void m_EditJobMenuItem_Click(object sender, EventArgs e)
        {
            this.m_JobList.EditImageJob();
        }

        public void m_EditOffsiteMenuItem_Click(object sender, EventArgs e)
        {
            this.m_JobList.EditOffsite();
        }

        public void m_DeleteJobMenuItem_Click(object sender, EventArgs e)
        {
            this.m_JobList.RemoveImageJob();
        }

        public void m_CreateJobMenuItem_Click(object sender, EventArgs e)
        {
            this.m_JobList.CreateFullBackup();
        }

        /// <summary>
        /// Toggles each selected job against its own current state, so in a mixed selection enabled
        /// jobs are disabled and disabled jobs are enabled. Processing stops at the first locked or
        /// managed job or the first failure, and jobs toggled before that point stay toggled.
        /// </summary>
        public void m_DisableContextMenuItem_Click(object sender, EventArgs e)
        {
            Result result;
            try
            {
                if (this.m_listItems.SelectedItems.Count > 0)
                {
                    // The foreach casts every row to OtherJobItem; a row of another type throws,
                    // and the outer catch reports ERR_EDITING_IMAGEJOB.
                    foreach (OtherJobItem item in this.m_listItems.SelectedItems)
                    {
                        // A true result ends the whole loop, not just this item.
                        if (VProUtils.IsJobLockedOrManaged(this, StringTable.GetString("HEADER_BACKUPS"),
                            m_Connection, item.ImageJob))
                        {
                            return;
                        }

                        try
                        {
                            if (!item.bEnabled)
                            {
                                Protector.EnableImageJob(item.ImageJob.ID);
                            }
                            else
                            {
                                Protector.DisableImageJob(item.ImageJob.ID);
                            }
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            // Permission failures get their own message instead of the
                            // enable/disable error.
                            result = new Result("MSG_NO_PERMISSIONS");
                            VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                            return;
                        }
                        catch (Exception ex)
                        {
                            // The message follows the item's state before the attempt: an enabled
                            // item means the failed call was the disable.
                            if (item != null && item.bEnabled)
                            {
                                result = new Result("ERR_DISABLING_IMAGEJOB");
                            }
                            else
                            {
                                result = new Result("ERR_ENABLING_IMAGEJOB");
                            }
                            VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = new Result("ERR_EDITING_IMAGEJOB");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
             }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Applies one flag to each task's sidebar entry, clone and original menu item. Edit
        /// schedule is additionally gated by the scheduling ability and Edit offsite by the offsite
        /// ability; New backup and Save As are always on. Example: enabled true with offsite copy
        /// not licensed leaves Edit offsite enabled but hidden.
        /// </summary>
        private void SetTaskItemsEnabled(bool enabled)
        {
            // enableOffsiteOptions holds the scheduling ability and gates only Edit schedule. When
            // enabled is false, neither LicensingAbilities object is created.
            bool enableOffsiteOptions = enabled && new LicensingAbilities(m_Connection).IsBackupSchedulingEnabled;
            bool offsiteEnabled = enabled && new LicensingAbilities(m_Connection).IsOffsiteCopyEnabled;

            this.SetTaskVisible(TASK_BACK_UP_NOW, enabled);
            this.TaskMenuItems[TASK_BACK_UP_NOW].Enabled = enabled;
            this.miBackupNow.Enabled = enabled;
            
            this.SetTaskVisible(TASK_BACK_UP_WITH_OPTIONS, enabled);
            this.TaskMenuItems[TASK_BACK_UP_WITH_OPTIONS].Enabled = enabled;
            this.miBackUpWithOptions.Enabled = enabled;

            this.SetTaskVisible(TASK_EDIT_SCHEDULE, enableOffsiteOptions);
            this.TaskMenuItems[TASK_EDIT_SCHEDULE].Visible = enableOffsiteOptions;
            this.miEditSchedule.Visible = enableOffsiteOptions;
            this.TaskMenuItems[TASK_EDIT_SCHEDULE].Enabled = enabled;
            this.miEditSchedule.Enabled = enabled;

            this.SetTaskVisible(TASK_EDIT_SETTINGS, enabled);
            this.TaskMenuItems[TASK_EDIT_SETTINGS].Enabled = enabled;
            this.miEditSettings.Enabled = enabled;

            this.SetTaskVisible(TASK_EDIT_OFFSITE, enabled);
            this.TaskMenuItems[TASK_EDIT_OFFSITE].Enabled = enabled;
            this.miEditOffsite.Enabled = enabled;

            // This runs after the call two steps earlier, so the sidebar's final visibility for
            // Edit offsite follows offsiteEnabled.
            this.SetTaskVisible(TASK_EDIT_OFFSITE, offsiteEnabled);
            this.TaskMenuItems[TASK_EDIT_OFFSITE].Visible = offsiteEnabled;
            this.miEditOffsite.Visible = offsiteEnabled;

            this.SetTaskVisible(TASK_REMOVE_BACKUP, enabled);
            this.TaskMenuItems[TASK_REMOVE_BACKUP].Enabled = enabled;
            this.miRemoveBackup.Enabled = enabled;

            this.SetTaskVisible(TASK_ENABLE_DISABLE_BACKUP, enabled);
            this.TaskMenuItems[TASK_ENABLE_DISABLE_BACKUP].Enabled = enabled;
            this.miEnableBackup.Enabled = enabled;

            // Defining a backup and saving the list do not depend on any selection.
            this.SetTaskVisible(TASK_NEW_BACKUP, true);
            this.TaskMenuItems[TASK_NEW_BACKUP].Enabled = true;
            this.miDefineNewBackup.Enabled = true;

            this.SetTaskVisible(TASK_BACKUPS_FILE_SAVE, true);
            this.TaskMenuItems[TASK_BACKUPS_FILE_SAVE].Enabled = true;
            this.miSaveAs.Enabled = true;
        }

        private void m_listItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Without a task group nothing is updated, including the details panel.
            if (this.TaskGroup == null)
            {
                return;
            }
            
            #region enable/disable individual item at task pane
            // A preliminary setting from the first selected row; every branch below calls
            // SetTaskItemsEnabled, which sets this task again.
            if (this.m_listItems.SelectedItems.Count > 0)
            {
                BackupNowItem backupNowItem = (BackupNowItem)this.m_listItems.SelectedItems[0];
                if (backupNowItem != null)
                {
                    //enable disable
                    if (backupNowItem.ImageJob.Enabled)
                    {
                        this.SetTaskVisible(TASK_ENABLE_DISABLE_BACKUP, true);
                    }
                    else
                    {
                        this.SetTaskVisible(TASK_ENABLE_DISABLE_BACKUP, false);
                    }
                }
            }
            #endregion
            
            #region no items selected, disable all tasks
            // Check if anything's selected
            if (this.m_listItems.SelectedItems.Count == 0)
            {
                // Nothing selected: every selection-dependent task is turned off.
                this.SetTaskItemsEnabled(false);

                // Set the page to the null item
                this.m_PropertyPage.JobItem = null;

                //No need to continue if there is not any task enabled.
                return;
            }
            #endregion

            #region more than one item selected disable tasks that only relate to one job
            // Several selected: start with all tasks off, then turn back on only those that can
            // act on many jobs.
            if (this.m_listItems.SelectedItems.Count > 1)
            {
                this.SetTaskItemsEnabled(false);

                bool someUnchecked = false;
                bool someChecked = false;
                bool someNotValid = false;

                // Scans the selection once for disabled, enabled and invalid jobs. Example: two
                // enabled valid jobs and one disabled job give someUnchecked and someChecked both
                // true.
                foreach (OtherJobItem item in this.m_listItems.SelectedItems)
                {
                    if (!item.bJobValid)
                    {
                        someNotValid = true;
                    }
                    if (!item.bEnabled)
                    {
                        someUnchecked = true;
                    }
                    else
                    {
                        someChecked = true;
                    }
                }
                //Make the backup now icon light if all are enabled and none are not valid
                if (!someUnchecked)
                {
                    // Reached only when every selected job is enabled; if any is disabled, Backup
                    // now stays off from the earlier SetTaskItemsEnabled(false).
                    if (!someNotValid)
                    {
                        this.SetTaskVisible(TASK_BACK_UP_NOW, true);
                        TaskMenuItems[TASK_BACK_UP_NOW].Enabled = true;
                        this.miBackupNow.Enabled = true;
                    }
                    else
                    {
                        this.SetTaskVisible(TASK_BACK_UP_NOW, false);
                        TaskMenuItems[TASK_BACK_UP_NOW].Enabled = false;
                        this.miBackupNow.Enabled = false;
                    }
                }

                // Set the context menu for multiple selected items
                this.SetTaskVisible(TASK_NEW_BACKUP, true);
                // New backup and Remove backup work on any multi-selection.
                this.TaskMenuItems[TASK_NEW_BACKUP].Enabled = true;
                this.miDefineNewBackup.Enabled = true;
                this.SetTaskVisible(TASK_REMOVE_BACKUP, true);
                this.TaskMenuItems[TASK_REMOVE_BACKUP].Enabled = true;
                this.miRemoveBackup.Enabled = true;

                // Set the page to the null item
                this.m_PropertyPage.JobItem = null;

                //Make the disable/enable icon light if all selected items share the same state
                if (!someUnchecked || !someChecked)
                {
                    // Lit only when all selected jobs share one state; in the mixed example above
                    // the toggle stays off.
                    this.SetTaskVisible(TASK_ENABLE_DISABLE_BACKUP, true);
                    this.TaskMenuItems[TASK_ENABLE_DISABLE_BACKUP].Enabled = true;
                    this.miEnableBackup.Enabled = true;
                }
            }
            #endregion
            #region exactly one item is selected
            else
            {
                // Exactly one selected: start from everything enabled, then narrow by the job's
                // state, validity and type.
                this.SetTaskItemsEnabled(true);
                OtherJobItem jobItem = this.m_listItems.SelectedItems[0] as OtherJobItem;
                // A disabled job shows the Enable wording and cannot be backed up.
                if (!jobItem.bEnabled) //disabled
                {
                    this.SetEnabledDisabledTaskText(false);
                    this.SetTaskVisible(TASK_BACK_UP_NOW, false);
                    this.TaskMenuItems[TASK_BACK_UP_NOW].Enabled = false;
                    this.miBackupNow.Enabled = false;
                    this.SetTaskVisible(TASK_BACK_UP_WITH_OPTIONS, false);
                    this.TaskMenuItems[TASK_BACK_UP_WITH_OPTIONS].Enabled = false;
                    this.miBackUpWithOptions.Enabled = false;
                }
                else //enabled
                {
                    // An enabled job shows the Disable wording; Backup now then depends on
                    // validity.
                    this.SetEnabledDisabledTaskText(true);
                    this.SetTaskVisible(TASK_BACK_UP_NOW, true);
                    this.TaskMenuItems[TASK_BACK_UP_NOW].Enabled = true;
                    if (!jobItem.bJobValid)
                    {
                        this.SetTaskVisible(TASK_BACK_UP_NOW, false);
                        this.TaskMenuItems[TASK_BACK_UP_NOW].Enabled = false;
                        this.miBackupNow.Enabled = false;
                    }
                    else
                    {
                        this.SetTaskVisible(TASK_BACK_UP_NOW, true);
                        this.TaskMenuItems[TASK_BACK_UP_NOW].Enabled = true;
                        this.miBackupNow.Enabled = true;
                    }
                    // Back up with options needs a valid job whose iProtectionType is 2 or 4, the
                    // same test used in miBackUpWithOptions_Click.
                    this.miBackUpWithOptions.Enabled = jobItem.bJobValid && (jobItem.iProtectionType == 2 || jobItem.iProtectionType == 4);
                    this.SetTaskVisible(TASK_BACK_UP_WITH_OPTIONS, this.miBackUpWithOptions.Enabled);
                    this.TaskMenuItems[TASK_BACK_UP_WITH_OPTIONS].Enabled = this.miBackUpWithOptions.Enabled;
                }

                bool showEditOffsite = true;
                // File-based jobs never offer Edit offsite, and on a remote connection they also
                // lose Backup now, Edit settings and Edit schedule.
                if (jobItem.ImageJob.Type == eIMAGE_TYPE.IMAGE_FILE_BASE)
                {
                    showEditOffsite = false;
                    if (m_Connection.IsLocalComputer == false) {
                        SetTaskVisible(TASK_BACK_UP_NOW, false);
                        TaskMenuItems[TASK_BACK_UP_NOW].Enabled = false;
                        miBackupNow.Enabled = false;

                        SetTaskVisible(TASK_EDIT_SETTINGS, false);
                        TaskMenuItems[TASK_EDIT_SETTINGS].Enabled = false;
                        miEditSettings.Enabled = false;

                        SetTaskVisible(TASK_EDIT_SCHEDULE, false);
                        TaskMenuItems[TASK_EDIT_SCHEDULE].Enabled = false;
                        miEditSchedule.Enabled = false;
                    }
                }

                // Written after the type check, so Edit offsite is on only for jobs that are not
                // file-based.
                this.SetTaskVisible(TASK_EDIT_OFFSITE, showEditOffsite);
                this.TaskMenuItems[TASK_EDIT_OFFSITE].Enabled = showEditOffsite;
                this.miEditOffsite.Enabled = showEditOffsite;

                // Set the page to the selected item
                this.m_PropertyPage.JobItem = jobItem;
            }
            #endregion
        }

        /// <summary>
        /// Sets the toggle wording; true means the job is enabled, so the wording offers to disable
        /// it.
        /// </summary>
        private void SetEnabledDisabledTaskText(bool enabled)
        {
            //Set the task pane link title
            if (this.TaskGroup != null)
            {
                foreach (SymSidebarItem page in TaskGroup.Nodes)
                {
                    // Sidebar nodes are matched by Tag, which must hold a boxed int for this cast
                    // to succeed.
                    if ((int)page.Tag == TASK_ENABLE_DISABLE_BACKUP)
                    {
                        if (enabled)
                        {
                            page.Text = StringTable.GetString("ADV_TASK_DISABLE_BACKUP");
                        }
                        else
                        {
                            page.Text = StringTable.GetString("ADV_TASK_ENABLE_BACKUP");
                        }
                    }
                }
            }

            //Set the context menu text
            if (enabled)
            {
                this.TaskMenuItems[TASK_ENABLE_DISABLE_BACKUP].Text = StringTable.GetString("ADV_MENU_DISABLE_BACKUP");
                this.miEnableBackup.Text = StringTable.GetString("ADV_MENU_DISABLE_BACKUP");
            }
            else
            {
                this.TaskMenuItems[TASK_ENABLE_DISABLE_BACKUP].Text = StringTable.GetString("ADV_MENU_ENABLE_BACKUP");
                this.miEnableBackup.Text = StringTable.GetString("ADV_MENU_ENABLE_BACKUP");
            }
        }

        /// <summary>
        /// Reapplies the window background color on any user-preference change, not only color
        /// changes.
        /// </summary>
        private void OnSysColorsChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            this.m_listItems.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Opens the editor for the first selected job, except for file-based jobs on a remote
        /// connection, matching the single-selection rule above.
        /// </summary>
        private void OnDoubleClickItem(object sender, EventArgs e)
        {
            OtherJobItem jobItem = this.m_listItems.SelectedItems[0] as OtherJobItem;

            // can't edit this job type if we are connected to a remote machine.
            if (jobItem.ImageJob.Type == eIMAGE_TYPE.IMAGE_FILE_BASE &&
                m_Connection != null && 
                m_Connection.IsLocalComputer == false) {
                return;
            }

            this.m_JobList.EditImageJob();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Only a plain Enter key, with no modifier, opens the editor.
            if (e.KeyData == Keys.Return)
            {
                this.m_JobList.EditImageJob();
            }
        }
        public void OnSaveFile(object sender, EventArgs e)
        {
            // Writes the list view's rows to a CSV file through the shared helper, passing the
            // form given to the constructor.
            VProUtils.SaveListViewToCSV(this.m_Form, StringTable.GetString("TITLE_BACKUPS_FILE_NAME"), this.m_listItems);
        }
        #endregion
    }
}
