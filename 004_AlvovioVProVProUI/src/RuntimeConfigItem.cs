/*
 * Holds a fixed configuration entry: a key, its default value string and a ComConfig validator
 * type, all set once in the constructor and exposed only through read-only properties.
 */
namespace Alvovio.VPro.VProUI
{
	/// <summary>
	/// Summary description for RuntimeConfigItem.
	/// </summary>
	public class RuntimeConfigItem
	{
		string m_sKey;
		string m_sDefaultValue;
		ComConfig.ComValidatorType m_eValidator;

		public RuntimeConfigItem(string key, string defaultvalue, ComConfig.ComValidatorType validator)
		{
			m_sKey = key;
			m_sDefaultValue = defaultvalue;
			m_eValidator = validator;
		}

		public string Key
		{
			get { return m_sKey; }
		}

		public string DefaultValue
		{
			get { return m_sDefaultValue; }
		}

		public ComConfig.ComValidatorType Validator
		{
			get { return m_eValidator; }
		}
	}
}
