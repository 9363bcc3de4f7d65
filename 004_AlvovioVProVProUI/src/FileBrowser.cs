/*
 * Holds data for drives mounted from image files and for file selections shown as list view rows.
 * MountedDrive pairs an image file path with a drive letter, keeping the VProObj.Image when it is
 * built from one; FileSelection is a ListViewItem that stores a full path and fills its columns
 * from it when ShowProperties is called.
 */
using System;
using System.Windows.Forms;
using System.IO;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Mounted Drive Structure
    /// </summary>
    public class MountedDrive
    {
        VProObj.Image m_Image;           // VPro Image Object
        string m_sFilename;
        string m_sDrive;                 // New drive letter
        /// <summary>
        /// Reads img.Filename, so img must not be null.
        /// </summary>
        public MountedDrive(VProObj.Image img, string sDrive) {m_Image = img; m_sFilename = img.Filename; m_sDrive = sDrive;}
        /// <summary>
        /// Leaves Image null until it is set.
        /// </summary>
        public MountedDrive(string sFilename, string sDrive) {m_sFilename = sFilename; m_sDrive = sDrive;}
        public VProObj.Image Image
        {
            get { return m_Image; }
            set { m_Image = value; }
        }
        public string sFileName
        {
            get { return m_sFilename; }
            set { m_sFilename = value; }
        }
        public string sDrive
        {
            get { return m_sDrive; }
            set { m_sDrive = value; }
        }
    }
    
    /// <summary>
    /// File Selection Object used as a ListViewItem to display a selection made in FileBrowser
    /// </summary>
    public class FileSelection : ListViewItem
    {
        private string m_sFullName;
        public FileSelection() {}
        public FileSelection(string sFullName)
        {
            m_sFullName = sFullName;
        }
        public string FullName
        {
            get { return m_sFullName; }
            set { m_sFullName = value; }
        }        
        public string FileName
        {
            get
            {
                // A new FileInfo is built on each read, so FullName must be set first; for
                // "C:\a\b.txt" FileName gives "b.txt" and FolderName gives "C:\a".
                FileInfo fileInfo = new FileInfo(m_sFullName);
                return fileInfo.Name;
            }
        }
        public string FolderName
        {
            get
            {
                FileInfo fileInfo = new FileInfo(m_sFullName);
                return fileInfo.DirectoryName;
            }
        }
        public void ShowProperties()
        {
            // The first subitem is the item's own text, so after clearing, the folder shows in the
            // first column and the file name in the second.
            SubItems.Clear();
            SubItems.Insert(0, new ListViewSubItem(this, FolderName));
            SubItems.Insert(1, new ListViewSubItem(this, FileName));  
            ImageIndex = ImageService.GetImageIndex(ImageService.Image16.FILETYPE_FILE);
        }
    }

    
}
