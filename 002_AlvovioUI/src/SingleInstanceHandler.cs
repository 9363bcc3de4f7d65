using System;
using System.Threading;
using System.Windows.Forms;

namespace Alvovio.UI
{
	/// <summary>
	/// Keeps a window to one instance per name: Signal tells whether an instance already holds
	/// the name (and brings that instance's form to the front); Wait makes the given form that
	/// instance until StopWaiting.
	/// </summary>
	public class SingleInstanceHandler
	{
		private string name;
		private EventWaitHandle signal;
		private Thread waitThread;
		private Form form;
		private volatile bool stopping = false;

		public SingleInstanceHandler(string name)
		{
			this.name = "Alvovio.UI.SingleInstance." + name.Replace('\\', '_');
		}

		/// <summary>
		/// True when another instance holds the name; that instance is asked to come to the front.
		/// False when this one now holds it.
		/// </summary>
		public bool Signal()
		{
			bool createdNew;
			EventWaitHandle handle = new EventWaitHandle(false, EventResetMode.AutoReset, name, out createdNew);
			if (!createdNew)
			{
				handle.Set();
				handle.Close();
				return true;
			}
			signal = handle;
			return false;
		}

		/// <summary>
		/// Until StopWaiting, a Signal from another instance activates form.
		/// </summary>
		public void Wait(Form form)
		{
			if (signal == null)
			{
				return;
			}
			this.form = form;
			waitThread = new Thread(new ThreadStart(WaitForSignal));
			waitThread.IsBackground = true;
			waitThread.Start();
		}

		public void StopWaiting()
		{
			if (signal == null)
			{
				return;
			}
			stopping = true;
			signal.Set();
			if (waitThread != null)
			{
				waitThread.Join(1000);
				waitThread = null;
			}
			signal.Close();
			signal = null;
		}

		private void WaitForSignal()
		{
			while (true)
			{
				signal.WaitOne();
				if (stopping)
				{
					return;
				}
				try
				{
					if (form.IsHandleCreated)
					{
						form.BeginInvoke(new MethodInvoker(ActivateForm));
					}
				}
				catch (InvalidOperationException)
				{
				}
			}
		}

		private void ActivateForm()
		{
			if (form.WindowState == FormWindowState.Minimized)
			{
				form.WindowState = FormWindowState.Normal;
			}
			form.Activate();
		}
	}
}
