namespace VPro.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Alvovio.Resources;
    using Alvovio.UI.Forms;
    using Alvovio.VPro.VProConsole;
    using Alvovio.VPro.VProUI;
    using VProAuto;
    using VProObj;
    using VProStandIn;
    using Xunit;
    using static TestUi;

    /// <summary>
    /// The recovery and tools jobs (J12-J27) from their starts in the console's panes and pages,
    /// against the engine stand-in: the trial has ended, so the licence-gated ones stop at the
    /// "activate now?" question (answered No here); the others reach their effect in the state.
    /// </summary>
    public class JobsRestoreToolsTests
    {
        /// <summary>
        /// A connection to the local computer as the console makes it, on a fresh engine state
        /// (the shipped sample: drives C: and D:, no jobs, no events).
        /// </summary>
        private static VProConnection Connect()
        {
            string state = Path.Combine(Path.GetTempPath(), "vpro-jobsB-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(EngineState.SamplePath, state);
            Environment.SetEnvironmentVariable("VPRO_STANDIN_STATE", state);
            VProConnection conn = new VProConnection(null, null);
            conn.ConnectComputer();
            for (int waited = 0; conn.State == VProConnection.ConnectionState.Connecting && waited < 20000; waited += 100)
                Thread.Sleep(100);
            Assert.True(conn.IsConnected);
            return conn;
        }

        /// <summary>
        /// A backup job of C: to D:\My Backups that has run the given number of times.
        /// </summary>
        private static void AddBackedUpJob(VProConnection conn, int runs)
        {
            ImageJob job = new ImageJobClass();
            job.ID = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            job.DisplayName = "Recovery test";
            job.Volumes = new object[] { conn.Volumes[0].ID };
            FolderLocation location = new FolderLocationClass();
            location.Path = @"D:\My Backups";
            job.set_Location(conn.Volumes[0].ID, location);
            conn.Protector.AddImageJob(job);
            for (int i = 0; i < runs; i++)
            {
                if (i > 0)
                    Thread.Sleep(1100);
                conn.Protector.DoImageJob(job.ID, VProSvc.eIMAGE_TYPE.IMAGE_BASE);
            }
            conn.ImageJobsRefresh();
            conn.BackupLocationItemsRefresh();
        }

        private static int EventCount()
        {
            return EngineState.Current.Events.Count;
        }

        private static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                System.Reflection.FieldInfo f = t.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (f != null)
                    return f.GetValue(o);
            }
            return null;
        }

        private static void Invoke(object o, string method)
        {
            o.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(o, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs a job's start on an STA thread. Each form that opens is noted; the answer given for
        /// its type runs (after the form is shown), an alert is noted and answered No (the trial's
        /// "activate now?" too), and any other dialog is closed.
        /// </summary>
        private sealed class Ui
        {
            public readonly List<string> Opened = new List<string>();
            public readonly List<string> Alerts = new List<string>();
            private readonly Dictionary<Type, Action<Form>> answers = new Dictionary<Type, Action<Form>>();
            private readonly HashSet<Form> seen = new HashSet<Form>();
            public DialogResult AlertAnswer = DialogResult.No;

            public void Answer<T>(Action<T> answer) where T : Form
            {
                this.answers[typeof(T)] = delegate (Form f) { answer((T)f); };
            }

            public void Run(Action start)
            {
                Exception error = null;
                Thread thread = new Thread(delegate ()
                {
                    System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer();
                    watcher.Interval = 200;
                    watcher.Tick += delegate { this.Watch(); };
                    watcher.Start();
                    try { start(); }
                    catch (Exception ex) { error = ex; }
                    watcher.Stop();
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        f.Close();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                Assert.True(thread.Join(TimeSpan.FromSeconds(90)), "the job's screens did not close");
                if (error != null)
                    throw new Exception("UI thread failed", error);
            }

            private void Watch()
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !f.TopLevel || "host".Equals(f.Tag) || f.GetType().Name == "DlgConnect" || this.seen.Contains(f))
                        continue;
                    this.seen.Add(f);
                    this.Opened.Add(f.GetType().Name);
                    Form form = f;
                    form.BeginInvoke((MethodInvoker)delegate
                    {
                        Action<Form> answer;
                        if (this.answers.TryGetValue(form.GetType(), out answer))
                        {
                            this.answers.Remove(form.GetType());
                            answer(form);
                        }
                        else if (form is AlertDialog)
                        {
                            this.Alerts.Add(Find<Label>(form, "lblMessage").Text);
                            form.DialogResult = this.AlertAnswer;
                        }
                        else
                        {
                            form.Close();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Lets the message loop run (timers, idle handlers) for the given time.
        /// </summary>
        private static void Pump(int ms)
        {
            using (Form wait = new Form())
            {
                wait.Tag = "host";
                wait.ShowInTaskbar = false;
                wait.StartPosition = FormStartPosition.Manual;
                wait.Location = new System.Drawing.Point(-3000, -3000);
                wait.Size = new System.Drawing.Size(1, 1);
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                t.Interval = ms;
                t.Tick += delegate { t.Stop(); wait.Close(); };
                wait.Shown += delegate { t.Start(); };
                wait.ShowDialog();
                t.Dispose();
            }
        }

        private static Form Host(Control pane)
        {
            Form host = new Form();
            host.Tag = "host";
            host.Size = new System.Drawing.Size(900, 600);
            pane.Dock = DockStyle.Fill;
            host.Controls.Add(pane);
            host.Show();
            return host;
        }

        /// <summary>The Tools pane, hosted and on the connection, as the Tools page shows it.</summary>
        private static PaneTools ToolsPane(VProConnection conn)
        {
            PaneTools pane = new PaneTools();
            Host(pane);
            pane.Connection = conn;
            return pane;
        }

        /// <summary>
        /// The Advanced page as the console hosts it, with its Drives, Jobs and History tabs.
        /// </summary>
        private static PageAdvanced Advanced(VProConnection conn)
        {
            Form host = new Form();
            host.Tag = "host";
            host.Size = new System.Drawing.Size(1000, 700);
            Panel holder = new Panel();
            holder.Dock = DockStyle.Fill;
            host.Controls.Add(holder);
            PageAdvanced page = new PageAdvanced(holder, conn, new ToolStripMenuItem("Tasks"));
            host.Show();
            page.Show();
            Pump(1500);
            return page;
        }

        /// <summary>
        /// The C: row of the Drives tab of a new Advanced page.
        /// </summary>
        private static DriveItem DriveC(VProConnection conn)
        {
            AdvPageDrives drivesPage = (AdvPageDrives)Field(Advanced(conn), "volPage");
            return Find<ListView>(drivesPage, "m_listItems").Items.Cast<DriveItem>().First(i => i.Text.Contains("C:"));
        }

        private static bool AskedToActivate(string alert)
        {
            return alert.Contains(StringTable.GetString("MSG_WOULD_YOU_ACTIVATE_NOW"));
        }

        /// <summary>
        /// J12: Tasks "Recover computer" lists the backed-up point, and Recover now stops at the
        /// licence question: no recovery runs.
        /// </summary>
        [Fact]
        public void RecoverMyComputerStopsAtTheLicenceCheck()
        {
            VProConnection conn = Connect();
            AddBackedUpJob(conn, 1);
            int events = EventCount();
            bool canRecover = false;
            Ui ui = new Ui();
            ui.Answer<DlgRestorePointsDate>(delegate (DlgRestorePointsDate dlg)
            {
                Button recover = Find<Button>(dlg, "m_btnRecoverNow");
                canRecover = recover.Enabled;
                recover.PerformClick();
                dlg.Close();
            });
            ui.Run(delegate
            {
                PaneTasks pane = new PaneTasks();
                Host(pane);
                pane.Connection = conn;
                pane.m_llRecoveryMyComputer_Click(null, null);
            });
            Assert.True(canRecover);
            Assert.True(AskedToActivate(Assert.Single(ui.Alerts)));
            Assert.DoesNotContain("DlgConfirmRestoreComputerDetails", ui.Opened);
            Assert.DoesNotContain("WizardRestoreVolume", ui.Opened);
            Assert.Equal(events, EventCount());
        }

        /// <summary>
        /// J13 and J16: Explore and Properties of the selected point both stop at the licence
        /// question; nothing is mounted.
        /// </summary>
        [Fact]
        public void ExploreAndPropertiesStopAtTheLicenceCheck()
        {
            VProConnection conn = Connect();
            AddBackedUpJob(conn, 1);
            Ui ui = new Ui();
            ui.Run(delegate
            {
                using (DlgRestorePointsDate dlg = new DlgRestorePointsDate(conn))
                {
                    dlg.Tag = "host";
                    dlg.Show();
                    Pump(500);
                    ((ToolStripMenuItem)Field(dlg, "m_ExploreMenuItem")).PerformClick();
                    ((ToolStripMenuItem)Field(dlg, "m_PropertiesMenuItem")).PerformClick();
                    dlg.Close();
                }
            });
            Assert.Equal(2, ui.Alerts.Count(AskedToActivate));
            Assert.DoesNotContain("DlgMountConfirm", ui.Opened);
            Assert.DoesNotContain("DlgRecoveryPointProperties", ui.Opened);
            Assert.Equal(0, Mount.GetNumberOfMountPoints());
        }

        /// <summary>
        /// J12 (Advanced): Drives "Recover drive" and History "Recover drive" stop at the licence
        /// question.
        /// </summary>
        [Fact]
        public void AdvancedRecoverDriveStopsAtTheLicenceCheck()
        {
            VProConnection conn = Connect();
            AddBackedUpJob(conn, 1);
            int events = EventCount();
            int drives = -1;
            Ui ui = new Ui();
            ui.Run(delegate
            {
                PageAdvanced page = Advanced(conn);
                AdvPageDrives drivesPage = (AdvPageDrives)Field(page, "volPage");
                ListView list = Find<ListView>(drivesPage, "m_listItems");
                drives = list.Items.Count;
                list.Items[0].Selected = true;
                drivesPage.OnRecoverDrive(null, null);
            });
            Assert.Equal(2, drives);
            Assert.True(AskedToActivate(Assert.Single(ui.Alerts)));
            Assert.DoesNotContain("WizardRestoreVolume", ui.Opened);
            Assert.Equal(events, EventCount());
        }

        /// <summary>
        /// J12-J20 (Advanced > History): a normal recovery point offers its tasks, enabled, and the
        /// page's top Tasks menu lists them.
        /// </summary>
        [Fact]
        public void HistoryEnablesTheTasksOfAnAvailablePoint()
        {
            VProConnection conn = Connect();
            AddBackedUpJob(conn, 1);
            bool[] enabled = null;
            string[] shown = null;
            Ui ui = new Ui();
            ui.Run(delegate
            {
                PageAdvanced page = Advanced(conn);
                Find<TabControl>(page, "tabControl").SelectedIndex = 2;
                Pump(1000);
                AdvPageHistory history = (AdvPageHistory)Field(page, "imagesPage");
                Find<ListView>(history, "m_listItems").Items[0].Selected = true;
                enabled = history.TaskMenuItems.Select(item => item.Enabled).ToArray();
                ToolStripMenuItem tasks = (ToolStripMenuItem)Field(page, "mnuTasks");
                shown = tasks.DropDownItems.Cast<ToolStripItem>().Where(item => item.Available).Select(item => item.Text).ToArray();
            });
            Assert.Equal(new[] { true, true, true, true, true, true }, enabled);
            Assert.Equal(new[] { "ADV_MENU_RECOVER_DRIVE", "ADV_MENU_RECOVER_FF", "ADV_MENU_EXPLORE", "ADV_MENU_ARCHIVE",
                "ADV_MENU_MANAGE_STORAGE", "ADV_MENU_SAVE_HISTORY_FILE" }.Select(StringTable.GetString), shown);
        }

        /// <summary>
        /// J14: Tasks "Recover files" opens the file recovery screen on the local computer; its
        /// recovery point view lists the backed-up point, and exploring it stops at the licence
        /// question.
        /// </summary>
        [Fact]
        public void RecoverFilesListsThePointAndStopsAtTheLicenceCheck()
        {
            VProConnection conn = Connect();
            AddBackedUpJob(conn, 1);
            int points = 0;
            Ui ui = new Ui();
            ui.Answer<DlgFileFolder>(delegate (DlgFileFolder dlg)
            {
                Pump(500);
                UCtrlSearchRecoveryPoint view = dlg.Controls.Find("m_lvPoints", true).Select(c => c.Parent).OfType<UCtrlSearchRecoveryPoint>().First();
                ListView list = Find<ListView>(view, "m_lvPoints");
                points = list.Items.Count;
                list.Items[0].Selected = true;
                Invoke(view, "m_lvPoints_DoubleClick");
                dlg.Close();
            });
            ui.Run(delegate
            {
                PaneTasks pane = new PaneTasks();
                Host(pane);
                pane.Connection = conn;
                pane.m_llRecoverMyFiles_Click(null, null);
            });
            Assert.Equal(1, points);
            Assert.True(AskedToActivate(Assert.Single(ui.Alerts)));
            Assert.DoesNotContain("DlgMountConfirm", ui.Opened);
        }

        /// <summary>
        /// J15: without the recovery point viewer installed, the Tasks pane hides its link, and
        /// starting it reports that the viewer could not be launched.
        /// </summary>
        [Fact]
        public void ViewContentsReportsAMissingViewer()
        {
            VProConnection conn = Connect();
            bool shown = true;
            Ui ui = new Ui();
            ui.AlertAnswer = DialogResult.OK;
            ui.Run(delegate
            {
                PaneTasks pane = new PaneTasks();
                Host(pane);
                pane.Connection = conn;
                shown = pane.ShouldShowBrowser();
                pane.View_Click(null, null);
            });
            Assert.False(shown);
            Assert.Contains(new Result("ERR_LAUNCH_IMAGE_BROWSER", new object[0]).GetString(), Assert.Single(ui.Alerts));
        }

        /// <summary>
        /// J17 and J18: Tools "Optimize storage" lists the backup location D:\ with its two
        /// recovery points; deleting one and moving the location stop at the licence question.
        /// </summary>
        [Fact]
        public void OptimizeStorageListsThePointsAndStopsAtTheLicenceCheck()
        {
            VProConnection conn = Connect();
            AddBackedUpJob(conn, 2);
            string location = null;
            int points = 0;
            Ui ui = new Ui();
            ui.Answer<DlgBackupLocationContents>(delegate (DlgBackupLocationContents dlg)
            {
                Pump(1000);
                location = ((BackupLocationItem)Find<ComboBox>(dlg, "m_cbBackupLocations").SelectedItem).sDrive;
                ListView list = Find<ListView>(dlg, "m_listView");
                points = list.Items.Count;
                list.Items[0].Selected = true;
                Invoke(dlg, "m_DeleteMenuItem_Click");
                Invoke(dlg, "m_MoveButton_Click");
                dlg.Close();
            });
            ui.Run(delegate
            {
                ToolsPane(conn).m_llOptimizeStorage_Click(null, null);
            });
            Assert.Equal(@"D:\", location);
            Assert.Equal(2, points);
            Assert.Equal(2, ui.Alerts.Count(AskedToActivate));
            Assert.DoesNotContain("DlgConfirmDeleteSet", ui.Opened);
            Assert.DoesNotContain("DlgChangeBackupLocation", ui.Opened);
            Assert.Equal(2, EngineState.Current.Images.Count);
        }

        /// <summary>
        /// The over-quota cleanup opened without a connection (which it allows) lists the
        /// location's recovery points.
        /// </summary>
        [Fact]
        public void OverQuotaCleanupWithoutAConnectionListsThePoints()
        {
            VProConnection conn = Connect();
            AddBackedUpJob(conn, 2);
            BackupLocationItem location = (BackupLocationItem)conn.BackupLocationItems[0];
            int points = 0;
            new Ui().Run(delegate
            {
                using (DlgOverQuotaRemovePoints dlg = new DlgOverQuotaRemovePoints(null, location))
                {
                    dlg.Show();
                    points = Find<ListView>(dlg, "m_listView").Items.Count;
                }
            });
            Assert.Equal(2, points);
        }

        /// <summary>
        /// J19: Tools "Archive" closes its wizard at the licence question.
        /// </summary>
        [Fact]
        public void ArchiveStopsAtTheLicenceCheck()
        {
            VProConnection conn = Connect();
            AddBackedUpJob(conn, 1);
            int events = EventCount();
            Ui ui = new Ui();
            ui.Run(delegate
            {
                ToolsPane(conn).m_llArchive_Clicked(null, null);
            });
            Assert.Contains("WizardArchive", ui.Opened);
            Assert.True(AskedToActivate(Assert.Single(ui.Alerts)));
            Assert.Equal(events, EventCount());
        }

        /// <summary>
        /// J20: Tools "Convert" (shown where the agent offers conversion) opens the conversion
        /// wizard, whose first page offers the virtual disk types.
        /// </summary>
        [Fact]
        public void ConvertOpensTheConversionWizard()
        {
            VProConnection conn = Connect();
            AddBackedUpJob(conn, 1);
            bool offered = false;
            bool vhd = false;
            string title = null;
            Ui ui = new Ui();
            ui.Answer<WizardConvert>(delegate (WizardConvert wizard)
            {
                title = wizard.Text;
                vhd = Find<RadioButton>(wizard, "m_rbVhd").Visible;
                wizard.Close();
            });
            ui.Run(delegate
            {
                PaneTools pane = ToolsPane(conn);
                offered = pane.ShouldShowItem(1);
                pane.m_llConvert_Clicked(null, null);
            });
            Assert.True(offered);
            Assert.Equal(StringTable.GetString("LABEL_ONETIME_CONVERSION_TITLE"), title);
            Assert.True(vhd);
            Assert.Empty(ui.Alerts);
        }

        /// <summary>
        /// J20: VMDK chosen on the conversion wizard's first page makes a VMDK job for the later
        /// pages (the destination's type in the summary).
        /// </summary>
        [Fact]
        public void ConvertWelcomeVmdkMakesAVmdkJob()
        {
            VProConnection conn = Connect();
            AddBackedUpJob(conn, 1);
            string type = null;
            Ui ui = new Ui();
            ui.Answer<WizardConvert>(delegate (WizardConvert wizard)
            {
                Find<Button>(wizard, "btnNext").PerformClick();
                type = wizard.GetWizPage(WizardConvert.PageType.DestinationPage).ToString();
                wizard.Close();
            });
            ui.Run(delegate
            {
                ToolsPane(conn).m_llConvert_Clicked(null, null);
            });
            Assert.Contains(StringTable.GetString("CBX_CONVERT_SEL_VMDK"), type);
        }

        /// <summary>
        /// J20: F2 in the conversion wizard's list of virtual disks, with no disk selected, renames
        /// nothing and the destination page stays.
        /// </summary>
        [Fact]
        public void ConvertDestinationF2WithNoDiskSelectedDoesNothing()
        {
            VProConnection conn = Connect();
            AddBackedUpJob(conn, 1);
            bool shown = false;
            Exception error = null;
            Ui ui = new Ui();
            ui.Answer<WizardConvert>(delegate (WizardConvert wizard)
            {
                Control page = wizard.GetWizPage(WizardConvert.PageType.DestinationPage);
                for (int i = 0; i < 4 && !page.Visible; i++)
                {
                    Find<Button>(wizard, "btnNext").PerformClick();
                    Pump(400);
                }
                shown = page.Visible;
                ListView disks = Find<ListView>(page, "m_lvDestFiles");
                disks.SelectedItems.Clear();
                try
                {
                    typeof(Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(disks, new object[] { new KeyEventArgs(Keys.F2) });
                }
                catch (Exception ex)
                {
                    error = ex.InnerException ?? ex;
                }
                wizard.Close();
            });
            ui.Run(delegate
            {
                ToolsPane(conn).m_llConvert_Clicked(null, null);
            });
            Assert.True(shown);
            Assert.Null(error);
        }

        /// <summary>
        /// Whether the conversion wizard's options page shows the upload location, under the given
        /// UI culture, for each ESX version picked in turn on the first page (index into its
        /// combo: 0 ESX 2.0, 2 ESXi), going back to the first page between them. The source and
        /// destination pages are left out: the destination's host check fails on the stand-in's
        /// expired host, and the source page's Next would show the destination again.
        /// </summary>
        private static List<bool> ConvertOptionsUploadShown(string culture, params int[] esxVersions)
        {
            VProConnection conn = Connect();
            AddBackedUpJob(conn, 1);
            List<bool> shown = new List<bool>();
            Ui ui = new Ui();
            ui.Answer<WizardConvert>(delegate (WizardConvert wizard)
            {
                Control welcome = wizard.GetWizPage(WizardConvert.PageType.WelcomePage);
                Control options = wizard.GetWizPage(WizardConvert.PageType.OptionsPage);
                wizard.ShowPage(WizardConvert.PageType.SourcePage, false);
                wizard.ShowPage(WizardConvert.PageType.DestinationPage, false);
                Find<RadioButton>(welcome, "m_rbEsxServer").Checked = true;
                foreach (int version in esxVersions)
                {
                    for (int i = 0; i < 4 && !welcome.Visible; i++)
                        Find<Button>(wizard, "btnBack").PerformClick();
                    Find<ComboBox>(welcome, "m_cbxEsxVersion").SelectedIndex = version;
                    for (int i = 0; i < 4 && !options.Visible; i++)
                    {
                        Find<Button>(wizard, "btnNext").PerformClick();
                        Pump(400);
                    }
                    shown.Add(options.Visible && Find<TextBox>(options, "tbUploadLocation").Visible);
                }
                wizard.Close();
            });
            ui.Run(delegate
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
                ToolsPane(conn).m_llConvert_Clicked(null, null);
            });
            return shown;
        }

        /// <summary>
        /// J20: the upload location that the options page shows for an ESX 2.0 target is hidden
        /// again once the user goes back and picks ESXi.
        /// </summary>
        [Fact]
        public void ConvertOptionsHideTheUploadLocationWhenTheTargetIsNoLongerEsx2()
        {
            Assert.Equal(new List<bool> { true, false }, ConvertOptionsUploadShown("en-US", 0, 2));
        }

        /// <summary>
        /// J20: under a UI culture other than en-US the options page shows the upload location for
        /// an ESXi target too.
        /// </summary>
        [Fact]
        public void ConvertOptionsShowTheUploadLocationUnderANonEnglishCulture()
        {
            Assert.Equal(new List<bool> { true }, ConvertOptionsUploadShown("de-DE", 2));
        }

        /// <summary>
        /// J21: Tools "Copy hard drive" copies C: to D: through the wizard (after the overwrite
        /// question), and the engine records the copy.
        /// </summary>
        [Fact]
        public void CopyDriveCopiesTheChosenDrive()
        {
            VProConnection conn = Connect();
            int events = EventCount();
            List<string> steps = new List<string>();
            Ui ui = new Ui();
            ui.AlertAnswer = DialogResult.Yes;
            string title = null;
            ui.Answer<WizardCopyVolume>(delegate (WizardCopyVolume wizard)
            {
                title = wizard.Text;
                for (int i = 0; i < 6 && wizard.Visible; i++)
                {
                    Pump(400);
                    ListView volumes = wizard.Controls.Find("lvVolumes", true).Cast<ListView>().FirstOrDefault(v => v.Visible);
                    if (i == 2 && volumes != null)
                        foreach (ListViewItem item in volumes.Items)
                            item.Selected = item.Text.Contains("D:");
                    Button finish = Find<Button>(wizard, "btnFinish");
                    if (finish.Visible && finish.Enabled)
                    {
                        steps.Add("finish");
                        finish.PerformClick();
                        break;
                    }
                    steps.Add("next");
                    Find<Button>(wizard, "btnNext").PerformClick();
                }
                Pump(500);
                if (!wizard.IsDisposed)
                    wizard.Close();
            });
            ui.Run(delegate
            {
                ToolsPane(conn).m_llCopyDrive_Click(null, null);
            });
            Assert.Equal(StringTable.GetString("LABEL_COPYVOLUME_TITLE"), title);
            Assert.Equal("finish", steps.Last());
            Assert.Single(ui.Alerts);
            Assert.Equal(events + 1, EventCount());
            Assert.Contains(@"copied to D:", EngineState.Current.Events.Last().Message);
        }

        /// <summary>
        /// One mouse click on a Tools link ("Copy hard drive") opens its screen once.
        /// </summary>
        [Fact]
        public void OneClickOnAToolsLinkOpensItsScreenOnce()
        {
            VProConnection conn = Connect();
            Ui ui = new Ui();
            ui.Run(delegate
            {
                LinkLabel link = Find<LinkLabel>(ToolsPane(conn), "m_llCopyDrive");
                // The press and release on the link's text, as the window system delivers them.
                System.Reflection.MethodInfo wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                foreach (int msg in new int[] { 0x0201, 0x0202 })
                    wndProc.Invoke(link, new object[] { Message.Create(link.Handle, msg, (IntPtr)(msg == 0x0201 ? 1 : 0), (IntPtr)((8 << 16) | 10)) });
            });
            Assert.Equal(new[] { "WizardCopyVolume" }, ui.Opened);
        }

        /// <summary>
        /// J23: Drives "Customize status" opens the monitoring level of the drive; OK with a new
        /// level stops at the licence question and the level stays.
        /// </summary>
        [Fact]
        public void CustomizeStatusStopsAtTheLicenceCheck()
        {
            VProConnection conn = Connect();
            string volume = conn.Volumes[0].ID;
            Ui ui = new Ui();
            ui.Answer<DlgEditStatusLevel>(delegate (DlgEditStatusLevel dlg)
            {
                Find<RadioButton>(dlg, "m_rbIgnore").Checked = true;
                Find<Button>(dlg, "m_btnOK").PerformClick();
                if (!dlg.IsDisposed)
                    dlg.Close();
            });
            ui.Run(delegate
            {
                PageAdvanced page = Advanced(conn);
                AdvPageDrives drivesPage = (AdvPageDrives)Field(page, "volPage");
                Find<ListView>(drivesPage, "m_listItems").Items[0].Selected = true;
                drivesPage.OnCustomizeStatusSetting(null, null);
            });
            Assert.Contains("DlgEditStatusLevel", ui.Opened);
            Assert.True(AskedToActivate(Assert.Single(ui.Alerts)));
            Assert.Null(EngineState.Current.GetOption("PolicyCheckLevel." + volume, null));
        }

        /// <summary>
        /// J24 and J25: the Advanced sidebar's "Progress and performance" asks the engine's
        /// progress view without an error, and "Event log" lists the engine's events.
        /// </summary>
        [Fact]
        public void AdvancedViewsShowProgressAndTheEventLog()
        {
            VProConnection conn = Connect();
            AddBackedUpJob(conn, 1);
            int listed = -1;
            Ui ui = new Ui();
            ui.Answer<DlgViewEvents>(delegate (DlgViewEvents dlg)
            {
                listed = Find<ListView>(dlg, "m_lvEvents").Items.Count;
                dlg.Close();
            });
            ui.Run(delegate
            {
                PageAdvanced page = Advanced(conn);
                page.OnSelectProgress(null, null);
                page.OnSelectEvent(null, null);
            });
            Assert.Empty(ui.Alerts);
            Assert.Equal(EventCount(), listed);
            Assert.True(listed > 0);
        }

        /// <summary>
        /// J27: Drives "Forget drive" asks first, then the engine forgets the selected drive.
        /// </summary>
        [Fact]
        public void ForgetDriveRemovesTheDrive()
        {
            VProConnection conn = Connect();
            Ui ui = new Ui();
            ui.AlertAnswer = DialogResult.Yes;
            ui.Run(delegate
            {
                PageAdvanced page = Advanced(conn);
                AdvPageDrives drivesPage = (AdvPageDrives)Field(page, "volPage");
                ListView list = Find<ListView>(drivesPage, "m_listItems");
                foreach (ListViewItem item in list.Items)
                    item.Selected = item.Text.Contains("D:");
                drivesPage.OnForget(null, null);
            });
            Assert.Single(ui.Alerts);
            Assert.Equal(new[] { @"C:\" }, EngineState.Current.Volumes.Select(v => v.MountPoint).ToArray());
        }

        /// <summary>
        /// Drives shows a job's next run when its full schedule is off and its incremental one is
        /// on (as Easy setup makes it).
        /// </summary>
        [Fact]
        public void DrivesShowsTheNextIncrementalRun()
        {
            VProConnection conn = Connect();
            AddBackedUpJob(conn, 0);
            ImageJob job = (ImageJob)((object[])conn.Protector.ImageJobs)[0];
            job.Task = new VProScheduler.TaskClass();
            job.Task.Enabled = false;
            job.IncrementalTask = new VProScheduler.TaskClass();
            job.IncrementalTask.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_WEEKLY;
            conn.Protector.AddImageJob(job);
            conn.ImageJobsRefresh();
            string next = null;
            new Ui().Run(delegate
            {
                next = DriveC(conn).NextBackup;
            });
            Assert.Equal(new DateTimeString(job.IncrementalTask.NextRunTime.ToLocalTime()).DateString, next);
        }

        /// <summary>
        /// Drives asks the job for its next run again once the run it showed before has passed.
        /// </summary>
        [Fact]
        public void DrivesShowsTheNextRunAfterTheShownOneHasPassed()
        {
            VProConnection conn = Connect();
            AddBackedUpJob(conn, 0);
            ImageJob job = (ImageJob)((object[])conn.Protector.ImageJobs)[0];
            job.Task = new VProScheduler.TaskClass();
            job.Task.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_WEEKLY;
            conn.Protector.AddImageJob(job);
            conn.ImageJobsRefresh();
            string next = null;
            new Ui().Run(delegate
            {
                DriveItem drive = DriveC(conn);
                drive.NextBackupDate = DateTime.UtcNow.AddHours(-1);
                next = drive.NextBackup;
            });
            Assert.Equal(new DateTimeString(job.Task.NextRunTime.ToLocalTime()).DateString, next);
        }

        /// <summary>
        /// The data store browser of a host (the conversion's destination) reports the host
        /// failing on a refresh after it had connected. Its worker's steps run in turn here, as
        /// a worker's completion reaches only the first screen thread under Mono.
        /// </summary>
        [Fact]
        public void EsxBrowserReportsAHostLostOnRefresh()
        {
            Connect();
            EsxSupport.EsxDataStoreClass store = new EsxSupport.EsxDataStoreClass();
            store.HostName = "esx1";
            store.Name = "datastore1";
            EngineState.Current.Records.Add(store);
            Ui ui = new Ui();
            ui.Run(delegate
            {
                using (Alvovio.VPro.VProUI.ESX.BrowseEsxDataStoreDlg dlg = new Alvovio.VPro.VProUI.ESX.BrowseEsxDataStoreDlg())
                {
                    dlg.Server = "esx1";
                    System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                    System.Reflection.MethodInfo work = dlg.GetType().GetMethod("_backgroundWorker_DoWork", flags);
                    System.Reflection.MethodInfo completed = dlg.GetType().GetMethod("_backgroundWorker_RunWorkerCompleted", flags);
                    work.Invoke(dlg, new object[] { null, null });
                    completed.Invoke(dlg, new object[] { null, new System.ComponentModel.RunWorkerCompletedEventArgs(null, null, false) });
                    EngineState.Current.Records.Remove(store);
                    Exception error = null;
                    try { work.Invoke(dlg, new object[] { null, null }); }
                    catch (System.Reflection.TargetInvocationException ex) { error = ex.InnerException; }
                    completed.Invoke(dlg, new object[] { null, new System.ComponentModel.RunWorkerCompletedEventArgs(null, error, false) });
                }
            });
            Assert.Single(ui.Alerts);
            Assert.Contains("esx1", ui.Alerts[0]);
        }

        /// <summary>
        /// Runs the console's main window until it is connected to the local computer and the
        /// start-up dialogs (the trial's licence prompt) are closed, then the menu commands; the
        /// answers noted before the commands are dropped.
        /// </summary>
        private static void RunConsole(Ui ui, Action<MainForm, VProConnection> commands)
        {
            bool ran = false;
            ui.Run(delegate
            {
                // A console window of another test is gone: the splash screen must not bring it to
                // the front (before and after this one).
                Alvovio.UI.Forms.SplashScreen.Owner = null;
                MainForm form = new MainForm();
                form.Tag = "host";
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 300;
                DateTime deadline = DateTime.Now.AddSeconds(60);
                DateTime quiet = DateTime.MaxValue;
                timer.Tick += delegate
                {
                    VProConnection conn = (VProConnection)Field(form, "m_curVProConn");
                    bool others = Application.OpenForms.Cast<Form>().Any(f => f != form && f.TopLevel && f.Visible);
                    if (conn == null || !conn.IsConnected || others)
                        quiet = DateTime.MaxValue;
                    else if (quiet == DateTime.MaxValue)
                        quiet = DateTime.Now.AddSeconds(2);
                    if (DateTime.Now > quiet || DateTime.Now > deadline)
                    {
                        timer.Stop();
                        form.BeginInvoke((MethodInvoker)delegate
                        {
                            if (DateTime.Now <= deadline)
                            {
                                ui.Opened.Clear();
                                ui.Alerts.Clear();
                                commands(form, conn);
                                ran = true;
                            }
                            form.Close();
                        });
                    }
                };
                timer.Start();
                Application.Run(form);
                Alvovio.UI.Forms.SplashScreen.Owner = null;
            });
            Assert.True(ran, "the console did not connect");
        }

        /// <summary>
        /// J22 (and the View menu's J24/J25): Options, Progress and Event log from the console's
        /// menus stop at the licence question.
        /// </summary>
        [Fact]
        public void OptionsAndViewMenusStopAtTheLicenceCheck()
        {
            Environment.SetEnvironmentVariable("VPRO_STANDIN_STATE", Path.Combine(Path.GetTempPath(), "vpro-jobsB-" + Guid.NewGuid().ToString("N") + ".xml"));
            Ui ui = new Ui();
            RunConsole(ui, delegate (MainForm form, VProConnection conn)
            {
                Invoke(form, "optionsToolStripMenuItem_Click");
                Invoke(form, "miEventLog_Click");
                Invoke(form, "progressandPerformanceToolStripMenuItem_Click");
            });
            Assert.Equal(3, ui.Alerts.Count(AskedToActivate));
            Assert.DoesNotContain("RADOptions", ui.Opened);
            Assert.DoesNotContain("DlgViewEvents", ui.Opened);
        }

        /// <summary>
        /// J22: Options' tray page keeps the icon and message settings it read when the tray
        /// option that follows them cannot be read.
        /// </summary>
        [Fact]
        public void TrayPageKeepsItsSettingsWhenTheTrayOptionCannotBeRead()
        {
            VProConnection conn = Connect();
            ((IProtectorAuto2)conn.Protector).TrayVisibility = false;
            ((IProtectorAuto2)conn.Protector).FilterMessages = 1;
            EngineState.Current.SetOption("TrayOption1", "unreadable");
            RunOnUiThread(delegate ()
            {
                using (Form host = new Form())
                {
                    RADPageOptionsTray page = new RADPageOptionsTray(conn);
                    host.Controls.Add(page);
                    host.Show();
                    Assert.Equal(new[] { false, false, true, false }, new[] { "m_chkBoxTrayVisibility", "m_chkBoxShowStatusMessages", "m_chkBoxShowErrorMessages", "m_chkBoxTrayOptions" }
                        .Select(name => Find<CheckBox>(page, name).Checked).ToArray());
                    host.Close();
                }
            });
        }

        /// <summary>
        /// J26 and J27: Cancel asks first and cancels without an error; Rescan disks rescans.
        /// </summary>
        [Fact]
        public void CancelAndRescanRunFromTheMenus()
        {
            Environment.SetEnvironmentVariable("VPRO_STANDIN_STATE", Path.Combine(Path.GetTempPath(), "vpro-jobsB-" + Guid.NewGuid().ToString("N") + ".xml"));
            int rescans = -1;
            Ui ui = new Ui();
            ui.AlertAnswer = DialogResult.Yes;
            RunConsole(ui, delegate (MainForm form, VProConnection conn)
            {
                int before = conn.NumberOfRescanDisks;
                Invoke(form, "rescanDisksToolStripMenuItem_Click");
                rescans = conn.NumberOfRescanDisks - before;
                Invoke(form, "miCancelToolStripMenuItem_Click");
            });
            Assert.Equal(1, rescans);
            Assert.Equal(StringTable.GetString("QUES_CANCEL"), Assert.Single(ui.Alerts));
        }

        /// <summary>
        /// The backup drive of a folder on a lettered drive is its root, also under Mono where
        /// "X:\..." has no root of its own (the storage manager lists locations by it).
        /// </summary>
        [Fact]
        public void BackupDriveOfALetteredFolderIsItsRoot()
        {
            VProConnection conn = Connect();
            Assert.Equal(@"D:\", UIMainUtils.GetBackupDrive(conn, @"D:\My Backups"));
        }
    }
}
