using System;
using Alvovio.Resources;
using System.Text;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for DisplayExtensionGroup.
	/// </summary>
	public class DisplayExtensionGroup : ListViewItem
	{
		public enum GroupType
		{
			System = 0,			// either Predefined or Override
			User = 1,			// predefined or override ones are not taken into account
			Default = System,	// other names of the predefined groups
			DataMig = System
		}

		/// <summary>
		/// The wrapped ExtensionGroup; Name, Id and Extensions read and write it directly.
		/// </summary>
		private FileBackup.ExtensionGroup m_eg;	// the background object
		private int m_iOrderNumber;				// just stores it for now
		private GroupType m_type = GroupType.User;
		private int m_iImageIndex = ImageService.GetImageIndex( 
			ImageService.Image16.FILETYPE_CUSTOM );	// icon index

		#region constructors
		/// <summary>
		/// Wraps an existing extension group for ui
		/// </summary>
		public DisplayExtensionGroup(FileBackup.ExtensionGroup eg)
		{
			m_eg = eg;
		}

		/// <summary>
		/// Initialize an empty extension group for ui
		/// </summary>
		public DisplayExtensionGroup()
		{
			// A new group gets a fresh GUID as its Id so it can be told apart from other groups.
			m_eg = new FileBackup.ExtensionGroupClass();
			this.m_eg.Id = Guid.NewGuid().ToString();
		}
		#endregion

		public override string ToString()
		{
			return this.m_eg.Name;
		}

		public FileBackup.ExtensionGroup GetExtensionGroup()
		{
			return this.m_eg;
		}

		public string Name
		{
			get
			{
				return this.m_eg.Name;
			}
			set
			{
				this.m_eg.Name = value;
			}
		}

		public string Id
		{
			get
			{
				return this.m_eg.Id;
			}
			set
			{
				this.m_eg.Id = value;
			}
		}

		public GroupType Type
		{
			get
			{
				return this.m_type;
			}
			set
			{
				this.m_type = value;
			}
		}

		/// <summary>
		/// Gets/sets all extensions in the group as
		/// a string array
		/// </summary>
		public string[] Extensions
		{
			get
			{
				return (string[])this.m_eg.GetExtensions();
			}
			set
			{
				// Replaces the whole set: the old extensions are cleared first, so assigning an
				// empty array leaves the group empty and a null array throws.
				this.m_eg.ClearExtensions();
				foreach(string strExt in value)
				{
					this.m_eg.AddExtension( strExt );
				}
			}
		}

		/// <summary>
		/// Gets/Sets the order of the item as written in database
		/// Currently not in use
		/// </summary>
		public int OrderNumber
		{
			get
			{
				return this.m_iOrderNumber;
			}
			set
			{
				this.m_iOrderNumber = value;
			}
		}

		/// <summary>
		/// Gets/Sets the icon index of the displayed
		/// item
		/// </summary>
		public int IconIndex
		{
			get
			{
				return this.m_iImageIndex;
			}
			set
			{
				this.m_iImageIndex = value;
			}
		}

		/// <summary>
		/// Gets a string containing comma separated
		/// extensions as displayed in
		/// the "Properties" column of the FileTypes
		/// page of Options dialog
		/// </summary>
		public string Properties
		{
			get
			{
				// Gives, for example, "<all drives text>; .doc, .txt" with no comma after the last
				// extension.
				StringBuilder sb = new StringBuilder();
				sb.Append( StringTable.GetString( "MSG_ALL_DRIVES" ) );
				sb.Append( "; " );
				string[] exts = this.Extensions;
				for(int i=0;i<exts.Length;++i)
				{
					sb.Append( exts[i] );
					if( i != exts.Length - 1 )
					{
						sb.Append( ", " );
					}
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// Places the name, extensions and their icons into
		/// the item
		/// </summary>
		public void ShowProperties()
		{
			// Rebuilds the columns from scratch: 0 is the name, 1 is the properties text.
			this.SubItems.Clear();
			this.SubItems.Insert( 0, new ListViewItem.ListViewSubItem(
				this, this.Name ) );
			this.SubItems.Insert( 1, new ListViewItem.ListViewSubItem(
				this, this.Properties ) );
			this.ImageIndex = m_iImageIndex;
		}
	}
}
