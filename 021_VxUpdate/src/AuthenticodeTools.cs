/*
 * Checks a file's Authenticode signature through the Windows WinVerifyTrust API. IsTrusted rejects
 * an empty name. Otherwise the private overload builds the file-info and trust-data structures,
 * copies them and the action GUID into unmanaged memory, and makes the call, where zero means the
 * signature verified.
 */
using System;
using System.Runtime.InteropServices;

public class AuthenticodeTools
{

    [DllImport("Wintrust.dll", PreserveSig = true, SetLastError = false)]
    private static extern uint WinVerifyTrust(IntPtr hWnd, IntPtr pgActionID, IntPtr pWinTrustData);

    private static uint WinVerifyTrust(string fileName)
    {
        Guid wintrust_action_generic_verify_v2 = new Guid("{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}");
        uint result = 0;
        // The using blocks release both buffers and the file-info's own allocation when the block
        // ends, including when the call throws.
        using (WINTRUST_FILE_INFO fileInfo = new WINTRUST_FILE_INFO(fileName, Guid.Empty))
        using (UnmanagedPointer guidPtr = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid))), AllocMethod.HGlobal))
        using (UnmanagedPointer wvtDataPtr = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_DATA))), AllocMethod.HGlobal))
        {
            WINTRUST_DATA data = new WINTRUST_DATA(fileInfo);
            IntPtr pGuid = guidPtr;
            IntPtr pData = wvtDataPtr;
            Marshal.StructureToPtr(wintrust_action_generic_verify_v2, pGuid, true);
            Marshal.StructureToPtr(data, pData, true);
            result = WinVerifyTrust(IntPtr.Zero, pGuid, pData);
        }
        return result;
    }
    public static bool IsTrusted(string fileName)
    {
        // An empty name returns false without calling the API.
        if (fileName.Length == 0) { return false;}
        return WinVerifyTrust(fileName) == 0;
    }
}
