/*
 * Holds UI preferences that persist between sessions and stores them as XML in the user's config
 * folder. SaveUserPreferences serializes the current object and overwrites any earlier file. The
 * static GetUserPreferences reads the file back, and DeleteUserPreferences removes it. Every
 * failure in these three methods is swallowed, so the only sign of a problem is a null result from
 * loading.
 */
using System;
using System.IO; 
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using Alvovio.Resources;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
	#region UserPreferences
	public class UserPreferences
	{
		private const string FILE_NAME = "UserPreferences.xml";

		private int		m_iTile;
		private int 	m_iAdvancedPaneIndex;
		private bool	m_bShowHiddenDrives;
		/// <summary>
		/// Fields with an initializer keep that default when the XML has no matching element,
		/// because the serializer creates the object through the parameterless constructor first.
		/// </summary>
		private bool	m_bShowAdvancedTile = true;
        private bool	m_bShowThreatCon = true;

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to create instances when
		/// loading.
		/// </summary>
		public UserPreferences()
		{
		}

		[XmlElement()]
		public int UserSelectedTile
		{
			get
			{
				return m_iTile;
			}
			set
			{
				m_iTile = value;
			}
		}

		[XmlElement()]
		public int AdvancedPaneIndex
		{
			get
			{
				return m_iAdvancedPaneIndex;
			}
			set
			{
				m_iAdvancedPaneIndex = value;
			}
		}

		[XmlElement()]
		public bool ShowHiddenDrives
		{
			get 
			{
				return m_bShowHiddenDrives;
			}
			set 
			{
				m_bShowHiddenDrives = value;
			}
		}

		[XmlElement()]
		public bool ShowAdvancedTile
		{
			get
			{
				return m_bShowAdvancedTile;
			}
			set
			{
				m_bShowAdvancedTile = value;
			}
		}

        [XmlElement()]
        public bool ShowThreatCon
        {
            get
            {
                return m_bShowThreatCon;
            }
            set
            {
                m_bShowThreatCon = value;
            }
        }

		public void SaveUserPreferences()
		{
			string sConfigPath = VProUtils.GetUserConfigPath();
			string sFilePath = Path.Combine( sConfigPath, FILE_NAME );
			FileStream fs = null;
	
			try
			{
				// CreateDirectory does nothing if the folder already exists, so the first save
				// also creates the folder.
				Directory.CreateDirectory( sConfigPath );

				XmlSerializer Serializer = new XmlSerializer( typeof( UserPreferences ) );
				// FileMode.Create truncates an existing file, so each save fully replaces the
				// previous preferences.
				using( fs = new FileStream( sFilePath, FileMode.Create ) )
				{
					Serializer.Serialize( fs, this );
				}
			} 
			catch ( Exception )
			{
				// Something bad happened trying to preferences, just ignore the error
			}
			finally
			{
				if ( fs != null )
					fs.Close();
			}
		}

		/// <summary>
		/// Returns null when the file is missing, cannot be opened, or is not valid XML for this
		/// type; a null result means no preferences were loaded.
		/// </summary>
		public static UserPreferences GetUserPreferences()
		{
			string sConfigPath = VProUtils.GetUserConfigPath();
			string sFilePath = Path.Combine( sConfigPath, FILE_NAME );
			FileStream fs = null;
	
			try
			{
				XmlSerializer Serializer = new XmlSerializer( typeof( UserPreferences ) );

				fs = new FileStream( sFilePath, FileMode.Open );
				return (UserPreferences)Serializer.Deserialize( fs );	// Success
			} 
			catch ( Exception )
			{
				// Something bad happened trying to preferences, just ignore the error
			}
			finally
			{
				if ( fs != null )
					fs.Close();
			}
			
			return null; // Failure
		}

		public static void DeleteUserPreferences()
		{
			string sConfigPath = VProUtils.GetUserConfigPath();
			string sFilePath = Path.Combine( sConfigPath, FILE_NAME );

			try
			{
				// File.Delete does not throw when the file is absent, so the catch only covers
				// other failures such as access errors.
				File.Delete( sFilePath );
			}
			catch
			{
				// Just ignore it if we can't delete this file.
			}
		}
	}
	#endregion
}
