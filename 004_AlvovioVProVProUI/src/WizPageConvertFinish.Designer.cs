namespace Alvovio.VPro.VProUI
{
    partial class WizPageConvertFinish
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
            this.m_lblFinish = new System.Windows.Forms.Label();
            this.m_tbSummary = new System.Windows.Forms.TextBox();
            this.m_cbRunConvertNow = new System.Windows.Forms.CheckBox();
            this.pictureBoxRunNow = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRunNow)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblFinish
            // 
            this.m_lblFinish.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblFinish.Location = new System.Drawing.Point(20, 20);
            this.m_lblFinish.Name = "m_lblFinish";
            this.m_lblFinish.Size = new System.Drawing.Size(405, 51);
            this.m_lblFinish.TabIndex = 0;
            this.m_lblFinish.Text = "*Completing the Convert Recovery Point Wizard";
            // 
            // m_tbSummary
            // 
            this.m_tbSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSummary.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbSummary.Location = new System.Drawing.Point(23, 74);
            this.m_tbSummary.Multiline = true;
            this.m_tbSummary.Name = "m_tbSummary";
            this.m_tbSummary.ReadOnly = true;
            this.m_tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_tbSummary.Size = new System.Drawing.Size(402, 264);
            this.m_tbSummary.TabIndex = 1;
            this.m_tbSummary.Text = "*Summary goes here.";
            this.m_tbSummary.WordWrap = false;
            // 
            // m_cbRunConvertNow
            // 
            this.m_cbRunConvertNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_cbRunConvertNow.AutoSize = true;
            this.m_cbRunConvertNow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbRunConvertNow.Location = new System.Drawing.Point(45, 344);
            this.m_cbRunConvertNow.Name = "m_cbRunConvertNow";
            this.m_cbRunConvertNow.Size = new System.Drawing.Size(171, 18);
            this.m_cbRunConvertNow.TabIndex = 2;
            this.m_cbRunConvertNow.Text = "*Run the first conversion now";
            this.m_cbRunConvertNow.UseVisualStyleBackColor = false;
            // 
            // pictureBoxRunNow
            // 
            this.pictureBoxRunNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxRunNow.Image = global::Alvovio.VPro.VProUI.Properties.Resources.apply_deploy16;
            this.pictureBoxRunNow.InitialImage = global::Alvovio.VPro.VProUI.Properties.Resources.apply_deploy16;
            this.pictureBoxRunNow.Location = new System.Drawing.Point(23, 344);
            this.pictureBoxRunNow.Name = "pictureBoxRunNow";
            this.pictureBoxRunNow.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxRunNow.TabIndex = 4;
            this.pictureBoxRunNow.TabStop = false;
            // 
            // WizPageConvertFinish
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pictureBoxRunNow);
            this.Controls.Add(this.m_cbRunConvertNow);
            this.Controls.Add(this.m_tbSummary);
            this.Controls.Add(this.m_lblFinish);
            this.HeaderDescription = "*Completing the Convert Recovery Point Wizard";
            this.Name = "WizPageConvertFinish";
            this.ShowButtonFinish = true;
            this.ShowButtonNext = false;
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(450, 377);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRunNow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label m_lblFinish;
        private System.Windows.Forms.TextBox m_tbSummary;
        protected System.Windows.Forms.CheckBox m_cbRunConvertNow;
        protected System.Windows.Forms.PictureBox pictureBoxRunNow;
    }
}
