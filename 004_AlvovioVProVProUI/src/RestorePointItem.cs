using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using Alvovio;
using Alvovio.Resources;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// VPro UI listview item class for prerecovery points. Can have multiple images.
	/// </summary>
	public class RestorePointItem : ListViewItem
	{
		// columns in list view
		public const int COL_DATE = 0;
		public const int COL_CONTENTS = 1;
		public const int COL_FOLDER = 2;
		public const int COL_STATUS = 3;

		// vpro2/vsca compatible restore point item columns
		public const int COLUMN_DESCRIPTION = 0;
		public const int COLUMN_CONTENTS = 1;
		public const int COLUMN_DATE = 2;
		public const int COLUMN_TIME = 3;
		public const int COLUMN_DATETIME = 2;
		public const int COLUMN_TYPE = 3;
		public const int COLUMN_SIZE = 4;
		public const int COLUMN_LOCATION = 5;
		public const int COLUMN_STATUS = 6;
		public const int COLUMN_ELAPSEDTIME = 7;

		// image state that has not been determined yet
		private const VProObj.eIMAGE_STATE IMAGE_STATE_UNKNOWN = (VProObj.eIMAGE_STATE)(-1);

		// error returned when the user has no access to the recovery point
		private const uint ERROR_NO_ACCESS_TO_RECOVERY_POINT = 0x80071772u;

		protected VProConnection m_Connection;

		private DateTime m_Timestamp;

		// Type of recovery point/image 
		public enum RestorePointType
		{
			BASE,
			FULL,
			INCREMENTAL,
			CONSOLIDATED,
			FILE_FOLDER
		}

		public enum RestorePointReason
		{
			BASE_IMAGE,
			FULL_IMAGE,
			INCREMENTAL_IMAGE,
			FILE_FOLDER_BACKUP
		}

		public int m_Icon; // Icon for the listview item

		RestorePointType m_Type; // Full, Incremental, Base or From Files
		VProObj.eIMAGE_REASON m_Reason;
		VProSvc.eIMAGE_TYPE m_ImageType; //Full Image, Base, Incremental, File
		string m_ImageDescription; //description from image object - not a rp description

		ArrayList m_alImageRestorePoints = new ArrayList();

		//Show elapsed time for image, but we don't have it when scanning files. 

		ulong m_ElapsedTime;

		bool m_bOffsiteLocation; // Set true if the location is off site ie drbt or cloud. 
		VProObj.eIMAGE_STATE m_OffsiteState = IMAGE_STATE_UNKNOWN;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="vol">Volume in protec that the image belongs to</param>
		/// <param name="img">Image object</param>
		public RestorePointItem(VProConnection vProConn, VProObj.Volume vol, VProObj.Image img)
		{
			InitRestorePointItem(vProConn, vol, img, null, false);
		}

		public RestorePointItem(VProConnection vProConn, VProObj.Volume vol, VProObj.Image img, bool validated)
		{
			InitRestorePointItem(vProConn, vol, img, null, validated);
		}

		/// <summary>
		/// single ImageRestorePoint
		/// </summary>
		/// <param name="vProConn"></param>
		/// <param name="vol"></param>
		/// <param name="img"></param>
		/// <param name="iLoc"></param>
		/// <param name="validated"></param>
		private void InitRestorePointItem(VProConnection vProConn, VProObj.Volume vol, VProObj.Image img, VProObj.IImageLocation iLoc, bool validated)
		{
			m_Connection = vProConn;

			ImageRestorePoint imageRP = new ImageRestorePoint(vol, img, iLoc);
			imageRP.Validated = validated;
			m_alImageRestorePoints.Add(imageRP);
			// The timestamp is converted to local time once here, so Date, Time and Description
			// show local time without converting it again.
			m_Timestamp = img.Timestamp.ToLocalTime();  //BSOD34

			m_ImageType = img.Type;
			m_Reason = img.Reason;
			m_ImageDescription = img.Description;
			m_Icon = GetImgIndex(imageRP);

			if (img.Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL || img.Type == VProSvc.eIMAGE_TYPE.IMAGE_COPIED_FULL)
				m_Type = RestorePointType.FULL;
			else if (img.Type == VProSvc.eIMAGE_TYPE.IMAGE_BASE)
				m_Type = RestorePointType.BASE;
			else if (img.Type == VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT)
				m_Type = RestorePointType.INCREMENTAL;
			else if (img.Type == VProSvc.eIMAGE_TYPE.IMAGE_CONSOLIDATED)
				m_Type = RestorePointType.CONSOLIDATED;
			else
				m_Type = RestorePointType.FILE_FOLDER;

			if (img is VProObj.IImage4)
			{
				m_ElapsedTime = ((VProObj.IImage4)img).ElapsedTime;
				
			}//if(image)

		}//InitRestorePointItem

		/// <summary>
		/// All ImageRestorePoints in this restore point.
		/// </summary>
		public ArrayList alImageRestorePoints
		{
			get
			{
				return m_alImageRestorePoints;
			}//get
		}

		/// <summary>
		/// Timestamp of the parent image.
		/// </summary>
		public DateTime Timestamp
		{
			get
			{
				return m_Timestamp;
			}//Timestamp

		}//Timestamp

		public string DateTime
		{
			get 
			{
				// m_Timestamp is already local, so this second ToLocalTime changes the value only
				// if the DateTime kind is still Unspecified.
				return m_Timestamp.ToLocalTime().ToString();  //BSOD34
			}

		}

		public string Date
		{
			get
			{
				System.Globalization.DateTimeFormatInfo dtInfo = VProUtils.GetFixedDateTimeFormatInfo();
				return m_Timestamp.ToString("d",dtInfo);
			}

		}

		public string Time
		{
			get
			{
				return m_Timestamp.ToString("t",VProUtils.GetFixedDateTimeFormatInfo());
			}

		}

		/// <summary>
		/// Contents of the restore point
		/// </summary> 
		public string Contents
		{
			get
			{
				string strContents = null;
				string strLastContent = null; // used to avoid double entries
				try
				{
					int i = 0, iMaxI = m_alImageRestorePoints.Count;
					foreach(ImageRestorePoint iRP in m_alImageRestorePoints) 
					{
						// The comparison ignores case and only checks the previous entry, so only
						// adjacent duplicates are dropped. For example, "C:; C:; D:" becomes "C:;
						// D:", but "C:; D:; C:" is kept as is.
						if (string.Compare(strLastContent, iRP.Contents, true) != 0)
						{
							strContents += iRP.Contents;
							strLastContent = iRP.Contents;
							// i counts only entries that were added, while iMaxI counts all
							// points. When an entry is skipped, a trailing "; " can remain, and
							// the check after the loop trims it.
							if (i + 1 < iMaxI)
							{
								strContents += "; ";
							}
							i++;
						}
					}
				}
				catch (Exception ex)
				{
					Result res = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(ListView.Handle, StringTable.GetString("TITLE_ERROR"),res,ex.Message, VProUtils.MessageFlags.Error);
				}
				// strContents stays null when there are no restore points. EndsWith then throws,
				// and nothing in this getter catches that.
				if(strContents.EndsWith("; "))
				{
					strContents = strContents.Substring (0,(strContents.Length - 2) );
				}
				return strContents;
			}
		} //Contents

		/// <summary>
		/// Gets the restore job summary text for the image.
		/// </summary>
		public string JobConfirmation
		{
			get
			{
				string strSource = "";
				string strImages = "";
				string strVerifyOpt = "  ";
				string strNewMountOpt = null;
				string strCheckOpt = "  ";
				string strFillOpt = "  ";
				string strNewMountPoint = "";
				string strNewPartitionTypeOpt = "";
				string strSetActiveOpt = " ";
				string strRestoreSignatureOpt = " ";

				foreach (ImageRestorePoint iRestorePoint in m_alImageRestorePoints)
				{
					VProObj.IImageLocation iLoc = iRestorePoint.Location;
					VProObj.RestoreJob job = new VProObj.RestoreJobClass();
					job.Source = iLoc;

					try
					{
						// The default is the item's own timestamp. An external location overrides
						// it with the image file's last write time.
						DateTime imgModifyTime = new DateTime(m_Timestamp.Ticks); //1052 BSOD12

						//a little hacky - we need to get the parent dir mod date 
						//and for a history set, we don't have that...  

						if (iLoc != null && iLoc is VProObj.IExternalLocation)
						{
							imgModifyTime = System.IO.File.GetLastWriteTime(job.Filename); //1052 BSOD12
						}

						DateTimeString imageDt = new DateTimeString(imgModifyTime); //1052 BSOD12
						strImages += "\r\n\t" + imageDt.DateString;
					}
					catch {}

					// Each image contributes a tab-indented date line followed by a double-tabbed
					// file line. If reading the date fails, the file line is still added.
					strImages += "\r\n\t\t" + VProUtils.GetLocationDisplayFilename(job.Source);

					if (iRestorePoint.Volume != null)
					{
						object[] arrSegments = (object[])iRestorePoint.Volume.Segments;
						object[] arrDestinationIds = new object[arrSegments.Length];
						for (int i = 0; i < arrSegments.Length; i++)
							arrDestinationIds[i] = ((VProObj.Segment)arrSegments[i]).ID;
						job.Destinations = arrDestinationIds;

						try
						{
							object[] arrDestination = (object[])job.Destinations;
							foreach (string strDestination in arrDestination)
							{
								VProObj.Destination dest = (VProObj.Destination)m_Connection.Protector.get_Destination(strDestination);
								strSource += "\r\n\t";
								strSource += VProUtils.GetVolumeDisplayText(m_Connection, dest.MountPoint); //Changed dest.VolumeLabel to dest.MountPoint for VHD.
							}//foreach
						}
						catch (Exception) //1.16.2004 - catch all exceptions
						{
						}
					}//if(iRestorePoint.Volume)
					// These option flags are overwritten on every pass, so the summary shows the
					// last job's settings. Only the drive letters in strNewMountPoint accumulate
					// across jobs.
					strFillOpt = job.FillDestination ? "X" : "  ";
					strVerifyOpt = job.PreVerifyImage ? "X" : "  ";
					strCheckOpt = job.CheckForSystemErrors ? "X" : "  ";
					// Each drive is followed by a space, so a single job with no NewMountPoint
					// yields " ". RestoreSummaryText trims this before deciding whether to print
					// the drive line.
					strNewMountPoint += job.NewMountPoint + " ";
					strNewPartitionTypeOpt = (job.MakeLogical == true) ? StringTable.GetString("UIM_DESTINATION_TYPE_LOGICAL") : StringTable.GetString("UIM_DESTINATION_TYPE_PRIMARY");
					strSetActiveOpt = job.SetActive ? "X" : "  ";
					// RestoreOriginalSig: 2.alpha
					// 2.x jobs doen't have the property
					try
					{
						// This is a direct cast, so a job without IRestoreJob2 throws. The catch
						// then leaves the signature flag at its previous value.
						VProObj.IRestoreJob2 j2 = (VProObj.IRestoreJob2)job;
						strRestoreSignatureOpt = j2.RestoreOriginalSig ? "X" : "  ";
					}
					catch (Exception) { }//for 2.x images without the property RestoreOriginalSig
				}

				// if restoring multiple image, we don't show some options in RestoreSummaryText()
				if (m_alImageRestorePoints.Count > 1)
				{
					// With several images these three are set to null, which makes
					// RestoreSummaryText skip the whole advanced-options block. Its Trim calls are
					// safe only because all three are null or all three are non-null together.
					strSetActiveOpt = strRestoreSignatureOpt = strNewPartitionTypeOpt = null;
				}

				// set info in the text box
				return RestoreSummaryText(
					strImages,
					strSource,
					ImageDescription,
					strVerifyOpt,
					strCheckOpt,
					strFillOpt,
					strNewMountOpt,
					strNewMountPoint,
					strSetActiveOpt,
					strRestoreSignatureOpt,
					strNewPartitionTypeOpt
					);
			}//get
		}//JobConfirmation

		public static string RestoreSummaryText(
			string sSourceText,
			string sDestinationText,
			string sDescriptionText,
			string sVerifyImageOpt,
			string sCheckOpt,
			string sFillDestinationOpt,
			string sFillSizeOpt,
			string sDrivesOpt,
			string sSetActiveOpt,
			string sRestoreSignatureOpt,
			string sNewPartitionTypeOpt
			)
		{
			string sCRLF = "\r\n";
			System.Text.StringBuilder sbJobSummary = new StringBuilder();
			sbJobSummary.Append(StringTable.GetString("UIM_EASYRESTORE_FINISH_SRC"));	//"Source:\r\n"
			sbJobSummary.Append(sSourceText);
			sbJobSummary.Append(sCRLF);
			sbJobSummary.Append(sCRLF);
			sbJobSummary.Append(StringTable.GetString("EASYRESTORE_FINISH_DEST"));	//"Destination Drive(s):\r\n"		
			sbJobSummary.Append(sDestinationText);
			if (sDescriptionText != null && sDescriptionText.Length > 0)
			{
				sbJobSummary.Append(sCRLF);
				sbJobSummary.Append(sCRLF);
				sbJobSummary.Append(StringTable.GetString("LABEL_SUMMARY_DESCRIPTION"));
				sbJobSummary.Append(sCRLF);
				sbJobSummary.Append("\t");
				sbJobSummary.Append(sDescriptionText);
			}

			sbJobSummary.Append(sCRLF);
			sbJobSummary.Append(sCRLF);
			sbJobSummary.Append(StringTable.GetString("UIM_LABEL_SUMMARY_OPTIONS")); //"Options:"
			sbJobSummary.Append(sCRLF);
			sbJobSummary.AppendFormat("\t[{0}] ", sVerifyImageOpt).Append(StringTable.GetString("MSG_VERIFY_RECOVERY_POINT_RESTORE"));
			sbJobSummary.Append(sCRLF);
			sbJobSummary.AppendFormat("\t[{0}] ", sCheckOpt).Append(StringTable.GetString("MSG_CHECK_FILE_SYSTEM_ERRORS"));
			sbJobSummary.Append(sCRLF);
			sbJobSummary.AppendFormat("\t[{0}] ", sFillDestinationOpt).Append(StringTable.GetString("MSG_RESIZE_DRIVE"));
			if (sFillSizeOpt != null)
			{
				sbJobSummary.Append(" ").Append(sFillSizeOpt);
			}
			sbJobSummary.Append(sCRLF);
			// sDrivesOpt is empty when multiple images is to be restored
			if (!string.IsNullOrEmpty(sDrivesOpt.Trim()))
			{
				sbJobSummary.Append("\t" + StringTable.Format("UIM_EASYRESTORE_FINISH_DRIVE", sDrivesOpt));
				sbJobSummary.Append(sCRLF);
			}
			// If exactly one of the three arguments is null, the Trim calls below throw. Callers
			// must pass all three as null or all three as non-null.
			if (sSetActiveOpt != null || sRestoreSignatureOpt != null || sNewPartitionTypeOpt != null)
			{
				sbJobSummary.Append(sCRLF);
				sbJobSummary.Append(StringTable.GetString("LABEL_RESTORE_OPTIONS_ADVANCED_OPTIONS"));
				sbJobSummary.Append(sCRLF);
				if (!string.IsNullOrEmpty(sSetActiveOpt.Trim()))
				{
					sbJobSummary.AppendFormat("\t[{0}] ", sSetActiveOpt).Append(StringTable.GetString("MSG_SET_DRIVE_ACTIVE"));
					sbJobSummary.Append(sCRLF);
				}
				if (!string.IsNullOrEmpty(sRestoreSignatureOpt.Trim()))
				{
					sbJobSummary.AppendFormat("\t[{0}] ", sRestoreSignatureOpt).Append(StringTable.GetString("MSG_RESTORE_SIGNATURE"));
					sbJobSummary.Append(sCRLF);
				}
				if (!string.IsNullOrEmpty(sNewPartitionTypeOpt.Trim()))
				{
					sbJobSummary.AppendFormat("\t" + StringTable.GetString("LABEL_RESTORE_OPTIONS_PARTITIONTYPE") + " {0}", sNewPartitionTypeOpt);
					sbJobSummary.Append(sCRLF);
				}
			}//show restore options

			// Runs the assembled summary through ProtectorUtils.FixLineFeeds before it is
			// returned.
			return ProtectorUtils.FixLineFeeds(sbJobSummary.ToString());
		}
		/// <summary>
		/// Name of the recovery point
		/// </summary>
		public string Name
		{
			get
			{
				string name ="";
				try
				{
					ImageRestorePoint restorePoint = m_alImageRestorePoints[0] as ImageRestorePoint;
					if(restorePoint != null)
					{
						// The name comes from the first image's job. Any failure, including an
						// empty list, returns an empty string.
						name = UIMainUtils.GetCachedJobName(m_Connection.Protector ,restorePoint.Image.JobID);
					}
				}
				catch
				{
					
				}
				
				return name;
			}
		}//Name

		/// <summary>
		/// Description of the recovery point
		/// </summary>
		public string Description
		{
			get
			{
                DateTimeString dTimeString = new DateTimeString(m_Timestamp);
                return dTimeString.RecoveryDateString;
            }//get
		}//Description

		/// <summary>
		/// Number of days between the recovery point and today
		/// </summary>
		public int DaysFromToday
		{
			get
			{
                DateTimeString dTimeString = new DateTimeString(m_Timestamp);
                return dTimeString.iDaysFromToday;
			}//get
		}//DaysFromToday

		/// <summary>
		/// Type of recovery point Full or Incremental
		/// </summary>
		public RestorePointType Type
		{
			get
			{
				return m_Type;
			}//get

		}//Type

		/// <summary>
		/// Type of the parent image.
		/// </summary>
		public string CreationType
		{
			get 
			{
				string sCreationType = "";
				try
				{
					string sType = "";
					if (m_alImageRestorePoints.Count > 0)
					{
						ImageRestorePoint imageRestorePoint = m_alImageRestorePoints[0] as ImageRestorePoint;
						switch (imageRestorePoint.Image.Type)
						{
							case VProSvc.eIMAGE_TYPE.IMAGE_FULL:
								sType = StringTable.GetString("UIM_TYPE_FULL_BACKUP");
								break;
							case VProSvc.eIMAGE_TYPE.IMAGE_BASE:
								sType = StringTable.GetString("UIM_TYPE_BASE_AND_INCREMENTAL");
								break;
							case VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT:
								sType = StringTable.GetString("UIM_TYPE_BASE_AND_INCREMENTAL");
								break;
							case VProSvc.eIMAGE_TYPE.IMAGE_CONSOLIDATED:
								sType = StringTable.GetString("UIM_TYPE_CONSOLIDATED");
								break;
							case VProSvc.eIMAGE_TYPE.IMAGE_COPIED_FULL:
								sType = StringTable.GetString("UIM_TYPE_COPIED_FULL");
								break;
							case VProSvc.eIMAGE_TYPE.IMAGE_FILE_BASE:
								sType = StringTable.GetString("UIM_TYPE_FILE_FOLDER");
								break;
						}//switch(Type)
						sCreationType = sType;
					}//if(m_alImageRestorePoints.Count > 0)

				}//outer try
				catch(Exception ex) //1.16.2004 - catch all exceptions
				{
					Result res = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(ListView.Handle, StringTable.GetString("TITLE_ERROR"),res,ex.Message, VProUtils.MessageFlags.Error);
				}//outerCatch

				return sCreationType;

			}//get

		}//CreationType

		/// <summary>
		/// Reason for creation of the underlying image (Automated = executed by 
		/// a schedule; Manual = run by the user; Other = created without a schedule);
		/// Unknown = not specified;
		/// </summary>
		public VProObj.eIMAGE_REASON Reason
		{
			get 
			{
				return m_Reason;
			}//get
		}

		public VProSvc.eIMAGE_TYPE ImageType
		{
			get 
			{
				return m_ImageType;
			}//get
		}

		public string ImageDescription
		{
			get 
			{
				return m_ImageDescription;
			}//get

		}//ImageDescription

		/// <summary>
		/// During normal display, m_bOffsiteLocation is false. However, if we are displaying images for 
		/// offsite locations, then we need to let the IR Point know that it is offsite.
		/// This tweaks the display of the item.
		/// </summary>
		public bool IsOffsiteLocation
		{
			get
			{
				return m_bOffsiteLocation;
			}//get
			set
			{
				m_bOffsiteLocation = value;
				foreach (ImageRestorePoint imageRestorePoint in m_alImageRestorePoints)
				{
					//1052 - update remote icon for offsite
					m_Icon = GetImgIndex(imageRestorePoint);
					// The icon follows each image in order and stops at the first one that is not
					// available, matching the rule used in Status.
					if (imageRestorePoint.Image.State != VProObj.eIMAGE_STATE.IMAGE_AVAILABLE)
						break;
				}
			}//set
		}//IsOffsiteLocation

		/// <summary>
		/// The root display folder that containts the recovery point file.
		/// </summary>
		public string DisplayLocation 
		{
			get 
			{
				string location = "";
				try
				{
					VProObj.IImageLocation imageLocation = ImageLocation;
					if(imageLocation != null)
					{
						location = VProUtils.GetLocationDisplayRootText(m_Connection,imageLocation);
					}
				}
				catch(Exception ex) //1.16.2004 - catch all exceptions
				{
					Result res = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(ListView.Handle, StringTable.GetString("TITLE_ERROR"),res,ex.Message, VProUtils.MessageFlags.Error);
				}
				return location;

			}//get

		}//DisplayLocation

		/// <summary>
		/// The full path display folder that containts the recovery point file.
		/// </summary>
		public string Location 
		{
			get 
			{
				string location = "";
				try
				{
					location = VProUtils.GetLocationDisplayPath(ImageLocation);
				}
				catch(Exception ex) //1.16.2004 - catch all exceptions
				{
					Result res = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(ListView.Handle, StringTable.GetString("TITLE_ERROR"),res,ex.Message, VProUtils.MessageFlags.Error);
				}
				return location;

			}//get

		}//Location

		/// <summary>
		/// The image location object for the restore point
		/// </summary>
		public VProObj.IImageLocation ImageLocation
		{
			get
			{
				VProObj.IImageLocation imageLocation = null;
				try
				{
					if(m_alImageRestorePoints.Count > 0)
					{
						ImageRestorePoint restorePoint = m_alImageRestorePoints[0] as ImageRestorePoint;
						imageLocation = restorePoint.Location;
					}
				}
				catch(Exception ex) //1.16.2004 - catch all exceptions
				{
					Result res = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(ListView.Handle, StringTable.GetString("TITLE_ERROR"),res,ex.Message, VProUtils.MessageFlags.Error);
				}
				return imageLocation;
			}//get
		}//ImageLocation

		/// <summary>
		/// Short display name of the restore point file
		/// </summary>
		public string Filename
		{
			get
			{
				string fileName ="";
				try
				{
					if(m_alImageRestorePoints.Count > 0)
					{
						ImageRestorePoint restorePoint = m_alImageRestorePoints[0] as ImageRestorePoint;
						fileName = restorePoint.Location.DisplayFilename;
                    }
				}
				catch(Exception ex) //1.16.2004 - catch all exceptions
				{
					Result res = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(ListView.Handle, StringTable.GetString("TITLE_ERROR"),res,ex.Message, VProUtils.MessageFlags.Error);
				}
				return fileName;
			}//get

		}//Filename

		/// <summary>
		/// Filenames contained in the restore point 
		/// </summary>
		public ArrayList AllImageFilesWithPath
		{
			get
			{
				ArrayList allImageFiles = new ArrayList();
				try
				{
					foreach(ImageRestorePoint imageRestorePoint in m_alImageRestorePoints)
					{
						VProObj.FolderLocation folderLoc = imageRestorePoint.Location as VProObj.FolderLocation;
						if(folderLoc != null)
						{
							string imageFileWithPath = VProUtils.GetLocationDisplayFilename (folderLoc);
							allImageFiles.Add(imageFileWithPath);
						}
					}// end foreach
				}
				catch(Exception) //1.16.2004 - catch all exceptions
				{
					Result res = new Result("ERR_VOLUME_HISTORY");
				}
				return allImageFiles;
			}//get

		}//AllImageFilesWithPath

		/// <summary>
		/// Filenames contained in the restore point (including full path)
		/// </summary>
		public string FullPathFilenames
		{
			get
			{
				string fileNames = "";
				try
				{
					foreach(ImageRestorePoint imageRestorePoint in m_alImageRestorePoints)
					{
						VProObj.FolderLocation folderLoc = imageRestorePoint.Location as VProObj.FolderLocation;
						if(folderLoc != null)
						{
							if (fileNames.Length > 0)
							{
								fileNames +=  "; ";
							}
							fileNames +=  VProUtils.GetLocationDisplayFilename (folderLoc);
						}
					}
				}
				catch(Exception) //1.16.2004 - catch all exceptions
				{
					Result res = new Result("ERR_VOLUME_HISTORY");
				}
				return fileNames;
			}//get

		}//FullPathFilenames

		/// <summary>
		/// Filenames contained in the restore point 
		/// </summary>
		public string Filenames
		{
			get
			{
				string fileNames = "";
				try
				{
					foreach(ImageRestorePoint imageRestorePoint in m_alImageRestorePoints)
					{
						VProObj.FolderLocation folderLoc = imageRestorePoint.Location as VProObj.FolderLocation;
						if(folderLoc != null)
						{
							if (fileNames.Length > 0)
							{
								fileNames += "; ";
							}
							string fileNameWithPath = folderLoc.DisplayFilename;
							fileNames += Path.GetFileName(fileNameWithPath);
						}
					}
				}
				catch(Exception) //1.16.2004 - catch all exceptions
				{
					Result res = new Result("ERR_VOLUME_HISTORY");
				}
				return fileNames;
			}//get

		}//Filenames

		/// <summary>
		/// Status of the image (validated = available, not validated = unavailable, missing = missing
		/// </summary>
		public string Status
		{
			get
			{
				string sStatus = "";
				if (IsOffsiteLocation)
				{
					// -1 means the offsite state has not been resolved yet. The text then shows
					// only the offsite label instead of forcing a lookup through ImageState.
					if ((int)m_OffsiteState == -1)
					{
						sStatus = StringTable.GetString("IMAGE_STATE_OFFSITE");
					}
					else
					{
						string strOffsiteState = VProUtils.GetImageStateString(this.ImageState);
						sStatus = StringTable.GetString("IMAGE_STATE_OFFSITE") + " - " + strOffsiteState;
					}
				}
				else
				{
					try
					{
						// if we have more than one file, then we either have a (a) multi-volume
						// image, or (a folder image (in which case we can ignore anything after the first one)
						foreach (ImageRestorePoint imageRestorePoint in m_alImageRestorePoints)
						{
							// The loop stops at the first image that is not available, so that
							// image's state and icon win. When every image is available, the last
							// image's values remain.
							sStatus = VProUtils.GetImageStateString(imageRestorePoint.Image.State);
							m_Icon = GetImgIndex( imageRestorePoint );
							if (imageRestorePoint.Image.State != VProObj.eIMAGE_STATE.IMAGE_AVAILABLE)
								break;
						}
					}//try
					catch (Exception ex) //1.16.2004 - catch all exceptions
					{
						Result res = new Result("ERR_VOLUME_HISTORY");
						VProUtils.ShowErrorMessage(ListView.Handle, StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
					}//catch
				}//if/else IsOffsite..
				return sStatus;
			}
		}//Status

		/// <summary>
		/// Status of the image (validated = available, not validated = unavailable, missing = missing
		/// </summary>
		public VProObj.eIMAGE_STATE ImageState
		{
			get
			{
				VProObj.eIMAGE_STATE iImageState = IMAGE_STATE_UNKNOWN;
				try
				{
					if(!IsOffsiteLocation) 
					{
						if (m_alImageRestorePoints.Count > 0)
						{
							ImageRestorePoint restorePoint = m_alImageRestorePoints[0] as ImageRestorePoint;
							iImageState = restorePoint.Image.State;
						}
					}
					else
					{
						
						if (m_alImageRestorePoints.Count > 0)
						{
							ImageRestorePoint imageRestorePoint = m_alImageRestorePoints[0] as ImageRestorePoint;

                            // The offsite state is resolved only once, while it is still -1. Every
                            // later read returns the cached m_OffsiteState without contacting the
                            // location again.
                            if ((int)m_OffsiteState == -1)
							{
								// we know we have no connection to anything but an FTP location.
								VProObj.IImageLocation rpLocation = ImageLocation;
								// MISSING is the default when there is no location at all. An FTP
								// location is reset to -1 right after, which leaves it to be
								// retried on the next read.
								m_OffsiteState = VProObj.eIMAGE_STATE.IMAGE_MISSING;
								if (rpLocation is VProObj.IFtpLocation)
								{
									m_OffsiteState = IMAGE_STATE_UNKNOWN;
								}
								else if (rpLocation != null)
								{
									string encryptedPW = "";
									string authCode = "";
									bool bSavePassword = false;
									string sUsernameToImpersonate = "";
									if (rpLocation is VProObj.INetworkLocation)
									{
										encryptedPW = ((VProObj.INetworkLocation)rpLocation).EncryptedPassword;
									}
									uint GetImageError;
									VProObj.Image image = null;
									image = UIMainUtils.GetImageForFile(null, m_Connection.Protector as VProAuto.IProtectorAuto4,
										imageRestorePoint.Image.ID, ref encryptedPW, ref authCode, ref rpLocation,
										sUsernameToImpersonate, ref bSavePassword, false, out GetImageError);
									if (image != null)
									{
										m_OffsiteState = image.State;
									}
									else
									{
										// A no-access error still proves that the recovery point
										// exists at the location, so it is shown as available. Any
										// other failure shows it as unavailable.
										if (GetImageError == ERROR_NO_ACCESS_TO_RECOVERY_POINT)
                                            m_OffsiteState = VProObj.eIMAGE_STATE.IMAGE_AVAILABLE;
										else
                                            m_OffsiteState = VProObj.eIMAGE_STATE.IMAGE_UNAVAILABLE;
									}
								}
								// Reassigning the property recomputes m_Icon from the offsite
								// state just cached, and ShowProperties then rewrites the
								// subitems. That rewrite reads Status, which reads ImageState
								// again, but the state is no longer -1 at that point, so the
								// recursion stops after one level.
								IsOffsiteLocation = m_bOffsiteLocation;
								// refresh the item so the image icons are updated
								ShowProperties();
							}
							iImageState = m_OffsiteState;
						}
					}
				}
                catch
                {
                }
				return iImageState;
			}//get
		}//ImageState

		public string ElapsedTime
		{
			get 
			{
				return VProUtils.GetElapsedTimeString(m_ElapsedTime);
			}

		}

		public ArrayList alImageFiles
		{
			get
			{
				ArrayList alImageFileNames = new ArrayList();
				string fileName;
				try
				{
					foreach(ImageRestorePoint imageRestorePoint in m_alImageRestorePoints)
					{
						fileName = StringTable.GetString("UIM_NOT_APPLICABLE");
						VProObj.IImageLocation rpLocation = imageRestorePoint.Location;
						VProObj.FolderLocation folderLoc   = rpLocation as VProObj.FolderLocation;
						if(folderLoc != null)
						{
							if(m_Type == RestorePointType.FILE_FOLDER)
							{
								if(folderLoc.Path != null && folderLoc.Path.Length > 0)
									fileName = folderLoc.Path;
								alImageFileNames.Add(fileName);
							}
							// For a file or folder point the folder path is added first, or
							// not-applicable when it is empty, followed by the file spec. Other
							// types add only the file spec.
							alImageFileNames.Add(folderLoc.FileSpec + folderLoc.Extension);
						}// end if

					}// end foreach
				}
				catch(Exception ex) //1.16.2004 - catch all exceptions
				{
					Result res = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(ListView.Handle, StringTable.GetString("TITLE_ERROR"),res,ex.Message, VProUtils.MessageFlags.Error);
				}
				return alImageFileNames;
			}//get
		}//alImageFiles

		/// <summary>
		/// Total size of the images in the restore point.
		/// </summary>
		public ulong uSize
		{
			get
			{
				ulong sSize = 0;
				try
				{
					foreach(ImageRestorePoint imageRestorePoint in m_alImageRestorePoints) 
					{
                        // Deleted images are excluded from the total unless the item is offsite. A
                        // failed IImage4 cast in the loop returns the partial sum collected so
                        // far.
                        if (imageRestorePoint.Image.State != VProObj.eIMAGE_STATE.IMAGE_DELETED ||
                            this.IsOffsiteLocation == true)
                        {
                            ulong ulSize = ((VProObj.IImage4)imageRestorePoint.Image).Size;
                            sSize += ulSize;
                        }
					}
				}
				catch{}
				return sSize;
			}//get
		}//uSize

		/// <summary>
		/// Check if the volume is part of the restore point
		/// </summary>
		/// <param name="vol">Volume to check</param>
		/// <returns>True if the volume is part of the restore point, false otherwise</returns>
		public bool ContainsVolume(VProObj.Volume vol)
		{
			if (vol == null) 
				return false;

			foreach(ImageRestorePoint imageRestorePoint in m_alImageRestorePoints) 
			{
				if (imageRestorePoint.Volume != null && imageRestorePoint.Volume.ID == vol.ID) 
				{
					return true;
				}
			}//foreach

			return false;

		}//ContainsVolume

		/// <summary>
		/// Add an image into the restore point
		/// </summary>
		public void addImage(VProObj.Volume vol, VProObj.Image img)
		{
			// Points added this way are never marked Validated, so they are prompted for a
			// password in the history restore path. m_Icon and Timestamp still come from the first
			// image only.
			ImageRestorePoint imageRP = new ImageRestorePoint(vol, img);
			m_alImageRestorePoints.Add(imageRP);
		}//addImage

		/// <summary>
		/// Gets the appropriate icon index into the image list given the restore point.
		/// </summary>
		public int GetImgIndex(ImageRestorePoint iPoint)
		{
			// This default is returned when the point or its image is null. It is also the
			// fallback for any state the branches below do not handle.
			int nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_NOT);

			if (iPoint == null || iPoint.Image == null)
				return nIndex;

			VProSvc.eIMAGE_TYPE iType;
			VProObj.eIMAGE_STATE iStatus;

			iType = iPoint.Image.Type;
			iStatus = iPoint.Image.State;

			/* need to be using the actual offsite image status, which may not yet be initialized. */
			if (IsOffsiteLocation == true)
				iStatus = m_OffsiteState;

			switch (iType) //1.6.9 b54
			{
				case VProSvc.eIMAGE_TYPE.IMAGE_FULL:
				case VProSvc.eIMAGE_TYPE.IMAGE_COPIED_FULL:
				case VProSvc.eIMAGE_TYPE.IMAGE_CONSOLIDATED:
					{
						if (iStatus == VProObj.eIMAGE_STATE.IMAGE_AVAILABLE)
							nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_DONE);
						else if (iStatus == VProObj.eIMAGE_STATE.IMAGE_UNAVAILABLE)
							nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_UNAVAILABLE);
						else if (iStatus == VProObj.eIMAGE_STATE.IMAGE_DELETED)
							nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_DELETED);
						else if ((int)iStatus == -1)
							nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_FUTURE);
						else
							nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_NOT);
						break;
					}//case IMAGE_FULL

				case VProSvc.eIMAGE_TYPE.IMAGE_BASE:
				case VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT:
					{
						if (iStatus == VProObj.eIMAGE_STATE.IMAGE_AVAILABLE)
							nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DONE);
						else if (iStatus == VProObj.eIMAGE_STATE.IMAGE_UNAVAILABLE)
							nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_UNAVAILABLE);
						else if (iStatus == VProObj.eIMAGE_STATE.IMAGE_DELETED)
							nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DELETED);
						else if ((int)iStatus == -1)
							nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP);
						else
							nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_NOT);
						break;
					}//case IMAGE_INCREMENTAL

				default:
					{
						if (iStatus == VProObj.eIMAGE_STATE.IMAGE_AVAILABLE)
							nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_DONE);
						else if (iStatus == VProObj.eIMAGE_STATE.IMAGE_UNAVAILABLE)
							nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_UNAVAILABLE);
						else if (iStatus == VProObj.eIMAGE_STATE.IMAGE_DELETED)
							nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_DELETED);
						else if ((int)iStatus == -1)
							nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_FOLDER_BACKUP);
						else
							nIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_NOT);
						break;
					}//default
			}//switch

			return nIndex;

		}//GetImgIndex

		/// <summary>
		/// Show the properties for the specific recovery point.
		/// </summary>
		public virtual void ShowProperties()
		{
			InitListViewItemData();
		}//ShowProperties

		/// <summary>
		/// Initialize the list view item.
		/// </summary>
		public void InitListViewItemData()
		{
			try
			{
				SubItems.Clear();
				// Subitems are cleared and inserted in COL_* order. Reading Status here can also
				// update m_Icon, so ImageIndex must be assigned after it.
				SubItems.Insert(COL_DATE, new ListViewItem.ListViewSubItem(this, (Description + " "+ Date +" "+ Time)));
				SubItems.Insert(COL_CONTENTS, new ListViewItem.ListViewSubItem(this, Contents));
				SubItems.Insert(COL_FOLDER, new ListViewItem.ListViewSubItem(this, DisplayLocation));
				SubItems.Insert(COL_STATUS, new ListViewItem.ListViewSubItem(this, Status));
				ImageIndex = m_Icon;
			}
			catch(Exception ex) //1.16.2004 - catch all exceptions
			{
				Result res = new Result("ERR_VOLUME_HISTORY");
				VProUtils.ShowErrorMessage(ListView.Handle, StringTable.GetString("TITLE_ERROR"),res,ex.Message, VProUtils.MessageFlags.Error);
			}

		}//InitListViewItemData

		/// <summary>
		/// Restore RestorePointItem.
		/// </summary>
		/// <param name="vProConn"></param>
		/// <param name="parentWindow"></param>
		/// <param name="bHistory"></param>
		/// <param name="sNetUsername"></param>
		/// <param name="sNetPassword"></param>
		public void Restore (VProConnection vProConn,Form parentWindow,bool bHistory,ref string sNetUsername,ref string sNetPassword)
		{
			// check whether the volumes in image are valid
			int iIndex = 0;
			// One flag per restore point, in the same order as m_alImageRestorePoints. The job
			// loop below reads these flags back by position, so the two lists must stay aligned.
			bool[] isVolumeValid = new bool[m_alImageRestorePoints.Count];
			bool bVolumesValid = true;
			foreach (ImageRestorePoint iRestorePoint in m_alImageRestorePoints)
			{
				try
				{
					// A null Volume throws here, lands in the catch below and counts as invalid,
					// so no destinations are set for that image.
					if (!iRestorePoint.Volume.Valid)
					{
						isVolumeValid[iIndex] = false;
						bVolumesValid = false;
					}
					else
						isVolumeValid[iIndex] = true;
				}
				catch
				{
					isVolumeValid[iIndex] = false;
					bVolumesValid = false;
				}
				iIndex++;
			}// foreach

			// get restore job and confirm dlg ready
			DlgConfirmRestoreComputerDetails formConfirmRestore = new DlgConfirmRestoreComputerDetails(JobConfirmation);
			// DialogResult is preset to Yes so that paths which never show the dialog are still
			// treated as confirmed by the checks further down.
			formConfirmRestore.DialogResult = DialogResult.Yes;

			// move onto create a job to restore
			// set up a restore job for each image restore point
			if (bHistory == true)
			{
				if (!bVolumesValid)
				{
					AlertDialog.Show(parentWindow,StringTable.GetString("UIM_MSG_MUST_DO_CUSTOM"),parentWindow.Text,MessageBoxButtons.OK,MessageBoxIcon.Information); //"You must select Custom Recovery and specify the disk restoration criteria before you can restore this recovery point. Click the Previous button to return to the previous screen.\r\n\r\nFile-level recovery points only support restoring one drive at a time."
				}
				else
				{
					// Only give the confirmation dialog if the user has Manage rights.
					if (!UIMainUtils.CheckControlAccess(vProConn, parentWindow, true))
						return;
					formConfirmRestore.ShowDialog(parentWindow);
					// Both Yes and No continue: No still builds the jobs but then skips the
					// validate-and-run block and falls through to the wizard branch.
					if (formConfirmRestore.DialogResult != DialogResult.Yes && formConfirmRestore.DialogResult != DialogResult.No)
						return;
				}
			}// if (bHistory == true)


			Hashtable htOrigId = new Hashtable();		//OriginalIds
			ArrayList arrRestoreJobs = new ArrayList();
			string sDescription = null;
			string sDisplayFilename = null;

			foreach (ImageRestorePoint iRestorePoint in m_alImageRestorePoints)
			{
				VProObj.IImageLocation iLocation = iRestorePoint.Location;
				VProObj.IImage4 iImage = (VProObj.IImage4)(iRestorePoint.Image);
				sDescription = iImage.Description;
				VProObj.RestoreJob job = new VProObj.RestoreJobClass();
				job.Source = iLocation;
				job.ID = iImage.ID;
				((VProObj.IRestoreJob3)job).MinVolumeSize = iImage.MinVolumeSize;

				// A direct cast throws for an image without IImage5 rather than yielding null, so
				// the null check below never sees null from a failed cast.
				VProObj.IImage5 iImage5 = (VProObj.IImage5)iRestorePoint.Image;
				if (iImage5 != null)
				{
					// Hashtable.Add throws on a duplicate key, so two restore points sharing an
					// image ID would abort the restore.
					htOrigId.Add(iImage5.ID, iImage5);
					// Images whose quiesced state is -1 are collected for the quiesce warning
					// shown before running. sDisplayFilename stays null when no image matches, and
					// the warning is then skipped.
					if ((int)iImage5.QuiescedState == -1)
						sDisplayFilename += "\n" + iImage5.DisplayFilename;
				}
				// An already validated source carries its encrypted password and SourceValidated
				// flag into the job, so the password prompt below skips it.
				if (iRestorePoint.Validated) // otherwise validation occurs a second time
				{
					job.EncryptedPassword = iImage.EncryptedPassword;
					VProObj.IRestoreJob3 ij3 = job as VProObj.IRestoreJob3;
					if (ij3 != null)
						ij3.SourceValidated = true;
				}

				// isVolumeValid is indexed by arrRestoreJobs.Count, which equals the position of
				// the current restore point because exactly one job is added per loop pass. Adding
				// or skipping a job anywhere else in the loop would shift that index onto the
				// wrong volume.
				if (iRestorePoint.Volume != null && arrRestoreJobs.Count < isVolumeValid.Length && isVolumeValid[arrRestoreJobs.Count])
				{
					object[] arrSegments = (object[])iRestorePoint.Volume.Segments; //1052 Fix cast exceptions everywhere
					// Only the first segment is looked up: a dynamic destination is restored
					// through that one segment ID, while a basic volume passes every segment ID in
					// order. An empty Segments array throws here, and nothing in this method
					// catches it.
					VProObj.Destination dest = (VProObj.Destination)vProConn.Protector.get_Destination(((VProObj.Segment)arrSegments[0]).ID); //1052 Fix cast exceptions everywhere
					object[] arrDestinationIds;
					if (dest.Dynamic)
					{
						arrDestinationIds = new object[1];
						arrDestinationIds[0] = ((VProObj.Segment)arrSegments[0]).ID; //1052 Fix cast exceptions everywhere
					}
					else
					{
						arrDestinationIds = new object[arrSegments.Length];
						for (int i = 0; i < arrSegments.Length; i++)
							arrDestinationIds[i] = ((VProObj.Segment)arrSegments[i]).ID; //1052 Fix cast exceptions everywhere
					}
					job.Destinations = arrDestinationIds;
				}// if (iRestorePoint.Volume != null)

				// add to job list
				arrRestoreJobs.Add(job);
			}// foreach

			// get password and validate
			if (bHistory == true && bVolumesValid != false 
				&& formConfirmRestore.DialogResult == DialogResult.Yes)
			{
				string sPassword = null;
				foreach (VProObj.RestoreJob job in arrRestoreJobs)
				{
					VProObj.IImageLocation iLocation = job.Source;
					try
					{
						string sEPassword = job.EncryptedPassword;
						string sPass = "";
						// The first password entered is reused for every later job that still
						// needs validation, so the user is normally prompted only once.
						if (sPassword != null)
						{
							job.Password = sPassword;
							sPass = sPassword;
						}
						VProObj.IRestoreJob3 ij3 = job as VProObj.IRestoreJob3;
						if (ij3 == null || ij3.SourceValidated == false)
						{
							// If validation returns false the whole restore is abandoned, even
							// when earlier jobs were already validated.
							if (!UIMainUtils.ValidateImageLocationFile(parentWindow,vProConn.Protector, job.ID, ref sEPassword, ref sPass, ref iLocation, parentWindow.Text))
								return;
							job.EncryptedPassword = sEPassword;
							if (ij3 != null) ij3.SourceValidated = true;
							if (sPassword == null)
								sPassword = sPass;
						}
					}
					catch (UnauthorizedAccessException ex)
					{
						Result res = new Result("MSG_NO_PERMISSIONS");
						VProUtils.ShowErrorMessage(parentWindow.Handle, parentWindow.Text, res, ex.Message, VProUtils.MessageFlags.Error);
						return;
					}
					catch (Exception exx)
					{
						Result res = new Result("ERR_VALIDATE_IMAGE_LOCATION", VProUtils.GetLocationDisplayFilename(iLocation));
						VProUtils.ShowErrorMessage(parentWindow.Handle, parentWindow.Text, res, exx.Message, VProUtils.MessageFlags.Error);
						return;
					}

					try
					{
						object[] arrDestination = (object[])job.Destinations;
						if (arrDestination != null)
						{
							for (int i = 0; i < arrDestination.Length; i++)
							{
								// Each destination is looked up before ValidateRestoreDestination.
								// Any exception from these lookups aborts the restore with the
								// same error shown for validation.
								vProConn.Protector.get_Destination((string) arrDestination[i]);
							}
						}
						vProConn.Protector.ValidateRestoreDestination (job, arrDestination);
					}
					catch (UnauthorizedAccessException ex)
					{
						Result res = new Result("MSG_NO_PERMISSIONS");
						VProUtils.ShowErrorMessage(parentWindow.Handle, parentWindow.Text, res, ex.Message, VProUtils.MessageFlags.Error);
						return;
					}
					catch (Exception exx)
					{
						Result res = new Result("ERR_VALIDATE_IMAGE_LOCATION", VProUtils.GetLocationDisplayFilename(iLocation));
						VProUtils.ShowErrorMessage(parentWindow.Handle, parentWindow.Text, res, exx.Message, VProUtils.MessageFlags.Error);
						return;
					}

				}//foreach

				// Declining the overwrite warning ends the restore without running anything.
				// Cancelling the quiesce warning does the same.
				if (DialogResult.Yes != AlertDialog.Show (parentWindow, StringTable.GetString("UIM_WARNING_DESTINATIONS_OVERWRITE"), parentWindow.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
				{
					// do nothing
				}// if not confident about overwrite

				else if (sDisplayFilename == null || AlertDialog.Show(parentWindow, StringTable.Format("MSG_CLEANLY_QUIESCED_WARN", sDisplayFilename + "\n"), parentWindow.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.Cancel)
				{
					// confident about overwriting and restore
					if (arrRestoreJobs.Count == 1)
					{
						VProObj.RestoreJob job = arrRestoreJobs[0] as VProObj.RestoreJob;
						ProtectorUtils.RunJobDlg (parentWindow.Handle,vProConn.Protector,job,VProSvc.eIMAGE_TYPE.IMAGE_BASE,false,false);
					}//if
					else
					{
						UIMainUtils.RunRestoreMultipleImagesJobDlg (parentWindow.Handle, vProConn.Protector, arrRestoreJobs, false, false);
					}//if(m_alImageRestorePoints.Count == 1)
				}// if about to overwrite

			}// if (bHistory == true)

			else
			{
				
				// This branch runs when the item is not shown from history, when any volume is
				// invalid, or when the user answered No. In all of these cases the user picks the
				// details in a wizard.
				if (arrRestoreJobs.Count == 1)
				{
					VProObj.RestoreJob job = arrRestoreJobs[0] as VProObj.RestoreJob;

					WizardRestoreVolume formRestoreVolume = new WizardRestoreVolume (vProConn, job, false);
					formRestoreVolume.Description = sDescription;
					formRestoreVolume.StartPosition = FormStartPosition.CenterParent;
					formRestoreVolume.ShowInTaskbar = false;
					formRestoreVolume.Image = ((ImageRestorePoint)m_alImageRestorePoints[0]).Image;
					formRestoreVolume.ShowDialog(parentWindow);

					return;
				}//if(m_alImageRestorePoints.Count == 1)

				DlgRestoreMultipleVolumes formRestoreMultipleVolumes2 = new DlgRestoreMultipleVolumes (vProConn, arrRestoreJobs, htOrigId);
				formRestoreMultipleVolumes2.ShowDialog(parentWindow);

			}//if this is not a recovery point dialog

		}//Restore

		/// <summary>
		/// Restore all files in the restore point
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand)]
		public void RestoreFiles()
		{
			ArrayList arrFiles = new ArrayList();
			string newFile = null;
			foreach(ImageRestorePoint imageRestorePoint in m_alImageRestorePoints) 
			{
				VProObj.IImageLocation nextLocation = imageRestorePoint.Location;
				
				// Only non-empty NextFilename values are passed on to the browser.
				newFile = nextLocation.NextFilename;
				if(newFile != null && newFile.Length > 0) 
				{
					arrFiles.Add(newFile);
				}//if
			}//foreach

			// The browser is located relative to the application folder, one level up in Browser.
			string viewerPath = Application.StartupPath + @"\..\Browser\V2iBrowser.exe";
			string args = "";
			int i = 0;
			int iMaxI = arrFiles.Count;
			foreach (string file in arrFiles)
			{
				// Each file is wrapped in quotes and separated by a single space, so paths
				// containing spaces reach the browser as one argument each.
				args = args + @"""" + file + @"""";
				if (i + 1 != iMaxI)
				{
					args += " ";
				}
				i++;
			}

			try 
			{
				Process p=Process.Start(viewerPath, args);
			}
			catch (Exception ex) //1.16.2004 - catch all exceptions
			{
				Result res = new Result("ERR_LAUNCH_IMAGE_BROWSER");
				VProUtils.ShowErrorMessage(ListView.Handle, StringTable.GetString("TITLE_ERROR"),res,ex.Message, VProUtils.MessageFlags.Error);
			}

		}//RestoreFiles

	}//class
}
