using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Shell and volume functions of Windows.
	/// </summary>
	internal static class UnManagedMethods
	{
		[DllImport("shell32.dll", CharSet = CharSet.Auto)]
		public static extern bool SHGetPathFromIDList(IntPtr pidl, StringBuilder path);

		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true, EntryPoint = "GetVolumePathName")]
		private static extern bool NativeGetVolumePathName(string fileName, StringBuilder volumePathName, int bufferLength);

		/// <summary>
		/// The mount point of the volume a path lies on; where there is no kernel32 (Mono on Linux)
		/// the path's root.
		/// </summary>
		public static bool GetVolumePathName(string fileName, StringBuilder volumePathName, int bufferLength)
		{
			try
			{
				return NativeGetVolumePathName(fileName, volumePathName, bufferLength);
			}
			catch (DllNotFoundException)
			{
			}
			catch (EntryPointNotFoundException)
			{
			}
			string root = System.IO.Path.GetPathRoot(fileName);
			if (String.IsNullOrEmpty(root))
				return false;
			volumePathName.Append(root);
			return true;
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool GetVolumeNameForVolumeMountPoint(string volumeMountPoint, StringBuilder volumeName, int bufferLength);

		/// <summary>
		/// Frees an item ID list the shell allocated (with the COM task allocator).
		/// </summary>
		public static void SHMemFree(IntPtr pidl)
		{
			if (pidl != IntPtr.Zero)
				Marshal.FreeCoTaskMem(pidl);
		}
	}
}
