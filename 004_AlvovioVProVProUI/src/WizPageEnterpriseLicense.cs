/*
 * Wizard page that lets the user either install a license file now or put licensing off, and
 * installs the chosen file through the connection's Protector object. The constructor hides the
 * content controls. The Load handler then fills the header, instructions and link texts from the
 * string table, based on whether the product is a limited-option one, has expired or has days
 * left, and shows the controls. Next records the choice on the parent wizard, checking
 * WizardInstallLicense before ConfigWizard, and for "install now" runs Install_Click, which checks
 * the path and calls InstallLicense. InstallLicense appends to a shared error-message field and
 * returns true on error; with ShowUI off it writes failures to a text file instead of showing some
 * alerts.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for WizPageEnterpriseLicense.
	/// </summary>
	public class WizPageEnterpriseLicense : RandomAccessOrWizardBasePage
	{
		/// <summary>
		/// Cached feature entries from the Protector, each a ';'-separated string whose first part
		/// is a feature name and whose first two parts are passed to InstallLicenseEx; fetched once
		/// and reused while non-empty.
		/// </summary>
		private Array m_alListOfFeatures = null;
		/// <summary>
		/// Error text built across Install_Click and InstallLicense; Install_Click resets it with a
		/// heading, and InstallLicense only appends to it.
		/// </summary>
		private string m_sErrorMessage	  = "";

		/// <summary>
		/// May be null from the parameterless constructor; FillinText then takes it from a
		/// ConfigWizard parent if there is one.
		/// </summary>
		private VProConnection m_Connection = null;
		/// <summary>
		/// Backs ShowUI; when false, InstallLicense skips some alerts and writes failures to a log
		/// file instead.
		/// </summary>
		private bool m_bShowUI = true;

		#region Controls
		private SymButton m_btnBrowse;
		private System.Windows.Forms.LinkLabel m_llBuyNow;
		private System.Windows.Forms.LinkLabel m_llGetLicense;
		private TextBox m_tbLocation;
		private Label m_lblLocation;
		private OpenFileDialog openFileDialog;
		private Label m_lblInstructions;
		private RadioButton m_rbInstallNow;
		private RadioButton m_rbInstallLater;
		private GroupBox m_gbxGetLicenseFile;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		/// <summary>
		/// The constructor
		/// </summary>
		public WizPageEnterpriseLicense() : this (null)
		{
		}

		/// <summary>
		/// conn may be null. InitializeComponent must run before LoadStrings because LoadStrings
		/// touches the controls it creates.
		/// </summary>
		public WizPageEnterpriseLicense(VProConnection conn)
		{
			m_Connection = conn;
			InitializeComponent();

            LoadStrings();
		}

        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            // Overrides the ShowHeader = false that InitializeComponent just set.
            ShowHeader = true;

            // The controls stay hidden until FillinText replaces their designer placeholder text
            // on Load.
            ShowText(false);
        }

        /// <summary>
        /// Toggles every content control except the location text box, which stays visible
        /// throughout.
        /// </summary>
        private void ShowText(bool bShow)
        {
            m_rbInstallNow.Visible = bShow;
            m_lblLocation.Visible = bShow;
            m_btnBrowse.Visible = bShow;

            m_gbxGetLicenseFile.Visible = bShow;
            m_llGetLicense.Visible = bShow;
            m_llBuyNow.Visible = bShow;
            m_lblInstructions.Visible = bShow;
            m_rbInstallLater.Visible = bShow;
            m_llGetLicense.Visible = bShow;
            m_llBuyNow.Visible = bShow;
        }

        private void FillinText()
        {
            try
            {
                string    sExpDays = null;
                bool    bExpired = false;

                // Only a ConfigWizard parent can supply a missing connection; under any other
                // parent the constructor's value is kept.
                ConfigWizard    cw  = WizParent as ConfigWizard;
                if ((m_Connection == null) && cw != null)
                {
                    m_Connection = cw.Connection;
                }
                LicensingAbilities    la = new LicensingAbilities(m_Connection);

                bool bIsLimitedOptionProduct    = la.IsLimitedOptionProduct();

                string   s = null;

                // The generic product name is the default; the connection-specific name is used
                // only with a connection and a product that is not limited-option.
                s = UIMainUtils.GetProductName();
                if (m_Connection != null && bIsLimitedOptionProduct == false)
                {
                    s = VProUtils.GetProductNameEx(m_Connection);
                }

                // A limited-option product gets the upgrade title, any other product the install
                // title.
                if (bIsLimitedOptionProduct == true)
                {
                    HeaderTitle = StringTable.GetString("TITLE_UPGRADE_LICENSE");
                }
                else
                {
                    HeaderTitle = StringTable.GetString("LABEL_INSTALL_LICENSE");
                }

                HeaderDescription = StringTable.Format("LABEL_INSTALL_LICENSE_DESC", s);

                m_rbInstallNow.Text = StringTable.GetString("LIC_RADIO_HAVE_LICENSE");
                m_lblLocation.Text = StringTable.GetString("LIC_LABEL_LOCATION");
                m_btnBrowse.Text = StringTable.GetString("BTN_BROWSE");
                m_gbxGetLicenseFile.Text = StringTable.GetString("LABEL_INSTALL_GET_LICENSE_HEADING");
                m_llGetLicense.Text = StringTable.Format("LABEL_INSTALL_GET_LICENSE", StringTable.GetString("LABEL_INSTALL_GET_LICENSE_LINK"));
                m_llBuyNow.Text = StringTable.Format("LABEL_INSTALL_BUY_NOW", StringTable.GetString("LABEL_INSTALL_BUY_NOW_LINK"));

                // Example: a product that is not limited, not expired and has 30 days left gets
                // the activation instructions with "30" and a later-radio text with "30". If it is
                // not expired and has 0 days, the instructions are blank and the no-days text is
                // used. The limited-option case is tested first, so it never shows a day count.
                int    iExpirationDays = VProUtils.GetExpirationDays(m_Connection);
                sExpDays = iExpirationDays.ToString();
                bExpired = VProUtils.IsProductExpired(m_Connection);

                if (bIsLimitedOptionProduct == true)
                {
                    //for limited option license we required the user activate the license to get any maintenance benefits
                    //so don't tell them they can do it in X days.
                    m_lblInstructions.Text = StringTable.Format("LIC_PRODUCT_UPGRADE_INSTRUCTIONS",
                        VProUtils.GetProductNameEx(m_Connection), s);
                    m_rbInstallLater.Text = StringTable.GetString("LIC_RADIO_INSTALL_LATER_NO_DAYS");
                }
                else if (bExpired == true)
                {
                    m_lblInstructions.Text = StringTable.Format("LIC_PRODUCT_EXPIRED_INSTRUCTIONS", s);
                    m_rbInstallLater.Text = StringTable.Format("LIC_RADIO_INSTALL_LATER", sExpDays);
                }
                else if (iExpirationDays > 0)
                {
                    m_lblInstructions.Text = StringTable.Format("LIC_PRODUCT_ACTIVATION_INSTRUCTIONS", s, sExpDays);
                    m_rbInstallLater.Text = StringTable.Format("LIC_RADIO_INSTALL_LATER", sExpDays);
                }
                else
                {
                    m_lblInstructions.Text = "";
                    m_rbInstallLater.Text = StringTable.GetString("LIC_RADIO_INSTALL_LATER_NO_DAYS");
                }

                // Clearing removes the link the designer's LinkArea created, so only the computed
                // link below remains.
                m_llGetLicense.Links.Clear();
                m_llBuyNow.Links.Clear();
                string    fullLink1 = StringTable.GetString("LABEL_INSTALL_GET_LICENSE");
                string    linkT1    = StringTable.GetString("LABEL_INSTALL_GET_LICENSE_LINK");
                string    fullLink2 = StringTable.GetString("LABEL_INSTALL_BUY_NOW");
                string    linkT2    = StringTable.GetString("LABEL_INSTALL_BUY_NOW_LINK");

                m_llGetLicense.Text = StringTable.Format("LABEL_INSTALL_GET_LICENSE", StringTable.GetString("LABEL_INSTALL_GET_LICENSE_LINK"));
                m_llBuyNow.Text = StringTable.Format("LABEL_INSTALL_BUY_NOW", StringTable.GetString("LABEL_INSTALL_BUY_NOW_LINK"));

                try
                {
                    int    indexS = 0, start = 0, end = 0;

                    // The link starts where the first '{' sits in the raw format string and spans
                    // the length of the inserted link text, so it covers that text once formatted.
                    // Example: "Visit {0} now" with link text "Store" gives start 6 and length 5,
                    // covering "Store" in "Visit Store now". With no '{' the link starts at 0.
                    indexS = fullLink1.IndexOf('{');
                    start = 0;
                    if (indexS != -1) { start = indexS; }
                    end = linkT1.Length;
                    m_llGetLicense.Links.Add(start, end, StringTable.GetString("PRODUCT_URL_ENTERPRISE_LICENSING"));

                    indexS = fullLink2.IndexOf('{');
                    start = 0;
                    if (indexS != -1) { start = indexS; }
                    end = linkT2.Length;
                    // The purchase URL goes through settings-macro processing before it is stored
                    // as LinkData.
                    m_llBuyNow.Links.Add(start, end, VProUtils.ProcessSettingsMacros(StringTable.GetString("PRODUCT_URL_ENTERPRISE_PURCHASE")));
                }
                catch ( System.Runtime.InteropServices.COMException    ce )
                {
                    // A COM failure while building the links is reported as a connection error for
                    // this machine; the rest of the page setup still runs.
                    AlertDialog.Show(
                        StringTable.Format("ERR_CONNECTING", SystemInformation.ComputerName) + "\n" +
                        VProUtils.GetErrorMessage(ce.Message, true),
                        StringTable.GetString("TITLE_ERROR"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );
                }

                // Sets Next's enabled state for the initial radio choice and path text.
                Location_TextChanged(null, null);

                // The width grows by one pixel and is then put back, forcing the parent to lay out
                // and repaint again while keeping its old size.
                Size    sz = WizParent.Size;
                sz.Width += 1;
                WizParent.Size = sz;        // hack to refresh remnants of green area
                sz.Width -= 1;
                WizParent.Size = sz;
            }
            catch ( System.Exception    e )
            {
                // A failure above stops the rest of the text setup, but the controls are still
                // revealed below.
                AlertDialog.Show(e.Message,
                    StringTable.GetString("TITLE_ERROR"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            // Runs whether or not setup failed, so the page is never left blank.
            ShowText(true);
            m_tbLocation.Focus();

        }

        /// <summary>
        /// Install the license
        /// </summary>
        /// <returns></returns>
        public override bool Next()
        {
            // live or cold connection
            ConfigWizard    cw  = this.WizParent as ConfigWizard;
            WizardInstallLicense    wil = this.WizParent as WizardInstallLicense;

            // LicenseLater is set on whichever parent type matches, with WizardInstallLicense
            // taking precedence; with neither, only the install or return happens.
            if (m_rbInstallNow.Checked == true)
            {
                // don't allow license to be added / updated later
                if (wil != null)
                {
                    wil.LicenseLater = false;
                }
                else if (cw != null)
                {
                    cw.LicenseLater = false;
                }

                // Next succeeds only if the install did; an empty path or a failed install returns
                // false.
                return Install_Click();
            }
            else
            {
                if (wil != null)
                {
                    wil.LicenseLater = true;
                }
                else if (cw != null)
                {
                    cw.LicenseLater = true;
                }
                // Putting licensing off always succeeds and ignores the path box.
                return true;
            }
        }

        public override void Activate()
        {
            // Returns focus to the path box each time the page is activated.
            m_tbLocation.Focus();
        }

        public override bool Finish()
        {
            // Nothing to do at Finish; the install already happened in Next.
            return true;
        }

        public override bool Cancel()
        {
            // Stays false when the parent is neither wizard type, so Cancel then returns false
            // without asking.
            bool    bReturn = false;

            ConfigWizard    cw  = this.WizParent as ConfigWizard;
            WizardInstallLicense    wil = this.WizParent as WizardInstallLicense;

            if (wil != null)
            {
                bReturn = wil.ConfirmExit();
            }
            else if (cw != null)
            {
                bReturn = cw.ConfirmExit();
            }
            return bReturn;
        }

        #region events
        private void Browse_Click(object sender, EventArgs e)
        {
            // Cleared before the dialog, so cancelling leaves the box empty, which through
            // TextChanged disables Next while "install now" is selected.
            m_tbLocation.Text = ""; 
            try
            {
                if (DialogResult.OK == openFileDialog.ShowDialog())
                {
                    m_tbLocation.Text = openFileDialog.FileName;
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.Message,
                    StringTable.GetString("TITLE_ERROR"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void GetLicense_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (e != null)
            {
                // LinkData is the URL stored in FillinText; Process.Start hands it to the shell's
                // default handler.
                string    dest = e.Link.LinkData.ToString();

                if (dest != "")
                {
                    try
                    {
                        System.Diagnostics.Process.Start(dest);
                    }
                    catch ( System.Exception    er )
                    {
                        // Launch failures are only written as debug output, never shown to the
                        // user.
                        ProtectorUtils.OutputDebugInfo(er, "WizPageEnterpriseLicense::GetLicense_LinkClicked");
                    }
                }
            }
        }

        private void BuyNow_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (e != null)
            {
                // Same flow as GetLicense_LinkClicked, but with the macro-processed purchase URL.
                string    dest = e.Link.LinkData.ToString();

                if (dest != "")
                {
                    try
                    {
                        System.Diagnostics.Process.Start(dest);
                    }
                    catch ( System.Exception    er )
                    {
                        ProtectorUtils.OutputDebugInfo(er, "WizPageEnterpriseLicense::BuyNow_LinkClicked");
                    }
                }
            }
        }

        private void Location_TextChanged(object sender, EventArgs e)
        {
            // Also called with null arguments from FillinText and InstallNow_CheckedChanged.
            // "Install now" needs a non-empty path to enable Next (whitespace counts as non-empty
            // here; Install_Click rejects it). "Install later" always enables Next. With neither
            // checked, the flag is left unchanged.
            if (m_rbInstallNow.Checked == true)
            {
                this.EnableButtonNext = (m_tbLocation.Text.Length == 0) ? false : true;
                m_tbLocation.Focus();
            }
            else if (m_rbInstallLater.Checked == true)
            {
                EnableButtonNext = true;
            }

            // The parent reads EnableButtonNext only when asked to refresh its buttons.
            this.WizParent.UpdatePageButtons();
        }
        #endregion

        #region install methods

        /// <summary>
        /// Install a local license file
        /// </summary>
        private bool Install_Click()
        {
            // Stays false on the empty-path return and on any exception.
            bool bSuccess = false;
            // Reset here because InstallLicense only appends to it.
            m_sErrorMessage = StringTable.GetString("ERROR_INSTALL_LICENSE") + "\n\n";

            try
            {
                // A whitespace-only path is rejected here before any file access.
                if (m_tbLocation.Text.Trim() == "")
                {
                    AlertDialog.Show(this, StringTable.GetString("ERR_NO_PATH"),
                        StringTable.GetString("TITLE_ERROR"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_tbLocation.Focus();
                    return false;
                }

                bool bError = false;
                // InstallLicense returns true on error, so its result maps straight to bError.
                if (true == InstallLicense(m_tbLocation.Text))
                    bError = true;

                if (bError == true)
                {
                    AlertDialog.Show(m_sErrorMessage,
                        StringTable.GetString("TITLE_ERROR"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
					bSuccess = false;
                }
                else
                {
					bSuccess = true;
                }
            }
            catch (Exception ex)
            {
                // Install_Click shows its dialogs whatever ShowUI is set to.
                AlertDialog.Show(ex.Message, 
                    StringTable.GetString("TITLE_ERROR"), 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
            }

			// LicenseSuccess is recorded on the parent on every path past the empty-path check,
			// including exceptions.
			ConfigWizard    cw  = this.WizParent as ConfigWizard;
			WizardInstallLicense    wil = this.WizParent as WizardInstallLicense;
			if (wil != null)
			{
				wil.LicenseSuccess = bSuccess;
			}
			else if (cw != null)
			{
				cw.LicenseSuccess = bSuccess;
			}
            return bSuccess;
        }

        /// <summary>
        /// Returns true on error and false on success, appending the text of each failure to
        /// m_sErrorMessage. The file is parsed as XML to check it and to find feature names; the
        /// raw UTF-8 text is what gets installed.
        /// </summary>
        public bool InstallLicense(string licenseFile)
        {
            string    fullFile = null;
            bool    bError = false;

            try
            {
                // A missing file only adds an error line; nothing is sent to the Protector.
                if (File.Exists(licenseFile) == true)
                {
                    XmlDocument doc = new XmlDocument();
                        
                    try
                    {
                        // A file that cannot be read for lack of permission is marked as an error,
                        // yet the code goes on to read it as text below.
                        doc.Load( licenseFile );
                    }
                    catch (UnauthorizedAccessException    ue)
                    {
                        bError = true;
                        m_sErrorMessage += StringTable.GetString("MSG_NO_PERMISSIONS") 
                            + "\n" + ue.Message;
                    }
                    catch ( Exception e )
                    {
                        // Invalid XML returns at once without setting bError; the true return
                        // value still signals the error.
                        m_sErrorMessage += StringTable.Format("ERR_INVALID_LICENSE_FILE", licenseFile)
                            + "\n";

                        if (ShowUI == false)
                        {
                            string    startupPath = "";
                            // CodeBase is a URI, so the first six characters of its directory form
                            // are dropped to leave a local directory; the log file sits beside the
                            // assembly and is overwritten each time.
                            startupPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                            startupPath = startupPath.Remove(0, 6);

                            StreamWriter    sw = new StreamWriter(startupPath + "\\InstallLicenseFail.txt", false);
                            sw.WriteLine(m_sErrorMessage);
                            sw.WriteLine(e.Message);
                            sw.Close();
                        }
                        return true;
                    }

                    // The whole file is read as UTF-8 text because the install calls take its
                    // contents, not its path.
                    StreamReader sr = new StreamReader( licenseFile, Encoding.UTF8 );
                    try
                    {
                        fullFile = sr.ReadToEnd();
                    }
                    finally
                    {
                        sr.Close();
                    }

                    try
                    {
                        // If the Protector does not implement this interface, the
                        // InvalidCastException handler below installs the whole file with the
                        // older call.
                        VProAuto.IProtectorAuto2    p = (VProAuto.IProtectorAuto2) m_Connection.Protector;

                        //RnD and NPD say all clients require newer symVPApi.dll, get feature names directly
                        try
                        {
                            // Queried only while the cache is null or empty, so a later call
                            // reuses the first non-empty list.
                            if (m_alListOfFeatures == null || m_alListOfFeatures.Length == 0)
                            {
                                m_alListOfFeatures = p.Features[true] as Array;
                            }
                        }
                        catch ( System.Runtime.InteropServices.COMException    ce )
                        {
                            // A failed feature query marks an error, but installation continues;
                            // with no cached features, the whole-file install below is taken.
                            if (ShowUI == true)
                            {
                                AlertDialog.Show(
                                    StringTable.Format("ERR_CONNECTING", SystemInformation.ComputerName) + "\n" +
                                    VProUtils.GetErrorMessage(ce.Message, true),
                                    StringTable.GetString("TITLE_ERROR"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error
                                    );
                            }
                            bError = true;
                        }

                        XmlNode    root = doc.FirstChild;
                        // Each element with the configured tag holds a feature name, and every
                        // Protector entry whose first ';' part equals that text is collected.
                        // Example: an element "A" with entries "A;1" and "B;2" collects "A;1".
                        XmlNodeList    xnl = doc.GetElementsByTagName(StringTable.GetString("XML_NAME_TAG"));
                        ArrayList    alFeatures = new ArrayList();

                        char[]    delimiters = {';'};
                        for (int i = 0; i < xnl.Count; i++)
                        {
                            if (m_alListOfFeatures != null && m_alListOfFeatures.Length > 0)
                            {
                                foreach (string    s in m_alListOfFeatures)
                                {
                                    string[]    parts = s.Split(delimiters);
                                    if (parts[0] == xnl[i].InnerText)
                                    {
                                        alFeatures.Add(s);
                                    }
                                }
                            }
                        }

						// If nothing matched, or there was no feature list, the whole file is
						// installed without naming a feature.
						if (alFeatures.Count == 0)
						{
							try
							{
								m_Connection.Protector.InstallLicense(fullFile);
							}
							catch (UnauthorizedAccessException    ue)
							{
								bError = true;
								m_sErrorMessage += StringTable.GetString("MSG_NO_PERMISSIONS") 
									+ "\n" + ue.Message;
							}
							catch ( Exception e )
							{
								bError = true;
								m_sErrorMessage += StringTable.Format("ERR_INVALID_LICENSE_FILE", licenseFile)
									+ "\n";
		
								if (ShowUI == false)
								{
									string    startupPath = "";
									startupPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
									startupPath = startupPath.Remove(0, 6);

									StreamWriter    sw = new StreamWriter(startupPath + "\\InstallLicenseFail.txt", false);
									sw.WriteLine(m_sErrorMessage);
									sw.WriteLine(e.Message);
									sw.Close();
								}
							}
						}
						else
						{
							foreach (string    sf in alFeatures)
							{
								try
								{
									string[]    sfArr = sf.Split(delimiters);

									// if the Protector Auto API changes this one will need to change
									try
									{
										// Installs per feature using the entry's first two parts;
										// an entry with no ';' makes sfArr[1] throw, which the
										// outer catch records as an error for this file.
										p.InstallLicenseEx(sfArr[0], sfArr[1], fullFile);
									}
									catch ( System.Runtime.InteropServices.COMException    ce )
									{
										// Only this one COM code is treated as a connection error;
										// any other COM error is rethrown to the catch below and
										// recorded with the file name.
										if ((uint)ce.ErrorCode == 0x800401FD)
										{
											if (ShowUI == true)
											{
												AlertDialog.Show(
													StringTable.Format("ERR_CONNECTING", SystemInformation.ComputerName) + "\n" +
													VProUtils.GetErrorMessage(ce.Message, true),
													StringTable.GetString("TITLE_ERROR"),
													MessageBoxButtons.OK,
													MessageBoxIcon.Error
													);
											}
											bError = true;
										}
										else
										{
											throw ce;
										}
									}
								}
								catch ( Exception e )
								{
									// Errors are caught per feature, so the remaining features are
									// still tried.
									bError = true;
									m_sErrorMessage += licenseFile + ":" +
										VProUtils.GetErrorMessage(e.Message, true) + "\n";
								}
							}
						}
                    }
                    catch (System.InvalidCastException)
                    {
                        // This fallback has no local handler, so a failure here reaches the outer
                        // catch and counts as an error.
                        m_Connection.Protector.InstallLicense(fullFile);
                    }
                }
                else
                {
                    bError = true;
                    m_sErrorMessage += licenseFile + ":" + 
                        StringTable.GetString("ERR_FILE_DOESNOT_EXIST") + "\n";
                }

                // Without UI, any accumulated error text is written to the log file beside the
                // assembly, overwriting it.
                if (ShowUI == false)
                {
                    if (bError == true)
                    {
                        string    startupPath = "";
                        startupPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                        startupPath = startupPath.Remove(0, 6);

                        StreamWriter    sw = new StreamWriter(startupPath + "\\InstallLicenseFail.txt", false);
                        sw.WriteLine(m_sErrorMessage);
                        sw.Close();
                    }
                }
            }
            catch ( Exception e )
            {
                // Any unexpected failure, including log-file writing, is folded into the error
                // result.
                bError = true;
                m_sErrorMessage += e.Message + "\n";
            }
            return bError;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Get or set the visibility of alert UIs
        /// </summary>
        public bool ShowUI
        {
            get
            {
                return m_bShowUI;
            }
            set
            {
                m_bShowUI = value;
            }
        }

        #endregion

        private void InstallNow_CheckedChanged(object sender, System.EventArgs e)
        {
            // Enables the path controls only while "install now" is checked; picking "install
            // later" also lands here, because both radios share one container and unchecking fires
            // this event.
            m_lblLocation.Enabled = m_tbLocation.Enabled = m_btnBrowse.Enabled = m_rbInstallNow.Checked;
            // Re-evaluates Next for the new choice.
            Location_TextChanged(null, null);
        }


        private void WizPageEnterpriseLicense_Load(object sender, System.EventArgs e)
        {
            // Fills the texts and reveals the controls when the page first loads.
            FillinText();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed components are released, and only on an explicit dispose.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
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
            this.m_btnBrowse = new Alvovio.UI.Controls.SymButton();
            this.m_llBuyNow = new System.Windows.Forms.LinkLabel();
            this.m_llGetLicense = new System.Windows.Forms.LinkLabel();
            this.m_tbLocation = new System.Windows.Forms.TextBox();
            this.m_lblLocation = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_lblInstructions = new System.Windows.Forms.Label();
            this.m_rbInstallNow = new System.Windows.Forms.RadioButton();
            this.m_rbInstallLater = new System.Windows.Forms.RadioButton();
            this.m_gbxGetLicenseFile = new System.Windows.Forms.GroupBox();
            this.m_gbxGetLicenseFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowse.Location = new System.Drawing.Point(483, 98);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnBrowse.TabIndex = 38;
            this.m_btnBrowse.Text = "*&Browse";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.Browse_Click);
            // 
            // m_llBuyNow
            // 
            this.m_llBuyNow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llBuyNow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llBuyNow.LinkArea = new System.Windows.Forms.LinkArea(91, 21);
            this.m_llBuyNow.Location = new System.Drawing.Point(14, 63);
            this.m_llBuyNow.Name = "m_llBuyNow";
            this.m_llBuyNow.Size = new System.Drawing.Size(553, 42);
            this.m_llBuyNow.TabIndex = 37;
            this.m_llBuyNow.TabStop = true;
            this.m_llBuyNow.Text = "*If this is a trial product and you do not have a serial number, purchase one today" +
                " at the Alvovio Global Store.";
            this.m_llBuyNow.UseCompatibleTextRendering = true;
            this.m_llBuyNow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BuyNow_LinkClicked);
            // 
            // m_llGetLicense
            // 
            this.m_llGetLicense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llGetLicense.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llGetLicense.LinkArea = new System.Windows.Forms.LinkArea(68, 46);
            this.m_llGetLicense.Location = new System.Drawing.Point(14, 21);
            this.m_llGetLicense.Name = "m_llGetLicense";
            this.m_llGetLicense.Size = new System.Drawing.Size(553, 38);
            this.m_llGetLicense.TabIndex = 36;
            this.m_llGetLicense.TabStop = true;
            this.m_llGetLicense.Text = "*If this product came with a serial number, get a license file from Alvovio Enter" +
                "prise Licensing and Registration.";
            this.m_llGetLicense.UseCompatibleTextRendering = true;
            this.m_llGetLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.GetLicense_LinkClicked);
            // 
            // m_tbLocation
            // 
            this.m_tbLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbLocation.Location = new System.Drawing.Point(26, 98);
            this.m_tbLocation.MaxLength = 512;
            this.m_tbLocation.Name = "m_tbLocation";
            this.m_tbLocation.Size = new System.Drawing.Size(450, 20);
            this.m_tbLocation.TabIndex = 33;
            this.m_tbLocation.TextChanged += new System.EventHandler(this.Location_TextChanged);
            // 
            // m_lblLocation
            // 
            this.m_lblLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblLocation.AutoSize = true;
            this.m_lblLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblLocation.Location = new System.Drawing.Point(26, 77);
            this.m_lblLocation.Name = "m_lblLocation";
            this.m_lblLocation.Size = new System.Drawing.Size(206, 13);
            this.m_lblLocation.TabIndex = 32;
            this.m_lblLocation.Text = "*Enter the location of your license file (.slf):";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Alvovio License File (*.slf) | *.slf";
            // 
            // m_lblInstructions
            // 
            this.m_lblInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblInstructions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblInstructions.Location = new System.Drawing.Point(7, 7);
            this.m_lblInstructions.Name = "m_lblInstructions";
            this.m_lblInstructions.Size = new System.Drawing.Size(580, 49);
            this.m_lblInstructions.TabIndex = 39;
            this.m_lblInstructions.Text = "*Your <ProductName> trial period expires in XX days. When the trial period ends, " +
                "<ProductName> will no longer protect your computer, files or folders.";
            this.m_lblInstructions.UseMnemonic = false;
            // 
            // m_rbInstallNow
            // 
            this.m_rbInstallNow.AutoSize = true;
            this.m_rbInstallNow.Checked = true;
            this.m_rbInstallNow.Location = new System.Drawing.Point(7, 56);
            this.m_rbInstallNow.Name = "m_rbInstallNow";
            this.m_rbInstallNow.Size = new System.Drawing.Size(120, 17);
            this.m_rbInstallNow.TabIndex = 40;
            this.m_rbInstallNow.TabStop = true;
            this.m_rbInstallNow.Text = "*I have a license file";
            this.m_rbInstallNow.UseVisualStyleBackColor = true;
            this.m_rbInstallNow.CheckedChanged += new System.EventHandler(this.InstallNow_CheckedChanged);
            // 
            // m_rbInstallLater
            // 
            this.m_rbInstallLater.AutoSize = true;
            this.m_rbInstallLater.Location = new System.Drawing.Point(7, 126);
            this.m_rbInstallLater.Name = "m_rbInstallLater";
            this.m_rbInstallLater.Size = new System.Drawing.Size(89, 17);
            this.m_rbInstallLater.TabIndex = 41;
            this.m_rbInstallLater.Text = "*License later";
            this.m_rbInstallLater.UseVisualStyleBackColor = true;
            // 
            // m_gbxGetLicenseFile
            // 
            this.m_gbxGetLicenseFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbxGetLicenseFile.Controls.Add(this.m_llGetLicense);
            this.m_gbxGetLicenseFile.Controls.Add(this.m_llBuyNow);
            this.m_gbxGetLicenseFile.Location = new System.Drawing.Point(7, 154);
            this.m_gbxGetLicenseFile.Name = "m_gbxGetLicenseFile";
            this.m_gbxGetLicenseFile.Size = new System.Drawing.Size(574, 112);
            this.m_gbxGetLicenseFile.TabIndex = 42;
            this.m_gbxGetLicenseFile.TabStop = false;
            this.m_gbxGetLicenseFile.Text = "*Get A License File";
            // 
            // WizPageEnterpriseLicense
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_gbxGetLicenseFile);
            this.Controls.Add(this.m_rbInstallLater);
            this.Controls.Add(this.m_rbInstallNow);
            this.Controls.Add(this.m_lblInstructions);
            this.Controls.Add(this.m_btnBrowse);
            this.Controls.Add(this.m_tbLocation);
            this.Controls.Add(this.m_lblLocation);
            this.Name = "WizPageEnterpriseLicense";
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(587, 285);
            this.Load += new System.EventHandler(this.WizPageEnterpriseLicense_Load);
            this.m_gbxGetLicenseFile.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
		#endregion
	}
}
