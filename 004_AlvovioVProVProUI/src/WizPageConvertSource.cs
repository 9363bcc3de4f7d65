/*
 * Wizard page that hosts a recovery point selection control filling the whole page. On Next it
 * copies the conversion settings held by the wizard's current job onto the system info chosen in
 * that control, and stores that system info back as the current job. It also tells the destination
 * page which view the choice was made in. The constructor builds the control and wires its
 * selection-changed event to the Next button. When the wizard is editing a job rather than
 * creating one, the constructor loads the given system info into the control in schedule mode.
 */
using System;
using System.Windows.Forms;
using System.Text;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;


namespace Alvovio.VPro.VProUI 
{
	/// <summary>
	/// Source selection page within the convert wizard
	/// </summary>
	public class WizPageConvertSource : ClassicWizardPage
	{
        #region Private data members
        /// <summary>
        /// Current VPro machine name for connection.
        /// </summary>
        private VProConnection m_Connection = null;

        /// <summary>
        /// Selection control created in the constructor, not by the designer; LocalizeText, Next
        /// and ToString all read the user's choice from it.
        /// </summary>
        private UCtrlRecPointSelection m_uCtrlRecPointSelection;

        private System.ComponentModel.IContainer components;
        #endregion

        #region Initialization
        /// <summary>
        /// Constructor
        /// </summary>
        public WizPageConvertSource(VProConnection vProConn, string sDefaultFile, VProObj.IP2vSystemInfo systemInfo)
        {
            InitializeComponent();
            
            m_Connection = vProConn;

            // Built after InitializeComponent so it is added on top of the designer layout and,
            // through Dock Fill, takes the whole page area.
            m_uCtrlRecPointSelection = new UCtrlRecPointSelection(m_Connection, false, sDefaultFile);
            m_uCtrlRecPointSelection.Cursor = System.Windows.Forms.Cursors.Default;
            m_uCtrlRecPointSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            m_uCtrlRecPointSelection.Name = "m_uCtrlRecPointSelection";
            m_uCtrlRecPointSelection.TabIndex = 0;
            // Selection changes in the control enable or disable this page's Next button through
            // EnableNextButton.
            m_uCtrlRecPointSelection.RecoveryPointSelectionChanged += new UCtrlRecPointSelection.RecoveryPointSelectionHandler(this.EnableNextButton);
            this.Controls.Add(m_uCtrlRecPointSelection);

            // In edit mode the job's existing system info is loaded into the control; in create
            // mode the control is left as its own constructor set it up.
            if (!WizardConvert.IsCreateJob)
            {
                OnEditJob(systemInfo);
            }
        }//end: Constructor

        #endregion

        #region Overrides
        /// <summary>
        /// Called when user goes forward to this page through clicking Next button
        /// </summary>
        public override void Activate()
        {
            base.Activate();
        }//end: Activate()

        #endregion

        #region Public Methods
        public void OnSelectSchedule(bool isSchedule)
        {
            m_uCtrlRecPointSelection.RaiseSystemViewSelection(isSchedule);
        }

        /// <summary>
        /// Order matters: the control is switched to schedule view and given the system info before
        /// OnEdit runs, so OnEdit sees both.
        /// </summary>
        private void OnEditJob(VProObj.IP2vSystemInfo systemInfo)
        {
            OnSelectSchedule(true);
            this.m_uCtrlRecPointSelection.SystemInfo = systemInfo;
            this.m_uCtrlRecPointSelection.OnEdit();

        }      

        #endregion

        #region Event Handlers
        public override void LocalizeText()
        {
            base.LocalizeText();
            
            // this is needed for the Convert System back page.
            this.HeaderDescription = StringTable.GetString("CONVERT_SYSTEM_SELECTION_HDR_TEXT");
            this.HeaderTitle = StringTable.GetString("CONVERT_SYSTEM_SELECTION_HDR");
           
            m_uCtrlRecPointSelection.StringUseMySystem = StringTable.GetString("RADIO_USE_LATEST_RECOVERY_POINTS_CONVERT");
            m_uCtrlRecPointSelection.StringUseAlternateSystem = StringTable.GetString("RADIO_USE_ALTERNATE_SYSTEM_INDEX_CONVERT");
        }

