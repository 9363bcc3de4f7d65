/*
 * A modal dialog that picks where recovered files go: their original folders, a recovered-files
 * folder on the desktop, or an alternate folder the user types or browses to. Passing a
 * RestoreFileItem to the constructor turns on single-file mode, which hides the overwrite checkbox
 * and instead checks for an existing file at Recover time. Restore_Click validates the alternate
 * folder and keeps the dialog open on any failure by resetting DialogResult to None. The last
 * accepted folder and the radio button last read through FolderName are kept in static fields, so
 * the next instance starts with them. Callers read FolderName and Overwrite once the dialog
 * returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Summary description for DlgFileFolderRestoreFile.
    /// </summary>
    public class DlgFileFolderRestoreFile : Alvovio.UI.Forms.BaseDialog
    {
        private System.Windows.Forms.RadioButton m_rbOriginal;
        private System.Windows.Forms.CheckBox m_chbOverwrite;
        private System.Windows.Forms.RadioButton m_rbDesktop;
        private System.Windows.Forms.Label m_lDestination;
        private System.Windows.Forms.FolderBrowserDialog m_folderBrowser;
        /// <summary>
        /// Shared by every instance of the dialog. It stays null until Restore_Click accepts an
        /// alternate folder, and while null LoadStrings fills in the default folder under
        /// Documents.
        /// </summary>
        private static string s_sDefaultAltPath = null;
        /// <summary>
        /// Name of the radio button that was selected the last time FolderName was read. The empty
        /// starting value matches no button, so the designer default, Original, stays checked.
        /// </summary>
        private static string s_sDefaultRadioName = "";
        private System.Windows.Forms.TextBox m_tbFolder;
        private System.Windows.Forms.RadioButton m_rbAlternate;
        private Alvovio.UI.Controls.SymButton m_btnBrowse;
        private Alvovio.UI.Controls.SymButton m_btnRestore;
        private Alvovio.UI.Controls.SymButton m_btnCancel;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region	private variables
        private bool m_bCancelClose = false;
        private RestoreFileItem m_rfi;
        /// <summary>
        /// True only when the constructor received a non-null RestoreFileItem; it selects singular
        /// strings and the per-file overwrite prompt.
        /// </summary>
        private bool m_bSingleFileRestore;
        private VProConnection m_Connection;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnRestore = new Alvovio.UI.Controls.SymButton();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.m_rbDesktop = new System.Windows.Forms.RadioButton();
            this.m_lDestination = new System.Windows.Forms.Label();
            this.m_rbAlternate = new System.Windows.Forms.RadioButton();
            this.m_folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.m_rbOriginal = new System.Windows.Forms.RadioButton();
            this.m_tbFolder = new System.Windows.Forms.TextBox();
            this.m_btnBrowse = new Alvovio.UI.Controls.SymButton();
            this.m_chbOverwrite = new System.Windows.Forms.CheckBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnRestore);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 152);
            this.BaseButtonBar.Size = new System.Drawing.Size(392, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_chbOverwrite);
            this.ContentArea.Controls.Add(this.m_btnBrowse);
            this.ContentArea.Controls.Add(this.m_rbDesktop);
            this.ContentArea.Controls.Add(this.m_lDestination);
            this.ContentArea.Controls.Add(this.m_rbAlternate);
            this.ContentArea.Controls.Add(this.m_rbOriginal);
            this.ContentArea.Controls.Add(this.m_tbFolder);
            this.ContentArea.Size = new System.Drawing.Size(392, 152);
            // 
            // m_btnRestore
            // 
            this.m_btnRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            Alvovio.UI.Forms.BaseButtonBar.SetAutoResize508Button(this.m_btnRestore, true);
            this.m_btnRestore.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnRestore.Location = new System.Drawing.Point(182, 10);
            this.m_btnRestore.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnRestore.Name = "m_btnRestore";
            this.m_btnRestore.Size = new System.Drawing.Size(96, 23);
            this.m_btnRestore.TabIndex = 0;
            this.m_btnRestore.Text = "*Recover";
            this.m_btnRestore.UseVisualStyleBackColor = false;
            this.m_btnRestore.Click += new System.EventHandler(this.Restore_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            Alvovio.UI.Forms.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(286, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(96, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // m_rbDesktop
            // 
            this.m_rbDesktop.AutoSize = true;
            this.m_rbDesktop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbDesktop.Location = new System.Drawing.Point(8, 51);
            this.m_rbDesktop.Name = "m_rbDesktop";
            this.m_rbDesktop.Size = new System.Drawing.Size(98, 18);
            this.m_rbDesktop.TabIndex = 2;
            this.m_rbDesktop.Text = "*Destop folder";
            this.m_rbDesktop.CheckedChanged += new System.EventHandler(this.m_rbDesktop_CheckedChanged);
            // 
            // m_lDestination
            // 
            this.m_lDestination.AutoSize = true;
            this.m_lDestination.Location = new System.Drawing.Point(8, 7);
            this.m_lDestination.Name = "m_lDestination";
            this.m_lDestination.Size = new System.Drawing.Size(67, 13);
            this.m_lDestination.TabIndex = 0;
            this.m_lDestination.Text = "*Destination:";
            // 
            // m_rbAlternate
            // 
            this.m_rbAlternate.AutoSize = true;
            this.m_rbAlternate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbAlternate.Location = new System.Drawing.Point(8, 75);
            this.m_rbAlternate.Name = "m_rbAlternate";
            this.m_rbAlternate.Size = new System.Drawing.Size(109, 18);
            this.m_rbAlternate.TabIndex = 3;
            this.m_rbAlternate.Text = "*Alternate folder:";
            this.m_rbAlternate.CheckedChanged += new System.EventHandler(this.Alternate_CheckedChanged);
            // 
            // m_folderBrowser
            // 
            this.m_folderBrowser.Description = "*Browse for the folder to restore the file:";
            // 
            // m_rbOriginal
            // 
            this.m_rbOriginal.AutoSize = true;
            this.m_rbOriginal.Checked = true;
            this.m_rbOriginal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbOriginal.Location = new System.Drawing.Point(8, 27);
            this.m_rbOriginal.Name = "m_rbOriginal";
            this.m_rbOriginal.Size = new System.Drawing.Size(110, 18);
            this.m_rbOriginal.TabIndex = 1;
            this.m_rbOriginal.TabStop = true;
            this.m_rbOriginal.Text = "*Original folder(s)";
            this.m_rbOriginal.CheckedChanged += new System.EventHandler(this.m_rbOriginal_CheckedChanged);
            // 
            // m_tbFolder
            // 
            this.m_tbFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbFolder.Enabled = false;
            this.m_tbFolder.Location = new System.Drawing.Point(24, 99);
            this.m_tbFolder.Name = "m_tbFolder";
            this.m_tbFolder.Size = new System.Drawing.Size(256, 20);
            this.m_tbFolder.TabIndex = 4;
            this.m_tbFolder.TextChanged += new System.EventHandler(this.m_tbFolder_TextChanged);
            this.m_tbFolder.Leave += new System.EventHandler(this.m_tbFolder_Leave);
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowse.Enabled = false;
            this.m_btnBrowse.Location = new System.Drawing.Point(286, 97);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnBrowse.TabIndex = 5;
            this.m_btnBrowse.Text = "*Browse";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.Browse_Click);
            // 
            // m_chbOverwrite
            // 
            this.m_chbOverwrite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_chbOverwrite.AutoSize = true;
            this.m_chbOverwrite.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_chbOverwrite.Location = new System.Drawing.Point(8, 131);
            this.m_chbOverwrite.Name = "m_chbOverwrite";
            this.m_chbOverwrite.Size = new System.Drawing.Size(102, 18);
            this.m_chbOverwrite.TabIndex = 6;
            this.m_chbOverwrite.Text = "*Overwrite files";
            // 
            // DlgFileFolderRestoreFile
            // 
            this.AcceptButton = this.m_btnRestore;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 192);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderRestoreFile";
            this.Text = "*Restore Files";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderRestoreFile_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// When false, Restore_Click skips the drive, optical-media and create-folder checks for
        /// the alternate folder.
        /// </summary>
        private bool m_bPromptFolderCreate = true;
        /// <summary>
        /// When false, single-file mode skips the existing-file check and the overwrite dialog.
        /// </summary>
        private bool m_bPromptOverwrite = true;

        /// <summary>
        /// m_bSingleFileRestore must be set before LoadStrings runs, because LoadStrings uses it to
        /// choose the wording; InitializeComponent must run first so the controls exist.
        /// </summary>
        public DlgFileFolderRestoreFile( VProConnection conn, RestoreFileItem rfi )
        {
            this.m_Connection = conn;
            this.m_rfi = rfi;
            if(m_rfi != null)
            {
                m_bSingleFileRestore = true;
            }
            InitializeComponent();
            LoadStrings();
        }

        public override void LocalizeText()
        {
        }

        #region	Localization
        private void LoadStrings()
        {
            // Any failure while loading strings is swallowed, so controls not yet reached keep
            // their designer placeholder text.
            try
            {
                this.Text = Alvovio.Resources.StringTable.GetString("TITLE_RESTORE_FILES");
                m_lDestination.Text = Alvovio.Resources.StringTable.GetString("UIM_LABEL_DESTINATION");
                m_rbDesktop.Text = Alvovio.Resources.StringTable.GetString("UIM_BTN_RECOVER_FILE_DESKTOP_FOLDER");
                m_rbAlternate.Text = Alvovio.Resources.StringTable.GetString("UIM_BTN_RECOVER_FILE_ALTERNATE_FOLDER");
                m_folderBrowser.Description = Alvovio.Resources.StringTable.GetString("UIM_MSG_BROWSE_FOR_RECOVERY_FOLDER");

                if(m_bSingleFileRestore)
                {
                    m_rbOriginal.Text = Alvovio.Resources.StringTable.GetString("UIM_BTN_RECOVER_FILE_ORIGINAL_FOLDER");
                    m_chbOverwrite.Text = Alvovio.Resources.StringTable.GetString("UIM_BUTTON_OVERWRITE_FILE");
                    // In single-file mode the checkbox is hidden and cleared; Restore_Click sets
                    // it from the overwrite prompt instead.
                    m_chbOverwrite.Visible = false;
                    m_chbOverwrite.Checked = false;
                }
                else
                {
                    m_rbOriginal.Text = Alvovio.Resources.StringTable.GetString("UIM_BTN_RECOVER_FILES_ORIGINAL_FOLDERS");
                    m_chbOverwrite.Text = Alvovio.Resources.StringTable.GetString("UIM_BUTTON_OVERWRITE_FILES");
                }

                // Setting m_tbFolder.Text here raises TextChanged, which enables the Recover
                // button because the default path is never blank.
                if(s_sDefaultAltPath == null)
                {
                    string myDocuments = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    m_tbFolder.Text = System.IO.Path.Combine(myDocuments, Alvovio.Resources.StringTable.GetString("UIM_FOLDER_RECOVERED_FILES"));
                }
                else
                {
                    m_tbFolder.Text = s_sDefaultAltPath;
                }
                m_btnBrowse.Text = Alvovio.Resources.StringTable.GetString("UIM_BUTTON_BROWSE");
                m_btnRestore.Text = Alvovio.Resources.StringTable.GetString("UIM_BUTTON_RECOVER");
                m_btnCancel.Text = Alvovio.Resources.StringTable.GetString("BUTTON_CANCEL");

                //set radio button default setting
                if(m_rbOriginal.Name == s_sDefaultRadioName )
                {
                    // Setting Checked raises the button's CheckedChanged handler; for Alternate
                    // this enables the folder box and the Browse button.
                    m_rbOriginal.Checked = true;
                }
                else if(m_rbDesktop.Name == s_sDefaultRadioName)
                {
                    m_rbDesktop.Checked = true;
                }
                else if(m_rbAlternate.Name == s_sDefaultRadioName)
                {
                    m_rbAlternate.Checked = true;
                }
            }
            catch(Exception)
            {
            }
        }
        #endregion

        #region Validation and Button Click Handlers
        /// <summary>
        /// Returns null for Original, meaning each file goes back to its own folder; for Desktop it
        /// returns the recovered-files subfolder on the desktop; otherwise it returns the raw text
        /// box. Reading it also stores the selected radio in s_sDefaultRadioName, which is the only
        /// place that choice is remembered.
        /// </summary>
        public string FolderName
        {
            get
            { 
                if(m_rbOriginal.Checked)
                {
                    s_sDefaultRadioName = m_rbOriginal.Name;
                    return null; 
                }
                else if(m_rbDesktop.Checked)
                {
                    s_sDefaultRadioName = m_rbDesktop.Name;
                    string desktop = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    return System.IO.Path.Combine(desktop, Alvovio.Resources.StringTable.GetString("UIM_FOLDER_RECOVERED_FILES"));
                }
                else
                {
                    s_sDefaultRadioName = m_rbAlternate.Name;
                    return m_tbFolder.Text;
                }
            }
        }

        public bool ShowOverwrite
        {
            get
            {
                return m_chbOverwrite.Visible;
            }
            set
            {
                m_chbOverwrite.Visible = value;
            }
        }

        public bool Overwrite
        {
            get
            {
                return m_chbOverwrite.Checked;
            }
            set
            {
                m_chbOverwrite.Checked = value;
            }
        }

        /// <summary>
        /// Write-only; Restore_Click reads the backing field only in single-file mode.
        /// </summary>
        public bool PromptOverwrite
        {
            set
            {
                m_bPromptOverwrite = value;
            }
        }

        /// <summary>
        /// The Recover button has DialogResult.OK, so the form's result is already OK when this
        /// runs. Each failure sets it back to None and returns before Close, which keeps the dialog
        /// open.
        /// </summary>
        private void Restore_Click(object sender, System.EventArgs e)
        {
            if(this.m_rbAlternate.Checked)
            {
                // Runs the Leave normalization before validating, because a click on Recover may
                // not have moved focus out of the box. Invalid characters are reported by the
                // result being reset to None, so the result is checked right after the call.
                this.m_tbFolder_Leave(null, null);
                if(this.DialogResult == DialogResult.None)
                {
                    return;
                }
                string folder_arg = m_tbFolder.Text;

                if(folder_arg.Length == 0)
                {
                    Alvovio.UI.Forms.AlertDialog.Show(this, Alvovio.Resources.StringTable.GetString("UIM_ERR_MUST_ENTER_FOLDER"),
                        this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error );
                    m_tbFolder.Focus();
                    this.DialogResult = DialogResult.None;
                    return;
                }

                //set full path before performing any other validations
                try
                {
                    // GetFullPath resolves a relative path against the process's current directory
                    // and throws on malformed text, which the catch reports as an invalid path.
                    folder_arg = System.IO.Path.GetFullPath(folder_arg);
                }
                catch
                {
                    Alvovio.UI.Forms.AlertDialog.Show(this,
                  Alvovio.Resources.StringTable.Format("UIM_ERR_INVALID_PATH_SPECIFIED", folder_arg),
                  this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    m_tbFolder.Focus();
                    m_tbFolder.SelectAll();
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // The server part ends at the first backslash at or after index 3, and the share
                // ends at the next one. For \\server\share\sub, index1 is 8 and index2 is 14, so
                // checkPath becomes \\server\share.
                if(folder_arg.StartsWith("\\\\")) // UNC
                {
                    int index1 = folder_arg.IndexOf("\\",3); //IP or server name
                    int index2 = folder_arg.IndexOf("\\",index1+1); //Shared Folder
                    
                    if(index1 == -1)
                    {
                        //Check if path is valid if not then return.
                        Alvovio.UI.Forms.AlertDialog.Show( this, Alvovio.Resources.StringTable.Format("ERR_INVALID_PATH", folder_arg),
                            this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
                        this.DialogResult = DialogResult.None;
                        return;
                    }

                    string checkPath = folder_arg;
                    // With no separator after the share, as in \\server\share, the whole path is
                    // checked.
                    if(index2 != -1)
                    {
                        checkPath = folder_arg.Substring(0, index2);                        
                    }

                    // When the share is not visible, a credentials dialog is offered, and any
                    // result other than CONN_SUCCESS rejects the path.
                    if( !System.IO.Directory.Exists(checkPath))
                    {
                        if(UIMainUtils.ValidateNetworkCredentialsDialog(this, checkPath,"","") != Alvovio.VPro.VProUI.VProUIUtils.ConnectStatusCode.CONN_SUCCESS)
                        {
                            //Check if path is valid if not then return.
                            Alvovio.UI.Forms.AlertDialog.Show( this, Alvovio.Resources.StringTable.Format("ERR_INVALID_PATH", folder_arg),
                                this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
                            this.DialogResult = DialogResult.None;
                            return;
                        }                        
                    }                    
                }

                string folder = folder_arg;

                if(m_bPromptFolderCreate)
                {
                    if(!folder.StartsWith("\\\\")) //UNC
                    {
						// SEC: need normalized path, also checks for CD-ROMs
						bool bFound = false;
						string drive = null;
						// After GetFullPath, a local path starts with its root, for example
						// d:\restore becomes D:\ once uppercased. That matches the form of
						// DriveInfo.Name, so the loop finds drives that are currently present.
						drive = folder.Substring(0, 3).ToUpper();
						foreach (DriveInfo dInfo in DriveInfo.GetDrives())
						{
							if (dInfo.Name == drive)
							{
								bFound = true;
								break;
							}
						}
						//check if found, might be possible that the drive no longer connected.
						if (!bFound)
						{
							// The drive is not among the present drives, for example a removed
							// disk, so its root is reported.
							Alvovio.UI.Forms.AlertDialog.Show( 
								this, 
								Alvovio.Resources.StringTable.Format("ERR_INVALID_PATH", drive), 
								this.Text, 
								System.Windows.Forms.MessageBoxButtons.OK, 
								System.Windows.Forms.MessageBoxIcon.Error );
							this.m_tbFolder.Focus();
							this.DialogResult = DialogResult.None;
							return;
						}

						//There are circumstances where colon is not last character. check CD
						if (ProtectorUtils.IsDriveCD(m_Connection, folder))
						{
							// Recovery to optical media is refused.
							Alvovio.UI.Forms.AlertDialog.Show(this,
								Alvovio.Resources.StringTable.Format("ERR_CANNOT_RESTORE_TO_OPTICAL", drive),
								this.Text,
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							this.m_tbFolder.Focus();
							this.DialogResult = DialogResult.None;
							return;
						}
                    }

                    // A missing folder needs confirmation: No keeps the dialog open, and Yes
                    // creates it. A creation failure is shown with its exception and also keeps
                    // the dialog open.
                    if( !System.IO.Directory.Exists(folder))
                    {
                        DialogResult result = Alvovio.UI.Forms.AlertDialog.Show( this, Alvovio.Resources.StringTable.Format("UIM_QUES_CREATE_FOLDER", folder),
                            this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question );
                        if(DialogResult.No == result) 
                        {
                            this.m_tbFolder.Focus();
                            this.DialogResult = DialogResult.None;
                            return; 
                        }
                        if(result == DialogResult.Yes)
                        {
                            try
                            {
                                System.IO.Directory.CreateDirectory(folder);
                            }
                            catch(Exception ex) 
                            {
                                Alvovio.UI.Forms.AlertDialog.ShowError( Text, Alvovio.Resources.StringTable.GetString("UIM_ERR_LOCATION_NOT_AVAILABLE"), ex, this);
                                m_tbFolder.Focus();
                                this.DialogResult = DialogResult.None;
                                return; 
                            }
                        }
                    }
                }
                // Remembered only after every check above has passed, and it becomes the prefilled
                // alternate folder for later dialogs.
                s_sDefaultAltPath = folder;
            }

            if(m_bSingleFileRestore && m_bPromptOverwrite)
            {
                // A null FolderName means Original, so the file's own folder is used instead. This
                // read also records the radio choice.
                string folderName = this.FolderName;
                if(folderName == null)
                    folderName = this.m_rfi.FolderName;

                try
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(System.IO.Path.Combine(folderName, m_rfi.FileName));
                    // For an existing target file, Cancel in the overwrite dialog keeps this
                    // dialog open, Yes sets Overwrite, and any other answer proceeds without
                    // overwriting. Exceptions while building or testing the path are swallowed,
                    // and the recovery proceeds with the current Overwrite value.
                    if(fileInfo.Exists)
                    {
                        Alvovio.VPro.VProUI.DlgFileFolderOverwriteFile dlgOverwriteFile = new DlgFileFolderOverwriteFile(m_rfi.FileName);
                        System.Windows.Forms.DialogResult res = dlgOverwriteFile.ShowDialog(this);
                        if(res == DialogResult.Cancel)
                        {
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                        else if( res == DialogResult.Yes )
                        {
                            DialogResult = DialogResult.OK;
                            m_chbOverwrite.Checked = true;
                        }
                        else
                        {
                            DialogResult = DialogResult.OK;
                            m_chbOverwrite.Checked = false;
                        }
                    }
                }
                catch
                {
                }
            }

            // create the desktop recovery folder silently if it doesn't exist already
            if (m_rbDesktop.Checked)
            {
                try
                {
                    // The desktop folder is created without asking, and failures are ignored.
                    string folder = FolderName;
                    if (!System.IO.Directory.Exists(folder))
                        System.IO.Directory.CreateDirectory(folder);
                }
                catch
                {
                }
            }

            this.Close();
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The browser starts at the current text, and only an OK answer copies its selection back.
        /// </summary>
        private void Browse_Click(object sender, System.EventArgs e)
        {
            this.m_folderBrowser.SelectedPath = this.m_tbFolder.Text;
            if( this.m_folderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                this.m_tbFolder.Text = m_folderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// Runs on both checking and unchecking. An empty folder text disables Recover, while the
        /// Original and Desktop handlers re-enable it. The box and the Browse button are usable
        /// only while Alternate is checked.
        /// </summary>
        private void Alternate_CheckedChanged(object sender, System.EventArgs e)
        {
            //disable restore button for empty alternate folder path
            if(m_tbFolder.Text.Trim().Length < 1)
            {
                m_btnRestore.Enabled = false;
            }

            m_tbFolder.Enabled = m_rbAlternate.Checked;
            m_btnBrowse.Enabled = m_rbAlternate.Checked;
        }

        private void DlgFileFolderRestoreFile_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A set flag cancels exactly one close and is then reset, so the next close proceeds.
            e.Cancel = m_bCancelClose;
            m_bCancelClose = false;
        }

        /// <summary>
        /// Also called directly by Restore_Click. Text with invalid characters stays selected, and
        /// the dialog result is reset to None. UNC paths are left as typed. Drive-letter and rooted
        /// paths are normalized, and other text longer than one character is taken as relative to
        /// Documents, so Restored becomes Documents\Restored.
        /// </summary>
        private void m_tbFolder_Leave(object sender, System.EventArgs e)
        {
            string path = m_tbFolder.Text;

            if(path.Length > 0)
            {
                if (!ProtectorUtils.AreFolderCharactersValid(path, this.Text))
                {
                    m_tbFolder.SelectAll();
                    m_tbFolder.Focus();
                    this.DialogResult = DialogResult.None;
                    return;
                }

                if(path.StartsWith("\\\\")) //UNC
                {
                    return;
                }
                if( path.StartsWith("\\") )
                {
                    path = UIMainUtils.NormalizePath(path);
                }
                if( path.Length > 1 )
                {
                    if(char.IsLetter(path[0]) && path[1] == ':')
                    {
                       path = UIMainUtils.NormalizePath(path);
                    }
                    else
                    {
                        string myDocuments = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        path = System.IO.Path.Combine(myDocuments, path);
                        path = UIMainUtils.NormalizePath(path);
                    }
                }
                this.m_tbFolder.Text = path; 
            }
        }

        /// <summary>
        /// Recover is enabled only while the trimmed text is non-empty; this also runs when
        /// Alternate is not selected, for example on the prefill in LoadStrings.
        /// </summary>
        private void m_tbFolder_TextChanged(object sender, System.EventArgs e)
        {
            if(m_tbFolder.Text.Trim().Length < 1)
            {
                m_btnRestore.Enabled = false;
            }
            else
            {
                //reenable restore button
                m_btnRestore.Enabled = true;
            }
        }

        public bool PromptFolderCreate
        {
            set{ m_bPromptFolderCreate = value; }
        }
        #endregion

        /// <summary>
        /// Original needs no folder text, so a Recover button disabled by an empty alternate path
        /// is enabled again.
        /// </summary>
        private void m_rbOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
		    if(!m_btnRestore.Enabled)
            {
				m_btnRestore.Enabled = true;
			}
		}

		/// <summary>
		/// Desktop needs no folder text either.
		/// </summary>
		private void m_rbDesktop_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!m_btnRestore.Enabled)
			{
				m_btnRestore.Enabled = true;
			}
		}
	}	// end of DlgFileFolderRestoreFile class
}
