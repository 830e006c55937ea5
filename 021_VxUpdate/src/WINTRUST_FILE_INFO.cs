/*
 * Mirrors the file-info structure that WinVerifyTrust reads, with fields in sequential order and
 * the path marshaled as a Unicode string. The constructor sets cbStruct to the marshaled size of
 * the structure. It allocates a GUID buffer only for a non-empty subject, and Dispose destroys and
 * frees that buffer.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
internal struct WINTRUST_FILE_INFO : IDisposable
{
    public UInt32 cbStruct;
    [MarshalAs(UnmanagedType.LPTStr)]
    public String pcwszFilePath;
    public IntPtr hFile;
    public IntPtr pgKnownSubject;

    public WINTRUST_FILE_INFO(string fileName, Guid subject)
    {
        cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_FILE_INFO));
        pcwszFilePath = fileName;
        // With Guid.Empty, which AuthenticodeTools passes, nothing is allocated and Dispose does
        // nothing.
        if (subject != Guid.Empty)
        {
            pgKnownSubject = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid)));
            Marshal.StructureToPtr((object)subject, pgKnownSubject, true);
        }
        else
        {
            pgKnownSubject = IntPtr.Zero;
        }
        hFile = IntPtr.Zero;
    }

    public void Dispose()
    {
        Dispose(true);
    }
    private void Dispose(bool disposing)
    {
        if (pgKnownSubject != IntPtr.Zero)
        {
            Marshal.DestroyStructure(this.pgKnownSubject, typeof(Guid));
            Marshal.FreeHGlobal(this.pgKnownSubject);
        }

    }
}
