/*
 * Forwards each IComputerProtectionService call unchanged to the WCF channel created by ClientBase
 * and adds no logic of its own. GetBackupProtectionStatusDetailsAsync returns nothing, and
 * RemoteComputerHelper receives its results in OnClientInfoAvailable.
 */
using System.ServiceModel;
using ProtectionServiceHelper;
using ZalviVio.Client.ClassLibrary;

namespace ZalviVio.Client.ClassLibrary
{
    public class ComputerProtectionServiceProxy : ClientBase<IComputerProtectionService>, IComputerProtectionService
    {
        #region IComputerProtectionService Members

        public BackupProtectionStatus GetBackupProtectionStatus(ComputerData computer)
        {
            return Channel.GetBackupProtectionStatus(computer);
        }

        public ProtectionInfo GetBackupProtectionStatusDetails(ComputerData computer)
        {
            return Channel.GetBackupProtectionStatusDetails(computer);
        }

        public void GetBackupProtectionStatusDetailsAsync(ComputerData computer)
        {
            Channel.GetBackupProtectionStatusDetailsAsync(computer);
        }

        #endregion
    }
}
