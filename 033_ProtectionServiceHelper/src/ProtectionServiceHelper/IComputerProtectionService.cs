/*
 * Declares a WCF contract for querying a computer's backup protection, with enums for platform,
 * protection, connection and license state; each enum sets its integer values explicitly, so
 * integer casts stay stable if members are reordered.
 */
using System.ServiceModel;

public enum OsPlatform
{
    Windows = 0,
    Linux = 1,
    Unknown = 2
}

/// <summary>
/// Modified due to story:Make PS service available for both Linux and Windows computer
/// </summary>
public enum BackupProtectionStatus
{
    AtRisk = 0,
    NeedAttention = 1,
    BackedUp = 2,
    Unknown = 3,
    Ignore = 4
}

public enum ConnectionStatus
{
    Unknown = 0,
    Connected = 1,
    NotConnected = 2
}

public enum LicenseStatus
{
    Activated = 0,
    Expired = 1,
    TrialPeriod = 2,
    Unknown = 3
}

namespace ProtectionServiceHelper
{
    [ServiceContract]
    public interface IComputerProtectionService
    {
        /// <summary>
        /// Returns only the summary status; the next operation returns a ProtectionInfo for the
        /// same computer.
        /// </summary>
        [OperationContract]
        BackupProtectionStatus GetBackupProtectionStatus(ComputerData computer);

        [OperationContract]
        ProtectionInfo GetBackupProtectionStatusDetails(ComputerData computer);

        /// <summary>
        /// Declared void, so callers receive no result through this operation.
        /// </summary>
        [OperationContract]
        void GetBackupProtectionStatusDetailsAsync(ComputerData computer);


    }
}
