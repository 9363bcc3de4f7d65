/*
 * Edits the OpenStorage settings of one image location in place. On load, the plugin, server,
 * credentials and logical storage unit are filled from that location when it is an IOstLocation.
 * Choosing a plugin offers the servers of other known destinations, and choosing a server can copy
 * their credentials. The unit list is fetched from the connection only when plugin, server or
 * credentials have changed. OK checks the required fields and writes the values back to the
 * location, so callers read the results from the object they passed in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using VProObj;
using Alvovio.UI;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Alvovio.VPro;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
    public partial class DlgOpenStorageDestination : Alvovio.UI.Forms.BaseDialog
    {
        /// <summary>
        /// The location being edited; it is changed only on OK, and only when it implements
        /// IOstLocation.
        /// </summary>
        private IImageLocation m_loc = null;
        private VProConnection m_Connection = null;
        /// <summary>
        /// Plugin, server, user and password used for the last unit fetch; null until the first
        /// fetch, so the first read always queries the connection.
        /// </summary>
        private string m_sAuthKey = null;
        /// <summary>
        /// Known destinations used to suggest servers and credentials; the selection handlers
        /// iterate it without a null check.
        /// </summary>
        private List<IImageLocation> m_lDest = null;
        public DlgOpenStorageDestination(VProConnection conn, IImageLocation loc, List<IImageLocation> lDest)
        {
            m_Connection = conn;
            m_loc        = loc;
            m_lDest      = lDest;
            // Must run before the credentials control and labels below are touched; the two
            // Require flags start false and callers set them before showing.
            InitializeComponent();
            RequireUsername = false;
            RequirePassword = false;
            m_networkCredentialsUserControl.Protector = m_Connection.Protector;
            LoadStrings();
        }

        /// <summary>
        /// Left empty; the visible strings are set once by LoadStrings from the constructor.
        /// </summary>
        public override void LocalizeText()
        {
        }
        /// <summary>
        /// Replaces the designer's starred placeholder texts with string table entries.
        /// </summary>
        private void LoadStrings()
        {
            Text = StringTable.GetString("TITLE_OPEN_STORAGE_DESTINATION");
            m_lCredentialsDescription.Text = StringTable.GetString("LABEL_OPEN_STORAGE_CREDENTIALS_DESC");
            m_lblPlugin.Text = StringTable.GetString("LABEL_OPEN_STORAGE_PLUGIN");
            m_lblServer.Text = StringTable.GetString("LABEL_SERVERNAME");
            m_lblLsu.Text = StringTable.GetString("LABEL_LOGICAL_STORAGE_UNIT");
            m_btnOK.Text = StringTable.GetString("BUTTON_OK");
            m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
        }
        public bool RequireUsername{ get; set; }
        public bool RequirePassword{ get; set; }
        public string Title
        {
            set
            {
                Text = value;
            }
        }
        public string Description
        {
            set
            {
                m_lCredentialsDescription.Text = value;
            }
        }

        private string Plugin
        {
            get { return m_cbxPlugin.Text; }
        }
        private string Server
        {
            get { return m_cbxServer.Text; }
        }
        private string Username
        {
            get
            {
                return m_networkCredentialsUserControl.UserName;
            }
            set
            {
                m_networkCredentialsUserControl.UserName = value;
            }
        }
        /// <summary>
        /// Values given to this setter come from EncryptedPassword, always paired with the true
        /// flag.
        /// </summary>
        private string Password
        {
            get
            {
                return m_networkCredentialsUserControl.Password;
            }
            set
            {
                m_networkCredentialsUserControl.SetPassword(value, true);
            }
        }
        private string Lsu
        {
            get { return m_cbxLsu.Text; }
            // Selects the unit only if it is already listed; otherwise the current selection
            // stays, e.g. after a refetch that no longer returns it.
            set
            {
                int i = m_cbxLsu.Items.IndexOf(value);
                if (-1 != i)
                    m_cbxLsu.SelectedIndex = i;
            }
        }

        /// <summary>
        /// Order matters: the plugin combobox is filled first so the server list can follow, then
        /// server and credentials are set, then units are fetched with those values, and only then
        /// can the saved unit be selected from the fetched list. Errors are reported, not rethrown.
        /// </summary>
        private void DlgOpenStorageDestination_Load(object sender, EventArgs e)
        {
            try
            {
                IOstLocation ost = m_loc as IOstLocation;
                if (null != ost)
                {
                    VProUtils.PopulatePluginCombobox(m_cbxPlugin, m_Connection, ost.OstPluginName);
                    m_cbxServer.Text = ost.ServerName;
                    Username = ost.NetworkUser;
                    Password = ost.EncryptedPassword;
                    // Skipped with no server, because the fetch would otherwise show a "must enter
                    // server" error as the dialog opens.
                    if (!String.IsNullOrEmpty(Server))
                        ReadLsuListAsNeeded();
                    if (!String.IsNullOrEmpty(ost.LSU))
                        Lsu = ost.LSU;
                }
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "DlgOpenStorageDestination.DlgOpenStorageDestination_Load");
                AlertDialog.ShowError(Text, StringTable.GetString("TITLE_ERROR"), ex, this);
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Checks run only when the flags are set; with both false, empty credentials are
            // accepted.
            if(RequireUsername)
                if (null == Username || 0 == Username.Length)
                {
                    AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_USERNAME"), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            if (RequirePassword)
                if (null == Password || 0 == Password.Length)
                {
                    AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_PASSWORD"), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

            IOstLocation ost = m_loc as IOstLocation;
            if (null != ost)
            {
                ost.OstPluginName = m_cbxPlugin.Text;
                ost.ServerName    = m_cbxServer.Text;
                ost.LSU           = m_cbxLsu.Text;
                ost.NetworkUser   = Username;
                // The password goes to EncryptedPassword or NetworkPassword depending on what the
                // control reports about its current value.
                if (m_networkCredentialsUserControl.IsPasswordEncrypted())
                    ost.EncryptedPassword = m_networkCredentialsUserControl.Password;
                else
                    ost.NetworkPassword = m_networkCredentialsUserControl.Password;
            }

            // Cancel never reaches this write-back, so the location keeps its old values.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Opening the list fetches units for whatever plugin, server and credentials are now
        /// entered.
        /// </summary>
        private void Lsu_DropDown(object sender, EventArgs e)
        {
            ReadLsuListAsNeeded();
        }

        private void Lsu_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a unit can also refetch when credentials changed since the last read; the
            // refetch clears Items, so the selection just made is restored if still listed.
            string sLsu = Lsu;
            ReadLsuListAsNeeded();
            Lsu = sLsu;
        }

        /// <summary>
        /// Returns false after clearing the list and warning when no server is entered; otherwise
        /// true, even if the fetch failed. The fetch happens only when the combined key differs
        /// from the last one.
        /// </summary>
        private bool ReadLsuListAsNeeded()
        {
            if (String.IsNullOrEmpty(Server))
            {
                // Clear old list if any
                m_cbxLsu.Items.Clear();
                AlertDialog.ShowError(Text, StringTable.GetString("ERR_MUST_ENTER_SERVER"), this);
                if (String.IsNullOrEmpty(Server))
                    m_cbxServer.Focus();
                return false;
            }

            // For plugin "P", server "S", user "u" and password "x" the key is "P:S:u:x"; opening
            // the list again with the same values reuses the items, while a changed password gives
            // a new key and a refetch.
            string sAuthKey = String.Format("{0}:{1}:{2}:{3}", Plugin, Server, Username, Password);
            if (sAuthKey != m_sAuthKey)
            {
                // Update authentication
                this.Cursor = Cursors.WaitCursor;
                // Stored before the fetch, so a failed fetch is not retried until some value
                // changes; the list then stays empty.
                m_sAuthKey = sAuthKey;
                // Clear old list if any
                m_cbxLsu.Items.Clear();
                try
                {
                    // Read new list for display
                    List<IOstLsuInfo> vLsu = m_Connection.GetOstLsus(Plugin, Server, Username, Password, m_networkCredentialsUserControl.IsPasswordEncrypted());
                    // A null result leaves the list empty without an error.
                    if (null != vLsu)
                    {
                        foreach (IOstLsuInfo lsu in vLsu)
                            m_cbxLsu.Items.Add(lsu.Name);
                    }
                }
                catch (Exception ex)
                {
                    ProtectorUtils.OutputDebugInfo(ex, "DlgOpenStorageDestination.ReadLsuListAsNeeded");
                    AlertDialog.ShowError(Text, StringTable.GetString("ESX_VERIFY_CREDENTIALS"), ex, this);
                }
                // Reached after a caught failure too, so the wait cursor does not stay.
                this.Cursor = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds server suggestions from destinations whose plugin name matches exactly; several
        /// destinations on one server add duplicate entries.
        /// </summary>
        private void Plugin_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sPlugin = m_cbxPlugin.SelectedItem as string;
            if (null != sPlugin)
            {
                m_cbxServer.Items.Clear();
                foreach (IImageLocation loc in m_lDest)
                {
                    if (loc is IOstLocation)
                    {
                        IOstLocation ost = loc as IOstLocation;
                        if (ost.OstPluginName == sPlugin)
                            m_cbxServer.Items.Add(ost.ServerName);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the first destination with the same plugin and a server matching without regard to
        /// case. Its credentials are copied only when no user name is entered yet, so typed
        /// credentials are kept.
        /// </summary>
        private void Server_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sPlugin = m_cbxPlugin.SelectedItem as string;
            string sServer = m_cbxServer.SelectedItem as string;
            if ((null != sPlugin) && (null != sServer))
            {
                foreach (IImageLocation loc in m_lDest)
                {
                    if (loc is IOstLocation)
                    {
                        IOstLocation ost = loc as IOstLocation;
                        if (ost.OstPluginName == sPlugin && ost.ServerName.Equals(sServer, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (String.IsNullOrEmpty(Username))
                            {
                                Username = ost.NetworkUser;
                                Password = ost.EncryptedPassword;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }
}
