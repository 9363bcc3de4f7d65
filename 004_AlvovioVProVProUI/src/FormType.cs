/*
 * Lists COM-visible dialog kinds and result codes. FormType selects the form that
 * IVproUI.ShowDialog opens, and StatusMessage reports its outcome. COM clients see the explicit
 * numbers, so renumbering changes what existing callers request or receive.
 */
namespace Alvovio.VPro.VProUI
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum FormType
    {
        BackupMyComputerNowDlg = 0,
        ShowProgressDlg = 1,
        AboutDlg = 2,
        ExportWizard = 3,
        ViewEventsDlg = 4,
        OptionsWizard = 5,
        RestoreComputerDlg = 6,
        RestoreFilesDlg = 7,
        ExploreRestorePointsDlg = 8,
        CopyDriveWizard = 9,
        HelpDlg = 10,
        EnforceQuotaDlg = 11,
        PushbuttonConfigDlg = 12,
        AddInitialProtectionDlg = 13,
        DriveBackUpDlg = 14,
        MoveBackUpLocationDlg = 15
    }

    [System.Runtime.InteropServices.ComVisible(true)]
    public enum StatusMessage
    {
        SUCCESS = 0,
        ERR_CONNECTING = 1,
        ERR_GENERIC = 2,
        ERR_SHOWING_DIALOG = 3,
        ERR_FORMTYPE_REQUIRED = 4,
        ERR_DRIVE_REQUIRED = 5,
        ERR_IMAGEFILE_REQUIRED = 6
    }
}
