using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace UI.Resources
{
	/// <summary>
	/// Looks a key up in this library's strings, then in the entry assembly's (unless disabled),
	/// then in each registered assembly's "...Strings.resources"; a missing key returns the key itself.
	/// </summary>
	public static class StringTable
	{
		private static readonly ResourceManager own = new ResourceManager("UI.Strings", typeof(StringTable).Assembly);
		private static readonly List<ResourceManager> others = new List<ResourceManager>();
		private static readonly object padlock = new object();
		private static bool entryAssemblyDisabled;
		private static bool entryAssemblyAdded;

		public static void DisableEntryAssembly()
		{
			entryAssemblyDisabled = true;
		}

		public static void AddDynamicallyLoadedAssembly(Assembly assembly)
		{
			lock (padlock)
			{
				foreach (string name in assembly.GetManifestResourceNames())
				{
					if (name.EndsWith("Strings.resources"))
						others.Add(new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly));
				}
			}
		}

		public static string GetString(string key)
		{
			if (string.IsNullOrEmpty(key))
				return key ?? string.Empty;
			CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
			string value = Lookup(own, key, culture);
			if (value != null)
				return value;
			lock (padlock)
			{
				if (!entryAssemblyAdded && !entryAssemblyDisabled && Assembly.GetEntryAssembly() != null)
				{
					entryAssemblyAdded = true;
					AddDynamicallyLoadedAssembly(Assembly.GetEntryAssembly());
				}
				foreach (ResourceManager manager in others)
				{
					value = Lookup(manager, key, culture);
					if (value != null)
						return value;
				}
			}
			return key;
		}

		public static string Format(string key, params object[] args)
		{
			return string.Format(GetString(key), args);
		}

		private static string Lookup(ResourceManager manager, string key, CultureInfo culture)
		{
			try
			{
				return manager.GetString(key, culture);
			}
			catch (MissingManifestResourceException)
			{
				return null;
			}
		}
	}
}
