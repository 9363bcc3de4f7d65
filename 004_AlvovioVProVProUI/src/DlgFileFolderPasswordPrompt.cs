/*
 * Asks for the password of one file or folder and returns the typed text through Password, showing
 * only the item's name with the full path as a tooltip. The constructor stores the operation, path
 * and bad-password flag before LoadStrings reads them, so LoadStrings can raise its error alert
 * while the dialog is still being built. Pressing OK with an empty box raises an alert and sets a
 * one-shot flag that the FormClosing handler uses to keep the dialog open.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Alvovio.Logging;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;

namespace Alvovio.VPro.VProUI
{
    public class DlgFileFolderPasswordPrompt : BaseDialog
    {
        public DlgFileFolderPasswordPrompt(string strOperation, string sFileName, bool bBadPassword)
        {
            m_strOperation = strOperation;
            m_sFileName = sFileName;
            m_bBadPassword = bBadPassword;

            InitializeComponent();
            LoadStrings();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
			if (disposing && components != null)
			{
				components.Dispose();
			}
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_btnOK = new Alvovio.UI.Controls.SymButton();
            m_btnCancel = new Alvovio.UI.Controls.SymButton();
            m_lblPrompt = new System.Windows.Forms.Label();
            m_tbPassword = new System.Windows.Forms.TextBox();
            m_lblFile = new System.Windows.Forms.Label();
            m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 90);
            this.BaseButtonBar.Size = new System.Drawing.Size(394, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblFile);
            this.ContentArea.Controls.Add(this.m_tbPassword);
            this.ContentArea.Controls.Add(this.m_lblPrompt);
            this.ContentArea.Size = new System.Drawing.Size(394, 90);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            UI.Forms.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(231, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 12;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            UI.Forms.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(312, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 13;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            // 
            // m_lblPrompt
            // 
            this.m_lblPrompt.AutoSize = true;
            this.m_lblPrompt.Location = new System.Drawing.Point(7, 32);
            this.m_lblPrompt.Name = "m_lblPrompt";
            this.m_lblPrompt.Size = new System.Drawing.Size(188, 13);
            this.m_lblPrompt.TabIndex = 5;
            this.m_lblPrompt.Text = "*Enter password for file being restored:";
            // 
            // m_tbPassword
            // 
            this.m_tbPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbPassword.Location = new System.Drawing.Point(7, 49);
            this.m_tbPassword.MaxLength = 64;
            this.m_tbPassword.Name = "m_tbPassword";
            this.m_tbPassword.PasswordChar = '*';
            this.m_tbPassword.Size = new System.Drawing.Size(380, 20);
            this.m_tbPassword.TabIndex = 4;
            // 
            // m_lblFile
            // 
            this.m_lblFile.AutoSize = true;
            this.m_lblFile.Location = new System.Drawing.Point(7, 7);
            this.m_lblFile.Name = "m_lblFile";
            this.m_lblFile.Size = new System.Drawing.Size(30, 13);
            this.m_lblFile.TabIndex = 6;
            this.m_lblFile.Text = "*File:";
            this.m_lblFile.MouseHover += new System.EventHandler(this.File_MouseHover);
            // 
            // DlgFileFolderPasswordPrompt
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(394, 130);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderPasswordPrompt";
            this.Text = "*Enter password";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderPasswordPrompt_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }

        private SymButton m_btnOK;
        private SymButton m_btnCancel;
        private Label m_lblPrompt;
        private TextBox m_tbPassword;
        private Label m_lblFile;
        private System.Windows.Forms.ToolTip m_toolTip;
        private System.ComponentModel.IContainer components;
        private bool m_bCancelClose;
        private string m_strOperation;
        private string m_sFileName;
        private bool m_bBadPassword;

        #endregion

        public override void LocalizeText()
        {

        }

        private void LoadStrings()
        {
            // Any failure while loading strings is swallowed, so the designer placeholder text
            // stays on the controls.
            try
            {
                this.Text = StringTable.GetString("UIM_TITLE_RESTORE_PASSWORD");
                m_btnOK.Text = StringTable.GetString("BUTTON_OK");
                m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

                m_lblPrompt.Text = StringTable.GetString("UIM_LABEL_RESTORE_PASSWORD");

                // Only the exact operation text "OpenFile" switches the prompt; null or any other
                // value keeps the restore wording.
                if (m_strOperation != null && m_strOperation == "OpenFile")
                    m_lblPrompt.Text = StringTable.GetString("UIM_LABEL_OPEN_PASSWORD");

                String sFoldername;
                // Path.GetFileName keeps the last path segment, so C:\data\report.doc shows as
                // report.doc; the hover tooltip still shows the full path.
                sFoldername = System.IO.Path.GetFileName(m_sFileName);
                m_lblFile.Text = StringTable.Format("MSG_FILE_PARAM", sFoldername);


                // This alert appears from the constructor, before the caller shows the dialog.
                if (m_bBadPassword)
                {
                    AlertDialog.ShowError(this.Text, StringTable.GetString("CB_RESTORE_LOCATION_PASSWORD_INVALID"));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The OK button's DialogResult still asks the form to close, so setting m_bCancelClose
        /// lets the next FormClosing cancel that close and the user can type a password.
        /// </summary>
        private void m_btnOK_Click(object sender, EventArgs e)
        {
            if (m_tbPassword.Text.Length == 0)
            {
                AlertDialog.Show(this, StringTable.GetString("ERR_PASSWORD_REQUIRED"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_bCancelClose = true;
            }
        }

        private void DlgFileFolderPasswordPrompt_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag is cleared after one use, so a later Cancel or valid OK closes normally.
            e.Cancel = m_bCancelClose;
            m_bCancelClose = false;
        }

        private void File_MouseHover(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
            {
                m_toolTip.SetToolTip(control, m_sFileName);
            }
        }

        public string Password
        {
            get
            {
                return this.m_tbPassword.Text;
            }
        }
    }
}
