/*
 * Wizard page that lists the network adapters reported by the parent wizard's SreApiWrapper, lets
 * the user choose dynamic or static addressing, and sets the autostart and Windows Firewall
 * options. Activate must run before Next or the configure button, because it sets parentWizard and
 * fills the adapter combo. The checkbox and radio handlers all go through SetControlEnableStatus
 * to keep the enabled state of the fields consistent, and m_bStartNetwork remembers the user's own
 * network choice while autostart forces it on. Next validates the static fields and then copies
 * every choice into parentWizard.m_wizardSettings. The firewall state is read through COM, and if
 * that read throws, the user is offered a start of the firewall service under either of two
 * service names.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Net;
using System.ServiceProcess;
using System.Windows.Forms;

using NetFwTypeLib;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
	public partial class WizPageModifiableSrdNetworkOptions : RandomAccessOrWizardBasePage
	{
		/// <summary>
		/// Assigned only in Activate and null until then, so Next and m_btnConfigure_Click depend
		/// on Activate having run first.
		/// </summary>
		WizardModifiableSrd parentWizard = null;
		/// <summary>
		/// Replaced by GetNicInfo on each Activate; the combo holds these same NicInformation
		/// objects, which is why later code casts SelectedItem back to that type.
		/// </summary>
		List<SreApiWrapper.NicInformation> m_nicAdaptors = null;

        /// <summary>
        /// Last state the user clicked on the start-network checkbox, restored when the autostart
        /// box is cleared, since forcing that checkbox on would otherwise lose the user's choice.
        /// </summary>
        bool m_bStartNetwork = false;

		#region InitializeComponent

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			HeaderTitle = StringTable.GetString("UIM_TITLE_NETWORK_OPTIONS");
			HeaderDescription = StringTable.GetString("LABEL_NETWORK_OPTIONS_SUBTITLE");
			m_gbNetwork.Text = StringTable.GetString("UIM_LABEL_NETWORK");
			m_cbStartNetworkServices.Text = StringTable.GetString("UIM_CB_AUTOMATICALLY_START_NETWORK_SERVICES");
			m_rbDynamicIPaddress.Text = StringTable.GetString("UIM_RB_DYNAMIC_IP_ADDRESS");
			m_rbStaticIPaddress.Text = StringTable.GetString("UIM_RB_STATIC_IP_ADDRESS");
			m_lblNetworkAdaptors.Text = StringTable.GetString("UIM_LABEL_NETWORK_ADAPTORS");
			m_lblIPaddress.Text = StringTable.GetString("UIM_LABEL_IP_ADDRESS");
			m_lblSubnetMask.Text = StringTable.GetString("UIM_LABEL_SUBNET_MASK");
			m_lblGatewayAddress.Text = StringTable.GetString("UIM_LABEL_GATEWAY_ADDRESS");
			m_lblDNSserverAddress.Text = StringTable.GetString("UIM_LABEL_DNS_SERVER_ADDRESS");

			m_gbPcAnywhereOptions.Text = StringTable.GetString("UIM_LABEL_PCANYWHERE_OPTIONS");
			m_cbPcAnywhereAutostart.Text = StringTable.GetString("UIM_CB_PCANYWHERE_OPTIONS");
			m_btnConfigure.Text = StringTable.GetString("BUTTON_CONFIGURE");
		   
			m_gbFirewallGroup.Text = StringTable.GetString("GROUP_FIREWALL_SETTINGS");
			m_cbFirewall.Text = StringTable.GetString("CBX_USE_WINDOWS_FIREWALL");

		}

		#endregion InitializeComponent

		#region Constructor

		/// <summary>
		/// InitializeComponent must create the controls before LoadStrings sets their text and
		/// LoadInitialSettings sets their state.
		/// </summary>
		public WizPageModifiableSrdNetworkOptions() : base()
		{
			InitializeComponent();

			LoadStrings();

			LoadInitialSettings();
		}

		private void LoadInitialSettings()
		{
			m_rbDynamicIPaddress.Checked = true;
			m_cbStartNetworkServices.Enabled = true;
		}

		public override void Activate()
		{
			m_comboNetworkAdaptors.Items.Clear();
            parentWizard = (WizardModifiableSrd)WizParent;
            // Provisional values; Next overwrites both once validation passes.
            parentWizard.m_wizardSettings.NetworkOptions.IsAutoStartNetworkServices = m_cbStartNetworkServices.Enabled;
            parentWizard.m_wizardSettings.NetworkOptions.IsUsingDynamicIp = m_rbDynamicIPaddress.Checked;

            SreApiWrapper wrapper;
            wrapper = parentWizard.m_SreApiWrapper;

			// The combo was cleared above, so activating the page again does not duplicate
			// entries.
			wrapper.GetNicInfo(out m_nicAdaptors);

			foreach (SreApiWrapper.NicInformation nicAdaptor in m_nicAdaptors)
			{
				m_comboNetworkAdaptors.Items.Add(nicAdaptor);
			}
            
			// With no adapters both groups stay disabled and SelectedIndex stays -1.
			m_gbNetwork.Enabled = (m_comboNetworkAdaptors.Items.Count > 0);
			m_gbPcAnywhereOptions.Enabled = (m_comboNetworkAdaptors.Items.Count > 0);
			
            if (m_comboNetworkAdaptors.Items.Count > 0)
			{
				// Setting the index raises SelectedIndexChanged, which fills the address boxes
				// from this adapter.
				m_comboNetworkAdaptors.SelectedIndex = 0;
			}

            // Called directly with null arguments because no CheckedChanged fires when the radio
            // state is unchanged, yet the enable rules and address fields must be applied on every
            // activation.
            OnStaticIPaddressCheckedChanged(this, null);
		}

		#endregion Constructor

		#region Event Handler

		bool IsValidIPAddress(string ipAddress)
		{
			IPAddress ignore;

			if (!IPAddress.TryParse(ipAddress.Trim(), out ignore))
			{
                return false;
			}

			// Rejects forms TryParse accepts but that do not split into four parts, such as the
			// shorthand "1.2.3" or an IPv6 address.
			string[] words = ipAddress.Split('.');
			if (words.Length != 4)
			{
				return false;
			}

			if (Convert.ToInt32(words[0].Trim()) == 0)
			{
                return false;
			}

			for (int i = 0; i < words.Length; i++)
			{
				if (Convert.ToInt32(words[i].Trim()) > 255)
				{
                    return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Returning false keeps the wizard on this page. Fields are checked only for static
		/// addressing, in order IP, mask, gateway, DNS; gateway and DNS may be left empty, and the
		/// first bad field gets focus before the alert.
		/// </summary>
		public override bool Next()
		{

			if (m_rbStaticIPaddress.Checked)
			{
				//validate ip address
				if (!IsValidIPAddress(m_tbIPaddress.Text.Trim()))
				{
					m_tbIPaddress.Focus();
					AlertDialog.Show(StringTable.GetString("ERR_INVALID_ADDRESS"));

					return false;
				}

				if (!IsValidIPAddress(m_tbSubnetMask.Text.Trim()))
				{
					m_tbSubnetMask.Focus();
					AlertDialog.Show(StringTable.GetString("ERR_INVALID_ADDRESS"));

					return false;
				}

				if (!string.IsNullOrEmpty(m_tbGatewayAddress.Text.Trim()) && !IsValidIPAddress(m_tbGatewayAddress.Text.Trim()))
				{
					m_tbGatewayAddress.Focus();
					AlertDialog.Show(StringTable.GetString("ERR_INVALID_ADDRESS"));

					return false;
				}

				if (!string.IsNullOrEmpty(m_tbDNSserverAddress.Text.Trim()) && !IsValidIPAddress(m_tbDNSserverAddress.Text.Trim()))
				{
					m_tbDNSserverAddress.Focus();
					AlertDialog.Show(StringTable.GetString("ERR_INVALID_ADDRESS"));

					return false;
				}
			}

            // Adapter name, GUID, MAC and the typed addresses are saved even when dynamic
            // addressing is chosen.
            parentWizard.m_wizardSettings.NetworkOptions.IsAutoStartNetworkServices = m_cbStartNetworkServices.Checked;
            parentWizard.m_wizardSettings.NetworkOptions.IsUsingDynamicIp = m_rbDynamicIPaddress.Checked;
			
			if (m_comboNetworkAdaptors.SelectedItem != null)
			{
				parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.NetworkAdaptor = m_comboNetworkAdaptors.SelectedItem.ToString();
			}

			if (m_comboNetworkAdaptors.SelectedItem != null)
			{
				parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.NetworkAdaptorGuid = ((SreApiWrapper.NicInformation)(m_comboNetworkAdaptors.SelectedItem)).NetworkAdaptorGuid;
			} 

			parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.IPAddress = m_tbIPaddress.Text;
            parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.SubnetMask = m_tbSubnetMask.Text;
			parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.GatewayAddress = m_tbGatewayAddress.Text;
            parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.DNSServerAddress = m_tbDNSserverAddress.Text;

			if (m_comboNetworkAdaptors.SelectedItem != null)
			{
				parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.MacAddress = ((SreApiWrapper.NicInformation)(m_comboNetworkAdaptors.SelectedItem)).MacAddress;
			}

            // Stores -1 when no adapter was listed.
            parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.Index = m_comboNetworkAdaptors.SelectedIndex;

			parentWizard.m_wizardSettings.IsAutoStartPcAnywhere = m_cbPcAnywhereAutostart.Checked;

		   
			// When the read succeeds, the current profile's enabled state is recorded; any
			// exception is taken to mean the service is not running.
			if (m_cbFirewall.Checked)
			{
				//Get Firewall Settings from Windows. retrieve from here and use it if its there.
				parentWizard.m_wizardSettings.FirewallOptions.IsFetchFromWindowsFirewallSettings = true;
				try
				{
					parentWizard.m_wizardSettings.FirewallOptions.IsWindowsFirewallActive = GetFirewallSettingsFromWindows();
				}
				catch (System.Exception)
				{
					DialogResult dr = AlertDialog.ShowQuestion(headerTitle,
						StringTable.GetString("UIM_QUES_START_FIREWALL"),
						StringTable.GetString("UIM_TITLE_HEADER_FIREWALL_MSG"),
						System.Windows.Forms.MessageBoxButtons.YesNo);
					if (DialogResult.Yes == dr)
					{
						// Tries the current service name first, then the older one; whichever
						// starts is followed by a fresh read of the firewall state.
						if (false == StartService(FIREWALL_SERVICE_NAME))
						{
							if (false == StartService(FIREWALL_SERVICE_NAME_OLDER))
							{
								AlertDialog.ShowError(headerTitle, StringTable.GetString("ERR_FIREWALL_SERVICE_NOT_STARTED"));
								// Clearing the checkbox raises m_cbFirewall_CheckedChanged, which
								// acts only when checked, so no second prompt appears.
								m_cbFirewall.Checked = false;
								parentWizard.m_wizardSettings.FirewallOptions.IsFetchFromWindowsFirewallSettings = false;
								parentWizard.m_wizardSettings.FirewallOptions.IsWindowsFirewallActive = false;
							}
							else
							{
								parentWizard.m_wizardSettings.FirewallOptions.IsWindowsFirewallActive = GetFirewallSettingsFromWindows();
							}
						}
						else
						{
							parentWizard.m_wizardSettings.FirewallOptions.IsWindowsFirewallActive = GetFirewallSettingsFromWindows();
						}
					}
					else
					{
						m_cbFirewall.Checked = false;
						parentWizard.m_wizardSettings.FirewallOptions.IsFetchFromWindowsFirewallSettings = false;
						parentWizard.m_wizardSettings.FirewallOptions.IsWindowsFirewallActive = false;
					}
					
				}                           
			}
			else
			{
				parentWizard.m_wizardSettings.FirewallOptions.IsFetchFromWindowsFirewallSettings = false;
			}
			return true;
		}
		/// <summary>
		/// Static and dynamic radios share a group, so this fires whichever of the two the user
		/// selects.
		/// </summary>
		private void OnStaticIPaddressCheckedChanged(object sender, EventArgs e)
		{
			try
			{
				SetControlEnableStatus();

				DisplaySelectedNicStaticInfo();
			}
			catch (Exception exception)
			{
				AlertDialog.Show(exception.ToString());
			}
		}

		/// <summary>
		/// Handles Click rather than CheckedChanged, so only user clicks update m_bStartNetwork;
		/// the Checked changes made by OnPcAnywhereCheckedChanged do not overwrite it.
		/// </summary>
		private void OnStartNetworkClick(object sender, EventArgs e)
		{
			try
			{
				m_bStartNetwork = m_cbStartNetworkServices.Checked;
				SetControlEnableStatus();
			}
			catch (Exception exception)
			{
                AlertDialog.Show(exception.ToString());
			}
		}

	    /// <summary>
	    /// Example: network left unchecked (m_bStartNetwork false); ticking autostart checks and
	    /// locks it; clearing autostart unlocks it and sets it back to unchecked.
	    /// </summary>
	    private void OnPcAnywhereCheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_cbPcAnywhereAutostart.Checked)
				{
					m_cbStartNetworkServices.Enabled = false;
					m_cbStartNetworkServices.Checked = true;
				}
				else
				{
					m_cbStartNetworkServices.Enabled = true;
					m_cbStartNetworkServices.Checked = m_bStartNetwork;
				}
				SetControlEnableStatus();
			}
			catch (Exception exception)
			{
                AlertDialog.Show(exception.ToString());
			}
		}

		private void OnComboNetworkAdaptorsSelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
                DisplaySelectedNicStaticInfo();
			}
			catch (Exception exception)
			{
                AlertDialog.Show(exception.ToString());
			}
		}

		#endregion Event Handler

		#region Private Functions

		/// <summary>
		/// Replaces whatever the user typed with the adapter's reported values, normalised through
		/// IPAddress.Parse; Parse throws on an unparsable value, and each caller catches that and
		/// shows the exception text.
		/// </summary>
		private void DisplaySelectedNicStaticInfo()
		{
			SreApiWrapper.NicInformation selectedItem = (SreApiWrapper.NicInformation)m_comboNetworkAdaptors.SelectedItem;
			if (selectedItem != null && m_gbNetwork.Enabled)
			{
                m_tbIPaddress.Text = (IPAddress.Parse(selectedItem.IpAddress.ToString())).ToString();
                m_tbSubnetMask.Text = (IPAddress.Parse(selectedItem.SubNet.ToString())).ToString();
                m_tbGatewayAddress.Text = (IPAddress.Parse(selectedItem.Gateway.ToString())).ToString();
                m_tbDNSserverAddress.Text = (IPAddress.Parse(selectedItem.Dns.ToString())).ToString();
			}
		}

		/// <summary>
		/// Forcing dynamic here unchecks the static radio when it was selected, which raises
		/// OnStaticIPaddressCheckedChanged and re-enters this method with dynamic already selected.
		/// </summary>
		private void SetControlEnableStatus()
		{
			if (!m_cbStartNetworkServices.Checked)
			{
				m_rbDynamicIPaddress.Checked = true;
			}

			if (m_cbStartNetworkServices.Checked)
			{
				m_rbDynamicIPaddress.Enabled = true;
				m_rbStaticIPaddress.Enabled = true;

				// Adapter and address controls are enabled only while static addressing is
				// selected.
				m_lblNetworkAdaptors.Enabled = m_rbStaticIPaddress.Checked;
				m_comboNetworkAdaptors.Enabled = m_rbStaticIPaddress.Checked;

				m_lblIPaddress.Enabled = m_rbStaticIPaddress.Checked;
				m_tbIPaddress.Enabled = m_rbStaticIPaddress.Checked;

				m_lblSubnetMask.Enabled = m_rbStaticIPaddress.Checked;
				m_tbSubnetMask.Enabled = m_rbStaticIPaddress.Checked;

				m_lblGatewayAddress.Enabled = m_rbStaticIPaddress.Checked;
				m_tbGatewayAddress.Enabled = m_rbStaticIPaddress.Checked;

				m_lblDNSserverAddress.Enabled = m_rbStaticIPaddress.Checked;
				m_tbDNSserverAddress.Enabled = m_rbStaticIPaddress.Checked;
			}
			else
			{
				m_rbStaticIPaddress.Enabled = false;
				m_rbDynamicIPaddress.Enabled = false;

				m_lblNetworkAdaptors.Enabled = false;
				m_comboNetworkAdaptors.Enabled = false;

				m_lblIPaddress.Enabled = false;
				m_tbIPaddress.Enabled = false;

				m_lblSubnetMask.Enabled = false;
				m_tbSubnetMask.Enabled = false;

				m_lblGatewayAddress.Enabled = false;
				m_tbGatewayAddress.Enabled = false;

				m_lblDNSserverAddress.Enabled = false;
				m_tbDNSserverAddress.Enabled = false;
			}
		}

		#endregion Private Functions

		/// <summary>
		/// Passes the shared settings object and the wrapper to a modal dialog; the dialog result
		/// is not inspected.
		/// </summary>
		private void m_btnConfigure_Click(object sender, EventArgs e)
		{
			DlgCustomSrdConfigurePcAnywhere configurePcAnywhereDialog = new DlgCustomSrdConfigurePcAnywhere( parentWizard.m_SreApiWrapper, parentWizard.m_wizardSettings, StringTable.GetString("UIM_TITLE_CONFIGURE_PCANYWHERE") );
			configurePcAnywhereDialog.ShowDialog();
		}

		/// <summary>
		/// Any failure, including a COM object that does not cast to INetFwMgr, surfaces as an
		/// exception that both callers catch as a stopped firewall service.
		/// </summary>
		private bool GetFirewallSettingsFromWindows()
		{
			string clsString = "{304CE942-6E39-40D8-943A-B913C40C9CD4}";//CLSID corresponding to NetFwMgr class
			Type typeFromClsid = Type.GetTypeFromCLSID(new Guid(clsString));
			INetFwMgr fwMgr = VProUtils.CreateComObject(typeFromClsid) as INetFwMgr;
			return fwMgr.LocalPolicy.CurrentProfile.FirewallEnabled;
		}

		/// <summary>
		/// The read result is discarded; ticking the box only probes that the firewall can be
		/// queried, and the actual state is read again in Next.
		/// </summary>
		private void m_cbFirewall_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_cbFirewall.Checked)
				{
					GetFirewallSettingsFromWindows();
				}
			}
			catch (System.Exception)
			{
				DialogResult dr = AlertDialog.ShowQuestion(headerTitle,
						StringTable.GetString("UIM_QUES_START_FIREWALL"),
						StringTable.GetString("UIM_TITLE_HEADER_FIREWALL_MSG"),
						System.Windows.Forms.MessageBoxButtons.YesNo);
				if (DialogResult.Yes == dr)
				{
					if (false == StartService(FIREWALL_SERVICE_NAME))
					{
						if (false == StartService(FIREWALL_SERVICE_NAME_OLDER))
						{
							AlertDialog.ShowError(headerTitle, StringTable.GetString("ERR_FIREWALL_SERVICE_NOT_STARTED"));
							m_cbFirewall.Checked = false;
							return;
						}
					}
				}
				else
				{
					m_cbFirewall.Checked = false;
				}
			}
		}

		/// <summary>
		/// Returns true only if the service reaches Running within the timeout; an unknown name, a
		/// service that cannot be started, or a timeout all give false, which lets the caller fall
		/// back to the older name.
		/// </summary>
		private bool StartService(string serviceName)
		{
			try
			{
				ServiceController sc = new ServiceController(serviceName);
				// The value is in milliseconds, so the wait is three seconds.
				double secondTimeout = 3000;
				TimeSpan timeout = TimeSpan.FromMilliseconds(secondTimeout);
				sc.Start();
				sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
			}
			catch (System.ServiceProcess.TimeoutException)
			{
				return false;
			}
			catch (System.Exception)
			{
				return false;
			}
			return true;
		}
    }
}
