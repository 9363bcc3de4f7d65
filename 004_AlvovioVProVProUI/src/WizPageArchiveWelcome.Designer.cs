namespace Alvovio.VPro.VProUI
{
    partial class WizPageArchiveWelcome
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageArchiveWelcome));
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lblWelcomeExplain = new System.Windows.Forms.Label();
            this.m_lblClickNext = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblWelcome
            // 
            this.lblWelcome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWelcome.Location = new System.Drawing.Point(7, 7);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(364, 103);
            this.lblWelcome.TabIndex = 1;
            this.lblWelcome.Text = "*Welcome to the Copy Recovery Point Wizard";
            // 
            // lblWelcomeExplain
            // 
            this.lblWelcomeExplain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWelcomeExplain.Location = new System.Drawing.Point(7, 112);
            this.lblWelcomeExplain.Name = "lblWelcomeExplain";
            this.lblWelcomeExplain.Size = new System.Drawing.Size(364, 154);
            this.lblWelcomeExplain.TabIndex = 2;
            this.lblWelcomeExplain.Text = resources.GetString("lblWelcomeExplain.Text");
            // 
            // m_lblClickNext
            // 
            this.m_lblClickNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblClickNext.Location = new System.Drawing.Point(7, 301);
            this.m_lblClickNext.Name = "m_lblClickNext";
            this.m_lblClickNext.Size = new System.Drawing.Size(364, 21);
            this.m_lblClickNext.TabIndex = 6;
            this.m_lblClickNext.Text = "*Click Next to continue...";
            this.m_lblClickNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WizPageArchiveWelcome
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblClickNext);
            this.Controls.Add(this.lblWelcomeExplain);
            this.Controls.Add(this.lblWelcome);
            this.Name = "WizPageArchiveWelcome";
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(382, 325);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Label lblWelcomeExplain;
        private System.Windows.Forms.Label m_lblClickNext;
    }
}
