/*
 * Finds the product's UI culture from the name of a language file in the install directory. That
 * directory is read from the registry, and the culture defaults to en-US.
 */
using System;
using System.IO;
using dotNetBase;
using Microsoft.Win32;

namespace PublishSubscribeService;

public static class Culture
{
	public static string SSRMonitor_INSTALL_PATH = "SOFTWARE\\Gardetec\\Gardetec System Recovery Manager";

	public const string SSRMonitor_INSTALL_KEYNAME_INSTALLPATH = "InstallDir";

	public static string GetProductCulture(string languageFile)
	{
		string defaultLocale = "en-US";
		string[] words = null;
		words = languageFile.Split('*');
		string productName = string.Empty;
		if (words.Length == 0)
		{
			return defaultLocale;
		}
		productName = words[0];
		DirectoryInfo di = new DirectoryInfo(GetProductInstallPath());
		FileInfo[] fi = di.GetFiles(languageFile);
		try
		{
			// Only a single match is used; no match or several matches keep en-US.
			if (fi.Length == 1)
			{
				// For "ProtectionServiceHelper_de_DE.properties" (40 chars), the prefix is 23
				// chars. Start 24 skips the prefix and separator, and length 40-35=5 drops
				// ".properties", giving "de_DE" and then "de-DE".
				defaultLocale = fi[0].Name.Substring(productName.Length + 1, fi[0].Name.Length - (productName.Length + 1 + 11));
				defaultLocale = defaultLocale.Replace("_", "-");
				if (string.Compare(defaultLocale, "pt", ignoreCase: true) == 0)
				{
					defaultLocale = "pt-BR";
				}
			}
		}
		catch (Exception ex)
		{
			defaultLocale = "en-US";
			TextLogger.Log.LogError(ex.Message);
			Log.OutputLogInfo(ex, "Exception", LogMessageType.Error);
		}
		return defaultLocale;
	}

	public static string GetProductInstallPath()
	{
		using RegistryKey parentKey = Registry.LocalMachine.OpenSubKey(SSRMonitor_INSTALL_PATH);
		// Returns an empty string when the key or a string value is missing.
		if (parentKey != null && parentKey.GetValue(SSRMonitor_INSTALL_KEYNAME_INSTALLPATH, (object)null) is string result)
		{
			return result;
		}
		return string.Empty;
	}
}
