/*
 * Tests a VProConnection built over a ProtectorAutoClass, plus the string table, Result and
 * VProUtils helpers that the screens call directly. Before each connection is created,
 * VPRO_STANDIN_STATE is pointed at a new temp XML path, so each test starts from its own state.
 * The connection raises its events on other threads, so tests subscribe first, make the change,
 * then block on a ManualResetEvent with a timeout. The job-lock test runs on its own STA thread,
 * and a WinForms timer closes any form the check opens.
 */
namespace VPro.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Alvovio.Resources;
    using Alvovio.VPro.VProUI;
    using VProAuto;
    using VProObj;
    using Xunit;

    /// <summary>
    /// The 004 core: the connection raising its events from the engine's changes (through the
    /// engine stand-in), the string table's Format, Result's message, and the VProUtils rules the
    /// screens rest on (display texts of volumes and locations, job locking).
    /// </summary>
    public class Part004CoreTests
    {
        /// <summary>
        /// Upper bound in milliseconds for each event wait; when WaitOne times out it returns
        /// false, so the test fails with a message instead of hanging.
        /// </summary>
        private const int WAIT_MS = 20000;

        /// <summary>
        /// A connection to a fresh engine state of its own (an empty state file in the temp folder).
        /// </summary>
        private static VProConnection NewConnection()
        {
            // This is set before the ProtectorAutoClass is constructed, and a new "N"-format GUID
            // makes the file name unique on every call.
            Environment.SetEnvironmentVariable("VPRO_STANDIN_STATE",
                Path.Combine(Path.GetTempPath(), "vpro-core-" + Guid.NewGuid().ToString("N") + ".xml"));
            return new VProConnection(new ProtectorAutoClass(), null);
        }

        private static VProConnection Connect()
        {
            // Connect gives the tests that need a live connection a connected one, and fails at
            // once if the connection event never comes.
            VProConnection conn = NewConnection();
            ManualResetEvent changed = new ManualResetEvent(false);
            // The handler is attached before ConnectComputer so an event raised during or right
            // after the call cannot be missed.
            conn.ComputerConnectionChanged += delegate { changed.Set(); };
            conn.ConnectComputer();
            Assert.True(changed.WaitOne(WAIT_MS), "no ComputerConnectionChanged");
            return conn;
        }

        [Fact]
        public void ConnectingReportsStatusAndConnection()
        {
            VProConnection conn = NewConnection();
            ManualResetEvent changed = new ManualResetEvent(false);
            string status = null;
            // Each StatusInfoChanged overwrites the captured description, so only the last one is
            // kept; the test only checks that at least one arrived.
            conn.StatusInfoChanged += delegate (VProConnection c, string description, int progress) { status = description; };
            conn.ComputerConnectionChanged += delegate { changed.Set(); };
            conn.ConnectComputer();
            Assert.True(changed.WaitOne(WAIT_MS), "no ComputerConnectionChanged");
            Assert.True(conn.IsConnected);
            Assert.True(conn.IsLocalComputer);
            Assert.NotNull(status);
        }

        [Fact]
        public void AJobAddedToTheEngineRaisesImageJobsChanged()
        {
            VProConnection conn = Connect();
            ManualResetEvent changed = new ManualResetEvent(false);
            conn.ImageJobsChanged += delegate { changed.Set(); };
            ImageJobClass job = new ImageJobClass();
            // The ID is written as a braced, upper-case GUID string.
            job.ID = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            job.DisplayName = "Core test";
            // The job is added through conn.Protector and not through the connection, so the test
            // proves the connection notices changes made to the engine behind it.
            conn.Protector.AddImageJob(job);
            Assert.True(changed.WaitOne(WAIT_MS), "no ImageJobsChanged");
            // Jobs is read only after the event, so the new job must already be in the
            // connection's list by then.
            Assert.Contains(conn.Jobs, j => j.ID == job.ID);
        }

        [Fact]
        public void RescanningDisksRaisesVolumesChangedThenRescanDisksComplete()
        {
            VProConnection conn = Connect();
            List<string> events = new List<string>();
            ManualResetEvent complete = new ManualResetEvent(false);
            // The handlers may run on another thread, so every access to the list is locked.
            conn.VolumesChanged += delegate { lock (events) events.Add("volumes"); };
            conn.RescanDisksComplete += delegate { lock (events) events.Add("complete"); complete.Set(); };
            conn.RescanDisks();
            Assert.True(complete.WaitOne(WAIT_MS), "no RescanDisksComplete");
            lock (events)
                Assert.True(events.IndexOf("volumes") >= 0 && events.IndexOf("volumes") < events.IndexOf("complete"));
            Assert.Equal(1, conn.NumberOfRescanDisks);
        }

        [Fact]
        public void FormatFillsTheKeysTextAndTakesAnUnknownKeyAsTheFormat()
        {
            // The key's text is not pinned down; the test only requires that the argument appears
            // and that no "{0}" placeholder is left.
            string text = StringTable.Format("ERR_CONNECTING", "PC-42");
            Assert.Contains("PC-42", text);
            Assert.DoesNotContain("{0}", text);
            // "{0} of {1}" is not a key, so the string itself is used as the format: 1 and 2 give
            // "1 of 2".
            Assert.Equal("1 of 2", StringTable.Format("{0} of {1}", 1, 2));
        }

        [Fact]
        public void ResultsMessageIsItsKeysTextFilled()
        {
            Result result = new Result("ERR_PASSWORD_TOOSHORT", 8);
            // Message must equal the key's text filled with the same arguments, here 8.
            Assert.Equal(StringTable.Format("ERR_PASSWORD_TOOSHORT", 8), result.Message);
            Assert.Equal(StringTable.GetString("ERR_GENERIC"), new Result("ERR_GENERIC").GetString());
            try
            {
                // Result can be thrown and caught, so it derives from Exception, and its Message
                // carries the key's text.
                throw new Result("ERR_GENERIC");
            }
            catch (Result r)
            {
                Assert.Equal(StringTable.GetString("ERR_GENERIC"), r.Message);
            }
        }

        [Fact]
        public void AVolumeShowsAsNameAndMountPoint()
        {
            VolumeClass named = new VolumeClass();
            named.DisplayName = "System";
            named.MountPoint = "C:\\";
            VolumeClass unnamed = new VolumeClass();
            unnamed.MountPoint = "D:\\";
            // With a name the text is "Name (MountPoint)"; with no name only the mount point is
            // shown.
            Assert.Equal("System (C:\\)", VProUtils.GetVolumeDisplayText(named));
            Assert.Equal("D:\\", VProUtils.GetVolumeDisplayText(unnamed));
        }

        [Fact]
        public void AnOpenStoragePathParsesIntoALocationThatShowsTheSamePath()
        {
            OstLocationClass loc = new OstLocationClass();
            // The text before ':' becomes the plugin name, and the next two '/' parts become
            // server and LSU.
            Assert.True(VProUtils.ParseOpenStoragePath("Plug:server1/lsu1/backups", loc));
            Assert.Equal("Plug", loc.OstPluginName);
            Assert.Equal("server1", loc.ServerName);
            Assert.Equal("lsu1", loc.LSU);
            // The display path rebuilds the full input, so the trailing "backups" part is kept by
            // the parse as well.
            Assert.Equal("Plug:server1/lsu1/backups", VProUtils.GetLocationDisplayPath(loc));
            // A drive path has no plugin prefix and is refused; the null location shows the
            // refusal needs no location object.
            Assert.False(VProUtils.ParseOpenStoragePath("C:\\backups", null));
        }

        [Fact]
        public void ADestinationIsFoundByItsPathIgnoringCaseAndTrailingSlash()
        {
            FolderLocationClass folder = new FolderLocationClass();
            folder.Path = "E:\\Backups";
            List<IImageLocation> destinations = new List<IImageLocation>();
            // On an empty list the destination is added and the same object is returned.
            Assert.Same(folder, VProUtils.AddBackUpDestination(destinations, folder));
            FolderLocationClass same = new FolderLocationClass();
            same.Path = "e:\\backups\\";
            // A path that differs only in case and a trailing backslash matches the stored one, so
            // the stored object comes back and nothing is added.
            Assert.Same(folder, VProUtils.AddBackUpDestination(destinations, same));
            Assert.Single(destinations);
            Assert.Same(folder, VProUtils.LookupDestination("E:\\BACKUPS", destinations));
        }

        [Fact]
        public void AManagedJobIsLockedAndAPlainJobIsNot()
        {
            // This connection is never connected; the jobs go straight into the engine through
            // Protector.
            VProConnection conn = NewConnection();
            ImageJobClass plain = new ImageJobClass();
            plain.ID = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            plain.DisplayName = "Plain";
            ImageJobClass managed = new ImageJobClass();
            managed.ID = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            managed.DisplayName = "Managed";
            managed.Managed = true;
            conn.Protector.AddImageJob(plain);
            conn.Protector.AddImageJob(managed);

            // The start values are the opposite of the expected ones, so a thread that never
            // assigns them makes the asserts fail.
            bool plainLocked = true;
            bool managedLocked = false;
            Exception error = null;
            Thread ui = new Thread(delegate ()
            {
                try
                {
                    // The warning about the managed job is dismissed from code.
                    System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
                    closer.Interval = 200;
                    closer.Tick += delegate
                    {
                        // The open forms are copied into a list first because closing a form
                        // changes Application.OpenForms while it is being enumerated.
                        foreach (Form f in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                            f.Close();
                    };
                    // The timer ticks on this thread's message loop, which keeps running while a
                    // modal warning is shown, so every 200 ms any open form is closed.
                    closer.Start();
                    plainLocked = VProUtils.IsJobLockedOrManaged(null, "test", conn, plain);
                    managedLocked = VProUtils.IsJobLockedOrManaged(null, "test", conn, managed);
                    closer.Stop();
                }
                catch (Exception ex)
                {
                    // An exception on this thread would not fail the test by itself, so it is kept
                    // and asserted null after the join.
                    error = ex;
                }
            });
            // WinForms forms need a single-threaded apartment thread.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(60000), "the warning was not closed");
            Assert.Null(error);
            Assert.False(plainLocked);
            Assert.True(managedLocked);
        }
    }
}
