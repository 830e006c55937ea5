namespace MIBELIX.MessageObjectProcessor
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security.AccessControl;

    /// <summary>
    /// This class holds all the generic registry apis. All the common apis that
    /// each component uses to manipulate registry, will be included in this class.
    /// </summary>
    public class RegistryHelper
    {
        /// <summary>
        /// Access flag that opens the 64 bit view of the registry.
        /// </summary>
        private const int KeyWow64_64Key = 0x0100;

        #region Import - OpenKey, CloseKey.
        /// <summary>
        /// This function retrieves information about the specified registry subkey. 
        /// A subkey is an element in a registry key's list of subkeys. The function retrieves 
        /// most of this information, but not the name of the subkey or the name of any of the 
        /// values associated with the subkey. That information is returned by the RegEnumKeyEx 
        /// and RegEnumValue functions, respectively.
        /// </summary>
        /// <param name="hKey">[in] Handle to an open registry key. The access rights granted to 
        /// this registry key determine the level of access to the subkeys and values for which this function 
        /// collects information about. These rights are specified when the key is opened. 
        /// The key must have been opened with the KEY_QUERY_VALUE access right.</param>
        /// <param name="lpSubKey">[in] Pointer to a null-terminated string containing the name of 
        /// the registry subkey. This is an optional parameter. The key must have been opened with the 
        /// KEY_QUERY_VALUE access right. For more information, see Access Rights and Access Masks.</param>
        /// <param name="ulOptions">Reserved; must be zero.</param>
        /// <param name="samDesired">Specifies an access mask that describes the desired security access for a key. </param>
        /// <param name="phkResult">Pointer to the handle to the specified key. This is an output parameter.
        /// If the function fails, the value of the hkResult parameter is undefined. 
        /// The handle returned by phkResult should be closed when it is no longer needed 
        /// by calling the RegCloseKey function.</param>
        /// <returns>If the function succeeds, the return value is ERROR_SUCCESS.
        /// If the function fails, the return value is a nonzero error code defined 
        /// in Winerror.h. You can use the FormatMessage function with the 
        /// FORMAT_MESSAGE_FROM_SYSTEM flag to get a generic description of the error.</returns>
        [DllImport("Advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint RegOpenKeyEx(UIntPtr hKey,
                                                String lpSubKey,
                                                uint ulOptions,
                                                int samDesired,
                                                out IntPtr phkResult);

        /// <summary>
        /// The RegCloseKey function closes a handle to the specified registry key.
        /// </summary>
        /// <param name="hKey">Handle to the registry key to be closed. 
        /// This handle is obtained by calling either the RegCreateKeyEx or 
        /// the RegOpenKeyEx function. </param>
        /// <returns>If the function succeeds, the return value is ERROR_SUCCESS.
        /// If the function fails, the return value is a nonzero error code defined in Winerror.h. 
        /// You can use the FormatMessage function with the FORMAT_MESSAGE_FROM_SYSTEM flag to 
        /// get a generic description of the error.</returns>
        [DllImport("Advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint RegCloseKey(IntPtr hKey);
        #endregion Import - OpenKey, CloseKey.

        #region Public Methods
        /// <summary>
        /// Check if a given WOW64 key is available in the registry.
        /// This method handles both, WOW64 32 bit and WOW64 64 bit keys
        /// </summary>
        /// <param name="rootKey">Exlorer's root key.</param>
        /// <param name="keyPath">Full path to the key under the root key.</param>
        /// <returns>True, if key exists.</returns>
        public static bool IsWOW64KeyExist(UIntPtr rootKey, string keyPath)
        {
            // Asks for the 64-bit registry view even when the calling process is 32-bit.
            IntPtr subKey = IntPtr.Zero;
            uint ret = RegistryHelper.RegOpenKeyEx(rootKey, keyPath, 0, (int)RegistryRights.ReadKey | KeyWow64_64Key, out subKey);

            // Closes the handle whenever one came back, before the result is checked, so no handle
            // is leaked.
            if (subKey != IntPtr.Zero)
            {
                RegistryHelper.RegCloseKey(subKey);
                subKey = IntPtr.Zero;
            }

            // Only a zero (success) code counts as the key existing. Any error, including denied
            // access, gives false.
            if (ret == 0)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
