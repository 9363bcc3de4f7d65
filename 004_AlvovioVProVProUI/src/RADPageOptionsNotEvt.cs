/*
 * Edits the protector's event-log notification handler through a minimum-priority list and three
 * checkboxes for errors, warnings and information, which map to the handler's PriorityFilter and
 * TypeFilter. The constructor builds the controls, and LoadStrings creates the captions and four
 * priority items. Load then puts those items in the list, fetches the handler by its CLSID, shows
 * its filters and finally sets the initialized flag. Choosing None clears and disables the
 * checkboxes after remembering their states, and another level restores them. Apply writes both
 * filters back, stores the handler on the protector and sends a low-priority test notification.
 */
using System;
using System.Windows.Forms;
using Alvovio.Resources;


namespace Alvovio.VPro.VProUI
{
	public partial class RADPageOptionsNotEvt : Alvovio.UI.Forms.RandomAccessDialogPage
	{
        /// <summary>
        /// The same key is used to read the handler in Load and to store it back in Apply.
        /// </summary>
        private const string CLSID_NOTIFY_HANDLER_EVENTLOG = "{74393394-DBA6-4077-AC4B-AB9A4B36BC90}";
		private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox m_gbPriorityLevel;
		private System.Windows.Forms.CheckBox m_checkErrors;
		private System.Windows.Forms.CheckBox m_checkWarnings;
		private System.Windows.Forms.CheckBox m_checkInformation;
        private System.Windows.Forms.Label m_labelPriority;
        private System.Windows.Forms.ComboBox m_cbPriority;

        protected VProAuto.IProtectorAuto protector;
        protected VProConnection vproConn;
        /// <summary>
        /// Fetched in Load and written back in Apply; it stays null if the protector returns no
        /// object of this interface.
        /// </summary>
        protected NotifyHandler.INotifyHandler m_Handler;

        /// <summary>
        /// if m_CBPriority is fully populated by notification items
        /// i.e, not still loading strings, initialized = true
        /// </summary>
        private bool initialized;

