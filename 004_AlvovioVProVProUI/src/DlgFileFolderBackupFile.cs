/*
 * Shows a dialog in which the user types or browses for one file to back up, and only lets it
 * close through OK once the path passes checks. OK_Click rejects an empty path, a path that
 * ProtectorUtils.IsDriveFixed does not accept for the connection, and a path FileInfo cannot
 * parse, and it asks before accepting a file that does not exist. Each rejection sets
 * m_bCancelClose, and the FormClosing handler uses that flag to veto the close the OK button would
 * otherwise cause. Callers read the chosen path through FileName.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.IO;


using Alvovio.UI.Forms;
using Alvovio.UI.Controls;

using Alvovio.Resources;

namespace Alvovio.VPro.VProUI{
    public class DlgFileFolderBackupFile : BaseDialog{
        #region Private Members

        /// <summary>
        /// Set by OK_Click when a check fails, then read and cleared by the FormClosing handler; it
        /// is needed because m_btnOK carries DialogResult.OK, so the modal dialog still tries to
        /// close after OK_Click returns early.
        /// </summary>
        private bool m_bCancelClose;
        /// <summary>
        /// Held only so OK_Click can pass it to the fixed-drive check.
        /// </summary>
        private VProConnection m_Connection;

        /// <summary>
        /// Required Designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Alvovio.UI.Controls.SymButton m_btnOK;
        private Alvovio.UI.Controls.SymButton m_btnCancel;
		private System.Windows.Forms.Button m_btnBrowse;
		private System.Windows.Forms.TextBox m_tbFile;
		private System.Windows.Forms.OpenFileDialog m_AddFileDialog;
        private System.Windows.Forms.Label m_lFile;

        #endregion
        public DlgFileFolderBackupFile(VProConnection conn, string sTitle){
            m_Connection = conn;

            InitializeComponent();

            // Assigned after InitializeComponent so that either title replaces the designer
            // placeholder text.
            if (sTitle != null){
                this.Text = sTitle;
            }
            else{
                this.Text = StringTable.GetString("UIM_TITLE_BACKUP_THIS_FILE");
            }
        }

        /// <summary>
        /// This method is called to load localized text strings.
        /// </summary>
        public override void LocalizeText(){
            // If any lookup throws, the remaining controls keep their designer placeholder text.
            try{
                m_lFile.Text = StringTable.GetString("UIM_LABEL_FILE_TO_BACK_UP");
                m_btnBrowse.Text = StringTable.GetString("UIM_BUTTON_BROWSE");
                m_btnOK.Text = StringTable.GetString("BUTTON_OK");
                m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
            }
            catch{}
        }
        private void OK_Click(object sender, System.EventArgs e){
            try{
                // The checks run in order and stop at the first failure; each failure keeps the
                // dialog open by setting the flag.
                if(m_tbFile.Text.Length == 0){
                    AlertDialog.Show(this, StringTable.GetString("ERR_NAME_REQUIRED"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    //remember not to close the dialog since ok button was pressed.
                    m_bCancelClose = true;
                    // Focus returns to the text box so the user can correct the path at once.
                    m_tbFile.Focus();
                    return;
                }

                if (!ProtectorUtils.IsDriveFixed(m_Connection, this.FileName)){
                    AlertDialog.Show(this, StringTable.Format("UIM_ERR_PATH_NOT_LOCAL", FileName), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    //remember not to close the dialog since ok button was pressed.
                    m_bCancelClose = true;
                    m_tbFile.Focus();
                    return;
                }

                FileInfo fileInfo = null;
                // The FileInfo constructor throws on a malformed path; the exception is swallowed
                // so that fileInfo stays null and the branch below reports an invalid path.
                try{
                    fileInfo = new FileInfo(FileName);
                }
                catch{;}

                if(fileInfo != null && fileInfo.DirectoryName != null && fileInfo.Name != null){
                    //apparently we can name a file 'c:\*\<file>'
                    //checking for * and such is not sufficient; the above checks work out better.
                }
                else{
                    AlertDialog.Show(this, StringTable.Format("UIM_ERR_INVALID_PATH_SPECIFIED", FileName), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_bCancelClose = true;
                    return;
                }
                // A missing file is only a warning: answering Yes falls through to Close, so a
                // path that does not exist yet can still be accepted.
                if(!fileInfo.Exists){
                    if(AlertDialog.Show(this, StringTable.GetString("UIM_MSG_FILE_DOES_NOT_EXIST"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No){
                        m_bCancelClose = true;
                        return;
                    }
                }
            }
            catch(Exception ex){
               // Any other exception is reported under a generic error code, and the dialog stays
               // open.
               Result res = new Result("ERR_EDITING_IMAGEJOB");
               VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
               m_bCancelClose = true;
               return;
            }
            // Reached only when every check has passed, so the flag is still false and the close
            // goes ahead.
            Close();
        }

        private void Cancel_Click(object sender, System.EventArgs e){
            Close();
        }

		private void Browse_Click(object sender, System.EventArgs e){
			m_AddFileDialog.Filter = StringTable.GetString("UIM_MSG_ALL_FILES") + " (*.*)|*.*";
			m_AddFileDialog.Title = StringTable.GetString("UIM_TITLE_OPEN_DIALOG_SELECT_FILE");
			// Seeding with the current text lets browsing start from what was typed; the text box
			// changes only when the picker returns OK.
			m_AddFileDialog.FileName = m_tbFile.Text;
			DialogResult result = m_AddFileDialog.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				m_tbFile.Text = m_AddFileDialog.FileName;
			}
		}

        private void DlgFileFolderBackupFile_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e){
            // Resetting the flag after each use means a later Cancel or Escape is not blocked by
            // an earlier failed OK.
            e.Cancel = m_bCancelClose;
            m_bCancelClose = false;
        }

        /// <summary>
        /// Reads and writes the text box directly with no trimming, so callers can prefill the path
        /// before showing the dialog and read the result afterwards.
        /// </summary>
        public string FileName{
            get{
                return m_tbFile.Text;
            }
            set{
                m_tbFile.Text = value;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ){
            if( disposing ){
                if (components != null) {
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
        private void InitializeComponent(){
            this.m_btnOK = new Alvovio.UI.Controls.SymButton();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.m_btnBrowse = new System.Windows.Forms.Button();
            this.m_tbFile = new System.Windows.Forms.TextBox();
			this.m_AddFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_lFile = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 59);
            this.BaseButtonBar.Size = new System.Drawing.Size(416, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_btnBrowse);
            this.ContentArea.Controls.Add(this.m_tbFile);
            this.ContentArea.Controls.Add(this.m_lFile);
            this.ContentArea.Size = new System.Drawing.Size(416, 59);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(252, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "*&OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(333, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 5;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            //
            // m_btnBrowse
            //
            this.m_btnBrowse.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_btnBrowse.Location = new System.Drawing.Point(312, 26);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnBrowse.TabIndex = 6;
            this.m_btnBrowse.Text = "*Browse...";
            this.m_btnBrowse.Click += new System.EventHandler(this.Browse_Click);
            // 
            // m_tbFile
            // 
            this.m_tbFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_tbFile.Location = new System.Drawing.Point(8, 26);
            this.m_tbFile.Name = "m_tbFile";
            this.m_tbFile.Size = new System.Drawing.Size(296, 20);
            this.m_tbFile.TabIndex = 5;
            // 
            // m_AddFileDialog
            // 
            this.m_AddFileDialog.CheckFileExists = false;
            this.m_AddFileDialog.CheckPathExists = false;
			this.m_AddFileDialog.Title = "*Select Files To Be Backed Up";
            // 
            // m_lFile
            // 
            this.m_lFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_lFile.AutoSize = true;
            this.m_lFile.Location = new System.Drawing.Point(8, 10);
            this.m_lFile.Name = "m_lFile";
            this.m_lFile.Size = new System.Drawing.Size(84, 13);
            this.m_lFile.TabIndex = 7;
            this.m_lFile.Text = "*File to back up:";
            // 
            // DlgFileFolderBackupFile
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(416, 99);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderBackupFile";
            this.Text = "*Backup File";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderBackupFile_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
