/*
 * Shows the conversion jobs in a list view and routes every menu, context-menu, toolbar and button
 * command to a JobList helper, which fills the list and carries out run, remove, edit and schedule
 * actions. JobMode picks the dialog's texts and what the bottom action button does. Every
 * selection change recomputes which commands are enabled. List refreshes are deferred: agent
 * notifications and edits set m_bUpdateList, the Application.Idle handler consumes the flag and
 * restarts a 250 ms timer, and its tick asks JobList to update the items. Connection changes drive
 * the status bar and switch the create-job commands on or off.
 */
using System;
using System.IO;
using System.Windows;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.AccessControl;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.Resources;
using VProObj;
using VProSvc;
using VProAuto;

namespace Alvovio.VPro.VProUI
{

	/// <summary>
	/// Dialog with a list of all the conversion jobs and buttons to define, delete, and execute conversions
	/// </summary>
	public class DlgP2VMyComputerNow : VProDialog
	{
		#region Enums
		/// <summary>
		/// Read by LoadStrings to choose the title and texts, by OnActionButtonClick to choose the
		/// action, and by the selection handler to decide when the action button is enabled.
		/// </summary>
		public enum JobMode { BACKUP_NOW, EDIT, DELETE }
	    #endregion

		#region Variables
		private JobMode				m_Mode;
		/// <summary>
		/// Owns the list view's contents and the job operations; it is built with this dialog, the
		/// connection and the list view, and reports back through the delegates wired in the
		/// constructor.
		/// </summary>
		private JobList				m_JobList;
		/// <summary>
		/// Starts true so the first idle pass after the form appears schedules a list update;
		/// ImageJobsChanged, VolumesChanged and the edit and schedule handlers set it again.
		/// </summary>
		private bool				m_bUpdateList      = true;
		/// <summary>
		/// One flag per column giving the direction the next click on that column sorts in; it is
		/// sized to the column count in the constructor.
		/// </summary>
		private bool [ ]            SortOtherAscending = null;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView m_P2VJobsListView;
        private System.Windows.Forms.ColumnHeader NameHeader;
        private System.Windows.Forms.ColumnHeader ContentsHeader;
        private System.Windows.Forms.ColumnHeader LocationHeader;
        private System.Windows.Forms.ColumnHeader LastRunHeader;
        private System.Windows.Forms.ColumnHeader NextRunHeader;
        private SymContextMenuStrip m_JobsListViewContextMenu;
        private ToolStripMenuItem m_ConvertNowContextMenuItem;
        private ToolStripMenuItem m_ChangeScheduleContextMenuItem;
        private ToolStripMenuItem m_EditJobContextMenuItem;
        private ToolStripSeparator menuItem1;
        private ToolStripMenuItem m_CreateJobContextMenuItem;
        private ToolStripMenuItem m_DeleteJobContextMenuItem;
        /// <summary>
        /// The form's CancelButton, placed off screen at (-1000, -1000), so Escape closes the
        /// dialog through OnExitMenuItemClick.
        /// </summary>
        private System.Windows.Forms.Button m_HiddenCloseButton;
        private System.Windows.Forms.Label m_lDescription;
        private ToolStripSeparator menuItem8;
        private ToolStripMenuItem m_ProgressMenuItem;
        private ToolStripMenuItem m_ViewMenu;
        private ToolStripMenuItem m_RefreshMenuItem;
        private ToolStripMenuItem m_ProgramHelpMenuItem;
        private ToolStripMenuItem m_HelpMenu;
        private ToolStripMenuItem m_DialogHelpMenuItem;
        private ToolStripMenuItem m_CreateJobMenuItem;
        private ToolStripSeparator menuItem4;
        private ToolStripMenuItem m_EditJobMenuItem;
        private ToolStripSeparator menuItem5;
        private ToolStripMenuItem m_DeleteJobMenuItem;
        /// <summary>
        /// Shows the progress percentage; it is emptied when progress is 0 or -1.
        /// </summary>
        private System.Windows.Forms.StatusBarPanel m_statusBarPanelProgress;
        private System.Windows.Forms.StatusBarPanel m_statusBarPanelMain;
        /// <summary>
        /// Started on load only under the conditions in OnP2VMyComputerNowFormLoad; its tick stops
        /// it, so it fires at most once per start.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer;
        private ToolStripMenuItem m_ChangeScheduleMenuItem;
        private ToolStripMenuItem m_ExitMenuItem;
        private ToolStripMenuItem m_FileMenu;
        private MenuStatusStrip m_baseMenu;
        private ToolStripMenuItem m_ToolsMenu;
        private ToolStripMenuItem m_ConversionNowMenuItem;
        private ToolStripSeparator menuItem2;
        /// <summary>
        /// Bottom-right button whose label and action depend on m_Mode; the designer makes it the
        /// form's AcceptButton and sets it not visible.
        /// </summary>
        private SymButton m_ActionButton;
        private ToolStrip m_ToolStrip;
        private ToolStripButton m_tsbConvertNowButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton m_tsbCreateNewConversionButton;
        private ToolStripButton m_tsbRemoveConversionButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton m_tsbEditScheduleButton;
        private ToolStripButton m_tsbEditSettingsButton;
        private ToolStripMenuItem m_PropertiesMenuItem;
        private System.Windows.Forms.ToolTip m_toolTip;
        /// <summary>
        /// Index of the list item whose tooltip is showing, or the negative hit-test value when the
        /// mouse is over no item; it keeps the tooltip from being reset on every mouse move inside
        /// the same item.
        /// </summary>
        private int m_iLastToolTipItem = -1;
        /// <summary>
        /// 250 ms one-shot timer used to defer list updates; Update_Tick stops it on each tick.
        /// </summary>
        private Timer m_timerUpdate;
        private ToolStripSeparator menuItem3;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem m_DisableMenuItem;
        private ToolStripSeparator menuItem6;
        private ToolStripMenuItem m_DisableContextMenuItem;
        private ToolStripSeparator menuItem9;
        private ToolStripMenuItem m_PropertiesContextMenuItem;
       #endregion

		#region Constructors
        /// <summary>
        /// Constructor to create an instance of DlgP2VMyComputerNow
        /// </summary>
        /// <param name="vProConn">VPro Connection</param>
        /// <param name="mode">Defines the mode of the Dialog</param>
        public DlgP2VMyComputerNow(
            VProConnection vProConn,
            JobMode mode)
            : this(vProConn, mode, null)
        {
        }

