namespace VPro.Tests
{
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// What the test classes share: a UI thread for a screen, and finding the screen's controls.
    /// </summary>
    internal static class TestUi
    {
        /// <summary>
        /// Runs the body on an STA thread, as the screens run; an exception there fails the test.
        /// </summary>
        public static void RunOnUiThread(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(delegate ()
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(120)), "the screen did not finish");
            if (error != null)
                throw new Exception("UI thread failed", error);
        }

        /// <summary>The control of that name anywhere below the parent.</summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            Control[] found = parent.Controls.Find(name, true);
            Assert.True(found.Length > 0, name + " not found on " + parent.GetType().Name);
            return (T)found[0];
        }

        /// <summary>The first control of that type anywhere below the parent; null when there is none.</summary>
        public static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T)
                    return (T)c;
                T found = Find<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
