using System;
using System.Diagnostics;
using System.Management; 
using System.ServiceProcess;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace IFrameSDK.CommonOps
{

    /// <summary>
    /// Most of the class method return the status code which 
    /// should be interpreted as HRESULT. Refer WinError.h. 
    /// In other words 0 = ERROR_SUCCESS, and > 0 means an appropriate reason of an error.
    /// Unless explicit, relevant documentation should be followed.  
    /// </summary>
    public class CServiceOps
    {
        //Time to wait for service to change its state
        private TimeSpan m_DefaultTimeout = TimeSpan.FromSeconds(90);

        //Constructor.
        public CServiceOps()
        {
        }

        /// <summary>
        ///  Start a service and wait for it to start 
        /// </summary>
        /// <param name="sServiceName"></param>
        /// <param name="sMachineName"></param>
        public bool SVC_StartServiceAndWait(string sServiceName, string sMachineName)
        {
            ServiceController theControlledSvc;
            if (sMachineName == "")
                theControlledSvc = new ServiceController(sServiceName);
            else
                theControlledSvc = new ServiceController(sServiceName, sMachineName);
            // Start throws InvalidOperationException when the service is already running, so a
            // running service returns true without a call.
            if (theControlledSvc.Status == ServiceControllerStatus.Running)
                return true;
            theControlledSvc.Start();
            // If the service does not reach Running within m_DefaultTimeout (90 s), WaitForStatus
            // throws System.ServiceProcess.TimeoutException. That exception is not caught here and
            // reaches the caller.
            theControlledSvc.WaitForStatus(ServiceControllerStatus.Running, m_DefaultTimeout);
            // Status is re-read after the wait, so false means the wait ended without an exception
            // yet the state is not Running.
            if (theControlledSvc.Status == ServiceControllerStatus.Running)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Stop a service and wait for it to stop
        /// </summary>
        /// <param name="sServiceName"></param>
        /// <param name="sMachineName"></param>
        public bool SVC_StopServiceAndWait(string sServiceName, string sMachineName)
        {
            ServiceController theControlledSvc;
            if (sMachineName == "")
                theControlledSvc = new ServiceController(sServiceName);
            else
                theControlledSvc = new ServiceController(sServiceName, sMachineName);
            // Stop throws when the service is already stopped, so this check returns early.
            if (theControlledSvc.Status == ServiceControllerStatus.Stopped)
                return true;
            theControlledSvc.Stop();
            // The same 90 s limit applies; a timeout throws to the caller instead of returning
            // false.
            theControlledSvc.WaitForStatus(ServiceControllerStatus.Stopped, m_DefaultTimeout);
            if (theControlledSvc.Status == ServiceControllerStatus.Stopped)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Check whether a given service exists in the machine and get its status
        /// </summary>
        /// <param name="sServiceName"></param>
        /// <param name="sMachineName"></param>
        /// <param name="nResult"></param>
        /// <param name="sStatus"></param>
        /// <param name="sUser"></param>
        /// <param name="sPasswd"></param>
        /// <param name="oScope"></param>
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public bool SVC_IsService(string sServiceName, string sMachineName, ref Int32 nResult, ref String sStatus, String sUser = "", String sPasswd = "", ManagementScope oScope = null)
        {
            bool bRmtCon = false;
            Int32 nQryResult;

            try
            {
                if (oScope == null) // No scope handle
                {
                    String sMachName = sMachineName;
                    String sCurMachineName = Environment.MachineName; // Current Machine Name
                    bRmtCon = false;

                    // Local/Remote?
                    if (String.IsNullOrEmpty(sMachName) || sCurMachineName.Equals(sMachName))
                    {
                        // Local connection
                        sMachName = ".";
                    }
                    else
                    {
                        // Remote Connection
                        if (!String.IsNullOrEmpty(sUser) && !String.IsNullOrEmpty(sPasswd))
                            bRmtCon = true;
                    }

                    // Connect to the Remote System

                    // Scope Path
                    ManagementPath oWMIScopePath = new ManagementPath("\\\\" + sMachName + "\\root\\cimv2");

                    // Connection options
                    ConnectionOptions oConnOptions = new ConnectionOptions();

                    // Set Remote Credentials, if overriden
                    if (bRmtCon)
                    {
                        oConnOptions.Username = sUser;
                        oConnOptions.Password = sPasswd;
                        oConnOptions.Impersonation = ImpersonationLevel.Impersonate;
                        // PacketPrivacy encrypts the WMI traffic, which carries the password
                        // supplied above.
                        oConnOptions.Authentication = AuthenticationLevel.PacketPrivacy;
                    }

                    // Connect!
                    ManagementScope oScopeNew = new ManagementScope(oWMIScopePath, oConnOptions);
                    oScopeNew.Connect();
                    if (sMachName != ".")
                        oScope = oScopeNew;
                }
                else if (oScope != null)
                {
                    ManagementScope connectScope = oScope.Clone();
                }

                // If driven by a management scope...
                if (oScope != null)
                {
                    ManagementObjectCollection oOutput = null;
                    // The name is escaped because it is placed inside a quoted WQL literal, so a
                    // quote or backslash in it cannot end the literal early.
                    String sQry = "select State from Win32_Service where Name = '" + EscapeWqlString(sServiceName) + "'";

                    // Query the machine for service info
                    nQryResult = ExecuteQuery(ref oScope, sQry, ref oOutput);

                    // Error handling
                    if (nQryResult != 0)
                    {
                        nResult = nQryResult;
                        return false;
                    }

                    // Parse query output
                    if (oOutput.Count == 1)
                    {
                        foreach (ManagementObject oObj in oOutput)
                        {
                            // State is WMI's text form, for example "Running". The
                            // ServiceController branch below returns the enum name instead.
                            sStatus = (String)oObj["State"];
                            break;
                        }
                        // Service found - returns sStatus with current state
                        return true;
                    }
                }
                else
                {
                    // Use the Service Controller Method
                    ServiceController[] services = ServiceController.GetServices();
                    foreach (ServiceController service in services)
                    {
                        // The match ignores case because both names are lowered. A null
                        // sServiceName throws here and ends up as an HRESULT in nResult.
                        if (service.ServiceName.ToLower() == sServiceName.ToLower())
                        {
                            sStatus = service.Status.ToString();
                            return true;
                        }
                    }
                }

                // Finally...
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                // 5 is the Win32 code, while HRESULTs from exceptions are usually negative.
                // Callers therefore see both forms in nResult.
                nResult = 5; // ERROR_ACCESS_DENIED
                return false;
            }
            catch (Exception Ex)
            {
                // nResult is written only on failure; on success it keeps whatever the caller
                // passed in.
                nResult = Marshal.GetHRForException(Ex); // Get HRESULT from .Net exception
                return false;
            }

        }
        
        /// <summary>
        /// Check whether a given service exists in the machine
        /// </summary>
        /// <param name="sServiceName"></param>
        /// <param name="sMachineName"></param>
        /// <param name="nResult"></param>
        /// <param name="sUser"></param>
        /// <param name="sPasswd"></param>
        /// <param name="oScope"></param>
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public bool SVC_IsService(string sServiceName, string sMachineName, ref Int32 nResult, String sUser="", String sPasswd = "", ManagementScope oScope = null)
        {
            string sStatus = "";
            // This overload discards the state and reports existence only.
            return SVC_IsService(sServiceName, sMachineName, ref nResult, ref sStatus, sUser, sPasswd, oScope);
        }

        /// <summary>
        ///  Set SQL Server service credentials
        /// </summary>
        /// <param name="sServiceName"></param>
        /// <param name="sMachineName"></param>
        /// <param name="sUser"></param>
        /// <param name="sPasswd"></param>
        /// <param name="nSQLMajVer"></param>
        /// <returns></returns>
        public Int32 SVC_SetSQLSVCCreds(String sServiceName, String sMachineName, String sUser, String sPasswd, Int32 nSQLMajVer)
        {
            try
            {

                // Scope Path
                ManagementPath oWMIScopePath;

                // If machine name is a null string local connection is initiated.
                string sMachName = sMachineName;
                // An empty or null machine name means the local machine, written as "." in the WMI
                // path.
                if (String.IsNullOrEmpty(sMachineName))
                    sMachName = ".";

                // Major versions below 10 use the unnumbered ComputerManagement namespace. Version
                // 10 and above append the number, so 11 gives ComputerManagement11.
                if (10 > nSQLMajVer)
                    oWMIScopePath = new ManagementPath("\\\\" + sMachName + "\\root\\Microsoft\\SqlServer\\ComputerManagement");
                else
                    oWMIScopePath = new ManagementPath("\\\\" + sMachName + "\\root\\Microsoft\\SqlServer\\ComputerManagement" + nSQLMajVer);

                // Class Path
                string sClassPath = String.Format("SqlService.ServiceName='{0}',SQLServiceType=1", EscapeWqlString(sServiceName));
                // The class name is a key path that selects the one SqlService instance with this
                // ServiceName and SQLServiceType 1. SetServiceAccount is then invoked on that
                // instance.
                oWMIScopePath.ClassName = sClassPath;

                //Connection
                ConnectionOptions oConnOptions = new ConnectionOptions();

                // Set user credentials if we are remote
                if (!String.IsNullOrEmpty(sMachineName))
                {
                    //Setup Remote Connection
                    oConnOptions.Username = sUser;
                    oConnOptions.Password = sPasswd;
                    oConnOptions.Impersonation = ImpersonationLevel.Impersonate;
                    oConnOptions.Authentication = AuthenticationLevel.PacketPrivacy;
                }

                // Scope
                ManagementScope oWMIScope = new ManagementScope(oWMIScopePath, oConnOptions);

                // Connect to the management provider
                oWMIScope.Connect();

                // Requested class
                ManagementClass oClass = new ManagementClass(oWMIScope, oWMIScopePath, null);

                // Set in and out parameters
                ManagementBaseObject oInParams = oClass.GetMethodParameters("SetServiceAccount");
                // The same user and password are used both for the WMI connection and as the new
                // logon account of the service.
                oInParams["ServiceStartName"] = sUser;
                oInParams["ServiceStartPassword"] = sPasswd;

                // Invoke!
                return (int)(uint)(oClass.InvokeMethod("SetServiceAccount", oInParams, null)["returnValue"]);
            }
            catch (UnauthorizedAccessException)
            {
                return 5; // ERROR_ACCESS_DENIED
            }
            catch (ManagementException ManEx)
            {
                Trace.TraceError(ManEx.Message);
                // Any failure other than access denied collapses to -1; only the message goes to
                // the trace.
                return -1;
            }
            catch (Exception Ex)
            {
                Trace.TraceError(Ex.Message);
                return -1;
            }
        }


        /// <summary>
        /// Retrieve executable path of a given service.
        /// </summary>
        /// <param name="sServiceName"></param>
        /// <param name="sMachineName"></param>
        /// <param name="sExePath"></param>
        /// <param name="sUser"></param>
        /// <param name="sPasswd"></param>
        /// <param name="oScope"></param>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public Int32 SVC_GetServiceExeFile(string sServiceName, string sMachineName, ref string sExePath, String sUser = "", String sPasswd = "", ManagementScope oScope = null)
        {
            Int32 nResult;

            try
            {
               ManagementScope oNewScope = null;

                if (oScope == null)
                {
                    //No Scope handle
                    String sMachName = sMachineName;
                    bool bRmtCon = false;
                    String sCurMachineName = Environment.MachineName; // Current Machine Name

                    // Local/Remote?
                    if (String.IsNullOrEmpty(sMachName) || sCurMachineName.Equals(sMachName))
                    {
                        // Local connection
                        sMachName = ".";
                    }
                    else
                    {
                        // Remote Connection
                        if (!String.IsNullOrEmpty(sUser) && !String.IsNullOrEmpty(sPasswd))
                            bRmtCon = true;
                    }

                    //WMI Path
                    ManagementPath oWMIScopePath = new ManagementPath("\\\\" + sMachName + "\\root\\cimv2");

                    //Connection
                    ConnectionOptions oConnOptions = new ConnectionOptions();

                    if (!bRmtCon)
                    {
                        // Local Connection
                        oConnOptions.Impersonation = ImpersonationLevel.Impersonate;
                        oConnOptions.Authentication = AuthenticationLevel.PacketPrivacy;
                    }
                    else
                    {
                        // Remote Connection
                        oConnOptions.Username = sUser;
                        oConnOptions.Password = sPasswd;
                        oConnOptions.Impersonation = ImpersonationLevel.Impersonate;
                        oConnOptions.Authentication = AuthenticationLevel.PacketPrivacy;
                    }

                    // Scope
                    oNewScope = new ManagementScope(oWMIScopePath, oConnOptions);

                    //Connect
                    oNewScope.Connect();
                    if (sMachName != ".")
                        oScope = oNewScope;
                }
                else if (oScope != null)
                {
                    // This scope is already connected!
                    oNewScope = oScope.Clone();
                }

                // If a management scope is driving...
                if (oScope != null)
                {
                    ManagementObjectCollection oOutput = null;
                    String sQry = "select PathName from Win32_Service where Name = '" + EscapeWqlString(sServiceName) + "'";

                    nResult = ExecuteQuery(ref oNewScope, sQry, ref oOutput);
                    if (nResult != 0)
                    {
                        return nResult;
                    }

                    //Parse output
                    foreach (ManagementObject oObj in oOutput)
                    {
                        // PathName can hold the quoted executable followed by arguments.
                        sExePath = (String)oObj["PathName"]; /* sExePath = //abc.exe </service-name>  -service -arg1 -arg2 */
                        // Trim removes quotes only at the two ends of the string. Quotes inside
                        // the string stay.
                        sExePath = sExePath.Trim(new char[] { '"' });
                        break;
                    }
                }
                else
                {
                    //Using the registry - SYSTEM\CurrentControlSet\Services\
                    CRegOps oReg = new CRegOps();
                    // This reads ImagePath from the local HKLM Services key. A non-zero result is
                    // returned as is, and sExePath is not trimmed.
                    nResult = oReg.ReadRegValue(ref sExePath, "ImagePath", @"SYSTEM\CurrentControlSet\Services\" + sServiceName, RegistryHive.LocalMachine);
                    if (nResult == 0)
                    {
                        sExePath = sExePath.Trim(new char[] { '"' });
                    }
                    else
                    {
                        // sExePath not properly set, hence query failed!
                        return nResult;
                    }
                }

                // Finally...
                return 0;
            }
            catch (UnauthorizedAccessException)
            {
                // ERROR_ACCESS_DENIED is returned as a positive Win32 code; other exceptions come
                // back as HRESULTs.
                return 5; // ERROR_ACCESS_DENIED
            }
            catch (Exception Ex)
            {
                return Marshal.GetHRForException(Ex); // Get HRESULT from .Net exception
            }

        }

        /// <summary>
        /// Get the SQL version on a given machine, by querying the WMI or the machine registry
        /// </summary>
        /// <param name="sSQLInstance"></param>
        /// <param name="sMachineName"></param>
        /// <param name="nMajorVer"></param>
        /// <param name="nMinorVer"></param>
        /// <param name="nMajorBuildVer"></param>
        /// <param name="nMinorBuildVer"></param>
        /// <param name="nSPLevel"></param>
        /// <param name="sUser"></param>
        /// <param name="sPasswd"></param>
        /// <param name="oScope"></param>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public Int32 SVC_GetSQLVersionInfo(string sSQLInstance, string sMachineName, ref Int32 nMajorVer, ref Int32 nMinorVer, ref Int32 nMajorBuildVer, ref Int32 nMinorBuildVer, ref Int32 nSPLevel, String sUser = "", String sPasswd = "", ManagementScope oScope = null)
        {
            try
            {
                ManagementScope oNewScope = null;

                if (oScope == null)
                {
                    //No Scope handle
                    String sMachName = sMachineName;

                    bool bRmtCon = false;

                    String sCurMachineName = Environment.MachineName; // Current Machine Name

                    // Local/Remote?
                    if (String.IsNullOrEmpty(sMachName) || sCurMachineName.Equals(sMachName))
                    {
                        // Local connection
                        sMachName = ".";
                    }
                    else
                    {
                        // Remote Connection
                        if (!String.IsNullOrEmpty(sUser) && !String.IsNullOrEmpty(sPasswd))
                            bRmtCon = true;
                    }

                    //WMI Path
                    ManagementPath oWMIScopePath = new ManagementPath("\\\\" + sMachName + "\\root\\default");
                    //Connection
                    ConnectionOptions oConnOptions = new ConnectionOptions();

                    if (!bRmtCon)
                    {
                        // Local Connection
                        oConnOptions.Impersonation = ImpersonationLevel.Impersonate;
                        oConnOptions.Authentication = AuthenticationLevel.PacketPrivacy;
                    }
                    else
                    {
                        // Remote Connection
                        oConnOptions.Username = sUser;
                        oConnOptions.Password = sPasswd;
                        oConnOptions.Impersonation = ImpersonationLevel.Impersonate;
                        oConnOptions.Authentication = AuthenticationLevel.PacketPrivacy;
                    }

                    // Scope
                    oNewScope = new ManagementScope(oWMIScopePath, oConnOptions);

                    //Connect
                    oNewScope.Connect();
                }
                else if (oScope != null)
                {
                    // An already connected scope
                    oNewScope = oScope.Clone();
                }

                //Registry query
                CRegOps oReg = new CRegOps(oNewScope); // Constructor will initialise registry Scope
                String sSQLInstanceName = "";

                // Find instance name
                int result = oReg.ReadRegValue(ref sSQLInstanceName, sSQLInstance, @"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL");

                if (result == 0)
                {
                    String sSQLVerStr = "";

                    // Find version string
                    result = oReg.ReadRegValue(ref sSQLVerStr, "Version", @"SOFTWARE\Microsoft\Microsoft SQL Server\" + sSQLInstanceName + @"\Setup");

                    if (result == 0)
                    {
                        string[] sVersionNumbers = sSQLVerStr.Split(new Char[] { '.' });

                        // "10.50.1600.1" splits into 10, 50, 1600 and 1. A part above 32767 throws
                        // OverflowException, and fewer than four parts throws
                        // IndexOutOfRangeException. Both are caught below and returned as an
                        // HRESULT.
                        nMajorVer = Convert.ToInt16(sVersionNumbers[0]);

                        nMinorVer = Convert.ToInt16(sVersionNumbers[1]);

                        nMajorBuildVer = Convert.ToInt16(sVersionNumbers[2]);

                        nMinorBuildVer = Convert.ToInt16(sVersionNumbers[3]);

                    }
                    else
                    {
                        return result;
                    }

                    // Check SP
                    result = oReg.ReadRegValue(ref nSPLevel, "SP", @"SOFTWARE\Microsoft\Microsoft SQL Server\" + sSQLInstanceName + @"\Setup");

                    if (result != 0)
                    {
                        return result;
                    }
                }
                else
                {
                    // Query failed
                    return result;
                }
            }
            catch (UnauthorizedAccessException)
            {
                return 5; // ERROR_ACCESS_DENIED
            }
            catch (Exception Ex)
            {
                return Marshal.GetHRForException(Ex); // Get HRESULT from .Net exception
            }
            // This is reached only when the instance name, Version and SP reads all returned 0.
            return 0;
        }

        /// <summary>
        /// Execute a given WMI query on management scope.
        /// This method initialise an ObjectQuery and execute it in a given scope.
        /// </summary>
        /// <param name="oScope">The management scope on which the query will be executed.</param>
        /// <param name="strQ">The ObjectQuery.</param>
        /// <param name="oCol">Will set to represent a collection of queried objects.</param>
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int ExecuteQuery(ref ManagementScope oScope, string strQ, ref ManagementObjectCollection oCol)
        {
            try
            {
                ObjectQuery oObjectQuery = new ObjectQuery(strQ);
                ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(oScope, oObjectQuery);
                EnumerationOptions oEnumOptions = oSearcher.Options;
                bool bDirectRead = oEnumOptions.DirectRead;
                bool bDeep = oEnumOptions.EnumerateDeep;
                bool bReturnImmediately = oEnumOptions.ReturnImmediately;
                bool bLocation = oEnumOptions.EnsureLocatable;

                // The collection may be enumerated lazily, so WMI errors can surface later when
                // the caller reads Count or iterates it. They then hit the caller's own catch, not
                // this one.
                oCol = oSearcher.Get();

                return 0;
            }
            catch (Exception thrown)
            {
                // Any failure to build or run the query is returned as an HRESULT, and oCol keeps
                // its previous value.
                return Marshal.GetHRForException(thrown);
            }
        }

        // Escape a value placed inside a quoted WQL string literal
        private static string EscapeWqlString(string sValue)
        {
            if (sValue == null)
                return sValue;
            // Backslashes are doubled first, then quotes are escaped, so the backslash added
            // before a quote is not doubled again. For example, O'Brien becomes O\'Brien and a\b
            // becomes a\\b. A null value is returned as it is.
            return sValue.Replace("\\", "\\\\").Replace("'", "\\'");
        }

    }
}
