using System.Collections;
using System.Windows.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// A folder chosen for a file and folder backup or a search: its display name and its folder
	/// (a path, a drive or a folder macro such as those of UIMainUtils.GetPredefinedFolders).
	/// </summary>
	public class FolderSelection : ListViewItem
	{
		private string m_sDisplayName;
		private string m_sFolderName;
		private bool m_bIncludeSubfolders;
		private int m_iOrderNumber;
		private int m_iIconIndex = ImageService.GetImageIndex(ImageService.Image16.FILETYPE_FOLDER);
		private ArrayList m_alExtensionGroups = new ArrayList();

		/// <summary>
		/// A folder the user chose; it has no display name of its own.
		/// </summary>
		public FolderSelection(string sFolderName)
		{
			m_sFolderName = sFolderName;
			Text = sFolderName;
		}

		public FolderSelection(string sDisplayName, string sFolderName)
		{
			m_sDisplayName = sDisplayName;
			m_sFolderName = sFolderName;
			Text = sDisplayName;
		}

		public string DisplayName
		{
			get { return m_sDisplayName; }
		}

		public string FolderName
		{
			get { return m_sFolderName; }
			set { m_sFolderName = value; }
		}

		public bool IncludeSubfolders
		{
			get { return m_bIncludeSubfolders; }
			set { m_bIncludeSubfolders = value; }
		}

		public int OrderNumber
		{
			get { return m_iOrderNumber; }
			set { m_iOrderNumber = value; }
		}

		public int IconIndex
		{
			get { return m_iIconIndex; }
			set { m_iIconIndex = value; }
		}

		/// <summary>
		/// The file types (extension groups) backed up from the folder; none means all files.
		/// </summary>
		public DisplayExtensionGroup[] ExtensionGroups
		{
			get { return (DisplayExtensionGroup[])m_alExtensionGroups.ToArray(typeof(DisplayExtensionGroup)); }
		}

		public void AddExtensionGroup(DisplayExtensionGroup group)
		{
			m_alExtensionGroups.Add(group);
		}

		public void ClearExtensionGroups()
		{
			m_alExtensionGroups.Clear();
		}

		/// <summary>
		/// Column 0 the name, column 1 whether subfolders are included and the file types.
		/// </summary>
		public void ShowProperties()
		{
			string properties = StringTable.GetString(m_bIncludeSubfolders
				? "UIM_LABEL_SUMMARY_INCLUDE_SUBFOLDERS" : "UIM_LABEL_SUMMARY_EXCLUDE_SUBFOLDERS");
			foreach (DisplayExtensionGroup group in m_alExtensionGroups)
				properties += "; " + group.Name;
			SubItems.Clear();
			SubItems.Insert(0, new ListViewSubItem(this, ToString()));
			SubItems.Insert(1, new ListViewSubItem(this, properties));
			ImageIndex = m_iIconIndex;
		}

		public override string ToString()
		{
			return m_sDisplayName ?? m_sFolderName;
		}
	}
}
