/*
 * Sets up a conversion wizard whose pages share one connection and one IP2vSystemInfo job. The
 * pages are welcome (new jobs only), source, destination, options, general options, schedule and
 * finish. Each constructor sets the static create-job flag and then calls InitWizard. When no job
 * is passed in, InitWizard creates one that defaults to VMDK output. ReplacePage and GetPage turn
 * a PageType into an array index, shifting it down by one when the welcome page is absent.
 * GetWizPage finds a page by its runtime type instead.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VProAuto;
using VProObj;
using Alvovio.UI.Forms;
using Alvovio.Resources;


namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for WizardConvert.
	/// </summary>
	public class WizardConvert : VProWizard, IP2vJobContainer
	{
		public const int CVT_SYSTEM_TO_VIRTDISK = 0;
		public const int CVT_VOL_TO_VIRTDISK = 1;
		public const int CVT_VIRTDISK_TO_VIRTDISK = 2;
		public const int CVT_VIRTDISK_TO_VOL = 3;

		private IP2vSystemInfo P2vSystemInfo;
		public int ConversionType;
		private IProtectorAuto m_protector;
		private string m_sDefaultFile;

		private WizPageConvertWelcome m_welcomePage;
		private System.ComponentModel.IContainer components;
		// Static member to indicate whether the agent supports scheduled conversions
		public static bool IsAgentVersion85= false;
		/// <summary>
		/// Static, so all instances share it; every constructor overwrites it before InitWizard
		/// reads it.
		/// </summary>
		private static bool m_bCreateJob = true;
		/// <summary>
		/// The member order matches the order pages are added in InitWizard, because ReplacePage
		/// and GetPage cast a member to int and use it as an index.
		/// </summary>
		public enum PageType
		{
			WelcomePage,
			SourcePage,
			DestinationPage,
			OptionsPage,
			GeneralOptionsPage,
			SchedulePage,
			FinishPage
		};
		/// <summary>
		/// Static and read only inside InitWizard to choose the window title, so it must be set
		/// before the constructor runs.
		/// </summary>
		public static bool IsScheduleP2VJob = false;

		public VProAuto.IProtectorAuto Protector
		{
			get{return this.m_protector;}
		}

		public VProConnection Connection
		{
			get{return this.m_Connection;}
		}
		// This property is used to determine if this is a new create job
		// or should it equate to a modification.
		public static bool IsCreateJob
		{
			get{return m_bCreateJob;}
			set{m_bCreateJob = value;}
		}


		public WizardConvert(VProConnection vProConn) : base(vProConn)
		{
			m_bCreateJob = true;
			InitWizard();
		}

		public WizardConvert(VProConnection vProConn,string sDefaultFile) : base(vProConn)
		{
			m_sDefaultFile = sDefaultFile;
			m_bCreateJob = true;
			InitWizard();
		}
		/// <summary>
		/// Passing bCreateJob false with an existing job leaves the welcome page out; a null job
		/// still forces create mode in InitWizard.
		/// </summary>
		public WizardConvert(VProConnection vProConn, IP2vSystemInfo p2vJob, bool bCreateJob) : base(vProConn)
		{
			P2vSystemInfo = p2vJob;
			m_bCreateJob = bCreateJob;
			InitWizard();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// btnFinish
			// 
			this.btnFinish.Location = new System.Drawing.Point(448, 10);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(448, 10);
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(368, 10);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(540, 10);
			// 
			// WizardConvert
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(632, 491);
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(550, 450);
			this.Name = "WizardConvert";
			this.Text = "LABEL_CONVERT_TITLE";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnWizardConvertKeyDown);
			this.ResumeLayout(false);

		}

		private void InitWizard()
		{
			InitializeComponent();

			if (IsScheduleP2VJob == true){
				this.Text = StringTable.GetString("LABEL_DEFINE_CONVERSION_TITLE");
			}else{
				this.Text = StringTable.GetString("LABEL_ONETIME_CONVERSION_TITLE");
			}

			if( P2vSystemInfo == null )
			{
				m_bCreateJob = true;
				P2vSystemInfo = new P2vSystemInfoClass();
				P2vSystemInfo.DestinationConversionType = eP2V_CONVERSION_TYPES.P2V_CONVERSION_VMDK;
			}

			// Recomputed from the connection's agent version each time a wizard is built,
			// overwriting the shared static value.
			IsAgentVersion85 = VProUtils.AgentVersionSupportsScheduledP2V(m_Connection.AgentVersion);


			VProUtils.SetWizardSidebarIcon(this);

			ArrayList alConvertPages = new ArrayList();
			m_protector = m_Connection.Protector;

			m_welcomePage = new WizPageConvertWelcome();
			if( m_bCreateJob )
				alConvertPages.Add(m_welcomePage);

			alConvertPages.Add(new WizPageConvertSource(m_Connection,m_sDefaultFile, P2vSystemInfo));
			
			alConvertPages.Add(new WizPageConvertDestination(m_Connection));
			alConvertPages.Add(new WizPageConvertOptions(m_Connection));

			/* Tasks and Event section calls */
			alConvertPages.Add(new WizPageGeneralOptions(m_Connection));
			alConvertPages.Add(new WizPageSchedule(this,this.m_Connection, this.P2vSystemInfo));

			alConvertPages.Add(new WizPageConvertFinish());
			// ToArray with element type ClassicWizardPage throws InvalidCastException if any page
			// is not a ClassicWizardPage.
			WizardPages = (RandomAccessOrWizardBasePage[])alConvertPages.ToArray(typeof(Alvovio.UI.Wizards.ClassicWizardPage));

		}

		
		public void ReplacePage( PageType pageType, RandomAccessOrWizardBasePage page )
		{
			try
			{
				// Without the welcome page every index shifts down, so SourcePage (1) maps to 0
				// and FinishPage (6) to 5. WelcomePage then maps to -1, which throws, and the
				// exception is only traced.
				int pg = (int)pageType;
				if( Array.IndexOf( WizardPages, m_welcomePage ) < 0 )
					pg--;
				base.ReplacePage( pg, page );
			}
			catch( Exception e )
			{
				System.Diagnostics.Trace.WriteLine( e );
			}
		}

		public void ShowPage( PageType pageType, bool show )
		{
			try
			{
				RandomAccessOrWizardBasePage wizBasePage = GetWizPage( pageType );
				wizBasePage.ShowPage = show;
			}
			catch( Exception e )
			{
				System.Diagnostics.Trace.WriteLine( e );
			}
		}

		public RandomAccessOrWizardBasePage GetPage( PageType pageType )
		{
			// If the lookup fails, this fresh blank page is returned instead of null.
			RandomAccessOrWizardBasePage page = new RandomAccessOrWizardBasePage();
			try
			{
				int pg = (int)pageType;
				if( Array.IndexOf( WizardPages, m_welcomePage ) < 0 )
					pg--;
				page = WizardPages[pg];
			}
			catch( Exception e )
			{
				System.Diagnostics.Trace.WriteLine( e );
			}
			return page;
		}

		public RandomAccessOrWizardBasePage GetWizPage(PageType pageType)
		{
			// A linear search by runtime type, so it works whether or not the welcome page is in
			// the array.
			foreach( RandomAccessOrWizardBasePage wizPage in WizardPages ) {
				switch( pageType ) {
						case PageType.WelcomePage:
							if( wizPage is WizPageConvertWelcome )
								return wizPage;
							break;
						case PageType.SourcePage:
							if( wizPage is WizPageConvertSource )
								return wizPage;
							break;
					case PageType.DestinationPage:
						if( wizPage is WizPageConvertDestination )
							return wizPage;
						break;
						case PageType.OptionsPage:
							if( wizPage is WizPageConvertOptions )
								return wizPage;
							break;

							/*Tasks and Events section call */
					case PageType.GeneralOptionsPage:
							if( wizPage is WizPageGeneralOptions )
								return wizPage;
							break;

					case PageType.SchedulePage:
						if( wizPage is WizPageSchedule )
							return wizPage;
						break;
						case PageType.FinishPage:
							if( wizPage is WizPageConvertFinish )
								return wizPage;
							break;
				}
			}
			// WelcomePage falls back to the stored page even when it is not in the array; other
			// unmatched types give null, which makes ShowPage throw and trace.
			if( pageType == PageType.WelcomePage )
				return m_welcomePage;
			else
				return null;
		}

		/* Returns current job*/
		public IP2vSystemInfo GetCurrentJob() {

			return P2vSystemInfo;
		}

		public void SetCurrentJob(IP2vSystemInfo p2vJob) {
			this.P2vSystemInfo = p2vJob;
		}

		private void OnWizardConvertKeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// F1 opens the conversion help topic; KeyPreview, set in InitializeComponent, lets
				// the form see the key before the focused control.
				if (e.KeyCode.Equals(Keys.F1))
				{
					ProtectorUtils.DisplayHelp("virtualconversion.htm");
				}
			}
			catch (Exception oe)
			{
				AlertDialog.Show(oe.ToString());
			}
		}
	}
}
