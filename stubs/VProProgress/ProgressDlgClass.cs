// Stand-in for the backup engine's progress dialog (VProProgress): runs the job on the engine stand-in; there is no window to show.
using System;
using VProAuto;
using VProObj;

namespace VProProgress
{
    public partial class ProgressDlgClass
    {
        public void RunJob2(object hParentWnd, object protector, object job, object imageType, object closeOnDone, object closeOnSuccess, object language)
        {
            // The engine takes no backup while it holds no valid licence.
            AgentLicense licence = (AgentLicense)((ProtectorAutoClass)protector).License;
            if (licence.Expired || (!licence.LicenseInstalled && !licence.TrialVersion))
                throw new System.Runtime.InteropServices.COMException("The product licence is not valid: the backup is refused.");
            ((ProtectorAutoClass)protector).RunJob((ImageJob)job, (eIMAGE_TYPE)imageType);
        }

        public void RunConvertImageJob(object hParentWnd, object protector, object job, object closeOnDone, object closeOnSuccess, object language)
        {
            throw new NotSupportedException("Converting to a virtual disk needs the backup engine, which this stand-in does not have.");
        }

        public void ShowProgress2(object hParentWnd, object protector, object closeOnDone, object closeOnSuccess, object language) { }
    }
}
