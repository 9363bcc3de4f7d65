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

		public MyApplicationContext( Form form )
		{
			m_Form = form;
			Application.Idle += new EventHandler( this.OnFirstIdle );
		}

		private void OnFirstIdle( object sender, EventArgs e )
		{
			Application.Idle -= new EventHandler( this.OnFirstIdle );
			m_Form.ShowDialog();
			ExitThread();
		}
	}
}
