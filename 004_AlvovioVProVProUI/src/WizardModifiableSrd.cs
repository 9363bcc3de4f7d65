/*
 * A Windows Forms wizard that builds its page list from a mode value when constructed, then on
 * Load initializes the shared SreApiWrapper with the support-files path and stores the destination
 * it reports in the public settings object. CreateSrd adds a CD options page and sets the
 * recovery-disk flag, SetupLor sets the lights-out flag, and the other modes set neither. On
 * close, the driver search flag is reset and each driver-selection page's callback is removed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    public class WizardModifiableSrd : Alvovio.UI.Wizards.ClassicWizard
    {
        #region Private Vars
        /// <summary>
        /// The constructor branches only on CreateSrd and SetupLor, and Welcome is the only page
        /// that receives the mode.
        /// </summary>
        public enum ModifiableSrdMode : byte
        {
            None = 0,
            SetupLor = 1,
            RemoveLor = 2,
            CreateSrd = 3
        };
        
        public ModifiableSrdSettings m_wizardSettings;
        public SreApiWrapper m_SreApiWrapper;
        /// <summary>
        /// The close handler sets this back to true.
        /// </summary>
        public bool m_bNeedToSearchForDrivers = true;
        public bool m_bNeedToSearchForOSTPlugins = true;
        public bool isEarlyExit = false;

        private string m_SupportFilesPath;
        private System.ComponentModel.IContainer components;
        #endregion //private vars.

        #region Constructor/Init

        public WizardModifiableSrd(ModifiableSrdMode mode, string pathToSupportFiles, SreApiWrapper m_SreApiWrapper)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            VProUtils.SetWizardSidebarIcon(this);
            this.ProductUrl = VProUtils.GetProductLogoUrl();

            m_SupportFilesPath = pathToSupportFiles;
            try
            {
                m_wizardSettings = new ModifiableSrdSettings();

                this.m_SreApiWrapper = m_SreApiWrapper;

                // Seven pages are always added and two are optional. For example, CreateSrd with
                // AllowDedupe on yields nine pages, and SetupLor with it off yields seven.
                ArrayList wizPages = new ArrayList();
                wizPages.Add(new WizPageModifiableSrdWelcome(mode));
                wizPages.Add(new WizPageModifiableSrdSource());
                if (mode == ModifiableSrdMode.CreateSrd)
                {
                    this.Text = StringTable.GetString("LABEL_CREATE_RECOVERY_DISK_TITLE");
                    wizPages.Add(new WizPageModifiableSrdCDOptions());
                    m_wizardSettings.IsCreatingRecoveryDisk = true;
                }
                else if (mode == ModifiableSrdMode.SetupLor)
                {
                    this.Text = StringTable.GetString("LABEL_SETUP_LIGHTSOUT_TITLE");
                    m_wizardSettings.IsConfiguringLightsOut = true;
                }
                wizPages.Add(new WizPageModifiableSrdSelectDrivers());
                // The open-storage plugins page is included only when AllowDedupe is set.
                if (VProUIConfig.AllowDedupe)
                {
                    wizPages.Add(new WizPageModifiableSrdSelectOpenStoragePlugins());
                }
                wizPages.Add(new WizPageModifiableSrdStartupOptions());
                wizPages.Add(new WizPageModifiableSrdNetworkOptions());
                wizPages.Add(new WizPageModifiableSrdGetLicense());
                wizPages.Add(new WizPageModifiableSrdFinish());
                // ToArray(Type) builds an array typed as the base page class, so every added page
                // must be castable to RandomAccessOrWizardBasePage.
                this.WizardPages = (RandomAccessOrWizardBasePage[])wizPages.ToArray(typeof(RandomAccessOrWizardBasePage));
            }
            catch(Exception excp)
            {
                // The flag and title are set again here so the error caption reflects the mode.
                // Any mode other than CreateSrd gets the lights-out title in this path.
                if (mode == ModifiableSrdMode.CreateSrd)
                {
                    m_wizardSettings.IsCreatingRecoveryDisk = true;
                    this.Text = StringTable.GetString("LABEL_CREATE_RECOVERY_DISK_TITLE");
                }
                else
                {
                    m_wizardSettings.IsConfiguringLightsOut = true;
                    this.Text = StringTable.GetString("LABEL_SETUP_LIGHTSOUT_TITLE");
                }
                AlertDialog.Show(StringTable.GetString("ERR_CANT_DISPLAY_WIZARD") + 
                    "\n\n" + excp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        #endregion //Constructor/Init.

        #region Methods

        public override void LocalizeText()
        {
            base.LocalizeText();
            // The recovery-disk title is the default and is replaced only when settings exist and
            // the lights-out flag is set.
            this.Text = Alvovio.Resources.StringTable.GetString("LABEL_CREATE_RECOVERY_DISK_TITLE");
            if ((this.m_wizardSettings != null) && 
                (this.m_wizardSettings.IsConfiguringLightsOut))
            {
                this.Text = Alvovio.Resources.StringTable.GetString("LABEL_SETUP_LIGHTSOUT_TITLE");
            }
        }

        /// <summary>
        /// These let pages move focus to the Next button and enable or disable it.
        /// </summary>
        public void SetFocusToNextButton()
        {
            btnNext.Focus();
        }

        public void SetNextButtonEnableStatus(bool enableStatus)
        {
            btnNext.Enabled = enableStatus;
        }

        #endregion //Methods.

        #region Events + Callbacks

        /// <summary>
        /// Exceptions during cleanup are shown in an alert rather than propagated out of the close
        /// event.
        /// </summary>
        private void OnWizardModifiableSrdFormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                this.m_bNeedToSearchForDrivers = true;
                // Only pages that are WizPageModifiableSrdSelectDrivers have their callback
                // removed; the other pages are skipped.
                foreach (RandomAccessOrWizardBasePage page in WizardPages)
                {
                    WizPageModifiableSrdSelectDrivers driversPage = page as WizPageModifiableSrdSelectDrivers;
                    if (driversPage != null)
                    {
                        driversPage.RemoveCallback();
                    }
                }
            }
            catch (Exception exc)
            {
                Alvovio.UI.Forms.AlertDialog.Show(exc.ToString());
            }
        }

        private void WizardModifiableSrd_Load(object sender, EventArgs e)
        {
            this.BringToFront();
            // The same path is passed as both arguments. This runs at Load, after the constructor
            // has stored the wrapper and path, and the destination is read only after Initialize.
            m_SreApiWrapper.Initialize(m_SupportFilesPath, m_SupportFilesPath);
            this.m_wizardSettings.DestinationLocation = m_SreApiWrapper.GetLorDestination();
        }

        #endregion //Events + Callbacks.

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The components container is disposed only on an explicit dispose, not during
                // finalization.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Load and FormClosed are wired here, so their handlers run only because the constructor
        /// calls this first. Finish and Next share location 448,2.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(448, 2);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(448, 2);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(368, 2);
            // 
            // WizardModifiableSrd
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(632, 499);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WizardModifiableSrd";
            this.ShowProgress = false;
            this.Text = "*Modifiable SRD Wizard";
            this.Load += new System.EventHandler(this.WizardModifiableSrd_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnWizardModifiableSrdFormClosed);
            this.ResumeLayout(false);
        }
    }
}
