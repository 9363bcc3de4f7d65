namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Result codes of the network connection calls (UIMainUtils.ValidateNetworkCredentialsDialog).
	/// </summary>
	public static class VProUIUtils
	{
		public static class ConnectStatusCode
		{
			/// <summary>
			/// NO_ERROR: the share is connected.
			/// </summary>
			public const int CONN_SUCCESS = 0;
		}
	}
}