        /// <summary>
        /// These four instances are compared by reference in Load, OnPriorityChanged and Apply, so
        /// the list must hold these same objects.
        /// </summary>
        private NotificationPriorityItem m_npiHigh;
	    private NotificationPriorityItem m_npiMedium;
	    private NotificationPriorityItem m_npiLow;
	    private NotificationPriorityItem m_npiNone;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_gbPriorityLevel = new System.Windows.Forms.GroupBox();
            this.m_checkErrors = new System.Windows.Forms.CheckBox();
            this.m_checkWarnings = new System.Windows.Forms.CheckBox();
            this.m_checkInformation = new System.Windows.Forms.CheckBox();
            this.m_labelPriority = new System.Windows.Forms.Label();
            this.m_cbPriority = new System.Windows.Forms.ComboBox();
            this.m_gbPriorityLevel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbPriorityLevel
            // 
            this.m_gbPriorityLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbPriorityLevel.Controls.Add(this.m_checkErrors);
            this.m_gbPriorityLevel.Controls.Add(this.m_checkWarnings);
            this.m_gbPriorityLevel.Controls.Add(this.m_checkInformation);
            this.m_gbPriorityLevel.Controls.Add(this.m_cbPriority);
            this.m_gbPriorityLevel.Controls.Add(this.m_labelPriority);
            this.m_gbPriorityLevel.Location = new System.Drawing.Point(7, 7);
            this.m_gbPriorityLevel.Name = "m_gbPriorityLevel";
            this.m_gbPriorityLevel.Size = new System.Drawing.Size(322, 147);
            this.m_gbPriorityLevel.TabIndex = 18;
            this.m_gbPriorityLevel.TabStop = false;
            this.m_gbPriorityLevel.Text = "*Priority Level";
            // 
            // m_checkErrors
            // 
            this.m_checkErrors.AutoSize = true;
            this.m_checkErrors.Location = new System.Drawing.Point(21, 70);
            this.m_checkErrors.Name = "m_checkErrors";
            this.m_checkErrors.Size = new System.Drawing.Size(60, 18);
            this.m_checkErrors.TabIndex = 7;
            this.m_checkErrors.Text = "*Errors";
            this.m_checkErrors.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_checkWarnings
            // 
            this.m_checkWarnings.AutoSize = true;
            this.m_checkWarnings.Location = new System.Drawing.Point(21, 94);
            this.m_checkWarnings.Name = "m_checkWarnings";
            this.m_checkWarnings.Size = new System.Drawing.Size(76, 18);
            this.m_checkWarnings.TabIndex = 8;
            this.m_checkWarnings.Text = "*Warnings";
            this.m_checkWarnings.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_checkInformation
            // 
            this.m_checkInformation.AutoSize = true;
            this.m_checkInformation.Location = new System.Drawing.Point(21, 118);
            this.m_checkInformation.Name = "m_checkInformation";
            this.m_checkInformation.Size = new System.Drawing.Size(83, 18);
            this.m_checkInformation.TabIndex = 9;
            this.m_checkInformation.Text = "*Information";
            this.m_checkInformation.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_labelPriority
            // 
            this.m_labelPriority.AutoSize = true;
            this.m_labelPriority.Location = new System.Drawing.Point(7, 21);
            this.m_labelPriority.Name = "m_labelPriority";
            this.m_labelPriority.Size = new System.Drawing.Size(115, 14);
            this.m_labelPriority.TabIndex = 5;
            this.m_labelPriority.Text = "*Minimum priority level:";
            // 
            // m_cbPriority
            // 
            this.m_cbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPriority.FormattingEnabled = true;
            this.m_cbPriority.Location = new System.Drawing.Point(7, 38);
            this.m_cbPriority.Name = "m_cbPriority";
            this.m_cbPriority.Size = new System.Drawing.Size(250, 22);
            this.m_cbPriority.TabIndex = 6;
            this.m_cbPriority.SelectedIndexChanged += new System.EventHandler(this.OnPriorityChanged);
            // 
            // RADPageOptionsNotEvt
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_gbPriorityLevel);
            this.HeaderDescription = "LABEL_OPTIONS_NOTIFY_EVENTLOG_DESC";
            this.HeaderTitle = "SHORT_NAME_EVENT_LOG_NOTIFICATION";
            this.Name = "RADPageOptionsNotEvt";
            this.PageGroup = "TAB_AGENTPP_NOTIFICATIONS";
            this.PageTitle = "SHORT_NAME_EVENT_LOG_NOTIFICATION";
            this.Size = new System.Drawing.Size(340, 278);
            this.Load += new System.EventHandler(this.RADPageOptionsNotEvt_Load);
            this.m_gbPriorityLevel.ResumeLayout(false);
            this.m_gbPriorityLevel.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion


		/// <summary>
        /// Default Constructor.
		/// </summary>
        public RADPageOptionsNotEvt(VProConnection conn)
		{
            InitializeComponent();

            vproConn = conn;
            // The conn argument must be non-null, because its Protector is read without a check.
            protector = conn.Protector;

            // The priority items are created here and must exist before Load adds them to the
            // list.
            LoadStrings();
		}

        /// <summary>
        /// Every caption is set once in LoadStrings, so this override does nothing.
        /// </summary>
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Load all string literals.
        /// </summary>
        private void LoadStrings()
        {
            PageTitle           = StringTable.GetString("SHORT_NAME_EVENT_LOG_NOTIFICATION");
            PageGroup           = StringTable.GetString("TAB_AGENTPP_NOTIFICATIONS");
            HeaderTitle         = StringTable.GetString("SHORT_NAME_EVENT_LOG_NOTIFICATION");
            HeaderDescription   = StringTable.GetString("LABEL_OPTIONS_NOTIFY_EVENTLOG_DESC");
            m_gbPriorityLevel.Text      = StringTable.GetString("LABEL_NOTIFY_PRIORITY_LEVEL");
            m_labelPriority.Text        = StringTable.GetString("LABEL_NOTIFY_MIN_PRIORITY_LEVEL");
            m_checkErrors.Text          = StringTable.GetString("LABEL_NOTIFY_ERRORS");
            m_checkWarnings.Text        = StringTable.GetString("LABEL_NOTIFY_WARNINGS");
            m_checkInformation.Text     = StringTable.GetString("LABEL_NOTIFY_INFORMATION");

            // The None item carries NOTIFY_PRIORITY_UNKNOWN, the value Apply writes when no level
            // should be sent.
            m_npiNone = new NotificationPriorityItem(StringTable.GetString("LABEL_NO_MESSAGES"), VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_UNKNOWN);
            m_npiHigh = new NotificationPriorityItem(StringTable.GetString("LABEL_HIGH"), VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH);
            m_npiMedium = new NotificationPriorityItem(StringTable.GetString("LABEL_MEDIUM"), VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_MEDIUM);
            m_npiLow = new NotificationPriorityItem(StringTable.GetString("LABEL_LOW"), VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_LOW);
        }

