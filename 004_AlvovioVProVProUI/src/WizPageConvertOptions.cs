/*
 * Wizard page that hands the current conversion job to an embedded options control and lets that
 * control decide whether the wizard may move on; the page keeps only the connection the control is
 * built with.
 */
using System;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Wizards;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Options page of the virtual disk conversion wizard, shown for ESX destinations: the
	/// temporary location and the upload location of the conversion, held by UCtrlOptionsVmdk.
	/// </summary>
	public class WizPageConvertOptions : ClassicWizardPage
	{
		private System.ComponentModel.IContainer components = null;
		private UCtrlOptionsVmdk m_ucOptionsVmdk;

		private VProConnection m_Connection;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.m_ucOptionsVmdk = new Alvovio.VPro.VProUI.UCtrlOptionsVmdk(m_Connection);
			this.SuspendLayout();
			// 
			// m_ucOptionsVmdk
			// 
			this.m_ucOptionsVmdk.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ucOptionsVmdk.Location = new System.Drawing.Point(0, 0);
			this.m_ucOptionsVmdk.Name = "m_ucOptionsVmdk";
			this.m_ucOptionsVmdk.TabIndex = 0;
			// 
			// WizPageConvertOptions
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_ucOptionsVmdk);
			this.HeaderDescription = "*Select the options for the virtual disk conversion.";
			this.HeaderTitle = "*Conversion Options";
			this.Name = "WizPageConvertOptions";
			this.Size = new System.Drawing.Size(490, 377);
			this.ResumeLayout(false);
		}
		#endregion

		public WizPageConvertOptions( VProConnection vProConn ) : base()
		{
			// m_Connection must be set before InitializeComponent, which passes it to the
			// UCtrlOptionsVmdk constructor; in the other order the control would get null.
			m_Connection = vProConn;
			InitializeComponent();
		}

		public override void LocalizeText()
		{
			this.HeaderTitle = StringTable.GetString( "CONVERT_OPTIONS_HDR" );
			this.HeaderDescription = StringTable.GetString( "CONVERT_OPTIONS_HDR_TEXT" );
		}

		/// <summary>
		/// Shows the options of the conversion the wizard holds.
		/// </summary>
		public override void Activate()
		{
			// Only a WizardConvert parent supplies a job; under any other parent the control is
			// not activated.
			WizardConvert wizard = this.WizParent as WizardConvert;
			if( wizard != null )
				m_ucOptionsVmdk.Activate( wizard.GetCurrentJob() );
		}

		public override bool Next()
		{
			return m_ucOptionsVmdk.Next();
		}
	}
}
