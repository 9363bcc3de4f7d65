/*
 * Searches the file and folder backups and lists the backed-up files found in a ListView.
 * NewSearch turns the typed text and the mode combo into a RestoreSelector, appends it to
 * m_alHistory and moves m_iHistoryPos to it. RunCurrentSearch runs the entry at that position, so
 * Back, Forward, Refresh and the all-versions toggle re-run a stored entry rather than reading the
 * text box again. After each run the view reports the hit count through the status delegate and
 * raises NavigationButtonStateChanged and ItemSelected. Recover and delete act on the current
 * selection, and delete runs the search again afterwards.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using FileBackup;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// File and folder view of the Recover My Files dialog: searches the file and folder backups
	/// by file name or by folder, lists the backed-up files found (only the newest version of each
	/// file unless all versions are asked for) and recovers or deletes the selected ones. Each
	/// search is kept, so Back and Forward step through the earlier ones.
	/// </summary>
	public class UCtrlSearchLocalFileFolder : SymUserControl
	{
		/// <summary>
		/// Chosen from the combo's index in NewSearch: index 1 is folder, and any other index is
		/// name.
		/// </summary>
		public enum SearchMode
		{
			name,
			folder
		}

		public delegate void ItemSelectionHandler(int count);
		public delegate void SortOrderChangeHandler(int sortItem);

		/// <summary>
		/// Raised with the number of selected rows after each search run and on every selection
		/// change.
		/// </summary>
		public event ItemSelectionHandler ItemSelected;
		/// <summary>
		/// Raised by Arrange with the new sort order value, 0 to 3.
		/// </summary>
		public event SortOrderChangeHandler SortOrderChanged;
		/// <summary>
		/// Raised at the end of every search run, since a run may follow a move through the
		/// history.
		/// </summary>
		public event EventHandler NavigationButtonStateChanged;

		/// <summary>
		/// Most files one search lists.
		/// </summary>
		private const uint MAX_SEARCH_RESULTS = 5000;

		private VProConnection m_Connection;
		private DlgFileFolder.SetStatusBarTextDelegate m_StatusBarTextDelegate;
		/// <summary>
		/// Searches in the order they were started; each entry is a SearchQueueItem.
		/// </summary>
		private ArrayList m_alHistory = new ArrayList();
		/// <summary>
		/// Index of the shown entry in m_alHistory; it is -1 until the first search and again after
		/// the dialog closes.
		/// </summary>
		private int m_iHistoryPos = -1;
		/// <summary>
		/// RunCurrentSearch reads this on every run, so toggling it changes how any history entry
		/// is listed.
		/// </summary>
		private bool m_bShowAll = false;
		/// <summary>
		/// Last value passed to Arrange; it stays 0 until an arrange command arrives.
		/// </summary>
		private int m_iSortOrder = 0;

		private System.ComponentModel.IContainer components = null;
		private Label m_lSearchFor;
		private TextBox m_tbSearch;
		private ComboBox m_cbxMode;
		private SymButton m_btnSearch;
		private ListView m_lvFiles;
		private ColumnHeader m_colName;
		private ColumnHeader m_colSize;
		private ColumnHeader m_colDate;
		private ColumnHeader m_colFolder;

		/// <summary>
		/// sFileFolderSearch, when given, is searched for at once.
		/// </summary>
		public UCtrlSearchLocalFileFolder(VProConnection vProConn, string sFileFolderSearch)
		{
			m_Connection = vProConn;
			InitializeComponent();
			// LoadStrings fills the combo's items, so it must run before SelectedIndex is set;
			// setting index 0 on an empty ComboBox throws.
			LoadStrings();
			m_lvFiles.SmallImageList = ImageService.MasterImageList16;
			m_cbxMode.SelectedIndex = 0;
			// A search started here runs before the dialog can set StatusBarTextDelegate and
			// before the control has a parent form, so its status text and menu update are
			// skipped; FileItemCount still gives the hit count.
			if (!String.IsNullOrEmpty(sFileFolderSearch))
			{
				m_tbSearch.Text = sFileFolderSearch;
				NewSearch();
			}
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			m_lSearchFor.Text = StringTable.GetString("UIM_MSG_SEARCH_FOR");
			m_btnSearch.Text = StringTable.GetString("BUTTON_SEARCH");
			m_colName.Text = StringTable.GetString("COL_NAME");
			m_colSize.Text = StringTable.GetString("COL_SIZE");
			m_colDate.Text = StringTable.GetString("COL_EVENTS_DATE");
			m_colFolder.Text = StringTable.GetString("UIM_MSG_FOLDER_NAME");
			m_cbxMode.Items.Clear();
			m_cbxMode.Items.Add(StringTable.GetString("UIM_MSG_FILE_NAME_CONTAINING"));
			m_cbxMode.Items.Add(StringTable.GetString("UIM_MSG_LOOK_IN"));
		}

		#region Properties used by the dialog

		public DlgFileFolder.SetStatusBarTextDelegate StatusBarTextDelegate
		{
			set { m_StatusBarTextDelegate = value; }
		}

		public bool GoBackButtonState
		{
			// With history [A, B, C], Back is enabled at positions 1 and 2.
			get { return m_iHistoryPos > 0; }
		}

		public bool GoForwardButtonState
		{
			// With three entries, Forward is enabled at positions 0 and 1.
			get { return m_iHistoryPos >= 0 && m_iHistoryPos < m_alHistory.Count - 1; }
		}

		public int FileItemCount
		{
			get { return m_lvFiles.Items.Count; }
		}

		public int FileItemSelectionCount
		{
			get { return m_lvFiles.SelectedItems.Count; }
		}

		/// <summary>
		/// 0 file name, 1 size, 2 date, 3 folder.
		/// </summary>
		public int getSortOrder()
		{
			return m_iSortOrder;
		}

		#endregion

		/// <summary>
		/// Carries out a command of the dialog's menus on this view.
		/// </summary>
		public void MenuNotification(DlgFileFolder.UserControlActions action)
		{
			switch (action)
			{
				case DlgFileFolder.UserControlActions.FILE_OPEN:
				case DlgFileFolder.UserControlActions.TASKS_RECOVER_FILES:
					RecoverSelected();
					break;
				case DlgFileFolder.UserControlActions.SELECT_ALL:
					foreach (ListViewItem item in m_lvFiles.Items)
						item.Selected = true;
					break;
				case DlgFileFolder.UserControlActions.DELETE:
					DeleteSelected();
					break;
				// Toggles the flag, mirrors it in the dialog's menu check and lists the current
				// history entry again with the new flag.
				case DlgFileFolder.UserControlActions.VIEW_ALL_VERSIONS:
					m_bShowAll = !m_bShowAll;
					DlgFileFolder dlg = ParentForm as DlgFileFolder;
					if (dlg != null)
						dlg.CheckShowAll = m_bShowAll;
					RunCurrentSearch();
					break;
				case DlgFileFolder.UserControlActions.TASKS_SHOW_VERSIONS:
					ShowVersionsOfSelected();
					break;
				// The first argument is the value that getSortOrder and SortOrderChanged report;
				// the second is the column the comparer sorts on.
				case DlgFileFolder.UserControlActions.ARRANGE_BY_FILE:
					Arrange(0, RestoreFileItem.COLUMN_FILENAME);
					break;
				case DlgFileFolder.UserControlActions.ARRANGE_BY_SIZE:
					Arrange(1, RestoreFileItem.COLUMN_SIZE);
					break;
				case DlgFileFolder.UserControlActions.ARRANGE_BY_DATETIME:
					Arrange(2, RestoreFileItem.COLUMN_DATETIME);
					break;
				case DlgFileFolder.UserControlActions.ARRANGE_BY_FOLDER:
					Arrange(3, RestoreFileItem.COLUMN_FOLDERNAME);
					break;
				// Back and Forward only move the position and keep the history, so stepping
				// forward again re-runs the same entries.
				case DlgFileFolder.UserControlActions.GOTO_BACK:
					if (GoBackButtonState)
					{
						m_iHistoryPos--;
						RunCurrentSearch();
					}
					break;
				case DlgFileFolder.UserControlActions.GOTO_FORWARD:
					if (GoForwardButtonState)
					{
						m_iHistoryPos++;
						RunCurrentSearch();
					}
					break;
				case DlgFileFolder.UserControlActions.REFRESH:
					RunCurrentSearch();
					break;
			}
		}

		/// <summary>
		/// Called by the dialog when it closes; nothing of this view outlives it.
		/// </summary>
		public void DlgSearchFiles_FormClosing()
		{
			// After this, Back and Forward report false, and RunCurrentSearch does nothing until a
			// new search is started.
			m_alHistory.Clear();
			m_iHistoryPos = -1;
		}

		#region Searching

		/// <summary>
		/// A search for the typed text: files whose name contains it, or the files in the folder
		/// it names. It becomes the newest entry of the history.
		/// </summary>
		private void NewSearch()
		{
			// Blank or whitespace-only text starts no search and leaves the history and the
			// listing unchanged.
			string sText = m_tbSearch.Text.Trim();
			if (sText.Length == 0)
				return;

			SearchMode mode = (m_cbxMode.SelectedIndex == 1) ? SearchMode.folder : SearchMode.name;
			RestoreSelector sel = new RestoreSelectorClass();
			// A folder search takes the text as the folder and includes its subfolders; a name
			// search wraps the text in wildcards, so "rep" becomes the pattern "*rep*".
			if (mode == SearchMode.folder)
			{
				sel.Folder = sText;
				sel.IncludeSubFolders = true;
			}
			else
			{
				sel.AddPattern("*" + sText + "*");
			}

			// Searches after the current one are dropped, as in a browser.
			if (m_iHistoryPos < m_alHistory.Count - 1)
				m_alHistory.RemoveRange(m_iHistoryPos + 1, m_alHistory.Count - m_iHistoryPos - 1);
			// Example: with entries [A, B, C] at position 0 after two Backs, RemoveRange(1, 2)
			// leaves [A]; the new entry D gives [A, D] at position 1, and Forward is off.
			m_alHistory.Add(new SearchQueueItem(sel, mode, m_bShowAll, sText));
			m_iHistoryPos = m_alHistory.Count - 1;
			RunCurrentSearch();
		}

		private void RunCurrentSearch()
		{
			// There is nothing to run before the first search or after the dialog closed.
			if (m_iHistoryPos < 0)
				return;
			SearchQueueItem sqi = (SearchQueueItem)m_alHistory[m_iHistoryPos];
			// The list is cleared before searching, so a failed search leaves only the items added
			// before the failure.
			this.Cursor = Cursors.WaitCursor;
			m_lvFiles.BeginUpdate();
			m_lvFiles.Items.Clear();
			try
			{
				FileRestore fr = new FileRestoreClass();
				fr.AddSelector(sqi.GetSelector());
				// Search is capped at MAX_SEARCH_RESULTS before versions are folded, so
				// newest-only listing can show fewer rows than the cap.
				Array results = (Array)fr.Search(MAX_SEARCH_RESULTS);
				// Versions are filtered with the view's current m_bShowAll, not with the flag
				// stored in the history entry.
				foreach (BackedUpFileInfo bfi in ListedVersions(results, m_bShowAll))
				{
					RestoreFileItem item = new RestoreFileItem(bfi);
					item.ShowProperties();
					m_lvFiles.Items.Add(item);
				}
			}
			catch (Exception ex)
			{
				// Any failure in creating the restore object, searching or building items is
				// reported in one error box; EndUpdate and the cursor reset below still run.
				Result res = new Result("ERR_READING_DB_ITEMS");
				VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
			}
			m_lvFiles.EndUpdate();
			this.Cursor = Cursors.Default;

			SetStatusText(m_lvFiles.Items.Count == 0
				? StringTable.GetString("UIM_MSG_SEARCH_FOUND_NOTHING")
				: StringTable.Format("UIM_MSG_X_FILES_FOUND", m_lvFiles.Items.Count));
			if (NavigationButtonStateChanged != null)
				NavigationButtonStateChanged(this, EventArgs.Empty);
			// Clearing the list removed any selection, so listeners get a count of 0 and the
			// selection-dependent menus are disabled.
			RaiseItemSelected();
		}

		/// <summary>
		/// All versions when bShowAll is set; otherwise only the newest version of each file,
		/// a file being its folder and name.
		/// </summary>
		public static ArrayList ListedVersions(Array results, bool bShowAll)
		{
			// A null results array gives an empty list.
			ArrayList alListed = new ArrayList();
			if (results == null)
				return alListed;
			if (bShowAll)
			{
				alListed.AddRange(results);
				return alListed;
			}
			// Keys compare without regard to case, so C:\Docs\a.txt and c:\docs\A.TXT count as one
			// file.
			Hashtable htNewest = new Hashtable(StringComparer.OrdinalIgnoreCase);
			foreach (BackedUpFileInfo bfi in results)
			{
				string sKey = System.IO.Path.Combine(bfi.SrcDirPath, bfi.SrcName);
				BackedUpFileInfo known = htNewest[sKey] as BackedUpFileInfo;
				// A version replaces the stored one only when its SnapTime is strictly greater, so
				// of two versions with equal times the first one met is kept.
				if (known == null || bfi.SnapTime > known.SnapTime)
					htNewest[sKey] = bfi;
			}
			// This pass keeps the order of results: for [a@10, b@5, a@20] the table holds a@20 and
			// b@5, and the output is [b@5, a@20]. The Contains check drops an object that appears
			// twice.
			foreach (BackedUpFileInfo bfi in results)
			{
				if (htNewest.ContainsValue(bfi) && !alListed.Contains(bfi))
					alListed.Add(bfi);
			}
			return alListed;
		}

		private void ShowVersionsOfSelected()
		{
			// Acts only when exactly one row is selected.
			if (m_lvFiles.SelectedItems.Count != 1)
				return;
			RestoreFileItem rfi = (RestoreFileItem)m_lvFiles.SelectedItems[0];
			// This runs a name search on the file's name, so files whose names merely contain it
			// are listed too, each with all its versions; the search is appended to the history.
			m_tbSearch.Text = rfi.FileName;
			m_cbxMode.SelectedIndex = 0;
			m_bShowAll = true;
			DlgFileFolder dlg = ParentForm as DlgFileFolder;
			if (dlg != null)
				dlg.CheckShowAll = true;
			NewSearch();
		}

		#endregion

		#region Recover and delete

		/// <summary>
		/// The destination is asked once for all selected files; they are then restored together.
		/// </summary>
		private void RecoverSelected()
		{
			if (m_lvFiles.SelectedItems.Count == 0)
				return;
			// The destination dialog is seeded with the first selected item only.
			RestoreFileItem first = (RestoreFileItem)m_lvFiles.SelectedItems[0];
			DlgFileFolderRestoreFile dlgDest = new DlgFileFolderRestoreFile(m_Connection, first);
			if (dlgDest.ShowDialog(this) != DialogResult.OK)
				return;

			FileRestore fr = new FileRestoreClass();
			fr.Destination = dlgDest.FolderName;
			RestoreSelectorClass sel = new RestoreSelectorClass();
			// Every selected row is added by backed-up file ID to one selector, so a single
			// restore covers them all.
			foreach (RestoreFileItem rfi in m_lvFiles.SelectedItems)
				sel.AddBackedUpFileId(rfi.FileId);
			fr.AddSelector(sel);

			DlgFileFolderRestoreProgress dlgProgress = new DlgFileFolderRestoreProgress(fr);
			dlgProgress.ShowDialog(this);
			// The singular or plural message is chosen by the selection count; any result other
			// than Success is reported as cancelled.
			SetStatusText(dlgProgress.Success
				? StringTable.GetString(m_lvFiles.SelectedItems.Count == 1 ? "UIM_MSG_FILE_SUCCESSFULLY_RECOVERED" : "UIM_MSG_FILES_SUCCESSFULLY_RECOVERED")
				: StringTable.GetString("UIM_RECOVERY_FFB_CANCELLED"));
		}

		private void DeleteSelected()
		{
			if (m_lvFiles.SelectedItems.Count == 0)
				return;
			// Nothing is deleted unless the user answers Yes.
			if (DialogResult.Yes != AlertDialog.Show(ParentForm, StringTable.GetString("UIM_MSG_CONFIRM_DELETE_FILE_BACKUP_DATA"),
				ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
				return;
			DlgFileFolderDeleteProgress dlg = new DlgFileFolderDeleteProgress(m_lvFiles);
			dlg.ShowDialog(this);
			// The search is run again so the listing reflects what the delete removed.
			RunCurrentSearch();
		}

		#endregion

		private void Arrange(int sortOrder, int column)
		{
			// Assigning ListViewItemSorter makes the ListView sort at once with the new comparer;
			// every order here passes true to it.
			m_iSortOrder = sortOrder;
			m_lvFiles.ListViewItemSorter = new RestoreFileItemComparer(column, true);
			if (SortOrderChanged != null)
				SortOrderChanged(sortOrder);
		}

		private void SetStatusText(string sText)
		{
			// Status text is dropped while no delegate is set.
			if (m_StatusBarTextDelegate != null)
				m_StatusBarTextDelegate(sText);
		}

		private void RaiseItemSelected()
		{
			if (ItemSelected != null)
				ItemSelected(m_lvFiles.SelectedItems.Count);
			DlgFileFolder dlg = ParentForm as DlgFileFolder;
			if (dlg != null)
			{
				int count = m_lvFiles.SelectedItems.Count;
				// The first two flags are on only when exactly one row is selected, and the last
				// two when at least one is.
				dlg.EnableLocalFileFolderMenus(count == 1, count == 1, count > 0, count > 0);
			}
		}

		private void m_btnSearch_Click(object sender, EventArgs e)
		{
			NewSearch();
		}

		private void m_tbSearch_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter starts a search, and marking the key handled keeps the text box from
			// processing it further.
			if (e.KeyCode == Keys.Enter)
			{
				NewSearch();
				e.Handled = true;
			}
		}

		private void m_lvFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			RaiseItemSelected();
		}

		private void m_lvFiles_DoubleClick(object sender, EventArgs e)
		{
			RecoverSelected();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// LoadStrings replaces the texts set here when the constructor runs.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lSearchFor = new Label();
			this.m_tbSearch = new TextBox();
			this.m_cbxMode = new ComboBox();
			this.m_btnSearch = new SymButton();
			this.m_lvFiles = new ListView();
			this.m_colName = new ColumnHeader();
			this.m_colSize = new ColumnHeader();
			this.m_colDate = new ColumnHeader();
			this.m_colFolder = new ColumnHeader();
			this.SuspendLayout();
			// 
			// m_lSearchFor
			// 
			this.m_lSearchFor.AutoSize = true;
			this.m_lSearchFor.Location = new System.Drawing.Point(6, 11);
			this.m_lSearchFor.Name = "m_lSearchFor";
			this.m_lSearchFor.TabIndex = 0;
			this.m_lSearchFor.Text = "*Search for:";
			// 
			// m_cbxMode
			// 
			this.m_cbxMode.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_cbxMode.Location = new System.Drawing.Point(80, 8);
			this.m_cbxMode.Name = "m_cbxMode";
			this.m_cbxMode.Size = new System.Drawing.Size(150, 21);
			this.m_cbxMode.TabIndex = 1;
			// 
			// m_tbSearch
			// 
			this.m_tbSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.m_tbSearch.Location = new System.Drawing.Point(236, 8);
			this.m_tbSearch.Name = "m_tbSearch";
			this.m_tbSearch.Size = new System.Drawing.Size(230, 20);
			this.m_tbSearch.TabIndex = 2;
			this.m_tbSearch.KeyDown += new KeyEventHandler(this.m_tbSearch_KeyDown);
			// 
			// m_btnSearch
			// 
			this.m_btnSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.m_btnSearch.Location = new System.Drawing.Point(472, 6);
			this.m_btnSearch.Name = "m_btnSearch";
			this.m_btnSearch.Size = new System.Drawing.Size(75, 24);
			this.m_btnSearch.TabIndex = 3;
			this.m_btnSearch.Text = "*Search";
			this.m_btnSearch.UseVisualStyleBackColor = false;
			this.m_btnSearch.Click += new EventHandler(this.m_btnSearch_Click);
			// 
			// m_lvFiles
			// 
			this.m_lvFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_lvFiles.Columns.AddRange(new ColumnHeader[] { this.m_colName, this.m_colSize, this.m_colDate, this.m_colFolder });
			this.m_lvFiles.FullRowSelect = true;
			this.m_lvFiles.HideSelection = false;
			this.m_lvFiles.Location = new System.Drawing.Point(6, 36);
			this.m_lvFiles.Name = "m_lvFiles";
			this.m_lvFiles.Size = new System.Drawing.Size(541, 300);
			this.m_lvFiles.TabIndex = 4;
			this.m_lvFiles.UseCompatibleStateImageBehavior = false;
			this.m_lvFiles.View = View.Details;
			this.m_lvFiles.SelectedIndexChanged += new EventHandler(this.m_lvFiles_SelectedIndexChanged);
			this.m_lvFiles.DoubleClick += new EventHandler(this.m_lvFiles_DoubleClick);
			// 
			// m_colName
			// 
			this.m_colName.Text = "*Name";
			this.m_colName.Width = 160;
			// 
			// m_colSize
			// 
			this.m_colSize.Text = "*Size";
			this.m_colSize.TextAlign = HorizontalAlignment.Right;
			this.m_colSize.Width = 80;
			// 
			// m_colDate
			// 
			this.m_colDate.Text = "*Date";
			this.m_colDate.Width = 120;
			// 
			// m_colFolder
			// 
			this.m_colFolder.Text = "*Folder";
			this.m_colFolder.Width = 180;
			// 
			// UCtrlSearchLocalFileFolder
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.m_lvFiles);
			this.Controls.Add(this.m_btnSearch);
			this.Controls.Add(this.m_tbSearch);
			this.Controls.Add(this.m_cbxMode);
			this.Controls.Add(this.m_lSearchFor);
			this.Name = "UCtrlSearchLocalFileFolder";
			this.Size = new System.Drawing.Size(553, 342);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
