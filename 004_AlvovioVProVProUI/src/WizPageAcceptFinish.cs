/*
 * Final page of a setup wizard. On each `Activate` it reads saved settings and the wizard's
 * connection to decide which optional checkboxes to show and check: LiveUpdate, Easy Setup and the
 * Google plugin. It also builds the licensing and thank-you text. `Back` stores the Easy Setup and
 * LiveUpdate choices in the `ConfigWizard`, so a later `Activate` can restore them. `Finish` hides
 * the wizard, acts on the checked options, turns on protector auto-start, writes app settings and
 * starts the tray program. Any exception in `Finish` shows the wizard again and returns false.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using System.Security.Permissions;
using System.Drawing;
using System.ServiceProcess;

using VProObj;
using System.IO;
using Microsoft.Win32;
using Alvovio.Resources;
using Alvovio.UI;
using Alvovio.UI.Themes;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Relies on `WizParent` being a `ConfigWizard` for its connection, licensing state and
    /// remembered choices; most members test for that with `as`.
    /// </summary>
    public class WizPageAcceptFinish : Alvovio.UI.Forms.RandomAccessOrWizardBasePage
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_lblPara1;
        private System.Windows.Forms.Label m_lblHeader;
        private System.Windows.Forms.Label m_lblClickFinish;
        private System.Windows.Forms.CheckBox m_chkLiveUpdate;
        private System.Windows.Forms.Label m_lblLiveUpdate;
        private System.Windows.Forms.CheckBox m_chkEasySetup;
        private System.Windows.Forms.Label m_lblEasySetup;
        private System.Windows.Forms.Label m_lblGooglePlugin;
        private System.Windows.Forms.CheckBox m_chkGooglePlugin;
        private System.Windows.Forms.PictureBox m_pbGoogleLogo;

        /// <summary>
        /// The header font is set after `InitializeComponent` so it replaces the designer font.
        /// </summary>
        public WizPageAcceptFinish()
        {
            InitializeComponent();

            m_lblHeader.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont(
                VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);

            // Strings are loaded once here, because `LocalizeText` is empty.
            LoadStrings();
        }

        public override void LocalizeText()
        {
        }

        /// <summary>
        /// A failed lookup stops at that line: controls already set keep their new text, and the
        /// rest keep the designer text.
        /// </summary>
        private void LoadStrings()
        {
            try
            {
                m_lblHeader.Text = StringTable.GetString("CW_ACCEPT_THANK_YOU");

                // Left empty because `Activate` fills this label, and the click-finish label, with
                // the product name.
                m_lblPara1.Text = "";
                m_chkLiveUpdate.Text = StringTable.GetString("CHECK_RUN_LIVE_UPDATE");
                m_lblLiveUpdate.Text = StringTable.GetString("LABEL_RUN_LIVE_UPDATE");
                m_chkEasySetup.Text = StringTable.GetString("CHECK_LAUNCH_EASY_SETUP");
                m_lblEasySetup.Text = StringTable.GetString("LABEL_LAUNCH_EASY_SETUP");
                m_chkGooglePlugin.Text = StringTable.GetString("LABEL_ENABLE_GOOGLE_FILE_INDEXING");
                m_lblGooglePlugin.Text = StringTable.GetString("LABEL_ENABLE_GOOGLE_FILE_INDEXING_DESC");

                m_lblClickFinish.Text = "";
            }
            catch
            {
            }
        }

        // shift stuff up a little bit if we cannot see easy setup
        private void ValidateControlLocation()
        {
            // The Google checkbox takes the hidden Easy Setup checkbox's Top, and the label and
            // logo keep their offsets. With designer values (checkbox 227, label 245, logo 245,
            // Easy Setup 178), both offsets are 18, so the checkbox moves to 178 and the label and
            // logo to 196.
            if (!m_chkEasySetup.Visible)
            {
                int diff = m_lblGooglePlugin.Top - m_chkGooglePlugin.Top;
                int diffGoogle = m_pbGoogleLogo.Top - m_chkGooglePlugin.Top;

                m_chkGooglePlugin.Top = m_chkEasySetup.Top;
                m_lblGooglePlugin.Top = m_chkGooglePlugin.Top + diff;
                m_pbGoogleLogo.Top = m_chkGooglePlugin.Top + diffGoogle;
            }
        }

        /// <summary>
        /// Saves the two checkbox states before leaving, so the wizard still has them when this
        /// page is activated again.
        /// </summary>
        public override bool Back()
        {
            try
            {

                ConfigWizard pWiz = this.WizParent as ConfigWizard;
                if (pWiz != null)
                {

                    VProConnection connection1 = pWiz.Connection;

                }

                pWiz.RunEasySetup = m_chkEasySetup.Checked;
                pWiz.RunLiveUpdate = m_chkLiveUpdate.Checked;
                
            }
            catch
            {
            }

            // Reached even if saving the choices threw, since the catch is empty.
            return base.Back();
        }


        /// <summary>
        /// Runs on each visit, so every visibility and checked state is recomputed each time rather
        /// than carried over from the designer.
        /// </summary>
        public override void Activate()
        {
            try
            {
                VProConnection connection1 = null;

                ConfigWizard pWiz = this.WizParent as ConfigWizard;
                if (pWiz != null)
                {

                    connection1 = pWiz.Connection;

                }

                // Falls back to the generic product name when there is no connection.
                string productName = UIMainUtils.GetProductName();
                if (connection1 != null)
                    productName = VProUtils.GetProductNameEx(connection1);

                // Only the exact string "1" counts as on. A missing or other value leaves the
                // option unchecked, whatever the wizard remembered.
                bool bRunEasy = (VProUtils.ReadAppData(VProConsts.SETTING_RUN_EASY_SETUP) == "1");
                bool bRunLive = (VProUtils.ReadAppData(VProConsts.SETTING_RUN_LIVE_UPDATE) == "1");

                // When the setting is on, the checkbox takes the wizard's remembered value, which
                // `Back` stored on an earlier pass.
                if (bRunEasy == false)
                {
                    m_chkEasySetup.Checked = bRunEasy;
                }
                else
                {
                    // protect against coming in here a second time
                    m_chkEasySetup.Checked = pWiz.RunEasySetup;
                }

                if (bRunLive == false)
                {
                    m_chkLiveUpdate.Checked = bRunLive;
                }
                else
                {
                    m_chkLiveUpdate.Checked = pWiz.RunLiveUpdate;
                }


                // Easy Setup stays offered in two cases: there is no connection, or the connection
                // has no jobs and the protector reports the desktop OS type. If the protector is
                // not `IProtectorAuto4`, only the job test applies.
                bool bAllowEasy = true;

                // if we have no backup jobs, then allow easy setup
                if (connection1 != null)
                {
                    // A null or empty `Jobs` array both leave Easy Setup allowed.
                    object[] jobs1 = (object[])connection1.Jobs;
                    if (jobs1 != null && jobs1.Length > 0)
                    {
                        bAllowEasy = false;
                    }

                    if (bAllowEasy)
                    {
                        VProAuto.IProtectorAuto4 protector = connection1.Protector as VProAuto.IProtectorAuto4;
                        if (protector != null)
                        {
                            // if we are not on the primary OS, turn off easy setup link
                            bAllowEasy = (protector.OSType == VProSvc.ePPI_OSTYPE.PPI_OSTYPE_DESKTOP);
                        }
                    }
                }

                if (bAllowEasy)
                {
                    m_chkEasySetup.Visible = true;
                    m_lblEasySetup.Visible = true;
                }
                else
                {
                    // block
                    m_chkEasySetup.Visible = false;
                    // Unchecking the hidden box keeps `Finish` from recording a Easy Setup choice
                    // the user could not see.
                    m_chkEasySetup.Checked = false;
                    m_lblEasySetup.Visible = false;
                }

                if (VProUtils.IsLiveUpdateAvailable() == true)
                {
                    m_chkLiveUpdate.Visible = true;
                    m_lblLiveUpdate.Visible = true;
                }
                else
                {
                    m_chkLiveUpdate.Visible = false;
                    // Unchecked while hidden, so `Finish` never runs LiveUpdate when it is
                    // unavailable.
                    m_chkLiveUpdate.Checked = false;
                    m_lblLiveUpdate.Visible = false;
                }

                // Must follow the Easy Setup visibility decision, because the method reads
                // `m_chkEasySetup.Visible`.
                ValidateControlLocation();

                // google plugin
                bool bShowGooglePlugin 
                    = (
                       connection1 != null
                       && connection1.IsLocalComputer
                       && GoogleDesktopUtils.GoogleDesktop_IsInstalled()
                       );

                // Licensing is consulted only after the local-computer and installed tests pass;
                // it can still turn the option off.
                if (bShowGooglePlugin)
                {
                    LicensingAbilities licensingAbilities =
                    new LicensingAbilities(connection1);
                    bShowGooglePlugin = licensingAbilities.IsGoogleDesktopEnabled;
                }

                m_lblGooglePlugin.Visible = bShowGooglePlugin;
                m_chkGooglePlugin.Visible = bShowGooglePlugin;
                m_pbGoogleLogo.Visible = bShowGooglePlugin;

                // `Enabled` mirrors `Visible`, and `Finish` reads `Enabled` to decide whether to
                // touch the plugin at all.
                m_chkGooglePlugin.Enabled = bShowGooglePlugin;
                m_lblGooglePlugin.Enabled = bShowGooglePlugin;
                m_pbGoogleLogo.Enabled = bShowGooglePlugin;

                // reset check
                m_chkGooglePlugin.Checked = bShowGooglePlugin;

                #region Set Thankyou message

                // Three outcomes when there is a licensing model. With `LicenseLater`, a reminder
                // replaces the default paragraph and Back is allowed. With `LicenseSuccess`, a
                // thank-you for the consumer or enterprise model comes before the default
                // paragraph and Back is blocked. Otherwise only the default paragraph is shown.
                StringBuilder strThankYou = new StringBuilder();
                bool isPageContentSet = true;
                if (pWiz != null &&
                    pWiz.LicensingModel != null)
                {
                    if (pWiz.LicenseLater)
                    {
                        EnableButtonBack = true;

                        // Chooses between the expired reminder and the activation reminder, which
                        // also shows the remaining days.
                        if (VProUtils.IsProductExpired(connection1))
                        {
                            strThankYou.Append(
                    StringTable.Format("LIC_PRODUCT_EXPIRED_REMINDER",
                   productName));
                        }
                        else
                        {
                            strThankYou.Append(
                    StringTable.Format("LIC_PRODUCT_ACTIVATION_REMINDER",
                        productName, VProUtils.GetExpirationDays(connection1)));
                        }

                        // Clearing this flag drops the default paragraph, leaving only the
                        // reminder.
                        isPageContentSet = false;
                    }
                    else if (pWiz.LicenseSuccess)
                    {
                        EnableButtonBack = false;

                        if (pWiz.LicensingModel == VProConsts.LICENSING_MODEL_CONSUMER)
                        {
                         
                            strThankYou.Append(
                            StringTable.Format("LIC_PRODUCT_ACTIVATION_THANK_YOU",
                            productName));
                        }
                        else if (pWiz.LicensingModel == VProConsts.LICENSING_MODEL_ENTERPRISE)
                        {
                       
                            strThankYou.Append(
                            StringTable.Format("LIC_PRODUCT_LICENSED_THANK_YOU",
                            productName));

                        }
                    }
                    // The blank-line separator is added only when there is licensing text, so the
                    // default paragraph never starts with empty lines.
                    if (strThankYou.Length > 0)
                    {
                        strThankYou.Append("\n\n");
                    }
                    // Called after `EnableButtonBack` may have changed, so the wizard's buttons
                    // reflect it.
                    this.WizParent.UpdatePageButtons();
                }
                if (isPageContentSet)
                {
                    strThankYou.Append(StringTable.Format("CW_ACCEPT_PARAGRAPH", productName));
                }
                m_lblPara1.Text = strThankYou.ToString();
                #endregion
                

                // A failure anywhere above skips this, leaving the label empty from `LoadStrings`.
                m_lblClickFinish.Text = StringTable.Format("CW_CLICK_FINISH_TO_START", productName);
            }
            catch
            {
            }

        }


        /// <summary>
        /// Returns true once setup steps are done. It returns false after showing an error, with
        /// the wizard made visible again so the user can retry.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
        public override bool Finish()
        {

            try
            {
                VProConnection connection1 = null;

                ConfigWizard pWiz = this.WizParent as ConfigWizard;
                if (pWiz != null)
                {

                    connection1 = pWiz.Connection;

                }

                // hide the parent dialog before we are done processing
                this.WizParent.Visible = false;

                // LiveUpdate starts before the protector call below, so it still runs if a later
                // step throws.
                if (m_chkLiveUpdate.Checked)
                {
                    VProUtils.RunLiveUpdate(true);

                }

                if (pWiz != null)
                {
                    // RunEasySetup is stored before the protector call, so the choice survives
                    // even if later steps throw into the catch.
                    pWiz.RunEasySetup = m_chkEasySetup.Checked;
                }

                // set protector auto start 
                VProAuto.IProtectorAuto4 protector = connection1.Protector as VProAuto.IProtectorAuto4;
                // The result is used without a null test. If the connection or protector is
                // missing, the outer catch shows the error and `Finish` returns false.
                protector.ServiceAutoStart = true;


                // Acts only when `Activate` left the checkbox enabled. Otherwise the plugin state
                // is not changed.
                if (m_chkGooglePlugin.Enabled)
                {
                    // Registers only when checked and not yet installed. Unchecking does not
                    // unregister; it only sets `EnableGoogleDesktop` to false below.
                    if (m_chkGooglePlugin.Checked 
                        && GoogleDesktopUtils.GoogleDesktop_IsPluginInstalled() == false)
                    {
                        GoogleDesktopUtils.GoogleDesktop_RegisterPlugin();
                    }

                    try
                    {
                        if (this.ParentForm is ConfigWizard)
                        {
                            // Uses the protector held by the parent `ConfigWizard` form, not the
                            // connection's protector used above.
                            VProAuto.IProtectorAuto protectorFromConfigWiz = ((ConfigWizard)this.ParentForm).Protector;
                            VProAuto.IProtectorAuto4 protector3 = (VProAuto.IProtectorAuto4) protectorFromConfigWiz;
                            protector3.EnableGoogleDesktop = m_chkGooglePlugin.Checked;
                        }
                    }
                    catch (UnauthorizedAccessException ax)
                    {
                        // An error has occurred, show the wizard again.
                        this.WizParent.Visible = true;

                        Result result = new Result("MSG_NO_PERMISSIONS", new object[0]);
                        VProUtils.ShowErrorMessage(
                            this.WizParent.Handle,
                            StringTable.GetString("TITLE_ERROR"),
                            result,
                            ax.Message,
                            VProUtils.MessageFlags.Error);

                        // The wizard stays visible and the remaining settings and tray launch are
                        // skipped.
                        return false;
                    }
                
                }

                // mark user back as intact
                VProUtils.WriteAppData(VProConsts.SETTING_TRAY_RUN_CONSOLE, "0");
                // The uninstall page writes "1" to both of these settings; this page writes "0"
                // and "2".
                VProUtils.WriteAppData(VProConsts.SETTING_SHOW_WELCOME, "2");

                string sThisPath1 = VProUtils.GetInstallPath();

                // Built under the install path, so this depends on `GetInstallPath` returning the
                // product folder.
                string sFullPath1 = Path.Combine(sThisPath1, "Agent\\VProTray.exe");
                try
                {
                    // Path is relative to the install path; a failure to start the tray is only
                    // logged, and Finish still returns true.
                    System.Diagnostics.Process.Start(sFullPath1);
                }
                catch (Exception e)
                {
                    ProtectorUtils.OutputDebugInfo(e, "WizPageAcceptFinish::Finish");
                }
            }
            catch (Exception ex)
            {
                // An error has occurred, show the wizard again.
                if (this.WizParent != null)
                {
                    // Tested for null here because the exception may have come from a missing
                    // parent.
                    this.WizParent.Visible = true;
                }

                MessageBox.Show(ex.Message, StringTable.GetString("TITLE_ERROR"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                // A false return keeps the wizard open.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Closes only if `ConfirmExit` agrees. Without a `ConfigWizard` parent, Cancel never
        /// closes.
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

        /// <summary>
        /// Standard designer disposal: only `components` is released here; the child controls go
        /// with the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Most optional controls start hidden and checked, and `Activate` sets
        /// their real state.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblPara1 = new System.Windows.Forms.Label();
            this.m_lblHeader = new System.Windows.Forms.Label();
            this.m_lblClickFinish = new System.Windows.Forms.Label();
            this.m_chkLiveUpdate = new System.Windows.Forms.CheckBox();
            this.m_lblLiveUpdate = new System.Windows.Forms.Label();
            this.m_chkEasySetup = new System.Windows.Forms.CheckBox();
            this.m_lblEasySetup = new System.Windows.Forms.Label();
            this.m_lblGooglePlugin = new System.Windows.Forms.Label();
            this.m_chkGooglePlugin = new System.Windows.Forms.CheckBox();
            this.m_pbGoogleLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbGoogleLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblPara1
            // 
            this.m_lblPara1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblPara1.Location = new System.Drawing.Point(7, 35);
            this.m_lblPara1.Name = "m_lblPara1";
            this.m_lblPara1.Size = new System.Drawing.Size(418, 91);
            this.m_lblPara1.TabIndex = 1;
            this.m_lblPara1.Text = "*Your setup of Alvovio System Recovery is complete.\r\n\r\nThree\r\n\r\nFive  qjqjq";
            this.m_lblPara1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblPara1.UseMnemonic = false;
            // 
            // m_lblHeader
            // 
            this.m_lblHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblHeader.AutoSize = true;
            this.m_lblHeader.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_lblHeader.Location = new System.Drawing.Point(7, 7);
            this.m_lblHeader.Name = "m_lblHeader";
            this.m_lblHeader.Size = new System.Drawing.Size(64, 13);
            this.m_lblHeader.TabIndex = 31;
            this.m_lblHeader.Text = "*Thank You";
            // 
            // m_lblClickFinish
            // 
            this.m_lblClickFinish.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblClickFinish.Location = new System.Drawing.Point(7, 287);
            this.m_lblClickFinish.Name = "m_lblClickFinish";
            this.m_lblClickFinish.Size = new System.Drawing.Size(427, 29);
            this.m_lblClickFinish.TabIndex = 32;
            this.m_lblClickFinish.Text = "*Click Finish to start Alvovio System Recovery.";
            this.m_lblClickFinish.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.m_lblClickFinish.UseMnemonic = false;
            // 
            // m_chkLiveUpdate
            // 
            this.m_chkLiveUpdate.AutoSize = true;
            this.m_chkLiveUpdate.Checked = true;
            this.m_chkLiveUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkLiveUpdate.Location = new System.Drawing.Point(14, 129);
            this.m_chkLiveUpdate.Name = "m_chkLiveUpdate";
            this.m_chkLiveUpdate.Size = new System.Drawing.Size(108, 17);
            this.m_chkLiveUpdate.TabIndex = 33;
            this.m_chkLiveUpdate.Text = "*Run LiveUpdate";
            this.m_chkLiveUpdate.UseVisualStyleBackColor = true;
            this.m_chkLiveUpdate.Visible = false;
            // 
            // m_lblLiveUpdate
            // 
            this.m_lblLiveUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblLiveUpdate.Location = new System.Drawing.Point(31, 150);
            this.m_lblLiveUpdate.Name = "m_lblLiveUpdate";
            this.m_lblLiveUpdate.Size = new System.Drawing.Size(396, 28);
            this.m_lblLiveUpdate.TabIndex = 34;
            this.m_lblLiveUpdate.Text = "*Automatically search for product updates.";
            this.m_lblLiveUpdate.Visible = false;
            // 
            // m_chkEasySetup
            // 
            this.m_chkEasySetup.AutoSize = true;
            this.m_chkEasySetup.Checked = true;
            this.m_chkEasySetup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkEasySetup.Location = new System.Drawing.Point(14, 178);
            this.m_chkEasySetup.Name = "m_chkEasySetup";
            this.m_chkEasySetup.Size = new System.Drawing.Size(123, 17);
            this.m_chkEasySetup.TabIndex = 35;
            this.m_chkEasySetup.Text = "*Launch Easy Setup";
            this.m_chkEasySetup.UseVisualStyleBackColor = true;
            this.m_chkEasySetup.Visible = false;
            // 
            // m_lblEasySetup
            // 
            this.m_lblEasySetup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblEasySetup.Location = new System.Drawing.Point(31, 199);
            this.m_lblEasySetup.Name = "m_lblEasySetup";
            this.m_lblEasySetup.Size = new System.Drawing.Size(396, 28);
            this.m_lblEasySetup.TabIndex = 36;
            this.m_lblEasySetup.Text = "*Define and run your first backup.";
            this.m_lblEasySetup.Visible = false;
            // 
            // m_lblGooglePlugin
            // 
            this.m_lblGooglePlugin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblGooglePlugin.Location = new System.Drawing.Point(31, 245);
            this.m_lblGooglePlugin.Name = "m_lblGooglePlugin";
            this.m_lblGooglePlugin.Size = new System.Drawing.Size(294, 38);
            this.m_lblGooglePlugin.TabIndex = 38;
            this.m_lblGooglePlugin.Text = "*Enable File and Folder recovery using Google Desktop Search";
            this.m_lblGooglePlugin.Visible = false;
            // 
            // m_chkGooglePlugin
            // 
            this.m_chkGooglePlugin.AutoSize = true;
            this.m_chkGooglePlugin.Checked = true;
            this.m_chkGooglePlugin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkGooglePlugin.Location = new System.Drawing.Point(14, 227);
            this.m_chkGooglePlugin.Name = "m_chkGooglePlugin";
            this.m_chkGooglePlugin.Size = new System.Drawing.Size(264, 17);
            this.m_chkGooglePlugin.TabIndex = 37;
            this.m_chkGooglePlugin.Text = "*Enable Google Desktop File and Folder Recovery";
            this.m_chkGooglePlugin.UseVisualStyleBackColor = true;
            this.m_chkGooglePlugin.Visible = false;
            // 
            // m_pbGoogleLogo
            // 
            this.m_pbGoogleLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pbGoogleLogo.Image = global::Alvovio.VPro.VProUI.Properties.Resources.GoogleDesktop;
            this.m_pbGoogleLogo.Location = new System.Drawing.Point(329, 245);
            this.m_pbGoogleLogo.Name = "m_pbGoogleLogo";
            this.m_pbGoogleLogo.Size = new System.Drawing.Size(100, 37);
            this.m_pbGoogleLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_pbGoogleLogo.TabIndex = 39;
            this.m_pbGoogleLogo.TabStop = false;
            this.m_pbGoogleLogo.Visible = false;
            // 
            // WizPageAcceptFinish
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_pbGoogleLogo);
            this.Controls.Add(this.m_lblGooglePlugin);
            this.Controls.Add(this.m_chkGooglePlugin);
            this.Controls.Add(this.m_lblEasySetup);
            this.Controls.Add(this.m_chkEasySetup);
            this.Controls.Add(this.m_lblLiveUpdate);
            this.Controls.Add(this.m_chkLiveUpdate);
            this.Controls.Add(this.m_lblClickFinish);
            this.Controls.Add(this.m_lblHeader);
            this.Controls.Add(this.m_lblPara1);
            this.EnableButtonNext = false;
            this.HeaderTitle = "*Thank You";
            this.Name = "WizPageAcceptFinish";
            this.ShowButtonFinish = true;
            this.ShowButtonNext = false;
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(435, 320);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbGoogleLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
