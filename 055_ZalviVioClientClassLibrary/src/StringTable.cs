using System;
using System.Resources;
using System.Threading;

namespace ZalviVio.Client.ClassLibrary.Resources
{
    /// <summary>
    /// Looks up the library's texts in "ZalviVio.Client.ClassLibrary.Strings" for the calling
    /// thread's UI culture.
    /// </summary>
    internal static class StringTable
    {
        private static readonly ResourceManager resources = new ResourceManager("ZalviVio.Client.ClassLibrary.Strings", typeof(StringTable).Assembly);

        public static string GetString(string name)
        {
            return resources.GetString(name, Thread.CurrentThread.CurrentUICulture);
        }

        public static string Format(string name, object param1, object param2)
        {
            return String.Format(GetString(name), param1, param2);
        }
    }
}

namespace Resources
{
    /// <summary>
    /// The same table under the global name that RemoteComputerHelper imports.
    /// </summary>
    internal static class StringTable
    {
        public static string GetString(string name)
        {
            return ZalviVio.Client.ClassLibrary.Resources.StringTable.GetString(name);
        }

        public static string Format(string name, object param1, object param2)
        {
            return ZalviVio.Client.ClassLibrary.Resources.StringTable.Format(name, param1, param2);
        }
    }
}
