/*
 * These tests drive the library's forms and controls by finding buttons by name, pressing them,
 * and pumping messages before each assertion. Small subclasses (TestPage, CountingPage, TestSheet)
 * override the library's virtual hooks to count calls or to refuse Next and Apply. That lets the
 * assertions check which hooks the wizard and property sheet call, how often, and in what order.
 * The three settings forms share state only through a per-run settings key. The settings test
 * deletes that key's file under the roaming application-data folder once the UI thread is done.
 */
namespace VPro.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Alvovio.UI.Controls;
    using Alvovio.UI.Forms;
    using Alvovio.UI.Wizards;
    using Xunit;
    using static TestUi;

    /// <summary>
    /// The maker's UI library: the wizard's page order and buttons, the property sheet's Apply,
    /// the settings form's save and restore, the tile bar, the alert's answer and the list's
    /// column sort. Forms are shown under Xvfb and closed from code.
    /// </summary>
    public class Part002Tests
    {

        /// <summary>
        /// Searches all descendants, so the name only has to be unique within the form; the [0]
        /// throws if no control has that name.
        /// </summary>
        private static void Click(Control root, string buttonName)
        {
            Button button = (Button)root.Controls.Find(buttonName, true)[0];
            // Button.PerformClick does nothing on a button that can't be selected, so without this
            // check a hidden or disabled button would make the test pass or fail for the wrong
            // reason.
            Assert.True(button.Visible && button.Enabled, buttonName + " can't be pressed");
            button.PerformClick();
            // Processes anything the click handler posted, such as visibility or layout changes,
            // before the caller inspects the form.
            Application.DoEvents();
        }

        /// <summary>
        /// Counts each Activate call, and its Next returns AllowNext so a test can make the page
        /// refuse to move on.
        /// </summary>
        private class TestPage : ClassicWizardPage
        {
            public bool AllowNext = true;
            public int Activations;

            public TestPage(string name)
            {
                this.Name = name;
            }

            public override void Activate()
            {
                Activations++;
            }

            public override bool Next()
            {
                return AllowNext;
            }
        }

        [Fact]
        public void WizardShowsPagesInOrderSkipsHiddenOnesAndSetsButtons()
        {
            RunOnUiThread(delegate
            {
                TestPage first = new TestPage("first");
                TestPage skipped = new TestPage("skipped");
                TestPage last = new TestPage("last");
                skipped.ShowPage = false;
                last.ShowButtonNext = false;
                last.ShowButtonFinish = true;

                using (ClassicWizard wizard = new ClassicWizard())
                {
                    // The array order is the page order; the middle page has ShowPage off and must
                    // never be shown.
                    wizard.WizardPages = new ClassicWizardPage[] { first, skipped, last };
                    wizard.Show();
                    Application.DoEvents();

                    Assert.True(first.Visible);
                    // Showing the wizard activates the first page exactly once.
                    Assert.Equal(1, first.Activations);
                    Assert.Same(wizard, first.WizParent);
                    Button back = (Button)wizard.Controls.Find("btnBack", true)[0];
                    Button next = (Button)wizard.Controls.Find("btnNext", true)[0];
                    Button finish = (Button)wizard.Controls.Find("btnFinish", true)[0];
                    // Back is off on the first page, and the finish flags set on the last page
                    // don't apply here.
                    Assert.False(back.Enabled);
                    Assert.True(next.Visible && next.Enabled);
                    Assert.False(finish.Visible);

                    // A page that refuses Next keeps the wizard where it is.
                    first.AllowNext = false;
                    Click(wizard, "btnNext");
                    Assert.True(first.Visible);
                    Assert.False(last.Visible);

                    // A page turning its Next off takes effect through UpdatePageButtons.
                    first.EnableButtonNext = false;
                    wizard.UpdatePageButtons();
                    Assert.False(next.Enabled);
                    first.EnableButtonNext = true;
                    wizard.UpdatePageButtons();

                    first.AllowNext = true;
                    Click(wizard, "btnNext");
                    // Zero activations shows the hidden page was passed over without being
                    // activated, not activated and then left.
                    Assert.Equal(0, skipped.Activations);
                    Assert.True(last.Visible);
                    Assert.False(first.Visible);
                    Assert.True(back.Enabled);
                    // On the last page its own flags apply: Next hidden, Finish shown.
                    Assert.False(next.Visible);
                    Assert.True(finish.Visible);

                    Click(wizard, "btnBack");
                    Assert.True(first.Visible);
                    // Going back activates the first page again, so the count goes from 1 to 2.
                    Assert.Equal(2, first.Activations);

                    Click(wizard, "btnNext");
                    // Next from the first page lands on the last page again, where Finish closes
                    // the wizard with OK.
                    Click(wizard, "btnFinish");
                    Assert.Equal(DialogResult.OK, wizard.DialogResult);
                    Assert.False(wizard.Visible);
                }
            });
        }

        /// <summary>
        /// Counts page-level Apply calls, and AllowApply lets a test make the page refuse.
        /// </summary>
        private class CountingPage : RandomAccessDialogPage
        {
            public int Applied;
            public bool AllowApply = true;

            public CountingPage(string name)
            {
                this.Name = name;
                this.PageTitle = name;
            }

            public override bool Apply()
            {
                Applied++;
                return AllowApply;
            }
        }

        /// <summary>
        /// Counts the sheet-level Apply, which always succeeds, so the test can tell whether the
        /// sheet got past its pages.
        /// </summary>
        private class TestSheet : RandomAccessDialog
        {
            public int DialogApplied;

            public override bool Apply()
            {
                DialogApplied++;
                return true;
            }
        }

        [Fact]
        public void PropertySheetAppliesOnlyChangedPagesAndKeepsARefusingPageOpen()
        {
            RunOnUiThread(delegate
            {
                CountingPage general = new CountingPage("general");
                CountingPage other = new CountingPage("other");
                using (TestSheet sheet = new TestSheet())
                {
                    sheet.AddPage(general);
                    sheet.AddPage(other);
                    sheet.Show();
                    Application.DoEvents();
                    Assert.True(general.Visible);

                    Button apply = (Button)sheet.Controls.Find("btnApply", true)[0];
                    // Apply stays disabled until a page reports a change through
                    // NotifyDataChanged.
                    Assert.False(apply.Enabled);
                    sheet.NotifyDataChanged(general);
                    Assert.True(general.Dirty);

                    Click(sheet, "btnApply");
                    Assert.Equal(1, general.Applied);
                    // Only the page marked dirty is applied. The sheet's own Apply runs once after
                    // it, and then the dirty flag and the Apply button are cleared.
                    Assert.Equal(0, other.Applied);
                    Assert.Equal(1, sheet.DialogApplied);
                    Assert.False(general.Dirty);
                    Assert.False(apply.Enabled);
                    Assert.True(sheet.Visible);

                    // OK with a page that refuses its Apply brings that page forward and stays open.
                    sheet.NotifyDataChanged(other);
                    other.AllowApply = false;
                    Click(sheet, "btnOK");
                    Assert.True(sheet.Visible);
                    Assert.True(other.Visible);
                    // Still 1: a page that refuses its Apply stops the sheet-level Apply from
                    // running.
                    Assert.Equal(1, sheet.DialogApplied);

                    other.AllowApply = true;
                    Click(sheet, "btnOK");
                    Assert.Equal(DialogResult.OK, sheet.DialogResult);
                    // After the page accepts, OK runs the sheet Apply a second time and closes
                    // with OK.
                    Assert.Equal(2, sheet.DialogApplied);
                    Assert.False(sheet.Visible);
                }
            });
        }

        [Fact]
        public void SettingsFormSavesItsBoundsAndTheNextOneRestoresThem()
        {
            // A fresh key per run means no settings file from another run can feed the restore;
            // the same key ties the three forms together.
            string key = "Part002Tests." + Guid.NewGuid().ToString("N");
            RunOnUiThread(delegate
            {
                Rectangle saved = new Rectangle(37, 41, 420, 310);
                using (PersistedSettingsForm form = new PersistedSettingsForm())
                {
                    form.SettingsKey = key;
                    form.SaveSettings = true;
                    form.StartPosition = FormStartPosition.Manual;
                    form.Show();
                    Application.DoEvents();
                    // After the window is shown, Bounds is set and then read back. The comparison
                    // later uses the bounds the window really got, not the requested rectangle.
                    form.Bounds = saved;
                    Application.DoEvents();
                    saved = form.Bounds;
                    form.Close();
                }

                using (PersistedSettingsForm form = new PersistedSettingsForm())
                {
                    form.SettingsKey = key;
                    // The second form asks to restore location, size and window state from what
                    // the first one saved on close.
                    form.PersistLocation = true;
                    form.PersistSize = true;
                    form.PersistWindowState = true;
                    form.Show();
                    Application.DoEvents();
                    Assert.Equal(saved.Location, form.Location);
                    Assert.Equal(saved.Size, form.Size);
                    Assert.Equal(FormWindowState.Normal, form.WindowState);
                    form.Close();
                }

                // A form that doesn't ask for them keeps its own bounds.
                using (PersistedSettingsForm form = new PersistedSettingsForm())
                {
                    form.SettingsKey = key;
                    form.StartPosition = FormStartPosition.Manual;
                    // This form has the same key but none of the persist flags, so the size it
                    // sets must survive showing; only the size is checked.
                    form.Bounds = new Rectangle(5, 6, 300, 200);
                    form.Show();
                    Application.DoEvents();
                    Assert.Equal(new Size(300, 200), form.Size);
                    form.Close();
                }
            });
            // Runs after the UI thread has finished, removing the file the first form wrote under
            // the per-run key.
            File.Delete(Path.Combine(Path.Combine(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Alvovio"), "Settings"), key + ".txt"));
        }

        [Fact]
        public void CheckingATileUnchecksTheOtherAndRaisesTileCheckedChanged()
        {
            RunOnUiThread(delegate
            {
                PrimaryNavBar bar = new PrimaryNavBar();
                Tile home = new Tile("Home", null, 0);
                Tile tools = new Tile("Tools", null, 1);
                bar.Items.Add(home);
                bar.Items.Add(tools);
                List<string> raised = new List<string>();
                bar.TileCheckedChanged += delegate (object sender, TileEventArgs e)
                {
                    raised.Add(e.Tile.Text + "=" + e.Tile.Checked);
                };

                // With nothing checked, checking Home raises a single event.
                home.Checked = true;
                Assert.Same(home, bar.CheckedTile);
                tools.Checked = true;
                Assert.Same(tools, bar.CheckedTile);
                Assert.False(home.Checked);
                // The order shows the old tile is unchecked, with its own event, before the new
                // tile's event is raised.
                Assert.Equal(new string[] { "Home=True", "Home=False", "Tools=True" }, raised.ToArray());

                // Removing the checked tile leaves the bar with no checked tile.
                bar.Items.Remove(tools);
                Assert.Null(bar.CheckedTile);
                // The bar is never placed on a form, so it is disposed here explicitly.
                bar.Dispose();
            });
        }

        [Fact]
        public void AlertDialogReturnsTheButtonPressed()
        {
            RunOnUiThread(delegate
            {
                // AlertDialog.Show blocks in the dialog's modal loop, so only a Forms timer
                // ticking on this same thread can reach the dialog and press No.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f is AlertDialog)
                        {
                            // The timer is stopped before the click, so no later tick looks for
                            // another dialog.
                            timer.Stop();
                            Button no = (Button)f.Controls.Find("btnNo", true)[0];
                            no.PerformClick();
                            return;
                        }
                    }
                };
                timer.Start();
                DialogResult result = AlertDialog.Show("Remove it?", "Test", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                timer.Dispose();
                Assert.Equal(DialogResult.No, result);
            });
        }

        [Fact]
        public void ListViewSortsByTheChosenColumn()
        {
            RunOnUiThread(delegate
            {
                using (Form form = new Form())
                {
                    SymListView list = new SymListView();
                    list.View = View.Details;
                    list.Columns.Add("Name");
                    list.Columns.Add("Size");
                    list.Items.Add(new ListViewItem(new string[] { "b", "2" }));
                    list.Items.Add(new ListViewItem(new string[] { "a", "3" }));
                    list.Items.Add(new ListViewItem(new string[] { "c", "1" }));
                    form.Controls.Add(list);
                    form.Show();

                    // Sorting is set before SortColumn. Descending by the second column (3, 2, 1)
                    // puts "a" first and "c" last.
                    list.Sorting = SortOrder.Descending;
                    list.SortColumn = 1;
                    // ColumnSortOrder reports the order set through Sorting.
                    Assert.Equal(SortOrder.Descending, list.ColumnSortOrder);
                    Assert.Equal("a", list.Items[0].Text);
                    Assert.Equal("c", list.Items[2].Text);

                    // Switching to ascending re-sorts by the same column: sizes 1, 2, 3 give "c"
                    // first and "a" last.
                    list.ColumnSortOrder = SortOrder.Ascending;
                    Assert.Equal("c", list.Items[0].Text);
                    Assert.Equal("a", list.Items[2].Text);
                    form.Close();
                }
            });
        }
    }
}
