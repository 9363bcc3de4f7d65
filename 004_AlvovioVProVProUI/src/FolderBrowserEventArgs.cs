using System;
using System.Text;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Data for the event raised when the selected folder changes.
    /// </summary>
    public class FolderSelChangedEventArgs : EventArgs, IDisposable
    {
        /// <summary>
        /// Owned by this object. Dispose frees it, so the pidl and the path are only valid before
        /// Dispose.
        /// </summary>
        private IntPtr pidlNewSelect;

        internal FolderSelChangedEventArgs(IntPtr pidlNewSelect)
        {
            this.pidlNewSelect = pidlNewSelect;
        }

        /// <summary>
        /// Pidl of the currently selected folder
        /// </summary>
        public IntPtr CurSelFolderPidl
        {
            get { return pidlNewSelect; }
        }

        /// <summary>
        /// Path of the currently selected folder
        /// </summary>
        public string CurSelFolderPath
        {
            get
            {
                // 260 is the Win32 MAX_PATH buffer size. The call's result is ignored, so a folder
                // with no file-system path yields an empty string.
                StringBuilder path = new StringBuilder(260);
                UnManagedMethods.SHGetPathFromIDList(pidlNewSelect, path);
                return path.ToString();
            }
        }

        public void Dispose()
        {
            // After this, CurSelFolderPidl refers to freed memory.
            UnManagedMethods.SHMemFree(pidlNewSelect);
        }
    }

    /// <summary>
    /// Data for the event raised when the dialog's IUnknown is obtained.
    /// </summary>
    public class IUnknownObtainedEventArgs : EventArgs
    {
        private object siteUnknown;

        internal IUnknownObtainedEventArgs(object siteUnknown)
        {
            this.siteUnknown = siteUnknown;
        }

        public object SiteUnknown
        {
            get { return siteUnknown; }
        }
    }

    /// <summary>
    /// Data for the event raised when the entered folder name fails validation.
    /// </summary>
    public class ValidateFailedEventArgs
    {
        private string invalidText;
        /// <summary>
        /// Defaults to false until a handler sets it.
        /// </summary>
        private bool dismissDialog;

        internal ValidateFailedEventArgs(string invalidText)
        {
            this.invalidText = invalidText;
        }

        public string InvalidText
        {
            get { return invalidText; }
        }

        public bool DismissDialog
        {
            get { return dismissDialog; }
            set { dismissDialog = value; }
        }
    }
}
