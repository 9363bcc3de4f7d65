namespace Alvovio.VPro.VProUI
{
	partial class DlgCustomSrdDone
	{
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_btnYes = new Alvovio.UI.Controls.SymButton();
            this.m_lblTestRecoveryEnvironment = new System.Windows.Forms.Label();
            this.m_btnNo = new Alvovio.UI.Controls.SymButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_lblTestRecoveryEnvironmentNow = new System.Windows.Forms.Label();
            this.m_lblSuccessfulFinish = new System.Windows.Forms.Label();
            this.m_txtBox_errors = new System.Windows.Forms.TextBox();
            this.m_llblErrors = new System.Windows.Forms.LinkLabel();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnNo);
            this.BaseButtonBar.Controls.Add(this.m_btnYes);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 357);
            this.BaseButtonBar.Size = new System.Drawing.Size(450, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_llblErrors);
            this.ContentArea.Controls.Add(this.m_txtBox_errors);
            this.ContentArea.Controls.Add(this.m_lblSuccessfulFinish);
            this.ContentArea.Controls.Add(this.m_lblTestRecoveryEnvironmentNow);
            this.ContentArea.Controls.Add(this.pictureBox1);
            this.ContentArea.Controls.Add(this.m_lblTestRecoveryEnvironment);
            this.ContentArea.Size = new System.Drawing.Size(450, 357);
            // 
            // m_btnYes
            // 
            this.m_btnYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BaseButtonBar.SetAutoResize508Button(this.m_btnYes, true);
            this.m_btnYes.Location = new System.Drawing.Point(282, 10);
            this.m_btnYes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnYes.Name = "m_btnYes";
            this.m_btnYes.Size = new System.Drawing.Size(75, 23);
            this.m_btnYes.TabIndex = 0;
            this.m_btnYes.Text = "*Yes";
            this.m_btnYes.UseVisualStyleBackColor = false;
            this.m_btnYes.Click += new System.EventHandler(this.m_btnYes_Click);
            // 
            // m_lblTestRecoveryEnvironment
            // 
            this.m_lblTestRecoveryEnvironment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblTestRecoveryEnvironment.Location = new System.Drawing.Point(11, 81);
            this.m_lblTestRecoveryEnvironment.Name = "m_lblTestRecoveryEnvironment";
            this.m_lblTestRecoveryEnvironment.Size = new System.Drawing.Size(427, 43);
            this.m_lblTestRecoveryEnvironment.TabIndex = 3;
            this.m_lblTestRecoveryEnvironment.Text = "*Before you depend on the new Alvovio System Recovery Disk, you should test it t" +
                "o ensure that it runs properly on your computer.";
            // 
            // m_btnNo
            // 
            this.m_btnNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BaseButtonBar.SetAutoResize508Button(this.m_btnNo, true);
            this.m_btnNo.Location = new System.Drawing.Point(363, 10);
            this.m_btnNo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnNo.Name = "m_btnNo";
            this.m_btnNo.Size = new System.Drawing.Size(75, 23);
            this.m_btnNo.TabIndex = 1;
            this.m_btnNo.Text = "*No";
            this.m_btnNo.UseVisualStyleBackColor = false;
            this.m_btnNo.Click += new System.EventHandler(this.m_btnNo_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Alvovio.VPro.VProUI.Properties.Resources.Success_48x48;
            this.pictureBox1.Location = new System.Drawing.Point(11, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // m_lblTestRecoveryEnvironmentNow
            // 
            this.m_lblTestRecoveryEnvironmentNow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblTestRecoveryEnvironmentNow.Location = new System.Drawing.Point(11, 129);
            this.m_lblTestRecoveryEnvironmentNow.Name = "m_lblTestRecoveryEnvironmentNow";
            this.m_lblTestRecoveryEnvironmentNow.Size = new System.Drawing.Size(427, 65);
            this.m_lblTestRecoveryEnvironmentNow.TabIndex = 8;
            this.m_lblTestRecoveryEnvironmentNow.Text = "*Would you like to test your custom Alvovio System Recovery Disk now?";
            // 
            // m_lblSuccessfulFinish
            // 
            this.m_lblSuccessfulFinish.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblSuccessfulFinish.Location = new System.Drawing.Point(65, 27);
            this.m_lblSuccessfulFinish.Name = "m_lblSuccessfulFinish";
            this.m_lblSuccessfulFinish.Size = new System.Drawing.Size(373, 34);
            this.m_lblSuccessfulFinish.TabIndex = 9;
            this.m_lblSuccessfulFinish.Text = "*You have successfully created a custom Alvovio System Recovery Disk.";
            // 
            // m_txtBox_errors
            // 
            this.m_txtBox_errors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtBox_errors.Location = new System.Drawing.Point(12, 224);
            this.m_txtBox_errors.Multiline = true;
            this.m_txtBox_errors.Name = "m_txtBox_errors";
            this.m_txtBox_errors.ReadOnly = true;
            this.m_txtBox_errors.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_txtBox_errors.Size = new System.Drawing.Size(426, 123);
            this.m_txtBox_errors.TabIndex = 10;
            this.m_txtBox_errors.WordWrap = false;
            // 
            // m_llblErrors
            // 
            this.m_llblErrors.AutoSize = true;
            this.m_llblErrors.Location = new System.Drawing.Point(12, 208);
            this.m_llblErrors.Name = "m_llblErrors";
            this.m_llblErrors.Size = new System.Drawing.Size(133, 13);
            this.m_llblErrors.TabIndex = 12;
            this.m_llblErrors.TabStop = true;
            this.m_llblErrors.Text = "*Show errors and warnings";
            this.m_llblErrors.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llblErrors_LinkClicked);
            // 
            // DlgCustomSrdDone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 397);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgCustomSrdDone";
            this.Text = "*Custom Alvovio System Recovery Disk Test";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
