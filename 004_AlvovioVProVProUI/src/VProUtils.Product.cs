using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.UI.Wizards;
using Microsoft.Win32;
using VProObj;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Product settings, product information, menus, wizards and feedback.
	/// </summary>
	public static partial class VProUtils
	{
		public delegate void FeedbackTimeChangedDelegate();

		/// <summary>
		/// Raised after the user has sent feedback.
		/// </summary>
		public static event FeedbackTimeChangedDelegate FeedbackTimeChanged;

		/// <summary>
		/// The product's registry key (under HKLM for its install, under HKCU for the user's settings).
		/// </summary>
		private const string PRODUCT_KEY = @"SOFTWARE\Alvovio\VPro";
		private const string APPDATA_KEY = PRODUCT_KEY + @"\AppData";
		private const string SETTING_LAST_FEEDBACK = "LastFeedbackTime";

		#region Settings
		/// <summary>
		/// A setting of the console (VProConsts.SETTING_*), or null when it is not set.
		/// </summary>
		public static string ReadAppData(string name)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(APPDATA_KEY))
			{
				return (key != null) ? key.GetValue(name) as string : null;
			}
		}

		public static void WriteAppData(string name, string value)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(APPDATA_KEY))
			{
				key.SetValue(name, value);
			}
		}

		public static int? GetCurrentUserRegistryInt(string name)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PRODUCT_KEY))
			{
				object value = (key != null) ? key.GetValue(name) : null;
				return (value is int) ? (int?)(int)value : null;
			}
		}

		/// <summary>
		/// null removes the value.
		/// </summary>
		public static void SetCurrentUserRegistryInt(string name, int? value)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PRODUCT_KEY))
			{
				if (value == null)
					key.DeleteValue(name, false);
				else
					key.SetValue(name, (int)value, RegistryValueKind.DWord);
			}
		}

		/// <summary>
		/// A value of the product's install key, or null.
		/// </summary>
		public static string ReadProductRegistryString(string name)
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(PRODUCT_KEY))
			{
				return (key != null) ? key.GetValue(name) as string : null;
			}
		}

		/// <summary>
		/// The product's folder for settings shared by all users (created when missing).
		/// </summary>
		public static string GetConfigPath()
		{
			return CreatedFolder(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
		}

		/// <summary>
		/// The product's folder for the user's own settings (created when missing).
		/// </summary>
		public static string GetUserConfigPath()
		{
			return CreatedFolder(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
		}

		private static string CreatedFolder(string root)
		{
			string path = Path.Combine(Path.Combine(root, "Alvovio"), "VPro");
			Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>
		/// The folder the console is installed in.
		/// </summary>
		public static string GetInstallPath()
		{
			return Application.StartupPath;
		}

		public static DateTime GetInstallDate()
		{
			return Directory.GetCreationTime(GetInstallPath());
		}

		/// <summary>
		/// Whether the user chose to see hidden drives (the main window's ShowHiddenDrives).
		/// </summary>
		public static bool GetShowHiddenFlag(Form form, bool bDefault)
		{
			PropertyInfo property = (form != null) ? form.GetType().GetProperty("ShowHiddenDrives", typeof(bool)) : null;
			return (property != null) ? (bool)property.GetValue(form, null) : bDefault;
		}

		/// <summary>
		/// Replaces each %NAME% by the setting NAME, or else by the environment variable.
		/// </summary>
		public static string ProcessSettingsMacros(string text)
		{
			if (text == null)
				return null;
			return Regex.Replace(text, "%([^%]+)%", delegate(Match m)
			{
				string value = ReadAppData(m.Groups[1].Value) ?? Environment.GetEnvironmentVariable(m.Groups[1].Value);
				return value ?? m.Value;
			});
		}

		/// <summary>
		/// A text (a URL) of the string table with its settings macros filled in.
		/// </summary>
		public static string GetString(string key)
		{
			return ProcessSettingsMacros(StringTable.GetString(key));
		}
		#endregion

		#region Product
		public static string GetProductShortName()
		{
			object[] attributes = typeof(VProUtils).Assembly.GetCustomAttributes(typeof(ProductShortName), false);
			return (attributes.Length > 0) ? ((ProductShortName)attributes[0]).ShortName : UIMainUtils.GetProductName();
		}

		/// <summary>
		/// The product name the engine of the connection reports; this program's when it reports none.
		/// </summary>
		public static string GetProductNameEx(VProConnection conn)
		{
			try
			{
				if (conn != null && conn.IsConnected)
				{
					string name = ((AgentInfo)conn.Protector.About).ProductName;
					if (!String.IsNullOrEmpty(name))
						return name;
				}
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo("VProUtils.GetProductNameEx " + ex.Message);
			}
			return UIMainUtils.GetProductName();
		}

		/// <summary>
		/// Product name and version of the engine of the connection.
		/// </summary>
		public static string GetFullProductName(VProConnection conn)
		{
			AgentInfo info = (AgentInfo)conn.Protector.About;
			return (info.ProductName + " " + info.ProductVersion).Trim();
		}

		public static Icon GetProductIcon()
		{
			try
			{
				return Icon.FromHandle(Properties.Resources.AppIcon_64.GetHicon());
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo("VProUtils.GetProductIcon " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// The page the product logo links to: the company URL setting, else the string table's.
		/// </summary>
		public static string GetProductLogoUrl()
		{
			string url = ReadAppData(VProConsts.SETTING_COMPANY_URL);
			return String.IsNullOrEmpty(url) ? GetString("PRODUCT_URL_COMPANY_PAGE") : url;
		}

		private static AgentLicense GetLicense(VProConnection conn)
		{
			return (AgentLicense)conn.Protector.License;
		}

		public static int GetExpirationDays(VProConnection conn)
		{
			return GetLicense(conn).ExpirationDays;
		}

		public static bool IsProductExpired(VProConnection conn)
		{
			return GetLicense(conn).Expired;
		}

		/// <summary>
		/// Activated: a licence is installed and it has not expired.
		/// </summary>
		public static bool IsProductActivated(VProConnection conn)
		{
			AgentLicense license = GetLicense(conn);
			return license.LicenseInstalled && !license.Expired;
		}

		/// <summary>
		/// Whether the agent of a (remote) connection is older than this console, so that it can be upgraded.
		/// </summary>
		public static bool IsComputerUpgradable(VProConnection conn)
		{
			try
			{
				if (conn == null || !conn.IsConnected || String.IsNullOrEmpty(conn.AgentVersion))
					return false;
				return new Version(conn.AgentVersion) < new Version(Application.ProductVersion);
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo("VProUtils.IsComputerUpgradable " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Scheduled conversions came with agent version 8.5.
		/// </summary>
		public static bool AgentVersionSupportsScheduledP2V(string agentVersion)
		{
			try
			{
				return new Version(agentVersion) >= new Version(8, 5);
			}
			catch
			{
				return false;
			}
		}

		private static string LiveUpdatePath
		{
			get
			{
				string path = ReadProductRegistryString("LiveUpdate");
				if (String.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), @"Alvovio\LiveUpdate\LiveUpdate.exe");
				return path;
			}
		}

		public static bool IsLiveUpdateAvailable()
		{
			return File.Exists(LiveUpdatePath);
		}

		/// <summary>
		/// Starts LiveUpdate (silently when bSilent).
		/// </summary>
		public static void RunLiveUpdate(bool bSilent)
		{
			try
			{
				Process.Start(LiveUpdatePath, bSilent ? "-s" : "");
			}
			catch (Exception ex)
			{
				AlertDialog.Show(StringTable.Format("ERR_CANNOT_LAUNCH_PROGRAM", LiveUpdatePath) + "\n\n" + ex.Message,
					StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region Feedback
		/// <summary>
		/// Opens the feedback page and remembers when.
		/// </summary>
		public static void PromptForFeedback(IWin32Window owner)
		{
			string url = GetString(VProUIConfig.UseConsumerURLs ? "PRODUCT_URL_SHARE_YOUR_IDEAS_GHOST" : "PRODUCT_URL_SHARE_YOUR_IDEAS_BACKUP_EXEC");
			try
			{
				Process.Start(url);
			}
			catch (Exception ex)
			{
				AlertDialog.Show(owner, StringTable.Format("ERR_CANNOT_LAUNCH_PROGRAM", url) + "\n\n" + ex.Message,
					StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			WriteAppData(SETTING_LAST_FEEDBACK, DateTime.UtcNow.ToString("o"));
			FeedbackTimeChangedDelegate handler = FeedbackTimeChanged;
			if (handler != null)
				handler();
		}

		/// <summary>
		/// When feedback was last sent (UTC), DateTime.MinValue when never.
		/// </summary>
		public static DateTime GetLastFeedbackTime()
		{
			DateTime time;
			if (DateTime.TryParse(ReadAppData(SETTING_LAST_FEEDBACK), null, System.Globalization.DateTimeStyles.RoundtripKind, out time))
				return time;
			return DateTime.MinValue;
		}
		#endregion

		#region Menus and windows
		/// <summary>
		/// Shows the item in the menu after the item 'after' (at the end when null), or hides it.
		/// </summary>
		public static void ShowMenuItem(ToolStripMenuItem menu, ToolStripItem item, ToolStripItem after, bool show)
		{
			ShowMenuItem(menu.DropDownItems, item, after, show);
		}

		public static void ShowMenuItem(ToolStrip menu, ToolStripItem item, ToolStripItem after, bool show)
		{
			ShowMenuItem(menu.Items, item, after, show);
		}

		private static void ShowMenuItem(ToolStripItemCollection items, ToolStripItem item, ToolStripItem after, bool show)
		{
			if (show && !items.Contains(item))
			{
				int index = (after != null) ? items.IndexOf(after) + 1 : items.Count;
				items.Insert(Math.Max(index, 0), item);
			}
			item.Visible = show;
		}

		/// <summary>
		/// The index of the item in the menu, -1 when it is not there.
		/// </summary>
		public static int FindMenuItem(ToolStripMenuItem menu, ToolStripItem item)
		{
			return menu.DropDownItems.IndexOf(item);
		}

		/// <summary>
		/// Has the console's main window (the first form up the owner chain, or open, with
		/// RefreshLicenseMenu) rebuild its licence menu after a licence change.
		/// </summary>
		public static void RefreshConsoleLicenseMenu(Form form)
		{
			for (Form f = form; f != null; f = f.Owner ?? f.ParentForm)
			{
				if (InvokeRefreshLicenseMenu(f))
					return;
			}
			foreach (Form f in Application.OpenForms)
			{
				if (InvokeRefreshLicenseMenu(f))
					return;
			}
		}

		private static bool InvokeRefreshLicenseMenu(Form form)
		{
			MethodInfo method = form.GetType().GetMethod("RefreshLicenseMenu", Type.EmptyTypes);
			if (method == null)
				return false;
			method.Invoke(form, null);
			return true;
		}

		public static void SetWizardSidebarIcon(ClassicWizard wizard)
		{
			UIMainUtils.SetProductIcon(wizard);
		}

		/// <summary>
		/// The product's wizards have the product icon, stay out of the task bar and open over their owner.
		/// </summary>
		public static void FixupWizardAttributes(ClassicWizard wizard)
		{
			UIMainUtils.SetProductIcon(wizard);
			wizard.ShowInTaskbar = false;
			wizard.StartPosition = FormStartPosition.CenterParent;
		}

		public static void ShowWizardConvert(VProConnection conn, Form owner, string sImagePath)
		{
			WizardConvert wizard = (sImagePath == null) ? new WizardConvert(conn) : new WizardConvert(conn, sImagePath);
			wizard.ShowDialog(owner);
		}

		public static void ShowWizardCopyVolume(VProConnection conn, Form owner, CopyJob job)
		{
			WizardCopyVolume wizard = new WizardCopyVolume(conn, job ?? new CopyJobClass());
			wizard.ShowDialog(owner);
		}

		/// <summary>
		/// Asks for a file and writes the list (its column headers, then each row) to it as
		/// comma-separated values.
		/// </summary>
		public static void SaveListViewToCSV(Form owner, string defaultName, ListView list)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.FileName = defaultName;
			dlg.DefaultExt = "csv";
			dlg.Filter = "CSV (*.csv)|*.csv";
			if (dlg.ShowDialog(owner) != DialogResult.OK)
				return;
			try
			{
				using (StreamWriter writer = new StreamWriter(dlg.FileName, false, Encoding.UTF8))
				{
					string[] cells = new string[list.Columns.Count];
					for (int i = 0; i < cells.Length; i++)
						cells[i] = CsvField(list.Columns[i].Text);
					writer.WriteLine(String.Join(",", cells));
					foreach (ListViewItem item in list.Items)
					{
						for (int i = 0; i < cells.Length; i++)
							cells[i] = CsvField((i < item.SubItems.Count) ? item.SubItems[i].Text : "");
						writer.WriteLine(String.Join(",", cells));
					}
				}
			}
			catch (Exception ex)
			{
				ShowErrorMessage(owner.Handle, owner.Text, new Result("ERR_GENERIC"), ex.Message, MessageFlags.Error);
			}
		}

		private static string CsvField(string text)
		{
			text = text ?? "";
			return (text.IndexOfAny(new char[] { ',', '"', '\n' }) < 0) ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
		}
		#endregion
	}
}
