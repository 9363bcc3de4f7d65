namespace Alvovio.VPro.VProUI {
    using System;
    using System.ComponentModel;
    using Alvovio.UI.Forms;
    using Alvovio.Resources;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class WizPageModifiableSrdGetLicense {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton m_rbInputLicense;
        private System.Windows.Forms.RadioButton m_rbLicenseLater;
        private System.Windows.Forms.Panel licenseTextBoxPanel;
        private CustomPasteTextBox vipTextBox4;
        private CustomPasteTextBox vipTextBox3;
        private CustomPasteTextBox vipTextBox2;
        private CustomPasteTextBox vipTextBox1;
        private System.Windows.Forms.Label m_lblDash1;
        private System.Windows.Forms.Label m_lblDash2;
        private System.Windows.Forms.Label m_lblDash3;
        private System.Windows.Forms.Label m_lblPromptForLicense;
        private RadioButton m_rbUseMachineLicense;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_rbInputLicense = new System.Windows.Forms.RadioButton();
            this.m_rbLicenseLater = new System.Windows.Forms.RadioButton();
            this.m_rbUseMachineLicense = new System.Windows.Forms.RadioButton();
            this.licenseTextBoxPanel = new System.Windows.Forms.Panel();
            this.m_lblDash3 = new System.Windows.Forms.Label();
            this.m_lblDash2 = new System.Windows.Forms.Label();
            this.m_lblDash1 = new System.Windows.Forms.Label();
            this.vipTextBox4 = new CustomPasteTextBox();
            this.vipTextBox3 = new CustomPasteTextBox();
            this.vipTextBox2 = new CustomPasteTextBox();
            this.vipTextBox1 = new CustomPasteTextBox();
            this.m_lblPromptForLicense = new System.Windows.Forms.Label();
            this.licenseTextBoxPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_rbInputLicense
            // 
            this.m_rbInputLicense.AutoSize = true;
            this.m_rbInputLicense.Location = new System.Drawing.Point(18, 64);
            this.m_rbInputLicense.Name = "m_rbInputLicense";
            this.m_rbInputLicense.Size = new System.Drawing.Size(169, 17);
            this.m_rbInputLicense.TabIndex = 1;
            this.m_rbInputLicense.Text = "*Use the &following license key:";
            this.m_rbInputLicense.UseVisualStyleBackColor = true;
            this.m_rbInputLicense.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // m_rbLicenseLater
            // 
            this.m_rbLicenseLater.AutoSize = true;
            this.m_rbLicenseLater.Location = new System.Drawing.Point(18, 130);
            this.m_rbLicenseLater.Name = "m_rbLicenseLater";
            this.m_rbLicenseLater.Size = new System.Drawing.Size(142, 17);
            this.m_rbLicenseLater.TabIndex = 3;
            this.m_rbLicenseLater.Text = "*&Prompt for a license key";
            this.m_rbLicenseLater.UseVisualStyleBackColor = true;
            this.m_rbLicenseLater.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // m_rbUseMachineLicense
            // 
            this.m_rbUseMachineLicense.AutoSize = true;
            this.m_rbUseMachineLicense.Checked = true;
            this.m_rbUseMachineLicense.Location = new System.Drawing.Point(18, 31);
            this.m_rbUseMachineLicense.Name = "m_rbUseMachineLicense";
            this.m_rbUseMachineLicense.Size = new System.Drawing.Size(281, 17);
            this.m_rbUseMachineLicense.TabIndex = 0;
            this.m_rbUseMachineLicense.TabStop = true;
            this.m_rbUseMachineLicense.Text = "*&Use the license key that is activated on this computer";
            this.m_rbUseMachineLicense.UseVisualStyleBackColor = true;
            this.m_rbUseMachineLicense.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // licenseTextBoxPanel
            // 
            this.licenseTextBoxPanel.Controls.Add(this.m_lblDash3);
            this.licenseTextBoxPanel.Controls.Add(this.m_lblDash2);
            this.licenseTextBoxPanel.Controls.Add(this.m_lblDash1);
            this.licenseTextBoxPanel.Controls.Add(this.vipTextBox4);
            this.licenseTextBoxPanel.Controls.Add(this.vipTextBox3);
            this.licenseTextBoxPanel.Controls.Add(this.vipTextBox2);
            this.licenseTextBoxPanel.Controls.Add(this.vipTextBox1);
            this.licenseTextBoxPanel.Enabled = false;
            this.licenseTextBoxPanel.Location = new System.Drawing.Point(37, 87);
            this.licenseTextBoxPanel.Name = "licenseTextBoxPanel";
            this.licenseTextBoxPanel.Size = new System.Drawing.Size(322, 27);
            this.licenseTextBoxPanel.TabIndex = 2;
            // 
            // m_lblDash3
            // 
            this.m_lblDash3.AutoSize = true;
            this.m_lblDash3.Location = new System.Drawing.Point(142, 7);
            this.m_lblDash3.Name = "m_lblDash3";
            this.m_lblDash3.Size = new System.Drawing.Size(10, 13);
            this.m_lblDash3.TabIndex = 5;
            this.m_lblDash3.Text = "-";
            // 
            // m_lblDash2
            // 
            this.m_lblDash2.AutoSize = true;
            this.m_lblDash2.Location = new System.Drawing.Point(87, 7);
            this.m_lblDash2.Name = "m_lblDash2";
            this.m_lblDash2.Size = new System.Drawing.Size(10, 13);
            this.m_lblDash2.TabIndex = 3;
            this.m_lblDash2.Text = "-";
            // 
            // m_lblDash1
            // 
            this.m_lblDash1.AutoSize = true;
            this.m_lblDash1.Location = new System.Drawing.Point(33, 7);
            this.m_lblDash1.Name = "m_lblDash1";
            this.m_lblDash1.Size = new System.Drawing.Size(10, 13);
            this.m_lblDash1.TabIndex = 1;
            this.m_lblDash1.Text = "-";
            // 
            // vipTextBox4
            // 
            this.vipTextBox4.Location = new System.Drawing.Point(157, 4);
            this.vipTextBox4.MaxLength = 6;
            this.vipTextBox4.Name = "vipTextBox4";
            this.vipTextBox4.Size = new System.Drawing.Size(48, 20);
            this.vipTextBox4.TabIndex = 6;
            this.vipTextBox4.TextChanged += new System.EventHandler(this.OnvipTextBox4TextChanged);
            this.vipTextBox4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnLicenseTextBoxKeyPress);
            // 
            // vipTextBox3
            // 
            this.vipTextBox3.Location = new System.Drawing.Point(100, 4);
            this.vipTextBox3.MaxLength = 4;
            this.vipTextBox3.Name = "vipTextBox3";
            this.vipTextBox3.Size = new System.Drawing.Size(38, 20);
            this.vipTextBox3.TabIndex = 4;
            this.vipTextBox3.TextChanged += new System.EventHandler(this.OnvipTextBox3TextChanged);
            this.vipTextBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnLicenseTextBoxKeyPress);
            // 
            // vipTextBox2
            // 
            this.vipTextBox2.Location = new System.Drawing.Point(46, 4);
            this.vipTextBox2.MaxLength = 4;
            this.vipTextBox2.Name = "vipTextBox2";
            this.vipTextBox2.Size = new System.Drawing.Size(38, 20);
            this.vipTextBox2.TabIndex = 2;
            this.vipTextBox2.TextChanged += new System.EventHandler(this.OnvipTextBox2TextChanged);
            this.vipTextBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnLicenseTextBoxKeyPress);
            // 
            // vipTextBox1
            // 
            this.vipTextBox1.Location = new System.Drawing.Point(6, 4);
            this.vipTextBox1.MaxLength = 2;
            this.vipTextBox1.Name = "vipTextBox1";
            this.vipTextBox1.Size = new System.Drawing.Size(25, 20);
            this.vipTextBox1.TabIndex = 0;
            this.vipTextBox1.TextChanged += new System.EventHandler(this.OnvipTextBox1TextChanged);
            this.vipTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnLicenseTextBoxKeyPress);
            // 
            // m_lblPromptForLicense
            // 
            this.m_lblPromptForLicense.Location = new System.Drawing.Point(34, 150);
            this.m_lblPromptForLicense.Name = "m_lblPromptForLicense";
            this.m_lblPromptForLicense.Size = new System.Drawing.Size(325, 57);
            this.m_lblPromptForLicense.TabIndex = 4;
            this.m_lblPromptForLicense.Text = "*You are prompted for a license key to use licensed features such as Back Up My C" +
                "omputer in the custom recovery environment.";
            // 
            // WizPageModifiableSrdGetLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lblPromptForLicense);
            this.Controls.Add(this.licenseTextBoxPanel);
            this.Controls.Add(this.m_rbUseMachineLicense);
            this.Controls.Add(this.m_rbLicenseLater);
            this.Controls.Add(this.m_rbInputLicense);
            this.Name = "WizPageModifiableSrdGetLicense";
            this.Size = new System.Drawing.Size(620, 418);
            this.licenseTextBoxPanel.ResumeLayout(false);
            this.licenseTextBoxPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
