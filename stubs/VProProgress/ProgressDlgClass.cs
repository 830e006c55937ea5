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
            CheckLicence(protector, "backup");
            ((ProtectorAutoClass)protector).RunJob((ImageJob)job, (eIMAGE_TYPE)imageType);
        }

        public void RunConvertImageJob(object hParentWnd, object protector, object job, object closeOnDone, object closeOnSuccess, object language)
        {
            CheckLicence(protector, "conversion");
            throw new NotSupportedException("Converting to a virtual disk needs the backup engine, which this stand-in does not have.");
        }

        /// <summary>The engine runs no job while it holds no valid licence.</summary>
        static void CheckLicence(object protector, string job)
        {
            AgentLicense licence = (AgentLicense)((ProtectorAutoClass)protector).License;
            if (licence.Expired || (!licence.LicenseInstalled && !licence.TrialVersion))
                throw new System.Runtime.InteropServices.COMException("The product licence is not valid: the " + job + " is refused.");
        }

        public void ShowProgress2(object hParentWnd, object protector, object closeOnDone, object closeOnSuccess, object language) { }
    }
}
