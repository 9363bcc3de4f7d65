using System;
using System.Collections;

namespace Alvovio.UI.Localization
{
	/// <summary>
	/// Keeps, per control type, the names of the properties besides Text that hold texts to
	/// translate, so that a type's header or caption properties are translated together with
	/// its Text.
	/// </summary>
	public sealed class ControlLocalizer
	{
		private static Hashtable propertyNames = new Hashtable();

		private ControlLocalizer()
		{
		}

		public static void AddLocalizablePropertyName(Type type, string propertyName)
		{
			lock (propertyNames)
			{
				ArrayList names = propertyNames[type] as ArrayList;
				if (names == null)
				{
					names = new ArrayList();
					propertyNames[type] = names;
				}
				if (!names.Contains(propertyName))
				{
					names.Add(propertyName);
				}
			}
		}
	}
}
