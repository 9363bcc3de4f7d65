/*
 * Collects a user name and a password, validated on OK. A caller can preload either field through
 * sUsername and sPassword and set RequirePassword before showing the dialog, then read the values
 * once ShowDialog returns OK. The OK button has no DialogResult of its own. Its click handler
 * closes the dialog only when the input passes, and otherwise shows an alert and moves focus to
 * the field to fix.
 */
using System;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Asks for the user name and password of a network location or a remote computer. The
	/// caller reads them from sUsername and sPassword after OK; a password is required only when
	/// RequirePassword is set.
	/// </summary>
	public class DlgNetworkCredentials : BaseDialog
	{
		private VProAuto.IProtectorAuto m_Protector;
		/// <summary>
		/// Defaults to false, so an empty password is accepted unless the caller sets
		/// RequirePassword.
		/// </summary>
		private bool m_bRequirePassword = false;

		private System.ComponentModel.IContainer components = null;
		private Label m_lDescription;
		private Label m_lUserName;
		private TextBox m_tbUserName;
		private Label m_lPassword;
		private TextBox m_tbPassword;
		private SymButton m_btnOK;
		private SymButton m_btnCancel;

		public DlgNetworkCredentials(VProAuto.IProtectorAuto protector)
		{
			m_Protector = protector;
			InitializeComponent();
			LoadStrings();
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = StringTable.GetString("UIM_TITLE_ENTER_CREDENTIALS");
			m_lDescription.Text = StringTable.GetString("LABEL_CREDENTIALS_DESCRIPTION");
			m_lUserName.Text = StringTable.GetString("LABEL_USER_NAME_N");
			m_lPassword.Text = StringTable.GetString("LABEL_PASSWORD_W");
			m_btnOK.Text = StringTable.GetString("BUTTON_OK");
			m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

			ButtonAligner aligner = new ButtonAligner();
			aligner.AddControl(m_btnOK);
			aligner.AddControl(m_btnCancel);
			aligner.Layout();
		}

		/// <summary>
		/// The user name, as domain\user or user.
		/// </summary>
		public string sUsername
		{
			// Trimmed on read, so a name made only of spaces counts as empty in the OK check.
			get { return m_tbUserName.Text.Trim(); }
			set { m_tbUserName.Text = value; }
		}

		/// <summary>
		/// The password as typed.
		/// </summary>
		public string sPassword
		{
			// Not trimmed, so leading and trailing spaces stay part of the password.
			get { return m_tbPassword.Text; }
			set { m_tbPassword.Text = value; }
		}

		public bool RequirePassword
		{
			get { return m_bRequirePassword; }
			set { m_bRequirePassword = value; }
		}

		/// <summary>
		/// A user name is always required, a password only when RequirePassword is set; the
		/// dialog stays open until they are given.
		/// </summary>
		private void m_btnOK_Click(object sender, EventArgs e)
		{
			if (sUsername.Length == 0)
			{
				AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_USERNAME"), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				m_tbUserName.Focus();
				return;
			}
			// A password made only of spaces has a nonzero length and passes this check.
			if (m_bRequirePassword && sPassword.Length == 0)
			{
				AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_PASSWORD"), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				m_tbPassword.Focus();
				return;
			}
			// Setting DialogResult is what ShowDialog returns to the caller. Close then ends the
			// modal loop.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void m_btnCancel_Click(object sender, EventArgs e)
		{
			// Reached from the button. Escape also cancels, since this button is the form's
			// CancelButton.
			DialogResult = DialogResult.Cancel;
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
			this.m_lUserName = new Label();
			this.m_tbUserName = new TextBox();
			this.m_lPassword = new Label();
			this.m_tbPassword = new TextBox();
			this.m_btnOK = new SymButton();
			this.m_btnCancel = new SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnOK);
			this.BaseButtonBar.Controls.Add(this.m_btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 130);
			this.BaseButtonBar.Size = new System.Drawing.Size(360, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lDescription);
			this.ContentArea.Controls.Add(this.m_lUserName);
			this.ContentArea.Controls.Add(this.m_tbUserName);
			this.ContentArea.Controls.Add(this.m_lPassword);
			this.ContentArea.Controls.Add(this.m_tbPassword);
			this.ContentArea.Size = new System.Drawing.Size(360, 130);
			// 
			// m_lDescription
			// 
			this.m_lDescription.Location = new System.Drawing.Point(10, 8);
			this.m_lDescription.Name = "m_lDescription";
			this.m_lDescription.Size = new System.Drawing.Size(340, 40);
			this.m_lDescription.TabIndex = 0;
			this.m_lDescription.Text = "*Type the user name and password to use.";
			// 
			// m_lUserName
			// 
			this.m_lUserName.AutoSize = true;
			this.m_lUserName.Location = new System.Drawing.Point(10, 59);
			this.m_lUserName.Name = "m_lUserName";
			this.m_lUserName.Size = new System.Drawing.Size(61, 13);
			this.m_lUserName.TabIndex = 1;
			this.m_lUserName.Text = "*User name:";
			// 
			// m_tbUserName
			// 
			this.m_tbUserName.Location = new System.Drawing.Point(110, 56);
			this.m_tbUserName.Name = "m_tbUserName";
			this.m_tbUserName.Size = new System.Drawing.Size(240, 20);
			this.m_tbUserName.TabIndex = 2;
			// 
			// m_lPassword
			// 
			this.m_lPassword.AutoSize = true;
			this.m_lPassword.Location = new System.Drawing.Point(10, 93);
			this.m_lPassword.Name = "m_lPassword";
			this.m_lPassword.Size = new System.Drawing.Size(57, 13);
			this.m_lPassword.TabIndex = 3;
			this.m_lPassword.Text = "*Password:";
			// 
			// m_tbPassword
			// 
			this.m_tbPassword.Location = new System.Drawing.Point(110, 90);
			this.m_tbPassword.Name = "m_tbPassword";
			this.m_tbPassword.Size = new System.Drawing.Size(240, 20);
			this.m_tbPassword.TabIndex = 4;
			this.m_tbPassword.UseSystemPasswordChar = true;
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
			this.m_btnOK.AutoSize = true;
			this.m_btnOK.Location = new System.Drawing.Point(184, 10);
			this.m_btnOK.Margin = new Padding(3, 2, 3, 2);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 24);
			this.m_btnOK.TabIndex = 0;
			this.m_btnOK.Text = "*OK";
			this.m_btnOK.UseVisualStyleBackColor = false;
			this.m_btnOK.Click += new EventHandler(this.m_btnOK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
			this.m_btnCancel.AutoSize = true;
			this.m_btnCancel.DialogResult = DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(270, 10);
			this.m_btnCancel.Margin = new Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 24);
			this.m_btnCancel.TabIndex = 1;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
			// 
			// DlgNetworkCredentials
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 170);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgNetworkCredentials";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "*Network Credentials";
			this.BaseButtonBar.ResumeLayout(false);
			this.BaseButtonBar.PerformLayout();
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
