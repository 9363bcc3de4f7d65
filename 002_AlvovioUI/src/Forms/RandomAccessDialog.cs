using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI.Themes;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// A property-sheet dialog: a list of pages at the left, the selected page at the right,
	/// and OK, Cancel and Apply buttons. Pages report changes through NotifyDataChanged; Apply
	/// and OK apply every changed page and then the dialog's own Apply.
	/// </summary>
	public class RandomAccessDialog : PersistedSettingsForm
	{
		private ListView lvPages;
		private ColumnHeader chTitle;
		private Panel panelHeader;
		private Label lblHeaderTitle;
		private Label lblHeaderDescription;
		private Panel panelContent;
		private Panel panelButtons;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;

		private ArrayList pages = new ArrayList();
		private RandomAccessOrWizardBasePage currentPage = null;
		private bool selecting = false;

		public RandomAccessDialog()
		{
			InitializeComponent();
			if (Enterprise.TitleBarIcon != null)
			{
				this.Icon = Enterprise.TitleBarIcon;
			}
		}

		#region Properties

		[DefaultValue(true)]
		public bool ShowApplyButton
		{
			get { return btnApply.Visible; }
			set { btnApply.Visible = value; }
		}

		[DefaultValue(true)]
		public bool ShowCancelButton
		{
			get { return btnCancel.Visible; }
			set { btnCancel.Visible = value; }
		}

		/// <summary>
		/// The text of the button that applies the changes and closes the dialog.
		/// </summary>
		public string FinishButtonText
		{
			get { return btnOK.Text; }
			set { btnOK.Text = value; }
		}

		/// <summary>
		/// The narrowest the page area may get when the dialog is resized.
		/// </summary>
		public int ContentPanelMinWidth
		{
			get { return panelContent.MinimumSize.Width; }
			set
			{
				panelContent.MinimumSize = new Size(value, 0);
				this.MinimumSize = new Size(Math.Max(this.MinimumSize.Width, lvPages.Width + value + 16), this.MinimumSize.Height);
			}
		}

		#endregion

		#region Pages

		/// <summary>
		/// Adds a page after the ones already added; its title goes in the list under its group.
		/// </summary>
		public void AddPage(RandomAccessOrWizardBasePage page)
		{
			page.DlgParent = this;
			page.PageIndex = pages.Count;
			pages.Add(page);

			page.Visible = false;
			page.Dock = DockStyle.Fill;
			panelContent.Controls.Add(page);

			ListViewItem item = new ListViewItem(page.PageTitle.Length > 0 ? page.PageTitle : page.Text);
			item.Tag = page;
			if (page.PageGroup.Length > 0)
			{
				ListViewGroup group = lvPages.Groups[page.PageGroup];
				if (group == null)
				{
					group = lvPages.Groups.Add(page.PageGroup, page.PageGroup);
				}
				item.Group = group;
			}
			lvPages.Items.Add(item);
			page.ListViewIndex = item.Index;
		}

		/// <summary>
		/// Brings the page with the given name forward. The page on show is validated first
		/// when its ValidateOnPageExit is set; a page that fails keeps the dialog on it.
		/// </summary>
		public void ShowPage(string pageName)
		{
			RandomAccessOrWizardBasePage page = FindPage(pageName);
			if (page != null)
			{
				SelectPage(page);
			}
		}

		/// <summary>
		/// The page with the given name, or null.
		/// </summary>
		public RandomAccessOrWizardBasePage FindPage(string pageName)
		{
			foreach (RandomAccessOrWizardBasePage page in pages)
			{
				if (page.Name == pageName)
				{
					return page;
				}
			}
			return null;
		}

		/// <summary>
		/// Greys the named page out: its title in the list and its controls no longer take input.
		/// </summary>
		public void DisablePage(string pageName)
		{
			RandomAccessOrWizardBasePage page = FindPage(pageName);
			if (page != null)
			{
				page.PageEnabled = false;
				page.Enabled = false;
				if (page.ListViewIndex >= 0 && page.ListViewIndex < lvPages.Items.Count)
				{
					lvPages.Items[page.ListViewIndex].ForeColor = SystemColors.GrayText;
				}
			}
		}

		/// <summary>
		/// Marks the page as changed and enables Apply.
		/// </summary>
		public void NotifyDataChanged(RandomAccessOrWizardBasePage page)
		{
			page.Dirty = true;
			btnApply.Enabled = true;
		}

		/// <summary>
		/// The dialog's own part of applying, after every changed page has applied. Returning
		/// false keeps the dialog open.
		/// </summary>
		public virtual bool Apply()
		{
			return true;
		}

		private bool SelectPage(RandomAccessOrWizardBasePage page)
		{
			if (page == currentPage)
			{
				return true;
			}
			if (currentPage != null && currentPage.ValidateOnPageExit && !currentPage.ValidatePage())
			{
				SelectListItem(currentPage);
				return false;
			}
			RandomAccessOrWizardBasePage previous = currentPage;
			currentPage = page;

			panelHeader.Visible = page.ShowHeader;
			lblHeaderTitle.Text = page.HeaderTitle;
			lblHeaderDescription.Text = page.HeaderDescription;
			page.Enabled = page.PageEnabled;
			if (previous != null)
			{
				previous.Visible = false;
			}
			// Showing a page the first time loads it, and its Load may bring another page forward.
			page.Visible = true;
			if (currentPage != page)
			{
				return true;
			}
			SelectListItem(page);
			page.Activate();
			return true;
		}

		private void SelectListItem(RandomAccessOrWizardBasePage page)
		{
			selecting = true;
			try
			{
				if (page.ListViewIndex >= 0 && page.ListViewIndex < lvPages.Items.Count)
				{
					lvPages.Items[page.ListViewIndex].Selected = true;
					lvPages.Items[page.ListViewIndex].Focused = true;
				}
			}
			finally
			{
				selecting = false;
			}
		}

		/// <summary>
		/// Applies every changed page in order, then the dialog. A page that refuses is brought
		/// forward and stops the rest.
		/// </summary>
		private bool ApplyAll()
		{
			if (currentPage != null && currentPage.ValidateOnPageExit && !currentPage.ValidatePage())
			{
				return false;
			}
			foreach (RandomAccessOrWizardBasePage page in pages)
			{
				if (page.Dirty && !page.Apply())
				{
					SelectPage(page);
					return false;
				}
			}
			if (!Apply())
			{
				return false;
			}
			foreach (RandomAccessOrWizardBasePage page in pages)
			{
				page.Dirty = false;
			}
			btnApply.Enabled = false;
			return true;
		}

		#endregion

		#region Events

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (currentPage == null && pages.Count > 0)
			{
				SelectPage((RandomAccessOrWizardBasePage)pages[0]);
			}
		}

		private void lvPages_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (selecting || lvPages.SelectedItems.Count == 0)
			{
				return;
			}
			SelectPage((RandomAccessOrWizardBasePage)lvPages.SelectedItems[0].Tag);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (ApplyAll())
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			ApplyAll();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			foreach (RandomAccessOrWizardBasePage page in pages)
			{
				page.Cancel();
			}
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		#endregion

		private void InitializeComponent()
		{
			this.lvPages = new ListView();
			this.chTitle = new ColumnHeader();
			this.panelHeader = new Panel();
			this.lblHeaderTitle = new Label();
			this.lblHeaderDescription = new Label();
			this.panelContent = new Panel();
			this.panelButtons = new Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.panelHeader.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvPages
			// 
			this.lvPages.BackColor = Enterprise.RandomAccessDialog.PageListBoxBackgroundColor;
			this.lvPages.Columns.Add(this.chTitle);
			this.lvPages.Dock = DockStyle.Left;
			this.lvPages.Font = Enterprise.RandomAccessDialog.PageListFont;
			this.lvPages.ForeColor = Enterprise.RandomAccessDialog.PageListBoxTextColor;
			this.lvPages.FullRowSelect = true;
			this.lvPages.HeaderStyle = ColumnHeaderStyle.None;
			this.lvPages.HideSelection = false;
			this.lvPages.MultiSelect = false;
			this.lvPages.Name = "lvPages";
			this.lvPages.Size = new Size(170, 400);
			this.lvPages.TabIndex = 0;
			this.lvPages.View = View.Details;
			this.lvPages.SelectedIndexChanged += new EventHandler(this.lvPages_SelectedIndexChanged);
			// 
			// chTitle
			// 
			this.chTitle.Width = 160;
			// 
			// panelHeader
			// 
			this.panelHeader.BackColor = Enterprise.RandomAccessDialogPage.BackColor;
			this.panelHeader.Controls.Add(this.lblHeaderDescription);
			this.panelHeader.Controls.Add(this.lblHeaderTitle);
			this.panelHeader.Dock = DockStyle.Top;
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new Size(400, 52);
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Dock = DockStyle.Top;
			this.lblHeaderTitle.Font = Enterprise.GetEnterpriseFont(Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Bold);
			this.lblHeaderTitle.Name = "lblHeaderTitle";
			this.lblHeaderTitle.Size = new Size(400, 20);
			// 
			// lblHeaderDescription
			// 
			this.lblHeaderDescription.Dock = DockStyle.Fill;
			this.lblHeaderDescription.Name = "lblHeaderDescription";
			// 
			// panelContent
			// 
			this.panelContent.Dock = DockStyle.Fill;
			this.panelContent.Name = "panelContent";
			this.panelContent.TabIndex = 1;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnOK);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Controls.Add(this.btnApply);
			this.panelButtons.Dock = DockStyle.Bottom;
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new Size(592, 36);
			this.panelButtons.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnOK.Location = new Point(344, 6);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnCancel.Location = new Point(425, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnApply
			// 
			this.btnApply.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnApply.Enabled = false;
			this.btnApply.Location = new Point(506, 6);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new Size(75, 23);
			this.btnApply.TabIndex = 2;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new EventHandler(this.btnApply_Click);
			// 
			// RandomAccessDialog
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new Size(592, 436);
			this.Controls.Add(this.panelContent);
			this.Controls.Add(this.panelHeader);
			this.Controls.Add(this.lvPages);
			this.Controls.Add(this.panelButtons);
			this.MinimizeBox = false;
			this.Name = "RandomAccessDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.panelHeader.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
