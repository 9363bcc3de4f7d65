/*
 * Shows a localized progress message while an SreApiWrapper removes LOR, and closes itself when
 * the wrapper reports completion. On load it initializes the wrapper with the support files path,
 * subscribes OnRemoveLorDone to RemoveLorDone, then starts UninstallLor. On close it unsubscribes
 * that same delegate.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    public class DlgCustomSrdRemoveLor : BaseDialog
    {
        private SreApiWrapper m_UiInterface;
        private SreApiWrapper.RemoveLorDoneDelegate m_RemoveLorFunction;
        private string m_SupportFilesPath;
        private IContainer components;
        private Label m_lblRemovingLOR;
        
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Loads the localization strings into the form; 
        /// allows us to modify localization strings without recompiling
        /// </summary>
        private void LoadStrings()
        {
            Text = StringTable.GetString("TITLE_REMOVING_LOR");

            m_lblRemovingLOR.Text = StringTable.GetString("UIM_LABEL_REMOVING_LOR");
        }

        public DlgCustomSrdRemoveLor(String pathToSupportFiles)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the label only exists afterwards and the
            // localized text replaces the designer placeholders.
            LoadStrings();
            m_SupportFilesPath = pathToSupportFiles;
        }

        private void OnRemoveLorDone()
        {
            // Runs when the wrapper raises RemoveLorDone; closing then fires FormClosed, which
            // detaches this handler.
            Close();
        }

        private void DlgCustomSrdRemoveLor_Load(object sender, EventArgs e)
        {
            BringToFront();

            m_UiInterface = new SreApiWrapper();
            m_UiInterface.Initialize(m_SupportFilesPath, m_SupportFilesPath);
            // Kept in a field so FormClosed can remove the exact instance added here.
            m_RemoveLorFunction = new SreApiWrapper.RemoveLorDoneDelegate(OnRemoveLorDone);
            m_UiInterface.RemoveLorDone += m_RemoveLorFunction;
            
            // Called only after subscribing, so a completion raised during this call still reaches
            // OnRemoveLorDone.
            m_UiInterface.UninstallLor();
        }

        private void DlgCustomSrdRemoveLor_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Any exception here is shown to the user instead of escaping the close handler.
                m_UiInterface.RemoveLorDone -= m_RemoveLorFunction;
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_lblRemovingLOR = new System.Windows.Forms.Label();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 49);
            this.BaseButtonBar.Size = new System.Drawing.Size(423, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblRemovingLOR);
            this.ContentArea.Size = new System.Drawing.Size(423, 49);
            // 
            // m_lblRemovingLOR
            // 
            this.m_lblRemovingLOR.AutoSize = true;
            this.m_lblRemovingLOR.Location = new System.Drawing.Point(12, 18);
            this.m_lblRemovingLOR.Name = "m_lblRemovingLOR";
            this.m_lblRemovingLOR.Size = new System.Drawing.Size(156, 13);
            this.m_lblRemovingLOR.TabIndex = 0;
            this.m_lblRemovingLOR.Text = "*Removing LightsOut Restore...";
            // 
            // DlgCustomSrdRemoveLor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 89);
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgCustomSrdRemoveLor";
            this.Text = "*DlgCustomSrdRemoveLor";
            this.Load += new System.EventHandler(this.DlgCustomSrdRemoveLor_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgCustomSrdRemoveLor_FormClosed);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
