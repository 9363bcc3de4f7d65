/*
 * Describes one backup destination, either a drive or an external volume, for the UI, and totals
 * the backups stored there. The constructor fixes the connection, location and drive text, and
 * reads free and total disk space once. InitImageRangeItems must run before alImageRangeItems and
 * the backup-size properties hold values. It walks every volume's images on the connection and
 * keeps those stored in this location. It groups base-like images into ImageRangeItem objects by
 * timestamp and path, and attaches incrementals and mounted drives to them. The quota properties
 * read only the first job in alImageJobs, which callers assign.
 */
using System;
using VProObj;
using VProSvc;
using VProAuto;
using System.Collections;

using System.IO;

namespace Alvovio.VPro.VProUI {

	public class BackupLocationItem {
		/// <summary>
		/// m_Protector is set only for a non-null connection. The drive text comes from the
		/// volume's mount point when a volume is given, otherwise from UIMainUtils.GetBackupDrive.
		/// The disk-space figures are taken here once and never refreshed.
		/// </summary>
		public BackupLocationItem(VProConnection vProConn, IImageLocation imageLocation, Volume vol, bool bDefault) {
			m_Connection = vProConn;
			if(m_Connection != null) {
				m_Protector = m_Connection.Protector;
			}
			m_imageLocation = imageLocation;

			if(vol != null) {
				m_sDrive = vol.MountPoint;
			}
			else {
				m_sDrive = UIMainUtils.GetBackupDrive(m_Connection,imageLocation);
			}
			m_Volume = vol;
			m_bDefault = bDefault;

            VProUtils.GetDiskSpace(m_Connection, m_imageLocation, out m_uSizeFreeSpace, out m_uSizeTotal);
		}
	
		public Volume Volume {
			get {
				return m_Volume;
			}
		}

		public string sDrive { 
			get { return m_sDrive; }
		}

		public IImageLocation Location{ 
			get { return m_imageLocation; }
		}

		/// <summary>
		/// When range items exist, the first item's image location decides: an OpticalLocation
		/// means true. Otherwise ProtectorUtils is asked, but only for a local connection; remote
		/// or null connections give false.
		/// </summary>
		public bool IsDriveCD {
			get {
				bool bIsDriveCD = false;
				if(m_alImageRangeItems != null && m_alImageRangeItems.Count>0) {
					ImageRangeItem imageRangeItem = m_alImageRangeItems[0] as ImageRangeItem;
					if(imageRangeItem != null) {
						OpticalLocation opticalLocation = imageRangeItem.Image.Location as OpticalLocation;
						return opticalLocation != null;
					}
				}

				if(m_Connection!=null && m_Connection.IsLocalComputer) {
                    bIsDriveCD = ProtectorUtils.IsDriveCD(m_Connection, m_sDrive);
				}
				return bIsDriveCD;
			}
		}

		public bool Default { 
			get { return m_bDefault; }
		}

		/// <summary>
		/// Starts as an empty list, but the setter accepts null, which the quota properties below
		/// tolerate. They read only element 0 and expect it to be an IImageJob2.
		/// </summary>
		public ArrayList alImageJobs { 
			get { return m_alImageJobs; }
			set { m_alImageJobs = value; }
		}

		public ArrayList alImageRangeItems { 
			get { return m_alImageRangeItems; }
		}

		public ulong uSizeOfDrive { 
			get { return m_uSizeTotal; }
		}

		public ulong uSizeOfFreeSpace { 
			get { return m_uSizeFreeSpace; }
		}

		public ulong uSizeOfBackups { 
			get { return m_uSizeOfBackups; }
		}

		public ulong uSizeOfImageBackups { 
			get { return m_uSizeOfImageBackups; }
		}

		public ulong uSizeOfFileFolderBackups { 
			get { return m_uSizeOfFileFolderBackups; }
		}

		/// <summary>
		/// Asks the first job for the location of its first volume. An empty list, a job that is
		/// not an IImageJob2, or any exception during the lookup gives false.
		/// </summary>
		public bool bSupportsSizeQuota {
			get {
                bool bRet = false;
                try
                {
				    if(m_alImageJobs != null && m_alImageJobs.Count != 0) {
					    IImageJob2 imgJob2 = m_alImageJobs[0] as IImageJob2;
					    if(imgJob2 != null) {
						    object[] rgVolumes = (object[])imgJob2.Volumes;
						    if(rgVolumes != null) {
							    IImageLocation imgLocation = imgJob2.get_Location((string)rgVolumes[0]);
							    if(imgLocation.SupportsSizeQuota) {
								    bRet = true;
							    }
						    }
					    }
				    }
                }
                catch (Exception ex) { }
				return bRet;
			}
		}
		
		/// <summary>
		/// Gives 0 when there is no usable job or the read throws, so 0 alone does not show whether
		/// a quota is set.
		/// </summary>
		public ulong uSizeQuotaMB { 
			get { 
				ulong uSizeQuota = 0;
                try
                {
				    if(m_alImageJobs != null && m_alImageJobs.Count != 0) {
					    IImageJob2 imgJob2 = m_alImageJobs[0] as IImageJob2;
					    if(imgJob2 != null) {
						    uSizeQuota = imgJob2.SizeQuotaMB;
					    }
				    }
                }
                catch (Exception ex) { }
				return uSizeQuota;
			}
		}
		
