/*
 * Shows the About dialog with one list row for the local install or, when connected to a remote
 * computer, a second row for the remote agent; each row carries version, install and license text.
 * The constructor reads agent info from the connection and builds the designer layout. It then
 * uses a SingleInstanceHandler to guard against a second open dialog and calls UpdateDisplay to
 * fill the list. GetLicenseInfo and GetLicenseStatus read an AgentLicense and store their results
 * in fields. LocalizeText turns the support button into a license-entry button whose handler can
 * run a license wizard and rebuild the list. The instance wait started in the constructor is
 * released by the FormClosing handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.UI;
using Alvovio.UI.Forms;
using Alvovio.Resources;
using System.Reflection ;
using VProObj;
using VProAuto;

namespace Alvovio.VPro.VProUI
{
  /// <summary>
  /// SymAbout displays the About box for a VPro product
  /// </summary>
  public class SymAbout : AboutBox
  {
    /// <summary>
    /// Held from the constructor until the FormClosing handler calls StopWaiting.
    /// </summary>
    private SingleInstanceHandler m_sih;
    /// <summary>
    /// Caption for the support button; GetLicenseStatus sets it during UpdateDisplay and
    /// LocalizeText applies it.
    /// </summary>
    string m_LicenseStatus = string.Empty;
    /// <summary>
    /// License line for the connected agent; UpdateDisplay resets it to the localized unknown text,
    /// and GetLicenseInfo replaces it when a license is read.
    /// </summary>
    string m_LicenseInfo = string.Empty;
    VProConnection m_Connection;
    VProObj.AgentInfo m_info;
    LicensingAbilities m_licensingAbilities;

    /// <summary>
    /// Set when the license wizard reports success; it is public so the code that opened the dialog
    /// can read it afterwards.
    /// </summary>
    public bool m_LicenseHasChanged;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.PictureBox pictureBox1;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="connection">Connection information for connection to remote system</param>
    public SymAbout(VProConnection connection)
      : base()
    {
      m_Connection = connection;

      // get agent information for connection
      if (m_Connection != null)
      {
        try
        {
          m_info = (VProObj.AgentInfo)m_Connection.Protector.About;
        }
        catch { }
      }

      InitializeComponent();
      // The picture box is hidden when its image is narrower than 10 pixels; otherwise its
      // background is made transparent.
      if (pictureBox1.Image.Size.Width < 10)
          pictureBox1.Visible = false;
      else
          pictureBox1.BackColor = Color.Transparent;

      m_sih = new SingleInstanceHandler("VProConsole::SymAbout");
      // When Signal returns true the constructor throws MultipleInstancesException, so no second
      // dialog gets past this point.
      if (m_sih.Signal())
      {
          throw new MultipleInstancesException();
      }
      else
      {
        // another instance of the dlg might be launched with the same instance handler, so wait 
        // until this instance of dlg is closed so the instance handler is held.
        m_sih.Wait(this);

        RequestLiveUpdateEvent += new Alvovio.UI.Forms.AboutBox.AboutEventHandler( ExecuteLiveUpdateInfo);

        AboutBoxListView.SmallImageList = null;
        AboutBoxLicAgreementButton.Visible = false;
        // The update button moves into the slot of the hidden license-agreement button, and the
        // support button moves into the slot of the copy-info button, which is hidden too.
        AboutBoxLiveUpdateButton.Location = AboutBoxLicAgreementButton.Location;
        AboutBoxSupportButton.Location = AboutBoxCopyInfoButton.Location;

        AboutBoxPurchaseButton.Visible = false;
        AboutBoxCopyInfoButton.Visible = false;
        AboutBoxSupportButton.Visible = false;
        AboutBoxLiveUpdateButton.Visible = VProUtils.IsLiveUpdateAvailable();
        UpdateDisplay();
      }
    }

    private void UpdateDisplay()
    {
      // get assemblyFileVersion from our executing entry
      Assembly assembly = Assembly.GetExecutingAssembly();

      // When the file version attribute is present, it overrides Application.ProductVersion as the
      // displayed version.
      object[] attribs = assembly.GetCustomAttributes(typeof (AssemblyFileVersionAttribute), false);
      AssemblyFileVersionAttribute fileVersionAttrib = null;
      if (attribs != null && attribs.Length > 0)
      {
          fileVersionAttrib = attribs[0] as AssemblyFileVersionAttribute;
      }
      
      string productName = Application.ProductName;
      string productVersion = Application.ProductVersion;
      if (fileVersionAttrib != null)
      {
        productVersion = fileVersionAttrib.Version;
      }
      
      string moduleProductName = UIMainUtils.GetProductNameForControls();
      string vendor = Application.CompanyName;
      DateTime installDate = VProUtils.GetInstallDate();
      string installDir = VProUtils.GetInstallPath();
      

      // Reset before each read so that a failed license lookup shows unknown instead of a value
      // left over from an earlier call.
      m_LicenseInfo = StringTable.GetString("MSG_UNKNOWN");

      if (m_Connection != null)
      {
        VProObj.AgentLicense license = null;
        try
        {
          IProtectorAuto2 au = (IProtectorAuto2)m_Connection.Protector;
          // get_LicenseEx is tried first; if the cast or the call throws, the older License
          // property is used, and if that also fails the license stays null.
          license = (VProObj.AgentLicense)au.get_LicenseEx(null, null);
        }
        catch
        {
          try
          {
            license = (VProObj.AgentLicense)m_Connection.Protector.License;
          }
          catch { }
        }

        if (license != null)
        {
          m_LicenseStatus = GetLicenseStatus(license);
          GetLicenseInfo(license);
        }
      }

      string machineName = SystemInformation.ComputerName;
      if (m_Connection != null)
      {
        try { machineName = m_Connection.ComputerName; }
        catch { }
      }

      m_licensingAbilities = new LicensingAbilities(m_Connection);

      // Local branch: with no connection, a disconnected one or a local computer, the list gets a
      // single row carrying the agent license text and management info.
      if (m_Connection == null || m_Connection.IsConnected == false || m_Connection.IsLocalComputer)
      {
        if (m_info != null)
        {
          productName = m_info.ProductName;
        }
        // For limited-option products the name from GetProductNameEx replaces the agent's product
        // name.
        if (m_licensingAbilities.IsLimitedOptionProduct())
        {
          productName = VProUtils.GetProductNameEx(m_Connection);
          moduleProductName = UIMainUtils.GetProductNameForAboutBox(productName);
        }

        Alvovio.UI.Forms.ModuleInfo miProduct = new Alvovio.UI.Forms.ModuleInfo((Icon)null, moduleProductName, productVersion, "", productName, vendor, installDate, installDir, m_LicenseInfo, true);
        SetManagementInfo(miProduct);

        ListViewItem item = new ListViewItem(productName);
        item.SubItems.Add(productVersion);
        item.Tag = miProduct;

        AboutBoxListView.Items.Add(item);

        // index equals the new count, so Items[index - 1] is the row just added; earlier
        // selections are cleared first so that only this row ends up selected.
        int index = AboutBoxListView.Items.Count;

        foreach (ListViewItem itemTemp in AboutBoxListView.SelectedItems)
        {
          itemTemp.Selected = false;
        }

        if (AboutBoxListView.Items.Count >= 1)
        {
          AboutBoxListView.Items[index - 1].Selected = true;
        }
      }
      else
      {

        // Remote branch: the first row describes the local install and takes its license from a
        // separate local connection, and the second row describes the remote agent.
        LicensingAbilities limitedOptions = new LicensingAbilities(null);
        if (limitedOptions.IsLimitedOptionProduct())
        {
          productName = Alvovio.VPro.VProUI.VProUtils.GetProductNameEx(null);
          moduleProductName = Alvovio.VPro.VProUI.UIMainUtils.GetProductNameForAboutBox(productName);
        }

        // create a copy of connection in the local computer 
        VProConnection localVProConn = null;
        // If no local connection is made, the local row shows an empty license text rather than
        // unknown.
        bool success = GetLocalConnection(out localVProConn);

        string licenseInfo;
        // connection successful
        if (success)
        {
          GetLicenseInfo(localVProConn, out licenseInfo);
        }
        else // connection failed
        {
          licenseInfo = string.Empty;
        }

        Alvovio.UI.Forms.ModuleInfo miProduct = new Alvovio.UI.Forms.ModuleInfo((Icon)null, moduleProductName, productVersion, "", productName, vendor, installDate, installDir, licenseInfo, true);
        ListViewItem item = new ListViewItem(productName);
        item.SubItems.Add(productVersion);
        item.Tag = miProduct;

        AboutBoxListView.Items.Add(item);

        if (m_info != null)
        {
          productName = m_info.ProductName;
        }

        if (m_licensingAbilities.IsLimitedOptionProduct())
        {
          productName = StringTable.GetString("SSRB_TITLE");
        }

        moduleProductName = UIMainUtils.GetProductNameForAboutBox(productName);
        // The agent row label combines the product name with the connection's computer name, or
        // with the local computer name when reading it threw.
        productName = StringTable.Format("LABEL_ABOUT_AGENT_NAME", productName, machineName);
        if (m_info != null)
        {
          productVersion = m_info.ProductVersion;
          vendor = m_info.CompanyName;
        }
        // Install date and folder are cleared for the agent row, so only the local row shows them.
        installDate = DateTime.MinValue;
        installDir = null;
 
        // Only the agent row gets SetManagementInfo in this branch; the local row does not.
        Alvovio.UI.Forms.ModuleInfo miProduct2 = new Alvovio.UI.Forms.ModuleInfo((Icon)null, moduleProductName, productVersion, "", productName, vendor, installDate, installDir, m_LicenseInfo, true);
        SetManagementInfo(miProduct2);

        item = new ListViewItem(productName);
        item.SubItems.Add(productVersion);
        item.Tag = miProduct2;

        AboutBoxListView.Items.Add(item);
      }
    }

    /// <summary>
    /// Gets the "install/activate" trial string and displays it on the about box
    /// </summary>
    private string GetLicenseStatus(VProObj.AgentLicense license)
    {
      string status = string.Empty;

      try
      {
        // The support button is shown whenever it already has text, and the branches below may
        // hide it again.
        if (AboutBoxSupportButton.Text != null && AboutBoxSupportButton.Text.Length > 0 )
        {
          AboutBoxSupportButton.Visible = true;
        }

        // Trial status takes precedence over installed state; an installed license gets the
        // change-license text only when VProUIConfig allows it, otherwise the button is hidden and
        // the status stays empty.
        if (license.TrialVersion == true)
        {
          status = StringTable.GetString("MENU_UNLOCK_PRODUCT");
        }
        else if (license.LicenseInstalled == false)
        {
          status = StringTable.GetString("MENU_UPGRADE_PRODUCT");
        }
        else if (license.LicenseInstalled == true)
        {
          if (VProUIConfig.ShowChangeLicenseMenu) 
          {
            status = StringTable.GetString("MENU_CHANGE_LICENSE");
          }
          else
          {
            AboutBoxSupportButton.Visible = false;
          }
        }
      }
      catch (Exception exception)
      {
        // Errors are logged and shown, and the method returns whatever status was set before the
        // failure.
        ProtectorUtils.OutputDebugInfo(exception, "SymAbout.GetLicenseStatus exception end: ");
        AlertDialog.Show(exception.Message, StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      return status;
    }

    /// <summary>
    /// Gets the license information string and displays it on the about box
    /// </summary>
    private void GetLicenseInfo(VProObj.AgentLicense license)
    {
      DateTime expirationDate = license.ExpirationDate;
      DateTime emptyDate = new DateTime(1601, 1, 1);
      // Because && binds tighter than ||, this branch applies when the expiration date differs
      // from the fixed date and the license is not expired, or whenever ExpirationDays is
      // positive.
      if (expirationDate != emptyDate && !license.Expired ||
          license.ExpirationDays > 0)
      {
        // Default trial length, kept when neither license interface nor the service supplies one.
        int trialDays = 60;
        string licenseType = string.Empty;
        try
        {
          if (license is IAgentLicense5)
          {
            licenseType = ((IAgentLicense5)license).InstalledLicenseType;
            // IAgentLicense5 supplies both the license type and the trial days, and IAgentLicense4
            // supplies only the days; otherwise the service value is parsed, and a parse failure
            // keeps 60.
            trialDays = (int)((IAgentLicense5)license).TrialDays;
          }
          else if (license is IAgentLicense4) 
          {
            trialDays = (int)(license as IAgentLicense4).TrialDays;
          }
          else
          {
            // backup: use internal APIs when the license does not provide the IAgentLicense4 interface.
            VProSvcRTC serviceRTC = new VProSvcRTC();

            try { trialDays = int.Parse(serviceRTC.LicenseDays); }
            catch { }
          }
        }
        catch { }

        // A Subscription license shows the days together with the formatted key and skips the
        // trial test.
        if ( licenseType == "Subscription")
        {
            m_LicenseInfo = StringTable.Format("LABEL_ABOUT_EXPIRATIONDATE_TIMEBASED", license.ExpirationDays, GetFormattedLicenseKey(license.SerialNumber));
        }
        else if (trialDays >= (int)license.ExpirationDays)
        {
          // Example: with 60 trial days and ExpirationDays 45, the test 60 >= 45 holds and
          // daysLeft is 60 + 1 - 45 = 16.
          int daysLeft = trialDays + 1 - (int)license.ExpirationDays;

          m_LicenseInfo = StringTable.Format("MSG_TRAIL_DAYS_REMAINING", daysLeft, trialDays);
        }
        else
          m_LicenseInfo = StringTable.Format("LABEL_ABOUT_EXPIRATIONDATE", license.ExpirationDays );
      }
      else if (license.Expired == true)
      {
        m_LicenseInfo = StringTable.GetString("STR_LICENSE_EXPIRED");
      }
      else
      {
        if (license.LicenseInstalled == true)
        {
          string serialStr = GetFormattedLicenseKey(license.SerialNumber);
          m_LicenseInfo = StringTable.Format("LABEL_ACTIVATED", serialStr);
        }
        else
        {
          m_LicenseInfo = StringTable.GetString("LABEL_NOT_ACTIVATED");
        }
      }
    }

    private string GetFormattedLicenseKey(string key)
    {
        string serialStr;
        // A 16-character key is grouped 2-4-4-6, so "ABCDEFGHIJKLMNOP" becomes
        // "AB-CDEF-GHIJ-KLMNOP"; a key of any other length is shown unchanged.
        if (key.Length == 16)
            serialStr = key.Substring(0, 2) + "-" + key.Substring(2, 4) + "-" +
                        key.Substring(6, 4) + "-" + key.Substring(10, 6);
        else // for other key lengths, use the raw key
            serialStr = key;

        return serialStr;
    }

    /// <summary>
    /// Gets the management system that is managing the device so we can display it localized
    /// </summary>
    private void SetManagementInfo(Alvovio.UI.Forms.ModuleInfo miProduct)
    {
      if (m_Connection != null)
      {
        try
        {
          // Management info is set only for protectors that implement IProtectorAuto5, and any
          // exception leaves it unset.
          if (m_Connection.Protector is VProAuto.IProtectorAuto5)
          {
            string masterId = (m_Connection.Protector as VProAuto.IProtectorAuto5).MasterID;
            // One specific master ID is replaced by a localized managed-by text; any other ID is
            // shown as returned.
            if (masterId == "COOP")
            {
              // translate COOP to "Managed by CO product(s)"
              masterId = StringTable.GetString("MSG_CO_MANAGED");
            }
            miProduct.ManagementSystem = masterId;
          }
        }
        catch { }
      }
    }

    /// <summary>
    /// Localize the strings
    /// </summary>
    public override void LocalizeText()
    {
      base.LocalizeText();
      this.Text = StringTable.GetString("ABOUT_TITLE");

      // The base support handler is removed and the license-entry handler is attached, so the
      // support button becomes the license button with m_LicenseStatus as its caption.
      AboutBoxSupportButton.Click -= new System.EventHandler(base.OnClickSupportButton);
      AboutBoxSupportButton.Click += new System.EventHandler(this.OnClickEnterLicenseKey);
      AboutBoxSupportButton.Text = m_LicenseStatus;

      UIMainUtils.SetProductIcon( this );

      ProductLogo = Alvovio.UI.Themes.Enterprise.GetProductLogo(Alvovio.UI.Themes.Enterprise.LogoSize.Size91);
      ProductUrl = VProUtils.GetProductLogoUrl();
      ProductIcon = Alvovio.VPro.VProUI.Properties.Resources.AppIcon_64;
      ProductNameText = UIMainUtils.GetProductNameForControls();
      // The product name image depends on whether the connection's product is a limited-option
      // one.
      ProductNameImage = new LicensingAbilities(m_Connection).IsLimitedOptionProduct() ? Alvovio.VPro.VProUI.Properties.Resources.About_Logo_BesrB : Alvovio.VPro.VProUI.Properties.Resources.About_Logo;
      if (m_info != null)
      {
        CopyrightString = m_info.Copyright;
        SupportURL = StringTable.GetString("CS_LINK_TECH_SUPPORT");
      }
      else
      {
        CopyrightString = "";
        try
        {
          Assembly assembly = Assembly.LoadFrom(Application.ExecutablePath);
          Object[] objects = assembly.GetCustomAttributes(false);
          foreach (Object o in objects)
          {
            if (o is AssemblyCopyrightAttribute)
            {
              CopyrightString = ((AssemblyCopyrightAttribute)o).Copyright;
              break;
            }
          }
        }
        catch { }
      }
      // Columns are rebuilt with localized headers at fixed widths of 450 and 100 pixels.
      AboutBoxListView.Columns.Clear();
      AboutBoxListView.Columns.Add(StringTable.GetString("COL_NAME"), 450);
      AboutBoxListView.Columns.Add(StringTable.GetString("COL_FEATURE_VERSION"), 100);
    }

    private void OnClickEnterLicenseKey(object sender, EventArgs e)
    {
      // Check that the license can be read
      try
      {
        // The license is read only as a probe: an UnauthorizedAccessException shows a permission
        // error, and any other failure returns silently without opening the wizard.
        IProtectorAuto2 au = (IProtectorAuto2)m_Connection.Protector;
        VProObj.AgentLicense license = (VProObj.AgentLicense)au.get_LicenseEx(null, null);
      }
      catch(System.UnauthorizedAccessException exception)
      {
        Result r = new Result("MSG_NO_PERMISSIONS");
        VProUtils.ShowErrorMessage(IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), r, exception.Message, VProUtils.MessageFlags.Error);
        return;
      }
      catch 
      {
        return;
      }

      try
      {
        string hideLicensePage = VProUtils.ReadAppData(VProConsts.SETTING_HIDE_LICENSE_PAGE);
        // The wizard opens unless the hide-license-page setting is exactly "1".
        if (hideLicensePage == null || hideLicensePage != "1")
        {
          WizardInstallLicense obWizardInstallLicensePage = new WizardInstallLicense(m_Connection);
          obWizardInstallLicensePage.ShowDialog();
          if (obWizardInstallLicensePage.LicenseSuccess)
          {
            // clear the list and repopulate it.
            AboutBoxListView.Items.Clear();
            // After a successful install the list is cleared and rebuilt by UpdateDisplay, which
            // also rereads the license text and status, and m_LicenseHasChanged is set.
            UpdateDisplay();
            this.Refresh();
            m_LicenseHasChanged = true;
          }
        }
      }
      catch (Exception exception)
      {
        ProtectorUtils.OutputDebugInfo(exception, "MainForm.OnActivateProduct exception: ");
        AlertDialog.Show(exception.Message, StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Execute Live Update event handling
    /// </summary>
    private void ExecuteLiveUpdateInfo(object sender, EventArgs args)
    {
      VProUtils.RunLiveUpdate(false);
    }

    private void SymAbout_FormClosing( object sender, FormClosingEventArgs e )
    {
      // Releases the wait started in the constructor.
      m_sih.StopWaiting();
    }
    #region win landing
    private void OnHelpClick(Object sender, EventArgs e)
    {
      DlgUserAssistance dlg = new DlgUserAssistance();
      dlg.ShowDialog(this);
    }
    #endregion

    private bool GetLocalConnection(out VProConnection localVProConn)
    {
      // create a copy of connection in the local computer 
      string machine = SystemInformation.ComputerName;
      localVProConn = null;
      VProAuto.IProtectorAuto protectorLocal = null;
      try
      {
        protectorLocal = new VProAuto.ProtectorAutoClass();
        localVProConn = new VProConnection(protectorLocal, machine);

        // The loop waits for IsConnected for up to 200 rounds of 100 ms, about 20 seconds, and
        // pumps messages so the dialog keeps painting meanwhile.
        localVProConn.ConnectComputer();

        // create a blocking mode
        for (int i = 0; i < 200; i++)
        {
          if (localVProConn.IsConnected)
            break;

          Application.DoEvents();
          System.Threading.Thread.Sleep(100);
        }
      }

      catch(System.UnauthorizedAccessException exception)
      {
        ProtectorUtils.OutputDebugInfo("SymAbout.GetLocalConnection exception: " + exception.Message);
        Result r = new Result("MSG_NO_PERMISSIONS");
        VProUtils.ShowErrorMessage(this.Handle, StringTable.GetString("TITLE_ERROR"), r, exception.Message, VProUtils.MessageFlags.Error);
        localVProConn = null;
        return false;
      }

      catch (Exception exception)
      {
        string logstr = "SymAbout.GetLocalConnection exception: " + StringTable.Format(StringTable.GetString("ERR_CONNECTING"), machine);
        ProtectorUtils.OutputDebugInfo(exception, logstr);
        localVProConn = null;
        return false;
      }

      // True means no exception was thrown, not that IsConnected became true; the caller then
      // reads the license over this connection.
      return true;
    }

    /// <summary>
    /// Builds license text for the given connection into the out parameter and returns whether a
    /// license was read; unlike the one-argument overload, it leaves m_LicenseInfo untouched.
    /// </summary>
    private bool GetLicenseInfo(VProConnection connection, out string licenseInfo)
    {
      VProObj.AgentLicense license = null;
      licenseInfo = "";
      try
      {
        IProtectorAuto2 au = (IProtectorAuto2)connection.Protector;
        license = (VProObj.AgentLicense)au.get_LicenseEx(null, null);
      }
      catch
      {
        try
        {
          license = (VProObj.AgentLicense)connection.Protector.License;
        }
        catch { }
      }

      
      if (license != null)
      {
        DateTime expirationDate = license.ExpirationDate;
        DateTime emptyDate = new DateTime(1601, 1, 1);
        if (expirationDate != emptyDate && !license.Expired ||
            license.ExpirationDays > 0)
        {
          int trialDays = 60;
          string licenseType = string.Empty;
          try
          {

            if (license is IAgentLicense4) 
            {
              trialDays = (int)(license as IAgentLicense4).TrialDays;
              // Here the license type comes from IAgentLicense4, and no IAgentLicense5 check is
              // made.
              licenseType = (license as IAgentLicense4).LicenseType;
            }
            else
            {
              // backup: use internal APIs when the license does not provide the IAgentLicense4 interface.
              VProSvcRTC serviceRTC = new VProSvcRTC();

              try { trialDays = int.Parse(serviceRTC.LicenseDays); }
              catch { }
            }
          }
          catch { }

          // The order differs from the other overload: the trial test comes first, and only a
          // non-trial license of type "SN" gets the time-based text, which is formatted without a
          // key.
          if (trialDays >= (int)license.ExpirationDays)
          {
            int daysLeft = trialDays + 1 - (int)license.ExpirationDays;

            licenseInfo = StringTable.Format("MSG_TRAIL_DAYS_REMAINING", daysLeft, trialDays);
          }
          else if ( licenseType == "SN" )
            licenseInfo = StringTable.Format("LABEL_ABOUT_EXPIRATIONDATE_TIMEBASED", license.ExpirationDays );
          else
            licenseInfo = StringTable.Format("LABEL_ABOUT_EXPIRATIONDATE", license.ExpirationDays );
        }
        else if (license.Expired == true)
        {
          licenseInfo = StringTable.GetString("STR_LICENSE_EXPIRED");
        }
        else
        {
          if (license.LicenseInstalled == true)
          {
            string serialStr;
            // Uses the same 2-4-4-6 grouping as GetFormattedLicenseKey, written inline.
            if (license.SerialNumber.Length == 16)
              serialStr = license.SerialNumber.Substring(0, 2) + "-" + license.SerialNumber.Substring(2, 4) + "-" +
                          license.SerialNumber.Substring(6, 4) + "-" + license.SerialNumber.Substring(10, 6);
            else // for other key lengths, use the raw key
              serialStr = license.SerialNumber;
            licenseInfo = StringTable.Format("LABEL_ACTIVATED", serialStr);
          }
          else
          {
            licenseInfo = StringTable.GetString("LABEL_NOT_ACTIVATED");
          }
        }
        return true;
      }
      // Returns false when neither license call succeeded, and licenseInfo then stays empty.
      return false;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Designer layout: places the picture box at a fixed position with AutoSize and hooks
    /// FormClosing to SymAbout_FormClosing, which ends the instance wait.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymAbout));
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // pictureBox1
      // 
      this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
      this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.pictureBox1.Image = Alvovio.VPro.VProUI.Properties.Resources.prerelease_horiz;
      this.pictureBox1.Location = new System.Drawing.Point(231, 7);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(111, 32);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox1.TabIndex = 103;
      this.pictureBox1.TabStop = false;
      // 
      // SymAbout
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(692, 416);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximumSize = new System.Drawing.Size(0, 0);
      this.MinimumSize = new System.Drawing.Size(8, 450);
      this.Name = "SymAbout";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SymAbout_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }//class
}//namespace
