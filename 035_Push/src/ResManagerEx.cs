using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;

namespace PqResources
{
    /// <summary>
    /// ResourceManager over an assembly's embedded resources that first looks for
    /// "baseName[.culture].resources" files in a folder given relative to a module, such as
    /// "[Push.dll]/../Shared" (the folder of Push.dll, then Shared).
    /// </summary>
    public class ResManagerEx : ResourceManager
    {
        private readonly ResourceManager m_shared;

        public ResManagerEx(string name, string relPath, string baseName, Assembly assembly) : base(baseName, assembly)
        {
            string module = "[" + Path.GetFileName(assembly.Location) + "]";
            string dir = Path.GetFullPath(relPath.Replace(module, assembly.Location));
            if (File.Exists(Path.Combine(dir, baseName + ".resources")))
            {
                m_shared = CreateFileBasedResourceManager(baseName, dir, null);
            }
        }

        public override string GetString(string name, CultureInfo culture)
        {
            return (m_shared == null ? null : m_shared.GetString(name, culture)) ?? base.GetString(name, culture);
        }
    }
}