		/// <summary>
		/// Like the other quota properties, this falls back to false when no IImageJob2 is
		/// available or the read throws.
		/// </summary>
		public bool bOverSizeQuotaAutoCleanup { 
			get {
				bool bRet = false;
                try
                {
				    if(m_alImageJobs != null && m_alImageJobs.Count != 0) {
					    IImageJob2 imgJob2 = m_alImageJobs[0] as IImageJob2;
					    if(imgJob2 != null) {
						    bRet = imgJob2.OverSizeQuotaAutoCleanup;
					    }
				    }
                }
                catch (Exception ex) { }
				return bRet;
			}
		}
		
		public bool bNotifyOverSizeQuota { 
			get { 
				bool bRet = false;
                try
                {
				    if(m_alImageJobs != null && m_alImageJobs.Count != 0) {
					    IImageJob2 imgJob2 = m_alImageJobs[0] as IImageJob2;
					    if(imgJob2 != null) {
						    bRet = imgJob2.NotifyOverSizeQuota;
					    }
				    }
                }
                catch (Exception ex) { }
				return bRet;
			}
		}

		/// <summary>
		/// Without a volume this returns the raw drive text, which can be null or empty if
		/// GetBackupDrive produced nothing.
		/// </summary>
		public override string ToString() {
			if(m_Volume != null) {
				return VProUtils.GetVolumeDisplayText(m_Volume);
			}

			return m_sDrive;
		}

		/// <summary>
		/// Builds a new list on each call, replacing the previous one. With a null connection it
		/// returns that empty list, and the size fields keep their earlier values.
		/// </summary>
		public ArrayList InitImageRangeItems() {
            DateTime startTime = ProtectorUtils.OutputDebugInfo("BackupLocationItem InitImageRangeItems Start: " + this.sDrive);
            m_alImageRangeItems = new ArrayList();
			if(m_Connection==null) {
				return m_alImageRangeItems;
			}

			ArrayList alDrives =null;
			// Mounted drives are fetched only when mount points exist; otherwise alDrives stays
			// null and no image set gains MountedDrive entries.
			if(Mount.GetNumberOfMountPoints() > 0) {
				alDrives = Mount.GetMountedDrives();
			}
			m_uSizeOfImageBackups = 0;
			m_uSizeOfFileFolderBackups = 0;
			m_uSizeOfBackups = 0;
			bool bDriveSpecified = false;


            object[] rgVolumes = m_Connection.Volumes;
			if(rgVolumes!=null) {
				foreach(Volume vol in rgVolumes) {
					if(!bDriveSpecified && m_sDrive != null && m_sDrive.Length != 0 && vol.DisplayName.IndexOf(m_sDrive) != -1) {
						bDriveSpecified = true;
					}

					object[] rgImages = (object[])vol.Images;
					ImageRangeItem irItem = null;
					ImageSet curImgSet = null;

					if(rgImages!=null) {
						foreach(Image img in rgImages) {
							// A copy-destination image is skipped only when it has offsite copies;
							// images in every other state pass.
							if((img.State != eIMAGE_STATE.V_IMAGE_COPY_DST) || ! VProUtils.HasOffsiteCopies(img))
							{
								if(IsInBackupLocation(img.Location)) {
									ArrayList alCurImgDrives = new ArrayList();
									if(alDrives!=null && alDrives.Count!=0) {
										string sName = img.Filename;
										int nLast = sName.IndexOf("file:///");
										if(nLast != -1) {
											sName = sName.Substring(nLast + 8);
										}
										foreach(MountedDrive md in alDrives) {
											string sFileName = md.sFileName;
											if(sFileName==sName) {
												md.Image = img;
												alCurImgDrives.Add(md);
											}
										}
									}

									// Base, full and consolidated images extend an existing range
									// with the same local timestamp and path, or start a new one.
									// curImgSet lives per volume, so drives mounted from other
									// image types attach to the last base-like set on that volume.
									if(img.Type == eIMAGE_TYPE.IMAGE_BASE || img.Type == eIMAGE_TYPE.IMAGE_FULL || img.Type == eIMAGE_TYPE.IMAGE_CONSOLIDATED) {
										irItem = GetMatchingBaseTime(img);
										if(irItem==null) {
											irItem = new ImageRangeItem(m_Connection,vol, img);
											m_alImageRangeItems.Add(irItem);

                                            if (irItem.alImageSet != null && irItem.alImageSet.Count > 0)
                                            {
                                                curImgSet = (ImageSet)irItem.alImageSet[0];
                                            }
										}
										else {
                                            curImgSet = irItem.addImageSet(vol, img);
										}

                                        //load all incrementals for the base image
                                        if (img.Type == eIMAGE_TYPE.IMAGE_BASE && irItem != null)
                                        {
                                            // For base images, get_ImageSet lists related images.
                                            // Only differential and incremental ones that pass the
                                            // same offsite-copy filter are added to the range.
                                            object[] imgSets = (object[])vol.get_ImageSet(img.ID);

                                            if (imgSets != null)
                                            {
                                                foreach (Image img2 in imgSets)
                                                {
                                                    if (img2.Type == eIMAGE_TYPE.V_IMAGE_DIFFERENTIAL || img2.Type == eIMAGE_TYPE.IMAGE_INCREMENT)
                                                    {
                                                        if (((img2.State != eIMAGE_STATE.V_IMAGE_COPY_DST) || !VProUtils.HasOffsiteCopies(img2)))
                                                        {
                                                            irItem.addIncremental(vol, img, img2);
                                                        }
                                                    }
                                                }
                                            }
                                        }
									}

									// Mounted drives found for this image are dropped when no
									// image set is current yet on this volume.
									if(alCurImgDrives.Count!=0 && curImgSet!=null) {
										curImgSet.MountedDrives.AddRange(alCurImgDrives);
									}
								}
							}
						}
					}
				}
			}

          

			// Counts only items in IMAGE_AVAILABLE state. For example, items of 10 and 5 where
			// only the first is available give 10.
			m_uSizeOfImageBackups = 0;
			foreach(ImageRangeItem item in m_alImageRangeItems) {
				if(item.State == eIMAGE_STATE.IMAGE_AVAILABLE) {
					 m_uSizeOfImageBackups += item.uSize;
				}
			}

			// With empty drive text the file-folder size stays 0 from the reset above.
			if(m_sDrive != null && m_sDrive.Length > 0) {
				m_uSizeOfFileFolderBackups = UIMainUtils.GetFileBackupSize(m_Connection,m_sDrive);
			}

			m_uSizeOfBackups = m_uSizeOfImageBackups + m_uSizeOfFileFolderBackups;

            ProtectorUtils.OutputDebugInfo("BackupLocationItem InitImageRangeItems end", startTime);
			return m_alImageRangeItems;
		}

