/*
 * Builds the pane from a header panel docked at the top, holding a bold label that fills it and
 * the drop-down button docked at its right, over a content panel that fills the rest. The button's
 * click handler hides or shows that content panel and sets the pane's height to match.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI.Themes;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// A pane of the console's home page: a header with the pane's title and a drop-down button,
	/// over a content panel. The button folds the content away and opens it again.
	/// </summary>
	public class HomePagePane : SymUserControl
	{
		protected Panel panelHeader;
		protected SymDropDownButton symDropDownButton;
		private Label lblHeader;
		private Panel contentPanel;
		private int expandedHeight = 0;

		public HomePagePane()
		{
			InitializeComponent();
		}

		[Category("Appearance")]
		public string HeaderText
		{
			get { return lblHeader.Text; }
			set { lblHeader.Text = value; }
		}

		[Browsable(false)]
		public Panel ContentPanel
		{
			get { return contentPanel; }
		}

		[Browsable(false)]
		public Panel PanelHeader
		{
			get { return panelHeader; }
		}

		private void symDropDownButton_Click(object sender, EventArgs e)
		{
			if (contentPanel.Visible)
			{
				// The height is saved before hiding so that reopening can restore it. When the
				// pane is docked its parent sets the height, so the height is changed only when
				// Dock is None.
				expandedHeight = this.Height;
				contentPanel.Visible = false;
				symDropDownButton.ArrowDirection = SymDropDownButton.Direction.Up;
				if (this.Dock == DockStyle.None)
				{
					this.Height = panelHeader.Height;
				}
			}
			else
			{
				contentPanel.Visible = true;
				symDropDownButton.ArrowDirection = SymDropDownButton.Direction.Down;
				if (this.Dock == DockStyle.None && expandedHeight > 0)
				{
					this.Height = expandedHeight;
				}
			}
		}

		private void InitializeComponent()
		{
			this.panelHeader = new Panel();
			this.lblHeader = new Label();
			this.symDropDownButton = new SymDropDownButton();
			this.contentPanel = new Panel();
			this.panelHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.BackColor = Enterprise.BaseDialog.ButtonBarBackgroundColor;
			this.panelHeader.Controls.Add(this.lblHeader);
			this.panelHeader.Controls.Add(this.symDropDownButton);
			this.panelHeader.Dock = DockStyle.Top;
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new Size(250, 26);
			// 
			// lblHeader
			// 
			this.lblHeader.Dock = DockStyle.Fill;
			this.lblHeader.Font = Enterprise.GetEnterpriseFont(9F, FontStyle.Bold);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// symDropDownButton
			// 
			this.symDropDownButton.Dock = DockStyle.Right;
			this.symDropDownButton.Name = "symDropDownButton";
			this.symDropDownButton.Size = new Size(15, 26);
			this.symDropDownButton.Click += new EventHandler(this.symDropDownButton_Click);
			// 
			// contentPanel
			// 
			this.contentPanel.BackColor = Color.White;
			this.contentPanel.Dock = DockStyle.Fill;
			this.contentPanel.Name = "ContentPanel";
			// 
			// HomePagePane
			// 
			this.Controls.Add(this.contentPanel);
			this.Controls.Add(this.panelHeader);
			this.Name = "HomePagePane";
			this.Size = new Size(250, 100);
			this.panelHeader.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
