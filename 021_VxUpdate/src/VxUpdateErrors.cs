/*
 * Status codes for update operations, stored as long. Success is zero, so a field that was never
 * set reads as Success.
 */
namespace VxUpdate
{
    /// <summary>
    /// Every value is set explicitly, so reordering or adding members leaves the existing numeric
    /// codes unchanged.
    /// </summary>
    public enum VxUpdateErrors : long
    {
        Success = 0,
        Failure = 1,
        InvalidParameters = 2,
        FailedAuthentication = 3,
        GetUpdateFeedFailure = 4,
        FailedToReadApplicationSettingFromRegistry = 5,
        FailedToLoadInventoryFile = 6,
        FailedToLoadAvailableUpdateFile = 7,
        FailedInstallUpdate = 8,
        InvalidLanguageID = 9,
        NoLogFile = 10,
        FailedDownload = 11,
        FailedUnzip = 12,
        FailedLaunchPatch = 13,
        FailedInstallerUpdateProductInventoryStatus = 14,
        FailedToAcquireDownloadMutex = 15,
        GetUpdateFeedFailureCorrupt = 16,
        UpdateFeedFileDoesntMatchProductGuid = 17,
        FailedToObtainInputParameters = 18,
        FailedToObtainMutex = 19,
        FailureCorruptProductUpdateFile = 20,
    }
}
