using System.Resources;
using System.Threading;

namespace VPro.DalvoVel.Resources
{
	/// <summary>
	/// Looks a key up in the console's "VPro.DalvoVel.Strings", then in GaldaLia's table (which ends
	/// with the key itself when no table holds it).
	/// </summary>
	public static class StringTable
	{
		private static readonly ResourceManager resources = new ResourceManager("VPro.DalvoVel.Strings", typeof(StringTable).Assembly);

		public static string GetString(string name)
		{
			if (string.IsNullOrEmpty(name))
				return name ?? string.Empty;
			return resources.GetString(name, Thread.CurrentThread.CurrentUICulture) ?? global::VPro.GaldaLia.Resources.StringTable.GetString(name);
		}

		public static string Format(string name, params object[] parameters)
		{
			return string.Format(GetString(name), parameters);
		}
	}
}
