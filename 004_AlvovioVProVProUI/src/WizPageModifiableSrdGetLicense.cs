/*
 * A wizard page where the user picks how the custom recovery environment is licensed: use the key
 * activated on this computer, type a 16-character key into four boxes, or be prompted later.
 * Activate reads the machine serial through a COM license object and offers the machine option
 * only when one exists. Radio changes go through LicenseNow, and typing in the boxes goes through
 * the TextChanged handlers; both recompute the wizard's Next button. Next checks a typed key and
 * writes the chosen option into the parent wizard's LicensingOptions. Activate must run before the
 * other handlers, because it sets parentWizard and license.
 */
namespace Alvovio.VPro.VProUI {
    using Alvovio.UI.Forms;
    using Alvovio.Resources;
    using System;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for WizPageModifiableSrdGetLicense.
    /// </summary>

    public partial class WizPageModifiableSrdGetLicense : RandomAccessOrWizardBasePage
    {
        /// <summary>
        /// Enumeration that is used for maintaining the possible license options.
        /// </summary>
        private enum LicenseOptions : byte
        {
            /// <summary>
            /// Input license.
            /// </summary>
            InputLicense,
            /// <summary>
            /// Use local machine license.
            /// </summary>
            UseLocalMachineLicense,
            /// <summary>
            /// Do not license.
            /// </summary>
            DoNotLicense
        }
        /// <summary>
        /// Variable to hold the licence key serial number.
        /// </summary>
        private string licenseKeySerialNumber = string.Empty;
        /// <summary>
        /// Set by Activate unless it returns early. Next and every Next-button update go through
        /// it.
        /// </summary>
        private WizardModifiableSrd parentWizard;
        /// <summary>
        /// COM license object created in Activate. Next uses it to check a typed key.
        /// </summary>
        private ComLicense.IComLicense license;

        /// <summary>
        /// Strings are loaded after InitializeComponent so the localized texts replace the
        /// designer's placeholder texts, which are marked with a leading "*".
        /// </summary>
        public WizPageModifiableSrdGetLicense()
        {
            InitializeComponent();
            LoadStrings();
        }
        /// <summary>
        /// Method to localize the application strings.
        /// </summary>             
        public override void LocalizeText()
        {

        }

        /// <summary>
        /// Fills the page header and every radio button and label text from StringTable by resource
        /// key.
        /// </summary>
        private void LoadStrings()
        {
            this.HeaderTitle = StringTable.GetString("UIM_TITLE_LICENSING");
            this.HeaderDescription = StringTable.GetString("LABEL_LICENSING_SUBTITLE");
            this.m_rbInputLicense.Text = StringTable.GetString("UIM_RB_INPUT_LICENSE");
            this.m_rbUseMachineLicense.Text = StringTable.GetString("UIM_RB_USE_MACHINE_LICENSE");
            this.m_rbLicenseLater.Text = StringTable.GetString("UIM_RB_LICENSE_LATER");
            this.m_lblPromptForLicense.Text = StringTable.GetString("LABEL_PROMPT_FOR_LICENSE");
        }

        public override String ToString()
        {
            return base.ToString();
        }

