using System;
using System.Runtime.InteropServices;

/// <summary>
/// The WinTrust trust data for one file: verify its signature, no UI, no revocation check. Only
/// pointers and ints, so it can be copied into fresh unmanaged memory.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct WINTRUST_DATA
{
    public UInt32 cbStruct;
    public IntPtr pPolicyCallbackData;
    public IntPtr pSIPClientData;
    public UiChoice dwUIChoice;
    public RevocationCheckFlags fdwRevocationChecks;
    public UnionChoice dwUnionChoice;
    public IntPtr pFile;
    public StateAction dwStateAction;
    public IntPtr hWVTStateData;
    public IntPtr pwszURLReference;
    public TrustProviderFlags dwProvFlags;
    public UIContext dwUIContext;

    public WINTRUST_DATA(WINTRUST_FILE_INFO fileInfo)
    {
        cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_DATA));
        pPolicyCallbackData = IntPtr.Zero;
        pSIPClientData = IntPtr.Zero;
        dwUIChoice = UiChoice.NoUI;
        fdwRevocationChecks = RevocationCheckFlags.None;
        dwUnionChoice = UnionChoice.File;
        pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)));
        Marshal.StructureToPtr(fileInfo, pFile, false);
        dwStateAction = StateAction.Ignore;
        hWVTStateData = IntPtr.Zero;
        pwszURLReference = IntPtr.Zero;
        dwProvFlags = TrustProviderFlags.Safer;
        dwUIContext = UIContext.Execute;
    }
}
