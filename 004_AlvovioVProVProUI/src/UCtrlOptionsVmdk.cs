/*
 * A WinForms options page for converting to a virtual disk target. It collects a temporary
 * conversion folder, network credentials for that folder, an ESX upload location and whether to
 * remove intermediate files. After construction, Activate must run before Next or ToString,
 * because it stores the shared system info object that every later step reads and writes. Activate
 * fills the fields from that object. Next validates the input, writes the results back and returns
 * false on the first failure. The upload row and the remove-files checkbox appear only when the UI
 * culture is not en-US or the disk target is ESX.
 */
namespace Alvovio.VPro.VProUI
{
	#region Using references

	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Resources; 
	using System.Runtime.InteropServices;
	using System.IO; 
	using Alvovio.UI.Controls; 
	using Alvovio.UI.Forms; 
	using Alvovio.Resources;
	using System.Text;

	#endregion

    /// <summary>
    /// Convert Options Control for Virtual Disk target.
    /// </summary>
    public class UCtrlOptionsVmdk : System.Windows.Forms.UserControl
	{
        #region local variables

        /// <summary>
        /// Designer container; Dispose releases it only when disposing managed resources.
        /// </summary>
        private System.ComponentModel.IContainer components;
		private Alvovio.UI.Controls.SymButton btnBrowseExportLocation;
		private CheckBox ckbxRemoveFiles;
		private TextBox tbUploadLocation;
		private Label lblUploadLocation;
		private UCtrlNetCredentials m_netCredentialsControl;
		private SymButton m_btnBrowse;
		private TextBox m_tbFolder;
		private Label m_lblFolder;
		private Label m_lblExample;
		private FolderBrowserDialog m_folderBrowserDialog;

		/// <summary>
		/// Stays null while the upload section is hidden. Next creates it on demand and stores it
		/// in the system info.
		/// </summary>
		private VProObj.ESXLocation m_locUpload;
		/// <summary>
		/// Supplies the server, user name, encrypted password and key that the browse dialog and
		/// the upload location reuse.
		/// </summary>
		private VProObj.ESXLocation m_locImport;

		private VProObj.IP2vSystemInfo m_systemInfo;
		private VProConnection	m_Connection;
		/// <summary>
		/// Recomputed from the VMDK target product on each activation; together with the culture
		/// flag it decides whether the upload section applies.
		/// </summary>
		private bool			m_bIsEsx2	= false;
		#endregion

