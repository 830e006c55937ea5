namespace LandeRix
{
    /// <summary>Result of a VxUpdate call; success is VxUpdateErrors.Success.</summary>
    public enum ReturnCode
    {
        VXUPDATE_SUCCESS = 0,
    }

    /// <summary>Install type passed to VxInstallerUpdateProductInventoryStatus (0 install, 1 uninstall).</summary>
    public enum DelayUpdateOptions
    {
        INSTALL_SUCCESS = 0,
    }

    /// <summary>Final setup status passed to VxInstallerUpdateProductInventoryStatus (0 success).</summary>
    public enum UpdateStatusCode
    {
        UPDATES_SUCCESS = 0,
    }
}
