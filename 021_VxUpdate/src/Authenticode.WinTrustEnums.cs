using System;
using System.Runtime.InteropServices;

namespace VxUpdate
{
    /// <summary>
    /// The authenticate class makes the calls into the WinTrust.dll to check if an Authenticode signature is properly signed.
    /// The WinVerifyTrust is doing most of the work in the call.
    /// </summary>

    public partial class Authenticode
    {
    }
}

internal enum AllocMethod : int
{
    HGlobal = 0,
    CoTaskMem = 1,
}

internal enum RevocationCheckFlags : int
{
    None = 0,
    WholeChain = 1,
}

internal enum StateAction : int
{
    Ignore = 0,
    Verify = 1,
    Close = 2,
    AutoCache = 3,
    AutoCacheFlush = 4,
}

internal enum TrustProviderFlags : int
{
    UseIE4Trust = 1,
    NoIE4Chain = 2,
    NoPolicyUsage = 4,
    RevocationCheckNone = 16,
    RevocationCheckEndCert = 32,
    RevocationCheckChain = 64,
    RecovationCheckChainExcludeRoot = 128,
    Safer = 256,
    HashOnly = 512,
    UseDefaultOSVerCheck = 1024,
    LifetimeSigning = 2048,
}

internal enum UIContext : int
{
    Execute = 0,
    Install = 1,
}

internal enum UiChoice : int
{
    All = 1,
    NoUI = 2,
    NoBad = 3,
    NoGood = 4,
}

internal enum UnionChoice : int
{
    File = 1,
    Catalog = 2,
    Blob = 3,
    Signer = 4,
    Cert = 5,
}
