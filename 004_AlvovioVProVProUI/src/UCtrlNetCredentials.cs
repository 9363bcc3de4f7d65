/*
 * Collects a user name and a password in a group box and re-raises each text box's change and
 * leave events as its own events, with this control as sender. It also tracks whether the password
 * text is the stored encrypted form. SetPassword records that flag, and m_bSettingPassword keeps
 * the TextChanged handler from clearing it. Any other change to the text, such as typing, marks
 * the password as plain. IsUserNameOK requires a non-blank user name whenever a password is
 * present.
 */
using System;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// User name and password for a network location. A password set from a stored location stays
	/// encrypted (IsPasswordEncrypted) until the user types a new one.
	/// </summary>
	public class UCtrlNetCredentials : UserControl
	{
		private GroupBox m_gbCredentials;
		private Label m_lblUserName;
		private TextBox m_tbUserName;
		private Label m_lblPassword;
		private TextBox m_tbPassword;
		private bool m_bPasswordEncrypted;
		/// <summary>
		/// True only while SetPassword assigns the text. This tells the TextChanged handler that
		/// the change came from code and not from the user.
		/// </summary>
		private bool m_bSettingPassword;
		private VProAuto.IProtectorAuto m_Protector;

		public event EventHandler OnUsernameChanged;
		public event EventHandler OnUsernameLeave;
		public event EventHandler OnPasswordChanged;
		public event EventHandler OnPasswordLeave;

		public UCtrlNetCredentials()
		{
			InitializeComponent();
			m_gbCredentials.Text = StringTable.GetString("GBX_NETWORK_CREDENTIALS");
			m_lblUserName.Text = StringTable.GetString("LABEL_USER_NAME");
			m_lblPassword.Text = StringTable.GetString("LABEL_PASSWORD");
		}

		private void InitializeComponent()
		{
			this.m_gbCredentials = new System.Windows.Forms.GroupBox();
			this.m_lblUserName = new System.Windows.Forms.Label();
			this.m_tbUserName = new System.Windows.Forms.TextBox();
			this.m_lblPassword = new System.Windows.Forms.Label();
			this.m_tbPassword = new System.Windows.Forms.TextBox();
			this.m_gbCredentials.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_gbCredentials
			// 
			this.m_gbCredentials.Controls.Add(this.m_lblUserName);
			this.m_gbCredentials.Controls.Add(this.m_tbUserName);
			this.m_gbCredentials.Controls.Add(this.m_lblPassword);
			this.m_gbCredentials.Controls.Add(this.m_tbPassword);
			this.m_gbCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gbCredentials.Location = new System.Drawing.Point(0, 0);
			this.m_gbCredentials.Name = "m_gbCredentials";
			this.m_gbCredentials.Size = new System.Drawing.Size(350, 80);
			this.m_gbCredentials.TabIndex = 0;
			this.m_gbCredentials.TabStop = false;
			// 
			// m_lblUserName
			// 
			this.m_lblUserName.Location = new System.Drawing.Point(8, 22);
			this.m_lblUserName.Name = "m_lblUserName";
			this.m_lblUserName.Size = new System.Drawing.Size(110, 20);
			this.m_lblUserName.TabIndex = 0;
			// 
			// m_tbUserName
			// 
			this.m_tbUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_tbUserName.Location = new System.Drawing.Point(124, 19);
			this.m_tbUserName.Name = "m_tbUserName";
			this.m_tbUserName.Size = new System.Drawing.Size(218, 20);
			this.m_tbUserName.TabIndex = 1;
			this.m_tbUserName.TextChanged += new System.EventHandler(this.m_tbUserName_TextChanged);
			this.m_tbUserName.Leave += new System.EventHandler(this.m_tbUserName_Leave);
			// 
			// m_lblPassword
			// 
			this.m_lblPassword.Location = new System.Drawing.Point(8, 50);
			this.m_lblPassword.Name = "m_lblPassword";
			this.m_lblPassword.Size = new System.Drawing.Size(110, 20);
			this.m_lblPassword.TabIndex = 2;
			// 
			// m_tbPassword
			// 
			this.m_tbPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_tbPassword.Location = new System.Drawing.Point(124, 47);
			this.m_tbPassword.Name = "m_tbPassword";
			this.m_tbPassword.PasswordChar = '*';
			this.m_tbPassword.Size = new System.Drawing.Size(218, 20);
			this.m_tbPassword.TabIndex = 3;
			this.m_tbPassword.TextChanged += new System.EventHandler(this.m_tbPassword_TextChanged);
			this.m_tbPassword.Leave += new System.EventHandler(this.m_tbPassword_Leave);
			// 
			// UCtrlNetCredentials
			// 
			this.Controls.Add(this.m_gbCredentials);
			this.Name = "UCtrlNetCredentials";
			this.Size = new System.Drawing.Size(350, 80);
			this.m_gbCredentials.ResumeLayout(false);
			this.m_gbCredentials.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The engine the credentials are for.
		/// </summary>
		public VProAuto.IProtectorAuto Protector
		{
			get { return m_Protector; }
			set { m_Protector = value; }
		}

		public string GroupBoxText
		{
			get { return m_gbCredentials.Text; }
			set { m_gbCredentials.Text = value; }
		}

		public string UserName
		{
			get { return m_tbUserName.Text; }
			set { m_tbUserName.Text = value; }
		}

		/// <summary>
		/// The password as typed, or as stored (encrypted) when IsPasswordEncrypted.
		/// </summary>
		public string Password
		{
			get { return m_tbPassword.Text; }
			// A password set through this property counts as plain text.
			set { SetPassword(value, false); }
		}

		public void SetPassword(string password, bool bEncrypted)
		{
			// The guard is on only around the assignment, and the flag is stored afterwards. For
			// example, SetPassword(stored, true) fires TextChanged with the guard on, so nothing
			// resets the flag, and the flag then becomes true.
			m_bSettingPassword = true;
			// Null is shown as an empty box.
			m_tbPassword.Text = password ?? "";
			m_bSettingPassword = false;
			m_bPasswordEncrypted = bEncrypted;
		}

		public bool IsPasswordEncrypted()
		{
			return m_bPasswordEncrypted;
		}

		public void SetFocusOnUser()
		{
			m_tbUserName.Focus();
		}

		/// <summary>
		/// A password needs a user name: without one the user is told and false returned.
		/// </summary>
		public bool IsUserNameOK(string title)
		{
			// The user name is trimmed, so a name of only spaces counts as missing. The password
			// is not trimmed, so a one-space password still needs a name. An empty password passes
			// with or without a name.
			if (m_tbPassword.Text.Length > 0 && m_tbUserName.Text.Trim().Length == 0)
			{
				AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_USERNAME"), title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				SetFocusOnUser();
				return false;
			}
			return true;
		}

		private void m_tbUserName_TextChanged(object sender, EventArgs e)
		{
			// Raised only when there are subscribers. The sender is this control, not the inner
			// text box.
			if (OnUsernameChanged != null)
				OnUsernameChanged(this, e);
		}

		private void m_tbUserName_Leave(object sender, EventArgs e)
		{
			if (OnUsernameLeave != null)
				OnUsernameLeave(this, e);
		}

		private void m_tbPassword_TextChanged(object sender, EventArgs e)
		{
			// A typed password is plain text.
			if (!m_bSettingPassword)
				m_bPasswordEncrypted = false;
			if (OnPasswordChanged != null)
				OnPasswordChanged(this, e);
		}

		private void m_tbPassword_Leave(object sender, EventArgs e)
		{
			if (OnPasswordLeave != null)
				OnPasswordLeave(this, e);
		}
	}
}
