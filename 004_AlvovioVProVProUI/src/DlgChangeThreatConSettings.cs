/*
 * Lets the user pick one ThreatCon threshold and apply it to any jobs they tick in a check-box
 * list. On load, the drop list is filled and its first selection runs DisplayLevel. DisplayLevel
 * sets the picture, the description and the caption text that the Paint handler draws over the
 * picture. The job list is then filled from the connection; each row is a JobItem that carries its
 * job object plus the sort keys its helper methods store. OK rewrites the event monitors of each
 * checked job, resubmits it and refreshes the connection's job list, while column clicks swap in a
 * new JobItemComparer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.VPro.VProUI.Properties;

namespace Alvovio.VPro.VProUI
{
    public partial class DlgChangeThreatConSettings : BaseDialog
    {
        private IContainer components;
        private Alvovio.UI.Controls.SymButton okButton;
        private Alvovio.UI.Controls.SymButton cancelButton;
        private Panel panel1;
        private PictureBox levelPictureBox;
        private Label descriptionLabel;
        private Label useThresholdLabel;
        private ComboBox thresholdComboBox;
        private ListView jobsListView;
        private ColumnHeader nameHeader;
        private ColumnHeader driverHeader;
        private ColumnHeader nextRunHeader;
        private ColumnHeader threatConHeader;
        private Label selectBackupJobsLabel;

        /// <summary>
        /// Supplies the job list and volume lookups and receives resubmitted jobs; PopulateJobs and
        /// GetVolume fall back to an empty list or the unknown message when it is null.
        /// </summary>
        private VProConnection m_Connection;

        /// <summary>
        /// Display strings read once from the string table at construction. They serve both as drop
        /// list items and as the values DisplayLevel and ApplyThreatConThreshold compare the
        /// selection against, by string content, so a selection maps to a level only through these
        /// texts.
        /// </summary>
        private string LEVEL_0 = StringTable.GetString("UIM_DROPLIST_LEVEL0");
        private string LEVEL_4 = StringTable.GetString("UIM_DROPLIST_LEVEL4");
        private string LEVEL_3 = StringTable.GetString("UIM_DROPLIST_LEVEL3");
        private string LEVEL_2 = StringTable.GetString("UIM_DROPLIST_LEVEL2");
        /// <summary>
        /// Sort state shared by the constructor and the column click handler; it starts at column 0
        /// ascending, matching the first comparer installed.
        /// </summary>
        private int m_iCurrentSortColumn = 0;
        private bool m_bCurrentSortAscending = true;
        /// <summary>
        /// Caption drawn over the level picture; DisplayLevel writes it and levelPictureBox_Paint
        /// reads it, and it is empty for LEVEL_0 so nothing is drawn.
        /// </summary>
        private string m_sLevelText = string.Empty;

        public DlgChangeThreatConSettings(VProConnection connection)
        {
            InitializeComponent();

            m_Connection = connection;

            // The initial comparer comes from the sort fields; the Paint handler is attached here
            // so the caption is drawn on top of the picture after each repaint.
            this.jobsListView.ListViewItemSorter = new JobItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending);
            levelPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.levelPictureBox_Paint);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void LocalizeText()
        {
            // Refreshes the captions and the four column headers; the drop list items keep the
            // LEVEL_* texts read at construction.
            LoadStrings();
        }

        private void OnThreatSettingFormLoad(object sender, EventArgs e)
        {
            // Handlers show any exception in full through AlertDialog rather than letting it
            // escape the event.
            try
            {
                SetInitialDetails();
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        private void OnThresholdComboBoxIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DisplayLevel();
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Close runs only if ApplyCurrentThreatCon returns; a rethrown error skips it, so
                // the dialog stays open after the alert.
                ApplyCurrentThreatCon();
                Close();
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        private void OnJobsListViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                // OK is enabled only while at least one job is checked; unchecking the last box
                // disables it again.
                okButton.Enabled = this.jobsListView.CheckedItems.Count > 0;
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        private void levelPictureBox_Paint(object sender, PaintEventArgs e)
        {
            // Draws m_sLevelText centered horizontally, starting 60 pixels down in the
            // 80-pixel-high box, so it lands on the lower part of the image. Position and width
            // come from the clip rectangle, so a partial repaint centers within the invalidated
            // strip only.
            Font fontText = new Font(SystemFonts.DefaultFont.FontFamily, 7.0f, FontStyle.Bold);
            Color colorText = System.Drawing.Color.FromArgb(85, 85, 85);
            Brush brushText = new SolidBrush(colorText);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            Rectangle rect;
            Rectangle r = e.ClipRectangle;
            rect = new Rectangle(r.X, 60, e.ClipRectangle.Width, e.ClipRectangle.Height);
            e.Graphics.DrawString(m_sLevelText, fontText, brushText, rect, format);
        }

        private void SetInitialDetails()
        {
            // Order matters here. Setting SelectedIndex inside BindThresholdComboBox raises the
            // index change that runs DisplayLevel. Disabling OK last overrides the state
            // PopulateJobs leaves, so nothing can be applied until a job is checked.
            BindThresholdComboBox();
            PopulateJobs();
            okButton.Enabled = false;
        }

        private void DisplayLevel()
        {
            System.Drawing.Bitmap bmp = null;
            string sText = string.Empty;
            // SelectedItem is one of the LEVEL_* strings; anything not matching 2, 3 or 4, LEVEL_0
            // included, falls to the last branch with the bad-status image and an empty caption.
            string sLevel = thresholdComboBox.SelectedItem as string;

            if (sLevel == LEVEL_2)
            {
                bmp = Alvovio.VPro.VProUI.Properties.Resources.Level2_wTitle;
                sText = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL_2_DESC");
                m_sLevelText = LEVEL_2;
            }
            else if (sLevel == LEVEL_3)
            {
                bmp = Alvovio.VPro.VProUI.Properties.Resources.Level3_wTitle;
                sText = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL_3_DESC");
                m_sLevelText = LEVEL_3;
            }
            else if (sLevel == LEVEL_4)
            {
                bmp = Alvovio.VPro.VProUI.Properties.Resources.Level4_wTitle;
                sText = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL_4_DESC");
                m_sLevelText = LEVEL_4;
            }
            else
            {
                bmp = Alvovio.VPro.VProUI.Properties.Resources.status_bad_128;
                sText = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL0_DESC");
                m_sLevelText = string.Empty;
            }

            levelPictureBox.Image = bmp;
            descriptionLabel.Text = sText;
        }

        private void LoadStrings()
        {
            Text = StringTable.GetString("TITLE_CHANGE_THREATCON");
            useThresholdLabel.Text = StringTable.GetString("UIM_CB_USE_THRESHOLD");
            selectBackupJobsLabel.Text = StringTable.GetString("UIM_CB_USE_BACKUP_JOBS");
            okButton.Text = StringTable.GetString("BUTTON_OK");
            cancelButton.Text = StringTable.GetString("BUTTON_CANCEL");

            // Indices follow the designer's column order: name, drives, next run, ThreatCon.
            this.jobsListView.Columns[0].Text = StringTable.GetString("COL_NAME");
            this.jobsListView.Columns[1].Text = StringTable.GetString("COL_DRIVES");
            this.jobsListView.Columns[2].Text = StringTable.GetString("COL_NEXT_RUN");
            this.jobsListView.Columns[3].Text = StringTable.GetString("COL_THREATCON");
        }

        private void BindThresholdComboBox()
        {
            // Clears the designer's placeholder items first. The list runs LEVEL_0, then 4, 3, 2,
            // so index 0 means no threshold.
            thresholdComboBox.Items.Clear();
            thresholdComboBox.Items.Add(LEVEL_0);
            thresholdComboBox.Items.Add(LEVEL_4);
            thresholdComboBox.Items.Add(LEVEL_3);
            thresholdComboBox.Items.Add(LEVEL_2);
            thresholdComboBox.SelectedIndex = 0;
        }

        private void PopulateJobs()
        {
            jobsListView.Items.Clear();

            if (m_Connection != null)
            {
                VProObj.ImageJob[] arrayJobs = m_Connection.Jobs;

                if (arrayJobs != null)
                {
                    for (int i = 0; i < arrayJobs.Length; i++)
                    {
                        // Only jobs that support incremental images or are full-image jobs are
                        // listed; other jobs are skipped without notice.
                        if (arrayJobs[i].IncrementalSupport || arrayJobs[i].Type == VProSvc.eIMAGE_TYPE.IMAGE_FULL)
                        {
                            // Each helper both returns the cell text and stores a sort value on
                            // the JobItem (Drive, NextRun, Level) for JobItemComparer to use.
                            JobItem ji = new JobItem(arrayJobs[i].DisplayName);
                            ListViewItem.ListViewSubItem lvSubItemVolume = new ListViewItem.ListViewSubItem();
                            lvSubItemVolume.Text = GetVolume((object[])arrayJobs[i].Volumes, ji);
                            ListViewItem.ListViewSubItem lvSubItemNextRun = new ListViewItem.ListViewSubItem();
                            lvSubItemNextRun.Text = GetNextRun(arrayJobs[i], ji);
                            ListViewItem.ListViewSubItem lvSubItemThreatConThreshold = new ListViewItem.ListViewSubItem();
                            lvSubItemThreatConThreshold.Text = GetThreatConThreshold(arrayJobs[i], ji);

                            ji.SubItems.Add(lvSubItemVolume);
                            ji.SubItems.Add(lvSubItemNextRun);
                            ji.SubItems.Add(lvSubItemThreatConThreshold);
                            jobsListView.Items.Add(ji);

                            // The job object stays on the row so ApplyCurrentThreatCon can rewrite
                            // and resubmit it.
                            ji.ImageJob = arrayJobs[i];
                        }
                    }
                }
            }

            jobsListView.Refresh();
            // Any rows enable OK here, but SetInitialDetails turns it off again right after.
            okButton.Enabled = jobsListView.Items.Count > 0;
        }

        private void ApplyCurrentThreatCon()
        {
            ProtectorUtils.OutputDebugInfo("DlgChangeThreatConSettings.ApplyCurrentThreatCon Start");

            try
            {
                // Walks every row and applies the selected level to checked ones only; any error
                // is logged and rethrown so OnOkButtonClick can show it.
                for (int index = 0; index < this.jobsListView.Items.Count; index++)
                {
                    if (this.jobsListView.Items[index].Checked)
                    {
                        JobItem jobItem = (this.jobsListView.Items[index]) as JobItem;
                        // Every row PopulateJobs adds is a JobItem, so the cast yields the stored
                        // job.
                        ApplyThreatConThreshold(jobItem.ImageJob);
                    }
                }

                // The connection's job list is refreshed once, after all checked jobs have been
                // submitted.
                m_Connection.ImageJobsRefresh();
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "DlgChangeThreatConSettings.ApplyCurrentThreatCon Error");
                throw;
            }

            ProtectorUtils.OutputDebugInfo("DlgChangeThreatConSettings.ApplyCurrentThreatCon End");
        }

        private string GetVolume(object[] volumeIds, JobItem ji)
        {
            // Builds two parallel strings: mount points or raw IDs for JobItem.Drive, and display
            // text for the cell. For IDs "a" and "b" where only "a" resolves, Drive is a's mount
            // point plus "; b" and the cell shows a's display text plus "; (b)". A null array or
            // connection gives the unknown message and an empty Drive, while an empty array gives
            // empty text.
            string sVolumeIDs = "";
            string sDisplay = String.Empty;

            int index = 0;
            if (volumeIds != null && m_Connection != null)
            {
                int len = volumeIds.Length;
                foreach (string volId in volumeIds)
                {
                    VProObj.Volume oV = null;
                    // Lookup failures are swallowed so an unresolved ID is shown in parentheses
                    // instead of aborting the row.
                    try
                    {
                        oV = m_Connection.GetVolume(volId);
                    }
                    catch { }

                    if (oV != null)
                    {
                        sVolumeIDs += oV.MountPoint;
                        sDisplay += VProUtils.GetVolumeDisplayText(oV);
                    }
                    else
                    {
                        sVolumeIDs += volId;
                        sDisplay += "(" + volId + ")";
                    }

                    // A separator follows every entry but the last: with len 3, it is added after
                    // indexes 0 and 1 only.
                    if (index + 1 < len)
                    {
                        sVolumeIDs += "; ";
                        sDisplay += "; ";
                    }

                    index++;
                }
            }
            else
            {
                sDisplay = StringTable.GetString("MSG_UNKNOWN");
            }

            ji.Drive = sVolumeIDs;
            return sDisplay;
        }

        private string GetNextRun(VProObj.ImageJob imageJob, JobItem ji)
        {
            // Outcomes in order: a disabled job shows the disabled text, and a job without
            // IImageJob4 shows the off text. Otherwise the not-scheduled text stays unless a next
            // run at or after now is found; then NextRun is stored for sorting and its local date
            // string is shown.
            string result = StringTable.GetString("UIM_NOT_APPLICABLE");
            if (imageJob.Enabled == false)
            {
                return StringTable.GetString("MSG_DISABLED");
            }

            result = StringTable.GetString("IMAGEJOB_NOT_SCHEDULED");

            DateTime nextRun;

            VProObj.IImageJob4 imageJob4 = imageJob as VProObj.IImageJob4;

            if (imageJob4 == null)
            {
                return StringTable.GetString("UIM_OFF");
            }

            try
            {
                if (imageJob4.Task != null)
                {
                    nextRun = imageJob4.NextExpectedBackup;

                    // A past time leaves the not-scheduled text and leaves NextRun unset.
                    if (nextRun >= DateTime.UtcNow)
                    {
                        ji.NextRun = nextRun;
                        DateTimeString dateTimeString = new DateTimeString(nextRun.ToLocalTime());
                        result = dateTimeString.DateString;
                    }
                }
            }
            catch (Exception)
            {
                // Fallback when reading the IImageJob4 schedule throws: the time is worked out
                // from the scheduler tasks directly. The full task counts only when enabled;
                // otherwise its time stays MinValue.
                VProScheduler.Task task = imageJob.Task as VProScheduler.Task;
                if (task != null)
                {
                    bool bEnabled = task.Enabled;
                    DateTime nextFullRun = DateTime.MinValue;
                    if (bEnabled)
                    {
                        nextFullRun = task.NextRunTime;
                    }

                    VProScheduler.Task taskInc = imageJob.IncrementalTask as VProScheduler.Task;
                    if (taskInc != null)
                    {
                        DateTime nextIncrementalRun = taskInc.NextRunTime;
                        // Incremental jobs use the incremental time; other jobs take the earlier
                        // of the two, so a full run at 10:00 and an incremental at 08:00 gives
                        // 08:00.
                        if (imageJob.Type == VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT)
                        {
                            nextRun = nextIncrementalRun;
                        }
                        else
                        {
                            if (bEnabled)
                                nextRun = (nextIncrementalRun < nextFullRun) ? nextIncrementalRun : nextFullRun;
                            else
                                nextRun = nextIncrementalRun;
                        }

                    }
                    else
                    {
                        // There is no Incremental schedule. Use "Full" schedule
                        nextRun = nextFullRun;
                    }

                    // With the full task disabled and no incremental task, nextRun is MinValue and
                    // fails this test, so the text stays not scheduled.
                    if (nextRun >= DateTime.UtcNow)
                    {
                        ji.NextRun = nextRun;
                        DateTimeString dateTimeString = new DateTimeString(nextRun.ToLocalTime());
                        result = dateTimeString.DateString;
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// The level of the job's ThreatCon monitor as the drop list shows it (LEVEL_0 when the job
        /// has none); Level keeps the number for sorting.
        /// </summary>
        private string GetThreatConThreshold(VProObj.ImageJob imageJob, JobItem ji)
        {
            uint uLevel = 0;
            object[] emList = (object[])imageJob.EventMonitors;
            if (emList != null)
            {
                // If several ThreatCon monitors are present, the last one wins; a job with none
                // keeps 0.
                foreach (object em in emList)
                {
                    if (em is EventMonitors.IThreatConMonitor)
                    {
                        uLevel = ((EventMonitors.IThreatConMonitor)em).ThreatConThreshold;
                    }
                }
            }
            ji.Level = (int)uLevel;
            // Only 2, 3 and 4 have labels; a stored 1, for example, displays as LEVEL_0 while
            // Level still sorts it as 1.
            return (uLevel == 4) ? LEVEL_4 : (uLevel == 3) ? LEVEL_3 : (uLevel == 2) ? LEVEL_2 : LEVEL_0;
        }

        private void ApplyThreatConThreshold(VProObj.ImageJob imageJob)
        {
            // Rebuilds the monitor list. Every monitor that is not a ThreatConMonitor is kept,
            // then at most one new ThreatCon monitor is appended, so LEVEL_0 removes the threshold
            // and any other level replaces it.
            ArrayList alList = new ArrayList();
            object[] emList = (object[])imageJob.EventMonitors;
            if (emList != null)
            {
                foreach (object em in emList)
                {
                    if (!(em is EventMonitors.ThreatConMonitor))
                    {
                        alList.Add(em);
                    }
                }
            }

            EventMonitors.IThreatConMonitor emThreatCon = new EventMonitors.ThreatConMonitorClass();
            string sLevel = thresholdComboBox.SelectedItem as string;
            uint uLevel = 0;
            // Maps the selected text back to the number GetThreatConThreshold reads; a text that
            // matches nothing leaves 0.
            if (sLevel == LEVEL_0)
            {
                uLevel = 0;
            }
            else if (sLevel == LEVEL_2)
            {
                uLevel = 2;
            }
            else if (sLevel == LEVEL_3)
            {
                uLevel = 3;
            }
            else if (sLevel == LEVEL_4)
            {
                uLevel = 4;
            }

            if (uLevel > 0) // only add threshold for this level
            {
                emThreatCon.ThreatConThreshold = uLevel;
                alList.Add(emThreatCon);
            }

            // The job object is changed before the lock check, so the new list stays on it even
            // when the job is not resubmitted.
            imageJob.EventMonitors = alList.ToArray();

            // The job is sent to the protector only when IsJobLockedOrManaged returns false.
            // Submit errors are logged, not rethrown, so the remaining checked jobs are still
            // processed.
            if (!VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, imageJob))
            {
                try
                {
                    m_Connection.Protector.AddImageJob(imageJob);
                }
                catch (Exception ex)
                {
                    ProtectorUtils.OutputDebugInfo(ex, "DlgChangeThreatConSettings.ApplyThreatConThreshold Error");
                }
            }
        }

        private void jobsListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            int column = e.Column;
            // Clicking the sorted column flips its direction, while a new column starts ascending;
            // clicking column 2 twice sorts it ascending, then descending.
            if (column == m_iCurrentSortColumn)
            {
                m_bCurrentSortAscending = !m_bCurrentSortAscending;
            }
            else
            {
                m_bCurrentSortAscending = true;
            }

            // Saved before the comparer is built so the next click compares against it; assigning
            // the new comparer below re-sorts the list.
            m_iCurrentSortColumn = column;

            // set the ListViewItemSorter property to a new JobItemComparer object

            this.jobsListView.ListViewItemSorter = new JobItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new Alvovio.UI.Controls.SymButton();
            this.cancelButton = new Alvovio.UI.Controls.SymButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.levelPictureBox = new System.Windows.Forms.PictureBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.useThresholdLabel = new System.Windows.Forms.Label();
            this.thresholdComboBox = new System.Windows.Forms.ComboBox();
            this.jobsListView = new System.Windows.Forms.ListView();
            this.nameHeader = new System.Windows.Forms.ColumnHeader();
            this.driverHeader = new System.Windows.Forms.ColumnHeader();
            this.nextRunHeader = new System.Windows.Forms.ColumnHeader();
            this.threatConHeader = new System.Windows.Forms.ColumnHeader();
            this.selectBackupJobsLabel = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.levelPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.okButton);
            this.BaseButtonBar.Controls.Add(this.cancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 390);
            this.BaseButtonBar.Size = new System.Drawing.Size(544, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.jobsListView);
            this.ContentArea.Controls.Add(this.panel1);
            this.ContentArea.Controls.Add(this.thresholdComboBox);
            this.ContentArea.Controls.Add(this.useThresholdLabel);
            this.ContentArea.Controls.Add(this.selectBackupJobsLabel);
            this.ContentArea.Size = new System.Drawing.Size(544, 390);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            this.okButton.Location = new System.Drawing.Point(385, 10);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 101;
            this.okButton.Text = "*OK";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(466, 10);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 102;
            this.cancelButton.Text = "*Cancel";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.OnCancelButtonClick);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.levelPictureBox);
            this.panel1.Controls.Add(this.descriptionLabel);
            this.panel1.Location = new System.Drawing.Point(9, 55);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(529, 112);
            this.panel1.TabIndex = 101;
            // 
            // levelPictureBox
            // 
            this.levelPictureBox.Location = new System.Drawing.Point(14, 15);
            this.levelPictureBox.Name = "levelPictureBox";
            this.levelPictureBox.Size = new System.Drawing.Size(150, 80);
            this.levelPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.levelPictureBox.TabIndex = 20;
            this.levelPictureBox.TabStop = false;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionLabel.Location = new System.Drawing.Point(168, 15);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(353, 80);
            this.descriptionLabel.TabIndex = 19;
            this.descriptionLabel.Text = "*Knowledge or expectation of attack activity is present, without specific events" +
                " occurring, or malicious code has a moderate risk rating.";
            this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // useThresholdLabel
            // 
            this.useThresholdLabel.AutoSize = true;
            this.useThresholdLabel.Location = new System.Drawing.Point(9, 9);
            this.useThresholdLabel.Name = "useThresholdLabel";
            this.useThresholdLabel.Size = new System.Drawing.Size(301, 13);
            this.useThresholdLabel.TabIndex = 21;
            this.useThresholdLabel.Text = "*&Run backup when Alvovio ThreatCon reaches or exceeds:";
            // 
            // thresholdComboBox
            // 
            this.thresholdComboBox.DisplayMember = "2";
            this.thresholdComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.thresholdComboBox.FormattingEnabled = true;
            this.thresholdComboBox.Items.AddRange(new object[] {
            "*Level 2 - Elevated",
            "*Level 3 - High",
            "*Level 4 - Extreme"});
            this.thresholdComboBox.Location = new System.Drawing.Point(9, 27);
            this.thresholdComboBox.Name = "thresholdComboBox";
            this.thresholdComboBox.Size = new System.Drawing.Size(199, 21);
            this.thresholdComboBox.TabIndex = 22;
            this.thresholdComboBox.SelectedIndexChanged += new System.EventHandler(this.OnThresholdComboBoxIndexChanged);
            // 
            // jobsListView
            // 
            this.jobsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.jobsListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.jobsListView.CheckBoxes = true;
            this.jobsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameHeader,
            this.driverHeader,
            this.nextRunHeader,
            this.threatConHeader});
            this.jobsListView.FullRowSelect = true;
            this.jobsListView.GridLines = true;
            this.jobsListView.HideSelection = false;
            this.jobsListView.Location = new System.Drawing.Point(9, 204);
            this.jobsListView.MultiSelect = false;
            this.jobsListView.Name = "jobsListView";
            this.jobsListView.Size = new System.Drawing.Size(529, 163);
            this.jobsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.jobsListView.TabIndex = 103;
            this.jobsListView.UseCompatibleStateImageBehavior = false;
            this.jobsListView.View = System.Windows.Forms.View.Details;
            this.jobsListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnJobsListViewItemChecked);
            this.jobsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.jobsListView_ColumnClick);
            // 
            // nameHeader
            // 
            this.nameHeader.Text = "*Name";
            this.nameHeader.Width = 150;
            // 
            // driverHeader
            // 
            this.driverHeader.Text = "*Driver";
            this.driverHeader.Width = 131;
            // 
            // nextRunHeader
            // 
            this.nextRunHeader.Text = "*Next Run";
            this.nextRunHeader.Width = 110;
            // 
            // threatConHeader
            // 
            this.threatConHeader.Text = "*ThreatCon";
            this.threatConHeader.Width = 120;
            // 
            // selectBackupJobsLabel
            // 
            this.selectBackupJobsLabel.AutoSize = true;
            this.selectBackupJobsLabel.Location = new System.Drawing.Point(7, 186);
            this.selectBackupJobsLabel.Name = "selectBackupJobsLabel";
            this.selectBackupJobsLabel.Size = new System.Drawing.Size(292, 13);
            this.selectBackupJobsLabel.TabIndex = 105;
            this.selectBackupJobsLabel.Text = "*The following backups will use the chosen ThreatCon level:";
            this.selectBackupJobsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DlgChangeThreatConSettings
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(544, 430);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgChangeThreatConSettings";
            this.Text = "*Change ThreatCon Settings";
            this.Load += new System.EventHandler(this.OnThreatSettingFormLoad);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.levelPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
