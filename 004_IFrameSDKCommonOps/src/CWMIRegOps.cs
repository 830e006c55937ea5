using System;
using System.IO;
using System.Management; //WMI classes for querying and scoping
using System.Collections.Generic;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace IFrameSDK.CommonOps
{
    /// <summary>
    /// This class represents methods to perform Registry operations with reference to WMI.
    /// This calss works for both local and remote machine.
    /// </summary>
    public class CWMIRegOps
    {
        // Defining constants associatd with Predefined Registry Hives
        public const UInt32 HKEY_CLASSES_ROOT   = 0x80000000;
        /// <summary>
        /// These are the predefined HKEY handle values that StdRegProv expects in its hDefKey
        /// parameter. Pass them as-is, not as RegistryHive enum values.
        /// </summary>
        public const UInt32 HKEY_CURRENT_USER   = 0x80000001;
        public const UInt32 HKEY_LOCAL_MACHINE  = 0x80000002;
        public const UInt32 HKEY_USERS          = 0x80000003;
        public const UInt32 HKEY_CURRENT_CONFIG = 0x80000005;

        /// <summary>
        /// Defaults to the 64-bit view. Only a value equal to KEY_WOW64_32KEY changes behaviour,
        /// because every check compares against that constant alone.
        /// </summary>
        private UInt16 m_WowNodeFlag = CWMIRegOps.KEY_WOW64_64KEY;
        public UInt16 WowNodeFlag
        {
            get { return m_WowNodeFlag; }
            set { m_WowNodeFlag = value; }
        }
        /// <summary>
        /// The same numbers as the Win32 registry access flags. Here they are used only as markers
        /// for which registry view to ask for.
        /// </summary>
        private const Int32 KEY_WOW64_32KEY = 0x00000200;
        private const Int32 KEY_WOW64_64KEY = 0x00000100;

        /// <summary>
        /// Method to establish connection to remote registry. Supports connection to local registry too.
        /// </summary>
        /// <param name="oScope"></param> Object to connect
        /// <param name="strMachine"></param> Remote Machine Name (hostname)
        /// <param name="strUser"></param> UserName to use for employing privilaged access
        /// <param name="strPass"></param> Password for above user. Leave blank to use current perms.
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int ConnectToRemoteRegistry(ref ManagementScope oScope, string strMachine, string strUser, string strPass)
        {
            // The caller's scope is cleared first. If Connect throws, oScope still holds the built
            // but unconnected scope.
            oScope = null;
            try
            {
                // StdRegProv lives in the root\default namespace. Use "." or the host name for the
                // local machine.
                ManagementPath oPath = new ManagementPath(@"\\" + strMachine + @"\root\default");
                ConnectionOptions oConnection = new ConnectionOptions();
                // Credentials are set only when both user and password are given; otherwise the
                // caller's identity is used. WMI rejects explicit credentials on local
                // connections.
                if (!string.IsNullOrEmpty(strUser) && !string.IsNullOrEmpty(strPass))
                {
                    oConnection.Username = strUser;
                    oConnection.Password = strPass;
                }
                // Impersonate lets the provider act as the connecting user. PacketPrivacy encrypts
                // the traffic to remote hosts.
                oConnection.Impersonation = ImpersonationLevel.Impersonate;
                oConnection.Authentication = AuthenticationLevel.PacketPrivacy;

                oScope = new ManagementScope(oPath, oConnection);
                oScope.Connect();
                return 0;
            }
            catch (UnauthorizedAccessException)
            {
                // 5 is the Win32 ERROR_ACCESS_DENIED code, kept separate from the HRESULTs
                // returned below.
                return 5; // access to the remote system denied
            }
            catch (Exception e)
            {
                // Other failures come back as an HRESULT, usually negative, so callers can tell
                // them apart from the small positive Win32 codes.
                return Marshal.GetHRForException(e);
            }
        }

        #region Registry Manipulation
        
        /// <summary>
        /// Method to create a new key in Registry.
        /// </summary>
        /// <param name="oScope"></param> Object containing connection established to remote registry
        /// <param name="nHive"></param> Registry hive under which key needs to be created
        /// <param name="strKey"></param> New Key name including parent key(s) - Tree format
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int CreateRegistryKey(ref ManagementScope oScope, UInt32 nHive, string strKey)
        {
            if (oScope == null)
                return 87; // ERROR_INVALID_PARAMETER

            try
            {
                ManagementClass oManClass = new ManagementClass(oScope, new ManagementPath("StdRegProv") , null);
                ManagementBaseObject oManParam = oManClass.GetMethodParameters("CreateKey");
                oManParam["hDefKey"] = nHive;
                oManParam["sSubKeyName"] = strKey;

                // StdRegProv reports Win32 error codes in returnValue, and 0 means success.
                // Creating a key that already exists also gives 0, and missing parent keys are
                // created too.
                UInt32 nRetVal = (UInt32)(oManClass.InvokeMethod("CreateKey", oManParam, GetInvokeOptions()))["returnValue"];
                if (nRetVal != 0)
                    return (int)nRetVal;
                else
                    return 0;
            }
            catch (Exception e)
            {
                return Marshal.GetHRForException(e);
            }
        }

        /// <summary>
        /// Method to delete a key in Registry.
        /// </summary>
        /// <param name="oScope"></param> Object containing connection established to remote registry
        /// <param name="nHive"></param> Registry hive under which key needs to be deleted
        /// <param name="strKey"></param> Key name to be deleted including parent key(s) - Tree format
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int DeleteRegistryKey(ref ManagementScope oScope, UInt32 nHive, string strKey)
        {
            if (oScope == null)
                return 87; // ERROR_INVALID_PARAMETER

            try
            {
                ManagementClass oManClass = new ManagementClass(oScope, new ManagementPath("StdRegProv"), null);
                ManagementBaseObject oManParam = oManClass.GetMethodParameters("DeleteKey");
                oManParam["hDefKey"] = nHive;
                oManParam["sSubKeyName"] = strKey;

                // A key that still has subkeys cannot be deleted this way, and the provider's
                // error code is passed back.
                UInt32 nRetVal = (UInt32)(oManClass.InvokeMethod("DeleteKey", oManParam, null))["returnValue"];
                if (nRetVal != 0)
                    return (int)nRetVal;
                else
                    return 0;
            }
            catch (Exception e)
            {
                return Marshal.GetHRForException(e);
            }
        }

        /// <summary>
        /// Method to delete a value in Registry.
        /// </summary>
        /// <param name="oScope"></param> Object containing connection established to remote registry
        /// <param name="nHive"></param> Registry hive
        /// <param name="strKey"></param> Key name in Tree format
        /// <param name="strValue"></param> Value name to be deleted under key
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int DeleteRegistryValue(ref ManagementScope oScope, UInt32 nHive, string strKey, string strValue)
        {
            if (oScope == null)
                return 87; // ERROR_INVALID_PARAMETER

            try
            {
                ManagementClass oManClass = new ManagementClass(oScope, new ManagementPath("StdRegProv"), null);
                ManagementBaseObject oManParam = oManClass.GetMethodParameters("DeleteValue");
                oManParam["hDefKey"] = nHive;
                oManParam["sSubKeyName"] = strKey;
                oManParam["sValueName"] = strValue;

                // Only the named value is removed, in the view set by WowNodeFlag; the key and its
                // other values stay.
                UInt32 nRetVal = (UInt32)(oManClass.InvokeMethod("DeleteValue", oManParam, GetInvokeOptions()))["returnValue"];
                if (nRetVal != 0)
                    return (int)nRetVal;
                else
                    return 0;
            }
            catch (Exception e)
            {
                return Marshal.GetHRForException(e);
            }
        }

        /// <summary>
        /// Method to get DWORD value.
        /// </summary>
        /// <param name="oScope"></param> Object containing connection established to remote registry
        /// <param name="nHive"></param> Registry hive
        /// <param name="strKey"></param> Key name in Tree format
        /// <param name="strValue"></param> Value name under key
        /// <param name="nVal"></param> Value retrieved
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int GetRegistryDWORD(ref ManagementScope oScope, UInt32 nHive, string strKey, string strValue, ref UInt32 nVal)
        {
            if (oScope == null)
                return 87; // ERROR_INVALID_PARAMETER

            try
            {
                // check if the key and value exist
                if (!IsValidValue(ref oScope, nHive, strKey, strValue))
                    return 87; // ERROR_INVALID_PARAMETER

                ManagementClass oManClass = new ManagementClass(oScope, new ManagementPath("StdRegProv"), null);
                ManagementBaseObject oManParam = oManClass.GetMethodParameters("GetDWORDValue");
                oManParam["hDefKey"] = nHive;
                oManParam["sSubKeyName"] = strKey;
                oManParam["sValueName"] = strValue;
                InvokeMethodOptions opts = GetInvokeOptions();

                ManagementBaseObject oRetObj = oManClass.InvokeMethod("GetDWORDValue", oManParam, opts);
                // uValue is read before returnValue is checked. If it is missing, unboxing null
                // throws, and the catch turns that into an HRESULT.
                nVal = (UInt32)(oRetObj)["uValue"];
                UInt32 nRetVal = (UInt32)(oRetObj)["returnValue"];
                if (nRetVal != 0)
                    return (int)nRetVal;
                else
                    return 0;
            }
            catch (Exception e)
            {
                return Marshal.GetHRForException(e);
            }
        }

        /// <summary>
        /// Method to get String value.
        /// </summary>
        /// <param name="oScope"></param> Object containing connection established to remote registry
        /// <param name="nHive"></param> Registry hive
        /// <param name="strKey"></param> Key name in Tree format
        /// <param name="strValue"></param> Value name under key
        /// <param name="strVal"></param> Value retrieved
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int GetRegistryString(ref ManagementScope oScope, UInt32 nHive, string strKey, string strValue, ref string strVal)
        {
            if (oScope == null)
                return 87; // ERROR_INVALID_PARAMETER

            try
            {
                // check if the key and value exist
                if (!IsValidValue(ref oScope, nHive, strKey, strValue))
                    return 87; // ERROR_INVALID_PARAMETER

                ManagementClass oManClass = new ManagementClass(oScope, new ManagementPath("StdRegProv"), null);
                ManagementBaseObject oManParam = oManClass.GetMethodParameters("GetStringValue");
                oManParam["hDefKey"] = nHive;
                oManParam["sSubKeyName"] = strKey;
                oManParam["sValueName"] = strValue;
                InvokeMethodOptions opts = GetInvokeOptions();

                ManagementBaseObject oRetObj = oManClass.InvokeMethod("GetStringValue", oManParam, opts);
                // On failure sValue can be null, and strVal is then set to null.
                strVal = (string)(oRetObj)["sValue"];
                UInt32 nRetVal = (UInt32)(oRetObj)["returnValue"];
                if (nRetVal != 0)
                    return (int)nRetVal;
                else
                    return 0;
            }
            catch (Exception e)
            {
                return Marshal.GetHRForException(e);
            }
        }

        /// <summary>
        /// Method to get String value for multi-string registry type
        /// </summary>
        /// <param name="oScope"></param> Object containing connection established to remote registry
        /// <param name="nHive"></param> Registry hive
        /// <param name="strKey"></param> Key name in Tree format
        /// <param name="strValue"></param> Value name under key
        /// <param name="strVal"></param> Multi-String Value retrieved
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int GetRegistryMultiString(ref ManagementScope oScope, UInt32 nHive, string strKey, string strValue, ref string[] strVal)
        {
            if (oScope == null)
                return 87; // ERROR_INVALID_PARAMETER

            try
            {
                // check if the key and value exist
                if (!IsValidValue(ref oScope, nHive, strKey, strValue))
                    return 87; // ERROR_INVALID_PARAMETER

                ManagementClass oManClass = new ManagementClass(oScope, new ManagementPath("StdRegProv"), null);
                ManagementBaseObject oManParam = oManClass.GetMethodParameters("GetStringValue");
                oManParam["hDefKey"] = nHive;
                oManParam["sSubKeyName"] = strKey;
                oManParam["sValueName"] = strValue;

                // The architecture context follows WowNodeFlag, as in the existence check.
                ManagementBaseObject oRetObj = oManClass.InvokeMethod("GetMultiStringValue", oManParam, GetInvokeOptions());
                strVal = (string[])(oRetObj)["sValue"];
                UInt32 nRetVal = (UInt32)(oRetObj)["returnValue"];
                if (nRetVal != 0)
                    return (int)nRetVal;
                else
                    return 0;
            }
            catch (Exception e)
            {
                return Marshal.GetHRForException(e);
            }
        }

        /// <summary>
        /// Method to get Binary value
        /// </summary>
        /// <param name="oScope"></param> Object containing connection established to remote registry
        /// <param name="nHive"></param> Registry hive
        /// <param name="strKey"></param> Key name in Tree format
        /// <param name="strValue"></param> Value name under key
        /// <param name="nVal"></param> Value retrieved
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int GetRegistryBinary(ref ManagementScope oScope, UInt32 nHive, string strKey, string strValue, ref byte[] nVal)
        {
            if (oScope == null)
                return 87; // ERROR_INVALID_PARAMETER

            try
            {
                // check if the key and value exist
                if (!IsValidValue(ref oScope, nHive, strKey, strValue))
                    return 87; // ERROR_INVALID_PARAMETER

                ManagementClass oManClass = new ManagementClass(oScope, new ManagementPath("StdRegProv"), null);
                ManagementBaseObject oManParam = oManClass.GetMethodParameters("GetBinaryValue");
                oManParam["hDefKey"] = nHive;
                oManParam["sSubKeyName"] = strKey;
                oManParam["sValueName"] = strValue;

                ManagementBaseObject oRetObj = oManClass.InvokeMethod("GetBinaryValue", oManParam, GetInvokeOptions());
                // The "as" cast leaves nVal null when the provider returns no data, instead of
                // throwing.
                nVal = (oRetObj)["uValue"] as byte[];
                UInt32 nRetVal = (UInt32)(oRetObj)["returnValue"];
                if (nRetVal != 0)
                    return (int)nRetVal;
                else
                    return 0;
            }
            catch (Exception e)
            {
                return Marshal.GetHRForException(e);
            }
        }

        /// <summary>
        /// Method to set DWORD type Registry value for a defined Registry key specified
        /// </summary>
        /// <param name="oScope"></param> Object containing connection established to remote registry
        /// <param name="nHive"></param> Registry hive
        /// <param name="strKey"></param> Key name in Tree format
        /// <param name="strValue"></param> Value name
        /// <param name="nVal"></param> DWORD value to set
        /// <param name="bCreate"></param> To create the key in case it is missing
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int SetRegistryDWORD(ref ManagementScope oScope, UInt32 nHive, string strKey, string strValue, UInt32 nVal, bool bCreate)
        {
            if (oScope == null)
                return 87; // ERROR_INVALID_PARAMETER

            // The first attempt does not create anything. Only a failure that comes back as code
            // 2, ERROR_FILE_NOT_FOUND, can lead to creating the key.
            int nRetVal = SetRegistryHelper(ref oScope, nHive, strKey, strValue, nVal);
            if (nRetVal != 0)   // error occurred
            {
                if (nRetVal == 2 && bCreate) // not found
                {
                    // The result of CreateRegistryKey is ignored, and the retry's code is what the
                    // caller gets.
                    CreateRegistryKey(ref oScope, nHive, strKey);
                    return SetRegistryHelper(ref oScope, nHive, strKey, strValue, nVal);
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Method to set String type Registry value for a defined Registry key specified
        /// </summary>
        /// <param name="oScope"></param> Object containing connection established to remote registry
        /// <param name="nHive"></param> Registry hive
        /// <param name="strKey"></param> Key name in Tree format
        /// <param name="strValue"></param> Value name
        /// <param name="strVal"></param> String value to set
        /// <param name="bCreate"></param> To create the key in case it is missing
        /// <returns></returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int SetRegistryString(ref ManagementScope oScope, UInt32 nHive, string strKey, string strValue, string strVal, bool bCreate)
        {
            if (oScope == null)
                return 87; // ERROR_INVALID_PARAMETER

            // Same flow as SetRegistryDWORD: try once, create the key on code 2 if bCreate is set,
            // then retry once.
            int nRetVal = SetRegistryHelper(ref oScope, nHive, strKey, strValue, strVal);
            if (nRetVal != 0)   // error occurred
            {
                if (nRetVal == 2 && bCreate) // not found
                {
                    CreateRegistryKey(ref oScope, nHive, strKey);
                    return SetRegistryHelper(ref oScope, nHive, strKey, strValue, strVal);
                }
            }

            return nRetVal;
        }

        // Helper routine to set DWORD
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        private int SetRegistryHelper(ref ManagementScope oScope, UInt32 nHive,string strKey, string strValue, UInt32 nVal)
        {
            if (oScope == null)
                return 87; // ERROR_INVALID_PARAMETER

            try
            {
                // The architecture context follows WowNodeFlag, so writes go to the same view
                // that reads use.
                ManagementClass oManClass = new ManagementClass(oScope, new ManagementPath("StdRegProv"), null);
                ManagementBaseObject oManParams = oManClass.GetMethodParameters("SetDWORDValue");
                oManParams["hDefKey"] = nHive;
                oManParams["sSubKeyName"] = strKey;
                oManParams["sValueName"] = strValue;
                oManParams["uValue"] = nVal;

                UInt32 nRetVal = (UInt32)(oManClass.InvokeMethod("SetDWORDValue", oManParams, GetInvokeOptions()))["returnValue"];
                if (nRetVal != 0)
                    return (int)nRetVal;
                else
                    return 0;
            }
            catch (Exception e)
            {
                return Marshal.GetHRForException(e);
            }
        }

        // Helper routine to set String type registry value
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int SetRegistryHelper(ref ManagementScope oScope, UInt32 nHive, string strKey, string strValue, string strVal)
        {
            if (oScope == null)
                return 87; // ERROR_INVALID_PARAMETER

            try
            {
                ManagementClass oManClass = new ManagementClass(oScope, new ManagementPath("StdRegProv"), null);
                ManagementBaseObject oManParams = oManClass.GetMethodParameters("SetStringValue");
                oManParams["hDefKey"] = nHive;
                oManParams["sSubKeyName"] = strKey;
                oManParams["sValueName"] = strValue;
                oManParams["sValue"] = strVal;

                UInt32 nRetVal = (UInt32)(oManClass.InvokeMethod("SetStringValue", oManParams, GetInvokeOptions()))["returnValue"];
                if (nRetVal != 0)
                    return (int)nRetVal;
                else
                    return 0;
            }
            catch (Exception e)
            {
                return Marshal.GetHRForException(e);
            }
        }

        public bool IsValidKey(ref ManagementScope oScope, UInt32 nHive, string strKey)
        {
            if (oScope == null)
                return false;

            // The scope is cloned so the caller's scope keeps its path and connection state. The
            // path is lowercased before the swap, so a scope pointing at cimv2 in any case is
            // redirected to the default namespace.
            ManagementScope oRegScope = oScope.Clone();
            ManagementPath oPath = new ManagementPath(oRegScope.Path.Path.ToLower().Replace("cimv2", "default"));
            oRegScope.Path = oPath;

            try
            {
                oRegScope.Connect();
                ManagementClass oManClass = new ManagementClass(oRegScope, new ManagementPath("StdRegProv"), null);
                ManagementBaseObject oManParam = oManClass.GetMethodParameters("EnumKey");
                oManParam["hDefKey"] = nHive;
                oManParam["sSubKeyName"] = strKey;
                InvokeMethodOptions opts = GetInvokeOptions();
                // EnumKey fails on a missing key, so a nonzero returnValue is read as "key does
                // not exist". Any exception, including a failed connect, also gives false.
                if ((UInt32)(oManClass.InvokeMethod("EnumKey", oManParam, opts))["returnValue"] != 0)
                    return false;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool IsValidValue(ref ManagementScope oScope, UInt32 nHive, string strKey, string strValue)
        {
            if (oScope == null)
                return false;

            ManagementScope oRegScope = oScope.Clone();
            ManagementPath oPath = new ManagementPath(oRegScope.Path.Path.ToLower().Replace("cimv2", "default"));
            oRegScope.Path = oPath;

            try
            {
                oRegScope.Connect();
                ManagementClass oManClass = new ManagementClass(oRegScope, new ManagementPath("StdRegProv"), null);
                ManagementBaseObject oManParam = oManClass.GetMethodParameters("EnumValues");
                oManParam["hDefKey"] = nHive;
                oManParam["sSubKeyName"] = strKey;
                InvokeMethodOptions opts = GetInvokeOptions();
                ManagementBaseObject oRetObj = oManClass.InvokeMethod("EnumValues", oManParam, opts);
                if ((UInt32)(oRetObj)["returnValue"] != 0)
                    return false;

                // sNames can be null when the key has no values. The foreach then throws and the
                // catch returns false.
                string[] strNames = (string[])(oRetObj)["sNames"];
                foreach (string val in strNames)
                    if (val.ToUpper().Equals(strValue.ToUpper()))
                        return true;

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region Miscellaneous routines

        /// <summary>
        /// This method carries an UnmanagedCode demand, unlike the FullTrust demand on its
        /// neighbours.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public int EnumValues(ref ManagementScope oScope, UInt32 nHive, string strKey, ref List<string> sValues)
        {
            if (oScope == null)
                return 87; // ERROR_INVALID_PARAMETER

            try
            {
                ManagementClass oManClass = new ManagementClass(oScope, new ManagementPath("StdRegProv"), null);
                ManagementBaseObject oManParam = oManClass.GetMethodParameters("EnumValues");
                oManParam["hDefKey"] = nHive;
                oManParam["sSubKeyName"] = strKey;

                InvokeMethodOptions opts = GetInvokeOptions();

                ManagementBaseObject oRetObj = oManClass.InvokeMethod("EnumValues", oManParam, opts);
                // On failure the provider's code is returned and sValues is left untouched.
                UInt32 nRetVal = (UInt32)(oRetObj)["returnValue"];
                if (nRetVal != 0)
                    return (int)nRetVal;
                else
                {
                    // Despite the variable name, these are value names. They are appended to
                    // sValues without clearing it, and sValues must not be null.
                    string[] subKeys = (string[])(oRetObj)["sNames"];

                    if (subKeys != null)
                        foreach (string subKey in subKeys)
                            sValues.Add(subKey);
                    return 0;
                }
            }
            catch (Exception e)
            {
                return Marshal.GetHRForException(e);
            }
        }

        /// <summary>
        /// Five hives are mapped. Every other hive falls back to HKEY_LOCAL_MACHINE.
        /// </summary>
        public UInt32 GetRegHive(RegistryHive oHive)
        {
            if (oHive == RegistryHive.ClassesRoot)
                return CWMIRegOps.HKEY_CLASSES_ROOT;
            else if (oHive == RegistryHive.CurrentUser)
                return CWMIRegOps.HKEY_CURRENT_USER;
            else if (oHive == RegistryHive.LocalMachine)
                return CWMIRegOps.HKEY_LOCAL_MACHINE;
            else if (oHive == RegistryHive.Users)
                return CWMIRegOps.HKEY_USERS;
            else if (oHive == RegistryHive.CurrentConfig)
                return CWMIRegOps.HKEY_CURRENT_CONFIG;
            else
                return CWMIRegOps.HKEY_LOCAL_MACHINE;
        }

        // Builds invoke options that ask for the 32-bit view when WowNodeFlag requests it.
        // __RequiredArchitecture makes the call fail rather than fall back to the native view.
        private InvokeMethodOptions GetInvokeOptions()
        {
            InvokeMethodOptions opts = new InvokeMethodOptions();
            opts.Context = null;
            if (m_WowNodeFlag == KEY_WOW64_32KEY) // 32-bit .net app
            {
                ManagementNamedValueCollection opContext = new ManagementNamedValueCollection();
                opContext.Add("__ProviderArchitecture", 32);
                opContext.Add("__RequiredArchitecture", true);
                opts.Context = opContext;
            }
            return opts;
        }
        #endregion
    }
}
