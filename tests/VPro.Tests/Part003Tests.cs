namespace VPro.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Alvovio.Resources;
    using Alvovio.UI.Controls;
    using Alvovio.VPro.VProConsole;
    using Alvovio.VPro.VProUI;
    using Xunit;
    using static TestUi;

    /// <summary>
    /// The console's start against the engine stand-in: the main window with its tiles and
    /// connection, and a command-line switch that opens its screen in place of the console.
    /// </summary>
    public class Part003Tests
    {
        /// <summary>
        /// Runs the body on an STA thread with a message-loop timer; the timer closes any dialog
        /// the start opens on its own (for example the licence prompt of the expired trial), so
        /// nothing waits for a person.
        /// </summary>
        private static void RunOnUiThread(Action<System.Windows.Forms.Timer, Func<Form, bool>> body)
        {
            // A fresh engine state of its own (a missing file starts from the shipped sample).
            Environment.SetEnvironmentVariable("VPRO_STANDIN_STATE",
                Path.Combine(Path.GetTempPath(), "vpro-console-" + Guid.NewGuid().ToString("N") + ".xml"));
            Exception error = null;
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                    timer.Interval = 300;
                    body(timer, CloseOtherDialogs);
                    timer.Stop();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(120)), "the console did not finish");
            if (error != null)
                throw new Exception("UI thread failed", error);
        }

        /// <summary>
        /// Closes every open top-level form except the given one; returns whether one was closed.
        /// </summary>
        private static bool CloseOtherDialogs(Form keep)
        {
            bool closed = false;
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f != keep && f.TopLevel && f.Visible && f.GetType().Name != "DlgConnect")
                {
                    f.Close();
                    closed = true;
                }
            }
            return closed;
        }

        private static IEnumerable<PageBase> Pages(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is PageBase)
                    yield return (PageBase)c;
                foreach (PageBase p in Pages(c))
                    yield return p;
            }
        }

        /// <summary>
        /// The main window connects to the local computer through the stand-in and shows the
        /// Home, Status, Tasks and Tools tiles; the View menu's "show advanced page" adds the
        /// Advanced tile.
        /// </summary>
        [Fact]
        public void MainWindowConnectsAndShowsTheTiles()
        {
            List<string> tiles = new List<string>();
            bool connected = false;
            // Not a first run: the first-run configuration wizard is its own job.
            string showWelcome = VProUtils.ReadAppData(VProConsts.SETTING_SHOW_WELCOME);
            VProUtils.WriteAppData(VProConsts.SETTING_SHOW_WELCOME, "0");
            try
            {
                RunOnUiThread(delegate (System.Windows.Forms.Timer timer, Func<Form, bool> closeOthers)
                {
                    MainForm form = new MainForm();
                    DateTime deadline = DateTime.Now.AddSeconds(60);
                    bool advancedAsked = false;
                    bool done = false;
                    timer.Tick += delegate
                    {
                        // A dialog's own message loop must end before the console can close, so a
                        // tick that closed one waits for the next.
                        if (closeOthers(form))
                            return;
                        if (done)
                        {
                            form.Close();
                            return;
                        }
                        PrimaryNavBar nav = Find<PrimaryNavBar>(form);
                        PageBase home = null;
                        foreach (PageBase p in Pages(form))
                            if (p is PageHome)
                                home = p;
                        connected = home != null && home.Connection != null && home.Connection.IsConnected;
                        if (connected && nav != null && nav.Items.Count >= 4 && !advancedAsked)
                        {
                            advancedAsked = true;
                            ToolStripMenuItem showAdvanced = ShowAdvancedPageItem(form);
                            if (showAdvanced != null && !showAdvanced.Checked)
                            {
                                showAdvanced.PerformClick();
                                return;
                            }
                        }
                        if ((advancedAsked && nav.Items.Count == 5) || DateTime.Now > deadline)
                        {
                            if (nav != null)
                                foreach (Tile t in nav.Items)
                                    tiles.Add(t.Text);
                            done = true;
                            form.Close();
                        }
                    };
                    timer.Start();
                    Application.Run(form);
                });
            }
            finally
            {
                VProUtils.WriteAppData(VProConsts.SETTING_SHOW_WELCOME, showWelcome ?? "0");
            }

            Assert.True(connected, "the console is not connected to the local computer");
            Assert.Equal(new string[] {
                StringTable.GetString("TILE_HOME"),
                StringTable.GetString("TILE_STATUS"),
                StringTable.GetString("TILE_TASKS"),
                StringTable.GetString("TILE_TOOLS"),
                StringTable.GetString("TILE_ADVANCED") }, tiles.ToArray());
        }

        /// <summary>
        /// The Advanced tile that the user hid stays hidden when the connection is refreshed, though
        /// the refresh rebuilds the tiles.
        /// </summary>
        [Fact]
        public void HiddenAdvancedTileStaysHiddenOnRefresh()
        {
            List<string> tiles = new List<string>();
            string showWelcome = VProUtils.ReadAppData(VProConsts.SETTING_SHOW_WELCOME);
            VProUtils.WriteAppData(VProConsts.SETTING_SHOW_WELCOME, "0");
            try
            {
                RunOnUiThread(delegate (System.Windows.Forms.Timer timer, Func<Form, bool> closeOthers)
                {
                    MainForm form = new MainForm();
                    DateTime deadline = DateTime.Now.AddSeconds(60);
                    int step = 0;
                    timer.Tick += delegate
                    {
                        if (closeOthers(form))
                            return;
                        PrimaryNavBar nav = Find<PrimaryNavBar>(form);
                        PageHome home = Pages(form).OfType<PageHome>().FirstOrDefault();
                        bool connected = home != null && home.Connection != null && home.Connection.IsConnected && nav != null && nav.Items.Count >= 4;
                        if (connected && step == 0)
                        {
                            // Shown first where the stored preference hides it.
                            if (nav.Items.Count == 4)
                                ShowAdvancedPageItem(form).PerformClick();
                            step = 1;
                        }
                        else if (step == 1 && nav.Items.Count == 5)
                        {
                            ShowAdvancedPageItem(form).PerformClick();
                            step = 2;
                        }
                        else if (step == 2 && nav.Items.Count == 4)
                        {
                            form.RefreshLicenseMenu();
                            step = 3;
                        }
                        else if (step == 3 || (step < 3 && DateTime.Now > deadline))
                        {
                            if (nav != null)
                                foreach (Tile t in nav.Items)
                                    tiles.Add(t.Text);
                            step = 4;
                            form.Close();
                        }
                    };
                    timer.Start();
                    Application.Run(form);
                });
            }
            finally
            {
                VProUtils.WriteAppData(VProConsts.SETTING_SHOW_WELCOME, showWelcome ?? "0");
            }

            Assert.Equal(new string[] {
                StringTable.GetString("TILE_HOME"),
                StringTable.GetString("TILE_STATUS"),
                StringTable.GetString("TILE_TASKS"),
                StringTable.GetString("TILE_TOOLS") }, tiles.ToArray());
        }

        private static ToolStripMenuItem ShowAdvancedPageItem(MainForm form)
        {
            foreach (ToolStripItem top in Find<MenuStrip>(form).Items)
                if (top is ToolStripMenuItem)
                    foreach (ToolStripItem item in ((ToolStripMenuItem)top).DropDownItems)
                        if (item.Text == StringTable.GetString("LABEL_SHOW_ADVANCED_PAGE"))
                            return (ToolStripMenuItem)item;
            return null;
        }

        /// <summary>
        /// -BackupMyComputerNow connects to the local computer and opens the backup-now dialog as the
        /// application's form; the console window is closed without being shown.
        /// </summary>
        [Fact]
        public void BackupMyComputerNowSwitchOpensItsScreen()
        {
            string opened = null;
            bool consoleShown = false;
            bool consoleClosed = false;
            RunOnUiThread(delegate (System.Windows.Forms.Timer timer, Func<Form, bool> closeOthers)
            {
                MainForm form = new MainForm();
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f.TopLevel && f.Visible && f != form)
                        {
                            if (opened == null)
                                opened = f.GetType().Name;
                            f.Close();
                        }
                    }
                    consoleShown |= form.Visible;
                };
                timer.Start();
                form.Run(new string[] { "-NoSplash", "-BackupMyComputerNow" });
                consoleClosed = form.IsDisposed;
            });

            Assert.Equal("DlgBackupMyComputerNow", opened);
            Assert.False(consoleShown);
            Assert.True(consoleClosed);
        }

        /// <summary>
        /// -About opens the about box as the application's form, and its OK (which only sets the
        /// dialog result) closes it.
        /// </summary>
        [Fact]
        public void AboutSwitchClosesByItsOk()
        {
            Form about = null;
            bool stayedOpen = false;
            RunOnUiThread(delegate (System.Windows.Forms.Timer timer, Func<Form, bool> closeOthers)
            {
                MainForm form = new MainForm();
                timer.Tick += delegate
                {
                    if (about != null)
                    {
                        stayedOpen |= about.Visible;
                        about.Close();
                        return;
                    }
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f is SymAbout && f.Visible)
                        {
                            about = f;
                            f.AcceptButton.PerformClick();
                        }
                };
                timer.Start();
                form.Run(new string[] { "-NoSplash", "-About" });
            });

            Assert.NotNull(about);
            Assert.False(stayedOpen, "the about box stayed open after its OK");
        }
    }
}
