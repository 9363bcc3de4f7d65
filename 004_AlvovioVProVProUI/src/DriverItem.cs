using System;

using SreAPICom;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for DriverItem.
	/// </summary>
	[Serializable]
	public class DriverItem
	{
		private IDriverInfo m_Item;
		private bool m_driverMustBeMined;

		/// <summary>
		/// Flag to indicate (for the LTNT driver only) whether or not the driver supports 64-bit.
		/// </summary>
		private bool m_Is64BitDriver;

		/// <summary>
		/// Location of Driver
		/// </summary>
		private string m_driverLocation;

		public DriverItem()
		{
		}

		public IDriverInfo Item
		{
			get{return m_Item;}
			set{m_Item = value;}
		}

		public bool DriverMustBeMined
		{
			get{return m_driverMustBeMined;}
			set{m_driverMustBeMined = value;}
		}

		public bool Is64BitDriver
		{
			get { return m_Is64BitDriver; }
			set { m_Is64BitDriver = value; }
		}

		public string DriverLocation
		{
			get{return m_driverLocation; }
			set {m_driverLocation = value; }
		}

		/// <summary>
		/// Decides the 64-bit flag before GetSysDriverFile runs, because that method picks its file
		/// list by this flag, so the order of these steps matters.
		/// </summary>
		public DriverItem(IDriverInfo item, bool driverMustBeMined)
		{
			this.Item = item;
			this.DriverMustBeMined = driverMustBeMined;
			string[] driverFiles = (string[])item.vDrvFilesIncompatible;
			// Any entry in the incompatible file list marks the driver as 64-bit; an empty list
			// means 32-bit. A null list also means 32-bit.
			if( driverFiles != null && driverFiles.Length > 0 )
			{
				this.Is64BitDriver = true;
			}
			else
			{
				this.Is64BitDriver = false;
			}

			// We no longer display driver files in UI, but we still need the .sys filename.
			if( string.IsNullOrEmpty(this.Item.sDriversysFile) ) 
			{
				// This writes back into the wrapped IDriverInfo, so the caller's object gets the
				// .sys name too.
				this.Item.sDriversysFile = GetSysDriverFile();
			}

			// Set to empty string for backwards compatibility with setting files in .Net 1.1
			this.DriverLocation = "";
		}

		/// <summary>
		/// Returns the driver .sys file for this driver.
		/// </summary>
		private string GetSysDriverFile()
		{
			// Takes the first name ending in ".SYS", compared upper-case so ".sys" matches as
			// well; gives an empty string when none matches or the list is null.
			if( !this.Is64BitDriver )		// 32-bit driver
			{
				if( this.Item.vDrvFileNames != null )
				{
					string[] driverFiles = (string[])Item.vDrvFileNames;
					for( int i = 0; i < driverFiles.Length; i++ )
					{
						if( driverFiles[i].ToUpper().EndsWith( ".SYS" ) )
						{
							return driverFiles[i];
						}
					}
				}
			}
			else							// 64-bit driver
			{
				if( this.Item.vDrvFilesIncompatible != null )
				{
					string[] driverFiles = (string[])Item.vDrvFilesIncompatible;
					for( int i = 0; i < driverFiles.Length; i++ )
					{
						if( driverFiles[i].ToUpper().EndsWith( ".SYS" ) )
						{
							return driverFiles[i];
						}
					}
				}
			}

			// Return an empty string if we didn't find it.
			return string.Empty;
		}

		//Return the driver display name.
		public override string ToString()
		{
			// Display name falls back in order: description, then the last segment of
			// DriverLocation, then the class GUID. For example "C:\drv\foo.sys" shows as
			// "foo.sys".
			string nameString = m_Item.sDescription;
			String driverLocation = this.DriverLocation;

			if(String.IsNullOrEmpty(nameString))
			{
				if (!String.IsNullOrEmpty(driverLocation))
				{
					// Splits on both back and forward slashes; a trailing slash leaves an empty
					// last segment and so an empty name.
					String[] locationNames = driverLocation.Split(@"\/".ToCharArray());
					int len = locationNames.Length;
					nameString = locationNames[len - 1];
				}
				else
				{
					nameString = m_Item.sClassGuid;
				}
			}

			return nameString;
		}
	}
}
