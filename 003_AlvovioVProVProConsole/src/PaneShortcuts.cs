/*
 * A home-page pane with two headed groups, backup and recovery. It holds three actions: back up
 * now, recover the computer's drives, and recover files. Each action is reachable from a text link
 * and from an icon link, and each opens a modal dialog built on the stored connection. Every link
 * starts disabled and is enabled only by the Connection setter or SetConnected. On Load, the
 * placeholder resource keys in the labels are replaced with localized text. Tooltips are filled in
 * on hover.
 */
using System;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.UI.Themes;
using Alvovio.VPro.VProUI;


namespace Alvovio.VPro.VProConsole 
{
	public class PaneShortcuts : HomePagePane
	{
		/// <summary>
		/// Null until the Connection setter runs. RecoverFiles_LinkClicked reads it without a null
		/// check; the pane's own links are enabled only while it is non-null.
		/// </summary>
		private VProConnection m_Connection;
		private ToolTip m_tooltip;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblBackup;
		private Alvovio.VPro.VProUI.MnemonicLinkLabel m_llRunBackup;
		private Alvovio.VPro.VProUI.MnemonicLinkLabel m_llRecoverDrives;
		private Alvovio.VPro.VProUI.MnemonicLinkLabel m_llRecoverFiles;
		private System.Windows.Forms.Label lblRestore;
		private System.Windows.Forms.LinkLabel m_llRunBackupImage;
		private System.Windows.Forms.LinkLabel m_llRecoverDrivesImage;
		private System.Windows.Forms.LinkLabel m_llRecoverFilesImage;

		/// <summary>
		/// Fonts are set after InitializeComponent so they override the designer values. The two
		/// headings are bold and the three links regular, all at 9.75 pt.
		/// </summary>
		public PaneShortcuts()
		{
			InitializeComponent();
			lblBackup.Font = Enterprise.GetEnterpriseFont( 9.75F, System.Drawing.FontStyle.Bold );
			m_llRunBackup.Font = Enterprise.GetEnterpriseFont( 9.75F, System.Drawing.FontStyle.Regular );
			m_llRecoverDrives.Font = Enterprise.GetEnterpriseFont( 9.75F, System.Drawing.FontStyle.Regular );
			m_llRecoverFiles.Font = Enterprise.GetEnterpriseFont( 9.75F, System.Drawing.FontStyle.Regular );
			lblRestore.Font = Enterprise.GetEnterpriseFont( 9.75F, System.Drawing.FontStyle.Bold );

			m_tooltip = new ToolTip();
			m_llRunBackup.MouseHover += new EventHandler( RunBackup_MouseHover );
			m_llRecoverDrives.MouseHover += new EventHandler( RecoverDrives_MouseHover );
			m_llRecoverFiles.MouseHover += new EventHandler( RecoverFiles_MouseHover );
		}


		/// <summary>
		/// Runs on Load. It swaps the resource-key text set in the designer for the strings those
		/// keys name.
		/// </summary>
		public void LoadStrings()
		{
			HeaderText = StringTable.GetString( "HEADER_SHORTCUTS" );
			lblBackup.Text = StringTable.GetString( "TITLE_BACKUP" );
			lblRestore.Text = StringTable.GetString( "TITLE_RECOVERY" );
			m_llRunBackup.Text = StringTable.GetString( "LINK_RUN_BACKUP" );
			m_llRecoverDrives.Text = StringTable.GetString( "LINK_RECOVER_COMPUTER" );
			m_llRecoverFiles.Text = StringTable.GetString( "LINK_RECOVER_FILES" );
		}


		public void RecoverDrives_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{

			System.Windows.Forms.Form dlg = new DlgRestorePointsDate( m_Connection );
			dlg.ShowDialog( this );
		}


