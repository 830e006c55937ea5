/*
 * Parses lines from three kinds of debug log into seven fields and then judges the parsed rows for
 * known network failures. NetworkConnectionLogParser declares the columns, and ParseLine routes
 * each line by log folder name to one of three parsers. All three parsers follow one layout:
 * leading space-separated tokens, then the text after the first "<n>" marker, which is split on
 * "::" and ":". BpbkarLC, BpbrmLC and BptmLC each take the resulting DataTable, filter it by
 * Module, and set ResultCode and ResultText to no data, error or OK. Their no-data text names
 * whichever of MasterServer or MediaServer reports Installed, checking MasterServer first.
 */
using System;
using Gardetec.Diag.Framework;
using Gardetec.Diag.Os;

namespace Gardetec.Diag.Products
{
    internal class NetworkConnectionLogParser : SdLogParser
    {
        /// <summary>
        /// Must match the number of AddField calls in each constructor. Every parser returns an
        /// array of this length, and slots it does not fill stay null.
        /// </summary>
        private const int FieldCount = 7;
        /// <summary>
        /// Starts empty, so a parser built with the one-argument constructor matches no case in
        /// ParseLine.
        /// </summary>
        private string LogFolderName = string.Empty;
        public NetworkConnectionLogParser(string logfile)
        {
            LogFileName = logfile;
            AddField(new SdLogField(typeof(TimeSpan), "TimeStamp"));
            AddField(new SdLogField(typeof(string), "AMPMStamp"));
            AddField(new SdLogField(typeof(string), "EventID"));
            AddField(new SdLogField(typeof(string), "Severity"));
            AddField(new SdLogField(typeof(string), "Module"));
            AddField(new SdLogField(typeof(string), "Category"));
            AddField(new SdLogField(typeof(string), "Value"));
        }

        /// <summary>
        /// Same seven columns in the same order as the other constructor; that order is the index
        /// each parser writes into.
        /// </summary>
        public NetworkConnectionLogParser(string logfile, string logFolder)
        {
            LogFileName = logfile;
            AddField(new SdLogField(typeof(TimeSpan), "TimeStamp"));
            AddField(new SdLogField(typeof(string), "AMPMStamp"));
            AddField(new SdLogField(typeof(string), "EventID"));
            AddField(new SdLogField(typeof(string), "Severity"));
            AddField(new SdLogField(typeof(string), "Module"));
            AddField(new SdLogField(typeof(string), "Category"));
            AddField(new SdLogField(typeof(string), "Value"));
            LogFolderName = logFolder;
        }

        public override string[] ParseLine(string line)
        {
            string[] retArr = new string[FieldCount];
            // Folder names are matched case-insensitively. An unknown or empty name returns the
            // array of seven nulls created above.
            switch (LogFolderName.ToLower())
            {
                case "bpbkar":
                    retArr = ParseBpbkarLine(line);
                    break;
                case "bpbrm":
                    retArr = ParseBpbrmline(line);
                    break;
                case "bptm":
                    retArr = ParseBptmline(line);
                    break;
            }
            return retArr;
        }


