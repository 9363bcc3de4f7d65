/*
 * Edits the schedule of an image job on one page of a random-access dialog, working with two
 * scheduler tasks: an incremental task built from the week control and the multiple-points
 * settings, and a base task chosen from the grouping combo box or from the customize dialog. The
 * constructor reads the job's type and consolidate frequency and fills the optimize combo. The
 * Load handler checks whether the scheduler supports minute intervals, fills the time-between list
 * and copies the job's existing tasks into the controls through UpdateControls. Control events
 * lead to OnChanged, which, once m_bInitialized is set, notifies the parent dialog and rebuilds
 * the summary from newly gathered tasks. Apply stores the gathered tasks in m_BaseTask and
 * m_IncTask, ApplyCheck reads them to warn about too many incrementals per set, and SetDetails
 * writes them, the type and the consolidate frequency back to the job, so Apply must run before
 * both.
 */
using System;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI {
    /// <summary>
    /// When the job type is IMAGE_FOR_LROVER, Apply casts parentForm to RADSchedule, so the hosting
    /// form must be of that type in that case.
    /// </summary>
    public class RADPageSchedMain : RandomAccessDialogPage{
        #region Member data
        /// <summary>
        /// Spacing in minutes used when the job has no incremental task, when SetDefaultMPD resets
        /// the page, and as the value GetMinutesBetween falls back to.
        /// </summary>
        private int DEFAULT_MINUTES_INTERVAL = 60;
        /// <summary>
        /// Read from the job at construction. GatherBaseTaskData and the customize dialog can
        /// change it: IMAGE_INCREMENT for the four standard groupings, IMAGE_BASE for a remembered
        /// custom task. SetDetails writes it back to the job.
        /// </summary>
        private VProSvc.eIMAGE_TYPE		    m_Type = 0;
        /// <summary>
        /// Tasks last gathered by Apply, or returned by the customize dialog. ApplyCheck and
        /// SetDetails read these stored values rather than the live controls.
        /// </summary>
        private VProScheduler.Task		    m_BaseTask = null;
        private VProScheduler.Task		    m_IncTask = null;
        /// <summary>
        /// Starts as the job's value and is overwritten each time GatherIncTaskData runs: it takes
        /// the optimize choice when multiple points are on, and CONSOLIDATE_NEVER otherwise.
        /// </summary>
        private VProObj.eCONSOLIDATE_FREQUENCY	m_ConFreq = 0;
        /// <summary>
        /// While false, OnChanged does nothing. This keeps the control changes made during load or
        /// reload from being reported to the parent as edits.
        /// </summary>
        private bool						m_bInitialized = false;
        private VProConnection				m_Connection = null;
        private VProAuto.IProtectorAuto		m_Protector = null;
        private VProObj.ImageJob			m_ImageJob = null;
        private Form                        parentForm = null;
        /// <summary>
        /// Largest EstMaxIncCount over the job's volumes. It stays 0 when the query fails, and 0
        /// turns off the warning in ApplyCheck.
        /// </summary>
        private int                                     m_EstMaxNumInc = 0;
        /// <summary>
        /// False when the first volume's location lacks count quota support or the job runs once.
        /// It keeps the optimize label and combo disabled.
        /// </summary>
        private bool						m_bSupportsCountQuota = true;
        private bool						m_bIsLSRM = false;
        /// <summary>
        /// Tells whether the scheduler task exposes RepeatOnMinutes. It decides whether the 15 and
        /// 30 minute choices exist and whether intervals are stored in minutes or whole hours.
        /// </summary>
        private bool						m_bSupportsMinutes = true;
        /// <summary>
        /// Set only through RunMoreThanOnce. If true when Load ends and Scheduled is checked, the
        /// create-multiple box is forced on.
        /// </summary>
        private bool						m_bRunMoreThanOnce = false;
        /// <summary>
        /// When this and bIsFoundOlderVersion are both true, minute intervals are turned off, both
        /// in the constructor and again after the probe in Load.
        /// </summary>
        private bool					bIsCalledFromManager=false;
        private bool					bIsFoundOlderVersion=false;
        #endregion

        #region Strings
        /// <summary>
        /// These strings serve as combo items and also as keys: handlers and GatherBaseTaskData
        /// compare the selected item to them with ==, which compares string contents.
        /// </summary>
        private string m_sCOB_WEEKLY           = StringTable.GetString("UIM_GROUP_WEEKLY"); //"Weekly";
        private string m_sCOB_MONTHLY          = StringTable.GetString("UIM_GROUP_MONTHLY");//"Monthly";
        private string m_sCOB_QUARTERLY        = StringTable.GetString("UIM_GROUP_QUARTERLY");//"Quarterly";
        private string m_sCOB_YEARLY           = StringTable.GetString("UIM_GROUP_YEARLY");//"Yearly";
        private string m_sCOB_CUSTOM_WEEKLY    = StringTable.GetString( "MSG_CUSTOM_WEEKLY");//"Custom: Weekly";
        private string m_sCOB_CUSTOM_MONTHLY   = StringTable.GetString( "MSG_CUSTOM_MONTHLY");//"Custom: Monthly";
        #endregion

        /// <summary>
        /// Custom base tasks remembered by UpdateControls. GatherBaseTaskData returns the same
        /// object when the matching custom entry is selected.
        /// </summary>
        VProScheduler.Task m_taskCustomWeekly = null;
        VProScheduler.Task m_taskCustomMonthly = null;
        private System.Windows.Forms.GroupBox m_gbCreateMultiple;
        private System.Windows.Forms.Label m_lHoursBetween;
        protected System.Windows.Forms.ComboBox m_cbConsolidate;
        protected System.Windows.Forms.Label m_lConsolidate;
        private System.Windows.Forms.Label m_lLastPointAt;
        private System.Windows.Forms.ComboBox m_cbxTimeBetween;
        private System.Windows.Forms.NumericUpDown m_udNumberOfPoints;
        private System.Windows.Forms.Label m_lNumberOfPoints;
        private System.Windows.Forms.CheckBox m_cbCreateMultiple;
        private System.Windows.Forms.NumericUpDown m_nudDistribute;
        private System.Windows.Forms.Label m_lblDistribute;
        private SymButton m_btnSetDefault;
        private CheckBox m_chkScheduled;
        private UCtrlBaseSchedWeek m_uctrlWeek;
        public System.Windows.Forms.ComboBox m_cbxBase;
        private System.Windows.Forms.Label m_lblStartNewBase;
        private System.Windows.Forms.TextBox m_tbScheduleSummary;
        private SymButton m_btnCustomize;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.ComponentModel.IContainer components = null;
        #region Constructors
        public RADPageSchedMain(Form parentFrm, VProConnection conn, VProObj.ImageJob ij, bool bIsLSRM) {
            m_bIsLSRM = bIsLSRM;
	    //
	    // Required for Windows Form Designer support
	    //
            InitializeComponent();
            // LoadStrings fills controls, so it must run after InitializeComponent has created
            // them.
            LoadStrings();
            parentForm = parentFrm;
            m_ImageJob = ij;
            m_Connection = conn;
            if(m_Connection != null) {
                m_Protector = m_Connection.Protector;
            }
            // The job is cast and read with no null check, so ij must be a job that implements
            // IImageJob.
            m_Type = ((VProObj.IImageJob)m_ImageJob).Type;
            m_ConFreq = ((VProObj.IImageJob)m_ImageJob).ConsolidateFrequency;
            // The distribution controls are shown only in LSRM mode. UpdateControls may still move
            // them for IMAGE_FOR_LROVER jobs.
            if (bIsLSRM == false) {
                m_lblDistribute.Visible = false;
                m_nudDistribute.Visible = false;
            }
	    
            try{
                m_lLastPointAt.Text = "";
                // The first entry maps to CONSOLIDATE_NEVER and is the default selection.
                // UpdateControls later selects whichever entry's Frequency equals m_ConFreq. Any
                // exception while filling the combo is swallowed and the designer state stays.
                ConsolidateFrequency[] freqArray = new ConsolidateFrequency []{
                    new ConsolidateFrequency(StringTable.GetString("CBX_CONSOLIDATE_NONE"), VProObj.eCONSOLIDATE_FREQUENCY.CONSOLIDATE_NEVER),
                    new ConsolidateFrequency(StringTable.GetString("CBX_CONSOLIDATE_SELDOM"), (VProObj.eCONSOLIDATE_FREQUENCY) 12),
                    new ConsolidateFrequency(StringTable.GetString("CBX_CONSOLIDATE_FREQUENT"), (VProObj.eCONSOLIDATE_FREQUENCY) 4)
                };
                m_cbConsolidate.Items.Clear();
                m_cbConsolidate.Items.AddRange(freqArray);
                m_cbConsolidate.SelectedIndex = 0;
            } catch (Exception) {}
        }
        /// <summary>
        /// Runs the four-argument constructor first, then applies the older-version rule. Load
        /// repeats that rule because its own probe would otherwise set m_bSupportsMinutes back to
        /// true.
        /// </summary>
        public RADPageSchedMain(Form parentFrm, VProConnection conn, VProObj.ImageJob ij, bool bIsLSRM,bool bIsCalledFromManager,bool bIsFoundOlderVersion) : this(parentFrm, conn, ij, bIsLSRM) {
            this.bIsCalledFromManager=bIsCalledFromManager;
            this.bIsFoundOlderVersion=bIsFoundOlderVersion;
            if (this.bIsFoundOlderVersion && this.bIsCalledFromManager) {
                this.m_bSupportsMinutes = false;
            }
        }
        #endregion

        #region LocalizeText, LoadStrings()
        /// <summary>
        /// Left empty; page and control texts are set once in LoadStrings.
        /// </summary>
        public override void LocalizeText() {
            }

        private void LoadStrings() {
            this.PageTitle                       = StringTable.GetString("UIM_TAB_TITLE_BACKUP_TIME");

            PageGroup			     = StringTable.GetString("TITLE_SCHEDULE");
            HeaderTitle			     = StringTable.GetString("UIM_TAB_TITLE_BACKUP_TIME"); //"Scheduling";
            HeaderDescription		     = StringTable.GetString("UIM_TAB_MSG_SCHEDULING");

            m_chkScheduled.Text                  = StringTable.GetString("CHK_SCHEDULE");
            m_lblStartNewBase.Text               = StringTable.GetString("UIM_LABEL_RECOVERY_POINT_SET");

            // Only the four standard groupings are added here. UpdateControls adds the custom
            // entries when a base-type job carries its own task.
            m_cbxBase.Items.Clear();
            m_cbxBase.Items.Add(m_sCOB_WEEKLY);
            m_cbxBase.Items.Add(m_sCOB_MONTHLY);
            m_cbxBase.Items.Add(m_sCOB_QUARTERLY);
            m_cbxBase.Items.Add(m_sCOB_YEARLY);
            // Selecting an item raises m_cbxBase_SelectedIndexChanged. Because m_bInitialized is
            // still false, its OnChanged call does nothing.
            m_cbxBase.SelectedIndex				= 0;
            m_btnCustomize.Text = StringTable.GetString("BUTTON_CUSTOM_BACKUP_C");

            m_gbCreateMultiple.Text                    = "";
            m_cbCreateMultiple.Text                    = StringTable.GetString("UIM_CB_CREATE_MULTIPLE_POINTS");//"Create more than one restore point per day.";
            m_lNumberOfPoints.Text                     = StringTable.GetString("UIM_MSG_NUMBER_POINTS_PER_DAY");
            m_lHoursBetween.Text                       = StringTable.GetString("LABEL_TIME_BETWEEN_BACKUPS");
            m_lConsolidate.Text 						= StringTable.GetString("UIM_LABEL_AUTOMATICALLY_OPTIMIZE");
            m_lblDistribute.Text 						= StringTable.GetString("UIM_LABEL_DISTRIBUTE_MINUTES");

            m_btnSetDefault.Text = StringTable.GetString("BTN_SET_DEFAULT_SCHEDULE");
            ButtonAligner ba = new ButtonAligner();
            ba.AddControl(m_btnSetDefault);
            ba.Layout();


            // Sends EM_SETTABSTOPS with one value, which sets a tab stop every 8 dialog template
            // units in the summary box.
            int[] lineInfo = new int[1]{8};
            VProUtils.SendMessage(m_tbScheduleSummary.Handle, VProUtils.EM_SETTABSTOPS, 1, lineInfo);
        }
        #endregion

        #region RADPageSchedMain_Load()
        private void RADPageSchedMain_Load(object sender, EventArgs e) {
            // Cleared again because Apply may call this handler on a page that was never shown,
            // and the controls are about to be set in code.
            m_bInitialized = false;

            // querying estimating maximum number of incremental backups per set.
            try {
                // The first volume's location decides count quota support, then every volume's
                // estimate is checked and the largest kept. Any exception, such as an empty or
                // unexpected Volumes value, ends this block silently, leaving whatever values were
                // reached.
                object[] vols = (object[])((VProObj.IImageJob)m_ImageJob).Volumes;
                if(vols != null) {
                    VProObj.IImageLocation location = m_ImageJob.get_Location((string)vols[0]);
                    // A run-once job never gets count quota support, whatever the location
                    // reports.
                    m_bSupportsCountQuota = location.SupportsCountQuota && (!m_ImageJob.RunOnce);

                    foreach(string vol in vols) {
                        VProObj.IVolume3 iVolume3 = (VProObj.IVolume3)m_Connection.GetVolume(vol);
                        int estMaxInc = (int)iVolume3.EstMaxIncCount;
                        if(estMaxInc > m_EstMaxNumInc) {
                            m_EstMaxNumInc = estMaxInc;
                        }
                    }

                    ProtectorUtils.OutputDebugInfo("Estimated Maximum Incremental Count: "+m_EstMaxNumInc);
                }
                } catch {
            }     
                        
            try {
                // Probe: a throwaway task is cast to IPQTask2 and RepeatOnMinutes is read. If the
                // cast or the read throws, the scheduler is treated as hours-only.
                VProScheduler.Task task = new VProScheduler.TaskClass();
                VProScheduler.IPQTask2 task2 = (VProScheduler.IPQTask2) task;
                int i = task2.RepeatOnMinutes;
                m_bSupportsMinutes = true;
            } catch {
                m_bSupportsMinutes = false;
            }
             if(this.bIsFoundOlderVersion && this.bIsCalledFromManager) {
                m_bSupportsMinutes = false;
            }
            // The list is rebuilt on each load, replacing the designer's placeholder strings with
            // TimeBetweenItem objects that carry minutes. That gives 25 items with minute support
            // (15, 30, 60, then 120 through 1380) and 23 without.
            m_cbxTimeBetween.Items.Clear();

            if (m_bSupportsMinutes == true)
            {
                m_cbxTimeBetween.Items.Add(new TimeBetweenItem(StringTable.Format("CBX_MINUTES", 15), 15));
                m_cbxTimeBetween.Items.Add(new TimeBetweenItem(StringTable.Format("CBX_MINUTES", 30), 30));
                // 96 is 1440 divided by the 15 minute step, and 24 below is 1440 divided by 60, so
                // each maximum is one day of points at the smallest offered spacing.
                m_udNumberOfPoints.Maximum = 96;
            }
            else
            {
                m_udNumberOfPoints.Maximum = 24;
            }

            m_cbxTimeBetween.Items.Add(new TimeBetweenItem(StringTable.Format("CBX_HOUR", 1), 60));
            for (int i=2; i<= 23; i++)
            {
                m_cbxTimeBetween.Items.Add(new TimeBetweenItem(StringTable.Format("CBX_HOURS", i), (i*60)));
            }
            m_cbConsolidate.SelectedIndex = 0;
            m_nudDistribute.Value = 0;

            // The as casts give null when the job holds no task of that type. A null incremental
            // task is read as unscheduled.
            VProScheduler.Task baseTask = (m_ImageJob.Task as VProScheduler.Task);
            VProScheduler.Task incTask = (m_ImageJob.IncrementalTask as VProScheduler.Task);

            m_BaseTask = baseTask;
            // Runs while m_bInitialized is false, so the many control changes it makes send no
            // change notices.
            UpdateControls(baseTask, incTask);
            m_bInitialized = true;
            // m_bInitialized is already true here, so if this flips the box, its handler runs
            // OnChanged, which notifies the parent and refreshes the summary.
            if(m_bRunMoreThanOnce && m_chkScheduled.Checked) {
                m_cbCreateMultiple.Checked = true;
            }
        }


        /// <summary>
        /// Copies the base and incremental tasks into the controls. The grouping interval comes
        /// from the base task, else from the job's BaseInterval, else defaults to monthly.
        /// </summary>
        private void UpdateControls(VProScheduler.Task baseTask, VProScheduler.Task incTask) {
                
                // default to be daily at 9am and not repeat
                int minutes = DEFAULT_MINUTES_INTERVAL;
                DateTime start, end;
                DateTime startDateTime = DateTime.Now;
                // Start and end both default to 9:00 today. They are replaced only when an
                // incremental task exists.
                start = new DateTime(startDateTime.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 9, 0, 0);
                DateTime endDateTime = DateTime.Now;
                end = new DateTime(endDateTime.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 9, 0, 0);
                VProScheduler.eINTERVAL interval = VProScheduler.eINTERVAL.eINTERVAL_MONTHLY;
                if(baseTask == null)
                {
                    VProObj.IImageJob2 ij2 = m_ImageJob as VProObj.IImageJob2;
                    if(ij2 != null) {
                        interval = (VProScheduler.eINTERVAL)(int)ij2.BaseInterval;
                    }
                } else {
                    interval = baseTask.RepeatInterval;
                }

                // For incremental jobs the matching standard grouping is selected. An interval
                // with no case here leaves the current selection unchanged.
                if(m_Type == VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT) {
                    switch(interval) {
                         case VProScheduler.eINTERVAL.eINTERVAL_MONTHLY:
                                m_cbxBase.SelectedItem = m_sCOB_MONTHLY;
                                break;
                        case VProScheduler.eINTERVAL.eINTERVAL_WEEKLY:
                                m_cbxBase.SelectedItem = m_sCOB_WEEKLY;
                                break;
                        case VProScheduler.eINTERVAL.eINTERVAL_QUARTERLY:
                                m_cbxBase.SelectedItem = m_sCOB_QUARTERLY;
                                break;
                        case VProScheduler.eINTERVAL.eINTERVAL_ANNUAL:
                                m_cbxBase.SelectedItem = m_sCOB_YEARLY;
                                break;
                    }
                                
                } else if(m_Type == VProSvc.eIMAGE_TYPE.IMAGE_BASE) { 

                    // For base jobs the task is shown as a custom entry. A weekly task is kept in
                    // m_taskCustomWeekly. Any other interval is labeled Custom: Monthly, but only
                    // a monthly one is kept, so GatherBaseTaskData then falls back to the job's
                    // own task.
                    if(baseTask != null) {

                        string item = m_sCOB_CUSTOM_MONTHLY;
                        if(baseTask.RepeatInterval == VProScheduler.eINTERVAL.eINTERVAL_WEEKLY) {
                            m_taskCustomWeekly = baseTask;
                            item = m_sCOB_CUSTOM_WEEKLY;
                        } else if (baseTask.RepeatInterval == VProScheduler.eINTERVAL.eINTERVAL_MONTHLY) {
                            m_taskCustomMonthly = baseTask;
                            item = m_sCOB_CUSTOM_MONTHLY;
                        } 

                        // Prevents a duplicate entry when UpdateControls runs again after the
                        // customize dialog.
                        if(!m_cbxBase.Items.Contains(item)) {
                            m_cbxBase.Items.Add(item);
                        }
                        m_cbxBase.SelectedItem = item;
                    }
                }

                // set start time up
                if (incTask != null) {
                    uint repeatOn = 0;
                    repeatOn = (uint)incTask.RepeatOn;
                    // Start and end are converted to local time to count points per day. The start
                    // goes back to UTC for the week control.
                    start = incTask.StartDateTime.ToLocalTime();
                    end = incTask.RepeatHourEndTime.ToLocalTime();
                    
                    if (m_bSupportsMinutes == true)
                    {
                        VProScheduler.IPQTask2 incTask2 = (VProScheduler.IPQTask2) incTask;
                        minutes = incTask2.RepeatOnMinutes;
                        // Intervals under 15 minutes, including 0 for a single daily point, become
                        // 60. For example, RepeatOnMinutes 0 selects the 1 hour item.
                        if(minutes < 15) {
                            minutes = 60;
                        }
                        m_nudDistribute.Value = incTask2.DistributeBackupMinutes;
                    }
                    else
                    {
                        // In hours-only mode an interval below 1 hour is treated as 1, so minutes
                        // becomes 60.
                        short hours = 0;
                        incTask.GetRepeatHourInterval(ref hours);
                        if (hours < 1)
                            hours = 1;
                        minutes = hours * 60;
                    }
                    m_uctrlWeek.SetTaskProperties(start.ToUniversalTime(), repeatOn);
                }

                // Selects the item whose minutes match. If none matches, the first item is
                // selected.
                SelectTimeBetween(minutes);

                int numberOfBackupsPerDay = ProtectorUtils.GetNumberOfBackupsPerDay(start, end, minutes);
                // More than one backup per day turns on multiple points, sets the count and picks
                // the optimize entry for m_ConFreq. If no entry matches, the selection made in
                // Load stays.
                if(numberOfBackupsPerDay > 1) {
                    m_cbCreateMultiple.Checked = true;
                    m_udNumberOfPoints.Value = numberOfBackupsPerDay;

                    foreach(ConsolidateFrequency freq in m_cbConsolidate.Items) {
                        if(m_ConFreq == freq.Frequency) {
                            m_cbConsolidate.SelectedItem = freq;
                            break;
                        }
                    }

                } else {
                    // Single-point jobs reset the count to the designer minimum of 2 and the
                    // optimize combo to its first entry.
                    m_cbCreateMultiple.Checked = false;
                    m_udNumberOfPoints.Value = m_udNumberOfPoints.Minimum;
                    m_cbConsolidate.SelectedIndex = 0;
                }
                
                // For IMAGE_FOR_LROVER jobs, the base grouping and optimize controls are hidden
                // and the distribution controls move up to just below the group box.
                if((m_ImageJob != null) && (m_Type == VProSvc.eIMAGE_TYPE.IMAGE_FOR_LROVER)) {
                    m_lConsolidate.Visible = false;
                    m_cbConsolidate.Visible = false;
                    m_lblStartNewBase.Visible = false;
                    m_cbxBase.Visible = false;
                    m_btnCustomize.Visible = false;
                    m_lblDistribute.Top = m_gbCreateMultiple.Bottom + 7;
                    m_nudDistribute.Top = m_gbCreateMultiple.Bottom +5;
                }

                // Scheduled is checked only when an incremental task exists and the type is one of
                // the three listed. Any other type leaves it unchecked.
                bool bScheduled = false;
                if(m_Type == VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT) {
                    if(incTask != null) {
                        bScheduled = true;
                    }
                } else if((m_Type == VProSvc.eIMAGE_TYPE.IMAGE_BASE) ||
                    (m_Type == VProSvc.eIMAGE_TYPE.V_IMAGE_DIFFERENTIAL)) {
                        if (incTask != null) {
                        bScheduled = true;
                        }   
                } else if(m_Type == VProSvc.eIMAGE_TYPE.IMAGE_FOR_LROVER) {
                    if(incTask != null) {
                        bScheduled = true;
                    }
                }

                m_chkScheduled.Checked = bScheduled;
                // Handlers are called directly because setting Checked to its current value raises
                // no CheckedChanged event, yet the enabled states must still be brought into line.
                m_chkScheduled_CheckedChanged(null, null);

                m_cbCreateMultiple_CheckedChanged(null, null);
                UpdateLastPointTime();

                // The summary is built from the tasks passed in, not from a new gather, so it
                // reflects the job as loaded.
                UpdateSummaryText(baseTask, incTask);
        }

        /// <summary>
        /// Resets the multiple-points controls to one point per day: the 60 minute item, the
        /// minimum count and the first optimize entry.
        /// </summary>
        private void SetDefaultMPD() {
            m_cbCreateMultiple.Checked = false;
            SelectTimeBetween(DEFAULT_MINUTES_INTERVAL);
            m_udNumberOfPoints.Value = m_udNumberOfPoints.Minimum;
            m_cbConsolidate.SelectedIndex = 0;
        }
        #endregion

        public override bool Apply() {

            // A page never shown has not run Load, so it is run here to copy the job into the
            // controls before gathering from them.
            if(!m_bInitialized) {
            RADPageSchedMain_Load(null, null);
            }

            try {
                VProScheduler.Task incTask = GatherIncTaskData();
                VProScheduler.Task baseTask = GatherBaseTaskData();

                // Stored before the delegation and the day check, so they keep the gathered values
                // even when Apply returns false.
                m_BaseTask = baseTask;
                m_IncTask = incTask;

                // For IMAGE_FOR_LROVER jobs the result comes from the parent's base page. If
                // parentForm is not a RADSchedule, the cast throws and the catch below reports a
                // saving error.
                if((m_ImageJob != null) && (m_Type == VProSvc.eIMAGE_TYPE.IMAGE_FOR_LROVER)) {
                    RADSchedule parent = (RADSchedule)parentForm;
                    if (parent.m_basePage != null) {
                        return ((RandomAccessOrWizardBasePage)parent.m_basePage).Apply();
                    }
                }

                // GatherIncTaskData returns null when Scheduled is checked but no day is selected.
                // That case is rejected with a prompt to pick a day.
                if ((incTask == null) && (m_uctrlWeek.AnyDaysSelected() == false) && (m_chkScheduled.Checked)) {
                    AlertDialog.Show(StringTable.GetString("UIM_ERR_SCHEDULE_SELECT_DAY"),
                        this.PageTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return false;
                }

            } catch(Exception e) {
			
                // Any exception from gathering or delegating is shown as a saving error with its
                // message, and the page reports failure.
                Result vpError = new Result("ERR_SAVING_SCHEDULE");
                VProUtils.ShowErrorMessage(
                    Handle,
                    PageTitle,
                    vpError,
                    e.Message,
                    VProUtils.MessageFlags.Error);
                return false;
            }

            return true;
        }

        public bool ApplyCheck() {
            // Checked only when consolidation is off and an estimate exists. For example, an
            // estimate of 30 with 45 incrementals per set from the stored tasks shows the warning
            // with 45. Answering No moves focus to the optimize combo and returns false.
            if(m_ConFreq == VProObj.eCONSOLIDATE_FREQUENCY.CONSOLIDATE_NEVER) {
                if(m_EstMaxNumInc > 0) {
                    int numMaxIncsOneDay = 0;
                    int numMaxIncsOneWeek = 0;
                    int numMaxIncsPerSet = ProtectorUtils.GetNumberOfIncrementalsPerSet(
                        m_BaseTask,
                        m_IncTask, 
                        ref numMaxIncsOneDay,
                        ref numMaxIncsOneWeek);

                    if(numMaxIncsPerSet > m_EstMaxNumInc) {
                        string message = StringTable.Format("MSG_SCHEDULE_TOO_MANY_INCS_WARNING", numMaxIncsPerSet);
                        message += "\n\n";
                        message += StringTable.GetString("QUESTION_WOULD_CONTINUE_ANYWAY");

                        DialogResult dr = AlertDialog.Show(
                            this,
                            message,
                            StringTable.GetString("UIM_TAB_TITLE_SCHEDULING"),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning);

                        if(dr != DialogResult.Yes) {
                            m_cbConsolidate.Focus();
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Every edit goes through here. After initialization it marks the page changed and
        /// re-gathers both tasks to rebuild the summary.
        /// </summary>
        private void OnChanged(object sender, System.EventArgs e) {
            if(m_bInitialized) {
                DlgParent.NotifyDataChanged(this);
				UpdateSummaryText();
            }
        }

        /// <summary>
        /// Builds the base task from the grouping selection and returns null after showing an error
        /// when no valid grouping is chosen.
        /// </summary>
        private VProScheduler.Task GatherBaseTaskData() {
            VProScheduler.Task task = new VProScheduler.TaskClass();
            
            // IMAGE_FOR_LROVER jobs always get a disabled monthly task on repeat day 0 that starts
            // now, whatever the combo shows.
            if (m_Type == VProSvc.eIMAGE_TYPE.IMAGE_FOR_LROVER)
            {
                task.Description = StringTable.GetString("UIM_MSG_SET_SCHEDULE");
                task.Enabled = false;
                task.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_MONTHLY;
                task.AddRepeatDay(0);
                task.StartDateTime = DateTime.UtcNow;
                return task;
            }

            string W = (string) m_cbxBase.SelectedItem;
            if((W == null) || (W.Length == 0)) {
                AlertDialog.Show(
                    this,
                    StringTable.GetString("UIM_ERR_MUST_SELECT_GROUPING"), 
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return null;
            }

            task.Description = StringTable.GetString("UIM_MSG_SET_SCHEDULE");
            task.StartDateTime = DateTime.UtcNow;

            // Each standard grouping gives a new task with that interval on repeat day 0 and
            // switches m_Type to IMAGE_INCREMENT. Since OnChanged calls this for the summary,
            // merely changing the selection changes m_Type.
            if(W == m_sCOB_WEEKLY) {
                task.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_WEEKLY;
                task.AddRepeatDay(0);
                m_Type = VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT;
            }
            else if(W == m_sCOB_MONTHLY) {
                task.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_MONTHLY;
                task.AddRepeatDay(0);
                m_Type = VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT;
            }
            else if(W == m_sCOB_QUARTERLY) {
                task.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_QUARTERLY;
                task.AddRepeatDay(0);
                m_Type = VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT;
            } else if(W == m_sCOB_YEARLY) {
                task.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_ANNUAL;
                task.AddRepeatDay(0);
                m_Type = VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT;
            } else if(W == m_sCOB_CUSTOM_WEEKLY) {
                // A remembered custom task is returned as the same object and the type becomes
                // IMAGE_BASE. Without one, the job's own task is returned and m_Type is unchanged.
                if(m_taskCustomWeekly != null) {
                    task = m_taskCustomWeekly;
                    m_Type = VProSvc.eIMAGE_TYPE.IMAGE_BASE;
                } else {
                    task =(m_ImageJob.Task as VProScheduler.Task);
                }
            } else if(W == m_sCOB_CUSTOM_MONTHLY) {
                if(m_taskCustomMonthly != null) {
                    task = m_taskCustomMonthly;
                    m_Type = VProSvc.eIMAGE_TYPE.IMAGE_BASE;
                } else {
                    task = (m_ImageJob.Task as VProScheduler.Task);
                }
            } else {
                        
                // Any other selected string is reported as an invalid grouping and gives a null
                // task.
                AlertDialog.Show(StringTable.GetString("UIM_ERR_INVALID_GROUPING"),
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return null;
            }
            return task;
        }

        private VProScheduler.Task GatherIncTaskData() {
            // A fresh task takes its days and start time from the week control. It is discarded,
            // and null returned, unless Scheduled is checked and at least one day is selected.
            VProScheduler.Task task = new VProScheduler.TaskClass();
            task.Description = StringTable.GetString("UIM_MSG_POINT_SCHEDULE");
            task.StartDateTime = DateTime.UtcNow;

            m_uctrlWeek.GetTaskProperties(ref task);

            if(m_uctrlWeek.AnyDaysSelected() && m_chkScheduled.Checked) {

                if(m_cbCreateMultiple.Checked) {
                    m_ConFreq = ((ConsolidateFrequency)m_cbConsolidate.SelectedItem).Frequency;

                    // GetMinutesBetween returns 60 when nothing is selected. In hours-only mode
                    // the minutes are divided by 60 with integer division, which is exact for the
                    // whole-hour items offered there.
                    int minutesBetween = GetMinutesBetween(m_cbxTimeBetween.SelectedIndex);
                    if (m_bSupportsMinutes == true)
                    {
                        VProScheduler.IPQTask2 task2 = (VProScheduler.IPQTask2) task;
                        task2.RepeatOnMinutes = minutesBetween;
                    }
                    else
                    {
                        short hours = (short)(minutesBetween/60);
                        task.SetRepeatHourInterval(hours);
                    }

                    // The last point comes (count - 1) intervals after the start. For example, 4
                    // points at 120 minutes end 360 minutes later, so a 9:00 start ends at 15:00.
                    int minutesAfter = (((int) m_udNumberOfPoints.Value)-1) * minutesBetween;
                    DateTime endTime = task.StartDateTime.AddMinutes(minutesAfter);
                    task.RepeatHourEndTime = endTime;

                } else {
                    // With a single point, consolidation is recorded as never, the hour interval
                    // is 0 and the end time equals the start.
                    m_ConFreq = VProObj.eCONSOLIDATE_FREQUENCY.CONSOLIDATE_NEVER;
                    task.SetRepeatHourInterval(0);
                    task.RepeatHourEndTime = task.StartDateTime;
                }

            } else {
                task = null;
            }

            // Casting a null reference gives null, so the distribution minutes (0 to 1440 per the
            // designer limit) are set only when a task was built.
            VProScheduler.IPQTask2 task2f = (VProScheduler.IPQTask2)task;
            if (task2f != null)
            {
                task2f.DistributeBackupMinutes = (uint)m_nudDistribute.Value;
            }

            return task;
        }

        /// <summary>
        /// Re-gathers both tasks from the controls. This can show the grouping error dialogs and
        /// changes m_Type and m_ConFreq as a side effect.
        /// </summary>
        private void UpdateSummaryText()
        {
            VProScheduler.Task baseTask = GatherBaseTaskData();
            VProScheduler.Task incTask = GatherIncTaskData();
            UpdateSummaryText(baseTask, incTask);
        }

        /// <summary>
        /// The interval is resolved as in UpdateControls: from the base task, else from the job's
        /// BaseInterval, else monthly.
        /// </summary>
        private void UpdateSummaryText(VProScheduler.Task baseTask, VProScheduler.Task incTask) {
            VProScheduler.eINTERVAL interval = VProScheduler.eINTERVAL.eINTERVAL_MONTHLY;
            if (baseTask == null)
            {
                VProObj.IImageJob2 ij2 = m_ImageJob as VProObj.IImageJob2;
                if (ij2 != null)
                {
                    interval = (VProScheduler.eINTERVAL)(int)ij2.BaseInterval;
                }
            }
            else
            {
                interval = baseTask.RepeatInterval;
            }

            string text = VProUtils.GetScheduleSummaryText(m_Type, interval, baseTask, true, incTask, true, null);
            m_tbScheduleSummary.Text = ProtectorUtils.FixLineFeeds(text);
        }

        private void m_dtStartTime_ValueChanged(object sender, EventArgs e)
        {
            // The chained assignment enables create-multiple, the distribution box and its label
            // only while some day is selected. Unchecking create-multiple raises its own handler,
            // which refreshes the label and notifies.
            m_lblDistribute.Enabled = (m_nudDistribute.Enabled = (m_cbCreateMultiple.Enabled = m_uctrlWeek.AnyDaysSelected()));
            if (m_cbCreateMultiple.Enabled != true )
            {
                m_cbCreateMultiple.Checked = false;
            }
            else
            {
                UpdateLastPointTime();
                OnChanged(null, null);
            }
        }

        /// <summary>
        /// Returns 60 for an index out of range, such as -1 when nothing is selected, or for an
        /// item that is not a TimeBetweenItem, such as a designer placeholder string.
        /// </summary>
        private int GetMinutesBetween(int index)
        {
            int minutesBetween = 60;
            if (index >= 0 && index < this.m_cbxTimeBetween.Items.Count)
            {
                TimeBetweenItem timeBetweenItem = m_cbxTimeBetween.Items[index] as TimeBetweenItem;
                if (timeBetweenItem != null)
                {
                    minutesBetween = timeBetweenItem.MinutesBetween;
                }
            }
            return minutesBetween;
        }

        /// <summary>
        /// Selects the first item with exactly these minutes. Without a match it selects index 0,
        /// which is 15 minutes when minute support is on and 1 hour otherwise.
        /// </summary>
        private void SelectTimeBetween(int minutesBetween)
        {
            for (int i=0; i<this.m_cbxTimeBetween.Items.Count; i++)
            {
                TimeBetweenItem timeBetweenItem = m_cbxTimeBetween.Items[i] as TimeBetweenItem;
                if (timeBetweenItem != null && minutesBetween == timeBetweenItem.MinutesBetween)
                {
                    m_cbxTimeBetween.SelectedIndex = i;
                    return;
                }
            }
            m_cbxTimeBetween.SelectedIndex = 0;
        }

        /// <summary>
        /// Keeps the point count within one day. The maximum is 1440 divided by the interval,
        /// rounded up: 15 minutes gives 96, and 420 minutes gives 3 remainder 180, so 4. Setting
        /// Value raises ValueChanged, which enters this method again, and the second pass finds the
        /// value in range.
        /// </summary>
        private void MakeSureNumberOfPointsIsInRange()
        {
            int minutesBetween = GetMinutesBetween(m_cbxTimeBetween.SelectedIndex);

            // just in case it is zero
            // which is very possible
            if (minutesBetween <= 0)
            {
                minutesBetween = 60;
            }
            int maxNumberOfRecoveryPointsPerDay = 1440/minutesBetween;
            if ((1440%minutesBetween) > 0)
            {
                maxNumberOfRecoveryPointsPerDay++;
            }

            // A blank text box, which can happen when the user clears it before leaving, is reset
            // to the minimum along with values below it.
            if (m_udNumberOfPoints.Value < m_udNumberOfPoints.Minimum || (string.IsNullOrEmpty(m_udNumberOfPoints.Text.Trim())))
            {
                m_udNumberOfPoints.Value = m_udNumberOfPoints.Minimum;
            }
            else if (m_udNumberOfPoints.Value > maxNumberOfRecoveryPointsPerDay)
            {
                m_udNumberOfPoints.Value = maxNumberOfRecoveryPointsPerDay;
            }

            UpdateLastPointTime();
            OnChanged(null, null);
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
        /// Shows the next point time when multiple points are off. Otherwise it shows when the last
        /// point falls, using the next-day message if that time falls on another day. For example,
        /// 22:00 with 3 points every 2 hours ends at 02:00 the next day.
        /// </summary>
        private void UpdateLastPointTime()
        {
            if (m_cbCreateMultiple.Checked == false)
            {
                m_lLastPointAt.Text = "";
                DateTime today = m_uctrlWeek.StartTime;
                m_lLastPointAt.Text = StringTable.Format("UIM_MSG_NEXT_RECOVERY_POINT_AT", today.ToShortTimeString());
            }
            else
            {
                int minutesAfter = (((int)m_udNumberOfPoints.Value) - 1) * GetMinutesBetween(m_cbxTimeBetween.SelectedIndex);
                DateTime today = m_uctrlWeek.StartTime;
                DateTime endTime = today.AddMinutes(minutesAfter);

                if (today.DayOfYear != endTime.DayOfYear)
                {
                    m_lLastPointAt.Text = StringTable.Format("UIM_MSG_LAST_RECOVERY_POINT_AT_NEXT", endTime.ToShortTimeString());
                }
                else
                {
                    m_lLastPointAt.Text = StringTable.Format("UIM_MSG_LAST_RECOVERY_POINT_AT", endTime.ToShortTimeString());
                }
            }
        }

        /// <summary>
        /// The multiple-points controls follow the checkbox. The optimize label and combo also need
        /// count quota support.
        /// </summary>
        private void m_cbCreateMultiple_CheckedChanged(object sender, System.EventArgs e) {
            m_cbxTimeBetween.Enabled = m_cbCreateMultiple.Checked;
            m_lNumberOfPoints.Enabled = m_cbCreateMultiple.Checked;
            m_udNumberOfPoints.Enabled = m_cbCreateMultiple.Checked;
            m_lHoursBetween.Enabled = m_cbCreateMultiple.Checked;
            m_lLastPointAt.Enabled  = m_cbCreateMultiple.Checked;
            m_lConsolidate.Enabled  = m_cbCreateMultiple.Checked && m_bSupportsCountQuota;
            m_cbConsolidate.Enabled = m_cbCreateMultiple.Checked && m_bSupportsCountQuota;

            UpdateLastPointTime();
            OnChanged(null, null);
        }

        /// <summary>
        /// Writes the stored state into the job. When there is no incremental task and the type is
        /// IMAGE_INCREMENT or IMAGE_FOR_LROVER, the base task is also cleared. For an incremental
        /// job with a base task, the base interval goes into BaseInterval and the base task is then
        /// marked disabled.
        /// </summary>
        public void SetDetails() {

            m_ImageJob.Type = m_Type;
            m_ImageJob.Task = m_BaseTask;
            if(m_IncTask == null) {
                if((m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT) || 
                (m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FOR_LROVER)) {
                    m_ImageJob.Task = null;
                }
            }

            m_ImageJob.IncrementalTask = m_IncTask;
            m_ImageJob.ConsolidateFrequency = m_ConFreq;
            
            if(m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT &&
                m_BaseTask != null) {
                VProObj.IImageJob2 ij2 = m_ImageJob as VProObj.IImageJob2;
                ij2.BaseInterval = (uint)(int)m_BaseTask.RepeatInterval;
                m_BaseTask.Enabled = false;
            }
        } 
    
		private void SetDefault_Click(object sender, System.EventArgs e)
		{
            VProScheduler.Task Task;
            Task  = new VProScheduler.TaskClass();

            // A new task is filled with the default schedule for the current type. Its days and
            // start time go to the week control, and Scheduled is checked.
            VProUtils.GetDefaultSchedule(m_Type, null, null, Task);

            uint repeatOn = 0;
            DateTime startDate = new DateTime(DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 9, 0, 0).ToUniversalTime();
            if (Task != null)
            {
                repeatOn = (uint)Task.RepeatOn;
                startDate = Task.StartDateTime.ToLocalTime();
                m_chkScheduled.Checked = true;
            }
            else
            {
                m_chkScheduled.Checked = false;
            }

            m_uctrlWeek.SetTaskProperties(startDate, repeatOn);
            // The multiple-points controls and the distribution minutes are reset afterwards.
            // These control changes run their handlers, which report the change if the page is
            // initialized.
            SetDefaultMPD();
            m_nudDistribute.Value = 0;

		}

        private void m_nudDistribute_ValueChanged (object sender, EventArgs e)
        {
            OnChanged(sender, e);
        }

        private void m_chkScheduled_CheckedChanged(object sender, EventArgs e)
        {
            // The week control follows Scheduled. Create-multiple and the distribution controls
            // need both Scheduled and at least one selected day.
            bool enabled = m_chkScheduled.Checked;
            m_uctrlWeek.Enabled = enabled;
            m_lblDistribute.Enabled = (m_nudDistribute.Enabled = (m_cbCreateMultiple.Enabled = enabled && m_uctrlWeek.AnyDaysSelected()));
            if (m_cbCreateMultiple.Enabled != true)
            {
                m_cbCreateMultiple.Checked = false;
                // When disabled, the summary is refreshed directly, even before m_bInitialized is
                // set, so it also updates during UpdateControls.
                UpdateSummaryText();
            }
            else
            {
                OnChanged(sender, e);
            }
            
        }

        private void m_btnCustomize_Click(object sender, EventArgs e)
        {
            // The current tasks and the job's BaseInterval seed the dialog, so the job must
            // implement IImageJob2. On OK the dialog's type and base task are adopted and the
            // controls reloaded with notifications held off, then a single OnChanged reports the
            // change.
            VProScheduler.Task incTask = GatherIncTaskData();
            VProScheduler.Task baseTask = GatherBaseTaskData();
            VProScheduler.eINTERVAL interval = (VProScheduler.eINTERVAL)(int)((VProObj.IImageJob2)m_ImageJob).BaseInterval;
            DlgEditBaseSched dlg = new DlgEditBaseSched(m_Type, baseTask, interval, m_bIsLSRM);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                m_Type = dlg.Type;
                m_BaseTask = dlg.BaseTask;
                m_bInitialized = false;
                UpdateControls(m_BaseTask, incTask);
                m_bInitialized = true;
                OnChanged(null, null);
            }
        }

        private void m_cbxBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            string S = (string) m_cbxBase.SelectedItem;
            if (S != null)
            {
                bool enabled = false;
                // Customize is enabled only for weekly, monthly and their custom entries.
                // Quarterly and yearly disable it.
                if (S == m_sCOB_MONTHLY || S == m_sCOB_WEEKLY || S == m_sCOB_CUSTOM_MONTHLY || S == m_sCOB_CUSTOM_WEEKLY)
                {
                    enabled = true;
                }

                m_btnCustomize.Enabled = enabled;

            }
            OnChanged(null, null);
        }


        /// <summary>
        /// Write-only flag. It takes effect only if set before the Load handler runs.
        /// </summary>
        public bool RunMoreThanOnce {
            set {
                m_bRunMoreThanOnce = value;
            }
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        /// <summary>
        /// The time-between placeholder strings added here are replaced in Load. The Leave event of
        /// the point count is wired to the same handler as ValueChanged, so a cleared box is
        /// restored when focus leaves it.
        /// </summary>
        private void InitializeComponent() {
            this.m_gbCreateMultiple = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lHoursBetween = new System.Windows.Forms.Label();
            this.m_cbConsolidate = new System.Windows.Forms.ComboBox();
            this.m_cbxTimeBetween = new System.Windows.Forms.ComboBox();
            this.m_udNumberOfPoints = new System.Windows.Forms.NumericUpDown();
            this.m_lNumberOfPoints = new System.Windows.Forms.Label();
            this.m_lLastPointAt = new System.Windows.Forms.Label();
            this.m_lConsolidate = new System.Windows.Forms.Label();
            this.m_cbCreateMultiple = new System.Windows.Forms.CheckBox();
            this.m_nudDistribute = new System.Windows.Forms.NumericUpDown();
            this.m_lblDistribute = new System.Windows.Forms.Label();
            this.m_btnSetDefault = new Alvovio.UI.Controls.SymButton();
            this.m_chkScheduled = new System.Windows.Forms.CheckBox();
            this.m_cbxBase = new System.Windows.Forms.ComboBox();
            this.m_lblStartNewBase = new System.Windows.Forms.Label();
            this.m_tbScheduleSummary = new System.Windows.Forms.TextBox();
            this.m_btnCustomize = new Alvovio.UI.Controls.SymButton();
            this.m_uctrlWeek = new Alvovio.VPro.VProUI.UCtrlBaseSchedWeek();
            this.m_gbCreateMultiple.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_udNumberOfPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbCreateMultiple
            // 
            this.m_gbCreateMultiple.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.m_gbCreateMultiple.Controls.Add(this.tableLayoutPanel1);
            this.m_gbCreateMultiple.Location = new System.Drawing.Point(14, 141);
            this.m_gbCreateMultiple.Name = "m_gbCreateMultiple";
            this.m_gbCreateMultiple.Size = new System.Drawing.Size(431, 140);
            this.m_gbCreateMultiple.TabIndex = 5;
            this.m_gbCreateMultiple.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_lHoursBetween, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_cbConsolidate, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_cbxTimeBetween, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_udNumberOfPoints, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lNumberOfPoints, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lLastPointAt, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_lConsolidate, 0, 3);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 21);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(415, 110);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // m_lHoursBetween
            // 
            this.m_lHoursBetween.AutoSize = true;
            this.m_lHoursBetween.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lHoursBetween.Location = new System.Drawing.Point(3, 6);
            this.m_lHoursBetween.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.m_lHoursBetween.Name = "m_lHoursBetween";
            this.m_lHoursBetween.Size = new System.Drawing.Size(156, 13);
            this.m_lHoursBetween.TabIndex = 1;
            this.m_lHoursBetween.Text = "*Time between recovery points:";
            this.m_lHoursBetween.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbConsolidate
            // 
            this.m_cbConsolidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbConsolidate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbConsolidate.ItemHeight = 13;
            this.m_cbConsolidate.Location = new System.Drawing.Point(269, 85);
            this.m_cbConsolidate.Name = "m_cbConsolidate";
            this.m_cbConsolidate.Size = new System.Drawing.Size(143, 21);
            this.m_cbConsolidate.TabIndex = 7;
            this.m_cbConsolidate.SelectedIndexChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_cbxTimeBetween
            // 
            this.m_cbxTimeBetween.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxTimeBetween.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxTimeBetween.FormattingEnabled = true;
            this.m_cbxTimeBetween.Items.AddRange(new object[] {
            "15 Minutes",
            "30 Minutes",
            "45 Minutes",
            "1 Hour",
            "2 Hours",
            "3 Hours",
            "4 Hours",
            "5 Hours",
            "6 Hours",
            "7 Hours",
            "8 Hours",
            "9 Hours",
            "10 Hours",
            "11 Hours",
            "12 Hours",
            "13 Hours",
            "14 Hours",
            "15 Hours",
            "16 Hours",
            "17 Hours",
            "18 Hours",
            "19 Hours",
            "20 Hours",
            "21 Hours",
            "22 Hours",
            "23 Hours"});
            this.m_cbxTimeBetween.Location = new System.Drawing.Point(326, 3);
            this.m_cbxTimeBetween.Name = "m_cbxTimeBetween";
            this.m_cbxTimeBetween.Size = new System.Drawing.Size(86, 21);
            this.m_cbxTimeBetween.TabIndex = 2;
            this.m_cbxTimeBetween.SelectedIndexChanged += new System.EventHandler(this.m_cbxTimeBetween_SelectedIndexChanged);
            // 
            // m_udNumberOfPoints
            // 
            this.m_udNumberOfPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_udNumberOfPoints.Location = new System.Drawing.Point(326, 30);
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
            this.m_udNumberOfPoints.Size = new System.Drawing.Size(86, 20);
            this.m_udNumberOfPoints.TabIndex = 4;
            this.m_udNumberOfPoints.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.m_udNumberOfPoints.ValueChanged += new System.EventHandler(this.m_udNumberOfPoints_ValueChanged);
            this.m_udNumberOfPoints.Leave += new System.EventHandler(this.m_udNumberOfPoints_ValueChanged);
            // 
            // m_lNumberOfPoints
            // 
            this.m_lNumberOfPoints.AutoSize = true;
            this.m_lNumberOfPoints.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lNumberOfPoints.Location = new System.Drawing.Point(3, 33);
            this.m_lNumberOfPoints.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.m_lNumberOfPoints.Name = "m_lNumberOfPoints";
            this.m_lNumberOfPoints.Size = new System.Drawing.Size(168, 13);
            this.m_lNumberOfPoints.TabIndex = 3;
            this.m_lNumberOfPoints.Text = "*Recovery points created per day:";
            this.m_lNumberOfPoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lLastPointAt
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.m_lLastPointAt, 2);
            this.m_lLastPointAt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lLastPointAt.Location = new System.Drawing.Point(3, 56);
            this.m_lLastPointAt.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_lLastPointAt.Name = "m_lLastPointAt";
            this.m_lLastPointAt.Size = new System.Drawing.Size(409, 26);
            this.m_lLastPointAt.TabIndex = 5;
            this.m_lLastPointAt.Text = "*Last recovery point will be created at {0}";
            this.m_lLastPointAt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lConsolidate
            // 
            this.m_lConsolidate.AutoSize = true;
            this.m_lConsolidate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lConsolidate.Location = new System.Drawing.Point(3, 88);
            this.m_lConsolidate.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.m_lConsolidate.Name = "m_lConsolidate";
            this.m_lConsolidate.Size = new System.Drawing.Size(117, 13);
            this.m_lConsolidate.TabIndex = 6;
            this.m_lConsolidate.Text = "*Automatically optimize:";
            this.m_lConsolidate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbCreateMultiple
            // 
            this.m_cbCreateMultiple.AutoSize = true;
            this.m_cbCreateMultiple.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbCreateMultiple.Location = new System.Drawing.Point(21, 139);
            this.m_cbCreateMultiple.Name = "m_cbCreateMultiple";
            this.m_cbCreateMultiple.Size = new System.Drawing.Size(246, 18);
            this.m_cbCreateMultiple.TabIndex = 4;
            this.m_cbCreateMultiple.Text = "*Create more than one recovery point per day";
            this.m_cbCreateMultiple.CheckedChanged += new System.EventHandler(this.m_cbCreateMultiple_CheckedChanged);
            // 
            // m_nudDistribute
            // 
            this.m_nudDistribute.Location = new System.Drawing.Point(315, 340);
            this.m_nudDistribute.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.m_nudDistribute.Name = "m_nudDistribute";
            this.m_nudDistribute.Size = new System.Drawing.Size(55, 20);
            this.m_nudDistribute.TabIndex = 10;
            this.m_nudDistribute.ValueChanged += new System.EventHandler(this.m_nudDistribute_ValueChanged);
            // 
            // m_lblDistribute
            // 
            this.m_lblDistribute.Location = new System.Drawing.Point(14, 342);
            this.m_lblDistribute.Name = "m_lblDistribute";
            this.m_lblDistribute.Size = new System.Drawing.Size(288, 18);
            this.m_lblDistribute.TabIndex = 9;
            this.m_lblDistribute.Text = "*Distribute strategy evenly across (minutes):";
            // 
            // m_btnSetDefault
            // 
            this.m_btnSetDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnSetDefault.AutoSize = true;
            this.m_btnSetDefault.Location = new System.Drawing.Point(375, 20);
            this.m_btnSetDefault.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnSetDefault.Name = "m_btnSetDefault";
            this.m_btnSetDefault.Size = new System.Drawing.Size(75, 24);
            this.m_btnSetDefault.TabIndex = 3;
            this.m_btnSetDefault.Text = "*Set Default";
            this.m_btnSetDefault.UseVisualStyleBackColor = false;
            this.m_btnSetDefault.Click += new System.EventHandler(this.SetDefault_Click);
            // 
            // m_chkScheduled
            // 
            this.m_chkScheduled.AutoSize = true;
            this.m_chkScheduled.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_chkScheduled.Location = new System.Drawing.Point(21, 14);
            this.m_chkScheduled.Name = "m_chkScheduled";
            this.m_chkScheduled.Size = new System.Drawing.Size(81, 17);
            this.m_chkScheduled.TabIndex = 0;
            this.m_chkScheduled.Text = "*Scheduled";
            this.m_chkScheduled.UseVisualStyleBackColor = true;
            this.m_chkScheduled.CheckedChanged += new System.EventHandler(this.m_chkScheduled_CheckedChanged);
            // 
            // m_cbxBase
            // 
            this.m_cbxBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxBase.FormattingEnabled = true;
            this.m_cbxBase.Location = new System.Drawing.Point(17, 310);
            this.m_cbxBase.Name = "m_cbxBase";
            this.m_cbxBase.Size = new System.Drawing.Size(180, 21);
            this.m_cbxBase.TabIndex = 7;
            this.m_cbxBase.SelectedIndexChanged += new System.EventHandler(this.m_cbxBase_SelectedIndexChanged);
            // 
            // m_lblStartNewBase
            // 
            this.m_lblStartNewBase.AutoSize = true;
            this.m_lblStartNewBase.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblStartNewBase.Location = new System.Drawing.Point(14, 290);
            this.m_lblStartNewBase.Name = "m_lblStartNewBase";
            this.m_lblStartNewBase.Size = new System.Drawing.Size(187, 13);
            this.m_lblStartNewBase.TabIndex = 6;
            this.m_lblStartNewBase.Text = "*Start a new recovery point set (base):";
            // 
            // m_tbScheduleSummary
            // 
            this.m_tbScheduleSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.m_tbScheduleSummary.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbScheduleSummary.Location = new System.Drawing.Point(17, 367);
            this.m_tbScheduleSummary.Multiline = true;
            this.m_tbScheduleSummary.Name = "m_tbScheduleSummary";
            this.m_tbScheduleSummary.ReadOnly = true;
            this.m_tbScheduleSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_tbScheduleSummary.Size = new System.Drawing.Size(428, 56);
            this.m_tbScheduleSummary.TabIndex = 11;
            // 
            // m_btnCustomize
            // 
            this.m_btnCustomize.AutoSize = true;
            this.m_btnCustomize.Location = new System.Drawing.Point(204, 309);
            this.m_btnCustomize.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCustomize.Name = "m_btnCustomize";
            this.m_btnCustomize.Size = new System.Drawing.Size(75, 24);
            this.m_btnCustomize.TabIndex = 8;
            this.m_btnCustomize.Text = "*Customize";
            this.m_btnCustomize.UseVisualStyleBackColor = false;
            this.m_btnCustomize.Click += new System.EventHandler(this.m_btnCustomize_Click);
            // 
            // m_uctrlWeek
            // 
            this.m_uctrlWeek.Enabled = false;
            this.m_uctrlWeek.Location = new System.Drawing.Point(14, 14);
            this.m_uctrlWeek.Name = "m_uctrlWeek";
            this.m_uctrlWeek.Size = new System.Drawing.Size(336, 110);
            this.m_uctrlWeek.TabIndex = 2;
            this.m_uctrlWeek.ControlValueChanged += new System.EventHandler(this.m_dtStartTime_ValueChanged);
            // 
            // RADPageSchedMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_tbScheduleSummary);
            this.Controls.Add(this.m_cbCreateMultiple);
            this.Controls.Add(this.m_chkScheduled);
            this.Controls.Add(this.m_btnSetDefault);
            this.Controls.Add(this.m_uctrlWeek);
            this.Controls.Add(this.m_cbxBase);
            this.Controls.Add(this.m_lblStartNewBase);
            this.Controls.Add(this.m_nudDistribute);
            this.Controls.Add(this.m_lblDistribute);
            this.Controls.Add(this.m_gbCreateMultiple);
            this.Controls.Add(this.m_btnCustomize);
            this.HeaderDescription = "UIM_TAB_TITLE_SCHEDULING";
            this.HeaderTitle = "RAD_TITLE_GENERAL";
            this.Name = "RADPageSchedMain";
            this.PageGroup = "TAB_AGENTPP_DEFAULTS";
            this.PageTitle = "UIM_TAB_TITLE_SCHEDULING";
            this.Size = new System.Drawing.Size(460, 435);
            this.Load += new System.EventHandler(this.RADPageSchedMain_Load);
            this.m_gbCreateMultiple.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_udNumberOfPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
