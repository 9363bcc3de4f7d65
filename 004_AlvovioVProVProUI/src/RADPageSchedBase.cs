/*
 * A scheduling page for a dialog that lets the user choose how often an image job starts a new
 * set: no schedule, once, weekly, monthly, quarterly or yearly. The constructor fills the combo
 * box according to base-only mode, and the Load handler pre-selects the entry from the job's task.
 * Apply then builds a new Task from the controls into m_BaseTask, and SetDetails copies that task
 * and the derived image type back into the job, so Apply must succeed before SetDetails is called.
 * Every control change is routed through OnChanged, which notifies the parent dialog once loading
 * has finished and refreshes a read-only summary built the same way Apply builds its task.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using VProObj;
using VProScheduler;
using Alvovio.Resources;


namespace Alvovio.VPro.VProUI
{
	public class RADPageSchedBase : RandomAccessDialogPage
	{
		#region CONTROLS

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Label above the combo box; its text depends on base-only mode (constructor for
		/// base-only, LoadStrings otherwise).
		/// </summary>
		private System.Windows.Forms.Label m_lblStartNewBase;
		/// <summary>
		/// Holds one of the m_sCOB_* strings; Apply and UpdateSummaryText decide the interval by
		/// comparing the selected item with those strings.
		/// </summary>
		public System.Windows.Forms.ComboBox m_cbxBase;
		/// <summary>
		/// When unchecked, weekly and monthly schedules fall back to a default task instead of the
		/// day-picker controls.
		/// </summary>
		public System.Windows.Forms.CheckBox m_ckbxDetails;
		/// <summary>
		/// Hosts the three day-picker controls; only the one moved to Top 0 lies inside its
		/// 175-pixel height.
		/// </summary>
		private System.Windows.Forms.Panel m_pnlBaseSched;
		private UCtrlBaseSchedWeek m_uctBaseSchedWeek;
		private UCtrlBaseSchedMonth m_uctBaseSchedMonth;
		private UCtrlBaseSchedOnce m_uctBaseSchedOnce;
		private System.Windows.Forms.Label m_lblDistribute;
		private System.Windows.Forms.NumericUpDown m_nudDistribute;
		private Alvovio.UI.Controls.SymButton m_btnSetDefault;
		/// <summary>
		/// Hidden until the Load handler runs, then refreshed by UpdateSummaryText.
		/// </summary>
		private System.Windows.Forms.TextBox m_tbScheduleSummary;

		#endregion

		#region VARIABLES

		/// <summary>
		/// Combo box entries; the same instances are added to the list and compared against, so
		/// each must be distinct for the selection tests to pick the right branch.
		/// </summary>
		string m_sCOB_NO_SCHEDULE = StringTable.GetString("MSG_NO_SCHEDULE");
		string m_sCOB_ONCE = StringTable.GetString("UIM_GROUP_ONCE");
		string m_sCOB_WEEKLY = StringTable.GetString("UIM_GROUP_WEEKLY");
		string m_sCOB_MONTHLY = StringTable.GetString("UIM_GROUP_MONTHLY");
        string m_sCOB_QUARTERLY = StringTable.GetString("UIM_GROUP_QUARTERLY");
        string m_sCOB_YEARLY = StringTable.GetString("UIM_GROUP_YEARLY");
		/// <summary>
		/// Result of the last successful Apply; null means no schedule. Read by SetDetails and the
		/// BaseTask property.
		/// </summary>
		VProScheduler.Task m_BaseTask = null;
		/// <summary>
		/// Image type to write back in SetDetails; starts as the job's type and may be changed by
		/// Apply.
		/// </summary>
		VProSvc.eIMAGE_TYPE m_Type;

		/// <summary>
		/// Stays false until the end of the Load handler, so selection changes made while filling
		/// the controls neither notify the parent nor build a summary.
		/// </summary>
		bool m_bInitialized = false;
		VProAuto.IProtectorAuto m_Protector = null;
		VProObj.ImageJob m_ImageJob = null;

		bool m_bBaseOnly; // base image or any other image
		bool m_bSaveImageJob; // whether to save the image job to the database. if not, the image job will be saved into CMI for hierarchy packages.
		bool m_bLSRM;

		Form parentForm = null;

		#endregion

		#region INITIALIZATION

		// constructor
		public RADPageSchedBase(Form parentFrm, VProAuto.IProtectorAuto protector, VProObj.ImageJob ij, bool bBaseOnly, bool bLSRM, bool bSaveImageJob)
		{
			// Must run first: every control used below is created here.
			InitializeComponent();		
			this.parentForm = parentFrm;

			m_ImageJob = ij;
			m_Protector = protector;
			m_bBaseOnly = bBaseOnly;
			m_bLSRM = bLSRM;
			m_bSaveImageJob = bSaveImageJob;

			// Get/set type from ImageJob .....
			m_Type = m_ImageJob.Type;

			// The distribute-minutes controls exist only for the LSRM case; the selection handler
			// later keeps them hidden whenever this flag is false.
			if (!bLSRM)
			{
				m_lblDistribute.Visible = false;
				m_nudDistribute.Visible = false;
			}

			// Base-only mode lists Once instead of Quarterly and Yearly.
			if (m_bBaseOnly)
			{
				m_cbxBase.Items.Add(m_sCOB_NO_SCHEDULE);
				m_cbxBase.Items.Add(m_sCOB_WEEKLY);
				m_cbxBase.Items.Add(m_sCOB_MONTHLY);
				m_cbxBase.Items.Add(m_sCOB_ONCE);

                // Checked and hidden, so in base-only mode the weekly and monthly day pickers are
                // always enabled when selected and the user cannot opt out of details.
                m_ckbxDetails.Checked = true;
				m_ckbxDetails.Visible = false;

                m_lblStartNewBase.Text = StringTable.GetString("UIM_MSG_AUTOMATICALLY_CREATE_POINT");
				m_uctBaseSchedOnce.m_gbSelectDays.Text = StringTable.GetString("UIM_MSG_SELECT_SINGLE_DAY");						
				m_uctBaseSchedWeek.m_grpWeeklySet.Text = StringTable.GetString("UIM_MSG_SELECT_DAYS_OF_WEEK");
				m_uctBaseSchedMonth.m_grpMonthlySet.Text = StringTable.GetString("UIM_MSG_SELECT_DAYS_OF_MONTH");
				
				m_uctBaseSchedWeek.SetStartTimeForBaseOnly();
				m_uctBaseSchedMonth.SetStartTimeForBaseOnly();
			}
			else
			{
				// Outside base-only mode the day-picker group boxes carry no caption.
				m_uctBaseSchedWeek.m_grpWeeklySet.Text = "";
				m_uctBaseSchedMonth.m_grpMonthlySet.Text = "";

				m_cbxBase.Items.Add(m_sCOB_NO_SCHEDULE);
				m_cbxBase.Items.Add(m_sCOB_WEEKLY);
				m_cbxBase.Items.Add(m_sCOB_MONTHLY);
				m_cbxBase.Items.Add(m_sCOB_QUARTERLY);
				m_cbxBase.Items.Add(m_sCOB_YEARLY);
				m_ckbxDetails.Visible = true;
			}

			// Both pickers start disabled; the selection handler enables only the active one, and
			// only when details are checked.
			m_uctBaseSchedWeek.Enabled = false;
			m_uctBaseSchedMonth.Enabled = false;

			// Selects No schedule, which raises SelectedIndexChanged; because m_bInitialized is
			// still false this neither notifies the parent nor builds a summary.
			m_cbxBase.SelectedIndex = 0;

			// Overrides the designer texts and the page titles for the current mode.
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.m_lblStartNewBase = new System.Windows.Forms.Label();
			this.m_cbxBase = new System.Windows.Forms.ComboBox();
			this.m_ckbxDetails = new System.Windows.Forms.CheckBox();
			this.m_pnlBaseSched = new System.Windows.Forms.Panel();
			this.m_uctBaseSchedOnce = new UCtrlBaseSchedOnce();
			this.m_uctBaseSchedMonth = new UCtrlBaseSchedMonth();
			this.m_uctBaseSchedWeek = new UCtrlBaseSchedWeek();
			this.m_lblDistribute = new System.Windows.Forms.Label();
			this.m_nudDistribute = new System.Windows.Forms.NumericUpDown();
			this.m_btnSetDefault = new Alvovio.UI.Controls.SymButton();
			this.m_tbScheduleSummary = new System.Windows.Forms.TextBox();
			this.m_pnlBaseSched.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).BeginInit();
			this.SuspendLayout();
			// 
			// m_lblStartNewBase
			// 
			this.m_lblStartNewBase.AutoSize = true;
			this.m_lblStartNewBase.Location = new System.Drawing.Point(14, 14);
			this.m_lblStartNewBase.Name = "m_lblStartNewBase";
			this.m_lblStartNewBase.Size = new System.Drawing.Size(162, 14);
			this.m_lblStartNewBase.TabIndex = 20;
			this.m_lblStartNewBase.Text = "*Start a new recovery point set:";
			// 
			// m_cbxBase
			// 
			this.m_cbxBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbxBase.FormattingEnabled = true;
			this.m_cbxBase.Location = new System.Drawing.Point(14, 32);
			this.m_cbxBase.Name = "m_cbxBase";
			this.m_cbxBase.Size = new System.Drawing.Size(180, 22);
			this.m_cbxBase.TabIndex = 21;
			this.m_cbxBase.SelectedIndexChanged += new System.EventHandler(this.m_cbxBase_SelectedIndexChanged);
			// 
			// m_ckbxDetails
			// 
			this.m_ckbxDetails.AutoSize = true;
			this.m_ckbxDetails.Location = new System.Drawing.Point(7, 0);
			this.m_ckbxDetails.Name = "m_ckbxDetails";
			this.m_ckbxDetails.Size = new System.Drawing.Size(148, 18);
			this.m_ckbxDetails.TabIndex = 22;
			this.m_ckbxDetails.Text = "*Specify schedule details";
			this.m_ckbxDetails.UseVisualStyleBackColor = true;
			this.m_ckbxDetails.CheckedChanged += new System.EventHandler(this.m_ckbxDetails_CheckedChanged);
			// 
			// m_pnlBaseSched
			// 
			this.m_pnlBaseSched.Controls.Add(this.m_ckbxDetails);
			this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedOnce);
			this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedMonth);
			this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedWeek);
			this.m_pnlBaseSched.Location = new System.Drawing.Point(14, 63);
			this.m_pnlBaseSched.Name = "m_pnlBaseSched";
			this.m_pnlBaseSched.Size = new System.Drawing.Size(340, 175);
			this.m_pnlBaseSched.TabIndex = 23;
			// 
			// m_uctBaseSchedOnce
			// 
			this.m_uctBaseSchedOnce.Location = new System.Drawing.Point(0, 326);
			this.m_uctBaseSchedOnce.Name = "m_uctBaseSchedOnce";
			this.m_uctBaseSchedOnce.Size = new System.Drawing.Size(340, 175);
			this.m_uctBaseSchedOnce.TabIndex = 3;
			this.m_uctBaseSchedOnce.ControlValueChanged += new System.EventHandler(this.OnChanged);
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
			// m_lblDistribute
			// 
			this.m_lblDistribute.Location = new System.Drawing.Point(14, 253);
			this.m_lblDistribute.Name = "m_lblDistribute";
			this.m_lblDistribute.Size = new System.Drawing.Size(294, 18);
			this.m_lblDistribute.TabIndex = 24;
			this.m_lblDistribute.Text = "*Distribute strategy evenly across (minutes):";
			// 
			// m_nudDistribute
			// 
			this.m_nudDistribute.Location = new System.Drawing.Point(315, 252);
			this.m_nudDistribute.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
			this.m_nudDistribute.Name = "m_nudDistribute";
			this.m_nudDistribute.Size = new System.Drawing.Size(55, 20);
			this.m_nudDistribute.TabIndex = 25;
			this.m_nudDistribute.ValueChanged += new System.EventHandler(this.m_nudDistribute_ValueChanged);
			// 
			// m_btnSetDefault
			// 
			this.m_btnSetDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnSetDefault.AutoSize = true;
			this.m_btnSetDefault.Location = new System.Drawing.Point(203, 31);
			this.m_btnSetDefault.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnSetDefault.Name = "m_btnSetDefault";
			this.m_btnSetDefault.Size = new System.Drawing.Size(85, 24);
			this.m_btnSetDefault.TabIndex = 58;
			this.m_btnSetDefault.Text = "*Set Default";
			this.m_btnSetDefault.UseVisualStyleBackColor = false;
			this.m_btnSetDefault.Click += new System.EventHandler(this.SetDefault_Click);
			// 
			// m_tbScheduleSummary
			// 
			this.m_tbScheduleSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_tbScheduleSummary.BackColor = System.Drawing.SystemColors.Window;
			this.m_tbScheduleSummary.Location = new System.Drawing.Point(14, 280);
			this.m_tbScheduleSummary.Multiline = true;
			this.m_tbScheduleSummary.Name = "m_tbScheduleSummary";
			this.m_tbScheduleSummary.ReadOnly = true;
			this.m_tbScheduleSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_tbScheduleSummary.Size = new System.Drawing.Size(364, 56);
			this.m_tbScheduleSummary.TabIndex = 60;
			this.m_tbScheduleSummary.Visible = false;
			// 
			// RADPageSchedBase
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_tbScheduleSummary);
			this.Controls.Add(this.m_btnSetDefault);
			this.Controls.Add(this.m_nudDistribute);
			this.Controls.Add(this.m_lblDistribute);
			this.Controls.Add(this.m_pnlBaseSched);
			this.Controls.Add(this.m_cbxBase);
			this.Controls.Add(this.m_lblStartNewBase);
			this.HeaderDescription = "UIM_TAB_TITLE_SCHEDULING";
			this.HeaderTitle = "RAD_TITLE_GENERAL";
			this.Name = "RADPageSchedBase";
			this.PageGroup = "TAB_AGENTPP_DEFAULTS";
			this.PageTitle = "UIM_TAB_TITLE_SCHEDULING";
			this.Size = new System.Drawing.Size(400, 352);
			this.Load += new System.EventHandler(this.RADPageSchedBase_Load);
			this.m_pnlBaseSched.ResumeLayout(false);
			this.m_pnlBaseSched.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
		
		// localized text for controls
		public override void LocalizeText()
		{

		}

		/// <summary>
		/// Sets page and header titles for the mode, localizes the remaining texts, sets the
		/// summary box's tab stops and lays out the Set Default button.
		/// </summary>
		private void LoadStrings()
		{
			if (m_bBaseOnly)
			{
				PageTitle = StringTable.GetString("UIM_TAB_TITLE_BACKUP_TIME");
				PageGroup = StringTable.GetString("TITLE_SCHEDULE");
				HeaderTitle = StringTable.GetString("UIM_TAB_TITLE_BACKUP_TIME");
				HeaderDescription = StringTable.GetString("UIM_TAB_MSG_SCHEDULING");
			}
			else
			{
				PageTitle = StringTable.GetString("UIM_TAB_TITLE_NEW_SETS");
				PageGroup = StringTable.GetString("TITLE_SCHEDULE");
				HeaderTitle = StringTable.GetString("UIM_TAB_TITLE_NEW_SETS");
				HeaderDescription = StringTable.GetString("UIM_TAB_MSG_NEW_SET");

				m_lblStartNewBase.Text = StringTable.GetString("UIM_LABEL_RECOVERY_POINT_SET");
				m_ckbxDetails.Text = StringTable.GetString("CB_SCHEDULE_DETAILS");
			}

            m_lblDistribute.Text = StringTable.GetString("UIM_LABEL_DISTRIBUTE_MINUTES");
            m_btnSetDefault.Text = StringTable.GetString("BTN_SET_DEFAULT_SCHEDULE");

            // One tab stop of 8 dialog units for the summary box; reading Handle creates the
            // window if it does not exist yet.
            int[] tabstops = new int[]{8};
            VProUtils.SendMessage(m_tbScheduleSummary.Handle, VProUtils.EM_SETTABSTOPS, 1, tabstops);

            ButtonAligner aligner = new ButtonAligner();
            aligner.AddControl(m_btnSetDefault);
            aligner.Layout();
		}

        #endregion
		
		#region EVENT HANDLERS
		
		#region FORM EVENTS

		/// <summary>
		/// Selects the combo entry and fills the matching day picker from the job's task, then
		/// enables notifications and draws the first summary.
		/// </summary>
		public void RADPageSchedBase_Load(object sender, EventArgs e)
		{
			// Get the schedule details we're using for this image.
			VProScheduler.Task schedule = m_ImageJob.Task as VProScheduler.Task;

			// Used only when bSetDays becomes true; otherwise the selection falls back to No
			// schedule.
			VProScheduler.eINTERVAL baseInterval = VProScheduler.eINTERVAL.eINTERVAL_MONTHLY;
			bool bSetDays = false;

			if (schedule != null)
			{
				// Grab the interval from the image job
				baseInterval = schedule.RepeatInterval;
				bSetDays = true;
			}
			else if (m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT )
			{
				// The schedule is not OK because it is null, but since we are
				// on a secondary image setting the base interval will tie them
				// together.
				VProObj.IImageJob2 ij2 = m_ImageJob as VProObj.IImageJob2;
				// Without IImageJob2 the job offers no base interval, so bSetDays stays false and
				// No schedule is selected.
				if ( ij2 != null )
				{
					baseInterval = (VProScheduler.eINTERVAL) ij2.BaseInterval;
					bSetDays = true;
				}
			}

			// Set the days selected based on the current interval
			// If we are showing days selected when there are none selected then it could be that this one 
			// was a "formed after" image that was sloppy.
			if ( bSetDays )
			{
				// Setting SelectedItem raises the selection handler, which repositions the
				// pickers; quarterly and annual have no picker to fill. An interval not listed
				// here leaves the current selection unchanged.
				switch (baseInterval)
				{
					case VProScheduler.eINTERVAL.eINTERVAL_ONCE:
						m_cbxBase.SelectedItem = m_sCOB_ONCE;
						m_uctBaseSchedOnce.SetTaskProperties(schedule);
						break;

					case VProScheduler.eINTERVAL.eINTERVAL_MONTHLY:
						m_cbxBase.SelectedItem = m_sCOB_MONTHLY;
						m_uctBaseSchedMonth.SetTaskProperties(schedule);
						break;

					case VProScheduler.eINTERVAL.eINTERVAL_WEEKLY:
						m_cbxBase.SelectedItem = m_sCOB_WEEKLY;
						m_uctBaseSchedWeek.SetTaskProperties(schedule);
						break;

                    case VProScheduler.eINTERVAL.eINTERVAL_QUARTERLY:
                        m_cbxBase.SelectedItem = m_sCOB_QUARTERLY;
                        break;

                    case VProScheduler.eINTERVAL.eINTERVAL_ANNUAL:
                        m_cbxBase.SelectedItem = m_sCOB_YEARLY;
                        break;
				}
			}
			else
			{
				m_cbxBase.SelectedItem = m_sCOB_NO_SCHEDULE;
			}

			// Outside base-only mode, a base image that already has a task opens with details
			// checked, which also re-runs the selection handler.
			if (!m_bBaseOnly && m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_BASE && m_ImageJob.Task != null)
			{
				m_ckbxDetails.Checked = true;
			}

			m_cbxBase.Focus();

            // Update distribute strategy minutes in UI if enterprise
            VProScheduler.IPQTask2 schedule2 = m_ImageJob.Task as VProScheduler.IPQTask2;
            if (schedule2 != null)
            {
                // Value must lie within the control's 0 to 1440 range, or the assignment throws.
                m_nudDistribute.Value = (decimal) schedule2.DistributeBackupMinutes;
            }

            m_tbScheduleSummary.Visible = true;

			// m_btnSetDefault is only available for base image
			if (m_ImageJob.Type != VProSvc.eIMAGE_TYPE.IMAGE_FULL)
			{
				// Set Default is offered only for IMAGE_FULL jobs.
				m_btnSetDefault.Visible = false;
			}

			// Set last so that all the selection changes above stay silent; the summary is then
			// built explicitly.
			m_bInitialized = true;

            UpdateSummaryText();
		}
		
		#endregion
		
		/// <summary>
		/// Builds a new Task from the controls into m_BaseTask and decides the image type; returns
		/// false, leaving m_BaseTask as it was, when validation fails or an exception is caught.
		/// </summary>
		public override bool Apply()
		{
			bool bReturn = true;

			try
			{
				// If the page was never loaded, nothing is validated and the previous m_BaseTask
				// is kept.
				if (!m_bInitialized)
				{
					return true;
				}

				// Check for selection of a COB
				string sCOB_Selected = (string) m_cbxBase.SelectedItem;
				if ((sCOB_Selected == null) || (sCOB_Selected.Length == 0))
				{
		   			AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_SELECT_GROUPING"), PageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				VProScheduler.Task baseTask = new VProScheduler.Task();
				baseTask.Description = StringTable.GetString("UIM_MSG_SET_SCHEDULE");
				// Every schedule built here starts from the current UTC time; the pickers may
				// overwrite fields via GetTaskProperties.
				baseTask.StartDateTime = System.DateTime.UtcNow;

				if (sCOB_Selected == this.m_sCOB_NO_SCHEDULE)
				{
					// No schedule is represented by a null task, which SetDetails stores in the
					// job.
					baseTask = null;
				}
				else if (sCOB_Selected == this.m_sCOB_ONCE)
				{
					bReturn = m_uctBaseSchedOnce.GetTaskProperties(ref baseTask);
				}
				else if (sCOB_Selected == this.m_sCOB_WEEKLY)
				{
					// Only with details checked do the picker's days count; a FULL image with no
					// days is rejected, other types silently drop back to the default schedule.
					if (m_ckbxDetails.Checked)
					{
						bReturn = m_uctBaseSchedWeek.GetTaskProperties(ref baseTask);
						if (!m_uctBaseSchedWeek.AnyDaysSelected())
						{
							if (m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL)
							{
								baseTask = null;									
								AlertDialog.Show(StringTable.GetString("UIM_ERR_SCHEDULE_SELECT_DAY"), PageTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
								return false;
							}
							else
							{
								// Unchecking raises CheckedChanged, which re-runs the selection
								// handler and disables the weekly picker before the default below
								// is applied.
								m_ckbxDetails.Checked = false;
							}
						}
					}

					// if not specify details, default using weekly weekday 
					if (!m_ckbxDetails.Checked)
					{
						// Default weekly schedule: repeat day 0 is added to whatever the task
						// already holds.
						baseTask.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_WEEKLY;
						baseTask.AddRepeatDay(0);
					}					
				}
				else if (sCOB_Selected == this.m_sCOB_MONTHLY)
				{
					if (m_ckbxDetails.Checked)
					{
						bReturn = m_uctBaseSchedMonth.GetTaskProperties(ref baseTask);
						if (!m_uctBaseSchedMonth.AnyDaysSelected())
						{
							if (m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL)
							{
								baseTask = null;
								AlertDialog.Show(StringTable.GetString("ERR_SCHEDULE_SELECT_VALID_DAYS_OF_MONTH"), PageTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
							}
							else
							{
                                m_ckbxDetails.Checked = false;
								// Overrides the picker's result, since the default monthly
								// schedule below replaces its days.
								bReturn = true;
							}
						}
					}

					// if not specify details, default using monthly 
					if (!m_ckbxDetails.Checked)
					{
						baseTask.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_MONTHLY;
						baseTask.AddRepeatDay(0);
					}					
				}
                else if (sCOB_Selected == this.m_sCOB_QUARTERLY)
                {
                    // Quarterly and yearly have no detail controls, so details are always treated
                    // as off.
                    m_ckbxDetails.Checked = false;
                    baseTask.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_QUARTERLY;
                    baseTask.AddRepeatDay(0);
                }
                else if (sCOB_Selected == this.m_sCOB_YEARLY)
                {
                    m_ckbxDetails.Checked = false;
                    baseTask.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_ANNUAL;
                    baseTask.AddRepeatDay(0);
                }
				else
				{
					// Reached only if the selected text matches none of the known entries.
					AlertDialog.Show(StringTable.GetString("UIM_ERR_INVALID_GROUPING"), PageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

			    // Set the type of image we are going to add.
			    // For the new type user interface, base interval has been removed.  We will set the image type
			    // to eIMAGE_TYPE_FORMTED (i.e. the image is formed after the even base image) if the specify details
			    // checkbox is unchecked, a schedule is chosen and the current image type is not a base image or secondary image.
                if (m_ImageJob.Type != VProSvc.eIMAGE_TYPE.IMAGE_FOR_LROVER && m_ImageJob.Type != VProSvc.eIMAGE_TYPE.IMAGE_FULL)
                {
                    // Only images that are neither base nor secondary switch type: with details
                    // checked or with no schedule they become incremental, without details they
                    // become formed after the base, which ties them to the base interval.
                    m_Type = (m_ckbxDetails.Checked || baseTask == null ? VProSvc.eIMAGE_TYPE.IMAGE_BASE : VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT);
                }

                // If enterprise (which would be case if IProtectorTask2 is implemented), set distribute strategy minutes
                VProScheduler.IPQTask2 task2 = baseTask as VProScheduler.IPQTask2;
                if (task2 != null)
                {
                    // The control's range keeps this between 0 and 1440, so the cast to uint
                    // cannot go negative.
                    task2.DistributeBackupMinutes = (uint) m_nudDistribute.Value;
                }

                // Stored even when bReturn is false from a picker, so SetDetails would use this
                // task.
                m_BaseTask = baseTask;
            }
			catch (Exception e)
			{
				// Any exception while building the task is reported to the user and the page stays
				// invalid.
				Result r = new Result("ERR_SAVING_SCHEDULE");
				VProUtils.ShowErrorMessage(this.Handle, PageTitle, r, e.Message, VProUtils.MessageFlags.Error);
				return false;
			}

			// True unless a picker's GetTaskProperties reported failure.
			return bReturn;
		}
		
		// controls change
		private void OnChanged(object sender, EventArgs e)
		{
			// Before loading ends, changes come from setup code, so the dialog is not marked
			// changed.
			if (m_bInitialized)
			{
				DlgParent.NotifyDataChanged(this);
			}

            UpdateSummaryText();
		}

		private void m_ckbxDetails_CheckedChanged(object sender, EventArgs e)
		{
			// Toggling details needs the same enable and layout work as changing the interval.
			m_cbxBase_SelectedIndexChanged(sender, e);
		}
		
		// controls change
		private void m_cbxBase_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Becomes false only for No schedule, which hides the distribute controls.
            bool bEnable = true;

			// Base image or incremental/differential image
			if ((string) m_cbxBase.SelectedItem == m_sCOB_WEEKLY)
			{
				if (!m_bBaseOnly)
				{
					m_ckbxDetails.Visible = true;
				}

				// The active picker goes to Top 0; the others go to 300 or 600, below the panel's
				// 175-pixel height, so they are clipped out of view.
				m_uctBaseSchedWeek.Top = 0;
				m_uctBaseSchedWeek.Enabled = m_ckbxDetails.Checked;
				m_uctBaseSchedMonth.Top = 300;
				m_uctBaseSchedMonth.Enabled = false;
				m_uctBaseSchedOnce.Top = 600;
				m_uctBaseSchedOnce.Enabled = false;
			}
			else if ((string) m_cbxBase.SelectedItem == m_sCOB_MONTHLY)
			{
				if (!m_bBaseOnly)
				{
					m_ckbxDetails.Visible = true;
				}

				m_uctBaseSchedMonth.Top = 0;
				m_uctBaseSchedMonth.Enabled = m_ckbxDetails.Checked;
				m_uctBaseSchedWeek.Top = 300;
				m_uctBaseSchedWeek.Enabled = false;
				m_uctBaseSchedOnce.Top = 600;
				m_uctBaseSchedOnce.Enabled = false;
			}
			else if ((string) m_cbxBase.SelectedItem == m_sCOB_ONCE)
			{
				if (!m_bBaseOnly)
				{
					m_ckbxDetails.Visible = true;
				}

				m_uctBaseSchedOnce.Top = 0;
				m_uctBaseSchedOnce.Enabled = m_ckbxDetails.Checked;
				m_uctBaseSchedMonth.Top = 600;
				m_uctBaseSchedMonth.Enabled = false;
				m_uctBaseSchedWeek.Top = 300;
				m_uctBaseSchedWeek.Enabled = false;
			}
			else
			{
				// No schedule has no details to specify.
				m_ckbxDetails.Visible = false;

				m_uctBaseSchedOnce.Top = 300;
				m_uctBaseSchedOnce.Enabled = false;
				m_uctBaseSchedMonth.Top = 300;
				m_uctBaseSchedMonth.Enabled = false;
				m_uctBaseSchedWeek.Top = 600;
				m_uctBaseSchedWeek.Enabled = false;

                bEnable = false;
			}

            // LSRM options only if enabled and COB selected
            m_lblDistribute.Visible = bEnable && m_bLSRM;
            m_nudDistribute.Visible = bEnable && m_bLSRM;

			// Always finishes through OnChanged, so every interval or details change refreshes the
			// summary.
			OnChanged(sender, e);
		}

		// ok 
		public void SetDetails()
		{
			//set backup type
			m_ImageJob.Type = m_Type;

			//data to all other pages 
			m_ImageJob.Task = m_BaseTask;

            // Writes the stored values into the job; call only after Apply has succeeded, since
            // m_BaseTask and m_Type come from it.
            if (m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT)
            {
                // For incremental images, the task's interval is stored as the job's base interval
                // and the task itself is disabled.
                VProObj.IImageJob2 ij2 = m_ImageJob as VProObj.IImageJob2;
                ij2.BaseInterval = (uint) m_BaseTask.RepeatInterval;
                m_BaseTask.Enabled = false;
            }
		}

		/// <summary>
		/// The task built by the last successful Apply, or null for No schedule or before any
		/// Apply.
		/// </summary>
		public Task BaseTask
		{
			get 
			{
				return m_BaseTask;
			}
		}

        private void SetDefault_Click(object sender, EventArgs e)
        {
            // VProUtils.GetDefaultSchedule fills this task for the job's image type; the interval
            // it sets picks the combo entry.
            Task baseTask = new Task();
            VProUtils.GetDefaultSchedule(m_ImageJob.Type, null, baseTask, null);

            SetSelectedItem(baseTask.RepeatInterval, baseTask);

            // Resets distribution to 0 minutes; a change raises ValueChanged and so OnChanged.
            m_nudDistribute.Value = 0;
        }

        // Set selected item but DO NOT RAISE EVENT NOTIFY PARENT FORM RandomAccessOrWizardBasePage
        private void SetSelectedItem(eINTERVAL baseInterval, Task baseTask)
        {
            // Only the once branch checks for a null task; quarterly and annual take nothing from
            // the task.
            switch (baseInterval)
            {
                case VProScheduler.eINTERVAL.eINTERVAL_ONCE:
                    m_cbxBase.SelectedItem = m_sCOB_ONCE;
                    if (baseTask != null)
                    {
                        m_uctBaseSchedOnce.SetTaskProperties(baseTask);
                    }
                    break;

                case VProScheduler.eINTERVAL.eINTERVAL_MONTHLY:
                    m_cbxBase.SelectedItem = m_sCOB_MONTHLY;
                    m_uctBaseSchedMonth.SetTaskProperties(baseTask);
                    break;

                case VProScheduler.eINTERVAL.eINTERVAL_WEEKLY:
                    m_cbxBase.SelectedItem = m_sCOB_WEEKLY;
                    m_uctBaseSchedWeek.SetTaskProperties(baseTask);
                    break;

                case VProScheduler.eINTERVAL.eINTERVAL_QUARTERLY:
                    m_cbxBase.SelectedItem = m_sCOB_QUARTERLY;
                    break;

                case VProScheduler.eINTERVAL.eINTERVAL_ANNUAL:
                    m_cbxBase.SelectedItem = m_sCOB_YEARLY;
                    break;
            }
        }

        /// <summary>
        /// A change in distribution minutes marks the page changed and refreshes the summary.
        /// </summary>
        private void m_nudDistribute_ValueChanged(object sender, EventArgs e)
        {
            OnChanged(sender, e);
        }

        /// <summary>
        /// Builds a throwaway task the same way Apply does, but without dialogs and without
        /// touching the checkbox, and shows its summary text.
        /// </summary>
        private void UpdateSummaryText()
        {
            // The summary box is hidden and controls are still being filled before Load completes.
            if (!m_bInitialized)
            {
                return;
            }

            // Get schedule
            Task task = new VProScheduler.Task();
            task.StartDateTime = System.DateTime.UtcNow;
            bool hasDays = false;
            // Local copy of the details flag, so the fallback to the default schedule happens here
            // without unchecking the box as Apply does.
            bool specifyDetails = m_ckbxDetails.Checked;

    		string sCOB_Selected = (string) m_cbxBase.SelectedItem;
			if (sCOB_Selected == this.m_sCOB_NO_SCHEDULE)
            {
				task = null;
			}
			else if (sCOB_Selected == this.m_sCOB_ONCE)
			{
				// Fills the temporary task from the once picker; its result is ignored here.
				m_uctBaseSchedOnce.GetTaskProperties(ref task);
			}
			else if (sCOB_Selected == this.m_sCOB_WEEKLY)
			{
				if (m_ckbxDetails.Checked)
				{
                    m_uctBaseSchedWeek.GetTaskProperties(ref task);
					// Mirrors Apply: a FULL image with no weekly days shows a summary for no task,
					// other types show the default weekly schedule.
					if (!m_uctBaseSchedWeek.AnyDaysSelected())
					{
						if (m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL)
						{
							task = null;
						}
						else
						{
							specifyDetails = false;
						}
					}
                }

				// if not specify details, default using weekly weekday 
				if (!specifyDetails)
				{
					task.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_WEEKLY;
					task.AddRepeatDay(0);
				}					
			}
			else if (sCOB_Selected == this.m_sCOB_MONTHLY)
			{
				if (m_ckbxDetails.Checked)
				{
					// Unlike the weekly branch, the picker's GetTaskProperties result is used as
					// the test for selected days.
					hasDays = m_uctBaseSchedMonth.GetTaskProperties(ref task);
					if (!hasDays)
					{
						if (m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL)
						{
							task = null;
                            hasDays = true;
						}
						else
						{
                            specifyDetails = false;
						}
					}
				}

				// if not specify details, default using monthly 
				if (!specifyDetails)
				{
					task.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_MONTHLY;
					task.AddRepeatDay(0);
				}					
			}
			else if (sCOB_Selected == this.m_sCOB_QUARTERLY)
			{
                // Quarterly and yearly summaries always show the default schedule for that
                // interval.
                specifyDetails = false;
                task.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_QUARTERLY;
                task.AddRepeatDay(0);
			}
			else if (sCOB_Selected == this.m_sCOB_YEARLY)
			{
                specifyDetails = false;
                task.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_ANNUAL;
                task.AddRepeatDay(0);
			}

            // Determine type of image to use for summary
            VProSvc.eIMAGE_TYPE summaryType = m_ImageJob.Type;
            // FULL and IMAGE_FOR_LROVER images keep their own type; any other image shows
            // IMAGE_BASE when details are specified and IMAGE_INCREMENT otherwise.
            if (m_ImageJob.Type != VProSvc.eIMAGE_TYPE.IMAGE_FOR_LROVER && m_ImageJob.Type != VProSvc.eIMAGE_TYPE.IMAGE_FULL)
            {
                summaryType = (specifyDetails ? VProSvc.eIMAGE_TYPE.IMAGE_BASE : VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT);
            }

            // Get summary text
            string text = VProUtils.GetScheduleSummaryText(summaryType, VProScheduler.eINTERVAL.eINTERVAL_MONTHLY, task, true, null, false, null);
            // The text from VProUtils is passed through ProtectorUtils.FixLineFeeds before being
            // put in the multiline box.
            m_tbScheduleSummary.Text = ProtectorUtils.FixLineFeeds(text);
        }
 
		#endregion
	}
}
