/*
 * Pairs a display name with a filter string; ToString returns the name, so list controls show it.
 */
namespace VPro.GaldaLia
{
    public class OSTFileFilter
    {
        public string Name { set; get; }
        public string Filter { set; get; }

        public OSTFileFilter(string sName, string sFilter)
        {
            Name = sName;
            Filter = sFilter;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
