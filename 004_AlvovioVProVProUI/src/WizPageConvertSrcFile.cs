/*
 * Lets the user pick the file a conversion wizard starts from, and turns it into a system
 * description for later pages. Activate fills the text box from the protector's default image
 * location. Each text change re-checks the extension, which gates the Next button, and decides
 * whether the network credential fields are usable. Next resolves the typed path into a location,
 * applies credentials and validates it through ProtectorUtils. It then either loads a .sv2i file
 * through the protector or builds a new system description around a single image file. The result
 * is kept in m_systemInfo, which stays null until a load succeeds and is read by ToString for the
 * summary text.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.UI.Wizards;
using VProAuto;
using VProObj;
using Alvovio.Resources;
using Alvovio.UI.Controls;

namespace Alvovio.VPro.VProUI
{
	public class WizPageConvertSrcFile : ClassicWizardPage
	{
		/// <summary>
		/// Connection supplying the protector used for default locations, validation and loading,
		/// and telling whether the target is the local computer.
		/// </summary>
		private VProConnection m_Connection;
		/// <summary>
		/// Page result, set by the load methods during Next and cleared to null by ClearPage; a
		/// non-null value also supplies the ID reused on a later Next.
		/// </summary>
		private VProObj.IP2vSystemInfo m_systemInfo;
		/// <summary>
		/// Location used to fill the text box on Activate; it starts as the protector's default and
		/// is replaced on each Next that gets past the drive and credential checks.
		/// </summary>
		private VProObj.IImageLocation m_imageLocation;
        /// <summary>
        /// 0 selects .sv2i system conversion, any other value selects image file conversion;
        /// Activate copies it from WizardConvert.ConversionType.
        /// </summary>
        private int m_conversionType;

		private System.ComponentModel.IContainer components = null;
		private UCtrlNetCredentials m_netCredentialsControl;
		private Alvovio.UI.Controls.SymButton m_btnBrowse;
		private System.Windows.Forms.TextBox m_tbFilename;
		private System.Windows.Forms.Label m_lblConvertFile;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
        
		public WizPageConvertSrcFile( VProConnection vProConn )
		{
            // The object made here is discarded by ClearPage below, so the page starts with no
            // system info.
            m_systemInfo = new VProObj.P2vSystemInfoClass();
			
            try
			{
				// If anything in this block throws, the exception is only traced and the remaining
				// setup steps are skipped.
				InitializeComponent();

				m_Connection = vProConn;

				openFileDialog.InitialDirectory = ".";
				openFileDialog.RestoreDirectory = false;

                // The as cast yields null when the default location is not an IImageLocation, and
                // Activate then leaves the text box empty.
                m_imageLocation = m_Connection.Protector.DefaultImageLocation as IImageLocation;

                // Initialize members
                m_conversionType = 0;

				ClearPage();
			}
			catch ( Exception e )
			{
				System.Diagnostics.Trace.WriteLine( e );
			}
		}

        /// <summary>
		/// Activate the page.  The default logic just enables the next page
		/// and wires up the initial focus.
		/// </summary>
		public override void Activate()
		{
			// The credential control is disabled first; the TextChanged call below enables it
			// again only when the filled-in path resolves to a network location.
			base.Activate();

            // disable the credential page at the beginning
            m_netCredentialsControl.Enabled = false;

			WizardConvert wizardConvert = (WizardConvert)wizardParent;
			// Re-read on every activation so the extension checks follow the parent wizard's
			// current mode.
			m_conversionType = wizardConvert.ConversionType;

			string filename = string.Empty;

            if ( m_imageLocation != null )
			{
                // A default that is not a FolderLocation, or has an empty Path, leaves the text
                // box empty in both modes.
                FolderLocation folderLoc = m_imageLocation as FolderLocation;

                if ( m_conversionType == 0 ) // svi to sv2i conversion
				{
                    if ( ( folderLoc != null ) && ( folderLoc.Path.Length > 0 ) )
					{
						//protector stores it as .v2i extension; need to check for the correct extension
						if ( folderLoc.Extension.ToLower() != ".sv2i" )
						{
							// A new location parsed from the protector's own .sv2i path replaces
							// the default only in the local variable; m_imageLocation itself is
							// left alone.
							IProtectorAuto4 protector = (IProtectorAuto4)m_Connection.Protector;
							
							folderLoc = new FolderLocationClass();
							string location = protector.GetSV2iFilePath();
							folderLoc.Parse( location );
						}
						
						filename = folderLoc.DisplayFilename;
					}
				}
				else
				{
                    if ( ( folderLoc != null ) && ( folderLoc.Path.Length > 0 ) )
					{
						// Image mode sets the extension on the default location object itself
						// before reading its display name; if that name is empty, the bare folder
						// path is shown instead.
						folderLoc.Extension = ".v2i";
						
						if ( folderLoc.DisplayFilename.Length > 0 )
						{
							filename = folderLoc.DisplayFilename;
						}
						else
						{
							filename = folderLoc.Path;
						}
					}
				}
			}

			m_tbFilename.Text = filename;
			// Setting Text raises TextChanged only when the value changes, so the handler is
			// called directly to re-check Next and the credential state even when the text is
			// unchanged.
			m_tbFilename_TextChanged( this, EventArgs.Empty);

			//
			// Enable browse only if this is a local connection.
			//
			if ( !m_Connection.IsLocalComputer )
			{
				m_btnBrowse.Enabled = false;
			}
			else
			{
				m_btnBrowse.Enabled = true;
			}

            // A network default also fills in the user name and the stored encrypted password.
            if( m_imageLocation is NetworkLocation )
            {
                NetworkLocation netLoc = m_imageLocation as NetworkLocation;
                m_netCredentialsControl.UserName = netLoc.NetworkUser;
                m_netCredentialsControl.SetPassword( netLoc.EncryptedPassword, true ); // write EncryptedPassword
            }
        }

		/// <summary>
		/// Reads ConversionType straight from the parent wizard rather than m_conversionType, so it
		/// does not depend on Activate having run; the Browse caption is set in both modes.
		/// </summary>
		public override void LocalizeText()
		{
			WizardConvert wizardConvert = (WizardConvert)wizardParent;
			if ( wizardConvert.ConversionType == 0 )
			{
				this.m_lblConvertFile.Text = StringTable.GetString( "LABEL_CONVERT_SYSTEM_FILE" );
				this.HeaderDescription = StringTable.GetString("CONVERT_SYSTEM_SELECTION_HDR_TEXT");
				this.HeaderTitle = StringTable.GetString( "CONVERT_SYSTEM_SELECTION_HDR" );
				this.openFileDialog.Filter = StringTable.GetString( "BROWSE_SV2I_FILE_FILTER" );
			}
			else
			{
				this.m_lblConvertFile.Text = StringTable.GetString( "LABEL_CONVERT_FILE" );
				this.HeaderDescription = StringTable.GetString("CONVERT_SOURCE_SRCFILE_HDR_TEXT");
				this.HeaderTitle = StringTable.GetString( "CONVERT_SOURCE_SRCFILE_HDR" );
				// The image filter is the description string and the pattern string joined
				// together.
				this.openFileDialog.Filter = StringTable.GetString( "IMAGE_FILE_FILTER_DESCRIPTION" ) + StringTable.GetString("IMAGE_FILE_FILTER" );
			}

			this.m_btnBrowse.Text = StringTable.GetString( "BUTTON_BROWSE" );
		}


		// Next button is enabled if the filename text box is not empty
		// and it has sv2i or .v2i file extension.
		private void m_tbFilename_TextChanged(object sender, EventArgs e)
		{
			string sFilename = m_tbFilename.Text.Trim();
			
			// Next starts disabled on every change and is turned back on only when the extension
			// fits the mode.
			EnableNextButton( false );

			// Invalid folder characters end the check early, so Next stays disabled and the
			// credential state is not refreshed.
			if ( (sFilename != null)
				&& (sFilename.Length > 0)
				&& (ProtectorUtils.AreFolderCharactersValid( sFilename, ParentForm.Text ) == false ) )
			{
				return;
			}
			
			// Upper-casing with a fixed culture keeps the comparison independent of the user's
			// locale, so "Server.sv2i" gives ".SV2I". An empty box gives an empty extension and
			// Next stays off.
			string fileExtension = System.IO.Path.GetExtension( sFilename ).ToUpper( new System.Globalization.CultureInfo("en-US") );
           
			if ( m_conversionType == 0 )
			{
				if ( fileExtension == ".SV2I" ) // sv2i file is ok
				{
					EnableNextButton( true );
				}
			}
			else
			{
				// Image mode accepts .pqi, .v2i and .iv2i in any letter case.
				if ( (fileExtension == ".PQI" )
				  || (fileExtension == ".V2I" )
				  || (fileExtension == ".IV2I" ) ) // .v2i file is ok.
				{
					EnableNextButton( true );
				}
			}

            InitNetworkCredentialsState();
        }

		private void m_btnBrowse_Click(object sender, System.EventArgs e)
		{
			// The current entry, which may be a full file path, is used as the starting folder.
			openFileDialog.InitialDirectory = m_tbFilename.Text;

			// Cancel leaves the text untouched; an accepted file sets Text, which raises
			// TextChanged and runs the checks again.
			if ( openFileDialog.ShowDialog() != DialogResult.OK )
				return;

			m_tbFilename.Text = openFileDialog.FileName;
        }

        /// <summary>
        /// Sets the page's Next flag and asks the wizard to redraw its buttons, but does nothing
        /// while the page has no parent form. The redraw happens only when the form's direct base
        /// class has exactly the full name Alvovio.VPro.VProUI.VProWizard; a form two levels down
        /// only gets the flag set.
        /// </summary>
        private void EnableNextButton( bool enable )
        {
            if( this.ParentForm ==  null )
            {
                return;
            }

            this.EnableButtonNext = enable;

            Type parentType = this.ParentForm.GetType();

            if( parentType.BaseType.FullName.CompareTo( "Alvovio.VPro.VProUI.VProWizard" ) == 0 )
            {
                ((ClassicWizard ) this.ParentForm).UpdatePageButtons();
            }
        }

        private void ClearPage()
        {
            // Dropping the system info makes ToString return empty, and makes the next Next create
            // a new GUID and LoadV2iFile build a new object.
            m_systemInfo = null;
        }

        /// <summary>
        /// Enables the credential control only when the trimmed text resolves to a NetworkLocation;
        /// a null result or any other type disables it.
        /// </summary>
        public void InitNetworkCredentialsState()
        {
            string fileName = m_tbFilename.Text.Trim();
               
            // get location type
            FolderLocation sourceLocation = ProtectorUtils.GetLocationType( m_Connection, ref fileName );
                
            m_netCredentialsControl.Enabled = ( sourceLocation is NetworkLocation);
        }

        /// <summary>
        /// Returns true only when the entry is resolved, validated and loaded; every failure path
        /// returns false so the wizard stays on this page.
        /// </summary>
        public override bool Next()
        {
            base.Next();

            // Check SV2i file existence
            string fileName = m_tbFilename.Text;
            
            // fileName is passed by ref, so GetLocationType may rewrite it; that value is what
            // ValidateSv2iLocationFile gets, while Parse and LoadV2iFile read the raw text box.
            IFolderLocation folderLoc = ProtectorUtils.GetLocationType( m_Connection, ref fileName );

            if ( folderLoc == null )
            {
                // A path that cannot be classified falls back to the shared template object from
                // ProtectorUtils.
                folderLoc = ProtectorUtils.s_FolderLocTemplate;
            }

            // The copy is taken before folderLoc parses the text box, and it is the copy that goes
            // to validation and loading, which may replace it through ref.
            IImageLocation imageLocation = folderLoc.Copy();
            string password = string.Empty;

            folderLoc.Parse( m_tbFilename.Text );

            bool status = false;

            // Declining the drive-name prompt keeps the user on the page.
            if ( !(VProUtils.PromptForDriveNameAsNeeded( this.ParentForm, m_Connection, folderLoc )) )
            {
                return status;
            }

            if ( folderLoc is NetworkLocation )
            {
                // A network path needs a valid user name; the password then goes into
                // EncryptedPassword or NetworkPassword, depending on whether the control holds it
                // encrypted.
                if ( !m_netCredentialsControl.IsUserNameOK( this.ParentForm.Text ) )
                {
                    this.m_netCredentialsControl.SetFocusOnUser();
                    return status;
                }

                NetworkLocation netLoc = folderLoc as NetworkLocation;
                netLoc.NetworkUser = m_netCredentialsControl.UserName;
                if ( m_netCredentialsControl.IsPasswordEncrypted() == true )
                {
                    netLoc.EncryptedPassword = m_netCredentialsControl.Password; // write EncryptedPassword
                }
                else
                {
                    netLoc.NetworkPassword = m_netCredentialsControl.Password; 
                }

                this.m_netCredentialsControl.Enabled = true;
            }

            string sID = null;

            if ( m_systemInfo != null )
            {
                sID = m_systemInfo.ID;
            }
            else
            {
                // Without earlier system info, a new GUID in braces form, upper-cased, becomes the
                // key, e.g. "{3F2504E0-4F89-11D3-9A0C-0305E82C3301}".
                sID = Guid.NewGuid().ToString("B").ToUpper();
            }
                                        
            // Stored before validation, so the next Activate fills the box from this entry even if
            // validation fails below.
            m_imageLocation = imageLocation;

            // Check if this is a sv2i file
            if ( m_conversionType == 0 )
            {
                if ( !(ProtectorUtils.ValidateSv2iLocationFile( this, m_Connection.Protector, sID, ref imageLocation, 
                                            this.ParentForm.Text, fileName, true )) )
                {
                    // On a failed check, focus goes to the user name field so credentials can be
                    // corrected.
                    this.m_netCredentialsControl.SetFocusOnUser();
                    return false;
                }
                        
                status = LoadSv2iFile( imageLocation, sID ); // Load .sv2i file
            }
            else
            {
                // Check image file existence
                if ( !(ProtectorUtils.ValidateImageLocationFile( this, m_Connection.Protector, sID, ref password, 
                                            ref imageLocation, this.ParentForm.Text )) )
                {
                    this.m_netCredentialsControl.SetFocusOnUser();
                    return false;
                }
                        
                status = LoadV2iFile( password, imageLocation, sID ); // Load everything else considered as v2i
            }

            if ( status == true )
            {
                // When the protector's default path differs from the entry, that default becomes
                // the system info's destination.
                FolderLocation protectorOption = m_Connection.Protector.DefaultImageLocation as FolderLocation;
                
                // If a new location is specified, then update the old location
                if ( (protectorOption != null) 
                  && (folderLoc.Path != protectorOption.Path) )
                {
                    // Note that we don't save it now, but after conversion later.
                    m_systemInfo.DestinationLocation = protectorOption;
                }
            }

            return status;
        }

        /// <summary>
        /// Asks the protector to read the .sv2i file into a system info object and tags it with
        /// sID. Any exception, including a failed protector cast or a null result hitting the ID
        /// assignment, is traced, clears m_systemInfo and returns false.
        /// </summary>
        private bool LoadSv2iFile( IImageLocation sv2iLocation, string sID )
        {
            try
            {
                IProtectorAuto4 protector = (IProtectorAuto4)m_Connection.Protector;
                m_systemInfo = protector.LoadSV2i( sv2iLocation as IImageLocation ) as VProObj.IP2vSystemInfo;

                // Store a unique key ID in the vSystemInfo
                m_systemInfo.ID = sID;
            }
            catch( Exception e )
            {
                System.Diagnostics.Trace.WriteLine( e );
                m_systemInfo = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a one-disk, one-volume system description around the chosen image file. The
        /// computer name is the file name without its extension: for "D:\Images\Server01.v2i" it is
        /// "Server01", and the destination becomes server01.vmdk in the source's folder. Any
        /// exception is traced and returns false.
        /// </summary>
        private bool LoadV2iFile( string password,  IImageLocation v2iLocation, string sID )
        {
            try
            {
                string vmdkName = m_tbFilename.Text;
                string computerName = System.IO.Path.GetFileNameWithoutExtension( vmdkName );

                FolderLocation sourceLocation = v2iLocation as FolderLocation;

                //create the destination from the ImageLocation of the .SV2I file
                FolderLocation destinationLocation;
                // The destination is of the same kind as the source, and a network destination
                // takes the page's credentials.
                if (sourceLocation is NetworkLocation)
                {
                    destinationLocation = new NetworkLocationClass();
                }
                else
                {
                    destinationLocation = new FolderLocationClass();
                }

                if (destinationLocation is NetworkLocation)
                {
                    NetworkLocation destNetLocation = destinationLocation as NetworkLocation;
                    destNetLocation.NetworkUser = m_netCredentialsControl.UserName;
                    if ( m_netCredentialsControl.IsPasswordEncrypted() == true )
                    {
                        destNetLocation.EncryptedPassword = m_netCredentialsControl.Password; // write EncryptedPassword
                    }
                    else
                    {
                        destNetLocation.NetworkPassword = m_netCredentialsControl.Password;
                    }
                }
                // If v2iLocation is not a FolderLocation, sourceLocation is null and this throws
                // into the catch below.
                destinationLocation.Path = sourceLocation.Path;
                destinationLocation.FileSpec = computerName.ToLower();
                destinationLocation.Extension = ".vmdk";

                //create a P2vVolumeInfo, this represents the .V2I file as a volume.
                P2vVolumeInfo volumeInfo = new P2vVolumeInfoClass();
                volumeInfo.SourceLocation = v2iLocation as IImageLocation;
                volumeInfo.IncludeInVirtualDisk = true;
                volumeInfo.IsActive = true;
                volumeInfo.SourceEncryptedPassword = password;

                //add the volume to an array
                object [] v2iFilesArray = new object[] {volumeInfo};

                // call GetVolumeSizeMBFromV2i( IP2vVolumeInfo volume ) to get
                // the exact volume size.
                try
                {
                    IProtectorAuto4 protector = (IProtectorAuto4)m_Connection.Protector;
                    // The size is the protector's figure plus 8 MB, so 10240 becomes 10248. A
                    // failure is swallowed, and the volume keeps its default size while loading
                    // goes on.
                    volumeInfo.SizeMB = (uint)(protector.GetVolumeSizeMBFromV2i( volumeInfo as IP2vVolumeInfo ) + 8); 
                }
                catch(Exception)
                {
                    // something must be wrong internally. Keep calculate the size
                    // not to block others.
                }
                
                //create a P2vDiskInfo to declare the .V2I location, settings, etc.
                P2vDiskInfo v2iDisk = new P2vDiskInfoClass();
                v2iDisk.Volumes = v2iFilesArray;
                v2iDisk.Location = destinationLocation as IImageLocation;

                //create the system info, add the P2vDiskInfo to the system's disks
                //then local reference
                object [] diskArray = new object[] {v2iDisk};

                // On a first Next ClearPage has left m_systemInfo null, so a new one is made here.
                if ( m_systemInfo == null )
                {
                    m_systemInfo = new VProObj.P2vSystemInfoClass();
                    m_systemInfo.ID = sID;
                }
                // An existing system info keeps its ID and gets its disks, destination and
                // computer name replaced.
                m_systemInfo.Disks = diskArray;
                m_systemInfo.DestinationLocation = destinationLocation as IImageLocation;
                m_systemInfo.ComputerName = computerName as string;

                return true;
            }
            catch( Exception e )
            {
                System.Diagnostics.Trace.WriteLine( e );
            }

            return false;
        }
        
        /// <summary>
        /// Empty until a file has loaded; otherwise a localized heading, the tab-indented entry and
        /// a blank line for the wizard's summary.
        /// </summary>
        public override string ToString()
        {
            if ( m_systemInfo == null )
            {
                return string.Empty;
            }

            System.Text.StringBuilder description = new System.Text.StringBuilder();

            string textVMwareImageFile = StringTable.GetString("CONVERT_SOURCE_FILE_TO_BE_CONVERTED");
            description.AppendLine( textVMwareImageFile );
            description.AppendLine( "\t" + m_tbFilename.Text );
            description.AppendLine( string.Empty );
            
            return description.ToString();
        }

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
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

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_netCredentialsControl = new UCtrlNetCredentials();
            this.m_btnBrowse = new Alvovio.UI.Controls.SymButton();
            this.m_tbFilename = new System.Windows.Forms.TextBox();
            this.m_lblConvertFile = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // m_netCredentialsControl
            // 
            this.m_netCredentialsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_netCredentialsControl.Location = new System.Drawing.Point(23, 99);
            this.m_netCredentialsControl.Name = "m_netCredentialsControl";
            this.m_netCredentialsControl.Size = new System.Drawing.Size(481, 92);
            this.m_netCredentialsControl.TabIndex = 13;
            this.m_netCredentialsControl.UserName = "";
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowse.Location = new System.Drawing.Point(413, 49);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnBrowse.TabIndex = 12;
            this.m_btnBrowse.Text = "*Browse...";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_tbFilename
            // 
            this.m_tbFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbFilename.Location = new System.Drawing.Point(21, 49);
            this.m_tbFilename.Name = "m_tbFilename";
            this.m_tbFilename.Size = new System.Drawing.Size(383, 20);
            this.m_tbFilename.TabIndex = 11;
            this.m_tbFilename.TextChanged += new System.EventHandler(this.m_tbFilename_TextChanged);
            // 
            // m_lblConvertFile
            // 
            this.m_lblConvertFile.AutoSize = true;
            this.m_lblConvertFile.Location = new System.Drawing.Point(21, 28);
            this.m_lblConvertFile.Name = "m_lblConvertFile";
            this.m_lblConvertFile.Size = new System.Drawing.Size(155, 14);
            this.m_lblConvertFile.TabIndex = 10;
            this.m_lblConvertFile.Text = "*Select the file to be converted";
            // 
            // WizPageConvertSrcFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_netCredentialsControl);
            this.Controls.Add(this.m_btnBrowse);
            this.Controls.Add(this.m_tbFilename);
            this.Controls.Add(this.m_lblConvertFile);
            this.HeaderDescription = "Select the file to be converted";
            this.HeaderTitle = "Source file selection";
            this.Name = "WizPageConvertSrcFile";
            this.Size = new System.Drawing.Size(520, 316);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
