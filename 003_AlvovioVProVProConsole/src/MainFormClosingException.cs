using System;

namespace Alvovio.VPro.VProConsole
{
	/// <summary>
	/// Thrown out of MainForm's Load when the first-run configuration wizard is cancelled, so the
	/// start ends without running the console.
	/// </summary>
	public class MainFormClosingException : Exception
	{
		public MainFormClosingException()
		{
		}
	}
}
