/*
 * Shows the license agreement as RTF text and only lets the user continue with Next after choosing
 * Accept. LocalizeText sets the header and radio texts, then loads the first file matching
 * EULA*.rtf from a Shared folder next to the executable's parent directory. If that fails or finds
 * nothing, the error is swallowed and Accept is disabled. The page starts with Decline checked and
 * Next disabled, and Accept_CheckedChanged turns Next on or off through the host. Cancel passes
 * the exit decision to the hosting ConfigWizard.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Wizard page that shows the license agreement and lets the user accept or decline it.
    /// </summary>
    public class WizPageLicenseAgreement : RandomAccessOrWizardBasePage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox m_rtfAgreement;
        private System.Windows.Forms.RadioButton m_rbAccept;
        private System.Windows.Forms.RadioButton m_rbDecline;

        public WizPageLicenseAgreement()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #region Public Members
        /// <summary>
        /// Sets the localized texts and loads the license agreement file.
        /// </summary>
        public override void LocalizeText()
        {
            try
            {
                HeaderTitle = StringTable.GetString("LICENSE_AGREEMENT_HEADER");
                HeaderDescription = StringTable.GetString("LICENSE_AGREEMENT_DESC");

                m_rbAccept.Text = StringTable.GetString("LICENSE_AGREEMENT_RADIO_ACCEPT");
                m_rbDecline.Text = StringTable.GetString("LICENSE_AGREEMENT_RADIO_DECLINE");

                // Load Eula file:
                string path = Application.ExecutablePath;
                FileInfo fi = new FileInfo(path);
                // The executable's directory is climbed one level: for an executable in
                // C:\App\bin, this gives C:\App\Shared.
                path = Path.Combine(fi.Directory.Parent.FullName, "Shared");
                DirectoryInfo di = new DirectoryInfo(path);
                FileInfo[] fis = di.GetFiles("EULA*.rtf");
                string eulaPath = "";
                // Only the first file GetFiles returns is used, and any other matches are ignored.
                foreach(FileInfo f in fis)
                {
                    eulaPath = f.FullName;
                    break;
                }
                if (eulaPath.Length > 0 && File.Exists(eulaPath))
                {
                    m_rtfAgreement.LoadFile(eulaPath, RichTextBoxStreamType.RichText);
                }
            }
            catch
            {
            }

            // This runs after the try block, so it covers a missing folder, no matching file and a
            // load that threw.
            if (m_rtfAgreement.Text.Length == 0)
            {
                // With Accept disabled and Decline checked, Next stays disabled and the wizard
                // cannot go past this page.
                m_rbAccept.Enabled = false;
            }
        }

        public override void Activate()
        {
        }

        public override bool Next()
        {
            return true;
        }

        public override bool Cancel()
        {
            bool retVal = false;
            // If the page is not hosted by a ConfigWizard, the method returns false without
            // asking.
            ConfigWizard host = WizParent as ConfigWizard;
            if (host != null)
            {
                retVal = host.ConfirmExit();
            }
            return retVal;
        }
        #endregion

        private void Accept_CheckedChanged(object sender, EventArgs e)
        {
            // Because the radio buttons are exclusive, checking Decline also raises this event for
            // Accept, which turns Next off again.
            EnableButtonNext = m_rbAccept.Checked;
            // The host must refresh its buttons, or the new EnableButtonNext value would not show.
            WizParent.UpdatePageButtons();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_rtfAgreement = new System.Windows.Forms.RichTextBox();
            this.m_rbAccept = new System.Windows.Forms.RadioButton();
            this.m_rbDecline = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // m_rtfAgreement
            // 
            this.m_rtfAgreement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_rtfAgreement.Location = new System.Drawing.Point(3, 3);
            this.m_rtfAgreement.Name = "m_rtfAgreement";
            this.m_rtfAgreement.ReadOnly = true;
            this.m_rtfAgreement.Size = new System.Drawing.Size(418, 246);
            this.m_rtfAgreement.TabIndex = 0;
            this.m_rtfAgreement.Text = "";
            // 
            // m_rbAccept
            // 
            this.m_rbAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_rbAccept.AutoSize = true;
            this.m_rbAccept.Location = new System.Drawing.Point(3, 255);
            this.m_rbAccept.Name = "m_rbAccept";
            this.m_rbAccept.Size = new System.Drawing.Size(182, 18);
            this.m_rbAccept.TabIndex = 1;
            this.m_rbAccept.Text = "*I &accept the License Agreement";
            this.m_rbAccept.UseVisualStyleBackColor = true;
            this.m_rbAccept.CheckedChanged += new System.EventHandler(this.Accept_CheckedChanged);
            // 
            // m_rbDecline
            // 
            this.m_rbDecline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_rbDecline.AutoSize = true;
            this.m_rbDecline.Checked = true;
            this.m_rbDecline.Location = new System.Drawing.Point(3, 279);
            this.m_rbDecline.Name = "m_rbDecline";
            this.m_rbDecline.Size = new System.Drawing.Size(215, 18);
            this.m_rbDecline.TabIndex = 2;
            this.m_rbDecline.TabStop = true;
            this.m_rbDecline.Text = "*I &do not accept the License Agreement";
            this.m_rbDecline.UseVisualStyleBackColor = true;
            // 
            // WizPageLicenseAgreement
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_rbDecline);
            this.Controls.Add(this.m_rbAccept);
            this.Controls.Add(this.m_rtfAgreement);
            this.EnableButtonNext = false;
            this.Name = "WizPageLicenseAgreement";
            this.Size = new System.Drawing.Size(424, 300);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
