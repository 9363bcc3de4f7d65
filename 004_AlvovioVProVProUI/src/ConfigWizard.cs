/*
 * Builds a configuration wizard whose pages depend on app-data flags, on the licensing model and
 * on the current license state. The constructor reads licensing values through VProSvcRTC, then
 * adds pages in display order, with a finish page last. The Protector and Connection properties
 * open the service connection on first read through StartConnection. CheckUserPriviledges uses
 * that connection to test the user's access level, and on denial can run an external tool to grant
 * rights and then test again. VProSvcRTC builds its config object on the first property read and
 * serves cached values after that.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Security.Principal;

using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;
using Alvovio.Resources;


using VProAuto;
using VProObj;

using System.Threading;

using System.Security.Policy;

namespace Alvovio.VPro.VProUI
{
	#region ConsolidateFrequency

	/// <summary>
	/// Pairs a display name with a frequency value; ToString returns the name, so a list control
	/// holding these objects shows the name text.
	/// </summary>
	internal class ConsolidateFrequency
	{
		private eCONSOLIDATE_FREQUENCY	m_eFrequency;
		private string					m_sName;

		public ConsolidateFrequency( string name, eCONSOLIDATE_FREQUENCY frequency )
		{
			m_sName			= name;
			m_eFrequency	= frequency;
		}

		public eCONSOLIDATE_FREQUENCY Frequency
		{
			get { return m_eFrequency; }
		}

		public override string ToString()
		{
			return m_sName;
		}
	}

	#endregion

	public class ConfigWizard : Alvovio.UI.Wizards.ClassicWizard
	{
		private bool						m_bLicenseLater;
		private bool						m_bLicenseSuccess;

		private string						m_sLicensingModel;
		private string						m_sOptionLicensingModel;
		private string						m_sLicenseDays;
		/// <summary>
		/// Both default to true in the constructor and are only changed through the public
		/// properties.
		/// </summary>
		private bool						m_bRunEasySetup;
		private bool						m_bRunLiveUpdate;

		/// <summary>
		/// ConfirmExit sets this to Cancel when the user confirms; nothing else in this class
		/// writes it.
		/// </summary>
		private System.Windows.Forms.DialogResult	m_drWizardResult;

		/// <summary>
		/// Both are null until the first read of Connection or Protector, which calls
		/// StartConnection to fill them.
		/// </summary>
		private VProConnection						m_Connection;
		private IProtectorAuto						m_Protector;

		private System.ComponentModel.IContainer components;

		// Constructor
		public ConfigWizard()
		{
			m_bRunEasySetup = true;
			m_bRunLiveUpdate = true;
        
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			VProUtils.SetWizardSidebarIcon( this );
			this.ProductUrl = VProUtils.GetProductLogoUrl();

			VProUtils.FixupWizardAttributes( this );

			// Each read of an RTC property calls LoadRTC, but the config file is only loaded while
			// the object has no config instance, so the three reads share one load.
			VProSvcRTC rtc = new VProSvcRTC();
			m_sLicensingModel = rtc.LicensingModel;
			m_sOptionLicensingModel = rtc.OptionLicensingModel;
			m_sLicenseDays = rtc.LicenseDays;

			this.StartPosition = FormStartPosition.CenterParent;

			ArrayList aPages = new ArrayList();

			// The order of the Add calls is the order in which the wizard shows the pages.
			string sValue = VProUtils.ReadAppData( VProConsts.SETTING_SHOW_WELCOME );
			if (  sValue == "1" )
			{
				aPages.Add( new WizPageWelcome() );
			}

			bool bShowOptInPage = false;
			// When the opt-in flag is "1", the license page below is chosen by licensing model
			// alone, without reading the current license state.
			sValue = VProUtils.ReadAppData( "ShowOptin" );
			if ( sValue == "1" )
			{
				bShowOptInPage = true;
				aPages.Add( new WizPageSelect( m_sLicenseDays ) );
				aPages.Add( new WizPageUninstall() );
			}

			sValue = VProUtils.ReadAppData( "ShowEULA" );
			if ( sValue == "1" )
			{
				aPages.Add( new WizPageLicenseAgreement() );
			}

			// Only the consumer and enterprise models get a license page; any other model value
			// adds none.
			sValue = VProUtils.ReadAppData( VProConsts.SETTING_HIDE_LICENSE_PAGE );
			if ( sValue != "1" )
			{
				if ( bShowOptInPage )
				{
					if ( LicensingModel == VProConsts.LICENSING_MODEL_CONSUMER )
						aPages.Add( new WizPageConsumerLicense() );
					else if ( LicensingModel == VProConsts.LICENSING_MODEL_ENTERPRISE )
						aPages.Add( new WizPageEnterpriseLicense() );
				}
				else
				{
					// Reading Protector here opens the service connection during construction. If
					// the cast to the newer interface gives null, the call throws and the catch
					// falls back to the older License property; if that also fails, pLicense stays
					// null.
					VProObj.AgentLicense pLicense = null;
					try
					{
						IProtectorAuto2 pProt2 = Protector as VProAuto.IProtectorAuto2;
						pLicense = pProt2.get_LicenseEx( null, null ) as VProObj.AgentLicense;
					}
					catch
					{
						try
						{
							pLicense = Protector.License as VProObj.AgentLicense;
						}
						catch
						{
						}
					}
					// A license page is added when no license could be read, in a warning or grace
					// period, when expired, or for a trial with no license installed. A valid
					// installed license that is not near expiry gets no license page.
					if ( pLicense == null ||
						 pLicense.WarningPeriod ||
						 pLicense.GracePeriod ||
						 pLicense.Expired ||
						( !pLicense.LicenseInstalled &&
						  pLicense.TrialVersion ) )
					{
						if ( LicensingModel == VProConsts.LICENSING_MODEL_CONSUMER )
							aPages.Add( new WizPageConsumerLicense() );
						else if ( LicensingModel == VProConsts.LICENSING_MODEL_ENTERPRISE )
							aPages.Add( new WizPageEnterpriseLicense() );
					}
				}
			}

			// The finish page is always added, so the page list is never empty.
			aPages.Add( new WizPageAcceptFinish() );

			WizardPages = (RandomAccessOrWizardBasePage[])aPages.ToArray( typeof(RandomAccessOrWizardBasePage) );

			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigWizard));
			this.SuspendLayout();
			// 
			// btnFinish
			// 
			resources.ApplyResources(this.btnFinish, "btnFinish");
			// 
			// btnNext
			// 
			resources.ApplyResources(this.btnNext, "btnNext");
			// 
			// btnBack
			// 
			resources.ApplyResources(this.btnBack, "btnBack");
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			// 
			// ConfigWizard
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(218)))));
			resources.ApplyResources(this, "$this");
			this.Name = "ConfigWizard";
			this.ShowInTaskbar = true;
			this.ShowProgress = false;
			this.ResumeLayout(false);

		}
		#endregion

		public bool LicenseLater
		{
			get { return m_bLicenseLater; }
			set { m_bLicenseLater = value; }
		}

		public bool LicenseSuccess
		{
			get { return m_bLicenseSuccess; }
			set { m_bLicenseSuccess = value; }
		}

		/// <summary>
		/// Under an option licensing model the title comes from the string table; otherwise the
		/// product name is used.
		/// </summary>
		public string GetProductNameEx()
		{
			if( !IsOptionLicensingModel )
				return UIMainUtils.GetProductName();
			return StringTable.GetString( "SSRB_TITLE" );
		}
		public bool IsOptionLicensingModel
		{
			get
			{
				// True only for a value that is non-null, non-empty and not the "none" constant
				// compared case-insensitively; null or "" gives false.
				if( m_sOptionLicensingModel != null &&
					m_sOptionLicensingModel.Length > 0 &&
					string.Compare( m_sOptionLicensingModel, VProConsts.LICENSING_MODEL_NONE, /*bIgnoreCase*/ true ) != 0 )
				{
					return true;
				}
				return false;
			}
		}
		public string LicensingModel
		{
			get
			{
				// The option model, when present, takes priority over the base licensing model.
				if ( IsOptionLicensingModel )
					return m_sOptionLicensingModel;

				return m_sLicensingModel;
			}
		}
		public System.Windows.Forms.DialogResult WizardResult
		{
			get { return m_drWizardResult; }
			set { m_drWizardResult = value; }
		}

		public bool RunEasySetup
		{
			get { return m_bRunEasySetup; }
			set { m_bRunEasySetup = value; }
		}

		public bool RunLiveUpdate
		{
			get { return m_bRunLiveUpdate; }
			set { m_bRunLiveUpdate = value; }
		}

		public override void LocalizeText()
		{
			base.LocalizeText();
			// Any failure is swallowed, leaving the text that the base class set.
			try
			{
				this.Text = GetProductNameEx();
			}
			catch
			{
			}
		}

		public bool ConfirmExit()
		{
			bool bReturn = false;
			// Button2 (No) is the default, so pressing Enter keeps the wizard open; answering No
			// leaves WizardResult unchanged.
			if( AlertDialog.Show( StringTable.GetString("CONFIRM_EXIT_PROMPT"),
					this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
					MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
			{
				bReturn = true;
				this.WizardResult = DialogResult.Cancel;
			}

			return bReturn;
		}

		public IProtectorAuto Protector
		{
			get
			{
				// If StartConnection fails, this returns null, and each later read tries to
				// connect again.
				if ( m_Protector == null )
				{
					StartConnection();
				}

				return m_Protector;
			}
		}

		public VProConnection Connection
		{
			get
			{
				// Once m_Connection is set, this returns it even if the connect call on it threw,
				// and it does not retry.
				if ( m_Connection == null )
				{
					StartConnection();
				}

				return m_Connection;
			}
		}

		/// <summary>
		///	This will start the connection to the local computer.
		///	It will connect the computer using the VProConnection class.
		/// </summary>
		private bool StartConnection()
		{
			try
			{
				// The initially selected computer's connection is kept only if it is local;
				// otherwise a new connection replaces it.
				if ( m_Connection == null )
				{
					// Attempt to connect to the initially Selected computer first
					ManagedComputers mc = ManagedComputers.GetManagedComputers();
					if ( mc != null &&
						 mc.InitialSelectedComputer != null )
					{
						Computer comp	= mc.InitialSelectedComputer;
						m_Connection	= comp.Connection;
					}

					// If not connected, start this on the local computer
					if ( m_Connection == null ||
						!m_Connection.IsLocalComputer )
					{
						m_Connection = new VProConnection ( null, null );
					}
				}

				// ConnectComputer runs on every call, even when a connection object already
				// exists, and the protector is taken before the wait loop below.
				m_Connection.ConnectComputer ();
				m_Protector = m_Connection.Protector;
				// Polls up to 200 times at 100 ms (about 20 seconds), pumping messages so the UI
				// stays responsive; timing out is not an error and still returns true.
				for ( int i=0; i<200; i++ )
				{
					if ( m_Connection.IsConnected )
						break;
					Application.DoEvents();
					Thread.Sleep ( 100/*ms*/ );
				}
			}
			catch (UnauthorizedAccessException uae)
			{
				// Both catches show a message and return false; the Protector and Connection
				// properties ignore the return value.
				Result r = new Result ( "MSG_NO_PERMISSIONS" );
				VProUtils.ShowErrorMessage( this.Handle, StringTable.GetString ( "TITLE_ERROR" ), r, uae.Message, VProUtils.MessageFlags.Error );
				return false;
			}
			catch (Exception)
			{
				string sMsg = StringTable.Format ( StringTable.GetString ( "ERR_CONNECTING" ), SystemInformation.ComputerName );
				AlertDialog.Show( sMsg, StringTable.GetString ( "TITLE_ERROR" ), MessageBoxButtons.OK, MessageBoxIcon.Stop );
				return false;
			}

			return true;
		}

		public bool CheckUserPriviledges()
		{
			bool bReturn = false;
			try
			{
				// Returns true when the access check passes or when the protector does not support
				// IProtectorAuto2, since the check is then skipped.
				IProtectorAuto2	pProt2 = Connection.Protector as IProtectorAuto2;
				if ( pProt2 != null )
					pProt2.CheckAccessLevel( false );
				bReturn = true;
			}
			catch ( System.UnauthorizedAccessException )
			{
				
				// need to check if we have owner rights
				AppDomain.CurrentDomain.SetPrincipalPolicy( PrincipalPolicy.WindowsPrincipal ) ;
                // The cast to WindowsPrincipal relies on the principal policy set on the line
                // above.
                WindowsPrincipal CurrentWPrincipal = (WindowsPrincipal)Thread.CurrentPrincipal ;
				bool bAdmin = CurrentWPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
				WindowsIdentity wi = WindowsIdentity.GetCurrent();
                string sUser = WindowsIdentity.GetCurrent().Name.ToString();

				// The tool path is taken relative to the startup folder, and the user name is
				// quoted so that names with spaces form one argument.
				string sAdd = System.Windows.Forms.Application.StartupPath + "\\..\\Agent\\SecurityConfig.exe";
				string sParam = "/addrw \"" + sUser + "\"";

				string sMsg = StringTable.Format( "CW_MSG_CURRENT_USER_READ_ONLY", sUser );
				sMsg += "\n\n";
				if ( Connection.IsLocalComputer )
				{
					OperatingSystem Info = System.Environment.OSVersion;
					// NT platform with major version 6 or higher.
					bool bVistaOrAbove = (Info.Platform == System.PlatformID.Win32NT &&
						Info.Version.Major >= 6 );

					// On the local computer, administrators or users on version 6 or higher are
					// offered the tool; others only get instructions. A remote connection returns
					// false with no message.
					if ( bVistaOrAbove || bAdmin )
					{
						sMsg += StringTable.GetString( "CW_QUESTION_ADD_PRIVILEGES" );
						DialogResult dResult = AlertDialog.Show( sMsg, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning );
						if ( dResult == DialogResult.Yes )
						{
							try
							{
								Process p = Process.Start( sAdd, sParam );
								// Waits for the tool to exit before checking again; the result is
								// true only if that second check passes.
								p.WaitForExit();

								IProtectorAuto2	pProt2 = Connection.Protector as IProtectorAuto2;
								if ( pProt2 != null )
								{
									pProt2.CheckAccessLevel( false );
									bReturn = true;
								}
							}
							catch ( System.UnauthorizedAccessException )
							{
								bReturn = false;
							}
							catch ( System.Exception e )
							{
								AlertDialog.Show( 
								StringTable.Format( "CW_ERR_CANNOT_LAUNCH_PROGRAM",	sAdd ) +
								"\n\n" +
								e.Message, StringTable.GetString( "TITLE_ERROR" ),
								MessageBoxButtons.OK, MessageBoxIcon.Stop );
							}
						}
					}
					else
					{
						sMsg += StringTable.GetString ( "CW_MSG_TO_ALLOW_FULL_CONTROL" );
						Alvovio.UI.Forms.AlertDialog.Show( sMsg, Text,
							MessageBoxButtons.OK, MessageBoxIcon.Warning );
					}
				}
				else
				{
					bReturn = false;
				}
			}
			catch
			{
			}
			return bReturn;
		}
	}
		#region VProSvcRTC
	/// <summary>
	/// Reads the license model, option license model and license days from a runtime config file,
	/// once per instance.
	/// </summary>
	public class VProSvcRTC
	{
		static string				sectionConfig		= "config";

		static string				keyLicenseModel		= "V2iProtector::LicenseModel";
		static string				keyOptionLicenseModel	= "V2iProtector::OptionLicenseModel";
		static string				keyLicenseDays		= "License::LicenseDays";
		/// <summary>
		/// Each item is defined with an empty default and a not-empty validator.
		/// </summary>
		static RuntimeConfigItem[]	m_aItems	= {
										new RuntimeConfigItem( keyLicenseModel, "", ComConfig.ComValidatorType.COM_VALIDATOR_NOT_EMPTY ),
										new RuntimeConfigItem( keyOptionLicenseModel, "", ComConfig.ComValidatorType.COM_VALIDATOR_NOT_EMPTY ),
										new RuntimeConfigItem( keyLicenseDays, "", ComConfig.ComValidatorType.COM_VALIDATOR_NOT_EMPTY )
										};

		private	string				m_sLicenseModel;
		private	string				m_sOptionLicenseModel;
		private	string				m_sLicenseDays;
		private ComConfig.Instance	m_RTConfig;

		private void LoadRTC()
		{
			try
			{
				if ( m_RTConfig == null )
				{
					m_RTConfig = new ComConfig.InstanceClass();

					foreach ( RuntimeConfigItem item in m_aItems )
					{
						m_RTConfig.DefineItem( item.Key, "", item.DefaultValue, item.Validator, 0 );
					}
					// The relative path resolves against the process's current working directory,
					// not the executable's folder.
					m_RTConfig.LoadRtcEx( "..\\Agent\\VproSvc.rtc", sectionConfig, false ); 
					m_RTConfig.LoadCommandLine( "VProUI.exe" );

					m_sLicenseModel			= m_RTConfig.GetValueString( keyLicenseModel );
					m_sOptionLicenseModel	= m_RTConfig.GetValueString( keyOptionLicenseModel );

					// License days live in a separate section named after the program title plus "
					// License", so the file is loaded a second time for that section.
					string section	= ProtectorUtils.GetProgramTitle () + " License";
					m_RTConfig.LoadRtcEx( "..\\Agent\\VproSvc.rtc", section, false ); 
					m_sLicenseDays			= m_RTConfig.GetValueString( keyLicenseDays );
				}
			}
			catch( System.Exception e )
			{
				AlertDialog.Show( StringTable.GetString ( "UIM_ERR_GENERIC" ) + "\n" + e.Message,
					StringTable.GetString ( "TITLE_ERROR" ), MessageBoxButtons.OK,
					MessageBoxIcon.Stop );
			}
		}

		public string LicensingModel
		{
			get
			{
				LoadRTC ();
				return m_sLicenseModel;
			}
		}

		public string OptionLicensingModel
		{
			get
			{
				LoadRTC ();
				return m_sOptionLicenseModel;
			}
		}
		public string LicenseDays
		{
			get
			{
				LoadRTC ();
				return m_sLicenseDays;
			}
		}
	}

	#endregion

}
