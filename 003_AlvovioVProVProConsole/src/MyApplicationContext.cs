using System;
using System.Windows.Forms;

namespace Alvovio.VPro.VProConsole
{
	/// <summary>
	/// Runs the first form of a command-line start as the application's form. The form is shown
	/// as a dialog once the message loop has started, so its OK and Cancel buttons close it as
	/// they do when the console opens it; the loop ends when it closes.
	/// </summary>
	public class MyApplicationContext : ApplicationContext
	{
		private Form m_Form;
		private Timer m_StartTimer;

		public MyApplicationContext( Form form )
		{
			m_Form = form;
			// The timer's first tick comes from the message loop that runs this context.
			m_StartTimer = new Timer();
			m_StartTimer.Interval = 1;
			m_StartTimer.Tick += new EventHandler( this.OnStart );
			m_StartTimer.Start();
		}

		private void OnStart( object sender, EventArgs e )
		{
			m_StartTimer.Stop();
			m_StartTimer.Dispose();
			m_Form.ShowDialog();
			ExitThread();
		}
	}
}