        /// <summary>
        /// Called when user presses next button
        /// </summary>
        /// <returns>Returns false if data input missing or next page doesn't need to be shown</returns>
        public override bool Next()
        {
            base.Next();

            // The control's own Next decides whether the selection is complete; when it refuses,
            // nothing is copied and the wizard stays on this page.
            if (m_uCtrlRecPointSelection.Next() == true)
            {
                WizardConvert w = (WizardConvert)this.wizardParent;

                VProObj.IP2vSystemInfo src = m_uCtrlRecPointSelection.SystemInfo;
                VProObj.IP2vSystemInfo dest = w.GetCurrentJob();

                // The settings chosen on other pages live in the job returned by GetCurrentJob, so
                // they are copied onto the newly selected system info before it replaces the job
                // in SetCurrentJob.
                src.DestinationConversionType = dest.DestinationConversionType;
                src.RunJobDisplayText = dest.RunJobDisplayText;
                src.ESXImportLocation = dest.ESXImportLocation;
                src.ESXUploadLocation = dest.ESXUploadLocation;
                // Names run opposite to the data flow: sys2_src is the wizard's job and sys2_dest
                // is the selection, so values still go from the job into the selection.
                VProObj.IP2vSystemInfo2 sys2_src = dest as VProObj.IP2vSystemInfo2;
                VProObj.IP2vSystemInfo2 sys2_dest = src as VProObj.IP2vSystemInfo2;
                sys2_dest.SysPrep = sys2_src.SysPrep;
                sys2_dest.Task = sys2_src.Task;
                sys2_dest.Options = sys2_src.Options;
                sys2_dest.VolumesToConvert = sys2_src.VolumesToConvert;
                sys2_dest.OneDiskPerVolume = sys2_src.OneDiskPerVolume;
                // When both sides have an sv2i location and their display filenames differ, the
                // copied one-disk-per-volume flag is cleared. Example: job built from A.sv2i and
                // the user now picks B.sv2i, so OneDiskPerVolume becomes false.
                if (sys2_dest.Sv2iFileLocation != null && sys2_src.Sv2iFileLocation != null
                    && sys2_dest.Sv2iFileLocation.DisplayFilename != sys2_src.Sv2iFileLocation.DisplayFilename)
                {
                    sys2_dest.OneDiskPerVolume = false;
                }

                w.SetCurrentJob(src);

                // Each of the three static flags on the destination page is set from CurrentType,
                // so at most one is true; any other selection type clears all three.
                if( m_uCtrlRecPointSelection.CurrentType == UCtrlRecPointSelection.SelectionType.SYSTEM)
                {
                    WizPageConvertDestination.IsViewBySystem = true;
                }
                else
                {
                    WizPageConvertDestination.IsViewBySystem = false;
                }
                if( m_uCtrlRecPointSelection.CurrentType == UCtrlRecPointSelection.SelectionType.DATE)
                {
                    WizPageConvertDestination.IsViewByDate = true;
                }
                else
                {
                    WizPageConvertDestination.IsViewByDate = false;
                }
                if (m_uCtrlRecPointSelection.CurrentType == UCtrlRecPointSelection.SelectionType.FILENAME)
                {
                    WizPageConvertDestination.IsViewByFileName = true;
                }
                else
                {
                    WizPageConvertDestination.IsViewByFileName = false;
                }

                // The destination page is marked to be shown, so the wizard moves to it after this
                // page.
                RandomAccessOrWizardBasePage dest_page = w.GetWizPage(WizardConvert.PageType.DestinationPage);
                dest_page.ShowPage = true;
                
                return true;
            }

            return false;
        }//end: Next()

        /// <summary>
        /// Enable or Disable the next button.
        /// </summary>
        /// <param name="enable">True, enable, False: Disable</param>
        private void EnableNextButton(bool enable)
        {
            // Before the page has a parent form there are no wizard buttons to update, so the
            // request is ignored.
            if (ParentForm == null)
                return;
            this.EnableButtonNext = enable;
            Type type = ParentForm.GetType();
            // Only a form whose direct base type has this full name gets UpdatePageButtons; any
            // other form only has EnableButtonNext set.
            if (type.BaseType.FullName.CompareTo("Alvovio.VPro.VProUI.VProWizard") == 0)
            {
                ((VProWizard)ParentForm).UpdatePageButtons();
            }
        }

        # endregion
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            string title = StringTable.GetString("CONVERT_SOURCE_FILE_TO_BE_CONVERTED");
            sb.AppendLine(title);
            // With no selected restore point the summary is just the heading line.
            if (m_uCtrlRecPointSelection.SelectedRestorePointItem != null)
            {
                foreach (string item in m_uCtrlRecPointSelection.SelectedRestorePointItem.AllImageFilesWithPath)
                {
                    // Each image path is tab-indented on its own line.
                    sb.AppendLine("\t" + item + "\r");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WizPageConvertSource
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "WizPageConvertSource";
            this.Size = new System.Drawing.Size(504, 352);
            this.ResumeLayout(false);
        }
        #endregion
    }//end: class: WizPageConvertSource
}//end: namespace: VPro.VProUI
