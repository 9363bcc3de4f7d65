using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Alvovio.Resources
{
    /// <summary>
    /// The product's texts by key. They come from the Strings resources of this library
    /// (Alvovio.VPro.VProUI.Strings) and from every other loaded assembly of the product that embeds
    /// a Strings resource (the console's Alvovio.VPro.VProConsole.Strings), first match wins.
    /// </summary>
    public class StringTable
    {
        private static readonly List<ResourceManager> s_managers = new List<ResourceManager>();
        private static readonly List<Assembly> s_scanned = new List<Assembly>();

        /// <summary>
        /// Returns the text of the key, or null when no Strings resource holds it.
        /// </summary>
        public static string GetString(string key)
        {
            if (key == null)
                return null;
            lock (s_managers)
            {
                string text = Lookup(key);
                // Assemblies loaded since the last look (the console's) are searched on a miss.
                if (text == null && ScanAssemblies())
                    text = Lookup(key);
                return text;
            }
        }

        /// <summary>
        /// Fills the text of the key with the arguments; a key that holds no text is used as the
        /// format itself (callers also pass a text they already looked up).
        /// </summary>
        public static string Format(string key, params object[] args)
        {
            string format = GetString(key);
            return string.Format(CultureInfo.CurrentCulture, format ?? key, args);
        }

        private static string Lookup(string key)
        {
            if (s_managers.Count == 0)
                s_managers.Add(Alvovio.VPro.VProUI.Strings.ResourceManager);
            foreach (ResourceManager rm in s_managers)
            {
                try
                {
                    string text = rm.GetString(key, CultureInfo.CurrentUICulture);
                    if (text != null)
                        return text;
                }
                catch (MissingManifestResourceException)
                {
                }
            }
            return null;
        }

        private static bool ScanAssemblies()
        {
            bool added = false;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (s_scanned.Contains(asm))
                    continue;
                s_scanned.Add(asm);
                if (asm == typeof(StringTable).Assembly || asm.IsDynamic)
                    continue;
                string[] names;
                try { names = asm.GetManifestResourceNames(); }
                catch { continue; }
                foreach (string name in names)
                {
                    if (name.StartsWith("Alvovio.", StringComparison.Ordinal) && name.EndsWith(".Strings.resources", StringComparison.Ordinal))
                    {
                        s_managers.Add(new ResourceManager(name.Substring(0, name.Length - ".resources".Length), asm));
                        added = true;
                    }
                }
            }
            return added;
        }

        /// <summary>
        /// Key names for callers that name them as constants.
        /// </summary>
        public static class Keys
        {
            public const string BTN_BROWSE = "BTN_BROWSE";
            public const string BUTTON_CANCEL = "BUTTON_CANCEL";
            public const string BUTTON_OK = "BUTTON_OK";
            public const string CW_SELECT_TELL_ME_MORE_LINK = "CW_SELECT_TELL_ME_MORE_LINK";
            public const string DRIVE_LETTER_NONE = "DRIVE_LETTER_NONE";
            public const string GBX_NETWORK_CREDENTIALS_FOR_COMMAND_FILES = "GBX_NETWORK_CREDENTIALS_FOR_COMMAND_FILES";
            public const string LABEL_CREATEIMAGE_SCRIPTS_NOTE = "LABEL_CREATEIMAGE_SCRIPTS_NOTE";
            public const string LABEL_CREATEIMAGE_SCRIPTS_POSTIMAGE = "LABEL_CREATEIMAGE_SCRIPTS_POSTIMAGE";
            public const string LABEL_CREATEIMAGE_SCRIPTS_POSTSNAP = "LABEL_CREATEIMAGE_SCRIPTS_POSTSNAP";
            public const string LABEL_CREATEIMAGE_SCRIPTS_PREIMAGE = "LABEL_CREATEIMAGE_SCRIPTS_PREIMAGE";
            public const string LABEL_CREATEIMAGE_SCRIPTS_SUBTITLE = "LABEL_CREATEIMAGE_SCRIPTS_SUBTITLE";
            public const string LABEL_CREATEIMAGE_SCRIPTS_TIMEOUT = "LABEL_CREATEIMAGE_SCRIPTS_TIMEOUT";
            public const string LABEL_CREATEIMAGE_SCRIPTS_TITLE = "LABEL_CREATEIMAGE_SCRIPTS_TITLE";
            public const string LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION = "LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION";
            public const string LABEL_NT_BACKUP_HELP = "LABEL_NT_BACKUP_HELP";
            public const string MSG_CREATEIMAGE_SCRIPTS_NOTE = "MSG_CREATEIMAGE_SCRIPTS_NOTE";
        }
    }
}
