/*
 * Shows the last page of the license wizard, whose heading and message depend on how the parent
 * wizard ended. The constructor hides both labels. When the parent is a WizardInstallLicense,
 * Activate picks the texts from its LicenseLater, Expired and LicensingModel values and from the
 * product's activation state, sets whether Back is enabled, and then shows the labels. Finish
 * always returns true.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI;
using Alvovio.UI.Themes;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;

using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	public class WizPageLicenseFinish : Alvovio.UI.Forms.RandomAccessOrWizardBasePage
	{
		private VProConnection   m_Connection;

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

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.m_lblHeader = new System.Windows.Forms.Label();
			this.m_lblInstructions = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblHeader
			// 
			this.m_lblHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblHeader.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.m_lblHeader.Location = new System.Drawing.Point(3, 0);
			this.m_lblHeader.Name = "m_lblHeader";
			this.m_lblHeader.Size = new System.Drawing.Size(432, 48);
			this.m_lblHeader.TabIndex = 31;
			this.m_lblHeader.Text = "*Product Activated/License Installed";
			// 
			// m_lblInstructions
			// 
			this.m_lblInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblInstructions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_lblInstructions.Location = new System.Drawing.Point(7, 48);
			this.m_lblInstructions.Name = "m_lblInstructions";
			this.m_lblInstructions.Size = new System.Drawing.Size(428, 154);
			this.m_lblInstructions.TabIndex = 40;
			this.m_lblInstructions.Text = "*You have successfully licensed/activated <ProductName>.";
			this.m_lblInstructions.UseMnemonic = false;
			// 
			// WizPageLicenseFinish
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_lblInstructions);
			this.Controls.Add(this.m_lblHeader);
			this.Name = "WizPageLicenseFinish";
			this.ShowButtonCancel = false;
			this.ShowButtonFinish = true;
			this.ShowButtonNext = false;
			this.ShowHeader = false;
			this.Size = new System.Drawing.Size(440, 266);
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code


		public  WizPageLicenseFinish( VProConnection conn )
		{
			m_Connection = conn;
			InitializeComponent();

			// added for Enterprise UI changes
			m_lblHeader.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont( VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold );

			EnableButtonBack = true;

			// Hidden until Activate has chosen the texts, so the designer placeholders are not
			// seen first.
			ShowText( false );
		}

		public override void LocalizeText()
		{
		}

		private void ShowText( bool bShow )
		{
			m_lblHeader.Visible =		bShow;
			m_lblInstructions.Visible = bShow;
		}


		public override void Activate()
		{
			try
			{
				WizardInstallLicense wiz = WizParent as WizardInstallLicense;
				string sProductName = VProUtils.GetFullProductName( m_Connection );
				if( wiz != null )
				{
					string sLicenseType = wiz.LicensingModel;
					// In this branch Back stays enabled so the user can return; the heading
					// separates an activated product from one that is not, and the message checks
					// expiry first, then activation.
					if( wiz.LicenseLater ) // try grace period
					{
						bool bProductActivated = VProUtils.IsProductActivated( m_Connection );
						if( bProductActivated )
						{
							m_lblHeader.Text =	StringTable.GetString( "LIC_TITLE_CHANGE_LATER" );
						}
						else
						{
							m_lblHeader.Text =	StringTable.GetString( "LIC_TITLE_ACTIVATE_LATER" );
						}
						string sGraceDays = wiz.ExpirationDays;
						if( wiz.Expired )
						{
							m_lblInstructions.Text = StringTable.Format( "LIC_PRODUCT_EXPIRED_REMINDER", sProductName );
						}
						else if( bProductActivated )
						{
							m_lblInstructions.Text = StringTable.GetString( "LIC_PRODUCT_ACTIVATION_CHANGE_LATER" );
						}
						else
						{
							m_lblInstructions.Text = StringTable.Format( "LIC_PRODUCT_ACTIVATION_REMINDER", sProductName, sGraceDays );
						}

						EnableButtonBack = true;
						WizParent.UpdatePageButtons();
					}
					else
					{
						// A completed license disables Back; the consumer model gets activation
						// wording, and every other model gets license wording.
						if (sLicenseType == VProConsts.LICENSING_MODEL_CONSUMER)
						{
							m_lblHeader.Text = StringTable.GetString("LIC_TITLE_SUCCESSFULLY_ACTIVATED");
							m_lblInstructions.Text = StringTable.Format("LIC_PRODUCT_ACTIVATION_THANK_YOU", sProductName);
						}
						else
						{
							m_lblHeader.Text =	StringTable.GetString( "LIC_TITLE_SUCCESSFULLY_LICENSED" );
							m_lblInstructions.Text = StringTable.Format( "LIC_PRODUCT_LICENSED_THANK_YOU", sProductName );
						}
						EnableButtonBack = false;
						WizParent.UpdatePageButtons();
						
					}
				}
			}
			catch
			{}				
			// Any failure above is ignored and the labels are still shown, with whatever text was
			// set before the failure; the same holds when the parent is not a
			// WizardInstallLicense.
			ShowText( true );
		}

		public override bool Finish()
		{
			return true;
		}

		// Wizard controls
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label	m_lblHeader;
		private System.Windows.Forms.Label	m_lblInstructions;
		
	}
}
