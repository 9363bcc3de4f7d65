/*
 * Builds the copy volume wizard around one copy job, which every page except the welcome page
 * receives, so they all read and fill the same job. The pages run in order: welcome, source,
 * destination, options and finish. F1 opens a help topic, and a failure while building pages is
 * shown as an error message instead of escaping the constructor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;
using VProAuto;


namespace Alvovio.VPro.VProUI
{
	public class WizardCopyVolume : VProWizard
	{
		private System.ComponentModel.IContainer components = null;

		//local references
		private VProObj.CopyJob copyJob;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// WizardCopyVolume
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(246)), ((System.Byte)(218)));
			this.ClientSize = new System.Drawing.Size(632, 480);
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(500, 450);
			this.Name = "WizardCopyVolume";
			this.Text = "LABEL_COPYVOLUME_TITLE";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnWizardCopyVolumeKeyDown);
			this.ResumeLayout(false);
		}
		#endregion
		
		[DllImport("Shell32", CharSet = CharSet.Auto)]
		internal static extern int ExtractIconEx([MarshalAs(UnmanagedType.LPTStr)] 
												 string lpszFile, int nIconIndex,
												 IntPtr[] phIconLarge, IntPtr[] phIconSmall,
												 int nIcons);

		/// <summary>
		/// The title is reloaded from the string table, replacing the key the designer code sets as
		/// placeholder text.
		/// </summary>
		public WizardCopyVolume( VProConnection vProConn, VProObj.CopyJob cpyJob ) : base( vProConn )
		{
			InitializeComponent();
			this.Text = Resources.StringTable.GetString( "LABEL_COPYVOLUME_TITLE" );

			VProUtils.SetWizardSidebarIcon( this );

			copyJob = cpyJob;

			try
			{
				ArrayList pages = new ArrayList();
				pages.Add( new WizPageCopyWelcome());
				pages.Add( new WizPageCopySource( vProConn, copyJob ) );
				pages.Add( new WizPageCopyDestination( vProConn, copyJob ) );
				pages.Add( new WizPageCopyOptions( vProConn, copyJob ) );
				pages.Add( new WizPageCopyFinish( vProConn, copyJob ) );

				// ToArray with ClassicWizardPage as element type needs every page to derive from
				// it; otherwise it throws, the catch shows the error and WizardPages is not
				// assigned.
				WizardPages = (RandomAccessOrWizardBasePage[]) (ClassicWizardPage[]) pages.ToArray( 
					typeof(ClassicWizardPage) );
			}
			catch ( Exception e )
			{
				Result result = new Result("ERR_CANT_DISPLAY_WIZARD");
				VProUtils.ShowErrorMessage( this.Handle, this.Text, result, e.Message, VProUtils.MessageFlags.Error );
			}
		}

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
        }

		/// <summary>
		/// KeyPreview is set in InitializeComponent, so F1 reaches this handler whichever control
		/// has focus; any error while opening help is shown in an alert.
		/// </summary>
		private void OnWizardCopyVolumeKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if ( e.KeyCode.Equals(System.Windows.Forms.Keys.F1) )
				{
					ProtectorUtils.DisplayHelp( "tmm_CopyDriveOptions.htm" );
				}
			}
			catch ( Exception ex )
			{
				AlertDialog.Show(ex.ToString());
			}
		}

        //used to invoke backgound thread work
        public delegate void DoCopyJobDelegate(object CopyJob);
	}
}
