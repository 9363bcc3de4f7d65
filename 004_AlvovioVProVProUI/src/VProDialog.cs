/*
 * Provides a base dialog that ties itself to an optional connection. On load it subscribes to four
 * connection events, then validates the connection and closes at once if it is not connected. On
 * closing it removes the same delegate instances. Agent status events are moved onto the UI thread
 * and probe the agent status; a failure counts as a lost connection, which shows an alert and
 * closes the dialog. The other three events are queued to the UI thread and forwarded to empty
 * virtual hooks that derived dialogs override.
 */
using System;
using System.Windows.Forms;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
	public class VProDialog : BaseDialog
	{
		#region Member Variables
		/// <summary>
		/// May be null; then no events are subscribed and ValidateConnection reports true.
		/// </summary>
		protected VProConnection m_Connection;
		private VProConnection.AgentStatusChangedDelegate AgentStatusChangedDel;
		private VProConnection.ImageJobsChangedDelegate ImageJobsChangedDel;
		private VProConnection.ConvertJobsChangedDelegate ConvertJobsChangedDel;
		private VProConnection.VolumesChangedDelegate VolumesChangedDel;
		/// <summary>
		/// Static, so it is shared by every VProDialog. It stays set while a connection-lost alert
		/// is open, so another dialog failing at the same time returns without showing a second
		/// alert or closing.
		/// </summary>
		static private bool bThreadEntered = false;
		#endregion
		
		#region Constructors
		public VProDialog()
		{
		}

		public VProDialog(VProConnection vProConn)
		:	this()
		{
			m_Connection = vProConn;
		}
		#endregion

	#region public Members

      /// <summary>
      /// When false, a lost connection closes the dialog without showing the alert.
      /// </summary>
      public bool                m_bIsTopmostWindow = true;
      
		public VProConnection Connection
		{
			get { return m_Connection; }
			set { m_Connection = value; }
		}
		#endregion

		#region protected Methods

		/// <summary>
		/// The delegates are kept in fields so OnFormClosing can unsubscribe the exact instances.
		/// When validation fails, base.OnLoad is skipped and the form closes.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if (m_Connection != null)
			{
				AgentStatusChangedDel = new VProConnection.AgentStatusChangedDelegate(this.OnAgentStatusChange);
				m_Connection.AgentStatusChanged += AgentStatusChangedDel;

				ImageJobsChangedDel = new VProConnection.ImageJobsChangedDelegate(this.OnImageJobsChanged);
				m_Connection.ImageJobsChanged += ImageJobsChangedDel;

				ConvertJobsChangedDel = new VProConnection.ConvertJobsChangedDelegate(this.OnConvertJobsChanged);
				m_Connection.ConvertJobsChanged += ConvertJobsChangedDel;

				VolumesChangedDel = new VProConnection.VolumesChangedDelegate(this.OnVolumesChanged);
				m_Connection.VolumesChanged += VolumesChangedDel;

				if (!ValidateConnection())
				{
					this.Close();
					return;
				}
			}
			base.OnLoad(e);
		}

		/// <summary>
		/// Shows a wait cursor while the connection validates, then returns IsConnected as it
		/// stands after validation.
		/// </summary>
		protected bool ValidateConnection()
		{
			if (m_Connection != null)
			{
				this.Cursor = Cursors.WaitCursor;
				m_Connection.ValidateConnection();
				this.Cursor = Cursors.Default;
				return m_Connection.IsConnected;
			}
			else
			{
				return true;
			}
		}
		
		/// <summary>
		/// The null checks cover dialogs whose OnLoad never subscribed, for example when there was
		/// no connection.
		/// </summary>
		protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
		{
			if (m_Connection != null)
			{
				if (AgentStatusChangedDel != null)
				{
					m_Connection.AgentStatusChanged -= AgentStatusChangedDel;
				}
				if (ImageJobsChangedDel != null)
				{
					m_Connection.ImageJobsChanged -= ImageJobsChangedDel;
				}
				if (ConvertJobsChangedDel != null)
				{
					m_Connection.ConvertJobsChanged -= ConvertJobsChangedDel;
				}
				if (VolumesChangedDel != null)
				{
					m_Connection.VolumesChanged -= VolumesChangedDel;
				}
			}
			base.OnFormClosing(e);
		}

		#region Virtual Functions for Derived Dialogs

		protected virtual void AgentStatusChanged(bool bConnected)
		{}

		#endregion
		#endregion

		#region private Event Handlers

		#region Events from VProConnection

		/// <summary>
		/// A call from another thread re-enters this method through Invoke, which waits for the UI
		/// thread, and then returns. Events from any other connection are ignored. Reading
		/// Protector.Status serves as the probe: any exception marks the dialog as disconnected.
		/// The derived hook receives that flag.
		/// </summary>
		private void OnAgentStatusChange(VProConnection vProConn)
		{
			if (vProConn == null)
				return;

			bool bConnected = true;

			try
			{
				// Invoke required in the case the UI is updating from a seperate thread.
				if (this.InvokeRequired)
				{
					this.Invoke(new VProConnection.AgentStatusChangedDelegate(this.OnAgentStatusChange), new object[]{vProConn});
					return;
				}

				if (vProConn != m_Connection)
					return;

				this.Cursor = Cursors.AppStarting;

				VProObj.AgentStatus eStatus = (VProObj.AgentStatus) m_Connection.Protector.Status;
			}
			catch (Exception)
			{
				bConnected = false;

				if (m_bIsTopmostWindow == true)
				{
					if (bThreadEntered == true)
					{
						return;
					}

					bThreadEntered = true;

					AlertDialog.Show(
						Resources.StringTable.GetString("UIM_ERR_CONNECTION_LOST"),
						this.Text,
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk
						);
				}

				this.Close();
				bThreadEntered = false;
			}
			this.Cursor = Cursors.Default;
			this.AgentStatusChanged(bConnected);
		}

		protected virtual void ImageJobsChanged()
		{}

		private void OnImageJobsChanged(VProConnection vProConn)
		{
			// BeginInvoke queues the hook on the UI thread without making the raising thread wait.
			// The same pattern is used for the volumes and convert-job events.
			this.BeginInvoke(new MethodInvoker(this.ImageJobsChanged));
		}
		
		protected virtual void VolumesChanged()
		{}

		private void OnVolumesChanged(VProConnection vProConn)
		{
			this.BeginInvoke(new MethodInvoker(this.VolumesChanged));
		}

		protected virtual void ConvertJobsChanged()
		{}

		private void OnConvertJobsChanged(VProConnection vProConn)
		{
			this.BeginInvoke(new MethodInvoker(this.ConvertJobsChanged));
		}

		#endregion

		#endregion
	}
}
