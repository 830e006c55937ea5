using System.Security;
using System.Windows.Forms;

namespace MIBELIX.MessageObjectProcessor
{
    /// <summary>Asks for the password of an encrypted image; null or empty cancels.</summary>
    public delegate SecureString PasswordCallBackDelegate(V2iFile recoveryPoint);

    public delegate void ConnectTheadCompleteDelegate(ThreadStartResult result);

    public delegate DialogResult RunTime2005SP1Delegate();

    public enum BESRLicense
    {
        None = 0,
        Trial = 1,
        Licensed = 2,
        Expired = 3,
        SBS = 4,
        BESRLicenseNotActivated = 5,
        // Other names the callers use for the same licence states.
        BESRLicenseNone = None, UNLICENSED = None, no_license = None, Size = None, DEMO = None,
        BESRLicenseTrial = Trial,
        BESRLicensePermanent = Licensed,
        BESRLicenseTrialOver = Expired,
        LicenseSingleServer = SBS, EVAL = SBS
    }

    public enum MountErrorSeverity
    {
        None = 0,
        Failed = 1,
        Warning = 2,
        Error = Failed, Fatal = Failed,
        NonFatal = Warning
    }
}
