/*
 * Presents tray-related agent options as check boxes, reading them from the connection's protector
 * automation object and writing them back on Apply. The constructor builds the controls, keeps the
 * connection and its Protector, and loads localized texts once. On Load, values are read through
 * IProtectorAuto2 and IProtectorAuto4 casts, each read in its own try so that a failure only falls
 * back for its own boxes, and the initialized flag is set last. OnChanged reports edits to the
 * parent dialog only after that flag is set, and it keeps the four dependent boxes enabled only
 * while the tray-visibility box is checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ServiceProcess;
using Alvovio.UI.Forms;
using Alvovio.Resources;
using VProAuto;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    public class RADPageOptionsTray : RandomAccessDialogPage
    {
        private IContainer components = null;
        private CheckBox m_chkBoxTrayVisibility;
        private CheckBox m_chkBoxMissedBackups;
        private CheckBox m_chkBoxTrayOptions;
        private CheckBox m_chkBoxShowStatusMessages;
        private CheckBox m_chkBoxShowErrorMessages;
        private GroupBox groupBox1;

        /// <summary>
        /// Bit masks tested against FilterMessages; a box counts as checked only if every bit of
        /// its mask is set, so with FilterMessages 7, 7 &amp; 6 = 6 checks the status box, while 2
        /// &amp; 6 = 2 leaves it unchecked.
        /// </summary>
        private uint MSG_FILTER_STATUS = 6;
        private uint MSG_FILTER_ERROR = 1;
        VProAuto.IProtectorAuto m_Protector;
        VProConnection          m_VProConn;
        /// <summary>
        /// Set at the end of the Load handler; until then OnChanged does not notify the parent, and
        /// Apply writes nothing and returns true.
        /// </summary>
        bool initialized = false;

        public RADPageOptionsTray(VProConnection conn)
        {
            InitializeComponent();
            m_VProConn = conn;
            m_Protector = conn.Protector;
            LoadStrings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_chkBoxTrayVisibility = new CheckBox();
            this.m_chkBoxMissedBackups = new CheckBox();
            this.m_chkBoxTrayOptions = new CheckBox();
            this.m_chkBoxShowStatusMessages = new CheckBox();
            this.m_chkBoxShowErrorMessages = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_chkBoxTrayVisibility
            // 
            this.m_chkBoxTrayVisibility.AutoSize = true;
            this.m_chkBoxTrayVisibility.Location = new Point(7, 0);
            this.m_chkBoxTrayVisibility.Name = "m_chkBoxTrayVisibility";
            this.m_chkBoxTrayVisibility.Size = new Size(104, 18);
            this.m_chkBoxTrayVisibility.TabIndex = 0;
            this.m_chkBoxTrayVisibility.Text = "*Show tray icon";
            this.m_chkBoxTrayVisibility.CheckedChanged += new EventHandler(this.OnChanged);
            // 
            // m_chkBoxMissedBackups
            // 
            this.m_chkBoxMissedBackups.AutoSize = true;
            this.m_chkBoxMissedBackups.Location = new Point(14, 28);
            this.m_chkBoxMissedBackups.Name = "m_chkBoxMissedBackups";
            this.m_chkBoxMissedBackups.Size = new Size(141, 18);
            this.m_chkBoxMissedBackups.TabIndex = 1;
            this.m_chkBoxMissedBackups.Text = "*Show Missed Backups";
            this.m_chkBoxMissedBackups.CheckedChanged += new EventHandler(this.OnChanged);
            // 
            // m_chkBoxTrayOptions
            // 
            this.m_chkBoxTrayOptions.AutoSize = true;
            this.m_chkBoxTrayOptions.Location = new Point(14, 56);
            this.m_chkBoxTrayOptions.Name = "m_chkBoxTrayOptions";
            this.m_chkBoxTrayOptions.Size = new Size(169, 18);
            this.m_chkBoxTrayOptions.TabIndex = 2;
            this.m_chkBoxTrayOptions.Text = "*Show system tray questions";
            this.m_chkBoxTrayOptions.CheckedChanged += new EventHandler(this.OnChanged);
            // 
            // m_chkBoxShowStatusMessages
            // 
            this.m_chkBoxShowStatusMessages.AutoSize = true;
            this.m_chkBoxShowStatusMessages.Location = new Point(14, 84);
            this.m_chkBoxShowStatusMessages.Name = "m_chkBoxShowStatusMessages";
            this.m_chkBoxShowStatusMessages.Size = new Size(145, 18);
            this.m_chkBoxShowStatusMessages.TabIndex = 3;
            this.m_chkBoxShowStatusMessages.Text = "*Show status messages";
            this.m_chkBoxShowStatusMessages.CheckedChanged += new EventHandler(this.OnChanged);
            // 
            // m_chkBoxShowErrorMessages
            // 
            this.m_chkBoxShowErrorMessages.AutoSize = true;
            this.m_chkBoxShowErrorMessages.Location = new Point(14, 112);
            this.m_chkBoxShowErrorMessages.Name = "m_chkBoxShowErrorMessages";
            this.m_chkBoxShowErrorMessages.Size = new Size(139, 18);
            this.m_chkBoxShowErrorMessages.TabIndex = 4;
            this.m_chkBoxShowErrorMessages.Text = "*Show error messages";
            this.m_chkBoxShowErrorMessages.CheckedChanged += new EventHandler(this.OnChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.m_chkBoxShowErrorMessages);
            this.groupBox1.Controls.Add(this.m_chkBoxTrayVisibility);
            this.groupBox1.Controls.Add(this.m_chkBoxShowStatusMessages);
            this.groupBox1.Controls.Add(this.m_chkBoxMissedBackups);
            this.groupBox1.Controls.Add(this.m_chkBoxTrayOptions);
            this.groupBox1.Location = new Point(7, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(364, 147);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " ";
            // 
            // RADPageOptionsTray
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.groupBox1);
            this.HeaderDescription = "RAD_TRAY_ICON_DESC";
            this.HeaderTitle = "TAB_OPTIONS_DEFAULT";
            this.Name = "RADPageOptionsTray";
            this.PageGroup = "TAB_AGENTPP_DEFAULTS";
            this.PageTitle = "TAB_OPTIONS_DEFAULT";
            this.Size = new Size(381, 328);
            this.Load += new EventHandler(this.RADPageOptionsTray_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Does nothing; the texts are set once by LoadStrings from the constructor.
        /// </summary>
        public override void LocalizeText()
        {
            return;
        }

        /// <summary>
        /// Replaces the page headers and the check box texts set in InitializeComponent with
        /// StringTable lookups.
        /// </summary>
        private void LoadStrings()
        {
            PageTitle = StringTable.GetString("TAB_OPTIONS_DEFAULT");
            PageGroup = StringTable.GetString("TAB_AGENTPP_DEFAULTS");
            HeaderTitle = StringTable.GetString("TAB_OPTIONS_DEFAULT");
            HeaderDescription = StringTable.GetString("RAD_TRAY_ICON_DESC");

            m_chkBoxShowStatusMessages.Text = StringTable.GetString("RB_SHOW_ALL_MSG");
            m_chkBoxShowErrorMessages.Text = StringTable.GetString("RB_SHOW_ERR_MSG");
            m_chkBoxTrayVisibility.Text = StringTable.GetString("CHECKBOX_TRAY_VISIBILITY");
            m_chkBoxMissedBackups.Text = StringTable.GetString("CHECKBOX_MISSEDBACKUP_VISIBILITY");
            m_chkBoxTrayOptions.Text = StringTable.GetString("CHECKBOX_TRAYOPTIONS");
        }

        private void RADPageOptionsTray_Load(object sender, EventArgs e)
        {
            try
            {
                // If the cast or a read throws, the catch hides the tray-visibility box and checks
                // it and both message boxes, so the dependent boxes end up enabled below.
                IProtectorAuto2 iPro2 = (IProtectorAuto2)m_Protector;
                m_chkBoxTrayVisibility.Checked = iPro2.TrayVisibility;
                m_chkBoxShowStatusMessages.Checked = ((iPro2.FilterMessages & MSG_FILTER_STATUS) == MSG_FILTER_STATUS);
                m_chkBoxShowErrorMessages.Checked = ((iPro2.FilterMessages & MSG_FILTER_ERROR) == MSG_FILTER_ERROR);
            }
            catch
            {
                m_chkBoxTrayVisibility.Visible = false;
                m_chkBoxTrayVisibility.Checked = true;
                m_chkBoxShowStatusMessages.Checked = true;
                m_chkBoxShowErrorMessages.Checked = true;
            }

            try
            {
                // Missed-backup visibility falls back to checked when the IProtectorAuto4 cast or
                // read throws.
                IProtectorAuto4 iPro4 = (IProtectorAuto4)m_Protector;
                m_chkBoxMissedBackups.Checked = iPro4.MissedBackupVisibility;
            }
            catch
            {
                m_chkBoxMissedBackups.Checked = true;
            }

            try
            {
                IProtectorAuto4 iPro4 = (IProtectorAuto4)m_Protector;
                // A failure here affects only the tray-options box, which then defaults to
                // unchecked.
                m_chkBoxTrayOptions.Checked = iPro4.GetTrayOptions(VProSvc.eTRAY_OPTIONS.TRAY_TOASTER_QUESTIONS);
            }
            catch
            {
                m_chkBoxTrayOptions.Checked = false;
            }

            // Setting Checked above raised OnChanged only for boxes whose state changed, and with
            // initialized still false the parent was not notified; these lines set the enabled
            // state regardless of which boxes changed.
            m_chkBoxMissedBackups.Enabled = m_chkBoxTrayVisibility.Checked;
            m_chkBoxTrayOptions.Enabled = m_chkBoxTrayVisibility.Checked;
            m_chkBoxShowStatusMessages.Enabled = m_chkBoxTrayVisibility.Checked;
            m_chkBoxShowErrorMessages.Enabled = m_chkBoxTrayVisibility.Checked;
            this.initialized = true;
        }

        private void OnChanged(object sender, EventArgs e)
        {
            if (this.initialized)
                this.DlgParent.NotifyDataChanged(this);
            // Unchecking tray visibility disables the other four boxes but keeps their checked
            // state; Apply clears them only when it writes.
            bool bDoEnable = m_chkBoxTrayVisibility.Checked;
            m_chkBoxMissedBackups.Enabled = bDoEnable;
            m_chkBoxTrayOptions.Enabled = bDoEnable;
            m_chkBoxShowStatusMessages.Enabled = bDoEnable;
            m_chkBoxShowErrorMessages.Enabled = bDoEnable;
        }

        /// <summary>
        /// Returns true without writing when the page never loaded, and returns false when the
        /// access check fails or any write throws; isDirty is cleared only after every write
        /// succeeded.
        /// </summary>
        public override Boolean Apply()
        {
            if (this.initialized == false)
                return true;

            if (!UIMainUtils.CheckControlAccess(m_VProConn, null))
                return false;

            try
            {
                IProtectorAuto2 iPro2 = (IProtectorAuto2)m_Protector;
                bool  bValue = m_chkBoxTrayVisibility.Checked;
                iPro2.TrayVisibility = bValue;

                // OR-ed flags need to be set together, or there's a chance we'll lose one of the flags.
                if (bValue == false)
                {
                    // Unchecking these raises OnChanged, which notifies the parent again; the
                    // flags built next then become 0, and both IProtectorAuto4 settings are
                    // written as false.
                    m_chkBoxMissedBackups.Checked = false;
                    m_chkBoxTrayOptions.Checked = false;
                    m_chkBoxShowStatusMessages.Checked = false;
                    m_chkBoxShowErrorMessages.Checked = false;
                }
                // Built from zero, so bits outside both masks are written as 0; with both boxes
                // checked the value is 6 | 1 = 7, and with only the error box it is 1.
                uint dwTemp = 0;
                if (m_chkBoxShowStatusMessages.Checked)
                    dwTemp |= MSG_FILTER_STATUS;
                if (m_chkBoxShowErrorMessages.Checked)
                    dwTemp |= MSG_FILTER_ERROR;
                iPro2.FilterMessages = dwTemp;

                // Failures in the IProtectorAuto4 writes are caught here and shown with the same
                // messages as the outer handlers; TrayVisibility and FilterMessages, written
                // above, remain set.
                try
                {
                    IProtectorAuto4 iPro4 = (IProtectorAuto4)m_Protector;
                    bValue = m_chkBoxMissedBackups.Checked;
                    iPro4.MissedBackupVisibility = bValue;
                    bValue = m_chkBoxTrayOptions.Checked;
                    iPro4.SetTrayOptions(VProSvc.eTRAY_OPTIONS.TRAY_TOASTER_QUESTIONS, bValue);
                }
                catch (UnauthorizedAccessException x)
                {
                    // Permission errors show MSG_NO_PERMISSIONS under the TITLE_ERROR caption,
                    // while other exceptions use ERR_GENERIC with the page Text as caption.
                    Result result = new Result("MSG_NO_PERMISSIONS");
                    VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"),
                        result, x.Message, VProUtils.MessageFlags.Error);
                    return false;
                }
                catch (Exception x)
                {
                    Result result = new Result("ERR_GENERIC");
                    VProUtils.ShowErrorMessage(Handle, this.Text,
                        result, x.Message, VProUtils.MessageFlags.Error);
                    return false;
                }
            }
            catch (UnauthorizedAccessException x)
            {
                Result result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"),
                    result, x.Message, VProUtils.MessageFlags.Error);
                return false;
            }
            catch (Exception x)
            {
                Result result = new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(Handle, this.Text,
                    result, x.Message, VProUtils.MessageFlags.Error);
                return false;
            }

            // Reached only after every write succeeded.
            this.isDirty = false;
            return true;
        }
    }
}
