using System;
using System.Security.Permissions;
using RPAM;

namespace MIBELIX.MessageObjectProcessor
{
    /// <summary>
    /// This class implements the singleton pattern to ensure only one instance of this class occurs within an app domain.
    /// This class handles the dismount task of the R2i images previously mounted.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public sealed class RecoveryPointMountDriver
    {
        /// <summary>
        /// Static initializer plus an empty static constructor means the instance is created on
        /// first access to the class.
        /// </summary>
        static readonly RecoveryPointMountDriver instance = new RecoveryPointMountDriver();

        private RecoveryPointMountDriver()
		{
		}

        static RecoveryPointMountDriver()
        {
        }

        public static RecoveryPointMountDriver Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// This method dismounts the R2i image that is mounted on the specified drive letter.
        /// </summary>
        /// <param name="volumeToDismount"> The volume which should be dismounted. Example: "J:" or  "J:\" or {volumeguid name}.</param>
        public void Dismount(string volumeToDismount)
		{
			// Dismounts every mounted image whose mount point or symbolic link equals the argument
			// exactly; "J:" and "J:\" do not match each other.
			try
			{
                MountContainer mountContainer = new MountContainerClass();
                foreach (object mount in (Array)mountContainer.MountedImages)
                {
                    IMount mountImage = mount as IMount;
                    if (mountImage != null)
                    {
                        if (mountImage.Mountpoint == volumeToDismount ||
                            mountImage.SymbolicLink == volumeToDismount)
                        {
                            mountImage.Dismount();
                            DebugController.OutputDebugInfo("Dismount Volume/Link: " + volumeToDismount);
                        }
                    }
                }
			}
			catch (Exception exe)
			{
                DebugController.OutputDebugInfo(exe.ToString());
				// Any failure is wrapped as MountException carrying the full exception text; the
				// original is not kept as InnerException.
				throw new MountException(exe.ToString());
			}
		}
	}
}
