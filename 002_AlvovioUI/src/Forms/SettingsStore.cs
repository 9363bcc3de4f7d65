/*
 * Turns a settings key into a file path, loads that file into a Hashtable of string names and
 * values, writes a Hashtable back over the whole file, and reads an int out of a loaded table with
 * a fallback. Read and Write catch IO and access errors, so a failed load gives an empty table and
 * a failed save is silent.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// The store behind SaveSettings/SettingsKey: one small "name=value" file per settings key
	/// in the user's application data folder.
	/// </summary>
	internal sealed class SettingsStore
	{
		private SettingsStore()
		{
		}

		internal static string GetPath(string settingsKey)
		{
			StringBuilder name = new StringBuilder();
			foreach (char c in settingsKey)
			{
				// Each character that can't appear in a file name becomes an underscore, so the
				// key "a/b" is stored as "a_b.txt".
				name.Append(Array.IndexOf(Path.GetInvalidFileNameChars(), c) >= 0 ? '_' : c);
			}
			string folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Alvovio"), "Settings");
			return Path.Combine(folder, name.ToString() + ".txt");
		}

		/// <summary>
		/// The values saved under the key; empty when nothing was saved or the file can't be read.
		/// </summary>
		internal static Hashtable Read(string settingsKey)
		{
			Hashtable values = new Hashtable();
			try
			{
				string path = GetPath(settingsKey);
				if (File.Exists(path))
				{
					foreach (string line in File.ReadAllLines(path))
					{
						int i = line.IndexOf('=');
						// Lines with no '=' or starting with it are skipped. Only the first '='
						// splits, so "x=a=b" gives name "x" and value "a=b". A name that appears
						// again overwrites the earlier value.
						if (i > 0)
						{
							values[line.Substring(0, i)] = line.Substring(i + 1);
						}
					}
				}
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			return values;
		}

		internal static void Write(string settingsKey, Hashtable values)
		{
			try
			{
				string path = GetPath(settingsKey);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				StringBuilder text = new StringBuilder();
				foreach (DictionaryEntry de in values)
				{
					// Read splits at the first '=' and at line ends, so a value reads back the
					// same only if its name has no '=' and its text has no line break.
					text.Append(de.Key).Append('=').Append(de.Value).Append(Environment.NewLine);
				}
				File.WriteAllText(path, text.ToString());
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		internal static int GetInt(Hashtable values, string name, int defaultValue)
		{
			int result;
			string s = values[name] as string;
			// A missing name, a value that isn't a string, or text that isn't an int (such as
			// "12a") all return defaultValue.
			if (s != null && int.TryParse(s, out result))
			{
				return result;
			}
			return defaultValue;
		}
	}
}
