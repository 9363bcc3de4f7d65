/*
 * Lets the user pick the recovery point a restore job reads from, as one page of a wizard. On load
 * it fills the mode combo box with localized entries, then defers UpdateItems with BeginInvoke;
 * UpdateItems groups the images of all volumes on the connection into RestorePointItem entries,
 * sorts them, finds the entry matching the restore job's source, and passes the list to the active
 * control. Each combo entry swaps which UCtrlRecPoint control fills the details panel, and each
 * swap reinitializes that control with the shared list and selected index. Next copies the chosen
 * item's filename into SourceRecoveryPoint.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Collections;

using Alvovio.UI.Forms;
using Alvovio.Resources;

using VProObj;
using Alvovio.Logging;

namespace Alvovio.VPro.VProUI
{
    public class WizPageRestoreSource : RandomAccessOrWizardBasePage
    {
        VProConnection m_Connection;
        VProObj.RestoreJob m_RestoreJob;

        /// <summary>
        /// Set only by Next: the chosen item's filename, or null when nothing usable was selected.
        /// </summary>
        private string m_sourceRecoveryPoint;          
        private IContainer components = null;
        private Panel pnlDetails;
        private BackgroundWorker backgroundWorker;
        private Label m_lblSelect;
        private ComboBox m_cbxSelect;
        /// <summary>
        /// Null until UpdateItems runs, so controls initialized from the constructor or Load
        /// receive a null list.
        /// </summary>
        private ArrayList m_alShowAll;

        #region Method: Dispose
        /// <summary>Clean up any resources being used</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public WizPageRestoreSource( VProConnection vProConn, VProObj.RestoreJob restoreJob )
        {
            // Must run before UpdateSelectedPage, which adds the control to pnlDetails.
            InitializeComponent();
            m_Connection = vProConn;
            m_RestoreJob = restoreJob;

            // Start with the most recent recovery point owned by the restore job...
            //
            m_uctRecentNewest = new UCtrlRecPointRecent( false, m_RestoreJob ); //This user control contains both oldest and most recent functionality
            // At this point m_alShowAll is still null and the selected index is -1; UpdateItems
            // initializes the control again once the list exists.
            UpdateSelectedPage(m_uctRecentNewest);
        }

        /// <summary>
        /// Replaces the designer's placeholder header texts, which are marked with a leading
        /// asterisk.
        /// </summary>
        public override void LocalizeText()
        {
            HeaderTitle       = StringTable.GetString("RECOVER_SOURCE_HDR");  
            HeaderDescription = StringTable.GetString("RECOVERY_SOURCE_HDR_TEXT");
        }

        #region Backup Source Properties
        /// <summary>
        /// Backup Job Properties. This is the path to the selected recovery point.
        /// </summary>
        public virtual string SourceRecoveryPoint
        {
            get { return m_sourceRecoveryPoint; }
        }
        #endregion

        #region Forms Code
        /// <summary>
        /// Activate this page.
        /// </summary>        
        public override void Activate()
        {
        }

        /// <summary>
        ///Handle the Next button. Return True if the current page data are valid and user wants to move forward.
        ///Return False if the Wizard should refuse to move to the next page.
        /// </summary>        
        public override bool Next()
        {
            // Locate the specified recovery point...
            //
            string sPath = null;            
            // The filename comes from whichever control is active, so the result depends on the
            // current combo selection.
            if (currentUCtrl != null)
            {
                RestorePointItem restPoint = currentUCtrl.SelectedItem;
                if (restPoint != null)
                {
                    sPath = restPoint.Filename;
                }
            }
            // An empty filename counts the same as no selection; the field is cleared so an
            // earlier choice is not read after a refusal.
            if (sPath == null || sPath.Equals(String.Empty))
            {
                m_sourceRecoveryPoint = null;
                return false;
            }
            else
            {
                m_sourceRecoveryPoint = sPath;                               
            }

            bool bContinue = true;
            // Only the filename control has an extra check of its own; the other controls move on
            // once a filename exists.
            if (currentUCtrl is UCtrlRecPointFile)
            {                
                bContinue = ((UCtrlRecPointFile)currentUCtrl).Next();
            }

            if (bContinue)
                return true;

            return false;
        }
        #endregion

        /// <summary>
        /// Position in the sorted m_alShowAll of the item matching the restore job's source, or -1
        /// when none matches.
        /// </summary>
        private int m_SelectedRestorePointIndex = -1;

        #region Method: Designer generated
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.m_lblSelect = new System.Windows.Forms.Label();
            this.m_cbxSelect = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // pnlDetails
            // 
            this.pnlDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDetails.Location = new System.Drawing.Point(30, 80);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(459, 197);
            this.pnlDetails.TabIndex = 4;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            // 
            // m_lblSelect
            // 
            this.m_lblSelect.Location = new System.Drawing.Point(34, 29);
            this.m_lblSelect.Name = "m_lblSelect";
            this.m_lblSelect.Size = new System.Drawing.Size(81, 16);
            this.m_lblSelect.TabIndex = 9;
            this.m_lblSelect.Text = "Select:";
            this.m_lblSelect.Click += new System.EventHandler(this.m_lblSelect_Click);
            // 
            // m_cbxSelect
            // 
            this.m_cbxSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxSelect.FormattingEnabled = true;
            this.m_cbxSelect.Items.AddRange(new object[] {
            "Oldest recovery point",
            "Most recent recovery point",
            "Recovery point by date",
            "Recovery point by filename"});
            this.m_cbxSelect.Location = new System.Drawing.Point(121, 25);
            this.m_cbxSelect.Name = "m_cbxSelect";
            this.m_cbxSelect.Size = new System.Drawing.Size(255, 22);
            this.m_cbxSelect.TabIndex = 8;
            this.m_cbxSelect.SelectedIndexChanged += new System.EventHandler(this.m_cbxSelect_SelectedIndexChanged);
            // 
            // WizPageRestoreSource
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblSelect);
            this.Controls.Add(this.m_cbxSelect);
            this.Controls.Add(this.pnlDetails);
            this.HeaderDescription = "*Select the recovery point to be recovered.";
            this.HeaderTitle = "*Source";
            this.Name = "WizPageRestoreSource";
            this.Size = new System.Drawing.Size(520, 316);
            this.Load += new System.EventHandler(this.WizPageArchiveSource_Load);
            this.ResumeLayout(false);

        }
        #endregion

        public delegate void UpdateItemsInvoker();

        /// <summary>
        /// Replaces the designer's four entries with three localized ones, so index 0 is the recent
        /// view, 1 by date and 2 by filename. Setting SelectedIndex raises SelectedIndexChanged,
        /// which shows the recent control.
        /// </summary>
        private void WizPageArchiveSource_Load(object sender, EventArgs e)
        {
            m_cbxSelect.Items.Clear();

            m_cbxSelect.Items.Add(        StringTable.GetString("CBX_SEL_RECPOINT_NEWEST") );
            m_cbxSelect.Items.Add(        StringTable.GetString("CBX_SEL_RECPOINT_DATE")   );
            m_cbxSelect.Items.Add(        StringTable.GetString("CBX_SEL_RECPOINT_FILE")   );
            
            m_cbxSelect.SelectedIndex = 0;


            // Runs the slow list build after Load returns, on the UI thread, so the page can
            // appear first.
            BeginInvoke(new UpdateItemsInvoker(UpdateItems));            
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void UpdateItems()
        {
            // Pumps pending messages so the page paints before the wait cursor and the volume
            // scan.
            System.Windows.Forms.Application.DoEvents();
            this.Cursor = Cursors.WaitCursor;
           
            try
            {                     
                // Passed by ref because BuildLists assigns a new ArrayList.
                BuildLists( ref m_alShowAll );
                                
                if( m_alShowAll.Count > 0 ) {
                    //Restore points, please by default, have newest ones at the beginning of the sorted array
                    m_alShowAll.Sort( new RestorePointItemComparer( 2, false ) );  
                }
                
                // If RestoreJob has Source set then highlight it...
                if( m_alShowAll.Count > 0 && m_RestoreJob != null && m_RestoreJob.Source != null )
                {
                    // First item whose filename equals the source's DisplayFilename wins. The
                    // search runs after the sort, so the index refers to sorted positions.
                    for( int i=0; i < m_alShowAll.Count; i++ )
                    {
                        if( ((RestorePointItem)m_alShowAll[i]).Filename.Equals(m_RestoreJob.Source.DisplayFilename) )
                        {
                            m_SelectedRestorePointIndex = i;
                            break;
                        }
                    }
                }

                // The first entry's text changes to the current-source wording when a match was
                // found, else stays as newest.
                m_cbxSelect.Items.RemoveAt(0);
                if( m_SelectedRestorePointIndex != -1 )
                    m_cbxSelect.Items.Insert( 0, StringTable.GetString("CBX_SEL_RECPOINT_CURRENT"));
                else
                    m_cbxSelect.Items.Insert( 0, StringTable.GetString("CBX_SEL_RECPOINT_NEWEST") );

                m_cbxSelect.SelectedIndex = 0;

                // Hands the built list and index to whichever control is showing, since it was
                // last initialized before the list existed.
                if( currentUCtrl != null )
                    currentUCtrl.InitializePage( m_Connection, m_alShowAll, m_SelectedRestorePointIndex );
            }
            catch { }
            finally
            {
                // Any exception above is swallowed, but the cursor is still restored here.
                this.Cursor = Cursors.Default;
            }
            
        }

        public UCtrlRecPointBase   currentUCtrl;

        public UCtrlRecPointRecent m_uctRecentNewest;
        public UCtrlRecPointDate   m_uctDate;        
        public UCtrlRecPointFile   m_uctFile;

        /// <summary>
        /// Go through recovery points, grouping those that have the same time  
        /// </summary>        
        /// <param name="alShowAll"></param>
        public void BuildLists(ref ArrayList alShowAll)
        {
            // Items group images that share a timestamp and folder path. Example: volumes A and B
            // each hold an image taken at 10:00 in the same folder, giving one item holding both
            // images; a 10:05 image gives a second item.
            try
            {
                alShowAll = new ArrayList();
                
                       
                //Get all the recovery points that we own. The volumes array we get has the recovery points in descending order
                //by Time. (with the most recent ones at the beginning)
                //
                object[] volumes = m_Connection.Volumes;

                
                if (volumes != null)
                {
                    foreach (VProObj.Volume v in volumes )
                    {
                        // Images arrive as an object array and each element is cast to
                        // VProObj.Image in the loop.
                        object[] arrImages = (object[])v.Images;
                        RestorePointItem currItem = null;

                        foreach (VProObj.Image im in arrImages)
                        {
                            currItem = getMatchingTime(im, alShowAll);
                            if (currItem == null)
                            {                                    
                                // Adding the image to RestorePointItem.. it will add the image only if it is not local                               
                                currItem = new RestorePointItem(m_Connection, v, im);
                                alShowAll.Add(currItem);
                            }
                            else
                            {
                                //Add this image to the group
                                currItem.addImage(v, im);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the user sees the volume history error; alShowAll keeps whatever
                // items were added before the exception.
                Result res = new Result(@"ERR_VOLUME_HISTORY");
                VProUtils.ShowErrorMessage(base.Handle, base.Text, res, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Returns the existing item with the same local timestamp and the same path ignoring case,
        /// or null so the caller starts a new item.
        /// </summary>
        private RestorePointItem getMatchingTime(VProObj.Image img, ArrayList alRestorePoints)
        {
            if (img == null || alRestorePoints == null)
                return null;

            string path   = string.Empty;  //The image path
            DateTime tCurr = new DateTime();

            RestorePointItem retVal = null;

            try
            {
                // Both sides are upper-cased, so C:\Backup and c:\backup match. The image
                // timestamp is converted to local time before comparing with the item's Timestamp.
                path = ((VProObj.IFolderLocation)img.Location).Path.ToUpper();
                tCurr = img.Timestamp.ToLocalTime();

                //Look for a Restore Point item with the same timestamp in the list passed
                foreach (RestorePointItem rItem in alRestorePoints)
                {
                    if (tCurr == rItem.Timestamp && path == rItem.Location.ToUpper() )
                    {
                        retVal = rItem;
                        break;
                    }

                } //foreach(RestorePointItem rItem in alRestorePoints)
            }
            catch {}

            return retVal;
        }


        private void m_cbxSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 is by date and 2 is by filename; any other index, including 0 and -1, shows
            // the recent control.
            if (m_cbxSelect.SelectedIndex == 1)
            {
                // Controls are created once and reused, so switching back keeps an earlier
                // instance.
                if( m_uctDate == null )
                    m_uctDate = new UCtrlRecPointDate();

                UpdateSelectedPage(m_uctDate);
            }
            else if (m_cbxSelect.SelectedIndex == 2)
            {
                if( m_uctFile == null )
                    m_uctFile = new UCtrlRecPointFile(m_Connection , m_RestoreJob, null );
                UpdateSelectedPage(m_uctFile);
            }
            else
            {
                if( m_uctRecentNewest == null)
                    m_uctRecentNewest = new UCtrlRecPointRecent( false, m_RestoreJob ); //This user control contains both oldest and most recent functionality
                
                UpdateSelectedPage( m_uctRecentNewest );
            }            
        }


        private void UpdateSelectedPage(UCtrlRecPointBase uctrl)
        {
            // Remove current recovery point page...            
            pnlDetails.Controls.Remove(currentUCtrl);

            // Add new recovery point page...            
            currentUCtrl = uctrl;            
            // Initialized with the current list and index before it is docked and added, so it
            // never appears without data.
            currentUCtrl.InitializePage(m_Connection, m_alShowAll, m_SelectedRestorePointIndex);
            currentUCtrl.Dock = DockStyle.Fill;
            pnlDetails.Controls.Add(currentUCtrl);

            // Lets the new control update the wizard's Next button for its own selection.
            currentUCtrl.UpdateNextButtonState();
            this.ResumeLayout(false);
        }

        private void m_lblSelect_Click(object sender, EventArgs e)
        {

        }       
    }
}
