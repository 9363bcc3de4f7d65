/*
 * Runs a license-installation wizard over a VProConnection. The constructor reads the current
 * license from the connection's Protector and caches its expiry state and licensing models. It
 * then builds the page list: a consumer or enterprise license page chosen by the effective
 * licensing model, followed by a finish page. LicenseLater and LicenseSuccess are plain flags that
 * nothing in this class changes from false.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.VPro;
using Alvovio.UI;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Wizards;
using System.Security;
using System.Security.AccessControl;


namespace Alvovio.VPro.VProUI
{
    public class WizardInstallLicense : ClassicWizard
    {
        private System.ComponentModel.IContainer components = null;
        private bool m_bLicenseLater = false;
        private bool m_bLicenseSuccess = false;
        private string m_sLicensingModel;
        private string m_sOptionLicensingModel;
        private string m_sExpirationDays;
        private bool m_bExpired = false;
        /// <summary>
        /// When true, LicensingModel ignores the option model and returns the protector's own
        /// model.
        /// </summary>
        private bool m_bOverrideOptionModel;
        private VProConnection m_Connection;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardInstallLicense));
            this.SuspendLayout();
            // 
            // btnFinish
            // 
            resources.ApplyResources(this.btnFinish, "btnFinish");
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            // 
            // WizardInstallLicense
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(246)), ((System.Byte)(218)));
            resources.ApplyResources(this, "$this");
            this.Name = "WizardInstallLicense";
            this.ShowProgress = false;
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public WizardInstallLicense( VProConnection conn )
            : this(conn, false)
        {
        }

        public WizardInstallLicense(VProConnection conn, bool bOverrideOptionModel)
        {
            m_Connection = conn;
            m_bOverrideOptionModel = bOverrideOptionModel;

            InitializeComponent();
            VProUtils.SetWizardSidebarIcon(this);
            ProductUrl = VProUtils.GetProductLogoUrl();
            VProUtils.FixupWizardAttributes(this);

            ArrayList al = new ArrayList();

            VProObj.AgentLicense lic;
            // Casting through object with "as" gives null when the Protector lacks
            // IProtectorAuto2, which selects the older License property instead.
            VProAuto.IProtectorAuto2 auto2 = (object)m_Connection.Protector as VProAuto.IProtectorAuto2;
            if (auto2 != null)
            {
                // The direct cast throws if the returned object is not an AgentLicense.
                lic = (VProObj.AgentLicense)auto2.get_LicenseEx(null, null);
            }
            else
            {
                lic = (VProObj.AgentLicense)m_Connection.Protector.License;
            }

            m_bExpired = lic.Expired;
            // Kept as text, so 30 days is stored as "30".
            m_sExpirationDays = lic.ExpirationDays.ToString();

            // Without IProtectorAuto4 both model strings stay null, no license page is added, and
            // the wizard shows only the finish page.
            VProAuto.IProtectorAuto4 auto4 = (object)m_Connection.Protector as VProAuto.IProtectorAuto4;
            if (auto4 != null)
            {
                m_sLicensingModel = auto4.LicensingModel;
                m_sOptionLicensingModel = auto4.OptionLicensingModel;
                // Reads the property rather than the field so the option model can take
                // precedence; a model that matches neither constant adds no license page.
                if (LicensingModel == VProConsts.LICENSING_MODEL_CONSUMER)
                {
                    al.Add(new WizPageConsumerLicense(m_Connection));
                }
                else if (LicensingModel == VProConsts.LICENSING_MODEL_ENTERPRISE)
                {
                    al.Add(new WizPageEnterpriseLicense(m_Connection));
                }
            }

            al.Add(new WizPageLicenseFinish(m_Connection));
            // Page order follows the list, so any license page comes before the finish page.
            WizardPages = (RandomAccessOrWizardBasePage[])al.ToArray(typeof(RandomAccessOrWizardBasePage));
        }

        //the LocalizeText method is overriden in the derived class
        public override void LocalizeText()
        {
            base.LocalizeText();
            // The empty catch hides any failure: if GetProductName throws, Text keeps the base
            // value, and if GetProductNameEx throws, Text keeps the plain product name.
            try
            {
                Text = UIMainUtils.GetProductName();
                if (m_Connection != null)
                {
                    Text = VProUtils.GetProductNameEx(m_Connection);
                }
            }
            catch
            {
            }
        }

        public bool ConfirmExit()
        {
            // Always allows the wizard to exit.
            return true;
        }

        public bool LicenseLater
        {
            get
            {
                return m_bLicenseLater;
            }
            set
            {
                m_bLicenseLater = value;
            }
        }

        public bool LicenseSuccess
        {
            get
            {
                return m_bLicenseSuccess;
            }
            set
            {
                m_bLicenseSuccess = value;
            }
        }

        public string LicensingModel
        {
            get
            {
                // The option model wins only when it is not overridden, is non-empty, and differs
                // case-insensitively from LICENSING_MODEL_NONE; for example, an empty option model
                // or one equal to that constant falls through to the base model.
                if (!m_bOverrideOptionModel && m_sOptionLicensingModel != null
                    && m_sOptionLicensingModel.Length > 0
                    && String.Compare(m_sOptionLicensingModel, VProConsts.LICENSING_MODEL_NONE, true) != 0)
                {
                    return m_sOptionLicensingModel;
                }

                return m_sLicensingModel;
            }
        }

        public string ExpirationDays
        {
            get
            {
                return m_sExpirationDays;
            }
        }

        public bool Expired
        {
            get
            {
                return m_bExpired;
            }
        }
    }
}
