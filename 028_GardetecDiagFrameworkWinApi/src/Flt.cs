/*
 * Two value structs each hold one row of filter data, one for a filter and one for a filter
 * instance on a volume. Each ToString joins its fields with " | " between them.
 */
namespace Gardetec.Diag.Framework.WinApi
{
    public struct MiniFlt
    {
        public int InstanceCount;
        public int Frame;
        public bool LegacyFilter;
        public string FilterName;
        public string Altitude;

        public override string ToString()
        {
            return $"{InstanceCount} | {Frame} | {LegacyFilter} | {FilterName} | {Altitude}";
        }
    }

    public struct MiniFltInst
    {
        public bool LegacyFilter;
        public int Frame;
        public string Name;
        public string FilterName;
        public string VolumeName;
        public string DriveLetter;
        public string Status;
        public string Altitude;
        /// <summary>
        /// LegacyFilter and Frame are left out here, so instances differing only in those print
        /// identical text.
        /// </summary>
        public override string ToString()
        {
            return $"{Name} | {FilterName} | {VolumeName} | {DriveLetter} | {Status} | {Altitude}";
        }
    }
}
