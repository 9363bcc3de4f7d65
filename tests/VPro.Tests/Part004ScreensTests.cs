namespace VPro.Tests
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Alvovio.VPro.VProUI;
    using VProAuto;
    using VProObj;
    using Xunit;
    using static TestUi;

    /// <summary>
    /// The 004 screens that the jobs open, against the engine stand-in: the screen entry point's
    /// errors, the event log's type filter and the recovery point picker's selection.
    /// </summary>
    public class Part004ScreensTests
    {
        /// <summary>
        /// A connected connection to a fresh engine state of its own (the shipped sample: two
        /// drives, no jobs, no events).
        /// </summary>
        private static VProConnection Connect()
        {
            Environment.SetEnvironmentVariable("VPRO_STANDIN_STATE",
                Path.Combine(Path.GetTempPath(), "vpro-screens-" + Guid.NewGuid().ToString("N") + ".xml"));
            VProConnection conn = VproUIDialog.Connect(new ProtectorAutoClass());
            Assert.NotNull(conn);
            return conn;
        }

        /// <summary>
        /// A screen that works on one drive is refused without a drive, exploring a recovery point
        /// without its file, before any connection is tried.
        /// </summary>
        [Fact]
        public void ShowDialogRefusesAMissingDriveOrImageFile()
        {
            IVproUI ui = new VproUIDialog();
            Assert.Equal(StatusMessage.ERR_DRIVE_REQUIRED, ui.ShowDialog(FormType.DriveBackUpDlg, null, null, null));
            Assert.Equal(StatusMessage.ERR_DRIVE_REQUIRED, ui.ShowDialog(FormType.MoveBackUpLocationDlg, null, "", null));
            Assert.Equal(StatusMessage.ERR_IMAGEFILE_REQUIRED, ui.ShowDialog(FormType.ExploreRestorePointsDlg, null, "C:", null));
            Assert.Equal(StatusMessage.ERR_FORMTYPE_REQUIRED, ui.ShowDialog((FormType)99, null, "C:", null));
        }

        /// <summary>
        /// The event log lists the agent's records; unticking Errors leaves only the others.
        /// </summary>
        [Fact]
        public void EventLogFilterHidesTheUntickedType()
        {
            VProConnection conn = Connect();
            conn.Protector.Notify(VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR, VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_HIGH, 0, "error event", "screens test");
            conn.Protector.Notify(VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_WARNING, VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_MEDIUM, 0, "warning event", "screens test");
            conn.Protector.Notify(VProSvc.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO, VProSvc.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITY_LOW, 0, "info event", "screens test");

            RunOnUiThread(delegate ()
            {
                using (DlgViewEvents dlg = new DlgViewEvents(conn.Protector))
                {
                    dlg.Show();
                    ListView list = Find<ListView>(dlg, "m_lvEvents");
                    Assert.Equal(3, list.Items.Count);

                    Find<CheckBox>(dlg, "m_cbErrors").Checked = false;

                    Assert.Equal(2, list.Items.Count);
                    foreach (EventItem item in list.Items)
                        Assert.NotEqual(eEVENTLOG_TYPE.ERROR, item.EntryType);
                    dlg.Close();
                }
            });
        }

        /// <summary>
        /// The event details pane shows an event that was handed to it before it was shown.
        /// </summary>
        [Fact]
        public void EventDetailsShowAnEventSetBeforeThePaneIsShown()
        {
            RunOnUiThread(delegate ()
            {
                using (Form host = new Form())
                {
                    UCtrlEvtPropPage page = new UCtrlEvtPropPage();
                    page.Event = new EventItem(new EventLogRecordClass { Type = eEVENTLOG_TYPE.WARNING, Message = "details test", Source = "screens test", TimeGenerated = DateTime.UtcNow });
                    host.Controls.Add(page);
                    host.Show();
                    Assert.Equal("details test", Find<TextBox>(page, "m_tbDescription").Text);
                    Assert.Equal("screens test", Find<Label>(page, "m_labelSourceValue").Text);
                    host.Close();
                }
            });
        }

        /// <summary>
        /// The daily schedule shows the last backup of the day: from 08:00, three backups an hour
        /// apart run at 08:00, 09:00 and 10:00.
        /// </summary>
        [Fact]
        public void DailyScheduleShowsTheLastOfThreeHourlyBackups()
        {
            RunOnUiThread(delegate ()
            {
                using (Form host = new Form())
                {
                    UCtrlDailyBackupSchedule schedule = new UCtrlDailyBackupSchedule();
                    host.Controls.Add(schedule);
                    host.Show();
                    schedule.StartTime = DateTime.Today.AddHours(8);
                    Find<ComboBox>(schedule, "comboBox").SelectedIndex = 3; // 1 hour
                    Find<NumericUpDown>(schedule, "numberBackupsPerDayPicker").Value = 3;
                    Assert.Equal(DateTime.Today.AddHours(10), schedule.LastBackupTime);
                    Assert.Contains(DateTime.Today.AddHours(10).ToShortTimeString(), Find<Label>(schedule, "lastBackupOfDayLabel").Text);
                    host.Close();
                }
            });
        }

        /// <summary>
        /// Recover My Computer's picker selects the newest recovery point, reports the selection
        /// and lets the recovery go on with it.
        /// </summary>
        [Fact]
        public void RecoveryPointPickerSelectsTheNewestPoint()
        {
            VProConnection conn = Connect();
            ImageJob job = new ImageJobClass();
            job.ID = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            job.DisplayName = "Screens test";
            job.Volumes = new object[] { conn.Volumes[0].ID };
            conn.Protector.AddImageJob(job);
            conn.Protector.DoImageJob(job.ID, VProSvc.eIMAGE_TYPE.IMAGE_BASE);
            Thread.Sleep(1100);
            conn.Protector.DoImageJob(job.ID, VProSvc.eIMAGE_TYPE.IMAGE_BASE);

            RunOnUiThread(delegate ()
            {
                using (Form host = new Form())
                {
                    UCtrlRecPointSelection picker = new UCtrlRecPointSelection();
                    bool selected = false;
                    picker.RecoveryPointSelectionChanged += delegate (bool isSelected) { selected = isSelected; };
                    host.Controls.Add(picker);
                    host.Show();
                    picker.Connection = conn;

                    Assert.Equal(UCtrlRecPointSelection.SelectionType.HIST_PT, picker.CurrentType);
                    Assert.True(selected);
                    RestorePointItem point = picker.SelectedRestorePointItem;
                    Assert.NotNull(point);
                    Assert.Equal(conn.Volumes[0].ID, ((ImageRestorePoint)point.alImageRestorePoints[0]).Volume.ID);
                    foreach (RestorePointItem other in UCtrlRecPointSelection.BuildRecoveryPoints(conn))
                        Assert.True(point.Timestamp >= other.Timestamp);
                    Assert.True(picker.Next());
                    host.Close();
                }
            });
        }
    }
}
