namespace Alvovio.VPro.VProUI
{
    partial class DlgEasySetupComplete
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.m_btnOK = new Alvovio.UI.Controls.SymButton();
            this.m_lblWhatNow = new System.Windows.Forms.Label();
            this.m_rbRunLater = new System.Windows.Forms.RadioButton();
            this.m_rbRunNow = new System.Windows.Forms.RadioButton();
            this.m_lblDesc = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.m_pbSched1 = new System.Windows.Forms.PictureBox();
            this.m_pbSched2 = new System.Windows.Forms.PictureBox();
            this.m_lblJob1 = new System.Windows.Forms.Label();
            this.m_lblJob2 = new System.Windows.Forms.Label();
            this.m_lblNextRun1 = new System.Windows.Forms.Label();
            this.m_lblNextRun2 = new System.Windows.Forms.Label();
            this.m_btnCancelHidden = new Alvovio.UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox2 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_pbSched1 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_pbSched2 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add( this.m_btnCancelHidden );
            this.BaseButtonBar.Controls.Add( this.m_btnOK );
            this.BaseButtonBar.Location = new System.Drawing.Point( 0, 178 );
            this.BaseButtonBar.Size = new System.Drawing.Size( 473, 40 );
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add( this.m_lblNextRun2 );
            this.ContentArea.Controls.Add( this.m_lblNextRun1 );
            this.ContentArea.Controls.Add( this.m_lblJob2 );
            this.ContentArea.Controls.Add( this.m_lblJob1 );
            this.ContentArea.Controls.Add( this.m_pbSched2 );
            this.ContentArea.Controls.Add( this.m_pbSched1 );
            this.ContentArea.Controls.Add( this.m_lblWhatNow );
            this.ContentArea.Controls.Add( this.m_rbRunLater );
            this.ContentArea.Controls.Add( this.m_rbRunNow );
            this.ContentArea.Controls.Add( this.m_lblDesc );
            this.ContentArea.Controls.Add( this.pictureBox2 );
            this.ContentArea.Size = new System.Drawing.Size( 473, 178 );
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.BaseButtonBar.SetAutoResize508Button( this.m_btnOK, true );
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F );
            this.m_btnOK.Location = new System.Drawing.Point( 390, 10 );
            this.m_btnOK.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size( 75, 23 );
            this.m_btnOK.TabIndex = 1;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler( this.OK_Click );
            // 
            // m_lblWhatNow
            // 
            this.m_lblWhatNow.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.m_lblWhatNow.Location = new System.Drawing.Point( 63, 57 );
            this.m_lblWhatNow.Name = "m_lblWhatNow";
            this.m_lblWhatNow.Size = new System.Drawing.Size( 409, 16 );
            this.m_lblWhatNow.TabIndex = 9;
            this.m_lblWhatNow.Text = "*What would you like to do?";
            // 
            // m_rbRunLater
            // 
            this.m_rbRunLater.AutoSize = true;
            this.m_rbRunLater.Checked = true;
            this.m_rbRunLater.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbRunLater.Location = new System.Drawing.Point( 63, 77 );
            this.m_rbRunLater.Name = "m_rbRunLater";
            this.m_rbRunLater.Size = new System.Drawing.Size( 202, 18 );
            this.m_rbRunLater.TabIndex = 10;
            this.m_rbRunLater.TabStop = true;
            this.m_rbRunLater.Text = "*Run backup according to schedule";
            // 
            // m_rbRunNow
            // 
            this.m_rbRunNow.AutoSize = true;
            this.m_rbRunNow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbRunNow.Location = new System.Drawing.Point( 63, 147 );
            this.m_rbRunNow.Name = "m_rbRunNow";
            this.m_rbRunNow.Size = new System.Drawing.Size( 193, 18 );
            this.m_rbRunNow.TabIndex = 11;
            this.m_rbRunNow.Text = "*Run backup now (recommended)";
            // 
            // m_lblDesc
            // 
            this.m_lblDesc.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.m_lblDesc.Location = new System.Drawing.Point( 63, 9 );
            this.m_lblDesc.Name = "m_lblDesc";
            this.m_lblDesc.Size = new System.Drawing.Size( 407, 48 );
            this.m_lblDesc.TabIndex = 6;
            this.m_lblDesc.Text = "*<ProductName> has successfully applied a new backup strategy. However, until the backup is run, your data is not protected.";
            this.m_lblDesc.UseMnemonic = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Alvovio.VPro.VProUI.Properties.Resources.Success_48x48;
            this.pictureBox2.Location = new System.Drawing.Point( 7, 9 );
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size( 48, 48 );
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 8;
            this.pictureBox2.TabStop = false;
            // 
            // m_pbSched1
            // 
            this.m_pbSched1.Image = global::Alvovio.VPro.VProUI.Properties.Resources.icon_image_increm_backup;
            this.m_pbSched1.Location = new System.Drawing.Point( 77, 104 );
            this.m_pbSched1.Name = "m_pbSched1";
            this.m_pbSched1.Size = new System.Drawing.Size( 16, 16 );
            this.m_pbSched1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pbSched1.TabIndex = 13;
            this.m_pbSched1.TabStop = false;
            this.m_pbSched1.MouseHover += new System.EventHandler( this.Job1_MouseHover );
            // 
            // m_pbSched2
            // 
            this.m_pbSched2.Image = global::Alvovio.VPro.VProUI.Properties.Resources.icon_folder_backup;
            this.m_pbSched2.Location = new System.Drawing.Point( 77, 125 );
            this.m_pbSched2.Name = "m_pbSched2";
            this.m_pbSched2.Size = new System.Drawing.Size( 16, 16 );
            this.m_pbSched2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pbSched2.TabIndex = 14;
            this.m_pbSched2.TabStop = false;
            this.m_pbSched2.MouseHover += new System.EventHandler( this.Job2_MouseHover );
            // 
            // m_lblJob1
            // 
            this.m_lblJob1.AutoEllipsis = true;
            this.m_lblJob1.AutoSize = true;
            this.m_lblJob1.Location = new System.Drawing.Point( 98, 105 );
            this.m_lblJob1.Name = "m_lblJob1";
            this.m_lblJob1.Size = new System.Drawing.Size( 37, 13 );
            this.m_lblJob1.TabIndex = 15;
            this.m_lblJob1.Text = "*Job 1";
            this.m_lblJob1.MouseHover += new System.EventHandler( this.Job1_MouseHover );
            // 
            // m_lblJob2
            // 
            this.m_lblJob2.AutoEllipsis = true;
            this.m_lblJob2.AutoSize = true;
            this.m_lblJob2.Location = new System.Drawing.Point( 98, 126 );
            this.m_lblJob2.Name = "m_lblJob2";
            this.m_lblJob2.Size = new System.Drawing.Size( 37, 13 );
            this.m_lblJob2.TabIndex = 16;
            this.m_lblJob2.Text = "*Job 2";
            this.m_lblJob2.MouseHover += new System.EventHandler( this.Job2_MouseHover );
            // 
            // m_lblNextRun1
            // 
            this.m_lblNextRun1.AutoEllipsis = true;
            this.m_lblNextRun1.AutoSize = true;
            this.m_lblNextRun1.Location = new System.Drawing.Point( 406, 105 );
            this.m_lblNextRun1.Name = "m_lblNextRun1";
            this.m_lblNextRun1.Size = new System.Drawing.Size( 60, 13 );
            this.m_lblNextRun1.TabIndex = 17;
            this.m_lblNextRun1.Text = "*Next run 1";
            this.m_lblNextRun1.MouseHover += new System.EventHandler( this.Job1_MouseHover );
            // 
            // m_lblNextRun2
            // 
            this.m_lblNextRun2.AutoEllipsis = true;
            this.m_lblNextRun2.AutoSize = true;
            this.m_lblNextRun2.Location = new System.Drawing.Point( 406, 126 );
            this.m_lblNextRun2.Name = "m_lblNextRun2";
            this.m_lblNextRun2.Size = new System.Drawing.Size( 60, 13 );
            this.m_lblNextRun2.TabIndex = 18;
            this.m_lblNextRun2.Text = "*Next run 2";
            this.m_lblNextRun2.MouseHover += new System.EventHandler( this.Job2_MouseHover );
            // 
            // m_btnCancelHidden
            // 
            this.BaseButtonBar.SetAutoResize508Button( this.m_btnCancelHidden, true );
            this.m_btnCancelHidden.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancelHidden.Location = new System.Drawing.Point( -1000, 10 );
            this.m_btnCancelHidden.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
            this.m_btnCancelHidden.Name = "m_btnCancelHidden";
            this.m_btnCancelHidden.Size = new System.Drawing.Size( 75, 23 );
            this.m_btnCancelHidden.TabIndex = 100;
            this.m_btnCancelHidden.Text = "*Cancel";
            this.m_btnCancelHidden.UseVisualStyleBackColor = false;
            this.m_btnCancelHidden.Click += new System.EventHandler( this.Cancel_Click );
            // 
            // DlgEasySetupComplete
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancelHidden;
            this.ClientSize = new System.Drawing.Size( 473, 218 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgEasySetupComplete";
            this.Text = "*Easy Setup";
            this.Load += new System.EventHandler( this.EasySetupCompleteForm_Load );
            this.BaseButtonBar.ResumeLayout( false );
            this.ContentArea.ResumeLayout( false );
            this.ContentArea.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox2 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_pbSched1 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_pbSched2 ) ).EndInit();
            this.ResumeLayout( false );

        }

        private Alvovio.UI.Controls.SymButton m_btnOK;
        private System.Windows.Forms.Label m_lblWhatNow;
        private System.Windows.Forms.RadioButton m_rbRunLater;
        private System.Windows.Forms.RadioButton m_rbRunNow;
        private System.Windows.Forms.Label m_lblDesc;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox m_pbSched1;
        private System.Windows.Forms.Label m_lblJob2;
        private System.Windows.Forms.Label m_lblJob1;
        private System.Windows.Forms.PictureBox m_pbSched2;
        private System.Windows.Forms.Label m_lblNextRun1;
        private System.Windows.Forms.Label m_lblNextRun2;
        private Alvovio.UI.Controls.SymButton m_btnCancelHidden;
    }
}
