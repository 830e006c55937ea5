/*
 * Reads and writes update settings and installed-patch records for a registry key that the factory
 * supplies. To walk the installed patches, ask GetInstalledPatchCount and then call
 * GetInstalledPatchInfo with each patch number. That call fills its ref parameters.
 */
namespace VxUpdate
{
    public interface IVxUpdatePatchRegistry
    {
        string GetRegSettingsStringValue(string sName);
        int GetRegSettingsIntValue(string sName);
        int RemoveRegOrphanedPatchGuidValue(string sPatchGuid);
        VxUpdateErrors SetRegSettingsValue(string sName, string sValue);
        /// <summary>
        /// The two overloads differ only in value type, so the argument's static type decides which
        /// one runs.
        /// </summary>
        VxUpdateErrors SetRegSettingsValue(string sName, int Value);
        VxUpdateErrors InstallPatchComplete(string guid, int sp, int hf, UpdateType type, int sequence, string sPubDate, int nStatus);
        VxUpdateErrors RollbackPatchComplete(string Expectedguid, int Expectedsp, int Expectedhf, int nStatus);
        VxUpdateErrors GetInstalledPatchLevel(ref string guidsp, ref int sp, ref string hotfixguidlist, ref int nSequence);
        int CheckKeyList(string sDownLoadPath);
        int GetLastAlertSequenceNumber();
        /// <summary>
        /// The guid that is found is returned through the out parameter, alongside the int result.
        /// </summary>
        int FindPatchBySPandHFReturnGuid(out string PatchGuid, int nFeaturePack, int nHotFix);
        int FindPatchByPatchGuid(string sPatchGuid);
        VxUpdateErrors GetInstalledPatchInfo(int nPatchNumber, ref string guid, ref int sp, ref int hf, ref string installdate, ref string pubdate, ref UpdateType type, ref int sequence);
        int GetInstalledPatchCount();
    }
}
