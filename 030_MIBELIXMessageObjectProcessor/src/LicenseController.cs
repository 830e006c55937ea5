using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.Win32;

using MIBELIX.MIBELIXObjects;

using dotNetBase;


namespace MIBELIX.MessageObjectProcessor
{
    /// <summary>
    /// This class provides properties including license type or some other information, and wrap the interfaces exposed by SLIC, just for the managed caller.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public sealed class LicenseController
    {
        /// <summary>
        /// Product ID of BE single server with SBS local installation
        /// </summary>
        private const int PID_BESR85_SBS_LOCAL = 417;

        /// <summary>
        /// License serial number of BESR
        /// </summary>
        private static string besrSerialLicenseNumber = string.Empty;
        
        /// <summary>
        /// Days left for BESR license
        /// </summary>
        private static int besrExpireDayLeft = Int32.MinValue;

        //Use "DllImport" to export the function inside the current project
        [DllImport("SubLicSLIC.dll", CharSet = CharSet.Unicode)] 
		public static extern int validateInstalledSLICState(int stateval);

        [DllImport("SubLicSLIC.dll", CharSet = CharSet.Unicode)]
        public static extern int LicenseType();

        [DllImport("SubLicSLIC.dll", CharSet = CharSet.Unicode)]
        public static extern int RemainedLicenseDays();
       
        private LicenseController()
		{
		}
		
        //Method Name:      GetBESRLicense
        //Date:             27 Sep 2006
        //Input Parameters: none
        //Description:      This method is to get the license type with BESR
        public static BESRLicense GetBESRLicense()
        {
            // Any product other than the one named by ERUProductName, and any exception, returns
            // None.
            try
            {
                if (BackupExecMgmtProvider.ProductName == BackupExecMgmtProvider.ERUProductName)
                {
                   
                    // The interface in the SLIC dll has been sealed in sublicSLIC.dll,
                    // need to call SLIC to implement the license verification.
                    int stateval = 0;
                    
                    // stateval is passed by value and stays 0, so the branch below is always the
                    // one taken and the expired check is never reached.
                    if (LicenseController.validateInstalledSLICState(stateval) == 0)
                {
                    //get license type
                    int lt = LicenseController.LicenseType();
						// A license type of 0 means Trial, and besrExpireDayLeft is then left
						// unchanged.
						if (stateval == 0)
                    {
                        // check if license type is trial
                        if (lt == 0)
                        {
                            return BESRLicense.Trial;
                        }
                        else
                        {                            
                            // set the static val
                            besrExpireDayLeft = LicenseController.RemainedLicenseDays();

                            return BESRLicense.Licensed;
                            
                        }
                    }
                    // check if license has expired
					if (stateval == 4)
                    {
						    return BESRLicense.Expired;
                    }
                    else
                    {
                        // set the static val
                        besrExpireDayLeft = LicenseController.RemainedLicenseDays();
                    }
                        
                }
                else
                {
                    // A non-zero result from the state check is treated as Trial.
                    return BESRLicense.Trial;
                }
                }
            }
            catch (System.Exception exception)
            {
                DebugController.OutputDebugInfo(exception.ToString());
            }
            return BESRLicense.None;
        }

        //Method Name:      IsBESRLicensed
        //Date:             27 Sep 2006
        //Input Parameters: none
        //Description:      This method is to get the license type with BESR, check if it is licensed or not
        public static bool IsBESRLicensed()
        {
            BESRLicense licenseType = GetBESRLicense();
            // SBS is never returned by GetBESRLicense as shown, so only Licensed counts here.
            if (licenseType == BESRLicense.Licensed || licenseType == BESRLicense.SBS)
            {
                return true;
            }
            return false;
        }

        //Method Name:      GetBESRLicenseSerialNumber
        //Date:             27 Sep 2006
        //Input Parameters: none
        //Description:      This method is to get the license serial number with BESR
        public static string GetBESRLicenseSerialNumber()
        {
            // besrSerialLicenseNumber is never assigned here, so this returns the empty string
            // even when licensed.
            if (IsBESRLicensed())
            {
                return besrSerialLicenseNumber;
            }
            return string.Empty;
        }

        //Method Name:      GetBESRDaysLeftInEvaluation
        //Date:             27 Sep 2006
        //Input Parameters: none
        //Description:      This method is to get the days left in evaluation with BESR
        public static int GetBESRDaysLeftInEvaluation()
        {
            //Call this function to see if the product is licensed
            BESRLicense licenseType = GetBESRLicense();
            // Days are only updated on the Licensed path, so this returns Int32.MinValue unless an
            // earlier call set them.
            if (licenseType == BESRLicense.Trial)
            {
                return besrExpireDayLeft;
            }
            return 0;
        }

        //Method Name:      StartEvaluationPeriod
        //Date:             27 Sep 2006
        //Input Parameters: none
        //Return value:     void
        public static void StartEvaluationPeriod()
       {
       }

    }
}
