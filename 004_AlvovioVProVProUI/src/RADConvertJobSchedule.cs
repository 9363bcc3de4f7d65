/*
 * Provides a dialog for editing the schedule of a conversion job. Both constructors store the
 * connection, its Protector and the job. When bBaseOnly is set, they also build a single
 * WizPageSchedule page and mark it dirty. OnLoad checks access before showing that page. Apply
 * then calls the page's SetDetails and, if saving was requested, checks the job's lock, adds the
 * job through IProtectorAuto6 and syncs locations. Errors during construction or save are shown
 * with VProUtils.ShowErrorMessage and are not thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Alvovio.Resources;

using VProAuto;
using VProObj;
using VProScheduler;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Summary description for RADConvertJobSchedule.
    /// </summary>
    public class RADConvertJobSchedule : RandomAccessDialog
    {
        /// <summary>
        /// When true, Apply also stores the job on the protector; when false, Apply only runs the
        /// page's SetDetails.
        /// </summary>
        private bool m_bSaveConvertJob;
        private VProConnection m_Connection;
        /// <summary>
        /// Set only when a non-null connection is passed in.
        /// </summary>
        private IProtectorAuto m_Protector;

        private IP2vSystemInfo m_ConvertJob;
        /// <summary>
        /// Stays null unless bBaseOnly was passed, in which case Apply skips SetDetails.
        /// </summary>
        public WizPageSchedule m_basePage;
        private bool m_bBaseOnly;
        private bool bIsCalledFromManager;
        private bool bIsFoundOlderVersion;
        private bool bIsNewServer;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the page with the shorter WizPageSchedule overload, which takes no manager,
        /// older-version or new-server flags.
        /// </summary>
        public RADConvertJobSchedule(VProConnection conn, IP2vSystemInfo ij, bool bSaveConvertJob, bool bBaseOnly,
            bool bLSRM)
        {
            // Required designer variables.
            //
            InitializeComponent();

            // These must follow InitializeComponent, because the designer code sets
            // ShowApplyButton to true and this block turns it back off.
            PersistSize = false;			
			PersistLocation = false;			
			SaveSettings = false; // Removes apply button.                                            
			ShowApplyButton = false;

            m_Connection = conn;
            if(m_Connection != null)
            {
                m_Protector = m_Connection.Protector;
            }
            m_bSaveConvertJob = bSaveConvertJob;
            m_bBaseOnly = bBaseOnly;
            m_ConvertJob = ij;

            try
            {
                if (bBaseOnly)
                {
                    m_basePage = new WizPageSchedule(null, m_Connection, ij);
                    // The page is marked dirty before it is added, so it starts out in the changed
                    // state.
                    m_basePage.Dirty = true;
                    AddPage(m_basePage);
                }
            }
            catch (Exception exc)
            {
                // A failure while building the page is reported but not rethrown, so the dialog is
                // still created, possibly with no page added.
                Result result = new Result("ERR_SCHEDULE_LOAD");
                VProUtils.ShowErrorMessage(this.Handle, 
                    this.Text, result, exc.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Keeps the three extra flags in fields and passes them on to the page.
        /// </summary>
        public RADConvertJobSchedule(VProConnection conn, IP2vSystemInfo ij, bool bSaveConvertJob, 
            bool bBaseOnly, bool bLSRM, bool bIsCalledFromManager, bool bIsFoundOlderVersion, bool isNewServer)
        {
            // Required designer variables.
            //
            InitializeComponent();

            PersistSize = false;			
			PersistLocation = false;			
			SaveSettings = false; // Removes apply button.                                            
			ShowApplyButton = false;

            m_Connection = conn;
            if(m_Connection != null)
            {
                m_Protector = m_Connection.Protector;
            }
            m_bSaveConvertJob = bSaveConvertJob;
            m_bBaseOnly = bBaseOnly;
            m_ConvertJob = ij;
            this.bIsCalledFromManager = bIsCalledFromManager;
            this.bIsFoundOlderVersion = bIsFoundOlderVersion;
            this.bIsNewServer = isNewServer;
            try
            {
                if (bBaseOnly)
                {
                    m_basePage = new WizPageSchedule(null, m_Connection, ij,bIsCalledFromManager,bIsFoundOlderVersion,bIsNewServer);
                    m_basePage.Dirty = true;
                    AddPage(m_basePage);
                }
            }
            catch (Exception exc)
            {
                Result result = new Result("ERR_SCHEDULE_LOAD");
                VProUtils.ShowErrorMessage(this.Handle, 
                    this.Text, result, exc.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// The order is fixed: the page values are taken first, then the lock check runs, then the
        /// job is added, then locations are synced; any failed step returns false.
        /// </summary>
        public override bool Apply()
        {            
            if (m_basePage != null && !m_basePage.SetDetails())
            {
                return false;
            }

            try
            {
                if(m_bSaveConvertJob)
                {
                    if (VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, m_ConvertJob))
                        return false;

                    ((IProtectorAuto6)m_Protector).AddConversionJob(m_ConvertJob);

                    // (p2v) Sync again after save (for P2V, ignore error)
                    // 
                    VProUtils.SyncLocations(m_Connection, m_ConvertJob);
                }
            }
            catch (UnauthorizedAccessException exc)
            {
                // Permission failures get their own message key before the general catch handles
                // everything else.
                Result result = new Result("MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(this.Handle, 
                    this.Text, result, exc.Message, VProUtils.MessageFlags.Error);
                return false;

            }
            catch (Exception exc)
            {
                Result result = new Result("ERR_SAVING_SCHEDULE");
                VProUtils.ShowErrorMessage(this.Handle, 
                    this.Text, result, exc.Message, VProUtils.MessageFlags.Error);
                return false;
            }            

            return true;
        }

        /// <summary>
        /// The title names the job when RunJobDisplayText is available; a null job or a null text
        /// falls back to the generic edit-schedule title.
        /// </summary>
        public override void LocalizeText()
        {
            string szJobName = null;

            base.LocalizeText();
            
            if (m_ConvertJob != null)
            {
                szJobName = m_ConvertJob.RunJobDisplayText;
            }

            if (szJobName == null)
            {
                this.Text = StringTable.GetString("TOOLBUTTON_EDITSCHEDULE");
            }
            else
            {
                this.Text = StringTable.Format("UIM_TITLE_EDIT_SCHEDULE_SETTINGS", szJobName);
            }

            FinishButtonText = StringTable.GetString("BUTTON_OK");            
        }

        #region OVERRIDE
        /// <summary>
        /// The access check runs after base.OnLoad; if it fails, the dialog closes before any page
        /// is shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Verify permission
            //
            if (false == UIMainUtils.CheckControlAccess(m_Connection, this, true))
            {
                this.Close();
                return;
            }
            ShowPage("WizPageSchedule"); // need to show the schedule page only after 'm_Protector' is intialized';
        }
        #endregion OVERRIDE

        #region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Initialize 'this' data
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
        #endregion Component Designer generated code
    }
}
