using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;

using Alvovio.VPro;
using Alvovio.UI;
using Alvovio.UI.Forms;	

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// For testing only now.
	/// </summary>
	public class DlgBase : BaseDialog
	{
		/// <summary>
		/// This dialog adds no controls of its own; components exists only so that Dispose has
		/// something to release.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public DlgBase()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

		}

		/// <summary>
		/// This is left empty because the dialog has no text to localize.
		/// </summary>
		public override void LocalizeText()
		{
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Text = "DlgBase";

		}
		#endregion

	}
}
