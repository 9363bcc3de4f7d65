using System;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI.Themes;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// Base of the program's dialogs: a ContentArea panel that fills the form above a
	/// BaseButtonBar panel for the buttons. The texts are set by LocalizeText when the dialog
	/// loads.
	/// </summary>
	public class BaseDialog : PersistedSettingsForm
	{
		private Panel contentArea;
		private BaseButtonBar baseButtonBar;

		public BaseDialog()
		{
			InitializeComponent();
			if (Enterprise.TitleBarIcon != null)
			{
				this.Icon = Enterprise.TitleBarIcon;
			}
		}

		/// <summary>
		/// The theme's background colour of a dialog's content area.
		/// </summary>
		public static Color ContentAreaBackgroundColor
		{
			get { return Enterprise.BaseDialog.ContentAreaBackgroundColor; }
		}

		public Panel ContentArea
		{
			get { return contentArea; }
		}

		public BaseButtonBar BaseButtonBar
		{
			get { return baseButtonBar; }
		}

		private void InitializeComponent()
		{
			this.contentArea = new Panel();
			this.baseButtonBar = new BaseButtonBar();
			this.SuspendLayout();
			// 
			// contentArea
			// 
			this.contentArea.BackColor = ContentAreaBackgroundColor;
			this.contentArea.Dock = DockStyle.Fill;
			this.contentArea.Name = "ContentArea";
			this.contentArea.TabIndex = 0;
			// 
			// baseButtonBar
			// 
			this.baseButtonBar.TabIndex = 1;
			// 
			// BaseDialog
			// 
			this.ClientSize = new Size(400, 300);
			this.Controls.Add(this.contentArea);
			this.Controls.Add(this.baseButtonBar);
			this.Font = Enterprise.GetEnterpriseFont(Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BaseDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
