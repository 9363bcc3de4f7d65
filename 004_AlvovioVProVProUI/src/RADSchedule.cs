using System;
using System.Windows.Forms;
using System.ComponentModel;

using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.Resources;

using VProAuto;
using VProSvc;
using VProObj;
using VProScheduler;

namespace Alvovio.VPro.VProUI
{
	//##ModelId=3E0F9C8D010B
	public class RADSchedule : RandomAccessDialog
	{
		private System.ComponentModel.IContainer components;

		// true if image job is being added or updated
		//
		//##ModelId=3E10314803DA
		bool m_bSaveImageJob = false;

		// connection object
		//
		//##ModelId=3E108F330078
		VProConnection m_Connection;

		// protector automation object to save the image job
		//
		//##ModelId=3E1033060214
		IProtectorAuto m_Protector;

		// image job being worked upon
		//
		//##ModelId=3E1032CB0060
		ImageJob m_ImageJob;

		// base settings page
		//
		//##ModelId=3E15BB050399
		public RADPageSchedBase m_basePage;

		// main schedule settings page
		//
		//##ModelId=3E1032CB0048
		public RADPageSchedMain m_mainPage;

		// main triggers settings page
		//
		//##ModelId=3E10330C024E
		RADPageSchedTriggers m_triggerPage;

		// device wake up settings page schedule
		//
		//##ModelId=3E15BE260253
		RADPageSchedDevices m_devicesPage = null;

		// threat condition based settings page
		//
		//##ModelId=3E19D67001ED
		RADPageSchedThreatCon m_threatconPage;

		// true if advanced only settings are to be shown
		//
		//##ModelId=3E252DFF031B
		bool m_bBaseOnly = false;
		
		// true if trigger settings are to be shown
		//
		//##ModelId=3E108F510262
		bool m_bShowTriggerPage = false;
	
		// true if threat condition based settings are to be shown
		//
		//##ModelId=3E19D55E023C
		bool m_bShowThreatConPage = false;

		/// <summary>
		/// true if CMC or ServerClient Is using createschedule dll.
		/// </summary>
		private bool bIsCalledFromManager = false;

		/// <summary>
		/// This is set from RADJob.cs, if the server is managed to an older version Server.
		/// </summary>
		private bool bIsFoundOlderVersion = false;


		/// <summary>
		/// To keep track whether the server is of server IS 4 or earlier version of VP10.
		/// This decides whether to show or not show the ThreatConPage.
		/// </summary>
		//##ModelId=3E19D55E023C
		private bool bIsNewServer = false;

		/// <summary>
		/// Clean up resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose( disposing );
		}

