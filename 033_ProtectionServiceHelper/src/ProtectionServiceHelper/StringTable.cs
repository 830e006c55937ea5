using System.Resources;
using System.Threading;

namespace Resources
{
    /// <summary>
    /// Looks up "ProtectionServiceHelper.Strings" in the calling thread's UI culture.
    /// </summary>
    internal class StringTable
    {
        private static readonly ResourceManager resources = new ResourceManager("ProtectionServiceHelper.Strings", typeof(StringTable).Assembly);

        public static string GetString(string name)
        {
            return resources.GetString(name, Thread.CurrentThread.CurrentUICulture);
        }
    }
}

namespace ProtectionServiceHelper.Resources
{
    /// <summary>
    /// The same table under the namespace of ComputerProtectionService.
    /// </summary>
    internal class StringTable : global::Resources.StringTable
    {
    }
}
