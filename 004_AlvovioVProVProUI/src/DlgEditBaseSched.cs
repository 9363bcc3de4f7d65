/*
 * Lets the user pick a weekly or monthly schedule for starting a new recovery point set, with an
 * optional spread of start times in minutes that is shown only for LSRM. The constructor stores
 * the incoming task and options and fills in the texts. The Load handler then seeds the weekly or
 * monthly control from that task, or from a fresh one, and sets m_bInitialized. After that, every
 * combo or control change rebuilds a Task from the control on show and refreshes a read-only
 * summary. OK stores the final gathered task in BaseTask and closes the dialog, and callers read
 * Type and BaseTask.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Text;
using VProScheduler;
using VProObj;
using VProSvc;
using Alvovio.UI.Themes;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// This form is used to edit/create a base schedule for use in file backups.
    /// </summary>
    public class DlgEditBaseSched : Alvovio.UI.Forms.BaseDialog
    {
        /// <summary>
        /// Windows edit-control message that sets tab stops; LoadStrings sends it to the summary
        /// text box.
        /// </summary>
        private const int EM_SETTABSTOPS = 0x00CB;

        private System.ComponentModel.IContainer components;
        private Alvovio.UI.Controls.SymButton m_btnCancel;
        private Alvovio.UI.Controls.SymButton m_btnOK;
        private System.Windows.Forms.TextBox m_tbScheduleSummary;
        private System.Windows.Forms.NumericUpDown m_nudDistribute;
        private System.Windows.Forms.Label m_lblDistribute;
        private System.Windows.Forms.Panel m_pnlBaseSched;
        private UCtrlBaseSchedMonth m_uctBaseSchedMonth;
        private UCtrlBaseSchedWeek m_uctBaseSchedWeek;
        public System.Windows.Forms.ComboBox m_cbxBase;
        private System.Windows.Forms.Label m_lblStartNewBase;

        /// <summary>
        /// When true, the distribute label and spinner are shown.
        /// </summary>
        private bool m_bIsLSRM = false;
        /// <summary>
        /// Passed to the summary text; GatherTaskData sets it to IMAGE_BASE whenever the active
        /// control has any day selected.
        /// </summary>
        private VProSvc.eIMAGE_TYPE m_Type;
        /// <summary>
        /// Holds the caller's task used to seed the controls, until OK_Click replaces it with the
        /// gathered task, which may be null.
        /// </summary>
        private Task m_BaseTask = null;
        /// <summary>
        /// Stays false until Load has seeded the controls, so change events raised while
        /// LoadStrings and Load set values do not rebuild the summary from half-filled controls.
        /// </summary>
        private bool m_bInitialized = false;

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then defers to the base
        /// dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.m_btnOK = new Alvovio.UI.Controls.SymButton();
            this.m_tbScheduleSummary = new System.Windows.Forms.TextBox();
            this.m_nudDistribute = new System.Windows.Forms.NumericUpDown();
            this.m_lblDistribute = new System.Windows.Forms.Label();
            this.m_pnlBaseSched = new System.Windows.Forms.Panel();
            this.m_uctBaseSchedMonth = new Alvovio.VPro.VProUI.UCtrlBaseSchedMonth();
            this.m_uctBaseSchedWeek = new Alvovio.VPro.VProUI.UCtrlBaseSchedWeek();
            this.m_cbxBase = new System.Windows.Forms.ComboBox();
            this.m_lblStartNewBase = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).BeginInit();
            this.m_pnlBaseSched.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 308);
            this.BaseButtonBar.Size = new System.Drawing.Size(382, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_tbScheduleSummary);
            this.ContentArea.Controls.Add(this.m_nudDistribute);
            this.ContentArea.Controls.Add(this.m_lblDistribute);
            this.ContentArea.Controls.Add(this.m_pnlBaseSched);
            this.ContentArea.Controls.Add(this.m_cbxBase);
            this.ContentArea.Controls.Add(this.m_lblStartNewBase);
            this.ContentArea.Size = new System.Drawing.Size(382, 308);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.AutoSize = true;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_btnCancel.Location = new System.Drawing.Point(304, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 24);
            this.m_btnCancel.TabIndex = 22;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.AutoSize = true;
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_btnOK.Location = new System.Drawing.Point(220, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 24);
            this.m_btnOK.TabIndex = 23;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_tbScheduleSummary
            // 
            this.m_tbScheduleSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbScheduleSummary.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbScheduleSummary.Location = new System.Drawing.Point(14, 243);
            this.m_tbScheduleSummary.Multiline = true;
            this.m_tbScheduleSummary.Name = "m_tbScheduleSummary";
            this.m_tbScheduleSummary.ReadOnly = true;
            this.m_tbScheduleSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_tbScheduleSummary.Size = new System.Drawing.Size(357, 59);
            this.m_tbScheduleSummary.TabIndex = 68;
            // 
            // m_nudDistribute
            // 
            this.m_nudDistribute.Location = new System.Drawing.Point(315, 217);
            this.m_nudDistribute.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.m_nudDistribute.Name = "m_nudDistribute";
            this.m_nudDistribute.Size = new System.Drawing.Size(55, 20);
            this.m_nudDistribute.TabIndex = 65;
            // 
            // m_lblDistribute
            // 
            this.m_lblDistribute.Location = new System.Drawing.Point(14, 218);
            this.m_lblDistribute.Name = "m_lblDistribute";
            this.m_lblDistribute.Size = new System.Drawing.Size(294, 18);
            this.m_lblDistribute.TabIndex = 64;
            this.m_lblDistribute.Text = "*Distribute strategy evenly across (minutes):";
            // 
            // m_pnlBaseSched
            // 
            this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedMonth);
            this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedWeek);
            this.m_pnlBaseSched.Location =  new System.Drawing.Point(14, 36);
            this.m_pnlBaseSched.Name = "m_pnlBaseSched";
            this.m_pnlBaseSched.Size = new System.Drawing.Size(357, 175);
            this.m_pnlBaseSched.TabIndex = 63;
            // 
            // m_uctBaseSchedMonth
            // 
            this.m_uctBaseSchedMonth.Location = new System.Drawing.Point(0, 200);
            this.m_uctBaseSchedMonth.Name = "m_uctBaseSchedMonth";
            this.m_uctBaseSchedMonth.Size = new System.Drawing.Size(340, 175);
            this.m_uctBaseSchedMonth.TabIndex = 2;
            this.m_uctBaseSchedMonth.ControlValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_uctBaseSchedWeek
            // 
            this.m_uctBaseSchedWeek.Location = new System.Drawing.Point(0, 0);
            this.m_uctBaseSchedWeek.Name = "m_uctBaseSchedWeek";
            this.m_uctBaseSchedWeek.Size = new System.Drawing.Size(340, 175);
            this.m_uctBaseSchedWeek.TabIndex = 0;
            this.m_uctBaseSchedWeek.ControlValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_cbxBase
            // 
            this.m_cbxBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxBase.FormattingEnabled = true;
            this.m_cbxBase.Location = new System.Drawing.Point(294, 7);
            this.m_cbxBase.Name = "m_cbxBase";
            this.m_cbxBase.Size = new System.Drawing.Size(77, 21);
            this.m_cbxBase.TabIndex = 62;
            this.m_cbxBase.Visible = false;
            this.m_cbxBase.SelectedIndexChanged += new System.EventHandler(this.m_cbxBase_SelectedIndexChanged);
            // 
            // m_lblStartNewBase
            // 
            this.m_lblStartNewBase.AutoSize = true;
            this.m_lblStartNewBase.Location = new System.Drawing.Point(14, 14);
            this.m_lblStartNewBase.Name = "m_lblStartNewBase";
            this.m_lblStartNewBase.Size = new System.Drawing.Size(155, 13);
            this.m_lblStartNewBase.TabIndex = 61;
            this.m_lblStartNewBase.Text = "*Start a new recovery point set:";
            // 
            // DlgEditBaseSched
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(382, 348);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgEditBaseSched";
            this.Text = "*Schedule For New Set";
            this.Load += new System.EventHandler(this.DlgEditBaseSched_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).EndInit();
            this.m_pnlBaseSched.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The constructor overwrites this default before Load reads it.
        /// </summary>
        private eINTERVAL m_DefaultBaseInterval = eINTERVAL.eINTERVAL_MONTHLY;
        /// <summary>
        /// These two strings are both the combo items and the values compared to find out which
        /// schedule control is active.
        /// </summary>
        private string m_sCOB_WEEKLY = StringTable.GetString( "UIM_GROUP_WEEKLY" );
        private string m_sCOB_MONTHLY = StringTable.GetString( "UIM_GROUP_MONTHLY" );


        /// <summary>
        /// Field initializers have already run, so the combo strings exist before LoadStrings adds
        /// them.
        /// </summary>
        public DlgEditBaseSched(VProSvc.eIMAGE_TYPE type, Task baseTask, eINTERVAL defaultBaseInterval, bool bIsLSRM)
        {
            m_Type = type;
            m_BaseTask = baseTask;
            m_DefaultBaseInterval = defaultBaseInterval;
            m_bIsLSRM = bIsLSRM;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_lblStartNewBase.Font = Enterprise.GetEnterpriseFont( FontStyle.Bold );

            LoadStrings();
        }

        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            Text = StringTable.GetString( "TITLE_EDIT_BASE_SCHEDULE" );

            m_btnOK.Text = StringTable.GetString( "BUTTON_OK" );
            m_btnCancel.Text = StringTable.GetString( "BUTTON_CANCEL" );

            m_lblStartNewBase.Text = StringTable.GetString( "UIM_LABEL_RECOVERY_POINT_SET" );

            m_cbxBase.Items.Add( m_sCOB_WEEKLY );
            m_cbxBase.Items.Add( m_sCOB_MONTHLY );
            // Raises SelectedIndexChanged, which moves the weekly control to the top; its
            // OnChanged call does nothing yet because m_bInitialized is false.
            m_cbxBase.SelectedIndex = 0;

            m_uctBaseSchedWeek.m_grpWeeklySet.Text = StringTable.GetString( "LABEL_SELECT_WHEN_START_NEW_SET" );
            m_uctBaseSchedMonth.m_grpMonthlySet.Text = StringTable.GetString( "LABEL_SELECT_WHEN_START_NEW_SET" );

            m_uctBaseSchedWeek.SetStartTimeForBaseOnly();
            m_uctBaseSchedMonth.SetStartTimeForBaseOnly();

            // localize label for this control
            m_lblDistribute.Text = StringTable.GetString( "UIM_LABEL_DISTRIBUTE_MINUTES" );

            // Set correct button widths for localized button text
            ButtonAligner ba = new ButtonAligner();
            ba.AddControl(m_btnOK);
            ba.AddControl(m_btnCancel);
            ba.Layout();

            // show distribute measurement control only in LSRM
            m_lblDistribute.Visible = m_bIsLSRM;
            m_nudDistribute.Visible = m_bIsLSRM;

            // Reading Handle forces the edit window to be created so that the message has a
            // target.
            IntPtr ip = m_tbScheduleSummary.Handle;
            // One tab stop of 8 dialog units, so that tab-separated summary columns line up.
            int[] tabStops = new int[] { 8 };
            VProUtils.SendMessage( ip, EM_SETTABSTOPS, 1, tabStops );

        }

        private void DlgEditBaseSched_Load(object sender, EventArgs e)
        {
            // Starts from the caller's task and its interval; without one, builds a task that
            // starts now, repeats at the default interval and has repeat day 0 added.
            Task theDefaultBaseTask = m_BaseTask;
            eINTERVAL baseInterval = m_DefaultBaseInterval;
            if ( theDefaultBaseTask != null )
            {
                baseInterval = theDefaultBaseTask.RepeatInterval;
            }
            else
            {
                theDefaultBaseTask = new Task();
                theDefaultBaseTask.StartDateTime = DateTime.UtcNow;
                theDefaultBaseTask.RepeatInterval = baseInterval;
                theDefaultBaseTask.AddRepeatDay( 0 );
            }

            // Any interval other than weekly or monthly is forced to monthly. When the task then
            // has no repeat days, day 0 is added. With a caller task, these changes are made on
            // that same object.
            if ( baseInterval != eINTERVAL.eINTERVAL_MONTHLY && baseInterval != eINTERVAL.eINTERVAL_WEEKLY )
            {
                baseInterval = eINTERVAL.eINTERVAL_MONTHLY;
                theDefaultBaseTask.RepeatInterval = baseInterval;
                uint defaultBaseDOWMask = (uint) theDefaultBaseTask.RepeatOn;
                if ( defaultBaseDOWMask == 0 )
                {
                    theDefaultBaseTask.AddRepeatDay( 0 );
                }
            }

            // Setting SelectedItem can raise SelectedIndexChanged, so the matching control is
            // moved into view before SetTaskProperties fills it.
            switch ( baseInterval )
            {
                case eINTERVAL.eINTERVAL_MONTHLY:
                    m_cbxBase.SelectedItem = m_sCOB_MONTHLY;
                    m_uctBaseSchedMonth.SetTaskProperties( theDefaultBaseTask );
                    break;
                case eINTERVAL.eINTERVAL_WEEKLY:
                    m_cbxBase.SelectedItem = m_sCOB_WEEKLY;
                    m_uctBaseSchedWeek.SetTaskProperties( theDefaultBaseTask );
                    break;
            }

            m_cbxBase.Focus();

            IPQTask2 theTask2 = theDefaultBaseTask as IPQTask2;
            if ( theTask2 != null )
            {
                // NumericUpDown throws if the value is outside its range of 0 to 1440 set by the
                // designer.
                m_nudDistribute.Value = ( decimal ) theTask2.DistributeBackupMinutes;
            }

            // Must be set before UpdateSummaryText, or later change events would stay ignored.
            m_bInitialized = true;

            UpdateSummaryText();
        }

        /// <summary>
        /// Builds a new Task, starting now, from whichever control the combo selects. As a side
        /// effect it enables OK only when that control has at least one day selected. A Task is
        /// still returned when no day is selected. Null is returned, after an alert, only when the
        /// selection is empty or unknown.
        /// </summary>
        private Task GatherTaskData()
        {
            // Gather our schedule properties so we'll have them when we want to save.
            string cbxSel = (string) m_cbxBase.SelectedItem;
            if ( cbxSel == null || cbxSel.Length == 0 )
            {
                AlertDialog.Show( this, StringTable.GetString( "UIM_ERR_MUST_SELECT_GROUPING" ), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand );
                return null;
            }

            Task theTask = new Task();
            theTask.Description = StringTable.GetString( "UIM_MSG_SET_SCHEDULE" );
            theTask.StartDateTime = DateTime.UtcNow;

            if ( cbxSel == m_sCOB_WEEKLY )
            {
                m_uctBaseSchedWeek.GetTaskProperties( ref theTask );
                if (m_uctBaseSchedWeek.AnyDaysSelected()==false)
                {
                    m_btnOK.Enabled = false;
                }
                else
                {
                    m_Type = eIMAGE_TYPE.IMAGE_BASE;
                    m_btnOK.Enabled = true;
                }
                
            }
            else if ( cbxSel == m_sCOB_MONTHLY )
            {
                m_uctBaseSchedMonth.GetTaskProperties( ref theTask );
                if (m_uctBaseSchedMonth.AnyDaysSelected()==false)
                {
                    m_btnOK.Enabled = false;
                }
                else
                {
                    m_Type = eIMAGE_TYPE.IMAGE_BASE;
                    m_btnOK.Enabled = true;
                }
            }
            else
            {
                AlertDialog.Show( StringTable.GetString( "UIM_ERR_INVALID_GROUPING" ), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand );
                return null;
            }

            IPQTask2 theTask2 = theTask as IPQTask2;
            if ( theTask2 != null )
            {
                // The spinner range of 0 to 1440 always fits in a uint.
                theTask2.DistributeBackupMinutes = ( uint ) m_nudDistribute.Value;
            }

            return theTask;
        }

        /// <summary>
        /// When GatherTaskData returns null, the summary is built for a monthly interval with a
        /// null task.
        /// </summary>
        private void UpdateSummaryText()
        {
            Task thisTask = GatherTaskData();
            eINTERVAL baseInterval = eINTERVAL.eINTERVAL_MONTHLY;   // default to a base, not based on cbSel
            if ( thisTask != null )
            {
                baseInterval = thisTask.RepeatInterval;
            }
            string scheduleSummaryText = VProUtils.GetScheduleSummaryText( m_Type, baseInterval, thisTask, true, null, false, null );
            m_tbScheduleSummary.Text = ProtectorUtils.FixLineFeeds( scheduleSummaryText );
        }

        /// <summary>
        /// The panel is 175 pixels high, so a control moved to Top 300 or 600 lies outside the
        /// visible area. Disabling it also keeps it out of focus. For example, choosing weekly puts
        /// the weekly control at 0 and the monthly one at 300.
        /// </summary>
        private void m_cbxBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((string)m_cbxBase.SelectedItem) == m_sCOB_WEEKLY)
            {
                m_lblStartNewBase.Text = StringTable.GetString( "MSG_CUSTOM_WEEKLY" );
                m_uctBaseSchedWeek.Top = 0;
                m_uctBaseSchedWeek.Enabled = true;
                m_uctBaseSchedMonth.Top = 300;
                m_uctBaseSchedMonth.Enabled = false;
            }
            else if (((string)m_cbxBase.SelectedItem) == m_sCOB_MONTHLY)
            {
                m_lblStartNewBase.Text = StringTable.GetString( "MSG_CUSTOM_MONTHLY" );
                m_uctBaseSchedMonth.Top = 0;
                m_uctBaseSchedMonth.Enabled = true;
                m_uctBaseSchedWeek.Top = 300;
                m_uctBaseSchedWeek.Enabled = false;
            }
            else
            {
                m_uctBaseSchedMonth.Top = 300;
                m_uctBaseSchedMonth.Enabled = false;
                m_uctBaseSchedWeek.Top = 600;
                m_uctBaseSchedWeek.Enabled = false;
            }

            // Routes through OnChanged so the summary refreshes only after initialization.
            OnChanged( sender, e );
        }

        /// <summary>
        /// Shared handler for both schedule controls' ControlValueChanged events and for combo
        /// changes.
        /// </summary>
        private void OnChanged( object sender, EventArgs e )
        {
            if ( m_bInitialized )
            {
                UpdateSummaryText();
            }
        }

        public VProSvc.eIMAGE_TYPE Type
        {
            get { return m_Type; }
        }

        /// <summary>
        /// Before OK this is the task passed to the constructor; after OK it is the newly gathered
        /// task, or null if gathering failed.
        /// </summary>
        public VProScheduler.Task BaseTask
        {
            get { return m_BaseTask; }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // Gather our schedule properties so we'll have them when we want to save.
            m_BaseTask = GatherTaskData();
            Close();
        }
    }
}