		#region constructor and destructor 
		
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.btnBrowseExportLocation = new Alvovio.UI.Controls.SymButton();
            this.ckbxRemoveFiles = new System.Windows.Forms.CheckBox();
            this.tbUploadLocation = new System.Windows.Forms.TextBox();
            this.lblUploadLocation = new System.Windows.Forms.Label();
            this.m_btnBrowse = new Alvovio.UI.Controls.SymButton();
            this.m_tbFolder = new System.Windows.Forms.TextBox();
            this.m_lblFolder = new System.Windows.Forms.Label();
            this.m_lblExample = new System.Windows.Forms.Label();
            this.m_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.m_netCredentialsControl = new Alvovio.VPro.VProUI.UCtrlNetCredentials();
            this.SuspendLayout();
            // 
            // btnBrowseExportLocation
            // 
            this.btnBrowseExportLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseExportLocation.Location = new System.Drawing.Point(437, 192);
            this.btnBrowseExportLocation.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnBrowseExportLocation.Name = "btnBrowseExportLocation";
            this.btnBrowseExportLocation.Size = new System.Drawing.Size(96, 23);
            this.btnBrowseExportLocation.TabIndex = 6;
            this.btnBrowseExportLocation.Text = "*Browse...";
            this.btnBrowseExportLocation.UseVisualStyleBackColor = false;
            // 
            // ckbxRemoveFiles
            // 
            this.ckbxRemoveFiles.AutoSize = true;
            this.ckbxRemoveFiles.Checked = true;
            this.ckbxRemoveFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbxRemoveFiles.Location = new System.Drawing.Point(23, 244);
            this.ckbxRemoveFiles.Name = "ckbxRemoveFiles";
            this.ckbxRemoveFiles.Size = new System.Drawing.Size(151, 17);
            this.ckbxRemoveFiles.TabIndex = 8;
            this.ckbxRemoveFiles.Text = "*&Remove intermediate files";
            this.ckbxRemoveFiles.UseVisualStyleBackColor = true;
            // 
            // tbUploadLocation
            // 
            this.tbUploadLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbUploadLocation.Location = new System.Drawing.Point(23, 193);
            this.tbUploadLocation.Name = "tbUploadLocation";
            this.tbUploadLocation.Size = new System.Drawing.Size(403, 20);
            this.tbUploadLocation.TabIndex = 5;
            // 
            // lblUploadLocation
            // 
            this.lblUploadLocation.AutoSize = true;
            this.lblUploadLocation.Location = new System.Drawing.Point(20, 176);
            this.lblUploadLocation.Name = "lblUploadLocation";
            this.lblUploadLocation.Size = new System.Drawing.Size(169, 13);
            this.lblUploadLocation.TabIndex = 4;
            this.lblUploadLocation.Text = "*Upload location on ESX server X:";
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowse.Location = new System.Drawing.Point(437, 30);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnBrowse.TabIndex = 2;
            this.m_btnBrowse.Text = "*Browse...";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_tbFolder
            // 
            this.m_tbFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbFolder.Location = new System.Drawing.Point(23, 32);
            this.m_tbFolder.Name = "m_tbFolder";
            this.m_tbFolder.Size = new System.Drawing.Size(403, 20);
            this.m_tbFolder.TabIndex = 1;
            this.m_tbFolder.TextChanged += new System.EventHandler(this.m_tbFolder_TextChanged);
            // 
            // m_lblFolder
            // 
            this.m_lblFolder.AutoSize = true;
            this.m_lblFolder.Location = new System.Drawing.Point(20, 15);
            this.m_lblFolder.Name = "m_lblFolder";
            this.m_lblFolder.Size = new System.Drawing.Size(174, 13);
            this.m_lblFolder.TabIndex = 0;
            this.m_lblFolder.Text = "*Temporary location for conversion:";
            // 
            // m_lblExample
            // 
            this.m_lblExample.AutoSize = true;
            this.m_lblExample.Location = new System.Drawing.Point(20, 216);
            this.m_lblExample.Name = "m_lblExample";
            this.m_lblExample.Size = new System.Drawing.Size(187, 13);
            this.m_lblExample.TabIndex = 7;
            this.m_lblExample.Text = "*(Example: /usr/bin/VMware Images/)";
            // 
            // m_folderBrowserDialog
            // 
            this.m_folderBrowserDialog.Description = "*Browse destination folder for the virtual disk(s)...";
            // 
            // m_netCredentialsControl
            // 
            this.m_netCredentialsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_netCredentialsControl.Location = new System.Drawing.Point(23, 68);
            this.m_netCredentialsControl.Name = "m_netCredentialsControl";
            this.m_netCredentialsControl.Size = new System.Drawing.Size(403, 92);
            this.m_netCredentialsControl.TabIndex = 3;
            this.m_netCredentialsControl.UserName = "";
            // 
            // UCtrlOptionsVmdk
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_lblExample);
            this.Controls.Add(this.m_netCredentialsControl);
            this.Controls.Add(this.m_btnBrowse);
            this.Controls.Add(this.m_tbFolder);
            this.Controls.Add(this.m_lblFolder);
            this.Controls.Add(this.btnBrowseExportLocation);
            this.Controls.Add(this.ckbxRemoveFiles);
            this.Controls.Add(this.tbUploadLocation);
            this.Controls.Add(this.lblUploadLocation);
            this.Name = "UCtrlOptionsVmdk";
            this.Size = new System.Drawing.Size(562, 353);
            this.Load += new System.EventHandler(this.UCtrlOptionsVmdk_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion

        /// <summary>
        /// Only its Name is used, in the constructor's culture comparison.
        /// </summary>
        System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Set at construction from the current UI culture; the constructor's later check can only
        /// set it to true and never clears it.
        /// </summary>
        bool m_bIsEnglishCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "en-US";
		
        #region constructor / destructor

        /// <summary>
		/// VMDK Conversion Options
		/// </summary>
		public	UCtrlOptionsVmdk(VProConnection vproConn)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			// The export browse handler is wired here, not in InitializeComponent, so the
			// designer-generated code stays as it is.
			btnBrowseExportLocation.Click += new EventHandler(this.btnBrowseExportLocation_Click);
			m_Connection = vproConn;			
            if (VProUtils.AgentVersionSupportsScheduledP2V(m_Connection.AgentVersion))
            {
                // Runs only for agents that support scheduled conversion, and then only sets the
                // flag when the UI culture is en-US.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == cultureInfo.Name)
                {
                    m_bIsEnglishCulture = true;
                }
            }
		}
		/// <summary>
		/// Event handler, called when the Control is added to the Strip.
		/// </summary>
		private void	UCtrlOptionsVmdk_Load(object sender, EventArgs e)
		{
		}
        #endregion

