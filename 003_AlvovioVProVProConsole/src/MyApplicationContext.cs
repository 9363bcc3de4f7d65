using System;
using System.Windows.Forms;

namespace Alvovio.VPro.VProConsole
{
	/// <summary>
	/// Runs the first form of a command-line start: once the message loop runs, the form is shown
	/// modal, so a button that only sets DialogResult closes it, and the loop ends when it closes.
	/// </summary>
	public class MyApplicationContext : ApplicationContext
	{
		private Form m_form;

		public MyApplicationContext( Form form )
		{
			m_form = form;
			Application.Idle += new EventHandler( this.OnFirstIdle );
		}

		private void OnFirstIdle( object sender, EventArgs e )
		{
			Application.Idle -= new EventHandler( this.OnFirstIdle );
			// As the main form (set after the loop has started, so the loop does not show it), a
			// form whose window closes with it ends the loop; ExitThread ends it otherwise.
			MainForm = m_form;
			m_form.ShowDialog();
			ExitThread();
		}
	}
}
