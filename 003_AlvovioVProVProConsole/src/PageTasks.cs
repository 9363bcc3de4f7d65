/*
 * Wraps the tasks pane in a page. The constructor and the Connection setter both pass the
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
	/// Tasks page. It hosts the tasks pane, whose handlers MainForm also wires to the Tasks menu.
	/// </summary>
	public class PageTasks : PageBase
	{
		private System.ComponentModel.IContainer components = null;
		private PaneTasks paneTasks;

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
			this.paneTasks = new Alvovio.VPro.VProConsole.PaneTasks();
			this.SuspendLayout();
			// 
			// paneTasks
			// 
			this.paneTasks.BackColor = System.Drawing.Color.White;
			this.paneTasks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneTasks.Location = new System.Drawing.Point( 12, 12 );
			this.paneTasks.Name = "paneTasks";
			this.paneTasks.Size = new System.Drawing.Size( 550, 545 );
			this.paneTasks.TabIndex = 0;
			// 
			// PageTasks
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size( 574, 569 );
			this.Controls.Add( this.paneTasks );
			this.Name = "PageTasks";
			this.Padding = new System.Windows.Forms.Padding( 12 );
			this.ResumeLayout( false );
		}

		public PageTasks( Control container, VProConnection vProConn )
			: base( container, vProConn )
		{
			InitializeComponent();

			Text = StringTable.GetString( "TITLE_PAGERECOVERY" );

			// Set after InitializeComponent, because the pane does not exist before it.
			paneTasks.Connection = vProConn;
		}

		public PaneTasks Pane
		{
			get
			{
				return paneTasks;
			}
		}

		public override VProConnection Connection
		{
			set
			{
				base.Connection = value;
				// Only the setter is overridden; reading Connection still returns the base field.
				paneTasks.Connection = value;
			}
		}
	}
}
