/*
 * A server node whose label is the name of the folder's default recovery point and which keeps
 * that folder, so drive and mount-point lookups can reach its recovery points.
 */
using MIBELIX.MessageObjectProcessor;

namespace MIBELIX.FilesAndFoldersControl
{
    public sealed class RecoveryServerNode : MIBELIX.UIControl.ServerNode
    {
        RecoveryPointFolder recoveryPointFolder;

        public RecoveryServerNode(RecoveryPointFolder rpf)
            : base(rpf[rpf.GetDefaultRecoveryPointIndex()].RecoveryPointName)
        {
            this.recoveryPointFolder = rpf;
        }

        public RecoveryPointFolder NodeRecoveryPointFolder
        {
            get { return recoveryPointFolder; }
        }
    }
}
