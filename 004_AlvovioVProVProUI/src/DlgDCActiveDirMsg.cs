/*
 * Shows a fixed message built from two string-table entries and, only when the directory lookup
 * finds an old domain controller, a link that opens the backup instructions in a modal dialog.
 * That lookup runs in the constructor, on the UI thread, so a slow directory delays the dialog.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using System.DirectoryServices;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Tells that this computer is a domain controller, so its Active Directory drives must be
	/// backed up together. Where the domain still has controllers older than Windows Server 2003,
	/// it links to the instructions for backing those up.
	/// </summary>
	public class DlgDCActiveDirMsg : BaseDialog
	{
		private VProConnection m_Connection;
		private System.ComponentModel.IContainer components = null;
		private Label m_lMessage;
		private LinkLabel m_llNTBackup;
		private SymButton m_btnOK;

		public DlgDCActiveDirMsg(VProConnection vProConn)
		{
			m_Connection = vProConn;
			InitializeComponent();
			LoadStrings();
			// The property below is evaluated once here; the link's visibility does not change
			// while the dialog is open.
			m_llNTBackup.Visible = DCsEarlierThan2003ServerExist;
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = StringTable.GetString("STR_ACTIVE_DIRECTORY_VOLUMES");
			// The two messages are separated by a blank line.
			m_lMessage.Text = StringTable.GetString("LABEL_COMPLETE_ACTIVE_DIRECTORY_BACKUP") + "\r\n\r\n"
				+ StringTable.GetString("LABEL_INCLUDE_ACTIVE_DIRECTORY_VOLUMES");
			m_llNTBackup.Text = StringTable.GetString("STR_NTBACKUPINSTRUCTIONS_TITLE");
			m_btnOK.Text = StringTable.GetString("BUTTON_OK");

			ButtonAligner aligner = new ButtonAligner();
			aligner.AddControl(m_btnOK);
			aligner.Layout();
		}

		/// <summary>
		/// True when the directory of this computer's domain holds a domain controller running a
		/// system older than Windows Server 2003 (version 5.0); false without a directory.
		/// </summary>
		public static bool DCsEarlierThan2003ServerExist
		{
			get
			{
				// Checking first for a directory avoids any LDAP bind on a computer that has none.
				if (!ActiveDirectoryConfig.IsDsEnabled())
					return false;
				try
				{
					string sContext;
					// rootDSE yields the domain's default naming context, such as
					// "DC=example,DC=com", which becomes the base of the search.
					using (DirectoryEntry root = new DirectoryEntry("LDAP://rootDSE"))
					{
						sContext = (string)root.Properties["defaultNamingContext"].Value;
					}
					ArrayList alFound = new ArrayList();
					ArrayList alOthers = null;
					new ActiveDirectoryConfig().Search(sContext, "ldap/*", null, "5.0*", null, ref alFound, ref alOthers);
					return alFound.Count > 0;
				}
				catch (Exception ex)
				{
					// Any failure, such as an unreachable directory, is logged and counts as
					// false, which hides the link.
					ProtectorUtils.OutputDebugInfo(ex, "DlgDCActiveDirMsg.DCsEarlierThan2003ServerExist");
					return false;
				}
			}
		}

		private void m_llNTBackup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			DlgNTBackupInfo dlg = new DlgNTBackupInfo();
			dlg.ShowDialog(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// OK is both the accept and the cancel button, so Enter and Escape both close the dialog
		/// with OK.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lMessage = new Label();
			this.m_llNTBackup = new LinkLabel();
			this.m_btnOK = new SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnOK);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 150);
			this.BaseButtonBar.Size = new System.Drawing.Size(420, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lMessage);
			this.ContentArea.Controls.Add(this.m_llNTBackup);
			this.ContentArea.Size = new System.Drawing.Size(420, 150);
			// 
			// m_lMessage
			// 
			this.m_lMessage.Name = "m_lMessage";
			this.m_lMessage.TabIndex = 0;
			this.m_lMessage.Location = new System.Drawing.Point(10, 10);
			this.m_lMessage.Size = new System.Drawing.Size(400, 110);
			this.m_lMessage.Text = "*Back up all Active Directory drives together.";
			// 
			// m_llNTBackup
			// 
			this.m_llNTBackup.Name = "m_llNTBackup";
			this.m_llNTBackup.TabIndex = 1;
			this.m_llNTBackup.AutoSize = true;
			this.m_llNTBackup.Location = new System.Drawing.Point(10, 126);
			this.m_llNTBackup.LinkClicked += new LinkLabelLinkClickedEventHandler(this.m_llNTBackup_LinkClicked);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
			this.m_btnOK.AutoSize = true;
			this.m_btnOK.DialogResult = DialogResult.OK;
			this.m_btnOK.Location = new System.Drawing.Point(324, 10);
			this.m_btnOK.Margin = new Padding(3, 2, 3, 2);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 24);
			this.m_btnOK.TabIndex = 0;
			this.m_btnOK.Text = "*OK";
			this.m_btnOK.UseVisualStyleBackColor = false;
			// 
			// DlgDCActiveDirMsg
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(420, 190);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgDCActiveDirMsg";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "*Active Directory Drives";
			this.AcceptButton = this.m_btnOK;
			this.CancelButton = this.m_btnOK;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.BaseButtonBar.ResumeLayout(false);
			this.BaseButtonBar.PerformLayout();
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
