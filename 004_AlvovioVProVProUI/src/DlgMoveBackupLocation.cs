namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Moving the recovery points of a drive to another backup location: the dialog that does
	/// this is DlgChangeBackupLocation, which the dialog viewer lists under this name.
	/// </summary>
	public class DlgMoveBackupLocation : DlgChangeBackupLocation
	{
		public DlgMoveBackupLocation(VProConnection vProConn, string strDrive)
			: base(vProConn, strDrive)
		{
		}
	}
}
