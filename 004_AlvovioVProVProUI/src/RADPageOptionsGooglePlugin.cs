/*
 * Options page that shows and stores one on/off setting, the EnableGoogleDesktop flag on the
 * protector object, and offers a link that starts an install when GoogleDesktopUtils reports none.
 * The constructor sets text and graphics; the Load handler reads the flag into the check box and
 * only then sets initialized, which lets later box changes mark the page dirty. Activate refreshes
 * which controls are visible and enabled, and ValidatePage and Apply write the flag back only when
 * the page is dirty.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    public partial class RADPageOptionsGooglePlugin : RandomAccessDialogPage
    {
        const string GoogleInstallFolder = "Google Desktop";

        VProConnection vproConn;
        VProAuto.IProtectorAuto m_Protector;
        /// <summary>
        /// Stays false until the Load handler finishes, so the Checked assignments made while
        /// loading never reach NotifyDataChanged.
        /// </summary>
        bool initialized;
        public RADPageOptionsGooglePlugin(VProConnection conn)
        {
            InitializeComponent();
            this.vproConn = conn;
            m_Protector = conn.Protector;
            LoadGraphics();
            LocalizeText();
        }

        public override void LocalizeText()
        {
            Text = StringTable.GetString("TITLE_GOOGLEDESKTOP");
            PageTitle = StringTable.GetString("TITLE_GOOGLEDESKTOP");
            this.PageGroup = StringTable.GetString("TAB_AGENTPP_DEFAULTS");
            this.HeaderTitle = StringTable.GetString("TITLE_GOOGLEDESKTOP");
            this.HeaderDescription = StringTable.GetString("TITLE_GOOGLEDESKTOP_DESC");
            this.m_lblGoogleInstallInfo.Text = StringTable.GetString("UIM_GOOGLE_DESKTOP_INSTALL_DESC");
            this.m_cbxGDFileFolderRecovery.Text = StringTable.GetString("LABEL_ENABLE_GOOGLE_FILE_INDEXING");
            this.m_llbInstallGoogleDesktop.Text = StringTable.GetString("UIM_GOOGLE_DESKTOP_INSTALL_URL");
        }

        private void LoadGraphics()
        {
            this.img_GoogleDesktopLogo.Image = (Image)Alvovio.VPro.VProUI.Properties.Resources.GoogleDesktop;
        }

        private void RADPageOptionsGooglePlugin_Load(object sender, EventArgs e)
        {
            try
            {
                // The flag lives on IProtectorAuto4; a failed cast or read lands in the catch,
                // which leaves the box checked.
                VProAuto.IProtectorAuto4 protectorAuto = (VProAuto.IProtectorAuto4)m_Protector;
                this.m_cbxGDFileFolderRecovery.Checked = protectorAuto.EnableGoogleDesktop;

                // When the plugin is not installed, the stored flag is forced off together with
                // the box, so a true value on the protector is cleared at load.
                if (!GoogleDesktopUtils.GoogleDesktop_IsPluginInstalled())
                {
                    this.m_cbxGDFileFolderRecovery.Checked = false;
                    protectorAuto.EnableGoogleDesktop = false;
                }                
            }
            catch
            {
                this.m_cbxGDFileFolderRecovery.Checked = true;
            }
            initialized = true;
        }

        private void OnChanged(object sender, EventArgs e)
        {
            // Ignores the CheckedChanged events that the Load handler's own assignments raise.
            if (initialized)
                DlgParent.NotifyDataChanged(this);                
        }        

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        public override bool ValidatePage()
        {
            // A dirty page counts as valid only if its changes can be applied, so Apply's result
            // decides.
            if (isDirty)
                return Apply();
            else
                return true;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        public override bool Apply()
        {
            // There is nothing to write before the Load handler has run or when nothing changed.
            if (!initialized || !isDirty)
                return true;

            if (!UIMainUtils.CheckControlAccess(vproConn, null))
                return false;
            
            // ValidateGDInstall disables the box for a remote computer; in that case nothing is
            // written, yet the page is still marked clean below.
            if (this.m_cbxGDFileFolderRecovery.Enabled)
            {
                // Determines and provisions if the Plugin needs to be registered...
                if (this.m_cbxGDFileFolderRecovery.Checked == true && GoogleDesktopUtils.GoogleDesktop_IsPluginInstalled() == false)
                {
                    // Registration runs only when enabling with the plugin missing; unchecking the
                    // box never unregisters it.
                    GoogleDesktopUtils.GoogleDesktop_RegisterPlugin();
                }

                try
                {
                    VProAuto.IProtectorAuto4 protectorAuto = (VProAuto.IProtectorAuto4)m_Protector;
                    protectorAuto.EnableGoogleDesktop = this.m_cbxGDFileFolderRecovery.Checked;
                }
                catch (UnauthorizedAccessException uAccessEx)
                {
                    Result res = new Result("MSG_NO_PERMISSIONS");
                    VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"), res, uAccessEx.Message, VProUtils.MessageFlags.Error);                
                    // Returning false leaves isDirty set, so a later ValidatePage or Apply tries
                    // the write again.
                    return false;
                }
                catch (Exception ex)
                {
                    Result res = new Result("ERR_GENERIC");
                    VProUtils.ShowErrorMessage(this.Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);
                    return false;
                }
            }
            isDirty = false;
            return true;
        }

        public override void Activate()
        {
            // Refreshes the install state every time the page is shown, before the base class
            // activates it.
            ValidateGDInstall();
            base.Activate();
        }

        public void ValidateGDInstall()
        {
            // If installed, the install link is hidden and the check box shown; otherwise the
            // reverse, and the install text is put back.
            if (GoogleDesktopUtils.GoogleDesktop_IsInstalled() == true)
            {
                this.m_llbInstallGoogleDesktop.Visible = false;
                this.m_cbxGDFileFolderRecovery.Visible = true;
                this.m_lblGoogleInstallInfo.Text = StringTable.GetString("UIM_GOOGLE_NOT_STARTED_DESC");
            }
            else
            {
                m_llbInstallGoogleDesktop.Visible = true;
                m_cbxGDFileFolderRecovery.Visible = false;
                m_lblGoogleInstallInfo.Text = StringTable.GetString("UIM_GOOGLE_DESKTOP_INSTALL_DESC");
            }
            // A connection built around the same protector reports whether it targets this
            // machine; for a remote one all three controls are disabled, since the link starts its
            // process locally.
            VProConnection vpr_Conn = new VProConnection(m_Protector, null);
            if ((vpr_Conn!=null)&&(vpr_Conn.IsLocalComputer == false))
            {
                m_llbInstallGoogleDesktop.Enabled = false;
                m_cbxGDFileFolderRecovery.Enabled = false;
                m_lblGoogleInstallInfo.Enabled = false;
            }
        }

        /// <summary>
        /// Reads SourceDir from a key under LocalMachine: null when the key is absent, an empty
        /// string when the key exists without that value.
        /// </summary>
        string GetInstallSourceLocation()
        {
            string result = null;
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Alvovio\\Backup Exec System Recovery\\7.0"))
            {
                if (key != null)
                {
                    result = (string)key.GetValue("SourceDir", string.Empty);
                }
            }
            return result;
        }

        private void m_llbInstallGoogleDesktop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The process to start comes from the string table, not a fixed path.
            string processName=StringTable.GetString("GOOGLE_DESKTOP_LINK_DOWNLOAD");

            //open the .exe
            try
            {
                System.Diagnostics.Process installGoogle = System.Diagnostics.Process.Start(processName);
                // Blocks the UI thread until the started process exits, then re-checks the install
                // so the controls match; any failure is swallowed.
                installGoogle.WaitForExit();
                ValidateGDInstall();
            }
            catch (Exception)
            { }
        }                
    }
}
