/*
 * Welcome page of the Copy Drive wizard: the constructor builds the designer labels, applies the
 * Enterprise theme's background and header font, and then replaces the asterisk-marked designer
 * texts with strings from the StringTable.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;

using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Opening page of the Copy Drive wizard; it collects nothing and only shows localized text.
	/// </summary>
	public class WizPageCopyWelcome : Alvovio.UI.Wizards.ClassicWizardPage
	{
		#region components
		private Label		lblTitle;
		private Label		tbIntro;
		private System.Windows.Forms.Label m_lblClickNext;
		private System.ComponentModel.IContainer components;
		#endregion

		#region methods
		#region constructors.destructors
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.tbIntro = new System.Windows.Forms.Label();
			this.m_lblClickNext = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lblTitle.Location = new System.Drawing.Point(7, 7);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(378, 63);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "*Welcome";
			// 
			// tbIntro
			// 
			this.tbIntro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbIntro.Location = new System.Drawing.Point(7, 77);
			this.tbIntro.Name = "tbIntro";
			this.tbIntro.Size = new System.Drawing.Size(378, 161);
			this.tbIntro.TabIndex = 1;
			// 
			// m_lblClickNext
			// 
			this.m_lblClickNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblClickNext.Location = new System.Drawing.Point(7, 252);
			this.m_lblClickNext.Name = "m_lblClickNext";
			this.m_lblClickNext.Size = new System.Drawing.Size(378, 21);
			this.m_lblClickNext.TabIndex = 8;
			this.m_lblClickNext.Text = "*Click Next to continue...";
			this.m_lblClickNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// WizPageCopyWelcome
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_lblClickNext);
			this.Controls.Add(this.tbIntro);
			this.Controls.Add(this.lblTitle);
			this.Name = "WizPageCopyWelcome";
			this.ShowHeader = false;
			this.Size = new System.Drawing.Size(393, 278);
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code


		public WizPageCopyWelcome()
		{
			InitializeComponent();
			// Theme styling comes after InitializeComponent, since the labels exist only once it
			// has run.
			tbIntro.BackColor = Alvovio.UI.Themes.Enterprise.Wizards.BackColor;

			// added for Enterprise UI changes
			lblTitle.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont( VProConsts.FONT_SIZE_WIZARD_HEADER, System.Drawing.FontStyle.Bold );

			LoadStrings();
		}

		#region generic wizard page routines
		/// <summary>
		/// Left empty because LoadStrings already sets every text in the constructor, so the texts
		/// are read once per page instance.
		/// </summary>
		public override void LocalizeText()
		{
		}

		/// <summary>
		/// Load in the strings
		/// </summary>
		private void LoadStrings()
		{
			lblTitle.Text = StringTable.GetString( "LABEL_COPYVOLUME_WELCOME_TITLE" );
			// tbIntro is a Label here; the intro string is passed through FixLineFeeds before it
			// is shown.
			tbIntro.Text = ProtectorUtils.FixLineFeeds(StringTable.GetString( "TB_COPYVOLUME_WELCOME_INTRO" ));
			m_lblClickNext.Text = StringTable.GetString( "CW_WELCOME_CLICK_NEXT" );
		}
		#endregion
		#endregion methods
	}
}
