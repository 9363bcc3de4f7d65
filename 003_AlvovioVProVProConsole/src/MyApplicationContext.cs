using System;
using System.Windows.Forms;

namespace Alvovio.VPro.VProConsole
{
	/// <summary>
	/// Runs the first form of a command-line start as the application's main form; the message
	/// loop ends when that form closes.
	/// </summary>
	public class MyApplicationContext : ApplicationContext
	{
		public MyApplicationContext( Form form ) : base( form )
		{
		}
	}
}
