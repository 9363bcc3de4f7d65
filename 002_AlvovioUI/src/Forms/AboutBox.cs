/*
 * Builds a fixed-layout dialog in InitializeComponent and exposes its controls and texts through
 * properties for the caller to fill. The caller adds module rows to the list, each tagged with a
 * ModuleInfo; SelectedModule reads the first selected row's tag and is shared by the details text,
 * the licence button and the update event. Clicks on the logo or the Purchase and Support buttons
 * go through OpenUrl to the shell, and Copy Info puts the window title and one line per row on the
 * clipboard. OK is both the accept and the cancel button.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Alvovio.UI.Themes;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// The About box: the product's logo, name and copyright, a list of the installed modules
	/// (each item's Tag a ModuleInfo, whose details show below the list when selected), and
	/// buttons for the licence agreement, an update check (RequestLiveUpdateEvent), copying the
	/// module information, support (SupportURL) and purchase (ProductUrl).
	/// </summary>
	public class AboutBox : PersistedSettingsForm
	{
		public delegate void AboutEventHandler(object sender, AboutEventArgs e);

		public event AboutEventHandler RequestLiveUpdateEvent;

		private PictureBox pbProductLogo;
		private PictureBox pbProductNameImage;
		private Label lblProductName;
		private Label lblCopyright;
		private ListView lvModules;
		private TextBox tbModuleDetails;
		private System.Windows.Forms.Button btnLicAgreement;
		private System.Windows.Forms.Button btnLiveUpdate;
		private System.Windows.Forms.Button btnCopyInfo;
		private System.Windows.Forms.Button btnSupport;
		private System.Windows.Forms.Button btnPurchase;
		private System.Windows.Forms.Button btnOK;

		private string productUrl = "";
		private string supportUrl = "";
		private Image productIcon = null;

		public AboutBox()
		{
			InitializeComponent();
			if (Enterprise.TitleBarIcon != null)
			{
				this.Icon = Enterprise.TitleBarIcon;
			}
		}

		#region Properties

		public ListView AboutBoxListView
		{
			get { return lvModules; }
		}

		public System.Windows.Forms.Button AboutBoxLicAgreementButton
		{
			get { return btnLicAgreement; }
		}

		public System.Windows.Forms.Button AboutBoxLiveUpdateButton
		{
			get { return btnLiveUpdate; }
		}

		public System.Windows.Forms.Button AboutBoxCopyInfoButton
		{
			get { return btnCopyInfo; }
		}

		public System.Windows.Forms.Button AboutBoxSupportButton
		{
			get { return btnSupport; }
		}

		public System.Windows.Forms.Button AboutBoxPurchaseButton
		{
			get { return btnPurchase; }
		}

		public string CopyrightString
		{
			get { return lblCopyright.Text; }
			set { lblCopyright.Text = value; }
		}

		public Image ProductLogo
		{
			get { return pbProductLogo.Image; }
			set { pbProductLogo.Image = value; }
		}

		/// <summary>
		/// Image of the product's name; replaces ProductNameText when set.
		/// </summary>
		public Image ProductNameImage
		{
			get { return pbProductNameImage.Image; }
			set
			{
				pbProductNameImage.Image = value;
				// The image and the name label sit at the same spot, so exactly one of them is
				// visible.
				pbProductNameImage.Visible = value != null;
				lblProductName.Visible = value == null;
			}
		}

		public string ProductNameText
		{
			get { return lblProductName.Text; }
			set { lblProductName.Text = value; }
		}

		/// <summary>
		/// Image of the product that goes in the module list's small image list.
		/// </summary>
		public Image ProductIcon
		{
			get { return productIcon; }
			set
			{
				productIcon = value;
				// A null icon leaves any image list set earlier in place; each non-null one gets a
				// new 16 by 16 list holding just that image, at index 0.
				if (value != null)
				{
					ImageList images = new ImageList();
					images.ImageSize = new Size(16, 16);
					images.Images.Add(value);
					lvModules.SmallImageList = images;
				}
			}
		}

		/// <summary>
		/// The product's web page, opened by the Purchase button and by a click on the logo.
		/// </summary>
		public string ProductUrl
		{
			get { return productUrl; }
			set { productUrl = value; }
		}

		public string SupportURL
		{
			get { return supportUrl; }
			set { supportUrl = value; }
		}

		#endregion

		#region Events

		private ModuleInfo SelectedModule
		{
			get
			{
				if (lvModules.SelectedItems.Count > 0)
				{
					// Rows whose Tag is not a ModuleInfo give null here, as does an empty
					// selection.
					return lvModules.SelectedItems[0].Tag as ModuleInfo;
				}
				return null;
			}
		}

		private void lvModules_SelectedIndexChanged(object sender, EventArgs e)
		{
			ModuleInfo mi = SelectedModule;
			if (mi == null)
			{
				tbModuleDetails.Text = "";
				return;
			}
			StringBuilder sb = new StringBuilder();
			sb.Append(mi.Name).Append(" ").Append(mi.Version).Append(Environment.NewLine);
			sb.Append(mi.LicensedToCompany).Append(Environment.NewLine);
			// The install date is shown in local time as a long date.
			sb.Append(mi.ModuleInstallDate.ToLocalTime().ToLongDateString()).Append(Environment.NewLine);
			sb.Append(mi.ModuleInstallPath).Append(Environment.NewLine);
			if (mi.ShowLicense)
			{
				sb.Append(mi.LicenseInfo).Append(Environment.NewLine);
			}
			if (mi.ManagementSystem != null)
			{
				sb.Append(mi.ManagementSystem).Append(Environment.NewLine);
			}
			tbModuleDetails.Text = sb.ToString();
		}

		private void OpenUrl(string url)
		{
			// Null or empty addresses do nothing, so an unset ProductUrl or SupportURL leaves its
			// button inert.
			if (url == null || url.Length == 0)
			{
				return;
			}
			try
			{
				// Process.Start hands the address to the shell; any failure to start is ignored
				// without a message.
				Process.Start(url);
			}
			catch (Exception)
			{
			}
		}

		protected void OnClickSupportButton(object sender, EventArgs e)
		{
			OpenUrl(supportUrl);
		}

		private void OnClickPurchaseButton(object sender, EventArgs e)
		{
			OpenUrl(productUrl);
		}

		private void OnClickLiveUpdateButton(object sender, EventArgs e)
		{
			if (RequestLiveUpdateEvent != null)
			{
				// Raised only when something has subscribed; the event args carry the selected
				// module, or null when nothing is selected.
				RequestLiveUpdateEvent(this, new AboutEventArgs(SelectedModule));
			}
		}

		private void OnClickCopyInfoButton(object sender, EventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(this.Text).Append(Environment.NewLine);
			foreach (ListViewItem item in lvModules.Items)
			{
				ModuleInfo mi = item.Tag as ModuleInfo;
				// Rows without a ModuleInfo tag contribute their own text instead.
				sb.Append(mi != null ? mi.ToString() : item.Text).Append(Environment.NewLine);
			}
			try
			{
				// A clipboard error is swallowed, so the button then does nothing visible.
				Clipboard.SetText(sb.ToString());
			}
			catch (Exception)
			{
			}
		}

		private void OnClickLicAgreementButton(object sender, EventArgs e)
		{
			ModuleInfo mi = SelectedModule;
			if (mi != null && mi.LicenseInfo != null)
			{
				// Nothing is shown when no row is selected or the module has no licence text.
				AlertDialog.Show(this, mi.LicenseInfo, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		#endregion

		/// <summary>
		/// Lays out a 692 by 416 client area; the list grows with the form in both directions, the
		/// details box widens and keeps to the bottom, and the button row stays at the bottom with
		/// OK anchored right.
		/// </summary>
		private void InitializeComponent()
		{
			this.pbProductLogo = new PictureBox();
			this.pbProductNameImage = new PictureBox();
			this.lblProductName = new Label();
			this.lblCopyright = new Label();
			this.lvModules = new ListView();
			this.tbModuleDetails = new TextBox();
			this.btnLicAgreement = new System.Windows.Forms.Button();
			this.btnLiveUpdate = new System.Windows.Forms.Button();
			this.btnCopyInfo = new System.Windows.Forms.Button();
			this.btnSupport = new System.Windows.Forms.Button();
			this.btnPurchase = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pbProductLogo
			// 
			this.pbProductLogo.Location = new Point(12, 12);
			this.pbProductLogo.Name = "pbProductLogo";
			this.pbProductLogo.Size = new Size(91, 91);
			this.pbProductLogo.SizeMode = PictureBoxSizeMode.Zoom;
			this.pbProductLogo.Click += new EventHandler(this.OnClickPurchaseButton);
			// 
			// pbProductNameImage
			// 
			this.pbProductNameImage.Location = new Point(115, 12);
			this.pbProductNameImage.Name = "pbProductNameImage";
			this.pbProductNameImage.Size = new Size(400, 40);
			this.pbProductNameImage.SizeMode = PictureBoxSizeMode.Zoom;
			this.pbProductNameImage.Visible = false;
			// 
			// lblProductName
			// 
			this.lblProductName.Font = Enterprise.GetEnterpriseFont(14F, FontStyle.Bold);
			this.lblProductName.Location = new Point(115, 12);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new Size(560, 40);
			// 
			// lblCopyright
			// 
			this.lblCopyright.Location = new Point(115, 60);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new Size(560, 40);
			// 
			// lvModules
			// 
			this.lvModules.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			this.lvModules.FullRowSelect = true;
			this.lvModules.HideSelection = false;
			this.lvModules.Location = new Point(12, 112);
			this.lvModules.MultiSelect = false;
			this.lvModules.Name = "lvModules";
			this.lvModules.Size = new Size(668, 160);
			this.lvModules.View = View.Details;
			this.lvModules.SelectedIndexChanged += new EventHandler(this.lvModules_SelectedIndexChanged);
			// 
			// tbModuleDetails
			// 
			this.tbModuleDetails.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			this.tbModuleDetails.Location = new Point(12, 280);
			this.tbModuleDetails.Multiline = true;
			this.tbModuleDetails.Name = "tbModuleDetails";
			this.tbModuleDetails.ReadOnly = true;
			this.tbModuleDetails.Size = new Size(668, 90);
			// 
			// buttons
			// 
			this.btnLicAgreement.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
			this.btnLicAgreement.Location = new Point(12, 380);
			this.btnLicAgreement.Name = "btnLicAgreement";
			this.btnLicAgreement.Size = new Size(100, 23);
			this.btnLicAgreement.Text = "License";
			this.btnLicAgreement.Click += new EventHandler(this.OnClickLicAgreementButton);
			this.btnLiveUpdate.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
			this.btnLiveUpdate.Location = new Point(118, 380);
			this.btnLiveUpdate.Name = "btnLiveUpdate";
			this.btnLiveUpdate.Size = new Size(100, 23);
			this.btnLiveUpdate.Text = "Update";
			this.btnLiveUpdate.Click += new EventHandler(this.OnClickLiveUpdateButton);
			this.btnCopyInfo.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
			this.btnCopyInfo.Location = new Point(224, 380);
			this.btnCopyInfo.Name = "btnCopyInfo";
			this.btnCopyInfo.Size = new Size(100, 23);
			this.btnCopyInfo.Text = "Copy Info";
			this.btnCopyInfo.Click += new EventHandler(this.OnClickCopyInfoButton);
			this.btnSupport.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
			this.btnSupport.AutoSize = true;
			this.btnSupport.AutoSizeMode = AutoSizeMode.GrowOnly;
			this.btnSupport.Location = new Point(330, 380);
			this.btnSupport.Name = "btnSupport";
			this.btnSupport.Size = new Size(100, 23);
			this.btnSupport.Text = "Support";
			this.btnSupport.Click += new EventHandler(this.OnClickSupportButton);
			this.btnPurchase.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
			this.btnPurchase.Location = new Point(436, 380);
			this.btnPurchase.Name = "btnPurchase";
			this.btnPurchase.Size = new Size(100, 23);
			this.btnPurchase.Text = "Purchase";
			this.btnPurchase.Click += new EventHandler(this.OnClickPurchaseButton);
			this.btnOK.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(605, 380);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			// 
			// AboutBox
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new Size(692, 416);
			this.Controls.Add(this.pbProductLogo);
			this.Controls.Add(this.pbProductNameImage);
			this.Controls.Add(this.lblProductName);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.lvModules);
			this.Controls.Add(this.tbModuleDetails);
			this.Controls.Add(this.btnLicAgreement);
			this.Controls.Add(this.btnLiveUpdate);
			this.Controls.Add(this.btnCopyInfo);
			this.Controls.Add(this.btnSupport);
			this.Controls.Add(this.btnPurchase);
			this.Controls.Add(this.btnOK);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
