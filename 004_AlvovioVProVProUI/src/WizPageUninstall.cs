/*
 * Uninstall page of the setup wizard. `Activate` shows the reclaim-disk-space option only when the
 * saved setting is "1" and the EasySetup object reports that volume deletion is available.
 * `Finish` writes settings, schedules volume deletion if chosen, and asks EasySetup to run the
 * uninstall. It then sets the wizard result to Cancel and always returns true.
 */
using System.Text;
using System.Windows.Forms;
using System.ServiceProcess;
using System.DirectoryServices;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Microsoft.Win32;
using System.ComponentModel;
using System.Management;


using Alvovio.Resources;


namespace Alvovio.VPro.VProUI
{
    public class WizPageUninstall : Alvovio.UI.Forms.RandomAccessOrWizardBasePage  
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_lblPara1;
        private System.Windows.Forms.CheckBox m_chbReclaim;
        private System.Windows.Forms.Label m_lblPara2;
        private System.Windows.Forms.Label m_lblPara3;
        private System.Windows.Forms.PictureBox m_pbWarning;

        /// <summary>
        /// One EasySetup instance is created with the page and shared by `Activate` and `Finish`.
        /// </summary>
        EasySetupInt.IEasySetup m_es = (EasySetupInt.IEasySetup) new EasySetupInt.CEasySetupClass(); 

        public WizPageUninstall()
        {
            InitializeComponent();

            // The bold font is built from the designer font, so the size and family stay the same.
            m_lblPara3.Font = new System.Drawing.Font(m_lblPara3.Font, System.Drawing.FontStyle.Bold);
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
            this.m_lblPara1 = new System.Windows.Forms.Label();
            this.m_chbReclaim = new System.Windows.Forms.CheckBox();
            this.m_lblPara2 = new System.Windows.Forms.Label();
            this.m_lblPara3 = new System.Windows.Forms.Label();
            this.m_pbWarning = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblPara1
            // 
            this.m_lblPara1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblPara1.Location = new System.Drawing.Point(7, 7);
            this.m_lblPara1.Name = "m_lblPara1";
            this.m_lblPara1.Size = new System.Drawing.Size(414, 77);
            this.m_lblPara1.TabIndex = 0;
            this.m_lblPara1.Text = "*You have chosen to completely remove <ProductName> from this computer. If you click Finish you will be prompted to uninstall.\r\n\r\nIf you do not want to remove the product, click Back.";
            this.m_lblPara1.UseMnemonic = false;
            // 
            // m_chbReclaim
            // 
            this.m_chbReclaim.AutoSize = true;
            this.m_chbReclaim.Location = new System.Drawing.Point(7, 91);
            this.m_chbReclaim.Name = "m_chbReclaim";
            this.m_chbReclaim.Size = new System.Drawing.Size(235, 18);
            this.m_chbReclaim.TabIndex = 1;
            this.m_chbReclaim.Text = "*&Reclaim disk space from D: and add it to C:";
            this.m_chbReclaim.UseVisualStyleBackColor = true;
            // 
            // m_lblPara2
            // 
            this.m_lblPara2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblPara2.Location = new System.Drawing.Point(21, 112);
            this.m_lblPara2.Name = "m_lblPara2";
            this.m_lblPara2.Size = new System.Drawing.Size(396, 46);
            this.m_lblPara2.TabIndex = 2;
            this.m_lblPara2.Text = "*Reclaiming disk space will delete D: and expand C: to use the space previously used by D:.";
            // 
            // m_lblPara3
            // 
            this.m_lblPara3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblPara3.Location = new System.Drawing.Point(56, 158);
            this.m_lblPara3.Name = "m_lblPara3";
            this.m_lblPara3.Size = new System.Drawing.Size(362, 32);
            this.m_lblPara3.TabIndex = 3;
            this.m_lblPara3.Text = "*Note: If you choose to reclaim D:, all data on D: will be lost.";
            // 
            // m_pbWarning
            // 
            this.m_pbWarning.Image = global::Alvovio.VPro.VProUI.Properties.Resources.status_problem_32;
            this.m_pbWarning.Location = new System.Drawing.Point(21, 154);
            this.m_pbWarning.Name = "m_pbWarning";
            this.m_pbWarning.Size = new System.Drawing.Size(32, 32);
            this.m_pbWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pbWarning.TabIndex = 4;
            this.m_pbWarning.TabStop = false;
            // 
            // WizPageUninstall
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_pbWarning);
            this.Controls.Add(this.m_lblPara3);
            this.Controls.Add(this.m_lblPara2);
            this.Controls.Add(this.m_chbReclaim);
            this.Controls.Add(this.m_lblPara1);
            this.HeaderTitle = "*Uninstall";
            this.Name = "WizPageUninstall";
            this.ShowButtonFinish = true;
            this.ShowButtonNext = false;
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(424, 300);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbWarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public override void LocalizeText()
        {
            try
            {
                m_lblPara1.Text = StringTable.Format("CW_UNINSTALL_PARAGRAPH_1", UIMainUtils.GetProductName());
                m_chbReclaim.Text = StringTable.GetString("CW_UNINSTALL_CHECKBOX_RECLAIM");
                m_lblPara2.Text = StringTable.GetString("CW_UNINSTALL_PARAGRAPH_2");
                m_lblPara3.Text = StringTable.GetString("CW_UNINSTALL_PARAGRAPH_3");
            }
            catch
            {
            }
        }

