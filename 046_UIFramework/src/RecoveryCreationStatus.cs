namespace UI.Framework
{
    /// <summary>
    /// Created and failed states are paired for each of SRD, LOR and both together.
    /// </summary>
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
        CREATION_CANCELLED_FAILED
    }
}
