/*
 * Reads a registry key's DSN value, logs it with passwords masked, and returns it, or String.Empty
 * if the key is missing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using Microsoft.Win32;


namespace SPS_DBUtility
{
    public class SPSDBConnectionInfo
    {
        public static string GetDSNInfoFromRegistry(string dsnRegistryHivePath)
        {
            object dsn;
            // GetValue gives null for a missing key but the "" default for a missing DSN value;
            // callers treat both as failure through String.IsNullOrEmpty.
            dsn = Microsoft.Win32.Registry.GetValue(dsnRegistryHivePath, "DSN", "");
            if (dsn != null)
            {
                Console.WriteLine("SPSDBConInfo::GetDsn(\"" + dsnRegistryHivePath + "\" - ");
                Console.WriteLine("                \"" + SpsDBReader.HidePassword(dsn.ToString()) + "\")");
            }
            else
            {
                Console.WriteLine("SPSDBConInfo::GetDsn(\"" + dsnRegistryHivePath + "\" failed ");
                return (String.Empty);
            }
            return (dsn.ToString());
        }
    }
}
