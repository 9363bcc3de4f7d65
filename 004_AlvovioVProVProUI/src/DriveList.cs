using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using VProObj;
namespace Alvovio.VPro.VProUI
{
	// This class contained a pair of ListView controls. One shows the volumes and other shows jobs and related info.
	public class DriveList
	{
		public event EventHandler selectedIndexChanged;

        VProConnection m_Connection;
        ListView m_VolumesListView;
        ListView m_JobsListView;
        Form m_Form;

        public ArrayList m_alShowAll;        //for all the data
        ArrayList m_alShowFiltered;         //for the data to be displayed

        ArrayList m_alBackupLocations;

        bool m_bShowAll;
        bool m_bShowExtData;

		bool m_bGettingStatus;

		private static int usingResource = 0;
		// protect against the scenario when a with no volumes is added
		// that test case cause an infinite loop to occur. 
		// this is a bit of a protection against this, as the job is removed
		// then re added in this routine. 
		private static bool buildLists = false;
        bool m_bCalledFromManager = false;
		public DriveList(Form frm, VProConnection vProConn, ListView volListView, ListView jobsListView, bool showExtData) : this ( frm ,  vProConn ,  volListView ,  jobsListView ,  showExtData, false)
		{
		}
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="frm">
        /// the Form hosting the list ie alvovio backup formn, backup now form, add protection form
        /// </param>
        /// <param name="vProConn">
        /// current connection object
        /// </param>
        /// <param name="volListView">
        /// List view of the volumes
        /// </param>
        /// <param name="jobsListView">
        /// List view of the jobs
        /// </param>
        /// <param name="showExtData">
        /// wether to show extended data or not
        /// </param>
        /// <param name="calledFromManager"> flag to indicate whether this is being used in the backup drive manager (the list user.</param>
        public DriveList(Form frm, VProConnection vProConn, ListView volListView, ListView jobsListView, bool showExtData, bool calledFromManager)
        {
            m_Form = frm;
            m_Connection = vProConn;
            m_VolumesListView = volListView;
            m_JobsListView = jobsListView;
            m_bShowExtData = showExtData;
            m_bCalledFromManager = calledFromManager;
        }
		/// <summary>
		/// Connection to HW Protector
		/// </summary>
		public virtual VProConnection Connection
		{
			get {return m_Connection;}
			set {m_Connection = value;}
		}


		public void LoadItems()
		{
			// Load All item is always loaded with false variable on
			m_bShowAll = false;
			// The reentry guard in BuildLists can make this return without rebuilding if a build
			// is already running.
			BuildLists(null);
		}

		public void PopulateVolumes()
		{
			if (m_bShowAll)
				PopulateVolumes(m_alShowAll);
			else
				PopulateVolumes(m_alShowFiltered);
		}

		/// <summary>
		/// Clears volumes arrays ( show all and the filtered)
		/// </summary>
		public void ClearVolumeArrays()
		{
			// This throws if BuildLists has never run, because both lists are created only there.
			m_alShowAll.Clear();
			m_alShowFiltered.Clear();
		}

