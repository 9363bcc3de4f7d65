/*
 * Holds an array of pages inside panelPages and shows one at a time, with currentPage as the index
 * of the one on show. WizardPages and ReplacePage attach pages to the panel, and NextShownPage
 * finds the nearest page in a direction whose ShowPage is set. ShowWizardPage swaps page
 * visibility, reads the new page's header and then calls UpdatePageButtons. The button handlers
 * move or close only when the current page agrees. OnLoad shows the first shown page if none is on
 * show yet.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Alvovio.UI.Forms;
using Alvovio.UI.Themes;

namespace Alvovio.UI.Wizards
{
	/// <summary>
	/// A wizard form: it shows the pages of WizardPages one at a time, in order, skipping pages
	/// whose ShowPage is false. Back/Next/Finish/Cancel ask the current page first (Back, Next,
	/// Finish, Cancel, and ValidatePage when ValidateOnPageExit), and the page's button flags
	/// decide which buttons show and are enabled.
	/// </summary>
	public class ClassicWizard : PersistedSettingsForm
	{
		protected System.Windows.Forms.Button btnBack;
		protected System.Windows.Forms.Button btnNext;
		protected System.Windows.Forms.Button btnFinish;
		protected System.Windows.Forms.Button btnCancel;
		private Panel panelHeader;
		private Label lblHeaderTitle;
		private Label lblHeaderDescription;
		private PictureBox pbProductLogo;
		private Panel panelPages;
		private Panel panelButtons;
		private Label lblProgress;

		/// <summary>
		/// The setter turns null into an empty array, so this field is never null.
		/// </summary>
		private RandomAccessOrWizardBasePage[] wizardPages = new RandomAccessOrWizardBasePage[0];
		/// <summary>
		/// Index of the page on show. It is -1 before any page is shown, and any index outside the
		/// array makes CurrentPage null.
		/// </summary>
		private int currentPage = -1;
		private string productUrl = "";
		private bool showProgress = true;

		public ClassicWizard()
		{
			InitializeComponent();
			if (Enterprise.TitleBarIcon != null)
			{
				this.Icon = Enterprise.TitleBarIcon;
			}
		}

		#region Properties

		/// <summary>
		/// The wizard's pages in the order they are shown. Setting them makes this wizard their
		/// parent; once the wizard is showing, the first shown page is displayed again.
		/// </summary>
		[Browsable(false)]
		public RandomAccessOrWizardBasePage[] WizardPages
		{
			get { return wizardPages; }
			set
			{
				// The wizard keeps its own copy of the array, so later changes to the caller's
				// array don't reach it.
				RandomAccessOrWizardBasePage[] pages = new RandomAccessOrWizardBasePage[value == null ? 0 : value.Length];
				if (value != null)
				{
					Array.Copy(value, pages, value.Length);
				}
				// Pages missing from the new array are taken off the panel. Pages kept in it stay,
				// and AttachPage won't add them twice.
				foreach (RandomAccessOrWizardBasePage page in wizardPages)
				{
					if (page != null && Array.IndexOf(pages, page) < 0)
					{
						panelPages.Controls.Remove(page);
					}
				}
				wizardPages = pages;
				for (int i = 0; i < pages.Length; i++)
				{
					AttachPage(pages[i], i);
				}
				if (IsHandleCreated)
				{
					// Starts over from the first page whose ShowPage is true. If there is none,
					// ShowWizardPage gets -1 and only updates the buttons.
					currentPage = -1;
					ShowWizardPage(NextShownPage(-1, 1));
				}
			}
		}

		/// <summary>
		/// Location of the product logo shown in the header (a file path); empty for none.
		/// </summary>
		public string ProductUrl
		{
			get { return productUrl; }
			set
			{
				productUrl = (value == null) ? "" : value;
				try
				{
					// A missing path, an empty path, or a file that fails to load as an image all
					// leave the logo empty instead of throwing.
					pbProductLogo.Image = (productUrl.Length > 0 && File.Exists(productUrl)) ? Image.FromFile(productUrl) : null;
				}
				catch (Exception)
				{
					pbProductLogo.Image = null;
				}
			}
		}

		/// <summary>
		/// Whether the button bar tells which step of how many is on show.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowProgress
		{
			get { return showProgress; }
			set
			{
				showProgress = value;
				lblProgress.Visible = value;
			}
		}

		#endregion

		#region Page handling

		/// <summary>
		/// Puts page in place of the page at index pg.
		/// </summary>
		public void ReplacePage(int pg, RandomAccessOrWizardBasePage page)
		{
			// pg must be a valid index, or the array access throws. Passing a null page empties
			// the slot.
			RandomAccessOrWizardBasePage old = wizardPages[pg];
			if (old != null && old != page)
			{
				panelPages.Controls.Remove(old);
			}
			wizardPages[pg] = page;
			AttachPage(page, pg);
			if (pg == currentPage)
			{
				ShowWizardPage(pg);
			}
		}

		/// <summary>
		/// Leaves the named page out of the wizard's way from now on.
		/// </summary>
		public void SkipPage(string pageName)
		{
			foreach (RandomAccessOrWizardBasePage page in wizardPages)
			{
				if (page != null && page.Name == pageName)
				{
					page.ShowPage = false;
				}
			}
		}

		/// <summary>
		/// Shows and enables the buttons as the current page's flags say. Pages call it after
		/// changing their flags.
		/// </summary>
		public void UpdatePageButtons()
		{
			RandomAccessOrWizardBasePage page = CurrentPage;
			if (page == null)
			{
				btnBack.Enabled = false;
				btnNext.Enabled = false;
				btnFinish.Visible = false;
				return;
			}

			// Back and Next stay disabled when there is no earlier or later shown page, whatever
			// the page's flags say.
			bool hasPrevious = NextShownPage(currentPage, -1) >= 0;
			bool hasNext = NextShownPage(currentPage, 1) >= 0;

			btnBack.Enabled = page.EnableButtonBack && hasPrevious;
			btnFinish.Visible = page.ShowButtonFinish;
			// Finish and Next sit at the same spot, so Next is hidden whenever Finish shows.
			btnNext.Visible = page.ShowButtonNext && !page.ShowButtonFinish;
			btnNext.Enabled = page.EnableButtonNext && hasNext;
			btnCancel.Visible = page.ShowButtonCancel;
			this.AcceptButton = btnFinish.Visible ? btnFinish : btnNext;

			// step counts the shown pages up to and including the current one. For example, with
			// four pages and page 1 hidden, being on page 2 gives "2 / 3".
			int step = 0;
			int steps = 0;
			for (int i = 0; i < wizardPages.Length; i++)
			{
				if (wizardPages[i] != null && wizardPages[i].ShowPage)
				{
					steps++;
					if (i <= currentPage)
					{
						step++;
					}
				}
			}
			lblProgress.Text = step.ToString() + " / " + steps.ToString();
		}

		private RandomAccessOrWizardBasePage CurrentPage
		{
			get
			{
				if (currentPage < 0 || currentPage >= wizardPages.Length)
				{
					return null;
				}
				return wizardPages[currentPage];
			}
		}

		private void AttachPage(RandomAccessOrWizardBasePage page, int index)
		{
			if (page == null)
			{
				return;
			}
			page.WizParent = this;
			page.PageIndex = index;
			if (!panelPages.Controls.Contains(page))
			{
				page.Visible = false;
				page.Dock = DockStyle.Fill;
				panelPages.Controls.Add(page);
			}
		}

		/// <summary>
		/// The next page from index in direction step (1 or -1) whose ShowPage is true, or -1.
		/// </summary>
		private int NextShownPage(int index, int step)
		{
			// From index -1 with step 1 the search starts at page 0. Null slots count as not
			// shown.
			for (int i = index + step; i >= 0 && i < wizardPages.Length; i += step)
			{
				if (wizardPages[i] != null && wizardPages[i].ShowPage)
				{
					return i;
				}
			}
			return -1;
		}

		private void ShowWizardPage(int index)
		{
			if (index < 0 || index >= wizardPages.Length)
			{
				UpdatePageButtons();
				return;
			}
			RandomAccessOrWizardBasePage previous = CurrentPage;
			currentPage = index;
			RandomAccessOrWizardBasePage page = wizardPages[index];

			page.Visible = true;
			// Showing the same page again leaves it visible.
			if (previous != null && previous != page)
			{
				previous.Visible = false;
			}
			page.Activate();

			// Read after the page has loaded and activated, which is where pages set their header.
			panelHeader.Visible = page.ShowHeader;
			lblHeaderTitle.Text = page.HeaderTitle;
			lblHeaderDescription.Text = page.HeaderDescription;
			UpdatePageButtons();
		}

		#endregion

		#region Buttons

		private void btnBack_Click(object sender, EventArgs e)
		{
			RandomAccessOrWizardBasePage page = CurrentPage;
			// Back returning false keeps the wizard on the current page.
			if (page == null || !page.Back())
			{
				return;
			}
			int previous = NextShownPage(currentPage, -1);
			if (previous >= 0)
			{
				ShowWizardPage(previous);
			}
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			RandomAccessOrWizardBasePage page = CurrentPage;
			if (page == null)
			{
				return;
			}
			// A failed validation or a false from Next keeps the wizard on the current page.
			if (page.ValidateOnPageExit && !page.ValidatePage())
			{
				return;
			}
			if (!page.Next())
			{
				return;
			}
			// Looked up after Next, which may have changed which pages are shown.
			int next = NextShownPage(currentPage, 1);
			if (next >= 0)
			{
				ShowWizardPage(next);
			}
		}

		private void btnFinish_Click(object sender, EventArgs e)
		{
			RandomAccessOrWizardBasePage page = CurrentPage;
			// With no current page, Finish closes at once with OK.
			if (page != null)
			{
				if (page.ValidateOnPageExit && !page.ValidatePage())
				{
					return;
				}
				if (!page.Finish())
				{
					return;
				}
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			RandomAccessOrWizardBasePage page = CurrentPage;
			// Only a page whose Cancel returns false can keep the wizard open.
			if (page != null && !page.Cancel())
			{
				return;
			}
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Pages set before the form loaded are first shown here, because the WizardPages
			// setter only shows a page once the handle exists.
			if (currentPage < 0)
			{
				ShowWizardPage(NextShownPage(-1, 1));
			}
		}

		private void InitializeComponent()
		{
			this.panelHeader = new Panel();
			this.lblHeaderTitle = new Label();
			this.lblHeaderDescription = new Label();
			this.pbProductLogo = new PictureBox();
			this.panelPages = new Panel();
			this.panelButtons = new Panel();
			this.lblProgress = new Label();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnFinish = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panelHeader.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.BackColor = Enterprise.Wizards.BackColor;
			this.panelHeader.Controls.Add(this.lblHeaderTitle);
			this.panelHeader.Controls.Add(this.lblHeaderDescription);
			this.panelHeader.Controls.Add(this.pbProductLogo);
			this.panelHeader.Dock = DockStyle.Top;
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new Size(632, 60);
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.Font = Enterprise.GetEnterpriseFont(Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Bold);
			this.lblHeaderTitle.Location = new Point(12, 8);
			this.lblHeaderTitle.Name = "lblHeaderTitle";
			this.lblHeaderTitle.Size = new Size(540, 18);
			// 
			// lblHeaderDescription
			// 
			this.lblHeaderDescription.Location = new Point(24, 28);
			this.lblHeaderDescription.Name = "lblHeaderDescription";
			this.lblHeaderDescription.Size = new Size(528, 30);
			// 
			// pbProductLogo
			// 
			this.pbProductLogo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.pbProductLogo.Location = new Point(572, 4);
			this.pbProductLogo.Name = "pbProductLogo";
			this.pbProductLogo.Size = new Size(52, 52);
			this.pbProductLogo.SizeMode = PictureBoxSizeMode.Zoom;
			// 
			// panelPages
			// 
			this.panelPages.Dock = DockStyle.Fill;
			this.panelPages.Name = "panelPages";
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.lblProgress);
			this.panelButtons.Controls.Add(this.btnBack);
			this.panelButtons.Controls.Add(this.btnNext);
			this.panelButtons.Controls.Add(this.btnFinish);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Dock = DockStyle.Bottom;
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new Size(632, 30);
			// 
			// lblProgress
			// 
			this.lblProgress.Location = new Point(8, 7);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new Size(120, 16);
			// 
			// btnBack
			// 
			this.btnBack.Location = new Point(368, 2);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new Size(80, 23);
			this.btnBack.TabIndex = 1;
			this.btnBack.Text = "< Back";
			this.btnBack.Click += new EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new Point(448, 2);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new Size(80, 23);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "Next >";
			this.btnNext.Click += new EventHandler(this.btnNext_Click);
			// 
			// btnFinish
			// 
			this.btnFinish.Location = new Point(448, 2);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new Size(80, 23);
			this.btnFinish.TabIndex = 3;
			this.btnFinish.Text = "Finish";
			this.btnFinish.Visible = false;
			this.btnFinish.Click += new EventHandler(this.btnFinish_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new Point(540, 2);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(80, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// ClassicWizard
			// 
			this.BackColor = Enterprise.Wizards.BackColor;
			this.ClientSize = new Size(632, 480);
			this.Controls.Add(this.panelPages);
			this.Controls.Add(this.panelHeader);
			this.Controls.Add(this.panelButtons);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ClassicWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.panelHeader.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
