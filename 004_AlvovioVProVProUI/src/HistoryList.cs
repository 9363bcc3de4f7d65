using System;
using System.Windows.Forms;
using System.Collections;
using VProObj;
using System.Management;
using VProAuto;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using System.Security.Principal;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// This class manages listing all of the restore points and refreshing the list.
	/// </summary>
	internal class HistoryList
	{		
		private VProConnection		m_Connection      = null;	// Object representing the host computer
		private ListView			m_HistoryListView = null;	// ListView on the History tab
		private Form				m_Form            = null;	// UI_MAIN form to allow cursor changes

		public delegate void UpdateItemsInvoker();

		public HistoryList(Form frm, VProConnection vProConn, ListView histListView)
		{
			m_Form = frm;
			m_Connection = vProConn;
			m_HistoryListView = histListView;
			// The file-and-folder flag follows the connection's licensing. The Connection setter
			// recomputes it, and ShowFFBItemList can override it later.
			this.m_bShowFFBHistoryList = (new LicensingAbilities(this.m_Connection)).IsFileAndFolderBackupEnabled;	
		}
		
		/// <summary>
		/// Called on app start and refresh.
		/// </summary>
		public void Load()
		{
			// BeginInvoke queues UpdateItems on the form's UI thread, so Load returns before the
			// list is rebuilt, and the list view is only touched from that thread.
			m_Form.BeginInvoke(new UpdateItemsInvoker(UpdateItems));
		}
		
		public virtual  VProConnection Connection
		{
			get { return m_Connection; }
			set
			{
				m_Connection = value;
				// The flag is recomputed whenever the connection is replaced, so the next refresh
				// follows the new host's licensing.
				this.m_bShowFFBHistoryList = (new LicensingAbilities(this.m_Connection)).IsFileAndFolderBackupEnabled;	
			}
		}

		public event EventHandler selectedIndexChanged;
		public SetStatusBarText setStatusBarText;

		private ArrayList			m_alShowAll;
		private ArrayList			m_alShowFFB;

		private void UpdateFFBItems()
		{            
            ArrayList m_alShowFFBCopy = new ArrayList();
            try
            {
                IProtectorAuto4 iProt = (VProAuto.IProtectorAuto4)m_Connection.Protector;

                // The history can come back null. The list is then replaced by an empty one.
                Array arrffbHistory = (Array)iProt.get_ffbHistory(true);
                if (arrffbHistory != null)
                {
                foreach (VProObj.FileFolderHistory item in (Array)arrffbHistory)
                {
                    m_alShowFFBCopy.Add(item);
                }
                }
                // The shared list is replaced only after the whole history has been read. If
                // get_ffbHistory or a cast throws, the previous list is kept.
                m_alShowFFB = new ArrayList(m_alShowFFBCopy);
            }
            catch (Exception) { }
            catch
            {
                // handles non compliant exceptions
            }
		}

		public void ShowFFBItemList(bool bVar)
		{
			m_bShowFFBHistoryList = bVar;
		}

		private void UpdateItems()
		{
			{
				DateTime d1 = ProtectorUtils.OutputDebugInfo("HistoryList UpdateItems Start");
	
				m_HistoryListView.Items.Clear();
			
				// Listeners are raised with null sender and args once the view has been emptied,
				// so they see that nothing is selected.
				if (selectedIndexChanged != null)
					selectedIndexChanged(null, null);

				try { 
					if (setStatusBarText != null) setStatusBarText(StringTable.GetString("UIM_STATUS_READING_POINTS_DEFAULT"));			
				} catch {
				}

				m_Form.Cursor = Cursors.WaitCursor;
			
				try
				{
					// ShowItems(ArrayList) clears the view itself, so the file-and-folder items
					// must be added after it, or they would be wiped.
					BuildLists(ref m_alShowAll);
					ShowItems(m_alShowAll);
					
					// m_alShowFFB is null until a history read succeeds. This overload then adds
					// nothing.
					ShowItems(m_alShowFFB, m_bShowFFBHistoryList);
				}
				catch(Exception exc)
				{
					Result	result = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);	
					m_Form.Cursor = Cursors.Default;
				}
				finally
				{
					m_Form.Cursor = Cursors.Default;
				}
				ProtectorUtils.OutputDebugInfo("HistoryList UpdateItems end", d1);
			}
		}

        private bool m_bShowFFBHistoryList = true; // true by default

		/// <summary>
		/// Rebuilds the disk recovery point list from every volume. Images with the same local time
		/// and location share one item. Errors are reported here, and alShowAll keeps whatever was
		/// added before the failure.
		/// </summary>
		public void BuildLists(ref ArrayList alShowAll)
		{
			try
			{
				alShowAll = new ArrayList();

				Array	vols;						// get list of volumes
				vols = m_Connection.Volumes; 
				if(null != vols)
				{
					// loop through volumes, getting each volume's list of restore points
					foreach(VProObj.Volume vol in vols)
					{
						Array images = vol.Images;
						RestorePointItem item = null;

						// loop through restore points, grouping them by timestamp
						foreach(VProObj.Image img in images)
						{
							IImage5 img5 = img as IImage5;	

							// An image joins an existing item when its time and location match.
							// Otherwise it starts a new item, unless it is obsolete.
							item = getMatchingTime(m_Connection, img, vol, alShowAll, img.Location);
							if(item == null)
							{
								// Obsolete images never start an item of their own, but they still
								// join a matching one.
								if (img5 == null || !img5.Obsolete)
								{
									item = new RestorePointHistoryItem(m_Connection, vol, img);
									alShowAll.Add(item);
								}
							}
							else
							{
								item.addImage(vol, img);
							}
				            
							// create restore point items from offsite copies
							if (img5 != null)
							{
								Array offsiteCopies = (Array)img5.OffsiteCopies;
								if (offsiteCopies != null && offsiteCopies.Length > 0)
								{
									foreach(VProObj.Image img2 in offsiteCopies)
									{
										// Offsite copies are grouped the same way, with their own
										// location. IsOffsiteLocation is set only on an item an
										// offsite copy creates.
										item = getMatchingTime(m_Connection, img2, vol, alShowAll, img2.Location);
										if (item == null)
										{
											item = new RestorePointHistoryItem(m_Connection, vol, img2);
											item.IsOffsiteLocation = true;
											alShowAll.Add(item);
										}
										else
										{
											item.addImage(vol, img2);
										}
									}
								}
							}
						
						}

						
					}
				} // if(null != vols)

				// When the flag is off, m_alShowFFB is left as it was and is not re-read.
				if (this.m_bShowFFBHistoryList)
				{
					this.UpdateFFBItems();
				}
			}
			catch (Exception exc)
			{
				Result	result = new Result("ERR_VOLUME_HISTORY");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
			}
        
			return;
		}

		private void ShowItems(ArrayList alList, bool bFileFolder)
		{
			if (bFileFolder)
			{
				if (alList != null)
				{
					foreach (VProObj.FileFolderHistory item in alList)
					{
						FFBItem fItem = new FFBItem(this.Connection, item);
						fItem.ShowProperties();
						m_HistoryListView.Items.Add(fItem);
					}
				}
			}
		}
			 
		private void ShowItems(ArrayList alList)
		{
			RestorePointItem	latest = null;
           
			try
			{
				m_HistoryListView.BeginUpdate();
				m_HistoryListView.Items.Clear();

				// The latest item is the one with the strictly greatest timestamp. On a tie the
				// earlier item in list order is kept, e.g. two items at 10:00 leave the first
				// selected.
				foreach(RestorePointItem item in alList)
				{
					item.ShowProperties();

					if (latest == null)
					{
						latest = item;
					}
					else if (item.Timestamp.CompareTo(latest.Timestamp) > 0) 
					{
						latest = item;
					}

					m_HistoryListView.Items.Add(item);
				}

				// The newest point is selected and focused, so the actions below have a default
				// target. An empty list leaves nothing selected.
				if (latest != null)
				{
					latest.Selected = true;
					latest.Focused  = true;
				}
			}
			catch(Exception exc)
			{
				Result	result = new Result("ERR_VOLUME_HISTORY");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
			}

			// EndUpdate is reached even after a caught error, so the view always resumes painting.
			m_HistoryListView.EndUpdate();
		}

		// Determines if a restore point should be added to an existing time value
		//   img	= image to add (time is an attribute of image)
		//   vol	= volume of the image
		//   alRestorePoints	= existing array of restore point times
		//   iLoc	= location of the image
		public static RestorePointItem getMatchingTime(VProConnection m_Connection, VProObj.Image img, VProObj.Volume vol, ArrayList alRestorePoints, VProObj.IImageLocation iLoc)
		{
			// Returns the item that img should join, or null so the caller creates a new item.
			// Null arguments also give null.
			if (null == img ||
				null == alRestorePoints ||
				null == m_Connection ||
				null == vol)
			{
				return null;
			}

			DateTime	imgTime;
			string		imgPath;
			// The image time is turned into local time before it is compared with item.Timestamp.
			// Paths are compared in upper case, e.g. "d:\backup" matches "D:\BACKUP". If iLoc is
			// not an IFolderLocation, the cast throws, the catch swallows it and null is returned.
			try
			{				
				// setup local time for current restore point
				// -------------------------------------------

				// convert UTC to local time for comparison
				imgTime = img.Timestamp.ToLocalTime();
						
				// uppercase the "path" returned with "location"
					imgPath = ((VProObj.IFolderLocation)iLoc).Path.ToUpper();

				// look for existing restore points with matching timestamp
				// --------------------------------------------------------
				foreach(RestorePointItem item in alRestorePoints)
				{
					// timestamp matches
					if(imgTime == item.Timestamp)
					{
                        // For external locations the image path is not used. A temporary item is
                        // built to get the location string, and on a mismatch the search moves on
                        // to the next item with the same time.
                        if (iLoc is VProObj.IExternalLocation)
                        {
                            RestorePointItem itemTemp = new RestorePointHistoryItem(m_Connection, vol, img);
                            if (itemTemp.Location.ToUpper() != item.Location.ToUpper())
                                continue;

							return item;
                        }
						// location matches
						else if (imgPath == item.Location.ToUpper())
						{
							return item;
						}

						// image must have a different location
					}

					// timestamp doesn't match
				}
			}
			catch
			{
				// ok
			}

			return null;
		} // getMatchingTime()

		/// <summary>
		/// Called when the user selects the Advanced Recover Volume menu. Shows the Advanced Recovery dialog.
		/// </summary>
		public void m_AdvancedRecoveryMenuItem_Click(Object sender, EventArgs e)
		{
			RestoreJob		restoreJob;
			restoreJob = new RestoreJobClass();

			WizardRestoreVolume	dlgRestoreVolume;
			// Topmost is turned off while the wizard is shown modally, then turned back on after
			// it closes.
			if (null != this.m_Form && this.m_Form is VProDialog)
			{
				((VProDialog)(this.m_Form)).m_bIsTopmostWindow = false;//use this form as a parent
			}
			dlgRestoreVolume = new WizardRestoreVolume(m_Connection, restoreJob, false);
			dlgRestoreVolume.StartPosition = FormStartPosition.CenterParent;
			dlgRestoreVolume.ShowInTaskbar = false;
			dlgRestoreVolume.ShowDialog();

			if (null != this.m_Form && this.m_Form is VProDialog)
			{
				((VProDialog)(this.m_Form)).m_bIsTopmostWindow = true;//use this form as a parent
			}
		} // m_AdvancedRecoveryMenuItem_Click()

		// Called when the user right-clicks on the History tab listview and selects the Recover Files option.
		public void RestoreComputer()
		{			
			/// get list of restore points
			if (m_HistoryListView.SelectedItems.Count == 0)
			{
				AlertDialog.Show(m_Form, 
					StringTable.GetString("UIM_MSG_YOU_MUST_SELECT_TIME"), 
					StringTable.GetString("TITLE_ERROR"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				return;
			}

			//check to see if the current profile is susbcribed to Control and if the 
			//current user has Admin rights.

			if (!UIMainUtils.CheckControlAccess(this.m_Connection, this.m_Form))
				return;
			
			m_Form.Cursor = Cursors.WaitCursor;
			
			try
			{
				// Each selected point is restored in turn. An exception stops the loop, so later
				// points are not restored.
				foreach(RestorePointItem item in m_HistoryListView.SelectedItems)
				{
					// The network credentials are passed by reference. Values entered for one
					// point are kept in the fields and reused by later restores and by the mount
					// dialog.
					item.Restore(m_Connection, m_Form, true, ref m_sNetUsername, ref m_sNetPassword);
				}
			}
			catch (Exception exc)
			{
				Result	result = new Result("ERR_RECOVERING_FILES");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);

				m_Form.Cursor = Cursors.Default;
			}

			m_Form.Cursor = Cursors.Default;
		} // RestoreComputer

		public void BrowseFiles()
		{
			/// get list of restore points
			if (m_HistoryListView.SelectedItems.Count == 0)
			{
				AlertDialog.Show(m_Form, 
					StringTable.GetString("UIM_MSG_YOU_MUST_SELECT_TIME"), 
					StringTable.GetString("TITLE_ERROR"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				return;
			}

			m_Form.Cursor = Cursors.WaitCursor;

			try
			{	
				foreach(RestorePointItem item in m_HistoryListView.SelectedItems)
				{
					item.RestoreFiles();
				}
			}
			catch (Exception exc)
			{
				Result	result = new Result("ERR_EXPLORING_TIMES");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);

				m_Form.Cursor = Cursors.Default;
			}

			m_Form.Cursor = Cursors.Default;
		} // BrowseFiles
        
        private string m_sNetUsername = null;
        private string m_sNetPassword = null;

		// Called when the user right-clicks on the History tab listview and selects Explore time option
		// The only real difference is that we don't wait for the properties dialog to come down to clear the 
		// cursor.
		public void ExploreFiles()
		{
			/// get list of restore points
			if (m_HistoryListView.SelectedItems.Count == 0)
			{
				AlertDialog.Show(m_Form, 
					StringTable.GetString("UIM_MSG_YOU_MUST_SELECT_TIME"), 
					StringTable.GetString("TITLE_ERROR"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				return;
			}

			m_Form.Cursor = Cursors.WaitCursor;
		
			try
			{
				// get restore point array
				ArrayList alRestorePoints = new ArrayList();
				// The images of every selected item are flattened into one list for the mount
				// dialog.
				foreach(RestorePointItem item in m_HistoryListView.SelectedItems)
				{
					foreach (ImageRestorePoint imgItem in item.alImageRestorePoints)
					{
						alRestorePoints.Add(imgItem);
					}					
				}

				// launch dialog
                
				DlgMountConfirm dlgImgList = new DlgMountConfirm(alRestorePoints, m_Connection,true, ref m_sNetUsername, ref m_sNetPassword);
				dlgImgList.ShowDialog(m_Form);

			}
			catch (Exception exc)
			{
				Result	result = new Result("ERR_EXPLORING_TIMES");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);

				m_Form.Cursor = Cursors.Default;
			}

			m_Form.Cursor = Cursors.Default;
		} // ExploreFiles()

		public void PointProperties()
		{
			// get list of restore points
			if (m_HistoryListView.SelectedItems.Count == 0)
			{
				AlertDialog.Show(m_Form, 
					StringTable.GetString("UIM_MSG_YOU_MUST_SELECT_TIME"), 
					StringTable.GetString("TITLE_ERROR"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				return;
			}

			try
			{	
				// One modal properties dialog is shown per selected item, one after another.
				foreach(RestorePointItem item in m_HistoryListView.SelectedItems)
				{
					DlgRecoveryPointProperties	dlgRecoveryPoint = new DlgRecoveryPointProperties(m_Connection.Protector, item);
					dlgRecoveryPoint.StartPosition = FormStartPosition.CenterParent;
					dlgRecoveryPoint.ShowInTaskbar = false;
					dlgRecoveryPoint.ShowDialog(m_Form);
				}
			}
			catch (Exception exc)
			{
				Result	result = new Result("ERR_VOLUME_HISTORY");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);

				m_Form.Cursor = Cursors.Default;
			}
		} // PointProperties()

		public void RecoverFilesAndFolders()
		{
			// get list of restore points
			if (m_HistoryListView.SelectedItems.Count == 0)
			{
				AlertDialog.Show(m_Form, 
					StringTable.GetString("UIM_MSG_YOU_MUST_SELECT_TIME"), 
					StringTable.GetString("TITLE_ERROR"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				return;
			}

			// Only the first selected item is used as the dialog's default. If it is not a
			// RestorePointItem, for example a file-and-folder entry, no default is set.
			RestorePointItem restorePointItem = null;
			foreach(ListViewItem rpItem in m_HistoryListView.SelectedItems)
			{
				restorePointItem = rpItem as RestorePointItem;
				break;
			}
			m_Form.Cursor = Cursors.WaitCursor;
			{
				{
					try
					{	
						DlgFileFolder	dlgFileFolder = new DlgFileFolder(this.m_Connection);
                        if (restorePointItem != null)
                        {
                            dlgFileFolder.DefaultRestorePointItem = restorePointItem;
                        }
						dlgFileFolder.StartPosition = FormStartPosition.CenterParent;
						dlgFileFolder.ShowInTaskbar = false;
						dlgFileFolder.ShowDialog(m_Form);
					}
					catch(Exception exc)
					{
						m_Form.Cursor = Cursors.Default;
						Result result = new Result("ERR_RECOVERING_FILES");
						VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
					}

					m_Form.Cursor = Cursors.Default;
				}
			}

		} // RecoverFilesAndFolders()
	} // public class HistoryList
}
