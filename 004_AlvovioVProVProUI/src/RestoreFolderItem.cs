/*
 * Builds a list view row for one folder in the restore view. The item keeps the full path, while
 * its columns show the folder name and its parent. One constructor normalizes a plain path. The
 * other keeps the path as given, trims a root prefix from the parent (or from the name of a root
 * folder), and records the original drive letter. ShowProperties fills the columns, optionally
 * passing the parent through ReplaceWellKnownFolders.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Alvovio.Resources;
using System.IO;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// <p>
    /// Used in restore. The list view item itself keeps the entire folder path and the
    /// sub items in the grid show only the name and parent folder.
    /// </p>
    /// </summary>
    public class RestoreFolderItem : ListViewItem
    {

        private string m_sFolder;
        private string m_sName;
        private string m_sParentFolder;
        private string m_sOrigDriveLetter;

        /// <summary>
        /// For a root such as "C:\" DirectoryInfo.Parent is null, so the parent column stays empty.
        /// </summary>
        public RestoreFolderItem(string sFolder)
        {
            m_sFolder = UIMainUtils.NormalizePath(sFolder);
            DirectoryInfo di = new DirectoryInfo(m_sFolder);

            // Get the name and parent folder
            m_sName = di.Name;

            if (di.Parent != null)
            {
                m_sParentFolder = di.Parent.FullName;                        
            }
            else
            {
                m_sParentFolder = "";
            }

        }

        /// <summary>
        /// From classifier database
        /// </summary>
        public RestoreFolderItem(string sFolder, string sRootFolder, string origDriveLetter)
        {

            // The path is used as given, without NormalizePath. sRootFolder must be non-empty and
            // no longer than the parent path plus one, or the Substring calls below throw.
            m_sFolder = sFolder;
            DirectoryInfo di = new DirectoryInfo(m_sFolder);

            // Get the name and parent folder
            m_sName = di.Name;

            if (di.Parent != null)
            {
                string sPF = di.Parent.FullName;

                
                if (sRootFolder  != null)
                {
                    // Get the data relative to the root folder starting backslash ( sRootFolder == "X:" sF = \data)
                    sPF = sPF.Substring(sRootFolder.Length - 1 );
                }

                if (sPF.Length == 0 )
                    sPF = ""; // do not show a \ for the root folder

                m_sParentFolder = sPF;
            }
            else
            {
                if (sRootFolder != null)
                {
                    // A folder with no parent is cut in the same way, so its name is shown
                    // relative to the root too.
                    m_sName = m_sName.Substring( sRootFolder.Length - 1);
                }

                m_sParentFolder = "";
            }
            // Only this constructor sets the drive letter; with the other one OrigDriveLetter
            // returns null.
            m_sOrigDriveLetter = origDriveLetter;

            //  show in tooltip
            this.Tag = m_sFolder;

        }


        /// <summary>
        /// Populates the fields.
        /// </summary>
        public void ShowProperties()
        {
            ShowProperties(null);    
        }
        public void ShowProperties(Hashtable htFolders )
        {
            try
            {
                this.SubItems.Clear();

                ListViewItem.ListViewSubItem lvi0 = new ListViewItem.ListViewSubItem(this, m_sName);

                ListViewItem.ListViewSubItem lvi = new ListViewItem.ListViewSubItem(this, "");
                ListViewItem.ListViewSubItem lvi2 = new ListViewItem.ListViewSubItem(this, "");

                // After Clear, column 0 becomes the item's text (the folder name). Columns 1 and 2
                // stay blank, and the parent goes into column 3.
                this.SubItems.Insert(0, lvi0);
                this.SubItems.Insert(1, lvi);
                this.SubItems.Insert(2, lvi2);
                if (htFolders == null)
                {
                    this.SubItems.Insert(3, new ListViewItem.ListViewSubItem(this, m_sParentFolder));
                }
                else
                {
                    // With a folder table, a known prefix in the parent path is replaced by a
                    // bracketed label.
                    string sOutFolder = ReplaceWellKnownFolders(htFolders, m_sParentFolder);
                    this.SubItems.Insert(3, new ListViewItem.ListViewSubItem(this, sOutFolder));
                }
                ImageIndex = ImageService.GetImageIndex(ImageService.Image16.FILETYPE_FOLDER);
            }
            catch (Exception e)
            {
                Result m = new Result("ERR_READING_DB_ITEMS");
                VProUtils.ShowErrorMessage(this.ListView.Handle,
                    StringTable.GetString("TITLE_ERROR"),
                    m,
                    e.Message,
                    VProUtils.MessageFlags.Error);
            }


        }

        public string FolderName
        {
            get { return m_sFolder; }
        }
        public string OrigDriveLetter
        {
            get { return m_sOrigDriveLetter; }
        }
        public string ParentFolderName
        {
            get { return m_sParentFolder; }
        }

        // replace well known folders.....
        public static string ReplaceWellKnownFolders(Hashtable htFolders, string sIncomingFolder )
        {
            // find the matching key
            bool bFound = false;
            // Only the input is lowercased, so the keys must already be lowercase to match. The
            // first key found that is a prefix wins, and Hashtable enumeration order decides which
            // one that is.
            string sInFolder = sIncomingFolder.ToLower();
            foreach (string sFolderKey in htFolders.Keys)
            {
                if (sInFolder.StartsWith(sFolderKey))
                {
                    sInFolder = "<" + (string)htFolders[sFolderKey] + ">";
                    // last slash....
                    sInFolder += sIncomingFolder.Substring(sFolderKey.Length - 1);
                    bFound = true;
                    break;
                }
            }
            if (!bFound)
            {
                // With no matching key, the input comes back unchanged, with its original casing.
                sInFolder = sIncomingFolder;
            }

            return sInFolder;
        }


    }
}
