using System.Runtime.InteropServices;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// A network resource for WNetAddConnection2A/3A.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct NETRESOURCEA
	{
		public int dwScope;
		public int dwType;
		public int dwDisplayType;
		public int dwUsage;
		public string lpLocalName;
		public string lpRemoteName;
		public string lpComment;
		public string lpProvider;
	}
}