        public override void Activate()
        {
            this.Cursor = Cursors.WaitCursor;

            bool bShowReclaim = false;

            string strShowSpace = VProUtils.ReadAppData(VProConsts.SETTING_SHOW_RECLAIM_DISK_SPACE);
            // The availability call is made only when the setting is "1", because `&&`
            // short-circuits.
            if (strShowSpace == "1" && m_es.IsDeleteVolumeAvailable())
            {
                bShowReclaim = true;
            }

            m_chbReclaim.Visible = bShowReclaim;
            // Unchecked when hidden, so `Finish` cannot schedule deletion from an earlier visit.
            if (bShowReclaim == false)
                m_chbReclaim.Checked = false;

            m_lblPara2.Visible = bShowReclaim;
            m_lblPara3.Visible = bShowReclaim;
            m_pbWarning.Visible = bShowReclaim;

            this.Cursor = Cursors.Default;
        }


        /// <summary>
        /// Always allows Next.
        /// </summary>
        public override bool Next()
        {
            return true;
        }

        public override bool Finish()
        {
            try
            {
                VProUtils.WriteAppData(VProConsts.SETTING_TRAY_RUN_CONSOLE, "1");
                VProUtils.WriteAppData(VProConsts.SETTING_SHOW_WELCOME, "1");

                // Deletion is scheduled before `CallUninstall`, so it is already set up when the
                // uninstall prompt appears.
                if (m_chbReclaim.Enabled && m_chbReclaim.Checked)
                {
                    m_es.SetupDeleteVolume();
                }

                // this will ask the user if they want uninstall the product
                m_es.CallUninstall(false);

                ConfigWizard wizard1 = this.WizParent as ConfigWizard;
                // Throws if the parent is not a `ConfigWizard`; the empty catch hides that.
                wizard1.WizardResult = DialogResult.Cancel;
            }
            catch
            {
            }

            // Returns true even when a step failed.
            return true;
        }

        /// <summary>
        /// Closes only if `ConfirmExit` agrees, and never without a `ConfigWizard` parent.
        /// </summary>
        public override bool Cancel()
        {
            bool bCloseDialog = false;
            ConfigWizard wizConfig = this.WizParent as ConfigWizard;
            if (wizConfig != null)
            {
                bCloseDialog = wizConfig.ConfirmExit();
            }
            return bCloseDialog;
        }
    }
}
