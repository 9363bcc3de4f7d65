using System;
using System.Threading;
using Alvovio.VPro.VProUI;

namespace Alvovio.VPro.VProConsole
{
	/// <summary>
	/// Signals the named startup event, telling a waiting setup or tray program that the console
	/// has started its first run.
	/// </summary>
	public class StartupEvent
	{
		private const string STARTUP_EVENT_NAME = "Alvovio.VPro.VProConsole.StartupEvent";

		// Kept open for the life of the process, so a program that opens the event later still
		// finds it signalled.
		private static EventWaitHandle s_StartupEvent = null;

		public void FireStartupEvent()
		{
			try {
				if ( s_StartupEvent == null ) {
					s_StartupEvent = new EventWaitHandle( false, EventResetMode.ManualReset, STARTUP_EVENT_NAME );
				}
				s_StartupEvent.Set();
			} catch ( Exception ex ) {
				ProtectorUtils.OutputDebugInfo( "StartupEvent.FireStartupEvent exception: " + ex.Message );
			}
		}
	}
}
