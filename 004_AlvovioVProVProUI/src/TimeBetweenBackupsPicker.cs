/*
 * A WinForms user control that lets the user pick the interval between backups from a combo box
 * and works out schedule figures from it. Setting StartTime fixes the time left until 23:59 and
 * rebuilds the list: 15, 30 and 45 minute entries plus whole hours below the hours left. Choosing
 * an entry stores TimeBetweenBackups and raises TimeBetweenChanged. Setting the number of backups
 * per day may move the selection to a shorter interval. LastBackupRunTime is recomputed from the
 * start, the interval and the count on every read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
	public class TimeBetweenBackupsPicker : UserControl
	{
		#region ComboBoxObject
		/// <summary>
		/// Pairs a display label with its interval; ToString returns the label, which the combo box
		/// shows for each item.
		/// </summary>
		internal class ComboBoxObject
		{
			private string text;
			private TimeSpan timeSpan;

			public string Text
			{
				get { return text; }
				set { text = value; }
			}
			public TimeSpan TimeSpan
			{
				get { return timeSpan; }
				set { timeSpan = value; }
			}

			public override string ToString()
			{
				return text;
			}

			public ComboBoxObject(string theText, TimeSpan theTimeSpan)
			{
				text = theText;
				timeSpan = theTimeSpan;
			}
		}
		#endregion

		#region Private Vars
		private String localizedMinutesText;
		private String localizedHoursText;
		private DateTime startTime;
		private DateTime lastBackupRunTime;
		private TimeSpan timeBetweenBackups;
		/// <summary>
		/// Hours and minutes from StartTime to 23:59. It is zero until StartTime is first assigned,
		/// so the list starts with only the three minute entries.
		/// </summary>
		private TimeSpan availableTime;
		private int numberBackupsRunPerDay;
		private int maxNumberBackups;
		#endregion

		#region Designer Vars
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ComboBox comboBox;
		#endregion

		#region Events
		public event EventHandler TimeBetweenChanged;

		#endregion

		#region Custom Props/property
		[Description("Gets or sets the localization text for Minutes"), Category("Localization")]
		public string LocalizedMinutesText
		{
			get
			{
				return localizedMinutesText;
			}
			set
			{
				if (localizedMinutesText != value)
				{
					localizedMinutesText = value;
					UpdateComboBoxUI();
				}
			}
		}
		[Category("Localization"), Description("Gets or sets the localization text for Hours")]
		public string LocalizedHoursText
		{
			get
			{
				return localizedHoursText;
			}
			set
			{
				if (localizedHoursText != value)
				{
					localizedHoursText = value;
					UpdateComboBoxUI();
				}
			}
		}
		[Category("Control Data"), Description("Time of day when backups are to begin to be taken")]
		public DateTime StartTime
		{
			get
			{
				return startTime;
			}
			set
			{
				if (startTime != value)
				{
					startTime = value;

					// Seconds are ignored: a start of 08:30 gives 23-8 hours and 59-30 minutes, so
					// 15 h 29 m. The guard compares full DateTime values, so a new date with the
					// same time also reruns this.
					DateTime endOfDay = new DateTime(startTime.Year, startTime.Month, startTime.Day, 23, 59, 59);
					//Resetting the available time and recalculate
					availableTime = new TimeSpan((endOfDay.Hour - startTime.Hour), (endOfDay.Minute - startTime.Minute), 0);

					// Also we need to update the UI to remove any options that are now invalid if
					// the available time between the start and 23:59:59 is less than that option.
					UpdateComboBoxUI();

					// Computed after the rebuild so it uses the selection the rebuild kept.
					maxNumberBackups = CalculateMaximumNumberOfPointsPerDay();
				}
			}
		}
		[Description("Maximum number of recovery points that can be taken from the given start time and the time between backups"), Category("Control Data")]
		public int MaximumPossiblePoints
		{
			get
			{
				int max = 0;
				try
				{
					// Item 0 is always the 15 minute entry, so this counts quarter-hours: 15 h 29
					// m gives 61.93, truncated to 61. An empty list lands in the catch and returns
					// 0.
					TimeSpan minTimeBetween = ((ComboBoxObject)comboBox.Items[0]).TimeSpan;// 15 minute time passed
					max = (int)(availableTime.TotalHours / minTimeBetween.TotalHours);
				}
				catch (Exception)
				{
				}

				return max;
			}
		}

		[Description("Number of backups to be run in a day"), Category("Control Data")]
		public int NumberBackupsToRunPerDay
		{
			get
			{
				return numberBackupsRunPerDay;
			}
			set
			{
				// Values of zero or less throw before anything changes; any accepted value, even
				// an unchanged one, rechecks the selection.
				if (value <= 0)
					throw new ApplicationException("NumberBackupsToRunPerDay must be greater than zero");

				numberBackupsRunPerDay = value;
				UpdateTimeBetweenComboBox();
			}
		}

		[Description("Estimated time when the last backup will be run in a day"), Category("Control Data")]
		public DateTime LastBackupRunTime
		{
			get
			{
				//Will update the value and get the updated value which is calculated based on StartTime, TimeBetweenBackups and available time.
				CalculateLastBackupTime();
				return lastBackupRunTime;
			}
		}

		[Description("Estimated time that will elapse between backups"), Category("Control Data")]
		public TimeSpan TimeBetweenBackups
		{
			get
			{
				return timeBetweenBackups;
			}
			set
			{
				// Only stores the value and refreshes derived figures; it doesn't move the combo
				// selection, and the combo handler assigns it on each selection.
				timeBetweenBackups = value;

				//Calculate Maximum number of Generations
				CalculateMaximumNumberOfPointsPerDay();

				//Calculate the LastBackupTime.
				CalculateLastBackupTime();
			}
		}

		private TimeSpan MaximumTimeBetween
		{
			get
			{
				// Span of the last, longest entry, or zero when the list is empty.
				int index = comboBox.Items.Count - 1;
				if (index > -1)
					return ((ComboBoxObject)comboBox.Items[index]).TimeSpan;

				return new TimeSpan();
			}
		}
		#endregion
		public TimeBetweenBackupsPicker()
		{
			InitializeComponent();
			localizedMinutesText = "*minutes";
			localizedHoursText = "*hours";
			startTime = DateTime.Now;
			lastBackupRunTime = DateTime.Now;
			timeBetweenBackups = new TimeSpan(1, 0, 0);
			numberBackupsRunPerDay = 1;
			maxNumberBackups = -1;
			UpdateComboBoxUI();
			// Hooked after the first fill, so the initial 15 minute selection doesn't overwrite
			// the one-hour default in timeBetweenBackups.
			comboBox.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
		}

		private void UpdateComboBoxUI()
		{
			// The old index is saved because Clear drops the selection. It is restored afterwards,
			// clamped to the new list, so a shortened list falls back to its last entry and a
			// missing selection becomes 0.
			int selectedIndex = comboBox.SelectedIndex;
			string sHourText = String.Empty;
			const string sHour = " {0} {1}";
			const string sHours = "{0} {1}";
			const string sMinutes = "{0} {1}";
			comboBox.Items.Clear();

			comboBox.Items.Add(new ComboBoxObject(String.Format(sMinutes, 15, localizedMinutesText), new TimeSpan(0, 15, 0)));
			comboBox.Items.Add(new ComboBoxObject(String.Format(sMinutes, 30, localizedMinutesText), new TimeSpan(0, 30, 0)));
			comboBox.Items.Add(new ComboBoxObject(String.Format(sMinutes, 45, localizedMinutesText), new TimeSpan(0, 45, 0)));
			int totalHours = availableTime.Hours;

			// Adds hours from 1 up to one less than the hours part of availableTime: 15 h 29 m
			// yields 1 to 14 hours, 17 items in all. Single-digit hours get a leading space.
			for (int hour = 1; hour < totalHours; hour++)
			{
				sHourText = (hour < 10) ? sHour : sHours;
				comboBox.Items.Add(new ComboBoxObject(String.Format(sHourText, hour, localizedHoursText), new TimeSpan(hour, 0, 0)));
			}

			// Reset the selected index if it exists
			if (comboBox.Items.Count - 1 < selectedIndex)
				selectedIndex = comboBox.Items.Count - 1;

			if (selectedIndex < 0)
				selectedIndex = 0;

			// Since Clear left no selection, this raises SelectedIndexChanged, which stores the
			// interval and raises TimeBetweenChanged.
			comboBox.SelectedIndex = selectedIndex;
		}

		private void UpdateTimeBetweenComboBox()
		{
			try
			{
				//Now we need to make sure that we are within the range of time between backups that we can have
				int max = CalculateMaximumNumberOfPointsPerDay();
				// Acts only when the current interval can't fit the requested count; max is -1
				// with no selection, so that case also proceeds.
				if (max < numberBackupsRunPerDay)
				{
					// Picks the longest entry not above an even share of availableTime: 15 h 29 m
					// over 20 backups is about 46 minutes, so 45 minutes is selected. If even 15
					// minutes is too long, the selection stays as it was.
					long timeBetweenTicks = availableTime.Ticks / numberBackupsRunPerDay;
					int index = comboBox.Items.Count - 1;
					for (int i = index; i >= 0; i--)
					{
						TimeSpan item = ((ComboBoxObject)comboBox.Items[i]).TimeSpan;
						if (timeBetweenTicks >= item.Ticks)
						{
							comboBox.SelectedIndex = i;
							break;
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The combo's own sender and args are passed on, so subscribers see the combo box as
			// sender.
			TimeBetweenBackups = ((ComboBoxObject)comboBox.SelectedItem).TimeSpan;

			if (TimeBetweenChanged != null)
			{
				if (TimeBetweenChanged.GetInvocationList().Length > 0)
					TimeBetweenChanged(sender, e);
			}
		}

		private void CalculateLastBackupTime()
		{
			try
			{
				// With one backup a day the last run is the start itself; the result keeps
				// startTime's date.
				lastBackupRunTime = startTime;
				if (numberBackupsRunPerDay > 1)
				{
					// The gap is interval times one less than the count, so 08:00 with 1 hour and
					// 3 backups gives 10:00. Minutes carry into the hour; if the hour sum goes out of
					// range, the DateTime constructor throws and the start time is kept.
					TimeSpan backgap = new TimeSpan(timeBetweenBackups.Ticks * (numberBackupsRunPerDay - 1));
					// Only the Hours and Minutes parts of the gap are used, so whole days in it
					// are dropped and seconds become 0.
					lastBackupRunTime = new DateTime(startTime.Year, startTime.Month, startTime.Day,
						(startTime.Hour + backgap.Hours + (startTime.Minute + backgap.Minutes) / 60), ((startTime.Minute + backgap.Minutes) % 60), 0);
				}
			}

			catch (Exception)
			{
			}
		}

		public int CalculateMaximumNumberOfPointsPerDay()
		{

			int max = -1;
			try
			{
				// Divides by the selected interval, not the shortest: 15 h 29 m with 1 hour gives
				// 15. With no selection, reading the null item throws and -1 is returned.
				TimeSpan minTimeBetween = (((ComboBoxObject)comboBox.SelectedItem).TimeSpan);// minimum time passed
				max = (int)(availableTime.TotalHours / minTimeBetween.TotalHours);
			}
			catch (Exception)
			{
			}

			return max;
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
		/// <summary>
		/// Docks the combo box to fill the control; the minimum and maximum sizes pin the height at
		/// 21 pixels.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// comboBox
			// 
			this.comboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBox.FormattingEnabled = true;
			this.comboBox.Location = new System.Drawing.Point(0, 0);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(121, 21);
			this.comboBox.TabIndex = 2;
			// 
			// TimeBetweenBackupsPicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.comboBox);
			this.MaximumSize = new System.Drawing.Size(1029, 21);
			this.MinimumSize = new System.Drawing.Size(85, 21);
			this.Name = "TimeBetweenBackupsPicker";
			this.Size = new System.Drawing.Size(121, 21);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