        /// <summary>
        /// Fills the priority list and shows the event-log handler's current filters.
        /// </summary>
        private void RADPageOptionsNotEvt_Load(object sender, EventArgs e)
        {
            try
            {
                // Items are listed from Low to High, with None last.
                m_cbPriority.Items.AddRange(new NotificationPriorityItem[] { m_npiLow, m_npiMedium, m_npiHigh, m_npiNone });

                m_Handler = protector.get_NotificationHandler(CLSID_NOTIFY_HANDLER_EVENTLOG) as NotifyHandler.INotifyHandler;
                // If no handler is found, the checkboxes keep their unchecked designer state and
                // no list item is selected.
                if (null != m_Handler)
                {
                    // Each checkbox tests one bit of the mask. Example: a TypeFilter of ERROR|INFO
                    // checks Errors and Information and leaves Warnings clear.
                    m_checkErrors.Checked = (m_Handler.TypeFilter & VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR) == VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR;
                    m_checkWarnings.Checked = (m_Handler.TypeFilter & VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_WARNING) == VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_WARNING;
                    m_checkInformation.Checked = (m_Handler.TypeFilter & VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO) == VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO;

                    // Any priority other than the three known levels is shown as None. Setting
                    // SelectedItem raises OnPriorityChanged, which disables the checkboxes when
                    // None is chosen.
                    if (m_Handler.PriorityFilter == m_npiLow.Priority)
                        m_cbPriority.SelectedItem = m_npiLow;
                    else if (m_Handler.PriorityFilter == m_npiMedium.Priority)
                        m_cbPriority.SelectedItem = m_npiMedium;
                    else if (m_Handler.PriorityFilter == m_npiHigh.Priority)
                        m_cbPriority.SelectedItem = m_npiHigh;
                    else
                        m_cbPriority.SelectedItem = m_npiNone;

                    // A handler with no type bits would send nothing, so the list is forced to
                    // None to match the empty checkboxes.
                    if (!(m_checkErrors.Checked || m_checkWarnings.Checked || m_checkInformation.Checked) && m_cbPriority.SelectedItem != m_npiNone)
                        m_cbPriority.SelectedItem = m_npiNone;
                }
            }
            catch (Exception ex)
            {
                // After this error, initialized is still set below, so Apply will run later with
                // whatever was loaded.
                Result res = new Result("ERR_AGENT_PROPERTIES");
                VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);
            }

