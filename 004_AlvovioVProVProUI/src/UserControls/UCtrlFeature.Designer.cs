namespace Alvovio.VPro.VProUI.UserControls {
    partial class UCtrlFeature {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_lblDescription = new System.Windows.Forms.Label();
            this.m_llIcon = new System.Windows.Forms.LinkLabel();
            this.m_llName = new Alvovio.VPro.VProUI.MnemonicLinkLabel();
            this.SuspendLayout();
            // 
            // m_lblDescription
            // 
            this.m_lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblDescription.Location = new System.Drawing.Point(73, 28);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(420, 35);
            this.m_lblDescription.TabIndex = 22;
            this.m_lblDescription.Text = "*Feature description";
            // 
            // m_llIcon
            // 
            this.m_llIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_llIcon.Image = global::Alvovio.VPro.VProUI.Properties.Resources.icon_image_backup_32;
            this.m_llIcon.Location = new System.Drawing.Point(3, 0);
            this.m_llIcon.Name = "m_llIcon";
            this.m_llIcon.Size = new System.Drawing.Size(56, 54);
            this.m_llIcon.TabIndex = 20;
            this.m_llIcon.Click += new System.EventHandler(this.Icon_Click);
            // 
            // m_llName
            // 
            this.m_llName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llName.BackColor = System.Drawing.Color.Transparent;
            this.m_llName.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llName.LinkColor = System.Drawing.Color.SlateBlue;
            this.m_llName.Location = new System.Drawing.Point(73, 0);
            this.m_llName.Name = "m_llName";
            this.m_llName.Size = new System.Drawing.Size(420, 23);
            this.m_llName.TabIndex = 21;
            this.m_llName.TabStop = true;
            this.m_llName.Text = "*Feature link";
            this.m_llName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Name_LinkClicked);
            // 
            // UCtrlFeature
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lblDescription);
            this.Controls.Add(this.m_llIcon);
            this.Controls.Add(this.m_llName);
            this.Name = "UCtrlFeature";
            this.Size = new System.Drawing.Size(500, 65);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label m_lblDescription;
        private System.Windows.Forms.LinkLabel m_llIcon;
        private Alvovio.VPro.VProUI.MnemonicLinkLabel m_llName;
    }
}
