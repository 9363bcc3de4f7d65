/*
 * Hosts the advanced console view: a sidebar docked on the left and a tab control filling the
 * rest, with one tab per sub-page for drives, backup jobs and backup history. The constructor only
 * builds the designer layout; the sub-pages, their sidebar task groups and the tabs are all
 * created in the Load handler. Selecting a tab shows that page's task group, hides the others and
 * rebuilds the shared Tasks menu from that page's items, followed by the Options item. Connection
 * and change notifications are forwarded to every entry of m_pages, which stays null until Load
 * has filled it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.VPro.VProUI;
using Alvovio.Resources;


namespace Alvovio.VPro.VProConsole
{
	/// <summary>
	/// Advanced page showing drives, backup jobs and backup history.
	/// </summary> 
	public class PageAdvanced : PageBase
	{

		private IContainer components;

		/// <summary>
		/// Created in InitializeComponent, but its groups and items are only added in
		/// PageAdvanced_Load.
		/// </summary>
		public SymSidebar sbAdvanced;

		private Panel pnlAdvBase;

		private System.Windows.Forms.ImageList m_imageListMain;
		private TabControl tabControl;
		/// <summary>
		/// Ordered drives, jobs, history, which matches both the tab order and cases 0 to 2 in
		/// UpdateSideBarTaskGroup.
		/// </summary>
		protected AdvPageBase[] m_pages;

		// child controls to the tab views
		private AdvPageDrives    volPage;
		private AdvPageJobs      imageJobsPage;
		private AdvPageHistory   imagesPage;

		private SymSidebarGroup drivesTaskGroup;
		private SymSidebarGroup jobsTaskGroup;
		private SymSidebarGroup historyTaskGroup;
		private SymSidebarGroup ViewGroup;
		private System.Windows.Forms.ToolStripMenuItem mnuTasks;
		/// <summary>
		/// Borrowed from MainForm during Load; it stays null when the top-level control is not a
		/// MainForm, and then every Options entry is left out of the Tasks menu.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem mnuItemOptions;

		private AdvPageBase  m_lastSelPage = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required for win forms designer support.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.sbAdvanced = new SymSidebar();
            this.pnlAdvBase = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.m_imageListMain = new System.Windows.Forms.ImageList(this.components);
            this.pnlAdvBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbAdvanced
            // 
            this.sbAdvanced.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.sbAdvanced.Dock = System.Windows.Forms.DockStyle.Left;
            this.sbAdvanced.Location = new System.Drawing.Point(0, 0);
            this.sbAdvanced.Name = "sbAdvanced";
            this.sbAdvanced.SaveSettings = true;
            this.sbAdvanced.SettingsKey = "SymSidebar";
            this.sbAdvanced.Size = new System.Drawing.Size(160, 370);
            this.sbAdvanced.TabIndex = 2;
            // 
            // pnlAdvBase
            // 
            this.pnlAdvBase.Controls.Add(this.tabControl);
            this.pnlAdvBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdvBase.Location = new System.Drawing.Point(160, 0);
            this.pnlAdvBase.Name = "pnlAdvBase";
            this.pnlAdvBase.Size = new System.Drawing.Size(403, 370);
            this.pnlAdvBase.TabIndex = 3;
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(403, 370);
            this.tabControl.TabIndex = 0;
            // 
            // m_imageListMain
            // 
            this.m_imageListMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.m_imageListMain.ImageSize = new System.Drawing.Size(16, 16);
            this.m_imageListMain.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // PageAdvanced
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(563, 370);
            this.Controls.Add(this.pnlAdvBase);
            this.Controls.Add(this.sbAdvanced);
            this.Name = "PageAdvanced";
            this.Text = "PageAdvanced";
            this.Load += new System.EventHandler(this.PageAdvanced_Load);
            ((System.Configuration.IPersistComponentSettings)this.sbAdvanced).LoadComponentSettings();
            this.pnlAdvBase.ResumeLayout(false);
            this.ResumeLayout(false);
		}

		/// <summary>
		/// The Tasks menu passed in is shared with the rest of the window, and this page clears and
		/// refills its drop-down items. The tab handler is attached after InitializeComponent, so
		/// the designer's SelectedIndex = 0 does not fire it.
		/// </summary>
		public PageAdvanced(System.Windows.Forms.Control container, VProConnection vProConn, ToolStripMenuItem menuTasks) : base(container, vProConn)
		{
			this.mnuTasks = menuTasks;
			// initialize Designer
			InitializeComponent();

			// localize strings
			LocalizeString();

			// load resources
			LoadGraphics();

			// hook up event handlers
			this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
		}



        void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Records the selected tab on MainForm's static AdvancedPaneIndex before the sidebar
			// and menu are switched.
			MainForm.AdvancedPaneIndex = tabControl.SelectedIndex;
			UpdateSideBarTaskGroup(this.tabControl.SelectedIndex);
        }

		private void LocalizeString()
		{
			this.Text = StringTable.GetString("TITLE_PAGEADVACED");
		}

		// Loads resources for this page
		private void LoadGraphics()
		{
			// Images are appended in this order, so their positions in m_imageListMain are 0, 1
			// and 2.
			m_imageListMain.Images.Add(ImageService.GetImage(ImageService.Image16.IMAGEACTION_EXPLORE));
			m_imageListMain.Images.Add(ImageService.GetImage(ImageService.Image16.COMMON_ADDNEW));
			m_imageListMain.Images.Add(ImageService.GetImage(ImageService.Image16.SCHEDULE_ACTIVE));
		}

		private void PageAdvanced_Load(object sender, EventArgs e)
		{
			// The returned start time is passed to each later checkpoint, so every debug line is
			// measured from this call.
			DateTime start = ProtectorUtils.OutputDebugInfo("PageAdvanced_Load Start ");
			try
			{
				// Get the option menu item from MainForm
				if (this.TopLevelControl is MainForm) {
					this.mnuItemOptions = ((MainForm) this.TopLevelControl).miOptions2;
				}

				ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 1 ", start);
				this.volPage = new AdvPageDrives(this, m_Connection);
				ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 2 ", start);
				this.pnlAdvBase.Controls.Add(this.volPage);
				// The drives page is the first tab, so it starts as the last selected page.
				this.m_lastSelPage = volPage;

				// setup the drive task list
				this.drivesTaskGroup = sbAdvanced.AddGroup(StringTable.GetString("ADV_TASKS_HEADER"),
					StringTable.GetString("ADV_TASKS_HEADER"));
				// Items are numbered 0 to 8 in the order they are added; each handler belongs to
				// the drives page, not to this class.
				drivesTaskGroup.AddItem(StringTable.GetString("ADV_TASK_ADD_PROTECTION"), null,
					new EventHandler(this.volPage.OnAddProtection), 0);
				drivesTaskGroup.AddItem(StringTable.GetString("ADV_TASK_ONE_TIME_BACKUP"), null,
					new EventHandler(this.volPage.OnOneTimeBackup), 1);
				drivesTaskGroup.AddItem(StringTable.GetString("ADV_TASK_REMOVE_PROTECTION"), null,
					new EventHandler(this.volPage.OnRemoveProtection), 2);
				drivesTaskGroup.AddItem(StringTable.GetString("ADV_TASK_COPY_DRIVE"), null,
					new EventHandler(this.volPage.OnCopyDrive), 3);
				drivesTaskGroup.AddItem(StringTable.GetString("ADV_TASK_RECOVER_DRIVE"), null,
					new EventHandler(this.volPage.OnRecoverDrive), 4);
				drivesTaskGroup.AddItem(StringTable.GetString("ADV_TASK_CUSTOMIZE_STATUS_SETTING"), null,
					new EventHandler(this.volPage.OnCustomizeStatusSetting), 5);
				drivesTaskGroup.AddItem(StringTable.GetString("ADV_TASK_MANAGE_STORAGE"), null,
					new EventHandler(this.volPage.OnManageStorage), 6);
				drivesTaskGroup.AddItem(StringTable.GetString("ADV_TASK_SAVE_FILE"), null,
					new EventHandler(this.volPage.OnSaveFile), 7);

				// The returned item is kept only so that it can be hidden; it stays in the group
				// but is not shown.
				SymSidebarItem forget = drivesTaskGroup.AddItem(
					StringTable.GetString("ADV_TASK_FORGET_DRIVE"), null,
					new EventHandler(this.volPage.OnForget), 8);
				forget.Visible = false;

				// Each sub-page is given its own task group.
				this.volPage.TaskGroup = drivesTaskGroup;

				ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 3 ", start);
				// create the Images jobs page and add it to the tab control
				this.imageJobsPage = new AdvPageJobs(this, m_Connection);
				this.pnlAdvBase.Controls.Add(this.imageJobsPage);

				// setup the jobs task list
				this.jobsTaskGroup = sbAdvanced.AddGroup(StringTable.GetString("ADV_TASKS_HEADER"),
					StringTable.GetString("ADV_TASKS_HEADER"));
				jobsTaskGroup.AddItem(StringTable.GetString("ADV_TASK_BACK_UP_NOW"), null,
					new EventHandler(this.imageJobsPage.m_BackupNowContextMenuItem_Click), 0);
				jobsTaskGroup.AddItem(StringTable.GetString("ADV_TASK_RUN_BACKUP_WITH_OPTIONS"), null,
					new EventHandler(this.imageJobsPage.miBackUpWithOptions_Click), 1);
				jobsTaskGroup.AddItem(StringTable.GetString("ADV_TASK_EDIT_SCHEDULE"), null,
					new EventHandler(this.imageJobsPage.m_ChangeScheduleMenuItem_Click), 2);
				jobsTaskGroup.AddItem(StringTable.GetString("ADV_TASK_EDIT_SETTINGS"), null,
					new EventHandler(this.imageJobsPage.m_EditJobMenuItem_Click), 3);
				jobsTaskGroup.AddItem(StringTable.GetString("ADV_TASK_EDIT_OFFSITE"), null,
					new EventHandler(this.imageJobsPage.m_EditOffsiteMenuItem_Click), 4);
				jobsTaskGroup.AddItem(StringTable.GetString("ADV_TASK_DEFINE_NEW_BACKUP"), null,
					new EventHandler(this.imageJobsPage.m_CreateJobMenuItem_Click), 5);
				jobsTaskGroup.AddItem(StringTable.GetString("ADV_TASK_REMOVE_BACKUP"), null,
					new EventHandler(this.imageJobsPage.m_DeleteJobMenuItem_Click), 6);
				jobsTaskGroup.AddItem(StringTable.GetString("ADV_TASK_DISABLE_BACKUP"), null,
					new EventHandler(this.imageJobsPage.m_DisableContextMenuItem_Click), 7);
				jobsTaskGroup.AddItem(StringTable.GetString("ADV_TASK_SAVE_FILE"), null,
					new EventHandler(this.imageJobsPage.OnSaveFile), 8);

				// Only the drives group starts visible because tab 0 is selected first; the jobs
				// and history groups are shown only when their tab is selected.
				jobsTaskGroup.Visible = false;
				this.imageJobsPage.TaskGroup = jobsTaskGroup;

				ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 4 ", start);
				// Create the images page and add it to the tab control
				this.imagesPage = new AdvPageHistory(this, m_Connection);
				this.pnlAdvBase.Controls.Add(this.imagesPage);

				// setup the images task list
				this.historyTaskGroup = sbAdvanced.AddGroup(StringTable.GetString("ADV_TASKS_HEADER"),
					StringTable.GetString("ADV_TASKS_HEADER"));
				// History items take their numbers from the page's TASK_ fields rather than from
				// literals.
				historyTaskGroup.AddItem(StringTable.GetString("ADV_TASK_RECOVER_DRIVE"), null,
					new EventHandler(this.imagesPage.OnRecoverDrive), this.imagesPage.TASK_RECOVER_DRIVE);
				historyTaskGroup.AddItem(StringTable.GetString("ADV_TASK_RECOVER_FF"), null,
					new EventHandler(this.imagesPage.OnRecoverFiles), this.imagesPage.TASK_RECOVER_FILES);
				historyTaskGroup.AddItem(StringTable.GetString("ADV_TASK_EXPLORE"), null,
					new EventHandler(this.imagesPage.OnExplore), this.imagesPage.TASK_EXPLORE);
				historyTaskGroup.AddItem(StringTable.GetString("ADV_TASK_ARCHIVE"), null,
					new EventHandler(this.imagesPage.OnArchive), this.imagesPage.TASK_ARCHIVE);
				// The convert item is added only when the history page reports its task number as
				// something other than -1.
				if (this.imagesPage.TASK_CONVERT_VIRTUAL_DISK  != -1) {
					historyTaskGroup.AddItem(StringTable.GetString("ADV_TASK_CONVERT"), null,
						new EventHandler(this.imagesPage.OnConvertToVirtualDisk), this.imagesPage.TASK_CONVERT_VIRTUAL_DISK);
				}
				historyTaskGroup.AddItem(StringTable.GetString("ADV_TASK_MANAGE_STORAGE"), null,
					new EventHandler(this.imagesPage.OnManageStorage), this.imagesPage.TASK_MANAGE_STORAGE);
				historyTaskGroup.AddItem(StringTable.GetString("ADV_TASK_SAVE_FILE"), null,
					new EventHandler(this.imagesPage.OnSaveHistoryFile), this.imagesPage.TASK_HISTORY_FILE_SAVE);

				historyTaskGroup.Visible = false;
				this.imagesPage.TaskGroup = historyTaskGroup;
				// Called only after TaskGroup has been assigned, so the page can set its initial
				// menu state with its group in place.
				imagesPage.SetInitialMenuState();

				// The view group is never hidden by UpdateSideBarTaskGroup, so it stays visible on
				// every tab. Its handlers are methods of this class.
				this.ViewGroup = sbAdvanced.AddGroup(StringTable.GetString("ADV_VIEW_HEADER"),
					StringTable.GetString("ADV_VIEWS_HEADER"));
				ViewGroup.AddItem(StringTable.GetString("ADV_VIEW_PROGRESS_AND_PERFORMANCE"), null,
					new EventHandler(this.OnSelectProgress), null);
				ViewGroup.AddItem(StringTable.GetString("UIM_TITLE_EVENT_LOG"), null,
					new EventHandler(this.OnSelectEvent), null);

				ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 5 ", start);
				// intialize the page controls array
				this.m_pages = new AdvPageBase[3] {this.volPage, this.imageJobsPage, this.imagesPage};


				// Adding a page to the new TabPage moves it out of pnlAdvBase, because a WinForms
				// control has only one parent. Initialized is set last, after the connection,
				// parent and docking are in place.
				foreach (AdvPageBase page in this.m_pages) {
					// connection
					page.Connection = this.m_Connection;

					// add to tabcontrol
					TabPage newTabPage = new TabPage();
					newTabPage.Controls.Add(page);
					newTabPage.Text = page.Title;
					this.tabControl.TabPages.Add(newTabPage);
					page.Dock = DockStyle.Fill;
					page.Initialized = true;
				}

				ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 6 ", start);
				// by default, get the first tasks sub menu
				this.mnuTasks.DropDownItems.Clear();
				this.volPage.SetTaskMenuItems(this.mnuTasks);
				if (mnuItemOptions != null) {
					this.mnuTasks.DropDownItems.Add(new ToolStripSeparator());
					this.mnuTasks.DropDownItems.Add(this.mnuItemOptions);
				}
			} catch (System.Exception)
                {
                    // errors are ignored
                }
			// Runs even when the try block threw, because the catch swallows the exception.
			ProtectorUtils.OutputDebugInfo("PageAdvanced_Load End ", start);
		}


		/// <summary>
		/// Gets the delegate that was started from the AsyncResult, returns if it is not a
		/// MethodInvoker, and otherwise calls EndInvoke to finish the call. Any exception,
		/// including one raised by the called method, is discarded.
		/// </summary>
		private void EndInvokeCallBack(IAsyncResult ar) {
			try {
				MethodInvoker mi = (ar as System.Runtime.Remoting.Messaging.AsyncResult).AsyncDelegate as MethodInvoker;
				if (mi == null)
					return;

				mi.EndInvoke(ar);
			} catch {}
		}

		/// <summary>
		/// volPage is null until Load runs, so calls made before then do nothing.
		/// </summary>
		public void UpdateVisibleDrives(bool showHiddenDrives) {
			if (this.volPage != null) {
				this.volPage.UpdateVisibleDrives(showHiddenDrives);
			}
		}

		public void AddComputerNodeChangeHandlers(VProConnection vProConn)
		{
			if (this.m_pages != null) {
				foreach (AdvPageBase page in this.m_pages) {
					page.AddComputerNodeChangeHandlers(vProConn);
				}
			}
		}

		public void RemoveComputerNodeChangeHandlers(VProConnection vProConn)
		{
			if (this.m_pages != null) {
				foreach (AdvPageBase page in this.m_pages) {
					page.RemoveComputerNodeChangeHandlers(vProConn);
				}
			}
		}

		/// <summary>
		/// The items are copied into an ArrayList first. Adding a ToolStripItem to another
		/// collection removes it from srcMenu.Items, so enumerating that collection directly would
		/// change it during the loop.
		/// </summary>
		private void CopyMenuItems(ContextMenuStrip srcMenu) {
			this.mnuTasks.DropDownItems.Clear();
			foreach (ToolStripMenuItem menuItem in new ArrayList(srcMenu.Items)) {
				this.mnuTasks.DropDownItems.Add(menuItem);
			}
		}

		/// <summary>
		/// Each case clears the Tasks menu and refills it from the matching page, then shows only
		/// that page's task group. For example, index 1 gives the jobs page's TaskMenuItems, a
		/// separator and Options, with only jobsTaskGroup visible. Case 3 gives Options without a
		/// separator and hides all three groups, and any other index leaves the menu and groups
		/// unchanged.
		/// </summary>
		private void UpdateSideBarTaskGroup(int index) {
            int selectedTab = index;

			switch (selectedTab) {
				case 0:
					this.mnuTasks.DropDownItems.Clear();
					this.volPage.SetTaskMenuItems(this.mnuTasks);
					if (mnuItemOptions != null) {
						this.mnuTasks.DropDownItems.Add(new ToolStripSeparator());
						this.mnuTasks.DropDownItems.Add(this.mnuItemOptions);
					}
					this.drivesTaskGroup.Visible = true;
					this.jobsTaskGroup.Visible = false;
					this.historyTaskGroup.Visible = false;
					break;
				case 1:
					this.mnuTasks.DropDownItems.Clear();
					this.mnuTasks.DropDownItems.AddRange(this.imageJobsPage.TaskMenuItems);
					if (mnuItemOptions != null) {
						this.mnuTasks.DropDownItems.Add(new ToolStripSeparator());
						this.mnuTasks.DropDownItems.Add(this.mnuItemOptions);
					}
					this.drivesTaskGroup.Visible = false;
					this.jobsTaskGroup.Visible = true;
					this.historyTaskGroup.Visible = false;
					break;
				case 2:
					this.mnuTasks.DropDownItems.Clear();
					this.mnuTasks.DropDownItems.AddRange(this.imagesPage.TaskMenuItems);
					if (mnuItemOptions != null) {
						this.mnuTasks.DropDownItems.Add(new ToolStripSeparator());
						this.mnuTasks.DropDownItems.Add(this.mnuItemOptions);
					}
					this.drivesTaskGroup.Visible = false;
					this.jobsTaskGroup.Visible = false;
					this.historyTaskGroup.Visible = true;
					break;
				case 3:
					this.mnuTasks.DropDownItems.Clear();
					if (mnuItemOptions != null) {
						this.mnuTasks.DropDownItems.Add(this.mnuItemOptions);
					}
					this.drivesTaskGroup.Visible = false;
					this.jobsTaskGroup.Visible = false;
					this.historyTaskGroup.Visible = false;
					break;
			}
		}

		/// <summary>
		/// Sets the connection of the associated subcontrols
		/// </summary>
		public override VProConnection Connection
		{
			set
			{
				// A null value is stored in the base class only; the sub-pages keep their previous
				// connection.
				base.Connection = value;
				if (base.Connection != null && m_pages != null) {
					foreach (AdvPageBase page in this.m_pages) {
						page.Connection = base.Connection;
					}

				}

			}
		}


		/// <summary>
		/// notification of when volumes (computers) collection has changed
		/// relayed to the overview page
		/// </summary>
		public override void VolumesChanged()
		{
			// Does nothing until Load has created m_pages.
			if (m_pages != null) {
				foreach (AdvPageBase page in this.m_pages) {
					page.VolumesChanged();
				}
			}
		}

		/// <summary>
		/// notification of when jobs collection has changed
		/// relayed to the overview page
		/// </summary>
		public override void JobsChanged()
		{
			if (m_pages != null) {
				foreach (AdvPageBase page in m_pages)
					page.JobsChanged();
			}
		}

		public void OnSelectEvent(object sender, EventArgs e)
		{
			// ShowDialog blocks until the event dialog closes, so the wait cursor is shown for the
			// dialog's whole lifetime.
			this.Cursor = Cursors.WaitCursor;
			// Launch the Event viewer window
			Alvovio.VPro.VProUI.DlgViewEvents dlg = new DlgViewEvents(this.m_Connection.Protector);
			dlg.ShowDialog(this);
			this.Cursor = Cursors.Default;
		}

		public void OnSelectProgress(object sender, EventArgs e)
		{
			// The page's window handle is passed as the owner of the progress dialog.
			ProtectorUtils.ShowProgressDlg(this.Handle, m_Connection.Protector, false, false);
		}

	}
}
