/*
 * Lets the user pick the backup image file to restore, and supplies network credentials when that
 * file is on a network share. Activate fills the text box from the restore job's source, or from
 * the protector's default image location. Each edit to the text box re-enables Next, clears the
 * job's SourceValidated flag and switches the credentials control on or off. Next checks the file
 * extension and builds an image location of the detected type with the credentials attached. It
 * opens the image through the protector unless the job is already validated, asks for confirmation
 * when the image's QuiescedState is -1, and only then stores the location as the job's Source.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;
using VProAuto;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	public class WizPageRestoreLocation : ClassicWizardPage
	{
		#region Designer generated member vars

		/// <summary>
		/// Owns both tool tips, so disposing it in Dispose releases them too.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblRestoreFile;
		private System.Windows.Forms.TextBox tbFilename;
		private UCtrlNetCredentials netCredentialsControl;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ToolTip m_ttBrowseOpenStorage;
		private System.Windows.Forms.ToolTip m_ttBrowseFolder;
		protected Alvovio.UI.Controls.SymButton m_btnBrowseOpenStorage;
		protected Alvovio.UI.Controls.SymButton m_btnBrowseFolder;
		protected Alvovio.UI.Controls.SymButton m_btnOldBrowse;
		#endregion

		private RestoreJob restoreJob;
		private VProConnection m_Connection;
		/// <summary>
		/// Last trimmed filename seen; TextChanged compares against it so SourceValidated is
		/// cleared only when the name really changes.
		/// </summary>
		private string m_SourceImageFile;

		/// <summary>
		/// Disposes components only on an explicit dispose, not from the finalizer path.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// m_btnOldBrowse and m_btnBrowseFolder sit at almost the same spot and share
		/// BrowseFolder_Click; Activate and BrowseOpenStorage_VisibleChanged decide which of them
		/// shows. Texts set here are overwritten by LocalizeText.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblRestoreFile = new System.Windows.Forms.Label();
			this.tbFilename = new System.Windows.Forms.TextBox();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.m_ttBrowseOpenStorage = new System.Windows.Forms.ToolTip( this.components );
			this.m_ttBrowseFolder = new System.Windows.Forms.ToolTip( this.components );
			this.m_btnBrowseOpenStorage = new Alvovio.UI.Controls.SymButton();
			this.m_btnBrowseFolder = new Alvovio.UI.Controls.SymButton();
			this.netCredentialsControl = new Alvovio.VPro.VProUI.UCtrlNetCredentials();
			this.m_btnOldBrowse = new Alvovio.UI.Controls.SymButton();
			this.SuspendLayout();
			// 
			// lblRestoreFile
			// 
			this.lblRestoreFile.AutoSize = true;
			this.lblRestoreFile.Location = new System.Drawing.Point( 27, 24 );
			this.lblRestoreFile.Name = "lblRestoreFile";
			this.lblRestoreFile.Size = new System.Drawing.Size( 111, 13 );
			this.lblRestoreFile.TabIndex = 0;
			this.lblRestoreFile.Text = "*Backup file to restore";
			// 
			// tbFilename
			// 
			this.tbFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
|System.Windows.Forms.AnchorStyles.Right)));
			this.tbFilename.Location = new System.Drawing.Point( 28, 42 );
			this.tbFilename.Name = "tbFilename";
			this.tbFilename.Size = new System.Drawing.Size( 307, 20 );
			this.tbFilename.TabIndex = 1;
			this.tbFilename.TextChanged += new System.EventHandler( this.tbFilename_TextChanged );
			this.tbFilename.Leave += new System.EventHandler( this.tbFilename_Leave );
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "v2i";
			// 
			// m_btnBrowseOpenStorage
			// 
			this.m_btnBrowseOpenStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnBrowseOpenStorage.Image = global::Alvovio.VPro.VProUI.Properties.Resources.OstFolderOpen16;
			this.m_btnBrowseOpenStorage.Location = new System.Drawing.Point( 371, 40 );
			this.m_btnBrowseOpenStorage.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
			this.m_btnBrowseOpenStorage.Name = "m_btnBrowseOpenStorage";
			this.m_btnBrowseOpenStorage.Size = new System.Drawing.Size( 24, 24 );
			this.m_btnBrowseOpenStorage.TabIndex = 3;
			this.m_btnBrowseOpenStorage.UseVisualStyleBackColor = false;
			this.m_btnBrowseOpenStorage.VisibleChanged += new System.EventHandler( this.BrowseOpenStorage_VisibleChanged );
			this.m_btnBrowseOpenStorage.Click += new System.EventHandler( this.BrowseOpenStorage_Click );
			// 
			// m_btnBrowseFolder
			// 
			this.m_btnBrowseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnBrowseFolder.Image = global::Alvovio.VPro.VProUI.Properties.Resources.FolderOpen16;
			this.m_btnBrowseFolder.Location = new System.Drawing.Point( 341, 40 );
			this.m_btnBrowseFolder.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
			this.m_btnBrowseFolder.Name = "m_btnBrowseFolder";
			this.m_btnBrowseFolder.Size = new System.Drawing.Size( 24, 24 );
			this.m_btnBrowseFolder.TabIndex = 2;
			this.m_btnBrowseFolder.UseVisualStyleBackColor = false;
			this.m_btnBrowseFolder.Click += new System.EventHandler( this.BrowseFolder_Click );
			// 
			// netCredentialsControl
			// 
			this.netCredentialsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
|System.Windows.Forms.AnchorStyles.Right)));
			this.netCredentialsControl.Location = new System.Drawing.Point( 28, 80 );
			this.netCredentialsControl.Name = "netCredentialsControl";
			this.netCredentialsControl.Size = new System.Drawing.Size( 307, 92 );
			this.netCredentialsControl.TabIndex = 5;
			this.netCredentialsControl.UserName = "";
			// 
			// m_btnOldBrowse
			// 
			this.m_btnOldBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnOldBrowse.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_btnOldBrowse.Location = new System.Drawing.Point( 341, 41 );
			this.m_btnOldBrowse.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
			this.m_btnOldBrowse.MinimumSize = new System.Drawing.Size( 96, 23 );
			this.m_btnOldBrowse.Name = "m_btnOldBrowse";
			this.m_btnOldBrowse.Size = new System.Drawing.Size( 96, 23 );
			this.m_btnOldBrowse.TabIndex = 4;
			this.m_btnOldBrowse.Text = "*Browse...";
			this.m_btnOldBrowse.UseVisualStyleBackColor = false;
			this.m_btnOldBrowse.Click += new System.EventHandler( this.BrowseFolder_Click );
			// 
			// WizPageRestoreLocation
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add( this.m_btnBrowseOpenStorage );
			this.Controls.Add( this.m_btnBrowseFolder );
			this.Controls.Add( this.netCredentialsControl );
			this.Controls.Add( this.tbFilename );
			this.Controls.Add( this.lblRestoreFile );
			this.Controls.Add( this.m_btnOldBrowse );
			this.HeaderDescription = "*You can specify where created recovery points will be saved.";
			this.HeaderTitle = "*Location";
			this.Name = "WizPageRestoreLocation";
			this.Size = new System.Drawing.Size( 450, 377 );
			this.Load += new System.EventHandler( this.WizPageRestoreLocation_Load );
			this.ResumeLayout( false );
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// vProConn must not be null, because its Protector is read at once for the credentials
		/// control.
		/// </summary>
		public WizPageRestoreLocation( VProConnection vProConn, RestoreJob restJob ) : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			restoreJob = restJob;
			m_Connection = vProConn;
			netCredentialsControl.Protector = m_Connection.Protector;
		}

		public override void LocalizeText()
		{
			this.HeaderTitle = StringTable.GetString( "LABEL_RESTORE_LOCATION_TITLE" );
			this.HeaderDescription = StringTable.GetString( "LABEL_RESTORE_LOCATION_SUBTITLE" );
			this.lblRestoreFile.Text = StringTable.GetString( "LABEL_RESTOREJOBFOLDERSEDITOR_LOCATION" );
			this.m_ttBrowseFolder.SetToolTip( this.m_btnBrowseFolder, StringTable.GetString( "TITLE_BROWSE_FOR_FOLDER" ) );
			this.m_ttBrowseOpenStorage.SetToolTip( this.m_btnBrowseOpenStorage, StringTable.GetString( "TITLE_BROWSE_OPEN_STORAGE_DESTINATION" ) );
			this.m_btnOldBrowse.Text = StringTable.GetString( "BTN_BROWSE" );

			openFileDialog.Title = StringTable.GetString( "LABEL_RESTOREJOBFOLDERSEDITOR_BROWSE_TITLE" );
			// The licensing check picks which of two filters the file dialog offers.
			if( new LicensingAbilities( this.m_Connection ).IsDataDedupeEnabled == true )
			{
				openFileDialog.Filter = StringTable.GetString( "IMAGE_FILE_FILTER_DESCRIPTION_OST" ) + StringTable.GetString( "IMAGE_FILE_FILTER_OST" );
			}
			else
			{
				openFileDialog.Filter = StringTable.GetString( "IMAGE_FILE_FILTER_DESCRIPTION" ) + StringTable.GetString( "IMAGE_FILE_FILTER" );
			}
		}

		/// <summary>
		/// Calling the TextChanged handler with null arguments first syncs the Next button with
		/// whatever text is already present, before the job's location is loaded.
		/// </summary>
		public override void Activate()
		{
			tbFilename.Focus();
			tbFilename_TextChanged( null, null );

			// Fill the text control with the filename from the restore job

			try
			{
				Boolean dfltLoc = false;
				IImageLocation imgLoc = null;

				// In repair job mode, the restore job may already have the image source location defined. If we don't have one, use the
				// default backup location.
				if( restoreJob.Source != null )
				{
					imgLoc = restoreJob.Source as IImageLocation;
				}
				else
				{
					imgLoc = m_Connection.Protector.DefaultImageLocation as IImageLocation;
					dfltLoc = true;
				}

				FolderLocation folder = imgLoc as FolderLocation;
				if( folder != null )
				{
					if( dfltLoc == true )  // These are just the defaults for the backup dest. No need to parse...
					{
						// m_SourceImageFile is left unchanged here, so if the default path differs
						// from it, the TextChanged fired by this assignment clears
						// SourceValidated.
						tbFilename.Text = VProUtils.GetLocationDisplayPath( folder );
					}
					else  // But, if we have an explicit source (from the restore job), really parse it down...
					{
						// m_SourceImageFile is set before Text, so the TextChanged fired by the
						// assignment sees no change and keeps the job's SourceValidated flag.
						m_SourceImageFile = VProUtils.GetLocationDisplayFilename( folder );
						tbFilename.Text = m_SourceImageFile;
						if( tbFilename.Text.Length == 0 )
						{
							// Fallback when no display filename can be derived: Path and FileSpec
							// joined directly, e.g. "D:\Backups\" + "C_Drive.v2i".
							m_SourceImageFile = folder.Path + folder.FileSpec;
							tbFilename.Text = m_SourceImageFile;
						}
					}

					// Stored credentials are copied only when the location is both a
					// FolderLocation and a NetworkLocation.
					NetworkLocation netLocation = imgLoc as NetworkLocation;
					if( netLocation != null )
					{
						netCredentialsControl.UserName = netLocation.NetworkUser;
						netCredentialsControl.SetPassword( netLocation.EncryptedPassword, true );
					}
				}

				InitNetworkCredentialsState( );
			}
			catch( Exception e )
			{
				// Any failure while loading the location is reported and the page stays open; the
				// button visibility below still runs.
				Result dbResult = new Result( "ERR_LOCATION_PROPERTIES" );
				VProUtils.ShowErrorMessage( this.Handle, this.ParentForm.Text, dbResult, e.Message, VProUtils.MessageFlags.Error );
			}

			bool useOST = VProUtils.IsOpenStorageAvailable( m_Connection );

			// Changing this button's visibility fires BrowseOpenStorage_VisibleChanged, which
			// keeps the other two browse buttons in step.
			this.m_btnBrowseOpenStorage.Visible = useOST;
			this.m_btnOldBrowse.Visible = !useOST;
		}

		/// <summary>
		/// Returning false keeps the wizard on this page; every failure path shows a message or
		/// moves focus first.
		/// </summary>
		public override bool Next()
		{
			try
			{
				string filename = tbFilename.Text.Trim();
				// GetLocationType takes path by ref and may rewrite it; the filename itself is
				// kept separately for parsing.
				string path = VProUtils.GetDirectoryName( tbFilename.Text.Trim() );

				// Check that filename has image file extension
				string fileExt = System.IO.Path.GetExtension( filename ).ToUpper( new CultureInfo( "en-US" ) );
				// The extension is upper-cased with a fixed culture, so "backup.v2i" is compared
				// as ".V2I" against the valid list.
				ArrayList validExtensions = new ArrayList( VProUtils.GetValidRecoveryPtExtensions( ) );
				if( !validExtensions.Contains( fileExt ) )
				{
					AlertDialog.Show( StringTable.GetString( "ERR_NOT_IMAGE_FILE" ), this.ParentForm.Text,
						MessageBoxButtons.OK, MessageBoxIcon.Error );
					tbFilename.Focus();
					return false;
				}

				// Determine image location type
				FolderLocation folderLoc = ProtectorUtils.GetLocationType( m_Connection, ref path );
				if( folderLoc == null )
				{
					AlertDialog.Show( StringTable.GetString( "ERR_UPDATING_SETTINGS" ), this.ParentForm.Text,
						MessageBoxButtons.OK, MessageBoxIcon.Error );
					tbFilename.Focus();
					return false;
				}

				// We need to do this via casting to an explicit location since the protector compares types.
				IImageLocation imageLocation = folderLoc.Copy() as IImageLocation;
				if( imageLocation is IOstLocation )
					imageLocation.Parse( "ost://" + filename );
				else
					imageLocation.Parse( filename );

				// Get credentials if applicable and then check image for correct creds
				NetworkLocation networkLoc = imageLocation as NetworkLocation;
				if( networkLoc != null )
				{
					if( !netCredentialsControl.IsUserNameOK( this.ParentForm.Text ) )
						return false;

					networkLoc.NetworkUser = netCredentialsControl.UserName;

					// The control may hold a password that is already encrypted, for example one
					// loaded from the job, or one the user typed. Each kind goes into its own
					// property.
					if( netCredentialsControl.IsPasswordEncrypted() )
					{
						networkLoc.EncryptedPassword = netCredentialsControl.Password;
					}
					else
					{
						networkLoc.NetworkPassword = netCredentialsControl.Password;
					}
				}

				string CQSquashMessage = null;
				IRestoreJob3 restoreJob3 = this.restoreJob as IRestoreJob3;
				// The image is reopened unless the job is an IRestoreJob3 that has already been
				// marked validated.
				if( restoreJob3 == null || !restoreJob3.SourceValidated )  // we don't trust the image object in the restore job
				{
					// open the image. prompt for password if nec
					string pwd = restoreJob.EncryptedPassword;
					// Both pwd and imageLocation are passed by ref, so the password the user
					// enters and any adjusted location flow back to the job below.
					Image img = ProtectorUtils.GetImageForFile( this, (IProtectorAuto4)m_Connection.Protector,
						restoreJob.ID, ref pwd, ref imageLocation, this.ParentForm.Text );
					if( img == null )
					{
						// A null image is treated as a failed open, so focus goes to the user name
						// for another attempt.
						netCredentialsControl.SetFocusOnUser();
						return false;
					}

					// Determine if this is a squashed image file
					IImage5 i5 = img as IImage5;
					if( i5 != null && i5.QuiescedState == -1 )
						CQSquashMessage = "\n" + i5.DisplayFilename;

					// Store the image in the wiz page for the WizMain to use in the restore job
					WizardRestoreVolume wiz = this.WizParent as WizardRestoreVolume;
					if( wiz != null )
						wiz.Image = img;

					restoreJob.EncryptedPassword = pwd;
					// Marking the job validated lets a later Next skip reopening, until
					// TextChanged clears the flag.
					if( restoreJob3 != null )  // signal already validated
						restoreJob3.SourceValidated = true;
				}
				else
				{ // we can trust the image object stored in the wiz page
					// This relies on the wizard's stored Image being set by an earlier validating
					// pass through this page.
					WizardRestoreVolume wiz = this.WizParent as WizardRestoreVolume;
					IImage5 i5 = wiz.Image as IImage5;
					if( i5 != null && i5.QuiescedState == -1 )
						CQSquashMessage = "\n" + i5.DisplayFilename;
				}

				if( CQSquashMessage != null )
				{
					// CQSquashMessage already starts with "\n", and one more is added after the
					// filename, so the name sits on its own line inside the message.
					string msg = StringTable.Format( "MSG_CLEANLY_QUIESCED_WARN", CQSquashMessage + "\n" );  // double-newline on purpose
					if( DialogResult.Cancel == AlertDialog.Show( msg, StringTable.GetString( "LABEL_RESTORE_TITLE" ),
						MessageBoxButtons.OKCancel, MessageBoxIcon.Warning ) )
						return false;
				}

				// Data validated, store it in wiz page
				restoreJob.Source = imageLocation;
			}
			catch( Exception e )
			{
				// Any exception during validation is shown, and Next returns false.
				Result result = new Result( "ERR_SAVING_LOCATION_INFO" );
				VProUtils.ShowErrorMessage( this.Handle, this.ParentForm.Text, result, e.Message, VProUtils.MessageFlags.Error );
				return false;
			}

			return true;
		}

		private void WizPageRestoreLocation_Load( object sender, EventArgs e )
		{
		}

		/// <summary>
		/// Enables credentials only when the typed path resolves to a NetworkLocation.
		/// </summary>
		public void InitNetworkCredentialsState( )
		{
			// Determine image location type
			string path = tbFilename.Text.Trim();
			FolderLocation folderLoc = ProtectorUtils.GetLocationType( m_Connection, ref path );
			netCredentialsControl.Enabled = ( folderLoc is NetworkLocation );
		}

		/// <summary>
		/// An empty or whitespace-only name disables Next. A changed name clears the job's
		/// validation so Next must reopen the image.
		/// </summary>
		private void tbFilename_TextChanged( object sender, EventArgs e )
		{
			if( tbFilename.Text.Trim().Length > 0 )
			{
				this.EnableButtonNext = true;
				if( tbFilename.Text.Trim() != m_SourceImageFile )
				{
					m_SourceImageFile = tbFilename.Text.Trim();

					IRestoreJob3 job = this.restoreJob as IRestoreJob3;
					if( job != null )
						job.SourceValidated = false;
				}

				InitNetworkCredentialsState();
			}
			else
			{
				this.EnableButtonNext = false;
			}
			// The wizard re-reads EnableButtonNext only when asked, so this call runs on both
			// branches.
			this.WizParent.UpdatePageButtons();
		}

		/// <summary>
		/// Re-checks the location type when focus leaves, in case the text was set without a change
		/// event.
		/// </summary>
		private void tbFilename_Leave( object sender, EventArgs e )
		{
			// Set network credentials control state
			InitNetworkCredentialsState();
		}

		/// <summary>
		/// A local console shows a standard file dialog. A remote one uses the shell folder browser
		/// starting at the network neighbourhood, with the current text as the initial selection.
		/// </summary>
		private void BrowseFolder_Click( object sender, EventArgs e )
		{
			try
			{
				if( m_Connection.IsLocalComputer ) // If the console is on the local computer
				{
					// Set initial directory
					string imageFilename = tbFilename.Text;
					if( imageFilename != null && imageFilename.Length > 0 )
					{
						// The current text, even a full file path, is used as the initial
						// directory before the remembered folder is tried.
						openFileDialog.InitialDirectory = imageFilename;
					}
					else if( ProtectorUtils.RESTORE_IMAGE_LOCAL_FOLDER != null && ProtectorUtils.RESTORE_IMAGE_LOCAL_FOLDER.Length > 0 )
					{
						openFileDialog.InitialDirectory = ProtectorUtils.RESTORE_IMAGE_LOCAL_FOLDER;
					}
					else
					{
						openFileDialog.InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
					}

					// Open the file dialog

					DialogResult iRes = openFileDialog.ShowDialog( );
					if( DialogResult.OK == iRes )
					{
						tbFilename.Text = openFileDialog.FileName;
						// Set network credentials control state
						InitNetworkCredentialsState();

						// The chosen folder is remembered in ProtectorUtils, so a later browse
						// with an empty text box starts there.
						ProtectorUtils.RESTORE_IMAGE_LOCAL_FOLDER = Path.GetDirectoryName( openFileDialog.FileName );
					}
				}
				else  // Browsing on a remote computer
				{
					// Browse for the folder
					string folder = ProtectorUtils.ShellBrowseForFolder( this.ParentForm,
						StringTable.GetString("LABEL_RESTOREJOBFOLDERSEDITOR_BROWSE_TITLE"),
						BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle,
						FolderID.NetworkNeighborhood, true, tbFilename.Text );
					if( folder != null )
					{
						tbFilename.Text = folder;
						// Set network credentials control state
						InitNetworkCredentialsState();

						ProtectorUtils.RESTORE_IMAGE_LOCAL_FOLDER = Path.GetDirectoryName( folder );
					}
				}
			}
			catch( Exception exc )
			{
				Result dbResult = new Result( "ERR_GENERIC" );
				VProUtils.ShowErrorMessage( this.Handle, this.ParentForm.Text, dbResult, exc.Message, VProUtils.MessageFlags.Error );
				// A browse failure closes the whole wizard form, not just the dialog.
				this.ParentForm.Close();
			}
		}

		/// <summary>
		/// The chosen open storage image sets the filename and also copies its user and encrypted
		/// password into the credentials control.
		/// </summary>
		private void BrowseOpenStorage_Click( object sender, EventArgs e )
		{
			string imageFileFilter = StringTable.GetString( "OPEN_STORAGE_IMAGE_FILE_FILTER_DESCRIPTION" ) + "|*.d2i;*.id2i|" +
						StringTable.GetString( "MSG_ALL_FILES_FILTER" ) + "|*.*";

			DlgOpenStorageFileBrowser dlg = new DlgOpenStorageFileBrowser( m_Connection, null, null, imageFileFilter );
			dlg.ShowDialog( this );
			if( dlg.DialogResult == DialogResult.OK )
			{
				IOstLocation ostLoc = dlg.ImageLocation as IOstLocation;
				this.tbFilename.Text = VProUtils.GetLocationDisplayFilename( ostLoc );
				this.netCredentialsControl.UserName = ostLoc.NetworkUser;
				this.netCredentialsControl.SetPassword( ostLoc.EncryptedPassword, true );
			}
		}

		/// <summary>
		/// Only one of the two file-browse buttons shows at a time: the icon button alongside the
		/// open storage button, or the text button on its own.
		/// </summary>
		private void BrowseOpenStorage_VisibleChanged( object sender, EventArgs e )
		{
			this.m_btnOldBrowse.Visible = !m_btnBrowseOpenStorage.Visible;
			this.m_btnBrowseFolder.Visible = m_btnBrowseOpenStorage.Visible;
		}
	}
}
