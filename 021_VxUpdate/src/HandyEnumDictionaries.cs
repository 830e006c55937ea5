/*
 * Holds four static string-to-integer lookup tables shared across the assembly; each stays null
 * until something assigns it.
 */
using System.Collections.Generic;

namespace VxUpdate
{
    internal class HandyEnumDictionaries
    {
        internal static Dictionary<string, int> ForceTypes;
        internal static Dictionary<string, int> GuidTypes;
        internal static Dictionary<string, int> FeaturePacks;
        internal static Dictionary<string, int> HotFixes;
    }
}
