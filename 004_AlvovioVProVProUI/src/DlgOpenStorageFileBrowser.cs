/*
 * Builds an open-storage image location from the plugin, server, storage unit, file name and
 * network credentials the user enters. On Load the plugin list is filled from the connection. If
 * the location passed in is an IOstLocation, its plugin, server, storage unit, user and encrypted
 * password prefill the fields. On OK, the plugin, server and file name must be given, and the file
 * name must match the filter. Then a copy of the passed location, or of
 * ProtectorUtils.s_OstLocTemplate, is filled in and kept as ImageLocation. A failure while
 * building it shows an error and keeps the dialog open.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using System.Collections.Generic;
using System.IO;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Picks a recovery point file on open storage: the plugin, the server, the logical storage
	/// unit, the file name and the credentials. ImageLocation is the open storage location of the
	/// file after OK; the file must match the filter handed in.
	/// </summary>
	public class DlgOpenStorageFileBrowser : BaseDialog
	{
		private VProConnection m_Connection;
		private IImageLocation m_loc;
		private List<IImageLocation> m_lDest;
		private string m_sFilter;
		private IImageLocation m_ImageLocation = null;
		private System.ComponentModel.IContainer components = null;
		private Label m_lPlugin;
		private ComboBox m_cbxPlugin;
		private Label m_lServer;
		private TextBox m_tbServer;
		private Label m_lLsu;
		private TextBox m_tbLsu;
		private Label m_lFile;
		private TextBox m_tbFile;
		private UCtrlNetCredentials m_netCredentials;
		private SymButton m_btnOK;
		private SymButton m_btnCancel;

		public DlgOpenStorageFileBrowser(VProConnection conn, IImageLocation loc, List<IImageLocation> lDest, string sFilter)
		{
			m_Connection = conn;
			m_loc = loc;
			m_lDest = lDest;
			m_sFilter = sFilter;
			InitializeComponent();
			// Set after InitializeComponent, which creates the credentials control.
			m_netCredentials.Protector = m_Connection.Protector;
			LoadStrings();
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = StringTable.GetString("TITLE_BROWSE_OPEN_STORAGE_FILE");
			m_lPlugin.Text = StringTable.GetString("LABEL_OPEN_STORAGE_PLUGIN");
			m_lServer.Text = StringTable.GetString("LABEL_SERVERNAME");
			m_lLsu.Text = StringTable.GetString("LABEL_LOGICAL_STORAGE_UNIT");
			m_lFile.Text = StringTable.GetString("LABEL_RP_FILENAME");
			m_btnOK.Text = StringTable.GetString("BUTTON_OK");
			m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

			ButtonAligner aligner = new ButtonAligner();
			aligner.AddControl(m_btnOK);
			aligner.AddControl(m_btnCancel);
			aligner.Layout();
		}

		/// <summary>
		/// The chosen file as an open storage location; null until OK.
		/// </summary>
		public IImageLocation ImageLocation
		{
			get { return m_ImageLocation; }
		}

		private void DlgOpenStorageFileBrowser_Load(object sender, EventArgs e)
		{
			// Any failure while prefilling is logged and swallowed. The form stays open with
			// whatever fields were filled before the error.
			try
			{
				IOstLocation ost = m_loc as IOstLocation;
				// The stored plugin name is passed for preselection, or null when the location is
				// not open storage.
				VProUtils.PopulatePluginCombobox(m_cbxPlugin, m_Connection, (ost != null) ? ost.OstPluginName : null);
				if (ost != null)
				{
					m_tbServer.Text = ost.ServerName;
					m_tbLsu.Text = ost.LSU;
					m_netCredentials.UserName = ost.NetworkUser;
					m_netCredentials.SetPassword(ost.EncryptedPassword, true);
				}
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo(ex, "DlgOpenStorageFileBrowser.DlgOpenStorageFileBrowser_Load");
			}
		}

		/// <summary>
		/// The file name must match one of the filter's patterns; "*.*" matches every file.
		/// </summary>
		private bool MatchesFilter(string sFile)
		{
			// With no filter, every file name is accepted.
			if (String.IsNullOrEmpty(m_sFilter))
				return true;
			// The filter has the form description|patterns|description|patterns, so patterns sit
			// at the odd indexes. Example: "Images (*.img)|*.img;*.bak" yields "*.img" and
			// "*.bak", and "backup.IMG" matches because its extension is lowered to ".img".
			string[] parts = m_sFilter.Split('|');
			// A name without an extension gives "", so it matches only "*" or "*.*".
			string sExt = Path.GetExtension(sFile).ToLowerInvariant();
			// A filter with no '|' has a single part, the loop never runs, and every name is
			// rejected.
			for (int i = 1; i < parts.Length; i += 2)
			{
				foreach (string pattern in parts[i].Split(';'))
				{
					string p = pattern.Trim().ToLowerInvariant();
					if (p == "*.*" || p == "*" || p == "*" + sExt)
						return true;
				}
			}
			return false;
		}

		private void m_btnOK_Click(object sender, EventArgs e)
		{
			string sFile = m_tbFile.Text.Trim();
			// The plugin list is a DropDownList, so its text is empty when nothing is picked. The
			// storage unit is not required.
			if (m_cbxPlugin.Text.Length == 0 || m_tbServer.Text.Trim().Length == 0 || sFile.Length == 0)
			{
				AlertDialog.ShowError(Text, StringTable.GetString("ERR_MUST_ENTER_SERVER"), this);
				return;
			}
			if (!MatchesFilter(sFile))
			{
				AlertDialog.Show(this, StringTable.GetString("ERR_NOT_IMAGE_FILE"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			try
			{
				// The casts throw if the object is not an IOstLocation. That exception is caught
				// below and shown as a location-properties error.
				IOstLocation ost = (m_loc is IOstLocation) ? (IOstLocation)m_loc.Copy() : (IOstLocation)ProtectorUtils.s_OstLocTemplate.Copy();
				ost.OstPluginName = m_cbxPlugin.Text;
				ost.ServerName = m_tbServer.Text.Trim();
				ost.LSU = m_tbLsu.Text.Trim();
				IFolderLocation folder = (IFolderLocation)ost;
				// Example: "backup.img" gives FileSpec "backup" and Extension ".img", with the dot
				// kept.
				folder.FileSpec = Path.GetFileNameWithoutExtension(sFile);
				folder.Extension = Path.GetExtension(sFile);
				ost.NetworkUser = m_netCredentials.UserName;
				// The credentials control reports whether its password is still in encrypted form,
				// and that decides which property receives it.
				if (m_netCredentials.IsPasswordEncrypted())
					ost.EncryptedPassword = m_netCredentials.Password;
				else
					ost.NetworkPassword = m_netCredentials.Password;
				// The "as" cast leaves ImageLocation null if the object is not an IImageLocation,
				// and the dialog still closes with OK.
				m_ImageLocation = ost as IImageLocation;
			}
			catch (Exception ex)
			{
				Result res = new Result("ERR_LOCATION_PROPERTIES");
				VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);
				return;
			}
			// Reached only when the location was built without an exception.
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
			this.m_lPlugin = new Label();
			this.m_cbxPlugin = new ComboBox();
			this.m_lServer = new Label();
			this.m_tbServer = new TextBox();
			this.m_lLsu = new Label();
			this.m_tbLsu = new TextBox();
			this.m_lFile = new Label();
			this.m_tbFile = new TextBox();
			this.m_netCredentials = new UCtrlNetCredentials();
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
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 230);
			this.BaseButtonBar.Size = new System.Drawing.Size(400, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lPlugin);
			this.ContentArea.Controls.Add(this.m_cbxPlugin);
			this.ContentArea.Controls.Add(this.m_lServer);
			this.ContentArea.Controls.Add(this.m_tbServer);
			this.ContentArea.Controls.Add(this.m_lLsu);
			this.ContentArea.Controls.Add(this.m_tbLsu);
			this.ContentArea.Controls.Add(this.m_lFile);
			this.ContentArea.Controls.Add(this.m_tbFile);
			this.ContentArea.Controls.Add(this.m_netCredentials);
			this.ContentArea.Size = new System.Drawing.Size(400, 230);
			// 
			// m_lPlugin
			// 
			this.m_lPlugin.Name = "m_lPlugin";
			this.m_lPlugin.TabIndex = 0;
			this.m_lPlugin.AutoSize = true;
			this.m_lPlugin.Location = new System.Drawing.Point(10, 13);
			this.m_lPlugin.Text = "*Plugin:";
			// 
			// m_cbxPlugin
			// 
			this.m_cbxPlugin.Name = "m_cbxPlugin";
			this.m_cbxPlugin.TabIndex = 1;
			this.m_cbxPlugin.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_cbxPlugin.Location = new System.Drawing.Point(140, 10);
			this.m_cbxPlugin.Size = new System.Drawing.Size(250, 21);
			// 
			// m_lServer
			// 
			this.m_lServer.Name = "m_lServer";
			this.m_lServer.TabIndex = 2;
			this.m_lServer.AutoSize = true;
			this.m_lServer.Location = new System.Drawing.Point(10, 43);
			this.m_lServer.Text = "*Server:";
			// 
			// m_tbServer
			// 
			this.m_tbServer.Name = "m_tbServer";
			this.m_tbServer.TabIndex = 3;
			this.m_tbServer.Location = new System.Drawing.Point(140, 40);
			this.m_tbServer.Size = new System.Drawing.Size(250, 20);
			// 
			// m_lLsu
			// 
			this.m_lLsu.Name = "m_lLsu";
			this.m_lLsu.TabIndex = 4;
			this.m_lLsu.AutoSize = true;
			this.m_lLsu.Location = new System.Drawing.Point(10, 73);
			this.m_lLsu.Text = "*Storage unit:";
			// 
			// m_tbLsu
			// 
			this.m_tbLsu.Name = "m_tbLsu";
			this.m_tbLsu.TabIndex = 5;
			this.m_tbLsu.Location = new System.Drawing.Point(140, 70);
			this.m_tbLsu.Size = new System.Drawing.Size(250, 20);
			// 
			// m_lFile
			// 
			this.m_lFile.Name = "m_lFile";
			this.m_lFile.TabIndex = 6;
			this.m_lFile.AutoSize = true;
			this.m_lFile.Location = new System.Drawing.Point(10, 103);
			this.m_lFile.Text = "*File name:";
			// 
			// m_tbFile
			// 
			this.m_tbFile.Name = "m_tbFile";
			this.m_tbFile.TabIndex = 7;
			this.m_tbFile.Location = new System.Drawing.Point(140, 100);
			this.m_tbFile.Size = new System.Drawing.Size(250, 20);
			// 
			// m_netCredentials
			// 
			this.m_netCredentials.Name = "m_netCredentials";
			this.m_netCredentials.TabIndex = 8;
			this.m_netCredentials.Location = new System.Drawing.Point(10, 130);
			this.m_netCredentials.Size = new System.Drawing.Size(380, 92);
			this.m_netCredentials.UserName = "";
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
			this.m_btnOK.AutoSize = true;
			this.m_btnOK.Location = new System.Drawing.Point(218, 10);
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
			this.m_btnCancel.Location = new System.Drawing.Point(304, 10);
			this.m_btnCancel.Margin = new Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 24);
			this.m_btnCancel.TabIndex = 1;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			// 
			// DlgOpenStorageFileBrowser
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(400, 270);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgOpenStorageFileBrowser";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "*Browse Open Storage";
			this.CancelButton = this.m_btnCancel;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Load += new EventHandler(this.DlgOpenStorageFileBrowser_Load);
			this.BaseButtonBar.ResumeLayout(false);
			this.BaseButtonBar.PerformLayout();
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