        public override void Activate()
        {
            // Once a machine serial has been found, later activations return here and keep the
            // user's current choice. When none was found, the lookup and the default selection
            // repeat on every activation.
            if (!string.IsNullOrEmpty(licenseKeySerialNumber))
            {
                return;
            }

            parentWizard = (WizardModifiableSrd)this.WizParent;
            // Next starts disabled, and one of the branches below enables it again.
            parentWizard.SetNextButtonEnableStatus(false);
            WizardModifiableSrd wizard = (WizardModifiableSrd)this.wizardParent;
            // A new COM instance is created on each activation that gets this far, replacing any
            // earlier one.
            license = new ComLicense.InstanceClass();
            licenseKeySerialNumber = license.GetSerialNumber();

            // The machine option is both enabled and preselected only when the COM object returned
            // a non-empty serial.
            bool enabled = !string.IsNullOrEmpty(licenseKeySerialNumber);

            this.m_rbUseMachineLicense.Enabled = enabled;
            this.m_rbUseMachineLicense.Checked = enabled;

            // With no machine serial and "later" not chosen, the page falls back to the typed-key
            // option. Next is then enabled only if the four boxes already join into a key that the
            // COM object accepts.
            if (!m_rbUseMachineLicense.Checked && !m_rbLicenseLater.Checked)
            {
                m_rbInputLicense.Checked = true;
                string licenseKey = this.vipTextBox1.Text.Trim() + this.vipTextBox2.Text.Trim() + this.vipTextBox3.Text.Trim() + this.vipTextBox4.Text.Trim();
                this.parentWizard.SetNextButtonEnableStatus(license.SerialNumberIsValid(licenseKey));
            }
            if (m_rbUseMachineLicense.Checked || m_rbLicenseLater.Checked)
                this.parentWizard.SetNextButtonEnableStatus(true);
        }
        /// <summary>
        /// Returning false keeps the wizard on this page. On true, exactly one of the three
        /// licensing branches below has been written to the wizard settings.
        /// </summary>
        public override bool Next()
        {
            if (m_rbInputLicense.Checked)
            {
                // The key is joined without dashes. For example, "AB", "CDEF", "GHIJ" and "KLMNOP"
                // give "ABCDEFGHIJKLMNOP".
                string licenseKey = this.vipTextBox1.Text.Trim() + this.vipTextBox2.Text.Trim() + this.vipTextBox3.Text.Trim() + this.vipTextBox4.Text.Trim();
                try
                {
                    if (!license.SerialNumberIsValid(licenseKey))
                    {
                        // The error message shows the dashed form of the key, so the user can
                        // compare it with what they typed.
                        string licenseNumberKey = StringTable.Format("ERROR_INVALID_LICENSE", this.GetLicenseSerialNumber());
                        AlertDialog.Show(this, licenseNumberKey, StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                catch (Exception exc)
                {
                    // A validation exception is shown as the dashed key followed by the exception
                    // text, and the page stays put.
                    string excMessgae = this.GetLicenseSerialNumber() + " : " + VProUtils.GetErrorMessage(exc.Message, true);
                    AlertDialog.Show(this, excMessgae, StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // A typed key is stored undashed, in the same form that was validated.
                parentWizard.m_wizardSettings.LicensingOptions.IsEnteringLicense = true;
                parentWizard.m_wizardSettings.LicensingOptions.IsGettingLocalLicense = false;
                parentWizard.m_wizardSettings.LicensingOptions.IsLicensing = true;
                parentWizard.m_wizardSettings.LicensingOptions.LicenseKey = licenseKey;
            }
            else if (m_rbUseMachineLicense.Checked)
            {
                parentWizard.m_wizardSettings.LicensingOptions.IsEnteringLicense = false;
                parentWizard.m_wizardSettings.LicensingOptions.IsGettingLocalLicense = true;
                parentWizard.m_wizardSettings.LicensingOptions.IsLicensing = true;
                // The machine serial read in Activate becomes the key stored in the settings.
                parentWizard.m_wizardSettings.LicensingOptions.LicenseKey = licenseKeySerialNumber;
            }
            else
            {
                // This branch is "prompt for a license key later". LicenseKey is not touched here,
                // so it keeps whatever value it had before.
                parentWizard.m_wizardSettings.LicensingOptions.IsEnteringLicense = false;
                parentWizard.m_wizardSettings.LicensingOptions.IsGettingLocalLicense = false;
                parentWizard.m_wizardSettings.LicensingOptions.IsLicensing = false;
            }
            return true;
        }
        /// <summary>
        /// Fills all four boxes only when given exactly four non-empty parts; any other input
        /// leaves the boxes unchanged. Part lengths are not checked here, and MaxLength does not
        /// limit text set in code. A wrong-length part therefore just leaves Next disabled via the
        /// TextChanged handlers.
        /// </summary>
        public void HandleClipboardOperation(string[] splittedParts)
        {
            if (splittedParts == null || splittedParts.Length == 0)
                return;

            if (splittedParts.Length != 4)
                return;

            if (String.IsNullOrEmpty(splittedParts[0]) || String.IsNullOrEmpty(splittedParts[1]) || String.IsNullOrEmpty(splittedParts[2]) || String.IsNullOrEmpty(splittedParts[3]))
                return;

            // Each assignment raises that box's TextChanged handler, which may move focus and
            // recomputes the Next button.
            vipTextBox1.Text = splittedParts[0];
            vipTextBox2.Text = splittedParts[1];
            vipTextBox3.Text = splittedParts[2];
            vipTextBox4.Text = splittedParts[3];
        }

        #region Control Event Handlers

        /// <summary>
        ///		Executes when radio button check state is changed.
        /// </summary>
        private void OnRadioButtonCheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                RadioButton rb = (RadioButton)sender;

                // The mapping depends on the controls' Name strings. A renamed radio button falls
                // into the default case and stops updating the panel. The handler also runs for
                // the button that became unchecked, and it passes that button's option.
                switch (rb.Name)
                {
                    case "m_rbInputLicense":
                        {
                            LicenseNow(LicenseOptions.InputLicense);
                        }
                        break;

                    case "m_rbUseMachineLicense":
                        {
                            LicenseNow(LicenseOptions.UseLocalMachineLicense);
                        }
                        break;

                    case "m_rbLicenseLater":
                        {
                            LicenseNow(LicenseOptions.DoNotLicense);
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (Exception exc)
            {
                AlertDialog.Show(exc.ToString());
            }
        }
        /// <summary>
        ///		Executes when the first license key text box text changes.
        /// </summary>
        private void OnvipTextBox1TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // A full group of 2 characters moves focus forward in tab order, wrapping around,
                // so the user can keep typing into the next box.
                if (this.vipTextBox1.Text.Trim().Length == 2)
                    this.SelectNextControl(this.vipTextBox1, true, true, true, true);
                SetNextButtonEnableStatus();
            }
            catch (Exception exc)
            {
                AlertDialog.Show(exc.ToString());
            }
        }
        /// <summary>
        ///		Executes when the second license key text box text changes.
        /// </summary>
        private void OnvipTextBox2TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The second group holds 4 characters, matching the box's MaxLength of 4.
                if (this.vipTextBox2.Text.Trim().Length == 4)
                    this.SelectNextControl(this.vipTextBox2, true, true, true, true);
                SetNextButtonEnableStatus();
            }
            catch (Exception exc)
            {
                AlertDialog.Show(exc.ToString());
            }
        }

        /// <summary>
        ///		Executes when the third license key text box text changes.
        /// </summary>
        private void OnvipTextBox3TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The third group also holds 4 characters. A full group moves focus to the last
                // box.
                if (this.vipTextBox3.Text.Trim().Length == 4)
                    this.SelectNextControl(this.vipTextBox3, true, true, true, true);
                SetNextButtonEnableStatus();
            }
            catch (Exception exc)
            {
                AlertDialog.Show(exc.ToString());
            }
        }