            initialized = true;
        }

        /// <summary>
        /// Triggered by checkbox changed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChanged(object sender, System.EventArgs e)
        {
            // Checkbox changes made by Load, or by OnPriorityChanged before initialization, do not
            // mark the page dirty.
            if (initialized)
            {
                DlgParent.NotifyDataChanged(this);
            }
        }

        /// <summary>
        /// These hold the checkbox states while None is selected and are written back when another
        /// level is chosen; the true values apply only if a restore comes before any save.
        /// </summary>
        private bool m_bErrorCheck = true;
        private bool m_bWarningCheck = true;
        private bool m_bInfoCheck = true;
        /// <summary>
        /// On notification priority level changed event. If "None" is selected,
        /// all three checkboxes will be disabled (non-editable). Otherwise, enable
        /// the checkboxes again. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPriorityChanged(object sender, System.EventArgs e)
        {
            bool bFlag = false;
            NotificationPriorityItem npi = m_cbPriority.SelectedItem as NotificationPriorityItem;

            // The Enabled state from before this call tells whether the list was already on None.
            // So states are saved only when entering None and restored only when leaving it.
            // Example: with Errors and Warnings checked, choosing None saves true, true, false and
            // clears all three; choosing Medium then checks Errors and Warnings again.
            if (npi == m_npiNone)
            {
                bFlag = false;
                if (m_checkErrors.Enabled)
                {
                    m_bErrorCheck = m_checkErrors.Checked;
                    m_bWarningCheck = m_checkWarnings.Checked;
                    m_bInfoCheck = m_checkInformation.Checked;

                    m_checkErrors.Checked = false;
                    m_checkWarnings.Checked = false;
                    m_checkInformation.Checked = false;
                }
            }
            else
            {
                bFlag = true;
                if (!m_checkErrors.Enabled)
                {
                    m_checkErrors.Checked = m_bErrorCheck;
                    m_checkWarnings.Checked = m_bWarningCheck;
                    m_checkInformation.Checked = m_bInfoCheck;
                }
            }

            // The checkboxes are enabled or disabled only after being saved or restored, because
            // the Enabled test above depends on their previous state.
            m_checkErrors.Enabled = bFlag;
            m_checkWarnings.Enabled = bFlag;
            m_checkInformation.Enabled = bFlag;

            if (initialized)
            {
                DlgParent.NotifyDataChanged(this);
            }
        }

        /// <summary>
        /// Apply changes.
        /// </summary>
        /// <returns></returns>
        public override bool Apply()
        {
            // A page that never finished Load has nothing to write, so it reports success without
            // touching the handler.
            if (!initialized)
                return true;

            if (!UIMainUtils.CheckControlAccess(vproConn))
                return false;

            try
            {
                // if none of checkboxes are checked, set priority level to "None"
                if (m_checkErrors.Checked == false 
                    && m_checkWarnings.Checked == false
                    && m_checkInformation.Checked == false)
                {
                    m_cbPriority.SelectedItem = m_npiNone;
                }

                NotificationPriorityItem npi = m_cbPriority.SelectedItem as NotificationPriorityItem;
                // With no item selected, PriorityFilter keeps its previous value.
                if (npi != null)
                {
                    m_Handler.PriorityFilter = npi.Priority;
                }

                // The mask is built by OR-ing one bit per checked box. Example: Errors and
                // Information give ERROR|INFO, and no checked box gives 0.
                m_Handler.TypeFilter = 
                    ((m_checkErrors.Checked ? VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR : 0) |  
                    (m_checkWarnings.Checked ? VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_WARNING : 0) |
                    (m_checkInformation.Checked ? VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO : 0));
            }
            catch (Exception ex)
            {
                Result r = new Result("ERR_VALIDATING_SETTINGS");
                VProUtils.ShowErrorMessage(Handle, this.Text, r, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }

            try
            {
                // A failure here returns false and leaves the page dirty.
                protector.set_NotificationHandler(CLSID_NOTIFY_HANDLER_EVENTLOG, m_Handler);
            }
            catch (Exception ex)
            {
                Result r2 = new Result("ERR_UPDATING_SETTINGS");
                VProUtils.ShowErrorMessage(Handle, this.Text, r2, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }

            // test out the settings
            try
            {
                // The test is sent only after the handler is stored, so it runs against the new
                // settings.
                protector.Notify(VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_TEST,
                                 VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_LOW,
                                 0,
                                 StringTable.GetString("NOTIFY_TEST_SUBJECT"),
                                 StringTable.GetString("NOTIFY_TEST_SOURCE"));
            }
            catch (Exception ex)
            {
                string message = StringTable.Format("ERR_TESTING_NOTIFY_SETTINGS",
                                                    VProUtils.GetErrorMessage(ex.Message));
                // The settings are already stored when the test fails. Answering Yes keeps them
                // and finishes the apply, while No returns false and leaves the page dirty.
                if (System.Windows.Forms.DialogResult.Yes != 
                    UI.Forms.AlertDialog.Show(message,
                                              Text,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question))
                {
                    return false;
                }
            }
            
            // The dirty flag is cleared only on the paths that reach this point.
            isDirty = false;
            return true;
        }
	}
}
