using System.Threading;

namespace LandeRix.Resources
{
    /// <summary>
    /// The pages' texts, looked up by key in "LandeRix.Strings" (Strings.resx) for the UI culture.
    /// </summary>
    internal static class StringTable
    {
        public static string GetString(string name)
        {
            return Strings.ResourceManager.GetString(name, Thread.CurrentThread.CurrentUICulture);
        }
    }
}
