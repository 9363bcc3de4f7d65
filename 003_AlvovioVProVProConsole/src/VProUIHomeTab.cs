namespace Alvovio.VPro.VProConsole
{
	/// <summary>
	/// The console's tiles, numbered in the order MainForm adds them to the navigation bar.
	/// </summary>
	public enum VProUIHomeTab
	{
		HT_HOME = 0,
		HT_STATUS = 1,
		HT_TASKS = 2,
		HT_TOOLS = 3,
		HT_ADVANCED = 4
	}
}
