/*
 * Wraps one volume as a list-view row showing its backup protection, and adds a comparer that
 * sorts those rows by column. The constructor fetches disk space through VProUtils and stores it
 * on the volume, so Size, Used and the comparer's size columns read values filled in there.
 * ShowProperties rebuilds the sub-items from the Protection, Status, LastBackup, NextBackup, Size
 * and Used getters, choosing the column set by the extended-data flag; those getters build on
 * ProtectionLevel, ProtectionProblems and LastRun. NextBackup stores the next run time in
 * m_dtNextRun, which the comparer reads through NextBackupDate, so that value holds MinValue until
 * NextBackup has stored a time.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Security;

using Alvovio.VPro;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// A ListViewItem for one volume whose getters compute display text on every read; Protection
	/// also sets ImageIndex as a side effect, so reading it changes the row's icon.
	/// </summary>
	public class DriveItem : ListViewItem
	{
		/// <summary>
		/// job may be null, in which case NextBackup scans alFullJobs instead; the other getters
		/// treat alFullJobs as a list of image jobs.
		/// </summary>
		public DriveItem(VProConnection conn, VProObj.Volume vol, VProObj.ImageJob job, ArrayList alFullJobs, bool bBackupLocation, bool showExtData)
		{
			m_Connection = conn;
			m_Volume = vol;
			m_ImageJob = job;

			m_alFullJobs = alFullJobs;
			
			m_bBackupLocation = bBackupLocation;
			m_bShowExtData = showExtData;	
			
			ulong freespace = 0, size = 0;
			// The megabyte fields are derived by integer division, so any remainder smaller than
			// MB_SIZE is dropped and a volume just under one MB_SIZE gets 0.
			VProUtils.GetDiskSpace(m_Connection, m_Volume, out freespace, out size);
			m_Volume.FreeSpace = freespace;
			m_Volume.FreeSpaceMB = (int)(freespace/UIMainUtils.MB_SIZE);
			m_Volume.Size = size;
			m_Volume.SizeMB = (int)(size/UIMainUtils.MB_SIZE);
		}

		public VProObj.Volume Volume
		{
			get
			{
				return m_Volume;
			}
		}

		public VProObj.ImageJob ImageJob
		{
			get
			{
				return m_ImageJob;
			}
		}
		public ArrayList alFullJobs
		{
			get
			{
				return m_alFullJobs;
			}
		}
		public bool bShowExtData
		{
			get
			{
				return m_bShowExtData;
			}
		}
		public bool bBackupLocation
		{
			get
			{
				return m_bBackupLocation;
			}
		}

		/// <summary>
		/// Must be set before Status is read for a backup location with no recorded run, because
		/// Status then reads its uSizeOfBackups.
		/// </summary>
		public	BackupLocationItem	blItem
		{
			get
			{
				return m_bli;
			}
			set
			{
				m_bli = value;
			}
		}

		/// <summary>
		/// Asks the protector service for the volume's policy level and maps it to a label and
		/// icon; if that call throws, a local rule built from ProtectionLevel and
		/// ProtectionProblems is used instead.
		/// </summary>
		public string Protection
		{
			get
			{
				// This default stays when the service returns a level that none of the four cases
				// handles.
				string strProtection = StringTable.GetString("COL_AT_RISK");

				try
				{
					// A direct cast throws when the protector does not implement IProtectorAuto4,
					// which sends control to the local fallback in the catch.
					VProAuto.IProtectorAuto4	protectorauto = (VProAuto.IProtectorAuto4)m_Connection.Protector;
					object		level;
					VProSvc.eALERTPOLICY_LEVEL	rcLvl;

					rcLvl = protectorauto.get_VolumePolicyLevel(m_Volume.ID, out level);
					switch(rcLvl)
					{
						// green
						case VProSvc.eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_OK:
					{
						// A healthy volume that is itself a backup target is labelled as a
						// destination rather than as backed up.
						if(protectorauto.IsBackupLocation(m_Volume.ID))
						{
							strProtection = StringTable.GetString("COL_BACKUP_DESTINATION");
							ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_BACKUP_STORAGE);
						}
						else
						{
							strProtection = StringTable.GetString("COL_BACKED_UP");
							ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_GREEN);
						}
						break;
					}
						// grey
						case VProSvc.eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_IGNORE:
					{
						strProtection = StringTable.GetString("UIM_IGNORED");
						ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_NO_PROTECTION_REQUIRED);
						break;
					}
						// orange
						case VProSvc.eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_NEEDS_ATTENTION:
					{
						strProtection = StringTable.GetString("COL_ATTENTION_NEEDED");
						ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_ORANGE);
						break;
					}
						// red
						case VProSvc.eALERTPOLICY_LEVEL.ALERTPOLICY_LEVEL_URGENT:
					{
						strProtection = StringTable.GetString("COL_AT_RISK");
						ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_RED);
						break;
					}
					}
					//	If volume has state of dead or offline then change icon to UNAVAILABLE
					if(Volume != null && (Volume.State & 0x40000000) != 0)
					{
						// Runs after the switch so the unavailable icon and text override whatever
						// policy level was reported.
						ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_UNAVAILABLE);
						strProtection = StringTable.GetString("IMAGE_STATE_UNAVAILABLE");
					}
				}
				catch
				{
					try
					{			
						// Example: no jobs and no last image give level 0 and problems 1, so the
						// label depends only on the backup-location flag.
						int nLevel = ProtectionLevel;
						int nProblems = ProtectionProblems;
						if (nLevel == DriveItem.NO_PROTECTION && nProblems == DriveItem.NO_RECOVERY_POINTS)
						{
							if (m_bBackupLocation)
							{
								strProtection = StringTable.GetString("COL_BACKUP_DESTINATION");
								ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_BACKUP_STORAGE);
							}
							else
							{
								strProtection = StringTable.GetString("COL_AT_RISK");
								ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_RED);
							}
						}
						else if ((nLevel & DriveItem.FULL_JOB) != 0 || (nLevel & DriveItem.BASE_INCREMENTAL_JOB) != 0)
						{
							if (nProblems == DriveItem.NO_PROBLEMS)
							{
								strProtection = StringTable.GetString("UIM_FULLY_PROTECTED");
								ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_GREEN);
							}
							else
							{
								strProtection = StringTable.GetString("COL_ATTENTION_NEEDED");
								ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_ORANGE);
							}
							// The destination text is appended, not substituted, so a protected
							// backup target shows its protection label followed by "; " and the
							// destination text.
							if (m_bBackupLocation)
							{
								strProtection = strProtection + "; " + StringTable.GetString("COL_BACKUP_DESTINATION");
							}
						}
						else
						{
							// Reached when only a file-folder job exists, or when the level is 0
							// but the problems are not exactly NO_RECOVERY_POINTS.
							strProtection = StringTable.GetString("COL_ATTENTION_NEEDED");
							ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_ORANGE);
							if (m_bBackupLocation)
							{
								strProtection = strProtection + "; " + StringTable.GetString("COL_BACKUP_DESTINATION");
							}
						}
					}
					catch(Exception err)
					{
						Result rc = new Result("ERR_VOLUME_HISTORY");
						// Reporting takes the owner handle from this.ListView, so it needs the
						// item to be in a list view.
						VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), rc, err.Message, VProUtils.MessageFlags.Error);
					}
				}
				return strProtection;
			}
		}

		/// <summary>
		/// Builds a bit set: BASE_INCREMENTAL_JOB when a single job was given, and FULL_JOB and
		/// FILE_FOLDER_JOB at most once each from the list. Example: a job plus a list with two
		/// full jobs and one file base job gives 4 + 2 + 1 = 7. CONTINUOUS is not set here.
		/// </summary>
		public int ProtectionLevel
		{
			get
			{
				int nLevel = DriveItem.NO_PROTECTION;
				try
				{
				if (m_ImageJob != null)
				{
					nLevel += BASE_INCREMENTAL_JOB;
				}
				if (m_alFullJobs != null && m_alFullJobs.Count > 0)
				{
					foreach (VProObj.ImageJob imjob in m_alFullJobs)
					{
						// The mask test keeps a second full job from adding 2 again, which would
						// carry into the next bit.
						if (imjob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL && ((nLevel & DriveItem.FULL_JOB) == 0))
						{
							nLevel += DriveItem.FULL_JOB;
						}
						else if (imjob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FILE_INCREMENT || imjob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FILE_BASE)
						{
							if ((nLevel & DriveItem.FILE_FOLDER_JOB) == 0)
								nLevel += DriveItem.FILE_FOLDER_JOB; 
						}
					}
				}
				}
				catch(Exception err)
				{
					Result rc = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), rc, err.Message, VProUtils.MessageFlags.Error);
				}
				return nLevel;
			}
		}

		/// <summary>
		/// Returns a sum of NO_RECOVERY_POINTS, BACKUP_TOO_OLD and ONLY_FILE_FOLDER, each added at
		/// most once; NOT_BEST_PRACTICE is not added here.
		/// </summary>
		public int ProtectionProblems
		{
			get
			{
				int nProblems = DriveItem.NO_PROBLEMS;
				try
				{
				int nLevel = ProtectionLevel;
				// With a last image, only its age counts; without one, the last backup times of
				// the file-folder jobs are examined.
				VProObj.Image img = m_Volume.LastImage;
				if (img == null)
				{
					bool bBestPracticeNotMet = false;
					bool bDaysDidNotElapse = false;
					if ((nLevel & DriveItem.FILE_FOLDER_JOB) != 0 && m_alFullJobs != null && m_alFullJobs.Count > 0)
					{
						foreach (VProObj.IImageJob2 imjob in m_alFullJobs)
						{
							if (imjob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FILE_INCREMENT || imjob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FILE_BASE)
							{
								DateTime lastbackuptime = imjob.LastBackup;
								DateTime baseTime = new DateTime(599264352000000000);
								if (lastbackuptime != baseTime)
								{
									if ((nLevel & DriveItem.FULL_JOB) == 0 && (nLevel & DriveItem.BASE_INCREMENTAL_JOB) == 0)
									{
										bBestPracticeNotMet = true;
									}
									
									// TICKSTODAY equals TimeSpan.TicksPerDay, so this is the
									// moment 30 days before now, and a job backed up after it
									// counts as recent.
									DateTime now = new DateTime(DateTime.Now.Ticks - DriveItem.TICKSTODAY * 30);
									if(now < lastbackuptime)
									{
										bDaysDidNotElapse = true;
									}
								}
							}
						}
					}
					// No recovery points is reported unless a dated file-folder job was found
					// while no full or base/incremental job exists; in that case too-old is added
					// only when none of those jobs ran within the last 30 days.
					if (bBestPracticeNotMet == false)
					{
						nProblems += NO_RECOVERY_POINTS;
					}
					else if (bDaysDidNotElapse == false)
					{
						nProblems += BACKUP_TOO_OLD;
					}
				}
				else
				{

					// Example: an image stamped 31 days ago falls before this cutoff and sets
					// BACKUP_TOO_OLD; one from 29 days ago does not.
					DateTime now = new DateTime(DateTime.Now.Ticks - DriveItem.TICKSTODAY * 30);
					if (img != null && img.Timestamp < now)
					{
						nProblems += BACKUP_TOO_OLD;
					}
				}
				//	Are there any other image jobs?
				if ((nLevel & DriveItem.FILE_FOLDER_JOB) !=0 &&
					(nLevel & DriveItem.FULL_JOB) == 0 &&
					(nLevel & DriveItem.BASE_INCREMENTAL_JOB) == 0)
				{
					// Added independently of the image checks, so a file-folder-only volume whose
					// jobs all hold the base time reports 1 + 8 = 9.
					nProblems += ONLY_FILE_FOLDER;
				}
				}
				catch(Exception err)
				{
					Result rc = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), rc, err.Message, VProUtils.MessageFlags.Error);
				}
				return nProblems;
			}
		}

		/// <summary>
		/// Chooses the text from LastRun: on a backup location with the base time it shows backup
		/// size against free space, elsewhere the base time gives not applicable, and any other
		/// time gives the image count and date, or just the date for file-folder-only volumes.
		/// </summary>
		public string Status
		{
			get
			{
				string strStatus = StringTable.GetString("UIM_NOT_APPLICABLE");
				try
				{
					DateTime imagetime = LastRun;
					DateTime baseTime = new DateTime(599264352000000000);

					if (m_bBackupLocation && imagetime == baseTime)
					{
						//	Get the volume where the storage folder is
						int nFreeSpace = m_Volume.FreeSpaceMB;
						// Free space is multiplied back by MB_SIZE from the truncated megabyte
						// field, so the figure shown is rounded down to a whole multiple of
						// MB_SIZE.
						strStatus = StringTable.Format("UIM_MSG_BACKUP_LOC_SPACE", UIMainUtils.GetSizeString(m_bli.uSizeOfBackups), UIMainUtils.GetSizeString((ulong)nFreeSpace*(ulong)UIMainUtils.MB_SIZE));
					}
					else if (imagetime == baseTime)
					{
						strStatus = StringTable.GetString("UIM_NOT_APPLICABLE");						
					}
					else
					{
						DateTimeString dateTime = new DateTimeString(imagetime);
						int nImages = m_Volume.ImageCount;
						int nLevel = ProtectionLevel;
						if ((nLevel & FULL_JOB) != 0 || (nLevel & BASE_INCREMENTAL_JOB) != 0)
						{
							strStatus = StringTable.Format("UIM_NUM_BACKUPS_AND_LAST_BACKUP", nImages, dateTime.DateString);
						}
						else if ((nLevel & DriveItem.FILE_FOLDER_JOB) != 0)
						{
							strStatus = StringTable.Format("UIM_LAST_BACKUP_AT", dateTime.DateString);
						}
						else
						{
							// Reached when the level has no job bits, as when only a last image
							// exists.
							strStatus = StringTable.Format("UIM_NUM_BACKUPS_AND_LAST_BACKUP", nImages, dateTime.DateString);
						}
					}
				}
				catch(Exception err)
				{
					Result rc = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), rc, err.Message, VProUtils.MessageFlags.Error);
				}
				return strStatus;
			}
		}		

		public string Size
		{
			get
			{
				string strSize = "";
				try
				{
					strSize = UIMainUtils.GetSizeString(Volume.Size, 1);
				}
				catch(Exception err)
				{
					Result rc = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), rc, err.Message, VProUtils.MessageFlags.Error);
				}
				return strSize;
			}
		}

		public string Used
		{
			get
			{
				string strFree = "";
				try
				{
					// Uses the full-precision fields set in the constructor, not the truncated
					// megabyte fields.
					strFree = UIMainUtils.GetSizeString(Volume.Size - (Volume.FreeSpace), 1);
				}
				catch(Exception err)
				{
					Result rc = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), rc, err.Message, VProUtils.MessageFlags.Error);
				}
				return strFree;
			}
		}

		public string LastBackup
		{
			get
			{
				string strLastBackup = "";
				try
				{
					DateTime imagetime = LastRun;
					DateTime baseTime = new DateTime(599264352000000000);
					if (imagetime != baseTime)
					{
						DateTimeString dateTime = new DateTimeString(imagetime.ToLocalTime());
						strLastBackup = dateTime.DateString;
					}
				}
				catch(Exception err)
				{
					Result rc = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), rc, err.Message, VProUtils.MessageFlags.Error);
				}
				return strLastBackup;
			}
		}
		
		/// <summary>
		/// Returns the later of the last image time and the newest file-folder job backup, both
		/// converted to local time; it stays at the base value when neither exists, and an
		/// exception returns whatever had been gathered so far.
		/// </summary>
		public DateTime LastRun
		{
			get
			{
				DateTime laastUpdateTime = new DateTime(599264352000000000);

				try
				{
					VProObj.Image lastimage = m_Volume.LastImage;
					if (lastimage != null)
					{
						laastUpdateTime = lastimage.Timestamp.ToLocalTime();
					}
					// Job times count only when ProtectionLevel reports a file-folder job, which
					// itself walks the job list again.
					if ((ProtectionLevel & DriveItem.FILE_FOLDER_JOB) != 0 && m_alFullJobs != null && m_alFullJobs.Count > 0)
					{
						foreach (VProObj.IImageJob2 imjob in m_alFullJobs)
						{
							if ((imjob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FILE_INCREMENT || imjob.Type == VProSvc.eIMAGE_TYPE.IMAGE_FILE_BASE)) 
							{
								DateTime lastbackuptime = imjob.LastBackup;
								DateTime baseTime = new DateTime(599264352000000000);
								// Jobs still holding the base time are skipped so they cannot win
								// the comparison.
								if (lastbackuptime != baseTime)
								{
									lastbackuptime = lastbackuptime.ToLocalTime();
									if (laastUpdateTime < lastbackuptime)
									{
										laastUpdateTime = lastbackuptime;
									}
								}
							}
						}
					}
					}
				catch{}
				return laastUpdateTime;
			}
		}

		
		/// <summary>
		/// With a single job it reports disabled, not scheduled or that job's next run; without one
		/// it scans the list for the earliest future run among enabled jobs. Any future time found
		/// is stored in m_dtNextRun for NextBackupDate and the comparer.
		/// </summary>
		public String NextBackup
		{
			get
			{
				String strNextBackup = StringTable.GetString("UIM_NOT_APPLICABLE");
				DateTime nextBackupTime = DateTime.MaxValue;
				try
				{
					if (m_ImageJob != null)
					{
						if (!m_ImageJob.Enabled)
						{
							strNextBackup = StringTable.GetString("MSG_DISABLED");
						}
						else
						{
							strNextBackup = StringTable.GetString("IMAGEJOB_NOT_SCHEDULED");
							// Only jobs exposing IImageJob4 and having a task can give a date;
							// others keep the not-scheduled text.
							VProObj.IImageJob4 job = m_ImageJob as VProObj.IImageJob4;
							if(job != null)
							if (job.Task != null)
							{
								// NextBackupDate stays DateTime.MinValue until a value is cached.
								// Once set, it is reused while still in the future instead of asking the job again.
								if (NextBackupDate != DateTime.MinValue && NextBackupDate >= DateTime.UtcNow)
								{
									DateTimeString dateTime = new DateTimeString(NextBackupDate.ToLocalTime());
									strNextBackup = dateTime.DateString;
								}
								else
								{
									nextBackupTime = job.NextExpectedBackup;

									// Compared with UtcNow: a next run already past, e.g. an hour
									// ago, is not cached and leaves the not-scheduled text.
									if (nextBackupTime >= DateTime.UtcNow)
									{
										m_dtNextRun = nextBackupTime;
										DateTimeString dateTime = new DateTimeString(nextBackupTime.ToLocalTime());
										strNextBackup = dateTime.DateString;
									}
								}
							}
						}
					}
					else
					{
						bool bFoundImages = false;
						bool bEnabledImages = false;
						bool bFoundScheduleTime = false;
						// nextBackupTime starts at DateTime.MaxValue, so the first future run
						// replaces it and later ones replace it only when earlier.
						foreach (VProObj.IImageJob4 job in m_alFullJobs)
						{
							bFoundImages = true;
							if (job.Enabled)
							{
								bEnabledImages = true;
								DateTime nextRunTime = DateTime.MinValue;
								if (job.Task != null)
								{
									// The single cached date is shared by every job in the list,
									// so while it is still in the future it is used for each job
									// instead of asking that job.
									if (NextBackupDate != DateTime.MinValue && NextBackupDate >= DateTime.UtcNow)
									{
										nextRunTime = NextBackupDate;
									}
									else
									{
										nextRunTime = job.NextExpectedBackup;
									}
								}
								if (nextRunTime >= DateTime.UtcNow && nextRunTime < nextBackupTime)
								{
									bFoundScheduleTime = true;
									nextBackupTime = nextRunTime;
								}
							}
						}
						// Empty text, not the not-applicable label, marks a volume with no jobs in
						// the list.
						if (!bFoundImages)
						{
							strNextBackup = "";
						}
						else if (!bEnabledImages)
						{
							strNextBackup = StringTable.GetString("MSG_DISABLED");
						}
						else if (!bFoundScheduleTime)
						{
							strNextBackup = StringTable.GetString("IMAGEJOB_NOT_SCHEDULED");
						}
						else
						{
							DateTimeString dateTime = new DateTimeString(nextBackupTime.ToLocalTime());
							strNextBackup = dateTime.DateString;
							m_dtNextRun = nextBackupTime;
						}
					}
					}
				catch(Exception err)
				{
					Result rc = new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS");
					VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), rc, err.Message, VProUtils.MessageFlags.Error);
				}
				return strNextBackup;
			}
		}

		/// <summary>
		/// Holds DateTime.MinValue until NextBackup stores a future run time; the setter lets
		/// callers reset or supply it.
		/// </summary>
		public DateTime NextBackupDate
		{
			get
			{
				return m_dtNextRun;
			}
			set
			{
				m_dtNextRun = value;
			}
		}
		/// <summary>
		/// Clears and rebuilds the row from the computed getters, so each call re-reads service and
		/// job data and may change ImageIndex through Protection.
		/// </summary>
		public void ShowProperties()
		{
			try
			{
				SubItems.Clear();
				// Basic mode shows three columns with Status at index 2; extended mode shows six
				// with last backup at that same index 2.
				if (!m_bShowExtData)
				{
					SubItems.Insert(DriveItem.COLUMN_VOLUME, new ListViewItem.ListViewSubItem(this, VProUtils.GetVolumeDisplayText(m_Volume)));
					SubItems.Insert(DriveItem.COLUMN_PROTECTION_LEVEL, new ListViewItem.ListViewSubItem(this, Protection));
					SubItems.Insert(DriveItem.COLUMN_STATUS, new ListViewItem.ListViewSubItem(this, Status));
				}
				else
				{
					SubItems.Insert(DriveItem.COLUMN_VOLUME, new ListViewItem.ListViewSubItem(this, VProUtils.GetVolumeDisplayText(m_Volume)));
					SubItems.Insert(DriveItem.COLUMN_PROTECTION_LEVEL, new ListViewItem.ListViewSubItem(this, Protection));
					SubItems.Insert(DriveItem.COLUMN_LAST_BACKUP, new ListViewItem.ListViewSubItem(this, LastBackup));
					SubItems.Insert(DriveItem.COLUMN_NEXT_BACKUP, new ListViewItem.ListViewSubItem(this, NextBackup));
					SubItems.Insert(DriveItem.COLUMN_SIZE, new ListViewItem.ListViewSubItem(this, Size));
					SubItems.Insert(DriveItem.COLUMN_USED, new ListViewItem.ListViewSubItem(this, Used));
				}
			}
			catch (Exception err)
			{
				Result rc = new Result("ERR_VOLUME_HISTORY");
				VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), rc, err.Message, VProUtils.MessageFlags.Error);
			}
		}

		//	Column index - zero based (must match column header)
		//	volume name
		public const int COLUMN_VOLUME = 0;
		//	protection level
		public const int COLUMN_PROTECTION_LEVEL = 1;

		//	last backup of volume
		public const int COLUMN_STATUS = 2;

		//	last backup of volume - extended
		public const int COLUMN_LAST_BACKUP = 2;
		//	next back up of volume - extended
		public const int COLUMN_NEXT_BACKUP = 3;

		//	Size of volume - extended
		public const int COLUMN_SIZE = 4;
		//	Amount used on the volume - extended
		public const int COLUMN_USED = 5;

		//	Protection Level Bit definitions
		public const int NO_PROTECTION = 0;
		/// <summary>
		/// ProtectionLevel adds each bit at most once, so its sums equal bitwise ORs and can be
		/// tested with masks.
		/// </summary>
		public const int FILE_FOLDER_JOB = 1;
		public const int FULL_JOB = 2;
		public const int BASE_INCREMENTAL_JOB = 4;
		public const int CONTINUOUS = 8;

		//	Protection Problems Bit definitions
		public const int NO_PROBLEMS = 0;
		public const int NO_RECOVERY_POINTS = 1;
		public const int BACKUP_TOO_OLD = 2;
		public const int NOT_BEST_PRACTICE = 4;
		public const int ONLY_FILE_FOLDER = 8;

		/// <summary>
		/// Equal to TimeSpan.TicksPerDay; multiplied by 30 it gives the 30-day age limit used by
		/// ProtectionProblems.
		/// </summary>
		public const long TICKSTODAY = 864000000000L;

		private	VProConnection m_Connection = null;
		private	VProObj.Volume m_Volume;
		private	VProObj.ImageJob m_ImageJob = null;
		private	DateTime m_dtNextRun = DateTime.MinValue;		// Only used when calucluating mulitiple jobs on volume
		private ArrayList m_alFullJobs;
		private bool m_bBackupLocation;
		private bool m_bShowExtData;
		private BackupLocationItem	m_bli;
	}

	//	DriveItemSorter class is used to sort the list when the user clicks on a column
	public class DriveItemComparer : IComparer
	{
		/// <summary>
		/// Holds one of the COLUMN_ indices; since status and last backup share index 2, its
		/// meaning depends on the items' extended-data flag.
		/// </summary>
		public int Column;
		public bool Ascending;

		public DriveItemComparer(int nColumn, bool bAscending)
		{
			Column = nColumn;
			Ascending = bAscending;
		}
		
		/// <summary>
		/// A null x sorts first and a null y sorts last; objects that are not DriveItems compare
		/// equal, and any exception during comparison also yields 0.
		/// </summary>
		int IComparer.Compare( Object x, Object y )
		{
			if (x == null)
			{
				return -1;
			}

			if (y == null)
			{
				return 1;
			}

			int nCompareResult = 0;
			DriveItem	diItemx = x as DriveItem;
			DriveItem	diItemy = y as DriveItem;
			if (diItemx == null || diItemy == null)
				return nCompareResult;

			try
			{
				switch (Column)
				{
					case DriveItem.COLUMN_VOLUME:
					{
						nCompareResult = diItemx.Volume.MountPoint.CompareTo(diItemy.Volume.MountPoint);
						break;
					}
					case DriveItem.COLUMN_SIZE:
					{
						// Megabyte sizes are compared as unsigned values.
						nCompareResult = ((uint)diItemx.Volume.SizeMB).CompareTo(((uint)diItemy.Volume.SizeMB));
						break;
					}
					case DriveItem.COLUMN_USED:
					{
						// Used space comes from the truncated megabyte fields, so volumes
						// differing by less than one MB_SIZE can tie.
						int nUsedSpace_x = diItemx.Volume.SizeMB - diItemx.Volume.FreeSpaceMB;
						int nUsedSpace_y = diItemy.Volume.SizeMB - diItemy.Volume.FreeSpaceMB;
						nCompareResult = nUsedSpace_x.CompareTo(nUsedSpace_y);
						break;
					}
					case DriveItem.COLUMN_LAST_BACKUP:
					{
						//	This is the last backup column when we are not showing extended data
						if (!(diItemx.bShowExtData))
						{
							// In basic mode index 2 is Status, so its display text is compared;
							// the mode is read from x alone.
							nCompareResult = ((ListViewItem)x).SubItems[Column].Text.CompareTo(((ListViewItem)y).SubItems[Column].Text);
						}
						else
						{
							DateTime dt1 = diItemx.LastRun;
							DateTime dt2 = diItemy.LastRun;
							nCompareResult = DateTime.Compare(dt1, dt2);
						}
						break;
					}
					case DriveItem.COLUMN_NEXT_BACKUP:
					{
						//	This is the next backup column when we are not showing extended data
						if (!(diItemx.bShowExtData))
						{
							nCompareResult = ((ListViewItem)x).SubItems[Column].Text.CompareTo(((ListViewItem)y).SubItems[Column].Text);
						}
						else
						{
							// These hold MinValue until NextBackup has cached a time, so rows
							// without one sort first in ascending order.
							DateTime dt1 = diItemx.NextBackupDate;
							DateTime dt2 = diItemy.NextBackupDate;
							nCompareResult = DateTime.Compare(dt1, dt2);							
						}
						break;
					}
					default:
					{
						nCompareResult = ((ListViewItem)x).SubItems[Column].Text.CompareTo(((ListViewItem)y).SubItems[Column].Text);
						break;
					}
				}
				// Descending order is produced by negating the result after whichever column
				// comparison ran.
				if (!Ascending)
				{
					nCompareResult *= -1;
				}
			}
			catch (Exception)
			{
				nCompareResult = 0;
			}
			return nCompareResult;
		}		
	}
}
