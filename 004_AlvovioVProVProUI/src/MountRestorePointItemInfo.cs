/*
 * Mounts the images of a selected restore point and keeps track of the resulting mount paths.
 * MountInfo pairs one mount path with the ImageRestorePoint it came from.
 * MountRestorePointItemInfo holds a list of these, along with a parent form, a connection and an
 * optional status-bar delegate. Setting RestorePointItem unmounts whatever is listed and stores
 * the new item, and MountRestorePointItem then mounts that item's images, reusing mounts that
 * still exist instead of mounting again. The remaining properties build file name and description
 * text from the current item.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using VProObj;
using System.Windows.Forms;
using System.IO;
using Alvovio.UI.Forms;
using Alvovio.Resources;

namespace Alvovio.VPro.VProUI
{
  /// <summary>
  /// Pairs a mount path with its restore point; both values are fixed in the constructor and cannot
  /// be changed afterwards.
  /// </summary>
  public class MountInfo
  {
    private string m_mountPoint;
    private ImageRestorePoint m_imageRestorePoint;
    public MountInfo(string mountPoint, ImageRestorePoint imageRestorePoint )
    {
      m_mountPoint = mountPoint;
      m_imageRestorePoint = imageRestorePoint;
    }

    public string MountPoint
    {
      get
      {
        return m_mountPoint;
      }
    }

    public ImageRestorePoint ImageRestorePt
    {
      get
      {
        return m_imageRestorePoint;
      }
    }

    public string OrigDriveLetter
    {
      get
      {
        // Returns an empty string when the restore point or its image is null, or when the IImage4
        // cast or the property read throws, because the catch swallows every exception.
        string drive = "";
        try
        {
          if (m_imageRestorePoint != null)
          {
            if (m_imageRestorePoint.Image != null)
            {
              VProObj.IImage4 image4 = (VProObj.IImage4)m_imageRestorePoint.Image;
              drive = image4.OriginalDriveLetter;
            }
          }
        }
        catch
        {
        }

        return drive;
      }
    }
  }

  /// <summary>
  /// Helper class for mounting recovery points and associate the stuff with this object. 
  /// </summary>
  public class MountRestorePointItemInfo
  {
    /// <summary>
    /// Mounted images of the current item; the RestorePointItem setter empties it and
    /// MountRestorePointItem fills it.
    /// </summary>
    private List<MountInfo> m_mountInfo = new List<MountInfo>();
    private RestorePointItem m_RPRestorePointItem;
    private DlgFileFolder.SetStatusBarTextDelegate m_StatusBarTextDelegate;
    private VProConnection m_Connection;
    private Form m_Parent;

    public MountRestorePointItemInfo(Form parent, VProConnection connection )
    {
      m_Parent = parent;
      m_Connection = connection;
    }

    /// <summary>
    /// Passed by reference to both validation and mounting, so a password entered for one image is
    /// kept and offered again for later images and later calls.
    /// </summary>
    private string password = "";

    /// <summary>
    /// Mounts a restore point. This removes some possibility for code duplication. 
    /// </summary>
    public bool MountRestorePointItem()
    {
      // If there is nothing to link.. return false
      if (m_RPRestorePointItem == null)
      {
        return false;
      }

      // check if already linked
      for (int i = this.m_mountInfo.Count - 1; i >= 0; i--)
      {
        // The loop runs backwards so that removing an entry does not shift an unvisited entry into
        // the current index.
        MountInfo mountInfo = this.m_mountInfo[i];
        // The trailing backslash makes a drive-letter mount point such as X: be tested as its root
        // X:\.
        string mountPoint = mountInfo.MountPoint + @"\";
        DirectoryInfo mountDirInfo = new DirectoryInfo(mountPoint);
        if (!mountDirInfo.Exists)
        {
          this.m_mountInfo.Remove(mountInfo);
        }
      }

      // Any surviving mount counts as already mounted, and the method returns true without
      // mounting the item's other images.
      if (m_mountInfo.Count > 0)
      {
        return true;
      }

      foreach (ImageRestorePoint imageRp in m_RPRestorePointItem.alImageRestorePoints)
      {
        VProObj.IImage4 image4 = (VProObj.IImage4)imageRp.Image;
        VProObj.IImageLocation imageLocaion = imageRp.Location;

        // Images with no location are skipped and add nothing to the mount list.
        if (imageLocaion != null)
        {
          string locString = imageLocaion.DisplayFilename;

          if (imageLocaion is VProObj.OpticalLocation)
          {
            // A multi-span image on optical media is refused with an error before any password
            // prompt.
            if (image4.SpanCount > 1)
            {
              AlertDialog.Show(m_Parent, StringTable.Format("ERR_CANNOT_MOUNT_RECOVERY_POINT", locString), m_Parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
              return false;
            }
          }

          // Validation runs when the image is encrypted or already carries an encrypted password,
          // and it runs only once per restore point because Validated is set afterwards.
          if (image4.Encryption != VProObj.eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_NONE || image4.EncryptedPassword.Length > 0)
          {
            if (!imageRp.Validated)
            {
              string enc_password = "";
              // The validation call may replace imageLocaion by reference, so the mount below uses
              // the location it returns; a false result aborts the whole mount.
              if (!UIMainUtils.ValidateImageLocationFile(m_Parent, m_Connection.Protector, image4.ID, ref enc_password, ref password, ref imageLocaion, m_Parent.Text))
              {
                return false;
              }
              image4.EncryptedPassword = enc_password;
              imageRp.Validated = true;
            }
          }

          // Application.DoEvents() is necessary for correct painting of the owner form
          if (this.m_StatusBarTextDelegate != null)
          {
            this.m_StatusBarTextDelegate(StringTable.GetString("MSG_MOUNTING_RECOVERY_POINTC") + " " + locString);
          }
          Application.DoEvents();
          
          try
          {
            string drivestr = string.Empty;
            bool bValid = false;
            bool cancelled_CD = false;


              drivestr = Mount.MountImage(m_Connection.Protector, m_Parent, imageLocaion, ref password, ref bValid , ref cancelled_CD );
          
            // A failure returns false but leaves images mounted earlier in this loop in the list,
            // so they are released only through the RestorePointItem setter.
            if (!bValid || drivestr == null || cancelled_CD)
            {
              return false;
            }
            // An empty path is neither an error nor recorded, and the loop moves on to the next
            // image.
            if (drivestr != null && drivestr.Length > 0)
            {
              this.m_mountInfo.Add(new MountInfo( drivestr, imageRp ) );
            }
          }
          catch (Exception e)
          {
            AlertDialog.Show(m_Parent, StringTable.Format("ERR_CANNOT_MOUNT_RECOVERY_POINT", locString) + "\n\n" + e.Message, m_Parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
          }
        }
      }
      // Also returns true when the item has no images or when none of them produced a mount path.
      return true;
    }

    /// <summary>
    /// Returns the mount information. The user code is responsible for making sure that this is empty before doing 
    /// a new mount. And also for unmounting all the images when the container object is closed. 
    /// </summary>
    public List<MountInfo> MountInfo
    {
      get
      {
        return m_mountInfo;
      }
    }


    /// <summary>
    /// Gets or sets the status bar delegate for setting the text on our parents status bar. 
    /// </summary>
    public DlgFileFolder.SetStatusBarTextDelegate StatusBarTextDelegate
    {
      set
      {
        m_StatusBarTextDelegate = value;
      }
      get
      {
        return m_StatusBarTextDelegate;
      }
    }

    /// <summary>
    /// Gets or sets the restore point item. Setting this causes the UMR's to get unmounted. 
    /// </summary>
    public RestorePointItem RestorePointItem
    {
      get
      {
        return m_RPRestorePointItem;
      }
      set
      {
        // Unlink any linked restore point before switching the HistoryItem
        if (m_mountInfo.Count > 0)
        {
          // Unmounting is best effort: an exception ends the loop, yet the list is still cleared
          // below, so any remaining entries are dropped from the list.
          try
          {
            foreach (MountInfo mountInfo in m_mountInfo)
            {
              if (Directory.Exists(mountInfo.MountPoint))
              {
                Mount.UnMountImage(mountInfo.MountPoint);
              }
            }
          }
          catch
          {
          }
          m_mountInfo.Clear();
        }
        // The unmount above runs on every set, including when the same item or null is assigned.
        m_RPRestorePointItem = value;
      }
    }

    /// <summary>
    /// Returns the filenames of the restore point item. 
    /// </summary>
    public string[] Filenames
    {
      get
      {
        string[] filenames = null;

        if (m_RPRestorePointItem != null)
        {
          ArrayList filenamesAL = m_RPRestorePointItem.alImageFiles;

          if (filenamesAL != null && filenamesAL.Count > 0)
          {
            filenames = new string[filenamesAL.Count];
            int loop = 0;

            foreach (string file in filenamesAL)
            {
              // The item's Location is prefixed unchanged, with no separator added: Location
              // "D:\Backups\" and file "img1" give "D:\Backups\img1".
              filenames[loop++] = m_RPRestorePointItem.Location + file;
            }
          }
        }
        // Returns null, not an empty array, when there is no item or the item has no files.
        return filenames;
      }
    }


    public string RPInfoText
    {
      get
      {
        string toolText = string.Empty;
        if (m_RPRestorePointItem != null)
        {
          // Only an exactly empty Contents drops the middle part; a null Contents takes the else
          // branch.
          if (m_RPRestorePointItem.Contents == "")
          {
            toolText = m_RPRestorePointItem.Description + ", " + m_RPRestorePointItem.DateTime;
          }
          else
          {
            toolText = m_RPRestorePointItem.Description + ", " + m_RPRestorePointItem.Contents + ", " + m_RPRestorePointItem.DateTime;
          }
        }

        return toolText;
      }
    }

    public string RPFilenameText
    {
      get
      {
        string toolText = string.Empty;

        string[] fn = Filenames;
        if (fn != null)
        {
          // Names are joined with ", ", and the result is empty when Filenames returns null.
          foreach (string fname in fn)
          {
            if (toolText.Length > 0)
            {
              toolText += ", ";
            }
            toolText += fname;
          }
        }

        return toolText;
      }
    }

  }
}
