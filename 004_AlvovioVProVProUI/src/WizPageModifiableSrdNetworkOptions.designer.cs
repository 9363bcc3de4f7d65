namespace Alvovio.VPro.VProUI
{
    partial class WizPageModifiableSrdNetworkOptions
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbNetwork = new System.Windows.Forms.GroupBox();
            this.m_tbDNSserverAddress = new System.Windows.Forms.TextBox();
            this.m_tbGatewayAddress = new System.Windows.Forms.TextBox();
            this.m_lblDNSserverAddress = new System.Windows.Forms.Label();
            this.m_lblGatewayAddress = new System.Windows.Forms.Label();
            this.m_tbSubnetMask = new System.Windows.Forms.TextBox();
            this.m_lblSubnetMask = new System.Windows.Forms.Label();
            this.m_tbIPaddress = new System.Windows.Forms.TextBox();
            this.m_lblIPaddress = new System.Windows.Forms.Label();
            this.m_comboNetworkAdaptors = new System.Windows.Forms.ComboBox();
            this.m_lblNetworkAdaptors = new System.Windows.Forms.Label();
            this.m_rbStaticIPaddress = new System.Windows.Forms.RadioButton();
            this.m_rbDynamicIPaddress = new System.Windows.Forms.RadioButton();
            this.m_cbStartNetworkServices = new System.Windows.Forms.CheckBox();
            this.m_gbPcAnywhereOptions = new System.Windows.Forms.GroupBox();
            this.m_btnConfigure = new Alvovio.UI.Controls.SymButton();
            this.m_cbPcAnywhereAutostart = new System.Windows.Forms.CheckBox();
            this.m_cbFirewall = new System.Windows.Forms.CheckBox();
            this.m_gbFirewallGroup = new System.Windows.Forms.GroupBox();
            this.m_gbNetwork.SuspendLayout();
            this.m_gbPcAnywhereOptions.SuspendLayout();
            this.m_gbFirewallGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbNetwork
            // 
            this.m_gbNetwork.Controls.Add(this.m_tbDNSserverAddress);
            this.m_gbNetwork.Controls.Add(this.m_tbGatewayAddress);
            this.m_gbNetwork.Controls.Add(this.m_lblDNSserverAddress);
            this.m_gbNetwork.Controls.Add(this.m_lblGatewayAddress);
            this.m_gbNetwork.Controls.Add(this.m_tbSubnetMask);
            this.m_gbNetwork.Controls.Add(this.m_lblSubnetMask);
            this.m_gbNetwork.Controls.Add(this.m_tbIPaddress);
            this.m_gbNetwork.Controls.Add(this.m_lblIPaddress);
            this.m_gbNetwork.Controls.Add(this.m_comboNetworkAdaptors);
            this.m_gbNetwork.Controls.Add(this.m_lblNetworkAdaptors);
            this.m_gbNetwork.Controls.Add(this.m_rbStaticIPaddress);
            this.m_gbNetwork.Controls.Add(this.m_rbDynamicIPaddress);
            this.m_gbNetwork.Controls.Add(this.m_cbStartNetworkServices);
            this.m_gbNetwork.Location = new System.Drawing.Point(13, 14);
            this.m_gbNetwork.Name = "m_gbNetwork";
            this.m_gbNetwork.Size = new System.Drawing.Size(472, 234);
            this.m_gbNetwork.TabIndex = 0;
            this.m_gbNetwork.TabStop = false;
            this.m_gbNetwork.Text = "*Network";
            // 
            // m_tbDNSserverAddress
            // 
            this.m_tbDNSserverAddress.Location = new System.Drawing.Point(246, 204);
            this.m_tbDNSserverAddress.Name = "m_tbDNSserverAddress";
            this.m_tbDNSserverAddress.Size = new System.Drawing.Size(187, 20);
            this.m_tbDNSserverAddress.TabIndex = 12;
            // 
            // m_tbGatewayAddress
            // 
            this.m_tbGatewayAddress.Location = new System.Drawing.Point(39, 204);
            this.m_tbGatewayAddress.Name = "m_tbGatewayAddress";
            this.m_tbGatewayAddress.Size = new System.Drawing.Size(187, 20);
            this.m_tbGatewayAddress.TabIndex = 8;
            // 
            // m_lblDNSserverAddress
            // 
            this.m_lblDNSserverAddress.AutoSize = true;
            this.m_lblDNSserverAddress.Location = new System.Drawing.Point(243, 188);
            this.m_lblDNSserverAddress.Name = "m_lblDNSserverAddress";
            this.m_lblDNSserverAddress.Size = new System.Drawing.Size(109, 13);
            this.m_lblDNSserverAddress.TabIndex = 11;
            this.m_lblDNSserverAddress.Text = "*DNS ser&ver address:";
            // 
            // m_lblGatewayAddress
            // 
            this.m_lblGatewayAddress.AutoSize = true;
            this.m_lblGatewayAddress.Location = new System.Drawing.Point(36, 188);
            this.m_lblGatewayAddress.Name = "m_lblGatewayAddress";
            this.m_lblGatewayAddress.Size = new System.Drawing.Size(96, 13);
            this.m_lblGatewayAddress.TabIndex = 7;
            this.m_lblGatewayAddress.Text = "*&Gateway address:";
            // 
            // m_tbSubnetMask
            // 
            this.m_tbSubnetMask.Location = new System.Drawing.Point(246, 165);
            this.m_tbSubnetMask.Name = "m_tbSubnetMask";
            this.m_tbSubnetMask.Size = new System.Drawing.Size(187, 20);
            this.m_tbSubnetMask.TabIndex = 10;
            // 
            // m_lblSubnetMask
            // 
            this.m_lblSubnetMask.AutoSize = true;
            this.m_lblSubnetMask.Location = new System.Drawing.Point(243, 149);
            this.m_lblSubnetMask.Name = "m_lblSubnetMask";
            this.m_lblSubnetMask.Size = new System.Drawing.Size(76, 13);
            this.m_lblSubnetMask.TabIndex = 9;
            this.m_lblSubnetMask.Text = "*&S&ubnet mask:";
            // 
            // m_tbIPaddress
            // 
            this.m_tbIPaddress.Location = new System.Drawing.Point(39, 165);
            this.m_tbIPaddress.Name = "m_tbIPaddress";
            this.m_tbIPaddress.Size = new System.Drawing.Size(187, 20);
            this.m_tbIPaddress.TabIndex = 6;
            // 
            // m_lblIPaddress
            // 
            this.m_lblIPaddress.AutoSize = true;
            this.m_lblIPaddress.Location = new System.Drawing.Point(36, 149);
            this.m_lblIPaddress.Name = "m_lblIPaddress";
            this.m_lblIPaddress.Size = new System.Drawing.Size(64, 13);
            this.m_lblIPaddress.TabIndex = 5;
            this.m_lblIPaddress.Text = "*&IP address:";
            // 
            // m_comboNetworkAdaptors
            // 
            this.m_comboNetworkAdaptors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboNetworkAdaptors.FormattingEnabled = true;
            this.m_comboNetworkAdaptors.Location = new System.Drawing.Point(39, 121);
            this.m_comboNetworkAdaptors.Name = "m_comboNetworkAdaptors";
            this.m_comboNetworkAdaptors.Size = new System.Drawing.Size(394, 21);
            this.m_comboNetworkAdaptors.TabIndex = 4;
            this.m_comboNetworkAdaptors.SelectedIndexChanged += new System.EventHandler(this.OnComboNetworkAdaptorsSelectedIndexChanged);
            // 
            // m_lblNetworkAdaptors
            // 
            this.m_lblNetworkAdaptors.AutoSize = true;
            this.m_lblNetworkAdaptors.Enabled = false;
            this.m_lblNetworkAdaptors.Location = new System.Drawing.Point(36, 105);
            this.m_lblNetworkAdaptors.Name = "m_lblNetworkAdaptors";
            this.m_lblNetworkAdaptors.Size = new System.Drawing.Size(95, 13);
            this.m_lblNetworkAdaptors.TabIndex = 3;
            this.m_lblNetworkAdaptors.Text = "*Network &adaptors";
            // 
            // m_rbStaticIPaddress
            // 
            this.m_rbStaticIPaddress.AutoSize = true;
            this.m_rbStaticIPaddress.Location = new System.Drawing.Point(21, 73);
            this.m_rbStaticIPaddress.Name = "m_rbStaticIPaddress";
            this.m_rbStaticIPaddress.Size = new System.Drawing.Size(109, 17);
            this.m_rbStaticIPaddress.TabIndex = 2;
            this.m_rbStaticIPaddress.TabStop = true;
            this.m_rbStaticIPaddress.Text = "*&Static IP address";
            this.m_rbStaticIPaddress.UseVisualStyleBackColor = true;
            this.m_rbStaticIPaddress.CheckedChanged += new System.EventHandler(this.OnStaticIPaddressCheckedChanged);
            // 
            // m_rbDynamicIPaddress
            // 
            this.m_rbDynamicIPaddress.AutoSize = true;
            this.m_rbDynamicIPaddress.Location = new System.Drawing.Point(21, 50);
            this.m_rbDynamicIPaddress.Name = "m_rbDynamicIPaddress";
            this.m_rbDynamicIPaddress.Size = new System.Drawing.Size(123, 17);
            this.m_rbDynamicIPaddress.TabIndex = 1;
            this.m_rbDynamicIPaddress.TabStop = true;
            this.m_rbDynamicIPaddress.Text = "*&Dynamic IP address";
            this.m_rbDynamicIPaddress.UseVisualStyleBackColor = true;
            // 
            // m_cbStartNetworkServices
            // 
            this.m_cbStartNetworkServices.AutoSize = true;
            this.m_cbStartNetworkServices.Location = new System.Drawing.Point(13, 20);
            this.m_cbStartNetworkServices.Name = "m_cbStartNetworkServices";
            this.m_cbStartNetworkServices.Size = new System.Drawing.Size(198, 17);
            this.m_cbStartNetworkServices.TabIndex = 0;
            this.m_cbStartNetworkServices.Text = "*Automatically start n&etwork services";
            this.m_cbStartNetworkServices.UseVisualStyleBackColor = true;
            this.m_cbStartNetworkServices.Click += new System.EventHandler(this.OnStartNetworkClick);
            // 
            // m_gbPcAnywhereOptions
            // 
            this.m_gbPcAnywhereOptions.Controls.Add(this.m_btnConfigure);
            this.m_gbPcAnywhereOptions.Controls.Add(this.m_cbPcAnywhereAutostart);
            this.m_gbPcAnywhereOptions.Location = new System.Drawing.Point(13, 254);
            this.m_gbPcAnywhereOptions.Name = "m_gbPcAnywhereOptions";
            this.m_gbPcAnywhereOptions.Size = new System.Drawing.Size(472, 54);
            this.m_gbPcAnywhereOptions.TabIndex = 1;
            this.m_gbPcAnywhereOptions.TabStop = false;
            this.m_gbPcAnywhereOptions.Text = "*Alvovio pcAnywhere options";
            // 
            // m_btnConfigure
            // 
            this.m_btnConfigure.AutoSize = true;
            this.m_btnConfigure.Location = new System.Drawing.Point(358, 16);
            this.m_btnConfigure.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnConfigure.Name = "m_btnConfigure";
            this.m_btnConfigure.Size = new System.Drawing.Size(75, 23);
            this.m_btnConfigure.TabIndex = 1;
            this.m_btnConfigure.Text = "*&Configure...";
            this.m_btnConfigure.UseVisualStyleBackColor = true;
            this.m_btnConfigure.Click += new System.EventHandler(this.m_btnConfigure_Click);
            // 
            // m_cbPcAnywhereAutostart
            // 
            this.m_cbPcAnywhereAutostart.AutoSize = true;
            this.m_cbPcAnywhereAutostart.Location = new System.Drawing.Point(13, 19);
            this.m_cbPcAnywhereAutostart.Name = "m_cbPcAnywhereAutostart";
            this.m_cbPcAnywhereAutostart.Size = new System.Drawing.Size(227, 17);
            this.m_cbPcAnywhereAutostart.TabIndex = 0;
            this.m_cbPcAnywhereAutostart.Text = "*Automatically start Alvovio &pcAnywhere";
            this.m_cbPcAnywhereAutostart.UseVisualStyleBackColor = true;
            this.m_cbPcAnywhereAutostart.CheckedChanged += new System.EventHandler(this.OnPcAnywhereCheckedChanged);
            // 
            // m_cbFirewall
            // 
            this.m_cbFirewall.AutoSize = true;
            this.m_cbFirewall.Location = new System.Drawing.Point(13, 19);
            this.m_cbFirewall.Name = "m_cbFirewall";
            this.m_cbFirewall.Size = new System.Drawing.Size(173, 17);
            this.m_cbFirewall.TabIndex = 0;
            this.m_cbFirewall.Text = "*Use Windows Firewall settings";
            this.m_cbFirewall.UseVisualStyleBackColor = true;
            this.m_cbFirewall.CheckedChanged += new System.EventHandler(this.m_cbFirewall_CheckedChanged);
            // 
            // m_gbFirewallGroup
            // 
            this.m_gbFirewallGroup.Controls.Add(this.m_cbFirewall);
            this.m_gbFirewallGroup.Location = new System.Drawing.Point(13, 314);
            this.m_gbFirewallGroup.Name = "m_gbFirewallGroup";
            this.m_gbFirewallGroup.Size = new System.Drawing.Size(472, 54);
            this.m_gbFirewallGroup.TabIndex = 2;
            this.m_gbFirewallGroup.TabStop = false;
            this.m_gbFirewallGroup.Text = "*Firewall Settings";
            // 
            // WizPageModifiableSrdNetworkOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbFirewallGroup);
            this.Controls.Add(this.m_gbPcAnywhereOptions);
            this.Controls.Add(this.m_gbNetwork);
            this.Name = "WizPageModifiableSrdNetworkOptions";
            this.Size = new System.Drawing.Size(509, 401);
            this.m_gbNetwork.ResumeLayout(false);
            this.m_gbNetwork.PerformLayout();
            this.m_gbPcAnywhereOptions.ResumeLayout(false);
            this.m_gbPcAnywhereOptions.PerformLayout();
            this.m_gbFirewallGroup.ResumeLayout(false);
            this.m_gbFirewallGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox m_gbNetwork;
        private System.Windows.Forms.RadioButton m_rbStaticIPaddress;
        private System.Windows.Forms.RadioButton m_rbDynamicIPaddress;
        private System.Windows.Forms.CheckBox m_cbStartNetworkServices;
        private System.Windows.Forms.Label m_lblIPaddress;
        private System.Windows.Forms.ComboBox m_comboNetworkAdaptors;
        private System.Windows.Forms.Label m_lblNetworkAdaptors;
        private System.Windows.Forms.TextBox m_tbDNSserverAddress;
        private System.Windows.Forms.TextBox m_tbGatewayAddress;
        private System.Windows.Forms.Label m_lblDNSserverAddress;
        private System.Windows.Forms.Label m_lblGatewayAddress;
        private System.Windows.Forms.TextBox m_tbSubnetMask;
        private System.Windows.Forms.Label m_lblSubnetMask;
        private System.Windows.Forms.TextBox m_tbIPaddress;

        private const string FIREWALL_SERVICE_NAME = "Windows Firewall";              
        private const string FIREWALL_SERVICE_NAME_OLDER = "Windows Firewall/Internet Connection Sharing (ICS)";
      
        private System.Windows.Forms.GroupBox m_gbPcAnywhereOptions;
        private System.Windows.Forms.CheckBox m_cbPcAnywhereAutostart;
        private Alvovio.UI.Controls.SymButton m_btnConfigure;
		private System.Windows.Forms.CheckBox m_cbFirewall;
        private System.Windows.Forms.GroupBox m_gbFirewallGroup;

    }
}
