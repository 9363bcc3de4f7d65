/*
 * Hosts a recovery point selection control and routes the menu bar, the list's context menu and
 * the Recover Now button to four actions: restore, explore (mount), properties and the advanced
 * recovery wizard. Each selection change reported by the control re-enables or disables those
 * actions from the selection state, the connection's access check and whether the connection is
 * local. Load records how many mount points exist, and FormClosing compares that count with the
 * current one to offer unmounting every image before the dialog closes. The network user name and
 * password fields are passed by reference to both restore and explore, so whatever those calls
 * store in them is handed back to the next call made from this dialog.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Forms;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    public partial class DlgRestorePointsDate : VProDialog
    {
        /// <summary>
        /// Recomputed before each restore or explore: false when the control's current panel is a
        /// UCtrlRecPointFile, true otherwise.
        /// </summary>
        private bool isFromHistory = true;
        
        /// <summary>
        /// Passed by ref to Restore and to DlgMountConfirm, so a value assigned by either callee
        /// stays here and is passed to the next restore or explore in the same dialog instance.
        /// </summary>
        private string m_sNetUsername;
        private string m_sNetPassword;
        /// <summary>
        /// Mount point count captured in Load and compared with the live count in FormClosing.
        /// </summary>
        private int m_numOfStartingMountPoints;
        
        #region Designer generated controls

        private System.Windows.Forms.Label m_lDescription;
        private Alvovio.UI.Controls.SymContextMenuStrip m_ListViewContextMenu;
        private System.Windows.Forms.ToolStripMenuItem m_RestoreComputerContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ExploreContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_PropertiesContextMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem2;
        private System.Windows.Forms.ToolStripMenuItem m_ShowAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_RestoreComputerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ToolsMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ExploreMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem5;
        private System.Windows.Forms.ToolStripMenuItem m_AdvancedRecoveryMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem7;
        private System.Windows.Forms.ToolStripMenuItem m_PropertiesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_FileMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ExitMenuItem;
        private Alvovio.UI.Controls.MenuStatusStrip m_baseMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ViewMenu;
        private System.Windows.Forms.ToolStripMenuItem m_HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ProgramHelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_DialogHelpMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem1;
        private Alvovio.UI.Controls.SymButton m_btnRecoverNow;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Source of every piece of selection state the actions read: SelectedRestorePointItem,
        /// CurrentControl, CurrentType and ViewAllRecoveryPoint.
        /// </summary>
        private UCtrlRecPointSelection m_uCtrlRecPointSelection;
        private System.Windows.Forms.Panel panel1;
        private Alvovio.UI.Controls.SymButton m_btnCancel;
        private System.Windows.Forms.ToolStripSeparator menuItem3;
        private System.Windows.Forms.ToolStripMenuItem m_AdvancedRecoveryContextMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem4;
        #endregion

        /// <summary>
        /// m_Connection, used throughout, is inherited from VProDialog, which receives the
        /// connection here.
        /// </summary>
        public DlgRestorePointsDate(VProConnection vProConn)
                              : base(vProConn)    // Pass reference of connection object
        {
            // Must run before the lines below, which touch menu items and the selection control
            // that it creates.
            InitializeComponent();

            // Only the two advanced recovery items depend on this check at construction; the same
            // check is repeated on every selection change.
            if (UIMainUtils.CheckControlAccess(m_Connection, this, false, false))
            {
                m_AdvancedRecoveryMenuItem.Enabled = true;
                m_AdvancedRecoveryContextMenuItem.Enabled = true;
            }
            else
            {
                m_AdvancedRecoveryMenuItem.Enabled = false;
                m_AdvancedRecoveryContextMenuItem.Enabled = false;
            }

            LoadGrahpics();

            // The selection control gets the same connection, and ViewAllItemChecked is subscribed
            // here rather than in InitializeComponent.
            m_uCtrlRecPointSelection.Connection = vProConn;
            m_uCtrlRecPointSelection.ViewAllItemChecked += new EventHandler(m_uCtrlRecPointSelection_ViewAllItemChecked);
        }

        /// <summary>
        /// Keeps the View menu's check mark in step when the control changes its view-all state on
        /// its own.
        /// </summary>
        void m_uCtrlRecPointSelection_ViewAllItemChecked(object sender, EventArgs e)
        {
            m_ShowAllMenuItem.Checked = m_uCtrlRecPointSelection.ViewAllRecoveryPoint;
        }

        #region VProDialog members

        /// <summary>
        /// Any exception from a string lookup or the button layout is swallowed, so every text
        /// after the failing line keeps the value set in InitializeComponent.
        /// </summary>
        public override void LocalizeText()  // Implementation of the virtual function VProDialog::LocalizedText()
        {
            try
            {
                //
                // Localize form
                //
                this.Text = StringTable.GetString("TITLE_RESTORE_MY_COMPUTER");
                m_lDescription.Text = StringTable.GetString("UIM_LABEL_RESTORE_MY_COMPUTER");

                m_btnRecoverNow.Text = StringTable.GetString("BUTTON_RECOVER_NOW");
                m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
                m_DialogHelpMenuItem.Text = StringTable.GetString("UIM_HELP_RESTORE_MY_COMPUTER");

                // Arrange the buttons at the bottom
                Alvovio.UI.Controls.ButtonAligner buttonArranger = new Alvovio.UI.Controls.ButtonAligner();
                // The aligner receives both buttons only after their localized texts have been
                // assigned above.
                buttonArranger.AddControl(m_btnRecoverNow);
                buttonArranger.AddControl(m_btnCancel);
                buttonArranger.Layout();

                m_FileMenu.Text = StringTable.GetString("MENU_FILE");
                m_ExitMenuItem.Text = StringTable.GetString("UIM_MENU_EXIT");

                m_ToolsMenu.Text = StringTable.GetString("UIM_MENU_TOOLS");
                m_RestoreComputerMenuItem.Text = StringTable.GetString("BUTTON_RESTORE_MY_COMPUTER");
                m_RestoreComputerContextMenuItem.Text = StringTable.GetString("BUTTON_RESTORE_MY_COMPUTER");
                m_ExploreMenuItem.Text = StringTable.GetString("MENU_EXPLORE");
                m_ExploreContextMenuItem.Text = StringTable.GetString("MENU_EXPLORE");
                m_AdvancedRecoveryMenuItem.Text = StringTable.GetString("UIM_MENU_ADVANCED_RECOVERY");
                m_AdvancedRecoveryContextMenuItem.Text = StringTable.GetString("UIM_MENU_ADVANCED_RECOVERY");
                m_PropertiesMenuItem.Text = StringTable.GetString("UIM_MENU_PROPERTIES");
                m_PropertiesContextMenuItem.Text = StringTable.GetString("UIM_MENU_PROPERTIES");

                m_ViewMenu.Text = StringTable.GetString("MENU_VIEW");
                m_ShowAllMenuItem.Text = StringTable.GetString("UIM_MENU_VIEW_ALL_POINTS");

                m_HelpMenu.Text = StringTable.GetString("MENU_HELP");
                m_ProgramHelpMenuItem.Text = StringTable.GetString("UIM_MENU_PROGRAM_HELP_SUPPORT");
            }
            catch 
            {}
        }
        #endregion

        private void LoadGrahpics()
        {            
        }

        #region Event Handler methods

        /// <summary>
        /// Taking the snapshot at Load means only mounts created or removed while this dialog is
        /// open change the count checked at closing.
        /// </summary>
        private void RestorePoints_Load(object sender, System.EventArgs e)
        {
            // The context menu built in InitializeComponent is attached to the control's list.
            m_uCtrlRecPointSelection.SetListBoxConextMenu(m_ListViewContextMenu);
            m_numOfStartingMountPoints = Mount.GetNumberOfMountPoints();
        }

        /// <summary>
        /// Restore and properties items follow isSelected; explore also needs a local connection;
        /// View All is enabled only for HIST_PT; FILENAME then turns off the main menu's explore
        /// and properties items but leaves their context menu twins as set earlier. Example: remote
        /// connection, isSelected true, FILENAME: Recover Now on, both explore items off,
        /// Properties menu off, Properties context item on.
        /// </summary>
        private void m_uCtrlRecPointSelection_RecoveryPointSelectionChanged(bool isSelected)
        {
            // Actions should be disabled if the uninstaller or link launcher or cd launcher is running
            if (UIMainUtils.CheckControlAccess(m_Connection, this, false, false))
            {
                m_AdvancedRecoveryMenuItem.Enabled = true;
                m_AdvancedRecoveryContextMenuItem.Enabled = true;
            }
            else
            {
                m_AdvancedRecoveryMenuItem.Enabled = false;
                m_AdvancedRecoveryContextMenuItem.Enabled = false;
            }

            m_btnRecoverNow.Enabled = isSelected;
            m_RestoreComputerMenuItem.Enabled = isSelected;
            m_RestoreComputerContextMenuItem.Enabled = isSelected;

            if (m_Connection.IsLocalComputer)
            {
                m_ExploreMenuItem.Enabled = isSelected;
                m_ExploreContextMenuItem.Enabled = isSelected;
            }
            else
            {
                m_ExploreMenuItem.Enabled = false;
                m_ExploreContextMenuItem.Enabled = false;
            }

            m_PropertiesMenuItem.Enabled = isSelected;
            m_PropertiesContextMenuItem.Enabled = isSelected;

            if (m_uCtrlRecPointSelection.CurrentType != UCtrlRecPointSelection.SelectionType.HIST_PT)
            {
                m_ShowAllMenuItem.Enabled = false;
            }
            else
            {
                m_ShowAllMenuItem.Enabled = true;
            }

            if (m_uCtrlRecPointSelection.CurrentType == UCtrlRecPointSelection.SelectionType.FILENAME)
            {
                m_ExploreMenuItem.Enabled = false;
                m_PropertiesMenuItem.Enabled = false;
            }
        }

        private void m_ExitMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
        }

        private void DlgRestorePoints_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Prompts only when the count changed and mounts remain: start 1, now 2 prompts; start
            // 2, now 0 does not; start 0, now 0 does not.
            if (m_numOfStartingMountPoints != Mount.GetNumberOfMountPoints() &&
                 Mount.GetNumberOfMountPoints () > 0)
            {
                DialogResult result = AlertDialog.Show(this, 
                    StringTable.GetString("UIM_MSG_WOULD_YOU_LIKE_TO_END_ALL_EXPLORES"),
                    Text, 
                    MessageBoxButtons.YesNoCancel, 
                    MessageBoxIcon.Question);
                // Cancel keeps the form open; No falls through and closes with the mounts left in
                // place.
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }

                if (result == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        // A failure here is reported but does not stop the close, because e.Cancel
                        // is still set to false below.
                        Mount.UnMountAllImages();
                    }
                    catch (Exception ex)
                    {
                        Result errRes = new Result("ERR_END_EXPLORING_TIMES");
                        VProUtils.ShowErrorMessage(this.Handle, this.Text, errRes, ex.Message, VProUtils.MessageFlags.Error);
                        this.Cursor = Cursors.Default;
                    }
                    this.Cursor = Cursors.Default;
                }

            } 
            // Reached on every path except a Cancel answer to the prompt.
            e.Cancel = false;
        }

        private void m_RestoreComputerMenuItem_Click(object sender, System.EventArgs e)
        {
            RestoreComputer();
        }

        private void m_ExploreMenuItem_Click(object sender, System.EventArgs e)
        {
            ExploreFiles();
        }

        private void m_ActionButton_Click(object sender, System.EventArgs e)
        {
            RestoreComputer();
        }

        private void m_listView_DoubleClick(object sender, EventArgs e)
        {
            m_ActionButton_Click(sender, e);
        }

        private void m_ShowAllMenuItem_Click(object sender, System.EventArgs e)
        {
            ShowAllClicked();
        }

        /// <summary>
        /// A new, empty RestoreJob is handed to the wizard, which is shown modally without an owner
        /// argument.
        /// </summary>
        private void m_AdvancedRecoveryMenuItem_Click(object sender, System.EventArgs e)
        {
            RestoreJob restoreJob = new RestoreJob();

            if ((this) != null)
                m_bIsTopmostWindow = false;
            WizardRestoreVolume dlgWizard = new WizardRestoreVolume(m_Connection, restoreJob, false);
            dlgWizard.StartPosition = FormStartPosition.CenterParent;
            dlgWizard.ShowInTaskbar = false;
            dlgWizard.ShowDialog();
            if ((this) != null)
                m_bIsTopmostWindow = true;
        }

        private void m_PropertiesMenuItem_Click(object sender, System.EventArgs e)
        {
            PointProperties();
        }

        private void m_ProgramHelpMenuItem_Click(object sender, System.EventArgs e)
        {
            DlgUserAssistance dlg = new DlgUserAssistance();
            dlg.ShowDialog(this);
        }

        private void m_DialogHelpMenuItem_Click(object sender, System.EventArgs e)
        {
            ProtectorUtils.DisplayHelp("RecoverCdrive.htm");
        }

        #endregion

        #region public methods
       
        /// <summary>
        /// Runs the access check, asks the selection control to advance with Next, then restores
        /// the selected item; the Recover Now button, the Tasks menu item and the context menu item
        /// all land here.
        /// </summary>
        public void RestoreComputer()
        {
            // Check control access state.
            if (!UIMainUtils.CheckControlAccess(m_Connection, this))
                return;

            // Choose next panel
            if (!m_uCtrlRecPointSelection.Next())
            {
                // When Next declines to advance, focus returns to Recover Now and nothing is
                // restored.
                m_btnRecoverNow.Focus();
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Restore      
                if ( (m_uCtrlRecPointSelection.CurrentControl as UCtrlRecPointFile) != null)
                    // Restore from current point
                    isFromHistory = false;
                else
                    isFromHistory = true;

                // The credential fields may be filled in by Restore and are kept for later calls;
                // any exception is shown as ERR_RECOVERING_FILES.
                m_uCtrlRecPointSelection.SelectedRestorePointItem.Restore(m_Connection, this, isFromHistory, ref m_sNetUsername, ref m_sNetPassword);
            }
            catch (Exception e)
            {
                Result errRes = new Result("ERR_RECOVERING_FILES");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, errRes, e.Message, VProUtils.MessageFlags.Error);
                // The cursor is reset here and again below, so it returns to default whether or
                // not Restore throws.
                this.Cursor = Cursors.Default;
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Requires a selected item, then opens DlgMountConfirm with the item's image restore
        /// points; errors are reported as ERR_EXPLORING_TIMES.
        /// </summary>
        public void ExploreFiles()
        {
            if (!UIMainUtils.CheckControlAccess(m_Connection, this))
                return;

            if (m_uCtrlRecPointSelection.SelectedRestorePointItem == null)
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_MSG_YOU_MUST_SELECT_TIME"),
                    StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                // A new ArrayList is built so the confirm dialog gets its own list object; the
                // restore point objects inside are the same ones held by the selected item.
                ArrayList alImageRestorePoints = new ArrayList();
                foreach (ImageRestorePoint restorePoint in m_uCtrlRecPointSelection.SelectedRestorePointItem.alImageRestorePoints)
                    alImageRestorePoints.Add(restorePoint);

                // Same rule as in RestoreComputer, written as one expression.
                isFromHistory = (m_uCtrlRecPointSelection.CurrentControl as UCtrlRecPointFile) == null;
                DlgMountConfirm mountConfirmWin = new DlgMountConfirm(alImageRestorePoints, this.m_Connection, isFromHistory, ref m_sNetUsername, ref m_sNetPassword);
                mountConfirmWin.ShowDialog(this);
            }
            catch (Exception e)
            {
                Result errRes = new Result("ERR_EXPLORING_TIMES");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, errRes, e.Message, VProUtils.MessageFlags.Error);
                this.Cursor = Cursors.Default;
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the properties dialog for the selected item using the connection's Protector
        /// object; unlike restore and explore it sets no wait cursor, though the catch block still
        /// resets it.
        /// </summary>
        public void PointProperties()
        {
            if (!UIMainUtils.CheckControlAccess(m_Connection, this))
                return;

            if (m_uCtrlRecPointSelection.SelectedRestorePointItem == null)
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_MSG_YOU_MUST_SELECT_TIME"),
                    StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            try
            {
                VProAuto.IProtectorAuto protector = m_Connection.Protector;
                DlgRecoveryPointProperties propertiesDlg = new DlgRecoveryPointProperties(protector, m_uCtrlRecPointSelection.SelectedRestorePointItem);
                propertiesDlg.StartPosition = FormStartPosition.CenterParent;
                propertiesDlg.ShowInTaskbar = false;
                propertiesDlg.ShowDialog(this);
            }
            catch (Exception e)
            {
                // Errors while building or showing the properties dialog are reported as
                // ERR_VOLUME_HISTORY.
                Result errRes = new Result("ERR_VOLUME_HISTORY");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, errRes, e.Message, VProUtils.MessageFlags.Error);
                this.Cursor = Cursors.Default;
            }
        }

        public delegate void UpdateItemsInvoker();

        #endregion

        #region host methods

        /// <summary>
        /// Flips ViewAllRecoveryPoint on the selection control and sets the menu check to the new
        /// value; the menu check is set first, then the control property.
        /// </summary>
        private void ShowAllClicked()
        {
            if (m_uCtrlRecPointSelection.ViewAllRecoveryPoint == false)
            {
                m_ShowAllMenuItem.Checked = true;
                m_uCtrlRecPointSelection.ViewAllRecoveryPoint = true;
            }
            else
            {
                m_ShowAllMenuItem.Checked = false;
                m_uCtrlRecPointSelection.ViewAllRecoveryPoint = false;
            }
        }

        #endregion

        /// <summary>
        /// The button also carries DialogResult.Cancel, and Close raises FormClosing, so the
        /// unmount prompt can still stop the dialog from closing.
        /// </summary>
        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    } // DlgRestorePointsDate
}
