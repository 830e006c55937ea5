/*
 * Kinds of update, stored as long; Empty is the zero default.
 */
namespace VxUpdate
{
    public enum UpdateType : long
    {
        Empty = 0,
        HotFix = 1,
        FeaturePack = 2,
        Baseline = 3,
        Alert = 4,
    }
}
