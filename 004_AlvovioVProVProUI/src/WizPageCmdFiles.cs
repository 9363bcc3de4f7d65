/*
 * This wizard page lets the user pick up to three command files from one folder, each with a
 * timeout: one before data capture, one after data capture, and one after recovery point creation.
 * It also takes optional network credentials when that folder is a network location. Activate
 * syncs the page to the container's current image job and probes the extended command-file
 * interface; if the probe fails, the folder, browse and credential controls are locked.
 * GetCommandFiles lists the folder into all three combo boxes, re-selects the job's saved files,
 * and records the listed folder in cmdFilesFolderOld so repeat listings are skipped. Next
 * validates the folder when any file is chosen, then writes all three slots to the job through
 * ProtectorUtils.AssignCommandFile.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Wizards;
using Alvovio.UI.Controls;
using Alvovio.UI.Themes;

using Alvovio.VPro;
using Alvovio.VPro.VProUI;

using VProAuto;

namespace Alvovio.VPro.VProUI
{
	public class WizPageCmdFiles : ClassicWizardPage
	{
		/// <summary>
		/// Upper bound for all three timeout spinners set in InitializeComponent; Next casts their
		/// values to int.
		/// </summary>
		private const int MAX_TIMEOUT = 9999;
		#region COMMAND_FILE_
		//These are hardcoded and are needed for the database.
		public const string COMMAND_FILE_PREIMAGE	= "PREIMAGE";
		public const string COMMAND_FILE_POSTSNAP	= "POSTSNAP";
		public const string COMMAND_FILE_POSTIMAGE	= "POSTIMAGE";
		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblCmdFilesFolder;
		private System.Windows.Forms.TextBox tbCmdFilesFolder;
		private System.Windows.Forms.Label lblNTBackup;
		protected Alvovio.UI.Controls.SymButton btnBrowse;

		private Alvovio.VPro.VProUI.UCtrlNetCredentials netCredentialsControl ;
		private System.Windows.Forms.NumericUpDown nudAfterRecPoint;
		private System.Windows.Forms.ComboBox cbxAfterRecPoint;
		private System.Windows.Forms.Label lblAfterRecPoint;
		private System.Windows.Forms.NumericUpDown nudAfterData;
		private System.Windows.Forms.ComboBox cbxAfterData;
		private System.Windows.Forms.Label lblAfterData;
		private System.Windows.Forms.NumericUpDown nudBefore;
		private System.Windows.Forms.Label lblTimeout;
		private System.Windows.Forms.ComboBox cbxBefore;
		private System.Windows.Forms.Label lblBefore;

		//Parent Image Job
		private VProObj.ImageJob imgJob = null;
		protected VProConnection m_Connection = null;
		private IProtectorAuto protector;
		private IImgJobContainer imgJobContainer = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCmdFilesFolder = new System.Windows.Forms.Label();
			this.tbCmdFilesFolder = new System.Windows.Forms.TextBox();
			this.btnBrowse = new Alvovio.UI.Controls.SymButton();
			this.lblNTBackup = new System.Windows.Forms.Label();
			this.netCredentialsControl = new Alvovio.VPro.VProUI.UCtrlNetCredentials();
			this.nudAfterRecPoint = new System.Windows.Forms.NumericUpDown();
			this.cbxAfterRecPoint = new System.Windows.Forms.ComboBox();
			this.lblAfterRecPoint = new System.Windows.Forms.Label();
			this.nudAfterData = new System.Windows.Forms.NumericUpDown();
			this.cbxAfterData = new System.Windows.Forms.ComboBox();
			this.lblAfterData = new System.Windows.Forms.Label();
			this.nudBefore = new System.Windows.Forms.NumericUpDown();
			this.lblTimeout = new System.Windows.Forms.Label();
			this.cbxBefore = new System.Windows.Forms.ComboBox();
			this.lblBefore = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.nudAfterRecPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudAfterData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBefore)).BeginInit();
			this.SuspendLayout();
			// 
			// lblCmdFilesFolder
			// 
			this.lblCmdFilesFolder.AutoSize = true;
			this.lblCmdFilesFolder.Location = new System.Drawing.Point(18, 17);
			this.lblCmdFilesFolder.Name = "lblCmdFilesFolder";
			this.lblCmdFilesFolder.Size = new System.Drawing.Size(246, 13);
			this.lblCmdFilesFolder.TabIndex = 10;
			this.lblCmdFilesFolder.Text = "*All command files must exist in the following folder:";
			// 
			// tbCmdFilesFolder
			// 
			this.tbCmdFilesFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbCmdFilesFolder.Location = new System.Drawing.Point(19, 35);
			this.tbCmdFilesFolder.Name = "tbCmdFilesFolder";
			this.tbCmdFilesFolder.Size = new System.Drawing.Size(297, 20);
			this.tbCmdFilesFolder.TabIndex = 11;
			this.tbCmdFilesFolder.TextChanged += new System.EventHandler(this.tbCmdFilesFolder_TextChanged);
			this.tbCmdFilesFolder.Leave += new System.EventHandler(this.tbCmdFilesFolder_Leave);
			// 
			// btnBrowse
			// 
			this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowse.Location = new System.Drawing.Point(330, 34);
			this.btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(96, 23);
			this.btnBrowse.TabIndex = 12;
			this.btnBrowse.Text = "*Browse...";
			this.btnBrowse.UseVisualStyleBackColor = false;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// lblNTBackup
			// 
			this.lblNTBackup.AutoSize = true;
			this.lblNTBackup.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblNTBackup.ForeColor = System.Drawing.Color.Blue;
			this.lblNTBackup.Location = new System.Drawing.Point(24, 334);
			this.lblNTBackup.Name = "lblNTBackup";
			this.lblNTBackup.Size = new System.Drawing.Size(123, 13);
			this.lblNTBackup.TabIndex = 15;
			this.lblNTBackup.Text = "*NT Backup Instructions";
			this.lblNTBackup.Visible = false;
			this.lblNTBackup.Click += new System.EventHandler(this.lblNTBackup_Click);
			// 
			// netCredentialsControl
			// 
			this.netCredentialsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.netCredentialsControl.Location = new System.Drawing.Point(19, 79);
			this.netCredentialsControl.Name = "netCredentialsControl";
			this.netCredentialsControl.Size = new System.Drawing.Size(297, 96);
			this.netCredentialsControl.TabIndex = 14;
			this.netCredentialsControl.UserName = "";
			// 
			// nudAfterRecPoint
			// 
			this.nudAfterRecPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.nudAfterRecPoint.Location = new System.Drawing.Point(328, 307);
			this.nudAfterRecPoint.Maximum = new decimal(new int[] {
			MAX_TIMEOUT,
			0,
			0,
			0});
			this.nudAfterRecPoint.Name = "nudAfterRecPoint";
			this.nudAfterRecPoint.Size = new System.Drawing.Size(56, 20);
			this.nudAfterRecPoint.TabIndex = 25;
			this.nudAfterRecPoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudAfterRecPoint.Value = new decimal(new int[] {
			60,
			0,
			0,
			0});
			// 
			// cbxAfterRecPoint
			// 
			this.cbxAfterRecPoint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbxAfterRecPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxAfterRecPoint.FormattingEnabled = true;
			this.cbxAfterRecPoint.Location = new System.Drawing.Point(17, 307);
			this.cbxAfterRecPoint.Name = "cbxAfterRecPoint";
			this.cbxAfterRecPoint.Size = new System.Drawing.Size(297, 21);
			this.cbxAfterRecPoint.TabIndex = 24;
			// 
			// lblAfterRecPoint
			// 
			this.lblAfterRecPoint.AutoSize = true;
			this.lblAfterRecPoint.Location = new System.Drawing.Point(16, 290);
			this.lblAfterRecPoint.Name = "lblAfterRecPoint";
			this.lblAfterRecPoint.Size = new System.Drawing.Size(147, 13);
			this.lblAfterRecPoint.TabIndex = 23;
			this.lblAfterRecPoint.Text = "*After recovery point creation:";
			// 
			// nudAfterData
			// 
			this.nudAfterData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.nudAfterData.Location = new System.Drawing.Point(328, 256);
			this.nudAfterData.Maximum = new decimal(new int[] {
			MAX_TIMEOUT,
			0,
			0,
			0});
			this.nudAfterData.Name = "nudAfterData";
			this.nudAfterData.Size = new System.Drawing.Size(56, 20);
			this.nudAfterData.TabIndex = 22;
			this.nudAfterData.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudAfterData.Value = new decimal(new int[] {
			60,
			0,
			0,
			0});
			// 
			// cbxAfterData
			// 
			this.cbxAfterData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbxAfterData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxAfterData.FormattingEnabled = true;
			this.cbxAfterData.Location = new System.Drawing.Point(17, 256);
			this.cbxAfterData.Name = "cbxAfterData";
			this.cbxAfterData.Size = new System.Drawing.Size(297, 21);
			this.cbxAfterData.TabIndex = 21;
			// 
			// lblAfterData
			// 
			this.lblAfterData.AutoSize = true;
			this.lblAfterData.Location = new System.Drawing.Point(16, 238);
			this.lblAfterData.Name = "lblAfterData";
			this.lblAfterData.Size = new System.Drawing.Size(99, 13);
			this.lblAfterData.TabIndex = 20;
			this.lblAfterData.Text = "*After data capture:";
			// 
			// nudBefore
			// 
			this.nudBefore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.nudBefore.Location = new System.Drawing.Point(328, 208);
			this.nudBefore.Maximum = new decimal(new int[] {
			MAX_TIMEOUT,
			0,
			0,
			0});
			this.nudBefore.Name = "nudBefore";
			this.nudBefore.Size = new System.Drawing.Size(56, 20);
			this.nudBefore.TabIndex = 19;
			this.nudBefore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudBefore.Value = new decimal(new int[] {
			60,
			0,
			0,
			0});
			// 
			// lblTimeout
			// 
			this.lblTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTimeout.Location = new System.Drawing.Point(288, 178);
			this.lblTimeout.Name = "lblTimeout";
			this.lblTimeout.Size = new System.Drawing.Size(137, 27);
			this.lblTimeout.TabIndex = 18;
			this.lblTimeout.Text = "*Timeout (sec)";
			this.lblTimeout.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// cbxBefore
			// 
			this.cbxBefore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbxBefore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxBefore.FormattingEnabled = true;
			this.cbxBefore.Location = new System.Drawing.Point(17, 208);
			this.cbxBefore.Name = "cbxBefore";
			this.cbxBefore.Size = new System.Drawing.Size(297, 21);
			this.cbxBefore.TabIndex = 17;
			// 
			// lblBefore
			// 
			this.lblBefore.AutoSize = true;
			this.lblBefore.Location = new System.Drawing.Point(16, 191);
			this.lblBefore.Name = "lblBefore";
			this.lblBefore.Size = new System.Drawing.Size(108, 13);
			this.lblBefore.TabIndex = 16;
			this.lblBefore.Text = "*Before data capture:";
			// 
			// WizPageCmdFiles
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.nudAfterRecPoint);
			this.Controls.Add(this.cbxAfterRecPoint);
			this.Controls.Add(this.lblAfterRecPoint);
			this.Controls.Add(this.nudAfterData);
			this.Controls.Add(this.cbxAfterData);
			this.Controls.Add(this.lblAfterData);
			this.Controls.Add(this.nudBefore);
			this.Controls.Add(this.lblTimeout);
			this.Controls.Add(this.cbxBefore);
			this.Controls.Add(this.lblBefore);
			this.Controls.Add(this.lblNTBackup);
			this.Controls.Add(this.netCredentialsControl);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.tbCmdFilesFolder);
			this.Controls.Add(this.lblCmdFilesFolder);
			this.HeaderDescription = "*To integrate with exisiting backup systems, command files can be run during the p" +
				"rocess.";
			this.HeaderTitle = "*Command Files";
			this.Name = "WizPageCmdFiles";
			this.Size = new System.Drawing.Size(450, 377);
			this.Load += new System.EventHandler(this.WizPageCmdFiles_Load);
			((System.ComponentModel.ISupportInitialize)(this.nudAfterRecPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudAfterData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBefore)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Folder text at the last successful GetCommandFiles run; UpdateCommandFileInfo compares
		/// against it, and resetting it to "" forces the next call to list again.
		/// </summary>
		private string cmdFilesFolderOld = "";

		/// <summary>
		/// protector is taken from the connection only when one is given, and the credentials
		/// control shares that same protector; all three combo boxes share one
		/// SelectionChangeCommitted handler.
		/// </summary>
		public WizPageCmdFiles(IImgJobContainer imgJobContainer, VProConnection vProConn, VProObj.ImageJob imgJob)
		{
			InitializeComponent();

			lblNTBackup.Font = Enterprise.GetEnterpriseFont(System.Drawing.FontStyle.Underline);    

			this.imgJob = imgJob;
			this.m_Connection = vProConn;
			if (vProConn != null) { this.protector = vProConn.Protector; }
			this.imgJobContainer = imgJobContainer;

			netCredentialsControl.Protector = protector;
			netCredentialsControl.OnPasswordLeave += new EventHandler(netCredentialsControl_OnPasswordLeave);
			netCredentialsControl.OnUsernameLeave += new EventHandler(netCredentialsControl_OnUsernameLeave);
			cbxBefore.SelectionChangeCommitted += new EventHandler(cbx_SelectionChangeCommitted);
			cbxAfterData.SelectionChangeCommitted += new EventHandler(cbx_SelectionChangeCommitted);
			cbxAfterRecPoint.SelectionChangeCommitted += new EventHandler(cbx_SelectionChangeCommitted);
		}

		/// <summary>
		/// Leaving the user name field lists files again only if a password is already filled, so a
		/// listing is tried once both credentials are present.
		/// </summary>
		private void netCredentialsControl_OnUsernameLeave(object sender, EventArgs e)
		{
			if (this.netCredentialsControl.Password != "")
                GetCommandFiles();
		}

		/// <summary>
		/// Mirror of the user name handler: leaving the password field lists files only when a user
		/// name exists.
		/// </summary>
		private void netCredentialsControl_OnPasswordLeave(object sender, EventArgs e)
		{
			if(netCredentialsControl.UserName != "")
                GetCommandFiles();
		}

		public override void LocalizeText()
		{
			HeaderTitle = StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_TITLE");
			HeaderDescription = StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_SUBTITLE");
            // This also sets the shared "none" entry that GetCommandFiles puts first in every
            // combo and that Next and cbx_SelectionChangeCommitted compare against, so items
            // filled before a change here no longer equal it.
            ProtectorUtils.COMMAND_FILE_NONE = StringTable.GetString("DRIVE_LETTER_NONE");
			lblBefore.Text = StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_PREIMAGE");
			lblAfterData.Text = StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_POSTSNAP");
			lblAfterRecPoint.Text = StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_POSTIMAGE");
			lblTimeout.Text = StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_TIMEOUT");
			lblCmdFilesFolder.Text = StringTable.GetString("LABEL_CREATEIMAGE_SCRIPTS_NOTE");
			btnBrowse.Text = StringTable.GetString("BTN_BROWSE");
			lblNTBackup.Text = StringTable.GetString("LABEL_NT_BACKUP_HELP");
            netCredentialsControl.GroupBoxText = StringTable.GetString("GBX_NETWORK_CREDENTIALS_FOR_COMMAND_FILES");
		}
		
		public override void Activate()
		{
			try
			{
				// The container switched jobs, so adopt the new job and clear the remembered
				// folder so its files are listed again.
				if(imgJobContainer.GetCurrentJob() != imgJob)
				{
					imgJob = imgJobContainer.GetCurrentJob();
					WizPageCmdFiles_Load(null,null);
					cmdFilesFolderOld = "";
				}
				// An empty folder box falls back to the protector's default command file folder.
				if(tbCmdFilesFolder.Text.Length < 1)
				{
					tbCmdFilesFolder.Text = protector.CommandFilesFolder;
					cmdFilesFolderOld = "";
				}

				//Test Command Interface Availability
				try
				{
					// Probe with empty credentials: if the cast or the call throws, the page runs
					// read-only, and GetCommandFiles then uses protector.CommandFiles instead of
					// listing the folder.
					IProtectorAuto2 prot2 = (IProtectorAuto2)protector;			
					System.Array cmdFiles = (System.Array)prot2.get_CommandFilesEx(tbCmdFilesFolder.Text, "", "", false);
				}
				catch
				{
					tbCmdFilesFolder.ReadOnly = true;
					btnBrowse.Enabled = false;
					netCredentialsControl.Enabled = false;
				}

				// Folder and credentials come from the first saved command file found, in the
				// order pre-image, post-snapshot, post-image; all three are assumed to share them.
				if( !tbCmdFilesFolder.ReadOnly )
				{
					VProObj.CommandFile cmdPre		= imgJob.get_CommandFile(COMMAND_FILE_PREIMAGE);
					VProObj.CommandFile cmdPostSnap	= imgJob.get_CommandFile(COMMAND_FILE_POSTSNAP);
					VProObj.CommandFile cmdPostImage = imgJob.get_CommandFile(COMMAND_FILE_POSTIMAGE);
					VProObj.ICommandFile2 cmd2 = null;

					if(cmdPre != null)
					{
						cmd2 = (VProObj.ICommandFile2)cmdPre;
					}
					else if(cmdPostSnap != null)
					{
						cmd2 = (VProObj.ICommandFile2)cmdPostSnap;
					}
					else if(cmdPostImage != null)
					{
						cmd2 = (VProObj.ICommandFile2)cmdPostImage;
					}

					if(cmd2 != null)
					{
						tbCmdFilesFolder.Text = cmd2.Folder;
						netCredentialsControl.UserName = cmd2.NetworkUser;
						netCredentialsControl.SetPassword(cmd2.EncryptedPassword, true);
					}
				}

				// Lists files only if the folder text differs from cmdFilesFolderOld, e.g. after
				// one of the resets above.
				UpdateCommandFileInfo();
				tbCmdFilesFolder.Focus();
				// When shown, the NT backup dialog also opens at once, on every activation.
				lblNTBackup.Visible = DlgDCActiveDirMsg.DCsEarlierThan2003ServerExist;
				if(lblNTBackup.Visible) lblNTBackup_Click(null, EventArgs.Empty);
			}
			catch(Exception exception)
			{
				Result result = new Result("ERR_COMMANDFILE_PROPERTIES");
				VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result, exception.Message, VProUtils.MessageFlags.Error);
			}
		}

		public override bool Next()
		{
			try
			{
				bool validFiles = true;
				// If all three selections are the "none" entry, folder validation is skipped, but
				// the three slots are still written below.
				if ((((string)cbxBefore.SelectedItem == ProtectorUtils.COMMAND_FILE_NONE)) && ((string)cbxAfterData.SelectedItem == ProtectorUtils.COMMAND_FILE_NONE) && ((string)cbxAfterRecPoint.SelectedItem == ProtectorUtils.COMMAND_FILE_NONE))
				{
					validFiles = false;
				}

				bool reCreateNetLoc = false;
				if (validFiles)
				{
					InitNetworkCredentialsState();

					string path = tbCmdFilesFolder.Text.Trim();
					// For bad characters, the page selects the folder text and stays on the page.
					if (!ProtectorUtils.AreFolderCharactersValid(path, ParentForm.Text))
					{
						tbCmdFilesFolder.SelectAll();
						tbCmdFilesFolder.Focus();
						return false;
					}

					if (!tbCmdFilesFolder.ReadOnly)
					{
						// GetLocationType may rewrite path through ref; a null result falls back
						// to the shared template, and Copy keeps that template and the returned
						// object unchanged.
						VProObj.FolderLocation loc = ProtectorUtils.GetLocationType(m_Connection, ref path);
						if (loc == null)
						{
							loc = ProtectorUtils.s_FolderLocTemplate;
						}
						loc = (VProObj.FolderLocation)loc.Copy();
						// netLoc points at the copy that is validated.
						VProObj.NetworkLocation netLoc = loc as VProObj.NetworkLocation;

						loc.Path = path;
						loc.FileSpec = Guid.NewGuid().ToString();

						//Try and get a valid display path
						if (!VProUtils.PromptForDriveNameAsNeeded(this.ParentForm, m_Connection, loc))
						{
							return false; // User cancels if dialog appears and they cancel.
						}

						// Network folders need a valid user name; reCreateNetLoc then tells
						// AssignCommandFile to store the credentials with each file.
						if (netLoc != null)
						{
							if (!netCredentialsControl.IsUserNameOK(ParentForm.Text))
							{
								return false;
							}
							reCreateNetLoc = true;
						}

						if (loc != null && path.Length > 0)
						{
							bool bCreateFolder = false;
							VProObj.LocationConstraints locConstraints = new VProObj.LocationConstraintsClass();
							locConstraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_NONE;

							// Give priority to file name if it exists.  We only want to validate a directory.
							string fileName = (loc is VProObj.ExternalLocation) ? loc.DisplayFilename : loc.NextFilename;
							if (fileName.Length > 0)
							{
								locConstraints.Filename = fileName;
							}
							else
							{
								locConstraints.Filename = loc.DisplayFilename;
							}

							// Credentials are put on the copied location before validation, using
							// the encrypted or plain password property according to the control's
							// state.
							if (reCreateNetLoc)
							{
								netLoc.NetworkUser = netCredentialsControl.UserName;
								if (netCredentialsControl.IsPasswordEncrypted())
								{
									netLoc.EncryptedPassword = netCredentialsControl.Password;
								}
								else
								{
									netLoc.NetworkPassword = netCredentialsControl.Password;
								}
							}

							// When validation fails for a network folder, the credential state is
							// re-evaluated and focus returns to the user name so it can be
							// corrected.
							if (!ProtectorUtils.ValidateLocation(m_Connection, ParentForm, loc, locConstraints, ref bCreateFolder, null))
							{
								if (reCreateNetLoc)
								{
									InitNetworkCredentialsState();
									netCredentialsControl.SetFocusOnUser();
								}
								return false;
							}
						}
					}
				}

				// Each slot is written even when "none" is selected, passing the read-only flag
				// and the current folder.
				ProtectorUtils.AssignCommandFile(imgJob, COMMAND_FILE_PREIMAGE,     (string)cbxBefore.SelectedItem,     (int)nudBefore.Value,     reCreateNetLoc, netCredentialsControl, tbCmdFilesFolder.Text, tbCmdFilesFolder.ReadOnly);
				ProtectorUtils.AssignCommandFile(imgJob, COMMAND_FILE_POSTSNAP,     (string)cbxAfterData.SelectedItem,  (int)nudAfterData.Value,  reCreateNetLoc, netCredentialsControl, tbCmdFilesFolder.Text, tbCmdFilesFolder.ReadOnly);
				ProtectorUtils.AssignCommandFile(imgJob, COMMAND_FILE_POSTIMAGE,    (string)cbxAfterRecPoint.SelectedItem, (int)nudAfterRecPoint.Value, reCreateNetLoc, netCredentialsControl, tbCmdFilesFolder.Text, tbCmdFilesFolder.ReadOnly);
			}
			catch(Exception exception)
			{
				Result result = new Result("ERR_UPDATING_SETTINGS");
				VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result, exception.Message, VProUtils.MessageFlags.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Empty body; Activate still calls it after a job switch.
		/// </summary>
		private void WizPageCmdFiles_Load(object sender, System.EventArgs e)
		{
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A case-insensitive machine name comparison decides whether the protector is
				// remote; if so, browsing starts at the network rather than the desktop.
				bool isRemote = !(String.Compare(System.Environment.MachineName, protector.ConnectedComputer, true) == 0);
				FolderID folder = FolderID.Desktop;
				if (isRemote)
				{
					folder = FolderID.NetworkNeighborhood;
				}

				string strPath = ProtectorUtils.ShellBrowseForFolder(ParentForm, StringTable.GetString("LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION"), BrowseFlags.RestrictToFilesystem|BrowseFlags.NewDialogStyle, folder, true, tbCmdFilesFolder.Text);
				// A null result means the browse dialog was cancelled, and the folder is left as
				// is.
				if(strPath != null)
				{
					tbCmdFilesFolder.Text = strPath;
					// Reuses the Leave handler so the chosen folder is listed straight away.
					tbCmdFilesFolder_Leave(null, null); // update commandfiles
				}
			}
			catch(Exception exception)
			{
				Result result = new Result("ERR_GENERIC");
				VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result, exception.Message, VProUtils.MessageFlags.Error);
			}
		}

		private void tbCmdFilesFolder_Leave(object sender, System.EventArgs e)
		{
			UpdateCommandFileInfo();
		}

		private void lblNTBackup_Click(object sender, System.EventArgs e)
		{
			DlgNTBackupInfo dlgNTBackupInfo = new DlgNTBackupInfo();
			dlgNTBackupInfo.ShowDialog(this);			
		}

		/// <summary>
		/// Each timeout spinner is enabled only while its combo box holds a real file rather than
		/// the "none" entry.
		/// </summary>
		private void cbx_SelectionChangeCommitted(object sender, EventArgs e)
		{
			nudBefore.Enabled		= ((string)cbxBefore.SelectedItem     != ProtectorUtils.COMMAND_FILE_NONE);
			nudAfterData.Enabled	= ((string)cbxAfterData.SelectedItem  != ProtectorUtils.COMMAND_FILE_NONE);
			nudAfterRecPoint.Enabled = ((string)cbxAfterRecPoint.SelectedItem != ProtectorUtils.COMMAND_FILE_NONE);
		}

		/// <summary>
		/// Replaces an empty spinner text with the minimum value; any exception while doing so is
		/// swallowed.
		/// </summary>
		private void NumericUpDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			NumericUpDown numUD = (NumericUpDown)sender;

			try
			{
				if (numUD.Text == null || numUD.Text == String.Empty)
				{
					numUD.Value = numUD.Minimum;
					numUD.Text = numUD.Minimum.ToString();
				}
			}
			catch 
			{
			}
		}

		/// <summary>
		/// Skips the listing when the folder is unchanged; e.g. leaving the box with the same text
		/// that was last listed causes no fetch.
		/// </summary>
		private void UpdateCommandFileInfo()
		{
			if(cmdFilesFolderOld == tbCmdFilesFolder.Text)
			{
                return;
			}

			GetCommandFiles();
		}

		/// <summary>
		/// In read-only mode the enabled state set in Activate is kept; otherwise credentials are
		/// enabled only when the folder resolves to a NetworkLocation, and a null resolution
		/// disables them.
		/// </summary>
		public void InitNetworkCredentialsState()
		{
			if (tbCmdFilesFolder.ReadOnly == false)
			{
				string path = tbCmdFilesFolder.Text.Trim();
				VProObj.FolderLocation netLoc = ProtectorUtils.GetLocationType(m_Connection, ref path);
				netCredentialsControl.Enabled = (netLoc is VProObj.NetworkLocation);
			}
		}

		/// <summary>
		/// An empty folder disables Next; any text re-enables it and rechecks whether credentials
		/// apply, then the wizard buttons are refreshed.
		/// </summary>
		private void tbCmdFilesFolder_TextChanged(object sender, System.EventArgs e)
		{
			if(tbCmdFilesFolder.Text.Length == 0)
			{
				EnableButtonNext = false;
			}
			else 
			{
				EnableButtonNext = true;
				InitNetworkCredentialsState();
			}

			WizParent.UpdatePageButtons();
		}

		private void GetCommandFiles()
		{
			try
			{
				System.Array cmdFiles = null;

				// In read-only mode cmdFiles stays null, which selects the fallback below.
				if (tbCmdFilesFolder.ReadOnly == false)
				{
					IProtectorAuto2 prot2 = (IProtectorAuto2)protector;
					cmdFiles = (System.Array)prot2.get_CommandFilesEx(tbCmdFilesFolder.Text, netCredentialsControl.UserName, netCredentialsControl.Password, netCredentialsControl.IsPasswordEncrypted());
				}

                // With no listing, the page returns to the protector's default folder and files
                // and clears the credentials; setting Text here raises TextChanged.
                if (cmdFiles == null)
                {
                    tbCmdFilesFolder.Text = protector.CommandFilesFolder;
                    netCredentialsControl.UserName = "";
                    netCredentialsControl.SetPassword("", false);
                    cmdFiles = (System.Array)protector.CommandFiles;
                }

				// Every combo box is rebuilt with the "none" entry at index 0, followed by the
				// files in listing order, and starts on "none".
				ComboBox[] comboBoxes = new ComboBox[] { cbxBefore, cbxAfterData, cbxAfterRecPoint };
				foreach (ComboBox comboBox in comboBoxes)
				{
					comboBox.Items.Clear();
					comboBox.Items.Add(ProtectorUtils.COMMAND_FILE_NONE);
					comboBox.SelectedIndex = 0;
					foreach (object cmdFile in cmdFiles)
					{
						comboBox.Items.Add(cmdFile);
					}
				}

				VProObj.CommandFile cmdFilePre       = imgJob.get_CommandFile(COMMAND_FILE_PREIMAGE);
				VProObj.CommandFile cmdFilePostSnap  = imgJob.get_CommandFile(COMMAND_FILE_POSTSNAP);
				VProObj.CommandFile cmdFilePostImage = imgJob.get_CommandFile(COMMAND_FILE_POSTIMAGE);

				if (cmdFilePre != null)
				{
					// FindStringExact returns -1 when the saved file is not listed, so the
					// selection falls back to "none"; a saved timeout above MAX_TIMEOUT makes
					// NumericUpDown throw into the catch below.
					cbxBefore.SelectedIndex = cbxBefore.FindStringExact(cmdFilePre.Filename);
					if (cbxBefore.SelectedIndex < 0)
						cbxBefore.SelectedIndex = 0;

					nudBefore.Value = cmdFilePre.Timeout;
				}

				if (cmdFilePostSnap != null)
				{
					cbxAfterData.SelectedIndex = cbxAfterData.FindStringExact(cmdFilePostSnap.Filename);
					if (cbxAfterData.SelectedIndex < 0)
						cbxAfterData.SelectedIndex = 0;

					nudAfterData.Value = cmdFilePostSnap.Timeout;
				}

				if (cmdFilePostImage != null)
				{
					cbxAfterRecPoint.SelectedIndex = cbxAfterRecPoint.FindStringExact(cmdFilePostImage.Filename);
					if (cbxAfterRecPoint.SelectedIndex < 0)
						cbxAfterRecPoint.SelectedIndex = 0;

					nudAfterRecPoint.Value = cmdFilePostImage.Timeout;
				}
				// The folder is recorded only after a successful fill, so a failure leaves the old
				// value and the next Leave tries again.
				cmdFilesFolderOld = tbCmdFilesFolder.Text;
				// Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
				// spinner states are refreshed by hand.
				cbx_SelectionChangeCommitted(null, null);
				InitNetworkCredentialsState();
			}
			catch (Exception exception)
			{
				Result result = new Result("ERR_COMMANDFILE_PROPERTIES");
				VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result, exception.Message, VProUtils.MessageFlags.Error);
			}
		}
	}
}
