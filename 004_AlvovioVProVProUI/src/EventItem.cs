/*
 * Wraps an event log record as a list view row: assigning Event copies the record's type, message,
 * local time and source into fields and then calls ShowProperties, which rebuilds the row's
 * columns and picks its icon from the type. EventItemComparer sorts these rows by column. It
 * compares the type column by its displayed text and the date column by the stored time, and
 * reverses the order when Ascending is false.
 */
using System;
using System.Windows.Forms; 
using Alvovio.Resources;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	public class EventItem : ListViewItem
	{
		/// <summary>
		/// Sub-item positions: ShowProperties inserts the columns at these indexes and
		/// EventItemComparer switches on them, so the two must stay in step.
		/// </summary>
		public const int COLUMN_TYPE = 0;
		public const int COLUMN_DATETIME = 1;

		private IEventLogRecord m_Event;
		private VProObj.eEVENTLOG_TYPE m_EntryType = VProObj.eEVENTLOG_TYPE.INFO;
		private string m_Message;
		private DateTime m_TimeGenerated = DateTime.MinValue;
		private string m_Source;

		public EventItem()
		{
		}

		public EventItem( IEventLogRecord ev )
		{
			Event = ev;
		}

		public IEventLogRecord Event
		{
			get
			{
				return m_Event;
			}
			set
			{
				m_Event = value;

				// The record must not be null, because its members are read right after it is
				// stored.
				EntryType = m_Event.Type;
				Message = m_Event.Message;
				// Converted to local time, so both the shown date text and the date sort use the
				// user's clock.
				TimeGenerated = m_Event.TimeGenerated.ToLocalTime();
				Source = m_Event.Source;

				ShowProperties();
			}
		}

		public VProObj.eEVENTLOG_TYPE EntryType
		{
			get
			{
				return m_EntryType;
			}
			set
			{
				m_EntryType = value;
			}
		}

		public string Message
		{
			get
			{
				return m_Message;
			}
			set
			{
				m_Message = value;
			}
		}

		public DateTime TimeGenerated
		{
			get
			{
				return m_TimeGenerated;
			}
			set
			{
				m_TimeGenerated = value;
			}
		}

		public string Source
		{
			get
			{
				return m_Source;
			}
			set
			{
				m_Source = value;
			}
		}

		public void ShowProperties()
		{
			try
			{
				// Clearing first means repeated calls rebuild the two columns rather than adding
				// more.
				SubItems.Clear();

				string entryTypeStr;
				switch ( m_EntryType )
				{
					case VProObj.eEVENTLOG_TYPE.ERROR:
						entryTypeStr = StringTable.GetString( "TITLE_ERROR" );
						ImageIndex = ImageService.GetImageIndex( ImageService.Image16.EVENTLOG_ERROR );
						break;

					case VProObj.eEVENTLOG_TYPE.WARNING:
						entryTypeStr = StringTable.GetString( "TITLE_WARNING" );
						ImageIndex = ImageService.GetImageIndex( ImageService.Image16.EVENTLOG_WARNING );
						break;

					// Any type other than ERROR or WARNING, including INFO, is shown as
					// information.
					default:
						entryTypeStr = StringTable.GetString( "TITLE_INFORMATION" );
						ImageIndex = ImageService.GetImageIndex( ImageService.Image16.EVENTLOG_INFO );
						break;
				}

				SubItems.Insert( COLUMN_TYPE, new ListViewSubItem( this, entryTypeStr ) );
				// The "g" format gives the short date and short time of the current culture.
				SubItems.Insert( COLUMN_DATETIME, new ListViewSubItem( this, m_TimeGenerated.ToString( "g" ) ));
			}
			catch( Exception e )
			{
				// Errors are reported to the user rather than rethrown, so the row keeps whatever
				// columns were built before the failure.
				Result res = new Result( "ERR_EVENT_PROPERTIES" );
				VProUtils.ShowErrorMessage( ListView.Handle, StringTable.GetString( "TITLE_ERROR" ), res, e.Message, VProUtils.MessageFlags.Error ); 
			}
		}
	}

	#region EventItemComparer
	public class EventItemComparer : System.Collections.IComparer
	{
		public int Column;
		public bool Ascending;	

		public EventItemComparer( int nColumn, bool bAscending )
		{
			Column = nColumn;
			Ascending = bAscending;
		}

		int System.Collections.IComparer.Compare( Object x, Object y )
		{
			// A null x sorts before y, and a null y after a non-null x.
			if ( x == null )
				return -1;

			if ( y == null )
				return 1;

			int result = 0;

			// Objects that are not both EventItems, and columns other than the two known ones,
			// compare as equal (0).
			if ( x is EventItem && y is EventItem )
			{
				try
				{
					switch ( Column )
					{
						case EventItem.COLUMN_TYPE:
							// String.CompareTo is culture-sensitive, so the type order follows the
							// displayed titles in the current culture.
							result = ( (ListViewItem)x ).SubItems[Column].Text.CompareTo( ((ListViewItem)y ).SubItems[Column].Text );
							break;

						case EventItem.COLUMN_DATETIME:
							// Dates are compared as DateTime values, not as their "g" text, which
							// would order wrongly across months or years.
							result = ((EventItem)x).TimeGenerated.CompareTo( ((EventItem)y ).TimeGenerated );
							break;
					}
					
					// Invert the sort unless ascending was specified.
					if ( !Ascending )
						result *= -1;	// Invert sort
				}
				catch ( Exception )
				{
					// Ignore and return the default value.
					result = 0;
				}
			}

			return result;
		}
	}
	#endregion 
}
