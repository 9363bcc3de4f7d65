/*
 * Edits the start of a one-time scheduled run with a date picker and a time picker. Their values
 * combine into a single start time written to a task with no repeat interval. The constructor
 * defaults both pickers to a whole minute at least ten minutes ahead and assigns the culture's
 * short date and time patterns. SetTaskProperties loads a task's start into the pickers, and
 * GetTaskProperties writes it back, asking for confirmation when the start is already past. Change
 * notifications from the date picker are held while its calendar is open and sent once on
 * close-up.
 */
namespace Alvovio.VPro.VProUI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Alvovio.UI.Controls;
    using VProScheduler;
    using Alvovio.Resources;
    using Alvovio.UI.Forms;

    public class UCtrlBaseSchedOnce : UCtrlBaseSched
    {
        /// <summary>
        /// True between the date picker's DropDown and CloseUp events, while calendar browsing
        /// should not count as edits.
        /// </summary>
        bool m_bDateDroppedOpen;
        private System.ComponentModel.IContainer components;
        public GroupBox m_gbSelectDays;
        public System.Windows.Forms.DateTimePicker m_dtDate;
        private System.Windows.Forms.Label m_lDate;
        private DateTimePicker m_dtStartTime;
        private Label m_lStartTime;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_gbSelectDays = new System.Windows.Forms.GroupBox();
            this.m_dtDate = new System.Windows.Forms.DateTimePicker();
            this.m_lDate = new System.Windows.Forms.Label();
            this.m_dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.m_lStartTime = new System.Windows.Forms.Label();
            this.m_gbSelectDays.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbSelectDays
            // 
            this.m_gbSelectDays.Controls.Add(this.m_dtDate);
            this.m_gbSelectDays.Controls.Add(this.m_lDate);
            this.m_gbSelectDays.Controls.Add(this.m_dtStartTime);
            this.m_gbSelectDays.Controls.Add(this.m_lStartTime);
            this.m_gbSelectDays.Location = new System.Drawing.Point(0, 0);
            this.m_gbSelectDays.Name = "m_gbSelectDays";
            this.m_gbSelectDays.Size = new System.Drawing.Size(320, 100);
            this.m_gbSelectDays.TabIndex = 15;
            this.m_gbSelectDays.TabStop = false;
            this.m_gbSelectDays.Text = "*Create a single recovery point:";
            // 
            // m_dtDate
            // 
            this.m_dtDate.Location = new System.Drawing.Point(100, 28);
            this.m_dtDate.Name = "m_dtDate";
            this.m_dtDate.Size = new System.Drawing.Size(200, 20);
            this.m_dtDate.TabIndex = 16;
            this.m_dtDate.ValueChanged += new System.EventHandler(this.OnChanged);
            this.m_dtDate.DropDown += new System.EventHandler(this.Date_DropDown);
            this.m_dtDate.CloseUp += new System.EventHandler(this.Date_CloseUp);
            // 
            // m_lDate
            // 
            this.m_lDate.AutoSize = true;
            this.m_lDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lDate.Location = new System.Drawing.Point(16, 32);
            this.m_lDate.Name = "m_lDate";
            this.m_lDate.Size = new System.Drawing.Size(37, 13);
            this.m_lDate.TabIndex = 15;
            this.m_lDate.Text = "*Date:";
            // 
            // m_dtStartTime
            // 
            this.m_dtStartTime.CustomFormat = "hh:mm tt";
            this.m_dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_dtStartTime.Location = new System.Drawing.Point(100, 62);
            this.m_dtStartTime.Name = "m_dtStartTime";
            this.m_dtStartTime.ShowUpDown = true;
            this.m_dtStartTime.Size = new System.Drawing.Size(96, 20);
            this.m_dtStartTime.TabIndex = 18;
            this.m_dtStartTime.Value = new System.DateTime(2003, 3, 6, 6, 0, 0, 0);
            this.m_dtStartTime.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_lStartTime
            // 
            this.m_lStartTime.AutoSize = true;
            this.m_lStartTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lStartTime.Location = new System.Drawing.Point(16, 66);
            this.m_lStartTime.Name = "m_lStartTime";
            this.m_lStartTime.Size = new System.Drawing.Size(37, 13);
            this.m_lStartTime.TabIndex = 17;
            this.m_lStartTime.Text = "*Time:";
            this.m_lStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UCtrlBaseSchedOnce
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_gbSelectDays);
            this.Name = "UCtrlBaseSchedOnce";
            this.Size = new System.Drawing.Size(328, 132);
            this.m_gbSelectDays.ResumeLayout(false);
            this.m_gbSelectDays.PerformLayout();
            this.ResumeLayout(false);

        }

        public UCtrlBaseSchedOnce()
        {
            InitializeComponent();

            try
            {
                m_gbSelectDays.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_SELECT_SINGLE_DAY");
                m_lDate.Text = StringTable.GetString("LABEL_SCHEDULEPAGEFULLONCE_DATE");
                m_lStartTime.Text = StringTable.GetString("LABEL_SCHEDULEPAGEFULLONCE_TIME");
            }
            catch (Exception)
            {
            }

            // Set date and time to 10 minutes from now, for immediate scheduling
             DateTime now = System.DateTime.Now.AddMinutes(10.0);
             // Moves the seconds field to the next whole minute. For example, 10:07:23 plus ten
             // minutes gives 10:17:23, then 37 seconds more gives 10:18:00; a time already at :00
             // gains a full minute.
             now = now.AddSeconds(60 - now.Second);
             m_dtStartTime.Value = now;
             m_dtDate.Value = now;

            // UI gets the current culture sets this here so that it does not  change the way the user sees it
            m_dtStartTime.CustomFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern;
            m_dtDate.CustomFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;

            // Line up the labels on the left:
            ControlAligner aligner = new ControlAligner();
            // Pairs each label with its picker so the aligner lays both rows out in shared
            // columns.
            aligner.AddControls(m_lDate, m_dtDate);
            aligner.AddControls(m_lStartTime, m_dtStartTime);
            aligner.LayoutColumn2(false);
        }

        public override bool  GetTaskProperties(ref VProScheduler.Task task)
        {
            DateTime date = m_dtDate.Value;
            DateTime time = m_dtStartTime.Value;
            // The date comes only from the date picker and the time only from the time picker;
            // milliseconds are dropped. The value is local and converted to UTC when stored.
            DateTime utcTime = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
            ((IPQTask)task).StartDateTime = utcTime.ToUniversalTime();
            ((IPQTask)task).RepeatInterval = eINTERVAL.eINTERVAL_NONE;

            // A start already in the past is allowed only if the user answers Yes. The start time
            // and interval are set on the task before this prompt either way.
            if (utcTime < DateTime.Now)
            {
                string msg = StringTable.GetString("WARN_START_TIME_BEFORE_CURRENT_TIME");
                msg = msg + "\n\n" + StringTable.GetString("QUESTION_WOULD_CONTINUE_ANYWAY");
                if (System.Windows.Forms.DialogResult.Yes != AlertDialog.Show(this, msg, ParentForm.Text,
                                                                          MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {                
                    return false; // escape and dont save anything
                }
            }

            return true;
        }

        public override void SetTaskProperties(VProScheduler.Task task)
        {
            if (task != null)
            {
                // Both pickers receive the full stored start, each using its own part of it.
                m_dtDate.Value = ((IPQTask)task).StartDateTime.ToLocalTime();
                m_dtStartTime.Value = ((IPQTask)task).StartDateTime.ToLocalTime();
                TimeSpan minToAdd = new TimeSpan(0, 5, 0);  // set to a value, 5 minutes in the future.
                // Only the time picker is moved, and only when the stored start plus five minutes
                // is already past. For example, a stored start of 08:00 with the clock at 09:00
                // becomes about 09:05, rounded up to the next whole minute.
                if (m_dtStartTime.Value + minToAdd < System.DateTime.Now)
                {
                    m_dtStartTime.Value = System.DateTime.Now + minToAdd;
                    if (m_dtStartTime.Value.Second != 0)
                    {
                        m_dtStartTime.Value = m_dtStartTime.Value.AddSeconds(60 - m_dtStartTime.Value.Second);
                    }
                }
            }
        }
        public bool Enabled
        {
            get { return base.Enabled; }
            // Also sets Enabled on every direct child control, which here is the group box.
            set
            {
                base.Enabled = value;
                foreach (Control c in Controls)
                {
                    c.Enabled = value;
                }
            }
        }
        /// <summary>
        /// Change notifications from the date picker are dropped while its calendar is open, so
        /// browsing months does not dirty the schedule.
        /// </summary>
        public void OnChanged(System.Object sender, System.EventArgs e)
        {
            if (sender == m_dtDate && m_bDateDroppedOpen)
                return;
            base.OnChanged(sender, e);
        }
        // Recalculate dates if user expanded the combo, but dint make a selection
        void Date_DropDown(object sender, EventArgs e)
        {
            m_bDateDroppedOpen = true;
        }
        void Date_CloseUp(object sender, EventArgs e)
        {
            m_bDateDroppedOpen = false;
            // Raises the one notification that was held back while the calendar was open.
            OnChanged(sender, e);
        }
    }
}