        /// <summary>
        /// Constructor to create an instance of DlgP2VMyComputerNow
        /// </summary>
        /// <param name="vProConn">VPro Connection</param>
        /// <param name="mode">Defines the mode of the Dialog</param>
        /// <param name="alSelectedJobItems">Parameter which should be set if we are invoking this dialog from TaskManager and we want to select one of the convert jobs by default</param>
        public DlgP2VMyComputerNow(
            VProConnection vProConn,
            JobMode mode,
            ArrayList alSelectedJobItems)
            : base(vProConn)
		{
            // Must run first: every line below uses controls that InitializeComponent creates.
            InitializeComponent();
			m_Mode = mode;
			// The list view is handed to JobList here, so JobList fills it while this dialog only
			// reads its selection.
			m_JobList = new JobList(this, m_Connection, m_P2VJobsListView);
			// Lets JobList raise the same selection handler the list view uses, so command states
			// are recomputed when JobList changes the items.
			m_JobList.selectedIndexChanged += new EventHandler(m_JobsListView_SelectedIndexChanged);
			// These delegates let JobList re-enable the create commands and write to the status
			// bar without knowing about this dialog's controls.
			m_JobList.startStatus = new StartStatus(StartStatus);
			m_JobList.showStatus = new ShowStatus(ShowStatus);
            // Every column starts at true, so the first click on any column sorts it ascending.
            SortOtherAscending = new Boolean[m_P2VJobsListView.Columns.Count];
            for (int i = 0; i < m_P2VJobsListView.Columns.Count; i++)
                SortOtherAscending[i] = true;
            // Initial order is by column 0, ascending.
            m_P2VJobsListView.ListViewItemSorter = new ConvertOtherJobItemComparer(0, true);
            m_P2VJobsListView.SmallImageList = ImageService.MasterImageList16;
            m_ToolStrip.ImageList = ImageService.MasterImageList16;
            m_tsbConvertNowButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_APPLY_OR_DEPLOY);
            m_tsbCreateNewConversionButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_ADDNEW);
            m_tsbRemoveConversionButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_REMOVE_PROTECT);
            m_tsbEditScheduleButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_CURRENTLOG);
            m_tsbEditSettingsButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_PROPERTIES);
            // Wait cursor is shown while the jobs are loaded into the list.
            Cursor = Cursors.WaitCursor;
            // alSelectedJobItems is null when the two-argument constructor is used; otherwise it
            // names the jobs to select at start.
            m_JobList.AddConvertItemsToLists(alSelectedJobItems);
            Cursor = Cursors.Default;
            // A null Protector is treated as no connection to the agent.
            if (null != m_Connection.Protector)
            {
                // Enables the create-job commands, which only need a connection, not a selection.
                StartStatus();
                ShowStatus(StringTable.GetString("UIM_STATUS_READY"), 0);
            }
            else
            {
                ShowStatus(StringTable.GetString("UIM_STATUS_NOT_CONNECTED"), 0);
                m_P2VJobsListView.Items.Clear();
                // Null arguments are enough because the handler reads only the list view's
                // selection; with the list empty it disables every selection-dependent command.
                m_JobsListView_SelectedIndexChanged(null,null);
                m_tsbCreateNewConversionButton.Enabled = false;
                m_CreateJobMenuItem.Enabled = false;
                m_CreateJobContextMenuItem.Enabled = false;
            }
		}
        #endregion

        #region Overridden Methods
        /// <summary>
        /// Overrides the base class localization hook by loading all texts from the string table.
        /// </summary>
        public override void LocalizeText()
        {
            // load strings
            LoadStrings();
        }
        #endregion

        #region Private Functions
        /// <summary>
		/// Read strings from string table and populate UI controls
		/// </summary>
		private void LoadStrings()
		{
			// Any failure while loading strings is swallowed; controls not yet reached keep their
			// designer texts, which start with '*'.
			try
			{
				// Only the title, description, action button and dialog-help item differ by mode;
				// the strings after the switch are the same for every mode.
				switch(m_Mode)
				{
				case JobMode.BACKUP_NOW:
                    Text = StringTable.GetString("UIM_TITLE_P2VCONVERT_MY_COMPUTER_NOW");
                    m_lDescription.Text = StringTable.GetString("UIM_MSG_P2VCONVERSION_NOW_DESCRIPTION");
                    m_ActionButton.Text = StringTable.GetString("BUTTON_BACKUP_NOW");
                    m_DialogHelpMenuItem.Text = StringTable.GetString("UIM_HELP_CONVERT_MY_COMPUTER_NOW");
					break;
				case JobMode.EDIT:
					Text = StringTable.GetString("UIM_TITLE_PROTECTION_SETTINGS");
					m_lDescription.Text = StringTable.GetString("UIM_MSG_PROTECTION_SETTINGS_DESCRIPTION");
                    m_ActionButton.Text = StringTable.GetString("UIM_BUTTON_PROTECTION_SETTINGS");
					m_DialogHelpMenuItem.Text = StringTable.GetString("UIM_HELP_PROTECTION_SETTINGS");
					break;
				case JobMode.DELETE:
                    Text = StringTable.GetString("TITLE_REMOVE_CONVERSION");
                    m_lDescription.Text = StringTable.GetString("UIM_MSG_REMOVE_CONVERSION_DESCRIPTION");
                    m_ActionButton.Text = StringTable.GetString("BUTTON_REMOVE");
                    m_DialogHelpMenuItem.Text = StringTable.GetString("MENU_REMOVE_CONVERSION");
					break;
				}

                // Toolbar buttons, menu items and their context-menu copies get texts here, each
                // pair reading the same string key.
                m_tsbCreateNewConversionButton.Text = StringTable.GetString("TOOLBUTTON_ADD");
                m_tsbCreateNewConversionButton.ToolTipText = StringTable.GetString("MSG_DEFINE_NEW_CONVERSION");

                // Column header texts follow the list view's column order: name, drives,
                // destination, last run, next run.
                NameHeader.Text = StringTable.GetString("COL_NAME");
                ContentsHeader.Text = StringTable.GetString("COL_DRIVES");
                LocationHeader.Text = StringTable.GetString("COL_DESTINATION");
                LastRunHeader.Text = StringTable.GetString("COL_LAST_RUN");
                NextRunHeader.Text = StringTable.GetString("COL_NEXT_RUN");

                m_FileMenu.Text = StringTable.GetString("MENU_FILE");
                m_ExitMenuItem.Text = StringTable.GetString("UIM_MENU_EXIT");

                m_ToolsMenu.Text = StringTable.GetString("UIM_MENU_TOOLS");
                m_tsbConvertNowButton.Text = StringTable.GetString("BUTTON_RUN_NOW");
                m_tsbConvertNowButton.ToolTipText = StringTable.GetString("BUTTON_RUN_P2V_NOW_TIP");
                m_ConversionNowMenuItem.Text = StringTable.GetString("BUTTON_CONVERT_NOW");
                m_ConvertNowContextMenuItem.Text = StringTable.GetString("BUTTON_CONVERT_NOW");

                m_tsbEditScheduleButton.Text=StringTable.GetString("TOOLBUTTON_EDITSCHEDULE");
                m_tsbEditScheduleButton.ToolTipText=StringTable.GetString("UIM_ALT_EDIT_P2V_SCHEDULE"); 

                m_ChangeScheduleMenuItem.Text = StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU"); 
                m_ChangeScheduleContextMenuItem.Text = StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU"); 

                m_EditJobMenuItem.Text = StringTable.GetString("UIM_MENU_MODIFY_PROTECTION"); 
                m_EditJobContextMenuItem.Text = StringTable.GetString("UIM_MENU_MODIFY_PROTECTION"); 
                m_tsbEditSettingsButton.Text = StringTable.GetString("UIM_BUTTON_MODIFY_PROTECTION");
                m_tsbEditSettingsButton.ToolTipText = StringTable.GetString("UIM_MSG_CONVERSION_SETTINGS_DESCRIPTION");

                m_tsbRemoveConversionButton.Text = StringTable.GetString("TOOLBUTTON_REMOVE");
                m_tsbRemoveConversionButton.ToolTipText = StringTable.GetString("UIM_MSG_REMOVE_P2VJOB_DESCRIPTION");
                m_DeleteJobMenuItem.Text = StringTable.GetString("UIM_MENU_REMOVE_P2VJOB"); 
                m_DeleteJobContextMenuItem.Text = StringTable.GetString("UIM_MENU_REMOVE_P2VJOB"); 

                m_CreateJobMenuItem.Text = StringTable.GetString("BUTTON_CREATE_NEW_P2VJOB"); 
                m_CreateJobContextMenuItem.Text = StringTable.GetString("BUTTON_CREATE_NEW_P2VJOB"); 

                m_PropertiesMenuItem.Text = StringTable.GetString("UIM_MENU_PROPERTIES"); 
                m_PropertiesContextMenuItem.Text = StringTable.GetString("UIM_MENU_PROPERTIES"); 

                m_ViewMenu.Text = StringTable.GetString("MENU_VIEW");
                m_RefreshMenuItem.Text = StringTable.GetString("MENU_REFRESH");
                m_ProgressMenuItem.Text = StringTable.GetString("MENU_PROGRESS_AND_PERFORMANCE");

                m_HelpMenu.Text = StringTable.GetString("MENU_HELP");
                m_ProgramHelpMenuItem.Text = StringTable.GetString("UIM_MENU_PROGRAM_HELP_SUPPORT");
			}
			catch
			{
			}
		}

        /// <summary>
        /// OnFormLoad
        /// </summary>
        private void OnP2VMyComputerNowFormLoad(object sender, EventArgs e)
        {
            // Subscribed on load and removed in Dispose; without it the deferred list updates
            // would never be scheduled.
            Application.Idle += new EventHandler(OnApplicationIdle);

            // The outer catch swallows any failure, including one from the expiry check, so
            // loading never stops on it.
            try
            {
                //Check if the Product License is expired. If yes dont start the timer.
                if (!VProUtils.IsProductExpired(m_Connection))
                {
                    try
                    {
                        // The steps below run only when the agent reports no conversion jobs, that
                        // is a null or empty list.
                        List<IP2vSystemInfo> alConvertJobs = m_Connection.GetConversionJobs();
                        if (null == alConvertJobs || alConvertJobs.Count == 0)
                        {
                            // Determine from the agent's OS type whether the product is installed
                            bool bInstalled = false;
                            // If the protector does not implement IProtectorAuto4, bInstalled
                            // stays false.
                            IProtectorAuto4 protector = m_Connection.Protector as IProtectorAuto4;
                            if (protector != null)
                                bInstalled = (ePPI_OSTYPE.PPI_OSTYPE_DESKTOP == protector.OSType) ? false : true;
                            if (!bInstalled)
                            {
                                // The timer starts only when CheckControlAccess returns true.
                                if (UIMainUtils.CheckControlAccess(m_Connection, this, false, false))
                                    m_Timer.Start();
                            }
                        }
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        // A permission failure while reading the jobs shows an error and ends the
                        // load handler.
                        Result res = new Result("MSG_NO_PERMISSIONS");
                        VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);
                        return;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// OnApplcationIdle to handle the Update timer
        /// </summary>
        private void OnApplicationIdle(object sender, EventArgs e)
        {
            // The flag is consumed once, so later idle passes do nothing until something sets it
            // again.
            if (m_bUpdateList)
            {
                m_bUpdateList = false;
                // Stop followed by Start restarts the 250 ms countdown, so Update_Tick runs 250 ms
                // after the last idle pass that found the flag set.
                m_timerUpdate.Stop();
                m_timerUpdate.Start();
            }
        }

        /// <summary>
        /// The event handler that's called when a user clicks a column in the jobs list view. 
        /// Sorts based on the column
        /// </summary>
        private void OnJobsListViewColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The sorter uses the column's current direction, and the direction is then flipped
            // for the next click; clicking column 2 twice sorts it ascending and then descending,
            // while other columns keep their own flags.
            this.m_P2VJobsListView.ListViewItemSorter = new ConvertOtherJobItemComparer(e.Column, this.SortOtherAscending[e.Column]);
            this.SortOtherAscending[e.Column] = !this.SortOtherAscending[e.Column];
        }

        /// <summary>
        /// BACKUP_NOW runs the selected conversions and DELETE removes the selected jobs; EDIT has
        /// no action here.
        /// </summary>
        private void OnActionButtonClick(object sender, EventArgs e)
        {
            try
            {
                switch (m_Mode)
                {
                    case JobMode.BACKUP_NOW:
                        m_JobList.ConvertNow();
                        break;
                    case JobMode.EDIT:
                        break;
                    case JobMode.DELETE:
                        m_JobList.RemoveConvertJob();
                        break;
                }
            }
            catch (Exception exception)
            {
                // Any failure is shown to the user as the full exception text.
                AlertDialog.Show(exception.ToString());
            }
        }

        /// <summary>
        /// This method invoked when fires double click event on the jobs list view
        /// </summary>
        private void OnJobsListViewDoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Double-clicking a job opens its settings through JobList, in every mode.
                m_JobList.EditImageJob();
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        /// <summary>
        /// This method invoked when fires click event on the convert now button
        /// </summary>
        private void OnConvertNowButtonClick(object sender, EventArgs e)
        {
            try
            {

                // Releases the tool strip's mouse capture before ConvertNow runs.
                this.m_ToolStrip.Capture = false;
                m_JobList.ConvertNow();
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        /// <summary>
        /// This method invoked when fires click event on Exit Menu Item
        /// </summary>
        private void OnExitMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Exit and the hidden close button, which the Escape key triggers as CancelButton,
                // both end here.
                Close();
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        private void OnChangeScheduleMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // The schedule is changed only when CheckControlAccess returns true; the flag then
                // makes the next idle pass update the list.
                if (UIMainUtils.CheckControlAccess(m_Connection, this))
                {
                    m_JobList.ChangeConvertSchedule();
                    this.m_bUpdateList = true;
                }
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        private void OnEditJobMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // The flag is set after EditImageJob returns, so the list is updated on the next
                // idle pass.
                m_JobList.EditImageJob();
                this.m_bUpdateList = true;
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        private void OnEnableDisableMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // With no selection nothing happens; the selection handler keeps this command
                // disabled in that case.
                if (this.m_P2VJobsListView.SelectedItems.Count > 0)
                {
                    Result result;
                    foreach (ConvertOtherJobItem item in this.m_P2VJobsListView.SelectedItems)
                    {
                        // A locked or managed job ends the whole loop at once; jobs already
                        // toggled earlier in the loop stay toggled.
                        if (VProUtils.IsJobLockedOrManaged(this, this.Text, this.m_Connection, item.ConvertJob))
                            return;
                        try
                        {
                            // Each item is switched to the opposite of its own bEnabled value, so
                            // a mixed selection would have each job flip individually.
                            if (!item.bEnabled)
                                ((IProtectorAuto6)m_Connection.Protector).EnableConversionJob(item.ConvertJob.ID);
                            else
                                ((IProtectorAuto6)m_Connection.Protector).DisableConversionJob(item.ConvertJob.ID);
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            // A permission failure is reported for this item and the loop
                            // continues with the next one.
                            result = new Result("MSG_NO_PERMISSIONS");
                            VProUtils.ShowErrorMessage(Handle, Text, result, ex.Message, VProUtils.MessageFlags.Error);
                        }
                        catch (Exception ex)
                        {
                            // The error text follows the state the item was in before the attempt:
                            // disabling if it was enabled, enabling otherwise.
                            if (item != null && item.bEnabled)
                                result = new Result("ERR_DISABLING_CONVERSIONJOB");
                            else
                                result = new Result("ERR_ENABLING_CONVERSIONJOB");
                            VProUtils.ShowErrorMessage(Handle, Text, result, ex.Message, VProUtils.MessageFlags.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only by failures outside the per-item try, such as one thrown by the
                // locked-or-managed check.
                VProUtils.ShowErrorMessage(Handle, Text, new Result("ERR_EDITING_CONVERSIONJOB"), ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        private void OnDeleteJobMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Removal goes through JobList only when CheckControlAccess returns true.
                if (UIMainUtils.CheckControlAccess(m_Connection, this))
                {
                    m_JobList.RemoveConvertJob();
                }
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        private void OnCreateJobMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Opens the conversion wizard owned by ParentForm with no job preselected.
                VProUtils.ShowWizardConvert(m_Connection, ParentForm, null);
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Also called with null arguments from the constructor and AgentStatusChanged after the
        /// list has been cleared. Properties is disabled first and re-enabled only in the
        /// single-selection branch.
        /// </summary>
        private void m_JobsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_PropertiesMenuItem.Enabled = false;
            this.m_PropertiesContextMenuItem.Enabled = false;
            // With nothing selected every selection-dependent command is disabled and the toggle
            // item goes back to its disable text.
            if (m_P2VJobsListView.SelectedItems.Count == 0)
            {
                m_ActionButton.Enabled = false;
                m_tsbConvertNowButton.Enabled = false;
                m_ConversionNowMenuItem.Enabled = false;
                m_ConvertNowContextMenuItem.Enabled = false;
                m_tsbEditScheduleButton.Enabled = false;
                m_ChangeScheduleMenuItem.Enabled = false;
                m_ChangeScheduleContextMenuItem.Enabled = false;
                m_EditJobMenuItem.Enabled = false;
                m_EditJobContextMenuItem.Enabled = false;
                m_tsbEditSettingsButton.Enabled = false;
                m_DeleteJobMenuItem.Enabled = false;
                m_DeleteJobContextMenuItem.Enabled = false;
                m_tsbRemoveConversionButton.Enabled = false;
                this.m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                this.m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                this.m_DisableMenuItem.Enabled = false;
                this.m_DisableContextMenuItem.Enabled = false;
            }
            else
            {
                // Remove is allowed for any non-empty selection.
                this.m_DeleteJobMenuItem.Enabled = true;
                this.m_DeleteJobContextMenuItem.Enabled = true;
                this.m_tsbRemoveConversionButton.Enabled = true;
                // With several jobs selected, schedule and settings editing stay disabled because
                // they act on a single job.
                if (this.m_P2VJobsListView.SelectedItems.Count > 1)
                {
                    this.m_tsbEditScheduleButton.Enabled = false;
                    this.m_ChangeScheduleMenuItem.Enabled = false;
                    this.m_ChangeScheduleContextMenuItem.Enabled = false;
                    this.m_EditJobMenuItem.Enabled = false;
                    this.m_EditJobContextMenuItem.Enabled = false;
                    this.m_tsbEditSettingsButton.Enabled = false;
                    this.m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                    this.m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                    this.m_DisableMenuItem.Enabled = false;
                    this.m_DisableContextMenuItem.Enabled = false;
                    // bEnabledItemsSeleccted is set when a selected item has bEnabled false, and
                    // bDisabledItemsSeleccted when one has bEnabled true.
                    bool bEnabledItemsSeleccted=false;
                    bool bDisabledItemsSeleccted=false;
                    bool bROJobSelected = false;

                    foreach (ConvertOtherJobItem item in this.m_P2VJobsListView.SelectedItems)
                    {
                        if (!item.bEnabled)
                            bEnabledItemsSeleccted = true;
                        else
                            bDisabledItemsSeleccted=true;
                    }

                    // Run Now is enabled only when no selected item has bEnabled false; with one
                    // enabled and one disabled job selected it is disabled.
                    if (bROJobSelected)
                        this.m_tsbConvertNowButton.Enabled = false;
                    else
                        this.m_tsbConvertNowButton.Enabled = !bEnabledItemsSeleccted;

                    this.m_ConversionNowMenuItem.Enabled = this.m_tsbConvertNowButton.Enabled;
                    this.m_ConvertNowContextMenuItem.Enabled = this.m_tsbConvertNowButton.Enabled;

                    // In BACKUP_NOW mode the action button follows the same rule as Run Now.
                    if (m_Mode == JobMode.BACKUP_NOW)
                        m_ActionButton.Enabled = !bEnabledItemsSeleccted;
                    // The toggle item is enabled only when all selected jobs share one state: all
                    // with bEnabled false gives the enable text, all with bEnabled true gives the
                    // disable text, and a mixed selection leaves it disabled.
                    if (!bEnabledItemsSeleccted || !bDisabledItemsSeleccted)
                    {
                        if (bEnabledItemsSeleccted)
                        {
                            this.m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_CONVERSION");
                            this.m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_CONVERSION");
                        }
                        else if (bDisabledItemsSeleccted)
                        {
                            this.m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                            this.m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                        }
                        this.m_DisableMenuItem.Enabled = true;
                        this.m_DisableContextMenuItem.Enabled = true;
                    }
                }
                else
                {
                    // For a single job, the schedule commands are shown and enabled only when the
                    // license allows backup scheduling; Visible is set only in this branch, so a
                    // hidden schedule command stays hidden after the selection changes.
                    LicensingAbilities abilities = new LicensingAbilities(m_Connection);
                    bool bisBackupSchedulingEnabled = abilities.IsBackupSchedulingEnabled;
                    m_tsbEditScheduleButton.Enabled = bisBackupSchedulingEnabled;
                    m_tsbEditScheduleButton.Visible = bisBackupSchedulingEnabled;
                    m_ChangeScheduleMenuItem.Enabled = bisBackupSchedulingEnabled;
                    m_ChangeScheduleMenuItem.Visible = bisBackupSchedulingEnabled;
                    m_ChangeScheduleContextMenuItem.Enabled = bisBackupSchedulingEnabled;
                    m_ChangeScheduleContextMenuItem.Visible = bisBackupSchedulingEnabled;
                    m_EditJobMenuItem.Enabled = true;
                    m_EditJobContextMenuItem.Enabled = true;
                    m_tsbEditSettingsButton.Enabled = true;
                    ConvertOtherJobItem item = this.m_P2VJobsListView.SelectedItems[0] as ConvertOtherJobItem;
                    // The toggle item offers the opposite of the job's current state.
                    if (!item.bEnabled)
                    {
                        this.m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_CONVERSION");
                        this.m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_CONVERSION");
                    }
                    else
                    {
                        this.m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                        this.m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                    }
                    // Run Now in the toolbar and both menus follows the job's bEnabled value.
                    this.m_tsbConvertNowButton.Enabled = item.bEnabled;
                    this.m_ConversionNowMenuItem.Enabled = this.m_tsbConvertNowButton.Enabled;
                    this.m_ConvertNowContextMenuItem.Enabled = this.m_tsbConvertNowButton.Enabled;
                    // In BACKUP_NOW mode the action button and both Run Now menu entries are
                    // enabled even for a job with bEnabled false; the toolbar button still follows
                    // bEnabled.
                    if (m_Mode == JobMode.BACKUP_NOW)
                    {
                        m_ActionButton.Enabled = true;
                        this.m_ConversionNowMenuItem.Enabled = true;
                        this.m_ConvertNowContextMenuItem.Enabled = true;
                    }
                    this.m_DisableMenuItem.Enabled = true;
                    this.m_DisableContextMenuItem.Enabled = true;
                    this.m_PropertiesMenuItem.Enabled = true;
                    this.m_PropertiesContextMenuItem.Enabled = true;
                }
                // Mode rules applied last for any non-empty selection: DELETE always enables the
                // action button, EDIT only for a single job, and BACKUP_NOW keeps the value set
                // above.
                switch (m_Mode)
                {
                    case JobMode.DELETE:
                        m_ActionButton.Enabled = true;
                        break;
                    case JobMode.EDIT:
                        if (m_P2VJobsListView.SelectedItems.Count > 1)
                            m_ActionButton.Enabled = false;
                        else
                            m_ActionButton.Enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Hanlde the progress mene item click
        /// </summary>
        private void OnProgressMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Shows the agent's progress and performance dialog; a failure is reported with
                // its own error text.
                ProtectorUtils.ShowProgressDlg(Handle, m_Connection.Protector, false, false);
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_PROGRESS_PERFORMANCE");
                VProUtils.ShowErrorMessage(Handle, Text, result, ex.Message, VProUtils.MessageFlags.Error);

            }
        }

        private void OnRefreshMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Updates the list immediately through JobList instead of waiting for the idle and
                // timer path.
                m_JobList.RefreshConversionData();
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        private void OnProgramHelpMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                DlgUserAssistance userDlg = new DlgUserAssistance();
                userDlg.ShowDialog(this);
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        private void OnDialogHelpMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // The same help topic opens in every mode, although the menu text changes with the
                // mode.
                ProtectorUtils.DisplayHelp("VirtualConversion.htm");
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Handle the properties menu item click
        /// </summary>
        private void OnPropertiesMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                if (m_P2VJobsListView.SelectedItems.Count <= 0)
                    return;
                ConvertOtherJobItem item = m_P2VJobsListView.SelectedItems[0] as ConvertOtherJobItem;
                if (item != null)
                {
                    DlgBackupProperties propDlg = new DlgBackupProperties(m_Connection, item.ConvertJob);
                    propDlg.ShowDialog(this);
                }
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Called by the base dialog when the agent connection changes; a lost connection gets the
        /// same teardown as a missing Protector in the constructor.
        /// </summary>
        protected override void AgentStatusChanged(bool bConnected)
        {
            if (!bConnected)
            {
                ShowStatus(StringTable.GetString("UIM_STATUS_NOT_CONNECTED"), 0);
                m_P2VJobsListView.Items.Clear();
                m_JobsListView_SelectedIndexChanged(null,null);
                m_tsbCreateNewConversionButton.Enabled = false;
                m_CreateJobMenuItem.Enabled = false;
                m_CreateJobContextMenuItem.Enabled = false;
            }
            else
            {
                try
                {
                    // When connected, the status bar shows the agent's description and progress.
                    AgentStatus agentStatus = (AgentStatus)m_Connection.Protector.Status;
                    ShowStatus(agentStatus.Description, agentStatus.Progress);
                }
                catch (COMException)// Treat a COM exception as a lost connection
                {
                    // A COM failure while reading the status is handled like a lost connection:
                    // the list is cleared and the commands are disabled.
                    ShowStatus(StringTable.GetString("UIM_STATUS_NOT_CONNECTED"), 0);
                    m_P2VJobsListView.Items.Clear();
                    m_JobsListView_SelectedIndexChanged(null,null);
                    m_tsbCreateNewConversionButton.Enabled = false;
                    m_CreateJobMenuItem.Enabled = false;
                    m_CreateJobContextMenuItem.Enabled = false;
                }
                catch (Exception ex) // Catch any other exceptions and show error in statusbar
                {
                    // Progress -1 makes ShowStatus show the error text and clear the progress
                    // panel.
                    ShowStatus(StringTable.Format("STATUS_ERROR", VProUtils.GetErrorMessage(ex.Message, false)), -1);
                }
            }
        }

        /// <summary>
        /// Turns CRLF pairs into spaces so the text fits the single-line panel. Progress -1 and 0
        /// both clear the progress panel; any other value is formatted with PROGRESS_PERCENT, so 45
        /// shows the formatted 45 percent.
        /// </summary>
        private void ShowStatus(string description, int progress)
        {
            description = description.Replace("\r\n", " ");
            if (progress == -1)
            {
                m_statusBarPanelMain.Text = description;
                m_statusBarPanelProgress.Text = String.Empty;
            }
            else
            {
                m_statusBarPanelMain.Text = description;
                if (progress == 0)
                    m_statusBarPanelProgress.Text = String.Empty;
                else
                {
                    m_statusBarPanelProgress.Text = StringTable.Format("PROGRESS_PERCENT", progress);
                }
            }
        }

        /// <summary>
        /// Passed to JobList as its startStatus delegate; it enables only the three create
        /// commands.
        /// </summary>
        private void StartStatus()
        {
            this.m_tsbCreateNewConversionButton.Enabled = true;
            this.m_CreateJobMenuItem.Enabled= true;
            this.m_CreateJobContextMenuItem.Enabled = true;
        }

        /// <summary>
        /// Only raises the flag; the idle handler and update timer then merge several notifications
        /// into one list update.
        /// </summary>
        protected override void ImageJobsChanged()
        {
            this.m_bUpdateList = true; // this will invoke the list refresh in application idle event.
        }

        /// <summary>
        /// Volume changes use the same deferred update as job changes.
        /// </summary>
        protected override void VolumesChanged()
        {
            this.m_bUpdateList = true; // this will invoke the list refresh in application idle event.
        }

        /// <summary>
        /// OnTimerTick
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            // Stopping on the first tick makes the timer fire once; since no Interval is set, it
            // uses the Windows Forms default of 100 ms.
            m_Timer.Stop();
        }

        /// <summary>
        /// To capture the mouse moves on the image jobs view. if mouse is on image job view item then it displays the tooltip
        /// </summary>
        private void JobsListView_MouseMove(object sender, MouseEventArgs e)
        {
            // A negative Item means the mouse is over no list item.
            ItemHitTestEventArgs itemUnderMouse = UIMainUtils.GetItemUnderMouse(m_P2VJobsListView, e);
            if (itemUnderMouse.Item >= 0)
            {
                // Staying over the same item leaves the current tooltip alone.
                if (itemUnderMouse.Item == m_iLastToolTipItem)
                    return;
                else if (itemUnderMouse.Item != m_iLastToolTipItem)
                {
                    // The tooltip is cleared before the new text is set, so it is shown again for
                    // the new item.
                    ShowToolTip(null);
                    m_iLastToolTipItem = itemUnderMouse.Item;
                    ShowToolTip(itemUnderMouse);
                }
            }
            else
            {
                // Leaving every item records the negative index and clears the tooltip, so
                // returning to any item shows its tooltip again.
                m_iLastToolTipItem = itemUnderMouse.Item;
                ShowToolTip(null);
            }
        }

        /// <summary>
        /// Display the tooltip showing the description of the image job in the jobs viewlist
        /// </summary>
        private void ShowToolTip(ItemHitTestEventArgs e)
        {
            // A null argument clears the tooltip; otherwise the text is the item's own
            // ToolTipText.
            if (e != null)
            {
                int iItem = e.Item;
                if (iItem >= 0)
                {
                    ListViewItem lvItem = m_P2VJobsListView.Items[iItem];
                    m_toolTip.SetToolTip(m_P2VJobsListView, lvItem.ToolTipText);
                }
            }
            else
                m_toolTip.SetToolTip(m_P2VJobsListView, String.Empty);
        }

        /// <summary>
        /// Stops the timer so the update runs once per start; the flag is cleared because this
        /// update also covers changes flagged since the idle handler started the timer.
        /// </summary>
        private void Update_Tick(object sender, EventArgs e)
        {
            m_timerUpdate.Stop();
            m_bUpdateList = false;
            m_JobList.UpdateConversionItems();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing )
        {
            // components holds the two timers and the tooltip created by the designer.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            // Application.Idle is a static event, so the handler is removed here; otherwise the
            // event would keep this disposed dialog alive and keep calling it. A new delegate for
            // the same method on this instance removes the subscription.
            if( disposing )
                Application.Idle -= new EventHandler(OnApplicationIdle);
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the menu bar, context menu, toolbar and list view and wires them to the handlers
        /// above; the toolbar button, Tools menu item and context-menu item for each command share
        /// one handler. Texts beginning with '*' are replaced by LoadStrings, the update timer gets
        /// its 250 ms interval, and the hidden close button and action button become CancelButton
        /// and AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgP2VMyComputerNow));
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
            this.menuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_DeleteJobMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_statusBarPanelProgress = new System.Windows.Forms.StatusBarPanel();
            this.m_HiddenCloseButton = new System.Windows.Forms.Button();
            this.m_statusBarPanelMain = new System.Windows.Forms.StatusBarPanel();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.m_ChangeScheduleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ConvertNowContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_JobsListViewContextMenu = new Alvovio.UI.Controls.SymContextMenuStrip();
            this.menuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_CreateJobContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DeleteJobContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_ChangeScheduleContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditJobContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.m_DisableContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.m_PropertiesContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NextRunHeader = new System.Windows.Forms.ColumnHeader();
            this.NameHeader = new System.Windows.Forms.ColumnHeader();
            this.m_lDescription = new System.Windows.Forms.Label();
            this.m_P2VJobsListView = new System.Windows.Forms.ListView();
            this.ContentsHeader = new System.Windows.Forms.ColumnHeader();
            this.LocationHeader = new System.Windows.Forms.ColumnHeader();
            this.LastRunHeader = new System.Windows.Forms.ColumnHeader();
            this.m_ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_baseMenu = new Alvovio.UI.Controls.MenuStatusStrip();
            this.m_ToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ConversionNowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_DisableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_PropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ActionButton = new Alvovio.UI.Controls.SymButton();
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsbConvertNowButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbCreateNewConversionButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbRemoveConversionButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbEditScheduleButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbEditSettingsButton = new System.Windows.Forms.ToolStripButton();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelMain)).BeginInit();
            this.m_baseMenu.SuspendLayout();
            this.m_ToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_ActionButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 266);
            this.BaseButtonBar.Size = new System.Drawing.Size(832, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_ToolStrip);
            this.ContentArea.Controls.Add(this.m_P2VJobsListView);
            this.ContentArea.Controls.Add(this.m_HiddenCloseButton);
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Location = new System.Drawing.Point(0, 24);
            this.ContentArea.Size = new System.Drawing.Size(832, 242);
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
            this.m_CreateJobMenuItem.Size = new System.Drawing.Size(187, 22);
            this.m_CreateJobMenuItem.Text = "*&Define New P2V Job";
            this.m_CreateJobMenuItem.Click += new System.EventHandler(this.OnCreateJobMenuItemClick);
            // 
            // menuItem4
            // 
            this.menuItem4.Name = "menuItem4";
            this.menuItem4.Size = new System.Drawing.Size(184, 6);
            // 
            // m_EditJobMenuItem
            // 
            this.m_EditJobMenuItem.Name = "m_EditJobMenuItem";
            this.m_EditJobMenuItem.Size = new System.Drawing.Size(187, 22);
            this.m_EditJobMenuItem.Text = "*Edit S&ettings";
            this.m_EditJobMenuItem.Click += new System.EventHandler(this.OnEditJobMenuItemClick);
            // 
            // menuItem5
            // 
            this.menuItem5.Name = "menuItem5";
            this.menuItem5.Size = new System.Drawing.Size(184, 6);
            // 
            // m_DeleteJobMenuItem
            // 
            this.m_DeleteJobMenuItem.Name = "m_DeleteJobMenuItem";
            this.m_DeleteJobMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.m_DeleteJobMenuItem.Size = new System.Drawing.Size(187, 22);
            this.m_DeleteJobMenuItem.Text = "*&Remove P2V Job";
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
            this.m_ChangeScheduleMenuItem.Size = new System.Drawing.Size(187, 22);
            this.m_ChangeScheduleMenuItem.Text = "*Edit &Schedule";
            this.m_ChangeScheduleMenuItem.Click += new System.EventHandler(this.OnChangeScheduleMenuItemClick);
            // 
            // m_ConvertNowContextMenuItem
            // 
            this.m_ConvertNowContextMenuItem.Text = "*Run Conversion Now";
            this.m_ConvertNowContextMenuItem.Click += new System.EventHandler(this.OnConvertNowButtonClick);
            // 
            // m_JobsListViewContextMenu
            // 
            this.m_JobsListViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ConvertNowContextMenuItem,
            this.menuItem3,
            this.m_CreateJobContextMenuItem,
            this.m_DeleteJobContextMenuItem,
            this.menuItem1,
            this.m_ChangeScheduleContextMenuItem,
            this.m_EditJobContextMenuItem,
            this.menuItem6,
            this.m_DisableContextMenuItem,
            this.menuItem9,
            this.m_PropertiesContextMenuItem});
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // m_CreateJobContextMenuItem
            // 
            this.m_CreateJobContextMenuItem.Text = "*Create New P2V Job";
            this.m_CreateJobContextMenuItem.Click += new System.EventHandler(this.OnCreateJobMenuItemClick);
            // 
            // m_DeleteJobContextMenuItem
            // 
            this.m_DeleteJobContextMenuItem.Text = "*Delete";
            this.m_DeleteJobContextMenuItem.Click += new System.EventHandler(this.OnDeleteJobMenuItemClick);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // m_ChangeScheduleContextMenuItem
            // 
            this.m_ChangeScheduleContextMenuItem.Text = "*Schedule";
            this.m_ChangeScheduleContextMenuItem.Click += new System.EventHandler(this.OnChangeScheduleMenuItemClick);
            // 
            // m_EditJobContextMenuItem
            // 
            this.m_EditJobContextMenuItem.Text = "*Modify";
            this.m_EditJobContextMenuItem.Click += new System.EventHandler(this.OnEditJobMenuItemClick);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "-";
            // 
            // m_DisableContextMenuItem
            // 
            this.m_DisableContextMenuItem.Text = "*Disable Conversion";
            this.m_DisableContextMenuItem.Click += new System.EventHandler(this.OnEnableDisableMenuItemClick);
            // 
            // menuItem9
            // 
            this.menuItem9.Text = "-";
            // 
            // m_PropertiesContextMenuItem
            // 
            this.m_PropertiesContextMenuItem.Text = "*Properties";
            this.m_PropertiesContextMenuItem.Click += new System.EventHandler(this.OnPropertiesMenuItemClick);
            // 
            // NextRunHeader
            // 
            this.NextRunHeader.Text = "*Next Run";
            this.NextRunHeader.Width = 149;
            // 
            // NameHeader
            // 
            this.NameHeader.Text = "*Name";
            this.NameHeader.Width = 162;
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(8, 49);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(816, 16);
            this.m_lDescription.TabIndex = 20;
            this.m_lDescription.Text = "*Select conversion jobs from the list, and then select one of the options above.";
            // 
            // m_P2VJobsListView
            // 
            this.m_P2VJobsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_P2VJobsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameHeader,
            this.ContentsHeader,
            this.LocationHeader,
            this.LastRunHeader,
            this.NextRunHeader});
            this.m_P2VJobsListView.ContextMenuStrip = this.m_JobsListViewContextMenu;
            this.m_P2VJobsListView.FullRowSelect = true;
            this.m_P2VJobsListView.GridLines = true;
            this.m_P2VJobsListView.HideSelection = false;
            this.m_P2VJobsListView.Location = new System.Drawing.Point(8, 65);
            this.m_P2VJobsListView.Name = "m_P2VJobsListView";
            this.m_P2VJobsListView.Size = new System.Drawing.Size(814, 166);
            this.m_P2VJobsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_P2VJobsListView.TabIndex = 22;
            this.m_P2VJobsListView.UseCompatibleStateImageBehavior = false;
            this.m_P2VJobsListView.View = System.Windows.Forms.View.Details;
            this.m_P2VJobsListView.SelectedIndexChanged += new System.EventHandler(this.m_JobsListView_SelectedIndexChanged);
            this.m_P2VJobsListView.DoubleClick += new System.EventHandler(this.OnJobsListViewDoubleClick);
            this.m_P2VJobsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnJobsListViewColumnClick);
            this.m_P2VJobsListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.JobsListView_MouseMove);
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
            this.LastRunHeader.Width = 196;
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
            this.m_ConversionNowMenuItem,
            this.menuItem2,
            this.m_CreateJobMenuItem,
            this.m_DeleteJobMenuItem,
            this.menuItem4,
            this.m_ChangeScheduleMenuItem,
            this.m_EditJobMenuItem,
            this.toolStripSeparator3,
            this.m_DisableMenuItem,
            this.menuItem5,
            this.m_PropertiesMenuItem});
            this.m_ToolsMenu.Name = "m_ToolsMenu";
            this.m_ToolsMenu.Size = new System.Drawing.Size(49, 20);
            this.m_ToolsMenu.Text = "*Tools";
            // 
            // m_ConversionNowMenuItem
            // 
            this.m_ConversionNowMenuItem.Name = "m_ConversionNowMenuItem";
            this.m_ConversionNowMenuItem.Size = new System.Drawing.Size(187, 22);
            this.m_ConversionNowMenuItem.Text = "*Run &Now";
            this.m_ConversionNowMenuItem.Click += new System.EventHandler(this.OnConvertNowButtonClick);
            // 
            // menuItem2
            // 
            this.menuItem2.Name = "menuItem2";
            this.menuItem2.Size = new System.Drawing.Size(184, 6);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(184, 6);
            // 
            // m_DisableMenuItem
            // 
            this.m_DisableMenuItem.Name = "m_DisableMenuItem";
            this.m_DisableMenuItem.Size = new System.Drawing.Size(187, 22);
            this.m_DisableMenuItem.Text = "*Disable Conversion";
            this.m_DisableMenuItem.Click += new System.EventHandler(this.OnEnableDisableMenuItemClick);
            // 
            // m_PropertiesMenuItem
            // 
            this.m_PropertiesMenuItem.Name = "m_PropertiesMenuItem";
            this.m_PropertiesMenuItem.Size = new System.Drawing.Size(187, 22);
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
            this.m_ActionButton.Text = "*P2V Now";
            this.m_ActionButton.UseVisualStyleBackColor = false;
            this.m_ActionButton.Visible = false;
            this.m_ActionButton.Click += new System.EventHandler(this.OnActionButtonClick);
            // 
            // m_ToolStrip
            // 
            this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbConvertNowButton,
            this.toolStripSeparator1,
            this.m_tsbCreateNewConversionButton,
            this.m_tsbRemoveConversionButton,
            this.toolStripSeparator2,
            this.m_tsbEditScheduleButton,
            this.m_tsbEditSettingsButton});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(832, 25);
            this.m_ToolStrip.TabIndex = 24;
            this.m_ToolStrip.TabStop = true;
            this.m_ToolStrip.Text = "toolStrip1";
            // 
            // m_tsbConvertNowButton
            // 
            this.m_tsbConvertNowButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbConvertNowButton.Name = "m_tsbConvertNowButton";
            this.m_tsbConvertNowButton.Size = new System.Drawing.Size(60, 22);
            this.m_tsbConvertNowButton.Text = "*Run Now";
            this.m_tsbConvertNowButton.Click += new System.EventHandler(this.OnConvertNowButtonClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tsbCreateNewConversionButton
            // 
            this.m_tsbCreateNewConversionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbCreateNewConversionButton.Name = "m_tsbCreateNewConversionButton";
            this.m_tsbCreateNewConversionButton.Size = new System.Drawing.Size(72, 22);
            this.m_tsbCreateNewConversionButton.Text = "*Define New";
            this.m_tsbCreateNewConversionButton.Click += new System.EventHandler(this.OnCreateJobMenuItemClick);
            // 
            // m_tsbRemoveConversionButton
            // 
            this.m_tsbRemoveConversionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbRemoveConversionButton.Name = "m_tsbRemoveConversionButton";
            this.m_tsbRemoveConversionButton.Size = new System.Drawing.Size(56, 22);
            this.m_tsbRemoveConversionButton.Text = "*Remove";
            this.m_tsbRemoveConversionButton.Click += new System.EventHandler(this.OnDeleteJobMenuItemClick);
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
            this.m_tsbEditScheduleButton.Size = new System.Drawing.Size(100, 22);
            this.m_tsbEditScheduleButton.Text = "*Change Schedule";
            this.m_tsbEditScheduleButton.Click += new System.EventHandler(this.OnChangeScheduleMenuItemClick);
            // 
            // m_tsbEditSettingsButton
            // 
            this.m_tsbEditSettingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbEditSettingsButton.Name = "m_tsbEditSettingsButton";
            this.m_tsbEditSettingsButton.Size = new System.Drawing.Size(77, 22);
            this.m_tsbEditSettingsButton.Text = "*Edit Settings";
            this.m_tsbEditSettingsButton.Click += new System.EventHandler(this.OnEditJobMenuItemClick);
            // 
            // m_timerUpdate
            // 
            this.m_timerUpdate.Interval = 250;
            this.m_timerUpdate.Tick += new System.EventHandler(this.Update_Tick);
            // 
            // DlgP2VMyComputerNow
            // 
            this.AcceptButton = this.m_ActionButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_HiddenCloseButton;
            this.ClientSize = new System.Drawing.Size(832, 306);
            this.Controls.Add(this.m_baseMenu);
            this.MainMenuStrip = this.m_baseMenu;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 250);
            this.Name = "DlgP2VMyComputerNow";
            this.Text = "*Run or Manage Conversions";
            this.Load += new System.EventHandler(this.OnP2VMyComputerNowFormLoad);
            this.Controls.SetChildIndex(this.m_baseMenu, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelMain)).EndInit();
            this.m_baseMenu.ResumeLayout(false);
            this.m_baseMenu.PerformLayout();
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
	}
}
