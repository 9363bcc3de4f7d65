/*
 * Shows a small fixed-size dialog with no control box, whose single centered label says that a
 * deployment to the given machine is under way. The constructor replaces the designer's
 * placeholder text with localized strings built from the machine name and the local computer's
 * product name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.Resources;
using Alvovio.VPro.VProUI;
using Alvovio.Logging;

namespace Alvovio.VPro.VProUI
{
    public class DlgDeployAgentPleaseWait : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblPleaseWait;

        public DlgDeployAgentPleaseWait(string machine, string sTitle)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the theme color replaces the fixed background
            // color set there.
            this.BackColor = Alvovio.UI.Themes.Enterprise.BaseDialog.ContentAreaBackgroundColor;

            VProConnection con = ManagedComputers.GetManagedComputers().LocalComputer.Connection;
            string prodName = UIMainUtils.GetProductNameForAboutBox(VProUtils.GetProductNameEx(con));

            // The machine name is the first format argument and the product name the second.
            m_lblPleaseWait.Text = StringTable.Format("LABEL_DEPLOY_PLEASE_WAIT",
                machine, prodName);
            this.Text = StringTable.GetString("TITLE_DEPLOY_AGENT");
            // A non-null title replaces the default localized caption, and null keeps it.
            if (sTitle != null)
                this.Text = sTitle;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblPleaseWait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // m_lblPleaseWait
            this.m_lblPleaseWait.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblPleaseWait.Location = new System.Drawing.Point(7, 7);
            this.m_lblPleaseWait.Name = "m_lblPleaseWait";
            this.m_lblPleaseWait.Size = new System.Drawing.Size(427, 63);
            this.m_lblPleaseWait.TabIndex = 1;
            this.m_lblPleaseWait.Text = "*Deploying Alvovio System Recovery Agent To {0}. Please Wait...";
            this.m_lblPleaseWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // DlgDeployAgentPleaseWait
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(247)), ((System.Byte)(247)));
            this.ClientSize = new System.Drawing.Size(439, 72);
            this.ControlBox = false;
            this.Controls.Add(this.m_lblPleaseWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgDeployAgentPleaseWait";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "*Deploy Alvovio System Recovery Agent";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
