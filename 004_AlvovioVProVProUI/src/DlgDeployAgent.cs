/*
 * The Install handler checks the user name, writes the credentials into the caller's connection,
 * and reconnects it while a please-wait window shows. It polls the connection state every 100 ms,
 * pumping messages, until the state leaves Connecting. The dialog closes with OK only when the
 * agent answers and no longer needs an upgrade; on any other outcome it shows one connection error
 * and stays open for another try.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using System.Threading;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Upgrades the agent of a managed computer: takes the credentials of an administrator of that
	/// computer and connects to its agent again with them while the please-wait window shows; the
	/// upgrade has succeeded when the agent answers and no longer needs an upgrade.
	/// </summary>
	public class DlgDeployAgent : BaseDialog
	{
		private string m_sComputerName;
		/// <summary>
		/// The caller's connection: Install writes its credentials and reconnects it, so the caller
		/// sees both changes after the dialog closes.
		/// </summary>
		private VProConnection m_Connection;
		private System.ComponentModel.IContainer components = null;
		private Label m_lDescription;
		private GroupBox m_gbCredentials;
		private Label m_lUserName;
		private TextBox m_tbUserName;
		private Label m_lPassword;
		private TextBox m_tbPassword;
		private SymButton m_btnInstall;
		private SymButton m_btnCancel;

		public DlgDeployAgent(string sComputerName, VProConnection vProConn)
		{
			m_sComputerName = sComputerName;
			m_Connection = vProConn;
			InitializeComponent();
			LoadStrings();
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = StringTable.GetString("TITLE_UPGRADE_AGENT");
			m_lDescription.Text = StringTable.Format("LABEL_DEPLOY_AGENT_DESCRIPTION", m_sComputerName);
			m_gbCredentials.Text = StringTable.GetString("GB_ADMIN_CREDENTIALS");
			m_lUserName.Text = StringTable.GetString("LABEL_USER_NAME_N");
			m_lPassword.Text = StringTable.GetString("LABEL_PASSWORD_W");
			m_btnInstall.Text = StringTable.GetString("BUTTON_INSTALL");
			m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

			ButtonAligner aligner = new ButtonAligner();
			aligner.AddControl(m_btnInstall);
			aligner.AddControl(m_btnCancel);
			aligner.Layout();
		}

		private void m_btnInstall_Click(object sender, EventArgs e)
		{
			// Only the user name is trimmed; the password is used exactly as typed.
			string sUser = m_tbUserName.Text.Trim();
			if (sUser.Length == 0)
			{
				// An empty or all-blank name shows an alert, returns focus to the box and keeps
				// the dialog open.
				AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_USERNAME"), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				m_tbUserName.Focus();
				return;
			}

			// domain\user is split into its parts, as the connection keeps them apart.
			string sDomain = "";
			// With a split limit of 2, "corp\admin" gives domain "corp" and user "admin"; "a\b\c"
			// gives domain "a" and user "b\c"; a name with no backslash keeps the empty domain.
			if (sUser.Contains("\\"))
			{
				string[] parts = sUser.Split("\\".ToCharArray(), 2);
				sDomain = parts[0];
				sUser = parts[1];
			}
			m_Connection.RemoteDomain = sDomain;
			m_Connection.RemoteUserName = sUser;
			m_Connection.RemotePassword = m_tbPassword.Text;

			DlgDeployAgentPleaseWait dlgWait = new DlgDeployAgentPleaseWait(m_sComputerName, Text);
			// The wait window is modeless, and DoEvents lets it paint before the connect starts.
			dlgWait.Show(this);
			Application.DoEvents();
			this.Cursor = Cursors.WaitCursor;
			m_Connection.ConnectComputer();
			// The wait lasts as long as State stays Connecting; each pass sleeps 100 ms, then
			// pumps messages so the windows keep repainting.
			while (m_Connection.State == VProConnection.ConnectionState.Connecting)
			{
				Thread.Sleep(100);
				Application.DoEvents();
			}
			this.Cursor = Cursors.Default;
			dlgWait.Close();

			// No connection, or an agent that still reports itself upgradable, gives the same
			// ERR_CONNECTING message naming the computer.
			if (!m_Connection.IsConnected || VProUtils.IsComputerUpgradable(m_Connection))
			{
				Result res = new Result("ERR_CONNECTING", m_sComputerName);
				VProUtils.ShowErrorMessage(Handle, Text, res, "", VProUtils.MessageFlags.Error);
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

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
			this.m_lDescription = new Label();
			this.m_gbCredentials = new GroupBox();
			this.m_lUserName = new Label();
			this.m_tbUserName = new TextBox();
			this.m_lPassword = new Label();
			this.m_tbPassword = new TextBox();
			this.m_btnInstall = new SymButton();
			this.m_btnCancel = new SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnInstall);
			this.BaseButtonBar.Controls.Add(this.m_btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 154);
			this.BaseButtonBar.Size = new System.Drawing.Size(420, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lDescription);
			this.ContentArea.Controls.Add(this.m_gbCredentials);
			this.ContentArea.Size = new System.Drawing.Size(420, 154);
			// 
			// m_lDescription
			// 
			this.m_lDescription.Name = "m_lDescription";
			this.m_lDescription.TabIndex = 0;
			this.m_lDescription.Location = new System.Drawing.Point(10, 8);
			this.m_lDescription.Size = new System.Drawing.Size(400, 48);
			this.m_lDescription.Text = "*The agent of this computer will be upgraded.";
			// 
			// m_gbCredentials
			// 
			this.m_gbCredentials.Name = "m_gbCredentials";
			this.m_gbCredentials.TabIndex = 1;
			this.m_gbCredentials.Controls.Add(this.m_lUserName);
			this.m_gbCredentials.Controls.Add(this.m_tbUserName);
			this.m_gbCredentials.Controls.Add(this.m_lPassword);
			this.m_gbCredentials.Controls.Add(this.m_tbPassword);
			this.m_gbCredentials.Location = new System.Drawing.Point(10, 60);
			this.m_gbCredentials.Size = new System.Drawing.Size(400, 84);
			this.m_gbCredentials.TabStop = false;
			this.m_gbCredentials.Text = "*Administrator credentials";
			// 
			// m_lUserName
			// 
			this.m_lUserName.Name = "m_lUserName";
			this.m_lUserName.TabIndex = 2;
			this.m_lUserName.AutoSize = true;
			this.m_lUserName.Location = new System.Drawing.Point(10, 23);
			this.m_lUserName.Text = "*User name:";
			// 
			// m_tbUserName
			// 
			this.m_tbUserName.Name = "m_tbUserName";
			this.m_tbUserName.TabIndex = 3;
			this.m_tbUserName.Location = new System.Drawing.Point(120, 20);
			this.m_tbUserName.Size = new System.Drawing.Size(260, 20);
			// 
			// m_lPassword
			// 
			this.m_lPassword.Name = "m_lPassword";
			this.m_lPassword.TabIndex = 4;
			this.m_lPassword.AutoSize = true;
			this.m_lPassword.Location = new System.Drawing.Point(10, 53);
			this.m_lPassword.Text = "*Password:";
			// 
			// m_tbPassword
			// 
			this.m_tbPassword.Name = "m_tbPassword";
			this.m_tbPassword.TabIndex = 5;
			this.m_tbPassword.Location = new System.Drawing.Point(120, 50);
			this.m_tbPassword.Size = new System.Drawing.Size(260, 20);
			this.m_tbPassword.UseSystemPasswordChar = true;
			// 
			// m_btnInstall
			// 
			this.m_btnInstall.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnInstall, true);
			this.m_btnInstall.AutoSize = true;
			this.m_btnInstall.Location = new System.Drawing.Point(238, 10);
			this.m_btnInstall.Margin = new Padding(3, 2, 3, 2);
			this.m_btnInstall.Name = "m_btnInstall";
			this.m_btnInstall.Size = new System.Drawing.Size(75, 24);
			this.m_btnInstall.TabIndex = 0;
			this.m_btnInstall.Text = "*Install";
			this.m_btnInstall.UseVisualStyleBackColor = false;
			this.m_btnInstall.Click += new EventHandler(this.m_btnInstall_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
			this.m_btnCancel.AutoSize = true;
			this.m_btnCancel.DialogResult = DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(324, 10);
			this.m_btnCancel.Margin = new Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 24);
			this.m_btnCancel.TabIndex = 1;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			// 
			// DlgDeployAgent
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(420, 194);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgDeployAgent";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "*Upgrade Agent";
			this.CancelButton = this.m_btnCancel;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.BaseButtonBar.ResumeLayout(false);
			this.BaseButtonBar.PerformLayout();
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
