/*
 * Builds the first page of a conversion wizard, where the user picks one of three destination disk
 * formats with radio buttons and, for the first two, a version from a drop-down list. The
 * constructor fills every label and list from the string table. OnLoad checks the first radio
 * button, and Radio_CheckedChanged enables only the version controls of the checked option. Next
 * passes the scheduled-job flag to the source and schedule pages, then writes the chosen
 * conversion type and VMDK target product into the wizard's current job. The selection is
 * recovered by comparing the localized text against the same lookups.
 */
using System;
using System.Windows.Forms;

using Alvovio.VPro.VProUI;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    public class WizPageConvertWelcome : Alvovio.UI.Wizards.ClassicWizardPage
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblWelcome;
        private System.Windows.Forms.Label m_lblWelcomeExplain;
        private System.Windows.Forms.Label m_lblClickNext;
        private System.Windows.Forms.RadioButton m_rbVmdk;
        private System.Windows.Forms.RadioButton m_rbEsxServer;
        private System.Windows.Forms.RadioButton m_rbVhd;
        private System.Windows.Forms.Label m_lblVmdkVersion;
        private System.Windows.Forms.ComboBox m_cbxVmdkVersion;
        private System.Windows.Forms.ComboBox m_cbxEsxVersion;
        private System.Windows.Forms.Label m_lblEsxVersion;

        /// <summary>
        /// The header font is set after InitializeComponent because that call creates the label.
        /// LoadStrings then replaces every asterisked text set in InitializeComponent.
        /// </summary>
        public WizPageConvertWelcome()
        {
            InitializeComponent();

            m_lblWelcome.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, System.Drawing.FontStyle.Bold);

            LoadStrings();
        }

        /// <summary>
        /// Left empty because all text is assigned once, through LoadStrings, in the constructor.
        /// </summary>
        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            // The title reads the static IsScheduleP2VJob flag as it is when the page is
            // constructed.
            if (WizardConvert.IsScheduleP2VJob)
            {
                m_lblWelcome.Text = Resources.StringTable.GetString("LABEL_CONVERSION_WELCOME_TITLE");
            }
            else
            {
                m_lblWelcome.Text = Resources.StringTable.GetString("LABEL_ONETIME_CONVERT_WELCOME_TITLE");
            }
            
            m_lblWelcomeExplain.Text = Resources.StringTable.GetString("LABEL_CONVERT_WELCOME_TEXT");
            m_lblClickNext.Text = Resources.StringTable.GetString("CW_WELCOME_CLICK_NEXT");
            m_rbVmdk.Text = Resources.StringTable.GetString("RADIO_CONVERT_SEL_VMDK");
            m_rbEsxServer.Text = Resources.StringTable.GetString("RADIO_CONVERT_SEL_ESX_VMDK");
            m_rbVhd.Text = Resources.StringTable.GetString("RADIO_CONVERT_SEL_VHD");
            m_lblVmdkVersion.Text = Resources.StringTable.GetString("LABEL_VMDK_VERSION");
            m_lblEsxVersion.Text = Resources.StringTable.GetString("LABEL_ESX_VERSION");

            // Lines up each version label with its combo box in two columns.
            Alvovio.UI.Controls.ControlAligner aligner = new Alvovio.UI.Controls.ControlAligner();
            aligner.AddControls(m_lblVmdkVersion, m_cbxVmdkVersion);
            aligner.AddControls(m_lblEsxVersion, m_cbxEsxVersion);
            aligner.LayoutColumn2();
            m_cbxVmdkVersion.Items.Add(VMDK_WORKSTATION_4);
            m_cbxVmdkVersion.Items.Add(VMDK_WORKSTATION_5);
            m_cbxVmdkVersion.Items.Add(VMDK_WORKSTATION_6);
            m_cbxVmdkVersion.Items.Add(VMDK_SERVER);
            // Selecting by string picks the first list item equal to it, so a default is set
            // before the user opens the list. Next relies on SelectedItem being one of these
            // strings.
            m_cbxVmdkVersion.SelectedItem = VMDK_WORKSTATION_6;

            m_cbxEsxVersion.Items.Add(ESX_2_0);
            m_cbxEsxVersion.Items.Add(ESX_3_0);
            m_cbxEsxVersion.Items.Add(ESXI);
            m_cbxEsxVersion.SelectedItem = ESXI;
        }

        /// <summary>
        /// Instance field initializers run before the constructor body, so these lookups are ready
        /// when LoadStrings runs. Next compares selections against these same strings, so if two
        /// keys returned identical text, the earlier branch in Next would win.
        /// </summary>
        private string VMDK_WORKSTATION_4 = Resources.StringTable.GetString("CBX_VMDK_WORKSTATION_4");
        private string VMDK_WORKSTATION_5 = Resources.StringTable.GetString("CBX_VMDK_WORKSTATION_5");
        private string VMDK_WORKSTATION_6 = Resources.StringTable.GetString("CBX_VMDK_WORKSTATION_6");
        private string VMDK_SERVER = Resources.StringTable.GetString("CBX_VMDK_SERVER");
        private string ESX_2_0 = Resources.StringTable.GetString("CBX_ESX_2_0");
        private string ESX_3_0 = Resources.StringTable.GetString("CBX_ESX_3_0");
        private string ESXI = Resources.StringTable.GetString("CBX_ESXI");

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // InitializeComponent leaves the version controls disabled. Checking this button
            // raises CheckedChanged, which enables the VMDK version pair.
            m_rbVmdk.Checked = true;
        }

        public override bool Next()
        {
            // The base result is returned unchanged, but the job below is updated even when that
            // result is false.
            bool retVal = base.Next();

            WizardConvert wizard = (WizardConvert)wizardParent;
            IP2vSystemInfo jobInfo = wizard.GetCurrentJob();
            IP2vSystemInfo2 jobInfo2 = jobInfo as IP2vSystemInfo2;
            // On every Next from this page, the scheduled flag is sent to the source page and
            // decides whether the schedule page is shown.
            WizPageConvertSource sourcePage = (WizPageConvertSource) wizard.GetWizPage(WizardConvert.PageType.SourcePage);
            sourcePage.OnSelectSchedule(WizardConvert.IsScheduleP2VJob);
            
            wizard.ShowPage(WizardConvert.PageType.SchedulePage, WizardConvert.IsScheduleP2VJob);

            if (m_rbVmdk.Checked)
            {
                jobInfo.DestinationConversionType = eP2V_CONVERSION_TYPES.P2V_CONVERSION_VMDK;
                // Existing options are reused only if they implement IVmdkDiskOptions. Otherwise,
                // for example after the VHD branch set them to null, a new VmdkDiskOptionsClass
                // replaces them. This relies on the job also implementing IP2vSystemInfo2.
                IVmdkDiskOptions vmdkOptions = jobInfo2.Options as IVmdkDiskOptions;

                if (vmdkOptions == null)
                {
                    vmdkOptions = new VmdkDiskOptionsClass();
                    jobInfo2.Options = (IP2vDiskOptions)vmdkOptions;
                }
                // If the text matches none of the four entries, TargetProduct keeps its previous
                // value.
                string vmdkVersion = m_cbxVmdkVersion.SelectedItem as string;

                if (vmdkVersion == VMDK_WORKSTATION_4)
                {
                    vmdkOptions.TargetProduct = eVMDK_TARGET_OPTIONS.VMDK_TARGET_WORKSTATION_4;
                }
                else if (vmdkVersion == VMDK_WORKSTATION_5)
                {
                    vmdkOptions.TargetProduct = eVMDK_TARGET_OPTIONS.VMDK_TARGET_WORKSTATION_5;
                }
                else if (vmdkVersion == VMDK_WORKSTATION_6)
                {
                    vmdkOptions.TargetProduct = eVMDK_TARGET_OPTIONS.VMDK_TARGET_WORKSTATION_6;
                }
                else if (vmdkVersion == VMDK_SERVER)
                {
                    vmdkOptions.TargetProduct = eVMDK_TARGET_OPTIONS.VMDK_TARGET_SERVER;
                }
            }
            else if (m_rbEsxServer.Checked)
            {
                jobInfo.DestinationConversionType = eP2V_CONVERSION_TYPES.P2V_CONVERSION_VMDK;
                IVmdkDiskOptions vmdkOptions = jobInfo2.Options as IVmdkDiskOptions;
                if (vmdkOptions == null)
                {
                    vmdkOptions = new VmdkDiskOptionsClass();
                    jobInfo2.Options = (IP2vDiskOptions)vmdkOptions;
                }
                // The ESX 3.0 and ESXi entries both map to VMDK_TARGET_ESX_3. Both VMDK and ESX
                // use the VMDK conversion type; only the target product differs.
                string esxVersion = m_cbxEsxVersion.SelectedItem as string;


                if (esxVersion == ESX_2_0)
                {
                    vmdkOptions.TargetProduct = eVMDK_TARGET_OPTIONS.VMDK_TARGET_ESX;
                }
                else if (esxVersion == ESX_3_0)
                {
                    vmdkOptions.TargetProduct = eVMDK_TARGET_OPTIONS.VMDK_TARGET_ESX_3;
                }
                else if (esxVersion == ESXI)
                {
                    vmdkOptions.TargetProduct = eVMDK_TARGET_OPTIONS.VMDK_TARGET_ESX_3;
                }
            }
            else if (m_rbVhd.Checked)
            {
                jobInfo.DestinationConversionType = eP2V_CONVERSION_TYPES.P2V_CONVERSION_VHD;
                // VHD carries no disk options, so any earlier VMDK options are dropped.
                jobInfo2.Options = null;
            }

            return retVal;
        }

        public override string ToString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Shared handler for all three radio buttons. Each version pair is enabled only while its
        /// own button is checked, so at most one pair is active.
        /// </summary>
        private void Radio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_rbVmdk.Checked)
            {
                m_lblVmdkVersion.Enabled = true;
                m_cbxVmdkVersion.Enabled = true;
            }
            else
            {
                m_lblVmdkVersion.Enabled = false;
                m_cbxVmdkVersion.Enabled = false;
            }
            if (m_rbEsxServer.Checked)
            {
                m_lblEsxVersion.Enabled = true;
                m_cbxEsxVersion.Enabled = true;
            }
            else
            {
                m_lblEsxVersion.Enabled = false;
                m_cbxEsxVersion.Enabled = false;
            }
        }

        /// <summary>
        /// Disposes the components container only on explicit disposal, before the base class
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires all three radio buttons to
        /// Radio_CheckedChanged. The ESX version label and list start hidden as well as disabled,
        /// and nothing in this class makes them visible.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageConvertWelcome));
            this.m_lblWelcome = new System.Windows.Forms.Label();
            this.m_lblWelcomeExplain = new System.Windows.Forms.Label();
            this.m_lblClickNext = new System.Windows.Forms.Label();
            this.m_rbVmdk = new System.Windows.Forms.RadioButton();
            this.m_rbEsxServer = new System.Windows.Forms.RadioButton();
            this.m_rbVhd = new System.Windows.Forms.RadioButton();
            this.m_lblVmdkVersion = new System.Windows.Forms.Label();
            this.m_cbxVmdkVersion = new System.Windows.Forms.ComboBox();
            this.m_cbxEsxVersion = new System.Windows.Forms.ComboBox();
            this.m_lblEsxVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lblWelcome
            // 
            this.m_lblWelcome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_lblWelcome.Location = new System.Drawing.Point(20, 32);
            this.m_lblWelcome.Name = "m_lblWelcome";
            this.m_lblWelcome.Size = new System.Drawing.Size(351, 70);
            this.m_lblWelcome.TabIndex = 1;
            this.m_lblWelcome.Text = "*Welcome to the Convert Recovery Point Wizard";
            // 
            // m_lblWelcomeExplain
            // 
            this.m_lblWelcomeExplain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_lblWelcomeExplain.Location = new System.Drawing.Point(20, 102);
            this.m_lblWelcomeExplain.Name = "m_lblWelcomeExplain";
            this.m_lblWelcomeExplain.Size = new System.Drawing.Size(351, 70);
            this.m_lblWelcomeExplain.TabIndex = 2;
            this.m_lblWelcomeExplain.Text = resources.GetString("m_lblWelcomeExplain.Text");
            this.m_lblWelcomeExplain.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_lblClickNext
            // 
            this.m_lblClickNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblClickNext.AutoSize = true;
            this.m_lblClickNext.Location = new System.Drawing.Point(7, 339);
            this.m_lblClickNext.Name = "m_lblClickNext";
            this.m_lblClickNext.Size = new System.Drawing.Size(124, 13);
            this.m_lblClickNext.TabIndex = 7;
            this.m_lblClickNext.Text = "*Click Next to continue...";
            this.m_lblClickNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_rbVmdk
            // 
            this.m_rbVmdk.AutoSize = true;
            this.m_rbVmdk.Location = new System.Drawing.Point(36, 181);
            this.m_rbVmdk.Name = "m_rbVmdk";
            this.m_rbVmdk.Size = new System.Drawing.Size(124, 17);
            this.m_rbVmdk.TabIndex = 8;
            this.m_rbVmdk.TabStop = true;
            this.m_rbVmdk.Text = "*VMware Virtual Disk";
            this.m_rbVmdk.UseVisualStyleBackColor = true;
            this.m_rbVmdk.CheckedChanged += new System.EventHandler(Radio_CheckedChanged);
            // 
            // m_rbEsxServer
            // 
            this.m_rbEsxServer.AutoSize = true;
            this.m_rbEsxServer.Location = new System.Drawing.Point(36, 241);
            this.m_rbEsxServer.Name = "m_rbEsxServer";
            this.m_rbEsxServer.Size = new System.Drawing.Size(126, 17);
            this.m_rbEsxServer.TabIndex = 9;
            this.m_rbEsxServer.TabStop = true;
            this.m_rbEsxServer.Text = "*VMware ESX Server";
            this.m_rbEsxServer.UseVisualStyleBackColor = true;
            this.m_rbEsxServer.CheckedChanged += new System.EventHandler(Radio_CheckedChanged);
            // 
            // m_rbVhd
            // 
            this.m_rbVhd.AutoSize = true;
            this.m_rbVhd.Location = new System.Drawing.Point(36, 292);
            this.m_rbVhd.Name = "m_rbVhd";
            this.m_rbVhd.Size = new System.Drawing.Size(128, 17);
            this.m_rbVhd.TabIndex = 10;
            this.m_rbVhd.TabStop = true;
            this.m_rbVhd.Text = "*Microsoft Virtual Disk";
            this.m_rbVhd.UseVisualStyleBackColor = true;
            this.m_rbVhd.CheckedChanged += new System.EventHandler(Radio_CheckedChanged);
            // 
            // m_lblVmdkVersion
            // 
            this.m_lblVmdkVersion.AutoSize = true;
            this.m_lblVmdkVersion.Enabled = false;
            this.m_lblVmdkVersion.Location = new System.Drawing.Point(54, 207);
            this.m_lblVmdkVersion.Name = "m_lblVmdkVersion";
            this.m_lblVmdkVersion.Size = new System.Drawing.Size(49, 13);
            this.m_lblVmdkVersion.TabIndex = 11;
            this.m_lblVmdkVersion.Text = "*Version:";
            // 
            // m_cbxVmdkVersion
            // 
            this.m_cbxVmdkVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxVmdkVersion.Enabled = false;
            this.m_cbxVmdkVersion.FormattingEnabled = true;
            this.m_cbxVmdkVersion.Location = new System.Drawing.Point(109, 204);
            this.m_cbxVmdkVersion.Name = "m_cbxVmdkVersion";
            this.m_cbxVmdkVersion.Size = new System.Drawing.Size(121, 21);
            this.m_cbxVmdkVersion.TabIndex = 12;
            // 
            // m_cbxEsxVersion
            // 
            this.m_cbxEsxVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxEsxVersion.Enabled = false;
            this.m_cbxEsxVersion.FormattingEnabled = true;
            this.m_cbxEsxVersion.Location = new System.Drawing.Point(109, 264);
            this.m_cbxEsxVersion.Name = "m_cbxEsxVersion";
            this.m_cbxEsxVersion.Size = new System.Drawing.Size(121, 21);
            this.m_cbxEsxVersion.TabIndex = 14;
            this.m_cbxEsxVersion.Visible = false;
            // 
            // m_lblEsxVersion
            // 
            this.m_lblEsxVersion.AutoSize = true;
            this.m_lblEsxVersion.Enabled = false;
            this.m_lblEsxVersion.Location = new System.Drawing.Point(54, 267);
            this.m_lblEsxVersion.Name = "m_lblEsxVersion";
            this.m_lblEsxVersion.Size = new System.Drawing.Size(49, 13);
            this.m_lblEsxVersion.TabIndex = 13;
            this.m_lblEsxVersion.Text = "*Version:";
            this.m_lblEsxVersion.Visible = false;
            // 
            // WizPageConvertWelcome
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_cbxEsxVersion);
            this.Controls.Add(this.m_lblEsxVersion);
            this.Controls.Add(this.m_cbxVmdkVersion);
            this.Controls.Add(this.m_lblVmdkVersion);
            this.Controls.Add(this.m_rbVhd);
            this.Controls.Add(this.m_rbEsxServer);
            this.Controls.Add(this.m_rbVmdk);
            this.Controls.Add(this.m_lblClickNext);
            this.Controls.Add(this.m_lblWelcomeExplain);
            this.Controls.Add(this.m_lblWelcome);
            this.Name = "WizPageConvertWelcome";
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(382, 359);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
