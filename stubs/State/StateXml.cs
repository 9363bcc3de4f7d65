// Stand-in for the backup engine's stored state: writes the stand-in's objects to XML and reads them back.
namespace VProStandIn
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Reflection;
    using System.Xml;

    /// <summary>Writes an object's public read/write properties as elements and reads them back.</summary>
    public static class StateXml
    {
        /// <summary>
        /// Turns an object into XML and back through reflection. Write makes an element for each
        /// public, non-indexed read/write property that is not marked XmlIgnore and is not null,
        /// and an "item" element for each list entry. Simple values become invariant text, and a
        /// DateTime uses the round-trip "o" form. When the runtime type differs from the declared
        /// one, a "type" attribute names it so that Read can rebuild it. Read builds an array
        /// through an ArrayList, and a list interface as a List&lt;&gt;. Clone writes with the
        /// declared type object and reads the result back.
        /// </summary>
        public static void Write(XmlElement e, object value, Type declared)
        {
            if (value == null)
            {
                return;
            }
            Type t = value.GetType();
            if (t != declared && !IsSimple(declared))
            {
                e.SetAttribute("type", (t.Assembly == typeof(StateXml).Assembly) ? t.FullName : t.AssemblyQualifiedName);
            }
            if (IsSimple(t))
            {
                e.InnerText = Convert.ToString(value is DateTime ? ((DateTime)value).ToString("o") : value, CultureInfo.InvariantCulture);
                return;
            }
            if (value is IList)
            {
                Type item = ItemType(t);
                foreach (object v in (IList)value)
                {
                    XmlElement child = e.OwnerDocument.CreateElement("item");
                    e.AppendChild(child);
                    Write(child, v, item);
                }
                return;
            }
            foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null && p.GetSetMethod() != null
                    && !p.IsDefined(typeof(System.Xml.Serialization.XmlIgnoreAttribute), true))
                {
                    object v = p.GetValue(value, null);
                    if (v != null)
                    {
                        XmlElement child = e.OwnerDocument.CreateElement(p.Name);
                        e.AppendChild(child);
                        Write(child, v, p.PropertyType);
                    }
                }
            }
        }

        public static object Read(XmlElement e, Type declared)
        {
            Type t = declared;
            string typeName = e.GetAttribute("type");
            if (typeName.Length > 0)
            {
                t = typeof(StateXml).Assembly.GetType(typeName) ?? Type.GetType(typeName) ?? declared;
            }
            if (IsSimple(t))
            {
                return Parse(e.InnerText, t);
            }
            if (t == typeof(Array))
            {
                t = typeof(object[]);
            }
            if (typeof(IList).IsAssignableFrom(t))
            {
                Type item = ItemType(t);
                IList list = t.IsArray ? (IList)new ArrayList() : (IList)Activator.CreateInstance(t.IsInterface ? typeof(List<>).MakeGenericType(item) : t);
                foreach (XmlNode n in e.ChildNodes)
                {
                    if (n is XmlElement)
                    {
                        list.Add(Read((XmlElement)n, item));
                    }
                }
                if (t.IsArray)
                {
                    Array a = Array.CreateInstance(item, list.Count);
                    list.CopyTo(a, 0);
                    return a;
                }
                return list;
            }
            object o = Activator.CreateInstance(t);
            foreach (XmlNode n in e.ChildNodes)
            {
                PropertyInfo p = (n is XmlElement) ? t.GetProperty(n.Name, BindingFlags.Public | BindingFlags.Instance) : null;
                if (p != null && p.CanWrite && p.GetSetMethod() != null)
                {
                    p.SetValue(o, Read((XmlElement)n, p.PropertyType), null);
                }
            }
            return o;
        }

        /// <summary>A deep copy made by writing the object and reading it back.</summary>
        public static T Clone<T>(T value)
        {
            if (value == null)
            {
                return value;
            }
            XmlDocument doc = new XmlDocument();
            XmlElement e = doc.CreateElement("copy");
            doc.AppendChild(e);
            Write(e, value, typeof(object));
            return (T)Read(e, typeof(object));
        }

        private static bool IsSimple(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime) || t == typeof(Guid) || t == typeof(decimal);
        }

        private static Type ItemType(Type t)
        {
            if (t.IsArray)
            {
                return t.GetElementType();
            }
            return t.IsGenericType ? t.GetGenericArguments()[0] : typeof(object);
        }

        private static object Parse(string s, Type t)
        {
            if (t == typeof(string))
            {
                return s;
            }
            if (t.IsEnum)
            {
                return Enum.Parse(t, s);
            }
            if (t == typeof(DateTime))
            {
                return DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
            if (t == typeof(Guid))
            {
                return new Guid(s);
            }
            return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }
    }
}