        private string[] ParseBpbkarLine(string line)
        {
            string[] retArr = new string[FieldCount];
            try
            {
                // Empty entries are dropped, so a run of spaces counts as one separator.
                string[] strArr1 = line.Split(new char[]
                {
                    ' '
                }, StringSplitOptions.RemoveEmptyEntries);
                TimeSpan Ts;
                // A first token that is not a time means the line is not a log entry, and the
                // all-null array is returned.
                if (!TimeSpan.TryParse(strArr1[0].ToString(), out Ts))
                {
                    return retArr;
                }
                // Token 1 is the AM/PM marker with its colons removed, so "PM:" becomes "PM".
                string AmPmstr = strArr1[1].ToString().Replace(":", string.Empty);
                string EventID = strArr1[2].ToString();
                string Severity = strArr1[3].ToString();
                // The separators "<0>" through "<100>" let the line be cut at whichever level
                // marker it carries.
                string[] searchAray = new string[101];
                for (int i = 0; i <= 100; i++)
                {
                    searchAray[i] = "<" + i + ">";
                }
                // Index 1 is the text after the first marker, which is then split on "::". A line
                // without a marker throws here, and because no field has been set yet, the catch
                // returns all nulls. For example, " TransporterRemote::write:
                // SocketWriteException" gives the segments " TransporterRemote" and "write:
                // SocketWriteException".
                string[] strArr = (line.Split(searchAray, StringSplitOptions.RemoveEmptyEntries)[1].ToString().Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries));


                // Only a "PM" token moves the time forward. For example 03:15:00 PM becomes
                // 15:15:00, while 12:30:00 PM stays 12:30:00.
                if (AmPmstr.ToUpper().Contains("PM") && Ts.Hours < 12)
                {
                    Ts = Ts.Add(new TimeSpan(12, 00, 00));
                }
                retArr[0] = Ts.ToString();
                retArr[1] = AmPmstr;
                retArr[2] = EventID;
                retArr[3] = Severity;


                // One segment: splitting on ':' gives Module and Value, and Category stays null.
                // Only the first two ':' parts are kept, so text after a second colon is dropped.
                if (strArr.Length == 1)
                {
                    var IntStr = strArr[0].Trim().Split(new char[] { ':' });
                    if (IntStr.Length > 0)
                    {
                        retArr[4] = IntStr[0].ToString().Trim();
                    }
                    if (IntStr.Length > 1)
                    {
                        retArr[6] = IntStr[1].ToString().Trim();
                    }
                }
                // Two or more segments: segment 0 is Module, and segment 1 split on ':' gives
                // Category and Value. The example above yields TransporterRemote, write and
                // SocketWriteException; any segments after the second are ignored.
                if (strArr.Length > 1)
                {
                    retArr[4] = strArr[0].ToString().Trim();
                    var IntStr = strArr[1].Trim().Split(new char[] { ':' });
                    if (IntStr.Length > 0)
                    {
                        retArr[5] = IntStr[0].Trim();
                    }
                    if (IntStr.Length > 1)
                    {
                        retArr[6] = IntStr[1].Trim();
                    }
                }





            }
            catch
            {
            }

            return retArr;

        }


        /// <summary>
        /// This layout has no AM/PM token: token 1 is the event id and token 2 the severity.
        /// </summary>
        private string[] ParseBpbrmline(string line)
        {
            string[] retArr = new string[FieldCount];
            try
            {
                string[] strArr1 = line.Split(new char[]
                {
                    ' '
                }, StringSplitOptions.RemoveEmptyEntries);
                TimeSpan Ts;
                if (!TimeSpan.TryParse(strArr1[0].ToString(), out Ts))
                {
                    return retArr;
                }
                string EventID = strArr1[1].ToString().Replace(":", string.Empty);
                string Severity = strArr1[2].ToString();
                string[] searchAray = new string[101];
                for (int i = 0; i <= 100; i++)
                {
                    searchAray[i] = "<" + i + ">";
                }
                string[] strArr = (line.Split(searchAray, StringSplitOptions.RemoveEmptyEntries)[1].ToString().Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries));
                // The time is stored as parsed, with no PM adjustment, and AMPMStamp is set to an
                // empty string.
                retArr[0] = Ts.ToString();
                retArr[1] = string.Empty;
                retArr[2] = EventID;
                retArr[3] = Severity;


                // Unlike bpbkar, a single segment is split into up to three ':' parts, filling
                // Module, Category and Value.
                if (strArr.Length == 1)
                {
                    var IntStr = strArr[0].Trim().Split(new char[] { ':' });
                    if (IntStr.Length > 0)
                    {
                        retArr[4] = IntStr[0].ToString().Trim();
                    }
                    if (IntStr.Length > 1)
                    {
                        retArr[5] = IntStr[1].ToString().Trim();
                    }

                    if (IntStr.Length > 2)
                    {
                        retArr[6] = IntStr[2].ToString().Trim();
                    }

                }
                if (strArr.Length > 1)
                {
                    retArr[4] = strArr[0].ToString().Trim();
                    var IntStr = strArr[1].Trim().Split(new char[] { ':' });
                    if (IntStr.Length > 0)
                    {
                        retArr[5] = IntStr[0].Trim();
                    }
                    if (IntStr.Length > 1)
                    {
                        retArr[6] = IntStr[1].Trim();
                    }
                }


            }
            catch
            {
            }

