/*
 * Shows a wizard page where the user picks one of three choices: enable the product, uninstall it,
 * or be reminded after a chosen number of days. It then sets which later pages show and whether
 * Next or Finish appears. The constructor stores the license-days text, builds the controls and
 * replaces the designer's placeholder texts with localized strings. Next sets the ShowPage flags
 * of sibling pages from the choice and the license state. Finish acts only for the remind choice:
 * it stores a future reminder time and starts an executable.
 */
using System;
using System.Security.Permissions;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;

using VProObj;
using Alvovio.UI.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for WizPageSelect.
	/// </summary>
	public class WizPageSelect : RandomAccessOrWizardBasePage
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label m_lblPara1;
        private System.Windows.Forms.LinkLabel m_llTellMeMore;
        private System.Windows.Forms.RadioButton m_rbEnableProduct;
        private System.Windows.Forms.RadioButton m_rbUninstall;
        private System.Windows.Forms.RadioButton m_rbRemindMe;
        private System.Windows.Forms.ComboBox m_cobRemindMeDays;

        /// <summary>
        /// Text from the constructor that is placed into the first paragraph's format string; it
        /// stays null until the constructor sets it.
        /// </summary>
        private string m_sLicenseDays = null;
		
		#region Disposal and initialization
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) 
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{       
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageSelect));
            this.m_lblPara1 = new System.Windows.Forms.Label();
            this.m_llTellMeMore = new System.Windows.Forms.LinkLabel();
            this.m_rbEnableProduct = new System.Windows.Forms.RadioButton();
            this.m_rbUninstall = new System.Windows.Forms.RadioButton();
            this.m_rbRemindMe = new System.Windows.Forms.RadioButton();
            this.m_cobRemindMeDays = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_lblPara1
            // 
            this.m_lblPara1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_lblPara1.Location = new System.Drawing.Point(7, 7);
            this.m_lblPara1.Name = "m_lblPara1";
            this.m_lblPara1.Size = new System.Drawing.Size(418, 163);
            this.m_lblPara1.TabIndex = 0;
            this.m_lblPara1.Text = resources.GetString("m_lblPara1.Text");
            this.m_lblPara1.UseMnemonic = false;
            // 
            // m_llTellMeMore
            // 
            this.m_llTellMeMore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llTellMeMore.AutoSize = true;
            this.m_llTellMeMore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llTellMeMore.Location = new System.Drawing.Point(341, 279);
            this.m_llTellMeMore.Name = "m_llTellMeMore";
            this.m_llTellMeMore.Size = new System.Drawing.Size(80, 14);
            this.m_llTellMeMore.TabIndex = 1;
            this.m_llTellMeMore.TabStop = true;
            this.m_llTellMeMore.Text = "*Tell me more...";
            this.m_llTellMeMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TellMeMore_LinkClicked);
            // 
            // m_rbEnableProduct
            // 
            this.m_rbEnableProduct.AutoSize = true;
            this.m_rbEnableProduct.Checked = true;
            this.m_rbEnableProduct.Location = new System.Drawing.Point(10, 180);
            this.m_rbEnableProduct.Name = "m_rbEnableProduct";
            this.m_rbEnableProduct.Size = new System.Drawing.Size(183, 18);
            this.m_rbEnableProduct.TabIndex = 2;
            this.m_rbEnableProduct.TabStop = true;
            this.m_rbEnableProduct.Text = "*&Enable product (Recommended)";
            this.m_rbEnableProduct.UseVisualStyleBackColor = true;
            this.m_rbEnableProduct.CheckedChanged += new System.EventHandler(this.EnableProduct_CheckedChanged);
            // 
            // m_rbUninstall
            // 
            this.m_rbUninstall.AutoSize = true;
            this.m_rbUninstall.Location = new System.Drawing.Point(10, 204);
            this.m_rbUninstall.Name = "m_rbUninstall";
            this.m_rbUninstall.Size = new System.Drawing.Size(109, 18);
            this.m_rbUninstall.TabIndex = 3;
            this.m_rbUninstall.Text = "*&Uninstall product";
            this.m_rbUninstall.UseVisualStyleBackColor = true;
            this.m_rbUninstall.CheckedChanged += new System.EventHandler(this.Uninstall_CheckedChanged);
            // 
            // m_rbRemindMe
            // 
            this.m_rbRemindMe.AutoSize = true;
            this.m_rbRemindMe.Location = new System.Drawing.Point(10, 228);
            this.m_rbRemindMe.Name = "m_rbRemindMe";
            this.m_rbRemindMe.Size = new System.Drawing.Size(200, 18);
            this.m_rbRemindMe.TabIndex = 4;
            this.m_rbRemindMe.Text = "*&Remind me to enable the product in:";
            this.m_rbRemindMe.UseVisualStyleBackColor = true;
            this.m_rbRemindMe.CheckedChanged += new System.EventHandler(this.RemindMe_CheckedChanged);
            // 
            // m_cobRemindMeDays
            // 
            this.m_cobRemindMeDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cobRemindMeDays.Enabled = false;
            this.m_cobRemindMeDays.FormattingEnabled = true;
            this.m_cobRemindMeDays.Items.AddRange(new object[] {
            "*1 Day",
            "*2 Days",
            "*1 Week",
            "*2 Weeks"});
            this.m_cobRemindMeDays.Location = new System.Drawing.Point(28, 252);
            this.m_cobRemindMeDays.Name = "m_cobRemindMeDays";
            this.m_cobRemindMeDays.Size = new System.Drawing.Size(121, 22);
            this.m_cobRemindMeDays.TabIndex = 5;
            // 
            // WizPageSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_cobRemindMeDays);
            this.Controls.Add(this.m_rbRemindMe);
            this.Controls.Add(this.m_rbUninstall);
            this.Controls.Add(this.m_rbEnableProduct);
            this.Controls.Add(this.m_llTellMeMore);
            this.Controls.Add(this.m_lblPara1);
            this.HeaderTitle = "*Enable <ProductName> <ProductVersion>";
            this.Name = "WizPageSelect";
            this.Size = new System.Drawing.Size(424, 300);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		
		#endregion

        /// <summary>
        /// The argument is stored before LoadStrings runs because LoadStrings formats it into the
        /// paragraph. InitializeComponent must also run first, because LoadStrings writes to the
        /// controls it creates.
        /// </summary>
        public WizPageSelect(string sLicenseDays)
		{
			m_sLicenseDays = sLicenseDays;

			// Call designer generated code
			InitializeComponent();

            LoadStrings();
		}

        public override void LocalizeText()
		{
		}

        private void LoadStrings()
        {
            // Any exception during lookup is swallowed. Assignments made before the failure stay,
            // and the rest keep their designer text.
            try
            {                                
                this.HeaderTitle = StringTable.Format ("CW_SELECT_HEADER", UIMainUtils.GetProductName ());                
                this.m_lblPara1.Text = StringTable.Format ("CW_SELECT_PARAGRAPH_1", UIMainUtils.GetProductName (), m_sLicenseDays);   
                this.m_llTellMeMore.Text = StringTable.GetString ("CW_SELECT_TELL_ME_MORE_LINK");
                this.m_rbEnableProduct.Text = StringTable.GetString ("CW_SELECT_RADIO_ENABLE_PRODUCT");
                this.m_rbUninstall.Text = StringTable.GetString ("CW_SELECT_RADIO_UNINSTALL");
                this.m_rbRemindMe.Text = StringTable.GetString ("CW_SELECT_RADIO_REMIND_ME");

                // Clearing removes the designer's plain string items, so every entry is a
                // RemindItem, the type Finish casts SelectedItem to. The values are day counts: 1,
                // 2, 7 and 14.
                this.m_cobRemindMeDays.Items.Clear ();
                this.m_cobRemindMeDays.Items.Add (new RemindItem (StringTable.GetString ("CW_SELECT_LIST_ITEM_REMIND_1_DAY"), 1));
                this.m_cobRemindMeDays.Items.Add (new RemindItem (StringTable.GetString ("CW_SELECT_LIST_ITEM_REMIND_2_DAYS"), 2));
                this.m_cobRemindMeDays.Items.Add (new RemindItem (StringTable.GetString ("CW_SELECT_LIST_ITEM_REMIND_1_WEEK"), 7));
                this.m_cobRemindMeDays.Items.Add (new RemindItem (StringTable.GetString ("CW_SELECT_LIST_ITEM_REMIND_2_WEEKS"), 14));
                // Preselecting the first entry means Finish has a one-day item even if the user
                // never opens the list.
                this.m_cobRemindMeDays.SelectedIndex = 0;
            }
            catch
            {
            }
        }

        public override void Activate()
		{
		}

        /// <summary>
        /// With Enable chosen, this returns false and keeps the user on the page if the parent is
        /// not a ConfigWizard or the privilege check fails. In every other case it sets page
        /// visibility and returns true.
        /// </summary>
        public override bool Next()
        {            
            bool bRunAdvLicenseWizard = false;
            if (m_rbEnableProduct.Checked)
            {
                ConfigWizard wizard = this.WizParent as ConfigWizard;
                if (wizard == null)
                    return false;

                VProAuto.IProtectorAuto currentProtector = wizard.Protector;

                //check to see this user has proper permissions for setting license info
                if (false == wizard.CheckUserPriviledges())
                {
                    Result result = new Result ("MSG_NO_PERMISSIONS");
                    VProUtils.ShowErrorMessage(this.WizParent.Handle, this.WizParent.Text, result, null, VProUtils.MessageFlags.Error);
                    return false;
                }

                AgentLicense license = null;

                // This tries the extended license query through IProtectorAuto2. If the cast or
                // the call throws, it falls back to the plain License property.
                try
                {
                    VProAuto.IProtectorAuto2 protector2 = (VProAuto.IProtectorAuto2) currentProtector;
                    license = (AgentLicense) protector2.get_LicenseEx (null, null);
                } 
                catch 
                {
                    license = (AgentLicense) currentProtector.License;
                }

                // The consumer and enterprise license pages are shown only when the license is in
                // warning, in grace, expired, or a trial with no license installed, and the
                // protector also implements IProtectorAuto4.
                if (license.WarningPeriod || license.GracePeriod || license.Expired || (!license.LicenseInstalled && license.TrialVersion))
                {
                    VProAuto.IProtectorAuto4 protector4 = currentProtector as VProAuto.IProtectorAuto4;
                    
                    if (protector4 != null)
                    {
                        bRunAdvLicenseWizard = true;
                    }
                }
            }

            // For Uninstall, the license pages keep whatever ShowPage value they already had. With
            // Remind checked, no page's ShowPage is changed.
            RandomAccessOrWizardBasePage [] wizPages = WizParent.WizardPages;
            foreach (RandomAccessOrWizardBasePage wp in wizPages)
            {
                if (m_rbEnableProduct.Checked)
                {
                    if (wp is WizPageAcceptFinish || wp is WizPageLicenseAgreement)
                        wp.ShowPage = true;
                    if (wp is WizPageUninstall)
                        wp.ShowPage = false;
                    if (wp is WizPageConsumerLicense  || wp is WizPageEnterpriseLicense)
                        wp.ShowPage = bRunAdvLicenseWizard;
                }
                else if (m_rbUninstall.Checked)
                {
                    if (wp is WizPageAcceptFinish || wp is WizPageLicenseAgreement)
                        wp.ShowPage = false;
                    if (wp is WizPageUninstall)
                        wp.ShowPage = true;
                }
            }

            return true;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)] 
        public override bool Finish()
        {
            // For Enable or Uninstall, Finish does nothing and returns true.
            if (m_rbRemindMe.Checked)
            {
                RemindItem remindMeItem = (RemindItem) m_cobRemindMeDays.SelectedItem;

                VProUtils.WriteAppData (VProConsts.SETTING_TRAY_RUN_CONSOLE, "1");

                // Example: choosing "1 week" gives now plus 7 days. ToFileTime converts this to a
                // UTC Windows file time (100-nanosecond ticks since 1601). The value is stored as
                // a decimal string.
                DateTime dt = DateTime.Now;
                dt = dt.AddDays (remindMeItem.Value);
                long ft = dt.ToFileTime ();

                string sDateFinish = ft.ToString ();

                VProUtils.WriteAppData (VProConsts.SETTING_NEXT_NAG_TIME, sDateFinish);

                ConfigWizard wizard = this.WizParent as ConfigWizard;
                // The wizard result is set to Cancel even though this method returns true.
                wizard.WizardResult = DialogResult.Cancel;

                // The executable path is built under the install directory returned by
                // GetInstallPath.
                string file = System.IO.Path.Combine (VProUtils.GetInstallPath (), "Agent\\VProTray.exe");

                // A failed launch is only logged, and Finish still returns true.
                try
                {
                    System.Diagnostics.Process.Start (file);
                }
                catch (System.Exception e)
                {
                    ProtectorUtils.OutputDebugInfo (e, "WizPageSelect::Finish");
                }
            }

            return true;
        }
        
        /// <summary>
        /// Choosing Enable or Uninstall switches the buttons to Next. UpdatePageButtons makes the
        /// parent redraw them.
        /// </summary>
        private void EnableProduct_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbEnableProduct.Checked)
            {
                this.ShowButtonFinish = false;
                this.ShowButtonNext = true;                
                WizParent.UpdatePageButtons ();
            }            
        }

        private void Uninstall_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbUninstall.Checked)
            {
                this.ShowButtonFinish = false;
                this.ShowButtonNext = true;                
                WizParent.UpdatePageButtons ();
            }
        }

        private void RemindMe_CheckedChanged(object sender, EventArgs e)
        {            
            // This line runs when Remind becomes checked and also when it becomes unchecked, so
            // the list is enabled only while Remind is selected. The buttons change only when
            // Remind becomes checked; the other radio handlers switch them back.
            this.m_cobRemindMeDays.Enabled = this.m_rbRemindMe.Checked;

            if (m_rbRemindMe.Checked)
            {
                this.ShowButtonFinish = true;
                this.ShowButtonNext = false;
                WizParent.UpdatePageButtons ();
            }
        }

        /// <summary>
        /// The return value is the ConfigWizard's exit confirmation. If the parent is not a
        /// ConfigWizard, this returns false.
        /// </summary>
        public override bool Cancel()
        {
            bool bCancel = false;

            //show confirm exit warning            
            ConfigWizard wiz = this.WizParent as ConfigWizard;
            if (wiz != null)
            {                
                bCancel = wiz.ConfirmExit ();
            }

            return bCancel;
        }

        private void TellMeMore_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Opens the help topic tied to the link.
            ProtectorUtils.DisplayHelp ("tmm_OptIn.htm");
        }

    }
}
