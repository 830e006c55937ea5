/*
 * COM-facing calls that check for updates, list the available ones as a single CSV string, and
 * record an installer's final status.
 */
using System;
using System.Runtime.InteropServices;

namespace VxUpdate
{
    /// <summary>
    /// The fixed Guid is the interface ID that COM clients bind to, so it must stay the same for
    /// clients that are already registered.
    /// </summary>
    [Guid("778C15FE-1B02-4530-88BC-7DDAF9429D40")]
    [ComVisible(true)]
    public interface IVxUpdate
    {
        int VxInstallerUpdateProductInventoryStatus(string sVxUpdateBaseRegistry, string sPathToScriptFile, int nType, int nMSIFinalStatus);
        int VxCheckForUpdates(string sVxUpdateBaseRegistry, ref int numPatchesAvailable, bool bDownloadFirst);
        string VxGetCSVListOfAvailableUpdates(string sVxUpdateBaseRegistry);
    }
}
