using System.Windows.Forms;

namespace Alvovio.VPro.VProUI {
    partial class RADPageSchedThreatCon {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_lTriggerDesc = new System.Windows.Forms.Label();
            this.m_cbxThreshold = new System.Windows.Forms.ComboBox();
            this.m_lLevelDesc = new System.Windows.Forms.Label();
            this.m_picLevel = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_lUseThreshold = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_picLevel)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lTriggerDesc
            // 
            this.m_lTriggerDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lTriggerDesc.Location = new System.Drawing.Point(21, 14);
            this.m_lTriggerDesc.Name = "m_lTriggerDesc";
            this.m_lTriggerDesc.Size = new System.Drawing.Size(418, 68);
            this.m_lTriggerDesc.TabIndex = 1;
            this.m_lTriggerDesc.Text = "*In addition to the schedule, run the backup when the threat condition (ThreatCon)" +
                " rises above a specified level. ThreatCon is Alvovio\'s early warning of active " +
                "security attacks.";
            // 
            // m_cbxThreshold
            // 
            this.m_cbxThreshold.DisplayMember = "2";
            this.m_cbxThreshold.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxThreshold.Enabled = false;
            this.m_cbxThreshold.FormattingEnabled = true;
            this.m_cbxThreshold.Items.AddRange(new object[] {
            "*Level 2 - Elevated",
            "*Level 3 - High",
            "*Level 4 - Extreme"});
            this.m_cbxThreshold.Location = new System.Drawing.Point(21, 105);
            this.m_cbxThreshold.Name = "m_cbxThreshold";
            this.m_cbxThreshold.Size = new System.Drawing.Size(199, 21);
            this.m_cbxThreshold.TabIndex = 2;
            this.m_cbxThreshold.SelectedIndexChanged += new System.EventHandler(this.m_cbxThreshold_SelectedIndexChanged);
            // 
            // m_lLevelDesc
            // 
            this.m_lLevelDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lLevelDesc.Location = new System.Drawing.Point(168, 15);
            this.m_lLevelDesc.Name = "m_lLevelDesc";
            this.m_lLevelDesc.Size = new System.Drawing.Size(236, 80);
            this.m_lLevelDesc.TabIndex = 19;
            this.m_lLevelDesc.Text = "*Knowledge or expectation of attack activity is present, without specific events" +
                " occurring, or malicious code has a moderate risk rating.";
            this.m_lLevelDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_picLevel
            // 
            this.m_picLevel.Image = global::Alvovio.VPro.VProUI.Properties.Resources.status_bad_128;
            this.m_picLevel.Location = new System.Drawing.Point(14, 15);
            this.m_picLevel.Name = "m_picLevel";
            this.m_picLevel.Size = new System.Drawing.Size(150, 80);
            this.m_picLevel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.m_picLevel.TabIndex = 20;
            this.m_picLevel.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.m_picLevel);
            this.panel1.Controls.Add(this.m_lLevelDesc);
            this.panel1.Location = new System.Drawing.Point(21, 133);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(412, 112);
            this.panel1.TabIndex = 21;
            // 
            // m_lUseThreshold
            // 
            this.m_lUseThreshold.AutoSize = true;
            this.m_lUseThreshold.Location = new System.Drawing.Point(21, 86);
            this.m_lUseThreshold.Name = "m_lUseThreshold";
            this.m_lUseThreshold.Size = new System.Drawing.Size(301, 13);
            this.m_lUseThreshold.TabIndex = 1;
            this.m_lUseThreshold.Text = "*&Run backup when Alvovio ThreatCon reaches or exceeds:";
            this.m_lUseThreshold.Click += new System.EventHandler(this.m_lUseThreshold_Click);
            // 
            // RADPageSchedThreatCon
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lUseThreshold);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_cbxThreshold);
            this.Controls.Add(this.m_lTriggerDesc);
            this.HeaderDescription = "UIM_TAB_TITLE_SCHEDULING";
            this.HeaderTitle = "RAD_TITLE_GENERAL";
            this.Name = "RADPageSchedThreatCon";
            this.PageGroup = "TAB_AGENTPP_DEFAULTS";
            this.PageTitle = "UIM_TAB_TITLE_SCHEDULING";
            this.Size = new System.Drawing.Size(460, 438);
            this.Load += new System.EventHandler(this.RADPageSchedThreatCon_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_picLevel)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label m_lTriggerDesc;
        private ComboBox m_cbxThreshold;
        private Label m_lLevelDesc;
        private PictureBox m_picLevel;
        private Panel panel1;
        private Label m_lUseThreshold;
    }
}
