namespace VPro.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Alvovio.UI.Forms;
    using Alvovio.VPro.ModifiableSrd;
    using Alvovio.VPro.VProUI;
    using VProStandIn;
    using Xunit;
    using static TestUi;

    /// <summary>
    /// ModifiableSRD.exe's start: the arguments the console's Tasks menu passes pick the wizard's mode,
    /// and the wizard runs through its pages to its finish against the engine stand-in.
    /// </summary>
    public class PartSrdTests
    {
        [Fact]
        public void ConsoleArgumentsPickTheWizardMode()
        {
            // No arguments gives CreateSrd, "-bootfolder" alone gives SetupLor, and "-bootfolder"
            // with "-uninstall" gives RemoveLor.
            Assert.Equal(WizardModifiableSrd.ModifiableSrdMode.CreateSrd, Program.GetMode(new string[0]));
            Assert.Equal(WizardModifiableSrd.ModifiableSrdMode.SetupLor, Program.GetMode(new string[] { "-bootfolder" }));
            Assert.Equal(WizardModifiableSrd.ModifiableSrdMode.RemoveLor, Program.GetMode(new string[] { "-bootfolder", "-uninstall" }));
        }

        /// <summary>
        /// Create Recovery Disk, driven from code: an .iso source, the first listed drive, no
        /// customization, Finish; the stand-in then holds the disk written to that drive.
        /// </summary>
        [Fact]
        public void RecoveryDiskWizardRunsToItsFinish()
        {
            // A GUID-named folder per run keeps each run's state file and source apart from
            // earlier runs.
            string dir = Path.Combine(Path.GetTempPath(), "vpro-srd-" + Guid.NewGuid().ToString("N"));
            // The source page takes a path with a drive colon (or a share); here a folder name holds the colon.
            string iso = Path.Combine(Path.Combine(dir, "in:put"), "srd.iso");
            Directory.CreateDirectory(Path.GetDirectoryName(iso));
            File.WriteAllText(iso, "recovery disk");
            Environment.SetEnvironmentVariable("VPRO_STANDIN_STATE", Path.Combine(dir, "state.xml"));

            WizardModifiableSrd wizard = null;
            string unexpected = null;
            Exception error = null;
            // The wizard runs on its own thread so the test thread can bound it with Join's
            // timeout; results come back through the captured locals.
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    wizard = new WizardModifiableSrd(WizardModifiableSrd.ModifiableSrdMode.CreateSrd, dir, new SreApiWrapper());
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                    timer.Interval = 300;
                    timer.Tick += delegate
                    {
                        // ToList copies the open forms first, since closing one inside the loop
                        // changes Application.OpenForms.
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        {
                            // Any alert on this path is a failure: its text is kept for the
                            // assertion and the wizard is closed so the thread ends rather than
                            // waiting out the timeout.
                            if (f is AlertDialog && f.Visible)
                            {
                                unexpected = Text(f);
                                f.Close();
                                wizard.Close();
                                return;
                            }
                            if (f is DlgCustomSrdDone && f.Visible)
                            {
                                f.Close();
                                return;
                            }
                            // While the progress dialog is open the tick does nothing, waiting for
                            // the done dialog.
                            if (f is DlgCustomSrdProgress)
                                return;
                        }
                        // Before Application.Run shows the wizard, and after it closes, there is
                        // nothing to click.
                        if (!wizard.Visible)
                            return;
                        foreach (RandomAccessOrWizardBasePage page in wizard.WizardPages)
                        {
                            if (!page.Visible)
                                continue;
                            // The source is filled only while empty, so later ticks leave the
                            // typed path alone.
                            if (page is WizPageModifiableSrdSource && Find<TextBox>(page).Text.Length == 0)
                                Find<TextBox>(page).Text = iso;
                            if (page is WizPageModifiableSrdCDOptions)
                                ((CheckBox)page.Controls.Find("earlyExitCheckBox", true)[0]).Checked = true;
                        }
                        // Finish is clicked once it shows, otherwise Next, one page per tick.
                        Button finish = (Button)wizard.Controls.Find("btnFinish", true)[0];
                        Button next = (Button)wizard.Controls.Find("btnNext", true)[0];
                        // Clicked after the tick returns, so the timer keeps running under the modal dialogs.
                        wizard.BeginInvoke((MethodInvoker)delegate { (finish.Visible ? finish : next).PerformClick(); });
                    };
                    timer.Start();
                    // Blocks until the wizard closes; its message loop is what fires the timer.
                    Application.Run(wizard);
                    timer.Stop();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            // WinForms forms and their message loop need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(120)), "the wizard did not finish");
            Assert.Null(error);
            Assert.Null(unexpected);
            // OK means the wizard reached Finish rather than being closed after an alert.
            Assert.Equal(DialogResult.OK, wizard.DialogResult);

            string drive = wizard.m_wizardSettings.WritableDeviceOptions.Drive;
            Assert.False(string.IsNullOrEmpty(drive));
            List<object> disks = EngineState.Load(Path.Combine(dir, "state.xml")).Records.FindAll(o => o is SreAPICom.SreSession);
            Assert.Single(disks);
            Assert.Equal(drive, ((SreAPICom.SreSession)disks[0]).Drive);
            Assert.Equal(iso, ((SreAPICom.SreSession)disks[0]).Source);
        }

        /// <summary>
        /// The Drivers page's Add: the driver dialog, on the wizard's SreApiWrapper, opens with its
        /// five detail rows.
        /// </summary>
        [Fact]
        public void DriversPageAddOpensTheDriverDialog()
        {
            // Stays -1 if Shown never fires, so the assertion cannot pass by accident.
            int rows = -1;
            RunOnUiThread(delegate ()
            {
                WizardModifiableSrd wizard = new WizardModifiableSrd(WizardModifiableSrd.ModifiableSrdMode.CreateSrd, Path.GetTempPath(), new SreApiWrapper());
                DlgDriverInfo dlg = new DlgDriverInfo(wizard.m_SreApiWrapper, wizard.m_wizardSettings);
                dlg.Shown += delegate
                {
                    rows = Find<ListView>(dlg).Items.Count;
                    // Deferred so Close runs after the Shown handler returns, letting ShowDialog
                    // return.
                    dlg.BeginInvoke((MethodInvoker)dlg.Close);
                };
                dlg.ShowDialog();
            });
            Assert.Equal(5, rows);
        }

        /// <summary>
        /// The Network options page's firewall box: with no firewall object to read (no COM under
        /// Mono), ticking it asks whether to start the firewall; closing that question unticks it.
        /// </summary>
        [Fact]
        public void TickingFirewallAsksToStartTheFirewall()
        {
            string asked = null;
            // Starts true so the assertion shows the tick was actually undone.
            bool ticked = true;
            RunOnUiThread(delegate ()
            {
                WizardModifiableSrd wizard = new WizardModifiableSrd(WizardModifiableSrd.ModifiableSrdMode.CreateSrd, Path.GetTempPath(), new SreApiWrapper());
                WizPageModifiableSrdNetworkOptions page = wizard.WizardPages.OfType<WizPageModifiableSrdNetworkOptions>().First();
                // Setting Checked opens a modal question that blocks the setter; this timer keeps
                // ticking inside that modal loop and closes the question.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 300;
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f is AlertDialog && f.Visible)
                        {
                            asked = Text(f);
                            f.Close();
                        }
                    }
                };
                timer.Start();
                CheckBox firewall = Find<CheckBox>(page, "m_cbFirewall");
                firewall.Checked = true;
                timer.Stop();
                // Read after the setter returns, which is only once the question has been closed.
                ticked = firewall.Checked;
            });
            // Contains rather than Equal, because Text joins the dialog's caption with every
            // child's text.
            Assert.Contains(Alvovio.Resources.StringTable.GetString("UIM_QUES_START_FIREWALL"), asked);
            Assert.False(ticked);
        }

        /// <summary>
        /// Depth-first, space-joined text of a control and all its children: a form "Q" holding a
        /// label "Start?" and a button "OK" gives "Q Start? OK".
        /// </summary>
        private static string Text(Control parent)
        {
            string text = parent.Text;
            foreach (Control c in parent.Controls)
                text += " " + Text(c);
            return text;
        }

    }
}