		/// <summary>
		/// For an external volume, only external locations whose drive GUID equals the volume's
		/// match. Otherwise the location's drive text must start with this item's drive, ignoring
		/// case: "e:\" matches an item whose drive is "E:\". A null m_Volume takes this text path.
		/// </summary>
		public bool IsInBackupLocation(IImageLocation imageLocation) {
			if(imageLocation == null)
				return false;

			if(m_Volume is ExternalVolume) {
				if(imageLocation is ExternalLocation) {
					ExternalLocation extImgLoc = imageLocation as ExternalLocation;
					IExternalDrive extDrv = extImgLoc as IExternalDrive;

					ExternalVolume extVol = m_Volume as ExternalVolume;
					IExternalDrive extVolDrv = extVol as IExternalDrive;

					if(extDrv != null && extVolDrv != null && extDrv.Guid == extVolDrv.Guid) {
						return true;
					}
				}

				return false;
			}


			string sDrive = UIMainUtils.GetBackupDrive(m_Connection, imageLocation);
			if(sDrive == null || sDrive.Length == 0) {
				return false;
			}

			if(this.m_sDrive != null && sDrive.StartsWith(this.m_sDrive, System.StringComparison.CurrentCultureIgnoreCase))
				return true;
			return false;
		}

		/// <summary>
		/// The image's location must be an IFolderLocation or the cast throws. The timestamp is
		/// converted to local time before comparing with RangeBegin, and both paths are
		/// upper-cased. The first matching item is returned, or null.
		/// </summary>
		private ImageRangeItem GetMatchingBaseTime(Image img) {
			if(img == null) 
				return null;

			DateTime dtImg = img.Timestamp.ToLocalTime();
			string sPath = ((IFolderLocation)img.Location).Path.ToUpper();

			foreach(ImageRangeItem irItem in m_alImageRangeItems) {
				if(dtImg == irItem.RangeBegin && sPath == irItem.Location.ToUpper()) {
					return irItem;
				}
			}

			return null;
		}

		private VProConnection m_Connection;
		private IProtectorAuto m_Protector=null;
		private IImageLocation m_imageLocation;
		private string m_sDrive;
        private Volume m_Volume;
       
		//Is this the default backup drive or not
		private bool m_bDefault;
		private ArrayList m_alImageJobs = new ArrayList();
		/// <summary>
		/// Null until InitImageRangeItems runs, so alImageRangeItems returns null before then.
		/// </summary>
		private ArrayList m_alImageRangeItems;

		/// <summary>
		/// These totals stay 0 until InitImageRangeItems fills them; uSizeOfBackups is the sum of
		/// the other two.
		/// </summary>
		private ulong m_uSizeOfBackups;
		private ulong m_uSizeOfImageBackups;
		private ulong m_uSizeOfFileFolderBackups;

		/// <summary>
		/// Filled only by the GetDiskSpace call in the constructor.
		/// </summary>
		private ulong m_uSizeTotal;
		private ulong m_uSizeFreeSpace;

	}
}
