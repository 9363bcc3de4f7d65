/*
 * Shown while the computer is unreachable, with a message naming it and a reconnect link. The
 * owning page is given at construction and used only to find the main window when the link is
 * clicked. SetComputerName replaces the placeholder message, so it needs to be called for the name
 * to appear.
 */
using System;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Themes;

namespace Alvovio.VPro.VProConsole
{
	/// <summary>
	/// Homepage pane shown while the computer is not connected. It names the computer and offers a
	/// link that reconnects through the main window.
	/// </summary>
	public class PaneReconnect : Alvovio.UI.Controls.HomePagePane
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label m_lblNotConnected;
		private Alvovio.VPro.VProUI.MnemonicLinkLabel m_llReconnect;
		private PageHome m_Page;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.m_lblNotConnected = new System.Windows.Forms.Label();
			this.m_llReconnect = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
			this.ContentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ContentPanel
			// 
			this.ContentPanel.Controls.Add( this.m_llReconnect );
			this.ContentPanel.Controls.Add( this.m_lblNotConnected );
			this.ContentPanel.Padding = new System.Windows.Forms.Padding( 3 );
			this.ContentPanel.Size = new System.Drawing.Size( 253, 139 );
			// 
			// m_lblNotConnected
			// 
			this.m_lblNotConnected.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
			| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_lblNotConnected.Location = new System.Drawing.Point( 12, 12 );
			this.m_lblNotConnected.Name = "m_lblNotConnected";
			this.m_lblNotConnected.Size = new System.Drawing.Size( 229, 45 );
			this.m_lblNotConnected.TabIndex = 0;
			this.m_lblNotConnected.Text = "*Unable to connect to the computer.";
			// 
			// m_llReconnect
			// 
			this.m_llReconnect.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
			| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_llReconnect.BackColor = System.Drawing.Color.Transparent;
			this.m_llReconnect.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llReconnect.LinkColor = System.Drawing.Color.SlateBlue;
			this.m_llReconnect.Location = new System.Drawing.Point( 12, 64 );
			this.m_llReconnect.Name = "m_llReconnect";
			this.m_llReconnect.Size = new System.Drawing.Size( 229, 23 );
			this.m_llReconnect.TabIndex = 1;
			this.m_llReconnect.TabStop = true;
			this.m_llReconnect.Text = "*Reconnect";
			this.m_llReconnect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.m_llReconnect_LinkClicked );
			// 
			// PaneReconnect
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.HeaderText = "*Not connected";
			this.Name = "PaneReconnect";
			this.Size = new System.Drawing.Size( 253, 165 );
			this.ContentPanel.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		#endregion

		public PaneReconnect( PageHome page )
		{
			// Kept only so that the link click can find the main window.
			m_Page = page;

			InitializeComponent();

			// Set after InitializeComponent so that they replace the designer's placeholder texts
			// and font.
			this.m_llReconnect.Font = Enterprise.GetEnterpriseFont( 9.75F, System.Drawing.FontStyle.Bold );
			this.HeaderText = StringTable.GetString( "TITLE_PAGEHOME" );
			this.m_llReconnect.Text = StringTable.GetString( "LINK_RECONNECT" );
		}

		/// <summary>
		/// Shows which computer could not be reached.
		/// </summary>
		public void SetComputerName( string sComputerName )
		{
			this.m_lblNotConnected.Text = StringTable.Format( "ERR_CONNECTING", sComputerName );
		}

		private void m_llReconnect_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
		{
			// The main window owns the computer list, so it makes the new connection and swaps
			// the pages back.
			MainForm mainForm = m_Page.TopLevelControl as MainForm;
			// When the page is not hosted in a MainForm window, the click does nothing.
			if ( mainForm != null ) {
				mainForm.miReconnect_Click( sender, e );
			}
		}
	}
}
