/*
 * Holds descriptive data about one installed module: its icon, name, version and sunset version,
 * module name, licensee, install date and path, and license text with a flag for showing it. All
 * of these are fixed by a constructor and only read afterwards; ManagementSystem is the one value
 * that can be set later. AboutEventArgs wraps a single ModuleInfo so that an event can hand it to
 * its handlers.
 */
using System;
using System.Drawing;

namespace Alvovio.UI.Forms
{
	#region ModuleInfo class

	/// <summary>
	/// Summary description for ModuleInfo.
	/// </summary>
	public class ModuleInfo
	{
		/// <summary>
		/// Leaves every field at its default: strings null, ModuleInstallDate DateTime.MinValue,
		/// ShowLicense false.
		/// </summary>
		public ModuleInfo()
		{
		}

		/// <summary>
		/// Chains to the full constructor with licenseInfo null and showLicense false, so the
		/// license is neither stored nor shown.
		/// </summary>
		public ModuleInfo( Icon icon, string name, string version, string sunsetVersion, string moduleName, 
			string licensedToCompany, DateTime moduleInstallDate, string moduleInstallPath ) :

			this( icon, name, version, sunsetVersion, moduleName,
				licensedToCompany, moduleInstallDate, moduleInstallPath, null, false )

		{
			//do nothing
		}
		
		
		public ModuleInfo( Icon icon, string name, string version, string sunsetVersion, string moduleName, 
			string licensedToCompany, DateTime moduleInstallDate, string moduleInstallPath, string licenseInfo, bool showLicense )
		{
			this.icon = icon;
			this.name = name;
			this.version = version;
			this.sunsetVersion = sunsetVersion;
			this.moduleName = moduleName;			
			this.licensedToCompany = licensedToCompany;
			this.moduleInstallDate = moduleInstallDate;
			this.moduleInstallPath = moduleInstallPath;
			this.licenseInfo = licenseInfo;
			this.showLicense = showLicense;
		}

		/// <summary>
		/// Joins the values with single spaces, and null strings add nothing, so a missing license
		/// leaves a trailing space; Icon, ShowLicense and ManagementSystem are left out, and the
		/// install date is converted to local time, then written as a long date in the current
		/// culture.
		/// </summary>
		public override string ToString()
		{
			return this.Name + " " + this.Version + " " + this.SunsetVersion + " " + this.ModuleName + " " +
				this.LicensedToCompany + " " + this.ModuleInstallDate.ToLocalTime().ToLongDateString() +
				" " + this.ModuleInstallPath + " " + this.licenseInfo;
		}

		#region properties

		public Icon Icon
		{ get{ return icon; } }

		public string Name
		{ get{ return name; } }

		public string Version
		{ get{ return version; } }

		public string SunsetVersion
		{ get{ return sunsetVersion; } }

		public string ModuleName
		{ get{ return moduleName; } }
			
		public string LicensedToCompany
		{ get{ return licensedToCompany; } }

		public DateTime ModuleInstallDate
		{ get{ return moduleInstallDate; } }

		public string ModuleInstallPath
		{ get{ return moduleInstallPath; } }

		public string LicenseInfo
		{ get{ return this.licenseInfo; } }

		public bool ShowLicense
		{ get{ return this.showLicense; } }

		/// <summary>
		/// Unlike the other properties, this can change after construction, and no constructor sets
		/// it, so it is null until assigned.
		/// </summary>
		public string ManagementSystem
		{
			get
			{
				return this.managementSystem;
			}
			set
			{
				this.managementSystem = value;
			}
		}

		#endregion

		#region instance variabes

		private Icon icon;
		private string name;
		private string version;
		private string sunsetVersion;
		private string moduleName;			
		private string licensedToCompany;
		private DateTime moduleInstallDate;
		private string moduleInstallPath;
		private string licenseInfo;
		private bool showLicense;
		private string managementSystem;

		#endregion
	}
	#endregion
		
	#region AboutEventArgs class
	/// <summary>
	/// Summary description for AboutEventArgs.
	/// </summary>
	public class AboutEventArgs: EventArgs
	{
		/// <summary>
		/// Leaves ModuleInfo null, so handlers must allow for a missing module.
		/// </summary>
		public AboutEventArgs(){}

		public AboutEventArgs( ModuleInfo moduleInfo )
		{
			this.moduleInfo = moduleInfo;
		}


		public ModuleInfo ModuleInfo
		{ get{ return moduleInfo; } }

		private ModuleInfo moduleInfo;
	} //End of class
	#endregion
} // End of namespace
