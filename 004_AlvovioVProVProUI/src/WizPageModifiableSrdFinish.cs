/*
 * Builds a text summary of the custom SRD settings when the page is shown, and on Finish runs the
 * creation through a progress dialog and then a results dialog. Activate stores the parent wizard
 * in parentWizard, so it must run before GetFinishInfo or Finish. While the progress dialog is
 * open, two handlers on the wizard's m_SreApiWrapper collect the drivers reported as failed. One
 * list holds drivers that failed WIM injection and the other those that failed the DDB copy.
 * isDriverExists drops repeats from both lists, which are then passed to DlgCustomSrdDone.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.UI.Themes;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Final page of the custom SRD wizard: shows a summary and starts the SRD creation.
	/// </summary>
	public class WizPageModifiableSrdFinish : RandomAccessOrWizardBasePage
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_labelTitle;
		private System.Windows.Forms.TextBox m_tbSummary;
		private System.Windows.Forms.Label m_lblFinishClickWillCreateSrd;
		/// <summary>
		/// Null until Activate runs; Finish and GetFinishInfo read settings and the API wrapper
		/// through it without a null check.
		/// </summary>
		private WizardModifiableSrd parentWizard;

		/// <summary>
		/// Filled only by the two event handlers below, with duplicates dropped; nothing in this
		/// class clears either list.
		/// </summary>
		private List<DriverItem> m_injectionFailedDrivers = new List<DriverItem>();
		private List<DriverItem> m_copyDDBFailedDrivers = new List<DriverItem>();

		public WizPageModifiableSrdFinish()
		{
			InitializeComponent();

			// Set after InitializeComponent so the enterprise header font replaces the font the
			// designer assigned.
			m_labelTitle.Font = Enterprise.GetEnterpriseFont( VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold );

			// Replaces the designer placeholder texts, which start with "*", with localized
			// strings.
			LoadStrings();
		}

		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.m_labelTitle = new System.Windows.Forms.Label();
			this.m_tbSummary = new System.Windows.Forms.TextBox();
			this.m_lblFinishClickWillCreateSrd = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_labelTitle
			// 
			this.m_labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_labelTitle.Location = new System.Drawing.Point(8, 4);
			this.m_labelTitle.Name = "m_labelTitle";
			this.m_labelTitle.Size = new System.Drawing.Size(502, 95);
			this.m_labelTitle.TabIndex = 0;
			this.m_labelTitle.Text = "*Completing the Custom SRD Wizard";
			// 
			// m_tbSummary
			// 
			this.m_tbSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_tbSummary.BackColor = System.Drawing.SystemColors.Window;
			this.m_tbSummary.Location = new System.Drawing.Point(11, 102);
			this.m_tbSummary.Multiline = true;
			this.m_tbSummary.Name = "m_tbSummary";
			this.m_tbSummary.ReadOnly = true;
			this.m_tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.m_tbSummary.Size = new System.Drawing.Size(499, 218);
			this.m_tbSummary.TabIndex = 1;
			this.m_tbSummary.Text = "*Summary goes here";
			this.m_tbSummary.WordWrap = false;
			// 
			// m_lblFinishClickWillCreateSrd
			// 
			this.m_lblFinishClickWillCreateSrd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblFinishClickWillCreateSrd.Location = new System.Drawing.Point(8, 336);
			this.m_lblFinishClickWillCreateSrd.Name = "m_lblFinishClickWillCreateSrd";
			this.m_lblFinishClickWillCreateSrd.Size = new System.Drawing.Size(502, 23);
			this.m_lblFinishClickWillCreateSrd.TabIndex = 2;
			this.m_lblFinishClickWillCreateSrd.Text = "*Pressing the Finish button will start the creation of your custom SRD.";
			// 
			// WizPageModifiableSrdFinish
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_lblFinishClickWillCreateSrd);
			this.Controls.Add(this.m_tbSummary);
			this.Controls.Add(this.m_labelTitle);
			this.Name = "WizPageModifiableSrdFinish";
			this.ShowButtonFinish = true;
			this.ShowButtonNext = false;
			this.ShowHeader = false;
			this.Size = new System.Drawing.Size(549, 387);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Left empty; text is loaded once in LoadStrings at construction and adjusted in Activate.
		/// </summary>
		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			m_labelTitle.Text = StringTable.GetString("UIM_TITLE_MODIFIABLE_SRD_FINISH");
			m_tbSummary.Text = StringTable.GetString("UIM_LABEL_SUMMARY");
			m_lblFinishClickWillCreateSrd.Text = StringTable.GetString("UIM_LABEL_PRESS_FINISH_TO_CREATE_SRD");
		}

		public override void Activate()
		{
			// The cast throws InvalidCastException if the hosting wizard is not a
			// WizardModifiableSrd.
			parentWizard = (WizardModifiableSrd)WizParent;
			// In IsConfiguringLightsOut mode the title and bottom prompt use the set-up wording;
			// otherwise the texts from LoadStrings stay.
			if( parentWizard.m_wizardSettings.IsConfiguringLightsOut )
			{
				m_labelTitle.Text = StringTable.GetString("UIM_TITLE_SET_UP_LOR_FINISH");
				m_lblFinishClickWillCreateSrd.Text = StringTable.GetString("UIM_LABEL_PRESS_FINISH_TO_SET_UP_LOR");
			}
			// The summary is rebuilt on every activation, so changes made on earlier pages show up
			// when the user comes back here.
			m_tbSummary.Text = GetFinishInfo();
		}

		public override bool Cancel()
		{
			DialogResult result = AlertDialog.Show( StringTable.GetString("QUES_CANCEL"), StringTable.GetString("TITLE_CANCEL"), MessageBoxButtons.YesNo, MessageBoxIcon.Question );
			// Returns true only when the user answers Yes; any other answer returns false.
			return result == DialogResult.Yes;
		}

		public override bool Finish()
		{
			((Control)WizParent).Visible = false;

			// Subscribes before the progress dialog is created and shown, so failures reported
			// during the run land in the two lists.
			parentWizard.m_SreApiWrapper.InjectionWIMFailedDriverListReceived += new SreApiWrapper.InjectionWIMFailedDriverListDelegate(m_SreApiWrapper_InjectionFailedDriverListReceived);
			parentWizard.m_SreApiWrapper.CopyDDBFailedDriverListReceived += new SreApiWrapper.CopyDDBFailedDriverListDelegate(m_SreApiWrapper_CopyDDBFailedDriverListReceived);

			DlgCustomSrdProgress progressDlg = new DlgCustomSrdProgress( parentWizard.m_SreApiWrapper, parentWizard.m_wizardSettings, parentWizard.Text );
			progressDlg.ShowInTaskbar = true;
			// The results dialog appears only when the progress dialog returns Yes; any other
			// result goes straight to unsubscribing.
			if( progressDlg.ShowDialog( (IWin32Window)WizParent ) == DialogResult.Yes )
			{
				DlgCustomSrdDone doneDlg = new DlgCustomSrdDone( parentWizard.Text, parentWizard.m_wizardSettings, m_injectionFailedDrivers, m_copyDDBFailedDrivers );
				doneDlg.ShowInTaskbar = true;
				doneDlg.ShowDialog( (IWin32Window)WizParent );
			}

			// Removing with a new delegate works because delegate removal matches by target and
			// method, not by instance; afterwards the wrapper no longer calls into this page.
			parentWizard.m_SreApiWrapper.InjectionWIMFailedDriverListReceived -= new SreApiWrapper.InjectionWIMFailedDriverListDelegate(m_SreApiWrapper_InjectionFailedDriverListReceived);
			parentWizard.m_SreApiWrapper.CopyDDBFailedDriverListReceived -= new SreApiWrapper.CopyDDBFailedDriverListDelegate(m_SreApiWrapper_CopyDDBFailedDriverListReceived);

			// Returns true whatever the progress dialog returned.
			return true;
		}

		private void m_SreApiWrapper_InjectionFailedDriverListReceived( DriverItem injectionFailedDriverItem )
		{
			if( !isDriverExists( m_injectionFailedDrivers, injectionFailedDriverItem ) )
				m_injectionFailedDrivers.Add( injectionFailedDriverItem );
		}

		private void m_SreApiWrapper_CopyDDBFailedDriverListReceived( DriverItem copyDDBFailedDriverItem )
		{
			if( !isDriverExists( m_copyDDBFailedDrivers, copyDDBFailedDriverItem ) )
				m_copyDDBFailedDrivers.Add( copyDDBFailedDriverItem );
		}

		/// <summary>
		/// Two items count as the same driver when the class GUID, description, provider and
		/// version strings and Is64BitDriver all match. A null or empty list gives false. Example:
		/// two items equal in every string but differing in Is64BitDriver are both kept.
		/// </summary>
		public bool isDriverExists( List<DriverItem> driverList, DriverItem driverItem )
		{
			if( driverList == null )
				return false;

			foreach( DriverItem existing in driverList )
			{
				if( driverItem.Item.sClassGuid == existing.Item.sClassGuid &&
					driverItem.Item.sDescription == existing.Item.sDescription &&
					driverItem.Item.sProvider == existing.Item.sProvider &&
					driverItem.Item.sVersion == existing.Item.sVersion &&
					driverItem.Is64BitDriver == existing.Is64BitDriver )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Each section is a localized heading with ":" followed by tab-indented lines, and
		/// sections are separated by a blank line. Null values are shown with the LABEL_SELECT_NONE
		/// text.
		/// </summary>
		public string GetFinishInfo()
		{
			var settings = parentWizard.m_wizardSettings;
			string none = StringTable.GetString("LABEL_SELECT_NONE");
			string finishInfo = "";

			// Source
			finishInfo += StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_SOURCE") + ":\r\n";
			finishInfo += "\t" + (settings.SourceLocation != null ? settings.SourceLocation : none) + "\r\n\r\n";

			// Destination or CD/DVD options
			if( settings.IsConfiguringLightsOut )
			{
				finishInfo += StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_DESTINATION") + ":\r\n";
				finishInfo += "\t" + (settings.DestinationLocation != null ? settings.DestinationLocation : none) + "\r\n";
			}
			else
			{
				finishInfo += StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_CD_DVD_OPTIONS") + ":\r\n";
				finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_CD_DVD_LABEL", settings.WritableDeviceOptions.Label) + "\r\n";
				finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_CD_DVD_DRIVE", settings.WritableDeviceOptions.Drive) + "\r\n";
				finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_ISO_NAME", settings.WritableDeviceOptions.IsoName) + "\r\n";
			}
			finishInfo += "\r\n";

			// Drivers
			finishInfo += StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_DRIVERS") + ":\r\n";
			// A null Drivers list prints the none text, but an empty list prints only the heading.
			if( settings.Drivers != null )
			{
				foreach( DriverItem driver in settings.Drivers )
				{
					finishInfo += "\t" + driver.ToString() + "\r\n";
				}
			}
			else
			{
				finishInfo += "\t" + none + "\r\n";
			}
			finishInfo += "\r\n";

			// Startup options
			finishInfo += StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_STARTUP_OPTIONS") + ":\r\n";
			// For each default option the summary shows Item.Key of the selected entry, or the
			// none text when nothing is selected.
			string timeZone = settings.DefaultOptions.DefaultTimeZone != null ? settings.DefaultOptions.DefaultTimeZone.Item.Key : none;
			finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_DEFAULT_TIMEZONE", timeZone) + "\r\n";
			string displayLanguage = settings.DefaultOptions.DefaultDisplayLanguage != null ? settings.DefaultOptions.DefaultDisplayLanguage.Item.Key : none;
			finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_DEFAULT_DISPLAY_LANGUAGE", displayLanguage) + "\r\n";
			string keyboard = settings.DefaultOptions.DefaultKeyboardLayout != null ? settings.DefaultOptions.DefaultKeyboardLayout.Item.Key : none;
			finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_DEFAULT_KEYBOARD", keyboard) + "\r\n\r\n";

			// Boot options
			if( settings.IsConfiguringLightsOut )
			{
				finishInfo += StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_BOOT_OPTIONS") + ":\r\n";
				string seconds = settings.BootMenuOptions.SecondsToDisplayBootMenu.ToString();
				finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_TIME_TO_DISPLAY_BOOT_MENU", seconds) + "\r\n";
				string bootMenuText = settings.BootMenuOptions.BootMenuText;
				finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_BOOT_MENU_TEXT", bootMenuText) + "\r\n\r\n";
			}

			// Network options
			finishInfo += StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_OPTIONS") + ":\r\n";
			// Flags are passed to the format strings as "X" when set and a single space when
			// clear.
			string autoStartNetwork = settings.NetworkOptions.IsAutoStartNetworkServices ? "X" : " ";
			finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_AUTOSTART_NETWORK", autoStartNetwork) + "\r\n";
			string adaptor = settings.NetworkOptions.StaticNetworkOptions.NetworkAdaptor != null ? settings.NetworkOptions.StaticNetworkOptions.NetworkAdaptor : none;
			finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_NETWORK_ADAPTOR", adaptor) + "\r\n";
			// The four static address fields are listed only when a dynamic IP is not in use.
			if( settings.NetworkOptions.IsUsingDynamicIp )
			{
				finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_DYNAMIC_IP", "X") + "\r\n";
			}
			else
			{
				finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_STATIC_IP", "X") + "\r\n";
				finishInfo += "\t\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_STATIC_IP_ADDRESS", settings.NetworkOptions.StaticNetworkOptions.IPAddress) + "\r\n";
				finishInfo += "\t\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_STATIC_IP_SUBNET_MASK", settings.NetworkOptions.StaticNetworkOptions.SubnetMask) + "\r\n";
				finishInfo += "\t\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_STATIC_IP_GATEWAY", settings.NetworkOptions.StaticNetworkOptions.GatewayAddress) + "\r\n";
				finishInfo += "\t\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_STATIC_IP_DNS_SERVER", settings.NetworkOptions.StaticNetworkOptions.DNSServerAddress) + "\r\n";
			}
			finishInfo += "\r\n";

			// pcAnywhere options
			finishInfo += StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_PCANYWHERE_OPTIONS") + ":\r\n";
			string autoStartPcAnywhere = settings.IsAutoStartPcAnywhere ? "X" : " ";
			finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_PCANYWHERE_AUTOSTART", autoStartPcAnywhere) + "\r\n";
			// User name, host name and encryption level are listed only when both user name and
			// password are non-empty; the password itself is never written into the summary.
			if( !string.IsNullOrEmpty( settings.PcAnywhereOptions.UserName ) && !string.IsNullOrEmpty( settings.PcAnywhereOptions.Password ) )
			{
				finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_PCANYWHERE_USER_NAME", settings.PcAnywhereOptions.UserName) + "\r\n";
				finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_PCANYWHERE_HOST_NAME", settings.PcAnywhereOptions.HostName) + "\r\n";
				finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_PCANYWHERE_ENCRYPTION_LEVEL", settings.PcAnywhereOptions.EncryptionLevel) + "\r\n";
			}
			finishInfo += "\r\n";

			// License
			finishInfo += StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_LICENSE") + ":\r\n";
			if( settings.LicensingOptions.IsLicensing )
			{
				if( settings.LicensingOptions.IsEnteringLicense )
					finishInfo += "\t" + StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_LICENSE_KEY_ENTERED") + "\r\n";
				else
					finishInfo += "\t" + StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_LICENSE_USE_LOCAL_KEY") + "\r\n";

				string licenseKey = settings.LicensingOptions.LicenseKey;
				// The key is split into groups of 2, 4, 4 and 6 characters, so "ABCDEFGHIJKLMNOP"
				// becomes "AB-CDEF-GHIJ-KLMNOP". Characters past the sixteenth are dropped, and a
				// key shorter than 16 characters makes Substring throw
				// ArgumentOutOfRangeException.
				string formattedKey = licenseKey.Substring(0, 2) + "-" + licenseKey.Substring(2, 4) + "-" + licenseKey.Substring(6, 4) + "-" + licenseKey.Substring(10, 6);
				finishInfo += "\t" + StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_LICENSE_KEY", (object)formattedKey) + "\r\n";
			}
			else
			{
				finishInfo += "\t" + StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_LICENSE_NOT_LICENSED") + "\r\n";
			}

			finishInfo = ProtectorUtils.FixLineFeeds( finishInfo );
			return finishInfo;
		}
	}
}
