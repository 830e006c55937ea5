// Stand-in for the engine's easy setup (EasySetupInt): suggests the drives to back up and where to keep the
// recovery points, from the protector's volumes; the engine itself cannot be had here.
using System;
using System.IO;
using System.Linq;
using VProAuto;
using VProObj;

namespace EasySetupInt
{
    public partial class CEasySetupClass
    {
        string destination = "";

        /// <summary>Takes the chosen destination (empty: none chosen yet) into the next suggestions.</summary>
        public void CalculateBackupData(object protector, ref string results) { destination = results ?? ""; }

        static Volume[] Fixed(object protector)
        {
            return ((IProtectorAuto)protector).Volumes.Cast<Volume>().Where(v => v.Valid && v.Size > 0).ToArray();
        }

        /// <summary>The mount points to back up, separated by spaces: the system volume, then the other
        /// volumes, less the one that holds the destination when there is another.</summary>
        public string GetDrivesToBackup(object protector)
        {
            Volume[] volumes = Fixed(protector);
            string root = destination.Length > 0 ? Path.GetPathRoot(destination) : null;
            Volume[] kept = volumes.Where(v => !string.Equals(v.MountPoint, root, StringComparison.OrdinalIgnoreCase)).ToArray();
            return string.Join(" ", (kept.Length > 0 ? kept : volumes).OrderBy(v => !v.System).Select(v => v.MountPoint));
        }

        /// <summary>The destination chosen, else a Backups folder on the volume with the most free space,
        /// a volume other than the system's where there is one.</summary>
        public string GetBackupLocationPath(object protector)
        {
            if (destination.Length > 0) return destination;
            Volume best = Fixed(protector).OrderBy(v => v.System).ThenByDescending(v => v.FreeSpace).FirstOrDefault();
            return best == null ? "" : Path.Combine(best.MountPoint, "Backups");
        }
    }
}
