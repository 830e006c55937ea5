/*
 * Lists recovery creation outcomes, with UNKNOWN as the zero default.
 */
namespace UI.Framework
{
    public enum RecoveryCreationStatus
    {
        UNKNOWN,
        SRD_CREATED,
        SRD_CREATION_FAILED,
        LOR_CREATED,
        LOR_CREATION_FAILED,
        SRD_LOR_CREATED,
        SRD_LOR_CREATION_FAILED,
        CREATION_CANCELLED,
        CREATION_CANCELLED_FAILED,
        /// <summary>
        /// These aliases share values with the names above, so ToString on such a value may return
        /// either name; FAILED_INFO and ERROR both equal SRD_CREATION_FAILED.
        /// </summary>
        SUCCESS = SRD_CREATED,
        ERROR = SRD_CREATION_FAILED,
        FAILED_INFO = SRD_CREATION_FAILED,
        SUCCCESS_WITH_INFO_LOR = LOR_CREATED,
        FAILED_LOR = LOR_CREATION_FAILED,
        SUCCCESS_WITH_INFO = SRD_LOR_CREATED,
        FAILED_SRD_LOR = SRD_LOR_CREATION_FAILED,
        CANCELLED = CREATION_CANCELLED,
        CANCELED = CREATION_CANCELLED,
        FAILED_SRD_CLEANUP = CREATION_CANCELLED_FAILED
    }
}
