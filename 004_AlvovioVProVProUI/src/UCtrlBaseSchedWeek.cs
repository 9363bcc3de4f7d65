/*
 * Provides a weekly schedule panel made of seven day check boxes and a start-time picker.
 * SetTaskProperties loads a task's RepeatOn bitmask and its start time into the controls.
 * GetTaskProperties writes the other way: it adds a repeat day for each checked box, stores the
 * start time as UTC and sets a weekly interval. Every control's change event is routed to
 * OnChanged, which forwards to the base class. The start time defaults to 22:00 today and is shown
 * in the current culture's short time pattern.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;

using Alvovio.UI.Controls;
using Alvovio.Resources;

using VProAuto;
using VProObj;
using VProScheduler;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Summary description for UCtrlBaseSchedWeek.
    /// </summary>
    public class UCtrlBaseSchedWeek : UCtrlBaseSched
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Public group box that holds every other control on this panel.
        /// </summary>
        public System.Windows.Forms.GroupBox	m_grpWeeklySet;
        private System.Windows.Forms.CheckBox	m_ckbxThu;
        private System.Windows.Forms.CheckBox	m_ckbxSun;
        private System.Windows.Forms.DateTimePicker	m_dtpStartTimeWeek;
        private System.Windows.Forms.CheckBox	m_ckbxTue;
        private System.Windows.Forms.CheckBox	m_ckbxSat;
        private System.Windows.Forms.CheckBox	m_ckbxMon;
        private System.Windows.Forms.CheckBox	m_ckbxWed;
        private System.Windows.Forms.Label	m_lblStartTimeWeek;
        private System.Windows.Forms.CheckBox	m_ckbxFri;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// The texts, start value and CustomFormat set here replace the English labels, the fixed
        /// date and the "hh:mm tt" format from the designer code.
        /// </summary>
        public UCtrlBaseSchedWeek()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Localize from string table
            //
			m_lblStartTimeWeek.Text = StringTable.GetString("MSG_START_TIME");
            
			m_ckbxSun.Text = StringTable.GetString("UIM_DAYOFWEEK_SUN");
			m_ckbxMon.Text = StringTable.GetString("UIM_DAYOFWEEK_MON");
			m_ckbxTue.Text = StringTable.GetString("UIM_DAYOFWEEK_TUE");
			m_ckbxWed.Text = StringTable.GetString("UIM_DAYOFWEEK_WED");
			m_ckbxThu.Text = StringTable.GetString("UIM_DAYOFWEEK_THU");
            m_ckbxFri.Text = StringTable.GetString("UIM_DAYOFWEEK_FRI");            
			m_ckbxSat.Text = StringTable.GetString("UIM_DAYOFWEEK_SAT");

			// CHOoSE to default the start time to be 22:00
			m_dtpStartTimeWeek.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 
                DateTime.Now.Day, 22, 0, 0);

			// Set the format of the Date&Time picker, with support of 24 hour
			//format locale
			//
			m_dtpStartTimeWeek.CustomFormat = Thread.CurrentThread.CurrentCulture.
                DateTimeFormat.ShortTimePattern;

			// Lines up the start-time label with its picker.
			ControlAligner aligner = new ControlAligner();
			aligner.AddControls(m_lblStartTimeWeek, m_dtpStartTimeWeek);
			aligner.LayoutColumn2(false);
		}

        /// <summary>
        /// Sets the start to five minutes from now, rounded up to the next whole minute; for
        /// example, 10:00:20 becomes 10:05:20 and then 10:06:00.
        /// </summary>
        public void SetStartTimeForBaseOnly()
        {
			DateTime dateTimeNow = DateTime.Now.AddMinutes(5);
			// When the seconds are already 0, a full 60 seconds is added, so 10:00:00 becomes
			// 10:06:00; milliseconds are left as they are.
			dateTimeNow = dateTimeNow.AddSeconds(60 - dateTimeNow.Second);
			m_dtpStartTimeWeek.Value = dateTimeNow;
        }

        /// <summary>
        /// Each checked box adds one repeat day; nothing here clears days already on the task.
        /// </summary>
        public override bool GetTaskProperties(ref Task task)
        {
			// Set Task properties
			//

            // Do Repeat on
            if (m_ckbxSun.Checked)
            {
                ((IPQTask)task).AddRepeatDay((short)DAYSOFWEEK.SUNDAY);
            }
            if (m_ckbxMon.Checked)
            {
                ((IPQTask)task).AddRepeatDay((short)DAYSOFWEEK.MONDAY);
            }
            if (m_ckbxTue.Checked)
            {
                ((IPQTask)task).AddRepeatDay((short)DAYSOFWEEK.TUESDAY);
            }
            if (m_ckbxWed.Checked)
            {
                ((IPQTask)task).AddRepeatDay((short)DAYSOFWEEK.WEDNESDAY);
            }
            if (m_ckbxThu.Checked)
            {
                ((IPQTask)task).AddRepeatDay((short)DAYSOFWEEK.THURSDAY);
            }
            if (m_ckbxFri.Checked)
            {
                ((IPQTask)task).AddRepeatDay((short)DAYSOFWEEK.FRIDAY);
            }
            if (m_ckbxSat.Checked)
            {
                ((IPQTask)task).AddRepeatDay((short)DAYSOFWEEK.SATURDAY);
            }

			// Convert to UTC date/time
			((IPQTask)task).StartDateTime = m_dtpStartTimeWeek.Value.ToUniversalTime();
			((IPQTask)task).RepeatInterval = eINTERVAL.eINTERVAL_WEEKLY;

			// Always returns true; an empty day selection is not rejected here.
			return true;
        }

        /// <summary>
        /// A null task leaves every day unchecked and uses the current time.
        /// </summary>
        public override void SetTaskProperties(Task task)
        {
			uint RepeatOn = 0;
			if (task != null)
			{
				RepeatOn = (uint)((IPQTask)task).RepeatOn;
			}

			DateTime StartTime = DateTime.UtcNow;
			if (task != null)
			{
				StartTime = ((IPQTask)task).StartDateTime.ToLocalTime(); // UTC -> Local
			}

			// The overload calls ToLocalTime again, but a value that is already local keeps its
			// time, so the hour is not shifted twice.
			SetTaskProperties(StartTime, RepeatOn);
        }

        /// <summary>
        /// Bit 0x1 is Sunday, with each higher bit the next day, up to 0x40 for Saturday; for
        /// example, 0x22 checks Monday and Friday. Every box is set explicitly, so earlier checks
        /// are cleared, and bits above 0x40 are ignored.
        /// </summary>
        public void SetTaskProperties(DateTime dtStartTime, uint wRepeatDays)
        {
            if ((wRepeatDays & (0x1)) != 0)
            {
                m_ckbxSun.Checked = true;
            }
            else
            {
                m_ckbxSun.Checked = false;
            }

            if ((wRepeatDays & (0x2)) != 0) 
            {
                m_ckbxMon.Checked = true;
            }
            else
            {
                m_ckbxMon.Checked = false;
            }

            if ((wRepeatDays & (0x4)) != 0) 
            {
                m_ckbxTue.Checked = true;
            }
            else
            {
                m_ckbxTue.Checked = false;
            }

            if ((wRepeatDays & (0x8)) != 0) 
            {
                m_ckbxWed.Checked = true;
            }
            else
            {
                m_ckbxWed.Checked = false;
            }
                   
            if ((wRepeatDays & (0x10)) != 0) 
            {
                m_ckbxThu.Checked = true;
            }
            else
            {
                m_ckbxThu.Checked = false;
            }

            if ((wRepeatDays & (0x20)) != 0) 
            {
                m_ckbxFri.Checked = true;
            }
            else
            {
                m_ckbxFri.Checked = false;
            }

            if ((wRepeatDays & (0x40)) != 0) 
            {
                m_ckbxSat.Checked = true;
            }
            else
            {
                m_ckbxSat.Checked = false;
            }
                
			// need to convert start time in UTC to local time
            m_dtpStartTimeWeek.Value = dtStartTime.ToLocalTime();            
        }


		/// <summary>
		/// Returns true if at least one of the seven day boxes is checked.
		/// </summary>
		public bool AnyDaysSelected()
		{
            if ((m_ckbxSun.Checked) ||
                (m_ckbxMon.Checked) ||
                (m_ckbxTue.Checked) ||
                (m_ckbxWed.Checked) ||
                (m_ckbxThu.Checked) ||
                (m_ckbxFri.Checked) ||
                (m_ckbxSat.Checked))
            {
                return true;
            }
            else
            {
                return false;
            }
		}


        /// <summary>
        /// Hides the base Enabled property, so code that reaches this panel through a base-typed
        /// reference skips the loop. The loop covers only direct children, which here is the group
        /// box.
        /// </summary>
        new public bool Enabled
        {
            get
            {
				return base.Enabled;
			}
            set
            {
				base.Enabled = value;
				foreach (Control c in this.Controls)
				{
					c.Enabled = value;
				}
			}
        }

        /// <summary>
        /// Returns the picker's local time, not the UTC value that GetTaskProperties stores.
        /// </summary>
        public DateTime StartTime
        {
            get
            {
				return m_dtpStartTimeWeek.Value;
			}
        }

        /// <summary>
        /// The handlers are attached in InitializeComponent, so the constructor and
        /// SetTaskProperties also trigger this method when they set Value or Checked.
        /// </summary>
        public void OnChanged(object sender, System.EventArgs e)
        {
            //Set the Dirty Flag to true if the value has changed.
            //
            base.OnChanged(sender, e);
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.m_grpWeeklySet = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.m_dtpStartTimeWeek = new System.Windows.Forms.DateTimePicker();
			this.m_lblStartTimeWeek = new System.Windows.Forms.Label();
			this.m_ckbxThu = new System.Windows.Forms.CheckBox();
			this.m_ckbxSun = new System.Windows.Forms.CheckBox();
			this.m_ckbxTue = new System.Windows.Forms.CheckBox();
			this.m_ckbxSat = new System.Windows.Forms.CheckBox();
			this.m_ckbxMon = new System.Windows.Forms.CheckBox();
			this.m_ckbxWed = new System.Windows.Forms.CheckBox();
			this.m_ckbxFri = new System.Windows.Forms.CheckBox();
			this.m_grpWeeklySet.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_grpWeeklySet
			// 
			this.m_grpWeeklySet.Controls.Add(this.tableLayoutPanel1);
			this.m_grpWeeklySet.Controls.Add(this.m_ckbxThu);
			this.m_grpWeeklySet.Controls.Add(this.m_ckbxSun);
			this.m_grpWeeklySet.Controls.Add(this.m_ckbxTue);
			this.m_grpWeeklySet.Controls.Add(this.m_ckbxSat);
			this.m_grpWeeklySet.Controls.Add(this.m_ckbxMon);
			this.m_grpWeeklySet.Controls.Add(this.m_ckbxWed);
			this.m_grpWeeklySet.Controls.Add(this.m_ckbxFri);
			this.m_grpWeeklySet.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_grpWeeklySet.Location = new System.Drawing.Point(0, 0);
			this.m_grpWeeklySet.Name = "m_grpWeeklySet";
			this.m_grpWeeklySet.Size = new System.Drawing.Size(320, 106);
			this.m_grpWeeklySet.TabIndex = 0;
			this.m_grpWeeklySet.TabStop = false;
			this.m_grpWeeklySet.Text = "Schedule";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.m_dtpStartTimeWeek, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_lblStartTimeWeek, 0, 0);
			this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 20);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(308, 30);
			this.tableLayoutPanel1.TabIndex = 9;
			// 
			// m_dtpStartTimeWeek
			// 
			this.m_dtpStartTimeWeek.CustomFormat = "hh:mm tt";
			this.m_dtpStartTimeWeek.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.m_dtpStartTimeWeek.Location = new System.Drawing.Point(63, 3);
			this.m_dtpStartTimeWeek.Name = "m_dtpStartTimeWeek";
			this.m_dtpStartTimeWeek.ShowUpDown = true;
			this.m_dtpStartTimeWeek.Size = new System.Drawing.Size(88, 20);
			this.m_dtpStartTimeWeek.TabIndex = 1;
			this.m_dtpStartTimeWeek.Value = new System.DateTime(2003, 3, 6, 22, 0, 0, 0);
			this.m_dtpStartTimeWeek.ValueChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_lblStartTimeWeek
			// 
			this.m_lblStartTimeWeek.AutoSize = true;
			this.m_lblStartTimeWeek.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_lblStartTimeWeek.Location = new System.Drawing.Point(3, 6);
			this.m_lblStartTimeWeek.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
			this.m_lblStartTimeWeek.Name = "m_lblStartTimeWeek";
			this.m_lblStartTimeWeek.Size = new System.Drawing.Size(54, 13);
			this.m_lblStartTimeWeek.TabIndex = 0;
			this.m_lblStartTimeWeek.Text = "Start &time:";
			this.m_lblStartTimeWeek.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_ckbxThu
			// 
			this.m_ckbxThu.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_ckbxThu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_ckbxThu.Location = new System.Drawing.Point(183, 56);
			this.m_ckbxThu.Name = "m_ckbxThu";
			this.m_ckbxThu.Size = new System.Drawing.Size(42, 38);
			this.m_ckbxThu.TabIndex = 6;
			this.m_ckbxThu.Text = "Thu";
			this.m_ckbxThu.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_ckbxThu.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_ckbxSun
			// 
			this.m_ckbxSun.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_ckbxSun.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_ckbxSun.Location = new System.Drawing.Point(3, 56);
			this.m_ckbxSun.Name = "m_ckbxSun";
			this.m_ckbxSun.Size = new System.Drawing.Size(42, 38);
			this.m_ckbxSun.TabIndex = 2;
			this.m_ckbxSun.Text = "Sun";
			this.m_ckbxSun.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_ckbxSun.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_ckbxTue
			// 
			this.m_ckbxTue.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_ckbxTue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_ckbxTue.Location = new System.Drawing.Point(93, 56);
			this.m_ckbxTue.Name = "m_ckbxTue";
			this.m_ckbxTue.Size = new System.Drawing.Size(42, 38);
			this.m_ckbxTue.TabIndex = 4;
			this.m_ckbxTue.Text = "Tue";
			this.m_ckbxTue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_ckbxTue.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_ckbxSat
			// 
			this.m_ckbxSat.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_ckbxSat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_ckbxSat.Location = new System.Drawing.Point(273, 56);
			this.m_ckbxSat.Name = "m_ckbxSat";
			this.m_ckbxSat.Size = new System.Drawing.Size(42, 38);
			this.m_ckbxSat.TabIndex = 8;
			this.m_ckbxSat.Text = "Sat";
			this.m_ckbxSat.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_ckbxSat.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_ckbxMon
			// 
			this.m_ckbxMon.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_ckbxMon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_ckbxMon.Location = new System.Drawing.Point(48, 56);
			this.m_ckbxMon.Name = "m_ckbxMon";
			this.m_ckbxMon.Size = new System.Drawing.Size(42, 38);
			this.m_ckbxMon.TabIndex = 3;
			this.m_ckbxMon.Text = "Mon";
			this.m_ckbxMon.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_ckbxMon.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_ckbxWed
			// 
			this.m_ckbxWed.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_ckbxWed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_ckbxWed.Location = new System.Drawing.Point(138, 56);
			this.m_ckbxWed.Name = "m_ckbxWed";
			this.m_ckbxWed.Size = new System.Drawing.Size(42, 38);
			this.m_ckbxWed.TabIndex = 5;
			this.m_ckbxWed.Text = "Wed";
			this.m_ckbxWed.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_ckbxWed.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_ckbxFri
			// 
			this.m_ckbxFri.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.m_ckbxFri.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_ckbxFri.Location = new System.Drawing.Point(228, 56);
			this.m_ckbxFri.Name = "m_ckbxFri";
			this.m_ckbxFri.Size = new System.Drawing.Size(42, 38);
			this.m_ckbxFri.TabIndex = 7;
			this.m_ckbxFri.Text = "Fri";
			this.m_ckbxFri.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_ckbxFri.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// UCtrlBaseSchedWeek
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_grpWeeklySet);
			this.Name = "UCtrlBaseSchedWeek";
			this.Size = new System.Drawing.Size(328, 110);
			this.m_grpWeeklySet.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
