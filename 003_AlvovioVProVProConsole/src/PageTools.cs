/*
 * Wraps the tools pane in a page. The constructor and the Connection setter both pass the
 * connection on to the pane, and Pane exposes the pane itself so the main window can reach its
 * handlers.
 */
using System;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.VPro.VProUI;

namespace Alvovio.VPro.VProConsole
{
	/// <summary>
	/// Tools page. It hosts the tools pane, whose handlers MainForm wires to the Tasks menu on this tile.
	/// </summary>
	public class PageTools : PageBase
	{
		private System.ComponentModel.IContainer components = null;
		private PaneTools paneTools;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.paneTools = new Alvovio.VPro.VProConsole.PaneTools();
			this.SuspendLayout();
			// 
			// paneTools
			// 
			this.paneTools.BackColor = System.Drawing.Color.White;
			this.paneTools.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneTools.Location = new System.Drawing.Point( 12, 12 );
			this.paneTools.Name = "paneTools";
			this.paneTools.Size = new System.Drawing.Size( 550, 545 );
			this.paneTools.TabIndex = 0;
			// 
			// PageTools
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size( 574, 569 );
			this.Controls.Add( this.paneTools );
			this.Name = "PageTools";
			this.Padding = new System.Windows.Forms.Padding( 12 );
			this.ResumeLayout( false );
		}

		public PageTools( Control container, VProConnection vProConn )
			: base( container, vProConn )
		{
			InitializeComponent();

			Text = StringTable.GetString( "TITLE_PAGETOOLS" );

			// Set after InitializeComponent, because the pane does not exist before it.
			paneTools.Connection = vProConn;
		}

		public PaneTools Pane
		{
			get
			{
				return paneTools;
			}
		}

		public override VProConnection Connection
		{
			set
			{
				base.Connection = value;
				// Only the setter is overridden; reading Connection still returns the base field.
				paneTools.Connection = value;
			}
		}
	}
}
