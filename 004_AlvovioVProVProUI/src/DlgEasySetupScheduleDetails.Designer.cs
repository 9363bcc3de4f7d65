using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
    public class DlgEasySetupScheduleDetails : Alvovio.UI.Forms.BaseDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_lblScheduleFF;
        private System.Windows.Forms.Label m_lblNextRunFF;
        private System.Windows.Forms.Label m_lblJobNameFF;
        private System.Windows.Forms.Label m_lblScheduleImage;
        private System.Windows.Forms.Label m_lblNextRunImage;
        private System.Windows.Forms.Label m_lblJobNameImage;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Alvovio.UI.Controls.SymButton m_btnClose;
        private VProObj.ImageJob m_ijImage;
        private VProObj.ImageJob m_ijFileFolder;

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
            this.m_lblScheduleFF = new System.Windows.Forms.Label();
            this.m_lblNextRunFF = new System.Windows.Forms.Label();
            this.m_lblJobNameFF = new System.Windows.Forms.Label();
            this.m_lblScheduleImage = new System.Windows.Forms.Label();
            this.m_lblNextRunImage = new System.Windows.Forms.Label();
            this.m_lblJobNameImage = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_btnClose = new Alvovio.UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnClose);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 157);
            this.BaseButtonBar.Size = new System.Drawing.Size(344, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblScheduleFF);
            this.ContentArea.Controls.Add(this.m_lblNextRunFF);
            this.ContentArea.Controls.Add(this.m_lblJobNameFF);
            this.ContentArea.Controls.Add(this.m_lblScheduleImage);
            this.ContentArea.Controls.Add(this.m_lblNextRunImage);
            this.ContentArea.Controls.Add(this.m_lblJobNameImage);
            this.ContentArea.Controls.Add(this.pictureBox2);
            this.ContentArea.Controls.Add(this.pictureBox1);
            this.ContentArea.Size = new System.Drawing.Size(344, 157);
            // 
            // m_lblScheduleFF
            // 
            this.m_lblScheduleFF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblScheduleFF.Location = new System.Drawing.Point(24, 112);
            this.m_lblScheduleFF.Name = "m_lblScheduleFF";
            this.m_lblScheduleFF.Size = new System.Drawing.Size(312, 40);
            this.m_lblScheduleFF.TabIndex = 15;
            this.m_lblScheduleFF.Text = "*Schedule: {0}";
            // 
            // m_lblNextRunFF
            // 
            this.m_lblNextRunFF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblNextRunFF.Location = new System.Drawing.Point(24, 96);
            this.m_lblNextRunFF.Name = "m_lblNextRunFF";
            this.m_lblNextRunFF.Size = new System.Drawing.Size(312, 16);
            this.m_lblNextRunFF.TabIndex = 14;
            this.m_lblNextRunFF.Text = "*Next run: {0}";
            // 
            // m_lblJobNameFF
            // 
            this.m_lblJobNameFF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblJobNameFF.Location = new System.Drawing.Point(24, 80);
            this.m_lblJobNameFF.Name = "m_lblJobNameFF";
            this.m_lblJobNameFF.Size = new System.Drawing.Size(312, 16);
            this.m_lblJobNameFF.TabIndex = 13;
            this.m_lblJobNameFF.Text = "*My Documents Backup";
            // 
            // m_lblScheduleImage
            // 
            this.m_lblScheduleImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblScheduleImage.Location = new System.Drawing.Point(24, 40);
            this.m_lblScheduleImage.Name = "m_lblScheduleImage";
            this.m_lblScheduleImage.Size = new System.Drawing.Size(312, 40);
            this.m_lblScheduleImage.TabIndex = 12;
            this.m_lblScheduleImage.Text = "*Schedule: {0}";
            // 
            // m_lblNextRunImage
            // 
            this.m_lblNextRunImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblNextRunImage.Location = new System.Drawing.Point(24, 24);
            this.m_lblNextRunImage.Name = "m_lblNextRunImage";
            this.m_lblNextRunImage.Size = new System.Drawing.Size(312, 16);
            this.m_lblNextRunImage.TabIndex = 11;
            this.m_lblNextRunImage.Text = "*Next run: {0}";
            // 
            // m_lblJobNameImage
            // 
            this.m_lblJobNameImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblJobNameImage.Location = new System.Drawing.Point(24, 8);
            this.m_lblJobNameImage.Name = "m_lblJobNameImage";
            this.m_lblJobNameImage.Size = new System.Drawing.Size(312, 16);
            this.m_lblJobNameImage.TabIndex = 9;
            this.m_lblJobNameImage.Text = "*My Computer Backup";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Alvovio.VPro.VProUI.Properties.Resources.icon_folder_backup;
            this.pictureBox2.Location = new System.Drawing.Point(8, 80);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 10;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Alvovio.VPro.VProUI.Properties.Resources.icon_image_increm_backup;
            this.pictureBox1.Location = new System.Drawing.Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnClose, true);
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_btnClose.Location = new System.Drawing.Point(263, 10);
            this.m_btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnClose.TabIndex = 9;
            this.m_btnClose.Text = "*Close";
            this.m_btnClose.UseVisualStyleBackColor = false;
            // 
            // DlgEasySetupScheduleDetails
            // 
            this.AcceptButton = this.m_btnClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnClose;
            this.ClientSize = new System.Drawing.Size(344, 197);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgEasySetupScheduleDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "*Backup Schedules";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        public DlgEasySetupScheduleDetails(VProObj.ImageJob ijImage, VProObj.ImageJob ijFileFolder, Point winPoint)
        {
            m_ijImage = ijImage;
            m_ijFileFolder = ijFileFolder;

            InitializeComponent();
            LoadStrings();

            this.Location = winPoint;
            m_lblJobNameImage.Font = new Font(m_lblJobNameImage.Font.FontFamily, m_lblJobNameImage.Font.Size, FontStyle.Bold);
            m_lblJobNameFF.Font = new Font(m_lblJobNameFF.Font.FontFamily, m_lblJobNameFF.Font.Size, FontStyle.Bold);
        }

        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            try
            {
                VProScheduler.Task taskIncremental = null;

                this.Text = Alvovio.Resources.StringTable.GetString("UIM_TITLE_BACKUP_SCHEDULES");
                m_btnClose.Text = Alvovio.Resources.StringTable.GetString("BUTTON_CLOSE");

                if (m_ijImage != null)
                {
                    m_lblJobNameImage.Text = m_ijImage.DisplayName;
                    taskIncremental = m_ijImage.IncrementalTask as VProScheduler.Task;
                    if (taskIncremental != null)
                    {
                        DateTime tempDate = taskIncremental.NextRunTime;
                        DateTimeString dsNextRun = new DateTimeString(tempDate.ToLocalTime());

                        m_lblNextRunImage.Text = Alvovio.Resources.StringTable.Format(
                            "UIM_MSG_NEXT_RUN", dsNextRun.DateString);
                        m_lblScheduleImage.Text = Alvovio.Resources.StringTable.Format(
                            "UIM_MSG_SCHEDULE", taskIncremental.ExpandedDisplayName);
                    }
                    else
                    {
                        m_lblNextRunImage.Text = Alvovio.Resources.StringTable.Format("UIM_MSG_NEXT_RUN", 
                            Alvovio.Resources.StringTable.GetString("UIM_NOT_APPLICABLE"));
                        m_lblScheduleImage.Text = Alvovio.Resources.StringTable.Format(
                            "UIM_MSG_SCHEDULE", Alvovio.Resources.StringTable.GetString("UIM_NO_SCHEDULE"));
                    }
                }
                else
                {
                    m_lblJobNameImage.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_DEFAULT_IMAGE_NAME");
                    m_lblNextRunImage.Text = Alvovio.Resources.StringTable.GetString("MSG_NO_BACKUP_DEFINED");
                    m_lblScheduleImage.Text = "";
                }

                if (m_ijFileFolder != null)
                {
                    m_lblJobNameFF.Text = m_ijFileFolder.DisplayName;
                    taskIncremental = m_ijFileFolder.IncrementalTask as VProScheduler.Task;
                    if (taskIncremental != null)
                    {
                        DateTime tempDate = taskIncremental.NextRunTime;
                        DateTimeString dsNextRun = new DateTimeString(tempDate.ToLocalTime());

                        m_lblNextRunFF.Text = Alvovio.Resources.StringTable.Format(
                            "UIM_MSG_NEXT_RUN", dsNextRun.DateString);
                        m_lblScheduleFF.Text = Alvovio.Resources.StringTable.Format(
                            "UIM_MSG_SCHEDULE", taskIncremental.ExpandedDisplayName);
                    }
                    else
                    {
                        m_lblNextRunFF.Text = Alvovio.Resources.StringTable.Format("UIM_MSG_NEXT_RUN", 
                            Alvovio.Resources.StringTable.GetString("UIM_NOT_APPLICABLE"));
                        m_lblScheduleFF.Text = Alvovio.Resources.StringTable.Format(
                            "UIM_MSG_SCHEDULE", Alvovio.Resources.StringTable.GetString("UIM_NO_SCHEDULE"));
                    }
                }
                else
                {
                    m_lblJobNameFF.Text = Alvovio.Resources.StringTable.GetString("UIM_MSG_DEFAULT_FILE_FOLDER_NAME");
                    m_lblNextRunFF.Text = Alvovio.Resources.StringTable.GetString("MSG_NO_BACKUP_DEFINED");
                    m_lblScheduleFF.Text = "";
                }
            }
            catch
            {
            }
        }
    }
}
