/*
 * Shows a dialog that lists image restore points to be mounted as drive letters, lets the user
 * change each letter, then mounts the checked items and opens them. On load it builds a pool of
 * free letters from C to Z and hands one to each mountable item in order; it closes itself if
 * nothing can be mounted or the connection is not local. The Change button and the conflict prompt
 * both take letters from, and give letters back to, that same pool. OK asks once for network
 * credentials when needed, mounts each checked item through Mount.MountImage, offers one
 * unmount-and-retry round after a failure, and then starts the collected explorer processes. A
 * shared flag lets the OK handler keep the dialog open when a chosen letter turns out to be taken.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.VPro;
using System.Text;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.Resources;
using Alvovio.UI;
using Alvovio.VPro.VProUI;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for DlgMountConfirm.
	/// </summary>
	public class DlgMountConfirm : BaseDialog
	{
		#region Private Members

		const int COL_DRIVES = 0;
		const int COL_DATE = 1;
		const int COL_TIME = 2;
		/// <summary>
		/// Index 2 is the third list column, the drive letter sub-item, because the Contents text
		/// is the item itself and the date is sub-item 1.
		/// </summary>
		const int COL_DRIVE_LETTER = 2;

		private Label lblBottomWarning;
		private ArrayList m_irpItems = null;
		private VProConnection m_Connection = null;
		private VProAuto.IProtectorAuto m_Protector = null;
		/// <summary>
		/// Pool of free drive roots in the form "E:\", filled in ascending order at load. Letters
		/// leave the pool when assigned to an item and return to it when the user is about to pick
		/// another one.
		/// </summary>
		private ArrayList m_aUnusedDriveLetters = new ArrayList();
		private bool m_bHistory = false;
		private string m_sNetUsername;
		private string m_sNetPassword;
        /// <summary>
        /// Set by the OK handler when a checked item's letter is already in use.
        /// DlgMountConfirm_FormClosing reads it to cancel the close that OK's DialogResult would
        /// trigger, and then clears it.
        /// </summary>
        private bool m_bErrorWithExistingDriveSelection;
        /// <summary>
        /// Hands the conflicting list item from the OK loop to
        /// promptForChoosingDifferentDriveLetter, which writes the new letter into it.
        /// </summary>
        private ListViewItem m_itemDriveLetterConflict;

		private System.Windows.Forms.Label m_lDescription;
		private System.Windows.Forms.ListView m_li_Select;
		private System.Windows.Forms.ColumnHeader m_colDrives;
		private System.Windows.Forms.ColumnHeader m_colDate;
		private System.Windows.Forms.ColumnHeader m_colDriveLetter;
		private Alvovio.UI.Controls.SymButton OKButton;
		private Alvovio.UI.Controls.SymButton MyCancelButton;
		private Alvovio.UI.Controls.SymButton EditButton;
		private System.Windows.Forms.PictureBox m_picInfo;
	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion Private Members

        #region Constructors

        /// <summary>
		/// Initialize members and UI controls.
		/// </summary>
		public DlgMountConfirm( ArrayList irpItems, VProConnection vProConn,
			bool bHistory, ref string sNetUsername, ref string sNetPassword ) : base()
		{
			// Controls must exist before LoadStrings runs, because it replaces the designer's "*"
			// placeholder texts.
			InitializeComponent();
			m_irpItems = irpItems;
			m_Connection = vProConn;
            if (vProConn != null)
            {
                m_Protector = vProConn.Protector;
            }
			m_bHistory = bHistory;

            // The ref arguments are only read here. From then on the fields hold the credentials,
            // including any entered later through DlgNetworkCredentials.
            m_sNetUsername = sNetUsername;
            m_sNetPassword = sNetPassword;

			LoadStrings();
		}

        #endregion Constructors

        #region Misc. Functions

        public override void LocalizeText()
		{

		}

		/// <summary>
		/// Load Localized user interface strings
		/// </summary>
		private void LoadStrings()
		{
			this.Text = StringTable.GetString( "UIM_TITLE_MOUNT_CONFIRM" );
			m_lDescription.Text = StringTable.GetString( "UIM_MSG_MOUNT_CONFIRM_INFO" );
            this.lblBottomWarning.Text = StringTable.GetString("UIM_MSG_MOUNT_CONFIRM_WARNING");
            m_colDrives.Text = StringTable.GetString( "UIM_COL_RESTORE_POINT_CONTENTS" );
			m_colDate.Text = StringTable.GetString( "COL_EVENTS_DATE" );
			m_colDriveLetter.Text = StringTable.GetString( "UIM_COL_DRIVE_LETTER" );
			OKButton.Text = StringTable.GetString( "BUTTON_OK" );
			MyCancelButton.Text = StringTable.GetString( "BUTTON_CANCEL" );
			EditButton.Text = StringTable.GetString( "UIM_BUTTON_CHANGE" );
		}

		/// <summary>
		/// Causes list of recovery points to be populated after GUI is loaded and visible
		/// </summary>
		private void MountConfirm_Load(object sender, EventArgs e)
		{
			// The list is filled before the locality check, so a non-local connection still
			// reaches InitDriveList before the dialog closes.
			this.InitDriveList();

			if ( !m_Connection.IsLocalComputer )
			{
				AlertDialog.Show( this,
					StringTable.Format( "ERR_LOCAL_ONLY_OPERATION",
					this.Text ),
					this.Text,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand );

				this.Close();
			}
		}
		#endregion Misc. Functions

        #region Dialog Button and Controll Events

        /// <summary>
		/// Initialize the drive list with the image restore point to
		/// be mounted
		/// </summary>
		private void InitDriveList()
		{
			try
			{
				m_li_Select.BeginUpdate();
				m_li_Select.Items.Clear();
				m_aUnusedDriveLetters.Clear(); 

				// Get all currently used drive letters
				string[] aLogicalDrives = System.Environment.GetLogicalDrives();
				// Each candidate letter is searched for in the joined text. For drives C:\ and D:\
				// the text is "C:\, D:\", which contains "D", so D stays out of the pool and E
				// through Z go in.
				string usedDriveLetters = String.Join( ", ", aLogicalDrives );
				StringBuilder sbCantMountDrives = new StringBuilder();

				// Find all unused drive letters and save them
				for( char letter = 'C'; letter <= 'Z'; letter++ )
				{
					string sDL = letter.ToString();
					if( usedDriveLetters.IndexOf( sDL ) < 0 )
					{
						AddUnusedDriveLetter(sDL + ":\\");
					}
				}

				// Assign unused drive letters and add the mountable items to the list
				foreach( ImageRestorePoint irp in m_irpItems )
				{
					// An item is mountable if it has no volume info or its volume reports a
					// non-empty file system. Any other item is only named in the warning below.
					if (irp.Volume == null ||
						(irp.Volume.FileSystem != null && irp.Volume.FileSystem.Length > 0))
					{
						System.DateTime sysTime = irp.Image.Timestamp.ToLocalTime();
					    DateTimeString tempDateTimeString = new DateTimeString(sysTime);
						string sDate = tempDateTimeString.DateString;

						// An empty argument takes the first pool entry. With E onward free, the
						// first mountable item gets "E:\" and the second gets "F:\". If the pool
						// is empty, the letter is "".
						string driveLetter = ReserveUnusedDriveLetter(String.Empty);
						ListViewItem item;
						if (irp.Contents == "")
						{
							string sUnknown = StringTable.GetString("MSG_UNKNOWN");
							item = new ListViewItem(sUnknown);
						}
						else
						{
							item = new ListViewItem(irp.Contents);
						}
						// Every mountable item starts checked, so SetButtonState, triggered
						// through ItemChecked, enables OK at once.
						item.Checked = true; // Initially check all edits
						ListViewItem itemList = m_li_Select.Items.Add(item);
						itemList.SubItems.Add(sDate);
						itemList.SubItems.Add(driveLetter);
						// OKButton_Click reads the restore point back from Tag, so every listed
						// item must carry one.
						item.Tag = irp;
					}
					else
					{
						if (sbCantMountDrives.Length > 0)
						{
							sbCantMountDrives.Append(", ");
						}
						sbCantMountDrives.Append(irp.Volume.DisplayName);
					}
				}

				if (sbCantMountDrives.Length > 0)
				{
					// Inform the user about the volumes that cannot be mounted
					string sMessage = StringTable.Format("ERR_CANNOT_MOUNT_RECOVERY_POINT", sbCantMountDrives.ToString());

					AlertDialog.Show( this, sMessage, Text,
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				if(m_li_Select.Items.Count>0)
				{
					m_li_Select.Items[0].Selected = true;
					m_li_Select.Items[0].Focused = true;
				}
				else
				{
					// Nothing can be mounted
					Close();
				}

			}
			catch( Exception ex )
			{
				Result res = new Result("ERR_INIT_IMAGE_ITEMS");
				VProUtils.ShowErrorMessage( Handle, Text,
					res, ex.Message,
					VProUtils.MessageFlags.Error );
			}
			finally
			{
				// Runs even after an exception, so the BeginUpdate at the top is always balanced.
				m_li_Select.EndUpdate();
			}
		}

		/// <summary>
		/// Edit the selected drive letter (click on an already free drive letter)
		/// </summary>
		private void EditButton_Click(object sender, EventArgs e)
		{
			ListViewItem item = null;
			if( m_li_Select.CheckedItems.Count == 1 )
			{
				// When one item is checked and another is selected, the selected one wins, because
				// its assignment comes second.
				item = m_li_Select.CheckedItems[0];
			}
			if( m_li_Select.SelectedItems.Count == 1 )
			{
				item = m_li_Select.SelectedItems[0];
			}

			// If no selected or checked item, just return
			if( item == null )
			{
				return;
			}

			string sDriveLetter = item.SubItems[COL_DRIVE_LETTER].Text;
			// The item's current letter goes back into the pool so the picker can offer it, and
			// keeping it stays possible.
			AddUnusedDriveLetter( sDriveLetter );
			DlgMountSelDriveLetter driveDlg = new DlgMountSelDriveLetter(m_aUnusedDriveLetters,
				sDriveLetter);

			if( driveDlg.ShowDialog(this) == DialogResult.OK )
			{
				if( driveDlg.SelDriveLetter.Length > 0 )
				{
					sDriveLetter = driveDlg.SelDriveLetter;
				}
			}

			// Whether the user picked, cancelled or returned an empty choice, the final letter is
			// taken back out of the pool, so pool and list stay disjoint.
			ReserveUnusedDriveLetter( sDriveLetter );
			item.SubItems[COL_DRIVE_LETTER].Text = sDriveLetter;
		}

		/// <summary>
		/// Reserve a drive letter for use by the selected image
		/// </summary>
		private string ReserveUnusedDriveLetter(string sDL)
		{
			string sSelectedLetter = "";
			// With an empty pool, the result is "" whatever was asked for.
			if( m_aUnusedDriveLetters.Count > 0 )
			{
				if( sDL.Length == 0 )
				{
					sSelectedLetter = (string)m_aUnusedDriveLetters[0];
					m_aUnusedDriveLetters.RemoveAt(0);
				}
				else
				{
					foreach( string s in m_aUnusedDriveLetters )
					{
						// This is a prefix match, so "F" or "F:\" both take "F:\". Removing inside
						// foreach is fine only because the loop breaks right after.
						if( s.StartsWith( sDL ) )
						{
							sSelectedLetter = s;
							m_aUnusedDriveLetters.Remove( s );
							break;
						}
					}
				}
			}
			return sSelectedLetter;
		}

		/// <summary>
		/// Add the drive letter to the unused drive letters
		/// </summary>
		private void AddUnusedDriveLetter(string sDL)
		{
			if( !m_aUnusedDriveLetters.Contains( sDL ) )
			{
				// The Contains check keeps duplicates out when a letter is returned more than
				// once, for example after repeated Change clicks.
				m_aUnusedDriveLetters.Add( sDL );
			}
		}
        
        /// <summary>
        /// The free-letter pool must not be empty, because index 0 is read unguarded and offered as
        /// the default. The chosen letter is written to the conflicting item. Cancel returns ""
        /// and leaves the item unchanged.
        /// </summary>
        private string promptForChoosingDifferentDriveLetter()
        {
            // The lowest-positioned pool entry becomes the suggested default in the picker.
            string sSelectedLetter = (string)m_aUnusedDriveLetters[0];
            DlgMountSelDriveLetter driveDlg = new DlgMountSelDriveLetter(m_aUnusedDriveLetters,
                    sSelectedLetter);

            if (driveDlg.ShowDialog(this) == DialogResult.OK)
            {
                if (driveDlg.SelDriveLetter.Length > 0)
                {
                    sSelectedLetter = driveDlg.SelDriveLetter;
                }
                // Only an OK in the picker takes the chosen letter out of the pool; on cancel the
                // pool is left as it was.
                ReserveUnusedDriveLetter(sSelectedLetter);

                ListViewItem item = m_itemDriveLetterConflict;
                item.SubItems[COL_DRIVE_LETTER].Text = sSelectedLetter;
            }
            else
            {
                sSelectedLetter = "";
            }
            return sSelectedLetter;
        }

		/// <summary>
		/// Call mounting API's for the selected images and explore them locally.
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			ArrayList alExplorers = new ArrayList();
			string sExplorerProcess = null;
			string sRequestId = "";

			bool bResult = false;
			bool bUnExplore = false;
			ImageRestorePoint failedImageRestorePoint = null;

            //
            // If network account information doesnt already exist, get it from
            // the user
            //

			if( !m_bHistory )
			{
				// Whether to ask for credentials is decided from the first restore point's
				// location alone, and only when not viewing history.
				ImageRestorePoint firstIRP = m_irpItems[0] as ImageRestorePoint;
				VProObj.IImageLocation firstLocation = firstIRP.Location;
				string imageLocation = firstLocation.NextFilename;
                VProObj.FolderLocation folderLocation = ProtectorUtils.GetLocationType(m_Connection, ref imageLocation);
				VProObj.NetworkLocation networkLocation = folderLocation as VProObj.NetworkLocation;
				if (networkLocation != null)
				{
                    if (m_sNetUsername == null || m_sNetUsername.Length == 0)
                    {
                        try
                        {
                            DlgNetworkCredentials netCreds = new DlgNetworkCredentials(m_Protector);
                            // Cancelling the credentials dialog ends the OK handler without
                            // mounting anything. Any exception while getting credentials is
                            // swallowed, and mounting goes on without them.
                            if (DialogResult.Cancel == netCreds.ShowDialog(this))
                            {
                                return;
                            }

                            m_sNetUsername = netCreds.sUsername;
                            m_sNetPassword = netCreds.sPassword;
                        }
                        catch { }
                    }
				}
			}

			//
			// Check drive letters
			//

			string[] logical_drives = System.Environment.GetLogicalDrives();
			string used_drive_letters = String.Join( ", ", logical_drives );

			// At most two passes. The first pass may end in an offer to unmount everything and
			// retry; a failure in the second pass is not asked about again, because nWarningSteps
			// is 2 and the loop then ends.
			int nWarningSteps = 1;
			while (nWarningSteps <= 2)
			{
				foreach( ListViewItem item in m_li_Select.CheckedItems )
				{
					ImageRestorePoint irp = (ImageRestorePoint)item.Tag;
					string driveLetter = item.SubItems[COL_DRIVE_LETTER].Text;

					//Check if the chosen drive letter is already in use
					if( used_drive_letters.IndexOf( driveLetter ) > 0 )
					{
						foreach( string s in m_aUnusedDriveLetters )
						{
							if( s.StartsWith( driveLetter ) )
							{
								// The taken letter is removed from the pool so the picker that
								// follows cannot offer it again.
								m_aUnusedDriveLetters.Remove( s );
								break;
							}
						}

						string sMessage = StringTable.Format("MSG_CHOSEN_DRIVE_LETTER_NOT_FREE", driveLetter);
						AlertDialog.Show( this, sMessage, Text, 
							MessageBoxButtons.OK, MessageBoxIcon.Hand);

						m_itemDriveLetterConflict = item;
						driveLetter = promptForChoosingDifferentDriveLetter();
                        // The flag makes the handler return after this loop, and then makes
                        // FormClosing cancel the close that OK would cause, so the user can press
                        // OK again with the new letter.
                        m_bErrorWithExistingDriveSelection = true;
						// If we are here exit and let the new selection to be made
						break;
                        
					}
					else
					{
						//
						// Mount this IRP
						//
						bool bContinueAfterNetErr = true;
						VProObj.IImageLocation imageLocation = irp.Location;

						if (!m_bHistory)
						{
							// Credentials are applied per item, to any image whose location
							// resolves to a network location, not only to the first one checked.
							if (m_sNetUsername != null && m_sNetUsername.Length > 0)
							{
								string imageLocation1 = imageLocation.NextFilename;
                                VProObj.FolderLocation folderLocation = ProtectorUtils.GetLocationType(m_Connection, ref imageLocation1);
								VProObj.NetworkLocation networkLocation = folderLocation as VProObj.NetworkLocation;
								if (networkLocation != null)
								{
									try
									{
										// Credentials are set on the object returned by Copy(),
										// and that object is mounted in place of irp.Location. If
										// anything fails here, the original location is used.
										VProObj.IImageLocation tempLocation = (VProObj.IImageLocation) networkLocation.Copy();
										tempLocation.Parse( imageLocation1 );
										VProObj.NetworkLocation tempNetLocation = tempLocation as VProObj.NetworkLocation;
										tempNetLocation.NetworkUser = m_sNetUsername;
										tempNetLocation.NetworkPassword = m_sNetPassword;
										imageLocation = tempNetLocation;
									}
									catch { }
								}
							}
						}
						// A non-empty return is an explorer target to start later.
						// bContinueAfterNetErr and bUnExplore come back through ref and decide the
						// branches below.
						sExplorerProcess = Mount.MountImage( m_Protector, this,
							   imageLocation, ref sRequestId, ref bContinueAfterNetErr, ref bUnExplore,
							   driveLetter );

						#region Drive-letter-selection failure handling
						if(bUnExplore) // in case someone else changed mounting process from other application.
						{
							// Leaves at once, with the wait cursor still set and nothing started.
							return;
						}

						if(!(sExplorerProcess == null || sExplorerProcess.Length == 0))
						{// if succeed, collect explorerName
							alExplorers.Add( sExplorerProcess );
						}
						else if(bContinueAfterNetErr)
						{// there are other reasons. so collect the info
							bResult = true;
							failedImageRestorePoint = irp;
							// Stops mounting further items so the user can be asked about the
							// failed one below.
							break;
						}
						#endregion
					}
				} // Mount images loop

				// A chosen drive letter was in use, let the user make a new selection
				if (m_bErrorWithExistingDriveSelection)
				{
					return;
				}

				// No mount failure, so no retry round is needed.
				if (!bResult)
				{
					break;
				}
				
				// result means some IRP in the list couldn't be mounted, and so ask the user if they
				// want to unmount everything successfully mounted (so far) and acknowledge to 
				// see what was mounted before giving it another shot. The wisdom of this is
				// questionable, but its all we have now
				if (nWarningSteps == 1)
				{
					if (DialogResult.Yes == AlertDialog.Show( this,
						StringTable.Format("UIM_QUES_CANNOT_MOUNT_UNMOUNT", failedImageRestorePoint.Volume != null ? failedImageRestorePoint.Volume.DisplayName : StringTable.GetString("MSG_UNKNOWN")),
						Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					{
						this.Cursor = Cursors.WaitCursor; //Unmounting is synchronous and takes a while
						try
						{
							// On Yes, every mounted image is dismounted and the explorer list is
							// emptied, so the second pass starts over from the first checked item.
							Mount.UnMountAllImages();
						}
						catch( Exception ex )
						{
							this.Cursor = Cursors.Default;
							Result res = new Result("ERR_END_EXPLORING_TIMES");
							VProUtils.ShowErrorMessage( Handle, StringTable.GetString("TITLE_ERROR"),
								res, ex.Message, VProUtils.MessageFlags.Error );
							return;
						}
						alExplorers.Clear();
					}
					else
					{
						// Answering No keeps what was mounted so far and goes on to explore it.
						break;
					}
				}
				nWarningSteps++;
			}//end while loop

			//
			// Explore each explorer process that succeeded in mounting their IRP,
			// after giving the mounted drives some time to become available
			//
            System.Threading.Thread.Sleep(3000 * alExplorers.Count);

            bool bExplorerError = false;
            foreach( string requestId in alExplorers )
            {
                try
                {
                    // Each collected string is handed to the shell. One failure does not stop the
                    // rest; it only triggers a single warning afterwards.
                    System.Diagnostics.Process.Start( requestId );
                }
                catch
                {
                    bExplorerError = true;
                }
            }

            // Display any Explorer failures
            if( bExplorerError )
            {
                string sMessage = StringTable.GetString("ERR_CANNOT_MOUNT_ALL_RECOVERY_POINT");
                AlertDialog.Show( this, sMessage, Text, 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

			this.Cursor = Cursors.Default;
		}
	
		/// <summary>
		/// Call SetButtonState when data changes
		/// </summary>
		private void m_li_Select_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			this.SetButtonState();
		}

        /// <summary>
        /// Cancelling here overrides the DialogResult.OK that the OK button sets, so the dialog
        /// stays open after a drive-letter conflict. The flag is cleared so the next close goes
        /// through.
        /// </summary>
        private void DlgMountConfirm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_bErrorWithExistingDriveSelection)
            {
                e.Cancel = true;
                m_bErrorWithExistingDriveSelection = false;
                this.Cursor = Cursors.Default;
            }
        }
		/// <summary>
		/// Call SetButtonState when data changes
		/// </summary>
		private void m_li_Select_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.SetButtonState();
		}

		/// <summary>
		/// Enable / Disable Buttons (OK, Edit)
		/// </summary>
		private void SetButtonState()
		{
			// MultiSelect is off, so at most one item is selected. Change needs one target,
			// checked or selected, which is the same test EditButton_Click makes.
			if( (this.m_li_Select.CheckedItems.Count == 1) ||
				(this.m_li_Select.SelectedItems.Count == 1) )
			{
				EditButton.Enabled = true;
			}
			else
			{
				EditButton.Enabled = false;
			}
			
			// OK needs at least one checked item, because only checked items are mounted.
			if ( this.m_li_Select.CheckedItems.Count < 1 )
			{
				OKButton.Enabled = false;
				return;
			}

			OKButton.Enabled = true;
		}
		#endregion Dialog Button and Controll Events

		#region Windows Generated Methods

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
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
            this.lblBottomWarning = new System.Windows.Forms.Label();
            this.m_colDrives = new System.Windows.Forms.ColumnHeader();
            this.m_lDescription = new System.Windows.Forms.Label();
            this.m_li_Select = new System.Windows.Forms.ListView();
            this.m_colDate = new System.Windows.Forms.ColumnHeader();
            this.m_colDriveLetter = new System.Windows.Forms.ColumnHeader();
            this.OKButton = new Alvovio.UI.Controls.SymButton();
            this.MyCancelButton = new Alvovio.UI.Controls.SymButton();
            this.EditButton = new Alvovio.UI.Controls.SymButton();
            this.m_picInfo = new System.Windows.Forms.PictureBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.OKButton);
            this.BaseButtonBar.Controls.Add(this.MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 246);
            this.BaseButtonBar.Size = new System.Drawing.Size(464, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_picInfo);
            this.ContentArea.Controls.Add(this.EditButton);
            this.ContentArea.Controls.Add(this.lblBottomWarning);
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Controls.Add(this.m_li_Select);
            this.ContentArea.Size = new System.Drawing.Size(464, 246);
            // 
            // lblBottomWarning
            // 
            this.lblBottomWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBottomWarning.Location = new System.Drawing.Point(55, 170);
            this.lblBottomWarning.Name = "lblBottomWarning";
            this.lblBottomWarning.Size = new System.Drawing.Size(311, 73);
            this.lblBottomWarning.TabIndex = 15;
            this.lblBottomWarning.Text = "*Any data written to a mounted recovery point, including creating, modifying or " +
                "deleting files, will be lost when the recovery point is dismounted.";
            // 
            // m_colDrives
            // 
            this.m_colDrives.Text = "*Contents";
            this.m_colDrives.Width = 125;
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(15, 8);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(432, 56);
            this.m_lDescription.TabIndex = 8;
            this.m_lDescription.Text = "*Select the contents that represents the drives you want to explore and click OK" +
                " to mount it as a new drive letter. Click Change to assign a different drive le" +
                "tter to the selected contents.";
            this.m_lDescription.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_li_Select
            // 
            this.m_li_Select.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_li_Select.CheckBoxes = true;
            this.m_li_Select.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colDrives,
            this.m_colDate,
            this.m_colDriveLetter});
            this.m_li_Select.FullRowSelect = true;
            this.m_li_Select.GridLines = true;
            this.m_li_Select.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_li_Select.HideSelection = false;
            this.m_li_Select.Location = new System.Drawing.Point(15, 72);
            this.m_li_Select.MultiSelect = false;
            this.m_li_Select.Name = "m_li_Select";
            this.m_li_Select.Size = new System.Drawing.Size(432, 83);
            this.m_li_Select.TabIndex = 9;
            this.m_li_Select.UseCompatibleStateImageBehavior = false;
            this.m_li_Select.View = System.Windows.Forms.View.Details;
            this.m_li_Select.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_li_Select_ItemChecked);
            this.m_li_Select.SelectedIndexChanged += new System.EventHandler(this.m_li_Select_SelectedIndexChanged);
            // 
            // m_colDate
            // 
            this.m_colDate.Text = "*Date";
            this.m_colDate.Width = 200;
            // 
            // m_colDriveLetter
            // 
            this.m_colDriveLetter.Text = "*Drive Letter";
            this.m_colDriveLetter.Width = 100;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.OKButton, true);
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(301, 10);
            this.OKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "*OK";
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // MyCancelButton
            // 
            this.MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.MyCancelButton, true);
            this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.MyCancelButton.Location = new System.Drawing.Point(382, 10);
            this.MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MyCancelButton.Name = "MyCancelButton";
            this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.MyCancelButton.TabIndex = 3;
            this.MyCancelButton.Text = "*Cancel";
            this.MyCancelButton.UseVisualStyleBackColor = false;
            // 
            // EditButton
            // 
            this.EditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.EditButton.Location = new System.Drawing.Point(372, 160);
            this.EditButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(75, 23);
            this.EditButton.TabIndex = 17;
            this.EditButton.Text = "*&Change...";
            this.EditButton.UseVisualStyleBackColor = false;
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // m_picInfo
            // 
            this.m_picInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_picInfo.Image = global::Alvovio.VPro.VProUI.Properties.Resources.icon_Information_32;
            this.m_picInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_picInfo.Location = new System.Drawing.Point(15, 167);
            this.m_picInfo.Name = "m_picInfo";
            this.m_picInfo.Size = new System.Drawing.Size(32, 32);
            this.m_picInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_picInfo.TabIndex = 71;
            this.m_picInfo.TabStop = false;
            // 
            // DlgMountConfirm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.MyCancelButton;
            this.ClientSize = new System.Drawing.Size(464, 286);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "DlgMountConfirm";
            this.Text = "*Explore Recovery Points";
            this.Load += new System.EventHandler(this.MountConfirm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgMountConfirm_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picInfo)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion Windows Generated Methods
	}
}
