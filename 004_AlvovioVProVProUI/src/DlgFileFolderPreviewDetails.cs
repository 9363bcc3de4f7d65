/*
 * Shows a running estimate of which files a backup job would pick up, listing them in a sortable
 * grid. On Load the dialog expands the job's extension groups into its selectors and starts a
 * preview on the job's FileBackup object. A 100 ms timer then pulls results in batches of up to 50
 * until the preview ends, the user stops it or the file cap is hit. StopTimer is the single place
 * that ends a scan: it removes the added extensions, turns the Stop button back into Close and
 * reports why the scan ended. m_bScanning and m_bCancelClose let the one button act as either Stop
 * or Close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.VPro;
using VProAuto;
using VProObj;
using FileBackup;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
    public class DlgFileFolderPreviewDetails : BaseDialog
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Cambridge Account.xls",
            "1 KB",
            "10/1/2005",
            "2:35 PM",
            "My Documents"}, 0);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "Project Proposal.doc",
            "2 MB",
            "9/26/2005",
            "10:15 AM",
            "C:\\Documents and Settings\\JoeUser\\My Documents\\"}, 0);
            this.m_btnClose = new Alvovio.UI.Controls.SymButton();
            this.m_Date = new System.Windows.Forms.ColumnHeader();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.m_Contents = new System.Windows.Forms.ColumnHeader();
            this.m_lblNote = new System.Windows.Forms.Label();
            this.m_listView = new System.Windows.Forms.ListView();
            this.m_Description = new System.Windows.Forms.ColumnHeader();
            this.m_Size = new System.Windows.Forms.ColumnHeader();
            this.m_picAnimated = new System.Windows.Forms.PictureBox();
            this.m_lblStatus = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picAnimated)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_picAnimated);
            this.BaseButtonBar.Controls.Add(this.m_lblStatus);
            this.BaseButtonBar.Controls.Add(this.m_btnClose);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 246);
            this.BaseButtonBar.Size = new System.Drawing.Size(768, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblNote);
            this.ContentArea.Controls.Add(this.m_listView);
            this.ContentArea.Size = new System.Drawing.Size(768, 246);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnClose, true);
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnClose.Location = new System.Drawing.Point(684, 10);
            this.m_btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnClose.TabIndex = 14;
            this.m_btnClose.Text = "*Close";
            this.m_btnClose.UseVisualStyleBackColor = false;
            this.m_btnClose.Click += new System.EventHandler(this.Close_Click);
            // 
            // m_Date
            // 
            this.m_Date.Text = "*Date";
            this.m_Date.Width = 130;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // m_Contents
            // 
            this.m_Contents.Text = "*Folder";
            this.m_Contents.Width = 270;
            // 
            // m_lblNote
            // 
            this.m_lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblNote.Location = new System.Drawing.Point(8, 9);
            this.m_lblNote.Name = "m_lblNote";
            this.m_lblNote.Size = new System.Drawing.Size(752, 24);
            this.m_lblNote.TabIndex = 3;
            this.m_lblNote.Text = "*Note: This represents an estimation of what files and folders would be backed up.";
            this.m_lblNote.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_listView
            // 
            this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_Description,
            this.m_Size,
            this.m_Date,
            this.m_Contents});
            this.m_listView.FullRowSelect = true;
            this.m_listView.GridLines = true;
            this.m_listView.HideSelection = false;
            this.m_listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
            this.m_listView.Location = new System.Drawing.Point(9, 41);
            this.m_listView.MultiSelect = false;
            this.m_listView.Name = "m_listView";
            this.m_listView.Size = new System.Drawing.Size(750, 195);
            this.m_listView.TabIndex = 4;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
            // 
            // m_Description
            // 
            this.m_Description.Text = "*File";
            this.m_Description.Width = 200;
            // 
            // m_Size
            // 
            this.m_Size.Text = "*Size";
            this.m_Size.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Size.Width = 80;
            // 
            // m_picAnimated
            // 
            this.m_picAnimated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_picAnimated.BackColor = System.Drawing.Color.Transparent;
            this.m_picAnimated.Image = ((System.Drawing.Image)(global::Alvovio.VPro.VProUI.Properties.Resources.Processing_ANI));
            this.m_picAnimated.Location = new System.Drawing.Point(528, 10);
            this.m_picAnimated.Name = "m_picAnimated";
            this.m_picAnimated.Size = new System.Drawing.Size(140, 23);
            this.m_picAnimated.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_picAnimated.TabIndex = 16;
            this.m_picAnimated.TabStop = false;
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Label(this.m_lblStatus, true);
            this.m_lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.m_lblStatus.Location = new System.Drawing.Point(16, 14);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(464, 16);
            this.m_lblStatus.TabIndex = 15;
            this.m_lblStatus.Text = "*Status";
            // 
            // DlgFileFolderPreviewDetails
            // 
            this.AcceptButton = this.m_btnClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnClose;
            this.ClientSize = new System.Drawing.Size(768, 286);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 200);
            this.Name = "DlgFileFolderPreviewDetails";
            this.Text = "*Backup Preview Details";
            this.Load += new System.EventHandler(this.FileFolderPreviewDetailsForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderPreviewDetails_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_picAnimated)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.ComponentModel.IContainer components;
        private Alvovio.UI.Controls.SymButton m_btnClose;
        private System.Windows.Forms.PictureBox m_picAnimated;
        private System.Windows.Forms.Label m_lblStatus;
        /// <summary>
        /// Maps each predefined folder's resolved path, lowercased, to its display name.
        /// RestoreFileItem.ShowProperties receives this map.
        /// </summary>
        private System.Collections.Hashtable m_htFolders = null;
        private Label m_lblNote;

        private enum StopStatus { SUCCESS, INTERRUPTED, MAX_REACHED, NOTHING_FOUND };
        /// <summary>
        /// One-shot flag set by the Stop click so that FormClosing cancels the close the button's
        /// DialogResult would start.
        /// </summary>
        private bool m_bCancelClose = false;
        /// <summary>
        /// True only between a successful Preview call and StopTimer or closing; while it is true
        /// the timer polls and the button acts as Stop.
        /// </summary>
        private bool m_bScanning = false;
        private FileBackup.FileBackup m_fb = null;
        /// <summary>
        /// Lazily built cache of extension groups keyed by Id; null until the first lookup.
        /// </summary>
        private Hashtable m_htDeg = null;
        /// <summary>
        /// Cap on listed files; 0 disables the check in timer1_Tick.
        /// </summary>
        private int m_iMaxSearch = 10000;
        private ListView m_listView;
        private ColumnHeader m_Description;
        private ColumnHeader m_Size;
        private ColumnHeader m_Date;
        /// <summary>
        /// Running totals over every file received, shown by UpdateFileStats.
        /// </summary>
        private ulong m_lNumFiles = 0;
        private ulong m_lFileSize = 0;
        private ColumnHeader m_Contents;
        private Timer timer1;
        private VProAuto.IProtectorAuto m_Protector = null;
        private VProObj.ImageJob m_ImageJob = null;

        // Flags for sorting columns
        private bool[] SortAscending;

        /// <summary>
        /// Takes the protector, used to look up extension groups, and the job whose FileBackup is
        /// previewed.
        /// </summary>
        public DlgFileFolderPreviewDetails( VProAuto.IProtectorAuto protector, VProObj.ImageJob ij ) {
            m_Protector = protector;
            m_ImageJob = ij;

            InitializeComponent();

            // First clear out the view
            m_listView.Items.Clear();

            // Set sort directions
            SortAscending = new bool[m_listView.Columns.Count];

            // Set all sort directions to true, i.e., first time sort should be in ascending order
            for( int i = 0; i < m_listView.Columns.Count; i++ ) {
                SortAscending[i] = true;
            }

            // Set timer interval
            timer1.Interval = 100;
            // Folder map keys are lowercased here, so lookups must lowercase the path too.
            m_htFolders = new Hashtable();

            FolderSelection[] settings = UIMainUtils.GetPredefinedFolders();
            string physicalName = null;
            foreach( FolderSelection fs in settings ) {
                physicalName = UIMainUtils.ResolveMacros( fs.FolderName );
                m_htFolders[physicalName.ToLower()] = fs.Name;
            }
        }

        public override void LocalizeText() {
            try {
                this.Text = StringTable.GetString( "TITLE_WINDOW_PREVIEW" );
                this.m_lblNote.Text = StringTable.GetString( "UIM_TITLE_PREVIEW_NOTE_SCANNING" );
                this.m_lblStatus.Text = "";
                this.m_Description.Text = StringTable.GetString( "COL_NAME" );
                this.m_Size.Text = StringTable.GetString( "COL_SIZE" );
                this.m_Date.Text = StringTable.GetString( "COL_EVENTS_DATE" );
                this.m_Contents.Text = StringTable.GetString( "UIM_COL_FOLDER" );
                // The close button starts out labelled Stop because a scan begins on Load;
                // StopTimer relabels it. Any lookup failure is ignored and leaves the designer
                // text.
                this.m_btnClose.Text = StringTable.GetString( "UIM_BUTTON_STOP" );
            } catch { }
        }

        /// <summary>
        /// During a scan this only stops it and keeps the dialog open, so the user can read partial
        /// results; a second click closes.
        /// </summary>
        private void Close_Click(object sender, EventArgs e) {
            if( m_bScanning ) {
                if( m_fb != null ) {
                    m_fb.Cancel();
                }
                m_bCancelClose = true;
                StopTimer( StopStatus.INTERRUPTED );
            } else {
                Close();
            }
        }

        /// <summary>
        /// The comparer uses the column's current direction, and the flag is flipped afterwards.
        /// The first click on a column sorts ascending, the next one descending, and so on, with
        /// each column tracked separately.
        /// </summary>
        private void listView_ColumnClick( object sender, ColumnClickEventArgs e ) {
            // Set the ListViewItemSorter property to a new ListViewItemComparer object.
            this.m_listView.ListViewItemSorter = new RestoreFileItemComparer( e.Column, SortAscending[e.Column] );

            // Invert sort direction every time a column is clicked.
            // Or else all columns will be sorted in the same direction.
            SortAscending[e.Column] = !SortAscending[e.Column];
        }

        /// <summary>
        /// The selectors are taken out, given the extensions of their groups, and added back. This
        /// places the expanded selectors on the backup object before Preview runs. m_bScanning is
        /// set only after Preview returns, so if anything throws the timer finds nothing to poll.
        /// </summary>
        private void RunPreview() {
            try {
                VProObj.IImageJob3 ijAVP = m_ImageJob as VProObj.IImageJob3;
                this.m_fb = ijAVP.FileBackup as FileBackup.FileBackup;

                // Save selectors to restore
                // NOTE: FileBackup does not return extensions so we must copy them manually.
                ArrayList selectors = new ArrayList();
                Array oa = (Array) this.m_fb.GetSelectors();
                foreach( Selector selector in oa ) {
                    Array ids = (Array) selector.GetExtensionGroupIds();
                    if( ids != null ) {
                        DisplayExtensionGroup deg = null;
                        foreach( string id in ids ) {
                            // Unknown ids return null and are skipped, so the selector keeps only
                            // the extensions it already had.
                            deg = LookupDisplayExtensionGroup( id );
                            if( deg != null ) {
                                // Add extensions from extension group
                                string[] exts = deg.Extensions;
                                foreach( string ext in exts ) {
                                    selector.AddExtension( ext );
                                }
                            }
                        }
                    }
                    selectors.Add( selector );
                }

                this.m_fb.ClearSelectors();
                foreach( Selector selector in selectors ) {
                    this.m_fb.AddSelector( selector );
                }
                this.m_fb.Preview();
                this.m_bScanning = true;
            } catch( Exception ex ) {
                StopTimer( StopStatus.INTERRUPTED );
                Result r = new Result( "ERR_BACKUP_PROPERTIES" );
                VProUtils.ShowErrorMessage( this.Handle, this.Text, r, ex.Message, VProUtils.MessageFlags.Error );
            }
        }

        /// <summary>
        /// The first call loads every group from the protector into m_htDeg; later calls only read
        /// the cache. A missing id gives null.
        /// </summary>
        private DisplayExtensionGroup LookupDisplayExtensionGroup( string sId ) {
            DisplayExtensionGroup deg = null;

            if( m_htDeg == null ) {
                m_htDeg = new Hashtable();
                DisplayExtensionGroup[] dega = ProtectorUtils.GetExtensionGroups( this.m_Protector );
                foreach( DisplayExtensionGroup d in dega ) {
                    this.m_htDeg[d.Id] = d;
                }
            }
            deg = (DisplayExtensionGroup) this.m_htDeg[sId];

            return deg;
        }

        /// <summary>
        /// The flag is read and reset here, so only the one close right after a Stop click is
        /// refused.
        /// </summary>
        private void DlgFileFolderPreviewDetails_FormClosing( object sender, FormClosingEventArgs e ) {
            e.Cancel = m_bCancelClose;
            m_bCancelClose = false;

            if( !e.Cancel ) {
                timer1.Stop();
                // Give FileBackup one last chance to cleanup objects and threads
                if( m_bScanning && m_fb != null ) {
                    m_fb.Cancel();
                    try {
                        ClearSelectorExtensions();
                    } catch { }
                    m_bScanning = false;
                }
            }
        }

        /// <summary>
        /// GetPreviewStatus is read before the batch is fetched. A status of 0 together with an
        /// empty batch marks the end, so a batch already fetched is never dropped.
        /// </summary>
        private void timer1_Tick( object sender, EventArgs e ) {
            if( m_bScanning && m_fb != null ) {
                try {
                    int iStatus = m_fb.GetPreviewStatus();
                    uint cgBuff = 50; // Request 50 files at a time
                    Array oa = (Array) m_fb.GetPreviewFiles( cgBuff );
                    foreach( BackedUpFileInfo bufi in oa ) {
                        // Update total stats
                        this.m_lNumFiles++;
                        this.m_lFileSize += bufi.SrcSize;
                        this.UpdateFileStats();

                        // Display file
                        RestoreFileItem rfi = new RestoreFileItem( bufi );
                        rfi.ShowProperties( this.m_htFolders );
                        this.m_listView.Items.Add( rfi );

                        // Check for abort due to maximum files read
                        if( m_iMaxSearch != 0 && this.m_lNumFiles >= (ulong) this.m_iMaxSearch ) {
                            m_fb.Cancel();
                            StopTimer( StopStatus.MAX_REACHED );
                            break;
                        }
                    }

                    // Check for end of files
                    if( iStatus == 0 && oa.Length == 0 ) {
                        // Zero files in total gives NOTHING_FOUND, which shows a warning rather
                        // than the results note.
                        if( this.m_lNumFiles == 0 ) {
                            StopTimer( StopStatus.NOTHING_FOUND );
                        } else {
                            StopTimer( StopStatus.SUCCESS );
                        }
                        return;
                    }
                } catch( Exception ex ) {
                    StopTimer( StopStatus.INTERRUPTED );
                    Result r = new Result( "ERR_BACKUP_PROPERTIES" );
                    VProUtils.ShowErrorMessage( this.Handle, this.Text, r, ex.Message, VProUtils.MessageFlags.Error );
                }
            }
        }

        /// <summary>
        /// Ends the scan. It stops polling, takes out the added extensions, sorts the list by name
        /// in ascending order, and shows a message for the reason. Any exception here is ignored.
        /// </summary>
        /// <summary>
        /// Takes the extensions that the preview added out of the job's selectors again.
        /// </summary>
        private void ClearSelectorExtensions() {
            ArrayList selectors = new ArrayList();
            // Each selector is cleared and added back, mirroring how RunPreview put the extensions
            // on. It runs only while m_bScanning is true, so the extensions are removed once.
            Array oa = (Array) m_fb.GetSelectors();
            foreach( Selector selector in oa ) {
                selector.ClearExtensions();
                selectors.Add( selector );
            }
            m_fb.ClearSelectors();
            foreach( Selector selector in selectors ) {
                m_fb.AddSelector( selector );
            }
        }

        /// <summary>
        /// Clearing m_bScanning before the alert is shown means a later click on the same button
        /// closes the dialog. Column 0 ascending is applied as the final order.
        /// </summary>
        private void StopTimer( StopStatus sStatus ) {
            try {
                this.timer1.Stop();
                this.m_picAnimated.Visible = false;

                // Cleanup backup selectors
                if( m_bScanning ) {
                    ClearSelectorExtensions();
                }
                m_bScanning = false;

                m_btnClose.Text = StringTable.GetString( "BUTTON_CLOSE" );

                // Sort results the first time showing each file
                this.m_listView.BeginUpdate();
                this.m_listView.ListViewItemSorter = new RestoreFileItemComparer( 0, true );
                this.m_listView.EndUpdate();

                // Display result
                switch( sStatus ) {
                    case StopStatus.SUCCESS:
                        this.m_lblNote.Text = StringTable.GetString( "UIM_TITLE_PREVIEW_NOTE_RESULTS" );
                        AlertDialog.Show( this, StringTable.GetString( "UIM_TITLE_NOTE_ESTIMATE_ONLY" ), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information );
                        break;
                    case StopStatus.INTERRUPTED:
                        this.m_lblNote.Text = StringTable.GetString( "UIM_TITLE_PREVIEW_NOTE_PARTIAL_RESULTS" );
                        AlertDialog.Show( this, StringTable.GetString( "UIM_TITLE_NOTE_ESTIMATE_INTERRUPTED" ), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information );
                        break;
                    case StopStatus.MAX_REACHED:
                        this.m_lblNote.Text = StringTable.GetString( "UIM_TITLE_PREVIEW_NOTE_PARTIAL_RESULTS" );
                        AlertDialog.Show( this, StringTable.GetString( "UIM_MSG_MAXIMUM_PREVIEW_REACHED" ), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information );
                        break;
                    case StopStatus.NOTHING_FOUND:
                        this.m_lblNote.Text = StringTable.GetString( "UIM_TITLE_PREVIEW_NOTE_RESULTS" );
                        AlertDialog.Show( this, StringTable.GetString( "UIM_MSG_PREVIEW_FOUND_NOTHING" ), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        break;
                }
            } catch { }
        }

        /// <summary>
        /// Called once per received file, so the label always matches the current totals.
        /// </summary>
        private void UpdateFileStats() {
            m_lblStatus.Text = StringTable.Format(
                "UIM_MSG_SIZE_OF_DATA",
                m_lNumFiles.ToString(),
                UIMainUtils.GetSizeString( m_lFileSize )
            );
        }

        /// <summary>
        /// RunPreview runs before the timer starts, so the first tick already finds the scan in
        /// progress.
        /// </summary>
        private void FileFolderPreviewDetailsForm_Load( object sender, EventArgs e ) {
            RunPreview();
            timer1.Start();
        }
    }
}
