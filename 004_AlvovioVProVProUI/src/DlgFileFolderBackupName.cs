/*
 * Shows a modal name prompt with one text box and OK/Cancel buttons, and callers preset and read
 * the entered text through JobName. Labels come from the string table after the designer layout is
 * built. OK trims the text. While a name is required, OK refuses an empty name by showing an alert
 * and having the FormClosing handler veto the close.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.UI;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	public class DlgFileFolderBackupName : BaseDialog
	{
		private System.ComponentModel.IContainer components;
        private SymButton m_btnOK;
        private SymButton m_btnCancel;
        private System.Windows.Forms.TextBox m_tbName;
        private System.Windows.Forms.Label m_lName;
        /// <summary>
        /// Set by OK_Click when validation fails. The FormClosing handler reads it and then clears
        /// it, so only that one close is vetoed.
        /// </summary>
        private bool m_bCancelClose = false;
        private bool m_bNameRequired = true;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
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
            this.m_btnOK = new Alvovio.UI.Controls.SymButton();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.m_lName = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 59);
            this.BaseButtonBar.Size = new System.Drawing.Size(392, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_tbName);
            this.ContentArea.Controls.Add(this.m_lName);
            this.ContentArea.Size = new System.Drawing.Size(392, 59);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.BaseButtonBar.SetAutoResize508Button( this.m_btnOK, true ); 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(230, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 6;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.BaseButtonBar.SetAutoResize508Button( this.m_btnCancel, true ); 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(311, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 7;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // m_tbName
            // 
            this.m_tbName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))); 
            this.m_tbName.Location = new System.Drawing.Point(8, 27);
            this.m_tbName.Name = "m_tbName";
            this.m_tbName.Size = new System.Drawing.Size(376, 20);
            this.m_tbName.TabIndex = 4;
            // 
            // m_lName
            // 
            this.m_lName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))); 
            this.m_lName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lName.Location = new System.Drawing.Point(8, 11);
            this.m_lName.Name = "m_lName";
            this.m_lName.Size = new System.Drawing.Size(376, 16);
            this.m_lName.TabIndex = 5;
            this.m_lName.Text = "*Name:";
            // 
            // DlgFileFolderBackupName
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 99);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderBackupName";
            this.Text = "*Backup Name";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderBackupName_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        public DlgFileFolderBackupName()
		{
			InitializeComponent();
            // Runs after InitializeComponent so the looked-up strings replace the designer texts.
            // If a lookup throws, the remaining controls keep their designer text.
            LoadStrings();
		}

        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            try
            {
                Text = StringTable.GetString( "UIM_TITLE_BACKUP_NAME" );  
                m_lName.Text = StringTable.GetString( "LABEL_NAME_N" );  
                m_btnOK.Text = StringTable.GetString( "BUTTON_OK" );  
                m_btnCancel.Text = StringTable.GetString( "BUTTON_CANCEL" );  
            }
            catch
            {
            }
        }

        private void OK_Click(object sender, System.EventArgs e)
        {
            // The trimmed text is written back, so JobName returns "Docs" for "  Docs  ", and
            // input of only blanks counts as empty.
            m_tbName.Text = m_tbName.Text.Trim();
            if( m_bNameRequired && m_tbName.Text.Length == 0 )
            {
                AlertDialog.Show(
                    this,                    
                    StringTable.GetString( "ERR_NAME_REQUIRED" ),
                    Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop  );
                
                // The OK button has DialogResult.OK, so the form still starts closing after this
                // handler. This flag makes FormClosing cancel that close so the user can retry.
                m_bCancelClose = true;
            }
            else
                Close();
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void DlgFileFolderBackupName_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Resetting the flag right after use lets a later Cancel, Esc or valid OK close the
            // dialog normally.
            e.Cancel = m_bCancelClose;

            m_bCancelClose = false;
        }

        public string JobName
        {
            get
            {
                return this.m_tbName.Text;
            }
            set
            {
                m_tbName.Text = value;
            }
        }
    }
}
