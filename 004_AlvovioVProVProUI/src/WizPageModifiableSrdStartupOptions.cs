using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using Alvovio.UI.Forms;
using Alvovio.VPro.VProUI;

using System.Globalization;
using System.Threading;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// This class is the UI for editing startup Options on the LightsoutSetup wizard.
    /// </summary>
    public class WizPageModifiableSrdStartupOptions : RandomAccessOrWizardBasePage
    {
        /// <summary>
        /// Reference to the current wizard we use this a LOT to set values back to the wizard itself
        /// when we move forward in the wizard and to read values that have been set on previous pages..
        /// </summary>
        private WizardModifiableSrd parentWizard = null;

        private ArrayList m_timezones = null;
        private SortedList<string, string> m_languages = null;
        private SortedList<string, string> m_keyboards = null;

        private System.Windows.Forms.TextBox m_tbBootMenuText;
        private System.Windows.Forms.Label m_lblEnterBootMenuText;
        private System.Windows.Forms.NumericUpDown m_nudSeconds;
        private System.Windows.Forms.Label m_lblSeconds;
        private System.Windows.Forms.Label m_lblTimeToDisplayBootMenu;
        private System.Windows.Forms.Label m_lblDefaultKeyboardLayout;
        private System.Windows.Forms.ComboBox m_comboDefaultKeyboardLayout;
        private System.Windows.Forms.Label m_lblDefaultDisplayLanguage;
        private System.Windows.Forms.ComboBox m_comboDefaultDisplayLanguage;
        private System.Windows.Forms.GroupBox m_gbBootOptions;
        private System.Windows.Forms.Label m_lblDefaultTimeZone;
        private System.Windows.Forms.ComboBox m_comboDefaultTimeZone;

        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Localize the current strings as needed
        /// </summary>
        private void LoadStrings()
        {
            this.HeaderTitle = Alvovio.Resources.StringTable.GetString("UIM_TITLE_STARTUP_OPTIONS");
            this.HeaderDescription = Alvovio.Resources.StringTable.GetString("LABEL_STARTUP_OPTIONS_SUBTITLE");

            m_lblDefaultKeyboardLayout.Text = Alvovio.Resources.StringTable.GetString("UIM_LABEL_KEYBOARD_LAYOUT_MENU_TEXT");
            m_lblDefaultDisplayLanguage.Text = Alvovio.Resources.StringTable.GetString("UIM_LABEL_DISPLAY_LANGUAGE_MENU_TEXT");
            m_lblDefaultTimeZone.Text = Alvovio.Resources.StringTable.GetString("UIM_LABEL_TIMEZONE");
            m_gbBootOptions.Text = Alvovio.Resources.StringTable.GetString("UIM_LABEL_BOOT_OPTIONS");
            m_lblTimeToDisplayBootMenu.Text = Alvovio.Resources.StringTable.GetString("UIM_LABEL_TIME_TO_DISPLAY_BOOT_MENU");
            m_lblSeconds.Text = Alvovio.Resources.StringTable.GetString("LABEL_UNIT_SECONDS");
            m_lblEnterBootMenuText.Text = Alvovio.Resources.StringTable.GetString("UIM_LABEL_ENTER_BOOT_MENU_TEXT");
            m_tbBootMenuText.Text = Alvovio.Resources.StringTable.GetString("UIM_BOOT_MENU_TEXT");
        }

        int m_initialSecondsValue = 0;

        public WizPageModifiableSrdStartupOptions()
        {
            InitializeComponent();

            LoadStrings();

            // Clear all the boxes after loading the names.
            ClearSettings();

            // The designer value, 10, is captured here. ValidateSeconds and Next use it when the
            // field is blank or below the minimum.
            m_initialSecondsValue = (int)m_nudSeconds.Value;
        }

        /// <summary>
        /// Called by the wizard when activating this page.  Choose the default language
        /// and keyboard based on current UI settings.
        /// </summary>
        public override void Activate()
        {
            parentWizard = (WizardModifiableSrd)WizParent;

            // Each activation resets these settings. They get values again only when Next
            // succeeds, so going back leaves them at 0 or null.
            parentWizard.m_wizardSettings.BootMenuOptions.SecondsToDisplayBootMenu = 0;
            parentWizard.m_wizardSettings.BootMenuOptions.BootMenuText = null;
            parentWizard.m_wizardSettings.DefaultOptions.DefaultKeyboardLayout = null;
            parentWizard.m_wizardSettings.DefaultOptions.DefaultDisplayLanguage = null;

            ShowBootOptions(parentWizard.m_wizardSettings.IsConfiguringLightsOut);

            // Grab the Key/Value pairs only the first time we
            // enter this page
            //
            if ((m_timezones == null) || (m_languages == null) || (m_keyboards == null))
            {
                SreApiWrapper sreWrapper = parentWizard.m_SreApiWrapper;
                // The lists are fetched only on the first activation. Later visits reuse the same
                // combo items, so earlier selections survive.
                sreWrapper.GetSrdInfo(out m_timezones, out m_languages, out m_keyboards);

                // m_timezones is a non-generic ArrayList, so foreach casts each element. Each
                // element must be a KeyValuePair<string, string>, or the cast throws.
                foreach (KeyValuePair<string, string> timezone in m_timezones)
                {
                    // With showValue false, the key is the text the user sees and the value is the
                    // code that gets matched later.
                    m_comboDefaultTimeZone.Items.Add(new PairedItem(timezone, false));
                }
                foreach (KeyValuePair<string, string> language in m_languages)
                {
                    m_comboDefaultDisplayLanguage.Items.Add(new PairedItem(language, false));
                }
                foreach (KeyValuePair<string, string> keyboard in m_keyboards)
                {
                    m_comboDefaultKeyboardLayout.Items.Add(new PairedItem(keyboard, false));
                }
            }

            // Try to select the time zone that matches our current time zone.
            if (m_comboDefaultTimeZone.SelectedIndex < 0)
            {
                SetDefaultTimeZone();
            }

            // Try to select the language that matches our current culture.
            if (m_comboDefaultDisplayLanguage.SelectedIndex < 0)
            {
                SetDefaultLanguage(); // Default to English
            }
            // Try to select the keyboard that matches our current culture.
            if (m_comboDefaultKeyboardLayout.SelectedIndex < 0)
            {
                SetDefaultKeyboardLayout();
            }
        }

        /// <summary>
        /// Clear the current settings.
        /// </summary>
        private void ClearSettings()
        {
            m_comboDefaultTimeZone.Items.Clear();
            m_comboDefaultDisplayLanguage.Items.Clear();
            m_comboDefaultKeyboardLayout.Items.Clear();
        }

        /// <summary>
        /// Select the current time zone by scanning all time zone settings
        /// in the system.  We have to do this because the time zone list we
        /// get from VPro is different.
        /// </summary>
        private void SetDefaultTimeZone()
        {
            // The time zone list from the API does not use the system's display names, so the
            // match goes through the registry. The first Time Zones subkey whose "Std" value
            // equals this standard name supplies the short name and the display text.
            string standardName = TimeZone.CurrentTimeZone.StandardName;
            int index = 0;
            string display = string.Empty;
            string shortname = string.Empty;

            // scan the current set of time zone settings in the system
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Time Zones");
            // Mono off Windows has no Time Zones key; the fallback below then takes the first zone.
            string[] subKeys = (key != null) ? key.GetSubKeyNames() : new string[0];
            Microsoft.Win32.RegistryKey currentKey;
            foreach (string subKey in subKeys)
            {
                currentKey = key.OpenSubKey(subKey);
                // get the StandardName value from the key
                if (currentKey.GetValue("Std").ToString().Equals(standardName))
                {
                    // we found the current timezone!
                    display = currentKey.GetValue("Display").ToString();
                    shortname = subKey;
                    break;
                }
            }

            // Cycle through the KVPs looking a matches in the ID
            //
            foreach (PairedItem currPairedItem in m_comboDefaultTimeZone.Items)
            {
                KeyValuePair<string, string> currKeyValuePair = currPairedItem.Item;
                // Item values are compared with the registry subkey name, so the comparison is
                // exact and case-sensitive.
                if (String.Equals(currKeyValuePair.Value, shortname))
                {
                    m_comboDefaultTimeZone.SelectedIndex = index;
                    break;
                }
                index++;
            }

            // If the shortname wasn't matched above, 
            // we're out of luck. Fallback is to search TimeZone abbreviation
            //
            if (m_comboDefaultTimeZone.SelectedIndex < 0)
            {
                index = 0;
                // display looks something like this: "(GMT-12) Eniwetok, Kwajalein"
                string[] parts = display.Split(new char[] { ')' });

                foreach (PairedItem currPairedItem in m_comboDefaultTimeZone.Items)
                {
                    if (currPairedItem.Item.Key.StartsWith(parts[0]))
                    {
                        m_comboDefaultTimeZone.SelectedIndex = index;
                        break;
                    }
                    index++;
                }
            }

            // Finally out of options, select the first item
            // in the list since we can't get any more specific determination
            //
            if (m_comboDefaultTimeZone.SelectedIndex < 0)
            {
                // This runs only when neither the short name nor the display prefix matched. It
                // needs at least one item in the combo.
                m_comboDefaultTimeZone.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Select the current language by matching on the two-letter code
        /// </summary>
        private void SetDefaultLanguage()
        {
            // match the two-letter code
            string currentCulture = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName; ;
            int index = 0;
            int useEnglish = -1; // mark the index of the language that we want to use

            // The loop does not break, so the last matching item in list order wins. A plain
            // two-letter match and a zh_CN or zh_TW match can both apply, and whichever comes
            // later in the list decides.
            foreach (PairedItem currPair in m_comboDefaultDisplayLanguage.Items)
            {
                // a language code was a match
                if (String.Equals(currPair.Item.Value, currentCulture))
                {
                    m_comboDefaultDisplayLanguage.SelectedIndex = index;
                }

                // Check for Simplified/Traditional Chinese cultures as they have the same
                // two letter ISO name "zh"
                //
                if (currPair.Item.Value == "zh_CN" && (Thread.CurrentThread.CurrentCulture.ThreeLetterWindowsLanguageName == "CHS"))
                {
                    m_comboDefaultDisplayLanguage.SelectedIndex = index;
                }

                if (currPair.Item.Value == "zh_TW" && (Thread.CurrentThread.CurrentCulture.ThreeLetterWindowsLanguageName == "CHT"))
                {
                    m_comboDefaultDisplayLanguage.SelectedIndex = index;
                }

                // keep track of what the "en" language code was
                if (currPair.Item.Value == "en")
                {
                    useEnglish = index;
                }

                index++;
            }

            // English is used only when nothing matched the current culture. The first item is
            // used only when there is also no "en" entry.
            if (m_comboDefaultDisplayLanguage.SelectedIndex < 0)
            {
                // we found the "en" language code, which means we didn't use it above
                if (useEnglish != -1)
                {
                    m_comboDefaultDisplayLanguage.SelectedIndex = useEnglish;
                }
                // we don't have English installed, so just use the first one
                else
                {
                    m_comboDefaultDisplayLanguage.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Select the keyboard by matching on the KeyboardLayoutId
        /// </summary>
        private void SetDefaultKeyboardLayout()
        {
            int currLocaleId = Thread.CurrentThread.CurrentCulture.KeyboardLayoutId;
            int index = 0;
            int useEnglishUsInt = -1; // mark the index of the keyboard layout that we want to use

            foreach (PairedItem currPair in m_comboDefaultKeyboardLayout.Items)
            {
                // VPro has layouts that contain hex numbers and mimic numbers, so just look at the
                // first part if there are two
                string[] splitVproCombo = currPair.Item.Value.Split(new char[] { ':' });
                string vproKbdLayoutStr = splitVproCombo[0];
                // try to convert this to an int
                int vproKbdStrAsInt = -1;
                // The part is parsed as hex, so "409" becomes 1033 and can be compared with
                // KeyboardLayoutId. Text that is not hex becomes -1, which matches no layout id.
                if (!Int32.TryParse(vproKbdLayoutStr, System.Globalization.NumberStyles.HexNumber, null, out vproKbdStrAsInt))
                {
                    vproKbdStrAsInt = -1;
                }

                // a keyboard layout was a match
                if (currLocaleId == vproKbdStrAsInt)
                {
                    m_comboDefaultKeyboardLayout.SelectedIndex = index;
                }

                // 1033 is 0x409, the en-US layout id. Its index is kept as the fallback when
                // nothing matches the current culture.
                if (vproKbdStrAsInt == 1033) // 1033 is keyboard code for en-us
                {
                    useEnglishUsInt = index;
                }

                index++;
            }

            // The order of fallbacks is the culture's own layout, then en-US, then the first item.
            if (m_comboDefaultKeyboardLayout.SelectedIndex < 0)
            {
                // we found the en-us language code, which means we didn't use it above
                if (useEnglishUsInt != -1)
                {
                    m_comboDefaultKeyboardLayout.SelectedIndex = useEnglishUsInt;
                }
                // we don't have English US installed, so just use the first one
                else
                {
                    m_comboDefaultKeyboardLayout.SelectedIndex = 0;
                }
            }
        }


        /// <summary>
        /// Turn on/off the controls on the page based on what is about to happen
        /// for the page.
        /// </summary>
        /// <param name="bEnabled"></param>
        private void EnablePage(bool bEnabled)
        {
            // Gather enabled fields:
            m_comboDefaultDisplayLanguage.Enabled = bEnabled;
            m_comboDefaultKeyboardLayout.Enabled = bEnabled;
            m_comboDefaultTimeZone.Enabled = bEnabled;

            EnableButtonNext = bEnabled;
            EnableButtonBack = bEnabled;

            // parentWizard is set only in Activate, so the buttons are refreshed only after the
            // page has been activated once.
            if (parentWizard != null)
            {
                parentWizard.UpdatePageButtons();
            }
        }

        /// <summary>
        /// If configuring Alvovio LightsOut Recovery, show the Boot options.
        /// </summary>
        private void ShowBootOptions(bool showOptions)
        {
            // Hiding the group also disables it, so its fields can't be focused while the page is
            // not configuring LightsOut.
            if (showOptions)
            {
                m_gbBootOptions.Enabled = true;
                m_gbBootOptions.Visible = true;
            }
            else
            {
                m_gbBootOptions.Enabled = false;
                m_gbBootOptions.Visible = false;
            }
        }

        /// <summary>
        /// Validate the page
        /// </summary>
        /// <returns></returns>
        //
        public override bool Next()
        {
            // Validate Alvovio LightsOut Recovery boot options
            if (String.IsNullOrEmpty(m_tbBootMenuText.Text.Trim()))
            {
                m_tbBootMenuText.Focus();
                AlertDialog.Show(Resources.StringTable.GetString("ERR_NAME_REQUIRED"));
                return false;
            }

            // A blank seconds field is reset to the initial value, 10, before it is parsed below.
            if (String.IsNullOrEmpty(m_nudSeconds.Text.Trim()))
            {
                m_nudSeconds.Text = m_initialSecondsValue.ToString();
            }

            // Any text longer than two characters is clamped to Maximum. For example, "100"
            // becomes "60", which keeps the parse within the 0 to 60 range.
            if (m_nudSeconds.Text.Trim().Length > 2)
            {
                m_nudSeconds.Text = m_nudSeconds.Maximum.ToString();
            }

            // The combos are DropDownList and a default is always selected on activation, so these
            // casts read the chosen PairedItem.
            parentWizard.m_wizardSettings.DefaultOptions.DefaultKeyboardLayout = (PairedItem)(m_comboDefaultKeyboardLayout.SelectedItem);
            parentWizard.m_wizardSettings.DefaultOptions.DefaultDisplayLanguage = (PairedItem)(m_comboDefaultDisplayLanguage.SelectedItem);
            parentWizard.m_wizardSettings.DefaultOptions.DefaultTimeZone = (PairedItem)(m_comboDefaultTimeZone.SelectedItem);
            // UInt32.Parse expects the trimmed text to be a plain non-negative integer.
            parentWizard.m_wizardSettings.BootMenuOptions.SecondsToDisplayBootMenu = UInt32.Parse(m_nudSeconds.Text.Trim());
            parentWizard.m_wizardSettings.BootMenuOptions.BootMenuText = m_tbBootMenuText.Text;

            return true;
        }


        /// <summary>
        /// This handler is attached to both ValueChanged and Leave. A blank value or one below
        /// Minimum goes back to the initial value.
        /// </summary>
        private void ValidateSeconds(object sender, EventArgs e)
        {
            int seconds;
            if (String.IsNullOrEmpty(m_nudSeconds.Text.Trim()) || !int.TryParse(m_nudSeconds.Text, out seconds) || (seconds < m_nudSeconds.Minimum))
            {
                m_nudSeconds.Text = m_initialSecondsValue.ToString();
            }
        }

        #region IComponent member not used

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tbBootMenuText = new System.Windows.Forms.TextBox();
            this.m_lblEnterBootMenuText = new System.Windows.Forms.Label();
            this.m_nudSeconds = new System.Windows.Forms.NumericUpDown();
            this.m_lblSeconds = new System.Windows.Forms.Label();
            this.m_lblTimeToDisplayBootMenu = new System.Windows.Forms.Label();
            this.m_lblDefaultKeyboardLayout = new System.Windows.Forms.Label();
            this.m_comboDefaultKeyboardLayout = new System.Windows.Forms.ComboBox();
            this.m_lblDefaultDisplayLanguage = new System.Windows.Forms.Label();
            this.m_comboDefaultDisplayLanguage = new System.Windows.Forms.ComboBox();
            this.m_gbBootOptions = new System.Windows.Forms.GroupBox();
            this.m_lblDefaultTimeZone = new System.Windows.Forms.Label();
            this.m_comboDefaultTimeZone = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudSeconds)).BeginInit();
            this.m_gbBootOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tbBootMenuText
            // 
            this.m_tbBootMenuText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbBootMenuText.Location = new System.Drawing.Point(6, 40);
            this.m_tbBootMenuText.Name = "m_tbBootMenuText";
            this.m_tbBootMenuText.Size = new System.Drawing.Size(387, 20);
            this.m_tbBootMenuText.TabIndex = 1;
            this.m_tbBootMenuText.Text = "*Start Alvovio LightsOut Recovery";
            // 
            // m_lblEnterBootMenuText
            // 
            this.m_lblEnterBootMenuText.AutoSize = true;
            this.m_lblEnterBootMenuText.Location = new System.Drawing.Point(6, 23);
            this.m_lblEnterBootMenuText.Name = "m_lblEnterBootMenuText";
            this.m_lblEnterBootMenuText.Size = new System.Drawing.Size(90, 13);
            this.m_lblEnterBootMenuText.TabIndex = 0;
            this.m_lblEnterBootMenuText.Text = "*&Boot menu label:";
            // 
            // m_nudSeconds
            // 
            this.m_nudSeconds.Location = new System.Drawing.Point(6, 91);
            this.m_nudSeconds.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.m_nudSeconds.Name = "m_nudSeconds";
            this.m_nudSeconds.Size = new System.Drawing.Size(39, 20);
            this.m_nudSeconds.TabIndex = 3;
            this.m_nudSeconds.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_nudSeconds.ValueChanged += new System.EventHandler(this.ValidateSeconds);
            this.m_nudSeconds.Leave += new System.EventHandler(this.ValidateSeconds);
            // 
            // m_lblSeconds
            // 
            this.m_lblSeconds.AutoSize = true;
            this.m_lblSeconds.Location = new System.Drawing.Point(51, 93);
            this.m_lblSeconds.Name = "m_lblSeconds";
            this.m_lblSeconds.Size = new System.Drawing.Size(51, 13);
            this.m_lblSeconds.TabIndex = 4;
            this.m_lblSeconds.Text = "*seconds";
            // 
            // m_lblTimeToDisplayBootMenu
            // 
            this.m_lblTimeToDisplayBootMenu.AutoSize = true;
            this.m_lblTimeToDisplayBootMenu.Location = new System.Drawing.Point(6, 74);
            this.m_lblTimeToDisplayBootMenu.Name = "m_lblTimeToDisplayBootMenu";
            this.m_lblTimeToDisplayBootMenu.Size = new System.Drawing.Size(134, 13);
            this.m_lblTimeToDisplayBootMenu.TabIndex = 2;
            this.m_lblTimeToDisplayBootMenu.Text = "*&Time to display boot menu";
            // 
            // m_lblDefaultKeyboardLayout
            // 
            this.m_lblDefaultKeyboardLayout.AutoSize = true;
            this.m_lblDefaultKeyboardLayout.Location = new System.Drawing.Point(23, 132);
            this.m_lblDefaultKeyboardLayout.Name = "m_lblDefaultKeyboardLayout";
            this.m_lblDefaultKeyboardLayout.Size = new System.Drawing.Size(90, 13);
            this.m_lblDefaultKeyboardLayout.TabIndex = 4;
            this.m_lblDefaultKeyboardLayout.Text = "*Keyboard layout:";
            // 
            // m_comboDefaultKeyboardLayout
            // 
            this.m_comboDefaultKeyboardLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboDefaultKeyboardLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboDefaultKeyboardLayout.FormattingEnabled = true;
            this.m_comboDefaultKeyboardLayout.Location = new System.Drawing.Point(23, 149);
            this.m_comboDefaultKeyboardLayout.Name = "m_comboDefaultKeyboardLayout";
            this.m_comboDefaultKeyboardLayout.Size = new System.Drawing.Size(402, 21);
            this.m_comboDefaultKeyboardLayout.TabIndex = 5;
            // 
            // m_lblDefaultDisplayLanguage
            // 
            this.m_lblDefaultDisplayLanguage.AutoSize = true;
            this.m_lblDefaultDisplayLanguage.Location = new System.Drawing.Point(23, 82);
            this.m_lblDefaultDisplayLanguage.Name = "m_lblDefaultDisplayLanguage";
            this.m_lblDefaultDisplayLanguage.Size = new System.Drawing.Size(95, 13);
            this.m_lblDefaultDisplayLanguage.TabIndex = 2;
            this.m_lblDefaultDisplayLanguage.Text = "*Display language:";
            // 
            // m_comboDefaultDisplayLanguage
            // 
            this.m_comboDefaultDisplayLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboDefaultDisplayLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboDefaultDisplayLanguage.FormattingEnabled = true;
            this.m_comboDefaultDisplayLanguage.Location = new System.Drawing.Point(23, 99);
            this.m_comboDefaultDisplayLanguage.Name = "m_comboDefaultDisplayLanguage";
            this.m_comboDefaultDisplayLanguage.Size = new System.Drawing.Size(402, 21);
            this.m_comboDefaultDisplayLanguage.TabIndex = 3;
            // 
            // m_gbBootOptions
            // 
            this.m_gbBootOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbBootOptions.Controls.Add(this.m_lblTimeToDisplayBootMenu);
            this.m_gbBootOptions.Controls.Add(this.m_nudSeconds);
            this.m_gbBootOptions.Controls.Add(this.m_lblSeconds);
            this.m_gbBootOptions.Controls.Add(this.m_lblEnterBootMenuText);
            this.m_gbBootOptions.Controls.Add(this.m_tbBootMenuText);
            this.m_gbBootOptions.Location = new System.Drawing.Point(23, 197);
            this.m_gbBootOptions.Name = "m_gbBootOptions";
            this.m_gbBootOptions.Size = new System.Drawing.Size(402, 133);
            this.m_gbBootOptions.TabIndex = 6;
            this.m_gbBootOptions.TabStop = false;
            this.m_gbBootOptions.Text = "*LightsOut Restore boot menu options";
            // 
            // m_lblDefaultTimeZone
            // 
            this.m_lblDefaultTimeZone.AutoSize = true;
            this.m_lblDefaultTimeZone.Location = new System.Drawing.Point(23, 31);
            this.m_lblDefaultTimeZone.Name = "m_lblDefaultTimeZone";
            this.m_lblDefaultTimeZone.Size = new System.Drawing.Size(63, 13);
            this.m_lblDefaultTimeZone.TabIndex = 0;
            this.m_lblDefaultTimeZone.Text = "*Time zone:";
            // 
            // m_comboDefaultTimeZone
            // 
            this.m_comboDefaultTimeZone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboDefaultTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboDefaultTimeZone.FormattingEnabled = true;
            this.m_comboDefaultTimeZone.Location = new System.Drawing.Point(23, 48);
            this.m_comboDefaultTimeZone.Name = "m_comboDefaultTimeZone";
            this.m_comboDefaultTimeZone.Size = new System.Drawing.Size(402, 21);
            this.m_comboDefaultTimeZone.TabIndex = 1;
            // 
            // WizPageModifiableSrdStartupOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_comboDefaultTimeZone);
            this.Controls.Add(this.m_lblDefaultTimeZone);
            this.Controls.Add(this.m_gbBootOptions);
            this.Controls.Add(this.m_comboDefaultDisplayLanguage);
            this.Controls.Add(this.m_lblDefaultDisplayLanguage);
            this.Controls.Add(this.m_comboDefaultKeyboardLayout);
            this.Controls.Add(this.m_lblDefaultKeyboardLayout);
            this.Name = "WizPageModifiableSrdStartupOptions";
            this.Size = new System.Drawing.Size(436, 333);
            ((System.ComponentModel.ISupportInitialize)(this.m_nudSeconds)).EndInit();
            this.m_gbBootOptions.ResumeLayout(false);
            this.m_gbBootOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion

    }

    /// <summary>
    /// Helper class to create more human readable text for hashes
    /// </summary>
    /// 
    [Serializable]
    public class PairedItem
    {
        /// <summary>
        /// Whether the toString function automatically shows the value or not
        /// </summary>
        private bool m_showValue;

        public bool ShowValue
        {
            get { return m_showValue; }
            set { m_showValue = value; }
        }

        private KeyValuePair<string, string> m_Item;

        public KeyValuePair<string, string> Item
        {
            get { return m_Item; }
            set { m_Item = value; }
        }

        /// <summary>
        /// The parameterless constructor leaves Item as a default pair whose key and value are
        /// null, so ToString on it would throw.
        /// </summary>
        public PairedItem() { }

        /// <summary>
        /// Without the flag, the value is what gets displayed.
        /// </summary>
        public PairedItem(KeyValuePair<string, string> item)
        {
            Item = item;
            ShowValue = true;
        }

        public PairedItem(KeyValuePair<string, string> item, bool showValue)
        {
            Item = item;
            ShowValue = showValue;
        }

        public override string ToString()
        {
            if (ShowValue)
            {
                return m_Item.Value.ToString();
            }
            else
            {
                return m_Item.Key.ToString();
            }
        }
    } // class PairedItem
} // end namespace
