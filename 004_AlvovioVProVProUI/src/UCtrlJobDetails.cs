/*
 * Displays the details of one image backup job: a General tab with a name/value property list, the
 * job description and the volumes the job covers, and a Schedule tab with up to two schedule
 * summaries. Callers push data in through the write-only JobItem, Volumes and Connection
 * properties. Setting JobItem or Volumes rebuilds the whole display through ShowProperties, while
 * setting Connection decides from licensing whether the Schedule tab is present. ShowProperties
 * moves itself onto the UI thread, clears every field, then fills them according to the job's
 * image type, and reports any exception in an error dialog. Connection should be set before a job
 * is shown whose volumes are not all in Volumes, because that lookup falls back to the connection.
 */
namespace Alvovio.VPro.VProUI
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class UCtrlJobDetails : Alvovio.UI.Controls.SymUserControl
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Controls that need to be localized.
		private System.Windows.Forms.TextBox m_tbDescription;
		private System.Windows.Forms.Label m_labelDescription;
		private System.Windows.Forms.ListView m_listDrives;
		private System.Windows.Forms.ColumnHeader m_colVolume;
		private System.Windows.Forms.ColumnHeader m_colLocation;
        private System.Windows.Forms.ToolStrip m_tsJobs;
        private System.Windows.Forms.ToolStripLabel m_lblJobDetailsTitle;
		private System.Windows.Forms.TabControl m_tabControl;
		private System.Windows.Forms.TabPage m_tpGeneral;
		private System.Windows.Forms.TabPage m_tpSchedule;
		private System.Windows.Forms.TextBox m_txtBottomSchedule;
		private System.Windows.Forms.TextBox m_txtTopSchedule;
		private System.Windows.Forms.Label m_lblBottomSchedule;
		private System.Windows.Forms.Label m_lblTopSchedule;
		private System.Windows.Forms.ColumnHeader m_colFilename;
		/// <summary>
		/// Rows are added only through AddJobProperty, so a property whose value is null gets no
		/// row at all.
		/// </summary>
		private System.Windows.Forms.ListView m_listProperties;
		private System.Windows.Forms.ColumnHeader m_colPropName;
		private System.Windows.Forms.ColumnHeader m_colPropValue;

        // Job that we're dealing with.
		private OtherJobItem m_JobItem;
        /// <summary>
        /// Taken from m_JobItem whenever JobItem is set; while it is null, ShowProperties leaves
        /// every field empty.
        /// </summary>
        private VProObj.ImageJob m_ImageJob;
		/// <summary>
		/// Searched first when matching a job's volume IDs; ShowProperties may replace it with the
		/// connection's volume list.
		/// </summary>
		private object[] m_Volumes;
        private VProConnection m_Connection;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not delete or modify the contents of this method with the
        /// code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlJobDetails));
            this.m_tbDescription = new System.Windows.Forms.TextBox();
            this.m_listDrives = new System.Windows.Forms.ListView();
            this.m_colVolume = new System.Windows.Forms.ColumnHeader();
            this.m_colLocation = new System.Windows.Forms.ColumnHeader();
            this.m_colFilename = new System.Windows.Forms.ColumnHeader();
            this.m_tsJobs = new System.Windows.Forms.ToolStrip();
            this.m_lblJobDetailsTitle = new System.Windows.Forms.ToolStripLabel();
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_tpGeneral = new System.Windows.Forms.TabPage();
            this.m_listProperties = new System.Windows.Forms.ListView();
            this.m_colPropName = new System.Windows.Forms.ColumnHeader();
            this.m_colPropValue = new System.Windows.Forms.ColumnHeader();
            this.m_labelDescription = new System.Windows.Forms.Label();
            this.m_tpSchedule = new System.Windows.Forms.TabPage();
            this.m_txtBottomSchedule = new System.Windows.Forms.TextBox();
            this.m_txtTopSchedule = new System.Windows.Forms.TextBox();
            this.m_lblTopSchedule = new System.Windows.Forms.Label();
            this.m_lblBottomSchedule = new System.Windows.Forms.Label();
            this.m_tsJobs.SuspendLayout();
            this.m_tabControl.SuspendLayout();
            this.m_tpGeneral.SuspendLayout();
            this.m_tpSchedule.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tbDescription
            // 
            resources.ApplyResources(this.m_tbDescription, "m_tbDescription");
            this.m_tbDescription.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbDescription.Name = "m_tbDescription";
            this.m_tbDescription.ReadOnly = true;
            // 
            // m_listDrives
            // 
            resources.ApplyResources(this.m_listDrives, "m_listDrives");
            this.m_listDrives.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colVolume,
            this.m_colLocation,
            this.m_colFilename});
            this.m_listDrives.FullRowSelect = true;
            this.m_listDrives.GridLines = true;
            this.m_listDrives.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_listDrives.MultiSelect = false;
            this.m_listDrives.Name = "m_listDrives";
            this.m_listDrives.UseCompatibleStateImageBehavior = false;
            this.m_listDrives.View = System.Windows.Forms.View.Details;
            this.m_listDrives.Enter += new System.EventHandler(this.m_listDrives_Enter);
            // 
            // m_colVolume
            // 
            resources.ApplyResources(this.m_colVolume, "m_colVolume");
            // 
            // m_colLocation
            // 
            resources.ApplyResources(this.m_colLocation, "m_colLocation");
            // 
            // m_colFilename
            // 
            resources.ApplyResources(this.m_colFilename, "m_colFilename");
            // 
            // m_tsJobs
            // 
            this.m_tsJobs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_tsJobs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lblJobDetailsTitle});
            resources.ApplyResources(this.m_tsJobs, "m_tsJobs");
            this.m_tsJobs.Name = "m_tsJobs";
            // 
            // m_lblJobDetailsTitle
            // 
            resources.ApplyResources(this.m_lblJobDetailsTitle, "m_lblJobDetailsTitle");
            this.m_lblJobDetailsTitle.Name = "m_lblJobDetailsTitle";
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.m_tpGeneral);
            this.m_tabControl.Controls.Add(this.m_tpSchedule);
            resources.ApplyResources(this.m_tabControl, "m_tabControl");
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            // 
            // m_tpGeneral
            // 
            this.m_tpGeneral.BackColor = System.Drawing.SystemColors.Window;
            this.m_tpGeneral.Controls.Add(this.m_listProperties);
            this.m_tpGeneral.Controls.Add(this.m_tbDescription);
            this.m_tpGeneral.Controls.Add(this.m_labelDescription);
            this.m_tpGeneral.Controls.Add(this.m_listDrives);
            resources.ApplyResources(this.m_tpGeneral, "m_tpGeneral");
            this.m_tpGeneral.Name = "m_tpGeneral";
            // 
            // m_listProperties
            // 
            resources.ApplyResources(this.m_listProperties, "m_listProperties");
            this.m_listProperties.CausesValidation = false;
            this.m_listProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colPropName,
            this.m_colPropValue});
            this.m_listProperties.FullRowSelect = true;
            this.m_listProperties.GridLines = true;
            this.m_listProperties.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_listProperties.MultiSelect = false;
            this.m_listProperties.Name = "m_listProperties";
            this.m_listProperties.UseCompatibleStateImageBehavior = false;
            this.m_listProperties.View = System.Windows.Forms.View.Details;
            // 
            // m_colPropName
            // 
            resources.ApplyResources(this.m_colPropName, "m_colPropName");
            // 
            // m_colPropValue
            // 
            resources.ApplyResources(this.m_colPropValue, "m_colPropValue");
            // 
            // m_labelDescription
            // 
            resources.ApplyResources(this.m_labelDescription, "m_labelDescription");
            this.m_labelDescription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_labelDescription.Name = "m_labelDescription";
            // 
            // m_tpSchedule
            // 
            this.m_tpSchedule.BackColor = System.Drawing.SystemColors.Window;
            this.m_tpSchedule.Controls.Add(this.m_txtBottomSchedule);
            this.m_tpSchedule.Controls.Add(this.m_txtTopSchedule);
            this.m_tpSchedule.Controls.Add(this.m_lblTopSchedule);
            this.m_tpSchedule.Controls.Add(this.m_lblBottomSchedule);
            resources.ApplyResources(this.m_tpSchedule, "m_tpSchedule");
            this.m_tpSchedule.Name = "m_tpSchedule";
            // 
            // m_txtBottomSchedule
            // 
            resources.ApplyResources(this.m_txtBottomSchedule, "m_txtBottomSchedule");
            this.m_txtBottomSchedule.Name = "m_txtBottomSchedule";
            this.m_txtBottomSchedule.ReadOnly = true;
            // 
            // m_txtTopSchedule
            // 
            resources.ApplyResources(this.m_txtTopSchedule, "m_txtTopSchedule");
            this.m_txtTopSchedule.Name = "m_txtTopSchedule";
            this.m_txtTopSchedule.ReadOnly = true;
            // 
            // m_lblTopSchedule
            // 
            resources.ApplyResources(this.m_lblTopSchedule, "m_lblTopSchedule");
            this.m_lblTopSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_lblTopSchedule.Name = "m_lblTopSchedule";
            // 
            // m_lblBottomSchedule
            // 
            resources.ApplyResources(this.m_lblBottomSchedule, "m_lblBottomSchedule");
            this.m_lblBottomSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_lblBottomSchedule.Name = "m_lblBottomSchedule";
            // 
            // UCtrlJobDetails
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_tabControl);
            this.Controls.Add(this.m_tsJobs);
            resources.ApplyResources(this, "$this");
            this.Name = "UCtrlJobDetails";
            this.Load += new System.EventHandler(this.UCtrlJobDetails_Load);
            this.m_tsJobs.ResumeLayout(false);
            this.m_tsJobs.PerformLayout();
            this.m_tabControl.ResumeLayout(false);
            this.m_tpGeneral.ResumeLayout(false);
            this.m_tpGeneral.PerformLayout();
            this.m_tpSchedule.ResumeLayout(false);
            this.m_tpSchedule.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        public UCtrlJobDetails()
        {
			InitializeComponent();

			// The title uses the shared enterprise font at the tool strip text size in bold, set
			// after InitializeComponent so the resource-applied font is overridden.
			m_lblJobDetailsTitle.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TOOL_STRIP_TEXT, System.Drawing.FontStyle.Bold);

			LoadStrings();
		}

		public override void LocalizeText()
		{
		}

		/// <summary>
		/// Runs at construction and again on Load. It resets both schedule labels to their default
		/// captions and empties both schedule boxes, whose text and captions ShowProperties later
		/// sets per job type.
		/// </summary>
		private void LoadStrings()
		{
			m_colPropName.Text			= Alvovio.Resources.StringTable.GetString( "COL_PROPERTY");
			m_colPropValue.Text			= Alvovio.Resources.StringTable.GetString( "COL_VALUE");
			m_lblJobDetailsTitle.Text		= Alvovio.Resources.StringTable.GetString( "HEADER_DETAILS");
			m_labelDescription.Text		= Alvovio.Resources.StringTable.GetString( "UIM_LABEL_EVENTPROPERTY_DESCRIPTION");
			m_colVolume.Text			= Alvovio.Resources.StringTable.GetString( "COL_VOLUMES_DRIVENAME");
			m_colLocation.Text			= Alvovio.Resources.StringTable.GetString( "COL_LOCATION");
			m_colFilename.Text			= Alvovio.Resources.StringTable.GetString( "COL_IMAGEJOBFOLDERSEDITOR_FILE");
			m_lblBottomSchedule.Text	= Alvovio.Resources.StringTable.GetString( "LABEL_POINT_SCHEDULE");
			m_lblTopSchedule.Text		= Alvovio.Resources.StringTable.GetString( "UIM_LABEL_RECOVERY_POINT_SET");
			m_tpGeneral.Text			= Alvovio.Resources.StringTable.GetString( "LABEL_GENERAL");
			m_tpSchedule.Text			= Alvovio.Resources.StringTable.GetString( "TITLE_SCHEDULE");

			m_txtTopSchedule.Text    = "";
			m_txtBottomSchedule.Text    = "";
		}

		/// <summary>
		/// Write-only. Assigning null clears the display; any other value caches its ImageJob and
		/// redraws at once.
		/// </summary>
		public OtherJobItem JobItem
		{
			set
			{
				m_JobItem = value;
				if ( m_JobItem != null ) 
				{
					m_ImageJob = m_JobItem.ImageJob;
				} 
				else 
				{
					m_ImageJob = null;
				}

				ShowProperties();
			}
		}
    
		/// <summary>
		/// Write-only; assigning it redraws at once so volume names can be matched against the new
		/// list.
		/// </summary>
		public object[] Volumes
		{
			set 
			{
				m_Volumes = value;
				ShowProperties();
			}
		}

		public VProConnection Connection
		{
			set 
			{
				m_Connection = value;

				// The page is removed first so that re-assigning the connection never adds the
				// Schedule tab twice; it comes back only when the licence allows backup
				// scheduling.
				m_tabControl.TabPages.Remove(m_tpSchedule);
				bool enableSchedule =  new LicensingAbilities(m_Connection).IsBackupSchedulingEnabled;
				if (enableSchedule)
				{
					m_tabControl.TabPages.Add(m_tpSchedule);				
				}
			}
		}

        /// <summary>
        /// Rebuilds every field from m_ImageJob and m_Volumes, and is safe to call repeatedly
        /// because each run starts by clearing what the previous one filled.
        /// </summary>
        private void ShowProperties()
        {
			if ( InvokeRequired )
			{
				// BeginInvoke is asynchronous, so a call from a worker thread returns before the
				// display has changed.
				BeginInvoke( new MethodInvoker( ShowProperties ) );
				return;
			}

			try
			{
				// Paired with ResumeLayout in the finally block, so layout resumes even when
				// filling fails.
				SuspendLayout();
				m_listProperties.Items.Clear();
				m_txtTopSchedule.Text = "";
				m_txtBottomSchedule.Text = "";
				m_tbDescription.Text = "";
				// The bottom schedule row starts hidden; only incremental jobs and jobs of an
				// unrecognised type show it again below.
				m_lblBottomSchedule.Visible = false;
				m_txtBottomSchedule.Visible = false;

				m_listDrives.Items.Clear();
				if ( m_ImageJob != null )
				{
					// Create the job specific properties.
					String sImageType = null;
					String sCompression = null;
					String sQuota = null;
					String sTOC = null;
					String sImageVerification = null;
					String sRemote = null;
					String sOffsite = null;

					VProObj.eIMAGE_COMPRESSION ic = m_ImageJob.Compression;
					// MEDIUM and DATA both display as medium, and any unrecognised compression
					// value falls back to the none text.
					switch ( ic )
					{
						case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_NONE:
						{
							sCompression = Alvovio.Resources.StringTable.GetString( "IMAGE_COMPRESSION_NONE" );
							break;
						}

						case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_LOW:
						{
							sCompression = Alvovio.Resources.StringTable.GetString( "IMAGE_COMPRESSION_LOW" );
							break;
						}

						case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_MEDIUM:
						case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_DATA:
						{
							sCompression = Alvovio.Resources.StringTable.GetString( "IMAGE_COMPRESSION_MEDIUM" );
							break;
						}

						case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_HIGH:
						{
							sCompression = Alvovio.Resources.StringTable.GetString( "IMAGE_COMPRESSION_HIGH" );
							break;
						}

						default:
						{
							sCompression = Alvovio.Resources.StringTable.GetString( "IMAGE_COMPRESSION_NONE" );
							break;
						}
					}


					VProObj.IImageJob4 im = m_ImageJob as VProObj.IImageJob4;
					// The TOC row appears only for jobs that implement IImageJob4 and are not
					// file-based; otherwise sTOC stays null and AddJobProperty drops the row. When
					// TOC generation is off, the not-licensed string is shown.
					if (im is VProObj.IImageJob4 && m_ImageJob.Type != VProSvc.eIMAGE_TYPE.IMAGE_FILE_BASE)
					{
						if (im.GenerateTOC) 
						{
							sTOC = Alvovio.Resources.StringTable.GetString( "LABEL_ENABLED" );
						}
						else
						{
							sTOC = Alvovio.Resources.StringTable.GetString( "LABEL_NOT_LICENSED" );
						}
					}
					else
					{
						sTOC = null;
					}

					// This holds a string-table key, not display text. The branches below swap it,
					// so the quota row's label matches the job type.
					String sScheduleLabel = "LABEL_IMAGEJOBPROPERTY_QUOTA_FULL"; // Changed in case we have an incremental job.

					// The `as` casts yield null when a task is absent or of another type, and each
					// use below checks for that before formatting a schedule.
					VProScheduler.Task task = m_ImageJob.Task as VProScheduler.Task;
					VProScheduler.Task itask = m_ImageJob.IncrementalTask as VProScheduler.Task;

					// File-based and full jobs show one schedule (the incremental task and the
					// main task respectively). Incremental jobs add the base interval summary as
					// the bottom row. Any other type shows the incremental task on top and the
					// main task below.
					if ( m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FILE_BASE )
					{
						sScheduleLabel = "LABEL_IMAGEJOBPROPERTY_QUOTA_FF";
						sImageType = Alvovio.Resources.StringTable.GetString( "IMAGEJOB_TYPE_FILE_FOLDER" );
						m_lblTopSchedule.Text = Alvovio.Resources.StringTable.GetString("LABEL_FF_SCHEDULE_DESC");
						if (itask != null)
						{
							m_txtTopSchedule.Text = ProtectorUtils.FixLineFeeds(Alvovio.Resources.StringTable.Format("SCHEDULE_DESCRIPTION_FORMAT2", itask.DisplayName, ProtectorUtils.GetNextRunTimeString(m_ImageJob,itask)));
						}
						m_lblBottomSchedule.Visible = false;
						m_txtBottomSchedule.Visible = false;
					}
					else if ( m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT )
					{
						sScheduleLabel = "LABEL_IMAGEJOBPROPERTY_QUOTA_SET";
						sImageType = Alvovio.Resources.StringTable.GetString( "UIM_TYPE_BASE_AND_INCREMENTAL" );
						m_lblTopSchedule.Text = Alvovio.Resources.StringTable.GetString("LABEL_POINT_SCHEDULE");
						if (itask != null)
						{
							m_txtTopSchedule.Text = ProtectorUtils.FixLineFeeds(Alvovio.Resources.StringTable.Format("SCHEDULE_DESCRIPTION_FORMAT2", itask.DisplayName, ProtectorUtils.GetNextRunTimeString(m_ImageJob,itask)));
						}
						m_lblBottomSchedule.Visible = true;
						m_txtBottomSchedule.Visible = true;
						m_lblBottomSchedule.Text = Alvovio.Resources.StringTable.GetString("UIM_LABEL_RECOVERY_POINT_SET");

						String sBaseIntervalSummary = null;
						VProObj.IImageJob2 im2 = m_ImageJob as VProObj.IImageJob2;
						if (im2 != null)
						{
							// The base interval summary is available only when the job implements
							// IImageJob2; otherwise the bottom box stays empty.
							sBaseIntervalSummary = VProUtils.GetBaseIntervalString(im2.BaseInterval);
						}
						if (sBaseIntervalSummary != null)
						{
							m_txtBottomSchedule.Text = sBaseIntervalSummary;
						}
					}
					else if ( m_ImageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL )
					{
						sScheduleLabel = "LABEL_IMAGEJOBPROPERTY_QUOTA_FULL";
						sImageType = Alvovio.Resources.StringTable.GetString( "UIM_TYPE_FULL_BACKUP" );
						m_lblTopSchedule.Text = Alvovio.Resources.StringTable.GetString("LABEL_FULL_SCHEDULE_DESC");
						if (task != null)
						{
							m_txtTopSchedule.Text = ProtectorUtils.FixLineFeeds(Alvovio.Resources.StringTable.Format("SCHEDULE_DESCRIPTION_FORMAT2", task.DisplayName, ProtectorUtils.GetNextRunTimeString(m_ImageJob,task)));
						}
						m_lblBottomSchedule.Visible = false;
						m_txtBottomSchedule.Visible = false;
					}
					else
					{
						sScheduleLabel = "LABEL_IMAGEJOBPROPERTY_QUOTA_SET";
						sImageType = Alvovio.Resources.StringTable.GetString( "UIM_TYPE_BASE_AND_INCREMENTAL" );
						m_lblTopSchedule.Text = Alvovio.Resources.StringTable.GetString("LABEL_POINT_SCHEDULE");
						if (itask != null)
						{
							m_txtTopSchedule.Text = ProtectorUtils.FixLineFeeds(Alvovio.Resources.StringTable.Format("SCHEDULE_DESCRIPTION_FORMAT2", itask.DisplayName, ProtectorUtils.GetNextRunTimeString(m_ImageJob,itask)));
						}
						m_lblBottomSchedule.Text = Alvovio.Resources.StringTable.GetString("UIM_LABEL_RECOVERY_POINT_SET");
						if (task != null)
						{
							m_txtBottomSchedule.Text = ProtectorUtils.FixLineFeeds(Alvovio.Resources.StringTable.Format("SCHEDULE_DESCRIPTION_FORMAT2", task.DisplayName, ProtectorUtils.GetNextRunTimeString(m_ImageJob,task)));
						}
						m_lblBottomSchedule.Visible = true;
						m_txtBottomSchedule.Visible = true;
					}

					// Quota.

					if ( m_ImageJob.Quota != 0 )
					{
						// A quota of 5 shows as "5"; a quota of zero shows the string-table limit
						// message instead.
						sQuota = Convert.ToString( m_ImageJob.Quota );
					}
					else
					{
						sQuota = Alvovio.Resources.StringTable.GetString( "MSG_RECOVERY_POINT_SET_LIMIT" );
					}

					// Verification and off-site status apply only to non-file-based jobs; for
					// file-based jobs both stay null, so neither row is added.
					if ( m_ImageJob.Type != VProSvc.eIMAGE_TYPE.IMAGE_FILE_BASE ) 
					{
						// Image Verification
						if ( m_ImageJob.VerifyImage ) 
						{
							sImageVerification = Alvovio.Resources.StringTable.GetString( "LABEL_ENABLED" );
						} 
						else 
						{
							sImageVerification = Alvovio.Resources.StringTable.GetString( "LABEL_NOT_LICENSED" );
						}

						// Off-site copy status
						sOffsite = m_JobItem.OffsiteStatus;
					} 
					else
					{
						sImageVerification = null;
					}

					VProObj.IImageJob5 im5 = m_ImageJob as VProObj.IImageJob5;
					if (im5 != null) 
					{
						// The managed row is added only when the job implements IImageJob5 and
						// reports Managed; otherwise sRemote stays null and is skipped below.
						if (im5.Managed )
						{
							sRemote = Alvovio.Resources.StringTable.GetString("MSG_MANAGED_REMOTELY");
						} 
					}

					// Rows appear in this fixed order, and any row whose value is null is skipped.
					AddJobProperty("COL_NAME", m_ImageJob.DisplayName);
					AddJobProperty( "COL_TYPE", sImageType );
					AddJobProperty( "LABEL_IMAGEPROPERTY_COMPRESSION", sCompression );
					AddJobProperty( sScheduleLabel, sQuota );
					AddJobProperty( "LABEL_TOC_GENERATION_NO_COLON", sTOC );
					AddJobProperty( "LABEL_VERIFY_IMAGE", sImageVerification );
					AddJobProperty( "COL_OFFSITE", sOffsite );	

					if ( sRemote != null ) 
					{
						AddJobProperty( "MSG_MANAGED_LABEL", sRemote);
					}

					// Description
					m_tbDescription.Text = ProtectorUtils.FixLineFeeds( m_ImageJob.Description );

					// Volumes included in the job.
					object[] oaVolumeIds = (object[])m_ImageJob.Volumes;
					// Each element of the job's volume array is cast to string; every ID gets a
					// row, whether or not a matching volume is found.
					foreach ( string sID in oaVolumeIds )
					{
						VProObj.Volume volume = null;

						// Check if the volume belongs to our computer.
						if ( m_Volumes != null )
						{
							// First check the internal volumes list.
							foreach ( VProObj.IVolume4 v2 in m_Volumes )
							{
								// The loop does not break, so if several entries match an ID, the
								// last one wins.
								if ( v2.IsID( sID ) )
								{
									volume = (VProObj.Volume)v2;
								}
							}

							// When the caller's list has no match, the connection's list replaces
							// m_Volumes for this and every later ID and refresh. This needs
							// m_Connection to be set, or the exception is caught and reported
							// below. If m_Volumes was null from the start, no lookup happens and
							// the row is built with a null volume.
							if ( volume == null )
							{
								m_Volumes = m_Connection.Volumes;
								if ( m_Volumes != null )
								{
									// Now try the public list of volumes.
									foreach ( VProObj.IVolume4 v4 in m_Volumes )
									{
										if ( v4.IsID( sID ) )
										{
											volume = (VProObj.Volume)v4;
										}
									}
								}
							}
						}

						m_listDrives.Items.Add( new VolumeLocationItem( sID, volume, m_ImageJob ) );
					}
				}
			}
			catch ( Exception exc )
			{
				// Any failure while filling, such as a failed cast of a volume ID, ends up here;
				// the fields filled before the failure stay as they are.
				Result r = new Result( "ERR_IMAGEJOB_PROPERTIES" );
				VProUtils.ShowErrorMessage( Handle, Alvovio.Resources.StringTable.GetString( "TITLE_ERROR" ), r, exc.Message, VProUtils.MessageFlags.Error );
			}
			finally
			{
				ResumeLayout( false );
			}
		}        

		/// <summary>
		/// On entering the list, focus goes to the current selection, scrolled into view, or else
		/// the first row is selected, so keyboard navigation always starts on a row.
		/// </summary>
		private void m_listDrives_Enter( object sender, System.EventArgs e )
		{
			if ( m_listDrives.Items.Count > 0 )
			{
				if ( m_listDrives.SelectedItems.Count > 0 )
				{
					m_listDrives.SelectedItems[0].EnsureVisible();
					m_listDrives.SelectedItems[0].Focused = true;
				}
				else
				{
					m_listDrives.Items[0].Selected = true;
					m_listDrives.Items[0].Focused = true;
				}
			}
		}

		/// <summary>
		/// Strings are reloaded here as well, and the read-only boxes and the drive list take the
		/// control's background so they blend with the page.
		/// </summary>
		private void UCtrlJobDetails_Load(object sender, System.EventArgs e)
		{
			LoadStrings();
			m_tbDescription.BackColor = this.BackColor;
			m_txtTopSchedule.BackColor = this.BackColor;
			m_txtBottomSchedule.BackColor = this.BackColor;
			m_listDrives.BackColor = this.BackColor;
        }

		/// <summary>
		/// Adds a row only when both arguments are non-null; the first column is looked up from the
		/// key, while the value is shown as given.
		/// </summary>
		private void AddJobProperty( string sNameId, string sValue )
		{
			if ( ( sNameId != null ) && ( sValue != null ) )
			{
				m_listProperties.Items.Add( new ListViewItem( new string[] { 
					Alvovio.Resources.StringTable.GetString( sNameId ), 
					sValue
				} ) );
			}
		}
	}
}
