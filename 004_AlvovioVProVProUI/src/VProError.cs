namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// String-table keys of errors, for Result.
	/// </summary>
	public static class VProError
	{
		public const string ERR_GENERIC = "ERR_GENERIC";
		public const string ERR_UPDATING_SETTINGS = "ERR_UPDATING_SETTINGS";
		public const string ERR_COMMANDFILE_PROPERTIES = "ERR_COMMANDFILE_PROPERTIES";
	}
}
