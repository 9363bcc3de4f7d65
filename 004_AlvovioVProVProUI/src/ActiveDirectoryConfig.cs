using System;
using System.IO;
using System.DirectoryServices;
using System.Collections;
using System.Windows.Forms;

using Alvovio.UI.Controls;
using Alvovio.VPro.VProUI;
using Alvovio.VPro;

namespace Alvovio.VPro.VProUI
{
	public class ActiveDirectoryConfig
	{
		public ActiveDirectoryConfig()
		{
		}

		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
		public bool  Add(string context, string spn, string machineName)
		{
			 try
			{
				string strDomainDistinguishName="LDAP://" + context;
				DirectoryEntry objDirEntry=new DirectoryEntry(strDomainDistinguishName);  
				// The spn argument becomes the relative name of the new child, with schema class
				// "Computer", so it must be in the form the container accepts as a child name.
				DirectoryEntry objCreateObject=objDirEntry.Children.Add(spn ,"Computer");
				// Children.Add only stages the entry; nothing exists in the directory until
				// CommitChanges writes it.
				objCreateObject.CommitChanges();  
			}
			catch(Exception ex)
			{
				throw ex;
			}
			// Only reached without an exception, so the result is always true.
			return true;
		}

		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
		public bool  Remove(string removeObject)
		{
			 try
			{
				string strDomainDistinguishName="LDAP://" + removeObject;
				DirectoryEntry objDirEntry=new DirectoryEntry(strDomainDistinguishName);  
				DirectoryEntry objRemoveEntry=objDirEntry;
				// The entry is removed from its parent's Children collection, so the
				// path must name the object itself.
				objDirEntry.Parent.Children.Remove(objRemoveEntry); 

			}
			catch(Exception ex)
			{
				throw ex;
			}
			return true;
		}
		/// <summary>
		/// Returns true when the rootDSE entry can be bound and its schema class read, and false on
		/// any exception; the using block disposes the entry in both cases.
		/// </summary>
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
		public static bool  IsDsEnabled()
		{
			bool blnDsEnabled = false;
			try
			{
				using (DirectoryEntry oRoot = new DirectoryEntry())
				{
					oRoot.Path = "LDAP://rootDSE";
					string sClass = oRoot.SchemaClassName;				// this line will throw if no DS on root
				}
				blnDsEnabled = true;			
			}
			catch 
			{
				blnDsEnabled = false;			
			}
			return blnDsEnabled;
		}

		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
		public bool Search (string context, string spn, string operatingSystem, string operatingSystemVersion, string name, ref ArrayList matchingMachines, ref ArrayList notMatchingMachines)
		{
			string strDomainDistinguishName = "LDAP://";
			strDomainDistinguishName += context;
			try
			{
				DirectoryEntry objDirEntry=new DirectoryEntry(strDomainDistinguishName);  
				DirectorySearcher objDirSearcher =new DirectorySearcher(objDirEntry) ;
				// A nonzero PageSize makes FindAll fetch results page by page, so matches beyond
				// one server response are still returned.
				objDirSearcher.PageSize = 1050;
				// Every exclude flag is false, so each non-null criterion must match; spn "X" and
				// name "M*" with the other two null give
				// "(&(objectClass=computer)(serviceprincipalname=X)(name=M*))".
				string strFilter = CreateFilter(spn, false, operatingSystem, false, operatingSystemVersion, false, name, false);
				objDirSearcher.Filter=strFilter;
				objDirSearcher.PropertiesToLoad.Add("servicePrincipalName");
				objDirSearcher.PropertiesToLoad.Add("name");
				SearchResultCollection dirResults = objDirSearcher.FindAll();
				
				foreach ( SearchResult oresult in dirResults)
				{
					DirectoryEntry de = oresult.GetDirectoryEntry();
					// matchingMachines is used without a null check, so it must be non-null;
					// notMatchingMachines may be null to skip the second query.
					matchingMachines.Add(de);
				}

				if (notMatchingMachines != null)
				{
							objDirEntry=new DirectoryEntry(strDomainDistinguishName);  
					objDirSearcher =new DirectorySearcher(objDirEntry) ;
					objDirSearcher.PageSize = 1050;
					// The base filter for the second query keeps only the computer class and the
					// name criterion.
					strFilter = CreateFilter(null, false, null, false, null, false, name, false);
					string strNotMatching = (spn != null ? "(!(serviceprincipalname=" + spn + "))" : "")
						+ (operatingSystem != null ? "(!(operatingSystem=" + operatingSystem + "))" : "")
						+ (operatingSystemVersion != null ? "(!(operatingSystemVersion=" + operatingSystemVersion + "))" : "");
					if (strNotMatching.Length > 0)
						strFilter = strFilter.Substring(0, strFilter.Length - 1) + "(|" + strNotMatching + "))";
					objDirSearcher.Filter=strFilter;
					SearchResultCollection dirResults2 = objDirSearcher.FindAll();

					foreach ( SearchResult oresult in dirResults2)
					{
						DirectoryEntry de = oresult.GetDirectoryEntry();
						notMatchingMachines.Add(de);
					}

				}
				

			}		
			catch (Exception ex)
			{
				throw ex;
			}
			return true;
		}

		/// <summary>
		/// Builds an AND filter over the computer class followed by spn, OS, OS version and name,
		/// in that fixed order; each exclude flag wraps its term as "(!(term))".
		/// </summary>
		private string CreateFilter(string spn, bool excludeSpecificSpn, string operatingSystem, bool excludeSpecificOperatingSystem, string operatingSystemVersion, bool  excludeSpecificOSVersion, string name, bool excludeSpecificName)
		{
			string strItem = null;
			string strFilter = "(&(objectClass=computer)";
			if (spn != null)
			{
				strItem = "(serviceprincipalname=" + spn + ")";
				if (excludeSpecificSpn == true)
					strItem = "(!" + strItem + ")";
			}
			// Appending a null string leaves the filter unchanged, so a null criterion adds no
			// term.
			strFilter += strItem;
			strItem = null;
			if (operatingSystem != null)
			{
				strItem = "(operatingSystem=" + operatingSystem + ")";
				if (excludeSpecificOperatingSystem == true)
					strItem = "(!" + strItem + ")";
			}
			
			strFilter += strItem;
			strItem = null;
			if (operatingSystemVersion != null)
			{
				strItem = "(operatingSystemVersion=" + operatingSystemVersion + ")";
				if (excludeSpecificOSVersion == true)
					strItem = "(!" + strItem + ")";
			}
			
			strFilter += strItem;
			strItem = null;
			if (name != null)
			{
				strItem = "(name=" + name + ")";
				if (excludeSpecificName == true)
					strItem = "(!" + strItem + ")";
			}
			
			strFilter += strItem;
			strFilter += ")";
			return strFilter;
		}
	}
}
