using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// A form that saves its location, size and window state under SettingsKey when it closes
	/// (if SaveSettings) and restores the ones its Persist* flags name when it loads. It also
	/// calls LocalizeText when it loads.
	/// </summary>
	public class PersistedSettingsForm : Form, IPersistComponentSettings
	{
		private bool persistLocation = false;
		private bool persistSize = false;
		private bool persistWindowState = false;
		private bool saveSettings = false;
		private string settingsKey = null;
		private ArrayList excludedFromLocalization = new ArrayList();

		public PersistedSettingsForm()
		{
		}

		[Category("Persisted Settings"), DefaultValue(false)]
		[Description("Whether to restore the form's location from the saved settings.")]
		public bool PersistLocation
		{
			get { return persistLocation; }
			set { persistLocation = value; }
		}

		[Category("Persisted Settings"), DefaultValue(false)]
		[Description("Whether to restore the form's size from the saved settings.")]
		public bool PersistSize
		{
			get { return persistSize; }
			set { persistSize = value; }
		}

		[Category("Persisted Settings"), DefaultValue(false)]
		[Description("Whether to restore the form's window state (normal or maximized) from the saved settings.")]
		public bool PersistWindowState
		{
			get { return persistWindowState; }
			set { persistWindowState = value; }
		}

		[Category("Persisted Settings"), DefaultValue(false)]
		[Description("Whether to save the form's settings when it closes.")]
		public bool SaveSettings
		{
			get { return saveSettings; }
			set { saveSettings = value; }
		}

		[Category("Persisted Settings")]
		[Description("The key the settings are saved under; the form's type name when empty.")]
		public string SettingsKey
		{
			get
			{
				if (settingsKey == null || settingsKey.Length == 0)
				{
					return GetType().FullName;
				}
				return settingsKey;
			}
			set { settingsKey = value; }
		}

		/// <summary>
		/// Sets the form's texts. Derived forms override it to set their texts from the string
		/// table; it runs when the form loads.
		/// </summary>
		public virtual void LocalizeText()
		{
		}

		/// <summary>
		/// Marks a control or item whose text the program sets itself, so localization leaves it.
		/// </summary>
		public void ExcludeControlFromLocalization(object item)
		{
			if (!excludedFromLocalization.Contains(item))
			{
				excludedFromLocalization.Add(item);
			}
		}

		/// <summary>
		/// Restores the saved settings; designer code calls it at the end of InitializeComponent.
		/// </summary>
		public void LoadComponentSettings()
		{
			RestoreSettings();
		}

		public void SaveComponentSettings()
		{
			StoreSettings();
		}

		public void ResetComponentSettings()
		{
		}

		protected override void OnLoad(EventArgs e)
		{
			RestoreSettings();
			// After the Load handlers, which add what some LocalizeText overrides fill in.
			base.OnLoad(e);
			LocalizeText();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (!e.Cancel && saveSettings)
			{
				StoreSettings();
			}
		}

		private void RestoreSettings()
		{
			if (!persistLocation && !persistSize && !persistWindowState)
			{
				return;
			}
			Hashtable values = SettingsStore.Read(SettingsKey);
			if (values.Count == 0)
			{
				return;
			}
			Rectangle bounds = Bounds;
			if (persistLocation)
			{
				bounds.Location = new Point(SettingsStore.GetInt(values, "Left", bounds.Left), SettingsStore.GetInt(values, "Top", bounds.Top));
				StartPosition = FormStartPosition.Manual;
			}
			if (persistSize)
			{
				bounds.Size = new Size(SettingsStore.GetInt(values, "Width", bounds.Width), SettingsStore.GetInt(values, "Height", bounds.Height));
			}
			Bounds = bounds;
			if (persistWindowState && values["WindowState"] as string == FormWindowState.Maximized.ToString())
			{
				WindowState = FormWindowState.Maximized;
			}
		}

		private void StoreSettings()
		{
			// A maximized or minimized form saves the bounds it returns to, so the next start
			// opens it there.
			Rectangle bounds = (WindowState == FormWindowState.Normal) ? Bounds : RestoreBounds;
			Hashtable values = SettingsStore.Read(SettingsKey);
			values["Left"] = bounds.Left.ToString();
			values["Top"] = bounds.Top.ToString();
			values["Width"] = bounds.Width.ToString();
			values["Height"] = bounds.Height.ToString();
			values["WindowState"] = (WindowState == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal).ToString();
			SettingsStore.Write(SettingsKey, values);
		}
	}
}
