/*
 * Collects network credentials and a dedupe choice for a backup location, and writes them into
 * that location object only when OK passes validation. The constructor stores the connection,
 * location and edit flag, builds the controls and hands the connection's Protector to the
 * credentials control. The Load handler fills in the folder path, the stored user and encrypted
 * password, and decides whether the dedupe box is shown. OK checks the required fields, then
 * copies the values into the location and closes; Cancel closes without writing anything.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Alvovio.Logging;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    public class DlgNetworkDestination : BaseDialog
    {
        /// <summary>
        /// Defaults to true; AllowDedupe has to be set before the form loads, because only the Load
        /// handler reads it.
        /// </summary>
        private bool m_bAllowDedupe = true;
        public DlgNetworkDestination(VProConnection conn, IImageLocation loc, bool bEdit)
        {
            m_Connection = conn;
            m_loc = loc;
            m_bEdit = bEdit;
            InitializeComponent();

            // Both requirements start as true; a caller can relax them after construction, since
            // OKButton_Click reads them at click time.
            RequireUsername = true;
            RequirePassword = true;
            // This must come after InitializeComponent, which creates the credentials control.
            m_networkCredentialsUserControl.Protector = m_Connection.Protector;

            LoadStrings();
        }

        #region Component Designer generated code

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
            m_lCredentialsDescription = new System.Windows.Forms.Label();
            m_btnOK = new Alvovio.UI.Controls.SymButton();
            m_btnCancel = new Alvovio.UI.Controls.SymButton();
            m_lblFolder = new System.Windows.Forms.Label();
            m_chkDedupe = new System.Windows.Forms.CheckBox();
            m_networkCredentialsUserControl = new VProUI.UCtrlNetCredentials();
            m_tbFolder = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 213);
            this.BaseButtonBar.Size = new System.Drawing.Size(386, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_tbFolder);
            this.ContentArea.Controls.Add(this.m_chkDedupe);
            this.ContentArea.Controls.Add(this.m_lblFolder);
            this.ContentArea.Controls.Add(this.m_networkCredentialsUserControl);
            this.ContentArea.Controls.Add(this.m_lCredentialsDescription);
            this.ContentArea.Size = new System.Drawing.Size(386, 213);
            // 
            // m_lCredentialsDescription
            // 
            this.m_lCredentialsDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lCredentialsDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lCredentialsDescription.Location = new System.Drawing.Point(6, 11);
            this.m_lCredentialsDescription.Name = "m_lCredentialsDescription";
            this.m_lCredentialsDescription.Size = new System.Drawing.Size(375, 40);
            this.m_lCredentialsDescription.TabIndex = 0;
            this.m_lCredentialsDescription.Text = "*The destination you specified is over a network. Please enter credentials to con" +
                "nect to this destination.";
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            UI.Forms.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.Location = new System.Drawing.Point(225, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            UI.Forms.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(306, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // m_lblFolder
            // 
            this.m_lblFolder.AutoSize = true;
            this.m_lblFolder.Location = new System.Drawing.Point(6, 51);
            this.m_lblFolder.Name = "m_lblFolder";
            this.m_lblFolder.Size = new System.Drawing.Size(43, 13);
            this.m_lblFolder.TabIndex = 1;
            this.m_lblFolder.Text = "*Folder:";
            // 
            // m_chkDedupe
            // 
            this.m_chkDedupe.AutoSize = true;
            this.m_chkDedupe.Location = new System.Drawing.Point(6, 187);
            this.m_chkDedupe.Name = "m_chkDedupe";
            this.m_chkDedupe.Size = new System.Drawing.Size(68, 17);
            this.m_chkDedupe.TabIndex = 4;
            this.m_chkDedupe.Text = "*Dedupe";
            this.m_chkDedupe.UseVisualStyleBackColor = true;
            this.m_chkDedupe.CheckedChanged += new System.EventHandler(this.Dedupe_CheckedChanged);
            // 
            // m_networkCredentialsUserControl
            // 
            this.m_networkCredentialsUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_networkCredentialsUserControl.Location = new System.Drawing.Point(6, 101);
            this.m_networkCredentialsUserControl.Name = "m_networkCredentialsUserControl";
            this.m_networkCredentialsUserControl.Size = new System.Drawing.Size(375, 80);
            this.m_networkCredentialsUserControl.TabIndex = 3;
            this.m_networkCredentialsUserControl.UserName = "";
            // 
            // m_tbFolder
            // 
            this.m_tbFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbFolder.BackColor = System.Drawing.Color.Transparent;
            this.m_tbFolder.Location = new System.Drawing.Point(6, 64);
            this.m_tbFolder.Name = "m_tbFolder";
            this.m_tbFolder.Size = new System.Drawing.Size(375, 34);
            this.m_tbFolder.TabIndex = 2;
            this.m_tbFolder.Text = "*Folder Path";
            // 
            // DlgNetworkDestination
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(386, 253);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgNetworkDestination";
            this.Text = "*Enter Network Credentials";
            this.Load += new System.EventHandler(this.DlgNetworkDestination_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }

        private Label m_lCredentialsDescription;
        private SymButton m_btnOK;
        private SymButton m_btnCancel;
        private UCtrlNetCredentials m_networkCredentialsUserControl;
        private CheckBox m_chkDedupe;
        private Label m_lblFolder;
        private System.Windows.Forms.Label m_tbFolder;
        private VProObj.IImageLocation m_loc;
        private System.ComponentModel.IContainer components;
        private VProConnection m_Connection;
        private bool m_bEdit;

        #endregion

        public override void LocalizeText()
        {

        }

        private void LoadStrings()
        {
            this.Text = StringTable.GetString("TITLE_NETWORK_DESTINATION");

            // In edit mode the description depends on whether the connection's licence enables
            // data dedupe; a new destination always gets the plain credentials description.
            if (this.m_bEdit)
            {
                LicensingAbilities abilities = new LicensingAbilities(m_Connection);
                if (abilities.IsDataDedupeEnabled)
                {
                    m_lCredentialsDescription.Text = StringTable.GetString("LABEL_EDIT_NETWORK_DESTINATION_DESC_DEDUP");
                }
                else
                {
                    m_lCredentialsDescription.Text = StringTable.GetString("LABEL_EDIT_NETWORK_DESTINATION_DESC");
                }

            }
            else
            {
                m_lCredentialsDescription.Text = StringTable.GetString("UIM_LABEL_CREDENTIALS_DESC");
            }

            m_lblFolder.Text = StringTable.GetString("LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION");
            m_chkDedupe.Text = StringTable.GetString("CHECKBOX_DEDUPE");
            m_btnOK.Text = StringTable.GetString("BUTTON_OK");
            m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
        }

        public bool RequireUsername { get; set; }
        public bool RequirePassword { get; set; }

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
        public bool AllowDedupe
        {
            set { m_bAllowDedupe = value; }
        }

        private void DlgNetworkDestination_Load(object sender, EventArgs e)
        {
            m_tbFolder.Text = VProUtils.GetLocationDisplayPath(m_loc);
            INetworkLocation network = m_loc as INetworkLocation;
            if (network != null)
            {
                this.Username = network.NetworkUser;
                // The location's encrypted password, not its plain one, is what gets loaded into
                // the control.
                this.Password = network.EncryptedPassword;
            }           
      
            INetworkLocation3 networkLocation3 = m_loc as INetworkLocation3;
            // The box is shown only when all three hold: the location supports INetworkLocation3,
            // the licence enables dedupe, and AllowDedupe is true. Otherwise it is unchecked and
            // hidden, so OK later writes false to IsDedupeLocation for any INetworkLocation3
            // location.
            if (networkLocation3 != null && new LicensingAbilities(m_Connection).IsDataDedupeEnabled && m_bAllowDedupe)
                this.m_chkDedupe.Checked = networkLocation3.IsDedupeLocation;  
            else
            {
                this.m_chkDedupe.Checked = false;
                this.m_chkDedupe.Visible = false;
            }

            // Called directly with null sender and arguments, so code added to that handler must
            // not rely on them.
            Dedupe_CheckedChanged(null, null);
        }

        /// <summary>
        /// The OK button has no DialogResult of its own, so a failed check simply returns and
        /// leaves the dialog open for correction.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (RequireUsername == true)
            {
                if ((this.Username == null) || (this.Username.Length == 0))
                {
                    AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_USERNAME"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            if (RequirePassword == true)
            {
                if ((this.Password == null) || (this.Password.Length == 0))
                {
                    AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_PASSWORD"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            try
            {
                INetworkLocation network = m_loc as INetworkLocation;
                if (network != null)
                {
                    network.NetworkUser = this.Username;

                    // If the control reports its text as encrypted, the text goes to
                    // EncryptedPassword; otherwise it goes to NetworkPassword.
                    if (this.m_networkCredentialsUserControl.IsPasswordEncrypted())
                        network.EncryptedPassword = this.m_networkCredentialsUserControl.Password;
                    else
                        network.NetworkPassword = this.m_networkCredentialsUserControl.Password;
                }

                INetworkLocation3 networkLocation3 = m_loc as INetworkLocation3;
                if (networkLocation3 != null)
                {
                    networkLocation3.IsDedupeLocation = m_chkDedupe.Checked;
                }

                // The result and Close are reached only after every property has been written
                // without an exception.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception exc)
            {
                // A failure is logged and shown and the dialog stays open; any properties assigned
                // before the failure keep their new values.
                ProtectorUtils.OutputDebugInfo(exc, "DlgNetworkDestination.OKButton_Click");
                AlertDialog.ShowError(this.Text, StringTable.GetString("TITLE_ERROR"), exc, this);
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Nothing is written to the location on this path.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Also called from the Load handler with null arguments after the checkbox state is set.
        /// </summary>
        private void Dedupe_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
