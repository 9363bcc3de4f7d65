/*
 * Lets the user choose where a recovery disk source comes from: a local folder, a UNC share or an
 * ISO file. On load it clears the wizard's stored source and pre-fills the path box, first from
 * the LOR location if that is installed and the user agrees, otherwise from the first CD drive the
 * wrapper reports as a valid SRD. Each edit of the box decides whether Next is enabled and
 * switches the browse button between folder and ISO mode. Next checks the path, connecting to a
 * share when it can't be read, then calls SelectSrd and stores the path in the wizard settings
 * only if that call succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using Alvovio.UI;
using Alvovio.Resources;


namespace Alvovio.VPro.VProUI
{
    public class WizPageModifiableSrdSource : RandomAccessOrWizardBasePage
    {
        /// <summary>
        /// Compared against the lower-cased path in Next, so it must stay lower case to match.
        /// </summary>
        private const String ISO_EXTENSION = ".iso";          
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_SourceSrdLocation;
        private System.Windows.Forms.TextBox m_tbSourceFolder;
        private System.Windows.Forms.FolderBrowserDialog m_FolderBrowserDialog;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label m_Note;
        private UCtrlModifiableSRDSourceBrowse uCtrlDestinationBrowseButton;
        private System.Windows.Forms.OpenFileDialog m_OpenFileDialog;
        /// <summary>
        /// Null until Activate or OnLoad casts WizParent; the handlers check for null because the
        /// box can change before either has run.
        /// </summary>
        private WizardModifiableSrd parentWizard;

        /// <summary>
        /// LoadStrings must follow InitializeComponent because it writes into the controls created
        /// there; the box starts empty so that Activate disables Next.
        /// </summary>
        public WizPageModifiableSrdSource()
        {
            InitializeComponent();
            LoadStrings();
            this.m_tbSourceFolder.Text = String.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageModifiableSrdSource));
            this.m_SourceSrdLocation = new System.Windows.Forms.Label();
            this.m_tbSourceFolder = new System.Windows.Forms.TextBox();
            this.m_FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_Note = new System.Windows.Forms.Label();
            this.uCtrlDestinationBrowseButton = new UCtrlModifiableSRDSourceBrowse();
            this.m_OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_SourceSrdLocation
            // 
            this.m_SourceSrdLocation.AutoSize = true;
            this.m_SourceSrdLocation.Location = new System.Drawing.Point(19, 47);
            this.m_SourceSrdLocation.Name = "m_SourceSrdLocation";
            this.m_SourceSrdLocation.Size = new System.Drawing.Size(208, 13);
            this.m_SourceSrdLocation.TabIndex = 0;
            this.m_SourceSrdLocation.Text = "*Source Alvovio System Recovery Disk location";
            // 
            // m_tbSourceFolder
            // 
            this.m_tbSourceFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSourceFolder.Location = new System.Drawing.Point(19, 64);
            this.m_tbSourceFolder.Name = "m_tbSourceFolder";
            this.m_tbSourceFolder.Size = new System.Drawing.Size(332, 20);
            this.m_tbSourceFolder.TabIndex = 1;
            this.m_tbSourceFolder.TextChanged += new System.EventHandler(this.m_tbSourceFolder_TextChange);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Alvovio.VPro.VProUI.Properties.Resources.icon_Information_32;
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(19, 158);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // m_Note
            // 
            this.m_Note.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Note.Location = new System.Drawing.Point(57, 158);
            this.m_Note.Name = "m_Note";
            this.m_Note.Size = new System.Drawing.Size(410, 162);
            this.m_Note.TabIndex = 19;
            this.m_Note.Text = resources.GetString("m_Note.Text");
            // 
            // uCtrlDestinationBrowseButton
            // 
            this.uCtrlDestinationBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uCtrlDestinationBrowseButton.Location = new System.Drawing.Point(357, 59);
            this.uCtrlDestinationBrowseButton.Name = "uCtrlDestinationBrowseButton";
            this.uCtrlDestinationBrowseButton.Size = new System.Drawing.Size(117, 25);
            this.uCtrlDestinationBrowseButton.TabIndex = 21;
            this.uCtrlDestinationBrowseButton.BrowseClick += new UCtrlModifiableSRDSourceBrowse.BrowseClickHandler(this.uCtrlDestinationBrowseButton_BrowseClick);
            // 
            // m_OpenFileDialog
            // 
            this.m_OpenFileDialog.Filter = "ISO file (*.iso)|*.iso|All files (*.*)|*.*";
            this.m_OpenFileDialog.InitialDirectory = ".";
            this.m_OpenFileDialog.RestoreDirectory = true;
            // 
            // WizPageModifiableSrdSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uCtrlDestinationBrowseButton);
            this.Controls.Add(this.m_Note);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_tbSourceFolder);
            this.Controls.Add(this.m_SourceSrdLocation);
            this.Name = "WizPageModifiableSrdSource";
            this.Size = new System.Drawing.Size(481, 320);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public override void LocalizeText()
        {
            //This function is executed after localise is called hence nothing is done here.
        }

        /// <summary>
        /// Replaces the designer's placeholder texts, the ones starting with an asterisk, with
        /// string-table entries, including the wizard header title and description.
        /// </summary>
        private void LoadStrings()
        {
            this.HeaderTitle = StringTable.GetString("UIM_TITLE_SOURCE_LOCATION");
            this.HeaderDescription = StringTable.GetString("LABEL_SELECT_SOURCE_RECOVERY_ENVIRONMENT_LOCATION_SUBTITLE");                      
            this.m_SourceSrdLocation.Text = StringTable.GetString("UIM_SELECT_SOURCE_RECOVERY_ENVIRONMENT_LOCATION");
            this.m_Note.Text = StringTable.GetString("UIM_MODSRD_SOURCE_NOTE");
            this.uCtrlDestinationBrowseButton.BrowseButtonText = StringTable.GetString("BUTTON_BROWSE_O");
        }

        /// <summary>
        /// Only disables Next while the box is empty; when it has text, Next keeps whatever state
        /// the last TextChanged check set.
        /// </summary>
        public override void Activate()
        {
            parentWizard = (WizardModifiableSrd)WizParent;
            if (String.IsNullOrEmpty(m_tbSourceFolder.Text))
            {
                EnableButtonNext = false;
                //The initial call is made before wizard control is loaded
                if (parentWizard != null)
                {
                    parentWizard.UpdatePageButtons();
                }
            }
        }

        // Handles the load event of the WizPageModifiableSrdSource, and displays the source media location if it exists
        void OnLoad(object sender, EventArgs e)
        {
            parentWizard = (WizardModifiableSrd)WizParent;
            // Clearing the stored source means a value left from an earlier pass is not kept; only
            // a successful Next sets it again.
            parentWizard.m_wizardSettings.SourceLocation = null;

            //Customer will not provide a source media and hence checks for media location in the following order:
            // 1) Check if LOR is installed 2) Check if a CD/DVD drive has SRD        
            if ((parentWizard.m_SreApiWrapper.IsLorInstalled()))
            {
                string ReInstallPrompt = StringTable.GetString("QUES_CONFIRM_LOR_REINSTALL");
                string LorPath = parentWizard.m_SreApiWrapper.GetLorDestination();
                // Declining the prompt leaves the box empty, which falls through to the CD drive
                // scan below.
                if (DialogResult.Yes == AlertDialog.Show(this, ReInstallPrompt, ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                {
                    m_tbSourceFolder.Text = LorPath;
                }
            }

            // Setting Text here raises TextChanged, which enables Next and sets the browse mode
            // just as typing would.
            if (String.IsNullOrEmpty(m_tbSourceFolder.Text))
            {
                List<string> mediaLocations = parentWizard.m_SreApiWrapper.GetCdDrives();
                // Drives are tried in the order the wrapper returns them and the first valid SRD
                // wins; later drives are not checked.
                foreach (string mediaLocation in mediaLocations)
                {
                    if (parentWizard.m_SreApiWrapper.IsValidSrd(mediaLocation))
                    {
                        m_tbSourceFolder.Text = mediaLocation;
                        break;
                    }
                }
            }
        }

        // Handles the text change of the source location and enables the Next button for a plausible path
        private void m_tbSourceFolder_TextChange(object sender, EventArgs e)
        {
            // Only a rough shape test: "\\server\share" passes by its prefix and "C:" passes by
            // length and colon, while "abc" or an empty box leaves Next disabled.
            bool isValid = false;
            //UNC network drive detected . For validation not check when user typed in local path.
            if (m_tbSourceFolder.Text.Trim().StartsWith(@"\\") || (m_tbSourceFolder.Text.Length >= 2 && m_tbSourceFolder.Text.Contains(":")))
            {
                isValid = true;
                this.uCtrlDestinationBrowseButton.SetBrowseTypeByLocation(this.m_tbSourceFolder.Text);
            }
            // The button state is written on every change, so a path that turns invalid disables
            // Next again.
            this.EnableButtonNext = isValid;
            //The mouse clicks are made before wizard control is loaded
            if (parentWizard != null)
            {
                parentWizard.UpdatePageButtons();
            }
        }

        private void uCtrlDestinationBrowseButton_BrowseClick(UCtrlModifiableSRDSourceBrowse.BrowseType browseType)
        {
            if (browseType == UCtrlModifiableSRDSourceBrowse.BrowseType.FOLDER)
            {
                BrowseForFolder();
            }
            else
            {
                BrowseForISOFile();
            }
            // Recomputed after either dialog because the chosen path may need the other mode, for
            // example after an ISO file has been picked while the folder mode was active.
            this.uCtrlDestinationBrowseButton.SetBrowseTypeByLocation(this.m_tbSourceFolder.Text);
        }

        // Handles the Next event of the WizardPanel class, validates the SRD source path and download the SRD
        public override bool Next()
        {
            try
            {
                // The finally block below resets the cursor on every return from this validation,
                // including the early error returns.
                parentWizard.Cursor = Cursors.WaitCursor;

                // fix trailing spaces of source path.
                string sourceFolder = this.m_tbSourceFolder.Text.Trim();


                if (sourceFolder.StartsWith(@"\\"))
                {

                    // Cuts a UNC path down to its share root. Example: "\\server\share\dir"
                    // becomes "\\server\share\dir" after adding a slash; the first backslash at or
                    // after index 2 is at 8, the next one at 14, so the result is
                    // "\\server\share". If there is no second backslash, the whole string is kept.
                    String sharedFolder = Path.GetDirectoryName(sourceFolder + @"\");
                    if (sharedFolder != null)
                    {
                       
                        int index = sharedFolder.IndexOf(@"\", 2);
                        if (index != -1)
                        {
                            index = sharedFolder.IndexOf(@"\", index + 1);
                            if (index != -1)
                            {
                                sharedFolder = sharedFolder.Substring(0, index);
                            }
                        }
                    }
                    else // make pro-active sanity check
                    {
                        AlertDialog.Show(StringTable.Format("ERR_INVALID_PATH", sourceFolder),
                                    ParentForm.Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);

                        return false;
                    }
                    // A read of the share root tells whether it is reachable; on failure the user
                    // gets a chance to connect, and a second failure ends with the credentials
                    // message.
                    try
                    {
                        // Check if connected for reading the content
                        Directory.GetDirectories(sharedFolder);
                    }
                    catch // not connected
                    {
                        VProUtils.ConnectToServer(this.ParentForm.Handle, sharedFolder);
                        // Check again if connected
                        try
                        {
                            Directory.GetDirectories(sharedFolder);
                        }
                        catch //  we should never error out at this point. Credentials are needed to access the shared folder
                        {
                            AlertDialog.Show(StringTable.Format("ERR_CREDENTIALS_REQUIRED", sourceFolder),
                                        ParentForm.Text,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                else
                {   // make pro-active sanity check
                    // Local paths are checked according to the browse mode that
                    // SetBrowseTypeByLocation last chose from the text.
                    if (this.uCtrlDestinationBrowseButton.CurrentBrowseType == UCtrlModifiableSRDSourceBrowse.BrowseType.FOLDER)
                    {
                        if (!Directory.Exists(sourceFolder))
                        {
                            // For LORBe, let's check whether this is a file actually
                            if (!System.IO.File.Exists(sourceFolder))
                            {
                            string ErrMsg = StringTable.GetString("UIM_ERR_SELECT_VALID_SOURCE_SRD") + Environment.NewLine +
                                            StringTable.Format("UIM_ERR_SELECT_VALID_SOURCE_ISO_SRD", sourceFolder);
                          
                            AlertDialog.Show(ErrMsg,
                                        ParentForm.Text,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);

                            return false;
                            }
                            else
                            {
                                string ErrMsg = StringTable.GetString("UIM_ERR_SELECT_VALID_SOURCE_SRD") + Environment.NewLine +
                                                StringTable.Format("ERR_INVALID_PATH", sourceFolder);

                                AlertDialog.Show(ErrMsg,
                                            ParentForm.Text,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);

                                return false;
                            }
                        }
                    }
                    else
                    {
                        // The extension test ignores case, so "D:\Image.ISO" passes and is then
                        // required to exist as a file.
                        if (!sourceFolder.ToLower().EndsWith(ISO_EXTENSION))
                        {
                            string ErrMsg = StringTable.GetString("UIM_ERR_SELECT_VALID_SOURCE_SRD") + Environment.NewLine +
                                            StringTable.Format("UIM_ERR_SELECT_VALID_SOURCE_ISO_SRD", sourceFolder);

                            AlertDialog.Show(ErrMsg,
                                        ParentForm.Text,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                            return false;
                        }
                        else
                        {
                            if (!File.Exists(sourceFolder))
                            {
                                string ErrMsg = StringTable.GetString("UIM_ERR_SELECT_VALID_SOURCE_SRD") + Environment.NewLine +
                                                  StringTable.Format("ERR_INVALID_PATH", sourceFolder);

                                AlertDialog.Show(ErrMsg,
                                            ParentForm.Text,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);

                                return false;
                            }
                        }
                    }
                }

            }
            finally
            {
                parentWizard.Cursor = Cursors.Default;
            }


            // Runs after the cursor is reset; any exception from SelectSrd becomes one generic
            // error and keeps the page, and SourceLocation is set only when the call returns
            // normally.
            try
            {
                // Passes the text as it stands in the box, not the trimmed copy used for the
                // checks above.
                parentWizard.m_SreApiWrapper.SelectSrd(m_tbSourceFolder.Text);
                parentWizard.m_wizardSettings.SourceLocation = m_tbSourceFolder.Text;
            }
            catch
            {
                String errmsgUnableToDownloadSRD = StringTable.GetString("UIM_ERR_SELECT_VALID_SOURCE_SRD");
                AlertDialog.Show(errmsgUnableToDownloadSRD, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        // Sets the Next and Back button status, depending on the input validations        
        private void EnablePage(bool bEnabled)
        {
            this.uCtrlDestinationBrowseButton.Enabled = bEnabled;
            this.m_tbSourceFolder.Enabled = bEnabled;
            this.EnableButtonNext = bEnabled;
            this.EnableButtonBack = bEnabled;
            //The call to enable/disable the components are made before wizard control is loaded.
            if (parentWizard != null)
            {
                parentWizard.UpdatePageButtons();
            }
        }

        // Handles the folder browse pressed event and displays the folder browse dialog box
        private void BrowseForFolder()
        {
            try
            {

                // For a share that does not show as an existing directory, the user is asked to
                // connect first so the dialog can open at that path.
                if (this.m_tbSourceFolder.Text.Trim().StartsWith(@"\\") && !Directory.Exists(this.m_tbSourceFolder.Text.Trim()))
                {
                    VProUtils.ConnectToServer(this.ParentForm.Handle, this.m_tbSourceFolder.Text.Trim());
                }
                m_FolderBrowserDialog.SelectedPath = this.m_tbSourceFolder.Text;
                if (m_FolderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.m_tbSourceFolder.Text = this.m_FolderBrowserDialog.SelectedPath;
                }
            }
            catch (NotSupportedException)
            {
                // A NotSupportedException from these steps only shows this error; the box text is
                // left unchanged.
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_FOLDER"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Handles the browse for ISO file pressed event and displays the ISO file browse dialog box
        private void BrowseForISOFile()
        {
            //Code to prevent OpenFileDialog from searching for upgrades.
            PropertyInfo prop = typeof(OpenFileDialog).GetProperty("AutoUpgradeEnabled");
            if (prop != null)
            {
                prop.SetValue(this.m_OpenFileDialog, false, null);
            }
            if (!String.IsNullOrEmpty(this.m_tbSourceFolder.Text.Trim()))
            {
                // Starts the dialog at whatever the box holds, which may be a folder or the path
                // of an ISO picked earlier.
                m_OpenFileDialog.InitialDirectory = this.m_tbSourceFolder.Text.Trim();
            }
            // An empty file name is ignored even if the dialog returns OK, so the box keeps its
            // text.
            if (m_OpenFileDialog.ShowDialog(this) == DialogResult.OK && m_OpenFileDialog.FileName != String.Empty)
            {
                this.m_tbSourceFolder.Text = this.m_OpenFileDialog.FileName;
            }
        }
    }
}
