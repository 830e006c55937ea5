// Stand-in for the backup engine's object model (VProObj): the defaults of a conversion's objects.
namespace VProObj
{
    public partial class P2vDiskInfoClass
    {
        /// <summary>A disk of a conversion is made as a virtual disk unless a caller turns it off.</summary>
        public P2vDiskInfoClass() { CreateVirtualDisk = true; }
    }
}
