/*
 * Shows the backup history as a sortable details list with a details pane below it. It also offers
 * recover, explore, archive, convert, manage-storage and save-to-CSV tasks through a context menu
 * and through cloned items in TaskMenuItems. init builds the controls, the task array and a
 * HistoryList that fills m_listItems. The Connection setter and VolumesChanged reload the list
 * through HistoryList.Load, but only when the page is initialized and visible; otherwise
 * m_bVolumesChanged defers the reload until VisibleChanged. Selection changes decide which tasks
 * are enabled and what the details pane shows. WizardRestoreVolume builds a five-page restore
 * wizard whose pages share one RestoreJob.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using Alvovio.UI.Forms;
using Alvovio.UI;
using Alvovio.UI.Controls;
using Alvovio.UI.Themes;
using Alvovio.VPro.VProUI.Properties;
using Enterprise = Alvovio.UI.Themes.Enterprise;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// History page hosted by the advanced UI; its public On* handlers can also be wired to the
    /// cloned TaskMenuItems by the host.
    /// </summary>
    public class AdvPageHistory : AdvPageBase
	{
        // update this value when add/remove tasks
        public const int NUMBER_OF_TASKS = 7;

        /// <summary>
        /// Loads and owns the rows of m_listItems; null until init creates it, which is why the
        /// Connection setter and ShowItems guard it.
        /// </summary>
        private HistoryList m_HistList = null;
        /// <summary>
        /// Owner form used for HistoryList, access checks and dialogs; stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private System.Windows.Forms.Form m_Form;
        /// <summary>
        /// Clones of the context menu items, addressed through the TASK_* indexes; 7 entries with
        /// conversion shown, 6 without.
        /// </summary>
        public System.Windows.Forms.ToolStripItem[] TaskMenuItems;
        /// <summary>
        /// Static, so it is shared by all instances and each init call overwrites it for every
        /// page.
        /// </summary>
        private static bool m_bShowP2VConversion;
        /// <summary>
        /// Sort state for the comparer; starts at column 0 (date) with ascending false, so the
        /// first sort is descending.
        /// </summary>
        private int m_iCurrentSortColumn = 0;
        private bool m_bCurrentSortAscending;
        /// <summary>
        /// Optional host callback; SetStatusBarText forwards to it only when set.
        /// </summary>
        public SetStatusBarText setStatusBarText;
        /// <summary>
        /// Set when a reload was requested while the page could not show it; the next
        /// VisibleChanged performs the reload.
        /// </summary>
        private bool m_bVolumesChanged = false;		

        private System.ComponentModel.IContainer components;
        private UCtrlHistDetails m_PropertyPage;
        private System.Windows.Forms.ToolStrip m_tsHistory;
        private System.Windows.Forms.ToolStripLabel m_lblHistoryTitle;
        public Alvovio.UI.Controls.SymContextMenuStrip m_contextMenuStrip;
        private UCtrlToolStripMenuItem miRecoverDrive;
        private UCtrlToolStripMenuItem miRecoverFiles;
        private UCtrlToolStripMenuItem miExplore;
        private UCtrlToolStripMenuItem miArchive;
        private UCtrlToolStripMenuItem miConvertVirtualDisk;
        private UCtrlToolStripMenuItem miManageStorage;
        private UCtrlToolStripMenuItem miSaveHistoryFile;
        private System.Windows.Forms.ColumnHeader m_colDate;
        private System.Windows.Forms.ColumnHeader m_colContents;
        private System.Windows.Forms.ColumnHeader m_colSize;
        private System.Windows.Forms.ColumnHeader m_colStatus;
        private System.Windows.Forms.ColumnHeader m_colType;
        private System.Windows.Forms.ColumnHeader m_colLocation;
        private Alvovio.UI.Controls.SymListView m_listItems;

        // indexes of the task menu items
        public int TASK_RECOVER_DRIVE = -1;
        public int TASK_RECOVER_FILES = -1;
        public int TASK_EXPLORE = -1;
        public int TASK_ARCHIVE = -1;
        /// <summary>
        /// Stays -1 when conversion is hidden, because init then never assigns it.
        /// </summary>
        public int TASK_CONVERT_VIRTUAL_DISK = -1;
        public int TASK_MANAGE_STORAGE = -1;
        public int TASK_HISTORY_FILE_SAVE = -1;


        // the constructors get a reference to the main form (to call Close()
        // if there's a control access error).
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        public AdvPageHistory()
        {
            // No form and no connection; m_Form stays null and HistoryList gets a null connection.
            init(null, false);
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        public AdvPageHistory(Form frm, VProConnection vProConn)
        {
            this.m_Form = frm;
            init(vProConn, false);
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        public AdvPageHistory(Form frm, VProConnection vProConn, bool calledFromManager)
        {
            this.m_Form = frm;
            init(vProConn, calledFromManager);
        }

        /// <summary>
        /// InitializeComponent must run first, because the font, LocalizeText and the clones below
        /// all use the controls it creates.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        public void init(VProConnection vProConn, bool calledFromManager)
        {

            // Initialize controls
            InitializeComponent();

            m_lblHistoryTitle.Font = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TOOL_STRIP_TEXT,
                                                            System.Drawing.FontStyle.Bold);

            // Set text on controls
            LocalizeText();
            // Opening from the manager hides conversion whatever the configuration allows.
            if (calledFromManager)
                m_bShowP2VConversion = false;
            else
                m_bShowP2VConversion = VProUIConfig.AllowPhysicalToVirtual;
			            
            // advanced menu items
			if (m_bShowP2VConversion) {
				// One slot per task, including conversion.
				TaskMenuItems = new ToolStripItem[NUMBER_OF_TASKS];
			}
			else {
				// One slot fewer because the conversion item is skipped.
				TaskMenuItems = new ToolStripItem[NUMBER_OF_TASKS-1];
			}
            // Indexes are handed out in order, so they shift with the conversion option. For
            // example, with it shown: convert 4, manage storage 5, save 6. Without it: manage
            // storage 4, save 5.
            int i = 0;
            TASK_RECOVER_DRIVE = i++;
            TaskMenuItems[TASK_RECOVER_DRIVE] = miRecoverDrive.Clone();
            TASK_RECOVER_FILES = i++;
            TaskMenuItems[TASK_RECOVER_FILES] = miRecoverFiles.Clone();
            TASK_EXPLORE = i++;
            TaskMenuItems[TASK_EXPLORE] = miExplore.Clone();
            TASK_ARCHIVE = i++;
            TaskMenuItems[TASK_ARCHIVE] = miArchive.Clone();
            // When hidden, the item is also removed from the context menu rather than just left
            // out of TaskMenuItems.
            if (m_bShowP2VConversion)
            {
                TASK_CONVERT_VIRTUAL_DISK = i++;
                TaskMenuItems[TASK_CONVERT_VIRTUAL_DISK] = miConvertVirtualDisk.Clone();
            }
            else
                VProUtils.ShowMenuItem((ContextMenuStrip)m_contextMenuStrip, miConvertVirtualDisk, null, false);
            
            TASK_MANAGE_STORAGE = i++;
            TaskMenuItems[TASK_MANAGE_STORAGE] = miManageStorage.Clone();
            TASK_HISTORY_FILE_SAVE = i++;
            TaskMenuItems[TASK_HISTORY_FILE_SAVE] = miSaveHistoryFile.Clone();


            // m_HistList is still null here, so the setter skips it and ShowItems does nothing;
            // HistoryList receives the connection through its constructor instead.
            Connection = vProConn;
            m_HistList = new HistoryList(m_Form, vProConn, m_listItems);
            // Lets HistoryList report progress through this page's status bar callback.
            m_HistList.setStatusBarText = new SetStatusBarText(SetStatusBarText);

            // make content pane get data changes
            m_HistList.selectedIndexChanged +=
                new EventHandler(this.m_listItems_SelectedIndexChanged);

            // Helps disable list view default keyboard actions that the users are expecting,
            // Such as Ctrl+A, Delete, Crul+C, these keys will raise the click event to 
            // the parent form
            m_listItems.KeyDown +=
                    new KeyEventHandler(SpecialListViewHandlers.OnKeyDown);
            // SystemEvents is static and would keep this page alive, so Dispose removes this
            // handler again.
            Microsoft.Win32.SystemEvents.UserPreferenceChanged +=
                new Microsoft.Win32.UserPreferenceChangedEventHandler(OnSysColorsChanged);
        }

        /// <summary>
        /// Replaces the designer placeholder texts (those starting with "*") with strings from the
        /// string tables.
        /// </summary>
        public void LocalizeText()
        {
            // timeline page
            Title = Resources.StringTable.GetString("HEADER_HISTORY");
            m_lblHistoryTitle.Text = Alvovio.Resources.StringTable.GetString("HEADER_HISTORY");
            m_colDate.Text = Alvovio.Resources.StringTable.GetString("COL_IMAGES_DATE");
            m_colContents.Text = Alvovio.Resources.StringTable.GetString("UIM_COL_RESTORE_POINT_CONTENTS");
            m_colSize.Text = Alvovio.Resources.StringTable.GetString("COL_SIZE");
            m_colStatus.Text = Alvovio.Resources.StringTable.GetString("COL_STATUS");
            m_colType.Text = Alvovio.Resources.StringTable.GetString("COL_TYPE");
            m_colLocation.Text = Alvovio.Resources.StringTable.GetString("UIM_COL_FOLDER");

            miRecoverDrive.Text = Alvovio.Resources.StringTable.GetString("ADV_MENU_RECOVER_DRIVE");
            miRecoverFiles.Text = Alvovio.Resources.StringTable.GetString("ADV_MENU_RECOVER_FF");
            miExplore.Text =      Alvovio.Resources.StringTable.GetString("ADV_MENU_EXPLORE");
            miArchive.Text =      Alvovio.Resources.StringTable.GetString("ADV_MENU_ARCHIVE");
            miConvertVirtualDisk.Text = Alvovio.Resources.StringTable.GetString("ADV_MENU_CONVERT");
            miManageStorage.Text =      Alvovio.Resources.StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
            miSaveHistoryFile.Text =    Alvovio.Resources.StringTable.GetString("ADV_MENU_SAVE_HISTORY_FILE");
        }

        // this occurs immediately *before* VolumesChanged.
        // NOTE: this does not refresh the list when the page is first created, only
        // when the connection is set after the main screen has filled in the protector.
        public override VProConnection Connection
        {
            // Updates the base first so the Connection getter below returns the new value, then
            // passes it to the history list.
            set
            {
                base.Connection = value;
                if(m_HistList != null)
                    m_HistList.Connection = Connection;

                // don't call this before main screen has filled it in
                if (Protector == null)
                    return;

                bool selectedLocalComputer = Connection.IsLocalComputer;

                // May only mark the reload as pending if the page is not yet initialized or
                // visible.
                VolumesChanged();	// change the list view to show selected volumes/files
            }
        }// Connection

        // this occurs immediately *after* the Connection changes.
        public override void VolumesChanged()
        {
            // set the cursor here instead of in HistoryList.Load()
            if (Initialized && Visible)
            {
                // The cursor is set here rather than inside HistoryList.Load.
                this.Cursor = Cursors.WaitCursor;
                // Cleared before loading so a later VisibleChanged does not reload again.
                m_bVolumesChanged = false;

                ShowItems();

                this.Cursor = Cursors.Default;
            }
            else 
                m_bVolumesChanged = true;
        }

        /// <summary>
        /// Exposes the history list view to the host.
        /// </summary>
        public SymListView ListView {
            get {
                return m_listItems;
            }
        }

        #region event handlers

        /// <summary>
        /// Rebuilds the columns in a fixed index order: date 0, contents 1, size 2, status 3, type
        /// 4, location 5. The comparer works with these indexes, while the designer's DisplayIndex
        /// values only change the on-screen order.
        /// </summary>
        private void AdvPageHistory_Load(object sender, System.EventArgs e)
        {
            m_listItems.SmallImageList = ImageService.MasterImageList16;  //  for states. 

            m_listItems.Columns.Clear();
            m_listItems.Columns.Insert(0, m_colDate);
            m_listItems.Columns.Insert(1, m_colContents);
            m_listItems.Columns.Insert(2, m_colSize);
            m_listItems.Columns.Insert(3, m_colStatus);
            m_listItems.Columns.Insert(4, m_colType);
            m_listItems.Columns.Insert(5, m_colLocation);
            m_listItems.ListViewItemSorter =
                new RestorePointHistoryItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending);

            // Marks a reload as pending so the first time the page becomes visible the list is
            // filled.
            m_bVolumesChanged = true;
        }

        private void AdvPageHistory_VisibleChanged(object sender, EventArgs e)
        {
            // Runs a reload that was deferred while the page was hidden.
            if (Visible && m_bVolumesChanged)
            {
                VolumesChanged();
            }
        }

        private void m_listItems_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // A click on the current column flips direction; any other column starts ascending.
            // For example, with column 0 active, clicking column 2 sorts size ascending, and
            // clicking 2 again sorts it descending.
            int iNextSortColumn = e.Column;

            if (iNextSortColumn == m_iCurrentSortColumn)
                m_bCurrentSortAscending = !m_bCurrentSortAscending;
            else
                m_bCurrentSortAscending = true;
            m_iCurrentSortColumn = iNextSortColumn;
            // Assigning a new comparer makes the ListView sort its items again.
            m_listItems.ListViewItemSorter =
                new RestorePointHistoryItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending);
        } // m_listItems_ColumnClick

        private void m_listItems_Enter(object sender, EventArgs e)
        {
            // On focus with nothing selected, selects the first row, which runs the selection
            // handler to fill the details pane and set the tasks.
            if (m_listItems.Items.Count > 0 && m_listItems.SelectedItems.Count == 0)
            {
                m_listItems.Items[0].Selected = true;
                m_listItems.Items[0].Focused = true;
            }
        }// m_listItems_Enter

        /// <summary>
        /// With an empty list all item tasks are disabled; otherwise selecting row 0 lets the
        /// selection handler set the menu state.
        /// </summary>
        public void SetInitialMenuState()
        {
            if (m_listItems.Items.Count < 1)
            {
                SetTaskItemsEnabled(false);
                return;
            }
            m_listItems.Items[0].Selected = true;
        }
        /// <summary>
        /// Manage storage and history save stay enabled whatever the flag, because they need no
        /// selected item.
        /// </summary>
        private void SetTaskItemsEnabled(bool enabled)
        {
            // Handle all menu items except manage storage and history file save,
            // Which should be enabled in any case.
            for (int i = 0; i < TaskMenuItems.Length; i++)
            {
                // For example, with 6 tasks only indexes 0 to 3 are changed here; 4 and 5 are
                // handled below.
                if (i != TASK_MANAGE_STORAGE && i != TASK_HISTORY_FILE_SAVE)
                {
                    SetTaskVisible(i, enabled);
                    TaskMenuItems[i].Enabled = enabled;
                }
            }

            // set top level menu on/off
            miRecoverDrive.Enabled = enabled;
            miRecoverFiles.Enabled = enabled;
            miExplore.Enabled = enabled;
            miArchive.Enabled = enabled;
            miConvertVirtualDisk.Enabled = enabled;

            // Manage storage is always enabled
            SetTaskVisible(TASK_MANAGE_STORAGE, true);
            TaskMenuItems[TASK_MANAGE_STORAGE].Enabled = true;
            miManageStorage.Enabled = true;

            // History file save is always enabled
            SetTaskVisible(TASK_HISTORY_FILE_SAVE, true);
            TaskMenuItems[TASK_HISTORY_FILE_SAVE].Enabled = true;
            miSaveHistoryFile.Enabled = true;
        }
        /// <summary>
        /// Sets task availability and the details pane from the current selection; runs on every
        /// selection change of the list.
        /// </summary>
        private void m_listItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // if this is called after the task pane has been closed/disposed,
            // don't do anything.
            if (TaskGroup == null)
                return;



            // code to enter when a volume is selected
            if (m_listItems.SelectedItems.Count == 1)
            {
                // MultiSelect is false, so this is the only selected row.
                ListViewItem lv = m_listItems.SelectedItems[0];

                // change item on property page
                m_PropertyPage.Connection = m_Connection;
                // The details pane gets the connection before the item.
                m_PropertyPage.CurrentObject = lv;
                // Any row that is not a RestorePointItem is handled in the else branch as an
                // FFBItem.
                if (lv is RestorePointItem)
                {
                    // Image tasks are enabled only for images in the IMAGE_AVAILABLE state; any
                    // other state disables all item tasks.
                    RestorePointItem rp = (RestorePointItem)lv;

                    // The temporale image indicate that archive or convert job
                    // is still running, these job can not be run at the same time
                    // so archive and convert menu should be disabled to each temporal image.
                    if(rp.ImageState == VProObj.eIMAGE_STATE.IMAGE_AVAILABLE)
                        SetTaskItemsEnabled(true);
                    else
                        SetTaskItemsEnabled(false);

                    // show thumbnail
                    if (rp.alImageRestorePoints.Count > 0)
                    {
                        // The thumbnail comes from the first image restore point of the item.
                        ImageRestorePoint imageRestore = (ImageRestorePoint)rp.alImageRestorePoints[0];
                        m_PropertyPage.Image = imageRestore.Image;
                    }
                    else
                        m_PropertyPage.Image = null;

                    // remote
                    if (!m_Connection.IsLocalComputer)
                    {
                        // not permitted
                        SetTaskVisible(TASK_RECOVER_FILES, false);
                        // Runs after SetTaskItemsEnabled, so on a remote connection recover files
                        // stays off even for an available image.
                        TaskMenuItems[TASK_RECOVER_FILES].Enabled = false;
                        miRecoverFiles.Enabled = false;
                    }
                }
                else
                {
                    // File and folder items first turn all item tasks off, then only recover files
                    // is turned back on, and only on the local computer.
                    SetTaskItemsEnabled(false);

                    // remote
                    if (!m_Connection.IsLocalComputer)
                    {
                        // not permitted
                        SetTaskVisible(TASK_RECOVER_FILES, false);
                        TaskMenuItems[TASK_RECOVER_FILES].Enabled = false;
                        miRecoverFiles.Enabled = false;
                    }
                    else
                    {
                        SetTaskVisible(TASK_RECOVER_FILES, true);
                        TaskMenuItems[TASK_RECOVER_FILES].Enabled = true;
                        miRecoverFiles.Enabled = true;
                    }
                    // Only a non-empty list updates ffh; otherwise the details pane keeps the ffh
                    // it already had.
                    if (((FFBItem)m_listItems.SelectedItems[0]).alFileFolderList.Count > 0)
                    {
                        FileFolderList ffl = (FileFolderList)((FFBItem)m_listItems.SelectedItems[0]).alFileFolderList[0];
                        m_PropertyPage.ffh = ffl.ffh;
                    }
                }
            }
            else
            {
                // multi-select
                SetTaskItemsEnabled(false);
                // Reached when the selection becomes empty; tasks are turned off and the thumbnail
                // cleared.
                m_PropertyPage.Image = null;
            }
        }

        /// <summary>
        /// Delegates the drive recovery to the history list.
        /// </summary>
        public void OnRecoverDrive(object sender, System.EventArgs e)
        {
            m_HistList.RestoreComputer();
        }

        /// <summary>
        /// Returns without action when the control access check fails.
        /// </summary>
        public void OnRecoverFiles(object sender, System.EventArgs e)
        {
            // are we allowed to do recover?
            if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form, true))
                return;
            
            m_HistList.RecoverFilesAndFolders();
        }

        public void OnExplore(object sender, System.EventArgs e)
        {
            // are we allowed to do recover?
            if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form, true))
                return;
            m_HistList.ExploreFiles();
        }

        public void OnArchive(object sender, System.EventArgs e)
        {
            // Checks control access without the extra true argument the recover and explore
            // handlers pass.
            if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form))
                return;

            string sDefaultImageToArchiveFrom = null;
            // A single selected row with at least one image restore point supplies the default
            // source; the cast treats that row as a RestorePointItem.
            if (m_listItems.SelectedItems.Count == 1 && ((RestorePointItem)m_listItems.SelectedItems[0]).alImageRestorePoints.Count > 0)
            {
                ImageRestorePoint imageRestore = (ImageRestorePoint)((RestorePointItem)m_listItems.SelectedItems[0]).alImageRestorePoints[0];

                // The path is taken only when the image is loaded; otherwise the wizard starts
                // with a null default.
                if (imageRestore != null && imageRestore.Image != null)
                    sDefaultImageToArchiveFrom = imageRestore.Location.DisplayFilename;
            }// if ()

            WizardArchive wizard = new WizardArchive(Connection, sDefaultImageToArchiveFrom);
            wizard.StartPosition = FormStartPosition.CenterParent;
            wizard.ShowInTaskbar = false;
            // Modal, owned by this page.
            wizard.ShowDialog(this);
        }

        // event handler for when menu item is selected
        public void OnConvertToVirtualDisk(object sender, EventArgs e)
        {
            // Same default-image rule as OnArchive, used as the wizard's starting image.
            string initialConvertableImagePath = null;
            if (m_listItems.SelectedItems.Count == 1 && ((RestorePointItem)m_listItems.SelectedItems[0]).alImageRestorePoints.Count > 0)
            {
                ImageRestorePoint imageRestore = (ImageRestorePoint)((RestorePointItem)m_listItems.SelectedItems[0]).alImageRestorePoints[0];

                if (imageRestore != null && imageRestore.Image != null)
                    initialConvertableImagePath = imageRestore.Location.DisplayFilename;
            }// if ()

            // Clears the static flag before the wizard is shown.
            WizardConvert.IsScheduleP2VJob = false;
            VProUtils.ShowWizardConvert(Connection, m_Form, initialConvertableImagePath);
        }// OnConvertToVirtualDisk

        public void OnManageStorage(object sender, EventArgs e)
        {

            // Stays null unless a single row yields a path, so the dialog then opens without a
            // preselected drive.
            string sSelectedBackupDrive = null;

            // if an item (not group) is selected,
            // set the default to its backup drive
            if (m_listItems.SelectedItems.Count == 1)
            {
                // if a recovery point item is selected
                RestorePointItem selRPItem = m_listItems.SelectedItems[0] as RestorePointItem;

                // Exactly one of the two casts can succeed for a given row.
                FFBItem selFFBItem = m_listItems.SelectedItems[0] as FFBItem; 
                
                string selImageFullPath = null;
                if (selRPItem != null)
                {
                    // Restore points give their folder through ImageLocation viewed as an
                    // IFolderLocation.
                    selImageFullPath = (selRPItem.ImageLocation as VProObj.IFolderLocation).Path;
                }
                else if (selFFBItem != null)
                {
                    VProObj.IImageLocation location = selFFBItem.Location;
                    if (location != null)
                    {
                        // File and folder items use their location's folder when they have one.
                        selImageFullPath = (location as VProObj.IFolderLocation).Path;
                    }
                    else
                    {
                        // Without a location, the item's file name stands in as the path.
                        selImageFullPath = selFFBItem.Filename;
                    }
                }// if (selRPItem != null)

				// The backup drive is derived from the path by UIMainUtils.
				if(selImageFullPath != null)
                    sSelectedBackupDrive = UIMainUtils.GetBackupDrive(Connection, selImageFullPath);
            }// if ()

            // display dialog to open/remove folders
            DlgBackupLocationContents dlg = new DlgBackupLocationContents(Connection, sSelectedBackupDrive);
            dlg.ShowInTaskbar = false;

            // Modal, owned by the main form.
            dlg.ShowDialog(m_Form);
        }// OnManageStorage() 

        public void OnSaveHistoryFile(object sender, EventArgs e)
        {
            // Writes the rows of the list view to a CSV file under the localized default name.
            VProUtils.SaveListViewToCSV(m_Form,
                Alvovio.Resources.StringTable.GetString("TITLE_HISTORY_FILE_NAME"), m_listItems);
        }

        // initialized on startup, in case the default system colors are changed while this program is running
        // or after it is started. 
        private void OnSysColorsChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            // Keeps the list background matching the current system window color.
            m_listItems.BackColor = SystemColors.Window;
        }

        #endregion

        /// <summary>
        /// A no-op before init has created m_HistList.
        /// </summary>
        private void ShowItems()
        {
            m_HistList?.Load();
        }

        /// <summary>
        /// Does nothing when no callback is set.
        /// </summary>
        public void SetStatusBarText(string text)
        {
            if (setStatusBarText != null)
                setStatusBarText(text);
        }

        /// <summary>
        /// Removing a new delegate for the same method and target detaches the handler added in
        /// init.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Microsoft.Win32.SystemEvents.UserPreferenceChanged -=
                    new Microsoft.Win32.UserPreferenceChangedEventHandler(OnSysColorsChanged);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: list fills the middle, toolbar at top, details pane docked at the
        /// bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_contextMenuStrip = new Alvovio.UI.Controls.SymContextMenuStrip(this.components);
            this.miRecoverDrive = new UCtrlToolStripMenuItem();
            this.miRecoverFiles = new UCtrlToolStripMenuItem();
            this.miExplore = new UCtrlToolStripMenuItem();
            this.miArchive = new UCtrlToolStripMenuItem();
            this.miConvertVirtualDisk = new UCtrlToolStripMenuItem();
            this.miManageStorage = new UCtrlToolStripMenuItem();
            this.miSaveHistoryFile = new UCtrlToolStripMenuItem();
            this.m_PropertyPage = new UCtrlHistDetails();
            this.m_tsHistory = new System.Windows.Forms.ToolStrip();
            this.m_lblHistoryTitle = new System.Windows.Forms.ToolStripLabel();
            this.m_colDate = new System.Windows.Forms.ColumnHeader();
            this.m_colContents = new System.Windows.Forms.ColumnHeader();
            this.m_colSize = new System.Windows.Forms.ColumnHeader();
            this.m_colStatus = new System.Windows.Forms.ColumnHeader();
            this.m_colType = new System.Windows.Forms.ColumnHeader();
            this.m_colLocation = new System.Windows.Forms.ColumnHeader();
            this.m_listItems = new Alvovio.UI.Controls.SymListView();
            this.m_contextMenuStrip.SuspendLayout();
            this.m_tsHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_contextMenuStrip
            // 
            this.m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRecoverDrive,
            this.miRecoverFiles,
            this.miExplore,
            this.miArchive,
            this.miConvertVirtualDisk,
            this.miManageStorage,
            this.miSaveHistoryFile});
            this.m_contextMenuStrip.Name = "m_contextMenuStrip";
            this.m_contextMenuStrip.Size = new System.Drawing.Size(208, 158);
            // 
            // miRecoverDrive
            // 
            this.miRecoverDrive.Name = "miRecoverDrive";
            this.miRecoverDrive.Size = new System.Drawing.Size(207, 22);
            this.miRecoverDrive.Text = "*Recover drive...";
            this.miRecoverDrive.Click += new System.EventHandler(this.OnRecoverDrive);
            // 
            // miRecoverFiles
            // 
            this.miRecoverFiles.Name = "miRecoverFiles";
            this.miRecoverFiles.Size = new System.Drawing.Size(207, 22);
            this.miRecoverFiles.Text = "*Recover files and folders...";
            this.miRecoverFiles.Click += new System.EventHandler(this.OnRecoverFiles);
            // 
            // miExplore
            // 
            this.miExplore.Name = "miExplore";
            this.miExplore.Size = new System.Drawing.Size(207, 22);
            this.miExplore.Text = "*Explore...";
            this.miExplore.Click += new System.EventHandler(this.OnExplore);
            // 
            // miArchive
            // 
            this.miArchive.Name = "miArchive";
            this.miArchive.Size = new System.Drawing.Size(207, 22);
            this.miArchive.Text = "*Archive...";
            this.miArchive.Click += new System.EventHandler(this.OnArchive);
            // 
            // miConvertVirtualDisk
            // 
            this.miConvertVirtualDisk.Name = "miConvertVirtualDisk";
            this.miConvertVirtualDisk.Size = new System.Drawing.Size(207, 22);
            this.miConvertVirtualDisk.Text = "*Convert to virtual disk...";
            this.miConvertVirtualDisk.Click += new System.EventHandler(this.OnConvertToVirtualDisk);
            // 
            // miManageStorage
            // 
            this.miManageStorage.Name = "miManageStorage";
            this.miManageStorage.Size = new System.Drawing.Size(207, 22);
            this.miManageStorage.Text = "*Manage storage...";
            this.miManageStorage.Click += new System.EventHandler(this.OnManageStorage);
            // 
            // miSaveHistoryFile
            // 
            this.miSaveHistoryFile.Name = "miSaveHistoryFile";
            this.miSaveHistoryFile.Size = new System.Drawing.Size(207, 22);
            this.miSaveHistoryFile.Text = "*Save History File...";
            this.miSaveHistoryFile.Click += new System.EventHandler(this.OnSaveHistoryFile);
            // 
            // m_PropertyPage
            // 
            this.m_PropertyPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_PropertyPage.ffh = null;
            this.m_PropertyPage.Image = null;
            this.m_PropertyPage.IsCalledFromManager = false;
            this.m_PropertyPage.Location = new System.Drawing.Point(0, 384);
            this.m_PropertyPage.Margin = new System.Windows.Forms.Padding(0);
            this.m_PropertyPage.Name = "m_PropertyPage";
            this.m_PropertyPage.Size = new System.Drawing.Size(845, 261);
            this.m_PropertyPage.TabIndex = 4;
            // 
            // m_tsHistory
            // 
            this.m_tsHistory.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_tsHistory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lblHistoryTitle});
            this.m_tsHistory.Location = new System.Drawing.Point(0, 0);
            this.m_tsHistory.Name = "m_tsHistory";
            this.m_tsHistory.Size = new System.Drawing.Size(845, 25);
            this.m_tsHistory.TabIndex = 7;
            this.m_tsHistory.Text = "toolStrip1";
            // 
            // m_lblHistoryTitle
            // 
            this.m_lblHistoryTitle.Name = "m_lblHistoryTitle";
            this.m_lblHistoryTitle.Size = new System.Drawing.Size(47, 22);
            this.m_lblHistoryTitle.Text = "*History";
            this.m_lblHistoryTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_colDate
            // 
            this.m_colDate.DisplayIndex = 1;
            this.m_colDate.Text = "*Date ";
            this.m_colDate.Width = 140;
            // 
            // m_colContents
            // 
            this.m_colContents.DisplayIndex = 0;
            this.m_colContents.Text = "*Contents";
            this.m_colContents.Width = 200;
            // 
            // m_colSize
            // 
            this.m_colSize.DisplayIndex = 3;
            this.m_colSize.Text = "*Size";
            this.m_colSize.Width = 100;
            // 
            // m_colStatus
            // 
            this.m_colStatus.DisplayIndex = 5;
            this.m_colStatus.Text = "*Status";
            this.m_colStatus.Width = 100;
            // 
            // m_colType
            // 
            this.m_colType.DisplayIndex = 2;
            this.m_colType.Text = "*Type";
            this.m_colType.Width = 150;
            // 
            // m_colLocation
            // 
            this.m_colLocation.DisplayIndex = 4;
            this.m_colLocation.Text = "*Location";
            this.m_colLocation.Width = 150;
            // 
            // m_listItems
            // 
            this.m_listItems.AscendingSortImage = Properties.Resources.uptwistarrows16;
            this.m_listItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colDate,
            this.m_colContents,
            this.m_colSize,
            this.m_colStatus,
            this.m_colType,
            this.m_colLocation});
            this.m_listItems.ColumnSortOrder = System.Windows.Forms.SortOrder.None;
            this.m_listItems.ContextMenuStrip = this.m_contextMenuStrip;
            this.m_listItems.DescendingSortImage = Properties.Resources.downtwistarrows16;
            this.m_listItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_listItems.FullRowSelect = true;
            this.m_listItems.GridLines = true;
            this.m_listItems.HideSelection = false;
            this.m_listItems.Location = new System.Drawing.Point(0, 25);
            this.m_listItems.MultiSelect = false;
            this.m_listItems.Name = "m_listItems";
            this.m_listItems.OwnerDraw = true;
            this.m_listItems.Size = new System.Drawing.Size(845, 359);
            this.m_listItems.SortColumn = 0;
            this.m_listItems.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.m_listItems.TabIndex = 3;
            this.m_listItems.UseCompatibleStateImageBehavior = false;
            this.m_listItems.View = System.Windows.Forms.View.Details;
            this.m_listItems.SelectedIndexChanged += new System.EventHandler(this.m_listItems_SelectedIndexChanged);
            this.m_listItems.Enter += new System.EventHandler(this.m_listItems_Enter);
            this.m_listItems.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listItems_ColumnClick);
            // 
            // AdvPageHistory
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_listItems);
            this.Controls.Add(this.m_tsHistory);
            this.Controls.Add(this.m_PropertyPage);
            this.Name = "AdvPageHistory";
            this.Size = new System.Drawing.Size(845, 645);
            this.Title = "*Backup History";
            this.Load += new System.EventHandler(this.AdvPageHistory_Load);
            this.VisibleChanged += new System.EventHandler(this.AdvPageHistory_VisibleChanged);
            this.m_contextMenuStrip.ResumeLayout(false);
            this.m_tsHistory.ResumeLayout(false);
            this.m_tsHistory.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }// AdvPageHistory public class AdvPageHistory : AdvPageBase   

    /// <summary>
    /// Restore wizard that walks through welcome, location, destination, options and finish pages.
    /// </summary>
    public class WizardRestoreVolume : VProWizard
    {
        // useful delegate
        public delegate void RestoreImageDelegate(object RestoreJob);

        /// <summary>
        /// Shared by the location, destination, options and finish pages, so settings made on one
        /// page reach the others.
        /// </summary>
        private VProObj.RestoreJob restoreJob;
        private bool isConsumerVersion;
        private VProObj.Image m_Image;
        private string m_sDescription;
        private System.ComponentModel.IContainer components;

        public WizardRestoreVolume(VProConnection vProConn, VProObj.RestoreJob restJob,
            bool isConsumerVer)
            : base(vProConn)
        {
            // These are required by the VS designer
            InitializeComponent();
            VProUtils.SetWizardSidebarIcon(this);

            // store the above variables
            restoreJob = restJob;
            isConsumerVersion = isConsumerVer;

            // If building a page fails, an error is shown and WizardPages stays unset.
            try
            {
                // create list of pages
                ArrayList alWizPages = new ArrayList();
                alWizPages.Add(new WizPageRestoreWelcome());
                alWizPages.Add(new WizPageRestoreLocation(vProConn, restoreJob));
                alWizPages.Add(new WizPageRestoreDestination(vProConn, restoreJob));
                alWizPages.Add(new WizPageRestoreOptions(vProConn, restoreJob));
                alWizPages.Add(new WizPageRestoreFinish(vProConn, restoreJob, isConsumerVersion));

                // ToArray(Type) throws if any page is not a RandomAccessOrWizardBasePage.
                WizardPages = (RandomAccessOrWizardBasePage[])alWizPages.ToArray(typeof(RandomAccessOrWizardBasePage));
            }
            catch (Exception ex)
            {
                // Error resource key with no format arguments; the exception text is passed
                // separately.
                Result result = new Result("ERR_CANT_DISPLAY_WIZARD",
                    new object[] { });
                VProUtils.ShowErrorMessage(Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        public override void LocalizeText()
        {
            base.LocalizeText();

            Text = Alvovio.Resources.StringTable.GetString("LABEL_RESTORE_TITLE");

        }// LocalizeText()

        /// <summary>
        /// Closes the wizard right after loading when the control access check fails.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!UIMainUtils.CheckControlAccess(m_Connection, this, true))
                this.Close();
        }

        /// <summary>
        /// The image's description takes priority; the stored text is returned only while Image is
        /// null.
        /// </summary>
        public string Description
        {
            get
            {
                if (Image != null)
                    return Image.Description;

                return m_sDescription;
            }
            set
            {
                m_sDescription = value;
            }
        }// Description

        public VProObj.Image Image
        {
            get
            {
                return m_Image;
            }
            set
            {
                m_Image = value;
            }
        }// Image

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WizardRestoreVolume
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(255, 246, 218);
            this.ClientSize = new System.Drawing.Size(632, 480);
            this.MinimumSize = new System.Drawing.Size(500, 475);
            this.Name = "WizardRestoreVolume";
            this.Text = "*Recover My Computer";
            this.ResumeLayout(false);
        }

        #endregion
    }// class WizardRestoreVolume : VProWizard

}
