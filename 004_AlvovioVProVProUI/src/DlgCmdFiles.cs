using System;
using System.Windows.Forms;
using System.Drawing;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using VProAuto;
using VProObj;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Summary description for DlgCmdFiles.
    /// </summary>
    public partial class DlgCmdFiles : BaseDialog
    {
        /// <summary>
        /// Constants
        /// </summary>
        private const int MAX_TIMEOUT = 9999;

        /// <summary>
        /// Member Variables
        /// </summary>

        //Command files
        public const string COMMAND_FILE_PREIMAGE = "PREIMAGE";
        /// <summary>
        /// These names are the keys passed to ImageJob.get_CommandFile and AssignCommandFile, one
        /// for each script slot.
        /// </summary>
        public const string COMMAND_FILE_POSTSNAP = "POSTSNAP";
        public const string COMMAND_FILE_POSTIMAGE = "POSTIMAGE";
        private ImageJob imgJob = null;

        //store connection
        protected VProConnection m_Connection;
        private string cmdFilesFolderOld = "";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vProConn">current connection</param>
        ///		
        public DlgCmdFiles(VProConnection vProConn, ImageJob imgJob)
        {
            InitializeComponent();

            // Strings are loaded before any handler fills the combos, so the "none" entry already
            // carries its localized text.
            this.LoadStrings();

            //make the Enterprise themed font in our Hyperlink!!!
            lblNTBackup.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont(FontStyle.Underline);

            this.imgJob = imgJob;

            // cache objects
            m_Connection = vProConn;
            if (m_Connection != null)
            {
                netCredentialsControl.Protector = m_Connection.Protector;
            }

            // Add event watchers
            netCredentialsControl.OnPasswordLeave += new EventHandler(netCredentialsControl_OnPasswordLeave);
            netCredentialsControl.OnUsernameLeave += new EventHandler(netCredentialsControl_OnUsernameLeave);
        }

        /// <summary>
        /// Intentionally empty; all localized text is set once in LoadStrings from the constructor.
        /// </summary>
        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            // load dialog strings
            this.Text = StringTable.GetString(StringTable.Keys.LABEL_CREATEIMAGE_SCRIPTS_TITLE);
            m_lblDescription.Text = StringTable.GetString(StringTable.Keys.LABEL_CREATEIMAGE_SCRIPTS_SUBTITLE);
            this.btnOk.Text = StringTable.GetString(StringTable.Keys.BUTTON_OK);
            this.btnCancel.Text = StringTable.GetString(StringTable.Keys.BUTTON_CANCEL);
            // COMMAND_FILE_NONE is a shared static value, so it must be set here from the string
            // table before GetCommandFiles adds it as item 0 of each combo. Ok_Click and
            // cbx_SelectionChangeCommitted compare the selected items against it, and that only
            // works if the text is the same.
            ProtectorUtils.COMMAND_FILE_NONE = StringTable.GetString(StringTable.Keys.DRIVE_LETTER_NONE);
            lblBefore.Text = StringTable.GetString(StringTable.Keys.LABEL_CREATEIMAGE_SCRIPTS_PREIMAGE);
            lblAfterData.Text = StringTable.GetString(StringTable.Keys.LABEL_CREATEIMAGE_SCRIPTS_POSTSNAP);
            lblAfterRecPoint.Text = StringTable.GetString(StringTable.Keys.LABEL_CREATEIMAGE_SCRIPTS_POSTIMAGE);
            lblTimeout.Text = StringTable.GetString( StringTable.Keys.LABEL_CREATEIMAGE_SCRIPTS_TIMEOUT);
            lblCmdFilesFolder.Text = StringTable.GetString( StringTable.Keys.LABEL_CREATEIMAGE_SCRIPTS_NOTE);
            m_lblExplain.Text = StringTable.GetString(StringTable.Keys.MSG_CREATEIMAGE_SCRIPTS_NOTE);
            btnBrowse.Text = StringTable.GetString(StringTable.Keys.BTN_BROWSE);
            lblNTBackup.Text = StringTable.GetString(StringTable.Keys.LABEL_NT_BACKUP_HELP);
            m_llTellMeMore.Text = StringTable.GetString(StringTable.Keys.CW_SELECT_TELL_ME_MORE_LINK);
            netCredentialsControl.GroupBoxText = StringTable.GetString(StringTable.Keys.GBX_NETWORK_CREDENTIALS_FOR_COMMAND_FILES);
        }

        /// <summary>
        /// The folder is listed again only once both user name and password are non-empty. A
        /// half-filled pair would make the share listing fail.
        /// </summary>
        private void netCredentialsControl_OnUsernameLeave(object sender, EventArgs e)
        {
            if (netCredentialsControl.UserName != ""
              && netCredentialsControl.Password != "")
            {
                this.GetCommandFiles();
            }
        }

        /// <summary>
        /// Same rule as the user name handler. Either field can be filled last, so both handlers
        /// trigger the listing.
        /// </summary>
        private void netCredentialsControl_OnPasswordLeave(object sender, EventArgs e)
        {
            if (netCredentialsControl.UserName != ""
              && netCredentialsControl.Password != "")
            {
                this.GetCommandFiles();
            }
        }	

        private void DlgCmdFiles_Load(object sender, System.EventArgs e)
        {
            try
            {
                // load default

                if(this.tbCmdFilesFolder.Text.Length < 1)
                {
                    this.tbCmdFilesFolder.Text = m_Connection.Protector.CommandFilesFolder;
                    // The old-folder marker is cleared, because nothing has been listed yet for
                    // this folder.
                    cmdFilesFolderOld = "";
                    // Setting Text from code fires TextChanged anyway. The explicit call makes
                    // sure the OK button and credentials state are set before the probe below.
                    this.tbCmdFilesFolder_TextChanged(null, null);
                }

                // if we cannot get the command files in the default folder, then we disable the browsing
                try
                {
                    IProtectorAuto2 protAuto2 = (IProtectorAuto2)m_Connection.Protector;
                    // This is only a probe, so its result is unused. If the default folder can't
                    // be listed without credentials, the folder box, Browse and credentials are
                    // locked, and GetCommandFiles then uses the protector's own folder and list.
                    Array arrays = (Array)protAuto2.get_CommandFilesEx(tbCmdFilesFolder.Text, String.Empty, string.Empty, false);
                }
                catch (Exception)
                {
                    tbCmdFilesFolder.ReadOnly = true;
                    btnBrowse.Enabled = false;
                    netCredentialsControl.Enabled = false;
                }

                // The job's stored folder and credentials are applied only while the folder is
                // still editable.
                if (tbCmdFilesFolder.ReadOnly == false)
                {
                    CommandFile imgJobCmdFilePreImage = this.imgJob.get_CommandFile(COMMAND_FILE_PREIMAGE);
                    CommandFile imgJobCmdFilePostSnap = this.imgJob.get_CommandFile(COMMAND_FILE_POSTSNAP);
                    CommandFile imgJobCmdFilePostImage = this.imgJob.get_CommandFile(COMMAND_FILE_POSTIMAGE);
                    ICommandFile2 imgCmdFile2 = null;
                    // All three scripts share one folder and one set of credentials. The first
                    // non-null entry, in the order pre-image, post-snap, post-image, supplies
                    // them.
                    if (imgJobCmdFilePreImage != null)
                    {
                        imgCmdFile2 = (ICommandFile2)imgJobCmdFilePreImage;
                    }
                    else if (imgJobCmdFilePostSnap != null)
                    {
                        imgCmdFile2 = (ICommandFile2)imgJobCmdFilePostSnap;
                    }
                    else if (imgJobCmdFilePostImage != null)
                    {
                        imgCmdFile2 = (ICommandFile2)imgJobCmdFilePostImage;
                    }

                    if (imgCmdFile2 != null)
                    {
                        tbCmdFilesFolder.Text = imgCmdFile2.Folder;
                        netCredentialsControl.UserName = imgCmdFile2.NetworkUser;
                        // The job holds the password in encrypted form, so the flag is true here.
                        // GetCommandFiles clears it with false.
                        netCredentialsControl.SetPassword(imgCmdFile2.EncryptedPassword, true);
                    }
                }
                // This fills the combos from the resolved folder. For a share it waits until both
                // credentials are present.
                UpdateCommandFileInfo();

                // set initial state 
                tbCmdFilesFolder.Focus();

                // NT Backup help link
                lblNTBackup.Visible = DlgDCActiveDirMsg.DCsEarlierThan2003ServerExist;
                if (lblNTBackup.Visible)
                    lblNTBackup_Click(null, EventArgs.Empty);	// open the link to ntbackup info so it's likely user will see!
            }
            catch (Exception ee)
            {
                Result result = new Result(VProError.ERR_COMMANDFILE_PROPERTIES);
                VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result, ee.Message, VProUtils.MessageFlags.Error);
            }
        }

        private void Ok_Click(object sender, System.EventArgs e)
        {
            try
            {
                //if none of the comboboxes are selected then we don't have to validate the network credentials 
                bool fDoAssignments = true;
                // If all three slots are "none", folder and credential checks are skipped.
                // AssignCommandFile still runs below for each slot.
                if (ProtectorUtils.COMMAND_FILE_NONE.Equals(cbxBefore.SelectedItem) &&
                     ProtectorUtils.COMMAND_FILE_NONE.Equals(cbxAfterData.SelectedItem) &&
                     ProtectorUtils.COMMAND_FILE_NONE.Equals(cbxAfterRecPoint.SelectedItem))
                {
                    fDoAssignments = false;
                }

                bool isNetworkLocation = false;

                // regardless the validity of the legacy path, command files can be stored in the folder if the assignment are performed.
                if (fDoAssignments)
                {
                    // This refreshes whether the credentials group applies to the typed folder
                    // before validating.
                    InitNetworkCredentialsState();

                    string folderPath = tbCmdFilesFolder.Text.Trim();
                    if (!ProtectorUtils.AreFolderCharactersValid(folderPath, this.Text))
                    {
                        // Set the focus on the problem text field.
                        tbCmdFilesFolder.SelectAll();
                        tbCmdFilesFolder.Focus();

                        // btnOk has DialogResult.OK, so it is reset to None to keep the dialog
                        // open after a failed check. The same applies at every early return below.
                        this.DialogResult = DialogResult.None;
                        return;
                    }

                    if (!tbCmdFilesFolder.ReadOnly)
                    {
                        // get the address in canonical form
                        FolderLocation folderLoc = ProtectorUtils.GetLocationType(m_Connection, ref folderPath);
                        // If the path can't be classified, a copy of the shared template is used
                        // in its place.
                        if (folderLoc == null)
                        {
                            folderLoc = ProtectorUtils.s_FolderLocTemplate;
                        }

                        // Copy is made before setting Path and FileSpec, so the object returned by
                        // GetLocationType, or the shared template, is not changed.
                        folderLoc = (VProObj.FolderLocation)((VProObj.IFolderLocation)folderLoc).Copy();
                        // determine the kind of the location
                        NetworkLocation networkLocation = folderLoc as NetworkLocation;
                        ((VProObj.IFolderLocation)folderLoc).Path = folderPath;
                        ((VProObj.IFolderLocation)folderLoc).FileSpec = System.Guid.NewGuid().ToString();


                        // prompt for drive if needed and make sure we can use it
                        if (!VProUtils.PromptForDriveNameAsNeeded(this.ParentForm, m_Connection, folderLoc))
                        {
                            this.DialogResult = DialogResult.None;
                            return;
                        }

                        //if network is still hung there then it takes a while to get error
                        if (networkLocation != null)
                        {
                            // A share needs a valid user name before validation is tried. This
                            // fails fast rather than waiting on a slow network error.
                            if (!netCredentialsControl.IsUserNameOK(this.Text))
                            {
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                            isNetworkLocation = true;
                        }

                        // validate the location if applicable
                        if (folderLoc != null && folderPath.Length > 0)
                        {
                            // this validates that the path is writeable, this is error or net-path not found
                            bool bCreateFolder = false;

                            // this validates that files can be created in the folder for the user logged onto the OS
                            // this is error or net-access denied
                            VProObj.LocationConstraints constr = new VProObj.LocationConstraints();
                            constr.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_WRITE;
                            // External locations use the display name, and others use the next
                            // file name. An empty result falls back to the display name.
                            String displayFileName = folderLoc is VProObj.ExternalLocation ? folderLoc.DisplayFilename : folderLoc.NextFilename;
                            if (displayFileName.Length > 0)
                            {
                                constr.Filename = displayFileName;
                            }
                            else
                            {
                                constr.Filename = folderLoc.DisplayFilename;
                            }

                            if (isNetworkLocation)
                            {
                                networkLocation.NetworkUser = netCredentialsControl.UserName;
                                // The control may hold either the stored encrypted password or a
                                // newly typed one. Each goes to the matching property.
                                if (netCredentialsControl.IsPasswordEncrypted())
                                {
                                    networkLocation.EncryptedPassword = netCredentialsControl.Password;
                                }
                                else
                                {
                                    networkLocation.NetworkPassword = netCredentialsControl.Password;
                                }
                            }
                            if (!ProtectorUtils.ValidateLocation(m_Connection, this, folderLoc, constr, ref bCreateFolder, null))
                            {
                                // Invalid folder location protector error display
                                if (isNetworkLocation)
                                {
                                    // User could have typed in invalid credentials, preventing the scheme
                                    // from browsing the valid network path.  Reset to a non-reachable
                                    InitNetworkCredentialsState();
                                    netCredentialsControl.SetFocusOnUser();
                                }

                                this.DialogResult = DialogResult.None;
                                return;
                            }
                        }
                    }
                }

                //perform the assignments
                ProtectorUtils.AssignCommandFile(imgJob, COMMAND_FILE_PREIMAGE, (string)cbxBefore.SelectedItem, (int)nudBefore.Value, isNetworkLocation, netCredentialsControl, this.tbCmdFilesFolder.Text, this.tbCmdFilesFolder.ReadOnly);
                ProtectorUtils.AssignCommandFile(imgJob, COMMAND_FILE_POSTSNAP, (string)cbxAfterData.SelectedItem, (int)nudAfterData.Value, isNetworkLocation, netCredentialsControl, this.tbCmdFilesFolder.Text, this.tbCmdFilesFolder.ReadOnly);
                ProtectorUtils.AssignCommandFile(imgJob, COMMAND_FILE_POSTIMAGE, (string)cbxAfterRecPoint.SelectedItem, (int)nudAfterRecPoint.Value, isNetworkLocation, netCredentialsControl, this.tbCmdFilesFolder.Text, this.tbCmdFilesFolder.ReadOnly);
            }
            catch (Exception ex)
            {
                // Any failure while saving keeps the dialog open with an error, and the job may
                // already be partly assigned.
                Result result = new Result(VProError.ERR_UPDATING_SETTINGS);
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                this.DialogResult = DialogResult.None;
                return;
            }

            // This is reached only when every check passed and all three assignments returned.
            this.Close();
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Event Handlers
        /// </summary>		
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            try
            {
                //Default it to MyComputer
                FolderID rootFolderID = FolderID.MyComputer;
                //if not local, then root browsing on worksation
                if (!m_Connection.IsLocalComputer)
                    rootFolderID = FolderID.NetworkNeighborhood;

                string szPath = ProtectorUtils.ShellBrowseForFolder(this.ParentForm, StringTable.GetString(StringTable.Keys.LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION),
                            BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle, rootFolderID, true, this.tbCmdFilesFolder.Text);
                // update text box if a path was returned
                if (szPath != null)
                {
                    this.tbCmdFilesFolder.Text = szPath;
                    // The Leave handler is called by hand so a browsed path refreshes the script
                    // list, just like typing and tabbing away.
                    this.tbCmdFilesFolder_Leave(null, null);
                }
            }
            catch (Exception exc)
            {
                Result result = new Result(VProError.ERR_GENERIC);
                VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result, exc.Message, VProUtils.MessageFlags.Error);
            }
        }

        private void tbCmdFilesFolder_Leave(object sender, System.EventArgs e)
        {
            UpdateCommandFileInfo();
        }

        private void lblNTBackup_Click(object sender, System.EventArgs e)
        {
            DlgNTBackupInfo dlgNTInfo = new DlgNTBackupInfo();
            dlgNTInfo.ShowDialog(this);
        }

        private void cbx_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // A timeout applies only to a chosen script. Each box is disabled while its slot is
            // "none".
            this.nudBefore.Enabled = !ProtectorUtils.COMMAND_FILE_NONE.Equals(cbxBefore.SelectedItem);
            this.nudAfterData.Enabled = !ProtectorUtils.COMMAND_FILE_NONE.Equals(cbxAfterData.SelectedItem);
            this.nudAfterRecPoint.Enabled = !ProtectorUtils.COMMAND_FILE_NONE.Equals(cbxAfterRecPoint.SelectedItem);
        }

        private void NumericUpDown_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NumericUpDown n = (NumericUpDown)sender;
            try
            {
                // A cleared box is reset to its minimum, so an empty field is never read as a
                // timeout.
                if (n.Text == null || n.Text == string.Empty)
                {
                    n.Value = n.Minimum;
                    n.Text = n.Minimum.ToString();
                }
            }
            catch (Exception) { }
        }

        private void UpdateCommandFileInfo()
        {
            // For a UNC path, listing without both credentials is skipped, and the combos keep
            // their current content.
            if (this.tbCmdFilesFolder.Text.StartsWith(@"\\"))
            {
                if (netCredentialsControl.UserName == "" || netCredentialsControl.Password == "")
                {
                    return;
                }
            }

            this.GetCommandFiles();
        }

        public void InitNetworkCredentialsState()
        {
            if (!tbCmdFilesFolder.ReadOnly)
            {
                //get the address in canonical form
                string folderPath = this.tbCmdFilesFolder.Text.Trim();
                FolderLocation folderLoc = ProtectorUtils.GetLocationType(m_Connection,
                                                                                        ref folderPath);
                // Credentials apply only when the path resolves to a network location. This is
                // left untouched while the folder is read-only.
                netCredentialsControl.Enabled = (folderLoc is NetworkLocation ? true : false);
            }
        }

        private void tbCmdFilesFolder_TextChanged(object sender, System.EventArgs e)
        {
            // An empty folder blocks OK. Any text enables it, and validation happens on click.
            if (this.tbCmdFilesFolder.Text.Length == 0)
            {
                btnOk.Enabled = false;
            }
            else
            {
                btnOk.Enabled = true;

                // enable network credentials group if needed
                InitNetworkCredentialsState();
            }
        }

        private void GetCommandFiles()
        {
            try
            {
                Array cmdFiles = null;
                // A read-only folder leaves cmdFiles null, which forces the fallback below.
                if (this.tbCmdFilesFolder.ReadOnly == false)
                {
                    IProtectorAuto2 protAuto2 = (IProtectorAuto2)m_Connection.Protector;
                    cmdFiles = (Array)protAuto2.get_CommandFilesEx(tbCmdFilesFolder.Text, netCredentialsControl.UserName, netCredentialsControl.Password, netCredentialsControl.IsPasswordEncrypted());
                }

                if (cmdFiles == null)
                {
                    // The fallback resets to the protector's default folder and list and clears
                    // credentials. Setting Text fires TextChanged again.
                    tbCmdFilesFolder.Text = m_Connection.Protector.CommandFilesFolder;
                    netCredentialsControl.UserName = "";
                    netCredentialsControl.SetPassword("", false);
                    cmdFiles = (Array)m_Connection.Protector.CommandFiles;
                }

                ComboBox[] comboBoxes = { cbxBefore, cbxAfterData, cbxAfterRecPoint };
                foreach (ComboBox cbx in comboBoxes)
                {
                    //Clear the combo first
                    cbx.Items.Clear();
                    // "none" is always index 0. Every slot defaults to it, and an unknown file
                    // name falls back to it.
                    cbx.Items.Add(ProtectorUtils.COMMAND_FILE_NONE);
                    cbx.SelectedIndex = 0;
                    foreach (object o in cmdFiles)
                    {
                        cbx.Items.Add(o);
                    }
                }
                CommandFile imgJobCmdFilePreImage = this.imgJob.get_CommandFile(COMMAND_FILE_PREIMAGE);
                CommandFile imgJobCmdFilePostSnap = this.imgJob.get_CommandFile(COMMAND_FILE_POSTSNAP);
                CommandFile imgJobCmdFilePostImage = this.imgJob.get_CommandFile(COMMAND_FILE_POSTIMAGE);

                // Set the initial state of the three "command" combo-boxes based on:
                // 1. the command file setting from the job (protection schema) passed into this
                //    dialog, and
                // 2. the location of the command files.
                if (imgJobCmdFilePreImage != null)
                {
                    // Need to set a particular index because we need to select something
                    // in the dialog.  IndexOf returns a -ve value we detect, and set
                    // the combo to the "none" value.
                    cbxBefore.SelectedIndex = cbxBefore.FindStringExact(imgJobCmdFilePreImage.Filename);
                    if (cbxBefore.SelectedIndex < 0)
                    {
                        cbxBefore.SelectedIndex = 0;
                    }
                    // The timeout comes from the job. A value outside 0 to MAX_TIMEOUT throws,
                    // which is caught and reported below.
                    nudBefore.Value = imgJobCmdFilePreImage.Timeout;
                }
                if (imgJobCmdFilePostSnap != null)
                {
                    // Need to set a particular index because we need to select something
                    // in the dialog.  IndexOf returns a -ve value we detect, and set
                    // the combo to the "none" value.
                    cbxAfterData.SelectedIndex = cbxAfterData.FindStringExact(imgJobCmdFilePostSnap.Filename);
                    if (cbxAfterData.SelectedIndex < 0)
                    {
                        cbxAfterData.SelectedIndex = 0;
                    }
                    nudAfterData.Value = imgJobCmdFilePostSnap.Timeout;
                }
                if (imgJobCmdFilePostImage != null)
                {
                    // Need to set a particular index because we need to select something
                    // in the dialog.  IndexOf returns a -ve value we detect, and set
                    // the combo to the "none" value.
                    cbxAfterRecPoint.SelectedIndex = cbxAfterRecPoint.FindStringExact(imgJobCmdFilePostImage.Filename);
                    if (cbxAfterRecPoint.SelectedIndex < 0)
                    {
                        cbxAfterRecPoint.SelectedIndex = 0;
                    }
                    nudAfterRecPoint.Value = imgJobCmdFilePostImage.Timeout;
                }

                // This records the folder whose files are now listed.
                cmdFilesFolderOld = tbCmdFilesFolder.Text;

                // update the state of the three numeric up-downs (next to the combos)
                cbx_SelectionChangeCommitted(null, null);

                // update the network credentials group fields
                InitNetworkCredentialsState();
            }
            catch (Exception ex)
            {
                // Listing errors are shown but leave the combos as far as they were filled.
                Result result = new Result(VProError.ERR_COMMANDFILE_PROPERTIES);
                VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Handles the click on the "tell me more..." link.
        /// Currently displays info via the .chm file.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void TellMeMore_Click(object sender, EventArgs e)
        {
            // This opens the help topic for command files.
            ProtectorUtils.DisplayHelp(@"backup_command_files.htm");
        }
    }
}