		//##ModelId=3E1C33390074
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// RADSchedule
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(692, 526);
			this.ContentPanelMinWidth = 400;
			this.MinimumSize = new System.Drawing.Size(700, 560);
			this.Name = "RADSchedule";
			this.ShowApplyButton = true;
			this.ShowCancelButton = true;
			this.Text = "*Edit Schedule";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Create buttons and show appropriate pages in the dialog.
		/// </summary>
		/// <param name="ij">ImageJob associated with dialog's data</param>
		//##ModelId=3E1C48BE03D9
		public RADSchedule(VProConnection conn, ImageJob ij, bool bSaveImageJob, bool bBaseOnly, bool bLSRM)
			: base()
		{
			InitializeComponent();

			// Sizing and position are not persisted for this dialog, and the Apply button is
			// hidden again after InitializeComponent turned it on, so only OK and Cancel remain.
			this.PersistSize = false;
			this.PersistLocation = false;
			this.SaveSettings = false;
			this.ShowApplyButton = false;

			m_Connection = conn;
			if (m_Connection != null)
			{
				m_Protector = m_Connection.Protector;
			}

			m_bSaveImageJob = bSaveImageJob;
			m_bBaseOnly = bBaseOnly;
			m_ImageJob = ij;

			try
			{
				// Base-only mode shows just the base page. Otherwise the main, trigger, device and
				// threat-condition pages are built, so m_basePage stays null and Apply skips it.
				if (bBaseOnly)
				{
					m_basePage = new RADPageSchedBase(this, m_Connection.Protector, ij, 
						bBaseOnly, bLSRM, bSaveImageJob);
					m_basePage.Dirty = true;
					this.AddPage(m_basePage);
				}
				else
				{
					// In this overload the manager and older-version flags are still at their
					// field defaults (false), because nothing sets them before this call.
					m_mainPage = new RADPageSchedMain(this, m_Connection, ij, bLSRM, bIsCalledFromManager, bIsFoundOlderVersion);
					m_mainPage.Dirty = true;
					this.AddPage(m_mainPage);

					m_triggerPage = new RADPageSchedTriggers(this, m_Connection, ij);
					m_triggerPage.Dirty = true;
					this.AddPage(m_triggerPage);

					// The devices page is only added when it reports itself available. Otherwise
					// the field is cleared so Apply does not call SetDetails on a page that was
					// never shown.
					m_devicesPage = new RADPageSchedDevices(this, m_Connection, ij);
					if (m_devicesPage.IsPageAvailable() == true)
					{
						m_devicesPage.Dirty = true;
						this.AddPage(m_devicesPage);
					}
					else
					{
						// Kept null on purpose: Apply and later code test this field for null to
						// decide whether device wake-up settings are saved.
						m_devicesPage = null;
					}

					m_threatconPage = new RADPageSchedThreatCon(this, m_Connection, ij);
					m_threatconPage.Dirty = true;
					this.AddPage(m_threatconPage);
				}
			}
			catch (Exception exp)
			{
				// A failure while building pages is reported, and the constructor returns with
				// whatever pages were already added, so the dialog can still open partly filled.
				Result resErr = new Result("ERR_SCHEDULE_LOAD");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, resErr, exp.Message, VProUtils.MessageFlags.Error);
				return;
			}
		}

		//##ModelId=3E1C48BE03F3
		public RADSchedule(VProConnection conn, ImageJob ij, bool bSaveImageJob, bool bBaseOnly, bool bLSRM, bool bIsCalledFromManager, bool bIsFoundOlderVersion, bool isNewServer)
			: base()
		{
			InitializeComponent();

			this.PersistSize = false;
			this.PersistLocation = false;
			this.SaveSettings = false;
			this.ShowApplyButton = false;

			m_Connection = conn;
			if (m_Connection != null)
			{
				m_Protector = m_Connection.Protector;
			}

			m_bSaveImageJob = bSaveImageJob;
			m_bBaseOnly = bBaseOnly;
			m_ImageJob = ij;

			this.bIsCalledFromManager = bIsCalledFromManager;
			this.bIsFoundOlderVersion = bIsFoundOlderVersion;
			this.bIsNewServer = isNewServer;

			try
			{
				if (bBaseOnly)
				{
					m_basePage = new RADPageSchedBase(this, m_Connection.Protector, ij, 
						bBaseOnly, bLSRM, bSaveImageJob);
					m_basePage.Dirty = true;
					this.AddPage(m_basePage);
				}
				else
				{
					m_mainPage = new RADPageSchedMain(this, m_Connection, ij, bLSRM, this.bIsCalledFromManager, this.bIsFoundOlderVersion);
					m_mainPage.Dirty = true;
					this.AddPage(m_mainPage);

					m_triggerPage = new RADPageSchedTriggers(this, m_Connection, ij);
					m_triggerPage.Dirty = true;
					this.AddPage(m_triggerPage);

					m_devicesPage = new RADPageSchedDevices(this, m_Connection, ij);
					if (m_devicesPage.IsPageAvailable() == true)
					{
						m_devicesPage.Dirty = true;
						this.AddPage(m_devicesPage);
					}
					else
					{
						m_devicesPage = null;
					}

					m_threatconPage = new RADPageSchedThreatCon(this, m_Connection, ij);

					// When opened from the manager against a server that is not new, the
					// threat-condition page is built but then dropped, so its settings are neither
					// shown nor saved.
					if ((this.bIsCalledFromManager == true) && (!bIsNewServer))
					{
						m_threatconPage = null;

					}
					else
						
					{
						m_threatconPage.Dirty = true;
						this.AddPage(m_threatconPage);
					}

				}
			}
			catch (Exception exp)
			{
				Result resErr = new Result("ERR_SCHEDULE_LOAD");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, resErr, exp.Message, VProUtils.MessageFlags.Error);
				return;
			}
		}

	
		// 
		//Name / Summary:
		//    save current settings and add the image job to the backend database
		//    
		//Inputs / Component Consumption:
		//    ImageJob
		//Result:
		//    None.
		//
		//##ModelId=3E14D7FC0213
		public override bool Apply()
		{
			if (m_mainPage != null)
			{
				// Incremental and IntelliScan jobs skip the main page check. For other types a
				// failed check brings the main page forward and keeps the dialog open.
				if ((m_ImageJob.Type != eIMAGE_TYPE.IMAGE_FILE_INCREMENT)&&(m_ImageJob.Type != eIMAGE_TYPE.IMAGE_FILE_BASE))
				{
					if (!m_mainPage.ApplyCheck())
					{
						this.ShowPage(m_mainPage.Name);
						return false;
					}
				}
			}

			// save current control settings to the image job data

			if (m_basePage	!= null) m_basePage.SetDetails();
			// Every shown page writes its controls into the shared image job before anything is
			// saved. Pages set to null were never added and are skipped.
			if (m_mainPage	!= null) m_mainPage.SetDetails();
			if (m_triggerPage != null) m_triggerPage.SetDetails();
			if (m_devicesPage != null) m_devicesPage.SetDetails();
			if (m_threatconPage != null) m_threatconPage.SetDetails();

			// When the base page is used without details, the full task start time is copied from
			// the incremental task so both start together. Both tasks must exist.
			if (m_basePage != null && !m_basePage.m_ckbxDetails.Checked && m_ImageJob.Task != null && m_ImageJob.IncrementalTask != null)
			{
				m_ImageJob.Task.StartDateTime = m_ImageJob.IncrementalTask.StartDateTime;
			}

			// add image job to database if required
			//
			try
			{
				if (m_bSaveImageJob)
				{
					// A job that is locked or managed elsewhere is not saved. Returning false
					// keeps the dialog open.
					if (VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, m_ImageJob))
					{
						return false;
					}

					m_Protector.AddImageJob(m_ImageJob);
				}
			}
			catch (UnauthorizedAccessException exp) // Special treatment for VIEW_ONLY accounts
			{
				// Accounts without rights get a permissions message instead of the generic save
				// error. This catch must come before the general Exception catch.
				Result resErr = new Result("MSG_NO_PERMISSIONS");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, resErr, exp.Message, VProUtils.MessageFlags.Error);
				return false;
			}
			catch (Exception exp)
			{
				Result resErr = new Result("ERR_SAVING_SCHEDULE");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, resErr, exp.Message, VProUtils.MessageFlags.Error);
				return false;
			} 

			// A true result is also returned when m_bSaveImageJob is false. In that case the
			// caller only gets the updated ImageJob object and nothing is written to the service.
			return true;
		}

		//##ModelId=3E148190017F
		public override void LocalizeText()
		{
			string strName = null;

			// localize main strings
			//
			base.LocalizeText();

			// set window title text
			//
			if (m_ImageJob != null)
			{
				strName = m_ImageJob.DisplayName;
			}
			// A job with no display name falls back to the generic edit title.
			if (strName == null)
			{
				this.Text = StringTable.GetString("TOOLBUTTON_EDITSCHEDULE");
			}
			else
			{
				this.Text = StringTable.Format("UIM_TITLE_EDIT_SCHEDULE_SETTINGS", strName);
			}

			// change apply button to finish(OK) button
			base.FinishButtonText = StringTable.GetString("BUTTON_OK");
		}

		//##ModelId=3E17A89800D2
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Users who fail the access check get the dialog closed during load, before any page
			// is shown.
			if (!UIMainUtils.CheckControlAccess(this.m_Connection, this, true))
			{
				this.Close();
				return; 
			}

			// The trigger page is only opened first when it was requested and actually built.
			// Otherwise the first page of the current mode is shown.
			if (m_bShowTriggerPage && m_triggerPage != null)
			{
				this.ShowPage("RADPageSchedTriggers");
			}
			else if (!m_bBaseOnly)
			{
				this.ShowPage("RADPageSchedMain");
			}
			else
			{
				this.ShowPage("RADPageSchedBase");
			}
		}

		//##ModelId=3E108F510262
		public bool ShowTriggerPage
		{
			set
			{
				m_bShowTriggerPage = value;
			}
		}

		//##ModelId=3E19D55E023C
		public bool ShowThreatConPage
		{
			set
			{
				m_bShowThreatConPage = value;
			}
		}

		//##ModelId=3E18007E0256
		public bool RunMoreThanOnce
		{
			set
			{
				// In base-only mode there is no main page, and the value is ignored.
				if (m_mainPage != null)
				{
					m_mainPage.RunMoreThanOnce = value;
				}
			}
		}
	}


}
