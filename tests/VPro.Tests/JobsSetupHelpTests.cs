namespace VPro.Tests
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Alvovio.Resources;
    using Alvovio.UI.Forms;
    using Alvovio.VPro.VProUI;
    using Microsoft.Win32;
    using VProAuto;
    using Xunit;
    using static TestUi;

    /// <summary>
    /// The licence, first-run, remote computer, access, help and dialog viewer jobs (J29 to J34),
    /// driven through their own screens against the engine stand-in. Dialogs are answered from code.
    /// </summary>
    public class JobsSetupHelpTests
    {
        private const string APPDATA_KEY = @"SOFTWARE\Alvovio\VPro\AppData";

        /// <summary>
        /// A fresh copy of the shipped sample state, with the given options added, for this test.
        /// </summary>
        private static void FreshState(params string[] options)
        {
            string xml = File.ReadAllText(VProStandIn.EngineState.SamplePath);
            string added = "";
            for (int i = 0; i + 1 < options.Length; i += 2)
                added += "<item><Name>" + options[i] + "</Name><Value>" + options[i + 1] + "</Value></item>";
            xml = xml.Replace("<Options>", "<Options>" + added).Replace("<Options />", "<Options>" + added + "</Options>");
            string path = Path.Combine(Path.GetTempPath(), "vpro-jobsC-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, xml);
            Environment.SetEnvironmentVariable("VPRO_STANDIN_STATE", path);
        }

        /// <summary>
        /// A connection to the local computer as the console makes it (new engine on this state).
        /// </summary>
        private static VProConnection Connect(params string[] options)
        {
            FreshState(options);
            VProConnection conn = new VProConnection(null, null);
            conn.ConnectComputer();
            for (int waited = 0; conn.State == VProConnection.ConnectionState.Connecting && waited < 20000; waited += 100)
                Thread.Sleep(100);
            Assert.True(conn.IsConnected);
            return conn;
        }

        private static void Click(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
        }

        private static string Message(Form alert)
        {
            return Find<Label>(alert, "lblMessage").Text;
        }

        /// <summary>
        /// The page the wizard shows now.
        /// </summary>
        private static Control ShownPage(Form wizard)
        {
            return Find<Panel>(wizard, "panelPages").Controls.Cast<Control>().First(c => c.Visible);
        }

        /// <summary>
        /// Answers the dialogs as a person would: each step waits until the front window is of
        /// its type, then acts on it (after the timer's tick, so a dialog the act opens runs its
        /// own loop). Whatever is still open after the steps or a minute is closed.
        /// </summary>
        private class Script
        {
            private readonly List<KeyValuePair<Type, Action<Form>>> steps = new List<KeyValuePair<Type, Action<Form>>>();
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            private DateTime started;
            public readonly List<string> Seen = new List<string>();
            public Exception Error;

            public Script On<T>(Action<Form> act) where T : Form
            {
                steps.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), act));
                return this;
            }

            public Script Start()
            {
                started = DateTime.Now;
                timer.Interval = 300;
                timer.Tick += Tick;
                timer.Start();
                return this;
            }

            public int Left
            {
                get { return steps.Count; }
            }

            private void Tick(object sender, EventArgs e)
            {
                List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                if (open.Count == 0)
                    return;
                Form top = open[open.Count - 1];
                if (steps.Count > 0 && steps[0].Key.IsInstanceOfType(top))
                {
                    Action<Form> act = steps[0].Value;
                    steps.RemoveAt(0);
                    Seen.Add(top.GetType().Name);
                    top.BeginInvoke((MethodInvoker)delegate
                    {
                        try { act(top); }
                        catch (Exception ex) { if (Error == null) Error = ex; }
                    });
                }
                else if (steps.Count == 0 || DateTime.Now - started > TimeSpan.FromSeconds(60))
                {
                    Seen.Add("closed " + top.GetType().Name);
                    top.Close();
                }
            }

            public void Stop()
            {
                timer.Stop();
                timer.Dispose();
                if (Error != null)
                    throw new Exception("a dialog step failed", Error);
                Assert.True(steps.Count == 0, "steps left: " + steps.Count + " after " + string.Join(", ", Seen));
            }
        }

        /// <summary>
        /// The settings the first-run screens read and write, kept and put back around a test.
        /// </summary>
        private static Dictionary<string, object> SaveAppData(params string[] names)
        {
            Dictionary<string, object> saved = new Dictionary<string, object>();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(APPDATA_KEY))
                foreach (string name in names)
                    saved[name] = key.GetValue(name);
            return saved;
        }

        private static void RestoreAppData(Dictionary<string, object> saved)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(APPDATA_KEY))
                foreach (KeyValuePair<string, object> v in saved)
                {
                    if (v.Value == null)
                        key.DeleteValue(v.Key, false);
                    else
                        key.SetValue(v.Key, v.Value);
                }
        }

        private static readonly string[] FirstRunSettings =
        {
            "ShowWelcome", "ShowOptin", "ShowEULA", "HideLicensePage", "TrayRunConsole", "RunEasySetup", "RunLiveUpdate"
        };

        /// <summary>
        /// The first-run wizard connects through the computer list's local entry; a fresh
        /// connection makes it use this test's state.
        /// </summary>
        private static void ForgetLocalConnection()
        {
            ManagedComputers mc = ManagedComputers.GetManagedComputers();
            if (mc.InitialSelectedComputer != null)
                mc.InitialSelectedComputer.Connection = null;
        }

        private static void EnterKey(Form wizard)
        {
            WizPageConsumerLicense page = Find<WizPageConsumerLicense>(wizard, "WizPageConsumerLicense");
            page.Part1 = "AB";
            page.Part2 = "CDEF";
            page.Part3 = "GHJK";
            page.Part4 = "LMNPQR";
        }

        /// <summary>
        /// J29: a gated job finds the licence expired and the user agrees to activate; the
        /// licence wizard opens on the key page under its title, sends the key to the engine,
        /// which refuses it; the wizard shows the error and stays on the key page, and the check
        /// still refuses.
        /// </summary>
        [Fact]
        public void ActivatingWithAKeyIsRefusedAndTheCheckStillFails()
        {
            VProConnection conn = Connect();
            string error = null, header = null;
            bool allowed = true;
            RunOnUiThread(delegate ()
            {
                Script script = new Script()
                    .On<AlertDialog>(f => Click(f, "btnYes"))
                    .On<WizardInstallLicense>(f =>
                    {
                        header = Find<Label>(f, "lblHeaderTitle").Text;
                        EnterKey(f);
                        Click(f, "btnNext");
                    })
                    .On<AlertDialog>(f => { error = Message(f); Click(f, "btnOK"); })
                    .On<WizardInstallLicense>(f =>
                    {
                        Assert.IsType<WizPageConsumerLicense>(ShownPage(f));
                        Click(f, "btnCancel");
                    })
                    .Start();
                allowed = UIMainUtils.CheckControlAccess(conn, null);
                script.Stop();
            });
            Assert.False(allowed);
            Assert.Equal(StringTable.GetString("LIC_PRODUCT_ACTIVATION_TITLE"), header);
            Assert.Contains("AB-CDEF-GHJK-LMNPQR", error);
            Assert.True(VProUtils.IsProductExpired(conn));
        }

        /// <summary>
        /// J29 with the enterprise model: the licence file is handed to the engine, which refuses
        /// it; the wizard reports the file as not installed.
        /// </summary>
        [Fact]
        public void EnterpriseLicenceFileIsRefused()
        {
            VProConnection conn = Connect("config/V2iProtector::LicenseModel", "ELS");
            string file = Path.Combine(Path.GetTempPath(), "vpro-jobsC-licence.xml");
            File.WriteAllText(file, "<License><Feature><Name>Agent</Name></Feature></License>");
            string error = null;
            bool success = true;
            RunOnUiThread(delegate ()
            {
                using (WizardInstallLicense wizard = new WizardInstallLicense(conn))
                {
                    Script script = new Script()
                        .On<WizardInstallLicense>(f =>
                        {
                            Assert.IsType<WizPageEnterpriseLicense>(ShownPage(f));
                            Find<TextBox>(f, "m_tbLocation").Text = file;
                            Click(f, "btnNext");
                        })
                        .On<AlertDialog>(f => { error = Message(f); Click(f, "btnOK"); })
                        .On<WizardInstallLicense>(f => Click(f, "btnCancel"))
                        .Start();
                    wizard.ShowDialog();
                    script.Stop();
                    success = wizard.LicenseSuccess;
                }
            });
            Assert.False(success);
            Assert.Contains(file, error);
        }

        /// <summary>
        /// J30: the first run walks welcome, the choice to use the product, the licence page
        /// (the licence has expired; activate later) and the finish page, which marks the first
        /// run as done.
        /// </summary>
        [Fact]
        public void FirstRunWizardEnablesTheProductWithTheLicenceLeftForLater()
        {
            Dictionary<string, object> saved = SaveAppData(FirstRunSettings);
            try
            {
                FreshState();
                ForgetLocalConnection();
                VProUtils.WriteAppData("ShowWelcome", "1");
                VProUtils.WriteAppData("ShowOptin", "1");
                Registry.CurrentUser.CreateSubKey(APPDATA_KEY).DeleteValue("ShowEULA", false);
                Registry.CurrentUser.CreateSubKey(APPDATA_KEY).DeleteValue("HideLicensePage", false);
                List<string> pages = new List<string>();
                ConfigWizard wizard = null;
                RunOnUiThread(delegate ()
                {
                    wizard = new ConfigWizard();
                    Script script = new Script()
                        .On<ConfigWizard>(f => { pages.Add(ShownPage(f).GetType().Name); Click(f, "btnNext"); })
                        .On<ConfigWizard>(f =>
                        {
                            pages.Add(ShownPage(f).GetType().Name);
                            Find<RadioButton>(f, "m_rbEnableProduct").Checked = true;
                            Click(f, "btnNext");
                        })
                        .On<ConfigWizard>(f =>
                        {
                            pages.Add(ShownPage(f).GetType().Name);
                            Find<RadioButton>(f, "m_rbActivateLater").Checked = true;
                            Click(f, "btnNext");
                        })
                        .On<ConfigWizard>(f => { pages.Add(ShownPage(f).GetType().Name); Click(f, "btnFinish"); })
                        .Start();
                    wizard.ShowDialog();
                    script.Stop();
                });
                Assert.Equal(new[] { "WizPageWelcome", "WizPageSelect", "WizPageConsumerLicense", "WizPageAcceptFinish" }, pages.ToArray());
                Assert.NotEqual(DialogResult.Cancel, wizard.WizardResult);
                Assert.True(wizard.LicenseLater);
                Assert.False(wizard.LicenseSuccess);
                Assert.Equal("2", VProUtils.ReadAppData("ShowWelcome"));
            }
            finally
            {
                RestoreAppData(saved);
            }
        }

        /// <summary>
        /// J30 rule: with the licence page hidden by the setting, the first run offers no licence
        /// page even though the licence has expired.
        /// </summary>
        [Fact]
        public void FirstRunWizardLeavesOutTheLicencePageWhenItIsHidden()
        {
            Dictionary<string, object> saved = SaveAppData(FirstRunSettings);
            try
            {
                FreshState();
                ForgetLocalConnection();
                VProUtils.WriteAppData("ShowWelcome", "1");
                VProUtils.WriteAppData("ShowOptin", "0");
                VProUtils.WriteAppData("HideLicensePage", "1");
                string[] pages = null;
                RunOnUiThread(delegate ()
                {
                    using (ConfigWizard wizard = new ConfigWizard())
                        pages = wizard.WizardPages.Select(p => p.GetType().Name).ToArray();
                });
                Assert.Equal(new[] { "WizPageWelcome", "WizPageAcceptFinish" }, pages);
            }
            finally
            {
                RestoreAppData(saved);
            }
        }

        /// <summary>
        /// J31: Manage > Add… puts a remote computer in the saved list; connecting to it fails
        /// (there is no such host) and leaves it disconnected; Edit List removes it again.
        /// </summary>
        [Fact]
        public void RemoteComputerIsAddedFailsToConnectAndIsRemoved()
        {
            FreshState();
            string file = Path.Combine(VProUtils.GetConfigPath(), "RemoteComputers.xml");
            string before = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                ManagedComputers mc = ManagedComputers.GetManagedComputers();
                Computer added = null;
                DialogResult connectResult = DialogResult.None;
                string savedAfterAdd = null;
                RunOnUiThread(delegate ()
                {
                    // MainForm.AddComputer_Click
                    using (DlgAddComputer dlgAdd = new DlgAddComputer())
                    {
                        dlgAdd.AllowMultiSelect = true;
                        Script script = new Script()
                            .On<DlgAddComputer>(f => { Find<TextBox>(f, "tbComputers").Text = "REMOTEPC"; Click(f, "btnOk"); })
                            .Start();
                        Assert.Equal(DialogResult.OK, dlgAdd.ShowDialog());
                        script.Stop();
                        foreach (string name in dlgAdd.MachineList)
                            added = mc.AddComputer(name);
                        mc.WriteComputersData();
                        savedAfterAdd = File.ReadAllText(file);
                        Assert.True(dlgAdd.ConnectToComputer);
                    }
                    // MainForm.SetCurComputer
                    using (DlgConnect dlgConnect = new DlgConnect(added))
                        connectResult = dlgConnect.ShowDialog();

                    // MainForm.miManageGroups_Click
                    using (DlgComputerGroupMgmt mgmt = new DlgComputerGroupMgmt(mc, added))
                    {
                        Script script = new Script()
                            .On<DlgComputerGroupMgmt>(f =>
                            {
                                ToolStrip bar = Find<ToolStrip>(f, "m_ToolStrip");
                                bar.Items["m_btnRemove"].PerformClick();
                            })
                            .On<AlertDialog>(f => Click(f, "btnYes"))
                            .On<DlgComputerGroupMgmt>(f => f.Close())
                            .Start();
                        mgmt.ShowDialog();
                        script.Stop();
                    }
                });
                Assert.Contains("REMOTEPC", savedAfterAdd);
                Assert.Equal(DialogResult.Cancel, connectResult);
                Assert.False(added.Connection.IsConnected);
                Assert.DoesNotContain("REMOTEPC", File.ReadAllText(file));
                Assert.NotNull(mc.LocalComputer);
            }
            finally
            {
                if (before == null)
                    File.Delete(file);
                else
                    File.WriteAllText(file, before);
            }
        }

        /// <summary>
        /// J32: a user with read-only access is offered full access; the rights tool is not there
        /// to run, which is reported, and access stays refused (a gated job refuses too).
        /// </summary>
        [Fact]
        public void ReadOnlyUserIsOfferedAccessAndTheRightsToolFailsCleanly()
        {
            Dictionary<string, object> saved = SaveAppData(FirstRunSettings);
            try
            {
                FreshState("AccessLevel", "ReadOnly");
                ForgetLocalConnection();
                VProUtils.WriteAppData("ShowWelcome", "0");
                List<string> messages = new List<string>();
                bool granted = true;
                RunOnUiThread(delegate ()
                {
                    using (ConfigWizard wizard = new ConfigWizard())
                    {
                        Script script = new Script()
                            .On<AlertDialog>(f =>
                            {
                                messages.Add(Message(f));
                                Button[] yes = f.Controls.Find("btnYes", true).OfType<Button>().ToArray();
                                (yes.Length > 0 ? yes[0] : Find<Button>(f, "btnOK")).PerformClick();
                            })
                            .Start();
                        granted = wizard.CheckUserPriviledges();
                        script.Stop();
                    }
                });
                Assert.False(granted);
                Assert.Contains(StringTable.Format("CW_MSG_CURRENT_USER_READ_ONLY", System.Security.Principal.WindowsIdentity.GetCurrent().Name), messages[0]);
                if (messages.Count > 1)
                    Assert.Contains("SecurityConfig.exe", messages[1]);
            }
            finally
            {
                RestoreAppData(saved);
            }
        }

        /// <summary>
        /// J33: Help > About shows the product with its expired licence and offers to unlock it,
        /// which opens the licence wizard; Help > Contents lists the help items.
        /// </summary>
        [Fact]
        public void AboutShowsTheExpiredLicenceAndHelpListsItsItems()
        {
            VProConnection conn = Connect();
            string details = null, unlock = null;
            bool changed = true;
            int items = 0;
            RunOnUiThread(delegate ()
            {
                SymAbout about = new SymAbout(conn);
                Script script = new Script()
                    .On<SymAbout>(f =>
                    {
                        details = Find<TextBox>(f, "tbModuleDetails").Text;
                        unlock = Find<Button>(f, "btnSupport").Text;
                        Click(f, "btnSupport");
                    })
                    .On<WizardInstallLicense>(f => Click(f, "btnCancel"))
                    .On<SymAbout>(f => f.Close())
                    .Start();
                about.ShowDialog();
                script.Stop();
                changed = about.m_LicenseHasChanged;
                about.Dispose();

                using (DlgUserAssistance help = new DlgUserAssistance())
                {
                    help.Show();
                    items = Find<TableLayoutPanel>(help, "userAssistanceTableLayoutPanel").Controls.Count;
                    help.Close();
                }
            });
            Assert.Contains(StringTable.GetString("STR_LICENSE_EXPIRED"), details);
            Assert.Equal(StringTable.GetString("MENU_UNLOCK_PRODUCT"), unlock);
            Assert.False(changed);
            Assert.Equal(8, items);
        }

        /// <summary>
        /// J34's start: a right double-click on the status image opens the viewer only with Ctrl
        /// held; without it nothing opens (and reading the key state works under Mono).
        /// </summary>
        [Fact]
        public void StatusImageDoubleClickWithoutCtrlOpensNoViewer()
        {
            int viewers = -1;
            RunOnUiThread(delegate ()
            {
                using (Form host = new Form())
                {
                    PaneSchedule pane = new PaneSchedule();
                    host.Controls.Add(pane);
                    host.Show();
                    Control image = Find<Control>(pane, "m_pnlStatusImage");
                    typeof(Control).GetMethod("OnMouseDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(image, new object[] { new MouseEventArgs(MouseButtons.Right, 2, 5, 5, 0) });
                    viewers = Application.OpenForms.OfType<DlgTest>().Count();
                    host.Close();
                }
            });
            Assert.Equal(0, viewers);
        }

        /// <summary>
        /// J34: a double-click on the file type dialog's extension list (as the dialog viewer
        /// opens it) with no extension selected edits nothing and fails nothing.
        /// </summary>
        [Fact]
        public void FileTypeDoubleClickWithNothingSelectedEditsNothing()
        {
            RunOnUiThread(delegate ()
            {
                using (DlgFileFolderEditFileType dlg = new DlgFileFolderEditFileType(null))
                {
                    dlg.Show();
                    ListView list = Find<ListView>(dlg, "m_lvExtensions");
                    typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(list, new object[] { EventArgs.Empty });
                    Assert.Empty(list.SelectedItems);
                    dlg.Close();
                }
            });
        }

        /// <summary>
        /// J34: the dialog viewer opens the screen picked in its list (here the licence wizard)
        /// on the connection it was given.
        /// </summary>
        [Fact]
        public void DialogViewerOpensThePickedScreen()
        {
            VProConnection conn = Connect();
            List<string> seen = null;
            RunOnUiThread(delegate ()
            {
                using (DlgTest viewer = new DlgTest(conn))
                {
                    Script script = new Script()
                        .On<DlgTest>(f =>
                        {
                            ListBox list = Find<ListBox>(f, "lbxWizards");
                            list.SelectedItem = "Install License Dialog";
                            Click(f, "button1");
                        })
                        .On<WizardInstallLicense>(f => Click(f, "btnCancel"))
                        .On<DlgTest>(f => f.Close())
                        .Start();
                    viewer.ShowDialog();
                    script.Stop();
                    seen = script.Seen;
                }
            });
            Assert.Equal(new[] { "DlgTest", "WizardInstallLicense", "DlgTest" }, seen.ToArray());
        }
    }
}
