/*
 * Confirms moving backup data to a new location and then performs the move. The constructor sorts
 * the chosen jobs. Non-file-based jobs enable the recovery-point checkbox. File-based jobs enable
 * the file-backup-data checkbox, but only if they have a recorded last backup and the old-location
 * table is not empty. On OK, the dialog first warns about images over 4 GB when the destination is
 * on FAT32. It then starts a worker thread running MoveRecoveryPointThread and shows a modal
 * progress dialog, while a 500 ms timer polls the protector for copy progress on the UI thread.
 * Worker and poller share the cancel flag, the last polled from/to folders, the file-backup mode
 * flag and the destination path.
 */
using System;
using System.IO;
using System.Drawing;
using System.Security;
using System.Timers;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Threading;

using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

using VProAuto;
using VProSvc;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	public class DlgConfirmMoveBackup : BaseDialog
	{
		/// <summary>
		/// The constructor builds a DateTime from these ticks and compares it with each file-based
		/// job's LastBackup; a job whose LastBackup equals it does not enable the file backup data
		/// checkbox.
		/// </summary>
		private const Int64 TICKS_EQUIVALENT_TO_DATE_0 = 599264352000000000; //December 30, 1899

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region member variables

		private SymButton m_YesButton;
		private System.Windows.Forms.CheckBox m_chbMoveFileBackupData;
		private System.Windows.Forms.CheckBox m_chbMoveRecoveryPoints;
		private System.Windows.Forms.RadioButton m_MoveOption2;
		private System.Windows.Forms.RadioButton m_MoveOption1;
		private System.Windows.Forms.TextBox m_NewLocation;
		private System.Windows.Forms.Label m_copyConfirmation;
		private System.Windows.Forms.Label m_ConfirmationMessage;

		private VProConnection m_Connection; // connection object
		private IProtectorAuto m_Protector;
		/// <summary>
		/// Holds the ImageJobCheckedItem entries; both the constructor's checks and the worker's
		/// loops iterate it.
		/// </summary>
		private ArrayList m_ImageJobs;
		/// <summary>
		/// Load appends a slash and may rewrite this through GetLocationType; the worker later
		/// overwrites it with each file-based job's new path, so labels and error messages show
		/// that path.
		/// </summary>
		private string m_strNewBackupLocation;
		/// <summary>
		/// Old location keyed by job ID; the constructor sets it to null when empty, which makes
		/// the worker skip the file backup data section.
		/// </summary>
		System.Collections.Hashtable m_htOldLocation;
		DlgCopyProgressDialog progressdlg;
		/// <summary>
		/// Elapsed fires on a thread-pool thread every 500 ms; the worker disables it when the move
		/// ends.
		/// </summary>
		System.Timers.Timer aTimer;
		/// <summary>
		/// Set when the progress dialog returns Cancel; passed to CopyProgressFileStatus on every
		/// poll and checked by the worker before each file backup job and before showing errors.
		/// </summary>
		private bool m_bCopyCancel;
		/// <summary>
		/// The folders of the last polled file, written by UpdateProgressUI and read by the worker
		/// to build the recovery-point failure message.
		/// </summary>
		private string m_strFrom;
		private string m_strTo;
		/// <summary>
		/// Set by the worker once it reaches the file backup data loop, switching the progress
		/// labels to the file-backup layout.
		/// </summary>
		private bool m_bMovingFileBackupData;
		private string m_sMoveText;
        private bool m_bOneTouchBackUp;
		#endregion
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

		private void InitializeComponent()
		{
			this.m_YesButton = new Alvovio.UI.Controls.SymButton();
			this.m_chbMoveFileBackupData = new System.Windows.Forms.CheckBox();
			this.m_chbMoveRecoveryPoints = new System.Windows.Forms.CheckBox();
			this.m_MoveOption2 = new System.Windows.Forms.RadioButton();
			this.m_MoveOption1 = new System.Windows.Forms.RadioButton();
			this.m_NewLocation = new System.Windows.Forms.TextBox();
			this.m_copyConfirmation = new System.Windows.Forms.Label();
			this.m_ConfirmationMessage = new System.Windows.Forms.Label();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_YesButton);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 235);
			this.BaseButtonBar.Size = new System.Drawing.Size(456, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_chbMoveFileBackupData);
			this.ContentArea.Controls.Add(this.m_chbMoveRecoveryPoints);
			this.ContentArea.Controls.Add(this.m_MoveOption2);
			this.ContentArea.Controls.Add(this.m_MoveOption1);
			this.ContentArea.Controls.Add(this.m_NewLocation);
			this.ContentArea.Controls.Add(this.m_copyConfirmation);
			this.ContentArea.Controls.Add(this.m_ConfirmationMessage);
			this.ContentArea.Size = new System.Drawing.Size(456, 235);
			// 
			// m_YesButton
			// 
			this.m_YesButton.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.BaseButtonBar.SetAutoResize508Button(this.m_YesButton, true);
			this.m_YesButton.Location = new System.Drawing.Point(378, 10);
			this.m_YesButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_YesButton.Name = "m_YesButton";
			this.m_YesButton.Size = new System.Drawing.Size(75, 23);
			this.m_YesButton.TabIndex = 12;
			this.m_YesButton.Text = "*OK";
			this.m_YesButton.UseVisualStyleBackColor = false;
			this.m_YesButton.Click += new System.EventHandler(this.m_YesButton_Click);
			// 
			// m_chbMoveFileBackupData
			// 
			this.m_chbMoveFileBackupData.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_chbMoveFileBackupData.Enabled = false;
			this.m_chbMoveFileBackupData.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_chbMoveFileBackupData.Location = new System.Drawing.Point(8, 194);
			this.m_chbMoveFileBackupData.Name = "m_chbMoveFileBackupData";
			this.m_chbMoveFileBackupData.Size = new System.Drawing.Size(440, 24);
			this.m_chbMoveFileBackupData.TabIndex = 3;
			this.m_chbMoveFileBackupData.Text = "*Move file backup data";
			// 
			// m_chbMoveRecoveryPoints
			// 
			this.m_chbMoveRecoveryPoints.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_chbMoveRecoveryPoints.Enabled = false;
			this.m_chbMoveRecoveryPoints.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_chbMoveRecoveryPoints.Location = new System.Drawing.Point(8, 106);
			this.m_chbMoveRecoveryPoints.Name = "m_chbMoveRecoveryPoints";
			this.m_chbMoveRecoveryPoints.Size = new System.Drawing.Size(440, 24);
			this.m_chbMoveRecoveryPoints.TabIndex = 0;
			this.m_chbMoveRecoveryPoints.Text = "*Move recovery points";
			this.m_chbMoveRecoveryPoints.CheckedChanged += new System.EventHandler(this.m_chbMoveRecoveryPoints_CheckedChanged);
			// 
			// m_MoveOption2
			// 
			this.m_MoveOption2.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_MoveOption2.BackColor = System.Drawing.Color.Transparent;
			this.m_MoveOption2.Enabled = false;
			this.m_MoveOption2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_MoveOption2.Location = new System.Drawing.Point(24, 162);
			this.m_MoveOption2.Name = "m_MoveOption2";
			this.m_MoveOption2.Size = new System.Drawing.Size(424, 28);
			this.m_MoveOption2.TabIndex = 2;
			this.m_MoveOption2.Text = "*Move latest recovery points ";
			this.m_MoveOption2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.m_MoveOption2.UseVisualStyleBackColor = false;
			// 
			// m_MoveOption1
			// 
			this.m_MoveOption1.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_MoveOption1.BackColor = System.Drawing.Color.Transparent;
			this.m_MoveOption1.Enabled = false;
			this.m_MoveOption1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_MoveOption1.Location = new System.Drawing.Point(24, 130);
			this.m_MoveOption1.Name = "m_MoveOption1";
			this.m_MoveOption1.Size = new System.Drawing.Size(424, 28);
			this.m_MoveOption1.TabIndex = 1;
			this.m_MoveOption1.Text = "*Move all";
			this.m_MoveOption1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.m_MoveOption1.UseVisualStyleBackColor = false;
			// 
			// m_NewLocation
			// 
			this.m_NewLocation.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_NewLocation.BackColor = System.Drawing.SystemColors.Window;
			this.m_NewLocation.Location = new System.Drawing.Point(8, 26);
			this.m_NewLocation.Name = "m_NewLocation";
			this.m_NewLocation.ReadOnly = true;
			this.m_NewLocation.Size = new System.Drawing.Size(440, 20);
			this.m_NewLocation.TabIndex = 5;
			this.m_NewLocation.Text = "*New location";
			this.m_NewLocation.WordWrap = false;
			// 
			// m_copyConfirmation
			// 
			this.m_copyConfirmation.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_copyConfirmation.BackColor = System.Drawing.Color.Transparent;
			this.m_copyConfirmation.Location = new System.Drawing.Point(8, 50);
			this.m_copyConfirmation.Name = "m_copyConfirmation";
			this.m_copyConfirmation.Size = new System.Drawing.Size(440, 48);
			this.m_copyConfirmation.TabIndex = 6;
			this.m_copyConfirmation.Text = "*Move options";
			this.m_copyConfirmation.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_ConfirmationMessage
			// 
			this.m_ConfirmationMessage.AutoSize = true;
			this.m_ConfirmationMessage.Location = new System.Drawing.Point(8, 7);
			this.m_ConfirmationMessage.Name = "m_ConfirmationMessage";
			this.m_ConfirmationMessage.Size = new System.Drawing.Size(119, 13);
			this.m_ConfirmationMessage.TabIndex = 4;
			this.m_ConfirmationMessage.Text = "*Confirmation messsage";
			// 
			// DlgConfirmMoveBackup
			// 
			this.AcceptButton = this.m_YesButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(456, 275);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgConfirmMoveBackup";
			this.Text = "*Move Recovery Points";
			this.Load += new System.EventHandler(this.ConfirmMoveBackup_Load);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);
		}
		#region constructor
		public DlgConfirmMoveBackup(VProConnection vProConn, ArrayList ImageJobsArray, string strNewLocation, System.Collections.Hashtable htOldLocation, bool bOneTouchBackUp)
		{
			InitializeComponent();

			this.m_Connection = vProConn;
			if (vProConn != null)
			{
				m_Protector = m_Connection.Protector;
			}

			// The ArrayList constructor copies the elements, so later changes to the caller's list
			// do not reach this dialog.
			m_ImageJobs = new ArrayList(ImageJobsArray);
			m_strNewBackupLocation = strNewLocation;
			m_bCopyCancel = false;
			m_htOldLocation = htOldLocation;
            m_bOneTouchBackUp = bOneTouchBackUp;
			bool bImageJobsContainVolumeAndFile = false;
			bool bFileBackupJobs = false;
			// Every element must be an ImageJobCheckedItem, or the foreach cast throws.
			foreach(ImageJobCheckedItem item in m_ImageJobs)
			{
				if (item.ImageJob.Type == eIMAGE_TYPE.IMAGE_FILE_BASE)
				{
					DateTime timespan = new DateTime(TICKS_EQUIVALENT_TO_DATE_0);
					IImageJob2 imageJob = item.ImageJob as IImageJob2;

					if (imageJob.LastBackup != timespan)
					{
						bFileBackupJobs = true;
					}
				}
				else
				{
					// Any type other than file-based, database images included, sets this flag.
					bImageJobsContainVolumeAndFile = true;
				}
			}

			// An empty table turns off the file backup option even when jobs have backups; a null
			// table would throw here.
			if(m_htOldLocation.Count == 0)
			{
				m_htOldLocation = null;
				bFileBackupJobs = false;
			}
			// Both checkboxes start disabled and unchecked in InitializeComponent, so only these
			// branches make them usable; checking recovery points raises CheckedChanged, which
			// enables the two radio buttons.
			if (bImageJobsContainVolumeAndFile == true)
			{
				m_chbMoveRecoveryPoints.Enabled = true;
				m_chbMoveRecoveryPoints.Checked = true;
			}

			if (bFileBackupJobs == true)
			{
				m_chbMoveFileBackupData.Enabled = true;
				m_chbMoveFileBackupData.Checked = true;
			}
		}
		#endregion
		#region LocalizeText
		public override void LocalizeText()
		{
			// The catch is empty, so a failed lookup leaves that text and all later ones at their
			// designer values.
			try
			{
				Text						= Alvovio.Resources.StringTable.GetString("UIM_TITLE_MOVE_RECOVERY_POINTS");
				m_ConfirmationMessage.Text	= Alvovio.Resources.StringTable.GetString("UIM_MSG_SUCCESS_MOVEBACKUP");
				m_copyConfirmation.Text		= Alvovio.Resources.StringTable.GetString("UIM_CONFIRM_MOVE_RECOVERYPOINTS");
				m_chbMoveRecoveryPoints.Text		= Alvovio.Resources.StringTable.GetString("UIM_LABEL_MOVE_RECOVERY_POINTS");
				m_MoveOption1.Text			= Alvovio.Resources.StringTable.GetString("UIM_LABEL_MOVE_LATEST");
				m_MoveOption2.Text			= Alvovio.Resources.StringTable.GetString("UIM_LABEL_MOVE_ALL");
				m_chbMoveFileBackupData.Text	= Alvovio.Resources.StringTable.GetString("UIM_LABEL_MOVE_FILE_BACKUP_DATA");
				m_YesButton.Text			= Alvovio.Resources.StringTable.GetString("BUTTON_OK");
				m_sMoveText					= Alvovio.Resources.StringTable.GetString("UIM_IDS_LABEL_MOVING");

				// Cuts the text at the first "..." and appends ": ", so a value such as
				// "Moving..." becomes "Moving: "; text without "..." stays as loaded.
				int count = m_sMoveText.IndexOf("...");
				if (count != -1)
				{
					m_sMoveText = m_sMoveText.Substring(0,count) + ": ";
				}
			}
			catch
			{
			}
		}
		#endregion
		#region YesButton_Click

		private void m_YesButton_Click(object sender, System.EventArgs e)
		{
			if( m_ImageJobs == null )
			{
				return;
			}

			// With nothing selected, the dialog closes with OK and no move runs.
			if (m_chbMoveRecoveryPoints.Checked == false && m_chbMoveFileBackupData.Checked == false)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
				return;
			}

			// Only a FAT32 destination triggers the size check; answering No sets
			// DialogResult.None so the dialog stays open.
			if(GetFileSystemFAT32(m_strNewBackupLocation))
			{
				ArrayList jobs = new ArrayList(this.m_ImageJobs);
				string isfileSize =	GetRecoveryPointsGT4GB(jobs);
				if( isfileSize.Length > 0 && 
					DialogResult.Yes != AlertDialog.Show(this, 
							Alvovio.Resources.StringTable.Format("UIM_MSG_FILE_SIZE_EXCEEDS",isfileSize),
							this.Text,
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Warning))
				{
					this.DialogResult = DialogResult.None;
					return;
				}
			}
			m_bCopyCancel = false;
			aTimer = new System.Timers.Timer( );
			aTimer.Elapsed+=new ElapsedEventHandler(this.OnTimedEvent);            
			progressdlg = new DlgCopyProgressDialog(m_Connection);

			// The worker starts before ShowDialog so the move runs during the modal loop; the
			// worker's DoClose ends that loop.
			ThreadStart job = new ThreadStart(MoveRecoveryPointThread);
			Thread thread = new Thread(job);
			thread.Start();
			m_bCopyCancel = false;
			aTimer.Interval=500;
			aTimer.Enabled=true;
			progressdlg.ShowDialog(this);
			// Cancel only raises the flag that the worker and the next poll read; this dialog
			// still returns OK.
			if (progressdlg.DialogResult == DialogResult.Cancel)
			{
				m_bCopyCancel = true;
			}
			this.DialogResult = DialogResult.OK;
		}

		private void OnTimedEvent(Object source, ElapsedEventArgs e)
		{
			UpdateProgressUI();
		}

		private void UpdateProgressUI()
		{
			// Timer events arrive off the UI thread; Invoke reruns this method synchronously on
			// the UI thread before any control is touched.
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(UpdateProgressUI));
			}
			else
			{
				try
				{
					uint progress;
					string filepath = "";
					string sDestPath = "";
					string newfilepath = m_strNewBackupLocation;

					IProtectorAuto2 protAuto2 =	(IProtectorAuto2)m_Protector;

					// Reports the current percent, source file and destination path, and passes
					// the cancel flag on each poll.
					protAuto2.CopyProgressFileStatus(m_bCopyCancel, out progress, out filepath, out sDestPath); 
					progressdlg.m_Progress.Value = (int)progress;
					progressdlg.m_lblPercent.Text = progress.ToString() + "%";
					// Without a current file, only the percentage is updated.
					if (filepath == null)
						return;
					
					System.IO.FileInfo fileInfo = new System.IO.FileInfo(filepath);
					if (m_bMovingFileBackupData)
					{
						progressdlg.m_lblOperationText.Text =  UIMainUtils.GetShortString( m_sMoveText ,  fileInfo.Name );
						string from =	fileInfo.DirectoryName;
						// Cuts the directory at the file backup data folder name, so the From
						// label shows the job's backup root, e.g. "D:\Old\<folder>\sub" becomes
						// "D:\Old\".
						int index = from.LastIndexOf(UIMainUtils.FILE_BACKUP_DATA_FOLDER);
						if (index != -1)
						{
							from = from.Substring(0,index);
						}
						progressdlg.m_lblFrom.Text =  UIMainUtils.GetShortString( Alvovio.Resources.StringTable.GetString("UIM_IDS_LABEL_FROM_FILE") ,  from );
						progressdlg.m_lblTo.Text =  UIMainUtils.GetShortString( Alvovio.Resources.StringTable.GetString("UIM_IDS_LABEL_TO_FILE") , m_strNewBackupLocation );
					}
					else
					{											  
						progressdlg.m_lblOperationText.Text =  UIMainUtils.GetShortString( Alvovio.Resources.StringTable.GetString("UIM_IDS_LABEL_PROGRESS_OPERATION") ,  fileInfo.Name);
						m_strFrom = fileInfo.DirectoryName + "\\";
						// Keeps the destination folder with its trailing backslash, e.g.
						// "E:\New\a.v2i" gives "E:\New\"; with no backslash, n is -1 and the
						// result is empty.
						int n = sDestPath.LastIndexOf('\\');
						m_strTo = sDestPath.Substring(0, n+1);
						progressdlg.m_lblFrom.Text =  UIMainUtils.GetShortString( Alvovio.Resources.StringTable.GetString("UIM_IDS_LABEL_FROM_FILE") ,  m_strFrom );
						progressdlg.m_lblTo.Text =  UIMainUtils.GetShortString( Alvovio.Resources.StringTable.GetString("UIM_IDS_LABEL_TO_FILE") , m_strTo );
					}
				}
				catch(Exception exception)
				{
					// Errors are only logged; the timer keeps polling.
					ProtectorUtils.OutputDebugInfo("DlgConfirmMoveBackup UpdateProgressUI exception: " + exception.Message);
				}
			}
		}

		/// <summary>
		/// Runs on the background thread started by m_YesButton_Click and closes the progress
		/// dialog when done, which returns control to the OK handler.
		/// </summary>
		public void MoveRecoveryPointThread()
		{
			if( m_ImageJobs == null )
			{
				return;
			}
			try
			{
				ArrayList jobs = new ArrayList();
				for (int nIndex = 0; nIndex < m_ImageJobs.Count; nIndex++)
				{
					// File-based and database image jobs are left out of the recovery-point move.
					if (((ImageJobCheckedItem)m_ImageJobs[nIndex]).ImageJob.Type != eIMAGE_TYPE.IMAGE_FILE_BASE &&
						((ImageJobCheckedItem)m_ImageJobs[nIndex]).ImageJob.Type != eIMAGE_TYPE.eDatabaseImage)
					{
						jobs.Add(((ImageJobCheckedItem)m_ImageJobs[nIndex]).ImageJob);
					}
				}
				Result res;
				//move recovery points
				if (m_chbMoveRecoveryPoints.Checked == true)
				{
					bool latestRecoveryPoints = false;
					// After LocalizeText, MoveOption1 carries the "latest" label, so selecting it
					// moves only the latest recovery points.
					if ( m_MoveOption1.Checked == true)
					{
						latestRecoveryPoints = true;
					}

					IProtectorAuto2 protAuto2 =	(IProtectorAuto2)m_Protector;
					// The returned array lists items that were not copied; null or empty means no
					// failure is reported.
					Array resultArray = ( Array)protAuto2.MoveAllRecoveryPoints(jobs.ToArray(), latestRecoveryPoints);

					ArrayList listItems = null;

					if (resultArray != null)
					{
						listItems = new ArrayList(resultArray);
					}

					// add string to display if move operation failed partially
					if( listItems != null && listItems.Count > 0 && m_bCopyCancel == false)
					{
						// Uses the folders last seen by the progress poll when both are known,
						// otherwise a message without details.
						if (m_strFrom != null && m_strTo != null && m_strFrom.Length > 0 && m_strTo.Length > 0)
							res = new Result("UIM_MSG_MOVE_FAILED_WITH_DETAILS", m_strFrom, m_strTo);
						else
							res = new Result("UIM_MSG_MOVE_FAILED");
						
						string sPartialMoveDisplay = Alvovio.Resources.StringTable.Format("UIM_MSG_FOLLOWING_FILES_NOT_COPIED", m_strNewBackupLocation);
						sPartialMoveDisplay += "\n";
						for (int nIndex = 0; nIndex < listItems.Count; nIndex++)
						{
							sPartialMoveDisplay += listItems[nIndex].ToString() + "\n";
						}
						
						VProUtils.ShowErrorMessage(Handle, Text, res, sPartialMoveDisplay, m_bCopyCancel ? VProUtils.MessageFlags.Warning : 0);
					}
				}

				// move the file backup data
				if (m_chbMoveFileBackupData.Checked == true && m_htOldLocation != null)
				{
					Hashtable oldLocHt = new Hashtable();
					Hashtable newLocHt = new Hashtable();

					// Builds matching old and new location tables per job ID for file-based jobs
					// that have an old location recorded.
					foreach(ImageJobCheckedItem item in m_ImageJobs)
					{
						if (item.ImageJob.Type == eIMAGE_TYPE.IMAGE_FILE_BASE)
						{
							object[] vObjVol = (object[])item.ImageJob.Volumes;
							string[] volume = null;
							volume = new string[vObjVol.Length];
							vObjVol.CopyTo(volume, 0);

							// The key is the job ID, so when a job has several volumes the last
							// volume's path is the one kept.
							for(int nIndex=0; nIndex<volume.Length; nIndex++)
							{
								IImageJob imageJob						= m_Protector.get_ImageJob(item.ImageJob.ID) as IImageJob;
								IImageLocation imageLocation			= imageJob.get_Location(volume[nIndex]);
								FolderLocation folderLocation			= imageLocation as FolderLocation;
								string strNewLocation					= folderLocation.Path;
								string strOldLocation					= (string)m_htOldLocation[item.ImageJob.ID];

								if (strOldLocation != null )
								{
									oldLocHt[item.ImageJob.ID] = strOldLocation;
									newLocHt[item.ImageJob.ID] = strNewLocation;
								}
							}
						}
					}

					foreach(string jobID in oldLocHt.Keys)
					{
						// Set before the cancel check so polls switch to the file-backup label
						// layout.
						m_bMovingFileBackupData = true;
						if( m_bCopyCancel == true )
						{
							break;
						}
						string strOldLocation ="";

						strOldLocation = (string)oldLocHt[jobID];
						string  strNewLocation = (string)newLocHt[jobID];
						m_strNewBackupLocation = strNewLocation;

						try
						{
							IProtectorAuto5 protector5 = (IProtectorAuto5)m_Protector;
							string strOldData = System.IO.Path.Combine(strOldLocation,UIMainUtils.FILE_BACKUP_DATA_FOLDER);
							
							string strNewData = strNewLocation;
                            if (this.m_bOneTouchBackUp == true)
                            {
                                // Keeps the old path without its first segment: old
                                // "D:\Old\<folder>" becomes "E:\New\Old\<folder>"; if there is no
                                // backslash, IndexOf gives -1 and the whole path is kept.
                                strNewData = System.IO.Path.Combine(strNewData, strOldData.Substring(strOldData.IndexOf("\\") + 1));
                            }
                            else
                            {
                                strNewData = System.IO.Path.Combine(strNewData, UIMainUtils.FILE_BACKUP_DATA_FOLDER);
                            }
				
							// The comparison ignores case; a job whose data is already at the
							// target is skipped.
							if (strOldData.ToUpper() != strNewData.ToUpper() )
							{
								// GetLocationType can rewrite the path through ref; the template
								// is a fallback and is copied so the shared template's Path is not
								// changed here.
								FolderLocation oldFolderLocation = ProtectorUtils.GetLocationType(m_Connection, ref strOldData);
								if (oldFolderLocation == null)
								{
									oldFolderLocation = ProtectorUtils.s_FolderLocTemplate;
								}
								oldFolderLocation = oldFolderLocation.Copy() as FolderLocation;
								oldFolderLocation.Path = strOldData;

								FolderLocation newFolderLocation = ProtectorUtils.GetLocationType(m_Connection, ref strNewData);
								if (newFolderLocation == null)
								{
									newFolderLocation = ProtectorUtils.s_FolderLocTemplate;
								}
								newFolderLocation = newFolderLocation.Copy() as FolderLocation;
								newFolderLocation.Path = strNewData;

								protector5.MoveFileBackupLocation(jobID, oldFolderLocation, newFolderLocation);
							}
						}
						catch( Exception e1)
						{
							// A failed job shows its own error unless the user cancelled, and the
							// loop goes on to the next job.
							if( m_bCopyCancel == false )
							{
								res = new Result("UIM_MSG_MOVE_FAILED_WITH_DETAILS", strOldLocation, m_strNewBackupLocation);
								VProUtils.ShowErrorMessage(Handle, Alvovio.Resources.StringTable.GetString("TITLE_ERROR"), res, e1.Message, VProUtils.MessageFlags.Error );
							}						
						}
					}
				}

				// Stops polling, shows 100% with Cancel disabled for one second, then closes the
				// progress dialog.
				aTimer.Enabled = false;
				progressdlg.DoSetProgress(100);
				progressdlg.DoSetText(progressdlg.m_lblPercent,"100%");
				progressdlg.DoEnable(progressdlg.m_Cancel,false);
				Thread.Sleep(1000);
				progressdlg.DoClose();
			}
			catch( Exception e )
			{
				// An unexpected error shows an alert, stops polling and closes the progress dialog
				// so ShowDialog returns.
				if (e.Message.Length > 0)
				{
					AlertDialog.Show(e.Message, Alvovio.Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
				aTimer.Enabled = false;
				m_bCopyCancel = false;
				progressdlg.DoClose();
			}

			// Reached on both success and error, so job and location lists refresh after any
			// attempt while connected.
			if( m_Connection.IsConnected)
			{
				m_Connection.ImageJobsRefresh();
				m_Connection.BackupLocationItemsRefresh();
			}
		}

		#endregion

		#region ConfirmMoveBackup_Load
		private void ConfirmMoveBackup_Load(object sender, System.EventArgs e)
		{        
			// Without a protector, the location box keeps its designer text and no radio button is
			// selected.
			if( m_Protector == null )
			{
				return;
			}
			// The normalized path stored here is the one the FAT32 check and the progress labels
			// use later.
			m_strNewBackupLocation = UIMainUtils.SlashAppend(m_strNewBackupLocation);
			FolderLocation location = ProtectorUtils.GetLocationType(m_Connection, ref m_strNewBackupLocation);
			if( location == null )
			{
				location = ProtectorUtils.s_FolderLocTemplate;
			}

			location.Path = m_strNewBackupLocation;

			m_NewLocation.Text = VProUtils.GetLocationDisplayPath(location);

			// MoveOption1, the latest-points option, is the default.
			m_MoveOption1.Checked = true;
		}
		#endregion

		#region Get Recovery Points GT 4GB
		/// <summary>
		/// Returns a newline-separated list of existing image files of the given jobs larger than 4
		/// GB; an empty string means no warning is shown.
		/// </summary>
		private string GetRecoveryPointsGT4GB(ArrayList aJobs)
		{
			string sGT4GB = "";

			try
			{
				IProtectorAuto2 theProv = m_Protector as IProtectorAuto2;

				foreach (ImageJobCheckedItem item in aJobs)
				{
					IImageJob job = item.ImageJob;
					object[] myVolumes = (object[])job.Volumes;
					foreach (string sVolumeDepot in myVolumes)
					{
						VProObj.Volume myVolume = m_Connection.GetVolume(sVolumeDepot);
						if (myVolume != null)
						{
							object[] myImages = (object[])myVolume.Images;
							foreach (IImage4 image in myImages)
							{
								string filename = image.Filename;
								if (image.JobID == job.ID && System.IO.File.Exists(filename))
								{
									UInt64 fileSize = image.Size;
									// A reported size of zero is replaced by the size the
									// protector computes.
									if (fileSize == UInt64.MinValue)
									{
										fileSize = theProv.ImageFileSize(sVolumeDepot, image.ID);
									}

									// Converts bytes to GiB, e.g. 5,368,709,120 bytes gives 5.0
									// and is listed; exactly 4 GiB is not.
									double dSize = fileSize / 1024.00 / 1024.00 / 1024.00;
									if (dSize > 4)
									{
										sGT4GB += image.Filename + "\n";
									}
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// On error the message is shown and whatever was collected so far is returned.
				AlertDialog.Show(this, e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return sGT4GB;
		}

		/// <summary>
		/// Returns true at the first volume that is FAT32 and whose backup drive is a prefix of the
		/// upper-cased path.
		/// </summary>
		private bool GetFileSystemFAT32(string strDrive)
		{
			strDrive = strDrive.ToUpper();
			if (m_Connection != null && m_Connection.Volumes != null)
			{
				foreach (VProObj.Volume myVol in m_Connection.Volumes)
				{
					string driveForVol = UIMainUtils.GetBackupDrive(m_Connection, myVol.MountPoint);
					if (driveForVol != null && strDrive.StartsWith(driveForVol) && myVol.FileSystem == "FAT32")
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The two move options are usable only while moving recovery points is checked.
		/// </summary>
		private void m_chbMoveRecoveryPoints_CheckedChanged(object sender, System.EventArgs e)
		{
			this.m_MoveOption1.Enabled = m_chbMoveRecoveryPoints.Checked;
			this.m_MoveOption2.Enabled = m_chbMoveRecoveryPoints.Checked;
		}
		#endregion
	}
}
