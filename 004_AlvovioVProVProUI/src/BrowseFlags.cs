using System;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Values are the native BIF_ flags passed in BrowseInfo.flags and can be combined.
    /// </summary>
    [Flags]
    public enum BrowseFlags
    {
        /// <summary>
        /// Only return file system directories. If the user selects
        /// folders that are not part of the file system, the OK button
        /// is disabled.
        /// </summary>
        RestrictToFilesystem =  0x0001,

                /// <summary>
                /// Don't go beyond the domain level. To be used wth the 
                /// <b>RestrictToFilesystem</b> flag. This flag has no
                /// effect on Windows 95 or Windows NT 4.0.
                /// </summary>
                RestrictToDomain =  0x0002,
        /// <summary>
        /// The dialog box will have a status text area that
        /// the callback function can use to display status
        /// messages. To set the status text call 
        /// <b>SendMessage(hDlg, BFFM_SETSTATUSTEXTA, 0, szText)
        /// </b>
        ///</summary>
        ShowStatusText  =  0x0004,
        /// <summary>
        /// Only return file system ancestors. If the user selects
        /// anything other than a file system ancestor, the OK
        /// button is disabled.
        /// </summary>
        RestrictToSubfolders  =  0x0008,
        /// <summary>
        /// Include a text box in the dialog box. The user can type
        /// the name of an item in this text box. The text box is 
        /// filled with the name of the currently selected item.
        /// </summary>
        ShowTextBox  =  0x0010,
        /// <summary>
        /// If the user types an invalid name in to the edit box, the
        /// <see cref="FolderSelChangedEventHandler"/> would be called
        /// and the OK button will be enabled. You can use the callback
        /// function to validate the text and disable the OK button as appropriate.
        /// </summary>
        ValidateSelection  =  0x0020,
        /// <summary>
        /// Use the new user interface. Setting this flag provides the
        /// user with a larger dialog box that can be resized. The larger
        /// dialog by default includes a 'New Folder' button.
        /// </summary>
        NewDialogStyle  =  0x0040,
        /// <summary>
        /// Adds a URL type to the list of recognized types
        /// </summary>
        BrowseIncludeURLs  =  0x0080,
        /// <summary>
        /// Add a usage hint to items in the tree view.
        /// </summary>
        AddUsageHint = 0x0100,
        /// <summary>
        /// Suppresses display of a 'New Folder' button.
        /// </summary>
        NoNewFolderButton  =  0x0200,
        /// <summary>
        /// Show sharable computers in the tree view. Works only with
        /// the <see cref="ShowShareable"/> flag.
        /// </summary>
        BrowseForComputer  = 0x1000,
        /// <summary>
        /// Shows sharable printers in the tree view. For this flag to work,
        /// you must also set the <see cref="ShowShareable"/> flag.
        /// </summary>
        BrowseForPrinter =  0x2000,
        /// <summary>
        /// Shows all objects in the tree view.
        /// </summary>
        BrowseForEverything = 0x4000,
        /// <summary>
        /// Show sharable devices in the tree view, including computers
        /// and printers.
        /// </summary>
        ShowShareable = 0x8000

    }
}
