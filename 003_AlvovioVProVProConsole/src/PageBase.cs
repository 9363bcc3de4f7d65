using System;
using System.Windows.Forms;
using Alvovio.VPro.VProUI;

namespace Alvovio.VPro.VProConsole
{
	/// <summary>
	/// Base of the console's pages. A page is a borderless form placed inside the main window's
	/// page holder; MainForm shows one page at a time and passes it the connection and the
	/// volume and job change notifications.
	/// </summary>
	public class PageBase : System.Windows.Forms.Form
	{
		protected VProConnection m_Connection;

		public PageBase( Control container, VProConnection vProConn )
		{
			m_Connection = vProConn;

			this.TopLevel = false;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Dock = DockStyle.Fill;
			container.Controls.Add( this );
		}

		/// <summary>
		/// Connection of the page; pages override the setter to pass it on to their panes.
		/// </summary>
		public virtual VProConnection Connection
		{
			get
			{
				return m_Connection;
			}
			set
			{
				m_Connection = value;
			}
		}

		/// <summary>
		/// notification of when volumes collection has changed
		/// </summary>
		public virtual void VolumesChanged()
		{
		}

		/// <summary>
		/// notification of when jobs collection has changed
		/// </summary>
		public virtual void JobsChanged()
		{
		}

		/// <summary>
		/// Verify connection and if still not connected, don't launch the wizard.
		/// </summary>
		protected bool ValidateConnection()
		{
			if ( m_Connection != null ) {
				this.Cursor = Cursors.WaitCursor;

				m_Connection.ValidateConnection();

				this.Cursor = Cursors.Default;

				return m_Connection.IsConnected;
			}
			return false;
		}
	}
}
