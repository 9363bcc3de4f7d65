/*
 * Shows the first page of a configuration wizard: a bold header, a subtitle, four bullet lines and
 * a prompt, with texts filled from the string table using the product name. When the host is a
 * ConfigWizard, Next refuses to advance for users without enough privileges whenever the page list
 * holds no WizPageSelect, and Cancel lets the wizard confirm the exit.
 */
using System.Text;
using System.Windows.Forms;
using Alvovio.UI;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
    public class WizPageWelcome : RandomAccessOrWizardBasePage
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_lblWelcome;
        private System.Windows.Forms.Label m_lblBullet1;
        private System.Windows.Forms.Label m_lblBullet2;
        private System.Windows.Forms.Label m_lblBullet3;
        private System.Windows.Forms.Label m_lblBullet4;
        private System.Windows.Forms.Label m_lblClickNext;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label m_lblWelcome2;

        public WizPageWelcome()
        {
            InitializeComponent();
            
            // Set the "Welcome to" font
            this.m_lblWelcome.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, System.Drawing.FontStyle.Bold);

        }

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
            this.m_lblWelcome = new System.Windows.Forms.Label();
            this.m_lblBullet1 = new System.Windows.Forms.Label();
            this.m_lblBullet2 = new System.Windows.Forms.Label();
            this.m_lblBullet3 = new System.Windows.Forms.Label();
            this.m_lblBullet4 = new System.Windows.Forms.Label();
            this.m_lblClickNext = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.m_lblWelcome2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblWelcome
            // 
            this.m_lblWelcome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblWelcome.Location = new System.Drawing.Point(7, 7);
            this.m_lblWelcome.Name = "m_lblWelcome";
            this.m_lblWelcome.Size = new System.Drawing.Size(413, 63);
            this.m_lblWelcome.TabIndex = 0;
            this.m_lblWelcome.Text = "*Welcome to Product X";
            this.m_lblWelcome.UseMnemonic = false;
            // 
            // m_lblBullet1
            // 
            this.m_lblBullet1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblBullet1.Location = new System.Drawing.Point(28, 112);
            this.m_lblBullet1.Name = "m_lblBullet1";
            this.m_lblBullet1.Size = new System.Drawing.Size(392, 28);
            this.m_lblBullet1.TabIndex = 1;
            this.m_lblBullet1.Text = "*- Automatically backs up your entire computer";
            // 
            // m_lblBullet2
            // 
            this.m_lblBullet2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblBullet2.Location = new System.Drawing.Point(28, 140);
            this.m_lblBullet2.Name = "m_lblBullet2";
            this.m_lblBullet2.Size = new System.Drawing.Size(392, 28);
            this.m_lblBullet2.TabIndex = 2;
            this.m_lblBullet2.Text = "*- Restores lost files quickly and easily";
            // 
            // m_lblBullet3
            // 
            this.m_lblBullet3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblBullet3.Location = new System.Drawing.Point(28, 168);
            this.m_lblBullet3.Name = "m_lblBullet3";
            this.m_lblBullet3.Size = new System.Drawing.Size(392, 28);
            this.m_lblBullet3.TabIndex = 3;
            this.m_lblBullet3.Text = "*- Recovers your entire computer in the event of an emergency";
            // 
            // m_lblBullet4
            // 
            this.m_lblBullet4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblBullet4.Location = new System.Drawing.Point(28, 196);
            this.m_lblBullet4.Name = "m_lblBullet4";
            this.m_lblBullet4.Size = new System.Drawing.Size(392, 28);
            this.m_lblBullet4.TabIndex = 4;
            this.m_lblBullet4.Text = "*- Optimizes backup disk space automatically";
            // 
            // m_lblClickNext
            // 
            this.m_lblClickNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblClickNext.Location = new System.Drawing.Point(7, 273);
            this.m_lblClickNext.Name = "m_lblClickNext";
            this.m_lblClickNext.Size = new System.Drawing.Size(411, 21);
            this.m_lblClickNext.TabIndex = 5;
            this.m_lblClickNext.Text = "*Click Next to continue...";
            this.m_lblClickNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Alvovio.VPro.VProUI.Properties.Resources.status_good_16;
            this.pictureBox1.Location = new System.Drawing.Point(7, 112);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Alvovio.VPro.VProUI.Properties.Resources.status_good_16;
            this.pictureBox2.Location = new System.Drawing.Point(7, 140);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 7;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Alvovio.VPro.VProUI.Properties.Resources.status_good_16;
            this.pictureBox3.Location = new System.Drawing.Point(7, 168);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 8;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::Alvovio.VPro.VProUI.Properties.Resources.status_good_16;
            this.pictureBox4.Location = new System.Drawing.Point(7, 196);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 9;
            this.pictureBox4.TabStop = false;
            // 
            // m_lblWelcome2
            // 
            this.m_lblWelcome2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblWelcome2.Location = new System.Drawing.Point(7, 77);
            this.m_lblWelcome2.Name = "m_lblWelcome2";
            this.m_lblWelcome2.Size = new System.Drawing.Size(392, 28);
            this.m_lblWelcome2.TabIndex = 10;
            this.m_lblWelcome2.Text = "*The easiest way to backup and recover your computer";
            // 
            // WizPageWelcome
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblWelcome2);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_lblClickNext);
            this.Controls.Add(this.m_lblBullet4);
            this.Controls.Add(this.m_lblBullet3);
            this.Controls.Add(this.m_lblBullet2);
            this.Controls.Add(this.m_lblBullet1);
            this.Controls.Add(this.m_lblWelcome);
            this.Name = "WizPageWelcome";
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(424, 300);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //To load the string for the UI
        public override void LocalizeText()
        {
            // Any exception while looking up strings is swallowed, so the labels then keep
            // whatever text they already had.
            try
            {
                // The utility name is the default; a ConfigWizard host replaces it with its own
                // extended product name.
                string ProductName = UIMainUtils.GetProductName();
                ConfigWizard wiz = WizParent as ConfigWizard;

                if (wiz != null)
                {
                    ProductName = wiz.GetProductNameEx();
                }

                // We need to lable the controls
                this.m_lblWelcome.Text = Alvovio.Resources.StringTable.Format("CW_WELCOME_LINE_1", ProductName);
                this.m_lblWelcome2.Text = Alvovio.Resources.StringTable.GetString("CW_WELCOME_LINE_2");

                this.m_lblBullet1.Text = Alvovio.Resources.StringTable.GetString("CW_WELCOME_BULLET_1");
                this.m_lblBullet2.Text = Alvovio.Resources.StringTable.GetString("CW_WELCOME_BULLET_2");
                this.m_lblBullet3.Text = Alvovio.Resources.StringTable.GetString("CW_WELCOME_BULLET_3");
                this.m_lblBullet4.Text = Alvovio.Resources.StringTable.GetString("CW_WELCOME_BULLET_4");
                this.m_lblClickNext.Text = Alvovio.Resources.StringTable.GetString("CW_WELCOME_CLICK_NEXT");
            }
            catch { }
        }

        /// <summary>
        /// Advances unless the privilege check below fails; a host that is not a ConfigWizard
        /// always lets the page advance.
        /// </summary>
        public override bool Next()
        {
            bool bResult = true;
            ConfigWizard wiz = WizParent as ConfigWizard;

            if (wiz != null)
            {
                // If the current pages don't contain the select page then this is a manual editing wizard. We need to prevent
                // nonadmins from running this wizard.
                bool bSelectPagePresent = false;
                // The presence of WizPageSelect marks the normal configuration flow, where no
                // privilege check is made here.
                RandomAccessOrWizardBasePage[] pages = WizParent.WizardPages;
                foreach (RandomAccessOrWizardBasePage page in pages)
                {
                    if (page is WizPageSelect)
                    {
                        bSelectPagePresent = true;
                        break;
                    }
                }

                if (!bSelectPagePresent)
                {
                    if (!wiz.CheckUserPriviledges())
                    {
                        // The error is shown through the wizard's window handle and title, and
                        // returning false keeps the wizard on this page.
                        Result res = new Result("MSG_NO_PERMISSIONS");
                        VProUtils.ShowErrorMessage(WizParent.Handle, WizParent.Text, res, null, VProUtils.MessageFlags.Error);
                        bResult = false;
                    }
                }

            }
            return bResult;

        }

        /// <summary>
        /// Returns the host ConfigWizard's ConfirmExit answer; with any other host the result is
        /// false.
        /// </summary>
        public override bool Cancel()
        {
            bool bResult = false;
            ConfigWizard wiz = WizParent as ConfigWizard;

            if (wiz != null)
            {
                bResult = wiz.ConfirmExit();
            }
            return bResult;
        }
   }
}