		public void RecoverFiles_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			// File recovery works only against the local computer. A remote connection gets an
			// error dialog naming the operation, and no dialog is opened.
			if( !m_Connection.IsLocalComputer )
			{
				string sTitle = StringTable.GetString( "TITLE_RESTORE_FILES" );
				AlertDialog.Show( this, StringTable.Format( "ERR_LOCAL_ONLY_OPERATION", sTitle ), sTitle, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}

			System.Windows.Forms.Form dlg = new DlgFileFolder( m_Connection );
			dlg.ShowDialog( this );
		}


		public void RunBackup_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			System.Windows.Forms.Form dlg = new DlgBackupMyComputerNow( m_Connection, DlgBackupMyComputerNow.JobMode.BACKUP_NOW );
			dlg.ShowDialog( this );
		}


		/// <summary>
		/// The tooltip text is assigned on every hover, replacing the earlier text for that link.
		/// </summary>
		private void RecoverFiles_MouseHover( object sender, EventArgs e )
		{
			m_tooltip.SetToolTip( m_llRecoverFiles, StringTable.GetString( "MSG_RECOVER_FILES" ) );
		}


		private void RecoverDrives_MouseHover( object sender, EventArgs e )
		{
			m_tooltip.SetToolTip( m_llRecoverDrives, StringTable.GetString( "MSG_RECOVER_COMPUTER" ) );
		}


		private void RunBackup_MouseHover( object sender, EventArgs e )
		{
			m_tooltip.SetToolTip( m_llRunBackup, StringTable.GetString( "MSG_BACKUP_NOW" ) );
		}


		/// <summary>
		/// The icon handlers reuse the link handlers and pass nulls, which those handlers never
		/// read.
		/// </summary>
		private void RunBackupImage_Click( object sender, EventArgs e )
		{
			RunBackup_LinkClicked( null, null );
		}


		private void RecoverDrivesImage_Click( object sender, EventArgs e )
		{
			RecoverDrives_LinkClicked( null, null );
		}


		private void RecoverFilesImage_Click( object sender, EventArgs e )
		{
			RecoverFiles_LinkClicked( null, null );
		}


		private void PaneShortcuts_Load( object sender, EventArgs e )
		{
			LoadStrings();
		}


		/// <summary>
		/// Applies one state to all six links, text and icon, so the two ways into each action stay
		/// in step.
		/// </summary>
		public void SetConnected( bool bConnected )
		{
			m_llRunBackup.Enabled = bConnected;
			m_llRunBackupImage.Enabled = bConnected;
			m_llRecoverDrives.Enabled = bConnected;
			m_llRecoverDrivesImage.Enabled = bConnected;
			m_llRecoverFiles.Enabled = bConnected;
			m_llRecoverFilesImage.Enabled = bConnected;
		}


