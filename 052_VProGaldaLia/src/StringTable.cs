using System.Resources;
using System.Threading;

namespace VPro.GaldaLia.Resources
{
	/// <summary>
	/// Looks a key up in this library's "VPro.GaldaLia.Strings", then through UI.Resources.StringTable
	/// (the UI library's strings, the entry assembly's and each registered assembly's); a key found
	/// nowhere comes back as itself.
	/// </summary>
	public static class StringTable
	{
		private static readonly ResourceManager resources = new ResourceManager("VPro.GaldaLia.Strings", typeof(StringTable).Assembly);

		static StringTable()
		{
			// Screens of this library also ask UI.Resources.StringTable for their keys.
			global::UI.Resources.StringTable.AddDynamicallyLoadedAssembly(typeof(StringTable).Assembly);
		}

		public static string GetString(string name)
		{
			if (string.IsNullOrEmpty(name))
				return name ?? string.Empty;
			return resources.GetString(name, Thread.CurrentThread.CurrentUICulture) ?? global::UI.Resources.StringTable.GetString(name);
		}

		public static string Format(string name, params object[] parameters)
		{
			return string.Format(GetString(name), parameters);
		}
	}

	/// <summary>
	/// Names of string keys, for callers that name a key by constant.
	/// </summary>
	public static class StringId
	{
		public const string BUTTON_CANCEL = "BUTTON_CANCEL";
		public const string UIM_MSG_DELETING_FILE_X = "UIM_MSG_DELETING_FILE_X";
		public const string UIM_MSG_RESTORING_FILE_X = "UIM_MSG_RESTORING_FILE_X";
		public const string UIM_TITLE_DELETE_BACKED_UP_FILES = "UIM_TITLE_DELETE_BACKED_UP_FILES";
	}
}

namespace VPro.Resources
{
	/// <summary>
	/// The product's string lookup under its shared name: the same table as VPro.GaldaLia.Resources.StringTable.
	/// </summary>
	public static class StringTable
	{
		public static string GetString(string name)
		{
			return VPro.GaldaLia.Resources.StringTable.GetString(name);
		}

		public static string Format(string name, params object[] parameters)
		{
			return VPro.GaldaLia.Resources.StringTable.Format(name, parameters);
		}
	}
}
