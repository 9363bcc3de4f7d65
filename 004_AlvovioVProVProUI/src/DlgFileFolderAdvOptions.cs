/*
 * Shows and edits an image job's password, encryption level, excluded system folders and
 * unique-folder setting, and writes them back to the job. The constructor reads the excluded
 * folders and the folder flag from the job into the check boxes. OnLoad then fills the password
 * boxes and encryption combo. OK_Click checks the input and writes everything back. m_bNewPassword
 * is shared by the text-box handlers and OK_Click. It tells a password loaded from the job apart
 * from one the user typed, so OnLoad must reset it after filling the boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;

using VProObj;
using VProAuto;

namespace Alvovio.VPro.VProUI
{
    public class DlgFileFolderAdvOptions : BaseDialog
    {
        /// <summary>
        /// Minimum password lengths indexed by the encryption combo's SelectedIndex: index 0 needs
        /// 8 characters, 1 needs 16 and 2 needs 32. OK_Click reads it only when encryption is on
        /// and the encryption setting changes.
        /// </summary>
        private int[] A_ENC_PWD_LENGTHS = { 8, 16, 32 };
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox m_grpSecurityOptions;
        private System.Windows.Forms.TextBox m_tbPassword;
        private System.Windows.Forms.TextBox m_tbPasswordConfirm;
        private System.Windows.Forms.Label m_labelPassword;
        private System.Windows.Forms.Label m_labelPasswordConfirm;
        private System.Windows.Forms.CheckBox m_cbUsePassword;
        private System.Windows.Forms.CheckBox m_cbUseEncryption;
        private System.Windows.Forms.ComboBox m_cboEncryption;
        private System.Windows.Forms.GroupBox m_gbIgnoreFolders;
        private System.Windows.Forms.CheckBox m_cbxInternetCache;
        private System.Windows.Forms.CheckBox m_cbxTemporary;
        private System.Windows.Forms.CheckBox m_cbxProgramFiles;
        private System.Windows.Forms.CheckBox m_cbxWindows;
        private SymButton m_btnOK;
        private SymButton m_btnClose;
        private System.Windows.Forms.CheckBox m_chkbxCreateFolder;
		
        protected VProConnection m_Connection = null;
        private VProAuto.IProtectorAuto m_Protector = null;
        private VProObj.ImageJob m_ImageJob = null;
        /// <summary>
        /// Becomes true when either password box's TextChanged fires, including programmatic Text
        /// changes, and is reset to false at the end of OnLoad. While it is false, a key press
        /// clears both boxes, and OK_Click neither compares the confirmation nor assigns Password.
        /// </summary>
        private bool m_bNewPassword = false;

        #region Dispose and InitializeComponent

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup that builds the controls and wires the events. Both password boxes share
        /// the same TextChanged, KeyPress and Enter handlers. The combo must keep exactly three
        /// items in this order, because LocalizeText overwrites Items[0..2] and OK_Click maps the
        /// index to both an encryption value and A_ENC_PWD_LENGTHS.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_grpSecurityOptions = new System.Windows.Forms.GroupBox();
            this.m_tbPassword = new System.Windows.Forms.TextBox();
            this.m_tbPasswordConfirm = new System.Windows.Forms.TextBox();
            this.m_labelPassword = new System.Windows.Forms.Label();
            this.m_labelPasswordConfirm = new System.Windows.Forms.Label();
            this.m_cbUsePassword = new System.Windows.Forms.CheckBox();
            this.m_cbUseEncryption = new System.Windows.Forms.CheckBox();
            this.m_cboEncryption = new System.Windows.Forms.ComboBox();
            this.m_cbxTemporary = new System.Windows.Forms.CheckBox();
            this.m_cbxInternetCache = new System.Windows.Forms.CheckBox();
            this.m_gbIgnoreFolders = new System.Windows.Forms.GroupBox();
            this.m_cbxProgramFiles = new System.Windows.Forms.CheckBox();
            this.m_cbxWindows = new System.Windows.Forms.CheckBox();
            this.m_btnOK = new Alvovio.UI.Controls.SymButton();
            this.m_btnClose = new Alvovio.UI.Controls.SymButton();
            this.m_chkbxCreateFolder = new System.Windows.Forms.CheckBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_grpSecurityOptions.SuspendLayout();
            this.m_gbIgnoreFolders.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnClose);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 373);
            this.BaseButtonBar.Size = new System.Drawing.Size(393, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_chkbxCreateFolder);
            this.ContentArea.Controls.Add(this.m_grpSecurityOptions);
            this.ContentArea.Controls.Add(this.m_gbIgnoreFolders);
            this.ContentArea.Size = new System.Drawing.Size(393, 373);
            // 
            // m_grpSecurityOptions
            // 
            this.m_grpSecurityOptions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_grpSecurityOptions.Controls.Add(this.m_tbPassword);
            this.m_grpSecurityOptions.Controls.Add(this.m_tbPasswordConfirm);
            this.m_grpSecurityOptions.Controls.Add(this.m_labelPassword);
            this.m_grpSecurityOptions.Controls.Add(this.m_labelPasswordConfirm);
            this.m_grpSecurityOptions.Controls.Add(this.m_cbUsePassword);
            this.m_grpSecurityOptions.Controls.Add(this.m_cbUseEncryption);
            this.m_grpSecurityOptions.Controls.Add(this.m_cboEncryption);
            this.m_grpSecurityOptions.Location = new System.Drawing.Point(8, 13);
            this.m_grpSecurityOptions.Name = "m_grpSecurityOptions";
            this.m_grpSecurityOptions.Size = new System.Drawing.Size(377, 176);
            this.m_grpSecurityOptions.TabIndex = 4;
            this.m_grpSecurityOptions.TabStop = false;
            this.m_grpSecurityOptions.Text = "*Security Options";
            // 
            //   m_tbPassword
            //
            this.m_tbPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_tbPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_tbPassword.Location = new System.Drawing.Point(24, 54);
            this.m_tbPassword.MaxLength = 64;
            this.m_tbPassword.Name = "m_tbPassword";
            this.m_tbPassword.PasswordChar = '*';
            this.m_tbPassword.Size = new System.Drawing.Size(345, 20);
            this.m_tbPassword.TabIndex = 2;
            this.m_tbPassword.TextChanged += new System.EventHandler(this.OnPasswordTextChanged);
            this.m_tbPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnPasswordKeyPress);
            this.m_tbPassword.Enter += new System.EventHandler(this.OnPasswordTextBoxEnter);
            // 
            //   m_tbPasswordConfirm
            //
            this.m_tbPasswordConfirm.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_tbPasswordConfirm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_tbPasswordConfirm.Location = new System.Drawing.Point(24, 94);
            this.m_tbPasswordConfirm.MaxLength = 64;
            this.m_tbPasswordConfirm.Name = "m_tbPasswordConfirm";
            this.m_tbPasswordConfirm.PasswordChar = '*';
            this.m_tbPasswordConfirm.Size = new System.Drawing.Size(345, 20);
            this.m_tbPasswordConfirm.TabIndex = 4;
            this.m_tbPasswordConfirm.TextChanged += new System.EventHandler(this.OnPasswordTextChanged);
            this.m_tbPasswordConfirm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnPasswordKeyPress);
            this.m_tbPasswordConfirm.Enter += new System.EventHandler(this.OnPasswordTextBoxEnter);
            // 
            //   m_labelPassword
            //
            this.m_labelPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_labelPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_labelPassword.Location = new System.Drawing.Point(24, 38);
            this.m_labelPassword.Name = "m_labelPassword";
            this.m_labelPassword.Size = new System.Drawing.Size(345, 16);
            this.m_labelPassword.TabIndex = 1;
            this.m_labelPassword.Text = "*&Password:";
            // 
            //   m_labelPasswordConfirm
            //
            this.m_labelPasswordConfirm.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_labelPasswordConfirm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelPasswordConfirm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_labelPasswordConfirm.Location = new System.Drawing.Point(24, 78);
            this.m_labelPasswordConfirm.Name = "m_labelPasswordConfirm";
            this.m_labelPasswordConfirm.Size = new System.Drawing.Size(345, 16);
            this.m_labelPasswordConfirm.TabIndex = 3;
            this.m_labelPasswordConfirm.Text = "*&Confirm password:";
            // 
            //   m_cbUsePassword
            //
            this.m_cbUsePassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_cbUsePassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbUsePassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_cbUsePassword.Location = new System.Drawing.Point(8, 16);
            this.m_cbUsePassword.Name = "m_cbUsePassword";
            this.m_cbUsePassword.Size = new System.Drawing.Size(361, 16);
            this.m_cbUsePassword.TabIndex = 0;
            this.m_cbUsePassword.Text = "*&Use password";
            this.m_cbUsePassword.CheckedChanged += new System.EventHandler(this.OnPasswordCheckChanged);
            // 
            //   m_cbUseEncryption
            //
            this.m_cbUseEncryption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_cbUseEncryption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbUseEncryption.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_cbUseEncryption.Location = new System.Drawing.Point(24, 125);
            this.m_cbUseEncryption.Name = "m_cbUseEncryption";
            this.m_cbUseEncryption.Size = new System.Drawing.Size(345, 16);
            this.m_cbUseEncryption.TabIndex = 5;
            this.m_cbUseEncryption.Text = "*Use &Encryption";
            this.m_cbUseEncryption.CheckedChanged += new System.EventHandler(this.OnEncryptionCheckChanged);
            // 
            //   m_cboEncryption
            //
            this.m_cboEncryption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_cboEncryption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboEncryption.ItemHeight = 13;
            this.m_cboEncryption.Items.AddRange(new object[] {
            "[Standard Encryption]",
            "[Mediuim Encryption]",
            "[High Encryption]"});
            this.m_cboEncryption.Location = new System.Drawing.Point(42, 142);
            this.m_cboEncryption.Name = "m_cboEncryption";
            this.m_cboEncryption.Size = new System.Drawing.Size(327, 21);
            this.m_cboEncryption.TabIndex = 6;
            this.m_cboEncryption.DropDown += new System.EventHandler(this.OnEncryptionComboDropDown);
            // 
            //   m_cbxTemporary
            //
            this.m_cbxTemporary.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_cbxTemporary.Checked = true;
            this.m_cbxTemporary.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbxTemporary.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbxTemporary.Location = new System.Drawing.Point(8, 64);
            this.m_cbxTemporary.Name = "m_cbxTemporary";
            this.m_cbxTemporary.Size = new System.Drawing.Size(361, 24);
            this.m_cbxTemporary.TabIndex = 2;
            this.m_cbxTemporary.Text = "*Temporary folder";
            // 
            //   m_cbxInternetCache
            //
            this.m_cbxInternetCache.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_cbxInternetCache.Checked = true;
            this.m_cbxInternetCache.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbxInternetCache.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbxInternetCache.Location = new System.Drawing.Point(8, 88);
            this.m_cbxInternetCache.Name = "m_cbxInternetCache";
            this.m_cbxInternetCache.Size = new System.Drawing.Size(361, 24);
            this.m_cbxInternetCache.TabIndex = 3;
            this.m_cbxInternetCache.Text = "*Temporary Internet files folder";
            // 
            //   m_gbIgnoreFolders
            //
            this.m_gbIgnoreFolders.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_gbIgnoreFolders.Controls.Add(this.m_cbxInternetCache);
            this.m_gbIgnoreFolders.Controls.Add(this.m_cbxTemporary);
            this.m_gbIgnoreFolders.Controls.Add(this.m_cbxProgramFiles);
            this.m_gbIgnoreFolders.Controls.Add(this.m_cbxWindows);
            this.m_gbIgnoreFolders.Location = new System.Drawing.Point(8, 205);
            this.m_gbIgnoreFolders.Name = "m_gbIgnoreFolders";
            this.m_gbIgnoreFolders.Size = new System.Drawing.Size(377, 120);
            this.m_gbIgnoreFolders.TabIndex = 5;
            this.m_gbIgnoreFolders.TabStop = false;
            this.m_gbIgnoreFolders.Text = "*Ignore these folders:";
            // 
            //   m_cbxProgramFiles
            //
            this.m_cbxProgramFiles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_cbxProgramFiles.Checked = true;
            this.m_cbxProgramFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbxProgramFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbxProgramFiles.Location = new System.Drawing.Point(8, 40);
            this.m_cbxProgramFiles.Name = "m_cbxProgramFiles";
            this.m_cbxProgramFiles.Size = new System.Drawing.Size(361, 24);
            this.m_cbxProgramFiles.TabIndex = 1;
            this.m_cbxProgramFiles.Text = "*Program files folder";
            // 
            //   m_cbxWindows
            //
            this.m_cbxWindows.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_cbxWindows.Checked = true;
            this.m_cbxWindows.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbxWindows.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbxWindows.Location = new System.Drawing.Point(8, 16);
            this.m_cbxWindows.Name = "m_cbxWindows";
            this.m_cbxWindows.Size = new System.Drawing.Size(361, 24);
            this.m_cbxWindows.TabIndex = 0;
            this.m_cbxWindows.Text = "*Windows folder";
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(231, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 2;
            this.m_btnOK.Text = "*&OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            BaseButtonBar.SetAutoResize508Button(this.m_btnClose, true);
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnClose.Location = new System.Drawing.Point(312, 10);
            this.m_btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnClose.TabIndex = 3;
            this.m_btnClose.Text = "*Close";
            this.m_btnClose.UseVisualStyleBackColor = false;
            this.m_btnClose.Click += new System.EventHandler(this.Close_Click);
            // 
            // m_chkbxCreateFolder
            // 
            this.m_chkbxCreateFolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_chkbxCreateFolder.Checked = true;
            this.m_chkbxCreateFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkbxCreateFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_chkbxCreateFolder.Location = new System.Drawing.Point( 7, 329 );
            this.m_chkbxCreateFolder.Name = "m_chkbxCreateFolder";
            this.m_chkbxCreateFolder.Size = new System.Drawing.Size(378,39 );
            this.m_chkbxCreateFolder.TabIndex = 6;
            this.m_chkbxCreateFolder.Text = "*Save backups to a unique folder.";
            // 
            //   DlgFileFolderAdvOptions
            //
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnClose;
            this.ClientSize = new System.Drawing.Size(393, 413);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderAdvOptions";
            this.Text = "*Advanced Options";
            this.Load += new System.EventHandler(this.OnLoad);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.m_grpSecurityOptions.ResumeLayout(false);
            this.m_grpSecurityOptions.PerformLayout();
            this.m_gbIgnoreFolders.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion // Dispose and InitializeComponent

        //*****************************************************************
        // Constructs the advanced FileFolder configuration dialog.
        //*****************************************************************
        public DlgFileFolderAdvOptions()
        {
             // Only builds the controls. m_ImageJob stays null, so OnLoad skips its job-dependent
             // block.
             InitializeComponent();
        }

         //*****************************************************************
         // Constructs the advanced FileFolder configuration dialog.
         //
         // Parameters:
         //    vProConn  (in) - The connection to VPro.
         //    ij        (in) - The image job used for the backup job.
         //
         //*****************************************************************
        public DlgFileFolderAdvOptions(VProConnection vProConn, VProObj.ImageJob ij) 
        { 
            // The job is stored before InitializeComponent so the code after it can read the job's
            // settings into the new controls.
            m_Connection  = vProConn;
            // m_Protector is read only from a non-null connection; with a null connection it stays
            // null.
            if (vProConn != null)
                m_Protector = vProConn.Protector;
            m_ImageJob    = ij;

            InitializeComponent();

            // If any step here throws, the boxes set so far keep their new state and the rest keep
            // their designer default (checked). An error is shown and construction still
            // completes.
            try
            {
                VProObj.IImageJob3 ImageJob3 = m_ImageJob as VProObj.IImageJob3;
                FileBackup.FileBackup fb = ImageJob3.FileBackup as FileBackup.FileBackup;      
                Array excludedFolders = fb.GetExcludedFolders();
                string[] excludedFolder = (string[])excludedFolders as string[];
                string[] SystemFolders = null;

                // Each of the four categories below is handled the same way: its box is checked
                // only when FindInArray reports a match between the job's excluded list and that
                // category's folder list.
                excludedFolder = UIMainUtils.NormalizePath(excludedFolder);

                SystemFolders = UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.Windows, true);
               
                if ( UIMainUtils.FindInArray( excludedFolder, SystemFolders ))
                {
                    m_cbxWindows.Checked = true;
                }
                else
                {
                    m_cbxWindows.Checked = false;
                }

                SystemFolders = UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.ProgramFiles, true);
               
                if ( UIMainUtils.FindInArray( excludedFolder, SystemFolders ))
                {
                    m_cbxProgramFiles.Checked = true;
                }
                else
                {
                    m_cbxProgramFiles.Checked = false;
                }

                SystemFolders = UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.Temporary, true);
               
                if ( UIMainUtils.FindInArray( excludedFolder, SystemFolders ))
                {
                    m_cbxTemporary.Checked = true;
                }
                else
                {
                    m_cbxTemporary.Checked = false;
                }

                SystemFolders = UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.InternetCache, true);
               
                if ( UIMainUtils.FindInArray( excludedFolder, SystemFolders ))
                {
                    m_cbxInternetCache.Checked = true;
                }
                else
                {
                    m_cbxInternetCache.Checked = false;
                }

                // The unique-folder flag is read only from jobs that implement IImageJob5; other
                // jobs leave the box at its designer default of checked.
                VProObj.IImageJob5 ImageJob5 = m_ImageJob as VProObj.IImageJob5;
                if ( ImageJob5 != null)
                    m_chkbxCreateFolder.Checked = ImageJob5.CreateMachineSpecificFolder;      
            }
            catch (System.Exception exc)
            {
                // The error is shown against the dialog's Handle while the constructor is still
                // running.
                Result rslt = new Result ("ERR_BACKUP_PROPERTIES");

                // Display the error
                VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"), 
                    rslt, exc.Message, VProUtils.MessageFlags.Error);
            }
        }

        //*****************************************************************
        // Localizes text for UI elements.
        //*****************************************************************
        public override void LocalizeText()
        {
            // Replaces the designer's star-prefixed placeholder texts. Any exception is swallowed,
            // so the texts after a failing lookup keep their placeholders. The Close button gets
            // the BUTTON_CANCEL string.
            try
            {
                Text = StringTable.GetString("TITLE_WINDOW_ADVANCED_OPTIONS");
                m_grpSecurityOptions.Text = StringTable.GetString("LABEL_ADVANCEDOPTIONS_SECURITY_OPTIONS");
                m_cbUsePassword.Text = StringTable.GetString("CB_ADVANCEDOPTIONS_USEPASSWORD");
                m_labelPassword.Text = StringTable.GetString("LABEL_PASSWORD");
                m_labelPasswordConfirm.Text = StringTable.GetString("LABEL_ADVANCEDOPTIONS_CONFIRMPASSWORD");
                m_cbUseEncryption.Text = StringTable.GetString("CB_ADVANCEDOPTIONS_ENCRYPT");
                // Items are replaced by index, so this expects the three designer items to be
                // present.
                m_cboEncryption.Items[0] = StringTable.GetString("IMAGE_ENCRYPTION_STANDARD");
                m_cboEncryption.Items[1] = StringTable.GetString("IMAGE_ENCRYPTION_MEDIUM");
                m_cboEncryption.Items[2] = StringTable.GetString("IMAGE_ENCRYPTION_HIGH");
                m_gbIgnoreFolders.Text = StringTable.GetString("UIM_TITLE_EXCLUDE_FOLDERS");
                m_cbxWindows.Text = StringTable.GetString("UIM_BTN_CHKBOX_WINDOWS_FOLDER");
                m_cbxProgramFiles.Text = StringTable.GetString("UIM_BTN_CHKBOX_PROGRAM_FILES_FOLDER");
                m_cbxTemporary.Text = StringTable.GetString("UIM_BTN_CHKBOX_TEMP_FOLDER");
                m_cbxInternetCache.Text = StringTable.GetString("UIM_BTN_CHKBOX_TEMP_INTERNET_FOLDER");
                m_chkbxCreateFolder.Text = StringTable.GetString("LABEL_CREATE_UNIQUE_FOLDER");
                m_btnOK.Text = StringTable.GetString("BUTTON_OK");
                m_btnClose.Text = StringTable.GetString("BUTTON_CANCEL");
            }
            catch(System.Exception)
            {
                //do nothing
            }
        }
        
        //*****************************************************************
        // Handles Load event for DlgFileFolderAdvOptions.
        //*****************************************************************
        private void OnLoad(object sender, System.EventArgs e)
        {
            try
            {
                // With no job, the password and encryption controls keep their designer state, and
                // only the enable/disable pass below runs.
                if(m_ImageJob != null)
                {
                    // The password option counts as on when the job's encryption is BADPASSWORD or
                    // its EncryptedPassword is non-empty.
                    m_cbUsePassword.Checked = 
                        (m_ImageJob.Encryption == eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD) ||
                        (m_ImageJob.EncryptedPassword != null && m_ImageJob.EncryptedPassword.Length > 0);
                    // Setting Text fires OnPasswordTextChanged and sets m_bNewPassword, which is
                    // why it is reset at the end of this method.
                    m_tbPassword.Text = m_tbPasswordConfirm.Text = m_ImageJob.EncryptedPassword;
                    // A real level maps to the combo index as its integer value minus one. For
                    // example, an Encryption whose integer value is 3 selects index 2. NONE and
                    // BADPASSWORD select nothing (-1).
                    m_cboEncryption.SelectedIndex = 
                        (m_ImageJob.Encryption == eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE || 
                        m_ImageJob.Encryption == eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD) ?
                        -1 : (int)m_ImageJob.Encryption - 1;
                    // Encryption is shown as on only when a real level was selected. Otherwise the
                    // combo is moved to index 0, so OK_Click always has a valid index for
                    // A_ENC_PWD_LENGTHS.
                    m_cbUseEncryption.Checked = (m_cboEncryption.SelectedIndex > -1);
                    if(m_cboEncryption.SelectedIndex == -1)
                        m_cboEncryption.SelectedIndex = 0;
                }
                // Called directly because CheckedChanged fires only when the value actually
                // changes. This way the enabled states always match the loaded values.
                OnPasswordCheckChanged(null, null);
                // Cleared last so that text loaded from the job counts as an unchanged password.
                m_bNewPassword = false;
            }
            catch(System.Exception exc)
            {
                Result rslt = new Result("ERR_BACKUP_PROPERTIES");

                VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"),
                    rslt, exc.Message, VProUtils.MessageFlags.Error);
            }
        }

        //*****************************************************************
        // Event handler for the click event for m_btnClose.
        //
        // Parameters:
        //    sender (in) - The object that raised this event.
        //    e (in) - The event arguments.
        //*****************************************************************
        private void Close_Click(object sender, System.EventArgs e)
        {
            // The button's DialogResult is Cancel, so the dialog returns Cancel.
            Close();
        }

        //*****************************************************************
        // Event handler for the click event for m_btnOK.
        //
        // Parameters:
        //    sender (in) - The object that raised this event.
        //    e (in) - The event arguments.
        //*****************************************************************
        private void OK_Click(object sender, System.EventArgs e)
        {
            try 
            {
                if(m_cbUsePassword.Checked)
                {
                    // An empty password is rejected whether or not it was edited.
                    if(m_tbPassword.Text.Length == 0)
                        throw new Result("ERR_PASSWORD_REQUIRED");
                    // Only an edited password is checked against the confirmation and stored. The
                    // job is then set to BADPASSWORD, so oldEncryption below sees no real level.
                    if(m_bNewPassword)
                    {
                        if(m_bNewPassword && m_tbPassword.Text != m_tbPasswordConfirm.Text)
                            throw new Result("ERR_PASSWORD_MISMATCH");
                        m_ImageJob.Password = m_tbPassword.Text;
                        m_ImageJob.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD;
                    }
                    eIMAGE_ENCRYPTION oldEncryption = m_ImageJob.Encryption;
                    // An edited password always counts as an encryption change.
                    bool newEncryption = m_bNewPassword;
                    // With encryption on, it is a change when the job had no real level before or
                    // when the combo index differs from the old level minus one.
                    if(m_cbUseEncryption.Checked)
                    {
                        if(oldEncryption == eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE || oldEncryption == eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD)
                            newEncryption = true;
                        else if(((int)oldEncryption-1) != m_cboEncryption.SelectedIndex)
                            newEncryption = true;
                    }
                    else
                    {
                        // With encryption off, it is a change only if the job previously had a
                        // real level.
                        switch(oldEncryption)
                        {
                            case eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE:
                            case eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD:
                                break;
                            default:
                                newEncryption = true;
                                break;
                        }
                    }
                    // When nothing changed, the job's Encryption value is left as it is.
                    if(newEncryption)
                    {
                        if(!m_cbUseEncryption.Checked)
                        {
                            m_ImageJob.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_BADPASSWORD;
                        }
                        else
                        {
                            // Worked example: combo index 1 with a 10-character password gives 10
                            // < 16, so ERR_PASSWORD_TOOSHORT is thrown with 16.
                            if(m_tbPassword.Text.Length < A_ENC_PWD_LENGTHS[m_cboEncryption.SelectedIndex])
                                throw new Result("ERR_PASSWORD_TOOSHORT", A_ENC_PWD_LENGTHS[m_cboEncryption.SelectedIndex]);
                            // Index 1 maps to AES_MEDIUM, index 2 to AES_HIGH, and any other index
                            // to AES.
                            if(m_cboEncryption.SelectedIndex == 1)
                                m_ImageJob.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_AES_MEDIUM;
                            else if(m_cboEncryption.SelectedIndex == 2)
                                m_ImageJob.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_AES_HIGH;
                            else
                                m_ImageJob.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_AES;
                        }
                    }
                }
                else
                {
                    // Turning the password off removes both the encryption level and the password.
                    m_ImageJob.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE;
                    m_ImageJob.Password = null;
		        }

                // The password and encryption changes above are already written to the job before
                // this point, so a failure in the folder step does not undo them.
                VProObj.IImageJob3 ImageJob3 = m_ImageJob as VProObj.IImageJob3;
                FileBackup.FileBackup fb = ImageJob3.FileBackup as FileBackup.FileBackup;
                // The excluded list is cleared and then refilled only from the categories whose
                // boxes are checked.
                fb.ClearExcludedFolders();
                string[] SystemFolders = null;

                if (m_cbxWindows.Checked)
                {
                    SystemFolders = UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.Windows, true);

                    for (int i = 0; i < SystemFolders.Length; i++)
                    {
                        fb.AddExcludedFolder(SystemFolders[i]);
                    }
                }

                if (m_cbxProgramFiles.Checked)
                {
                    SystemFolders = UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.ProgramFiles, true);

                    for (int i = 0; i < SystemFolders.Length; i++)
                    {
                        fb.AddExcludedFolder(SystemFolders[i]);
                    }
                }

                if (m_cbxTemporary.Checked)
                {
                    SystemFolders = UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.Temporary, true);

                    for (int i = 0; i < SystemFolders.Length; i++)
                    {
                        fb.AddExcludedFolder(SystemFolders[i]);
                    }
                }

                if (m_cbxInternetCache.Checked)
                {
                    SystemFolders = UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.InternetCache, true);

                    for (int i = 0; i < SystemFolders.Length; i++)
                    {
                        fb.AddExcludedFolder(SystemFolders[i]);
                    }
                }

                // Written only for jobs that implement IImageJob5, matching the constructor.
                VProObj.IImageJob5 ImageJob5 = m_ImageJob as VProObj.IImageJob5;
                if ( ImageJob5 != null)
                    ImageJob5.CreateMachineSpecificFolder = m_chkbxCreateFolder.Checked;

                // Reached only after every write has succeeded.
                Close();
            }
            catch (Result rexc)
            {
                Result rslt2 = new Result ("ERR_SAVING_BACKUP_PROPERTIES");

                // Display the error
                VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"), 
                    rexc, rslt2.GetString(), VProUtils.MessageFlags.Error);

                // Resetting DialogResult stops the OK button's DialogResult from closing the
                // dialog, so the user can correct the input.
                DialogResult = DialogResult.None;
            }
            catch (System.Exception exc)
            {
                Result rslt = new Result ("ERR_SAVING_BACKUP_PROPERTIES");

                // Display the error
                VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"), 
                    rslt, exc.Message, VProUtils.MessageFlags.Error);

                // Any other failure also keeps the dialog open.
                DialogResult = DialogResult.None;
            }
        }

        //*****************************************************************
        // Event handler for the CheckChanged event for m_cbUsePassword.
        //
        // Parameters:
        //    sender (in) - The object that raised this event.
        //    e (in) - The event arguments.
        //*****************************************************************
        private void OnPasswordCheckChanged(object sender, System.EventArgs e)
        {
            // The password labels, boxes and encryption check box follow the use-password check
            // box.
            m_labelPassword.Enabled = m_labelPasswordConfirm.Enabled = m_tbPassword.Enabled = m_tbPasswordConfirm.Enabled = m_cbUsePassword.Checked;
            m_cbUseEncryption.Enabled = m_cbUsePassword.Checked;
            // Cascades so the combo is disabled whenever the password option is off, even if
            // encryption stays checked.
            OnEncryptionCheckChanged(sender, e);
            // Combined with OnPasswordTextBoxEnter, the focused box gets all of its text selected.
            if(m_cbUsePassword.Checked)
                m_tbPassword.Focus();
        }

        //*****************************************************************
        // Event handler for the CheckChanged event for m_cbUseEncryption.
        //
        // Parameters:
        //    sender (in) - The object that raised this event.
        //    e (in) - The event arguments.
        //*****************************************************************
        private void OnEncryptionCheckChanged(object sender, System.EventArgs e)
        {
            // The combo is enabled only when the encryption check box is both enabled and checked.
            m_cboEncryption.Enabled = m_cbUseEncryption.Enabled & m_cbUseEncryption.Checked;
        }

        //*****************************************************************
        // Event handler for the dropdown event for m_cboEncrytpion.  Changes
        // the drop down size of the combo box so the entire string will 
        // display if its length is longer than the combo box itslef.        
        //
        // Parameters:
        //    sender (in) - The object that raised this event.
        //    e (in) - The event arguments.
        //*****************************************************************
        private void OnEncryptionComboDropDown(object sender, System.EventArgs e)
        {
            // Sizes the drop-down list to fit the widest item rather than the combo's own width.
            Graphics g = CreateGraphics();
            int vertScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            int width = 0;
            int maxWidth = 0;

            foreach (object obj in m_cboEncryption.Items) 
            {
                SizeF size = g.MeasureString(obj.ToString(), m_cboEncryption.Font);
                // Each item's measured width plus a scrollbar width; width keeps the largest of
                // these.
                maxWidth = (int)size.Width + vertScrollBarWidth;
                width = (maxWidth > width) ? maxWidth : width;
            }
            // Worked example: items measuring 120 and 150 px with a 17 px scrollbar give 167;
            // adding the width of "0" (say 7 px) gives 174.
            width += (int)g.MeasureString("0",m_cboEncryption.Font).Width;  //small bit of padding for safety
            m_cboEncryption.DropDownWidth = width;
            g.Dispose();
        }

        //*****************************************************************
        // Event handler for the KeyPress event for the two password text
        // boxes.  Used to clear out the password when the user alters the
        // text.
        //
        // Parameters:
        //    sender (in) - The object that raised this event.
        //    e (in) - The event arguments.
        //*****************************************************************
        private void OnPasswordKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // While a loaded password is shown, the first key press empties both boxes. Clearing
            // fires TextChanged, which sets m_bNewPassword, so later keys do not clear. The typed
            // character then lands in the emptied box; for example, typing "a" leaves that box
            // holding "a".
            if(!m_bNewPassword)
                m_tbPassword.Text = m_tbPasswordConfirm.Text = "";
        }

        //*****************************************************************
        // Event handler for the Enter event for the two password text boxes.
        // Used to select both boxes when focus shifts to them.
        //
        // Parameters:
        //    sender (in) - The object that raised this event.
        //    e (in) - The event arguments.
        //*****************************************************************
        void OnPasswordTextBoxEnter(object sender, EventArgs e)
        {
            // Selecting everything on entry lets typing replace the whole password.
            TextBox textBox = sender as TextBox;
            if (textBox != null)
                textBox.SelectAll();
        }

        //*****************************************************************
        // Event handler for the TextChanged event for m_tbPassword and
        // m_tbPasswordConfirm.  Indicates that the user has entered a new
        // password.
        //
        // Parameters:
        //    sender (in) - The object that raised this event.
        //    e (in) - The event arguments.
        //*****************************************************************
        private void OnPasswordTextChanged(object sender, System.EventArgs e)
        {
            // Also fires for programmatic changes, such as OnLoad filling the boxes and
            // OnPasswordKeyPress clearing them.
            m_bNewPassword = true;
        }
    }
}