        #region	public methods, properties and events

		/// <summary>
		/// Activate this control
		/// </summary>
		public void		Activate(VProObj.IP2vSystemInfo systemInfo)
		{
			// Every later member reads this object, so it must be stored before any of them runs.
			m_systemInfo = systemInfo; 		

			LocalizeText();

			// Reading TemporaryPath also fills the credentials control when the stored destination
			// is a network location. The getter returns an empty string when no destination is
			// set, so the fallback below runs only when the stored Path is null.
			string	temporaryPath = TemporaryPath;
			if (temporaryPath != null)
			{
				m_tbFolder.Text = temporaryPath;
			}
			else
			{
				// Falls back to the protector's default image location, but only when that default
				// is a folder location with a non-empty path.
				VProObj.FolderLocation	_protectorFolder = m_Connection.Protector.DefaultImageLocation	as VProObj.FolderLocation;
				if (_protectorFolder != null)
				{
					temporaryPath	= _protectorFolder.Path;
					if (!string.IsNullOrEmpty(temporaryPath))
					{
						m_tbFolder.Text	= temporaryPath;
						// Writing the property stores the default as the destination and may
						// prompt for a drive name.
						TemporaryPath = temporaryPath;
					}
				}
			}
			// Must run before the upload location is chosen, because it sets m_bIsEsx2 from the
			// current target product.
			EnableUploadImportLocation(true);

            //  for English only tool, unless ESX2, hide the upload location
            m_locUpload = (m_bIsEnglishCulture && !m_bIsEsx2) ? null : m_systemInfo.ESXUploadLocation;
			// The import location is kept even when the upload section is hidden, because Next
			// copies its credentials into the upload location.
			m_locImport = m_systemInfo.ESXImportLocation; 

			if (m_locUpload != null)
			{
				tbUploadLocation.Text = m_locUpload.Path; 
			}
		}

		/// <summary>
		/// Localize the text 
		/// </summary>
		public void		LocalizeText()
		{
			m_lblFolder.Text 			= StringTable.GetString("LABEL_CONVERT_TEMP_LOCATION"); 
			m_btnBrowse.Text 			= StringTable.GetString("BTN_BROWSE"); 
			m_netCredentialsControl.GroupBoxText = StringTable.GetString("LABEL_CONVERT_TEMP_LOCATION_CREDENTIALS");
			m_folderBrowserDialog.Description = StringTable.GetString("LABEL_CONVERT_BROWSE_TEMPORARY_FOLDER");
			lblUploadLocation.Text 		= StringTable.GetString("LABEL_CONVERT_UPLOAD_LOCATION");
			ckbxRemoveFiles.Text 		= StringTable.GetString("CB_CONVERT_REMOVE_FILES");
			btnBrowseExportLocation.Text 		= StringTable.GetString("BUTTON_BROWSE_O"); 
			m_lblExample.Text 			= StringTable.GetString("LABEL_CONVERT_IMPORT_LOCATION_EXAMPLE");
		}