            return retArr;

        }

        /// <summary>
        /// Uses the same token layout as the bpbrm parser: no AM/PM token and an empty AMPMStamp.
        /// </summary>
        private string[] ParseBptmline(string line)
        {
            string[] retArr = new string[FieldCount];
            try
            {
                string[] strArr1 = line.Split(new char[]
                {
                    ' '
                }, StringSplitOptions.RemoveEmptyEntries);
                TimeSpan Ts;
                if (!TimeSpan.TryParse(strArr1[0].ToString(), out Ts))
                {
                    return retArr;
                }
                string EventID = strArr1[1].ToString().Replace(":", string.Empty);
                string Severity = strArr1[2].ToString();
                string[] searchAray = new string[101];
                for (int i = 0; i <= 100; i++)
                {
                    searchAray[i] = "<" + i + ">";
                }
                string[] strArr = (line.Split(searchAray, StringSplitOptions.RemoveEmptyEntries)[1].ToString().Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries));
                retArr[0] = Ts.ToString();
                retArr[1] = string.Empty;
                retArr[2] = EventID;
                retArr[3] = Severity;


                if (strArr.Length == 1)
                {
                    var IntStr = strArr[0].Trim().Split(new char[] { ':' });
                    if (IntStr.Length > 0)
                    {
                        retArr[4] = IntStr[0].ToString().Trim();
                    }
                    // A single segment sets Category to an empty string instead of leaving it
                    // null, and its second ':' part becomes Value.
                    retArr[5] = string.Empty;
                    if (IntStr.Length > 1)
                    {
                        retArr[6] = IntStr[1].ToString().Trim();
                    }
                }
                if (strArr.Length > 1)
                {
                    retArr[4] = strArr[0].ToString().Trim();
                    var IntStr = strArr[1].Trim().Split(new char[] { ':' });
                    if (IntStr.Length > 0)
                    {
                        retArr[5] = IntStr[0].Trim();
                    }
                    if (IntStr.Length > 1)
                    {
                        retArr[6] = IntStr[1].Trim();
                    }
                }

            }
            catch
            {
            }

            return retArr;

        }
    }

    /// <summary>
    /// Judges bpbkar rows for a socket write exception logged by the TransporterRemote module.
    /// </summary>
    internal class BpbkarLC : SdLogCondition
    {
        public override void Execute(System.Data.DataTable dt)
        {
            var value = string.Empty;
            string Query = "Module = 'TransporterRemote'";
            var drs = dt.Select(Query);
            // An empty table means nothing was parsed. The text names MasterServer.ProductName if
            // that product is installed, otherwise MediaServer.ProductName if that one is, and
            // stays unset if neither is.
            if (dt.Rows.Count == 0)
            {
                ResultCode = (int)Helper.WrResultCode.Wr_NODATA;
                if (MasterServer.IsMasterServerBasicInstalled == Help.Database.ProductStatus.Installed)
                {
                    ResultText = LtString.Format("NetworkWriteNoData_LT", MasterServer.ProductName);
                }
                else if (MediaServer.IsMediaServerBasicInstalled == Help.Database.ProductStatus.Installed)
                {
                    ResultText = LtString.Format("NetworkWriteNoData_LT", MediaServer.ProductName);
                }
            }
            else if (drs.Length > 0)
            {
                // Only the first matching row is examined, and its Value is cast directly to
                // string.
                if (((string)drs[0]["Value"]).Contains("SocketWriteException"))
                {
                    ResultCode = (int)Helper.WrResultCode.Wr_ERROR;
                    ResultText = "NetworkWriteFailed_LT";
                }
            }
            else
            {
                // Reached when the table has rows but none of them come from TransporterRemote.
                ResultCode = (int)Helper.WrResultCode.Wr_OK;
                ResultText = "NetworkWriteOk_LT";
            }
        }
    }
    internal class BpbrmLC : SdLogCondition
    {
        /// <summary>
        /// Chooses the module searched and the branch that judges it: 24 searches the bpbrm
        /// handle_backup module, and 41 searches put_long.
        /// </summary>
        public int ErrorCode { get; set; }
        public override void Execute(System.Data.DataTable dt)
        {
            var value = string.Empty;
            var category = string.Empty;
            var Query = string.Empty;
            if (ErrorCode == 24)
            {
                Query = "Module = 'bpbrm handle_backup'";
            }
            else if (ErrorCode == 41)
            {
                Query = "Module = 'put_long'";
            }
            // For any other ErrorCode the filter stays empty, so DataTable.Select returns every
            // row and none of the code-specific branches below apply.
            var drs = dt.Select(Query);
            if (dt.Rows.Count == 0)
            {
                ResultCode = (int)Helper.WrResultCode.Wr_NODATA;
                if (MasterServer.IsMasterServerBasicInstalled == Help.Database.ProductStatus.Installed)
                {
                    ResultText = LtString.Format("SocketWriteNoData_LT", MasterServer.ProductName);
                }
                else if (MediaServer.IsMediaServerBasicInstalled == Help.Database.ProductStatus.Installed)
                {
                    ResultText = LtString.Format("SocketWriteNoData_LT", MediaServer.ProductName);
                }
            }
            else if (drs.Length > 0 && ErrorCode == 24)
            {
                // Empty fields arrive as DBNull. A single-segment line carries the message in
                // Category, so both fields are tested.
                value = drs[0]["Value"].ToString();
                category = drs[0]["Category"].ToString();
                if (value.Contains("FTL - socket write failed") || category.Contains("FTL - socket write failed"))
                {
                    ResultCode = (int)Helper.WrResultCode.Wr_ERROR;
                    // The Category text is placed into the formatted message.
                    ResultText = LtString.Format("SocketWriteFailed_LT", category);
                }
            }
            else if (drs.Length > 0 && ErrorCode == 41)
            {
                value = drs[0]["Value"].ToString();
                category = drs[0]["Category"].ToString();
                // Code 41 looks for the write error in Category but for the abort message in
                // Value.
                if (category.Contains("network write() error") || value.Contains("connection was aborted"))
                {

                    ResultCode = (int)Helper.WrResultCode.Wr_ERROR;
                    ResultText = LtString.Format("SocketException_LT", category);
                }

            }
            else if (drs.Length == 0 && ErrorCode == 24)
            {
                // Rows exist but none come from the searched module, so the check passes.
                ResultCode = (int)Helper.WrResultCode.Wr_OK;
                ResultText = "SocketWriteOk_LT";
            }
            else if (drs.Length == 0 && ErrorCode == 41)
            {
                ResultCode = (int)Helper.WrResultCode.Wr_OK;
                ResultText = "SocketOk_LT";
            }
        }

    }

    /// <summary>
    /// Judges bptm rows from the ConnectToServerInterface module for a failed connection.
    /// </summary>
    internal class BptmLC : SdLogCondition
    {
        public override void Execute(System.Data.DataTable dt)
        {
            var value = string.Empty;
            var category = string.Empty;
            string Query = "Module = 'ConnectToServerInterface'";
            var drs = dt.Select(Query);
            if (dt.Rows.Count == 0)
            {
                ResultCode = (int)Helper.WrResultCode.Wr_NODATA;
                if (MasterServer.IsMasterServerBasicInstalled == Help.Database.ProductStatus.Installed)
                {
                    ResultText = LtString.Format("BackupJobNoData_LT", MasterServer.ProductName);
                }
                else if (MediaServer.IsMediaServerBasicInstalled == Help.Database.ProductStatus.Installed)
                {
                    ResultText = LtString.Format("BackupJobNoData_LT", MediaServer.ProductName);
                }

            }
            else if (drs.Length > 0)
            {
                // Direct casts on the first matched row only.
                value = (string)drs[0]["Value"];
                category = (string)drs[0]["Category"];
                if (value.Contains("failed to connect"))
                {
                    ResultCode = (int)Helper.WrResultCode.Wr_ERROR;
                    // The logged Value text is inserted into the message, so the reported reason
                    // is the one from the log.
                    ResultText = LtString.Format("BackupJobFailed_LT", value);
                }
            }
            else
            {
                // A table with rows but none from ConnectToServerInterface counts as OK.
                ResultCode = (int)Helper.WrResultCode.Wr_OK;
                ResultText = "BackupJobOk_LT";
            }
        }
    }
}
