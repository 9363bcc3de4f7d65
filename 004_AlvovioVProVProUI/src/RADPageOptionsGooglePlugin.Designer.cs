namespace Alvovio.VPro.VProUI
{
    partial class RADPageOptionsGooglePlugin
    {
        private System.ComponentModel.IContainer components = null;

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
            this.m_lblGoogleInstallInfo = new System.Windows.Forms.Label();
            this.m_llbInstallGoogleDesktop = new System.Windows.Forms.LinkLabel();
            this.m_cbxGDFileFolderRecovery = new System.Windows.Forms.CheckBox();
            this.img_GoogleDesktopLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.img_GoogleDesktopLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblGoogleInstallInfo
            // 
            this.m_lblGoogleInstallInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblGoogleInstallInfo.BackColor = System.Drawing.SystemColors.Window;
            this.m_lblGoogleInstallInfo.Location = new System.Drawing.Point(10, 38);
            this.m_lblGoogleInstallInfo.Name = "m_lblGoogleInstallInfo";
            this.m_lblGoogleInstallInfo.Size = new System.Drawing.Size(373, 68);
            this.m_lblGoogleInstallInfo.TabIndex = 0;
            this.m_lblGoogleInstallInfo.Text = "*Google Desktop is not Installed in your system. Install Google Desktop to enable file indexing and restore based on google search results.";
            // 
            // m_llbInstallGoogleDesktop
            // 
            this.m_llbInstallGoogleDesktop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llbInstallGoogleDesktop.AutoSize = true;
            this.m_llbInstallGoogleDesktop.Location = new System.Drawing.Point(7, 131);
            this.m_llbInstallGoogleDesktop.Name = "m_llbInstallGoogleDesktop";
            this.m_llbInstallGoogleDesktop.Size = new System.Drawing.Size(235, 14);
            this.m_llbInstallGoogleDesktop.TabIndex = 1;
            this.m_llbInstallGoogleDesktop.TabStop = true;
            this.m_llbInstallGoogleDesktop.Text = "*Install Google Desktop and Enable File Indexing";
            this.m_llbInstallGoogleDesktop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_llbInstallGoogleDesktop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llbInstallGoogleDesktop_LinkClicked);
            // 
            // m_cbxGDFileFolderRecovery
            // 
            this.m_cbxGDFileFolderRecovery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxGDFileFolderRecovery.Checked = true;
            this.m_cbxGDFileFolderRecovery.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbxGDFileFolderRecovery.Location = new System.Drawing.Point(10, 129);
            this.m_cbxGDFileFolderRecovery.Name = "m_cbxGDFileFolderRecovery";
            this.m_cbxGDFileFolderRecovery.Size = new System.Drawing.Size(264, 32);
            this.m_cbxGDFileFolderRecovery.TabIndex = 2;
            this.m_cbxGDFileFolderRecovery.Text = "*Enable Google Desktop File and Folder Recovery";
            this.m_cbxGDFileFolderRecovery.UseVisualStyleBackColor = true;
            this.m_cbxGDFileFolderRecovery.Visible = false;
            this.m_cbxGDFileFolderRecovery.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // img_GoogleDesktopLogo
            // 
            this.img_GoogleDesktopLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.img_GoogleDesktopLogo.Location = new System.Drawing.Point(283, 128);
            this.img_GoogleDesktopLogo.Name = "img_GoogleDesktopLogo";
            this.img_GoogleDesktopLogo.Size = new System.Drawing.Size(100, 37);
            this.img_GoogleDesktopLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.img_GoogleDesktopLogo.TabIndex = 3;
            this.img_GoogleDesktopLogo.TabStop = false;
            // 
            // RADPageOptionsGooglePlugin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.img_GoogleDesktopLogo);
            this.Controls.Add(this.m_cbxGDFileFolderRecovery);
            this.Controls.Add(this.m_llbInstallGoogleDesktop);
            this.Controls.Add(this.m_lblGoogleInstallInfo);
            this.Name = "RADPageOptionsGooglePlugin";
            this.Size = new System.Drawing.Size(393, 271);
            this.Load += new System.EventHandler(this.RADPageOptionsGooglePlugin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.img_GoogleDesktopLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label m_lblGoogleInstallInfo;
        private System.Windows.Forms.LinkLabel m_llbInstallGoogleDesktop;
        private System.Windows.Forms.CheckBox m_cbxGDFileFolderRecovery;
        private System.Windows.Forms.PictureBox img_GoogleDesktopLogo;
    }
}
