namespace VPro.Tests
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Alvovio.Resources;
    using Alvovio.UI.Forms;
    using Alvovio.UI.Wizards;
    using Alvovio.VPro.VProConsole;
    using Alvovio.VPro.VProUI;
    using Alvovio.VPro.VProUI.WizardCreate;
    using VProAuto;
    using VProObj;
    using VProStandIn;
    using Xunit;

    /// <summary>
    /// The backup jobs (J1-J11): run and manage backups, define, edit, schedule, offsite, run with
    /// options, enable/disable, remove, one-time backup, Easy Setup and missed backups, each from
    /// the screen its start opens, against the engine stand-in. The stand-in has no licence and an
    /// ended trial, so a job gated by the licence check stops at its "activate now?" question.
    /// </summary>
    public class JobsBackupTests
    {
        private const int TICK_MS = 200;
        private const int MAX_TICKS = 200;

        /// <summary>
        /// A connection to a fresh engine state of its own (read from the shipped sample: two
        /// drives, no jobs, no points, no events).
        /// </summary>
        private static VProConnection Connect()
        {
            Environment.SetEnvironmentVariable("VPRO_STANDIN_STATE",
                Path.Combine(Path.GetTempPath(), "vpro-jobs-" + Guid.NewGuid().ToString("N") + ".xml"));
            VProConnection conn = VproUIDialog.Connect(new ProtectorAutoClass());
            Assert.NotNull(conn);
            return conn;
        }

        /// <summary>
        /// A daily schedule that started two days ago, so the engine reports its runs as missed.
        /// </summary>
        private static VProScheduler.Task MissedDaily()
        {
            VProScheduler.Task daily = new VProScheduler.TaskClass();
            daily.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_DAILY;
            daily.StartDateTime = DateTime.UtcNow.AddDays(-2);
            return daily;
        }

        /// <summary>
        /// Adds a backup of drive C: to D:\My Backups, as the engine keeps it, and has the
        /// connection list it.
        /// </summary>
        private static ImageJob AddJob(VProConnection conn, string name, VProScheduler.Task task)
        {
            ImageJob job = new ImageJobClass();
            job.ID = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            job.DisplayName = name;
            job.Volumes = new object[] { conn.Volumes[0].ID };
            FolderLocation location = new FolderLocationClass();
            location.Path = @"D:\My Backups";
            job.set_Location(conn.Volumes[0].ID, location);
            job.Task = task;
            conn.Protector.AddImageJob(job);
            // The connection's watcher may start waiting only after this change; read the jobs
            // as the screens' Refresh does.
            conn.ImageJobsRefresh();
            Assert.Contains(conn.Jobs, j => j.ID == job.ID);
            return job;
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// The forms open on this (the test's UI) thread.
        /// </summary>
        private static List<Form> OpenForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
                if (!f.IsDisposed && !f.InvokeRequired)
                    forms.Add(f);
            return forms;
        }

        private static T OpenForm<T>() where T : Form
        {
            return (T)OpenForms().Find(f => f is T);
        }

        /// <summary>
        /// Clicks a button or a menu/tool item from the message loop (as a user's click arrives),
        /// so a dialog it opens runs its own loop while the test's timer goes on ticking.
        /// </summary>
        private static void Click(Form form, object item)
        {
            form.BeginInvoke((MethodInvoker)delegate
            {
                if (item is ToolStripItem)
                    ((ToolStripItem)item).PerformClick();
                else
                    ((IButtonControl)item).PerformClick();
            });
        }

        private static void ClickButton(Form form, string name)
        {
            Click(form, form.Controls.Find(name, true)[0]);
        }

        /// <summary>
        /// Shows the screen modally on an STA thread; each timer tick calls step with the tick
        /// number until it returns true, then every form still open is closed. A screen that
        /// waits longer than MAX_TICKS fails the test.
        /// </summary>
        private static void Run(Func<Form> create, Func<Form, int, bool> step)
        {
            Exception error = null;
            string timedOut = null;
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    Form screen = create();
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                    timer.Interval = TICK_MS;
                    int tick = 0;
                    bool done = false;
                    timer.Tick += delegate
                    {
                        tick++;
                        if (!done)
                        {
                            try
                            {
                                done = step(screen, tick);
                            }
                            catch (Exception ex)
                            {
                                error = error ?? ex;
                                done = true;
                            }
                            if (!done && tick > MAX_TICKS)
                            {
                                timedOut = string.Join(", ", OpenForms().ConvertAll(f => f.GetType().Name + " '" + f.Text + "'").ToArray());
                                done = true;
                            }
                        }
                        if (done)
                        {
                            foreach (Form f in OpenForms())
                                f.Close();
                        }
                    };
                    timer.Start();
                    screen.ShowDialog();
                    timer.Stop();
                }
                catch (Exception ex)
                {
                    error = error ?? ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(90)), "the screen did not finish");
            if (error != null)
                throw new Exception("UI thread failed", error);
            Assert.True(timedOut == null, "the screen never reached the expected step; open: " + timedOut);
        }

        /// <summary>
        /// Answers the licence check's "activate now?" question when it shows; true once answered.
        /// </summary>
        private static bool AnswerActivateNow(string button, List<string> asked)
        {
            AlertDialog alert = OpenForm<AlertDialog>();
            if (alert == null)
                return false;
            asked.Add(alert.Controls.Find("lblMessage", true)[0].Text);
            if (alert.Controls.Find(button, true).Length == 0)
                throw new Exception("unexpected message: " + asked[asked.Count - 1]);
            ClickButton(alert, button);
            return true;
        }

        private static void AssertAskedToActivate(List<string> asked)
        {
            Assert.Single(asked);
            Assert.Contains(StringTable.GetString("MSG_WOULD_YOU_ACTIVATE_NOW"), asked[0]);
        }

        /// <summary>
        /// Clicks Tasks>Back Up My Computer Now (the console's PaneTasks link) and, once Backup My
        /// Computer Now is open, calls step with it each tick until step returns true.
        /// </summary>
        private static void RunBackupNowFromTasks(VProConnection conn, Func<DlgBackupMyComputerNow, bool> step)
        {
            PaneTasks pane = null;
            bool clicked = false;
            Run(delegate
                {
                    Form host = new Form();
                    pane = new PaneTasks();
                    host.Controls.Add(pane);
                    pane.Connection = conn;
                    return host;
                },
                delegate (Form host, int tick)
                {
                    if (!clicked)
                    {
                        host.BeginInvoke((MethodInvoker)delegate { pane.m_llBackupMyComputerNow_Click(null, null); });
                        clicked = true;
                        return false;
                    }
                    DlgBackupMyComputerNow dlg = OpenForm<DlgBackupMyComputerNow>();
                    return dlg != null && step(dlg);
                });
        }

        /// <summary>
        /// Opens Backup My Computer Now from Tasks with its one backup selected, clicks the item
        /// and answers the licence question with No.
        /// </summary>
        private static List<string> ClickGatedItemOfBackupNow(VProConnection conn, string item)
        {
            List<string> asked = new List<string>();
            int stage = 0;
            RunBackupNowFromTasks(conn, delegate (DlgBackupMyComputerNow dlg)
                {
                    if (stage == 0)
                    {
                        ListView list = Field<ListView>(dlg, "m_JobsListView");
                        Assert.Equal(1, list.Items.Count);
                        list.Items[0].Selected = true;
                        stage = 1;
                    }
                    else if (stage == 1)
                    {
                        ToolStripItem action = Field<ToolStripItem>(dlg, item);
                        Assert.True(action.Enabled, item + " is disabled");
                        Click(dlg, action);
                        stage = 2;
                    }
                    else if (stage == 2 && AnswerActivateNow("btnNo", asked))
                    {
                        stage = 3;
                    }
                    else if (stage == 3 && OpenForms().Count == 2)
                    {
                        return true;
                    }
                    return false;
                });
            return asked;
        }

        /// <summary>
        /// J1 run now, J2 add, J3 modify protection, J4 edit schedule, J5 modify offsite, J6 run
        /// with options and J8 remove, from Backup My Computer Now opened by Tasks: each asks to activate the
        /// expired product and, answered No, leaves the engine's jobs, points and log as they were.
        /// </summary>
        [Theory]
        [InlineData("m_tsbBackupNowButton")]
        [InlineData("m_tsbCreateNewBackupButton")]
        [InlineData("m_tsbEditSettingsButton")]
        [InlineData("m_tsbEditScheduleButton")]
        [InlineData("m_tsbEditOffsiteButton")]
        [InlineData("m_RunWithOptionsMenuItem")]
        [InlineData("m_tsbRemoveBackupButton")]
        public void BackupNowActionStopsAtTheLicenceCheck(string item)
        {
            VProConnection conn = Connect();
            ImageJob job = AddJob(conn, "Drive C", null);

            List<string> asked = ClickGatedItemOfBackupNow(conn, item);

            AssertAskedToActivate(asked);
            EngineState state = EngineState.Current;
            Assert.Single(state.ImageJobs);
            Assert.Equal(job.ID, state.ImageJobs[0].ID);
            Assert.Equal("Drive C", state.ImageJobs[0].DisplayName);
            Assert.Null(state.ImageJobs[0].Task);
            Assert.Empty(state.Images);
            Assert.Empty(state.Events);
        }

        /// <summary>
        /// J1 (from Tasks): answering Yes opens the licence wizard; the install fails, so closing it runs no
        /// backup.
        /// </summary>
        [Fact]
        public void ActivatingFromBackupNowOpensTheLicenceWizardAndRunsNothing()
        {
            VProConnection conn = Connect();
            AddJob(conn, "Drive C", null);
            List<string> asked = new List<string>();
            bool wizardShown = false;
            int stage = 0;
            RunBackupNowFromTasks(conn, delegate (DlgBackupMyComputerNow dlg)
                {
                    if (stage == 0)
                    {
                        Field<ListView>(dlg, "m_JobsListView").Items[0].Selected = true;
                        Click(dlg, Field<ToolStripItem>(dlg, "m_tsbBackupNowButton"));
                        stage = 1;
                    }
                    else if (stage == 1 && AnswerActivateNow("btnYes", asked))
                    {
                        stage = 2;
                    }
                    else if (stage == 2 && OpenForm<WizardInstallLicense>() != null)
                    {
                        wizardShown = true;
                        OpenForm<WizardInstallLicense>().Close();
                        stage = 3;
                    }
                    else if (stage == 3 && OpenForms().Count == 2)
                    {
                        return true;
                    }
                    return false;
                });
            AssertAskedToActivate(asked);
            Assert.True(wizardShown);
            Assert.Empty(EngineState.Current.Images);
            Assert.Empty(EngineState.Current.Events);
        }

        /// <summary>
        /// J7: Disable backup in Backup My Computer Now opened by Tasks (no licence check there) disables the job
        /// in the engine, and the item then offers to enable it.
        /// </summary>
        [Fact]
        public void DisablingABackupDisablesTheEngineJob()
        {
            VProConnection conn = Connect();
            ImageJob job = AddJob(conn, "Drive C", null);
            string itemText = null;
            int stage = 0;
            RunBackupNowFromTasks(conn, delegate (DlgBackupMyComputerNow dlg)
                {
                    ToolStripItem item = Field<ToolStripItem>(dlg, "m_DisableMenuItem");
                    if (stage == 0)
                    {
                        Field<ListView>(dlg, "m_JobsListView").Items[0].Selected = true;
                        stage = 1;
                    }
                    else if (stage == 1)
                    {
                        Assert.Equal(StringTable.GetString("UIM_MENU_DISABLE_BACKUP"), item.Text);
                        Click(dlg, item);
                        stage = 2;
                    }
                    else if (stage == 2 && item.Text != StringTable.GetString("UIM_MENU_DISABLE_BACKUP"))
                    {
                        itemText = item.Text;
                        return true;
                    }
                    return false;
                });
            Assert.False(EngineState.Current.FindImageJob(job.ID).Enabled);
            Assert.Equal(StringTable.GetString("UIM_MENU_ENABLE_BACKUP"), itemText);
        }

        /// <summary>
        /// J2/J3: the add-protection wizard (as -CreateImageJobWizard and Define new backup open it)
        /// asks to activate when it loads and, answered No, closes without adding a job.
        /// </summary>
        [Fact]
        public void DefineNewBackupWizardStopsAtTheLicenceCheck()
        {
            VProConnection conn = Connect();
            List<string> asked = new List<string>();
            Run(delegate { return new WizardAddProtection(conn, null, false, true); },
                delegate (Form wizard, int tick) { return AnswerActivateNow("btnNo", asked); });
            AssertAskedToActivate(asked);
            Assert.Empty(EngineState.Current.ImageJobs);
        }

        /// <summary>
        /// J4: the schedule editor (as UIMainUtils.EditSchedule opens it for a job) asks to activate
        /// when it loads and, answered No, saves no schedule.
        /// </summary>
        [Fact]
        public void ScheduleEditorStopsAtTheLicenceCheck()
        {
            VProConnection conn = Connect();
            ImageJob job = AddJob(conn, "Drive C", null);
            List<string> asked = new List<string>();
            Run(delegate { return new RADSchedule(conn, job, true, false, false); },
                delegate (Form dlg, int tick) { return AnswerActivateNow("btnNo", asked); });
            AssertAskedToActivate(asked);
            Assert.Null(EngineState.Current.FindImageJob(job.ID).Task);
        }

        /// <summary>
        /// J4: the base-only schedule editor (as EditSchedule opens it for a drive's job), on an
        /// incremental job set to "no schedule" with details unchecked, saves the job unscheduled.
        /// </summary>
        [Fact]
        public void ScheduleEditorSavesNoScheduleWithoutDetails()
        {
            VProConnection conn = Connect();
            VProScheduler.Task weekly = new VProScheduler.TaskClass();
            weekly.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_WEEKLY;
            ImageJob job = AddJob(conn, "Drive C", weekly);
            using (RADSchedule dlg = new RADSchedule(conn, job, true, true, false))
            {
                dlg.m_basePage.RADPageSchedBase_Load(null, EventArgs.Empty);
                dlg.m_basePage.m_cbxBase.SelectedIndex = 0;
                dlg.m_basePage.m_ckbxDetails.Checked = false;
                Assert.True(dlg.m_basePage.Apply());
                Assert.True(dlg.Apply());
            }
            Assert.Null(EngineState.Current.FindImageJob(job.ID).Task);
        }

        /// <summary>
        /// J4: the schedule editor keeps both the push-button and the ThreatCon monitor of a job
        /// when only its triggers page was opened (no one-touch drive here, so no devices page).
        /// </summary>
        [Fact]
        public void ScheduleEditorKeepsPushButtonAndThreatConMonitors()
        {
            VProConnection conn = Connect();
            ImageJob job = AddJob(conn, "Drive C", null);
            job.EventMonitors = new object[] { new EventMonitors.PushButtonBackupMonitorClass(), new EventMonitors.ThreatConMonitorClass() };
            using (RADSchedule dlg = new RADSchedule(conn, job, true, false, false))
            {
                RADPageSchedTriggers triggers = Field<RADPageSchedTriggers>(dlg, "m_triggerPage");
                triggers.GetType().GetMethod("RADPageSchedTriggers_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(triggers, new object[] { null, EventArgs.Empty });
                Assert.True(triggers.Apply());
                Assert.True(dlg.Apply());
            }
            object[] kept = (object[])EngineState.Current.FindImageJob(job.ID).EventMonitors;
            Assert.Contains(kept, m => m is EventMonitors.PushButtonBackupMonitor);
            Assert.Contains(kept, m => m is EventMonitors.ThreatConMonitor);
        }

        /// <summary>
        /// J9: the one-time backup wizard (as Tasks>One Time Backup and -CreateWizard open it) asks
        /// to activate when it loads and, answered No, closes without making a recovery point.
        /// </summary>
        [Fact]
        public void OneTimeBackupWizardStopsAtTheLicenceCheck()
        {
            VProConnection conn = Connect();
            List<string> asked = new List<string>();
            Run(delegate { return new WizardCreateImage(conn, new ImageJobClass(), true); },
                delegate (Form wizard, int tick) { return AnswerActivateNow("btnNo", asked); });
            AssertAskedToActivate(asked);
            Assert.Empty(EngineState.Current.Images);
            Assert.Empty(EngineState.Current.Events);
        }

        /// <summary>
        /// The related-drives page that follows the drives page of the backup wizards: Next with a
        /// drive tracked by another job says so, naming that job, or its ID when the engine does not
        /// hold it, and keeps the wizard on the page.
        /// </summary>
        [Theory]
        [InlineData("Other job")]
        [InlineData(null)]
        public void RelatedDriveTrackedByAnotherJobKeepsTheWizardOnItsPage(string otherJobName)
        {
            VProConnection conn = Connect();
            Volume related = conn.Volumes[1];
            related.TrackingJob = "{NO-SUCH-JOB}";
            if (otherJobName != null)
            {
                ImageJob other = new ImageJobClass();
                other.DisplayName = otherJobName;
                conn.Protector.AddImageJob(other);
                related.TrackingJob = other.ID;
            }
            ImageJob job = new ImageJobClass();
            job.IncrementalSupport = true;
            job.Volumes = new object[] { conn.Volumes[0].ID };
            WizPageVolumeRelationships.RelatedVolumes = new List<Volume> { related };
            WizPageVolumeRelationships.AllVolTags = new List<string>();
            WizPageVolumeRelationships page = null;
            bool stayed = false;
            string said = AlertOnClick(delegate
                {
                    page = new WizPageVolumeRelationships(null, conn, job);
                    ClassicWizard wizard = new ClassicWizard();
                    wizard.WizardPages = new RandomAccessOrWizardBasePage[] { page, new ClassicWizardPage() };
                    return wizard;
                },
                delegate { }, "btnNext", delegate { stayed = page.Visible; });
            Assert.Equal(StringTable.Format("ERR_VOLUME_ALREADY_TRACKED", VProUtils.GetVolumeDisplayText(related), otherJobName ?? related.TrackingJob), said);
            Assert.True(stayed);
        }

        /// <summary>
        /// J10: Easy Setup (as the console opens it when there is no backup yet) backs up the
        /// suggested drive to the suggested destination: OK adds the image job, makes the
        /// destination the default location and, with "run now", makes the first recovery point.
        /// </summary>
        [Fact]
        public void EasySetupAddsTheImageJobAndRunsIt()
        {
            VProConnection conn = Connect();
            bool completeShown = false;
            int stage = 0;
            Run(delegate { return new DlgAddInitialProtection(conn, new ArrayList()); },
                delegate (Form dlg, int tick)
                {
                    DlgEasySetupComplete complete = OpenForm<DlgEasySetupComplete>();
                    AlertDialog alert = OpenForm<AlertDialog>();
                    if (alert != null)
                    {
                        throw new Exception("Easy Setup said: " + alert.Controls.Find("lblMessage", true)[0].Text);
                    }
                    else if (stage == 0)
                    {
                        Assert.Equal(@"D:\My Backups", Field<TextBox>(dlg, "m_tbDestination").Text);
                        // Only the drive image: the documents' folders of this machine carry no
                        // drive letter the engine's volumes would match.
                        Field<CheckBox>(dlg, "m_chkMyDocuments").Checked = false;
                        ClickButton(dlg, "m_OKButton");
                        stage = 1;
                    }
                    else if (stage == 1 && complete != null)
                    {
                        completeShown = true;
                        ((RadioButton)complete.Controls.Find("m_rbRunNow", true)[0]).Checked = true;
                        ClickButton(complete, "m_btnOK");
                        stage = 2;
                    }
                    else if (stage == 2 && OpenForms().Count == 0)
                    {
                        return true;
                    }
                    return false;
                });
            Assert.True(completeShown);
            EngineState state = EngineState.Current;
            ImageJobClass job = Assert.Single(state.ImageJobs);
            Assert.Equal(StringTable.GetString("UIM_MSG_DEFAULT_IMAGE_NAME"), job.DisplayName);
            Assert.Equal(new object[] { conn.Volumes[0].ID }, (object[])job.Volumes);
            Assert.Equal(@"D:\My Backups", ((FolderLocation)job.get_Location(conn.Volumes[0].ID)).Path);
            Assert.Equal(@"D:\My Backups", ((FolderLocation)state.DefaultImageLocation).Path);
            ImageClass point = Assert.Single(state.Images);
            Assert.Equal(job.ID, point.JobID);
            Assert.True(job.LastRunSucceeded);
        }

        /// <summary>
        /// J11: Run Missed Backups (as the console opens it when the engine reports missed jobs)
        /// runs the ticked job: a recovery point and a log record, and the emptied dialog closes.
        /// </summary>
        [Fact]
        public void RunningAMissedBackupMakesARecoveryPoint()
        {
            VProConnection conn = Connect();
            VProScheduler.Task daily = MissedDaily();
            ImageJob job = AddJob(conn, "Missed C", daily);
            IProtectorAuto4 protector4 = (IProtectorAuto4)conn.Protector;
            Assert.True(protector4.MissedBackupVisibility);
            Assert.Single((object[])protector4.MissedBackupImageJobs);

            int stage = 0;
            Run(delegate { return new DlgMissedBackup(conn, UIMainUtils.GetMatchingImageJobsBackupDrive(conn, null)); },
                delegate (Form dlg, int tick)
                {
                    if (stage == 0)
                    {
                        ListView list = Field<ListView>(dlg, "m_JobsListView");
                        Assert.Equal(1, list.Items.Count);
                        list.Items[0].Checked = true;
                        ClickButton(dlg, "m_BackUpNowButton");
                        stage = 1;
                    }
                    else if (stage == 1 && OpenForms().Count == 0)
                    {
                        return true;
                    }
                    return false;
                });
            EngineState state = EngineState.Current;
            ImageClass point = Assert.Single(state.Images);
            Assert.Equal(job.ID, point.JobID);
            Assert.Single(state.Events);
            Assert.True(state.FindImageJob(job.ID).LastRunSucceeded);
            Assert.Empty((object[])protector4.MissedBackupImageJobs);
        }

        /// <summary>
        /// Run Missed Backups with two missed jobs, only one ticked: Back Up Now runs that one and
        /// the dialog stays open with the other, so it can still be run.
        /// </summary>
        [Fact]
        public void RunningOneOfTwoMissedBackupsKeepsTheOtherListed()
        {
            VProConnection conn = Connect();
            VProScheduler.Task daily = MissedDaily();
            AddJob(conn, "Missed C", daily);
            AddJob(conn, "Missed C again", daily);

            int stage = 0;
            int left = -1;
            Run(delegate { return new DlgMissedBackup(conn, UIMainUtils.GetMatchingImageJobsBackupDrive(conn, null)); },
                delegate (Form dlg, int tick)
                {
                    ListView list = Field<ListView>(dlg, "m_JobsListView");
                    if (stage == 0)
                    {
                        Assert.Equal(2, list.Items.Count);
                        list.Items[0].Checked = true;
                        list.Items[1].Checked = false;
                        ClickButton(dlg, "m_BackUpNowButton");
                        stage = 1;
                    }
                    else if (stage == 1 && EngineState.Current.Images.Count == 1 && !OpenForms().Exists(f => f != dlg))
                    {
                        left = dlg.Visible ? list.Items.Count : 0;
                        return true;
                    }
                    return false;
                });
            Assert.Equal(1, left);
        }

        /// <summary>
        /// Shows Advanced options for the job (as Define/Edit backup's Advanced button opens it),
        /// calls fill, clicks OK and returns the text of the alert that OK shows; then closes it as
        /// Cancel does.
        /// </summary>
        private static string OkInAdvancedOptions(ImageJob job, IProtectorAuto protector, Action<Form> fill)
        {
            return AlertOnClick(delegate { return new DlgAdvOptions(job, protector, false); }, fill, "btnOk", null);
        }

        /// <summary>
        /// Shows the screen that create makes, calls fill, clicks the button and returns the text
        /// of the alert that shows; once the alert is closed, calls after (where not null) with the
        /// screen and closes it.
        /// </summary>
        private static string AlertOnClick(Func<Form> create, Action<Form> fill, string button, Action<Form> after)
        {
            string said = null;
            int stage = 0;
            Run(create,
                delegate (Form screen, int tick)
                {
                    AlertDialog alert = OpenForm<AlertDialog>();
                    if (stage == 0)
                    {
                        fill(screen);
                        ClickButton(screen, button);
                        stage = 1;
                    }
                    else if (stage == 1 && alert != null)
                    {
                        said = alert.Controls.Find("lblMessage", true)[0].Text;
                        ClickButton(alert, "btnOK");
                        stage = 2;
                    }
                    else if (stage == 2 && alert == null)
                    {
                        if (after != null)
                            after(screen);
                        return true;
                    }
                    return false;
                });
            return said;
        }

        /// <summary>
        /// A new password too short for the chosen AES level is refused; cancelling then leaves
        /// the job's encryption and password as they were.
        /// </summary>
        [Fact]
        public void TooShortPasswordLeavesTheEncryptionAsItWas()
        {
            VProConnection conn = Connect();
            ImageJob job = AddJob(conn, "Drive C", null);
            job.Encryption = eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_AES_MEDIUM;
            job.EncryptedPassword = new string('k', 32);
            string said = OkInAdvancedOptions(job, conn.Protector, delegate (Form dlg)
                {
                    Field<ComboBox>(dlg, "cbxEncryptionType").SelectedIndex = 2;
                    Field<TextBox>(dlg, "tbPassword").Text = "new words";
                    Field<TextBox>(dlg, "tbConfirmPassword").Text = "new words";
                });
            Assert.Equal(StringTable.Format("ERR_PASSWORD_TOOSHORT", 32), said);
            Assert.Equal(eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_AES_MEDIUM, job.Encryption);
            Assert.Null(job.Password);
        }

        /// <summary>
        /// A file size with letters after its digits (pasted into the box) gets the range message.
        /// </summary>
        [Fact]
        public void FileSizeWithLettersGetsTheRangeMessage()
        {
            VProConnection conn = Connect();
            ImageJob job = AddJob(conn, "Drive C", null);
            string said = OkInAdvancedOptions(job, conn.Protector, delegate (Form dlg)
                {
                    Field<CheckBox>(dlg, "ckbxDivideImage").Checked = true;
                    Field<ComboBox>(dlg, "cbxFileSize").Text = "650MB";
                });
            Assert.Equal(StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", 100, 99999), said);
        }

        /// <summary>
        /// Two runs of one job as the program starts a backup (ProtectorUtils.RunJobDlg hands it to
        /// the progress dialog) make two points of drive C:, each with its own file and the drive letter;
        /// the connection's job list then shows the job's new last run and last backup.
        /// </summary>
        [Fact]
        public void EachRunOfABackupMakesAPointWithItsOwnFileAndDrive()
        {
            VProConnection conn = Connect();
            ImageJob job = AddJob(conn, "Twice C", null);
            ProtectorUtils.RunJobDlg(IntPtr.Zero, conn.Protector, job, job.Type, false, false);
            ProtectorUtils.RunJobDlg(IntPtr.Zero, conn.Protector, job, job.Type, false, false);
            List<ImageClass> points = EngineState.Current.Images;
            Assert.Equal(2, points.Count);
            Assert.NotEqual(points[0].Filename, points[1].Filename);
            Assert.All(points, p => Assert.Equal(conn.Volumes[0].MountPoint, p.OriginalDriveLetter));
            ImageJobClass ran = EngineState.Current.FindImageJob(job.ID);
            for (int waited = 0; conn.Jobs[0].LastRunTime != ran.LastRunTime && waited < 5000; waited += 100)
                Thread.Sleep(100);
            Assert.Equal(new[] { ran.LastRunTime, ran.LastBackup }, new[] { conn.Jobs[0].LastRunTime, conn.Jobs[0].LastBackup });
        }

        /// <summary>
        /// Browse for a destination (Easy Setup's and the other destination pickers'): the folder
        /// browser opens and, cancelled, gives no folder.
        /// </summary>
        [Fact]
        public void BrowsingForADestinationOpensTheFolderBrowser()
        {
            string chosen = "not returned";
            bool browserShown = false;
            int stage = 0;
            Run(delegate { return new Form(); },
                delegate (Form host, int tick)
                {
                    if (stage == 0)
                    {
                        host.BeginInvoke((MethodInvoker)delegate
                        {
                            chosen = ProtectorUtils.ShellBrowseForFolder(host, "Destination",
                                BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle, FolderID.Desktop, false, @"D:\My Backups");
                        });
                        stage = 1;
                    }
                    else if (stage == 1 && OpenForms().Count == 2)
                    {
                        browserShown = true;
                        OpenForms().Find(f => f != host).Close();
                        stage = 2;
                    }
                    else if (stage == 2 && chosen != "not returned")
                    {
                        return true;
                    }
                    return false;
                });
            Assert.True(browserShown);
            Assert.Null(chosen);
        }

        /// <summary>
        /// The file backup's folder placeholders resolve to the folders of this machine, also when
        /// a folder resolves to a shorter text than its placeholder (Favorites has no folder here).
        /// </summary>
        [Fact]
        public void FolderPlaceholdersResolveToShorterFolders()
        {
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Favorites),
                UIMainUtils.ResolveMacros(UIMainUtils.MACRO_FAVORITES));
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Favorites) + @"\x",
                UIMainUtils.ResolveMacros(UIMainUtils.MACRO_FAVORITES + @"\x"));
        }

        /// <summary>
        /// The file backup's preview, closed by its title bar while the scan still runs: the
        /// extensions the preview added to the job's selectors are taken out again.
        /// </summary>
        [Fact]
        public void ClosingThePreviewWhileScanningLeavesTheJobsSelectorsAsTheyWere()
        {
            VProConnection conn = Connect();
            FileBackup.SelectorClass selector = new FileBackup.SelectorClass();
            selector.Folder = @"C:\Documents";
            selector.AddExtensionGroupId(ProtectorUtils.GetExtensionGroups(conn.Protector)[0].Id);
            FileBackup.FileBackupClass files = new FileBackup.FileBackupClass();
            files.AddSelector(selector);
            ImageJobClass job = new ImageJobClass();
            job.FileBackup = files;

            bool scanning = false;
            Run(delegate
                {
                    DlgFileFolderPreviewDetails dlg = new DlgFileFolderPreviewDetails(conn.Protector, job);
                    dlg.Shown += delegate
                    {
                        scanning = Field<bool>(dlg, "m_bScanning");
                        dlg.Close();
                    };
                    return dlg;
                },
                delegate (Form dlg, int tick) { return true; });
            Assert.True(scanning);
            Assert.Empty(Assert.Single(files.Selectors).Extensions);
        }

        /// <summary>
        /// Run with Options of a job that has no destination yet: a full run to a folder typed in
        /// runs a copy of the job to that folder.
        /// </summary>
        [Fact]
        public void RunWithOptionsToATypedFolderRunsAJobWithoutADestination()
        {
            VProConnection conn = Connect();
            ImageJob job = new ImageJobClass();
            job.ID = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            job.DisplayName = "No destination C";
            job.Volumes = new object[] { conn.Volumes[0].ID };
            conn.Protector.AddImageJob(job);
            conn.ImageJobsRefresh();

            int stage = 0;
            Run(delegate { return new DlgImgJobType(conn, job); },
                delegate (Form dlg, int tick)
                {
                    if (stage == 0)
                    {
                        Field<UCtrlDestinationDetails>(dlg, "m_ucDestination").FolderPath = @"D:\Run Once";
                        ClickButton(dlg, "btnOk");
                        stage = 1;
                    }
                    else if (stage == 1 && OpenForms().Count == 0)
                    {
                        return true;
                    }
                    return false;
                });
            ImageClass point = Assert.Single(EngineState.Current.Images);
            ImageJobClass ran = EngineState.Current.FindImageJob(point.JobID);
            Assert.NotEqual(job.ID, ran.ID);
            Assert.Equal(@"D:\Run Once", ((FolderLocation)ran.get_Location(conn.Volumes[0].ID)).Path);
        }
    }
}
