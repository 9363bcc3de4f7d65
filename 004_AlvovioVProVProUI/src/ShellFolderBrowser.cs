using System;
using System.Windows.Forms;
using Alvovio.VPro.VProUI;

namespace dotNetBase
{
	/// <summary>
	/// The shell's folder picker: starts in InitFolderPath under RootFolder and hands back SelectedPath.
	/// </summary>
	public class ShellFolderBrowser
	{
		public string Title { get; set; }
		public BrowseFlags BrowseFlags { get; set; }
		public FolderID RootFolder { get; set; }
		public string InitFolderPath { get; set; }
		public string SelectedPath { get; private set; }

		public bool ShowDialog(IWin32Window owner)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.Description = Title;
				// FolderID values are the shell's folder IDs, as are those of Environment.SpecialFolder.
				if (Enum.IsDefined(typeof(Environment.SpecialFolder), (int)RootFolder))
					dlg.RootFolder = (Environment.SpecialFolder)(int)RootFolder;
				dlg.SelectedPath = InitFolderPath ?? "";
				dlg.ShowNewFolderButton = (BrowseFlags & BrowseFlags.NewDialogStyle) != 0;
				if (dlg.ShowDialog(owner) != DialogResult.OK)
					return false;
				SelectedPath = dlg.SelectedPath;
				return true;
			}
		}
	}
}
