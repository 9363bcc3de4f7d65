namespace VPro.Tests
{
    using Alvovio.VPro.ModifiableSrd;
    using Alvovio.VPro.VProUI;
    using Xunit;

    /// <summary>
    /// ModifiableSRD.exe's start: the arguments the console's Tasks menu passes pick the wizard's mode.
    /// </summary>
    public class PartSrdTests
    {
        [Fact]
        public void ConsoleArgumentsPickTheWizardMode()
        {
            Assert.Equal(WizardModifiableSrd.ModifiableSrdMode.CreateSrd, Program.GetMode(new string[0]));
            Assert.Equal(WizardModifiableSrd.ModifiableSrdMode.SetupLor, Program.GetMode(new string[] { "-bootfolder" }));
            Assert.Equal(WizardModifiableSrd.ModifiableSrdMode.RemoveLor, Program.GetMode(new string[] { "-bootfolder", "-uninstall" }));
        }
    }
}
