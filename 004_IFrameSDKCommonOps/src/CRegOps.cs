using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Security;

namespace IFrameSDK.CommonOps
{

    /// <summary>
    /// Class to perform registry operations
    /// </summary>
    public class CRegOps
    {
        #region Fields for native regsitry calls using APIs

        // Registry root keys //
        private static UIntPtr HKEY_CLASSES_ROOT = new UIntPtr(0x80000000);
        private static UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001);
        private static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002);
        
        // security & access rights //
        const int KEY_QUERY_VALUE = 0x0001;		//Required to query the values of a registry key.
        const int KEY_SET_VALUE = 0x0002;		//Required to create, delete, or set a registry value.
        const int KEY_CREATE_SUB_KEY = 0x0004;		//Required to create a subkey of a registry key.
        const int KEY_ENUMERATE_SUB_KEYS = 0x0008;		//Required to enumerate the subkeys of a registry key.
        const int KEY_NOTIFY = 0x0010;		//Required to request change notifications for a registry key or for subkeys of a registry key.
        const int KEY_CREATE_LINK = 0x0020;		//Reserved for system use.
        const int KEY_WOW64_32KEY = 0x0200;     // Indicates that an application on 64-bit Windows should operate on the 32-bit registry view. This flag is ignored by 32-bit Windows.
        const int KEY_WOW64_64KEY = 0x0100;     // Indicates that an application on 64-bit Windows should operate on the 64-bit registry view. This flag is ignored by 32-bit Windows.
        const int KEY_WOW64_RES = 0x0300;   // wow officially reserves these bits so they cannot confilct with any other keys

        const int KEY_READ = 0x20000 | KEY_QUERY_VALUE | KEY_ENUMERATE_SUB_KEYS | KEY_NOTIFY;	// standard read rights combined with the query, enumerate & notify keys
        const int KEY_ALL_ACCESS = 0xF0000 | KEY_QUERY_VALUE | KEY_SET_VALUE |KEY_CREATE_SUB_KEY |KEY_ENUMERATE_SUB_KEYS |KEY_NOTIFY|KEY_CREATE_LINK;	// all registry key access

        /// <summary>
        /// Defaults to the 64-bit view. It is ORed into every native RegOpenKeyEx access mask and
        /// passed as the options of RegDeleteKeyEx, so it decides which registry view the native
        /// paths see. The type is ushort, so any value assigned must fit in 16 bits.
        /// </summary>
        ushort m_WowNodeFlag = KEY_WOW64_64KEY;

        /// <summary>
        /// connects to a predefined registry handle on another computer
        /// </summary>
        /// <param name="lpmachineName">machine name(NULL for local reg acces)</param>
        /// <param name="hKey">A predefined registry handle value</param>
        /// <param name="phKResult">handle to target register opened on target machine</param>
        /// <returns></returns>
        [DllImport("advapi32.dll", EntryPoint = "RegConnectRegistryW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegConnectRegistry(string lpmachineName, UIntPtr hKey, out IntPtr phKResult);

        /// <summary>
        /// Retrieves the type and data for the specified value name associated with an open registry key.
        /// </summary>
        /// <param name="hKey">handle of an open key</param>
        /// <param name="lpValueName">pointer to an empty string or NULL </param>
        /// <param name="lpReserved">this parameter must be NULL</param>
        /// <param name="lpType">pointer to  buffer  that receives a code indicating the type of data stored in the specified value</param>
        /// <param name="oValue">pointer to a buffer that receives the value's data (string)</param>
        /// <param name="lpcbData">pointer to a variable that specifies the size of the buffer pointed to by the lpData parameter, in bytes. (string size)</param>
        /// <returns></returns>
        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueExW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegQueryValueExString(IntPtr hKey, string lpValueName, int lpReserved, out UInt32 lpType, System.Text.StringBuilder oValue, ref UInt32 lpcbData);

        /// <summary>
        /// Retrieves the type and data for the specified value name associated with an open registry key.
        /// </summary>
        /// <param name="hKey">handle of an open key</param>
        /// <param name="lpValueName">pointer to an empty string or NULL </param>
        /// <param name="lpReserved">this parameter must be NULL</param>
        /// <param name="lpType">pointer to  buffer  that receives a code indicating the type of data stored in the specified value</param>
        /// <param name="oValue">pointer to a buffer that receives the value's data (int32)</param>
        /// <param name="lpcbData">pointer to a variable that specifies the size of the buffer pointed to by the lpData parameter, in bytes(int32 size, must always be 4)</param>
        /// <returns></returns>
        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueExW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegQueryValueExInt(IntPtr hKey, [MarshalAs(UnmanagedType.LPWStr)] string lpValueName, int lpReserved, ref UInt32 lpType, [Optional] ref Int32 oValue, ref UInt32 lpcbData);

        /// <summary>
        /// Retrieves the type and data for the specified value name associated with an open registry key.
        /// </summary>
        /// <param name="hKey">handle of an open key</param>
        /// <param name="lpValueName">pointer to an empty string or NULL </param>
        /// <param name="lpReserved">this parameter must be NULL</param>
        /// <param name="lpType">pointer to  buffer  that receives a code indicating the type of data stored in the specified value</param>
        /// <param name="oValue">pointer to a buffer that receives the value's data (byte[])</param>
        /// <param name="lpcbData">pointer to a variable that specifies the size of the buffer pointed to by the lpData parameter, in bytes(int32 size) (maxsize 1024*2)</param>
        /// <returns></returns>
        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueExW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegQueryValueExBinary(IntPtr hKey, [MarshalAs(UnmanagedType.LPWStr)] string lpValueName, int lpReserved, ref UInt32 lpType, byte[] oValue, ref UInt32 lpcbData);
    
        /// <summary>
        /// Opens the specified registry key with the indicated access. 
        /// Options parameter is set to 0 for opening the subkey
        /// </summary>
        /// <param name="hKey">A handle to an open registry key </param>
        /// <param name="subKey">The name of the registry subkey to be opened.  This parameter can be NULL.</param>
        /// <param name="options"> Specifies the option to apply when opening the key.</param>
        /// <param name="sam">A mask that specifies the desired access rights to the key to be opened.</param>
        /// <param name="phkResult">A pointer to a variable that receives a handle to the opened key. If the key is not one of the predefined registry keys, call the RegCloseKey </param>
        /// <returns></returns>
        [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyExW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegOpenKeyEx(IntPtr hKey, string subKey, UInt32 options, int sam, out IntPtr phkResult);

        /// <summary>
        /// Sets the data and type of a specified value under a registry key
        /// </summary>
        /// <param name="hKey">A handle to register key</param>
        /// <param name="lpValueName">pointer to a string containing the name of the value to set. if empty, the function sets the type and data for the key's unnamed or default value </param>
        /// <param name="Reserved">This parameter is reserved and must be zero.</param>
        /// <param name="dwType">dwType A flag that specifies the type of registry value  REG_BINARY; REG_SZ; REG_DWORD; etc...</param>
        /// <param name="lpData">oValue A pointer to the buffer containing the data to be stored with the registry value. </param>
        /// <param name="cbData">The size of the information pointed to by the lpData parameter, in bytes</param>
        /// <returns></returns>
        [DllImport("advapi32.dll", EntryPoint = "RegSetValueExW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegSetValueEx(IntPtr hKey, string lpValueName, int Reserved, RegistryValueKind dwType, string lpData, int cbData);

        /// <summary>
        /// Sets the data and type of a specified value under a registry key 
        /// </summary>
        /// <param name="hKey">A handle to register key</param>
        /// <param name="lpValueName">pointer to a string containing the name of the value to set. if empty, the function sets the type and data for the key's unnamed or default value </param>
        /// <param name="Reserved">This parameter is reserved and must be zero.</param>
        /// <param name="dwType">dwType A flag that specifies the type of registry value  REG_BINARY; REG_SZ; REG_DWORD; etc...</param>
        /// <param name="lpData">oValue A pointer to the buffer containing the data to be stored with the registry value. </param>
        /// <param name="cbData">The size of the information pointed to by the lpData parameter, in bytes</param>
        /// <returns></returns>
        [DllImport("advapi32.dll", EntryPoint = "RegSetValueExW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegSetValueEx(IntPtr hKey, string lpValueName, int Reserved, RegistryValueKind dwType, ref int lpData, int cbData);

        /// <summary>
        /// Releases a handle to the specified registry key.
        /// </summary>
        /// <param name="hKey">The handle to the open registry key to release</param>
        /// <returns></returns>
        [DllImport("advapi32.dll", EntryPoint = "RegCloseKey", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegCloseKeyNative(IntPtr hKey);

        /// <summary>
        /// Deletes a subkey. If the function succeeds, the entire key, including all of its values, is removed
        /// </summary>
        /// <param name="hKey">A handle to an open registry key</param>
        /// <param name="lpSubKey">The name of the key to be deleted</param>
        /// <param name="options">This parameter can be 0 or KEY_WOW64_32KEY or KEY_WOW64_64KEY. This is ignored on 32-bit machines.</param>
        /// <param name="reserved">This parameter is reserved and must be zero.</param>
        /// <returns></returns>
        [DllImport("advapi32.dll", EntryPoint = "RegDeleteKeyExW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegDeleteKeyEx(IntPtr hKey, string lpSubKey, UInt32 options, UInt32 reserved);

        /// <summary>
        /// Removes a named value from the specified registry key
        /// </summary>
        /// <param name="hKey">lphKey -- A handle to the registry key to be deleted.</param>
        /// <param name="lpValName"> A pointer to a null-terminated string that names the value to remove. </param>
        /// <returns></returns>
        [DllImport("advapi32.dll", EntryPoint = "RegDeleteValueW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegDeleteValue(IntPtr hKey, string lpValName);
        #endregion

        /// <summary>
        /// Helper for all WMI paths. It holds its own copy of WowNodeFlag, kept in step by the
        /// property setter and again before most WMI calls.
        /// </summary>
        private CWMIRegOps objWMIRegOps = new CWMIRegOps();
        /// <summary>
        /// Null selects the local and remote-registry paths. Non-null sends most operations through
        /// WMI instead.
        /// </summary>
        private ManagementScope m_oRegScope;

        public CRegOps()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oScope">ManagementScope for remote operations
        /// Use null if performing local operations only</param>
        public CRegOps(ManagementScope oScope) 
        {
            // A null scope is allowed and gives the same behaviour as the parameterless
            // constructor.
            m_oRegScope = oScope;
        }

        /// <summary>
        /// WowNodeFlag property specifies the registry node to process, either 32bit or 64bit area.
        /// Default value is KEY_WOW64_64KEY since these calls are intended for manipulating processes and registry on remote machines
        /// therefore the requirement is for 64bit WOW node.
        /// </summary>
        public ushort WowNodeFlag
        {
            get
            {
                return m_WowNodeFlag;
            }
            set
            {
                // The value is also pushed to the WMI helper, so both paths use the same registry
                // view from this point on.
                m_WowNodeFlag = value;
                objWMIRegOps.WowNodeFlag = value;
            }
        }
        
        /// <summary>
        /// WMI scope used for remote registry access
        /// Set to null if performing local operations only
        /// </summary>
        public ManagementScope RegScope
        {
            get
            {
                return m_oRegScope;
            }
            set
            {
                m_oRegScope = value;
            }
        }

        /// <summary>
        /// Function to read registry
        /// </summary>
        /// <param name="oValue">Where registry value is to be stored</param>
        /// <param name="sValueName">Name of the value</param>
        /// <param name="sSubKey">Full subkey path containing subkey name, last character is the name of the subkey</param>
        /// <param name="oHive">The .Net registry hive</param>
        /// <param name="sMachineName">Machine name if remote registry operations; an empty string if local operations</param>
        /// <returns>0 on success, -1 on failure</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int ReadRegValue(ref string oValue, string sValueName, string sSubKey, RegistryHive oHive = RegistryHive.LocalMachine, string sMachineName = "")
        {
            // Turns doubled backslashes into single ones, so "Software\\\\App" written as a
            // verbatim path "Software\\App" becomes "Software\App". Every public entry point
            // normalises the same way before use.
            sSubKey = sSubKey.Replace(@"\\","\\");
            // Only strips '(' and ')' at the very start and end of the path. Parentheses inside
            // the path stay as they are.
            sSubKey = sSubKey.Trim(new char[] { '(', ')' });
            
            //Machinename needs to be "" for local operations
            if (sMachineName == Environment.MachineName)
            {
                sMachineName = "";
            }

            try
            {
                // use WMI if scope is non-null; Non-null for remote operations
                if (m_oRegScope == null)
                {
                    // if running under wow host on 64bit machines, need to use native calls to make the right calls to the registry
                    if (NeedNativeRegCalls(sMachineName))
                    {
                        return ReadNativeValueReg(ref oValue, sValueName, sSubKey, oHive, sMachineName);
                    }
                    else
                    {
                        RegistryKey oReg = OpenBaseKey(oHive, sMachineName);
                        // OpenSubKey returns null for a missing key. The next line then throws,
                        // and the catch reports -1 with oValue set to "".
                        RegistryKey oSubReg = oReg.OpenSubKey(sSubKey);
                        // A missing value gives null and so -1. A value of another type fails the
                        // string cast and lands in the catch.
                        oValue = (String)oSubReg.GetValue(sValueName);
                        oSubReg.Close();
                        oReg.Close();
                        if (oValue == null)
                        {
                             return -1;
                        }
                    }

                }
                else
                {
                    // The flag is re-synchronised here, so a view change made by writing
                    // m_WowNodeFlag directly still reaches WMI.
                    objWMIRegOps.WowNodeFlag = m_WowNodeFlag;
                    // The WMI helper's return code is passed through unchanged.
                    return objWMIRegOps.GetRegistryString(ref m_oRegScope, objWMIRegOps.GetRegHive(oHive), sSubKey, sValueName, ref oValue);
                }
            }
            catch (Exception ex)
            {
                // Every exception becomes -1 with the output reset. Callers only see the message
                // in the trace.
                Trace.TraceError(ex.Message);
                oValue = "";
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Function to read registry
        /// </summary>
        /// <param name="oValue">Where registry value is to be stored</param>
        /// <param name="sValueName">Name of the value</param>
        /// <param name="sSubKey">Full subkey path containing subkey name, last character is the name of the subkey</param>
        /// <param name="oHive">The .Net registry hive</param>
        /// <param name="sMachineName">Machine name if remote registry operations; an empty string if local operations</param>
        /// <returns>0 on success, -1 on failure</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int ReadRegValue(ref Int32 oValue, string sValueName, string sSubKey, RegistryHive oHive = RegistryHive.LocalMachine, string sMachineName = "")
        {
            sSubKey = sSubKey.Replace(@"\\","\\");
            sSubKey = sSubKey.Trim(new char[] { '(', ')' });
            //Machinename needs to be "" for local operations
            if (sMachineName == Environment.MachineName)
            {
                sMachineName = "";
            }
            try
            {
                // for remote operations 
                if (m_oRegScope == null)
                {
                    // if running under wow host on 64bit machines, need to use native calls to make the right calls to the registry
                    if (NeedNativeRegCalls(sMachineName))
                    {
                        return ReadNativeValueReg(ref oValue, sValueName, sSubKey, oHive, sMachineName);
                    }
                    else
                    {
                        // Unlike the string overload, this one checks the value names first.
                        // Unboxing a null from GetValue would throw, and the check turns a missing
                        // value into a plain -1 instead.
                        RegistryKey oReg = OpenBaseKey(oHive, sMachineName);
                        RegistryKey oSubReg = oReg.OpenSubKey(sSubKey);

                        bool bFoundValue = false;
                        String[] readNames = oSubReg.GetValueNames();
                        foreach (string value in readNames)
                        {
                            // The comparison is ordinal and case-sensitive. A value whose name
                            // differs only in case is treated as missing here, even though
                            // registry names are case-insensitive.
                            if (value == sValueName)
                            {
                                // The unboxing cast only succeeds for a DWORD value, which arrives
                                // as a boxed Int32. Any other kind throws, and the catch returns
                                // -1 with oValue set to 0.
                                oValue = (Int32)oSubReg.GetValue(sValueName);
                                bFoundValue = true;
                                break;
                            }
                        }
                        oSubReg.Close();
                        oReg.Close();
                        if (!bFoundValue)
                        {
                            return -1;
                        }
                    }
                }
                else
                {
                    uint nValue = 0;
                    objWMIRegOps.WowNodeFlag = m_WowNodeFlag;
                    // The WMI DWORD comes back unsigned. Casting it to Int32 maps values above
                    // 0x7FFFFFFF to negatives, so 0xFFFFFFFF becomes -1.
                    if (objWMIRegOps.GetRegistryDWORD(ref m_oRegScope, objWMIRegOps.GetRegHive(oHive), sSubKey, sValueName, ref nValue) == 0)
                    {
                        oValue = (Int32)nValue;
                    }
                    else
                    {
                        // A failed WMI read sets oValue to 0 and returns -1.
                        oValue = 0;
                        return -1;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                oValue = 0;
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Function to read registry
        /// </summary>
        /// <param name="oValue">Where registry value is to be stored</param>
        /// <param name="sValueName">Name of the value</param>
        /// <param name="sSubKey">Full subkey path containing subkey name, last character is the name of the subkey</param>
        /// <param name="oHive">The .Net registry hive</param>
        /// <param name="sMachineName">Machine name if remote registry operations; an empty string if local operations</param>
        /// <returns>0 on success, -1 on failure</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int ReadRegValue(ref Byte[] oValue, string sValueName, string sSubKey, RegistryHive oHive, string sMachineName)
        {
            sSubKey = sSubKey.Replace(@"\\","\\");
            sSubKey = sSubKey.Trim(new char[] { '(', ')' });
            //Machinename needs to be "" for local operations
            if (sMachineName == Environment.MachineName)
            {
                sMachineName = "";
            }
            try
            {
                if (m_oRegScope == null)
                {
                    // if running under wow host on 64bit machines, need to use native calls to make the right calls to the registry
                    if (NeedNativeRegCalls(sMachineName))
                    {
                        return ReadNativeValueReg(ref oValue, sValueName, sSubKey, oHive, sMachineName);
                    }
                    else
                    {
                        RegistryKey oReg = OpenBaseKey(oHive, sMachineName);
                        RegistryKey oSubReg = oReg.OpenSubKey(sSubKey);

                        bool bFoundValue = false;
                        String[] readNames = oSubReg.GetValueNames();
                        foreach (string value in readNames)
                        {
                            if (value == sValueName)
                            {
                                // Only REG_BINARY data arrives as a Byte[]. Other kinds fail the
                                // cast and the catch returns -1 with oValue set to null.
                                oValue = (Byte[])oSubReg.GetValue(sValueName);
                                bFoundValue = true;
                                break;
                            }
                        }
                        oSubReg.Close();
                        oReg.Close();
                        if (!bFoundValue)
                        {
                            return -1;
                        }
                    }
                }
                else
                {
                    objWMIRegOps.WowNodeFlag = m_WowNodeFlag;
                    return objWMIRegOps.GetRegistryBinary(ref m_oRegScope, objWMIRegOps.GetRegHive(oHive), sSubKey, sValueName, ref oValue);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                oValue = null;
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Function to read registry
        /// </summary>
        /// <param name="oValue">Where registry value is to be stored</param>
        /// <param name="sValueName">Name of the value</param>
        /// <param name="sSubKey">Full subkey path containing subkey name, last character is the name of the subkey</param>
        /// <param name="oHive">The .Net registry hive</param>
        /// <param name="sMachineName">Machine name if remote registry operations; an empty string if local operations</param>
        /// <returns>0 on success, -1 on failure</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int ReadRegValue(ref String[] oValue, string sValueName, string sSubKey, RegistryHive oHive, string sMachineName)
        {
            sSubKey = sSubKey.Replace(@"\\","\\");
            sSubKey = sSubKey.Trim(new char[] { '(', ')' });
            //Machinename needs to be "" for local operations
            if (sMachineName == Environment.MachineName)
            {
                sMachineName = "";
            }
            try
            {
                if (m_oRegScope == null)
                {
                    // This overload never takes the native path, so the read uses the process's
                    // default registry view whatever WowNodeFlag holds.
                    RegistryKey oReg = OpenBaseKey(oHive, sMachineName);
                    RegistryKey oSubReg = oReg.OpenSubKey(sSubKey);
                    // GetValue returns a string[] for REG_MULTI_SZ values. A missing value gives
                    // null and so -1.
                    oValue = (String[])oSubReg.GetValue(sValueName);
                    oSubReg.Close();
                    oReg.Close();
                    if (oValue == null)
                    {
                        return -1;
                    }
                }
                else
                {
                    // The WowNodeFlag is not re-synchronised before this call, so the helper uses
                    // whatever view was last pushed to it.
                    return objWMIRegOps.GetRegistryMultiString(ref m_oRegScope, objWMIRegOps.GetRegHive(oHive), sSubKey, sValueName, ref oValue);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Function to write registry values
        /// </summary>
        /// <param name="oValue">Value to be set in registry</param>
        /// <param name="sValueName">Name of the value</param>
        /// <param name="sSubKey">Full subkey path containing subkey name, last character is the name of the subkey</param>
        /// <param name="oHive">The .Net registry hive</param>
        /// <param name="sMachineName">Machine name if remote registry operations; an empty string if local operations</param>
        /// <returns>0 on success, -1 on failure</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int WriteRegValue(string oValue, string sValueName, string sSubKey, RegistryHive oHive, string sMachineName)
        {
            //Machinename needs to be "" for local operations;
            sSubKey = sSubKey.Replace(@"\\","\\");
            sSubKey = sSubKey.Trim(new char[] { '(', ')' });
            if (sMachineName == Environment.MachineName)
            {
                sMachineName = "";
            }
            try
            {
                if (m_oRegScope == null)
                {
                    // if running under wow host on 64bit machines, need to use native calls to make the right calls to the registry
                    if (NeedNativeRegCalls(sMachineName))
                    {
                        // The native write opens the key without creating it. If the subkey does
                        // not exist yet, this path returns -1.
                        return WriteRegValueNative(sMachineName, oValue, sValueName, sSubKey, oHive);
                    }
                    else
                    {
                        RegistryKey oReg = OpenBaseKey(oHive, sMachineName);
                        RegistryKey oSubReg = null;
                        // This probe only tests whether the key exists. The read-only key it opens
                        // is discarded, and a writable handle is obtained below.
                        if (oReg.OpenSubKey(sSubKey) == null)
                        {
                            // CreateSubKey creates any missing parents along the path and returns
                            // a writable key.
                            oSubReg = oReg.CreateSubKey(sSubKey);
                        }
                        else
                        {
                            oSubReg = oReg.OpenSubKey(sSubKey, true);
                        }
                        // The value is always stored as REG_SZ. Any existing value of another kind
                        // under the same name is replaced.
                        oSubReg.SetValue(sValueName, oValue, RegistryValueKind.String);
                        oSubReg.Close();
                        oReg.Close();
                    }
                }
                else
                {
                    return objWMIRegOps.SetRegistryString(ref m_oRegScope, objWMIRegOps.GetRegHive(oHive), sSubKey, sValueName, oValue, true);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Function to write registry values
        /// </summary>
        /// <param name="oValue">Value to be set in registry</param>
        /// <param name="sValueName">Name of the value</param>
        /// <param name="sSubKey">Full subkey path containing subkey name, last character is the name of the subkey</param>
        /// <param name="oHive">The .Net registry hive</param>
        /// <param name="sMachineName">Machine name if remote registry operations; an empty string if local operations</param>
        /// <returns>0 on success, -1 on failure</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int WriteRegValue(Int32 oValue, string sValueName, string sSubKey, RegistryHive oHive, string sMachineName)
        {
            //Machinename needs to be "" for local operations
            sSubKey = sSubKey.Replace(@"\\","\\");
            sSubKey = sSubKey.Trim(new char[] { '(', ')' });

            if (sMachineName == Environment.MachineName)
            {
                sMachineName = "";
            }
            try
            {
                if (m_oRegScope == null)
                {
                    // if running under wow host on 64bit machines, need to use native calls to make the right calls to the registry
                    if (NeedNativeRegCalls(sMachineName))
                    {
                        return WriteRegValueNative(sMachineName, oValue, sValueName, sSubKey, oHive);
                    }
                    else
                    {
                        RegistryKey oReg = OpenBaseKey(oHive, sMachineName);
                        RegistryKey oSubReg = null;
                        if (oReg.OpenSubKey(sSubKey) == null)
                        {
                            oSubReg = oReg.CreateSubKey(sSubKey);
                        }
                        else
                        {
                            oSubReg = oReg.OpenSubKey(sSubKey, true);
                        }
                        // The value is always stored as REG_DWORD, using the Int32 bit pattern.
                        oSubReg.SetValue(sValueName, oValue, RegistryValueKind.DWord);
                        oSubReg.Close();
                        oReg.Close();
                    }
                }
                else
                {
                    // The cast keeps the bit pattern, so -1 is written as 0xFFFFFFFF.
                    return objWMIRegOps.SetRegistryDWORD(ref m_oRegScope, objWMIRegOps.GetRegHive(oHive), sSubKey, sValueName, (uint)oValue, true);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Deletes registry value
        /// </summary>
        /// <param name="sValueName">Name of the value to be deleted</param>
        /// <param name="sSubKey">Full subkey path containing subkey name, last character is the name of the subkey</param>
        /// <param name="oHive">The .Net registry hive</param>
        /// <param name="sMachineName">Machine name if remote registry operations; an empty string if local operations</param>
        /// <returns>0 on success, -1 on failure</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int DeleteRegValue(string sValueName, string sSubKey, RegistryHive oHive, string sMachineName)
        {
            //Machinename needs to be "" for local operations
            sSubKey = sSubKey.Replace(@"\\","\\");
            sSubKey = sSubKey.Trim(new char[] { '(', ')' });

            if (sMachineName == Environment.MachineName)
            {
                sMachineName = "";
            }
            try
            {
                if (m_oRegScope == null)
                {
                    // if running under wow host on 64bit machines, need to use native calls to make the right calls to the registry
                    if (NeedNativeRegCalls(sMachineName))
                    {
                        return DeleteRegValueNative(sMachineName, sValueName, sSubKey, oHive);
                    }
                    else
                    {
                        RegistryKey oReg = OpenBaseKey(oHive, sMachineName);
                        // A missing key gives null and makes DeleteValue throw. A missing value
                        // also throws from DeleteValue. Both cases return -1 through the catch.
                        RegistryKey oSubReg = oReg.OpenSubKey(sSubKey, true);
                        oSubReg.DeleteValue(sValueName);
                        oSubReg.Close();
                        oReg.Close();
                    }
                }
                else
                {
                    return objWMIRegOps.DeleteRegistryValue(ref m_oRegScope, objWMIRegOps.GetRegHive(oHive), sSubKey, sValueName);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Deletes registry subkeys
        /// </summary>
        /// <param name="sSubKey">Full subkey path containing subkey name, last character is the name of the subkey</param>
        /// <param name="oHive">The .Net registry hive</param>
        /// <param name="sMachineName">Machine name if remote registry operations; an empty string if local operations</param>
        /// <returns>0 on success, -1 on failure</returns>
        public int DeleteRegSubkey(string sSubKey, RegistryHive oHive, string sMachineName)
        {
            //Machinename needs to be "" for local operations
            sSubKey = sSubKey.Replace(@"\\","\\");
            sSubKey = sSubKey.Trim(new char[] { '(', ')' });

            if (sMachineName == Environment.MachineName)
            {
                sMachineName = "";
            }
            try
            {
                // if running under wow host on 64bit machines, need to use native calls to make the right calls to the registry
                if (NeedNativeRegCalls(sMachineName))
                {
                    return DeleteRegSubkeyNative(sMachineName, sSubKey, oHive);
                }
                else
                {
                    RegistryKey oReg = OpenBaseKey(oHive, sMachineName);
                    // DeleteSubKey throws if the key still has child keys, and the catch returns
                    // -1.
                    oReg.DeleteSubKey(sSubKey);
                    oReg.Close();
                }
            }
            catch (Exception Ex)
            {
                Trace.TraceError(Ex.Message);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Checks if a key exixts
        /// </summary>
        /// <param name="szKey">Valid registry key</param>
        /// <param name="oHive">Registry hive (HKEY_LOCAL_MACHINE,HKEY_CURRENT_USER, etc.,</param> 
        /// <param name="szMachine">MachineName, for targeted machine</param>
        /// <returns>True or False</returns>
        public bool IsValidKey(string szKey, RegistryHive oHive, string szMachine)
        {
            szKey = szKey.Replace(@"\\","\\");
            szKey = szKey.Trim(new char[] { '(', ')' });
            // Machinename needs to be "" for local operations;
            if (szMachine == Environment.MachineName)
            {
                szMachine = "";
            }
            try
            {
                if (m_oRegScope == null)
                {
                    // if running under wow host on 64bit machines, need to use native calls to make the right calls to the registry
                    if (NeedNativeRegCalls(szMachine))
                    {
                        // The native check opens the key with read access only.
                        return IsValidKeyNative(szMachine, szKey, oHive);
                    }
                    else
                    {
                        RegistryKey oReg = OpenBaseKey(oHive, szMachine);

                        // Read-only open. A null result means the key is absent or could not be
                        // opened, and both count as false.
                        RegistryKey oSubReg = oReg.OpenSubKey(szKey, false);
                        bool bKeyCheck = false;
                        if (oSubReg != null)
                        {
                            bKeyCheck = true;
                            oSubReg.Close();
                        }
                        oReg.Close();
                        return bKeyCheck;
                    }
                }
                else
                {
                    return objWMIRegOps.IsValidKey(ref m_oRegScope, objWMIRegOps.GetRegHive(oHive), szKey);
                }
            }
             catch (Exception Ex)
            {
                Trace.TraceError(Ex.Message);
            }
            // Exceptions, such as an unreachable remote machine, are reported as false and never
            // thrown.
            return false;
        }

        ///<summary>
        //Check if a value exists
        //<para>szValue - valid reg name</para>
        //<para>szKey - registry key to be targeted</para>
        //<para>oHive - RegistryHive.LocalMachine, RegistryHive.CurrentUser</para>
        //<para>szMachine - remote machine</para>
        //<para>returns True of False</para>
        //</summary>
        public bool IsValidValue(string szValue, string szKey, RegistryHive oHive, string szMachine)
        {
            szKey = szKey.Replace(@"\\","\\");
            szKey = szKey.Trim(new char[] { '(', ')' });
            bool bValueCheck = false;
            // Machinename needs to be "" for local operations;
            if (szMachine == Environment.MachineName)
            {
                szMachine = "";
            }
            try
            {
                if (m_oRegScope == null)
                {
                    // if running under wow host on 64bit machines, need to use native calls to make the right calls to the registry
                    if (NeedNativeRegCalls(szMachine))
                    {
                        return IsValidValueNative(szMachine, szKey, szValue, oHive);
                    }
                    else
                    {
                        RegistryKey oReg = OpenBaseKey(oHive, szMachine);

                        RegistryKey oSubReg = oReg.OpenSubKey(szKey, false);

                        if (oSubReg != null)
                        {
                            // A value that exists reads as non-null, whatever its data kind.
                            if (oSubReg.GetValue(szValue) != null)
                            {
                                bValueCheck = true;
                            }
                            oSubReg.Close();
                        }
                        oReg.Close();
                        return bValueCheck;
                    }
                }
                else
                {
                    return objWMIRegOps.IsValidValue(ref m_oRegScope, objWMIRegOps.GetRegHive(oHive), szKey, szValue);
                }
            }
            catch (Exception Ex)
            {
                Trace.TraceError(Ex.Message);
            }
            return false;
        }

        /// <summary>
        /// function to enumerate all the sub-keys under a given registry key
        /// sz key= zero length string specifies the root key in the registry
        /// </summary>
        /// <param name="szKey">registry key</param>
        /// <param name="oHive">Registry hive, local machine or current user</param>
        /// <param name="szMachine">Machine name, empty string for local machine operations</param>
        /// <param name="subKeylist">Out param for storing a list of all sub keys</param>
        /// <returns>Zero for success , -1 for failure </returns>
        public int EnumSubKeys(ref List<string> subKeylist, string szKey, RegistryHive oHive, string szMachine)
        {
            szKey = szKey.Replace(@"\\","\\");
            szKey = szKey.Trim(new char[] { '(', ')' });
            // Machinename needs to be "" for local operations;
            if (szMachine == Environment.MachineName)
            {
                szMachine = "";
            }
            RegistryKey oReg;
            RegistryKey oSubReg;
            try
            {
                // An empty szKey makes OpenSubKey return the hive root itself, so its direct
                // children are listed.
                oReg = OpenBaseKey(oHive, szMachine);
                oSubReg = oReg.OpenSubKey(szKey);
                if (oSubReg != null)
                {
                    string[] szSubKeys;
                    szSubKeys = oSubReg.GetSubKeyNames();
                    for (int i = 0; i < szSubKeys.Length; i++)
                    {
                        string subkey =szSubKeys[i];
                        subKeylist.Add(subkey);
                    }
                    oSubReg.Close();
                }
                else
                {
                    // A missing key returns -1 and leaves the list untouched.
                    oReg.Close();
                    return -1;
                }
                oReg.Close();
            }
            catch (Exception Ex)
            {
                Trace.TraceError(Ex.Message);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Method to enumerate all values in schema
        /// <para>szKey - valid key tobe enumerated</para>
        /// <para>oHive - RegistryHive.LocalMachine/HKEY_LOCAL_MACHINE</para>
        /// <para>szMachine - MachineName or empty string for targeted machine</para>
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public int EnumValues(ref List<string> valuesList, string szKey, RegistryHive oHive, string szMachine)
        {
            szKey = szKey.Replace(@"\\","\\");
            szKey = szKey.Trim(new char[] { '(', ')' });
           // Machinename needs to be "" for local operations;
            if (szMachine == Environment.MachineName)
            {
                szMachine = "";
            }
            RegistryKey oReg;
            RegistryKey oSubReg;
            try
            {
                if (m_oRegScope == null)
                {
                    oReg = OpenBaseKey(oHive, szMachine);
                    oSubReg = oReg.OpenSubKey(szKey);
                    if (oSubReg != null)
                    {
                        string[] szSubKeyValues;
                        szSubKeyValues = oSubReg.GetValueNames();
                        for (int i = 0; i < szSubKeyValues.Length; i++)
                        {
                            string value = szSubKeyValues[i];
                            // Appends to the caller's list without clearing it. The default
                            // (unnamed) value appears as an empty string when present.
                            valuesList.Add(value);
                        }
                        oSubReg.Close();
                    }
                    else
                    {
                        oReg.Close();
                        return -1;
                    }
                    oReg.Close();
                }
                else
                {
                    objWMIRegOps.WowNodeFlag = m_WowNodeFlag;
                    // The WMI helper fills the same list and decides the return code.
                    return objWMIRegOps.EnumValues(ref m_oRegScope, objWMIRegOps.GetRegHive(oHive), szKey, ref valuesList);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Method to connect to the Registry of a remote machine specified by IP address
        /// </summary>
        /// <param name="szMachine">Name of the targeted Machine or empty string for local machine</param>
        /// <param name="HKEY">HKEY of the registry Hive, use local machine or current user hives only</param>
        /// <param name="pRegHandle">registry pointer for the targeted machine</param>
        /// <returns></returns>
        protected bool ConnectToRemoteReg(string szMachine, UIntPtr HKEY, out IntPtr pRegHandle)
        {
            // True only when RegConnectRegistry returns ERROR_SUCCESS (0). On success the caller
            // owns pRegHandle and must release it with RegCloseKey.
            return (RegConnectRegistry(szMachine, HKEY, out pRegHandle) == 0);
        }

        /// <summary>
        /// function to check if a sub-key under a given registry key
        /// </summary>
        /// <param name="szServer">name of the remote server, or machine server name</param>
        /// <param name="szSubKey">registry key with sub-key at the end</param>
        /// <param name="oHive">registry hive used for opening, preferred are HKEY_LOCAL_MACHINE and  HKEY_CURRENT_USER</param>
        /// <returns>True if key is accessible/found , false for eny failure </returns>
        protected bool IsValidKeyNative(string szServer, string szSubKey, RegistryHive oHive)
        {
            IntPtr pRemReg = new IntPtr(0);

            // first connect to the remote server hive
            int lRet = RegConnectRegistry(szServer, GetRegHive(oHive), out pRemReg);
            if (lRet == 0)
            {
                IntPtr pTgtKey = new IntPtr(0);
                // open the key requested
                lRet = RegOpenKeyEx(pRemReg, szSubKey, 0, WowNodeFlag | KEY_READ, out pTgtKey);

                // if successful, release the handles and return true!
                if (lRet == 0)
                {
                    RegCloseKeyNative(pTgtKey);
                    RegCloseKeyNative(pRemReg);
                    return true;
                }
                else
                {
                    // release the remote server key handle
                    RegCloseKeyNative(pRemReg);
                }
            }
            return false;
        }

        /// <summary>
        /// Reports true when the named value can be read into a string buffer. The key is opened
        /// with full access, so a key that is only readable reports false.
        /// </summary>
        protected bool IsValidValueNative(string szMachine, string szKey, string szValue, RegistryHive oHive)
        {
            IntPtr pRegHandle = new IntPtr(0);
            if (RegConnectRegistry(szMachine, GetRegHive(oHive), out pRegHandle) == 0)
            {
                IntPtr pRegKey = new IntPtr(0);
                if (RegOpenKeyEx(pRegHandle, szKey, 0, KEY_ALL_ACCESS | WowNodeFlag, out pRegKey) == 0)
                {
                    UInt32 valueType = 0;
                    // The size is given in bytes, while the StringBuilder capacity is 1024
                    // characters. The API therefore writes at most 1024 bytes, which is 512 UTF-16
                    // code units including the terminator.
                    UInt32 bufferSize = 1024;
                    System.Text.StringBuilder oBuffer = new System.Text.StringBuilder(1024);
                    // Any non-zero status counts as not found, including a value too large for the
                    // buffer.
                    if (RegQueryValueExString(pRegKey, szValue, 0, out valueType, oBuffer, ref bufferSize) == 0)
                    {
                        RegCloseKeyNative(pRegKey);
                        RegCloseKeyNative(pRegHandle);
                        return true;
                    }
                    RegCloseKeyNative(pRegKey);
                }
                RegCloseKeyNative(pRegHandle);
            }
            return false;
        }

        /// <summary>
        /// Reads a string through the native API in the view set by WowNodeFlag. Returns 0 on
        /// success and -1 on any failure, leaving szRead unchanged on failure.
        /// </summary>
        protected int ReadNativeValueReg(ref string szRead, string szValueName, string sSubKey, RegistryHive oHive, string sMachineName)
        {
            IntPtr pRegHandle = new IntPtr(0);
            if (RegConnectRegistry(sMachineName, GetRegHive(oHive), out pRegHandle) == 0)
            {
                IntPtr pRegKey = new IntPtr(0);
                if (RegOpenKeyEx(pRegHandle, sSubKey, 0, KEY_ALL_ACCESS | WowNodeFlag, out pRegKey) == 0)
                {
                    UInt32 valueType = 0;
                    UInt32 bufferSize = 1024;
                    System.Text.StringBuilder oBuffer = new System.Text.StringBuilder(1024);
                    if (RegQueryValueExString(pRegKey, szValueName, 0, out valueType, oBuffer, ref bufferSize) == 0)
                    {
                        // Accepts REG_SZ (1) and REG_EXPAND_SZ (2) only. Expandable strings are
                        // returned unexpanded.
                        if ((valueType == 1) || (valueType == 2))
                        {
                            RegCloseKeyNative(pRegKey);
                            RegCloseKeyNative(pRegHandle);
                            szRead = oBuffer.ToString();
                            return 0;
                        }
                    }
                    RegCloseKeyNative(pRegKey);
                }
                RegCloseKeyNative(pRegHandle);
            }
            return -1;
        }

        /// <summary>
        /// Reads a DWORD in the view set by WowNodeFlag. nRead may already be overwritten when the
        /// type check fails and -1 is returned.
        /// </summary>
        protected int ReadNativeValueReg(ref Int32 nRead, string szValueName, string sSubKey, RegistryHive oHive, string sMachineName)
        {
            IntPtr pRegHandle = new IntPtr(0);
            if (RegConnectRegistry(sMachineName, GetRegHive(oHive), out pRegHandle) == 0)
            {
                IntPtr pRegKey = new IntPtr(0);
                if (RegOpenKeyEx(pRegHandle, sSubKey, 0, KEY_ALL_ACCESS | WowNodeFlag, out pRegKey) == 0)
                {
                    UInt32 valueType = 0;
                    // A DWORD occupies exactly 4 bytes. A larger value gives a non-zero status and
                    // -1.
                    UInt32 bufferSize = (UInt32)(4);
                    int nRet = RegQueryValueExInt(pRegKey, szValueName, 0, ref valueType, ref nRead, ref bufferSize);
                    RegCloseKeyNative(pRegKey);
                    // Only REG_DWORD (4) is accepted as a match.
                    if ((nRet == 0) && (valueType == 4))
                    {
                        RegCloseKeyNative(pRegHandle);
                        return 0;
                    }
                }
                RegCloseKeyNative(pRegHandle);
            }
            return -1;
        }

        /// <summary>
        /// Reads into the caller's existing array, so bRead must already be allocated. Its length
        /// is passed as the buffer size.
        /// </summary>
        protected int ReadNativeValueReg(ref Byte[] bRead, string szValueName, string sSubKey, RegistryHive oHive, string sMachineName)
        {
            IntPtr pRegHandle = new IntPtr(0);
            if (RegConnectRegistry(sMachineName, GetRegHive(oHive), out pRegHandle) == 0)
            {
                IntPtr pRegKey = new IntPtr(0);
                if (RegOpenKeyEx(pRegHandle, sSubKey, 0, KEY_ALL_ACCESS | WowNodeFlag, out pRegKey) == 0)
                {
                    UInt32 valueType = 0;
                    UInt32 bufferSize = (UInt32)(bRead.Length);

                    int nRet = RegQueryValueExBinary(pRegKey, szValueName, 0, ref valueType, bRead, ref bufferSize);
                    RegCloseKeyNative(pRegKey);
                    // Success here requires the stored type to be REG_BINARY (3).
                    if ((nRet == 0) && (valueType == 3))
                    {
                        RegCloseKeyNative(pRegHandle);
                        return 0;
                    }
                }
                RegCloseKeyNative(pRegHandle);
            }
            return -1;
        }

        /// <summary>
        /// Writes REG_SZ in the view set by WowNodeFlag. The key must already exist, because
        /// RegOpenKeyEx does not create it.
        /// </summary>
        protected int WriteRegValueNative(string sMachineName, string oValue, string sValueName, string sSubKey, RegistryHive oHive)
        {
            IntPtr pRegHandle = new IntPtr(0);
            if (RegConnectRegistry(sMachineName, GetRegHive(oHive), out pRegHandle) == 0)
            {
                IntPtr pRegKey = new IntPtr(0);
                if (RegOpenKeyEx(pRegHandle, sSubKey, 0, KEY_ALL_ACCESS | WowNodeFlag, out pRegKey) == 0)
                {
                    // The size is in bytes and includes the UTF-16 terminator. For "abc", (3 + 1)
                    // * 2 = 8.
                    int nSize = (oValue.Length + 1) * 2;
                    if (RegSetValueEx(pRegKey, sValueName, 0, RegistryValueKind.String, oValue, nSize) == 0)
                    {
                        RegCloseKeyNative(pRegKey);
                        RegCloseKeyNative(pRegHandle);
                        return 0;
                    }
                    RegCloseKeyNative(pRegKey);
                }
                RegCloseKeyNative(pRegHandle);
            }
            return -1;
        }
   
        /// <summary>
        /// Writes REG_DWORD in the view set by WowNodeFlag. The key must already exist.
        /// </summary>
        protected int WriteRegValueNative(string sMachineName, Int32 oValue, string sValueName, string sSubKey, RegistryHive oHive)
        {
            IntPtr pRegHandle = new IntPtr(0);
            if (RegConnectRegistry(sMachineName, GetRegHive(oHive), out pRegHandle) == 0)
            {
                IntPtr pRegKey = new IntPtr(0);
                if (RegOpenKeyEx(pRegHandle, sSubKey, 0, KEY_ALL_ACCESS | WowNodeFlag, out pRegKey) == 0)
                {
                    // Four bytes, the size of one DWORD, passed by reference.
                    int nSize = 4;
                    int nRet = RegSetValueEx(pRegKey, sValueName, 0, RegistryValueKind.DWord, ref oValue, nSize);
                    RegCloseKeyNative(pRegKey);
                    if (nRet == 0)
                    {
                        RegCloseKeyNative(pRegHandle);
                        return 0;
                    }
                }
                RegCloseKeyNative(pRegHandle);
            }
            return -1;
        }

        /// <summary>
        /// Removes one value in the view set by WowNodeFlag. Returns -1 if the key or the value is
        /// missing.
        /// </summary>
        protected int DeleteRegValueNative(string sMachineName, string sValueName, string sSubKey, RegistryHive oHive)
        {
            IntPtr pRegHandle = new IntPtr(0);
            if (RegConnectRegistry(sMachineName, GetRegHive(oHive), out pRegHandle) == 0)
            {
                IntPtr pRegKey = new IntPtr(0);
                if (RegOpenKeyEx(pRegHandle, sSubKey, 0, KEY_ALL_ACCESS | WowNodeFlag, out pRegKey) == 0)
                {
                    int nRet = RegDeleteValue(pRegKey, sValueName);
                    RegCloseKeyNative(pRegKey);

                    if (nRet == 0)
                    {
                        RegCloseKeyNative(pRegHandle);
                        return 0;
                    }
                }
                RegCloseKeyNative(pRegHandle);
            }
            return -1;
        }

        /// <summary>
        /// Deletes the last path segment as a key under its parent, in the view set by WowNodeFlag.
        /// The target key must have no subkeys of its own.
        /// </summary>
        protected int DeleteRegSubkeyNative(string sMachineName, string sSubKey, RegistryHive oHive)
        {
            // "Software\A\B" splits into parent "Software\A" and key "B". A path with no backslash
            // makes Substring throw here, and DeleteRegSubkey's catch then returns -1.
            string sParentKey = sSubKey.Substring(0, sSubKey.LastIndexOf('\\'));
            string sDeleteKey = sSubKey.Substring(sSubKey.LastIndexOf('\\') + 1);

            IntPtr pRegHandle = new IntPtr(0);
            if (RegConnectRegistry(sMachineName, GetRegHive(oHive), out pRegHandle) == 0)
            {
                IntPtr pRegKey = new IntPtr(0);
                if (RegOpenKeyEx(pRegHandle, sParentKey, 0, KEY_ALL_ACCESS | WowNodeFlag, out pRegKey) == 0)
                {
                    // The view flag is passed as the options argument, so the key is deleted from
                    // the same view its parent was opened in.
                    int nRet = RegDeleteKeyEx(pRegKey, sDeleteKey, WowNodeFlag, 0);
                    RegCloseKeyNative(pRegKey);

                    if (nRet == 0)
                    {
                        RegCloseKeyNative(pRegHandle);
                        return 0;
                    }
                }
                RegCloseKeyNative(pRegHandle);
            }
            return -1;
        }
        
        /// <summary>
        /// Returns an UIntPtr to the registry, to be used for native api calls that require root key parameter
        /// </summary>
        /// <param name="oHive">registry hive</param>
        /// <returns>pointer to the hive, HKEY_LOCAL_MACHINE for any other hive</returns>
        protected UIntPtr GetRegHive(RegistryHive oHive)
        {
            switch (oHive)
            {
                case RegistryHive.ClassesRoot:
                    return HKEY_CLASSES_ROOT;
                case RegistryHive.CurrentUser:
                    return HKEY_CURRENT_USER;
                case RegistryHive.LocalMachine:
                    return HKEY_LOCAL_MACHINE;
                default:
                    return HKEY_LOCAL_MACHINE;
            }
        }

        /// <summary>
        /// The local machine ("") opens its own base key; Mono has no remote registry.
        /// </summary>
        private static RegistryKey OpenBaseKey(RegistryHive oHive, string sMachineName)
        {
            if (String.IsNullOrEmpty(sMachineName))
                return RegistryKey.OpenBaseKey(oHive, RegistryView.Default);
            return RegistryKey.OpenRemoteBaseKey(oHive, sMachineName);
        }

        /// <summary>
        /// if we are running omn 64bit machines using the WOW emulator (i.e. client is 32bit & server is 64bit) 
        /// any regstiry calls that write to the 32bit part of the 64bit registryu need to use the native calls 
        /// so they can be redirected down to the right path. use this to determine whether we need to use native calls
        /// for directing  them to the 32bit section of the HKLM\software registry againdt
        /// </summary>
        /// <param name="szMachine">target server</param>
        /// <returns>true if we are running on a 64 bit machine with Wow bridge, else false - if we are using .net calls</returns>
        protected bool NeedNativeRegCalls(string szMachine)
        {
            // The CPU type is detected fresh on every call. If detection fails, the native path is
            // never chosen.
            CSysInfoOps objOps = new CSysInfoOps();
            UInt16 CPUType = 0;
            if (objOps.DetectCPUType(ref CPUType))
            {
                // In this branch the native path is used only for a non-empty (remote) machine
                // name on OS major version 5 or later.
                if (CPUType == KEY_CREATE_LINK)
                {
                    if (!String.IsNullOrEmpty(szMachine))
                    {
                        if (Environment.OSVersion.Version.Major >= 5)
                        {
                            return true;
                        }
                    }
                }
                else if (CPUType == 64)
                {
                    // wow flag set (xyz\64bit, xyz\32nit) so we should use it to determine if we are right registry section &use the calls that make sense
                    if (WowNodeFlag ==KEY_WOW64_32KEY)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