        /// <summary>
        ///		Executes when the fourth license key text box text changes.
        /// </summary>
        private void OnvipTextBox4TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The last group holds 6 characters. A full group moves focus past the key boxes
                // to the next control in tab order.
                if (this.vipTextBox4.Text.Trim().Length == 6)
                    this.SelectNextControl(this.vipTextBox4, true, true, true, true);
                SetNextButtonEnableStatus();
            }
            catch (Exception exc)
            {
                AlertDialog.Show(exc.ToString());
            }
        }
        /// <summary>
        ///		Executes when a key is pressed in a license key text box.
        /// </summary>
        private void OnLicenseTextBoxKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Letters, digits and control characters such as Backspace and Ctrl+V pass. Any
                // other character is swallowed before it reaches the box, so dashes and spaces
                // cannot be typed.
                if (Char.IsControl(e.KeyChar) == false && Char.IsLetterOrDigit(e.KeyChar) == false)
                {
                    // reject the character
                    e.Handled = true;
                }
            }
            catch (Exception exc)
            {
                AlertDialog.Show(exc.ToString());
            }
        }
        #endregion

        /// <summary>
        /// The key boxes are usable only while the typed-key option is chosen. The Next button is
        /// recomputed from the radio buttons' actual Checked states.
        /// </summary>
        private void LicenseNow(LicenseOptions licenseOption)
        {
            LicenseOptions option = licenseOption;
            switch (option)
            {
                case LicenseOptions.InputLicense:

                    this.licenseTextBoxPanel.Enabled = true;
                    break;

                case LicenseOptions.UseLocalMachineLicense:
                case LicenseOptions.DoNotLicense:
                    this.licenseTextBoxPanel.Enabled = false;
                    break;
                default:
                    break;
            }

            this.SetNextButtonEnableStatus();
        }

        /// <summary>
        /// For a typed key this checks only the format. Trimmed groups must have lengths 2, 4, 4
        /// and 6 (16 in total); whether the key is genuine is checked in Next. If no radio button
        /// is checked, the Next button is left as it is.
        /// </summary>
        private void SetNextButtonEnableStatus()
        {
            if (this.m_rbInputLicense.Checked)
            {
                string key1 = this.vipTextBox1.Text.Trim();
                string key2 = this.vipTextBox2.Text.Trim();
                string key3 = this.vipTextBox3.Text.Trim();
                string key4 = this.vipTextBox4.Text.Trim();

                string licenseKey = key1 + key2 + key3 + key4;
                // For example, groups of 2, 4, 3 and 6 characters give 15, so Next stays disabled.
                if (string.IsNullOrEmpty(licenseKey) || this.vipTextBox1.Text.Trim().Length != 2 || this.vipTextBox2.Text.Trim().Length != 4 || this.vipTextBox3.Text.Trim().Length != 4 || this.vipTextBox4.Text.Trim().Length != 6)
                {
                    //license key must contain 16 characters
                    this.parentWizard.SetNextButtonEnableStatus(false);
                    return;
                }
                this.parentWizard.SetNextButtonEnableStatus(true);
            }
            else if (this.m_rbUseMachineLicense.Checked || this.m_rbLicenseLater.Checked)
            {
                this.parentWizard.SetNextButtonEnableStatus(true);
            }
        }

        /// <summary>
        /// Builds the user-facing dashed form, such as "AB-CDEF-GHIJ-KLMNOP", from the trimmed
        /// boxes. It is used only in error messages.
        /// </summary>
        private string GetLicenseSerialNumber()
        {
            StringBuilder licenseCode = new StringBuilder();
            licenseCode.Append(this.vipTextBox1.Text.Trim());
            licenseCode.Append("-");
            licenseCode.Append(this.vipTextBox2.Text.Trim());
            licenseCode.Append("-");
            licenseCode.Append(this.vipTextBox3.Text.Trim());
            licenseCode.Append("-");
            licenseCode.Append(this.vipTextBox4.Text.Trim());
            return licenseCode.ToString();
        }
    }
}
