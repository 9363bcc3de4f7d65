// Stand-in for the engine's helper library ComConfig: runtime configuration items read from a configuration file section (the engine's own configuration is the state).
namespace ComConfig
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using VProStandIn;

    public enum ComValidatorType
    {
        COM_VALIDATOR_NONE = 0,
        COM_VALIDATOR_NOT_EMPTY = 1,
    }

    public interface IInstance
    {
        void DefineItem(string key, string description, string defaultValue, ComValidatorType validator, int flags);

        void LoadRtcEx(string file, string section, bool mustExist);

        void LoadCommandLine(string program);

        string GetValueString(string key);
    }

    [ComImport, Guid("E0916273-A1B4-45C6-B0D1-7C8D9EAFB0C1"), CoClass(typeof(InstanceClass))]
    public interface Instance : IInstance
    {
    }

    /// <summary>
    /// Defined items take their value from a configuration file's section (the engine's own configuration
    /// is the state: options named "section/key"), then from "key=value" arguments on the command line.
    /// </summary>
    public class InstanceClass : Instance
    {
        private Dictionary<string, ComValidatorType> validators = new Dictionary<string, ComValidatorType>(StringComparer.OrdinalIgnoreCase);
        private Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public void DefineItem(string key, string description, string defaultValue, ComValidatorType validator, int flags)
        {
            this.validators[key] = validator;
            this.values[key] = defaultValue;
        }

        /// <summary>Reads the items from the file's [section] ("key=value" lines); without the file, from the engine state.</summary>
        public void LoadRtcEx(string file, string section, bool mustExist)
        {
            if (File.Exists(file))
            {
                bool inSection = false;
                foreach (string raw in File.ReadAllLines(file))
                {
                    string line = raw.Trim();
                    if (line.StartsWith("["))
                    {
                        inSection = string.Equals(line.Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase);
                        continue;
                    }
                    string[] kv = line.Split(new char[] { '=' }, 2);
                    if (inSection && kv.Length == 2 && this.validators.ContainsKey(kv[0].Trim()))
                    {
                        this.Take(kv[0].Trim(), kv[1].Trim());
                    }
                }
                return;
            }
            if (mustExist)
            {
                throw new FileNotFoundException("The configuration file was not found.", file);
            }
            EngineState state = EngineState.Current;
            foreach (string key in new List<string>(this.validators.Keys))
            {
                this.Take(key, state.GetOption(section + "/" + key, null));
            }
        }

        public void LoadCommandLine(string program)
        {
            foreach (string arg in Environment.GetCommandLineArgs())
            {
                string[] kv = arg.TrimStart('/', '-').Split(new char[] { '=' }, 2);
                if (kv.Length == 2 && this.validators.ContainsKey(kv[0]))
                {
                    this.Take(kv[0], kv[1]);
                }
            }
        }

        public string GetValueString(string key)
        {
            string v;
            if (!this.values.TryGetValue(key, out v))
            {
                throw new COMException("The configuration item " + key + " is not defined.", unchecked((int)0x80070057));
            }
            return v;
        }

        /// <summary>A value the item's validator refuses is not taken.</summary>
        private void Take(string key, string value)
        {
            if (value == null || (this.validators[key] == ComValidatorType.COM_VALIDATOR_NOT_EMPTY && value.Length == 0))
            {
                return;
            }
            this.values[key] = value;
        }
    }
}
