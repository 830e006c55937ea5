/*
 * Console entry point that parses the command line with Arguments and runs one of two actions.
 * With -getconfig it calls SPSInfo.GetSPSInfo, passing the -dsn value or an empty string, and
 * prints any exception. With -testconnection it opens and closes a connection built from the given
 * string; anything else prints the usage line.
 */
using System;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Data.SqlClient;

using CommandLine.Utility;
using SPS_DBUtility;

namespace Spstest
{
    class Program
    {

        static void Main(string[] args)
        {
                Arguments commandLineArgs = new Arguments(args);

                // Arguments stores a bare flag as "true", and StringDictionary keys ignore case,
                // so -getconfig and /GetConfig both select this branch.
                if (commandLineArgs["getconfig"] != null)
                {
                    try
                    {
                        SPSInfo coWorkBook = new SPSInfo();
                        string dsn = string.Empty;

                        //==========================================================
                        //start to transform the Command Line parameters to find DSN
                        //==========================================================
                        if (commandLineArgs["dsn"] != null)
                        {
                            dsn = commandLineArgs["dsn"];
                            Console.WriteLine("\n DSN from command line : \"" + dsn + "\"");
                        }
                        //========================================================
                        //end to transform the Command Line parameters to find DSN
                        //========================================================
                        coWorkBook.GetSPSInfo(dsn);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("\n!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                        Console.WriteLine("SPSInfo.GetSPSInfo ... ");
                        Console.WriteLine(ex);
                    }

                    return;
                }
                else if(commandLineArgs["testconnection"] != null)
                {
                    // The value may follow after a space or a colon:
                    // "-testconnection:Server=S;Database=D" is split only at its first colon,
                    // keeping the rest, '=' signs included, as the value.
                    String connectionString = commandLineArgs["testconnection"];
                    SqlConnection _sqlConn = new SqlConnection(connectionString); 
                    // This copy exists only for printing: the password is masked there while
                    // _sqlConn keeps the real one.
                    SqlConnectionStringBuilder shownConnection = new SqlConnectionStringBuilder(_sqlConn.ConnectionString);
                    if (!String.IsNullOrEmpty(shownConnection.Password))
                    {
                        shownConnection.Password = "*****";
                    }
                    Console.WriteLine("Connection string: " + shownConnection.ConnectionString);
                    // A failure to open throws and is not caught here, so it ends the program with
                    // the exception rather than a message.
                    _sqlConn.Open();
                    _sqlConn.Close();
                    return;
                }

                Console.WriteLine("Usage:  spsprebkup -getconfig");
        }
    }
}
