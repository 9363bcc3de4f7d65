/*
 * Lets the user set the time between backups and how many backups run per day, and shows when the
 * day's last backup will run. The embedded TimeBetweenBackupsPicker does the schedule arithmetic.
 * This control feeds it the start time and the chosen count, and reads back its limits and last
 * run time. Setting StartTime or changing the interval clamps the count to what fits in a day and
 * then refreshes the label. Changing the count pushes it into the picker and refreshes only the
 * label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for UCtrlDailyBackupSchedule.
	/// </summary>
	public class UCtrlDailyBackupSchedule : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label timeBetweenBackupsLabel;
		
		private System.Windows.Forms.Label numberBackupsPerDayLabel;
		
		private DateTime startTime;
  		
		private String lastBackupTimeFormatString;

		/// <summary>
		/// The setter only stores the format, so the label shows it at the next start, interval or
		/// count change; the format needs a {0} slot for the time.
		/// </summary>
		public String LocalizedString_LastBackupTimeFormatString
		{
			get
			{
				return lastBackupTimeFormatString;
			}
			
			set
			{
				lastBackupTimeFormatString = value;
			}
		}

		public String LocalizedString_TimeBetweenBackupsLabelText
		{
			get
			{
				return this.timeBetweenBackupsLabel.Text ;
			}
			
			set
			{
				this.timeBetweenBackupsLabel.Text = value;
			}
		}

		public String LocalizedString_NumberBackupsPerDayLabelText
		{
			get
			{
				return this.numberBackupsPerDayLabel.Text ;
			}
			
			set
			{
				this.numberBackupsPerDayLabel.Text = value;
			}
		}
		
		public String LocalizedString_HoursText
		{
			get
			{
				return this.timeBetweenBackupsPicker.LocalizedHoursText ;
			}
			
			set
			{
				this.timeBetweenBackupsPicker.LocalizedHoursText = value;
			}
		}

		public String LocalizedString_MinutesText
		{
			get
			{
				return this.timeBetweenBackupsPicker.LocalizedMinutesText ;
			}
			
			set
			{
				this.timeBetweenBackupsPicker.LocalizedMinutesText = value;
			}
		}

		public DateTime StartTime
		{
			get
			{
				return startTime;
			}
			set
			{
				// The picker must hold the new start before the count limits and the last run time
				// are read back from it.
				startTime = value;
				this.timeBetweenBackupsPicker.StartTime = startTime;
				UpdateNumberBackups(); 
				UpdateLastBackupTime();
			}
		}
		
		public int NumberBackupsToRunPerDay
		{
			get
			{
				return timeBetweenBackupsPicker.NumberBackupsToRunPerDay ;
			}
		}
		
		public DateTime LastBackupTime
		{
			get
			{
				return timeBetweenBackupsPicker.LastBackupRunTime ;
			}
		}
		
		public TimeSpan TimeBetweenBackups
		{
			get
			{
				return timeBetweenBackupsPicker.TimeBetweenBackups ;
			}
		}
				
		#region Controls
		private Alvovio.VPro.VProUI.TimeBetweenBackupsPicker timeBetweenBackupsPicker;
		private System.Windows.Forms.Label lastBackupOfDayLabel;
		private System.Windows.Forms.NumericUpDown numberBackupsPerDayPicker;
		#endregion

		#region Constructor/Destructor
		public UCtrlDailyBackupSchedule()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Must be set before StartTime below, because that setter formats the label with this
			// string.
			this.lastBackupTimeFormatString = "*Last backup will be run at {0}";
			
			DateTime currentDate = DateTime.Now;
			
			// Defaults the start to 19:00 today. The handlers are attached afterwards, so this
			// first refresh runs only through the setter's direct calls.
			this.StartTime = new DateTime(currentDate.Year,
					currentDate.Month,
					currentDate.Day,
					19,0,0);

			this.timeBetweenBackupsPicker.TimeBetweenChanged += new EventHandler(
				timeBetweenBackupsPicker_TimeBetweenChanged);
			
			this.numberBackupsPerDayPicker.ValueChanged += new EventHandler(
				numberBackupsPerDayPicker_ValueChanged);
				
		}
		#endregion
		
		#region Event handling
		private void timeBetweenBackupsPicker_TimeBetweenChanged(object sender, 
													EventArgs e)
		{
			UpdateNumberBackups();
			UpdateLastBackupTime();
		}
		
		private void numberBackupsPerDayPicker_ValueChanged(object sender, 
													EventArgs e)
		{
			// The control's Minimum of 1 keeps this count at least 1.
			this.timeBetweenBackupsPicker.NumberBackupsToRunPerDay = 
				(int)this.numberBackupsPerDayPicker.Value;
			
			UpdateLastBackupTime();
		}
		
		#endregion
		
		#region Helper functions
		private void UpdateNumberBackups()
		{
			int maxPossiblePoints = 
				this.timeBetweenBackupsPicker.MaximumPossiblePoints;
			
			// The picker's overall limit caps the control, and it is assigned only when it
			// differs.
			if ( this.numberBackupsPerDayPicker.Maximum != maxPossiblePoints )
			{
				this.numberBackupsPerDayPicker.Maximum = maxPossiblePoints;
			}
			
			int maxPointsPerDay =
				this.timeBetweenBackupsPicker.CalculateMaximumNumberOfPointsPerDay();
			
			// Clamps the count to the daily limit. For example, with a limit of 4 and 6 selected,
			// the value becomes 4, while a limit of 0 leaves the value alone. Setting Value raises
			// ValueChanged, which pushes the count into the picker and refreshes the label.
			if( maxPointsPerDay < (int)this.numberBackupsPerDayPicker.Value &&
				maxPointsPerDay > 0)
			{
				this.numberBackupsPerDayPicker.Value = maxPointsPerDay;
			}
		}
		
		private void UpdateLastBackupTime()
		{
			// The time part follows the current culture's short time pattern.
			lastBackupOfDayLabel.Text = String.Format(lastBackupTimeFormatString,
				this.timeBetweenBackupsPicker.LastBackupRunTime.ToShortTimeString());
		}
		
		#endregion
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose, not during finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.timeBetweenBackupsLabel = new System.Windows.Forms.Label();
			this.timeBetweenBackupsPicker = new Alvovio.VPro.VProUI.TimeBetweenBackupsPicker();
			this.numberBackupsPerDayLabel = new System.Windows.Forms.Label();
			this.numberBackupsPerDayPicker = new System.Windows.Forms.NumericUpDown();
			this.lastBackupOfDayLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numberBackupsPerDayPicker)).BeginInit();
			this.SuspendLayout();
			// 
			// timeBetweenBackupsLabel
			// 
			this.timeBetweenBackupsLabel.AutoSize = true;
			this.timeBetweenBackupsLabel.Location = new System.Drawing.Point(3, 4);
			this.timeBetweenBackupsLabel.Name = "timeBetweenBackupsLabel";
			this.timeBetweenBackupsLabel.Size = new System.Drawing.Size(125, 13);
			this.timeBetweenBackupsLabel.TabIndex = 0;
			this.timeBetweenBackupsLabel.Text = "*Time &between backups:";
			// 
			// timeBetweenBackupsPicker
			// 
			this.timeBetweenBackupsPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.timeBetweenBackupsPicker.LocalizedHoursText = "*hours";
			this.timeBetweenBackupsPicker.LocalizedMinutesText = "*minutes";
			this.timeBetweenBackupsPicker.Location = new System.Drawing.Point(179, 0);
			this.timeBetweenBackupsPicker.MaximumSize = new System.Drawing.Size(1029, 21);
			this.timeBetweenBackupsPicker.MinimumSize = new System.Drawing.Size(85, 21);
			this.timeBetweenBackupsPicker.Name = "timeBetweenBackupsPicker";
			this.timeBetweenBackupsPicker.NumberBackupsToRunPerDay = 1;
			this.timeBetweenBackupsPicker.Size = new System.Drawing.Size(121, 21);
			this.timeBetweenBackupsPicker.StartTime = new System.DateTime(2006, 2, 9, 14, 59, 50, 242);
			this.timeBetweenBackupsPicker.TabIndex = 1;
			this.timeBetweenBackupsPicker.TimeBetweenBackups = System.TimeSpan.Parse("01:00:00");
			// 
			// numberBackupsPerDayLabel
			// 
			this.numberBackupsPerDayLabel.AutoSize = true;
			this.numberBackupsPerDayLabel.Location = new System.Drawing.Point(3, 31);
			this.numberBackupsPerDayLabel.Name = "numberBackupsPerDayLabel";
			this.numberBackupsPerDayLabel.Size = new System.Drawing.Size(112, 13);
			this.numberBackupsPerDayLabel.TabIndex = 2;
			this.numberBackupsPerDayLabel.Text = "*Backups run &per day:";
			// 
			// numberBackupsPerDayPicker
			// 
			this.numberBackupsPerDayPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numberBackupsPerDayPicker.Location = new System.Drawing.Point(180, 27);
			this.numberBackupsPerDayPicker.Minimum = new decimal(new int[] {
																			   1,
																			   0,
																			   0,
																			   0});
			this.numberBackupsPerDayPicker.Name = "numberBackupsPerDayPicker";
			this.numberBackupsPerDayPicker.Size = new System.Drawing.Size(120, 20);
			this.numberBackupsPerDayPicker.TabIndex = 3;
			this.numberBackupsPerDayPicker.Value = new decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 0});
			// 
			// lastBackupOfDayLabel
			// 
			this.lastBackupOfDayLabel.AutoSize = true;
			this.lastBackupOfDayLabel.Location = new System.Drawing.Point(3, 57);
			this.lastBackupOfDayLabel.Name = "lastBackupOfDayLabel";
			this.lastBackupOfDayLabel.Size = new System.Drawing.Size(149, 13);
			this.lastBackupOfDayLabel.TabIndex = 4;
			this.lastBackupOfDayLabel.Text = "*Last backup will be run at {0}";
			// 
			// UCtrlDailyBackupSchedule
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.lastBackupOfDayLabel);
			this.Controls.Add(this.numberBackupsPerDayPicker);
			this.Controls.Add(this.numberBackupsPerDayLabel);
			this.Controls.Add(this.timeBetweenBackupsPicker);
			this.Controls.Add(this.timeBetweenBackupsLabel);
			this.Name = "UCtrlDailyBackupSchedule";
			this.Size = new System.Drawing.Size(300, 75);
			((System.ComponentModel.ISupportInitialize)(this.numberBackupsPerDayPicker)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
} 
