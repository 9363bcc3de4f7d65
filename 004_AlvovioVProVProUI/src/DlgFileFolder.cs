/*
 * Hosts a restore dialog with an owner-drawn list on the left that switches between two docked
 * search controls, one for local files and folders and one for recovery points. The Load handler
 * builds the list and creates both controls in the view panel. It then decides which entry to
 * select first, using licensing, a FileRestore search and the connection's volume images, and
 * makes that selection only after the controls exist and their events are wired. Picking an entry
 * shows one control, hides the other, records it in m_activeSearch and recomputes menu states;
 * menu clicks are then forwarded to the active control as UserControlActions through
 * MenuNotification. The controls report back through ItemSelected, SortOrderChanged,
 * NavigationButtonStateChanged and a shared status-text delegate, while brushes made in the
 * constructor are used for painting and disposed on FormClosing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Win32;

using Alvovio.VPro;
using Alvovio.UI.Controls;
using Alvovio.UI.Themes;
using Alvovio.Resources;

using FileBackup;





namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Derives from VProDialog, whose constructor receives the connection; the Connection and
    /// m_Connection members used below come from that base class.
    /// </summary>
    public class DlgFileFolder : VProDialog
    {
        #region TYPE DECLARATIONS
        /// <summary>
        /// SV_UNKNOWN tags the title entry and SV_BLANK the trailing blank entry added in Load;
        /// only SV_LOCAL_FILE_FOLDER and SV_RECOVERY_POINT cause a view switch in the selection
        /// handler.
        /// </summary>
        public enum SearchView
        {
            SV_UNKNOWN = 0,
            SV_LOCAL_FILE_FOLDER = 1,
            SV_RECOVERY_POINT = 2,
            SV_BLANK = 3
        }

		/// <summary>
		/// Used both to hand SetStatusBarText to the two search controls and to re-invoke that
		/// method on the UI thread.
		/// </summary>
		public delegate void SetStatusBarTextDelegate(String sStatusText);

        /// <summary>
        /// Commands that the menu handlers pass to a search control's MenuNotification; this class
        /// only forwards them and never acts on them itself.
        /// </summary>
        public enum UserControlActions
        {
            FILE_OPEN, 
            FILE_IMPORT,
            SELECT_ALL,
            DELETE,
            VIEW_ALL_VERSIONS,
            ARRANGE_BY_FILE,
            ARRANGE_BY_SIZE,
            ARRANGE_BY_DATETIME,
            ARRANGE_BY_FOLDER,
            GOTO_BACK,
            GOTO_FORWARD,
            REFRESH,
            TASKS_RECOVER_FILES,
            TASKS_SHOW_VERSIONS,
            TASKS_EXPLORE
        }

        #endregion

        #region DATA MEMBERS
        /// <summary>
        /// Both controls are created in Load rather than in the constructor and stay in m_pnlView
        /// for the dialog's lifetime, with only one visible at a time.
        /// </summary>
        private UCtrlSearchLocalFileFolder m_uCtrlLocalFileFolder;
        private UCtrlSearchRecoveryPoint m_uCtrlSearchRecoveryPoint;
        /// <summary>
        /// Decides which control most menu commands go to; the selection made at the end of Load
        /// overwrites this starting value.
        /// </summary>
        private SearchView m_activeSearch = SearchView.SV_LOCAL_FILE_FOLDER;
        /// <summary>
        /// Pixel height of the list font, measured once in MeasureItem; -1 means not yet measured.
        /// DrawItem uses it to place the header's rule line.
        /// </summary>
        private int textHeight = -1;

        /// <summary>
        /// Brushes for the owner-drawn list, created in the constructor and disposed in the
        /// FormClosing handler rather than in Dispose.
        /// </summary>
        private Brush selectedBrush;
        private Brush selectedTextBrush;
        private Brush textBrush;
        private Brush disabledTextBrush;
        private Brush selectedNotFocusedBrush;
        private Brush backgroundBrush;

        /// <summary>
        /// Optional initial search passed to the file/folder control when Load creates it; null
        /// when the one-argument constructor is used.
        /// </summary>
        private String m_sFileFolderSearch = null;

        /// <summary>
        /// Set true by FormClosing once the brushes are disposed; DrawItem checks it so that no
        /// paint uses a disposed brush.
        /// </summary>
        private bool m_bDisposed = false;
        /// <summary>
        /// Recovery point supplied by the caller; when non-null, Load opens the recovery-point view
        /// and passes this item to that control.
        /// </summary>
        private RestorePointItem m_rpiDefault = null;

        #endregion


		#region UI CONTROLS
		private Alvovio.UI.Controls.MenuStatusStrip m_baseMenu;
        private System.Windows.Forms.ToolStripMenuItem m_FileMenu;
        private System.Windows.Forms.ToolStripMenuItem m_OpenLocationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ImportMenuItem;
        private ToolStripSeparator menuItem4;
        private System.Windows.Forms.ToolStripMenuItem m_ExitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSelectAll;
        private ToolStripSeparator menuItem3;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemDelete;
        private System.Windows.Forms.ToolStripMenuItem m_ViewMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ShowAllMenuItem;
        private ToolStripSeparator m_miViewSeparator1;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemViewArrange;
        private System.Windows.Forms.ToolStripMenuItem m_miViewArrangeFile;
        private System.Windows.Forms.ToolStripMenuItem m_miViewArrangeSize;
        private System.Windows.Forms.ToolStripMenuItem m_miViewArrangeDate;
        private System.Windows.Forms.ToolStripMenuItem m_miViewArrangeFolder;
        private System.Windows.Forms.ToolStripMenuItem m_miGoto;
        private System.Windows.Forms.ToolStripMenuItem m_miBack;
        private System.Windows.Forms.ToolStripMenuItem m_miForward;
        private System.Windows.Forms.ToolStripMenuItem m_ToolsMenu;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemRecoverFiles;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemShowVersions;
        private System.Windows.Forms.ToolStripMenuItem m_HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ProgramHelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_DialogHelpMenuItem;
        private System.ComponentModel.IContainer components;
        private ImageList imageList1;
        private Label m_lblStatusBar;
        private Panel m_pnlSelector;
        private Panel m_pnlView;
        private ToolStripMenuItem m_miRefresh;
        private ToolStripSeparator toolStripSeparator1;
        private ListBox m_lbxSearchMethods;
        private ToolStripMenuItem m_menuItemExplore;
        /// <summary>
        /// Placed off-screen at x = -1000 and set as the form's CancelButton, so Escape closes the
        /// dialog with DialogResult.Cancel.
        /// </summary>
        private Button m_btnHiddenCancel;
		#endregion

		#region METHODS
		/// <summary>
		/// Chains to the two-argument constructor with no initial search.
		/// </summary>
		public DlgFileFolder(VProConnection vProConn)
            : this(vProConn, null)
        {
        }

        public DlgFileFolder(VProConnection vProConn, String sFileFolderSearch)
            : base(vProConn)
        {
            m_sFileFolderSearch = sFileFolderSearch;

            // Must run before the lines below, because it creates the list box and menu items that
            // they and LoadStrings write to.
            InitializeComponent();

            // Sets the list's default font only; measuring and drawing use
            // Enterprise.RandomAccessDialog.PageListFont instead.
            m_lbxSearchMethods.Font = Enterprise.GetEnterpriseFont(9.75f, FontStyle.Regular);

            // The list's colours come from the Enterprise theme, except disabled entries, which
            // use the system gray text colour.
            selectedBrush = new SolidBrush(Enterprise.RandomAccessDialog.PageListBoxHighlightColor);
            selectedTextBrush = new SolidBrush(Enterprise.RandomAccessDialog.PageListBoxHighlightTextColor);
            textBrush = new SolidBrush(Enterprise.RandomAccessDialog.PageListBoxTextColor);
            disabledTextBrush = new SolidBrush(SystemColors.GrayText);
            selectedNotFocusedBrush = new SolidBrush(Enterprise.RandomAccessDialog.PageListBoxHighlightNotFocusedColor);
            backgroundBrush = new SolidBrush(Enterprise.RandomAccessDialog.PageListBoxBackgroundColor);

            LoadStrings();
        }

        #region " CoreUI Calls"

        public override void LocalizeText()
        {

        }

        #endregion

        #region " Load the UI Strings "

        /// <summary>
        /// Replaces each menu's design-time text with a localized string. Because the catch is
        /// empty, a failed lookup leaves that item and every item after it with its design-time
        /// text.
        /// </summary>
        private void LoadStrings()
        {
            try
            {
                Text = StringTable.GetString("TITLE_RESTORE_FILES");
                m_menuItemViewArrange.Text = StringTable.GetString("UIM_MENU_ARRANGE_BY");
                m_miViewArrangeFile.Text = StringTable.GetString("MENU_FILE");
                m_miViewArrangeSize.Text = StringTable.GetString("UIM_MENU_ARRANGE_BY_SIZE");
                m_miViewArrangeDate.Text = StringTable.GetString("UIM_MENU_ARRANGE_BY_DATE_TIME");
                m_miViewArrangeFolder.Text = StringTable.GetString("UIM_MENU_ARRANGE_BY_FOLDER");
                m_miRefresh.Text = StringTable.GetString("UIM_BUTTON_REFRESH");
                m_miGoto.Text = StringTable.GetString("UIM_MENU_ITEM_GOTO");
                m_miBack.Text = StringTable.GetString("UIM_MENU_ITEM_BACK");
                m_miForward.Text = StringTable.GetString("UIM_MENU_ITEM_FORWARD");
                m_FileMenu.Text = StringTable.GetString("MENU_FILE");
                m_OpenLocationMenuItem.Text = StringTable.GetString("UIM_MENU_OPEN_LOCATION");
                m_ImportMenuItem.Text = StringTable.GetString("UIM_MENU_IMPORT_DATA");
                m_ExitMenuItem.Text = StringTable.GetString("UIM_MENU_EXIT");
                m_ToolsMenu.Text = StringTable.GetString("UIM_MENU_TOOLS");
                m_menuItemRecoverFiles.Text = StringTable.GetString("BUTTON_RECOVER_FILES");
                m_menuItemShowVersions.Text = StringTable.GetString("UIM_MENU_ITEM_SHOW_VERSIONS");
                m_menuItemExplore.Text = StringTable.GetString("MENU_EXPLORE");
                m_ViewMenu.Text = StringTable.GetString("MENU_VIEW");
                m_ShowAllMenuItem.Text = StringTable.GetString("UIM_MENU_VIEW_ALL_VERSIONS");
                m_HelpMenu.Text = StringTable.GetString("MENU_HELP");
                m_ProgramHelpMenuItem.Text = StringTable.GetString("UIM_MENU_PROGRAM_HELP_SUPPORT");
                m_DialogHelpMenuItem.Text = StringTable.GetString("UIM_HELP_RESTORE_FILES");
                m_menuItemEdit.Text = StringTable.GetString("UIM_MENU_EDIT");
                m_menuItemSelectAll.Text = StringTable.GetString("UIM_MENU_ITEM_SELECT_ALL");
                m_menuItemDelete.Text = StringTable.GetString("UIM_MENU_DELETE");

                m_lblStatusBar.Text = "";
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Write-only and read only in Load, so it must be set before the dialog is shown if it is
        /// to affect the first view.
        /// </summary>
        public RestorePointItem DefaultRestorePointItem
        {
            set
            {
                m_rpiDefault = value;
            }
        }


        /// <summary>
        /// Builds the search list and both controls, then selects the starting entry; the order
        /// matters because the selection raises the handler that uses both controls.
        /// </summary>
        private void DlgFileFolder_Load(object sender, EventArgs e)
        {
            // Set disposed State = false...
            m_bDisposed = false;

            // Entry order fixes the indexes used elsewhere: 0 title, 1 file/folder, 2 recovery
            // point, 3 blank. DrawItem, the Open and Import handlers and the final selection all
            // rely on these positions.
            m_lbxSearchMethods.Items.Clear();
            {
                m_lbxSearchMethods.Items.Add(new SearchMethodLbxItem(StringTable.GetString("TITLE_SEARCH_IN"), SearchView.SV_UNKNOWN));
                SearchMethodLbxItem m_fileResourceItem = new SearchMethodLbxItem(StringTable.GetString("LISTBOX_FILE_AND_FOLDER"), SearchView.SV_LOCAL_FILE_FOLDER);
                m_lbxSearchMethods.Items.Add(m_fileResourceItem);
                m_lbxSearchMethods.Items.Add(new SearchMethodLbxItem(StringTable.GetString("LISTBOX_RECOVERY_POINT"), SearchView.SV_RECOVERY_POINT));
                m_lbxSearchMethods.Items.Add(new SearchMethodLbxItem(" ", SearchView.SV_BLANK));
                bool bSetFileResourceSelected = false;

                // If the backup has been run at least once, default to file/folder
                bool isFileBackupSupported = new LicensingAbilities(m_Connection).IsFileAndFolderBackupEnabled;
                // When licensing disallows file/folder backup, the entry stays in the list but is
                // disabled, so the selection handler steps past it and DrawItem grays it out.
                if (isFileBackupSupported)
                {
                    try
                    {
                        // Any failure in this probe is swallowed and leaves the flag false, so the
                        // dialog falls back to the recovery-point view.
                        FileRestore fr = new FileRestoreClass();
                        RestoreSelector rs = new RestoreSelectorClass();
                        fr.AddSelector(rs);
                        // A null or empty result from Search falls through to the volume scan; any
                        // non-empty result selects file/folder.
                        System.Array backups = (System.Array)fr.Search(1);
                        if (backups != null && backups.Length > 0)
                        {
                            bSetFileResourceSelected = true;
                        }
                        else
                        {
                            // If there are no recovery points, either, we want to select File/Folder
                            bool rpFound = false;
                            // Stops at the first volume that has at least one image. A null volume
                            // list or null image arrays count as no recovery points.
                            VProObj.Volume[] volumes = m_Connection.Volumes;
                            if (volumes != null && volumes.Length > 0)
                            {
                                foreach (VProObj.Volume vol in volumes)
                                {
                                    VProObj.Image[] imgs = vol.Images;
                                    if (imgs != null && imgs.Length > 0)
                                    {
                                        rpFound = true;
                                        break;
                                    }
                                }
                            }

                            if (!rpFound)
                            {
                                bSetFileResourceSelected = true;
                            }
                        }
                    }
                    catch { }
                }
                else
                {
                    m_fileResourceItem.ItemEnabled = false;
                }

                // If a default recovery point was given, default to the Recovery Point list
                if (m_rpiDefault != null)
                {
                    // This override takes precedence over every result above, including a
                    // non-empty file search.
                    bSetFileResourceSelected = false;
                }

                // Both controls fill the same panel on top of each other, and the selection
                // handler toggles their Visible flags. They must exist before SelectedIndex is set
                // below, because that raises the handler that touches both.
                m_uCtrlLocalFileFolder = new UCtrlSearchLocalFileFolder(Connection, m_sFileFolderSearch);
                m_pnlView.Controls.Add(m_uCtrlLocalFileFolder);
                m_uCtrlLocalFileFolder.Dock = DockStyle.Fill;

                m_uCtrlSearchRecoveryPoint = new UCtrlSearchRecoveryPoint(Connection);
                m_uCtrlSearchRecoveryPoint.DefaultRestorePointItem = m_rpiDefault;
                m_pnlView.Controls.Add(m_uCtrlSearchRecoveryPoint);
                m_uCtrlSearchRecoveryPoint.Dock = DockStyle.Fill;

                string tempString;
                SizeF tempSize;
                Font tempFont = Enterprise.RandomAccessDialog.PageListFont;
                // Measures every entry whose text is longer than two characters, which leaves out
                // the single-space blank entry, then widens HorizontalExtent to the widest width
                // plus 25 pixels without ever narrowing it. For example, a widest width of 120.6
                // truncates to 120 and gives 145.
                Graphics g = m_lbxSearchMethods.CreateGraphics();
                float width = 0;
                foreach (SearchMethodLbxItem item in m_lbxSearchMethods.Items)
                {
                    tempString = item.ToString();
                    if (tempString.Length > 2)
                    {
                        tempSize = g.MeasureString(tempString, tempFont);
                        width = Math.Max(tempSize.Width, width);
                    }
                }
                int buffer = 25;
                if (((int)width + buffer) > m_lbxSearchMethods.HorizontalExtent)
                {
                    m_lbxSearchMethods.HorizontalExtent = (int)width + buffer;
                }

                // The Graphics object comes from CreateGraphics and is released here once
                // measuring is done.
                g.Dispose();

                // Both controls share one status setter, which marshals to the UI thread when a
                // control calls it from another thread.
                m_uCtrlLocalFileFolder.StatusBarTextDelegate = new SetStatusBarTextDelegate(SetStatusBarText);
                m_uCtrlSearchRecoveryPoint.StatusBarTextDelegate = new SetStatusBarTextDelegate(SetStatusBarText);

                // The recovery-point control reports selection count, sort column and back/forward
                // state through these events; the file control below shares the sort and
                // navigation handlers.
                m_uCtrlSearchRecoveryPoint.ItemSelected += new UCtrlSearchRecoveryPoint.ItemSelectionHandler(m_uCtrlSearchRecoveryPoint_ItemSelected);
                m_uCtrlSearchRecoveryPoint.SortOrderChanged += new UCtrlSearchRecoveryPoint.SortOrderChangeHandler(Control_SortOrderChanged);
                m_uCtrlSearchRecoveryPoint.NavigationButtonStateChanged += new System.EventHandler(NavigationButtonStateChanged);

                m_uCtrlLocalFileFolder.ItemSelected += new UCtrlSearchLocalFileFolder.ItemSelectionHandler(m_uCtrlLocalFileFolder_ItemSelected);
                m_uCtrlLocalFileFolder.SortOrderChanged += new UCtrlSearchLocalFileFolder.SortOrderChangeHandler(Control_SortOrderChanged);
                m_uCtrlLocalFileFolder.NavigationButtonStateChanged += new System.EventHandler(NavigationButtonStateChanged);

                // Index 1 is file/folder and index 2 recovery point. Setting SelectedIndex raises
                // SelectedIndexChanged, which shows the matching control and sets the menus.
                if (bSetFileResourceSelected)
                {
                    m_lbxSearchMethods.SelectedIndex = 1;
                }
                else
                {
                    m_lbxSearchMethods.SelectedIndex = 2;
                }
                m_lbxSearchMethods.Focus();
            }
        }

        /// <summary>
        /// Copies the back/forward availability of whichever control raised the event, chosen by
        /// the sender's type, into the Go To submenu.
        /// </summary>
        private void NavigationButtonStateChanged(object sender, System.EventArgs e)
        {
            if (sender is UCtrlSearchLocalFileFolder)
            {
                this.m_miBack.Enabled = this.m_uCtrlLocalFileFolder.GoBackButtonState;
                m_miForward.Enabled = m_uCtrlLocalFileFolder.GoForwardButtonState;
            }
            else if (sender is UCtrlSearchRecoveryPoint)
            {
                this.m_miBack.Enabled = this.m_uCtrlSearchRecoveryPoint.GoBackButtonState;
                this.m_miForward.Enabled = m_uCtrlSearchRecoveryPoint.GoForwardButtonState;
            }
        }

        /// <summary>
        /// Maps a sort column to exactly one checked Arrange By item: 0 file name, 1 size, 2 date,
        /// 3 folder. Any other value leaves the checks unchanged. Called by both controls' events
        /// and after each view switch.
        /// </summary>
        private void Control_SortOrderChanged(int sortItem)
        {
            if (sortItem == 0)
            {
                m_miViewArrangeFile.Checked = true;
                m_miViewArrangeFolder.Checked = false;
                m_miViewArrangeSize.Checked = false;
                m_miViewArrangeDate.Checked = false;
            }
            else if (sortItem == 3)
            {
                m_miViewArrangeFile.Checked = false;
                m_miViewArrangeFolder.Checked = true;
                m_miViewArrangeSize.Checked = false;
                m_miViewArrangeDate.Checked = false;
            }
            else if (sortItem == 1)
            {
                m_miViewArrangeFile.Checked = false;
                m_miViewArrangeFolder.Checked = false;
                m_miViewArrangeSize.Checked = true;
                m_miViewArrangeDate.Checked = false;
            }
            else if (sortItem == 2)
            {
                m_miViewArrangeFile.Checked = false;
                m_miViewArrangeFolder.Checked = false;
                m_miViewArrangeSize.Checked = false;
                m_miViewArrangeDate.Checked = true;
            }
        }

        /// <summary>
        /// count is the number of selected items in the recovery-point control. Open needs exactly
        /// one and Recover Files at least one, so 3 selected enables Recover Files but disables
        /// Open. Select All depends only on whether the control holds any file items.
        /// </summary>
        private void m_uCtrlSearchRecoveryPoint_ItemSelected(int count)
        {
            if (count > 0)
            {
                if (count == 1)
                {
                    this.m_OpenLocationMenuItem.Enabled = true;
                }
                else
                {
                    this.m_OpenLocationMenuItem.Enabled = false;
                }
                this.m_menuItemRecoverFiles.Enabled = true;
            }
            else
            {
                this.m_menuItemRecoverFiles.Enabled = false;
                this.m_OpenLocationMenuItem.Enabled = false;
            }

            if (this.m_uCtrlSearchRecoveryPoint.FileItemCount > 0)
            {
                m_menuItemSelectAll.Enabled = true;
            }
            else
            {
                m_menuItemSelectAll.Enabled = false;
            }
        }

        /// <summary>
        /// Public setter for four menu items; unlike UpdateMenu, it does not check which view is
        /// active.
        /// </summary>
        public void EnableLocalFileFolderMenus(bool bEnableOpen, bool bEnableShowVersions, bool bEnableRecoverFiles, bool bEnableDelete)
        {
            m_OpenLocationMenuItem.Enabled = bEnableOpen;
            m_menuItemShowVersions.Enabled = bEnableShowVersions;
            m_menuItemRecoverFiles.Enabled = bEnableRecoverFiles;
            m_menuItemDelete.Enabled = bEnableDelete;
        }

        /// <summary>
        /// Ignores count and only updates Select All; the other file/folder menu states come from
        /// UpdateMenu or EnableLocalFileFolderMenus.
        /// </summary>
        private void m_uCtrlLocalFileFolder_ItemSelected(int count)
        {
            if (m_uCtrlLocalFileFolder.FileItemCount > 0)
            {
                m_menuItemSelectAll.Enabled = true;
            }
            else
            {
                m_menuItemSelectAll.Enabled = false;
            }
        }

        /// <summary>
        /// The null checks cover a close before Load has created the controls. The recovery-point
        /// control dismounts its points before its own closing step, and the brushes are disposed
        /// afterward, with m_bDisposed set so that later DrawItem calls draw nothing.
        /// </summary>
        private void DlgFileFolder_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.m_uCtrlLocalFileFolder != null)
            {
                this.m_uCtrlLocalFileFolder.DlgSearchFiles_FormClosing();
            }

            if (this.m_uCtrlSearchRecoveryPoint != null)
            {
                this.m_uCtrlSearchRecoveryPoint.DismountMyRecoveryPoints();
                this.m_uCtrlSearchRecoveryPoint.FormClosing();
            }

            selectedBrush.Dispose();
            selectedTextBrush.Dispose();
            textBrush.Dispose();
            disabledTextBrush.Dispose();
            selectedNotFocusedBrush.Dispose();
            backgroundBrush.Dispose();

            m_bDisposed = true;
        }

        /// <summary>
        /// Callable from worker threads. Off the UI thread it re-enters itself through Invoke,
        /// which blocks until the label is set, and then returns.
        /// </summary>
        public void SetStatusBarText(string sStatusBarText)
        {
            if (InvokeRequired)
            {
                Invoke(new SetStatusBarTextDelegate(SetStatusBarText), new object[] { sStatusBarText });
                return;
            }
            m_lblStatusBar.Text = sStatusBarText;
        }

        /// <summary>
        /// Recomputes every view-dependent menu state for the given view and does nothing unless
        /// exactly one list entry is selected. The selection handler calls it before updating
        /// m_activeSearch, so it relies only on its argument.
        /// </summary>
        private void UpdateMenu(SearchView searchView)
        {
            if (m_lbxSearchMethods.SelectedItems.Count == 1)
            {
                // File/folder view: Import is enabled and Explore is not, and the all-versions
                // item and its separator are passed true to VProUtils.ShowMenuItem.
                if (searchView == SearchView.SV_LOCAL_FILE_FOLDER)
                {
                    m_miGoto.Enabled = true;
                    m_miBack.Enabled = m_uCtrlLocalFileFolder.GoBackButtonState;
                    m_miForward.Enabled = m_uCtrlLocalFileFolder.GoForwardButtonState;
                    m_ImportMenuItem.Enabled = true;
                    m_menuItemExplore.Enabled = false;
                    m_menuItemShowVersions.Enabled = true;
                    VProUtils.ShowMenuItem(m_ViewMenu, m_ShowAllMenuItem, null, true);
                    VProUtils.ShowMenuItem(m_ViewMenu, m_miViewSeparator1, m_ShowAllMenuItem, true);
                    if (m_uCtrlLocalFileFolder.FileItemCount > 0)
                {
                    m_menuItemSelectAll.Enabled = true;
                }
                else
                {
                    m_menuItemSelectAll.Enabled = false;
                }

                // Open and Show Versions need exactly one selected file, while Delete and Recover
                // Files need at least one; with none selected, all four are disabled.
                if (m_uCtrlLocalFileFolder.FileItemSelectionCount > 0)
                {
                    if (m_uCtrlLocalFileFolder.FileItemSelectionCount == 1)
                    {
                        m_OpenLocationMenuItem.Enabled = true;
                        m_menuItemShowVersions.Enabled = true;
                    }
                    else
                    {
                        m_OpenLocationMenuItem.Enabled = false;
                        m_menuItemShowVersions.Enabled = false;
                    }
                    m_menuItemDelete.Enabled = true;
                    m_menuItemRecoverFiles.Enabled = true;
                }
                else
                {
                    m_OpenLocationMenuItem.Enabled = false;
                    m_menuItemDelete.Enabled = false;
                    m_menuItemRecoverFiles.Enabled = false;
                    m_menuItemShowVersions.Enabled = false;
                }
            }
            else if (searchView == SearchView.SV_RECOVERY_POINT)
            {
                // Recovery-point view: Import, Delete and Show Versions are turned off and Explore
                // and Arrange By turned on, and the all-versions item and its separator are passed
                // false to VProUtils.ShowMenuItem.
                m_miGoto.Enabled = true;
                m_miBack.Enabled = m_uCtrlSearchRecoveryPoint.GoBackButtonState;
                m_miForward.Enabled = m_uCtrlSearchRecoveryPoint.GoForwardButtonState;
                m_ImportMenuItem.Enabled = false;
                m_menuItemViewArrange.Enabled = true;
                m_menuItemExplore.Enabled = true;
                m_menuItemDelete.Enabled = false;
                m_menuItemShowVersions.Enabled = false;
                VProUtils.ShowMenuItem(m_ViewMenu, m_ShowAllMenuItem, null, false);
                VProUtils.ShowMenuItem(m_ViewMenu, m_miViewSeparator1, null, false);
                if (m_uCtrlSearchRecoveryPoint.FileItemCount > 0)
                {
                    m_menuItemSelectAll.Enabled = true;
                }
                else
                {
                    m_menuItemSelectAll.Enabled = false;
                }

                // Same rule as the file view for Open and Recover Files; Delete and Show Versions
                // stay disabled whatever is selected.
                if (m_uCtrlSearchRecoveryPoint.FileItemSelectionCount > 0)
                {
                    if (m_uCtrlSearchRecoveryPoint.FileItemSelectionCount == 1)
                    {
                        m_OpenLocationMenuItem.Enabled = true;
                    }
                    else
                    {
                        m_OpenLocationMenuItem.Enabled = false;
                    }
                    m_menuItemRecoverFiles.Enabled = true;
                }
                else
                {
                    m_OpenLocationMenuItem.Enabled = false;
                    m_menuItemRecoverFiles.Enabled = false;
                }
            }
        }
        }

        /// <summary>
        /// Write-only; sets the check mark on the all-versions item without raising its Click
        /// handler.
        /// </summary>
        public bool CheckShowAll
        {
            set
            {
                m_ShowAllMenuItem.Checked = value;
            }
        }



        #region EVENT HANDLERS

        private void m_ExitMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Routes by list position rather than by m_activeSearch: index 1 goes to the file/folder
        /// control, index 2 to the recovery-point control, and any other index does nothing.
        /// </summary>
        private void m_OpenLocationMenuItem_Click(object sender, System.EventArgs e)
        {
            if (m_lbxSearchMethods.SelectedIndex == 1)
            {
                m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.FILE_OPEN);
            }
            else if (m_lbxSearchMethods.SelectedIndex == 2)
            {
                m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.FILE_OPEN);
            }
        }
        /// <summary>
        /// Import goes only to the file/folder control, and only when that entry is the single
        /// selected one.
        /// </summary>
        private void m_ImportMenuItem_Click(object sender, System.EventArgs e)
        {
            if (m_lbxSearchMethods.SelectedItems.Count == 1)
            {
                if (m_lbxSearchMethods.SelectedIndex == 1)
                {
                    m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.FILE_IMPORT);
                }
            }
        }
        /// <summary>
        /// Requires exactly one selected list entry, then forwards to whichever control
        /// m_activeSearch names.
        /// </summary>
        private void m_menuItemRecoverFiles_Click(object sender, System.EventArgs e)
        {
            if (m_lbxSearchMethods.SelectedItems.Count == 1)
            {
                if (m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
                {
                    m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.TASKS_RECOVER_FILES);
                }
                else if (m_activeSearch == SearchView.SV_RECOVERY_POINT)
                {
                    m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.TASKS_RECOVER_FILES);
                }
            }
        }
        /// <summary>
        /// This handler and the ones below forward their command to whichever control
        /// m_activeSearch names; if it holds any other value, nothing happens.
        /// </summary>
        private void m_menuItemExplore_Click(object sender, System.EventArgs e)
        {
            if (m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
            {
                m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.TASKS_EXPLORE);
            }
            else if (m_activeSearch == SearchView.SV_RECOVERY_POINT)
            {
                m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.TASKS_EXPLORE);
            }
        }
        private void m_menuItemShowVersions_Click(object sender, EventArgs e)
        {
            if (m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
            {
                m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.TASKS_SHOW_VERSIONS);
            }
            else if (m_activeSearch == SearchView.SV_RECOVERY_POINT)
            {
                m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.TASKS_SHOW_VERSIONS);
            }

        }
        private void m_menuItemSelectAll_Click(object sender, System.EventArgs e)
        {
            if (m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
            {
                m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.SELECT_ALL);
            }
            else if (m_activeSearch == SearchView.SV_RECOVERY_POINT)
            {
                m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.SELECT_ALL);
            }
        }
        private void m_menuItemDelete_Click(object sender, System.EventArgs e)
        {
            if (m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
            {
                m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.DELETE);
            }
            else if (m_activeSearch == SearchView.SV_RECOVERY_POINT)
            {
                m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.DELETE);
            }
        }

        /// <summary>
        /// Each Arrange By handler sets the four check marks itself and then forwards the matching
        /// sort command to the active control.
        /// </summary>
        private void m_miViewArrangeFile_Click(object sender, EventArgs e)
        {
            m_miViewArrangeFile.Checked = true;
            m_miViewArrangeFolder.Checked = false;
            m_miViewArrangeDate.Checked = false;
            m_miViewArrangeSize.Checked = false;

            if (m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
            {
                m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.ARRANGE_BY_FILE);
            }
            else if (m_activeSearch == SearchView.SV_RECOVERY_POINT)
            {
                m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.ARRANGE_BY_FILE);
            }
        }
        private void m_miViewArrangeSize_Click(object sender, EventArgs e)
        {
            m_miViewArrangeFile.Checked = false;
            m_miViewArrangeFolder.Checked = false;
            m_miViewArrangeDate.Checked = false;
            m_miViewArrangeSize.Checked = true;

            if (m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
            {
                m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.ARRANGE_BY_SIZE);
            }
            else if (m_activeSearch == SearchView.SV_RECOVERY_POINT)
            {
                m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.ARRANGE_BY_SIZE);
            }
        }
        private void m_miViewArrangeDate_Click(object sender, EventArgs e)
        {
            m_miViewArrangeFile.Checked = false;
            m_miViewArrangeFolder.Checked = false;
            m_miViewArrangeDate.Checked = true;
            m_miViewArrangeSize.Checked = false;

            if (m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
            {
                 m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.ARRANGE_BY_DATETIME);
            }
            else if (m_activeSearch == SearchView.SV_RECOVERY_POINT)
            {
                m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.ARRANGE_BY_DATETIME);
            }
        }
        private void m_miViewArrangeFolder_Click(object sender, EventArgs e)
        {
            m_miViewArrangeFile.Checked = false;
            m_miViewArrangeFolder.Checked = true;
            m_miViewArrangeDate.Checked = false;
            m_miViewArrangeSize.Checked = false;

            if (m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
            {
                m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.ARRANGE_BY_FOLDER);
            }
            else if (m_activeSearch == SearchView.SV_RECOVERY_POINT)
            {
                m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.ARRANGE_BY_FOLDER);
            }
        }
        /// <summary>
        /// Only the file/folder control receives this command; in recovery-point view, UpdateMenu
        /// passes this item false to VProUtils.ShowMenuItem.
        /// </summary>
        private void m_ShowAllMenuItem_Click(object sender, System.EventArgs e)
        {
            if (m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
            {
                m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.VIEW_ALL_VERSIONS);
            }
        }

        private void m_miBack_Click(object sender, EventArgs e)
        {
            if (m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
            {
                m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.GOTO_BACK);
            }
            else if (m_activeSearch == SearchView.SV_RECOVERY_POINT)
            {
                m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.GOTO_BACK);
            }
        }
        private void m_miForward_Click(object sender, System.EventArgs e)
        {
            if (m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
            {
                m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.GOTO_FORWARD);
            }
            else if (m_activeSearch == SearchView.SV_RECOVERY_POINT)
            {
                m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.GOTO_FORWARD);
            }
        }
        private void m_miRefresh_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// With no selection (index -1) or a disabled entry selected, SelectedIndex is advanced by
        /// one, which raises this handler again for the next entry; a disabled file/folder entry at
        /// 1 therefore moves the selection to 2. For a non-header entry the status text is cleared
        /// and, for the two view types, the controls are swapped, menus recomputed, the active view
        /// recorded and the Arrange By checks synced from that control's sort order. Header entries
        /// change nothing.
        /// </summary>
        private void m_lbxSearchMethods_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchMethodLbxItem selectedItem = (SearchMethodLbxItem)m_lbxSearchMethods.SelectedItem;
            if (selectedItem == null || selectedItem.ItemEnabled == false)
            {
                m_lbxSearchMethods.SelectedIndex += 1;
            }
            else if (!selectedItem.IsHeader())
            {
                SetStatusBarText(string.Empty);
                if (selectedItem.ViewType == SearchView.SV_LOCAL_FILE_FOLDER)
                {
                    m_uCtrlSearchRecoveryPoint.Visible = false;
                    m_uCtrlLocalFileFolder.Visible = true;
                    UpdateMenu(SearchView.SV_LOCAL_FILE_FOLDER);
                    m_activeSearch = SearchView.SV_LOCAL_FILE_FOLDER;
                    Control_SortOrderChanged(m_uCtrlLocalFileFolder.getSortOrder());
                }
                else if (selectedItem.ViewType == SearchView.SV_RECOVERY_POINT)
                {
                    m_uCtrlLocalFileFolder.Visible = false;
                    m_uCtrlSearchRecoveryPoint.Visible = true;
                    UpdateMenu(SearchView.SV_RECOVERY_POINT);
                    m_activeSearch = SearchView.SV_RECOVERY_POINT;
                    Control_SortOrderChanged(m_uCtrlSearchRecoveryPoint.getSortOrder());
                }
            }
        }

        /// <summary>
        /// Paints each entry by hand because the list uses OwnerDrawVariable mode. Every branch
        /// first fills the entry with the background brush, starting two pixels above its bounds,
        /// and nothing is drawn at all once FormClosing has disposed the brushes.
        /// </summary>
        private void m_lbxSearchMethods_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (this.m_lbxSearchMethods.Items == null)
                return;

            if (this.m_lbxSearchMethods.Items.Count > 0)
            {
                if (!m_bDisposed)
                {
                    Font textFont = Enterprise.RandomAccessDialog.PageListFont;

                    SearchMethodLbxItem listItem = (SearchMethodLbxItem)m_lbxSearchMethods.Items[e.Index];
                    string strText = listItem.ToString();
                    SizeF size = e.Graphics.MeasureString(strText, textFont);
                    bool isHeader = listItem.IsHeader();

					// Headers get a bold copy of the list font at (X+12, Y+13) and a one-pixel
					// rule across the full client width at Y + textHeight + 15. With textHeight
					// 16, the text ends near Y+29, the rule sits at Y+31, and the header is 46
					// tall. The bold font and pen are created per paint and disposed straight
					// after.
					if (isHeader)
					{
						e.Graphics.FillRectangle(this.backgroundBrush,
												 e.Bounds.Left,
												 e.Bounds.Top - 2,
												 e.Bounds.Width,
												 e.Bounds.Height);

						textFont = new Font(textFont,
											textFont.Style | FontStyle.Bold);

						e.Graphics.DrawString(strText,
											  textFont,
											  textBrush,
											  e.Bounds.X + 12,
											  e.Bounds.Y + 13);
						textFont.Dispose();

						Pen line = new Pen(selectedBrush,
										   1);
						e.Graphics.DrawLine(line,
											new Point(m_lbxSearchMethods.ClientRectangle.Left,
													  e.Bounds.Y + textHeight + 15),
											new Point(m_lbxSearchMethods.ClientRectangle.Right,
													  e.Bounds.Y + textHeight + 15));

						line.Dispose();
					}
					else if (e.Index == 3)
					{
						e.Graphics.FillRectangle(this.backgroundBrush,
												 e.Bounds.Left,
												 e.Bounds.Top - 2,
												 e.Bounds.Width,
												 e.Bounds.Height);

						textFont = new Font(textFont,
											textFont.Style | FontStyle.Bold);

						e.Graphics.DrawString(strText,
											  textFont,
											  textBrush,
											  e.Bounds.X + 12,
											  e.Bounds.Y + 13);
						textFont.Dispose();
					}
					else
					{
						e.Graphics.FillRectangle(this.backgroundBrush,
												 e.Bounds.Left,
												 e.Bounds.Top - 2,
												 e.Bounds.Width,
												 e.Bounds.Height);

						// The highlight covers only the measured text, starting 20 pixels in,
						// rather than the whole row. A focused list uses the highlight fill and
						// text brushes. An unfocused one uses the not-focused fill, with highlight
						// text only when Enterprise.UseSystemColors is set.
						bool isSelected = (((e.State & DrawItemState.Selected) == DrawItemState.Selected) ? true : false);
						if (isSelected)
						{
							Rectangle selectedRect = e.Bounds;
							RectangleF titleRect = new RectangleF(
								new PointF(0 + selectedRect.X + 20, e.Bounds.Y - 2),
												new SizeF(size.Width, size.Height + 2));
							if (m_lbxSearchMethods.Focused)
							{
								e.Graphics.FillRectangle(this.selectedBrush, titleRect);
								e.Graphics.DrawString(strText, textFont,
													 this.selectedTextBrush,
													 e.Bounds.X + 20,
													 e.Bounds.Y - 1);
							}
							else
							{
								e.Graphics.FillRectangle(this.selectedNotFocusedBrush, titleRect);

								if (Enterprise.UseSystemColors)
								{
									e.Graphics.DrawString(strText, textFont,
														 this.selectedTextBrush,
														 e.Bounds.X + 20,
														 e.Bounds.Y - 1);
								}
								else
								{
									e.Graphics.DrawString(strText, textFont,
														 this.textBrush,
														 e.Bounds.X + 20,
														 e.Bounds.Y - 1);
								}
							}
						}
						else
						{
							// Unselected entries use gray text when disabled, which is how the
							// file/folder entry looks when licensing turns it off in Load.
							if (listItem.ItemEnabled)
							{
								e.Graphics.DrawString(strText, textFont,
													 this.textBrush,
													 e.Bounds.X + 20,
													 e.Bounds.Y - 1);
							}
							else
							{
								e.Graphics.DrawString(strText, textFont,
													 this.disabledTextBrush,
													 e.Bounds.X + 20,
													 e.Bounds.Y - 1);
							}
						}
                    }
                }
            }
        }

        /// <summary>
        /// Runs for each entry before it is drawn. The font height is measured once from a sample
        /// string and cached in textHeight. Headers get 30 extra pixels to fit the title and rule,
        /// other entries 3; a measured 15.6 rounds to 16, giving 46 and 19.
        /// </summary>
        private void m_lbxSearchMethods_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (textHeight == -1)
            {
                Font textFont = Enterprise.RandomAccessDialog.PageListFont;
                SizeF size = e.Graphics.MeasureString("TESTString", textFont);
                textHeight = (int)Math.Round(size.Height);
            }

            SearchMethodLbxItem listItem = (SearchMethodLbxItem)m_lbxSearchMethods.Items[e.Index];
            if (listItem.IsHeader())
            {
                e.ItemHeight = textHeight + 30;
            }
            else
            {
                e.ItemHeight = textHeight + 3;
            }
        }

        /// <summary>
        /// Opens the user-assistance dialog modally, owned by this form.
        /// </summary>
        private void m_ProgramHelpMenuItem_Click(object sender, System.EventArgs e)
        {
            DlgUserAssistance dlg = new DlgUserAssistance();
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Opens this dialog's help topic by its page name.
        /// </summary>
        private void m_DialogHelpMenuItem_Click(object sender, System.EventArgs e)
        {
            ProtectorUtils.DisplayHelp("RecoverMyFiles.htm");
        }
        #endregion

        #endregion

		#region Dispose

		/// <summary>
		/// Only the designer container is released here; the brushes are released in the
		/// FormClosing handler.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		#pragma warning disable 1591
		/// <summary>
		/// Builds the menu tree, panels and list box and attaches the Load and FormClosing
		/// handlers. The list's OwnerDrawVariable mode is what makes MeasureItem and DrawItem run.
		/// The menu texts set here are overwritten by LoadStrings, which the constructor calls
		/// afterward.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgFileFolder));
            this.m_baseMenu = new Alvovio.UI.Controls.MenuStatusStrip();
            this.m_FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_OpenLocationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ImportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ShowAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miViewSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemViewArrange = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miViewArrangeFile = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miViewArrangeSize = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miViewArrangeDate = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miViewArrangeFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miGoto = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miBack = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miForward = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_miRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemRecoverFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemExplore = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemShowVersions = new System.Windows.Forms.ToolStripMenuItem();
            this.m_HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ProgramHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DialogHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.m_lblStatusBar = new System.Windows.Forms.Label();
            this.m_pnlSelector = new System.Windows.Forms.Panel();
            this.m_lbxSearchMethods = new System.Windows.Forms.ListBox();
            this.m_pnlView = new System.Windows.Forms.Panel();
            this.m_btnHiddenCancel = new System.Windows.Forms.Button();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_baseMenu.SuspendLayout();
            this.m_pnlSelector.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnHiddenCancel);
            this.BaseButtonBar.Controls.Add(this.m_lblStatusBar);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 521);
            this.BaseButtonBar.Size = new System.Drawing.Size(853, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_pnlView);
            this.ContentArea.Controls.Add(this.m_pnlSelector);
            this.ContentArea.Controls.Add(this.m_baseMenu);
            this.ContentArea.Size = new System.Drawing.Size(853, 521);
            // 
            // m_baseMenu
            // 
            this.m_baseMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_baseMenu.BackgroundImage")));
            this.m_baseMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_baseMenu.HideItemsDirection = Alvovio.UI.Controls.MenuStatusStrip.HideItemsDirectionStyle.MenuItems;
            this.m_baseMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_FileMenu,
            this.m_menuItemEdit,
            this.m_ViewMenu,
            this.m_ToolsMenu,
            this.m_HelpMenu});
            this.m_baseMenu.Location = new System.Drawing.Point(0, 0);
            this.m_baseMenu.Name = "m_baseMenu";
            this.m_baseMenu.Size = new System.Drawing.Size(853, 24);
            this.m_baseMenu.TabIndex = 102;
            // 
            // m_FileMenu
            // 
            this.m_FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_OpenLocationMenuItem,
            this.m_ImportMenuItem,
            this.menuItem4,
            this.m_ExitMenuItem});
            this.m_FileMenu.Name = "m_FileMenu";
            this.m_FileMenu.Size = new System.Drawing.Size(39, 20);
            this.m_FileMenu.Text = "*File";
            // 
            // m_OpenLocationMenuItem
            // 
            this.m_OpenLocationMenuItem.Enabled = false;
            this.m_OpenLocationMenuItem.Name = "m_OpenLocationMenuItem";
            this.m_OpenLocationMenuItem.Size = new System.Drawing.Size(136, 22);
            this.m_OpenLocationMenuItem.Text = "*Open...";
            this.m_OpenLocationMenuItem.Click += new System.EventHandler(this.m_OpenLocationMenuItem_Click);
            // 
            // m_ImportMenuItem
            // 
            this.m_ImportMenuItem.Name = "m_ImportMenuItem";
            this.m_ImportMenuItem.Size = new System.Drawing.Size(136, 22);
            this.m_ImportMenuItem.Text = "*Import Data";
            this.m_ImportMenuItem.Click += new System.EventHandler(this.m_ImportMenuItem_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Name = "menuItem4";
            this.menuItem4.Size = new System.Drawing.Size(133, 6);
            // 
            // m_ExitMenuItem
            // 
            this.m_ExitMenuItem.Name = "m_ExitMenuItem";
            this.m_ExitMenuItem.Size = new System.Drawing.Size(136, 22);
            this.m_ExitMenuItem.Text = "*Exit";
            this.m_ExitMenuItem.Click += new System.EventHandler(this.m_ExitMenuItem_Click);
            // 
            // m_menuItemEdit
            // 
            this.m_menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemSelectAll,
            this.menuItem3,
            this.m_menuItemDelete});
            this.m_menuItemEdit.Name = "m_menuItemEdit";
            this.m_menuItemEdit.Size = new System.Drawing.Size(41, 20);
            this.m_menuItemEdit.Text = "*Edit";
            // 
            // m_menuItemSelectAll
            // 
            this.m_menuItemSelectAll.Enabled = false;
            this.m_menuItemSelectAll.Name = "m_menuItemSelectAll";
            this.m_menuItemSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.m_menuItemSelectAll.Size = new System.Drawing.Size(160, 22);
            this.m_menuItemSelectAll.Text = "*Select All";
            this.m_menuItemSelectAll.Click += new System.EventHandler(this.m_menuItemSelectAll_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Name = "menuItem3";
            this.menuItem3.Size = new System.Drawing.Size(157, 6);
            // 
            // m_menuItemDelete
            // 
            this.m_menuItemDelete.Enabled = false;
            this.m_menuItemDelete.Name = "m_menuItemDelete";
            this.m_menuItemDelete.Size = new System.Drawing.Size(160, 22);
            this.m_menuItemDelete.Text = "*Delete";
            this.m_menuItemDelete.Click += new System.EventHandler(this.m_menuItemDelete_Click);
            // 
            // m_ViewMenu
            // 
            this.m_ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ShowAllMenuItem,
            this.m_miViewSeparator1,
            this.m_menuItemViewArrange,
            this.m_miGoto,
            this.toolStripSeparator1,
            this.m_miRefresh});
            this.m_ViewMenu.Name = "m_ViewMenu";
            this.m_ViewMenu.Size = new System.Drawing.Size(46, 20);
            this.m_ViewMenu.Text = "*View";
            // 
            // m_ShowAllMenuItem
            // 
            this.m_ShowAllMenuItem.Name = "m_ShowAllMenuItem";
            this.m_ShowAllMenuItem.Size = new System.Drawing.Size(180, 22);
            this.m_ShowAllMenuItem.Text = "*View All File Versions";
            this.m_ShowAllMenuItem.Click += new System.EventHandler(this.m_ShowAllMenuItem_Click);
            // 
            // m_miViewSeparator1
            // 
            this.m_miViewSeparator1.Name = "m_miViewSeparator1";
            this.m_miViewSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // m_menuItemViewArrange
            // 
            this.m_menuItemViewArrange.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_miViewArrangeFile,
            this.m_miViewArrangeSize,
            this.m_miViewArrangeDate,
            this.m_miViewArrangeFolder});
            this.m_menuItemViewArrange.Name = "m_menuItemViewArrange";
            this.m_menuItemViewArrange.Size = new System.Drawing.Size(180, 22);
            this.m_menuItemViewArrange.Text = "*Arrange By";
            // 
            // m_miViewArrangeFile
            // 
            this.m_miViewArrangeFile.Checked = true;
            this.m_miViewArrangeFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_miViewArrangeFile.Name = "m_miViewArrangeFile";
            this.m_miViewArrangeFile.Size = new System.Drawing.Size(139, 22);
            this.m_miViewArrangeFile.Text = "*File name";
            this.m_miViewArrangeFile.Click += new System.EventHandler(this.m_miViewArrangeFile_Click);
            // 
            // m_miViewArrangeSize
            // 
            this.m_miViewArrangeSize.Name = "m_miViewArrangeSize";
            this.m_miViewArrangeSize.Size = new System.Drawing.Size(139, 22);
            this.m_miViewArrangeSize.Text = "*Size";
            this.m_miViewArrangeSize.Click += new System.EventHandler(this.m_miViewArrangeSize_Click);
            // 
            // m_miViewArrangeDate
            // 
            this.m_miViewArrangeDate.Name = "m_miViewArrangeDate";
            this.m_miViewArrangeDate.Size = new System.Drawing.Size(139, 22);
            this.m_miViewArrangeDate.Text = "*Date";
            this.m_miViewArrangeDate.Click += new System.EventHandler(this.m_miViewArrangeDate_Click);
            // 
            // m_miViewArrangeFolder
            // 
            this.m_miViewArrangeFolder.Name = "m_miViewArrangeFolder";
            this.m_miViewArrangeFolder.Size = new System.Drawing.Size(139, 22);
            this.m_miViewArrangeFolder.Text = "*Folder name";
            this.m_miViewArrangeFolder.Click += new System.EventHandler(this.m_miViewArrangeFolder_Click);
            // 
            // m_miGoto
            // 
            this.m_miGoto.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_miBack,
            this.m_miForward});
            this.m_miGoto.Name = "m_miGoto";
            this.m_miGoto.Size = new System.Drawing.Size(180, 22);
            this.m_miGoto.Text = "*Go To";
            // 
            // m_miBack
            // 
            this.m_miBack.Name = "m_miBack";
            this.m_miBack.Size = new System.Drawing.Size(119, 22);
            this.m_miBack.Text = "*Back";
            this.m_miBack.Click += new System.EventHandler(this.m_miBack_Click);
            // 
            // m_miForward
            // 
            this.m_miForward.Name = "m_miForward";
            this.m_miForward.Size = new System.Drawing.Size(119, 22);
            this.m_miForward.Text = "*Forward";
            this.m_miForward.Click += new System.EventHandler(this.m_miForward_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // m_miRefresh
            // 
            this.m_miRefresh.Name = "m_miRefresh";
            this.m_miRefresh.Size = new System.Drawing.Size(180, 22);
            this.m_miRefresh.Text = "*Refresh";
            this.m_miRefresh.Click += new System.EventHandler(this.m_miRefresh_Click);
            // 
            // m_ToolsMenu
            // 
            this.m_ToolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemRecoverFiles,
            this.m_menuItemExplore,
            this.m_menuItemShowVersions});
            this.m_ToolsMenu.Name = "m_ToolsMenu";
            this.m_ToolsMenu.Size = new System.Drawing.Size(49, 20);
            this.m_ToolsMenu.Text = "*Tools";
            // 
            // m_menuItemRecoverFiles
            // 
            this.m_menuItemRecoverFiles.Enabled = false;
            this.m_menuItemRecoverFiles.Name = "m_menuItemRecoverFiles";
            this.m_menuItemRecoverFiles.Size = new System.Drawing.Size(155, 22);
            this.m_menuItemRecoverFiles.Text = "*Recover Files...";
            this.m_menuItemRecoverFiles.Click += new System.EventHandler(this.m_menuItemRecoverFiles_Click);
            // 
            // m_menuItemExplore
            // 
            this.m_menuItemExplore.Name = "m_menuItemExplore";
            this.m_menuItemExplore.Size = new System.Drawing.Size(155, 22);
            this.m_menuItemExplore.Text = "*Explore";
            this.m_menuItemExplore.Click += new System.EventHandler(this.m_menuItemExplore_Click);
            // 
            // m_menuItemShowVersions
            // 
            this.m_menuItemShowVersions.Name = "m_menuItemShowVersions";
            this.m_menuItemShowVersions.Size = new System.Drawing.Size(155, 22);
            this.m_menuItemShowVersions.Text = "*Show versions";
            this.m_menuItemShowVersions.Click += new System.EventHandler(this.m_menuItemShowVersions_Click);
            // 
            // m_HelpMenu
            // 
            this.m_HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ProgramHelpMenuItem,
            this.m_DialogHelpMenuItem});
            this.m_HelpMenu.Name = "m_HelpMenu";
            this.m_HelpMenu.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.m_HelpMenu.Size = new System.Drawing.Size(45, 20);
            this.m_HelpMenu.Text = "*Help";
            // 
            // m_ProgramHelpMenuItem
            // 
            this.m_ProgramHelpMenuItem.Name = "m_ProgramHelpMenuItem";
            this.m_ProgramHelpMenuItem.Size = new System.Drawing.Size(155, 22);
            this.m_ProgramHelpMenuItem.Text = "*Program Help";
            this.m_ProgramHelpMenuItem.Click += new System.EventHandler(this.m_ProgramHelpMenuItem_Click);
            // 
            // m_DialogHelpMenuItem
            // 
            this.m_DialogHelpMenuItem.Name = "m_DialogHelpMenuItem";
            this.m_DialogHelpMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.m_DialogHelpMenuItem.Size = new System.Drawing.Size(155, 22);
            this.m_DialogHelpMenuItem.Text = "*Dialog Help";
            this.m_DialogHelpMenuItem.Click += new System.EventHandler(this.m_DialogHelpMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "RecoverFile32x32.gif");
            this.imageList1.Images.SetKeyName(1, "RecoverComputer32x32.gif");
            // 
            // m_lblStatusBar
            // 
            this.m_lblStatusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblStatusBar.AutoEllipsis = true;
            this.BaseButtonBar.SetAutoResize508Label(this.m_lblStatusBar, true);
            this.m_lblStatusBar.BackColor = System.Drawing.Color.Transparent;
            this.m_lblStatusBar.Location = new System.Drawing.Point(3, 14);
            this.m_lblStatusBar.Name = "m_lblStatusBar";
            this.m_lblStatusBar.Size = new System.Drawing.Size(847, 16);
            this.m_lblStatusBar.TabIndex = 28;
            // 
            // m_pnlSelector
            // 
            this.m_pnlSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.m_pnlSelector.Controls.Add(this.m_lbxSearchMethods);
            this.m_pnlSelector.Location = new System.Drawing.Point(0, 24);
            this.m_pnlSelector.Margin = new System.Windows.Forms.Padding(7);
            this.m_pnlSelector.Name = "m_pnlSelector";
            this.m_pnlSelector.Size = new System.Drawing.Size(180, 497);
            this.m_pnlSelector.TabIndex = 104;
            // 
            // m_lbxSearchMethods
            // 
            this.m_lbxSearchMethods.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbxSearchMethods.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_lbxSearchMethods.FormattingEnabled = true;
            this.m_lbxSearchMethods.HorizontalScrollbar = true;
            this.m_lbxSearchMethods.ItemHeight = 14;
            this.m_lbxSearchMethods.Location = new System.Drawing.Point(15, 15);
            this.m_lbxSearchMethods.Name = "m_lbxSearchMethods";
            this.m_lbxSearchMethods.Size = new System.Drawing.Size(153, 467);
            this.m_lbxSearchMethods.TabIndex = 0;
            this.m_lbxSearchMethods.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.m_lbxSearchMethods_DrawItem);
            this.m_lbxSearchMethods.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.m_lbxSearchMethods_MeasureItem);
            this.m_lbxSearchMethods.SelectedIndexChanged += new System.EventHandler(this.m_lbxSearchMethods_SelectedIndexChanged);
            // 
            // m_pnlView
            // 
            this.m_pnlView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlView.Location = new System.Drawing.Point(185, 24);
            this.m_pnlView.Name = "m_pnlView";
            this.m_pnlView.Size = new System.Drawing.Size(668, 497);
            this.m_pnlView.TabIndex = 105;
            // 
            // m_btnHiddenCancel
            // 
            this.m_btnHiddenCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnHiddenCancel.Location = new System.Drawing.Point(-1000, 10);
            this.m_btnHiddenCancel.Name = "m_btnHiddenCancel";
            this.m_btnHiddenCancel.Size = new System.Drawing.Size(75, 23);
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnHiddenCancel, true);
            this.m_btnHiddenCancel.TabIndex = 29;
            this.m_btnHiddenCancel.TabStop = false;
            this.m_btnHiddenCancel.Text = "*Cancel";
            this.m_btnHiddenCancel.UseVisualStyleBackColor = true;
            // 
            // DlgFileFolder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnHiddenCancel;
            this.ClientSize = new System.Drawing.Size(853, 561);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "DlgFileFolder";
            this.Text = "*Recover My Files";
            this.Load += new System.EventHandler(this.DlgFileFolder_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolder_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.m_baseMenu.ResumeLayout(false);
            this.m_baseMenu.PerformLayout();
            this.m_pnlSelector.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#pragma warning restore 1591
		#endregion
    }
}