		private void btnBrowseExportLocation_Click(object sender, EventArgs e)
		{
			// Starts the ESX folder browser on the import server with its stored credentials and
			// key, at the path currently typed in the box.
			DlgESXBrowser _dlg = new DlgESXBrowser(m_locImport.Server, m_locImport.Username, m_locImport.EncryptedPassword,
				true,m_locImport.EncryptedKey,this.tbUploadLocation.Text);

			if (DialogResult.OK == _dlg.ShowDialog(this))
			{
				this.tbUploadLocation.Text = _dlg.Folder;
			}
		}


		/// <summary>
		/// Validate Input
		/// </summary>
		public bool Next()
		{
			// Checks run in order and each failure returns false, usually after showing a message
			// and refocusing the folder box.
			string	folderValue = m_tbFolder.Text.Trim();

			// GetLocationType takes the path by reference and may rewrite it; an unrecognised path
			// is checked against the folder template instead.
			VProObj.FolderLocation		locValidation = ProtectorUtils.GetLocationType(m_Connection,ref folderValue);
			if (locValidation==null)
			{
				locValidation = ProtectorUtils.s_FolderLocTemplate; 
			}

			if (locValidation is VProObj.FtpLocation)
			{
				AlertDialog.Show(StringTable.GetString("ERR_FTP_CANNOT_VIRTUAL_DISK_DEST"), ParentForm.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false; 
			}

			if (locValidation is VProObj.OstLocation)
			{
				AlertDialog.Show(StringTable.GetString("ERR_CANNOT_BACKUP_TO_OPEN_STORAGE"), ParentForm.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false; 
			}

			string[]	folderArray = null;

			// A trailing backslash is the last character, so this drops exactly one; "D:\temp\"
			// becomes "D:\temp".
			if (folderValue.EndsWith("\\"))
			{
				folderValue = folderValue.Substring(0,folderValue.LastIndexOf("\\"));
			}

			// The UNC prefix is removed before splitting so its two backslashes are not read as
			// empty segments. For example "\\srv\share" gives "srv" and "share".
			if (folderValue.StartsWith(@"\\"))
			{
				string strWithOutStartingDoubleSlash = folderValue.Substring( folderValue.IndexOf(@"\\")+2 );
				folderArray = strWithOutStartingDoubleSlash.Split(new char[]{'\\'});				
			}
			else
			{
				folderArray = folderValue.Split(new char[]{'\\'});
			}

			// Any empty or blank segment rejects the path. For example "C:\a\\b" splits into "C:",
			// "a", "" and "b", and is reported as invalid.
			foreach(string tempFolder in folderArray)
			{
				if(tempFolder.Trim() == string.Empty)
				{
					AlertDialog.Show(StringTable.Format("ERR_INVALID_PATH", folderValue), ParentForm.Text, 
						MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
			}

			VProObj.LocationConstraints	loccons = new VProObj.LocationConstraintsClass();

			if (!ProtectorUtils.AreFolderCharactersValid(folderValue,ParentForm.Text))
			{
				m_tbFolder.SelectAll();
				m_tbFolder.Focus();
				return false; 
			}

			if ( ProtectorUtils.IsDriveCD(m_Connection, folderValue) )
			{
				AlertDialog.Show(this, StringTable.Format("ERR_CANNOT_CONVERT_OPTICAL",UIMainUtils.GetDriveLetter(folderValue)), 
					ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				m_tbFolder.SelectAll();
				m_tbFolder.Focus();
				return false; 				
			}

			bool bCreatedFolder		= false;
			loccons.Context			= VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_NONE;

			// The destination is stored before the disk loop and before the location is read back,
			// so loc reflects the new path. If the user cancels the drive-name prompt, the
			// previous destination remains.
			TemporaryPath = folderValue;

			VProObj.FolderLocation	loc	 = m_systemInfo.DestinationLocation as VProObj.FolderLocation;
			string message = string.Empty;

			object[] Disks = m_systemInfo.Disks as object[];
			// For every disk marked for virtual disk creation, an existing output file must be
			// confirmed for overwrite. Answering No stops validation, and a path that is too long
			// fails with its own message.
			foreach( VProObj.IP2vDiskInfo Disk in Disks )
			{
				string path = string.Empty;
				string filespec = string.Empty;

				if (Disk.CreateVirtualDisk==true)
				{
					VProObj.FolderLocation	tempLoc = Disk.Location as VProObj.FolderLocation;
					path = tempLoc.DisplayFilename;
					filespec = tempLoc.FileSpec+tempLoc.Extension;
				
					//Prompt and delete Vmdk 
					FileInfo fileInfo = null;
                    try
                    {
                        fileInfo = new FileInfo(path);
                    }
                    catch (PathTooLongException ptle)
                    {
                        //	Show error
                        VProUtils.ShowErrorMessage(this.Handle, this.Parent.Text, StringTable.Format("ERR_PATH_TOO_LONG", UIMainUtils.MAX_PATH), ptle.Message, VProUtils.MessageFlags.Error);
                        m_tbFolder.Focus();

                        this.Cursor = Cursors.Default;
                        return false;
                    }

					if ( !fileInfo.Exists )
						continue;

					message = StringTable.Format("UIM_CS_MSG_DELETE_EXISTING_FILE",filespec);
					if ( DialogResult.No == AlertDialog.Show( message, ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) )
					{
						m_tbFolder.Focus();
						this.Cursor = Cursors.Default;
						return false;
					}
				}
			}
				
			// The protector validates the destination and may create the folder, reporting this
			// through bCreatedFolder.
			if ( !ProtectorUtils.ValidateLocation(m_Connection, ParentForm, loc, loccons, ref bCreatedFolder, null) )
			{
				m_tbFolder.SelectAll();
				m_tbFolder.Focus();
				return false; 	
			}

            // Runs only when the upload section is shown. The upload path is required, and the
            // upload location copies the import server's credentials and key.
            if (!m_bIsEnglishCulture || m_bIsEsx2)
            {
                if (tbUploadLocation.Text.Trim().Length == 0)
                {
                    AlertDialog.Show(this, StringTable.GetString("ERR_UPLOAD_LOCATION_REQUIRED"), ParentForm.Text,
                         MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tbUploadLocation.Focus();
                    return false;
                }

                if (m_locUpload == null)
                {
                    m_locUpload = new VProObj.ESXLocationClass();
                    m_systemInfo.ESXUploadLocation = m_locUpload;
                }

                m_locUpload.Server = m_locImport.Server;
                m_locUpload.Username = m_locImport.Username;
                m_locUpload.EncryptedPassword = m_locImport.EncryptedPassword;

                m_locUpload.EncryptedKey = m_locImport.EncryptedKey;

                string uploadLocation = this.tbUploadLocation.Text.Trim();

                // Removes every trailing forward slash; for example "/vmfs/images//" becomes
                // "/vmfs/images".
                while (uploadLocation.EndsWith("/"))
                {
                    uploadLocation = uploadLocation.Substring(0, uploadLocation.Length - 1);
                }

                m_locUpload.Path = uploadLocation;
            }

			bool done = false;

			// Finishes at once when the upload section is hidden. Otherwise the protector
			// validates the upload location, and each COM error code maps to its own message.
			while (!done)
			{
                loccons = new VProObj.LocationConstraintsClass();
                loccons.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_NONE;
                if (m_bIsEnglishCulture && !m_bIsEsx2)
                {
                    done = true;
                }
                if (!done)
                {
                    try
                    {
                        m_Connection.Protector.ValidateLocation(m_locUpload, loccons);
                        done = true;
                    }
                    catch (COMException error)
                    {
                        // The error code is cast to unsigned so it can match the HRESULT constants
                        // written in hex.
                        switch ((UInt32)error.ErrorCode)
                        {
                            case 0x8007010B:
                                AlertDialog.Show(StringTable.Format("FILEACCESS_ERROR_INVALID_PATH_1", tbUploadLocation.Text),
                                    StringTable.GetString("ERR_FOLDER_REQUIRED"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;

                            case 0x800704B1:
                                AlertDialog.Show(StringTable.GetString("UIM_MSG_ESX_CONNECT_ERROR"), StringTable.GetString("UIM_TITLE_ESX_CONNECT_ERROR"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;

                            // If the user accepts the server key, the encrypted key is fetched and
                            // stored on the upload location. Breaking without setting done repeats
                            // the validation with that key.
                            case 0x800703F2:
                                string msg = VProUtils.GetErrorMessage(error.Message, true);
                                msg += "\n" + StringTable.GetString("QUESTION_DO_YOU_WANT_TO_CONT");
                                if (DialogResult.Yes == AlertDialog.Show(msg, StringTable.GetString("UIM_TITLE_VERIFY_KEY"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {

                                    VProAuto.IProtectorAuto4 protector4 = (VProAuto.IProtectorAuto4)m_Connection.Protector;
                                    string key = protector4.GetEncryptedESXServerKey(m_locUpload);
                                    m_locUpload.EncryptedKey = key;
                                }
                                else
                                {
                                    return false;
                                }
                                break;

                            // Any other error lets the user continue anyway, which ends the loop.
                            // Declining returns false.
                            default:
                                {
                                    // these type of errors need to be passed on to the user as wouldCountinue flags
                                    string msg1 = StringTable.GetString("ERR_UPDATING_SETTINGS") + "\n" + VProUtils.GetErrorMessage(error.Message, false);
                                    msg1 += "\n\n" + StringTable.GetString("QUESTION_WOULD_CONTINUE_ANYWAY");
                                    if (DialogResult.Yes == AlertDialog.Show(msg1, StringTable.GetString("LABEL_CONVERT_TITLE"), MessageBoxButtons.YesNo, MessageBoxIcon.Stop))
                                    {
                                        done = true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                break;
                        }
                    }
                }
			}

			// Removal of Intermediate files
			VProObj.IP2vSystemInfo2	systemInfo2 = m_systemInfo as VProObj.IP2vSystemInfo2;
			// Copies the checkbox state into the VMDK options. When the section is hidden, the box
			// was unchecked during activation, so false is written.
			VProObj.IVmdkDiskOptions vmdDiskOptions  = systemInfo2.Options as VProObj.IVmdkDiskOptions;

			if (ckbxRemoveFiles.Checked)
			{
				vmdDiskOptions.RemoveIntermediateFiles = true;
			}
			else
			{
				vmdDiskOptions.RemoveIntermediateFiles = false;
			}
			return true; 
		}

		private void	EnableUploadImportLocation(bool bEnable)
		{
			// Only a VMDK conversion updates the ESX flag; for any other type the previous value
			// remains.
			if(m_systemInfo.DestinationConversionType == VProObj.eP2V_CONVERSION_TYPES.P2V_CONVERSION_VMDK)
			{
				VProObj.IP2vSystemInfo2	systemInfo2 = m_systemInfo as VProObj.IP2vSystemInfo2;
				VProObj.IVmdkDiskOptions vmdDiskOptions  = systemInfo2.Options as VProObj.IVmdkDiskOptions;

				// Set from the target product on every activation, so a target changed on an
				// earlier page is followed.
				m_bIsEsx2 = vmdDiskOptions.TargetProduct == VProObj.eVMDK_TARGET_OPTIONS.VMDK_TARGET_ESX;
			}

			// When the upload section is hidden, the checkbox is also unchecked, so Next records
			// no removal of intermediate files. bEnable only affects the branch where the section
			// is shown.
			if (m_bIsEnglishCulture && !m_bIsEsx2)
			{
				lblUploadLocation.Visible = false;
				tbUploadLocation.Visible = false;
				btnBrowseExportLocation.Visible = false;
				m_lblExample.Visible = false;

				ckbxRemoveFiles.Visible = false;
				ckbxRemoveFiles.Checked = false;
			}
			else
			{
				lblUploadLocation.Visible = bEnable;
				tbUploadLocation.Visible = bEnable;
				btnBrowseExportLocation.Visible = bEnable;
				m_lblExample.Visible = bEnable;

				ckbxRemoveFiles.Visible = bEnable;

				UpdateRemoveFilesCheck();
			}
		}

	
		/// <summary>
		/// Defaults the box to checked, then takes the stored option when the options object is
		/// VMDK disk options.
		/// </summary>
		private void UpdateRemoveFilesCheck()
		{
			ckbxRemoveFiles.Checked = true;
			VProObj.IP2vSystemInfo2	systemInfo2 = m_systemInfo as VProObj.IP2vSystemInfo2;
			VProObj.IVmdkDiskOptions vmdDiskOptions  = systemInfo2.Options as VProObj.IVmdkDiskOptions;
			
			if(vmdDiskOptions != null)
			{
				ckbxRemoveFiles.Checked = vmdDiskOptions.RemoveIntermediateFiles;
			}
		}


		/// <summary>
		/// Set me as: get the Path from the Locations stored in the System
		/// Set me as: store the Path (and Locations) in the Systen
		/// </summary>
		private  string		TemporaryPath
		{
			get
			{
				// The explicit cast throws if the destination is some other location type; a null
				// destination gives an empty string.
				VProObj.FolderLocation	_loc = (VProObj.FolderLocation)m_systemInfo.DestinationLocation;
				if (_loc as VProObj.NetworkLocation != null)
				{
					VProObj.NetworkLocation _networkLocation = _loc as VProObj.NetworkLocation;

					// Reading the path has a side effect: it loads the network user and the
					// encrypted password into the credentials control.
					m_netCredentialsControl.UserName = _networkLocation.NetworkUser;
					m_netCredentialsControl.SetPassword(_networkLocation.EncryptedPassword, true);
				}

				return _loc != null ? _loc.Path : string.Empty;
			}
			set
			{
				// GetLocationType may rewrite value before it becomes the path; unknown types fall
				// back to the shared folder template.
				VProObj.FolderLocation		loc = ProtectorUtils.GetLocationType(m_Connection,ref value) as VProObj.FolderLocation;
				if ( loc == null )
				{
					loc	= ProtectorUtils.s_FolderLocTemplate;
				}
				// Works on a copy so the shared template, or the object returned for the path, is
				// not changed.
				loc = loc.Copy() as VProObj.FolderLocation;
				loc.Path	= value;
				
				if ( !VProUtils.PromptForDriveNameAsNeeded(ParentForm, m_Connection, loc) )
				{
					// User has cancelled out from within the prompt.
					return;
				}
				if ( loc as VProObj.NetworkLocation != null )
				{
					VProObj.NetworkLocation _networkLocation = loc as VProObj.NetworkLocation;

					_networkLocation.NetworkUser = m_netCredentialsControl.UserName;
					// The password goes to the encrypted or the plain field depending on what the
					// credentials control holds.
					if (m_netCredentialsControl.IsPasswordEncrypted())
					{
						_networkLocation.EncryptedPassword = m_netCredentialsControl.Password;
					}
					else
					{
						_networkLocation.NetworkPassword = m_netCredentialsControl.Password;
					}

					// Always enable the control because this means the user's chosen a new location
					m_netCredentialsControl.Enabled = true;
				}
				// Reached only if the drive-name prompt was not cancelled; only then does the
				// system info receive the new destination.
				m_systemInfo.DestinationLocation = (VProObj.IImageLocation)loc;
			}
		}

		
		#region ToString / LoadFromString 

		/// <summary>
		/// Builds the text summary of these options. The upload path and the "[X]" or "[  ]"
		/// remove-files line appear only when the upload section applies.
		/// </summary>
		public override string ToString()
        {
			System.Text.StringBuilder	_sb	= new System.Text.StringBuilder();
			_sb.AppendLine(StringTable.GetString("MSG_CONVERT_FOLDER_FOR_TEMPORARY_FILES"));
			_sb.AppendLine("\t" + m_tbFolder.Text.Trim());

			if (!m_bIsEnglishCulture || m_bIsEsx2)
			{
				_sb.AppendLine("\t" + StringTable.GetString("MSG_CONVERT_UPLOAD_LOCATION") + " " + tbUploadLocation.Text.Trim());

				string _strOptions = "[  ]";
				if (ckbxRemoveFiles.Checked)
					_strOptions = "[X]";
				_sb.AppendLine("\t" + _strOptions + " " + StringTable.GetString("MSG_CONVERT_REMOVE_FILES"));
			}

			return _sb.ToString();
		}


		#endregion // ToString / FromString 

		#endregion public methods and properties

        #region implementation of the class 

        private void m_btnBrowse_Click(object sender, EventArgs e)
        {
            string folder = m_tbFolder.Text;
            try
            {
                // A local connection uses the standard folder dialog. A remote one uses the shell
                // browser, which is restricted to file-system folders and rooted at the network
                // neighborhood.
                if (m_Connection.IsLocalComputer)
                {
                    m_folderBrowserDialog.SelectedPath = m_tbFolder.Text;
                    if (m_folderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        folder = m_folderBrowserDialog.SelectedPath;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    string newText = ProtectorUtils.ShellBrowseForFolder(ParentForm, StringTable.GetString("LABEL_CONVERT_BROWSE_TEMPORARY_FOLDER"),
                        BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle, FolderID.NetworkNeighborhood, true, m_tbFolder.Text);
                    if (newText != null)
                    {
                        folder = newText;
                    }
                    else
                    {
                        return;
                    }
                }

                folder = ProtectorUtils.SlashAppend(folder);

                // Setting Text raises TextChanged, which re-evaluates whether the credentials
                // control is enabled.
                m_tbFolder.Text = folder;
                // An optical drive keeps the chosen text in the box but returns before it is
                // stored as the destination.
                if (ProtectorUtils.IsDriveCD(m_Connection, m_tbFolder.Text))
                {
                    AlertDialog.Show(this, StringTable.Format("ERR_READ_ONLY_NOT_SUPPORTED", UIMainUtils.GetDriveLetter(m_tbFolder.Text)),
                        ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                TemporaryPath = m_tbFolder.Text;
            }
            catch (Exception ex)
            {
                // Any exception shows a generic error and closes the parent form.
                Result res = new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, res, ex.Message, VProUtils.MessageFlags.Error);
                ParentForm.Close();
            }
        }

        private void m_tbFolder_TextChanged(object sender, EventArgs e)
        {
            InitNetworkCredentialsState();
        }

        public void InitNetworkCredentialsState()
        {
            string folderValue = m_tbFolder.Text.Trim();

            // A trimmed copy is classified, so the box text is left as it is; credentials are
            // enabled only for a network location.
            VProObj.FolderLocation locValidation = ProtectorUtils.GetLocationType(m_Connection, ref folderValue);
            m_netCredentialsControl.Enabled = locValidation is VProObj.NetworkLocation;
        }

        #endregion 
	}
}
