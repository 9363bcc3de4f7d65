using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// UCtrlDateTimePickerEx
	/// Allows Opening of the Date Model by Clicking the Button.
	/// The model does not show if the Date In the Picker Lies Outside the Range of InValid Dates.
	/// The Event is raised When We Move to a Valid Date or Change The Valid Date Range
	/// When We Move to a Valid Date.
	/// </summary>
	public class UCtrlDateTimePickerEx : System.Windows.Forms.DateTimePicker
	{
		/// <summary>
		/// Clicks in the rightmost 20 pixels of the picker open this control's own calendar instead
		/// of the native one.
		/// </summary>
		private const int WM_LBUTTONDOWN = 0x201; 
		private System.Windows.Forms.MonthCalendar calendar;

		/// <summary>
		/// Backing delegate for DateSelected; raised after every calendar date change, even when
		/// copying the date into Value failed.
		/// </summary>
		private EventHandler bc;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Raise the Event when We Select the Current Date.
		/// </summary>
		public event EventHandler DateSelected
		{
			add
			{
				bc =(EventHandler)System.Delegate.Combine(bc,value);
			}
			remove
			{
				bc =(EventHandler)System.Delegate.Remove(bc, value);
			}
		}
	
		/// <summary>
		/// Gets the Calendar 
		/// </summary>
		[Browsable(false)]
		public MonthCalendar Calendar
		{
			get 
			{
				return calendar;
			}
		}

		/// <summary>
		///  Regulates the Dates, BoldedDates For this Calendar. 
		/// </summary>
		public DateTime[]  BoldDates
		{
			get
			{
				return Calendar.BoldedDates;
			}
			set
			{
				Calendar.BoldedDates = value;
			}
		}
		/// <summary>
		/// Constructor Creates the Calendar and attaches Events
		/// </summary>
		public UCtrlDateTimePickerEx()
		{
			InitializeComponent();
			// The calendar is created here but only added to the parent on the first drop-down.
			calendar = new System.Windows.Forms.MonthCalendar();
			calendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.DateSelectedHandler);
			Calendar.Leave += new EventHandler(this.Calendar_LostFocus);
			this.LocationChanged += new EventHandler(this.UCtrlDateTimePickerEx_LocationChanged);
			this.ParentChanged += new EventHandler(this.UCtrlDateTimePickerEx_ParentChanged);
			Calendar.DateChanged += new DateRangeEventHandler(this.Calendar_DateChanged);
			ValueChanged +=new EventHandler(this.UCtrlDateTimePickerEx_ValueChanged);
		}
		//functions taken from win32 macros to get the Low Word and the High Word.
		private int LoWord(int val)
		{
			// For a click at x=30, y=5, LParam is 0x0005001E: LoWord gives 30, HiWord gives 5.
			return val & 0xFFFF ;
		}

		private int HiWord(int val)
		{
			return (val >> 16) & 0xFFFF;
		}
		/// <summary>
		/// Handlers to Hide the Control Everytime there is a Change
		/// </summary>
		/// <param name="sender"> The Calender Control </param>
		/// <param name="e">Event Args for Date Selected</param>
		private void DateSelectedHandler(Object sender,System.Windows.Forms.DateRangeEventArgs e)
		{
			Calendar.Visible = false;
		}

		private void Calendar_LostFocus(Object sender,System.EventArgs e)
		{
			Calendar.Visible = false;
		}

		private void Calendar_DateChanged(Object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			try
			{
				// Setting Value throws when the date is outside MinDate/MaxDate; the error is
				// swallowed and the event still fires.
				Value = e.Start;
			}
			catch
			{
				// if we click on the date less than the range then the 
				//setting will fail since the users tries to set nondate from date.
			}
			if(bc != null)
			{
				bc(sender,e);
			}
		}

		private void UCtrlDateTimePickerEx_ParentChanged(System.Object sender,System.EventArgs e)
		{
			if(this.Parent != null)
			{
				// Clicking the parent hides the calendar, acting as a lost-focus close.
				this.Parent.Click +=new EventHandler(Calendar_LostFocus);//events are added in deisgn mode.
			}
		}

		private void UCtrlDateTimePickerEx_ValueChanged(System.Object sender,System.EventArgs e)
		{
			// Keeps the calendar in step when Value changes from code or typing.
			Calendar.SetDate(Value);
		}

		/// <summary>
		/// Move it according to the Controls X Position,
		/// We are Not changing the Position in Y Because it is exactly d left to the Contro.
		/// </summary>
		private void UCtrlDateTimePickerEx_LocationChanged(System.Object sender,System.EventArgs e)
		{
			// Only the horizontal position is tracked here; the vertical position is set when the
			// calendar drops down.
			if(DropDownAlign == LeftRightAlignment.Left)
				calendar.Left = this.Left;
			else
				calendar.Left = this.Right - calendar.Width;
		}

		/// <summary>
		/// When Button Clicked Show the Calendar.
		/// </summary>
		/// <param name="m"></param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
		protected override void WndProc(ref Message m)
		{
			if (m.Msg ==WM_LBUTTONDOWN)
			{
				Int32 xPos = LoWord(m.LParam.ToInt32()); 
				Int32 yPos= HiWord(m.LParam.ToInt32()); 
				// Clicks left of the button region go to the native picker so text editing keeps
				// working.
				if( xPos < this.Width - 20)//has to be hardcoded cuz don't know how we can cal the button position otherwise.
				{
					base.WndProc(ref m);
					return;
				}
				DropDownCalendar();
				return;
			}
			base.WndProc(ref m);
		}
			
		/// <summary>
		/// Make your Changes to the Calendar Here
		/// Occurs Once when control is added to Parent.
		/// </summary>
		private void DropDownCalendar()
		{
			Calendar.Font = CalendarFont;
			CalendarForeColor = CalendarForeColor;
			Calendar.BackColor = CalendarMonthBackground;
			Calendar.TitleBackColor = CalendarTitleBackColor;
			Calendar.TitleForeColor = CalendarTitleForeColor;
			Calendar.TrailingForeColor = CalendarTrailingForeColor;
			// Added once; later drop-downs reuse the same calendar control.
			if(this.Parent != null && Calendar.Parent == null)
			{
				this.Parent.Controls.Add(Calendar);
				int pos = this.Parent.Controls.IndexOf(this);
				// set the calendar child index exactly after the control so that
				// it shows directly under this, otherwise it hides the control
				this.Parent.Controls.SetChildIndex(Calendar,pos+1);
			}
			
			if(DropDownAlign == LeftRightAlignment.Left)
				Calendar.Location	= new System.Drawing.Point(this.Left,	this.Top + this.Height);
			else
				Calendar.Location	= new System.Drawing.Point(this.Right - calendar.Width,	this.Top + this.Height);
			// The calendar is synced to Value before showing so it opens on the current date.
			Calendar.SetDate(Value);
			Calendar.Visible	= true;
			Calendar.Focus();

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
			this.components = new System.ComponentModel.Container();
		}
		#endregion

	}
}
