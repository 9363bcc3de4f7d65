/*
 * Lets the user edit the file name held in the second column of a list view row, and shows the
 * row's own text as the source drive. The row passed to the constructor is read on Load and
 * written back only by OK, so Cancel leaves it unchanged.
 */
using System;
using System.Text;
using Alvovio.UI.Forms;
using System.Windows.Forms;
using Alvovio.VPro;
using Alvovio.UI;
using System.IO;
using VProObj;
using Alvovio;
using Alvovio.Resources;


namespace Alvovio.VPro.VProUI
{
    public class DlgFileSpecRename : BaseDialog
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblSourceDrive = new System.Windows.Forms.Label();
            this.m_lblFileName = new System.Windows.Forms.Label();
            this.m_tbFileName = new System.Windows.Forms.TextBox();
            this.btnOk = new Alvovio.UI.Controls.SymButton();
            this.btnCancel = new Alvovio.UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnOk);
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 77);
            this.BaseButtonBar.Size = new System.Drawing.Size(352, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_tbFileName);
            this.ContentArea.Controls.Add(this.m_lblFileName);
            this.ContentArea.Controls.Add(this.m_lblSourceDrive);
            this.ContentArea.Size = new System.Drawing.Size(352, 77);
            // 
            // m_lblSourceDrive
            // 
            this.m_lblSourceDrive.AutoSize = true;
            this.m_lblSourceDrive.Location = new System.Drawing.Point(7, 7);
            this.m_lblSourceDrive.Name = "m_lblSourceDrive";
            this.m_lblSourceDrive.Size = new System.Drawing.Size(119, 13);
            this.m_lblSourceDrive.TabIndex = 0;
            this.m_lblSourceDrive.Text = "*Source drive: 123 (C:\\)";
            // 
            // m_lblFileName
            // 
            this.m_lblFileName.AutoSize = true;
            this.m_lblFileName.Location = new System.Drawing.Point(7, 28);
            this.m_lblFileName.Name = "m_lblFileName";
            this.m_lblFileName.Size = new System.Drawing.Size(59, 13);
            this.m_lblFileName.TabIndex = 1;
            this.m_lblFileName.Text = "*File name:";
            // 
            // m_tbFileName
            // 
            this.m_tbFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbFileName.Location = new System.Drawing.Point(7, 45);
            this.m_tbFileName.Name = "m_tbFileName";
            this.m_tbFileName.Size = new System.Drawing.Size(336, 20);
            this.m_tbFileName.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(191, 10);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 105;
            this.btnOk.Text = "*&OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.Ok_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(273, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 106;
            this.btnCancel.Text = "*&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // DlgFileSpecRename
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(352, 117);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileSpecRename";
            this.Text = "*Customize Recovery Point File Name";
            this.Load += new System.EventHandler(this.DlgFileSpecRename_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblSourceDrive;
        private System.Windows.Forms.TextBox m_tbFileName;
        private System.Windows.Forms.Label m_lblFileName;
        private Alvovio.UI.Controls.SymButton btnOk;
        private Alvovio.UI.Controls.SymButton btnCancel;

        /// <summary>
        /// The row being edited. It needs at least two sub-items, because sub-item 1 holds the file
        /// name.
        /// </summary>
        private System.Windows.Forms.ListViewItem m_lvi;

        public DlgFileSpecRename(System.Windows.Forms.ListViewItem lvi)
        {
            m_lvi = lvi;
            InitializeComponent();

            LoadStrings();
        }

        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            this.Text = StringTable.GetString("TITLE_RENAME_RECOVERY_POINT");
            // An empty drive fills the label until Load has the row's text to put in.
            m_lblSourceDrive.Text = StringTable.Format("LABEL_SOURCE_DRIVE_0", "");
            this.m_lblFileName.Text = StringTable.GetString("LABEL_FILE_NAME");

            btnOk.Text = StringTable.GetString("BUTTON_OK");
            btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
        }

        private void DlgFileSpecRename_Load(object sender, EventArgs e)
        {
            // The row's main text is shown as the source drive.
            m_lblSourceDrive.Text = StringTable.Format("LABEL_SOURCE_DRIVE_0", m_lvi.Text);
            m_tbFileName.Text = m_lvi.SubItems[1].Text;
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            // The trimmed text is written straight into the caller's row. The OK button's
            // DialogResult then closes the dialog, and nothing checks the name first.
            m_lvi.SubItems[1].Text = m_tbFileName.Text.Trim();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
