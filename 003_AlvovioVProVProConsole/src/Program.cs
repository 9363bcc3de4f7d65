using System;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using Alvovio.VPro.VProUI;

namespace Alvovio.VPro.VProConsole
{
	/// <summary>
	/// The console's start: the splash, then the main window, or the screen a command-line switch
	/// names.
	/// </summary>
	public static class Program
	{
		[STAThread]
		static void Main( string[] args )
		{
			Application.EnableVisualStyles();

			// The splash shows unless -NoSplash is given or the General options page stored 0 for
			// "AllowSplash".
			int? allowSplash = VProUtils.GetCurrentUserRegistryInt( "AllowSplash" );
			if ( Array.IndexOf( args, "-NoSplash" ) < 0 && ( allowSplash == null || allowSplash != 0 ) ) {
				SplashScreen.StartUp( Properties.Resources.Splash, null, UIMainUtils.GetProductName() );
			}

			try {
				MainForm mainForm = new MainForm();
				// A switch that opens a screen runs it as the application's main form and closes
				// the console form afterwards; otherwise the console runs here.
				mainForm.Run( args );
				if ( !mainForm.IsDisposed ) {
					Application.Run( mainForm );
				}
			} catch ( MainFormClosingException ) {
				// The first-run configuration wizard was cancelled.
			}
		}
	}
}
