using System;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// An entry of the dialog viewer (DlgTest) that opens its screen itself; the list shows it by
	/// its Name.
	/// </summary>
	public abstract class DlgTestItem
	{
		public abstract string Name { get; }

		/// <summary>
		/// Opens the screen with sample data on the given connection.
		/// </summary>
		public abstract void RunIt(VProConnection connection);

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// The wait window shown while the agent of a computer is upgraded.
	/// </summary>
	public class TestDlgDeployAgentPleaseWait : DlgTestItem
	{
		public override string Name
		{
			get { return "Deploy Agent Please Wait Dialog"; }
		}

		public override void RunIt(VProConnection connection)
		{
			DlgDeployAgentPleaseWait dlg = new DlgDeployAgentPleaseWait(System.Windows.Forms.SystemInformation.ComputerName, null);
			dlg.ShowDialog();
		}
	}

	/// <summary>
	/// The instructions for backing up a domain controller with the system backup tool.
	/// </summary>
	public class TestDlgNTBackupInfo : DlgTestItem
	{
		public override string Name
		{
			get { return "NT Backup Info Dialog"; }
		}

		public override void RunIt(VProConnection connection)
		{
			DlgNTBackupInfo dlg = new DlgNTBackupInfo();
			dlg.ShowDialog();
		}
	}

	/// <summary>
	/// Every icon of the image service, for checking the images.
	/// </summary>
	public class TestIconViewer : DlgTestItem
	{
		public override string Name
		{
			get { return "Icon Viewer"; }
		}

		public override void RunIt(VProConnection connection)
		{
			ImageService.IconViewer dlg = new ImageService.IconViewer();
			dlg.ShowDialog();
		}
	}
}
