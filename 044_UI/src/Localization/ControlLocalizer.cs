using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using UI.Resources;

namespace UI.Localization
{
	/// <summary>
	/// Replaces a control's Text, and each property registered for its type, with the string-table
	/// text when the value is a string-table key; walks the child controls too.
	/// </summary>
	public static class ControlLocalizer
	{
		private static readonly Dictionary<Type, List<string>> propertyNames = new Dictionary<Type, List<string>>();
		private static readonly List<Type> excludedTypes = new List<Type>();

		public static void AddLocalizablePropertyName(Type type, string propertyName)
		{
			lock (propertyNames)
			{
				if (!propertyNames.ContainsKey(type))
					propertyNames[type] = new List<string>();
				propertyNames[type].Add(propertyName);
			}
		}

		public static void ExcludeControlFromLocalization(Type type)
		{
			lock (excludedTypes)
				excludedTypes.Add(type);
		}

		public static void Localize(Control root, ICollection<Control> excluded)
		{
			if (root == null || (excluded != null && excluded.Contains(root)) || IsExcludedType(root.GetType()))
				return;
			LocalizeProperty(root, "Text");
			lock (propertyNames)
			{
				foreach (KeyValuePair<Type, List<string>> pair in propertyNames)
					if (pair.Key.IsInstanceOfType(root))
						foreach (string name in pair.Value)
							LocalizeProperty(root, name);
			}
			foreach (Control child in root.Controls)
				Localize(child, excluded);
		}

		private static bool IsExcludedType(Type type)
		{
			lock (excludedTypes)
				return excludedTypes.Exists(t => t.IsAssignableFrom(type));
		}

		private static void LocalizeProperty(Control control, string name)
		{
			PropertyInfo property = control.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			if (property == null || property.PropertyType != typeof(string) || !property.CanRead || !property.CanWrite)
				return;
			string key = property.GetValue(control, null) as string;
			if (string.IsNullOrEmpty(key))
				return;
			string text = StringTable.GetString(key);
			if (text != key)
				property.SetValue(control, text, null);
		}
	}

	/// <summary>Pseudo-localisation: accented look-alike letters in brackets, so untranslated text stands out.</summary>
	public static class Martian
	{
		private const string Plain = "AEIOUaeiouCcNnYy";
		private const string Accented = "\u00C4\u00C9\u00CE\u00D6\u00DC\u00E4\u00E9\u00EE\u00F6\u00FC\u00C7\u00E7\u00D1\u00F1\u00DD\u00FD";

		public static string Generate(string text)
		{
			if (text == null)
				return null;
			StringBuilder builder = new StringBuilder("[");
			foreach (char c in text)
			{
				int index = Plain.IndexOf(c);
				builder.Append(index < 0 ? c : Accented[index]);
			}
			return builder.Append("]").ToString();
		}
	}
}
