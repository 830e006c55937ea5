/*
 * Holds the shared SqlConnection and small helpers around it: opening and closing that connection
 * with logging, masking passwords in connection strings before printing, and building SQL text
 * that reads a database's data and log file rows from sysfiles. SPSInfo inherits it and assigns
 * _sqlConn before calling Connect.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace SPS_DBUtility
{
    public class SpsDBReader
    {
        /////////////////////////////////////////////////////////////
        // SpsDBReader::Connect()
        //
        /////////////////////////////////////////////////////////////
        [XmlIgnore()]
        public SqlConnection _sqlConn;
  
        /// <summary>
        /// Opens only a Closed or Broken connection and leaves other states alone; it returns true
        /// on every path, so an open failure shows up as an exception.
        /// </summary>
        public bool Connect()
        {
            switch (_sqlConn.State)
            {
                case ConnectionState.Closed:
                case ConnectionState.Broken:
                    Console.WriteLine("        *** Open SQL Connection - \"{0}\"", HidePassword(_sqlConn.ConnectionString));
                    _sqlConn.Open();
                    break;
            }
            return true;
        }

        /////////////////////////////////////////////////////////////
        // SpsDBReader::Disconnect()
        //
        /////////////////////////////////////////////////////////////
        public void Disconnect()
        {
            // The early return makes a repeated call, or one on a connection never opened, do
            // nothing.
            if (_sqlConn.State == ConnectionState.Closed)
            { return; }

            _sqlConn.Close();

            Console.WriteLine("        *** Close SQL Connection - \"{0}\"", _sqlConn.ConnectionString);
        }

        /////////////////////////////////////////////////////////////
        // SpsDBReader::HidePassword()
        //
        /////////////////////////////////////////////////////////////
        public static string HidePassword(string connectionString)
        {
            if (String.IsNullOrEmpty(connectionString))
            { return connectionString; }

            // Masks everything up to the next semicolon after a Password or Pwd key and keeps the
            // key's letter case, e.g. "pwd = x;A=1" becomes "pwd=*****;A=1".
            return Regex.Replace(connectionString, @"(Password|Pwd)\s*=[^;]*", "$1=*****", RegexOptions.IgnoreCase);
        }

        /////////////////////////////////////////////////////////////
        // SpsDBReader::GetConnectionString()
        //
        /////////////////////////////////////////////////////////////
        public static string GetConnectionString(string df)
        {
            return (@"Server=.\SQLExpress;AttachDbFilename=" + df + ";Trusted_Connection=Yes;");
        }

        /////////////////////////////////////////////////////////////
        // SpsDBReader::LDFSQLCommand()
        //
        /////////////////////////////////////////////////////////////
        public static string LDFSQLCommand(string databaseName)
        {
            // Single quotes are doubled so the name stays inside the literal, null becomes an
            // empty name, and the log row is matched by the logical name plus "_log".
            return ("select * from sysfiles where name = '" + (databaseName ?? String.Empty).Replace("'", "''") + "_log'");
        }

        /////////////////////////////////////////////////////////////
        // SpsDBReader::MDFSQLCommand()
        //
        /////////////////////////////////////////////////////////////
        public static string MDFSQLCommand(string databaseName)
        {
            return ("select * from sysfiles where name = '" + (databaseName ?? String.Empty).Replace("'", "''") + "'");
        }

    }
}