		public void FillVolList(object[] oaVolumes)
		{
			if (m_Connection.Protector != null)
			{
				m_Form.Cursor = Cursors.WaitCursor;
				try
				{
					// Volumes passed in are used only for the job-removal pass in BuildLists; the
					// displayed list is always rebuilt from m_Connection.Volumes.
					BuildLists(oaVolumes);
				
					if (m_bShowAll)
						PopulateVolumes(m_alShowAll);
					else
						PopulateVolumes(m_alShowFiltered);
					
				}
				catch (System.UnauthorizedAccessException exc)
				{
					Result res = new Result("MSG_NO_PERMISSIONS");
					VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, res, exc.Message, VProUtils.MessageFlags.Error);
				}
				catch (System.Exception exc)
				{
					Result res = new Result("ERR_READING_BACKUP_DEFINITIONS");
					VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, res, exc.Message, VProUtils.MessageFlags.Error);
				}
				finally
				{
					m_Form.Cursor = Cursors.Default;
				}
			}
		}
		
		/// <summary>
		/// reads all volumes and fills two arrays
		/// also populates the ListViews
		/// </summary>
		public void ReadAndDisplayVolumes()
		{
			if (m_Connection.Protector != null)
			{
				m_Form.Cursor = Cursors.WaitCursor;

				try
				{
					BuildLists(null);
				
					if (m_bShowAll)
						PopulateVolumes(m_alShowAll);
					else
						PopulateVolumes(m_alShowFiltered);
					
				}
				catch (System.UnauthorizedAccessException exc)
				{
					Result res = new Result("MSG_NO_PERMISSIONS");
					VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, res, exc.Message, VProUtils.MessageFlags.Error);
				}
				catch (System.Exception exc)
				{
					Result res = new Result("ERR_READING_BACKUP_DEFINITIONS");
					VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, res, exc.Message, VProUtils.MessageFlags.Error);
				}
				finally
				{
					m_Form.Cursor = Cursors.Default;
				}
			}
		}

		public void BuildLists(object[] vols)
		{
			DateTime DTS = ProtectorUtils.OutputDebugInfo("DriveList BuildLists Start ");
			try
			{
				// The Interlocked exchange acts as a non-blocking reentry guard: if another build
				// is already in progress, this call returns at once without rebuilding, so both
				// lists keep whatever the running build produces. The flag is reset in the finally
				// below, including on the early return inside the loop.
				if ( System.Threading.Interlocked.Exchange(ref usingResource,1) == 0)
				{
					try
					{
						object[] oaVolumes=null;

						//initialize the two arrays
						m_alShowAll = new ArrayList();
						m_alShowFiltered = new ArrayList();

						// Read all Image Location and the image jobs it has from
						// m_Connection.BackupLocationItems  into the list
						
						// We are cloning the item so that the list is cloned, but Image locations and image jobs are connected object.
						m_alBackupLocations = (m_Connection.BackupLocationItems.Clone() as ArrayList);

						// Have the Protector read all the volumes
						if(vols==null)
							oaVolumes = (object[])m_Connection.Volumes;
						else
						{
							// its getting a list of all volumes including removable drives.
							oaVolumes = vols;
						}
						// Gather all the volumes and create Drive items.
						if (oaVolumes != null && !m_bCalledFromManager)
						{
							foreach (VProObj.IVolume4 VProVol in oaVolumes)
							{
								if (!VProVol.Valid)
								{
									ProtectorUtils.OutputDebugInfo("DriveList BuildLists 1 vol not valid: " + VProVol.DisplayName,DTS);
								}
								if (m_alBackupLocations != null && m_alBackupLocations.Count > 0)
								{
									foreach (BackupLocationItem blItem in m_alBackupLocations)
									{
										if (blItem.Volume != null && VProVol.ID == blItem.Volume.ID)
										{
											if (blItem.alImageJobs != null && blItem.alImageJobs.Count > 0)
											{
												string sJobID = null;
												VProObj.ImageJob job= null;
												sJobID = VProVol.TrackingJob;
												if (sJobID != null && sJobID.Length > 0 )
												{
													// The static buildLists flag is set after the first
													// confirmed removal and never cleared in this class,
													// so the question is asked at most once per process
													// across all DriveList instances; later passes skip
													// the removal entirely.
													if (!buildLists && DialogResult.Yes == AlertDialog.Show(
														StringTable.Format("UIM_ERR_REMOVE_JOB_FROM_BACKUP_LOCATION",
														VProUtils.GetVolumeDisplayText(blItem.Volume)),
														this.m_Form.Text,
														MessageBoxButtons.YesNo, MessageBoxIcon.Question))
													{
														buildLists = true;
														job = (VProObj.ImageJob)m_Connection.Protector.get_ImageJob(sJobID);
														object[] oVols = (object[])job.Volumes;
														// A job with a single volume is deleted outright,
														// since removing that volume would leave the job
														// with an empty volume list.
														if (oVols.Length == 1)
														{
														  // The only volume in this imageJob is protected by this image location at this time, 
														  // so remove the ImageJob to indicate no protection
															m_Connection.Protector.RemoveImageJob(job.ID);
														}
														else
														{
														   // The ImageJob is currently protecting other image locations, so just remove this 
														   // one from  the Volumes string
															object[] oTmpVols = new object[oVols.Length - 1];
															int i =0;
															int index=0;
															for (;i < oVols.Length ; i++)
															{
																if (!VProVol.IsID((string)oVols[i]))
																{
																	oTmpVols[index] = oVols[i];
																	index++;
																}
															}
															job.Volumes = (object)oTmpVols;
															// The lock check runs after job.Volumes has been
															// changed in memory but before AddImageJob, so a
															// locked or managed job is left unsaved. The return
															// also skips building the display lists, leaving
															// m_alShowAll and m_alShowFiltered as the empty
															// arrays created above.
															if (VProUtils.IsJobLockedOrManaged(m_Form, this.m_Form.Text, m_Connection, job))
															{
																// the job is locked or managed and cannot be changed.
																// exit 
																return;
															}
															// Save the imageJob with remove the protection
															m_Connection.Protector.AddImageJob(job);
														}
													}
												}
											}
										}
									}
								}
							}
						}
						// Volumes are re-read here even when a list was passed in, so the display
						// reflects the state after any job removals above and never the caller's
						// array.
						oaVolumes = (object[])m_Connection.Volumes;
						if (oaVolumes != null)
						{
							Alvovio.VPro.VProUI.DriveItem DI = null;
							foreach (VProObj.Volume VProVol in oaVolumes)
							{
								if (!VProVol.Valid)
								{
									ProtectorUtils.OutputDebugInfo("DriveList BuildLists 2 vol not valid: " + VProVol.DisplayName,DTS);
								}
								// first we need to filter out the items that are backup locations, as they
								// need to go in the first list
								Boolean bIsBackupLocation = false;
								BackupLocationItem blItem = null;
								if (m_alBackupLocations != null && m_alBackupLocations.Count >0)
								{
									// The loop does not break, so if several backup locations
									// share this volume ID, the last one found is attached to the
									// drive item.
									foreach (BackupLocationItem blItem2 in m_alBackupLocations)
									{
										if (blItem2.Volume != null && VProVol.ID == blItem2.Volume.ID)
										{
											bIsBackupLocation = true;
											blItem = blItem2;
										}
									}
								}
								string sJobID = VProVol.TrackingJob;
								VProObj.ImageJob VProImjob = null;
								ArrayList alOtherJobs = new ArrayList();
								object[] oJobs = (object[])m_Connection.Jobs;
								if (oJobs != null)
								{
									// The tracking job becomes the drive's primary job; every
									// other job that lists this volume ID goes into alOtherJobs. A
									// job matching the tracking ID is never also counted as an
									// "other" job.
									foreach (VProObj.ImageJob VProImjob2 in oJobs)
									{
										if (VProImjob2.ID == sJobID)
										{
											VProImjob = VProImjob2;
										}
										// Find the jobs protect by this volume but not the tracking job
										else
										{
											// Find other jobs not the tracking job
											object[] oVolumes = (object[])VProImjob2.Volumes;
											Boolean bMatch = false;
											for (int j=0;j < oVolumes.Length; j++)
											{
												// This is a plain string equality on the ID, unlike
												// the IsID check used when removing, so an ID
												// written in a different form will not match here.
												if ((string)oVolumes[j] == VProVol.ID)
												{
													bMatch = true;
													break;
												}
											}
											if (bMatch)
											{
												alOtherJobs.Add(VProImjob2);
											}
										}
									}
								}
								// generate the drive item
								DI = new DriveItem(m_Connection, VProVol, VProImjob, alOtherJobs, bIsBackupLocation, m_bShowExtData);
								if (bIsBackupLocation && blItem != null)
								{
									DI.blItem = blItem;
								}
								m_alShowAll.Add(DI);
							}
						}
						// The filtered list holds the same DriveItem instances as m_alShowAll,
						// filtered to mounted volumes; it is not a copy.
						BuildFilteredList();
					}
					finally
					{
						System.Threading.Interlocked.Exchange(ref usingResource,0);
					}
				}
			}
			catch (System.UnauthorizedAccessException exc)
			{
				Result res = new Result("MSG_NO_PERMISSIONS");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, res, exc.Message, VProUtils.MessageFlags.Error);
			}
			catch (System.Exception exc)
			{
				Result res = new Result("ERR_READING_BACKUP_DEFINITIONS");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, res, exc.Message, VProUtils.MessageFlags.Error);
			}
			ProtectorUtils.OutputDebugInfo("DriveList BuildLists end",DTS);
		}

		private void BuildFilteredList()
		{
			//create the drive items by filtering out the mounted volumes
			foreach (DriveItem DI in m_alShowAll)
			{
				if (DI.Volume.Mounted)
				{
					m_alShowFiltered.Add(DI);
				}
			}
		}
		/// <summary>
		/// Get the list of jobs protecting the volume selected (same as populate jobs) and then check if there is a job protecting
		/// </summary>
		/// <returns>true if there is a job protecting the volume </returns>
		public bool PopulateJobs()
		{
			m_JobsListView.Items.Clear();
			if( m_VolumesListView.SelectedItems.Count == 1 )
			{
				ArrayList alJobs = new ArrayList();
				DriveItem driveItem = (DriveItem)m_VolumesListView.SelectedItems[0];

				// If the selected item has an associated image job, it must be waiting to protect
				// the next time the drive is online. Add that job first as the (default).

				if( driveItem.ImageJob != null )
				{
					// The tracking job is listed first and flagged as the USB protection type, so
					// any code that treats the first row as the default depends on this order.
					OtherJobItem nextJob = new OtherJobItem(m_Connection, driveItem.Volume, driveItem.ImageJob, (int)OtherJobItem.eOtherJobInfo.PROTECTION_TYPE_USB);
					nextJob.Selected = true;
					alJobs.Add(nextJob);
				}

				if( driveItem.alFullJobs != null && driveItem.alFullJobs.Count > 0 )
				{
					OtherJobItem driveItem2 = null;
					foreach( VProObj.ImageJob imageJob in driveItem.alFullJobs )
					{
						int type;
						if(imageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FILE_BASE )
						{
							// if it's a local snapshot, pass USER_DEFINED flag so we the row gets highlighted
							// differently.
							type = (int)OtherJobItem.eOtherJobInfo.PROTECTION_TYPE_USER_DEFINED;
						}
						else
						{
							// if it's not local shapshot, pass NETWORK flag to be safe because other job items methods
							// assume this flag is on for non-local snapshot.
							type = (int)OtherJobItem.eOtherJobInfo.PROTECTION_TYPE_NETWORK;
						}
						driveItem2 = new OtherJobItem(m_Connection, driveItem.Volume, imageJob, type);
						driveItem2.Selected = true;
						alJobs.Add(driveItem2);
					}
				}

				m_JobsListView.BeginUpdate();

				// A row counts as protection only when it has a non-null ImageJob; rows without a
				// job are still shown but do not change the return value.
				bool bIsJob = false;
				foreach(OtherJobItem otherJobItem in alJobs)
				{
					if( otherJobItem.ImageJob != null)
					{
						bIsJob = true;
					}
					otherJobItem.ShowProperties();
					m_JobsListView.Items.Add((ListViewItem)otherJobItem);
				}
				m_JobsListView.EndUpdate();

				return(bIsJob);
			}
			return(false);
		}

		/// <summary>
		/// Populate the Volumes ListView base on the array passed by the user. 
		/// This is a private function. 
		/// </summary>
		private void PopulateVolumes(ArrayList alDriveItems)
		{
			try
			{
				// remember the selected items
				ArrayList selectedArray = new ArrayList();
				// The selection is matched by Volume.ID and not by item reference, because the
				// item instances are usually replaced after BuildLists runs.
				if (m_VolumesListView.SelectedItems.Count > 0)
				{
					foreach (DriveItem item in m_VolumesListView.SelectedItems)
					{
						selectedArray.Add(item);
					}
				}
			
				m_VolumesListView.BeginUpdate();
				m_VolumesListView.Items.Clear();
				m_JobsListView.Items.Clear();
			

                // Populate the volumes list view 
				foreach (DriveItem driveItem in alDriveItems)
				{
					driveItem.ShowProperties();

					// check if this item was selected before we repopulated the list
					foreach (DriveItem driveItem2 in selectedArray)
					{
						if (driveItem2.Volume.ID  == driveItem.Volume.ID) 
						{
							driveItem.Selected = true;
							driveItem.Focused = true;
						}
					}

					m_VolumesListView.Items.Add(driveItem);
				}
			}
			catch( Exception exc )
			{
				Result res = new Result("ERR_VOLUME_HISTORY");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, res, exc.Message, VProUtils.MessageFlags.Error);
			}
			// EndUpdate sits outside the try block so the list view is released even when
			// populating fails; if BeginUpdate itself threw, this is still called.
			m_VolumesListView.EndUpdate();

			if ( selectedIndexChanged != null )
			{
				// Each handler is invoked with null sender and null args; handlers must not
				// dereference either.
				Delegate[] dels = selectedIndexChanged.GetInvocationList();
				foreach ( Delegate del in dels )
				{
					EventHandler handle = (EventHandler)del;
					// send null for the sender and empty for the event args.
					handle(null, null);
				}
			}
		}

		/// <summary>
		/// Toggles the show all status
		/// </summary>
		public void ToggleShowAll()
		{
			if (m_bShowAll == false)
			{
				m_bShowAll = true;
				m_Form.Cursor = Cursors.WaitCursor;
				PopulateVolumes(m_alShowAll);
				m_Form.Cursor = Cursors.Default;
			}
			else
			{
				m_bShowAll = false;
				m_Form.Cursor = Cursors.WaitCursor;
				PopulateVolumes(m_alShowFiltered);
				m_Form.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Gets/Sets ShowAll state
		/// </summary>
		public bool ShowAll
		{
			get { return (m_bShowAll);}
			set {m_bShowAll = value;}
		}

		/// <summary>
		/// Gets/Sets GettingStatus
		/// </summary>
		public bool GettingStatus
		{
			get { return (m_bGettingStatus);}
			set {m_bGettingStatus = value;}
		}
		/// <summary>
		/// brings the backup my comp now dialog up.
		/// if no item is selected, then the form added is displayed,
		/// if an item is selected then the edit form with the selected 
		/// item is shown (VboxDlg edit)
		/// </summary>
		public void RunNow()
		{
			try
			{
				// The job list is filled with addJobToList, which keeps one entry per job, because
				// a job can appear in more than one row of the jobs list.
				ArrayList alJobArray = new ArrayList();

				// if no item is selected, display the Backup my computer now dialog
				if (m_VolumesListView.SelectedItems.Count == 0)
				{
					DlgBackupMyComputerNow dlg = new DlgBackupMyComputerNow(m_Connection, DlgBackupMyComputerNow.JobMode.BACKUP_NOW);
					dlg.ShowDialog( m_Form );
					// This dialog displays toatally different item, refreash every thing
					ReadAndDisplayVolumes();
				}
				else if (m_VolumesListView.SelectedItems.Count == 1)
				{
					// Set the current job and all jobs associated with the drive in to ArrayList of job to edit
					foreach (OtherJobItem item in m_JobsListView.Items)
					{
						if (item.ImageJob != null)
						{
							// put one unique item in the list
							UIMainUtils.addJobToList(item.ImageJob,alJobArray);
						}
					}
                    // if no jobs are present then leave
                    if (alJobArray.Count == 0)
                    {
                        AlertDialog.Show(m_Form,
                            StringTable.GetString("UIM_MSG_PROTECTION_SELECTED_CANNOT_BE_RUN"),
                            StringTable.GetString("TITLE_ERROR"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                        return;
                    }
					// Call the dialog and passs all Jobs that the user is going to edit
					// the code will execute all the jobs. Check IMain:RunNow and
					// DlgbackupMyComputerNow for more details
					DlgBackupMyComputerNow dlg = new DlgBackupMyComputerNow(m_Connection, DlgBackupMyComputerNow.JobMode.BACKUP_NOW, alJobArray);
					dlg.ShowDialog( m_Form );
					// This dialog displays toatally different item, refreash every thing

					ReadAndDisplayVolumes();
				}
			}
			catch (System.UnauthorizedAccessException exc)
			{
				Result res = new Result("MSG_NO_PERMISSIONS");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, res, exc.Message, VProUtils.MessageFlags.Error);
			}
			catch (System.Exception exc)
			{
				Result res = new Result("ERR_READING_BACKUP_DEFINITIONS");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, res, exc.Message, VProUtils.MessageFlags.Error);
			}
		}

		/// <summary>
		/// Brings the backup now dialog with job type full. All other feature of the job is default.
		/// </summary>
		public void CreateFullBackup()
		{
			try
			{
				// first check PC health, customer needs vSecure and VProCL for this operation
				if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form))
				{
					return;
				}

				VProObj.ImageJob imageJob = new VProObj.ImageJobClass();

				// set default values
				imageJob.Type              = VProSvc.eIMAGE_TYPE.IMAGE_FULL;
				imageJob.IncrementalSupport= true;
				imageJob.Reason = VProObj.eIMAGE_REASON.REASON_USER;

				if (m_VolumesListView.SelectedItems.Count > 0)
				{

					try
					{
						int i = 0;
						// Only volume IDs are stored, not mount points, so the job is not tied to
						// a drive letter.
						object[] volumes = new object[m_VolumesListView.SelectedItems.Count];
						foreach (DriveItem item in m_VolumesListView.SelectedItems)
						{
							// do not use MountPoint
							volumes[i++] = VProUtils.GetVolumeID(item.Volume);
						}
						imageJob.Volumes = volumes;
					}
					catch (System.Exception)
					{
					}
				}
				//The MainDlg sets the flag to false so that
				//we can show the AddProt UI. When it returns, the MainDlg sets it to true
				if(m_Form != null && m_Form is VProDialog )
				{
					((VProDialog)m_Form).m_bIsTopmostWindow = false;
				}
				WizardAddProtection addProt = new WizardAddProtection(m_Connection, imageJob, false, true);
				// hide this dialog from Windows taskbar (it's already hidden from alt-tab).

				addProt.ShowInTaskbar = false;
				DialogResult dlgStatus = addProt.ShowDialog(m_Form);
				if(m_Form != null && m_Form is VProDialog )
					{((VProDialog)m_Form).m_bIsTopmostWindow = true;}
				// DoEvents lets pending repaints run after the modal wizard closes, before the
				// lists are rebuilt.
				Application.DoEvents();
				if (dlgStatus != DialogResult.Cancel)
				{
					// just reload the items and display it
					ReadAndDisplayVolumes();
				}
			}
			catch (System.Exception exc)
			{
				Result res = new Result("ERR_ADDING_PROTECTION");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, res, exc.Message, VProUtils.MessageFlags.Error);
			}
		}
		/// <summary>
		/// Removes a job based on selection. 
		/// If no volumes selected brings the protecion on and off dialog. 
		/// if volumes are select brings a dialog with the imageJobs related to that driveitem asking the user 
		/// to remove the imagejws or put other data to remove drive from all backup.
		/// </summary>
		public void RemoveImageJob()
		{
			try
			{
				// first check PC health, customer needs vSecure and VProCL for this operation
				if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form))
				{
					return;
				}

				ArrayList alJobArray = new ArrayList();

				// if no item is selected, display the Manage Drive Protection dialog
				if (m_VolumesListView.SelectedItems.Count == 0)
				{
					DlgBackupMyComputerNow dlg = new DlgBackupMyComputerNow(m_Connection, DlgBackupMyComputerNow.JobMode.DELETE);
					dlg.ShowDialog( m_Form );
					// This dialog displays toatally different item, refreash every thing
					ReadAndDisplayVolumes();
				}
				// Else display the selected drive removal
				else if (m_VolumesListView.SelectedItems.Count == 1)
				{
					// Set the current job and all jobs associated with the drive in to ArrayList of job
					// with tunneling (local and network)
					foreach (OtherJobItem item in m_JobsListView.Items)
					{
						if (item.ImageJob != null)
						{
							// Whole OtherJobItem rows are collected here rather than deduplicated
							// jobs, because the protection type of each row decides how it is
							// removed below.
							alJobArray.Add(item);
						}
					}
					if (alJobArray.Count == 0)
					{
						AlertDialog.Show(m_Form,
							StringTable.GetString("UIM_MSG_DRIVE_NOT_PROTECTED"),
							m_Form.Text,
							MessageBoxButtons.OK,
							MessageBoxIcon.Stop);
						return;
					}
					DriveItem driveItem = m_VolumesListView.SelectedItems[0] as DriveItem;
					// if the list is greater than 1 then bring the Manager Protector Selector
					if (alJobArray.Count > 1)
					{
						DlgRemoveProtectionSelect dlg = new DlgRemoveProtectionSelect(m_Connection, VProUtils.GetVolumeDisplayText(driveItem.Volume), alJobArray);
						if (DialogResult.OK == dlg.ShowDialog(m_Form))
						{
							// if ok on the above dialog is presses. fill the arrays with the
							// details
							alJobArray = dlg.alCheckedJobs;
						}
						else
						{
							// ignore all other things and return as the user selected cancel
							return;
						}
					}
					else
					{
							// ask user to confirm his intention
						if (DialogResult.Cancel ==
							AlertDialog.Show(m_Form,
							// present the user with selected drive and can removal of protection
							StringTable.Format("UIM_MSG_REMOVE_DRIVE_FROM_ALL_BACKUPS",
							VProUtils.GetVolumeDisplayText(driveItem.Volume)),
							StringTable.GetString("UIM_TITLE_CONFIRM_REMOVE_PROTECTION"),
							MessageBoxButtons.OKCancel,
							MessageBoxIcon.Question))
						{
							// user selected cancel return
							return;
						}
					}

					// The cursor is reset by the finally block on every early return that follows.
					m_Form.Cursor = Cursors.WaitCursor;

					// Check if file locations are selected.
					// file locations could populate the list if
					// the customer has two file locations pointing to the 
					// same drive. So he could select one of them in the 
					// above dlg, but not the other 
					Boolean bFileLocations = false;
					foreach (OtherJobItem oji in alJobArray)
					{
						if (oji.iProtectionType == (int)OtherJobItem.eOtherJobInfo.PROTECTION_TYPE_USER_DEFINED)
						{
							bFileLocations = true;
							break;
						}
					}

					if (bFileLocations)
					{
						if (DialogResult.No == AlertDialog.Show(m_Form, StringTable.Format("UIM_MSG_REMOVE_FILE_FOLDER_FROM_ALL_DRIVES", VProUtils.GetVolumeDisplayText(driveItem.Volume)),
							StringTable.GetString("UIM_TITLE_CONFIRM_REMOVE_PROTECTION"), MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
						{
							return;
						}

					}

					foreach (OtherJobItem item in alJobArray)
					{
						if (item.iProtectionType == (int)OtherJobItem.eOtherJobInfo.PROTECTION_TYPE_USER_DEFINED)
						{
							// remove only the one that user selected.
							// do not populate one further time as it might be protecting drives
							// that user does not want to.
							m_Connection.Protector.RemoveImageJob(item.ImageJob.ID);
						}
						else
						{
							// remove all other once associated with the job
							object[] volumes = (object[])item.ImageJob.Volumes;
							if (volumes.Length == 1)
							{
								m_Connection.Protector.RemoveImageJob(item.ImageJob.ID);
							}
							else
							{
								// This uses the same one-shorter rebuild as in BuildLists, so it
								// assumes the selected volume appears exactly once in the job's
								// volume list.
								object[] openVolumes = new object[volumes.Length - 1];
								int i = 0;
								int index = 0;
								for (;i < volumes.Length ; i++)
								{
									if (!((IVolume4)driveItem.Volume).IsID((string)volumes[i]))
									{
										openVolumes[index] = volumes[i];
										index++;
									}
								}
								item.ImageJob.Volumes = openVolumes;
								// A locked job stops the loop, so any jobs already removed or
								// saved stay changed while the rest are skipped, and the lists are
								// not refreshed.
								if (VProUtils.IsJobLockedOrManaged(m_Form, this.m_Form.Text, m_Connection, item.ImageJob))
								{
									// the job is locked or managed and cannot be changed.
									// exit 
									return;
								}
								// Save the imageJob with removein DriveItemBase
								m_Connection.Protector.AddImageJob(item.ImageJob);
							}
						}
					}
					ReadAndDisplayVolumes();
				}
			}
			catch (System.UnauthorizedAccessException exc)
			{
				Result res = new Result("MSG_NO_PERMISSIONS");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, res, exc.Message, VProUtils.MessageFlags.Error);
			}
			catch (System.Exception exc)
			{
				Result res = new Result("ERR_REMOVING_IMAGEJOB");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, res, exc.Message, VProUtils.MessageFlags.Error);
			}
			finally
			{
				m_Form.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Edits the protection job or ImageJob. 
		/// Brings the dialog Manage Driver Protection dialog of no volumes are selected else shows the form to edti
		/// 1. Image Location (normal vbox form) and 
		///		a. Normal backup 
		///		b. Backup by URL 
		///		c. Offsite Backup
		/// 2. Information (the vbox wizard form) for protection by Files and Folders, USB Drives, Network drives.
		/// </summary>
		public void EditImageJob()
		{
			try
			{
				// first check PC health, customer needs vSecure and VProCL for this operation
				if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form))
				{
					return;
				}
				// create an arrayList for jobs
				ArrayList alJobArray = new ArrayList();
				// if no items are selected, then display managed protector dialog
				if (m_VolumesListView.SelectedItems.Count == 0)
				{
					DlgBackupMyComputerNow dlg = new DlgBackupMyComputerNow(m_Connection, DlgBackupMyComputerNow.JobMode.EDIT);
					dlg.ShowDialog( m_Form );
					// This dialog displays toatally different item, refreash every thing
					ReadAndDisplayVolumes();
				}
				// else display the based on numbers of volumes
				else if (m_VolumesListView.SelectedItems.Count == 1)
				{
					// Set the current job and all jobs associated with the drive in to ArrayList of job to edit
					foreach (OtherJobItem item in m_JobsListView.Items)
					{
						if (item.ImageJob != null)
						{
							// put one unique item in the list
							UIMainUtils.addJobToList(item.ImageJob, alJobArray);
						}
					}
					if (alJobArray.Count == 0)
					{
						AlertDialog.Show(m_Form,
							StringTable.GetString("UIM_MSG_DRIVE_NOT_PROTECTED"),
							StringTable.GetString("TITLE_ERROR"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Stop);
						return;
					}
					// if the list is greater than 1 then bring the Manager Protector Selector
					if (alJobArray.Count > 1)
					{
						DlgBackupMyComputerNow dlg = new DlgBackupMyComputerNow(m_Connection, DlgBackupMyComputerNow.JobMode.EDIT, alJobArray);
						dlg.ShowDialog( m_Form );
						// This dialog displays toatally different item, refreash every thing
						ReadAndDisplayVolumes();
					}
					else
					{
						// set the selected job only if only one item in the array list.
						try
						{
							// punt if anyone else is running that same job
							if (VProUtils.IsJobLockedOrManaged(m_Form, this.m_Form.Text, m_Connection, ((VProObj.ImageJob)alJobArray[0])))
							{
								// the job is locked. so we should exit
								// when IsJobLockedOrManaged returns eERROR
								return;
							}
							//The MainDlg sets the flag to false so that
							//we can show the AddProt UI. When it returns, the MainDlg sets it to true
							if(m_Form != null && m_Form is VProDialog )
							{
								((VProDialog)m_Form).m_bIsTopmostWindow = false;
							}
							// create the Wizard Add Protection
							WizardAddProtection addProt = new WizardAddProtection(m_Connection,(ImageJob)alJobArray[0], false, false);
							// hide dialog from taskbar
							addProt.ShowInTaskbar = false;
							addProt.ShowDialog(m_Form);
							if(m_Form != null && m_Form is VProDialog )
								{((VProDialog)m_Form).m_bIsTopmostWindow = true;}
							// just reload the items and display it
							ReadAndDisplayVolumes();
						}
						catch (System.Exception exc)
						{
							Result res = new Result("ERR_EDITING_IMAGEJOB");
							VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, res, exc.Message, VProUtils.MessageFlags.Error);
						}
					}
				}
			}
			catch (System.Exception exc)
			{
				Result res = new Result("ERR_EDITING_IMAGEJOB");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, res, exc.Message, VProUtils.MessageFlags.Error);
			}
		}

		/// <summary>
		/// brings the DlgBackupLocationContents box and displays all backups available in this location
		/// </summary>
		public void OptimizeStorage()
		{
			string backupDrive = null;
			DriveItem item;

			// When there is no single backup-location selection, backupDrive stays null and the
			// dialog opens without a preselected location.
			if (m_VolumesListView.SelectedItems.Count == 1)
			{
				item = m_VolumesListView.SelectedItems[0] as DriveItem;
				if (item != null && item.bBackupLocation)
				{
					backupDrive = UIMainUtils.GetBackupDrive(m_Connection, item.Volume.MountPoint);
				}
			}
			DlgBackupLocationContents dlg = new DlgBackupLocationContents(m_Connection, backupDrive);
			dlg.ShowInTaskbar = false;
			dlg.ShowDialog(m_Form);
		}

	}

}