		/// <summary>
		/// A null connection disables every link; any non-null connection enables them.
		/// </summary>
		public VProConnection Connection
		{
			set
			{
				m_Connection = value;
				SetConnected( value != null );
			}
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Every link starts with Enabled = false, so nothing can be clicked until a connection is
		/// supplied.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblBackup = new System.Windows.Forms.Label();
			this.m_llRunBackup = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
			this.m_llRecoverDrives = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
			this.m_llRecoverFiles = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
			this.lblRestore = new System.Windows.Forms.Label();
			this.m_llRecoverFilesImage = new System.Windows.Forms.LinkLabel();
			this.m_llRecoverDrivesImage = new System.Windows.Forms.LinkLabel();
			this.m_llRunBackupImage = new System.Windows.Forms.LinkLabel();
			this.ContentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ContentPanel
			// 
			this.ContentPanel.Controls.Add( this.m_llRecoverFilesImage );
			this.ContentPanel.Controls.Add( this.m_llRecoverDrivesImage );
			this.ContentPanel.Controls.Add( this.m_llRunBackupImage );
			this.ContentPanel.Controls.Add( this.m_llRecoverDrives );
			this.ContentPanel.Controls.Add( this.m_llRecoverFiles );
			this.ContentPanel.Controls.Add( this.lblRestore );
			this.ContentPanel.Controls.Add( this.m_llRunBackup );
			this.ContentPanel.Controls.Add( this.lblBackup );
			this.ContentPanel.Padding = new System.Windows.Forms.Padding( 3 );
			this.ContentPanel.Size = new System.Drawing.Size( 250, 174 );
			// 
			// symDropDownButton
			// 
			this.symDropDownButton.ArrowAccent = true;
			this.symDropDownButton.ArrowDirection = Alvovio.UI.Controls.SymDropDownButton.Direction.Down;
			this.symDropDownButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.symDropDownButton.Font = new System.Drawing.Font( "Arial", 9F );
			this.symDropDownButton.Location = new System.Drawing.Point( 223, 0 );
			this.symDropDownButton.MouseOverColor = System.Drawing.Color.FromArgb( 236, 234, 221 );
			this.symDropDownButton.Name = "symDropDownButton";
			this.symDropDownButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.symDropDownButton.Size = new System.Drawing.Size( 15, 26 );
			this.symDropDownButton.TabIndex = 2;
			this.symDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBackup
			// 
			this.lblBackup.AutoSize = true;
			this.lblBackup.BackColor = System.Drawing.Color.Transparent;
			this.lblBackup.Location = new System.Drawing.Point( 14, 7 );
			this.lblBackup.Name = "lblBackup";
			this.lblBackup.Size = new System.Drawing.Size( 86, 13 );
			this.lblBackup.TabIndex = 0;
			this.lblBackup.Text = "TITLE_BACKUP";
			// 
			// m_llRunBackup
			// 
			this.m_llRunBackup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_llRunBackup.BackColor = System.Drawing.Color.Transparent;
			this.m_llRunBackup.Enabled = false;
			this.m_llRunBackup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_llRunBackup.LinkArea = new System.Windows.Forms.LinkArea( 0, 100 );
			this.m_llRunBackup.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llRunBackup.Location = new System.Drawing.Point( 42, 35 );
			this.m_llRunBackup.Name = "m_llRunBackup";
			this.m_llRunBackup.Size = new System.Drawing.Size( 203, 35 );
			this.m_llRunBackup.TabIndex = 2;
			this.m_llRunBackup.TabStop = true;
			this.m_llRunBackup.Text = "LINK_RUN_BACKUP";
			this.m_llRunBackup.UseCompatibleTextRendering = true;
			this.m_llRunBackup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.RunBackup_LinkClicked );
			// 
			// m_llRecoverDrives
			// 
			this.m_llRecoverDrives.AutoSize = true;
			this.m_llRecoverDrives.BackColor = System.Drawing.Color.Transparent;
			this.m_llRecoverDrives.Enabled = false;
			this.m_llRecoverDrives.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_llRecoverDrives.LinkArea = new System.Windows.Forms.LinkArea( 0, 100 );
			this.m_llRecoverDrives.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llRecoverDrives.Location = new System.Drawing.Point( 42, 98 );
			this.m_llRecoverDrives.Name = "m_llRecoverDrives";
			this.m_llRecoverDrives.Size = new System.Drawing.Size( 163, 17 );
			this.m_llRecoverDrives.TabIndex = 5;
			this.m_llRecoverDrives.TabStop = true;
			this.m_llRecoverDrives.Text = "LINK_RECOVER_COMPUTER";
			this.m_llRecoverDrives.UseCompatibleTextRendering = true;
			this.m_llRecoverDrives.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.RecoverDrives_LinkClicked );
			// 
			// m_llRecoverFiles
			// 
			this.m_llRecoverFiles.AutoSize = true;
			this.m_llRecoverFiles.BackColor = System.Drawing.Color.Transparent;
			this.m_llRecoverFiles.Enabled = false;
			this.m_llRecoverFiles.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llRecoverFiles.Location = new System.Drawing.Point( 42, 126 );
			this.m_llRecoverFiles.Name = "m_llRecoverFiles";
			this.m_llRecoverFiles.Size = new System.Drawing.Size( 124, 13 );
			this.m_llRecoverFiles.TabIndex = 7;
			this.m_llRecoverFiles.TabStop = true;
			this.m_llRecoverFiles.Text = "LINK_RECOVER_FILES";
			this.m_llRecoverFiles.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.RecoverFiles_LinkClicked );
			// 
			// lblRestore
			// 
			this.lblRestore.AutoSize = true;
			this.lblRestore.BackColor = System.Drawing.Color.Transparent;
			this.lblRestore.Location = new System.Drawing.Point( 14, 70 );
			this.lblRestore.Name = "lblRestore";
			this.lblRestore.Size = new System.Drawing.Size( 102, 13 );
			this.lblRestore.TabIndex = 3;
			this.lblRestore.Text = "TITLE_RECOVERY";
			// 
			// m_llRecoverFilesImage
			// 
			this.m_llRecoverFilesImage.BackColor = System.Drawing.Color.Transparent;
			this.m_llRecoverFilesImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_llRecoverFilesImage.Enabled = false;
			this.m_llRecoverFilesImage.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.Recover_Files_16;
			this.m_llRecoverFilesImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_llRecoverFilesImage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llRecoverFilesImage.Location = new System.Drawing.Point( 21, 126 );
			this.m_llRecoverFilesImage.Name = "m_llRecoverFilesImage";
			this.m_llRecoverFilesImage.Size = new System.Drawing.Size( 21, 16 );
			this.m_llRecoverFilesImage.TabIndex = 6;
			this.m_llRecoverFilesImage.Click += new System.EventHandler( this.RecoverFilesImage_Click );
			this.m_llRecoverFilesImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.RecoverFiles_LinkClicked );
			// 
			// m_llRecoverDrivesImage
			// 
			this.m_llRecoverDrivesImage.BackColor = System.Drawing.Color.Transparent;
			this.m_llRecoverDrivesImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_llRecoverDrivesImage.Enabled = false;
			this.m_llRecoverDrivesImage.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.Recover_Computer_16;
			this.m_llRecoverDrivesImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_llRecoverDrivesImage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llRecoverDrivesImage.Location = new System.Drawing.Point( 21, 98 );
			this.m_llRecoverDrivesImage.Name = "m_llRecoverDrivesImage";
			this.m_llRecoverDrivesImage.Size = new System.Drawing.Size( 21, 16 );
			this.m_llRecoverDrivesImage.TabIndex = 4;
			this.m_llRecoverDrivesImage.Click += new System.EventHandler( this.RecoverDrivesImage_Click );
			this.m_llRecoverDrivesImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.RecoverDrives_LinkClicked );
			// 
			// m_llRunBackupImage
			// 
			this.m_llRunBackupImage.BackColor = System.Drawing.Color.Transparent;
			this.m_llRunBackupImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_llRunBackupImage.Enabled = false;
			this.m_llRunBackupImage.Image = global::Alvovio.VPro.VProConsole.Properties.Resources.Run_or_Manage_16;
			this.m_llRunBackupImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_llRunBackupImage.Location = new System.Drawing.Point( 21, 35 );
			this.m_llRunBackupImage.Name = "m_llRunBackupImage";
			this.m_llRunBackupImage.Size = new System.Drawing.Size( 21, 16 );
			this.m_llRunBackupImage.TabIndex = 1;
			this.m_llRunBackupImage.Click += new System.EventHandler( this.RunBackupImage_Click );
			this.m_llRunBackupImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.RunBackup_LinkClicked );
			// 
			// PaneShortcuts
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.HeaderText = "HEADER_SHORTCUTS";
			this.Name = "PaneShortcuts";
			this.Size = new System.Drawing.Size( 250, 200 );
			this.Load += new System.EventHandler( this.PaneShortcuts_Load );
			this.ContentPanel.ResumeLayout( false );
			this.ContentPanel.PerformLayout();
			this.ResumeLayout( false );
		}
	}
}
