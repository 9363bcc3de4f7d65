/*
 * A restore-wizard page that takes a recovery-point file name, typed or picked with one of the
 * browse buttons, and turns it into a selected restore point. Each text change re-checks whether
 * network credentials apply and enables or disables the parent's Next button by file extension.
 * Next() folds span-file names back to their base file, resolves the location type, applies
 * credentials and opens the image through UIMainUtils.GetImageForFile. On success it fills
 * SelectedItem, the password, encryption and span fields, and a one-disk, one-volume P2V
 * description in SystemInfo. InitializePage assigns the connection that the browse, check and Next
 * paths read.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;

using VProObj;
using VProAuto;
using Alvovio.VPro.VProUI.Properties;


namespace Alvovio.VPro.VProUI
{	
    public class UCtrlRecPointFile : UCtrlRecPointBase
	{ 
        /// <summary>
        /// Set only when a connection is given; Next returns false unless it also implements
        /// IProtectorAuto4.
        /// </summary>
        private IProtectorAuto      m_Protector = null;  
        private RestoreJob          m_RestoreJob = null;  // optional
        private RestorePointItem    currentRecoveryPoint = null;
        private UCtrlNetCredentials m_netCredentialsControl = null;
        private TextBox             m_tbFilename = null;
        private Label               m_lblRestoreFile = null;
        private OpenFileDialog      openFileDialog = null;
        /// <summary>
        /// When non-null, InitializePage uses it ahead of any job or protector location, but only
        /// to fill an empty text box.
        /// </summary>
        private string		        m_sDefaultFile;
        /// <summary>
        /// Stays null until Next opens an image and reaches the P2V step.
        /// </summary>
        private P2vSystemInfo		m_p2vSystemInfo = null;
        private ToolTip             m_ttBrowseOpenStorage;
        private Container components;
        protected Alvovio.UI.Controls.SymButton m_btnBrowseFolder;
        protected Alvovio.UI.Controls.SymButton m_btnBrowseOpenStorage;
        private ToolTip m_ttBrowseFolder;
        protected Alvovio.UI.Controls.SymButton m_btnOldBrowse;


        public override RestorePointItem SelectedItem { get { return currentRecoveryPoint; } }
        public IP2vSystemInfo SystemInfo { get { return m_p2vSystemInfo; } }


        /// <summary>
        /// InitializeComponent must run first because LoadStrings and the credentials line use
        /// controls it creates. Credentials start disabled until the file name resolves to a
        /// network location.
        /// </summary>
        public UCtrlRecPointFile(
            VProConnection vProConn, RestoreJob restoreJob, string sDefaultFile) : base (vProConn, null)
        {
            InitializeComponent();

            if (vProConn != null)
            {
                m_Protector = vProConn.Protector;
            }

            m_RestoreJob = restoreJob;
            m_sDefaultFile = sDefaultFile;

            LoadStrings();
            m_netCredentialsControl.Enabled = false;
            m_p2vSystemInfo = null;
        }//end constructor UCtrlRecPointFile

        
        public void LoadStrings()
        {
            this.m_lblRestoreFile.Text = StringTable.GetString("LABEL_RP_FILENAME");
            this.m_ttBrowseFolder.SetToolTip(this.m_btnBrowseFolder, StringTable.GetString("TITLE_BROWSE_FOR_FOLDER"));
            this.m_ttBrowseOpenStorage.SetToolTip(this.m_btnBrowseOpenStorage, StringTable.GetString("TOOLTIP_BROWSE_OPEN_STORAGE"));
            this.m_btnOldBrowse.Text = StringTable.GetString("BTN_BROWSE");

        }//end LoadStrings

        
        public override void LocalizeText()
        {
        }

        
        public override void Activated()
        {
            m_btnBrowseFolder.Enabled = m_Connection.IsLocalComputer;
            // Calling the text handler directly re-checks credentials and the Next button for text
            // that is already present.
            m_tbFilename_TextChanged(null, null);

            //turn on the Open Storage browse button if Open Storage is available
	        bool fUseOpenStorageImg = VProUtils.IsOpenStorageAvailable (m_Connection);
            // Only one of the Open Storage and old Browse buttons is visible; the VisibleChanged
            // handler also ties the folder button to the Open Storage button.
            m_btnBrowseOpenStorage.Visible = fUseOpenStorageImg;
            m_btnOldBrowse.Visible = !fUseOpenStorageImg;
        }//end Activated


        /// <summary>
        /// Uses the restore job's source when both the job and its source exist, otherwise the
        /// protector's default image location. Any exception is shown as a location-properties
        /// error instead of being thrown.
        /// </summary>
        public override void InitializePage(
            VProConnection connection, ArrayList recPoints, int selIndex)
        {
		    try
		    {
                m_Connection = connection;
			    IImageLocation imageLocation = (m_RestoreJob == null || m_RestoreJob.Source == null) ?
				    m_Protector.DefaultImageLocation as IImageLocation : m_RestoreJob.Source as IImageLocation;

                m_btnBrowseFolder.Enabled = m_Connection.IsLocalComputer;//enable/disable Browse button

			    FolderLocation folderLoc = imageLocation as FolderLocation;
			    // A default file wins. Otherwise only folder locations fill the box, preferring
			    // DisplayFilename and falling back to Path plus FileSpec. Network locations also
			    // preload the user name and encrypted password.
			    if (m_sDefaultFile != null) 
			    {
				    if (m_tbFilename.Text.Length == 0)
				    {
					    m_tbFilename.Text = m_sDefaultFile;
				    }
			    } 
			    else if (folderLoc != null)
			    {
				    m_tbFilename.Text = folderLoc.DisplayFilename;
				    if (m_tbFilename.Text.Length == 0)
				    {
					    m_tbFilename.Text = folderLoc.Path + folderLoc.FileSpec;
				    }

				    NetworkLocation netLoc = imageLocation as NetworkLocation;
				    if (netLoc != null)
				    {
					    m_netCredentialsControl.UserName = netLoc.NetworkUser;
					    m_netCredentialsControl.SetPassword(netLoc.EncryptedPassword, true);
				    }
			    }

                // Called explicitly because TextChanged does not fire when the text did not
                // actually change.
                InitNetworkCredentialsState();
		    }
		    catch (Exception e)
		    {
			    Result res = new Result("ERR_LOCATION_PROPERTIES");
			    VProUtils.ShowErrorMessage(Handle, ParentForm.Text,
				    res, e.Message, VProUtils.MessageFlags.Error);
		    }
        }//end InitializePage


       
		//on Click of the "Browse..." button
		private void m_btnBrowse_Click(object sender, EventArgs e)
		{  
            //For remote vpro, can only browse the remote computer...can't browse the client computer
            if (m_Connection.IsLocalComputer == false)
            {
                try
                {
                    // On a remote connection the shell browser is rooted at the network
                    // neighborhood, so the path is chosen on the remote side.
                    string selPath = ProtectorUtils.ShellBrowseForFolder(ParentForm,
                        StringTable.GetString("LABEL_RESTOREJOBFOLDERSEDITOR_BROWSE_TITLE") + Environment.NewLine +
                        StringTable.GetString("IMAGE_FILE_FILTER_DESCRIPTION"),
                        BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle | BrowseFlags.NoNewFolderButton | BrowseFlags.BrowseForEverything,
                        FolderID.NetworkNeighborhood, true, m_tbFilename.Text);

                    // Null or empty means the browser was cancelled, and the text box is left as
                    // it was.
                    if (selPath != null)
                    {
                        if (selPath != String.Empty)
                        {
                             m_tbFilename.Text = selPath;
                             InitNetworkCredentialsState();
                        }
                    }
                }
                catch (Exception exp)
                {
                    Result res = new Result("ERR_GENERIC");
                    VProUtils.ShowErrorMessage(Handle,
                        ParentForm.Text, res, exp.Message, VProUtils.MessageFlags.Error);
                }
            }
            else
            {
                //For local computer, can browse client and remote computer
                openFileDialog.InitialDirectory = m_tbFilename.Text;
                openFileDialog.Title = StringTable.GetString("LABEL_RESTOREJOBFOLDERSEDITOR_BROWSE_TITLE");
                // Replaces the designer's filter with the localized description and pattern;
                // FilterIndex 1 selects the first pair.
                openFileDialog.Filter = StringTable.GetString("IMAGE_FILE_FILTER_DESCRIPTION") + StringTable.GetString("IMAGE_FILE_FILTER");
                openFileDialog.FilterIndex = 1;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    m_tbFilename.Text  = openFileDialog.FileName;
                }
            }
		}//end onBrowse	


		/// <summary>
		/// Only requires non-blank text. Extension validity is checked separately by
		/// IsValidFileType, both in the text handler and in Next.
		/// </summary>
		protected override bool CheckNextEnabled()
		{
            // user must enter something in the text field
            if (m_tbFilename.Text != null)
            {
                if (m_tbFilename.Text.Trim().Length > 0)
                {
                    return true;
                }
            }
            return false;
		}//end CheckNextEnabled


		/// <summary>
		/// Returns true only after the image is opened and all state is stored. A
		/// non-IProtectorAuto4 protector or an empty name returns false without any message.
		/// </summary>
		public bool Next()
		{
			string filename = m_tbFilename.Text.Trim();
            if (IsValidFileType() == false) 
            {
                AlertDialog.Show(StringTable.GetString("ERR_NOT_IMAGE_FILE"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_tbFilename.Focus();
                return false;
            }

			if (m_Protector is IProtectorAuto4)
			{
				if (filename.Length > 0)
				{
					IProtectorAuto4 protector = m_Protector as IProtectorAuto4;

					//check if this is an S00 or S01 file
					string basename = Path.GetFileNameWithoutExtension(filename);
					// Span-file example: "C:\img\disk_s01.v2i" gives basename "disk_s01" and i =
					// 4. The suffix "_s01" matches, so both the box and filename become
					// "C:\img\disk.v2i". Base names of four characters or fewer are left alone
					// because i must be positive.
					int i = basename.Length - 4;
					if (i > 0)
					{
						string baseFilename = Path.GetDirectoryName(filename) + @"\" + basename.Substring(0, i) + Path.GetExtension(filename);
						basename = basename.Substring(i);
						if ((basename.ToLower().StartsWith("_s")) && (basename.Length == 4) && Char.IsDigit(basename[2]) && Char.IsDigit(basename[3]))
						{
							m_tbFilename.Text = baseFilename;
							filename = baseFilename;
						}
					}

					string locationType = filename;
					IFolderLocation location = ProtectorUtils.GetLocationType(m_Connection, ref locationType);
					if (location == null)
					{
						location = ProtectorUtils.s_FolderLocTemplate;
					}
					IImageLocation imageLocation = location.Copy();
					if (imageLocation is OpticalLocation)
						imageLocation.Parse(filename);
					else if (imageLocation is IOstLocation)
						imageLocation.Parse ("ost://" + locationType);
					else
						imageLocation.Parse(locationType);

					// FTP locations are only detected after parsing, so the check follows Parse.
					if (imageLocation is FtpLocation)
					{
						AlertDialog.Show(StringTable.GetString("ERR_CANNOT_RESTORE_FROM_FTP"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						m_tbFilename.Focus();
						return false;
					}

					// For network paths, the user name must pass validation first. The password is
					// stored encrypted or plain according to the control's own state.
					if (imageLocation is NetworkLocation)
					{
						if (!m_netCredentialsControl.IsUserNameOK(ParentForm.Text))
						{
							return false;
						}

						NetworkLocation netLocation = imageLocation as NetworkLocation;
						netLocation.NetworkUser = m_netCredentialsControl.UserName;
						if (m_netCredentialsControl.IsPasswordEncrypted())
						{
							netLocation.EncryptedPassword = m_netCredentialsControl.Password;
						}
						else
						{
							netLocation.NetworkPassword = m_netCredentialsControl.Password;
						}
						m_netCredentialsControl.Enabled = true;
					}

					// An existing job supplies its ID and encrypted password. Otherwise a new
					// upper-case, braced GUID serves as the ID, and it later becomes the P2V
					// volume ID.
					string sourceRestoreJobID = null;
					string encryptedPassword = string.Empty;
					string sPassword = string.Empty;
					if (m_RestoreJob != null)
					{
						sourceRestoreJobID = m_RestoreJob.ID;
						encryptedPassword = m_RestoreJob.EncryptedPassword;
					}
					else
					{
						sourceRestoreJobID = System.Guid.NewGuid().ToString("B").ToUpper();
					}

                    // Cleared before the open attempt, so a failed Next leaves no earlier
                    // selection behind.
                    currentRecoveryPoint = null;

					bool bSpanwise = false;
					// The password pair and imageLocation are passed by ref and may be updated. A
					// null image ends Next with false.
					Image image = UIMainUtils.GetImageForFile(this, protector, sourceRestoreJobID, ref encryptedPassword, ref sPassword, ref imageLocation, ParentForm.Text, ref bSpanwise, true/*bShowErrorOnBadPassword*/);
					if (image == null)
					{
						return false;
					}

					// Writes the possibly updated password and resolved location back to the job,
					// and marks it validated when it supports IRestoreJob3.
					if (m_RestoreJob != null)
					{
						m_RestoreJob.EncryptedPassword = encryptedPassword;
						m_RestoreJob.Source = imageLocation;
                        IRestoreJob3 restoreJob = m_RestoreJob as IRestoreJob3;
                        if (restoreJob != null) {
                            restoreJob.SourceValidated = true;
                        }
					}

					// if here, no exceptions, so store for external access
					try {
						// From here on, any exception, including one from the IImage4 members, is
						// shown as a location-properties error and Next returns false.
						IImage4 image4 = image as IImage4;
						m_Password = sPassword; // this used for wizard page navigation (and in RestoreProperties.Restore())
						m_Encryption = image4.Encryption;
						m_iSpanSizeMB = image4.SpanSizeMB;

                        // Finds the connection volume that holds an image with the same ID. If
                        // several match, the last one wins; if none match, the restore point gets
                        // a null volume.
                        Volume volTemp = null;
                        object[] volumes = m_Connection.Volumes;
                        if (volumes != null) {
                            foreach (Volume vol in volumes) {
                                foreach (Image vImg in (object[])vol.Images) {
                                    if (vImg.ID == image.ID) {
                                        volTemp = vol;
                                    }
                                }
                            }
                        }
                        
                        currentRecoveryPoint = new RestorePointItem(m_Connection, volTemp, image, true);

                        // populate m_p2vSystemInfo
                        m_p2vSystemInfo = new P2vSystemInfoClass();
                        m_p2vSystemInfo.ComputerName = m_Connection.ComputerName;
                        m_p2vSystemInfo.DestinationLocation = null;

                        object[] vInfos = new object[1];

                        object[] diskInfos = new object[1];
                        IP2vVolumeInfo vInfo = new P2vVolumeInfoClass();
                        vInfo.VolumeID = sourceRestoreJobID;
                        vInfo.IncludeInVirtualDisk = true;
                        vInfo.SourceLocation = image.Location;
                        vInfo.SourceEncryptedPassword = encryptedPassword;
                        vInfo.DriveLetter = image4.OriginalDriveLetter;
                        // Integer bytes-to-MB division plus 8. For example, 10,737,418,240 bytes
                        // gives 10240 + 8 = 10248 MB. With RequiredMinimumSize, the image's Size
                        // is used instead of the volume size.
                        vInfo.SizeMB = (uint) (image4.VolumeSize / (1024*1024)) + 8; // add MB for file overhead
                        if (RequiredMinimumSize)
                        {
                            vInfo.SizeMB = (uint) (image4.Size / (1024*1024)) + 8; // add MB for file overhead
                        }
                        vInfos[0] = vInfo;

                        // The destination is a copy of the source location with a .vmdk extension.
                        // Optical sources give a null disk location. Because DestinationLocation
                        // was just set to null, the middle branch runs for every non-optical
                        // source.
                        IFolderLocation destinationLoc = image.Location.Copy() as IFolderLocation;
                        destinationLoc.Extension = ".vmdk";
                        if (destinationLoc is IOpticalLocation) {
                            // can't restore to an optical device
                            destinationLoc = null;
                        } else if (m_p2vSystemInfo.DestinationLocation == null) {
                            // Open Storage sources get a fresh folder location carrying only
                            // FileSpec and Extension, and the system-level destination stays null.
                            // Any other type becomes the system destination.
                            if (destinationLoc is IOstLocation) {
                                // the file name may have been set but not the location when restoring from an Open storage image - set it now
                                FolderLocation newLocation = new FolderLocationClass();
                                newLocation.FileSpec = destinationLoc.FileSpec;
                                newLocation.Extension = destinationLoc.Extension;
                                destinationLoc = newLocation;
                            } else {
                                m_p2vSystemInfo.DestinationLocation = destinationLoc;
                            }
                        }

                        IP2vDiskInfo disk = new P2vDiskInfoClass();
                        disk.Location = destinationLoc;
                        disk.Volumes = vInfos;

                        diskInfos[0] = disk;
                        // The local copy is blanked once the volume info holds it.
                        encryptedPassword = "";

                        m_p2vSystemInfo.Disks = diskInfos;
					}
					catch (Exception e)
					{
                        Result res = new Result("ERR_LOCATION_PROPERTIES");
                        VProUtils.ShowErrorMessage(this.Handle, ParentForm.Text,
                            res, e.Message, VProUtils.MessageFlags.Error);
                        return false;
					}
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		
			return true;
		}
		
	
		/// <summary>
		/// Enables credentials only when the trimmed name resolves to a NetworkLocation; any
		/// rewrite by GetLocationType affects only a local copy.
		/// </summary>
		public void InitNetworkCredentialsState()
		{
			string locationType = m_tbFilename.Text.Trim();
			FolderLocation location = ProtectorUtils.GetLocationType(m_Connection, ref locationType);
		    m_netCredentialsControl.Enabled = (location is NetworkLocation);
		}//end InitNetworkCredentialsState

    	
		/// <summary>
		/// The extension is upper-cased with en-US rules and must appear exactly in the
		/// valid-extension list; for example, "backup.v2i" gives ".V2I". Blank text, a missing
		/// extension or any exception returns false, and every false path focuses the text box.
		/// </summary>
		private bool IsValidFileType()
		{
			string[] validExtensions = VProUtils.GetValidRecoveryPtExtensions();
			ArrayList list = new ArrayList(validExtensions);
			string fileExt = null;
			string curFilename = m_tbFilename.Text.Trim();

			try
			{
				if (curFilename != null && curFilename != string.Empty) 
				{
					fileExt = Path.GetExtension(curFilename);
					fileExt = fileExt.ToUpper(new CultureInfo("en-US"));
					if (!list.Contains(fileExt))
					{
						m_tbFilename.Focus();
						return false; // not a valid recovery point file format, not enable button
					}
				} 
				else
				{
					m_tbFilename.Focus();
					return false; // blank not a valid recovery point file format, not enable button
				}
			}
			catch
			{
				m_tbFilename.Focus();
				return false; // not a valid recovery point file format, not enable button
			}
			return true; //can only enable/diseable based on the lastest user type string
			
		}//end IsValidFileType


	    private void m_tbFilename_TextChanged(object sender, EventArgs e)
	    {
			InitNetworkCredentialsState();
	        if(IsValidFileType() == false)
	        {
	            // Next is enabled by extension alone; whether the file exists is only checked
	            // later by Next.
	            UpdateParentButtons(false);
	        }
	        else
	        {
	            UpdateParentButtons(true);
	        }
	    }//end m_tbFilename_TextChanged


        /// <summary>
        /// Prefers the direct parent page, then the grandparent page, which also refreshes the
        /// wizard's buttons. Outside a wizard page it raises the selected or unselected event
        /// instead.
        /// </summary>
        private void UpdateParentButtons(bool isEnable)
        {
            if (Parent is RandomAccessOrWizardBasePage)
            {
                RandomAccessOrWizardBasePage page = (RandomAccessOrWizardBasePage)Parent;
                page.EnableButtonNext = isEnable;
            }
            else if ((Parent != null) && (Parent.Parent is RandomAccessOrWizardBasePage))
            {
                RandomAccessOrWizardBasePage page = (RandomAccessOrWizardBasePage)Parent.Parent;
                page.EnableButtonNext = isEnable;

                if (page.WizParent != null)
                {
                    page.WizParent.UpdatePageButtons();
                }
            }
            else if (isEnable)
            {
                FireSelected();
            }
            else
            {
                FireUnselected();
            }
        }


        private void m_netCredentialsControl_OnChanged(object sender, EventArgs e)
        {
            // Enables Next only when both user name and password are non-empty, replacing whatever
            // the extension check last set.
            if (m_netCredentialsControl.Password.Length != 0 &&
                m_netCredentialsControl.UserName.Length != 0)
            {
                UpdateParentButtons(true);
            }
            else
            {
                UpdateParentButtons(false);
            }
        }

        private void BrowseOpenStorage_Click(object sender, System.EventArgs e)
        {
            // Filter pairs the Open Storage image patterns with an all-files entry.
            string fileFilter = StringTable.GetString("OPEN_STORAGE_IMAGE_FILE_FILTER_DESCRIPTION") + @"|*.d2i;*.id2i"
                + "|" + StringTable.GetString("MSG_ALL_FILES_FILTER") + "|*.*";

            DlgOpenStorageFileBrowser dlg = new DlgOpenStorageFileBrowser(m_Connection, null, null, fileFilter);
            dlg.ShowDialog(this);
            if (dlg.DialogResult == DialogResult.OK)
            {
                IOstLocation location = dlg.ImageLocation as IOstLocation;
                // Setting the text fires TextChanged, which can disable the credentials control.
                m_tbFilename.Text = VProUtils.GetLocationDisplayFilename (location);
                m_netCredentialsControl.UserName = location.NetworkUser;
                m_netCredentialsControl.SetPassword (location.EncryptedPassword, true);
                // Set after the text so the enablement from TextChanged is overridden.
                m_netCredentialsControl.Enabled = true;
            }
        }

        private void BrowseOpenStorage_VisibleChanged(object sender, System.EventArgs e)
        {
            // Keeps the old Browse button visible exactly when Open Storage browsing is hidden,
            // and pairs the folder button with the Open Storage button.
            m_btnOldBrowse.Visible = !m_btnBrowseOpenStorage.Visible;
            m_btnBrowseFolder.Visible = m_btnBrowseOpenStorage.Visible;
        }

        #region Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // components holds the two tooltips created with it in InitializeComponent.
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region from DesignerCode
        /// <summary>
        /// Texts starting with "*" are designer placeholders that LoadStrings or the browse handler
        /// replace. Both browse buttons share m_btnBrowse_Click, and user-name and password changes
        /// share one handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_netCredentialsControl = new Alvovio.VPro.VProUI.UCtrlNetCredentials();
            this.m_tbFilename = new System.Windows.Forms.TextBox();
            this.m_lblRestoreFile = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_ttBrowseOpenStorage = new System.Windows.Forms.ToolTip(this.components);
            this.m_btnBrowseFolder = new Alvovio.UI.Controls.SymButton();
            this.m_btnBrowseOpenStorage = new Alvovio.UI.Controls.SymButton();
            this.m_ttBrowseFolder = new System.Windows.Forms.ToolTip(this.components);
            this.m_btnOldBrowse = new Alvovio.UI.Controls.SymButton();
            this.SuspendLayout();
            // 
            // m_netCredentialsControl
            // 
            this.m_netCredentialsControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_netCredentialsControl.Location = new System.Drawing.Point(0, 61);
            this.m_netCredentialsControl.Name = "m_netCredentialsControl";
            this.m_netCredentialsControl.Size = new System.Drawing.Size(406, 80);
            this.m_netCredentialsControl.TabIndex = 5;
            this.m_netCredentialsControl.UserName = "";
            this.m_netCredentialsControl.OnUsernameChanged += new System.EventHandler(this.m_netCredentialsControl_OnChanged);
            this.m_netCredentialsControl.OnPasswordChanged += new System.EventHandler(this.m_netCredentialsControl_OnChanged);
            // 
            // m_tbFilename
            // 
            this.m_tbFilename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_tbFilename.Location = new System.Drawing.Point(0, 22);
            this.m_tbFilename.Name = "m_tbFilename";
            this.m_tbFilename.Size = new System.Drawing.Size(406, 20);
            this.m_tbFilename.TabIndex = 1;
            this.m_tbFilename.TextChanged += new System.EventHandler(this.m_tbFilename_TextChanged);
            // 
            // m_lblRestoreFile
            // 
            this.m_lblRestoreFile.AutoSize = true;
            this.m_lblRestoreFile.Location = new System.Drawing.Point(0, 5);
            this.m_lblRestoreFile.Name = "m_lblRestoreFile";
            this.m_lblRestoreFile.Size = new System.Drawing.Size(59, 13);
            this.m_lblRestoreFile.TabIndex = 0;
            this.m_lblRestoreFile.Text = "*File name:";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "v2i files (*.v2i)|*.v2i|d2i files (*.d2i)|*.d2i|All files (*.*)|*.*";
            this.openFileDialog.InitialDirectory = ".";
            this.openFileDialog.RestoreDirectory = true;
            this.openFileDialog.Title = "*Browse .v2i or .d2i file...";
            // 
            // m_btnBrowseFolder
            // 
            this.m_btnBrowseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowseFolder.Image = global::Alvovio.VPro.VProUI.Properties.Resources.FolderOpen16;
            this.m_btnBrowseFolder.Location = new System.Drawing.Point(412, 20);
            this.m_btnBrowseFolder.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowseFolder.Name = "m_btnBrowseFolder";
            this.m_btnBrowseFolder.Size = new System.Drawing.Size(24, 24);
            this.m_btnBrowseFolder.TabIndex = 2;
            this.m_btnBrowseFolder.UseVisualStyleBackColor = false;
            this.m_btnBrowseFolder.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_btnBrowseOpenStorage
            // 
            this.m_btnBrowseOpenStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowseOpenStorage.Image = global::Alvovio.VPro.VProUI.Properties.Resources.OstFolderOpen16;
            this.m_btnBrowseOpenStorage.Location = new System.Drawing.Point(442, 20);
            this.m_btnBrowseOpenStorage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowseOpenStorage.Name = "m_btnBrowseOpenStorage";
            this.m_btnBrowseOpenStorage.Size = new System.Drawing.Size(24, 24);
            this.m_btnBrowseOpenStorage.TabIndex = 3;
            this.m_btnBrowseOpenStorage.UseVisualStyleBackColor = false;
            this.m_btnBrowseOpenStorage.VisibleChanged += new System.EventHandler(this.BrowseOpenStorage_VisibleChanged);
            this.m_btnBrowseOpenStorage.Click += new System.EventHandler(this.BrowseOpenStorage_Click);
            // 
            // m_btnOldBrowse
            // 
            this.m_btnOldBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOldBrowse.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_btnOldBrowse.Location = new System.Drawing.Point(412, 21);
            this.m_btnOldBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOldBrowse.MinimumSize = new System.Drawing.Size(96, 23);
            this.m_btnOldBrowse.Name = "m_btnOldBrowse";
            this.m_btnOldBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnOldBrowse.TabIndex = 4;
            this.m_btnOldBrowse.Text = "*Browse...";
            this.m_btnOldBrowse.UseVisualStyleBackColor = false;
            this.m_btnOldBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // UCtrlRecPointFile
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_btnBrowseOpenStorage);
            this.Controls.Add(this.m_btnBrowseFolder);
            this.Controls.Add(this.m_netCredentialsControl);
            this.Controls.Add(this.m_tbFilename);
            this.Controls.Add(this.m_lblRestoreFile);
            this.Controls.Add(this.m_btnOldBrowse);
            this.Name = "UCtrlRecPointFile";
            this.Size = new System.Drawing.Size(511, 174);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
	}
}
