namespace Alvovio.VPro.VProUI
{
    partial class DlgOpenStorageDestination
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.m_lCredentialsDescription = new System.Windows.Forms.Label();
            this.m_btnOK = new Alvovio.UI.Controls.SymButton();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton();
            this.m_cbxServer = new System.Windows.Forms.ComboBox();
            this.m_lblServer = new System.Windows.Forms.Label();
            this.m_lblPlugin = new System.Windows.Forms.Label();
            this.m_cbxPlugin = new System.Windows.Forms.ComboBox();
            this.m_lblLsu = new System.Windows.Forms.Label();
            this.m_cbxLsu = new System.Windows.Forms.ComboBox();
            this.m_networkCredentialsUserControl = new Alvovio.VPro.VProUI.UCtrlNetCredentials();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 302);
            this.BaseButtonBar.Size = new System.Drawing.Size(386, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_cbxLsu);
            this.ContentArea.Controls.Add(this.m_lblLsu);
            this.ContentArea.Controls.Add(this.m_cbxPlugin);
            this.ContentArea.Controls.Add(this.m_lblPlugin);
            this.ContentArea.Controls.Add(this.m_cbxServer);
            this.ContentArea.Controls.Add(this.m_lblServer);
            this.ContentArea.Controls.Add(this.m_networkCredentialsUserControl);
            this.ContentArea.Controls.Add(this.m_lCredentialsDescription);
            this.ContentArea.Size = new System.Drawing.Size(386, 302);
            // 
            // m_lCredentialsDescription
            // 
            this.m_lCredentialsDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lCredentialsDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lCredentialsDescription.Location = new System.Drawing.Point(12, 11);
            this.m_lCredentialsDescription.Name = "m_lCredentialsDescription";
            this.m_lCredentialsDescription.Size = new System.Drawing.Size(362, 40);
            this.m_lCredentialsDescription.TabIndex = 0;
            this.m_lCredentialsDescription.Text = "*The destination you specified is over a network. Please enter credentials to con" +
                "nect to this destination.";
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.Location = new System.Drawing.Point(225, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(306, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // m_cbxServer
            // 
            this.m_cbxServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxServer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.m_cbxServer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.m_cbxServer.Location = new System.Drawing.Point(15, 118);
            this.m_cbxServer.Name = "m_cbxServer";
            this.m_cbxServer.Size = new System.Drawing.Size(359, 21);
            this.m_cbxServer.TabIndex = 4;
            this.m_cbxServer.SelectedIndexChanged += new System.EventHandler(this.Server_SelectedIndexChanged);
            // 
            // m_lblServer
            // 
            this.m_lblServer.AutoSize = true;
            this.m_lblServer.Location = new System.Drawing.Point(13, 102);
            this.m_lblServer.Name = "m_lblServer";
            this.m_lblServer.Size = new System.Drawing.Size(45, 13);
            this.m_lblServer.TabIndex = 3;
            this.m_lblServer.Text = "*Server:";
            // 
            // m_lblPlugin
            // 
            this.m_lblPlugin.AutoSize = true;
            this.m_lblPlugin.Location = new System.Drawing.Point(12, 51);
            this.m_lblPlugin.Name = "m_lblPlugin";
            this.m_lblPlugin.Size = new System.Drawing.Size(68, 13);
            this.m_lblPlugin.TabIndex = 1;
            this.m_lblPlugin.Text = "*Server type:";
            // 
            // m_cbxPlugin
            // 
            this.m_cbxPlugin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxPlugin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxPlugin.FormattingEnabled = true;
            this.m_cbxPlugin.Location = new System.Drawing.Point(15, 67);
            this.m_cbxPlugin.Name = "m_cbxPlugin";
            this.m_cbxPlugin.Size = new System.Drawing.Size(359, 21);
            this.m_cbxPlugin.TabIndex = 2;
            this.m_cbxPlugin.SelectedIndexChanged += new System.EventHandler(this.Plugin_SelectedIndexChanged);
            // 
            // m_lblLsu
            // 
            this.m_lblLsu.AutoSize = true;
            this.m_lblLsu.Location = new System.Drawing.Point(13, 249);
            this.m_lblLsu.Name = "m_lblLsu";
            this.m_lblLsu.Size = new System.Drawing.Size(106, 13);
            this.m_lblLsu.TabIndex = 6;
            this.m_lblLsu.Text = "*Logical storage unit:";
            // 
            // m_cbxLsu
            // 
            this.m_cbxLsu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxLsu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxLsu.FormattingEnabled = true;
            this.m_cbxLsu.Location = new System.Drawing.Point(15, 265);
            this.m_cbxLsu.Name = "m_cbxLsu";
            this.m_cbxLsu.Size = new System.Drawing.Size(359, 21);
            this.m_cbxLsu.TabIndex = 7;
            this.m_cbxLsu.SelectedIndexChanged += new System.EventHandler(this.Lsu_SelectedIndexChanged);
            this.m_cbxLsu.DropDown += new System.EventHandler(this.Lsu_DropDown);
            // 
            // m_networkCredentialsUserControl
            // 
            this.m_networkCredentialsUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_networkCredentialsUserControl.Location = new System.Drawing.Point(15, 157);
            this.m_networkCredentialsUserControl.Name = "m_networkCredentialsUserControl";
            this.m_networkCredentialsUserControl.Size = new System.Drawing.Size(359, 80);
            this.m_networkCredentialsUserControl.TabIndex = 5;
            this.m_networkCredentialsUserControl.UserName = "";
            // 
            // DlgOpenStorageDestination
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(386, 342);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgOpenStorageDestination";
            this.Text = "*Enter OpenStorage Credentials";
            this.Load += new System.EventHandler(this.DlgOpenStorageDestination_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label m_lCredentialsDescription;
        private Alvovio.UI.Controls.SymButton m_btnOK;
        private Alvovio.UI.Controls.SymButton m_btnCancel;
        private Alvovio.VPro.VProUI.UCtrlNetCredentials m_networkCredentialsUserControl;
        private System.Windows.Forms.ComboBox m_cbxLsu;
        private System.Windows.Forms.Label m_lblLsu;
        private System.Windows.Forms.ComboBox m_cbxPlugin;
        private System.Windows.Forms.Label m_lblPlugin;
        private System.Windows.Forms.ComboBox m_cbxServer;
        private System.Windows.Forms.Label m_lblServer;
    }
}
