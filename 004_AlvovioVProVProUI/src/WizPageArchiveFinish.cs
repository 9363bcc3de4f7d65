/*
 * Final page of the archive wizard. On activation it gathers the source and destination of each
 * volume the parent wizard marks as included, and shows them in a summary built by
 * ProtectorUtils.GetArchiveFinishInfo from those lists, the protector and the image job. On Finish
 * it copies the image job's imaging options into a V2iDiskOptionsClass and attaches it to each
 * included volume, along with the localized job display text. It then hands the wizard's volume
 * list to UIMainUtils.RunArchiveImageJobDlg.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI;
using Alvovio.UI.Wizards;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.UI.Themes;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    public class WizPageArchiveFinish : ClassicWizardPage
    {
        /// <summary>
        /// Source of the imaging options copied onto each volume in Finish and passed to the
        /// summary builder in Activate.
        /// </summary>
        private VProObj.ImageJob m_imgJob = null;
        /// <summary>
        /// Cast to IProtectorAuto4 in Finish; only that interface lets the job dialog run.
        /// </summary>
        private VProAuto.IProtectorAuto m_Protector = null;

        #region VS Designer Controls

        private Label m_lblFinish;
        private TextBox m_tbSummary;
        private IContainer components;
        #endregion

        /// <summary>
        /// Text given to each included volume in Finish; it stays empty until LocalizeText has
        /// called LoadStrings.
        /// </summary>
        private string m_archiveJobDisplayText = string.Empty;
        /// <summary>
        /// Constructor
        /// </summary>
        public WizPageArchiveFinish(VProAuto.IProtectorAuto protector, VProObj.ImageJob imgJob)
        {
            InitializeComponent();

            // Set after InitializeComponent so it replaces the font given by the designer code.
            m_lblFinish.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);

            m_imgJob = imgJob;
            m_Protector = protector;
        }

        public override void LocalizeText()
        {
            LoadStrings();
        }
        /// <summary>
        /// Copies all strings from the string table to the UI
        /// </summary>
        private void LoadStrings()
        {
            m_lblFinish.Text = StringTable.GetString("LABEL_ARCHIVE_FINISH_TITLE");
            // Cleared here because Activate rebuilds the summary each time the page is shown.
            m_tbSummary.Text = string.Empty;
            this.Name = "WizPageArchiveFinish";
            m_archiveJobDisplayText = StringTable.GetString("ARCHIVEJOB_DISPLAY_TEXT");
        }

        /// <summary>
        /// Overridable for whenever the page is initializing itself
        /// </summary>
        public override void Activate()
        {
            // The parent's P2vVolumes list drives both the summary here and the job setup in
            // Finish.
            WizardArchive wizard = WizParent as WizardArchive;

            int[] lParam = new int[1] { 8 };

            // With a count of one, EM_SETTABSTOPS uses the single value in lParam as the spacing
            // for every tab stop in the summary box.
            VProUtils.SendMessage(m_tbSummary.Handle, VProUtils.EM_SETTABSTOPS, 1, lParam);

            string sources = "";
            string destinations = "";

            foreach (VProObj.P2vVolumeInfo volInfo in wizard.P2vVolumes)
            {
                // Volumes left out of the virtual disk appear in neither list.
                if (volInfo.IncludeInVirtualDisk == true)
                {
                    sources = sources + VProUtils.GetLocationDisplayFilename(volInfo.SourceLocation) + ", \r\n";
                    destinations = destinations + VProUtils.GetLocationDisplayFilename(volInfo.DestinationLocation) + ", \r\n";
                }
            }

            //remove the trailing separator
            int index = sources.LastIndexOf(',');
            // Each entry ends in ", \r\n", so the last comma is the final separator. For example,
            // "C:, \r\nD:, \r\n" becomes "C:, \r\nD:". If no volume is included, the index is -1
            // and the string stays empty.
            if (index >= 0)
                sources = sources.Substring(0, index);

            index = destinations.LastIndexOf(',');
            if (index >= 0)
                destinations = destinations.Substring(0, index);

            m_tbSummary.Text = ProtectorUtils.GetArchiveFinishInfo(m_Protector, m_imgJob, sources, destinations);
        }

        /// <summary>
        /// Overridable for whenever the page is finishing
        /// </summary>
        public override bool Finish()
        {
            // NOTE:  Invoke the already existing RunArchiveImageJob function to
            //        schedule the post-convert-2-image jobs (via a copy recovery point command)

            WizardArchive wizard = WizParent as WizardArchive;

            VProObj.V2iDiskOptionsClass disk = new VProObj.V2iDiskOptionsClass();

            // If the protector does not implement IProtectorAuto4, no job is started, yet Finish
            // still returns true.
            VProAuto.IProtectorAuto4 p4 = m_Protector as VProAuto.IProtectorAuto4;

            disk.ID = m_imgJob.ID;
            disk.Compression = m_imgJob.Compression;
            disk.Description = m_imgJob.Description;
            // The password hash is copied only when encryption is set or a hash already exists;
            // otherwise the new options object keeps its own value.
            if (m_imgJob.Encryption != VProObj.eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE || m_imgJob.EncryptedPassword != null)
            {
                disk.EncryptedPassword = m_imgJob.EncryptedPassword;    // use the password hash (if we have one)
            }
            disk.Encryption = m_imgJob.Encryption;
            disk.SkipBadSectors = m_imgJob.SkipBadSectors;
            disk.SmartSector = m_imgJob.SmartSector;
            disk.SpanSizeMB = m_imgJob.SpanSizeMB;
            disk.VerifyImage = m_imgJob.VerifyImage;



            // for each volume included in the wizard's list, set up an archive job using the
            // properties given in this wizard
            if (p4 != null)
            {
                foreach (VProObj.P2vVolumeInfo volInfo in wizard.P2vVolumes)
                {
                    if (volInfo.IncludeInVirtualDisk)
                    {
                        // Only included volumes receive the options and display text; the rest are
                        // passed on unchanged.
                        volInfo.DestinationOptions = disk;
                        volInfo.RunJobDisplayText = m_archiveJobDisplayText;
                    }
                }
                // The full volume list goes to the dialog, including volumes that are not
                // included.
                UIMainUtils.RunArchiveImageJobDlg(this.Handle, p4, wizard.P2vVolumes, false, false);
            }

            return true;
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The designer container owns any components it created, so disposing it releases
                // them with the page.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblFinish = new System.Windows.Forms.Label();
            this.m_tbSummary = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_lblFinish
            // 
            this.m_lblFinish.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblFinish.Location = new System.Drawing.Point(14, 14);
            this.m_lblFinish.Name = "m_lblFinish";
            this.m_lblFinish.Size = new System.Drawing.Size(360, 77);
            this.m_lblFinish.TabIndex = 0;
            this.m_lblFinish.Text = "*Completing the Copy Recovery Point Wizard";
            // 
            // m_tbSummary
            // 
            this.m_tbSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSummary.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbSummary.Location = new System.Drawing.Point(14, 91);
            this.m_tbSummary.Multiline = true;
            this.m_tbSummary.Name = "m_tbSummary";
            this.m_tbSummary.ReadOnly = true;
            this.m_tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_tbSummary.Size = new System.Drawing.Size(361, 241);
            this.m_tbSummary.TabIndex = 1;
            this.m_tbSummary.Text = "*Summary goes here.";
            this.m_tbSummary.WordWrap = false;
            // 
            // WizPageArchiveFinish
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_tbSummary);
            this.Controls.Add(this.m_lblFinish);
            this.HeaderDescription = "*Completing the Export Recovery Point Wizard";
            this.Name = "WizPageArchiveFinish";
            this.ShowButtonFinish = true;
            this.ShowButtonNext = false;
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(400, 350);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
