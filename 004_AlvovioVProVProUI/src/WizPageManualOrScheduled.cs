/*
 * Edits the schedule of a backup image job inside a wizard. A base schedule is picked from a combo
 * box, and an optional recurring schedule is set through a day-of-week control. Activate lays the
 * page out for the job's type, loads the job's Task and IncrementalTask into the controls and
 * refreshes the read-only summary. While controls are being filled, m_bInitializing makes
 * ScheduleChanged return early. After that, every control change goes through ScheduleChanged,
 * which rebuilds scheduler tasks from the controls, writes them onto the job and may change the
 * job's Type. The Advanced, trigger and Customize dialogs edit the job directly, and the page then
 * reloads from it.
 */
namespace Alvovio.VPro.VProUI
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.ServiceProcess;
	using System.Security.Principal;
	using System.Management;
	using System.Diagnostics.CodeAnalysis;
	using Alvovio.UI;
	using Alvovio.UI.Wizards;
	using Alvovio.UI.Forms;
	using Alvovio.UI.Controls;
	using Alvovio.VPro;
	using EsxSupport;
	using System.Security.Cryptography;
	using VProObj;
	using VProScheduler;

	/// <summary>
	/// Wizard page whose state lives mostly in the shared ImageJob. The controls are a view that
	/// ScheduleChanged keeps writing back into that job.
	/// </summary>
	public class WizPageManualOrScheduled : ClassicWizardPage
	{
		/// <summary>
		/// Starts true so that events raised while the constructor builds and wires the controls do
		/// not reach ScheduleChanged's body before the first Activate.
		/// </summary>
		private bool																				m_bInitializing = true;
		private IImgJobContainer											m_ImageJobContainer;
		private VProConnection												m_Connection;
		private VProAuto.IProtectorAuto										m_Protector;
		protected VProObj.ImageJob											m_ImageJob;
		private bool														m_bNewJob;
		/// <summary>
		/// Static, so the value is shared by every instance and keeps its last setting between
		/// pages. Activate forces m_bNewJob to true only when both this and isCreateNew are true.
		/// </summary>
		private static bool													isRequired;
		private static bool													isCreateNew;
		/// <summary>
		/// Shows the distribute-minutes controls only when this is true and the job is a full image
		/// with a weekly, monthly or once base. It is also handed to each RADSchedule dialog.
		/// </summary>
		protected bool														m_bDistributeSchedule;
		private System.ComponentModel.IContainer							components;
		private System.Windows.Forms.Label									m_lblDetails;
		private System.Windows.Forms.TextBox								m_tbScheduleSummary;
		private Alvovio.UI.Controls.SymButton								m_btnSetDefault;
		private Alvovio.UI.Controls.SymButton								m_btnAdvanced;
		public System.Windows.Forms.ComboBox								m_cbxBase;
		private System.Windows.Forms.Label									m_lblStartNewBase;
		private System.Windows.Forms.Panel									m_pnlBaseSched;
		private Alvovio.VPro.VProUI.UCtrlBaseSchedOnce						m_uctBaseSchedOnce;
		private Alvovio.VPro.VProUI.UCtrlBaseSchedMonth					m_uctBaseSchedMonth;
		private Alvovio.VPro.VProUI.UCtrlBaseSchedWeek						m_uctBaseSchedWeek;
		private Alvovio.VPro.VProUI.UCtrlBaseSchedWeek						m_uctrlWeek;
		private System.Windows.Forms.CheckBox								m_chkScheduled;

		/// <summary>
		/// The combo box holds these localized strings, and every branch that reads the selection
		/// compares against them. The texts must therefore stay distinct, or the first matching
		/// branch wins.
		/// </summary>
		private string														m_sCOB_NO_SCHEDULE			= Alvovio.Resources.StringTable.GetString("MSG_NO_SCHEDULE");
		private string														m_sCOB_ONCE					= Alvovio.Resources.StringTable.GetString("UIM_GROUP_ONCE");
		private string														m_sCOB_WEEKLY				= Alvovio.Resources.StringTable.GetString("UIM_GROUP_WEEKLY");
		private string														m_sCOB_MONTHLY				= Alvovio.Resources.StringTable.GetString("UIM_GROUP_MONTHLY");
		private string														m_sCOB_QUARTERLY			= Alvovio.Resources.StringTable.GetString("UIM_GROUP_QUARTERLY");
		private string														m_sCOB_YEARLY				= Alvovio.Resources.StringTable.GetString("UIM_GROUP_YEARLY");
		private string														m_sCOB_CUSTOM_WEEKLY		= Alvovio.Resources.StringTable.GetString("MSG_CUSTOM_WEEKLY");
		private string														m_sCOB_CUSTOM_MONTHLY		= Alvovio.Resources.StringTable.GetString("MSG_CUSTOM_MONTHLY");
		private Alvovio.UI.Controls.SymButton								m_btnCustomize;
		private Alvovio.VPro.VProUI.MnemonicLinkLabel						m_llRunMoreThanOnce;
		private Alvovio.VPro.VProUI.MnemonicLinkLabel						m_llSelectEventTriggers;
		private NumericUpDown												m_nudDistribute;
		private Label														m_lblDistribute;

		/// <summary>
		/// Decided in the constructor by probing the scheduler. When false, repeat intervals are
		/// stored as whole hours instead of minutes.
		/// </summary>
		private bool														m_bSupportsMinutes			= true;
		/// <summary>
		/// Gap between repeated backups within one day. It is read from the incremental task and
		/// used by ScheduleChanged to compute the repeat end time.
		/// </summary>
		private int															m_iMinutesInterval			= 60;

		/// <summary>
		/// Cached by SetSelectedItem for base-image jobs. ScheduleChanged reuses it when the
		/// matching custom entry is selected.
		/// </summary>
		private VProScheduler.Task											m_taskCustomWeekly;
		private VProScheduler.Task											m_taskCustomMonthly;
		/// <summary>
		/// Consolidate frequency captured when the incremental task is loaded. It is written back
		/// only when more than one backup per day is configured.
		/// </summary>
		private VProObj.eCONSOLIDATE_FREQUENCY								m_ConFreq;
		/// <summary>
		/// Backups per day. A value above 1 makes ScheduleChanged set a repeat interval and end
		/// time; 0 or 1 means one run per day.
		/// </summary>
		private int															m_iIncrementals;
		private uint														m_uDistributeMinutes;
		private bool														bIsCalledFromManager;
		private bool														bIsFoundOlderVersion;
		private bool														bIsNewServer;

		#region constructors and deconstructors

		/// <summary>
		/// Constructor
		/// </summary>
		public WizPageManualOrScheduled(IImgJobContainer imgJobContainer, VProConnection conn, VProObj.ImageJob ij)
		{
			// The job passed in may be replaced in Activate by the container's current job.
			m_ImageJobContainer = imgJobContainer;
			m_Connection = conn;
			if(m_Connection != null) 
			{
				m_Protector = m_Connection.Protector;
			}
			this.m_ImageJob = ij;
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent because it sets text on, and wires events to, the
			// controls created there.
			LoadStrings();
			try 
			{
				// Probes whether the scheduler task supports minute intervals. The cast to
				// IPQTask2 or the property read fails when it does not, and any exception turns
				// minute support off. The value read is discarded.
				VProScheduler.Task tempTask				= new VProScheduler.TaskClass();
				VProScheduler.IPQTask2 tempTask2		= (VProScheduler.IPQTask2)tempTask;
				
				int temp								= tempTask2.RepeatOnMinutes;
				
				m_bSupportsMinutes = true;
			}
			catch
			{
				m_bSupportsMinutes = false;
			}
		}
		public WizPageManualOrScheduled(IImgJobContainer imgJobContainer, VProConnection conn, VProObj.ImageJob ij,
			bool isCalledFromManager, bool isFoundOlderVersion, bool isNewServer)
			: this(imgJobContainer, conn, ij)
		{
			this.bIsCalledFromManager = isCalledFromManager;
			this.bIsFoundOlderVersion = isFoundOlderVersion;
			this.bIsNewServer = isNewServer;

			// Runs after the chained constructor, so it overrides the probe result. Hour-based
			// intervals are forced when the page is opened from the manager against an older
			// version.
			if (bIsCalledFromManager && bIsFoundOlderVersion)
			{
				this.m_bSupportsMinutes = false;
			}
		}
		#endregion constructors and deconstructors

		#region ClassicWizardPage Abstract Overrides
		/// <summary>
		/// Empty because all text is loaded by LoadStrings during construction.
		/// </summary>
		public override void LocalizeText() 
		{
		}
		#endregion

		private void LoadStrings()
		{
			HeaderTitle = Alvovio.Resources.StringTable.GetString("UIM_LABEL_SCHEDULE_POINT_CREATION");
			HeaderDescription = Alvovio.Resources.StringTable.GetString("UIM_LABEL_SCHEDULE_POINT_CREATION_DESC");
			
			this.m_chkScheduled.Text = Alvovio.Resources.StringTable.GetString("CHK_SCHEDULE");

			this.m_uctBaseSchedOnce.m_gbSelectDays.Text			= Alvovio.Resources.StringTable.GetString("UIM_MSG_SELECT_SINGLE_DAY");
			this.m_uctBaseSchedWeek.m_grpWeeklySet.Text			= Alvovio.Resources.StringTable.GetString("UIM_MSG_SELECT_DAYS_OF_WEEK");
			this.m_uctBaseSchedMonth.m_grpMonthlySet.Text		= Alvovio.Resources.StringTable.GetString("UIM_MSG_SELECT_DAYS_OF_MONTH");

			// m_uctrlWeek is not wired in the designer code, so its change event is hooked here to
			// keep the recurring task in sync.
			m_uctrlWeek.m_grpWeeklySet.Text						= "";
			m_uctrlWeek.ControlValueChanged						+= new EventHandler(ScheduleChanged);

			this.m_lblDetails.Text = Alvovio.Resources.StringTable.GetString("LABEL_SCHEDULE_DETAILS_I");
			this.m_btnSetDefault.Text = Alvovio.Resources.StringTable.GetString("BTN_SET_DEFAULT_SCHEDULE");
			this.m_btnAdvanced.Text = Alvovio.Resources.StringTable.GetString("BUTTON_ADVANCED_OPTIONS_V");
			m_btnCustomize.Text						= Alvovio.Resources.StringTable.GetString("BUTTON_CUSTOM_BACKUP_C");

			m_llRunMoreThanOnce.Text				= Alvovio.Resources.StringTable.GetString("UIM_CB_CREATE_MULTIPLE_POINTS");
			m_llSelectEventTriggers.Text			= Alvovio.Resources.StringTable.GetString("LINK_SELECT_TRIGGERS");
			m_lblDistribute.Text					= Alvovio.Resources.StringTable.GetString("UIM_LABEL_DISTRIBUTE_MINUTES");
			ControlAligner ca = new ControlAligner();
			ca.AddControls(m_lblDistribute,		m_nudDistribute);
			ca.LayoutColumn2(false);
			
			// Sets one tab stop on the summary box. Reading Handle creates the window handle if it
			// does not exist yet, and the Win32 message takes the stop in dialog template units.
			int[] tabStops = { 8 };
			VProUtils.SendMessage(m_tbScheduleSummary.Handle, VProUtils.EM_SETTABSTOPS, 1, tabStops);
		}

		/// <summary>
		/// This method is called by the wizard framework to save changes and 
		/// then advance to the next page.  Return true to allow the page 
		/// change, false to stay on this page.
		/// </summary>
		public override bool Next()
		{
			// A hidden page never blocks navigation.
			if (!ShowPage)
				return true;
			try 
			{
				// Full images validate the base schedule's days. Other types validate the
				// recurring week only when the schedule check box is ticked. A once or no-schedule
				// base needs no day.
				if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL)
				{
					string selectedItem = (string)m_cbxBase.SelectedItem;
					if(selectedItem == m_sCOB_WEEKLY)
					{
						if (!m_uctBaseSchedWeek.AnyDaysSelected()) 
						{
							AlertDialog.Show(Alvovio.Resources.StringTable.GetString("UIM_ERR_SCHEDULE_SELECT_DAY"), 
								WizParent.Text);
							return false;
						}
					}
					else if(selectedItem == m_sCOB_MONTHLY)
					{
						if (!m_uctBaseSchedMonth.AnyDaysSelected()) 
						{
							AlertDialog.Show(Alvovio.Resources.StringTable.GetString("ERR_SCHEDULE_SELECT_VALID_DAYS_OF_MONTH"), 
								WizParent.Text);
							return false;
						}
					}
				}
				else if(this.m_chkScheduled.Checked)
				{
					if (!m_uctrlWeek.AnyDaysSelected()) 
					{
						AlertDialog.Show(Alvovio.Resources.StringTable.GetString("UIM_ERR_SCHEDULE_SELECT_DAY"), WizParent.Text);
						return false;
					}
				}
				// Cleared on every successful pass, whatever schedule was chosen.
				m_ImageJob.RunOnce = false;
			}
			catch(Exception e) 
			{
				// Any exception keeps the wizard on this page after the error is shown.
				Result r = new Result("ERR_SAVING_SCHEDULE");
				VProUtils.ShowErrorMessage(ParentForm.Handle, Alvovio.Resources.StringTable.GetString("TITLE_ERROR"), r, e.Message, VProUtils.MessageFlags.Error);
				return false;
			}
			return true;
		}
		
		
		public override void Activate()
		{
			try 
			{
				// This is needed so wizard page does not monitor changes. 
				m_bInitializing = true;
			
				// check to see if this wizard is creating a new job or not
				WizardAddProtection w_parent = WizParent as WizardAddProtection;
				if (w_parent != null)
				{
					// The parent's CreateNew is read only when the wizard is a
					// WizardAddProtection. The static flags below can still force it on.
					m_bNewJob = w_parent.CreateNew;
				}
				if(isRequired == true)
				{
					if(isCreateNew == true)
					{
						m_bNewJob = isCreateNew;
					}
				}
				// Edits whatever job the container currently holds, so this page follows the job
				// if an earlier page swapped it.
				if(m_ImageJobContainer.GetCurrentJob() != m_ImageJob)
				{
					m_ImageJob = m_ImageJobContainer.GetCurrentJob();
				}

				// Order matters. UpdateLayout refills the combo and resets it to index 0,
				// UpdateDataDisplayed then selects the job's real values, and only then is the
				// summary built.
				UpdateLayout();
				UpdateDataDisplayed();
				UpdateDescriptionText();
				// UpdateDataDisplayed has already cleared m_bInitializing, so this call reaches
				// ScheduleChanged's body. It writes the tasks rebuilt from the controls back onto
				// the job and syncs the enabled state of the weekly controls.
				Scheduled_CheckedChanged(null, null);
				m_bInitializing = false;
			}
			catch(Exception e) 
			{
				Result r = new Result("ERR_READING_SCHEDULE");
				VProUtils.ShowErrorMessage(ParentForm.Handle, Alvovio.Resources.StringTable.GetString("TITLE_ERROR"), r, e.Message, VProUtils.MessageFlags.Error);
			}
		}
		/// <summary>
		/// Called by Activate
		/// </summary>
		private void UpdateLayout()
		{
			// Three layouts. Full images use the combo with a panel of base-schedule controls.
			// LROVER jobs use only the recurring week. Every other type uses the recurring week
			// plus a base-interval combo.
			if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL)
			{
				m_lblStartNewBase.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_AUTOMATICALLY_CREATE_POINT");
				m_lblStartNewBase.Visible = true;
				m_lblStartNewBase.TabIndex = 0;
				
				m_cbxBase.Visible = true;
				m_cbxBase.TabIndex = 1;
				m_cbxBase.Items.Clear();
				// Full-image choices. Index 0 is the no-schedule entry, so a new full job starts
				// unscheduled until UpdateDataDisplayed selects otherwise.
				m_cbxBase.Items.Add(m_sCOB_NO_SCHEDULE);
				m_cbxBase.Items.Add(m_sCOB_WEEKLY);
				m_cbxBase.Items.Add(m_sCOB_MONTHLY);
				m_cbxBase.Items.Add(m_sCOB_ONCE);
				m_cbxBase.SelectedIndex = 0;

				m_uctBaseSchedWeek.SetStartTimeForBaseOnly();
				m_uctBaseSchedMonth.SetStartTimeForBaseOnly();
				m_uctBaseSchedWeek.Enabled = false;
				m_uctBaseSchedMonth.Enabled = false;

				m_chkScheduled.Visible = false;
				m_uctrlWeek.Visible = false;

				// Takes over the hidden check box's position so that the label, combo and panel
				// stack from the top of the page.
				m_lblStartNewBase.Top = m_chkScheduled.Top;
				m_cbxBase.Top = m_lblStartNewBase.Bottom + 3;
				m_pnlBaseSched.Visible = true;
				m_pnlBaseSched.Top = m_cbxBase.Bottom + 7;
				m_pnlBaseSched.Left = m_cbxBase.Left;
				m_pnlBaseSched.TabIndex = 3;
				
				m_btnSetDefault.Anchor = AnchorStyles.Left | AnchorStyles.Top;
				m_btnSetDefault.Top = m_cbxBase.Top - 2;
				m_btnSetDefault.Left = m_cbxBase.Right + 7;
				m_btnSetDefault.TabIndex = 2;

				m_btnAdvanced.Visible = false;
				m_btnCustomize.Visible = false;
				this.m_llRunMoreThanOnce.Visible = false;
				this.m_llSelectEventTriggers.Visible = false;
				
			}
			else if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FOR_LROVER)
			{
				m_chkScheduled.Visible = true;
				m_uctrlWeek.Visible = true;

				m_lblStartNewBase.Visible = false;
				m_cbxBase.Visible = false;
				
				this.m_llRunMoreThanOnce.Visible = false;
				m_llSelectEventTriggers.Visible = true;
				m_llSelectEventTriggers.Top = m_uctrlWeek.Bottom;

				m_btnCustomize.Visible = false;
				m_pnlBaseSched.Visible = false;

				m_btnSetDefault.Anchor = AnchorStyles.Right | AnchorStyles.Top;
				m_btnSetDefault.Top = m_uctrlWeek.Top;
				m_btnSetDefault.Left = m_uctrlWeek.Right;
				m_btnAdvanced.Visible = true;
				m_btnAdvanced.Top = m_btnSetDefault.Bottom + 7;
				m_btnAdvanced.Left = m_btnSetDefault.Left;
				
				// Resizes the two buttons as a group, then lays each one out on its own.
				ButtonAligner ba = new ButtonAligner();
				ba.AddControl(m_btnSetDefault);		ba.AddControl(m_btnAdvanced);
				ba.Resize();
				ba = new ButtonAligner();
				ba.AddControl(this.m_btnSetDefault);
				ba.Layout();
				ba = new ButtonAligner();
				ba.AddControl(this.m_btnAdvanced);
				ba.Layout();
			}
			else
			{
				// Non-full, non-LROVER jobs get no no-schedule entry. The base here is only an
				// interval, and ScheduleChanged turns it into an incremental job type.
				m_lblStartNewBase.Text = Alvovio.Resources.StringTable.GetString("UIM_LABEL_RECOVERY_POINT_SET");
				m_lblStartNewBase.Visible = true;
				m_cbxBase.Visible = true;
				m_cbxBase.Items.Clear();
				m_cbxBase.Items.Add(m_sCOB_WEEKLY);
				m_cbxBase.Items.Add(m_sCOB_MONTHLY);
				m_cbxBase.Items.Add(m_sCOB_QUARTERLY);
				m_cbxBase.Items.Add(m_sCOB_YEARLY);
				m_cbxBase.SelectedIndex = 0;

				m_chkScheduled.Visible = true;
				m_uctrlWeek.Visible = true;
				this.m_llRunMoreThanOnce.Visible = true;
				// Link, base combo and trigger link are stacked below the week control, with
				// 14-pixel gaps between groups.
				this.m_llRunMoreThanOnce.Top = m_uctrlWeek.Bottom;
				
				m_lblStartNewBase.Top = this.m_llRunMoreThanOnce.Bottom + 14;
				m_cbxBase.Top = m_lblStartNewBase.Bottom + 3;

				m_llSelectEventTriggers.Visible = true;
				m_llSelectEventTriggers.Top = m_cbxBase.Bottom + 14;
				m_pnlBaseSched.Visible = false;

				m_btnSetDefault.Anchor = AnchorStyles.Right | AnchorStyles.Top;
				m_btnSetDefault.Top = m_uctrlWeek.Top;
				m_btnSetDefault.Left = m_uctrlWeek.Right;
				m_btnAdvanced.Visible = true;
				m_btnAdvanced.Top = m_btnSetDefault.Bottom + 7;
				m_btnAdvanced.Left = m_btnSetDefault.Left;
				
				m_btnCustomize.Visible = true;
				m_btnCustomize.Top = m_cbxBase.Top - 2;

				ButtonAligner ba = new ButtonAligner();
				ba.AddControl(m_btnSetDefault);		ba.AddControl(m_btnAdvanced);
				ba.Resize();
				ba = new ButtonAligner();
				ba.AddControl(this.m_btnSetDefault);
				ba.Layout();
				ba = new ButtonAligner();
				ba.AddControl(this.m_btnAdvanced);
				ba.Layout();
			}
		}

		private void OnLoad(object sender, System.EventArgs e)
		{
		}

		protected void UpdateDataDisplayed()
		{
			try
			{
				// Task is the base schedule and IncrementalTask the recurring one. Either may be
				// null.
				VProScheduler.Task baseTask				= m_ImageJob.Task as VProScheduler.Task;
				VProScheduler.Task incrTask				= m_ImageJob.IncrementalTask as VProScheduler.Task;
				// don't listen for changes
				m_bInitializing = true;
				// Falls back to monthly when neither a base task nor a stored base interval
				// exists.
				VProScheduler.eINTERVAL baseInterval	= VProScheduler.eINTERVAL.eINTERVAL_MONTHLY;
				bool haveBase							= false;
			
				if(baseTask != null) 
				{
					baseInterval						= baseTask.RepeatInterval;
					haveBase							= true;
				}
				else if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT)
				{
					VProObj.IImageJob2 ij2              = m_ImageJob as VProObj.IImageJob2;
					if(ij2 != null) 
					{
						baseInterval					= (VProScheduler.eINTERVAL)ij2.BaseInterval;
						haveBase						= true;
					}
				}
				if(haveBase == true) 
				{
					// May pass a null task here for incremental jobs that have only a stored
					// interval.
					SetSelectedItem(baseInterval, baseTask);
				}
				else 
				{
					m_cbxBase.SelectedItem				= m_sCOB_NO_SCHEDULE;
				}

				if(incrTask != null) 
				{
					uint iRepeatOn						= 0;
					DateTime start						= new DateTime(DateTime.Now.Year, DateTime.Now.Month,
										DateTime.Now.Day, 9, 0, 0).ToUniversalTime();

					
					iRepeatOn							= incrTask.RepeatOn;
					start								= incrTask.StartDateTime.ToLocalTime();

					m_ConFreq = m_ImageJob.ConsolidateFrequency;

					if(m_bSupportsMinutes == true)
					{
						VProScheduler.IPQTask2 tempTask2							= (VProScheduler.IPQTask2)incrTask;
						m_iMinutesInterval											= tempTask2.RepeatOnMinutes;
						// Anything under 15 minutes, including an unset 0, is treated as hourly.
						// For example 0 becomes 60.
						if(m_iMinutesInterval < 15)
							m_iMinutesInterval					= 60; // set default to 1 hour
						m_uDistributeMinutes									= tempTask2.DistributeBackupMinutes;
					}
					else
					{
						// Hour-based fallback. Fewer than 1 hour is clamped to 1, so a stored 0
						// becomes 60 minutes and 4 hours becomes 240.
						short repeatOnHours											= 0;
						incrTask.GetRepeatHourInterval(ref repeatOnHours);
						if(repeatOnHours < 1)
							repeatOnHours = 1;
						m_iMinutesInterval											= repeatOnHours * 60;
					}
					
					DateTime endTime					= incrTask.RepeatHourEndTime.ToLocalTime();
					// Recovers how many runs fit between start and end at this interval.
					// ScheduleChanged uses the same three values in reverse to rebuild the end
					// time.
					m_iIncrementals						= ProtectorUtils.GetNumberOfBackupsPerDay(start, endTime, m_iMinutesInterval);
					
					m_uctrlWeek.SetTaskProperties(start, iRepeatOn);
				}
				else
				{
					// No recurring task means no consolidate frequency to restore later.
					m_ConFreq = 0;
				}

				bool bDistribEnabled					= false;
				if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL)
				{
					if(baseTask != null)
					{
						// get distribution minutes
						VProScheduler.IPQTask2 tempTask			= baseTask as VProScheduler.IPQTask2;
						if(tempTask != null)
						{
							// NumericUpDown.Value throws for values above the control's maximum of
							// 1440. Such an exception escapes to Activate, which reports a read
							// error.
							m_nudDistribute.Value			= tempTask.DistributeBackupMinutes;
						}
						bDistribEnabled	= true;
					}
				}
				else if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT)
				{
					if(incrTask != null)
					{
						bDistribEnabled	= true;
					}
				}
				else if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_BASE || m_ImageJob.Type == VProSvc.eIMAGE_TYPE.V_IMAGE_DIFFERENTIAL)
				{
					if(incrTask != null)
					{
						bDistribEnabled	= true;
					}
				}
				else if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FOR_LROVER)
				{
					if(incrTask != null)
					{
						bDistribEnabled	= true;
					}
				}
				// Ticked when the job has the schedule its type relies on: the base task for full
				// images, the incremental task otherwise. The CheckedChanged event this raises is
				// ignored because m_bInitializing is still true.
				m_chkScheduled.Checked							= bDistribEnabled;
			}
			finally
			{
				// listen for changes again
				m_bInitializing = false;
			}
		}

		protected void UpdateDescriptionText()
		{
			// Rebuilds the summary purely from the job, so it reflects whatever ScheduleChanged or
			// a dialog last wrote.
			VProScheduler.Task baseTask				= m_ImageJob.Task as VProScheduler.Task;
			VProScheduler.Task incrTask				= m_ImageJob.IncrementalTask as VProScheduler.Task;
			object[] vals							= (object[])m_ImageJob.EventMonitors;
			VProScheduler.eINTERVAL baseInterval	= VProScheduler.eINTERVAL.eINTERVAL_MONTHLY;

			VProObj.IImageJob2 ij2                  = m_ImageJob as VProObj.IImageJob2;
			if(ij2 != null) 
			{
				// Jobs without IImageJob2 are summarized with a monthly base interval.
				baseInterval						= (VProScheduler.eINTERVAL)ij2.BaseInterval;
			}

			string schedSummary						= VProUtils.GetScheduleSummaryText(m_ImageJob.Type, baseInterval, baseTask,
														true, incrTask, true, vals);
			m_tbScheduleSummary.Text				= ProtectorUtils.FixLineFeeds(schedSummary);
		}

		private void EditSchedule(bool bTriggers, bool bRunMoreThanOnce) 
		{
			// don't allow stuff to be shown if the job is currently locked.
			if(VProUtils.IsJobLockedOrManaged(this, WizParent.Text, m_Connection, m_ImageJob) == true)
				return;

			if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL) 
			{
				RADSchedule advanced;
				// Full images open the dialog without the trigger or run-more-than-once options. A
				// cancelled dialog leaves the page as it was.
				advanced = new RADSchedule(m_Connection, m_ImageJob, false, true, m_bDistributeSchedule,
					bIsCalledFromManager, bIsFoundOlderVersion, bIsNewServer);
				if(advanced.ShowDialog(this) == DialogResult.OK) 
				{
					UpdateDataDisplayed();
					UpdateDescriptionText();
				}
			}
			else if((m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_BASE) || (m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT) ||
				(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FOR_LROVER))
			{
				RADSchedule advanced = new RADSchedule(m_Connection, m_ImageJob, false, false, m_bDistributeSchedule,
					bIsCalledFromManager, bIsFoundOlderVersion, bIsNewServer);
				advanced.ShowTriggerPage = bTriggers;
				advanced.RunMoreThanOnce = bRunMoreThanOnce;
				
				if(advanced.ShowDialog(this) == DialogResult.OK) 
				{
					UpdateDataDisplayed();
					UpdateDescriptionText();
				}
			}
		}

		private void m_btnAdvanced_Click(object sender, System.EventArgs e)
		{
			EditSchedule(false, false);
		}

		/// <summary>
		/// Static, so setting it affects every instance of this page. It is read only in Activate.
		/// </summary>
		public static bool IsCreateNew 
		{
			get { return isCreateNew; }
			set { isCreateNew = value; }
		}
		public static bool IsRequired 
		{
			get { return isRequired; }
			set { isRequired = value; }
		}

		private void m_cbxBase_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Distribute minutes apply only to full images, and only while a weekly, monthly or
			// once base is chosen.
			bool bEnableDistribute		= false;
			if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL)
			{
				bEnableDistribute		= true;
			}
			string selectedItem = (string)m_cbxBase.SelectedItem;
			bool bCustomize	= false;
			if( selectedItem == m_sCOB_MONTHLY || selectedItem == m_sCOB_WEEKLY
				|| selectedItem == m_sCOB_CUSTOM_MONTHLY || selectedItem == m_sCOB_CUSTOM_WEEKLY)
			{
				bCustomize		= true;
			}
			m_btnCustomize.Enabled				= bCustomize;
			// Only one base-schedule control is active at a time. It sits at the top of the panel
			// and is enabled, while the others are moved down to 300 and 600 and disabled.
			if(selectedItem == m_sCOB_WEEKLY) 
			{
				m_uctBaseSchedWeek.Top			= 0;
				m_uctBaseSchedWeek.Enabled		= true;
				m_uctBaseSchedMonth.Top			= 300;
				m_uctBaseSchedMonth.Enabled		= false;
				m_uctBaseSchedOnce.Top			= 600;
				m_uctBaseSchedOnce.Enabled		= false;
			}
			else if(selectedItem == m_sCOB_MONTHLY)
			{
				m_uctBaseSchedMonth.Top			= 0;
				m_uctBaseSchedMonth.Enabled		= true;
				m_uctBaseSchedWeek.Top			= 300;
				m_uctBaseSchedWeek.Enabled		= false;
				m_uctBaseSchedOnce.Top			= 600;
				m_uctBaseSchedOnce.Enabled		= false;
			}
			else if(selectedItem == m_sCOB_ONCE) 
			{
				m_uctBaseSchedOnce.Top			= 0;
				m_uctBaseSchedOnce.Enabled		= true;
				m_uctBaseSchedMonth.Top			= 600;
				m_uctBaseSchedMonth.Enabled		= false;
				m_uctBaseSchedWeek.Top			= 300;
				m_uctBaseSchedWeek.Enabled		= false;
			}
			else
			{
				m_uctBaseSchedOnce.Top			= 300;
				m_uctBaseSchedOnce.Enabled		= false;
				m_uctBaseSchedMonth.Top			= 300;
				m_uctBaseSchedMonth.Enabled		= false;
				m_uctBaseSchedWeek.Top			= 600;
				m_uctBaseSchedWeek.Enabled		= false;
				bEnableDistribute				= false;
			}
			m_lblDistribute.Visible				= ((bEnableDistribute == true) && (m_bDistributeSchedule == true));
			m_nudDistribute.Visible				= ((bEnableDistribute == true) && (m_bDistributeSchedule == true));
			
			// Changing the base always rebuilds the job's tasks. The call is a no-op while
			// m_bInitializing is set.
			ScheduleChanged(null, null);
		}

		private void Scheduled_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unticking disables the week control. ScheduleChanged then sets IncrementalTask to
			// null.
			bool enableControls		= m_chkScheduled.Checked;
			m_uctrlWeek.Enabled		= enableControls;
			m_llRunMoreThanOnce.Enabled = enableControls;

			ScheduleChanged(null, null);
		}

		private void ScheduleChanged(object sender, System.EventArgs e)
		{
			// Skips the rebuild while controls are being filled from the job, so loading never
			// writes back.
			if(m_bInitializing == true)
				return;

			try
			{
				VProScheduler.Task existingTask;
				VProScheduler.Task newTask				= new VProScheduler.TaskClass();
				newTask.Description						= Alvovio.Resources.StringTable.GetString("UIM_MSG_SET_SCHEDULE");
				newTask.StartDateTime					= DateTime.UtcNow;
				
				// LROVER jobs always get a fixed monthly base on day 0. The real schedule is the
				// recurring week below.
				if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FOR_LROVER)
				{
					newTask.RepeatInterval				= VProScheduler.eINTERVAL.eINTERVAL_MONTHLY;
					newTask.AddRepeatDay(0);
				}
				else
				{
					string selectedItem					= (string)m_cbxBase.SelectedItem;
					if(selectedItem == m_sCOB_NO_SCHEDULE) 
					{
						newTask			=	null;
					}
					else if(selectedItem == m_sCOB_ONCE)
					{
						m_uctBaseSchedOnce.GetTaskProperties(ref newTask);
					}
					else if(selectedItem == m_sCOB_WEEKLY)
					{
						// Full images build a real base task from the week control. Without any
						// selected day the base is dropped to null rather than saved empty.
						if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL)
						{
							m_uctBaseSchedWeek.GetTaskProperties(ref newTask);
							if (!m_uctBaseSchedWeek.AnyDaysSelected()) 
							{
								newTask			= null;
							}
						}
						else
						{
							// Non-full jobs keep only the interval. The placeholder task on day 0
							// carries it, and the job becomes incremental so the interval is
							// stored on the job below. The monthly, quarterly and yearly branches
							// follow the same pattern.
							newTask.RepeatInterval			= VProScheduler.eINTERVAL.eINTERVAL_WEEKLY;
							newTask.AddRepeatDay(0);
							
							m_ImageJob.Type					= VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT;
						}
					}
					else if(selectedItem == m_sCOB_MONTHLY)
					{
						if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL)
						{
							m_uctBaseSchedMonth.GetTaskProperties(ref newTask);
							if(!m_uctBaseSchedMonth.AnyDaysSelected()) 
							{
								newTask			= null;
							}
						}
						else
						{
							newTask.RepeatInterval			= VProScheduler.eINTERVAL.eINTERVAL_MONTHLY;
							newTask.AddRepeatDay(0);

							m_ImageJob.Type					= VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT;
						}
					}
					else if(selectedItem == m_sCOB_QUARTERLY)
					{
						newTask.RepeatInterval				= VProScheduler.eINTERVAL.eINTERVAL_QUARTERLY;
						newTask.AddRepeatDay(0);

						m_ImageJob.Type					= VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT;
					}
					else if(selectedItem == m_sCOB_YEARLY)
					{
						newTask.RepeatInterval				= VProScheduler.eINTERVAL.eINTERVAL_ANNUAL;
						newTask.AddRepeatDay(0);

						m_ImageJob.Type					= VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT;
					}
					else if(selectedItem == m_sCOB_CUSTOM_WEEKLY)
					{
						// Reuses the cached custom task and marks the job as a base image. When
						// nothing is cached, the job's current base task is kept unchanged.
						if(m_taskCustomWeekly != null)
						{
							newTask							= m_taskCustomWeekly;
							m_ImageJob.Type					= VProSvc.eIMAGE_TYPE.IMAGE_BASE;
						}
						else
						{
							newTask							= m_ImageJob.Task as VProScheduler.Task;
						}
					}
					else if(selectedItem == m_sCOB_CUSTOM_MONTHLY)
					{
						if(m_taskCustomMonthly != null)
						{
							newTask							= m_taskCustomMonthly;
							m_ImageJob.Type					= VProSvc.eIMAGE_TYPE.IMAGE_BASE;
						}
						else
						{
							newTask							= m_ImageJob.Task as VProScheduler.Task;
						}
					}
					else
					{
						// Unknown selection: the job is left untouched and the summary is not
						// refreshed.
						AlertDialog.Show(Alvovio.Resources.StringTable.GetString("UIM_ERR_INVALID_GROUPING"), 
							PageTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					// A null base task casts to null here, so no distribute minutes are written
					// for it.
					VProScheduler.IPQTask2 tempTask2			= newTask as VProScheduler.IPQTask2;
					if(tempTask2 != null)
					{
						tempTask2.DistributeBackupMinutes		= (uint)m_nudDistribute.Value;
					}
				}

				// Incremental and LROVER jobs record the base as an interval on the job. The task
				// itself is disabled, so it never runs on its own schedule.
				if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT || m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FOR_LROVER)
				{
					VProObj.IImageJob2 ij2                      = m_ImageJob as VProObj.IImageJob2;
					ij2.BaseInterval                            = (uint)newTask.RepeatInterval;
					
					newTask.Enabled							= false;
				}
				
				m_ImageJob.Task							= newTask;
				
				existingTask							= null;
				
				if(m_chkScheduled.Checked == true)
				{
					// The recurring task is rebuilt from scratch from the week control each time,
					// so settings not shown on this page come from the cached fields.
					existingTask						= new VProScheduler.TaskClass();
					existingTask.Description			= Alvovio.Resources.StringTable.GetString("UIM_MSG_POINT_SCHEDULE");
					m_uctrlWeek.GetTaskProperties(ref existingTask);		
					if (m_uctrlWeek.AnyDaysSelected())
					{
						VProScheduler.IPQTask2 existingTask2	= null;
						// Several backups per day: restore the loaded consolidate frequency and
						// set the repeat interval.
						if(m_iIncrementals > 1)
						{
							m_ImageJob.ConsolidateFrequency = m_ConFreq;

							if(m_bSupportsMinutes == true)
							{
								existingTask2					= existingTask as VProScheduler.IPQTask2;
								if(existingTask2 != null)
								{
									existingTask2.RepeatOnMinutes				= m_iMinutesInterval;
								}
							}
							else
							{
								// Hour fallback truncates. For example, 90 minutes becomes a
								// 1-hour repeat.
								short repeatOnHours					= (short)(m_iMinutesInterval / 60);
								existingTask.SetRepeatHourInterval(repeatOnHours);
							}

							// The last run is (count − 1) intervals after the first. For example,
							// 4 runs every 60 minutes starting at 8:00 end at 11:00.
							int repeatOnMin						=  ((m_iIncrementals - 1) * m_iMinutesInterval);
							DateTime endTime					= existingTask.StartDateTime.AddMinutes(repeatOnMin);
							existingTask.RepeatHourEndTime		= endTime;
						}
						else
						{
							// A single daily run consolidates per day and gets no repeat: interval
							// 0 and end equal to start.
							m_ImageJob.ConsolidateFrequency		= VProObj.eCONSOLIDATE_FREQUENCY.CF_DAY;
							
							existingTask.SetRepeatHourInterval(0);
							existingTask.RepeatHourEndTime		= existingTask.StartDateTime;
						}
						existingTask2						= existingTask as VProScheduler.IPQTask2;
						if(existingTask2 != null)
						{
							// Keeps the distribute minutes loaded from the incremental task, since
							// this page has no control for them.
							existingTask2.DistributeBackupMinutes	= m_uDistributeMinutes;
						}
					}
					else
					{
						// Ticked but with no day selected, the result is the same as unticked: no
						// recurring task.
						existingTask						= null;
					}
				}
				m_ImageJob.IncrementalTask				= existingTask;
				
				// For every type except full and base images, having no recurring task also clears
				// the base. An unticked incremental job ends with no tasks at all.
				if( (m_ImageJob.Type != (VProSvc.eIMAGE_TYPE.IMAGE_FULL)) && 
					(existingTask == null) && (m_ImageJob.Type != (VProSvc.eIMAGE_TYPE.IMAGE_BASE)))
				{
					m_ImageJob.Task						= null;
				}
			}
			catch (Exception ex) 
			{
				Result r = new Result("ERR_SAVING_SCHEDULE");
				// On failure the error is shown and the summary is left stale.
				VProUtils.ShowErrorMessage(Handle, PageTitle, r, ex.Message, VProUtils.MessageFlags.Error);
				return;
			}
			UpdateDescriptionText();		
		}

		private void SetDefault_Click(object sender, System.EventArgs e)
		{
			// Full images reset only the base schedule to the default weekly or monthly task.
			if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL)
			{
				VProScheduler.Task defaultSchedule	= new VProScheduler.TaskClass();
				VProUtils.GetDefaultSchedule(m_ImageJob.Type, null, defaultSchedule, null);
				// check base
				SetSelectedItem(defaultSchedule.RepeatInterval, defaultSchedule);
			}
			else
			{
				VProScheduler.Task base2Schedule	= new VProScheduler.TaskClass();
				VProUtils.GetDefaultSchedule(m_ImageJob.Type, null, null, base2Schedule);
				// check base2
				m_iIncrementals						= 0;
				uint repeatOn						= 0;
				DateTime start						= new DateTime(DateTime.Now.Year, DateTime.Now.Month,
					DateTime.Now.Day, 9, 0, 0).ToUniversalTime();
				if(base2Schedule != null)
				{
					repeatOn						= base2Schedule.RepeatOn;
					start							= base2Schedule.StartDateTime.ToLocalTime();
					// Ticking the box already triggers a rebuild through CheckedChanged, before
					// the week control gets the default days on the next lines.
					m_chkScheduled.Checked			= true;
				}
				else
				{
					m_chkScheduled.Checked			= false;
				}
				m_uctrlWeek.SetTaskProperties(start, repeatOn);
			}
			// Needed because the rebuilds triggered above ran before the week control was updated,
			// and a combo whose selection did not change raises no event.
			ScheduleChanged(null, null);
		}

		private void SetSelectedItem(VProScheduler.eINTERVAL baseInterval, VProScheduler.Task baseTask)
		{
			// Base-image jobs show a custom entry. It is added to the combo only when first needed
			// and the task is cached for ScheduleChanged. Here baseTask must not be null.
			if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_BASE)
			{
				// An interval that is neither weekly nor monthly still shows as custom monthly but
				// is not cached. Selecting it then keeps the job's current task.
				string schedule						= m_sCOB_CUSTOM_MONTHLY;
				if(baseTask.RepeatInterval == VProScheduler.eINTERVAL.eINTERVAL_WEEKLY) 
				{		
					m_taskCustomWeekly				= baseTask;
					schedule						= m_sCOB_CUSTOM_WEEKLY;
				}
				else if(baseTask.RepeatInterval == VProScheduler.eINTERVAL.eINTERVAL_MONTHLY) 
				{		
					m_taskCustomMonthly				= baseTask;
					schedule						= m_sCOB_CUSTOM_MONTHLY;
				}
				if(m_cbxBase.Items.Contains(schedule) == false)
					m_cbxBase.Items.Add(schedule);
				m_cbxBase.SelectedItem				= schedule;
			}
			else
			{
				switch(baseInterval)
				{
					case VProScheduler.eINTERVAL.eINTERVAL_ONCE:
						// The selection is set before the control is filled. Outside
						// initialization, the first rebuild therefore sees the control's old
						// values until a later change event.
						m_cbxBase.SelectedItem		= m_sCOB_ONCE;
						if(baseTask != null)
						{
							m_uctBaseSchedOnce.SetTaskProperties(baseTask);
						}
						break;
					case VProScheduler.eINTERVAL.eINTERVAL_MONTHLY:
						m_cbxBase.SelectedItem		= m_sCOB_MONTHLY;
						m_uctBaseSchedMonth.SetTaskProperties(baseTask);
						break;
					case VProScheduler.eINTERVAL.eINTERVAL_WEEKLY:
						m_cbxBase.SelectedItem		= m_sCOB_WEEKLY;
						m_uctBaseSchedWeek.SetTaskProperties(baseTask);
						break;
					// Quarterly and yearly have no day control. Only the non-full combo contains
					// these entries.
					case VProScheduler.eINTERVAL.eINTERVAL_QUARTERLY:
						m_cbxBase.SelectedItem		= m_sCOB_QUARTERLY;
						break;
					case VProScheduler.eINTERVAL.eINTERVAL_ANNUAL:
						m_cbxBase.SelectedItem		= m_sCOB_YEARLY;
						break;
					default:
						break;
				}
			}
		}
		private void m_btnCustomize_Click(object sender, System.EventArgs e)
		{
			// Requires the job to implement IImageJob2; otherwise the cast throws.
			VProScheduler.eINTERVAL baseInterval			= (VProScheduler.eINTERVAL)((VProObj.IImageJob2)m_ImageJob).BaseInterval;
			VProSvc.eIMAGE_TYPE type						= m_ImageJob.Type;
			VProScheduler.Task currentTask					= m_ImageJob.Task as VProScheduler.Task;
			bool bPreScanEnabled							= false;
			DlgEditBaseSched editDlg						= new DlgEditBaseSched(type, currentTask,
																baseInterval , bPreScanEnabled);
			if(editDlg.ShowDialog(this) == DialogResult.OK) 
			{
				// The dialog may change both the job type and the base task. The page then reloads
				// from the job and rebuilds its layout-dependent values.
				m_ImageJob.Type								= editDlg.Type;
				m_ImageJob.Task								= editDlg.BaseTask;
				UpdateDataDisplayed();
				UpdateDescriptionText();
			}
		}

		private void m_llRunMoreThanOnce_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the schedule dialog with the run-more-than-once option.
			EditSchedule(false, true);
		}

		private void m_llSelectEventTriggers_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the schedule dialog on the event trigger page.
			EditSchedule(true, false);
		}
		#region Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here. The other controls are released
			// through the base class.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageManualOrScheduled));
			this.m_lblDetails = new System.Windows.Forms.Label();
			this.m_tbScheduleSummary = new System.Windows.Forms.TextBox();
			this.m_btnSetDefault = new Alvovio.UI.Controls.SymButton();
			this.m_btnAdvanced = new Alvovio.UI.Controls.SymButton();
			this.m_cbxBase = new System.Windows.Forms.ComboBox();
			this.m_lblStartNewBase = new System.Windows.Forms.Label();
			this.m_pnlBaseSched = new System.Windows.Forms.Panel();
			this.m_uctBaseSchedOnce = new Alvovio.VPro.VProUI.UCtrlBaseSchedOnce();
			this.m_uctBaseSchedMonth = new Alvovio.VPro.VProUI.UCtrlBaseSchedMonth();
			this.m_uctBaseSchedWeek = new Alvovio.VPro.VProUI.UCtrlBaseSchedWeek();
			this.m_chkScheduled = new System.Windows.Forms.CheckBox();
			this.m_btnCustomize = new Alvovio.UI.Controls.SymButton();
			this.m_nudDistribute = new System.Windows.Forms.NumericUpDown();
			this.m_lblDistribute = new System.Windows.Forms.Label();
			this.m_llSelectEventTriggers = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
			this.m_llRunMoreThanOnce = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
			this.m_uctrlWeek = new Alvovio.VPro.VProUI.UCtrlBaseSchedWeek();
			this.m_pnlBaseSched.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).BeginInit();
			this.SuspendLayout();
			// 
			// m_lblDetails
			// 
			resources.ApplyResources(this.m_lblDetails, "m_lblDetails");
			this.m_lblDetails.Name = "m_lblDetails";
			// 
			// m_tbScheduleSummary
			// 
			resources.ApplyResources(this.m_tbScheduleSummary, "m_tbScheduleSummary");
			this.m_tbScheduleSummary.BackColor = System.Drawing.SystemColors.Window;
			this.m_tbScheduleSummary.Name = "m_tbScheduleSummary";
			this.m_tbScheduleSummary.ReadOnly = true;
			// 
			// m_btnSetDefault
			// 
			resources.ApplyResources(this.m_btnSetDefault, "m_btnSetDefault");
			this.m_btnSetDefault.Name = "m_btnSetDefault";
			this.m_btnSetDefault.UseVisualStyleBackColor = false;
			this.m_btnSetDefault.Click += new System.EventHandler(this.SetDefault_Click);
			// 
			// m_btnAdvanced
			// 
			resources.ApplyResources(this.m_btnAdvanced, "m_btnAdvanced");
			this.m_btnAdvanced.Name = "m_btnAdvanced";
			this.m_btnAdvanced.UseVisualStyleBackColor = false;
			this.m_btnAdvanced.Click += new System.EventHandler(this.m_btnAdvanced_Click);
			// 
			// m_cbxBase
			// 
			this.m_cbxBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbxBase.FormattingEnabled = true;
			resources.ApplyResources(this.m_cbxBase, "m_cbxBase");
			this.m_cbxBase.Name = "m_cbxBase";
			this.m_cbxBase.SelectedIndexChanged += new System.EventHandler(this.m_cbxBase_SelectedIndexChanged);
			// 
			// m_lblStartNewBase
			// 
			resources.ApplyResources(this.m_lblStartNewBase, "m_lblStartNewBase");
			this.m_lblStartNewBase.Name = "m_lblStartNewBase";
			// 
			// m_pnlBaseSched
			// 
			this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedOnce);
			this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedMonth);
			this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedWeek);
			resources.ApplyResources(this.m_pnlBaseSched, "m_pnlBaseSched");
			this.m_pnlBaseSched.Name = "m_pnlBaseSched";
			// 
			// m_uctBaseSchedOnce
			// 
			resources.ApplyResources(this.m_uctBaseSchedOnce, "m_uctBaseSchedOnce");
			this.m_uctBaseSchedOnce.Name = "m_uctBaseSchedOnce";
			this.m_uctBaseSchedOnce.ControlValueChanged += new System.EventHandler(this.ScheduleChanged);
			// 
			// m_uctBaseSchedMonth
			// 
			resources.ApplyResources(this.m_uctBaseSchedMonth, "m_uctBaseSchedMonth");
			this.m_uctBaseSchedMonth.Name = "m_uctBaseSchedMonth";
			this.m_uctBaseSchedMonth.ControlValueChanged += new System.EventHandler(this.ScheduleChanged);
			// 
			// m_uctBaseSchedWeek
			// 
			resources.ApplyResources(this.m_uctBaseSchedWeek, "m_uctBaseSchedWeek");
			this.m_uctBaseSchedWeek.Name = "m_uctBaseSchedWeek";
			this.m_uctBaseSchedWeek.ControlValueChanged += new System.EventHandler(this.ScheduleChanged);
			// 
			// m_chkScheduled
			// 
			resources.ApplyResources(this.m_chkScheduled, "m_chkScheduled");
			this.m_chkScheduled.Name = "m_chkScheduled";
			this.m_chkScheduled.UseVisualStyleBackColor = true;
			this.m_chkScheduled.CheckedChanged += new System.EventHandler(this.Scheduled_CheckedChanged);
			// 
			// m_btnCustomize
			// 
			resources.ApplyResources(this.m_btnCustomize, "m_btnCustomize");
			this.m_btnCustomize.Name = "m_btnCustomize";
			this.m_btnCustomize.UseVisualStyleBackColor = false;
			this.m_btnCustomize.Click += new System.EventHandler(this.m_btnCustomize_Click);
			// 
			// m_nudDistribute
			// 
			resources.ApplyResources(this.m_nudDistribute, "m_nudDistribute");
			this.m_nudDistribute.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
			this.m_nudDistribute.Name = "m_nudDistribute";
			this.m_nudDistribute.ValueChanged += new System.EventHandler(this.ScheduleChanged);
			// 
			// m_lblDistribute
			// 
			resources.ApplyResources(this.m_lblDistribute, "m_lblDistribute");
			this.m_lblDistribute.Name = "m_lblDistribute";
			// 
			// m_llSelectEventTriggers
			// 
			resources.ApplyResources(this.m_llSelectEventTriggers, "m_llSelectEventTriggers");
			this.m_llSelectEventTriggers.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llSelectEventTriggers.Name = "m_llSelectEventTriggers";
			this.m_llSelectEventTriggers.TabStop = true;
			this.m_llSelectEventTriggers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llSelectEventTriggers_LinkClicked);
			// 
			// m_llRunMoreThanOnce
			// 
			resources.ApplyResources(this.m_llRunMoreThanOnce, "m_llRunMoreThanOnce");
			this.m_llRunMoreThanOnce.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llRunMoreThanOnce.Name = "m_llRunMoreThanOnce";
			this.m_llRunMoreThanOnce.TabStop = true;
			this.m_llRunMoreThanOnce.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llRunMoreThanOnce_LinkClicked);
			// 
			// m_uctrlWeek
			// 
			resources.ApplyResources(this.m_uctrlWeek, "m_uctrlWeek");
			this.m_uctrlWeek.Name = "m_uctrlWeek";
			// 
			// WizPageManualOrScheduled
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_nudDistribute);
			this.Controls.Add(this.m_llSelectEventTriggers);
			this.Controls.Add(this.m_lblDistribute);
			this.Controls.Add(this.m_llRunMoreThanOnce);
			this.Controls.Add(this.m_btnCustomize);
			this.Controls.Add(this.m_chkScheduled);
			this.Controls.Add(this.m_uctrlWeek);
			this.Controls.Add(this.m_pnlBaseSched);
			this.Controls.Add(this.m_cbxBase);
			this.Controls.Add(this.m_lblStartNewBase);
			this.Controls.Add(this.m_btnAdvanced);
			this.Controls.Add(this.m_btnSetDefault);
			this.Controls.Add(this.m_tbScheduleSummary);
			this.Controls.Add(this.m_lblDetails);
			this.Name = "WizPageManualOrScheduled";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.OnLoad);
			this.m_pnlBaseSched.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}	
		#endregion
	}
}
