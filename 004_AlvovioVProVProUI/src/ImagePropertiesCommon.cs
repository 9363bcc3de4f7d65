namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Values the image property screens share.
	/// </summary>
	public static class ImagePropertiesCommon
	{
		/// <summary>
		/// What a job protects (OtherJobItem.iProtectionType).
		/// </summary>
		public enum ImageProtectionType
		{
			eIpFileFolder = 1,
			eIpDisk = 2,
			eIpIncremental = 4,
			eIpContinuous = 8
		}
	}
}
