using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


using RPAM;
using EasySetupInt;
using VProAuto;
using VProObj;
using VProScheduler;
using SreAPICom;
using NotifyHandler;
using ComLicense;
using ObjectPicker;
using FileBackup;
using EventMonitors;

using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI {
    /// <summary>
    /// Scheduler RAD dialog page that runs a backup when the ThreatCon level reaches a selected threshold.
    /// </summary>
    public partial class RADPageSchedThreatCon : RandomAccessDialogPage {

        //Properties
            private ArrayList m_alMonitors = new ArrayList();
            private IProtectorAuto m_Protector;

        private VProConnection m_Connection = null;

        // Private members
        private ulong m_ulThreatConThreshold = 0;
        private bool m_bInitialized = false;
        private ImageJob m_ImageJob = null;
        private Form parentForm;
        private string m_sLevelText = string.Empty;    // Level string to be rendered

        public const string EVENT_MONITOR_THREATCONCHANGE = "EventThreatConChange";

        /// <summary>
        /// Constructor for RADPageSchedThreatCon.
        /// </summary>
        /// <param name="parentFrm">The parent form.</param>
        /// <param name="conn">Connection to the VPro API.</param>
        /// <param name="ij">Instance of the ImageJob.</param>
        public RADPageSchedThreatCon(Form parentFrm, VProConnection conn, ImageJob ij) {
            InitializeComponent();

            parentForm = parentFrm;
            // Put the image job in screen scope
            m_ImageJob = ij;

            // Use sent in connection
            m_Connection = conn;

            // 10/2008 Refactor Connection
            if (null != m_Connection)
                m_Protector = m_Connection.Protector;

            // The paint handler draws m_sLevelText over whichever image DisplayLevel has set.
            m_picLevel.Paint += new PaintEventHandler(m_picLevel_Paint);

            LoadStrings();
        }

		#region RAD Page handlers
        public override void LocalizeText() {

        }

        // Apply Changes
        /// <summary>
        /// Moves the values written to the UI onto the object returned by the RAD Manager.
        /// </summary>
        /// <returns>True if the succeeded, must return False to stop form closing</returns>
        public override bool Apply() {
            // Until the page is initialized the job is left untouched and closing is allowed.
            if (false == m_bInitialized) return true;

            // If threat monitor is deselected remove from monitor array
            try
            {
                // Start with a new list so monitors from an earlier call are not kept
                m_alMonitors = new ArrayList();

                // Load all the monitors from the job
                Object schedMonitors = m_ImageJob.EventMonitors;

                // Remove ThreatCon monitors
                if ( null != schedMonitors ) {
                    // EventMonitors is cast to System.Array, so a non-null value that is not an
                    // array throws here. The catch below then reports it as a save error.
                    foreach (Object monitor in (System.Array)schedMonitors)
                    {
                        // Any existing ThreatCon monitor is dropped, so the job ends up with at
                        // most one ThreatCon monitor, the one built from the current selection.
                        if (! (monitor is ThreatConMonitor))
                        {
                            // m_alMonitors is reset at the start of Apply, as SetDetails does,
                            // so the job's non-ThreatCon monitors are added only once.
                            m_alMonitors.Add(monitor);
                        }
                    }
                }

                // Add a ThreatCon monitor if needed
                if (m_cbxThreshold.SelectedIndex != 0)
                {
                    IThreatConMonitor threatConMonitor = new ThreatConMonitorClass();
                    // The threshold is always between 0 and 4, so the cast to uint cannot lose
                    // data.
                    threatConMonitor.ThreatConThreshold = (uint)m_ulThreatConThreshold;
                    m_alMonitors.Add(threatConMonitor);
                }

                // Save the monitors to the job
                m_ImageJob.EventMonitors = m_alMonitors.ToArray();
            }
            catch ( System.Exception e ) {
                // Returning false keeps the dialog open after the error is shown.
                Result res = new Result( "ERR_SAVING_SCHEDULE" );
                VProUtils.ShowErrorMessage(Handle, Text, res, e.Message, VProUtils.MessageFlags.Error);
                return false;
             }

            return true;
        }

        // Set Values / Reset
        /// <summary>
        /// Rebuilds the job's event monitors from the current ThreatCon selection.
        /// This method is called only if a cancel or reset has occured.
        /// </summary>
        public void SetDetails() {
            if (false == m_bInitialized) return;

            // SetDetails repeats the merge logic in Apply. A change made in one place must also be
            // made in the other.
            if ( null != m_alMonitors ) {

                // Reinit this list for subsequent use
                m_alMonitors = new ArrayList();

                // Load all the monitors from the job
                Object schedMonitors = m_ImageJob.EventMonitors;

                // Remove ThreatCon monitors
                if ( null != schedMonitors ) {
                    foreach (Object monitor in (System.Array)schedMonitors)
                    {
                        if (! (monitor is ThreatConMonitor))
                        {
                            m_alMonitors.Add(monitor);
                        }
                    }
                }

                // Add a ThreatCon monitor if needed
                if (m_cbxThreshold.SelectedIndex != 0)
                {
                    IThreatConMonitor threatConMonitor = new ThreatConMonitorClass();
                    threatConMonitor.ThreatConThreshold = (uint)m_ulThreatConThreshold;
                    m_alMonitors.Add(threatConMonitor);
                }

                // Save the monitors to the job
                m_ImageJob.EventMonitors = m_alMonitors.ToArray();

            }
        }

		#endregion

		#region UI handlers
		/// <summary>
		/// Enables controls on form change - notifies dialog of data change.
		/// </summary>
		private void OnChanged( object sender, EventArgs e ) {
			// Change notifications are sent only after initialization, so setting up the controls
			// does not mark the page as modified.
			if (true == m_bInitialized)
				DlgParent.NotifyDataChanged( this );
		}

		/// <summary>
		/// Selects the threshold of the job's ThreatCon monitor, if it has one.
		/// </summary>
		private void RADPageSchedThreatCon_Load( object sender, EventArgs e ) {
			try {
				Object schedMonitors = m_ImageJob.EventMonitors;
				if ( null != schedMonitors ) {
					foreach (Object monitor in (System.Array)schedMonitors) {
						IThreatConMonitor threatConMonitor = monitor as IThreatConMonitor;
						// Levels 4, 3 and 2 sit at indexes 1, 2 and 3.
						if ( null != threatConMonitor && threatConMonitor.ThreatConThreshold >= 2 && threatConMonitor.ThreatConThreshold <= 4 ) {
							m_cbxThreshold.SelectedIndex = 5 - (int)threatConMonitor.ThreatConThreshold;
							break;
						}
					}
				}
			}
			catch ( System.Exception ex ) {
				Result res = new Result( "ERR_SCHEDULE_PROPERTIES" );
				VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);
			}

			m_bInitialized = true;
		}

		private void m_cbxThreshold_SelectedIndexChanged( object sender, EventArgs e ) {
			// Index 0 is "off" and stores threshold 0. The other items are listed highest level
			// first, so the level is 5 minus the index: index 1 gives 4, index 2 gives 3, and
			// index 3 gives 2.
			m_ulThreatConThreshold = (uint) (m_cbxThreshold.SelectedIndex == 0 ? 0 : ( 5 - m_cbxThreshold.SelectedIndex ));
			DisplayLevel();
		}

		private void m_lUseThreshold_Click( object sender, EventArgs e ) {
			// Clicking the label moves focus to the list it describes.
			m_cbxThreshold.Focus();
		}

		private void m_picLevel_Paint( object sender, PaintEventArgs e ) {
			// Render the text to the picture box
			System.Drawing.Font drawFont = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily,
				7, FontStyle.Bold);
			Color textColor = Color.FromArgb(85, 85, 85);
			SolidBrush drawBrush = new SolidBrush(textColor);

			StringFormat drawFormat = new StringFormat();
			drawFormat.Alignment = StringAlignment.Center;

			Rectangle r;

			// Draw the label text at the bottom of the 80-pixel image, starting at (x, 60)
			r = new Rectangle(e.ClipRectangle.X, 60, e.ClipRectangle.Width, e.ClipRectangle.Height);

			// When "off" is selected this text is empty, so nothing is drawn.
			e.Graphics.DrawString(m_sLevelText, drawFont, drawBrush, r, drawFormat);
		}

		#endregion

		#region Private methods
		private void LoadStrings() {
			this.PageTitle = Alvovio.Resources.StringTable.GetString( "TAB_THREATCON_RESPONSE" );
			this.PageGroup = Alvovio.Resources.StringTable.GetString( "TITLE_EVENT_TRIGGERS" );

			this.HeaderTitle = Alvovio.Resources.StringTable.GetString( "TAB_THREATCON_RESPONSE" );
			this.HeaderDescription = Alvovio.Resources.StringTable.GetString( "UIM_TAB_MSG_THREATCON" );

			// Add initial strings
			m_lTriggerDesc.Text = Alvovio.Resources.StringTable.GetString( "UIM_LABEL_THREATCON_DESC" );
			m_lUseThreshold.Text = Alvovio.Resources.StringTable.GetString( "UIM_CB_USE_THRESHOLD" );

			// The items are rebuilt in code, which replaces the designer list. The order must stay
			// Off, Level 4, Level 3, Level 2, because the threshold math and the DisplayLevel
			// switch both rely on these positions.
			m_cbxThreshold.Items.Clear();
			m_cbxThreshold.Items.Add( Alvovio.Resources.StringTable.GetString( "UIM_DROPLIST_LEVEL0" ) ); // Off
			m_cbxThreshold.Items.Add( Alvovio.Resources.StringTable.GetString( "UIM_DROPLIST_LEVEL4" ) );
			m_cbxThreshold.Items.Add( Alvovio.Resources.StringTable.GetString( "UIM_DROPLIST_LEVEL3" ) );
			m_cbxThreshold.Items.Add( Alvovio.Resources.StringTable.GetString( "UIM_DROPLIST_LEVEL2" ) );
			// Setting the index raises SelectedIndexChanged, so the threshold is set to 0 and
			// DisplayLevel runs while the constructor is still running.
			m_cbxThreshold.SelectedIndex = 0;

			m_lLevelDesc.Text = Alvovio.Resources.StringTable.GetString( "UIM_LABEL_THREATCON_LEVEL0_DESC" );
		}

		private void DisplayLevel() {
			int nIdx = m_cbxThreshold.SelectedIndex;

			Bitmap bitmap;
			string description;

			switch (nIdx) {
				case 1:
					bitmap = Alvovio.VPro.VProUI.Properties.Resources.Level4_wTitle;
					// The selected item's text is reused as the overlay caption, so the caption
					// follows the localized list entry.
					m_sLevelText = m_cbxThreshold.SelectedItem.ToString();

					description = Alvovio.Resources.StringTable.GetString( "UIM_LABEL_THREATCON_LEVEL4_DESC" );
					break;
				case 2:
					bitmap = Alvovio.VPro.VProUI.Properties.Resources.Level3_wTitle;
					m_sLevelText = m_cbxThreshold.SelectedItem.ToString();

					description = Alvovio.Resources.StringTable.GetString( "UIM_LABEL_THREATCON_LEVEL3_DESC" );
					break;
				case 3:
					bitmap = Alvovio.VPro.VProUI.Properties.Resources.Level2_wTitle;
					m_sLevelText = m_cbxThreshold.SelectedItem.ToString();

					description = Alvovio.Resources.StringTable.GetString( "UIM_LABEL_THREATCON_LEVEL2_DESC" );
					break;
				// Index -1, meaning no selection, also falls through to the "off" image and
				// description.
				case 0:
				default:
					bitmap = Alvovio.VPro.VProUI.Properties.Resources.status_bad_128;
					m_sLevelText = string.Empty;

					description = Alvovio.Resources.StringTable.GetString( "UIM_LABEL_THREATCON_LEVEL0_DESC" );
					break;
			}

			m_picLevel.Image = (System.Drawing.Image) bitmap;
			m_lLevelDesc.Text = description;
		}


		#endregion
	}
}
