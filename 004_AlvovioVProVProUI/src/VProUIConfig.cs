using System;
using System.IO;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// The console's feature switches, read by LoadRTC from the "config" section of VProUI.rtc
	/// beside the program (and the command line); each keeps its default until then or when unset.
	/// </summary>
	public static class VProUIConfig
	{
		private const string SECTION = "config";
		private static readonly string[,] s_aItems = {
			{ "VProUI::UseConsumerURLs", "0" },
			{ "VProUI::AllowLightsOut", "0" },
			{ "VProUI::AllowRemote", "1" },
			{ "VProUI::ShowChangeLicenseMenu", "1" },
			{ "VProUI::AllowPhysicalToVirtual", "0" },
			{ "VProUI::AllowDriveCopy", "0" },
			{ "VProUI::AllowDedupe", "0" },
			{ "VProUI::AdvancedView", "1" }
		};
		private static readonly bool[] s_aValues = { false, false, true, true, false, false, false, true };

		public static bool UseConsumerURLs { get { return s_aValues[0]; } }
		public static bool AllowLightsOut { get { return s_aValues[1]; } }
		public static bool AllowRemote { get { return s_aValues[2]; } }
		public static bool ShowChangeLicenseMenu { get { return s_aValues[3]; } }
		public static bool AllowPhysicalToVirtual { get { return s_aValues[4]; } }
		public static bool AllowDriveCopy { get { return s_aValues[5]; } }
		public static bool AllowDedupe { get { return s_aValues[6]; } }
		public static bool AdvancedView { get { return s_aValues[7]; } }

		public static void LoadRTC()
		{
			string[] values = LoadRtc("VProUI.rtc", s_aItems);
			for (int i = 0; i < values.Length; i++)
			{
				if (!String.IsNullOrEmpty(values[i]))
					s_aValues[i] = values[i] == "1" || String.Compare(values[i], "true", true) == 0;
			}
		}

		/// <summary>
		/// The values of the items (key, default) from the config section of the file beside the
		/// program and from the command line; the defaults when the file cannot be read.
		/// </summary>
		internal static string[] LoadRtc(string file, string[,] items)
		{
			string[] values = new string[items.GetLength(0)];
			try
			{
				ComConfig.Instance config = new ComConfig.InstanceClass();
				for (int i = 0; i < values.Length; i++)
					config.DefineItem(items[i, 0], "", items[i, 1], ComConfig.ComValidatorType.COM_VALIDATOR_NOT_EMPTY, 0);
				config.LoadRtcEx(Path.Combine(Application.StartupPath, file), SECTION, false);
				config.LoadCommandLine(Path.GetFileName(Application.ExecutablePath));
				for (int i = 0; i < values.Length; i++)
					values[i] = config.GetValueString(items[i, 0]);
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo("VProUIConfig.LoadRtc " + file + ": " + ex.Message);
				for (int i = 0; i < values.Length; i++)
					values[i] = items[i, 1];
			}
			return values;
		}
	}

	/// <summary>
	/// The console's theme, read by LoadRTC from the "config" section of VProUI.rtc.
	/// </summary>
	public static class VProThemeUIConfig
	{
		private static readonly string[,] s_aItems = { { "VProUI::Theme", "Enterprise" } };
		private static string s_sTheme = "Enterprise";

		public static string Theme
		{
			get { return s_sTheme; }
		}

		public static void LoadRTC()
		{
			s_sTheme = VProUIConfig.LoadRtc("VProUI.rtc", s_aItems)[0];
		}
	}
}
