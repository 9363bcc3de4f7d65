using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using System.Threading;

using VProScheduler;

namespace Alvovio.VPro.VProUI
{
	public class UCtrlBaseSchedMonth : VProUI.UCtrlBaseSched
	{
		private System.ComponentModel.IContainer components;

		public System.Windows.Forms.GroupBox	m_grpMonthlySet;
		private System.Windows.Forms.CheckedListBox checkedListBoxDaysOfTheMonth;
		private System.Windows.Forms.Label		m_lblDaysOfMonth;
		private System.Windows.Forms.Label labelStartTimeBase;
		private System.Windows.Forms.DateTimePicker dateTimePickerStartTimeBase;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				Application.Idle -= new EventHandler(Application_Idle);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.m_grpMonthlySet = new System.Windows.Forms.GroupBox();
			this.checkedListBoxDaysOfTheMonth = new System.Windows.Forms.CheckedListBox();
			this.m_lblDaysOfMonth = new System.Windows.Forms.Label();
			this.dateTimePickerStartTimeBase = new System.Windows.Forms.DateTimePicker();
			this.labelStartTimeBase = new System.Windows.Forms.Label();
			this.m_grpMonthlySet.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_grpMonthlySet
			// 
			this.m_grpMonthlySet.Controls.Add(this.checkedListBoxDaysOfTheMonth);
			this.m_grpMonthlySet.Controls.Add(this.m_lblDaysOfMonth);
			this.m_grpMonthlySet.Controls.Add(this.dateTimePickerStartTimeBase);
			this.m_grpMonthlySet.Controls.Add(this.labelStartTimeBase);
			this.m_grpMonthlySet.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_grpMonthlySet.Location = new System.Drawing.Point(0, 0);
			this.m_grpMonthlySet.Name = "m_grpMonthlySet";
			this.m_grpMonthlySet.Size = new System.Drawing.Size(320, 154);
			this.m_grpMonthlySet.TabIndex = 0;
			this.m_grpMonthlySet.TabStop = false;
			this.m_grpMonthlySet.Text = "*Schedule";
			// 
			// checkedListBoxDaysOfTheMonth
			// 
			this.checkedListBoxDaysOfTheMonth.CheckOnClick = true;
			this.checkedListBoxDaysOfTheMonth.Location = new System.Drawing.Point(133, 38);
			this.checkedListBoxDaysOfTheMonth.Name = "checkedListBoxDaysOfTheMonth";
			this.checkedListBoxDaysOfTheMonth.Size = new System.Drawing.Size(140, 109);
			this.checkedListBoxDaysOfTheMonth.TabIndex = 3;
			this.checkedListBoxDaysOfTheMonth.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxDaysOfTheMonth_ItemCheck);
			// 
			// m_lblDaysOfMonth
			// 
			this.m_lblDaysOfMonth.AutoSize = true;
			this.m_lblDaysOfMonth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_lblDaysOfMonth.Location = new System.Drawing.Point(133, 21);
			this.m_lblDaysOfMonth.Name = "m_lblDaysOfMonth";
			this.m_lblDaysOfMonth.Size = new System.Drawing.Size(100, 13);
			this.m_lblDaysOfMonth.TabIndex = 2;
			this.m_lblDaysOfMonth.Text = "*&Days of the month:";
			// 
			// dateTimePickerStartTimeBase
			// 
			this.dateTimePickerStartTimeBase.CustomFormat = "HH:mm tt";
			this.dateTimePickerStartTimeBase.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerStartTimeBase.Location = new System.Drawing.Point(14, 38);
			this.dateTimePickerStartTimeBase.Name = "dateTimePickerStartTimeBase";
			this.dateTimePickerStartTimeBase.ShowUpDown = true;
			this.dateTimePickerStartTimeBase.Size = new System.Drawing.Size(104, 20);
			this.dateTimePickerStartTimeBase.TabIndex = 1;
			this.dateTimePickerStartTimeBase.Value = new System.DateTime(2003, 3, 6, 6, 0, 0, 0);
			this.dateTimePickerStartTimeBase.ValueChanged += new System.EventHandler(this.OnChanged);
			// 
			// labelStartTimeBase
			// 
			this.labelStartTimeBase.AutoSize = true;
			this.labelStartTimeBase.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelStartTimeBase.Location = new System.Drawing.Point(14, 21);
			this.labelStartTimeBase.Name = "labelStartTimeBase";
			this.labelStartTimeBase.Size = new System.Drawing.Size(58, 13);
			this.labelStartTimeBase.TabIndex = 0;
			this.labelStartTimeBase.Text = "*Start &time:";
			// 
			// UCtrlBaseSchedMonth
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_grpMonthlySet);
			this.Name = "UCtrlBaseSchedMonth";
			this.Size = new System.Drawing.Size(328, 170);
			this.Load += new System.EventHandler(this.UCtrlBaseSchedMonth_Load);
			this.m_grpMonthlySet.ResumeLayout(false);
			this.m_grpMonthlySet.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		public UCtrlBaseSchedMonth()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_lblDaysOfMonth.Text = StringTable.GetString	("LABEL_SCHEDULEPAGEFULLMONTHLY_DAYSOFTHEMONTH");

			labelStartTimeBase.Text =	StringTable.GetString("MSG_START_TIME");

			// Add the "last day of the month" entry
			checkedListBoxDaysOfTheMonth.Items.Add(StringTable.GetString("SCHEDULE_DAYS_OF_MONTH_LAST"));
			
			for(int i = 1; i < 32; i++)
			{
				checkedListBoxDaysOfTheMonth.Items.Add(StringTable.GetString("SCHEDULE_DAYS_OF_MONTH_" + i));
			}

			// Set the default value of start time
			dateTimePickerStartTimeBase.Value = new System.DateTime( System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 22, 0, 0);

			// Set the localized time format
			dateTimePickerStartTimeBase.CustomFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern;

			//Label/Control pair alignment
			ControlAligner Aligner = new ControlAligner();
			Aligner.Padding = 7;
			Aligner.AddControls(labelStartTimeBase, m_lblDaysOfMonth);
			Aligner.AddControls(dateTimePickerStartTimeBase, checkedListBoxDaysOfTheMonth);
			Aligner.LayoutColumn2(false);
		}

		public void SetStartTimeForBaseOnly()
		{
			// In an unconnected mode we have to set the scheduling time for the
			// server actions based on the local machine's current time.
			DateTime dtNow = DateTime.Now.AddMinutes(5);

			// Zero out seconds.
			dtNow = dtNow.AddSeconds(60-dtNow.Second);
			dateTimePickerStartTimeBase.Value = dtNow;
		}

 		// Copy server task schedule information to this base class
		public override bool GetTaskProperties(ref VProScheduler.Task task)
		{
			// List item i (day i) maps to repeat day i-1, so day 1 is 0 and day 31 is 30.
			for(int i = 1; i < 32; i++)
			{
				if (checkedListBoxDaysOfTheMonth.GetItemChecked(i))
					((IPQTask)task).AddRepeatDay((Int16)(i - 1));
			}
			// "Last day" is stored as repeat day 31, one past the final calendar day.
			if (checkedListBoxDaysOfTheMonth.GetItemChecked(0))
			{
				((IPQTask)task).AddRepeatDay(31);
			}

			((IPQTask)task).StartDateTime = dateTimePickerStartTimeBase.Value.ToUniversalTime();
			((IPQTask)task).RepeatInterval = eINTERVAL.eINTERVAL_MONTHLY;

			// The task is filled in even when no day is checked; only the return value reports
			// that nothing was selected.
			if (checkedListBoxDaysOfTheMonth.CheckedItems.Count >0 )
				return true;
			else
				return false;
		}


		public bool AnyDaysSelected()
		{
			if (checkedListBoxDaysOfTheMonth.CheckedItems.Count >0 )
				return true;
			else
				return false;
		}

		public override void SetTaskProperties(VProScheduler.Task task)
		{
			uint nDayMask = 0;

			// Get day repeat mask
			try
			{
				//casting to the IPQTask2 type will fail if task is a basic VProScheduler.Task
				IPQTask2 pQTask2 = (IPQTask2)task;
				if (pQTask2 != null)
				{
					nDayMask = (uint) pQTask2.RepeatOnDays;
				}
			}
			catch (Exception)
			{
				//we couldn't cast task to the IPQTask2 interface type,
				//as we had a non-CTO ID, so just use the base IPQTask methodology to
				//get the custom script schedule.
				if (task != null)
					nDayMask = (uint) ((IPQTask)task).RepeatOn;
			}


			// Bit n of the mask sets list item n+1, the reverse of GetTaskProperties. Bit 31 is
			// the "last day" item.
			for(int nDay=0; nDay<31; nDay++)
			{
				if (((nDayMask >> nDay) & 1) != 0)
					checkedListBoxDaysOfTheMonth.SetItemChecked(nDay + 1, true);
				else
					checkedListBoxDaysOfTheMonth.SetItemChecked(nDay + 1, false);
	
			}
			if (((nDayMask >> 31) & 1) != 0)
				checkedListBoxDaysOfTheMonth.SetItemChecked(0, true);
			else
				checkedListBoxDaysOfTheMonth.SetItemChecked(0, false);

			// With a null task every day is unchecked and the start time keeps its current value.
			if (task != null)
				dateTimePickerStartTimeBase.Value = ((IPQTask)task).StartDateTime.ToLocalTime();
		}

		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;

				// Only direct children are changed, and here that is just the group box.
				foreach(System.Windows.Forms.Control control in Controls)
				{
					control.Enabled = value;
				}
			}
		}

		public new void OnChanged(object sender, System.EventArgs e)
		{
			base.OnChanged(sender, e);
		}

		/// <summary>
		/// Set by ItemCheck and cleared on idle, so several checks between idle periods raise
		/// OnChanged only once.
		/// </summary>
		bool m_bChanged;//note: the event is fired during initial population, this is a hack, (see Application_Idle)
		private void checkedListBoxDaysOfTheMonth_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			m_bChanged = true;
		}

		private void UCtrlBaseSchedMonth_Load(object sender, System.EventArgs e)
		{
			// The handler is added once per control and removed in Dispose.
			Application.Idle -= new EventHandler(Application_Idle);
			Application.Idle += new EventHandler(Application_Idle);
		}	

		private void Application_Idle(object sender, EventArgs e)
		{
			//hack:the event is fired during initial population which we can't control,
			//we instead use this event to check our bool flag and fire the actual onchanged event,
			//now the event is only fired when the list is really changed.
			if(m_bChanged)
			{
				m_bChanged = false;
				OnChanged(sender, e);
			}
		}
	}
}
