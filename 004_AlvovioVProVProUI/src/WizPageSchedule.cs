/*
 * Hosts the schedule page of the conversion wizard, where the user picks no schedule, weekly,
 * monthly or once for automatic conversions and, for weekly, several conversions per day. Activate
 * fills the controls from the job's Task while m_bInitializing is set, so the control events
 * raised during that fill do not write back. Afterwards every control change goes through
 * ScheduleChanged. It builds a fresh Task from the controls and stores it on m_ConvertJob, then
 * refreshes the summary box. Next validates the day selection and, unless the page runs from the
 * manager, copies that Task to the wizard's current job.
 */
using Alvovio.UI.Controls;
using System;
using System.Windows.Forms;
using VProObj;
using VProScheduler;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Summary description for WizPageSchedule.
    /// </summary>
    public class WizPageSchedule : Alvovio.UI.Wizards.ClassicWizardPage
    {
        private System.Windows.Forms.Label   m_lblDetails;
        private System.Windows.Forms.TextBox m_tbScheduleSummary;
        private Alvovio.UI.Controls.SymButton m_btnSetDefault;

        /// <summary>
        /// Passed in by the constructor and stored here; no other member of this page reads it.
        /// </summary>
        private IP2vJobContainer p2vJobContainer;
        private VProConnection m_Connection;
        /// <summary>
        /// The job whose Task this page reads and rewrites. Most members cast it to
        /// IP2vSystemInfo2, so a job without that interface makes those members throw.
        /// </summary>
        protected IP2vSystemInfo m_ConvertJob;

        public System.Windows.Forms.ComboBox  m_cbxBase;
        private System.Windows.Forms.Label    m_lblStartNewBase;
        private System.Windows.Forms.Panel    m_pnlBaseSched;
        private UCtrlBaseSchedOnce  m_uctBaseSchedOnce;
        private UCtrlBaseSchedMonth m_uctBaseSchedMonth;
        private UCtrlBaseSchedWeek  m_uctBaseSchedWeek;
        private System.Windows.Forms.NumericUpDown m_nudDistribute;
        private System.Windows.Forms.Label         m_lblDistribute;
        private System.Windows.Forms.GroupBox m_gbCreateMultiple;
        private System.Windows.Forms.ComboBox m_cbxTimeBetween;
        private System.Windows.Forms.Label m_lLastPointAt;
        private System.Windows.Forms.NumericUpDown m_udNumberOfPoints;
        private System.Windows.Forms.Label m_lNumberOfPoints;
        private System.Windows.Forms.Label m_lHoursBetween;

        // Assume isRequired is false if not needed in VProPreFlight
        static private bool isRequired = false;
        // Assume this is a modify job (unless the VProPreFlight wizard says otherwise)
        static private bool isCreateNew = false;

        private System.Windows.Forms.CheckBox m_cbCreateMultiple;
        /// <summary>
        /// Interval that SetDefaultMPD selects, and the starting value of the gap that
        /// UpdateDataDisplayed uses before it reads a Task.
        /// </summary>
        private int DEFAULT_MINUTES_INTERVAL = 60;
        /// <summary>
        /// Protected and false here. The distribute label and spinner are shown only when this is
        /// true and a schedule other than None is chosen.
        /// </summary>
        protected bool m_bDistributeSchedule = false;
        private bool m_bRunMoreThanOnce = false;
        /// <summary>
        /// Starts true so the events the designer and the first Activate raise do not rebuild the
        /// Task. ScheduleChanged returns at once while it is set.
        /// </summary>
        private bool         m_bInitializing = true;
        /// <summary>
        /// Set by a probe in UpdateDataDisplayed. It picks whether gaps are stored as minutes
        /// through IPQTask2 or as whole hours, and whether 15 and 30 minute choices are offered.
        /// </summary>
        private bool  m_bSupportsMinutes = true;
        /// <summary>
        /// When true, Next skips copying the Task to the wizard's current job. When true together
        /// with bIsFoundOlderVersion, it also turns off minute support.
        /// </summary>
        private bool  bIsCalledFromManager = false;
        private bool  bIsFoundOlderVersion = false;
        private bool  bIsNewServer = false;

        /// <summary>
        /// Read only by the custom weekly and custom monthly branches of ScheduleChanged, which
        /// fall back to the job's own Task while these are null.
        /// </summary>
        private Task m_taskCustomWeekly = null;
        private Task m_taskCustomMonthly = null;

        // No Schedule
        private string m_sCOB_NO_SCHEDULE = Alvovio.Resources.StringTable.GetString("MSG_NO_SCHEDULE");
        // Once
        private string m_sCOB_ONCE = Alvovio.Resources.StringTable.GetString("UIM_GROUP_ONCE");
        // Weekly
        private string m_sCOB_WEEKLY = Alvovio.Resources.StringTable.GetString("UIM_GROUP_WEEKLY");
        // Monthly
        private string m_sCOB_MONTHLY = Alvovio.Resources.StringTable.GetString("UIM_GROUP_MONTHLY");
        // Quarterly
        private string m_sCOB_QUARTERLY = Alvovio.Resources.StringTable.GetString("UIM_GROUP_QUARTERLY");
        // Yearly
        private string m_sCOB_YEARLY = Alvovio.Resources.StringTable.GetString("UIM_GROUP_YEARLY");
        // Custom Weekly
        private string m_sCOB_CUSTOM_WEEKLY = Alvovio.Resources.StringTable.GetString("MSG_CUSTOM_WEEKLY");
        // Custom Monthly
        private string m_sCOB_CUSTOM_MONTHLY = Alvovio.Resources.StringTable.GetString("MSG_CUSTOM_MONTHLY");

        // Required by Winform Designer
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the controls, keeps the connection and job, and for a new job that has no Task
        /// yet, seeds a default conversion schedule. InitializeComponent must run first because
        /// LoadStrings writes into the controls it creates.
        /// </summary>
        public WizPageSchedule(IP2vJobContainer p2vJobContainer, VProConnection conn, IP2vSystemInfo ij)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.p2vJobContainer = p2vJobContainer;
            m_Connection = conn;
            m_ConvertJob = ij;
            // A job that does not implement IP2vSystemInfo2, or that already has a Task, is left
            // as it is.
            if (WizardConvert.IsCreateJob)
            {
                IP2vSystemInfo2 ij2 = m_ConvertJob as IP2vSystemInfo2;
                if (ij2 != null && ij2.Task == null)
                {
                    Task task = new TaskClass();
                    VProUtils.GetDefaultConversionSchedule(task);
                    ij2.Task = task;
                }
            }

            LoadStrings();
        }

        /// <summary>
        /// Same as the other constructor, with three extra flags. They are set only after the
        /// chained constructor has run, so LoadStrings and the default Task seeding never see them.
        /// </summary>
        public WizPageSchedule(IP2vJobContainer p2vJobContainer, VProConnection conn, IP2vSystemInfo ij, bool isCalledFromManager, bool isFoundOlderVersion, bool isNewServer)
            :this(p2vJobContainer, conn, ij)
        {
            bIsCalledFromManager = isCalledFromManager;
            bIsFoundOlderVersion = isFoundOlderVersion;
            bIsNewServer = isNewServer;
        }
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Puts localized titles and labels on the page and its child schedule controls, lines up
        /// the distribute label and spinner, and sets the summary box tab stop.
        /// </summary>
        private void LoadStrings()
        {
            PageTitle = Alvovio.Resources.StringTable.GetString("UIM_LABEL_SCHEDULE_POINT_CONVERT");
            PageGroup = Alvovio.Resources.StringTable.GetString("TITLE_SCHEDULE");
            HeaderTitle = Alvovio.Resources.StringTable.GetString("UIM_LABEL_SCHEDULE_POINT_CONVERT");
            HeaderDescription = Alvovio.Resources.StringTable.GetString("UIM_LABEL_SCHEDULE_POINT_CONVERT_DESC");

            m_uctBaseSchedOnce.m_gbSelectDays.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_SELECT_SINGLE_DAY_CONVERT");
            m_uctBaseSchedWeek.m_grpWeeklySet.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_SELECT_DAYS_OF_WEEK_CONVERT");
            m_uctBaseSchedMonth.m_grpMonthlySet.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_SELECT_DAYS_OF_MONTH_CONVERT");

            m_lblDetails.Text = Alvovio.Resources.StringTable.GetString("LABEL_SCHEDULE_DETAILS_I");
            m_btnSetDefault.Text = Alvovio.Resources.StringTable.GetString("BTN_SET_DEFAULT_SCHEDULE");
            // The group box keeps an empty caption; its check box carries the text instead.
            m_gbCreateMultiple.Text = "";
            m_cbCreateMultiple.Text = Alvovio.Resources.StringTable.GetString("UIM_CB_CREATE_MULTIPLE_POINTS");
            m_lNumberOfPoints.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_NUMBER_POINTS_PER_DAY");
            m_lHoursBetween.Text = Alvovio.Resources.StringTable.GetString("LABEL_TIME_BETWEEN_CONVERSIONS");
            m_lblDistribute.Text = Alvovio.Resources.StringTable.GetString("UIM_LABEL_DISTRIBUTE_MINUTES");

            // Align the distributed items
            ControlAligner aligner = new ControlAligner();
            aligner.AddControls(m_lblDistribute, m_nudDistribute);
            aligner.LayoutColumn2(false);

            // Set the tab stops of the schedule summary
            int[] lines = { 8 };
            // Sends EM_SETTABSTOPS with one stop of 8 dialog units. Reading Handle creates the
            // text box window if it does not exist yet.
            VProUtils.SendMessage(m_tbScheduleSummary.Handle, VProUtils.EM_SETTABSTOPS, 1, lines);
        }

        /// <summary>
        /// Returns false to keep the wizard on this page. That happens when weekly or monthly has
        /// no day selected, or when any step throws, and in that case the error is shown as a save
        /// failure. A hidden page is passed through without checks.
        /// </summary>
        public override bool Next()
        {
            if (!this.ShowPage)
            {
                return true;
            }

            string item;
            try
            {
                // Items are plain strings, so the choice is matched by comparing it with the
                // localized strings that UpdateLayout added.
                item = (string)m_cbxBase.SelectedItem;
                if (item == m_sCOB_WEEKLY)
                {
                    if (!m_uctBaseSchedWeek.AnyDaysSelected())
                    {
                        Alvovio.UI.Forms.AlertDialog.Show(Alvovio.Resources.StringTable.GetString("UIM_ERR_SCHEDULE_SELECT_DAY"), WizParent.Text);
                        return false;
                    }
                }
                else if (item == m_sCOB_MONTHLY)
                {
                    if (!m_uctBaseSchedMonth.AnyDaysSelected())
                    {
                        Alvovio.UI.Forms.AlertDialog.Show(Alvovio.Resources.StringTable.GetString("ERR_SCHEDULE_SELECT_VALID_DAYS_OF_MONTH"), WizParent.Text);
                        return false;
                    }
                }

                // From the wizard, the current job gets the same Task object built by
                // ScheduleChanged. From the manager, nothing is copied here.
                if (!this.bIsCalledFromManager)
                {
                    // If the parent is not a WizardConvert, this cast throws and the catch below
                    // reports it as a schedule save error.
                    WizardConvert wizard = (WizardConvert)wizardParent;
                    IP2vSystemInfo ij = wizard.GetCurrentJob();

                    ((IP2vSystemInfo2)ij).Task = ((IP2vSystemInfo2)m_ConvertJob).Task;
                }
                // otherwise, the schedule data will be applied to the other jobs when they are done.

            }
            catch (Exception ex)
            {
                Result resultCode = new Result("ERR_SAVING_SCHEDULE");
                VProUtils.ShowErrorMessage(ParentForm.Handle, Alvovio.Resources.StringTable.GetString("TITLE_ERROR"), resultCode, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the same day-selection checks as Next without copying the Task anywhere. Its alerts
        /// use the fixed page title string instead of the wizard window text, and it returns true
        /// when the choice is valid.
        /// </summary>
        public bool SetDetails()
        {
            string item;
            try
            {
                item = (string)m_cbxBase.SelectedItem;
                if (item == m_sCOB_WEEKLY)
                {
                    if (!m_uctBaseSchedWeek.AnyDaysSelected())
                    {
                        Alvovio.UI.Forms.AlertDialog.Show(Alvovio.Resources.StringTable.GetString("UIM_ERR_SCHEDULE_SELECT_DAY"), Alvovio.Resources.StringTable.GetString("UIM_LABEL_SCHEDULE_POINT_CONVERT"));
                        return false;
                    }
                }
                else if (item == m_sCOB_MONTHLY)
                {
                    if (!m_uctBaseSchedMonth.AnyDaysSelected())
                    {
                        Alvovio.UI.Forms.AlertDialog.Show(Alvovio.Resources.StringTable.GetString("ERR_SCHEDULE_SELECT_VALID_DAYS_OF_MONTH"), Alvovio.Resources.StringTable.GetString("UIM_LABEL_SCHEDULE_POINT_CONVERT"));
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                Result resultCode = new Result("ERR_SAVING_SCHEDULE");
                VProUtils.ShowErrorMessage(ParentForm.Handle, Alvovio.Resources.StringTable.GetString("TITLE_ERROR"), resultCode, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the page each time it is shown. The order matters: the layout refills the
        /// combo, the data step selects from it, and the summary reads the Task that results.
        /// </summary>
        public override void Activate()
        {
            try
            {
                m_bInitializing = true;
                UpdateLayout();
                UpdateDataDisplayed();
                UpdateDescriptionText();
                // Called with m_bInitializing still true, so it only syncs the enabled state of
                // the multiple-points controls and the last-point label. The ScheduleChanged it
                // triggers returns at once, and the flag is cleared on the next line.
                m_cbCreateMultiple_CheckedChanged(null, null);
                m_bInitializing = false;
            }
            catch (Exception ex)
            {
                Result resultCode = new Result("ERR_READING_SCHEDULE");
                VProUtils.ShowErrorMessage(ParentForm.Handle, Alvovio.Resources.StringTable.GetString("TITLE_ERROR"), resultCode, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Refills the base combo with exactly four entries: None, Weekly, Monthly and Once. It
        /// then places the label, combo, panel and default button relative to each other.
        /// </summary>
        private void UpdateLayout()
        {
            m_lblStartNewBase.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_AUTOMATICALLY_CONVERT_POINT");
            m_lblStartNewBase.Visible = true;
            m_lblStartNewBase.TabIndex = 0;

            m_cbxBase.Visible = true;
            m_cbxBase.TabIndex = 1;
            m_cbxBase.Items.Clear();
            m_cbxBase.Items.Add(m_sCOB_NO_SCHEDULE);
            m_cbxBase.Items.Add(m_sCOB_WEEKLY);
            m_cbxBase.Items.Add(m_sCOB_MONTHLY);
            m_cbxBase.Items.Add(m_sCOB_ONCE);
            // Selecting index 0 raises SelectedIndexChanged. That lays out the panels for None,
            // and ScheduleChanged does nothing because the page is still initializing.
            m_cbxBase.SelectedIndex = 0;

            m_uctBaseSchedWeek.SetStartTimeForBaseOnly();
            m_uctBaseSchedMonth.SetStartTimeForBaseOnly();
            m_uctBaseSchedWeek.Enabled = false;
            m_uctBaseSchedMonth.Enabled = false;

            // Each control is placed from the edges of the previous one, so the combo, panel and
            // button follow the label's height.
            m_cbxBase.Top = m_lblStartNewBase.Bottom + 3;

            m_pnlBaseSched.Visible = true;
            m_pnlBaseSched.Top = m_cbxBase.Bottom + 7;
            m_pnlBaseSched.Left = m_cbxBase.Left;
            m_pnlBaseSched.TabIndex = 3;

            m_btnSetDefault.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            m_btnSetDefault.Top = m_cbxBase.Top - 2;
            m_btnSetDefault.Left = m_cbxBase.Right + 7;
            m_btnSetDefault.TabIndex = 2;
        }

        /// <summary>
        /// Copies the job's Task into the controls: the base choice, distribute minutes, the
        /// time-between list and the number of points per day. Every control event this raises is
        /// muted by m_bInitializing, and the finally block clears the flag even if an exception
        /// escapes to Activate.
        /// </summary>
        protected void UpdateDataDisplayed()
        {
            try
            {
                Task task = ((IP2vSystemInfo2)m_ConvertJob).Task as Task;
                m_bInitializing = true;

                // This default is used only for a missing Task, and that case selects None without
                // reading it.
                eINTERVAL baseInterval = VProScheduler.eINTERVAL.eINTERVAL_MONTHLY;

                bool bTaskExists = false;
                if (task != null)
                {
                    baseInterval = task.RepeatInterval;
                    bTaskExists = true;
                }

                if (bTaskExists)
                {
                    SetSelectedItem(baseInterval, task);
                }
                else
                {
                    m_cbxBase.SelectedItem = m_sCOB_NO_SCHEDULE;
                }

                if (task != null)
                {
                    IPQTask2 task2 = task as IPQTask2;
                    if (task2 != null)
                    {
                        m_nudDistribute.Value = task2.DistributeBackupMinutes;
                    }
                }


                int minutesBetween = DEFAULT_MINUTES_INTERVAL; // Default Interval is 1 hour
                // With no Task, start and end are both today at 09:00 local, so the points
                // calculation gets a zero-length span.
                DateTime startTimeOverall = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 0, 0);
                DateTime endTimeOverall = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 0, 0);

                // Determine if minutes are supported
                try
                {
                    // Probes whether the Task class exposes IPQTask2. If the cast or the property
                    // read throws, minutes are treated as unsupported.
                    Task testTask = new TaskClass();
                    IPQTask2 testTask2 = (IPQTask2)testTask;
                    minutesBetween = testTask2.RepeatOnMinutes;
                    m_bSupportsMinutes = true;
                }
                catch
                {
                    m_bSupportsMinutes = false;
                }

                // From the manager, an older agent found is treated as hours-only, even if the
                // local Task class supports minutes.
                if (bIsFoundOlderVersion && bIsCalledFromManager)
                {
                    // Agent doesn't handle minutes
                    m_bSupportsMinutes = false;
                }

                // load the Time Between combo box
                m_cbxTimeBetween.Items.Clear();
                // Minutes support adds 15 and 30 minute choices and allows up to 96 points a day
                // (1440 / 15). Otherwise the maximum is 24 (1440 / 60).
                if (m_bSupportsMinutes)
                {
                    m_cbxTimeBetween.Items.Add(new TimeBetweenItem(Alvovio.Resources.StringTable.Format("CBX_MINUTES", 15), 15));
                    m_cbxTimeBetween.Items.Add(new TimeBetweenItem(Alvovio.Resources.StringTable.Format("CBX_MINUTES", 30), 30));
                    m_udNumberOfPoints.Maximum = 96;
                }
                else
                {
                    m_udNumberOfPoints.Maximum = 24;
                }
                m_cbxTimeBetween.Items.Add(new TimeBetweenItem(Alvovio.Resources.StringTable.Format("CBX_HOUR", 1), 60));
                // After the one-hour entry, the list adds 2 through 23 hours, stored as 120
                // through 1380 minutes. The labels are localized, and SelectTimeBetween matches
                // only the minute value.
                for (int i = 2; i <= 23; i++)
                {
                    m_cbxTimeBetween.Items.Add(new TimeBetweenItem(Alvovio.Resources.StringTable.Format("CBX_HOURS", i), i * 60));
                }

                // m_bRunMoreThanOnce is false in this code, so this clears the check box. The
                // points calculation below sets it again when a Task asks for more than one point.
                if (m_bRunMoreThanOnce)
                {
                    m_cbCreateMultiple.Checked = true;
                }
                else
                {
                    m_cbCreateMultiple.Checked = false;
                }

                if (task != null)
                {
                    // Early versions of the agent may not support these properties.
                    long dayFlags = task.RepeatOn;
                    // ScheduleChanged writes StartDateTime as UtcNow, so stored times are turned
                    // into local time before the per-day count is worked out.
                    startTimeOverall = task.StartDateTime.ToLocalTime();

                    endTimeOverall = task.RepeatHourEndTime.ToLocalTime();
                    if (m_bSupportsMinutes)
                    {
                        IPQTask2 task2 = (IPQTask2)task;
                        minutesBetween = task2.RepeatOnMinutes;
                        // Values under 15 minutes, such as 0 for a Task without repeats, are read
                        // as one hour, because no shorter entry exists in the list.
                        if (minutesBetween < 15)
                        {
                            minutesBetween = 60;
                        }
                        m_nudDistribute.Value = task2.DistributeBackupMinutes;
                    }
                    else
                    {
                        // In hours-only mode the gap comes from the hour interval. Zero or below
                        // becomes 1, so minutesBetween is at least 60; for example, 3 hours gives
                        // 180.
                        short hourInterval = 0;
                        task.GetRepeatHourInterval(ref hourInterval);
                        if (hourInterval < 1)
                        {
                            hourInterval = 1;
                        }
                        minutesBetween = hourInterval * 60;
                    }
                }

                SelectTimeBetween(minutesBetween);

                // More than one point selects multiple points and shows the count. A single point
                // or none resets the spinner to its minimum of 2, with the box unchecked. A count
                // above the spinner's Maximum throws and is reported by Activate.
                int numberOfBackups = ProtectorUtils.GetNumberOfBackupsPerDay(startTimeOverall, endTimeOverall, minutesBetween);
                if (numberOfBackups > 1)
                {
                    m_cbCreateMultiple.Checked = true;
                    m_udNumberOfPoints.Value = numberOfBackups;
                }
                else
                {
                    m_cbCreateMultiple.Checked = false;
                    m_udNumberOfPoints.Value = m_udNumberOfPoints.Minimum;
                }

            }
            finally
            {
                m_bInitializing = false;
            }
        }

        /// <summary>
        /// Fills the read-only summary box from the job's current Task, which is null when None is
        /// chosen or no days are picked.
        /// </summary>
        protected void UpdateDescriptionText()
        {
            Task task = ((IP2vSystemInfo2)m_ConvertJob).Task as Task;
            IP2vSystemInfo2 job = m_ConvertJob as IP2vSystemInfo2;

            if (job != null && task != null)
            {
                eINTERVAL baseInterval = ((IPQTask)((Task)job.Task)).RepeatInterval;
            }

            string taskSchedMsg = VProUtils.GetConvertScheduleSummaryText(task);
            m_tbScheduleSummary.Text = ProtectorUtils.FixLineFeeds(taskSchedMsg);
        }

        /// <summary>
        /// Gives the summary text as this page's string form.
        /// </summary>
        public override string ToString()
        {
            return m_tbScheduleSummary.Text;
        }

        /// <summary>
        /// Static, so one value is shared by every instance of the page.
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

        /// <summary>
        /// Moves the panel for the chosen base to the top of m_pnlBaseSched and enables it. The
        /// other two panels are disabled and moved down to offsets 300 and 600. The multiple-points
        /// group appears only for Weekly.
        /// </summary>
        private void m_cbxBase_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool enableDistribute = true;
            string cboItem = (string)m_cbxBase.SelectedItem;
            if (cboItem == m_sCOB_WEEKLY)
            {
                m_uctBaseSchedWeek.Top = 0;
                m_uctBaseSchedWeek.Enabled = true;
                m_uctBaseSchedMonth.Top = 300;
                m_uctBaseSchedMonth.Enabled = false;
                m_uctBaseSchedOnce.Top = 600;
                m_uctBaseSchedOnce.Enabled = false;
                m_gbCreateMultiple.Visible = true;
            }
            else if (cboItem == m_sCOB_MONTHLY)
            {
                m_uctBaseSchedMonth.Top = 0;
                m_uctBaseSchedMonth.Enabled = true;
                m_uctBaseSchedWeek.Top = 300;
                m_uctBaseSchedWeek.Enabled = false;
                m_uctBaseSchedOnce.Top = 600;
                m_uctBaseSchedOnce.Enabled = false;
                m_gbCreateMultiple.Visible = false;
            }
            else if (cboItem == m_sCOB_ONCE)
            {
                m_uctBaseSchedOnce.Top = 0;
                m_uctBaseSchedOnce.Enabled = true;
                m_uctBaseSchedMonth.Top = 600;
                m_uctBaseSchedMonth.Enabled = false;
                m_uctBaseSchedWeek.Top = 300;
                m_uctBaseSchedWeek.Enabled = false;
                m_gbCreateMultiple.Visible = false;
            }
            else
            {
                m_uctBaseSchedOnce.Top = 300;
                m_uctBaseSchedOnce.Enabled = false;
                m_uctBaseSchedMonth.Top = 300;
                m_uctBaseSchedMonth.Enabled = false;
                m_uctBaseSchedWeek.Top = 600;
                m_uctBaseSchedWeek.Enabled = false;
                m_gbCreateMultiple.Visible = false;
                enableDistribute = false;
            }
            m_lblDistribute.Visible = enableDistribute && m_bDistributeSchedule;
            m_nudDistribute.Visible = enableDistribute && m_bDistributeSchedule;
            // Rebuilds the Task for the new choice, unless the page is still initializing.
            ScheduleChanged(null, null);
        }

        /// <summary>
        /// Builds a new Task from the controls and stores it on the job; a null Task means no
        /// schedule. The new Task starts with a description and a UTC start of now. The matching
        /// schedule control then fills it through GetTaskProperties. If anything throws, the job
        /// keeps its previous Task, because the assignment is the last step in the try.
        /// </summary>
        private void ScheduleChanged(object sender, System.EventArgs e)
        {
            if (m_bInitializing)
            {
                return;
            }

            Task task;
            string item;
            try
            {
                task = new TaskClass();
                task.Description = Alvovio.Resources.StringTable.GetString("UIM_MSG_SET_SCHEDULE");
                task.StartDateTime = DateTime.UtcNow;

                item = (string)m_cbxBase.SelectedItem;
                // None stores null on the job. The distribute step below is skipped because the
                // cast of null gives null.
                if (item == m_sCOB_NO_SCHEDULE)
                {
                    task = null;
                }
                else if (item == m_sCOB_ONCE)
                {
                    m_uctBaseSchedOnce.GetTaskProperties(ref task);
                }
                else if (item == m_sCOB_WEEKLY)
                {
                    // set the task ptoperties from the controls
                    m_uctBaseSchedWeek.GetTaskProperties(ref task);
                    // weekly is different because some of the controls that are needed to modify the time interval 
                    // do not display on the other controls.
                    // we have to adjust the time interval here.

                    if (m_uctBaseSchedWeek.AnyDaysSelected())
                    {
                        // apply the Create Multiple option
                        if (this.m_cbCreateMultiple.Checked)
                        {
                            int minutesBetween = GetMinutesBetween(this.m_cbxTimeBetween.SelectedIndex);
                            if (m_bSupportsMinutes)
                            {
                                IPQTask2 task2 = (IPQTask2)task;
                                task2.RepeatOnMinutes = minutesBetween;
                            }
                            else
                            {
                                // The original code did not seem to foresee needing to support times-between less than an hour,
                                // but since that is the minimum resolution of the controls it should be sufficient to just
                                // say that if we need to support less than an hour, divide down to an hour.
                                // (It would probably make sense to set the end time to a few minutes before midnight in this case.)
                                short usehours = (short)(minutesBetween / 60);
                                task.SetRepeatHourInterval(usehours);
                            }
                            // The last point is (points − 1) gaps after the start. For example, 4
                            // points every 120 minutes puts the end 360 minutes after
                            // StartDateTime.
                            int minutesLeft = ((int)m_udNumberOfPoints.Value - 1) * minutesBetween;
                            DateTime endTime = task.StartDateTime.AddMinutes(minutesLeft);
                            task.RepeatHourEndTime = endTime;
                        }
                        else
                        {
                            // zero the user inputs so the unhandled inputs are clear
                            task.SetRepeatHourInterval(0);
                            // A single conversion stores a zero interval and an end equal to the
                            // start.
                            task.RepeatHourEndTime = task.StartDateTime;
                        }
                    }
                    else
                    {
                        // A weekly choice with no days stores no schedule rather than an empty
                        // weekly Task.
                        task = null;
                    }
                }
                else if (item == m_sCOB_MONTHLY)
                {
                    m_uctBaseSchedMonth.GetTaskProperties(ref task);

                    if (!m_uctBaseSchedMonth.AnyDaysSelected())
                    {
                        task = null;
                    }
                }
                else if (item == m_sCOB_QUARTERLY)
                {
                    task.RepeatInterval = eINTERVAL.eINTERVAL_QUARTERLY;
                    task.AddRepeatDay(0);
                }
                else if (item == m_sCOB_YEARLY)
                {
                    task.RepeatInterval = eINTERVAL.eINTERVAL_ANNUAL;
                    task.AddRepeatDay(0);
                }
                else if (item == m_sCOB_CUSTOM_WEEKLY)
                {
                    // A custom choice keeps a cached custom Task if one exists, and otherwise the
                    // Task already on the job, so the controls do not change it here.
                    if (m_taskCustomWeekly != null)
                        task = m_taskCustomWeekly;
                    else
                        task = ((IP2vSystemInfo2)m_ConvertJob).Task as Task;
                }
                else if (item == m_sCOB_CUSTOM_MONTHLY)
                {
                    if (m_taskCustomMonthly != null)
                        task = m_taskCustomMonthly;
                    else
                        task = ((IP2vSystemInfo2)m_ConvertJob).Task as Task;
                }
                else
                {
                    // An unknown choice shows an error and returns without touching the job's Task
                    // or the summary.
                    Alvovio.UI.Forms.AlertDialog.Show(Alvovio.Resources.StringTable.GetString("UIM_ERR_INVALID_GROUPING"), PageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                IPQTask2 task2t = task as IPQTask2;
                if (task2t != null)
                {
                    // The distribute spinner runs from 0 to 1440 in the designer, so this cast to
                    // uint does not see a negative value.
                    task2t.DistributeBackupMinutes = (uint)m_nudDistribute.Value;
                }

                ((IP2vSystemInfo2)m_ConvertJob).Task = task;

            }
            catch (Exception ex)
            {
                Result resultCode = new Result("ERR_SAVING_SCHEDULE");
                VProUtils.ShowErrorMessage(Handle, PageTitle, resultCode, ex.Message, VProUtils.MessageFlags.Error);
                return;
            }

            UpdateDescriptionText();
        }

        /// <summary>
        /// Restores the default conversion schedule. It clears the weekly control and applies the
        /// default Task's interval and settings to the controls. It then resets multiple points to
        /// off with a one-hour gap and 2 points, and rebuilds the job's Task from the result.
        /// </summary>
        private void SetDefault_Click(object sender, System.EventArgs e)
        {
            m_cbxBase.SelectedItem = m_sCOB_WEEKLY;
            // Passing null clears the weekly control before SetSelectedItem may load the default
            // Task into it.
            m_uctBaseSchedWeek.SetTaskProperties(null);

            Task task = new TaskClass();
            VProUtils.GetDefaultConversionSchedule(task);
            SetSelectedItem(task.RepeatInterval, task);
            SetDefaultMPD();
            ScheduleChanged(null, null);
        }

        /// <summary>
        /// Selects the combo entry for an interval and, for Once, Monthly and Weekly, loads the
        /// Task into that panel. Once skips the load when the Task is null; Monthly and Weekly pass
        /// it on as it is. Any interval not listed leaves the selection unchanged.
        /// </summary>
        private void SetSelectedItem(eINTERVAL baseInterval, Task baseTask)
        {
            switch (baseInterval)
            {
                case eINTERVAL.eINTERVAL_ONCE:
                    m_cbxBase.SelectedItem = m_sCOB_ONCE;
                    if (baseTask != null)
                    {
                        m_uctBaseSchedOnce.SetTaskProperties(baseTask);
                    }
                    break;
                case eINTERVAL.eINTERVAL_MONTHLY:
                    m_cbxBase.SelectedItem = m_sCOB_MONTHLY;
                    m_uctBaseSchedMonth.SetTaskProperties(baseTask);
                    break;
                case eINTERVAL.eINTERVAL_WEEKLY:
                    m_cbxBase.SelectedItem = m_sCOB_WEEKLY;
                    m_uctBaseSchedWeek.SetTaskProperties(baseTask);
                    break;
                case eINTERVAL.eINTERVAL_QUARTERLY:
                    m_cbxBase.SelectedItem = m_sCOB_QUARTERLY;
                    break;
                case eINTERVAL.eINTERVAL_ANNUAL:
                    m_cbxBase.SelectedItem = m_sCOB_YEARLY;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Enables or disables the time-between and points controls together, refreshes the
        /// last-point label, and rebuilds the Task. Activate also calls it directly with null
        /// arguments to sync the controls.
        /// </summary>
        private void m_cbCreateMultiple_CheckedChanged(object sender, System.EventArgs e)
        {
            m_cbxTimeBetween.Enabled = m_cbCreateMultiple.Checked;
            m_lNumberOfPoints.Enabled = m_cbCreateMultiple.Checked;
            m_udNumberOfPoints.Enabled = m_cbCreateMultiple.Checked;
            m_lHoursBetween.Enabled = m_cbCreateMultiple.Checked;
            m_lLastPointAt.Enabled = m_cbCreateMultiple.Checked;

            UpdateLastPointTime();

            ScheduleChanged(null, null);
        }

        /// <summary>
        /// Resets multiple points per day: unchecked, a gap of DEFAULT_MINUTES_INTERVAL, and the
        /// spinner at its minimum of 2. Each assignment may raise change events that rebuild the
        /// Task along the way.
        /// </summary>
        private void SetDefaultMPD()
        {
            this.m_cbCreateMultiple.Checked = false;
            this.SelectTimeBetween(DEFAULT_MINUTES_INTERVAL);
            this.m_udNumberOfPoints.Value = m_udNumberOfPoints.Minimum;
        }

        /// <summary>
        /// Selects the first entry whose minute value matches exactly. If none matches, for example
        /// 45, it falls back to index 0, which is 15 minutes with minute support and 1 hour
        /// without.
        /// </summary>
        private void SelectTimeBetween(int minutesBetween)
        {
            for (int i = 0; i < m_cbxTimeBetween.Items.Count; i++)
            {
                TimeBetweenItem item = m_cbxTimeBetween.Items[i] as TimeBetweenItem;
                if (item != null && minutesBetween == item.MinutesBetween)
                {
                    m_cbxTimeBetween.SelectedIndex = i;
                    return;
                }
            }
            m_cbxTimeBetween.SelectedIndex = 0;
        }

        /// <summary>
        /// Keeps the number of points within one day for the chosen gap. The maximum is 1440 / gap,
        /// rounded up. For example, a 30-minute gap gives 48. A 420-minute gap gives 1440 / 420 = 3
        /// with 180 left over, so 4.
        /// </summary>
        private void MakeSureNumberOfPointsIsInRange()
        {
            int minutesBetween = GetMinutesBetween(m_cbxTimeBetween.SelectedIndex);
            // Guards the division below; GetMinutesBetween returns at least 60 for a missing item.
            if (minutesBetween <= 0)
                minutesBetween = 60;
            int maxPointPerDay = 1440 / minutesBetween;
            if ((1440 % minutesBetween) > 0)
                maxPointPerDay++;
            // An empty or sub-minimum spinner snaps to the minimum. Writing Value raises
            // ValueChanged and comes back here once more, but the value is then in range, so it
            // does not loop.
            if (m_udNumberOfPoints.Value < m_udNumberOfPoints.Minimum || string.IsNullOrEmpty(m_udNumberOfPoints.Text.Trim()))
                m_udNumberOfPoints.Value = m_udNumberOfPoints.Minimum;
            else if (m_udNumberOfPoints.Value > maxPointPerDay)
                m_udNumberOfPoints.Value = maxPointPerDay;

            UpdateLastPointTime();
            ScheduleChanged(null, null);
        }

        private void m_cbxTimeBetween_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            MakeSureNumberOfPointsIsInRange();
        }

        private void m_udNumberOfPoints_ValueChanged(object sender, System.EventArgs e)
        {
            MakeSureNumberOfPointsIsInRange();
        }

        /// <summary>
        /// Shows when the next or last conversion of the day runs, based on the weekly panel's
        /// start time. The check box state chooses which message is shown.
        /// </summary>
        private void UpdateLastPointTime()
        {
            if (!m_cbCreateMultiple.Checked)
            {
                m_lLastPointAt.Text = "";
                DateTime startTime = m_uctBaseSchedWeek.StartTime;
                m_lLastPointAt.Text = Alvovio.Resources.StringTable.Format("UIM_MSG_NEXT_CONVERSION_AT", startTime.ToShortTimeString());
            }
            else
            {
                int minutesBetween = GetMinutesBetween(m_cbxTimeBetween.SelectedIndex);
                // For example, a 09:00 start with 4 points every 420 minutes gives 3 × 420 = 1260
                // minutes. The last point is then 06:00, which falls on another day, so the
                // next-day message is shown.
                int minutesLeft = (((int)m_udNumberOfPoints.Value) - 1) * minutesBetween;
                DateTime startTime = m_uctBaseSchedWeek.StartTime;
                DateTime endTime = startTime.AddMinutes((double)minutesLeft);
                // Comparing DayOfYear also detects a wrap from the last day of the year into the
                // next.
                if (startTime.DayOfYear != endTime.DayOfYear)
                {
                    m_lLastPointAt.Text = Alvovio.Resources.StringTable.Format("UIM_MSG_LAST_CONVERSION_AT_NEXT", endTime.ToShortTimeString());
                }
                else
                {
                    m_lLastPointAt.Text = Alvovio.Resources.StringTable.Format("UIM_MSG_LAST_CONVERSION_AT", endTime.ToShortTimeString());
                }
            }
        }

        /// <summary>
        /// Returns the minute value of the entry at the index, or 60 when the index is outside the
        /// list (for example −1 with nothing selected) or the entry is not a TimeBetweenItem.
        /// </summary>
        private int GetMinutesBetween(int index)
        {
            int minutesBetween = 60;
            if (index >= 0 && index < m_cbxTimeBetween.Items.Count)
            {
                TimeBetweenItem item = m_cbxTimeBetween.Items[index] as TimeBetweenItem;
                if (item != null)
                {
                    minutesBetween = item.MinutesBetween;
                }
            }
            return minutesBetween;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the designer components; the base class then disposes
            // the controls themselves.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageSchedule));
            this.m_lblDetails = new System.Windows.Forms.Label();
            this.m_tbScheduleSummary = new System.Windows.Forms.TextBox();
            this.m_btnSetDefault = new Alvovio.UI.Controls.SymButton();
            this.m_cbxBase = new System.Windows.Forms.ComboBox();
            this.m_lblStartNewBase = new System.Windows.Forms.Label();
            this.m_pnlBaseSched = new System.Windows.Forms.Panel();
            this.m_uctBaseSchedOnce = new Alvovio.VPro.VProUI.UCtrlBaseSchedOnce();
            this.m_uctBaseSchedMonth = new Alvovio.VPro.VProUI.UCtrlBaseSchedMonth();
            this.m_uctBaseSchedWeek = new Alvovio.VPro.VProUI.UCtrlBaseSchedWeek();
            this.m_nudDistribute = new System.Windows.Forms.NumericUpDown();
            this.m_lblDistribute = new System.Windows.Forms.Label();
            this.m_gbCreateMultiple = new System.Windows.Forms.GroupBox();
            this.m_cbCreateMultiple = new System.Windows.Forms.CheckBox();
            this.m_cbxTimeBetween = new System.Windows.Forms.ComboBox();
            this.m_lLastPointAt = new System.Windows.Forms.Label();
            this.m_udNumberOfPoints = new System.Windows.Forms.NumericUpDown();
            this.m_lNumberOfPoints = new System.Windows.Forms.Label();
            this.m_lHoursBetween = new System.Windows.Forms.Label();
            this.m_pnlBaseSched.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).BeginInit();
            this.m_gbCreateMultiple.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_udNumberOfPoints)).BeginInit();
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
            // m_gbCreateMultiple
            // 
            this.m_gbCreateMultiple.Controls.Add(this.m_cbCreateMultiple);
            this.m_gbCreateMultiple.Controls.Add(this.m_cbxTimeBetween);
            this.m_gbCreateMultiple.Controls.Add(this.m_lLastPointAt);
            this.m_gbCreateMultiple.Controls.Add(this.m_udNumberOfPoints);
            this.m_gbCreateMultiple.Controls.Add(this.m_lNumberOfPoints);
            this.m_gbCreateMultiple.Controls.Add(this.m_lHoursBetween);
            resources.ApplyResources(this.m_gbCreateMultiple, "m_gbCreateMultiple");
            this.m_gbCreateMultiple.Name = "m_gbCreateMultiple";
            this.m_gbCreateMultiple.TabStop = false;
            // 
            // m_cbCreateMultiple
            // 
            resources.ApplyResources(this.m_cbCreateMultiple, "m_cbCreateMultiple");
            this.m_cbCreateMultiple.Name = "m_cbCreateMultiple";
            this.m_cbCreateMultiple.CheckedChanged += new System.EventHandler(this.m_cbCreateMultiple_CheckedChanged);
            // 
            // m_cbxTimeBetween
            // 
            this.m_cbxTimeBetween.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxTimeBetween.FormattingEnabled = true;
            this.m_cbxTimeBetween.Items.AddRange(new object[] {
            resources.GetString("m_cbxTimeBetween.Items"),
            resources.GetString("m_cbxTimeBetween.Items1"),
            resources.GetString("m_cbxTimeBetween.Items2"),
            resources.GetString("m_cbxTimeBetween.Items3"),
            resources.GetString("m_cbxTimeBetween.Items4"),
            resources.GetString("m_cbxTimeBetween.Items5"),
            resources.GetString("m_cbxTimeBetween.Items6"),
            resources.GetString("m_cbxTimeBetween.Items7"),
            resources.GetString("m_cbxTimeBetween.Items8"),
            resources.GetString("m_cbxTimeBetween.Items9"),
            resources.GetString("m_cbxTimeBetween.Items10"),
            resources.GetString("m_cbxTimeBetween.Items11"),
            resources.GetString("m_cbxTimeBetween.Items12"),
            resources.GetString("m_cbxTimeBetween.Items13"),
            resources.GetString("m_cbxTimeBetween.Items14"),
            resources.GetString("m_cbxTimeBetween.Items15"),
            resources.GetString("m_cbxTimeBetween.Items16"),
            resources.GetString("m_cbxTimeBetween.Items17"),
            resources.GetString("m_cbxTimeBetween.Items18"),
            resources.GetString("m_cbxTimeBetween.Items19"),
            resources.GetString("m_cbxTimeBetween.Items20"),
            resources.GetString("m_cbxTimeBetween.Items21"),
            resources.GetString("m_cbxTimeBetween.Items22"),
            resources.GetString("m_cbxTimeBetween.Items23"),
            resources.GetString("m_cbxTimeBetween.Items24"),
            resources.GetString("m_cbxTimeBetween.Items25")});
            resources.ApplyResources(this.m_cbxTimeBetween, "m_cbxTimeBetween");
            this.m_cbxTimeBetween.Name = "m_cbxTimeBetween";
            this.m_cbxTimeBetween.SelectedIndexChanged += new System.EventHandler(this.m_cbxTimeBetween_SelectedIndexChanged);
            // 
            // m_lLastPointAt
            // 
            resources.ApplyResources(this.m_lLastPointAt, "m_lLastPointAt");
            this.m_lLastPointAt.Name = "m_lLastPointAt";
            // 
            // m_udNumberOfPoints
            // 
            resources.ApplyResources(this.m_udNumberOfPoints, "m_udNumberOfPoints");
            this.m_udNumberOfPoints.Maximum = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.m_udNumberOfPoints.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.m_udNumberOfPoints.Name = "m_udNumberOfPoints";
            this.m_udNumberOfPoints.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.m_udNumberOfPoints.ValueChanged += new System.EventHandler(this.m_udNumberOfPoints_ValueChanged);
            // 
            // m_lNumberOfPoints
            // 
            resources.ApplyResources(this.m_lNumberOfPoints, "m_lNumberOfPoints");
            this.m_lNumberOfPoints.Name = "m_lNumberOfPoints";
            // 
            // m_lHoursBetween
            // 
            resources.ApplyResources(this.m_lHoursBetween, "m_lHoursBetween");
            this.m_lHoursBetween.Name = "m_lHoursBetween";
            // 
            // WizPageSchedule
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_gbCreateMultiple);
            this.Controls.Add(this.m_nudDistribute);
            this.Controls.Add(this.m_lblDistribute);
            this.Controls.Add(this.m_pnlBaseSched);
            this.Controls.Add(this.m_cbxBase);
            this.Controls.Add(this.m_lblStartNewBase);
            this.Controls.Add(this.m_btnSetDefault);
            this.Controls.Add(this.m_tbScheduleSummary);
            this.Controls.Add(this.m_lblDetails);
            resources.ApplyResources(this, "$this");
            this.Name = "WizPageSchedule";
            this.m_pnlBaseSched.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).EndInit();
            this.m_gbCreateMultiple.ResumeLayout(false);
            this.m_gbCreateMultiple.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_udNumberOfPoints)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
