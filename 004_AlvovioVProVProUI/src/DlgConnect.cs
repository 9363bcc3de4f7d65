/*
 * A modal progress dialog connects to the backup and recovery service on one computer and ends
 * with OK only once that connection is up. Load checks the Computer, creates its VProConnection if
 * there is none, subscribes three handlers and calls ConnectComputer. Status and completion
 * callbacks move the progress bar and status label, while a one-second timer advances the bar
 * slowly in between. Callbacks that arrive off the UI thread re-run themselves there through
 * Invoke. FormClosing stops the timer and unsubscribes, so the connection stops calling into a
 * closed form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Alvovio.UI;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
    public class DlgConnect : BaseDialog
    {
        private System.ComponentModel.IContainer components = null;
        private SymButton m_btnCancel;

        /// <summary>
        /// These three delegate instances are kept so FormClosing can remove exactly the handlers
        /// Load added; they stay null when Load exits early, which the guard in FormClosing relies
        /// on.
        /// </summary>
        VProConnection.ComputerConnectionChangedDelegate ComputerConnectionChangedDel = null;
        VProConnection.StatusInfoChangedDelegate StatusInfoChangedDel = null;
        VProConnection.GetCredentialsForRemoteManagementDelegate GetCredentialsForRemoteManagementDel = null;

        protected override void Dispose (bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container ();
            this.m_btnCancel = new Alvovio.UI.Controls.SymButton ();
            this.m_progress = new System.Windows.Forms.ProgressBar ();
            this.m_lblConnectingTo = new System.Windows.Forms.Label ();
            this.m_lblStatus = new System.Windows.Forms.Label ();
            this.m_timer = new System.Windows.Forms.Timer (this.components);
            this.BaseButtonBar.SuspendLayout ();
            this.ContentArea.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add (this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point (0, 100);
            this.BaseButtonBar.Size = new System.Drawing.Size (517, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add (this.m_lblConnectingTo);
            this.ContentArea.Controls.Add (this.m_lblStatus);
            this.ContentArea.Controls.Add (this.m_progress);
            this.ContentArea.Size = new System.Drawing.Size (517, 100);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BaseButtonBar.SetAutoResize508Button (m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point (430, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size (75, 23);
            this.m_btnCancel.TabIndex = 0;
            // Designer texts starting with an asterisk are placeholders; LoadStrings overwrites or
            // clears them after InitializeComponent.
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler (this.m_btnCancel_Click);
            // 
            // m_progress
            // 
            this.m_progress.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_progress.Location = new System.Drawing.Point (12, 39);
            this.m_progress.Name = "m_progress";
            this.m_progress.Size = new System.Drawing.Size (493, 23);
            this.m_progress.TabIndex = 1;
            // 
            // m_lblConnectingTo
            // 
            this.m_lblConnectingTo.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblConnectingTo.Location = new System.Drawing.Point (12, 4);
            this.m_lblConnectingTo.Name = "m_lblConnectingTo";
            this.m_lblConnectingTo.Size = new System.Drawing.Size (493, 32);
            this.m_lblConnectingTo.TabIndex = 0;
            this.m_lblConnectingTo.Text = "*Connecting and retrieving information from the backup and recovery service on {" +
                "0}.";
            this.m_lblConnectingTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblConnectingTo.UseMnemonic = false;
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblStatus.Location = new System.Drawing.Point (12, 65);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size (493, 32);
            this.m_lblStatus.TabIndex = 2;
            this.m_lblStatus.Text = "*Status info";
            this.m_lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblStatus.UseMnemonic = false;
            // 
            // m_timer
            // 
            this.m_timer.Interval = 1000;
            // Each tick adds 1 to the bar, so without status events the bar creeps up about one
            // unit per second.
            this.m_timer.Tick += new System.EventHandler (this.m_timer_Tick);
            // 
            // DlgConnect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            // With ControlBox off there is no title-bar close button, so Cancel, or Esc through
            // CancelButton, is how the user closes the dialog.
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size (517, 140);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgConnect";
            this.Text = "*Program Name";
            this.Load += new System.EventHandler (this.DlgConnect_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler (this.DlgConnect_FormClosing);
            this.BaseButtonBar.ResumeLayout (false);
            this.ContentArea.ResumeLayout (false);
            this.ResumeLayout (false);
        }
        private System.Windows.Forms.ProgressBar m_progress;
        private System.Windows.Forms.Label m_lblConnectingTo;
        private System.Windows.Forms.Label m_lblStatus;
        private System.Windows.Forms.Timer m_timer;

        /// <summary>
        /// The computer to connect to; a connection created in Load is stored on this object, not
        /// on the dialog, so it remains after the dialog closes.
        /// </summary>
        private Computer m_cpu;

        #region Constructors and Destructors

        public DlgConnect (Computer cpu)
            : base ()
        {
            m_cpu = cpu;
            // InitializeComponent must run first because LoadStrings writes to the controls it
            // creates.
            InitializeComponent ();
            LoadStrings ();
        }

        public override void LocalizeText ()
        {
        }

        private void LoadStrings ()
        {
            // Any failure while loading strings is swallowed, leaving whatever text the controls
            // already hold.
            try {
                Text = UIMainUtils.GetProductName ();
                m_lblConnectingTo.Text = "";
                m_lblStatus.Text = "";
                m_btnCancel.Text = Alvovio.Resources.StringTable.GetString ("BUTTON_CANCEL");
            } catch (Exception) {
            }
        }

        #endregion


        private void DlgConnect_Load (object sender, EventArgs e)
        {
            // A null computer or an empty name shows an error and closes before anything is
            // subscribed; FormClosing still runs and skips unsubscribing because the delegates are
            // null.
            if (m_cpu == null || m_cpu.Name == null || m_cpu.Name.Length == 0) {
                string errmsg = Alvovio.Resources.StringTable.GetString ("ERR_COMPUTER_IS_NOT_VALID");
                AlertDialog.Show (this, errmsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close ();
                return;
            }

            m_lblConnectingTo.Text = Alvovio.Resources.StringTable.Format ("MSG_CONNECTING_AND_RETRIEVING", m_cpu.Name);

            if (m_cpu.Connection == null) {
                // An existing connection on the computer is reused; a new one is only created when
                // none is attached.
                m_cpu.Connection = new VProConnection (null, m_cpu.Name);
            }

            if (!(m_cpu.Connection.IsLocalComputer)) {
                this.Text = (UIMainUtils.GetProductName () + " - " + m_cpu.Name);
            }

            // Handlers are attached before ConnectComputer so events it raises are not missed.
            ComputerConnectionChangedDel = new VProConnection.ComputerConnectionChangedDelegate (OnComputerConnectionChanged);
            StatusInfoChangedDel = new VProConnection.StatusInfoChangedDelegate (OnStatusInfoChanged);
            GetCredentialsForRemoteManagementDel = new VProConnection.GetCredentialsForRemoteManagementDelegate (OnGetCredentialsForRemoteManagement);
            m_cpu.Connection.ComputerConnectionChanged += ComputerConnectionChangedDel;
            m_cpu.Connection.StatusInfoChanged += StatusInfoChangedDel;
            m_cpu.Connection.GetCredentialsForRemoteManagement += GetCredentialsForRemoteManagementDel;
            m_cpu.Connection.ConnectComputer ();

            // The bar runs 0 to 120; the timer stops it at 115 and status steps stop at 100 or
            // just above, so only a successful connection fills it to 120.
            m_progress.Maximum = 120;
            m_progress.Step = 10;
            m_timer.Start ();
        }

        private void DlgConnect_FormClosing (object sender, FormClosingEventArgs e)
        {
            m_timer.Stop ();
            if (m_cpu != null && m_cpu.Connection != null && ComputerConnectionChangedDel != null) {
                m_cpu.Connection.ComputerConnectionChanged -= ComputerConnectionChangedDel;
                m_cpu.Connection.StatusInfoChanged -= StatusInfoChangedDel;
                m_cpu.Connection.GetCredentialsForRemoteManagement -= GetCredentialsForRemoteManagementDel;
            }
        }

        private void OnStatusInfoChanged (VProConnection vProConn, string statusDescription, int statusProgress)
        {
            // Callbacks are ignored after disposal and when they come from a connection other than
            // the one now on m_cpu, such as a stale earlier one.
            if (this.IsDisposed || (vProConn == null) || ((m_cpu.Connection as VProConnection) != vProConn)) {
                return;
            }
            try {
                if (this.InvokeRequired) {
                    // Invoke re-enters this method on the UI thread with the same arguments, where
                    // InvokeRequired is false.
                    this.Invoke (new VProConnection.StatusInfoChangedDelegate (OnStatusInfoChanged), new object[] { vProConn, statusDescription, statusProgress });
                    return;
                }
                // PerformStep only runs while Value is below 120 - (10 + 10) = 100; at 90 it steps
                // to 100, after which further status events change only the label.
                if (m_progress.Value < m_progress.Maximum - (m_progress.Step + 10)) {
                    m_progress.PerformStep ();
                }
                UpdateStatusBar (statusDescription, statusProgress);
            } catch {
            }
        }

        private void UpdateStatusBar (string statusDescription, int statusProgress)
        {
            // A positive percentage is appended, e.g. description "Scanning" with 40 gives
            // "Scanning - 40%"; zero or negative shows the description alone.
            if (statusProgress > 0) {
                m_lblStatus.Text = string.Format ("{0} - {1}%", statusDescription, statusProgress);
            } else {
                m_lblStatus.Text = statusDescription;
            }
            ProtectorUtils.OutputDebugInfo ("DlgConnect.UpdateStatusBar - " + statusDescription + " [" + statusProgress + "]");
        }


        private void OnComputerConnectionChanged (VProConnection vProConn)
        {
            if (this.IsDisposed || (vProConn == null) || ((m_cpu.Connection as VProConnection) != vProConn)) {
                return;
            }

            if (this.InvokeRequired) {
                this.Invoke (new VProConnection.ComputerConnectionChangedDelegate (OnComputerConnectionChanged), new object[] { vProConn });
                return;
            }

            // Connection outcome is known, so the slow timer fill stops here.
            m_timer.Stop();

            // On a form shown modally, setting DialogResult closes it after this handler returns;
            // Cancel is set first so every failure path leaves Cancel, and only the end of the try
            // block changes it to OK.
            this.DialogResult = DialogResult.Cancel;
            DateTime start = ProtectorUtils.OutputDebugInfo ("DlgConnect.OnComputerConnectionChanged Start: " + vProConn.ComputerName );
            try {
                if (vProConn.IsConnected == false) {
                    string errmsg = Alvovio.Resources.StringTable.GetString ("UIM_STATUS_NOT_CONNECTED");
                    // A failed connection is turned into an exception so it takes the same
                    // reporting path as errors thrown by RescanDisks.
                    throw new Exception (errmsg);
                }

                // Disks are rescanned only when the connection reports zero rescan disks, and
                // before success is reported.
                if (m_cpu.Connection.NumberOfRescanDisks == 0) {
                    m_cpu.Connection.RescanDisks ();
                }

                m_progress.Value = m_progress.Maximum;
                this.DialogResult = DialogResult.OK;
            } catch (Exception ex) {
                try {
                    // The error goes to the debug log and the status label, which stays visible
                    // only as long as the form has not closed.
                    string errmsg = Alvovio.Resources.StringTable.Format ("ERR_CONNECTING", m_cpu.Connection.ComputerName) + "\n" + ex.Message;
                    ProtectorUtils.OutputDebugInfo (errmsg);
                    this.m_lblStatus.Text = errmsg;
                    // The extra not-supported alert shows only when the connection failed, the
                    // version is unsupported and an agent name is known, and names that agent and
                    // its version.
                    if ((vProConn.IsConnected == false) && (vProConn.SupportedVersion == false) && (vProConn.AgentName.Length > 0)) {
                        errmsg = Alvovio.Resources.StringTable.GetString ("MSG_NOT_SUPPORTED")
                           + "\n" + vProConn.AgentName + " (" + vProConn.AgentVersion + ")";
                        AlertDialog.Show (this, errmsg, UIMainUtils.GetProductName (), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                } catch {
                }
            }
            // Passing the start time from the first debug call lets this end entry be logged
            // against when the handler began.
            ProtectorUtils.OutputDebugInfo ("DlgConnect.OnComputerConnectionChanged End", start);
        }

        private bool OnGetCredentialsForRemoteManagement (VProConnection vProConn)
        {
            // Returning false here declines to supply credentials for stale or foreign connections
            // and after disposal.
            if (this.IsDisposed || (vProConn == null) || ((m_cpu.Connection as VProConnection) != vProConn)) {
                return (false);
            }

            if (this.InvokeRequired) {
                // Invoke runs the prompt on the UI thread and returns its bool, so the calling
                // thread waits until the user answers the credentials dialog.
                return ((bool)(this.Invoke (new VProConnection.GetCredentialsForRemoteManagementDelegate (OnGetCredentialsForRemoteManagement), new object[] { vProConn })));
            }

            DlgNetworkCredentials dlg = new DlgNetworkCredentials (vProConn.Protector);
            try {
                dlg.RequirePassword = true; //User will eventually have to enter credentials to control remote machine
                // Only a Cancel result declines; any other result from the credentials dialog is
                // taken as accepted.
                if (DialogResult.Cancel == dlg.ShowDialog (this)) {
                    return false;
                } else {
                    string user = dlg.sUsername;
                    string domain = "";

                    if (dlg.sUsername != null && dlg.sUsername.Contains ("\\")) {
                        string[] userinfo = dlg.sUsername.Split ("\\".ToCharArray (), 2);
                        domain = userinfo[0];
                        user = userinfo[1];
                    }

                    vProConn.RemoteUserName = user;
                    vProConn.RemotePassword = dlg.sPassword;
                    vProConn.RemoteDomain = domain;
                    // The dialog is given to the connection as ParentForm along with the
                    // credentials.
                    vProConn.ParentForm = this;
                }
                return true;
            } catch (Exception ex) {
                string errmsg = Alvovio.Resources.StringTable.Format ("ERR_CONNECTING", m_cpu.Connection.ComputerName) + "\n" + ex.Message;
                AlertDialog.Show (errmsg, Alvovio.Resources.StringTable.GetString ("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return (false);
            }
        }

        private void m_btnCancel_Click (object sender, EventArgs e)
        {
            // Closing runs FormClosing, which stops the timer and unsubscribes; the Cancel
            // button's DialogResult leaves the result as Cancel.
            this.Close ();
        }

        private void m_timer_Tick (object sender, EventArgs e)
        {
            // The timer adds 1 per tick while Value is below 115, then stops itself, e.g. from 0
            // it halts after about 115 ticks if no connection result arrives.
            if (m_progress.Value < m_progress.Maximum - 5) {
                m_progress.Value += 1; ;
            } else {
                m_timer.Stop();
            }
        }
    }
}
