/*
 * Lists the recovery point ranges of one backup location, pre-checks the oldest ones until the
 * space they use falls below a target, and deletes whatever is checked once the user confirms. The
 * three-argument constructor stores the connection, location item and cleanup mode and sets the
 * header label. Load fills the list through AddItemsToLists, which calls GetOldestImageRangeItems
 * again and again to choose the ranges to check. The Delete button runs DeleteTimes; if that
 * succeeds and the automatic box is ticked, every image job is switched to automatic cleanup and
 * passed to the protector before the dialog closes with OK.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows;
using System.Windows.Forms;

using RMC = System.Resources.ResourceManager;
using RM = Alvovio.Resources.StringTable;
using AD = Alvovio.UI.Forms.AlertDialog;
using VProObj;
using Alvovio.VPro;

namespace Alvovio.VPro.VProUI
{
    public partial class DlgOverQuotaRemovePoints : Alvovio.UI.Forms.BaseDialog
    {
        #region Member Variables

        /// <summary>
        /// When true, the size target becomes zero, the automatic checkbox is hidden and the header
        /// uses the storage-location text instead of the threshold-exceeded text.
        /// </summary>
        private bool                    m_bCleanup;                 // flag varible for storage cleanup
        private VProConnection          m_Connection;
        private VProAuto.IProtectorAuto m_Protector;
        private BackupLocationItem      m_blItem;
        /// <summary>
        /// One entry per list column, created in the parameterless constructor; each holds the
        /// direction to use the next time that column is clicked.
        /// </summary>
        bool[] SortAscending = null;                        // ascending sort flag for each list column
        #endregion

        #region Constructors
        /// <summary>
        /// Opens the dialog in over-quota mode, with the cleanup flag false.
        /// </summary>
        public DlgOverQuotaRemovePoints( VProConnection vProConn, BackupLocationItem blItem ) : this( vProConn, blItem, false ) { }

        /// <summary>
        /// Every other constructor chains here, so the controls, the strings and SortAscending all
        /// exist before any field is assigned or any column is clicked.
        /// </summary>
        public DlgOverQuotaRemovePoints()
        {
            InitializeComponent();
            LoadGraphics();
            LoadStrings();

            // make storage for the sort flags used for columns
            SortAscending = new bool[m_listView.Columns.Count];
            for( int i=0; i < m_listView.Columns.Count; ++i)
            {
                SortAscending[i] = true;     // start off with each column ascending
            }
        }

        /// <summary>
        /// Initializes a new instance of the DlgOverQuotaRemovePoints class
        /// </summary>
        /// <param name="vProConn"></param>
        /// <param name="blItem"></param>
        public DlgOverQuotaRemovePoints( VProConnection vProConn, BackupLocationItem blItem, bool bCleanup ) : this()
        {
            // m_Protector is set only when a connection is given; otherwise it stays null.
            m_Connection = vProConn;
            if( vProConn != null )
            {
                m_Protector = m_Connection.Protector;
            }
            m_blItem = blItem;
            m_bCleanup = bCleanup;

            m_cbAutomatic.BackColor = Alvovio.UI.Themes.Enterprise.BaseDialog.ContentAreaBackgroundColor;
            // If anything in this block throws, the header label keeps the text set in
            // InitializeComponent, because LoadStrings does not set that label.
            try
            {
                string sDrive = "";
                // Uses the raw drive string when the volume or its display name is missing, and
                // the formatted volume text otherwise.
                if( m_blItem.Volume == null || m_blItem.Volume.DisplayName == null )
                {
                    sDrive = m_blItem.sDrive;
                }
                else
                {
                    sDrive = VProUtils.GetVolumeDisplayText( m_blItem.Volume );
                }

                // Over-quota mode reports that the threshold was exceeded; cleanup mode only names
                // the storage location.
                if( !m_bCleanup )
                {
                    m_lThresholdExceeded.Text = RM.Format( "UIM_MSG_THRESHOLD_FOR_EXCEEDED", sDrive );
                }
                else
                {
                    m_lThresholdExceeded.Text = RM.Format( "UIM_LABEL_STORAGE_LOCATION_AT", sDrive );
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Left empty; the text is set by LoadStrings when the dialog is constructed.
        /// </summary>
        public override void LocalizeText()
        {
        }
        #region Methods
        private void LoadStrings()
        {
            try
            {
                Text = RM.GetString( "UIM_TITLE_POINT_STORAGE_LOCATION" );
                m_RestorePoints.Text = RM.GetString( "UIM_COL_IMAGE_RESTORE_POINTS" );
                m_Range.Text = RM.GetString( "UIM_COL_IMAGE_RANGE" );
                m_Size.Text = RM.GetString( "COL_SIZE" );
                m_Contents.Text = RM.GetString( "COL_DRIVES" );
                m_Status.Text = RM.GetString( "COL_STATUS" );
                m_Location.Text = RM.GetString( "COL_DESTINATION" );
                m_lDescription.Text = RM.GetString( "UIM_MSG_CLEANUP_DESCRIPTION" );

                m_cbAutomatic.Text = RM.GetString( "UIM_CB_AUTOMATIC_IN_FUTURE" );
                m_DeleteButton.Text = RM.GetString( "UIM_BUTTON_DELETE" );
                m_MyCancelButton.Text = RM.GetString( "BUTTON_CANCEL" );

                // Runs after the button captions are assigned, so the aligner works on the final
                // localized text.
                Alvovio.UI.Controls.ButtonAligner Buttons = new Alvovio.UI.Controls.ButtonAligner();
                Buttons.AddControl( m_DeleteButton );
                Buttons.AddControl( m_MyCancelButton );
                Buttons.Layout( );
            }
            catch
            {
            }
        }

        private void LoadGraphics()
        {
            // List rows draw their icons from the shared 16-pixel image list.
            m_listView.SmallImageList = ImageService.MasterImageList16;
        }


        #endregion

        #region Event Handlers
        /// <summary>
        /// By the time Load fires, the constructor has finished, so m_blItem and m_bCleanup are set
        /// before the list is filled.
        /// </summary>
        private void DlgOverQuotaRemovePoints_Load( object sender, EventArgs e )
        {
            AddItemsToLists();
        }

        /// <summary>
        /// when a listview column is clicked, sort the data in the listview.
        /// If the sort is on the same column as the prior sort, change the sort from
        /// ascending to decending or vice versa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_listView_ColumnClick( object sender, ColumnClickEventArgs e )
        {
            // Create an instance of a ListView column sorter class and assign it to listview control's ListViewItemSorter
            m_listView.ListViewItemSorter = new ImageRangeItemComparer(e.Column,  SortAscending[e.Column] );
            // The comparer has already received the current flag, so flipping it now makes the
            // next click on the same column reverse the order. For example, the first click sorts
            // ascending and the second sorts descending.
            SortAscending[e.Column] = !SortAscending[e.Column];        // change sort to ascending or descending
        }

        private void m_DeleteButton_Click( object sender, EventArgs e )
        {
            // DeleteTimes returns false when nothing is checked, the user declines, or deletion
            // fails; in those cases the dialog stays open.
            if( DeleteTimes() )
            {
                // Job settings are changed only when the user asked for automatic handling and
                // there are jobs to change.
                if( m_cbAutomatic.Checked && m_blItem.alImageJobs.Count != 0 )
                {
                    foreach( VProObj.ImageJob job in m_blItem.alImageJobs )
                    {
                        try
                        {
                            VProObj.IImageJob2 job2 = job as VProObj.IImageJob2;
                            if( null != job2 )
                            {
                                // Each entry of the job's Volumes array is used as a string key to
                                // fetch that volume's location, and each location is marked as
                                // supporting a size quota.
                                object[] volumes = (object[])job.Volumes;
                                if( volumes != null )
                                {
                                    foreach( string volume in volumes )
                                    {
                                        VProObj.IImageLocation loc = job.get_Location( volume );
                                        loc.SupportsSizeQuota = true;
                                    }
                                }
                                // Together these stop future over-quota prompts for the job and
                                // turn on automatic cleanup instead.
                                job2.NotifyOverSizeQuota = false;
                                job2.OverSizeQuotaAutoCleanup = true;
                            }

                            // A locked or managed job ends the handler here, leaving the dialog
                            // open; jobs earlier in the loop have already been passed to the
                            // protector.
                            if(Alvovio.VPro.VProUI.VProUtils.IsJobLockedOrManaged(this, Text, m_Connection, (VProObj.IImageJob)job2))
                            {
                                return;
                            }
                            // Hands the updated job back to the protector so the new settings take
                            // effect.
                            m_Protector.AddImageJob( job2 );
                        }
                        catch( UnauthorizedAccessException er )
                        {
                            // Any failure shows an error and returns without closing, so the user
                            // can retry or cancel.
                            Result ErrorInfo = new Result( "MSG_NO_PERMISSIONS" );
                            VProUtils.ShowErrorMessage( Handle, Text, ErrorInfo, er.Message, VProUtils.MessageFlags.Error );
                            return;
                        }
                        catch( Exception er )
                        {
                            Result ErrorInfo = new Result( "ERR_SAVING_BACKUP_PROPERTIES" );
                            VProUtils.ShowErrorMessage( Handle, Text, ErrorInfo, er.Message, VProUtils.MessageFlags.Error );
                            return;
                        }
                    }
                }
                // OK is reported only after the deletion and any job updates have succeeded.
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void m_MyCancelButton_Click( object sender, EventArgs e )
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Clicking a row toggles its check box and then clears the selection, so the row is not
        /// left highlighted and a later click on it changes the selection again.
        /// </summary>
        private void m_listView_SelectedIndexChanged( object sender, EventArgs e )
        {
            if ( m_listView.SelectedItems.Count > 0 )
            {
                // toggle the checked state
                m_listView.SelectedItems[0].Checked = !m_listView.SelectedItems[0].Checked;

                // The casts hold because AddItemsToLists adds only LvImageRangeItem rows.
                foreach( LvImageRangeItem item in m_listView.SelectedItems )
                {
                    item.Selected = false;
                }
            }
        }

        /// <summary>
        /// Delete is enabled only while at least one row is checked. AddItemsToLists also calls
        /// this with null arguments, which it does not read.
        /// </summary>
        private void m_listView_ItemChecked( object sender, ItemCheckedEventArgs e )
        {
            try
            {
                if ( m_listView.Items.Count == 0 || m_listView.CheckedItems.Count == 0 )
                {
                    m_DeleteButton.Enabled = false;
                }
                else
                {
                    m_DeleteButton.Enabled = true;
                }
            }
            catch( Exception )
            {
            }
        }
        #endregion

        #region Helper Methods and Functions
        /// <summary>
        /// Add all image range items for this image set to the listview.
        /// </summary>
        public void AddItemsToLists()
        {
            // Painting is suspended while rows are rebuilt; EndUpdate sits in the finally block,
            // so the list repaints even if filling throws.
            m_listView.BeginUpdate();
            m_listView.Items.Clear();
            try
            {
                if( m_blItem != null )
                {
                    // alLvImageRanges keeps the created rows in list order for the oldest-range
                    // search.
                    ArrayList alImageRangeItems = m_blItem.alImageRangeItems;

                    ArrayList alLvImageRanges = new ArrayList();
                    if( alImageRangeItems != null && alImageRangeItems.Count > 0 )
                    {
                        foreach( ImageRangeItem item in alImageRangeItems )
                        {
                            LvImageRangeItem LvItem = new LvImageRangeItem( item );
                            m_listView.Items.Add( LvItem );
                            alLvImageRanges.Add( LvItem );
                        }

                        // determine how much space we need to free
                        ulong SizeTaken = m_blItem.uSizeOfBackups;
                        ulong sizeQuota = 0;
                        if(!m_bCleanup)
                        {
                            // The target is 80% of the quota, converted to bytes with decimal
                            // arithmetic and then truncated to ulong. A 1000 MB quota gives a
                            // target of 800 MB worth of bytes.
                            sizeQuota = (ulong)(0.8m * (decimal)m_blItem.uSizeQuotaMB * UIMainUtils.MB_SIZE);
                        }
                        else
                        {
                            // With a target of zero, the loop below keeps checking ranges until no
                            // volume has two unchecked ranges left.
                            sizeQuota = 0;
                        }

                        // The automatic option only makes sense when there are jobs whose settings
                        // can be changed.
                        if( m_blItem.alImageJobs.Count == 0 )
                        {
                            m_cbAutomatic.Enabled = false;
                        }
                        else
                        {
                            m_cbAutomatic.Enabled = true;
                        }

                        if(m_bCleanup)
                        {
                            m_cbAutomatic.Visible = false;
                        }

                        // Get the list of available volumes
                        object[] volumes = m_Connection != null ? m_Connection.Volumes : new object[0];

                        // select the images to delete
                        while(SizeTaken > sizeQuota)
                        {
                            ArrayList images = GetOldestImageRangeItems(volumes, alLvImageRanges);
                            if(images == null || images.Count == 0)
                            {
                                break;
                            }
                            foreach( LvImageRangeItem itm in images )
                            {
                                itm.Checked = true;
                                SizeTaken -= itm.ImageRangeItem.uSize;
                            }
                        }
                    }
                }
            }
            finally
            {
                m_listView.EndUpdate();
            }
            // Refreshes the Delete button state even when no row was checked above, for instance
            // when the list is empty.
            m_listView_ItemChecked( null, null );
        }

        /// <summary>
        /// Collects at most one candidate per volume; a range that spans several volumes can be
        /// chosen for more than one of them, so duplicates are skipped.
        /// </summary>
        public ArrayList GetOldestImageRangeItems(object[] oaVolumes, ArrayList alImageRangeItems)
        {
            ArrayList oldestImages = new ArrayList();

            foreach(VProObj.Volume vol in oaVolumes)
            {
                LvImageRangeItem oldestImage;
                oldestImage = GetOldestImageRangeItemForVolume(vol, alImageRangeItems) ;
                if(oldestImage != null && !oldestImages.Contains(oldestImage))
                    oldestImages.Add(oldestImage);
            }

            return oldestImages;
        }

        /// <summary>
        /// Considers only unchecked ranges that include the volume, matched by ID. When fewer than
        /// two remain it returns null, so the last unchecked range on a volume is never chosen.
        /// Otherwise it returns the range with the earliest RangeEnd, and on a tie the first one
        /// found wins.
        /// </summary>
        public LvImageRangeItem GetOldestImageRangeItemForVolume(VProObj.Volume vol, ArrayList alImageRangeItems)
        {
            ArrayList volumeImages = new ArrayList();

            foreach(LvImageRangeItem img in alImageRangeItems)
            {
                if(!img.Checked)
                {
                    foreach(VProObj.Volume vol2 in img.ImageRangeItem.Volumes)
                    {
                        if (vol2.ID == vol.ID)
                        {
                            volumeImages.Add(img);
                        }
                    }
                }
            }
            if (volumeImages.Count < 2)
            {
                return null;
            }

            LvImageRangeItem oldest = null;
            foreach (LvImageRangeItem i in volumeImages)
            {
                if (oldest == null || i.ImageRangeItem.RangeEnd < oldest.ImageRangeItem.RangeEnd)
                {
                    oldest = i;
                }
            }
            return oldest;
        }

        /// <summary>
        /// A checked list that covers every row triggers an extra delete-all confirmation; if the
        /// user says Yes, the general confirmation is still shown after it.
        /// </summary>
        private bool DeleteTimes()
        {
            if ( m_listView.CheckedItems.Count == 0 )
            {
                AD.Show( this, RM.GetString( "UIM_MSG_YOU_MUST_CHECK_TIME" ), RM.GetString( "TITLE_ERROR" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
            }
            else if ( m_listView.CheckedItems.Count == m_listView.Items.Count &&
                      DialogResult.No == AD.Show( this, RM.GetString( "UIM_MSG_CONFIRM_DELETE_ALL" ), RM.GetString( "UIM_TITLE_REMOVE_SETS" ), 
                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation ) )
            {
                return false;
            }
            else if ( DialogResult.No == AD.Show( this, RM.GetString( "UIM_MSG_CONFIRM_DELETE_TIMES" ), RM.GetString( "UIM_TITLE_REMOVE_SETS" ), 
                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation ) )
            {
                return false;
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Each range is unmounted before it is deleted. If one fails partway through, the
                // ranges already handled stay deleted, and the method returns false.
                foreach( LvImageRangeItem item in m_listView.CheckedItems )
                {
                    item.ImageRangeItem.UnMount();
                    item.ImageRangeItem.Delete();
                }
                // The cursor is reset separately on the success path and in each catch block.
                this.Cursor = Cursors.Default;

                AD.Show( this, RM.GetString( "UIM_MSG_SELECTED_TIMES_DELETED" ), RM.GetString( "UIM_TITLE_REMOVE_SETS" ), MessageBoxButtons.OK, MessageBoxIcon.Information );

            }
            catch( UnauthorizedAccessException er )
            {
                Result ErrorInfo = new Result( "MSG_NO_PERMISSIONS" );
                VProUtils.ShowErrorMessage( Handle, Text, ErrorInfo, er.Message, VProUtils.MessageFlags.Error );
                this.Cursor = Cursors.Default;
                return false;
            }
            catch (Exception er )
            {
                Result ErrorInfo = new Result( "ERR_REMOVING_TIMES" );
                VProUtils.ShowErrorMessage( Handle, Text, ErrorInfo, er.Message, VProUtils.MessageFlags.Error );
                this.Cursor = Cursors.Default;
                return false;
            }

            return true;
        }
        #endregion
    }
}
