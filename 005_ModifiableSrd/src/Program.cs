using System;
using System.Windows.Forms;
using Alvovio.VPro.VProUI;

namespace Alvovio.VPro.ModifiableSrd
{
    /// <summary>
    /// Start of ModifiableSRD.exe, which the console runs from its Agent folder: no argument
    /// creates a recovery disk, -bootfolder sets up the boot-folder recovery and
    /// -bootfolder -uninstall removes it.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            WizardModifiableSrd.ModifiableSrdMode mode = GetMode(args);
            // The recovery environment's support files are looked for beside this program.
            string supportFilesPath = Application.StartupPath;
            // The wizard has no removal step; DlgCustomSrdRemoveLor is the screen that removes it.
            if (mode == WizardModifiableSrd.ModifiableSrdMode.RemoveLor)
                Application.Run(new DlgCustomSrdRemoveLor(supportFilesPath));
            else
                Application.Run(new WizardModifiableSrd(mode, supportFilesPath, new SreApiWrapper()));
        }

        /// <summary>
        /// Maps the console's arguments to the wizard's mode.
        /// </summary>
        public static WizardModifiableSrd.ModifiableSrdMode GetMode(string[] args)
        {
            bool bBootFolder = false;
            bool bUninstall = false;
            foreach (string arg in args)
            {
                if (string.Compare(arg, "-bootfolder", true) == 0)
                    bBootFolder = true;
                else if (string.Compare(arg, "-uninstall", true) == 0)
                    bUninstall = true;
            }
            if (!bBootFolder)
                return WizardModifiableSrd.ModifiableSrdMode.CreateSrd;
            return bUninstall ? WizardModifiableSrd.ModifiableSrdMode.RemoveLor : WizardModifiableSrd.ModifiableSrdMode.SetupLor;
        }
    }
}
