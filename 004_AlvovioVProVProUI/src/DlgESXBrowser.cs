/*
 * Lets the user browse directories on a remote server over SFTP and pick one, through a COM access
 * object that the constructor sets up from the server, credentials and stored host key. The Load
 * handler connects, asks the user to accept an unverified host key, and aborts the dialog if the
 * connection fails. Only once connected does UpdateDirList change to the current path, list its
 * subdirectories and read back the server's current directory. Double-clicking an entry descends
 * into it or, for "..", climbs one level, and the Folder property joins the selected entry onto
 * the current path when the caller reads the result. The finalizer disconnects and releases the
 * COM object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.VPro.VProUI.Properties;

namespace Alvovio.VPro.VProUI
{
    public class DlgESXBrowser : VProDialog
    {
        private System.ComponentModel.IContainer components;
        private SymButton m_btnCancel;
        private SymButton m_btnOK;
        private SymListView m_DirList;
        private Label m_lblCurrentDir;
        private ImageList m_iconlist;
        private ColumnHeader m_hdrSelectDir;
        private TextBox m_tbCurrentDir;

        /// <summary>
        /// COM access object created in the constructor and released in the finalizer; every SFTP
        /// call in this class goes through it.
        /// </summary>
        VProObj.ESXAccess m_ESXAccess;
        /// <summary>
        /// Set only after SftpConnect succeeds; it gates UpdateDirList and the disconnect in the
        /// finalizer.
        /// </summary>
        bool m_connected;
        /// <summary>
        /// Current remote path: it starts as the caller's initial directory and is replaced by the
        /// path the server reports after each listing.
        /// </summary>
        string m_strCurrentDir = string.Empty;
        /// <summary>
        /// Host key passed in by the caller, replaced by the access object's key when the user
        /// accepts an unverified one, and handed back through EncryptedKey.
        /// </summary>
        string m_strServerKey = string.Empty;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ListViewItem listViewItem1 = new ListViewItem("Test");
            this.m_btnCancel = new SymButton();
            this.m_btnOK = new SymButton();
            this.m_DirList = new SymListView();
            this.m_hdrSelectDir = new ColumnHeader();
            this.m_iconlist = new ImageList(this.components);
            this.m_lblCurrentDir = new Label();
            this.m_tbCurrentDir = new TextBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 386);
            this.BaseButtonBar.Size = new System.Drawing.Size(392, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_tbCurrentDir);
            this.ContentArea.Controls.Add(this.m_lblCurrentDir);
            this.ContentArea.Controls.Add(this.m_DirList);
            this.ContentArea.Size = new System.Drawing.Size(392, 386);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(284, 10);
            this.m_btnCancel.Margin = new Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 0;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.Location = new System.Drawing.Point(192, 10);
            this.m_btnOK.Margin = new Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 1;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new EventHandler(this.m_btnOK_Click);
            // 
            // m_DirList
            // 
            this.m_DirList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_DirList.AscendingSortImage = Properties.Resources.uptwistarrows16;
            this.m_DirList.Columns.AddRange(new ColumnHeader[] { this.m_hdrSelectDir });
            this.m_DirList.ColumnSortOrder = SortOrder.Ascending;
            this.m_DirList.DescendingSortImage = Properties.Resources.downtwistarrows16;
            this.m_DirList.GridLines = true;
            this.m_DirList.HeaderStyle = ColumnHeaderStyle.None;
            this.m_DirList.Items.AddRange(new ListViewItem[] { listViewItem1 });
            this.m_DirList.Location = new System.Drawing.Point(12, 40);
            this.m_DirList.MultiSelect = false;
            this.m_DirList.Name = "m_DirList";
            this.m_DirList.OwnerDraw = true;
            this.m_DirList.Size = new System.Drawing.Size(367, 340);
            this.m_DirList.SmallImageList = this.m_iconlist;
            this.m_DirList.SortColumn = 0;
            this.m_DirList.Sorting = SortOrder.Ascending;
            this.m_DirList.TabIndex = 0;
            this.m_DirList.UseCompatibleStateImageBehavior = false;
            this.m_DirList.View = View.Details;
            this.m_DirList.DoubleClick += new EventHandler(this.m_DirList_DoubleClick);
            // 
            // m_hdrSelectDir
            // 
            this.m_hdrSelectDir.Text = "*Select a directory";
            this.m_hdrSelectDir.Width = 340;
            // 
            // m_iconlist
            // 
            this.m_iconlist.ColorDepth = ColorDepth.Depth32Bit;
            this.m_iconlist.ImageSize = new System.Drawing.Size(32, 32);
            this.m_iconlist.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_lblCurrentDir
            // 
            this.m_lblCurrentDir.AutoSize = true;
            this.m_lblCurrentDir.Location = new System.Drawing.Point(12, 9);
            this.m_lblCurrentDir.Name = "m_lblCurrentDir";
            this.m_lblCurrentDir.Size = new System.Drawing.Size(91, 13);
            this.m_lblCurrentDir.TabIndex = 1;
            this.m_lblCurrentDir.Text = "*Current directory:";
            // 
            // m_tbCurrentDir
            // 
            this.m_tbCurrentDir.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_tbCurrentDir.BorderStyle = BorderStyle.None;
            this.m_tbCurrentDir.Location = new System.Drawing.Point(115, 9);
            this.m_tbCurrentDir.Name = "m_tbCurrentDir";
            this.m_tbCurrentDir.ReadOnly = true;
            this.m_tbCurrentDir.Size = new System.Drawing.Size(264, 13);
            this.m_tbCurrentDir.TabIndex = 2;
            // 
            // DlgESXBrowser
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 426);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgESXBrowser";
            this.Text = "*Choose a directory";
            this.Load += new EventHandler(this.DlgESXBrowser_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only configures the access object; nothing connects until the Load event. The
        /// passwordEncrypted flag decides whether the password goes to EncryptedPassword or to
        /// Password.
        /// </summary>
        public DlgESXBrowser(string server, string username, string password, bool passwordEncrypted, string serverKey, string initialDirectory)
        {
            InitializeComponent();

            //  load the 32-bit folder icon image
            m_iconlist.Images.Add(Properties.Resources.icon_folder_backup);
            
            m_strServerKey = serverKey;

            // create the ESX access object
            m_ESXAccess = new VProObj.ESXAccessClass();
            m_ESXAccess.Server = server;
            m_ESXAccess.Username = username;
            if (passwordEncrypted)
            {
                m_ESXAccess.EncryptedPassword = password;
            }
            else
            {
                m_ESXAccess.Password = password;
            }
            // The stored key is given to the access object before the connect attempt in the Load
            // handler.
            m_ESXAccess.EncryptedKey = m_strServerKey;
            m_strCurrentDir = initialDirectory;
            m_connected = false;
        }

        [SecurityPermission(SecurityAction.LinkDemand)]
        ~DlgESXBrowser()
        {
            // Disconnects only if Load managed to connect, but releases the COM reference whenever
            // one exists.
            if (m_connected && m_ESXAccess != null)
            {
                m_ESXAccess.SftpDisconnect();
            }

            if (m_ESXAccess != null)
            {
                Marshal.ReleaseComObject(m_ESXAccess);
            }
        }

        /// <summary>
        /// If an entry other than "." or ".." is selected, appends its name with exactly one "/"
        /// separator: "/vmfs" plus "data" gives "/vmfs/data", and "/" plus "data" gives "/data".
        /// The joined path is stored back into m_strCurrentDir before it is returned.
        /// </summary>
        public string Folder
        {
            get
            {
                if (m_DirList.SelectedItems.Count > 0)
                {
                    ListViewItem item = m_DirList.SelectedItems[0];

                    if (item != null && item.Text != "." && item.Text != "..")
                    {
                    	if (!m_strCurrentDir.EndsWith("/"))
                    	{
                    		m_strCurrentDir = m_strCurrentDir + "/" + item.Text;
                    	}
                    	else
                    	{
                    		m_strCurrentDir = m_strCurrentDir + item.Text;
                    	}
                    }
                }
                return m_strCurrentDir;
            }
        }

        /// <summary>
        /// Differs from the constructor's serverKey only when the user accepted a new host key in
        /// the Load handler.
        /// </summary>
        public string EncryptedKey
        {
        	get
        	{
        		return m_strServerKey;
        	}
        }

        /// <summary>
        /// Replaces the designer's "*" placeholder captions with localized strings, then lets
        /// ButtonAligner lay out OK and Cancel for their new captions.
        /// </summary>
        public override void LocalizeText()
        {
            base.LocalizeText();
            this.Text = StringTable.GetString("LABEL_CHOOSE_A_DIRECTORY");
            m_hdrSelectDir.Text = StringTable.GetString("LABEL_CHOOSE_A_DIRECTORY");
            m_lblCurrentDir.Text = StringTable.GetString("LABEL_CURRENT_DIRECTORY_C");
            m_btnOK.Text = StringTable.GetString("BUTTON_OK");
            m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

            ButtonAligner aligner = new ButtonAligner();
            aligner.AddControl(m_btnOK);
            aligner.AddControl(m_btnCancel);
            aligner.Layout();
        }

        private void m_DirList_DoubleClick(object sender, EventArgs e)
        {
            // MultiSelect is off, so the first selected item is the only one.
            string strSelected = m_DirList.SelectedItems[0].Text;

            if (strSelected == ".")
            {
                return;
            }
            else if (strSelected == "..")
            {
                // At the root there is no parent to climb to.
                if (m_strCurrentDir == "/")
                {
                    return;
                }
                // Cuts the last "/" and everything after it, so "/vmfs/data" becomes "/vmfs".
                // "/vmfs" becomes an empty string, which the next check turns back into "/".
                m_strCurrentDir = m_strCurrentDir.Remove(m_strCurrentDir.LastIndexOf('/'));
                if (m_strCurrentDir.Length < 1)
                {
                    m_strCurrentDir = "/";
                }
                UpdateDirList();
                return;
            }

            // Same join rule as Folder: a "/" is added only when the path does not already end
            // with one.
            if (!m_strCurrentDir.EndsWith("/"))
            {
                m_strCurrentDir = m_strCurrentDir + "/" + strSelected;
            }
            else
            {
                m_strCurrentDir = m_strCurrentDir + strSelected;
            }
            // Lists the new directory and also replaces m_strCurrentDir with the path the server
            // reports.
            UpdateDirList();
        }

        private void DlgESXBrowser_Load(object sender, EventArgs e)
        {
            try
            {
                // The first attempt uses the key set in the constructor.
                m_ESXAccess.SftpConnect();
                m_connected = true;
            }
            catch (COMException ex)
            {
                switch ((uint)ex.ErrorCode)
                {
                    // Shows the key type and fingerprint. On Yes it keeps the access object's key
                    // and retries the connect once; on No it aborts the dialog.
                    case 0x800703F2: // host key cannot be verified
                        string strKeyFingerprint = m_ESXAccess.KeyFingerprint;
                        string strKeyType = m_ESXAccess.KeyType;

                        if (DialogResult.Yes == AlertDialog.Show(StringTable.Format("QUES_ACCEPT_KEY", strKeyType, strKeyFingerprint), StringTable.GetString("UIM_TITLE_VERIFY_KEY"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            try
                            {
                                // Stored before the retry, so EncryptedKey reports the accepted
                                // key whatever the retry's outcome.
                                m_strServerKey = m_ESXAccess.EncryptedKey;
                                m_ESXAccess.SftpConnect();
                                m_connected = true;
                            }
                            catch (COMException ex2)
                            {
                                switch ((uint)ex2.ErrorCode)
                                {
                                    case 0x800704B1: // could not connect
                                        AlertDialog.Show(StringTable.GetString("UIM_MSG_ESX_CONNECT_ERROR"), StringTable.GetString("UIM_TITLE_ESX_CONNECT_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        this.DialogResult = DialogResult.Abort;
                                        this.Close();
                                        break;

                                    default:
                                        // Any other error from the retry propagates out of Load.
                                        throw ex2;
                                }
                            }
                        }
                        else
                        {
                            this.DialogResult = DialogResult.Abort;
                            this.Close();
                        }
                        break;

                    case 0x800704B1: // could not connect
                        AlertDialog.Show(StringTable.GetString("UIM_MSG_ESX_CONNECT_ERROR"), StringTable.GetString("UIM_TITLE_ESX_CONNECT_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.DialogResult = DialogResult.Abort;
                        this.Close();
                        break;

                    default:
                        // COM errors other than the two handled codes propagate out of Load.
                        throw ex;
                }
            }

            // Every handled failure above leaves m_connected false, so the dialog stops here and
            // never attempts a listing.
            if (!m_connected)
            {
                // Dialog was aborted in error, so close it.
                this.DialogResult = DialogResult.Abort;
                this.Close();

                return;
            }

            //  update the list; *after* the dialog is operational!
            UpdateDirList();
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Changes to m_strCurrentDir and fetches the subdirectory names as an object array of
        /// strings. If the change fails with the code noted below, it lists the server's current
        /// directory instead, and it aborts the dialog if that also fails. Any other COM error
        /// leaves folders null, so the list keeps its old entries.
        /// </summary>
        private void UpdateDirList()
        {
            if (false == m_connected)
            {
                return;
            }

            object[] folders = null;

            try
            {
                m_ESXAccess.SftpChangeDir(m_strCurrentDir);
                folders = (object[])m_ESXAccess.SftpGetDirectories();
            }
            catch (COMException ex)
            {
                if (unchecked((int)0x8007010B) == ex.ErrorCode)
                {
                    // changing the directory failed, so list the current one
                    try
                    {
                        folders = (object[])m_ESXAccess.SftpGetDirectories();
                    }
                    catch (COMException)
                    {
                        DialogResult = DialogResult.Abort;
                        Close();
                        return;
                    }
                }
            }

            // The list is rebuilt only when a listing succeeded; every entry uses image index 0,
            // the folder icon the constructor added.
            if (folders != null)
            {
                m_DirList.BeginUpdate();
                m_DirList.Items.Clear();

                // Entries named "." and ".." are added like any others; the double-click handler
                // and Folder treat them specially.
                foreach(string folder in folders)
                {
                    ListViewItem item = new ListViewItem( folder, 0);
                    m_DirList.Items.Add(item);
                }

                m_DirList.EndUpdate();
            }

            try
            {
                // Reads back the server's directory, so after a failed change m_strCurrentDir and
                // the text box match the directory actually listed.
                m_strCurrentDir = m_ESXAccess.SftpGetCurrentDirectory();
                m_tbCurrentDir.Text = m_strCurrentDir;
            }
            catch (COMException)
            {
                //  this is not fatal
            }
        }
    }
}
