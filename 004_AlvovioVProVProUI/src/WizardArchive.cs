/*
 * Builds the archive wizard on top of VProWizard, bound to a connection, with six pages that share
 * one image job whose ID is "archive". The source page is seeded with a default file. Errors while
 * building pages are reported in a dialog instead of leaving the constructor. On load it runs the
 * base connection check and then an access check, closing the form on failure, and F1 opens this
 * wizard's help page.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI.Forms;
using Alvovio.VPro;
using Alvovio.VPro.VProUI;


namespace Alvovio.VPro.VProUI
{
    /// ********************************************************
    /// <summary>
    /// WizardArchive Class
    /// </summary>
    public class WizardArchive : VProWizard
    {
        // Local variable used to hold create options and schedule
        VProObj.ImageJob imgJob = new VProObj.ImageJobClass();
        public VProObj.P2vVolumeInfo[] P2vVolumes = null;

        private System.ComponentModel.IContainer components = null;

        /// ***************************************************
        /// <summary>
        /// Constructor
        /// </summary>
        public WizardArchive( VProConnection vProConn, string sDefaultFile ) : base(vProConn)
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            VProUtils.SetWizardSidebarIcon(this);

            // Runs after InitializeComponent and replaces the "LABEL_ARCHIVE_TITLE" key the
            // designer put in Text with its localized string.
            this.LocalizeText();

            try
            {
                m_Connection = vProConn;

                // The same imgJob instance goes to the source, options and finish pages, so what
                // one page sets on the job is seen by the others.
                imgJob.ID = "archive";
                // Create an array of pages to be added to the wizard

                System.Collections.ArrayList wizardPages = new System.Collections.ArrayList();
                wizardPages.Add( new WizPageArchiveWelcome() );
                wizardPages.Add( new WizPageArchiveSource( vProConn, imgJob, sDefaultFile ) );
                wizardPages.Add( new WizPageArchiveMultiVol() );
                wizardPages.Add( new WizPageArchiveDestination( vProConn ) );
                wizardPages.Add( new WizPageCreateOptions( null, vProConn, imgJob ) );
                wizardPages.Add( new WizPageArchiveFinish( vProConn.Protector, imgJob ) );

                // ToArray with a type throws InvalidCastException if any page is not a
                // RandomAccessOrWizardBasePage; that lands in the catch below with WizardPages
                // unassigned.
                WizardPages = (RandomAccessOrWizardBasePage[])wizardPages.ToArray(typeof(RandomAccessOrWizardBasePage));
            }
            catch( Exception exception )
            {
                // The error is shown but not rethrown, so construction still completes, possibly
                // with no pages assigned.
                Result result = new Result( "ERR_CANT_DISPLAY_WIZARD", new object[0] );
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, 
                                                exception.Message, VProUtils.MessageFlags.Error );
            }
        }

        protected override void Dispose(bool disposing)

        {
            if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        /// ***************************************************
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(328, 2);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(328, 2);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(248, 2);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(420, 2);
            // 
            // WizardArchive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(572, 418);
            this.MinimumSize = new System.Drawing.Size(580, 445);
            this.Name = "WizardArchive";
            this.Text = "LABEL_ARCHIVE_TITLE";
            this.ResumeLayout(false);

            this.KeyPreview = true;

            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnWizardArchiveKeyDown);
        }

        public override void LocalizeText()
        {
            base.LocalizeText();
            this.Text = Resources.StringTable.GetString( "LABEL_ARCHIVE_TITLE" );
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);
            // Runs after base.OnLoad, which may already have called Close on a failed connection
            // check; the access check is still evaluated then.
            if ( !UIMainUtils.CheckControlAccess( m_Connection, this ) )
            {
                Close();
            }
        }

        private void OnWizardArchiveKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Fires whichever control has focus, because KeyPreview is enabled in
                // InitializeComponent.
                if (e.KeyCode.Equals(System.Windows.Forms.Keys.F1))
                {
                    ProtectorUtils.DisplayHelp("CopyRecoveryPoint.htm");
                }
            }
            catch (Exception ex)
            {
                // Failures opening help are shown to the user instead of escaping the key handler.
                AlertDialog.Show(ex.ToString());
            }
        }
    }

}
