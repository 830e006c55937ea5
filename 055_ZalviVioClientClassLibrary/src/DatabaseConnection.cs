/*
 * Keeps the data of a backup-management client in a local SQL Server database named
 * GALNODEXManager and reads it back. The data covers client computers, targets (named groups of
 * hosts), image jobs, their schedules and apply-job assignments, plus counts for dashboard charts.
 * Most public methods open a fresh connection through OpenSqlConection, run one or a few
 * parameterized commands, and turn a SqlException into a console or Logger message and a false, 0,
 * null or zeroed result. Schedule rows store day sets as digit strings and times as "h:m" text,
 * and the matching readers split them back, so writers and readers must keep the same column order
 * and encodings. Several readers append into collections held in fields, so repeated calls on one
 * instance accumulate rows.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data.SqlClient;
using ZalviVio.Client.ClassLibrary;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// Wraps every database round trip of the client library. Nearly every method opens its own
    /// SqlConnection, so the type holds no long-lived session; the connection property only points
    /// at the most recently opened connection. The class is not built for concurrent use, because
    /// each open replaces that shared property.
    /// </summary>
    public class DatabaseConnection
    {
        /// <summary>
        /// Replaced by a new SqlConnection on every OpenSqlConection call, and read by the other
        /// methods when they build commands. It stays null until the first open, so calling
        /// CloseSqlConnection first throws NullReferenceException, which its SqlException catch
        /// does not handle.
        /// </summary>
        public SqlConnection connection { get; set; }
        /// <summary>
        /// Starts as an empty string and is overwritten by GetConnectionString each time a
        /// connection is opened; nothing else reads it.
        /// </summary>
        private string connectionString {get;set;}
        /// <summary>
        /// A shared command created once in the constructor, which setCommandConnect can point at a
        /// connection. Most methods declare a local variable with the same name inside a using
        /// block, and within those blocks the local hides this property.
        /// </summary>
        public SqlCommand command { get; set; }
        private SqlDataAdapter dataAdapter { get; set; }
        private SqlDataReader dataReader { get; set; }
        /// <summary>
        /// Backing store of ComputerViewModelsList. AllComputersViewModelInfo appends one view
        /// model per clients row and returns this same instance, so calling it twice on one object
        /// lists every computer twice unless the list is replaced through the setter first.
        /// </summary>
        private ObservableCollection<ComputerViewModel> cvmList;
        /// <summary>
        /// Filled by AllComputersViewModelCollectionInfo and exposed through
        /// ComputerViewModelsCollectionObject. It is also only appended to, never cleared here.
        /// </summary>
        private ComputerViewModelCollection cvmCollection;
        /// <summary>
        /// Public and filled by AllImageJobsViewModelCollectionInfo, which appends every job row on
        /// each call and returns this same collection.
        /// </summary>
        public ObservableCollection<ImageJobViewModel> ivmCollection;
        /// <summary>
        /// Backing store of ComputerList, appended by LoadComputersFromDB. GetComputersFromDB
        /// builds its own local list with the same name and leaves this field untouched.
        /// </summary>
        private ObservableCollection<Computer> computers;
        /// <summary>
        /// Shared logger instance, taken once from Logger.Log in the constructor. The apply-job and
        /// schedule or advanced-option read-back methods use it instead of the console.
        /// </summary>
        private Logger Log;
        /// <summary>
        /// Builds only in-memory objects and opens no connection, so constructing the class never
        /// touches the database and cannot fail on it.
        /// </summary>
        public DatabaseConnection()
        {
            connectionString = "";
            command = new SqlCommand();
            dataAdapter = new SqlDataAdapter();
            cvmList = new ObservableCollection<ComputerViewModel>();
            computers = new ObservableCollection<Computer>();
            cvmCollection = new ComputerViewModelCollection();
            ivmCollection = new ObservableCollection<ImageJobViewModel>();
            Log = Logger.Log;
        }
        /// <summary>
        /// The result of OpenSqlConection is not used: true means the call returned, even when it
        /// returned false after catching a SqlException. False only comes from another exception,
        /// such as an ArgumentException from a malformed connection string, which is thrown before
        /// OpenSqlConection's try block.
        /// </summary>
        private bool checkDataBaseExists()
        {
            try
            {
                OpenSqlConection();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Attaches the shared command property to the given connection. The per-call methods set
        /// Connection on their own local commands instead.
        /// </summary>
        private void setCommandConnect(SqlConnection con)
        {
            command.Connection = con;
        }

        private string GetConnectionString(string DataBase)
        {
            // For example, GetConnectionString("GALNODEXManager") gives "Data Source =
            // (local)\VSREXPRESS; Initial Catalog = GALNODEXManager; Integrated Security = SSPI". This
            // is Windows authentication, so the process account needs access. The name is
            // concatenated as is and must not contain ';'.
            connectionString = "Data Source = (local)\\VSREXPRESS; Initial Catalog = " + DataBase + "; Integrated Security = SSPI";
            return connectionString;
        }

        /// <summary>
        /// The setter swaps in a different list. Later calls to AllComputersViewModelInfo then
        /// append into that list, because they add to whatever cvmList holds at the time.
        /// </summary>
        public ObservableCollection<ComputerViewModel> ComputerViewModelsList
        {
            get { return cvmList; }
            set { cvmList = value; }
        }

        /// <summary>
        /// Returns the same instance that LoadComputersFromDB fills, so a caller holding this
        /// reference sees rows appear after each load.
        /// </summary>
        public ObservableCollection<Computer> ComputerList
        {
            get { return computers; }
        }

        /// <summary>
        /// Exposes cvmCollection, the collection that AllComputersViewModelCollectionInfo fills in
        /// place.
        /// </summary>
        public  ComputerViewModelCollection ComputerViewModelsCollectionObject
        {
            get { return cvmCollection; }
        }
        //Open connection to database
        public Boolean OpenSqlConection()
        {
            // A new SqlConnection object replaces the previous one in the connection property, and
            // the previous object is not closed here. Every command the caller builds afterwards
            // uses this new object.
            connection = new SqlConnection(GetConnectionString("GALNODEXManager"));
            try
            {
                // Only SqlException is caught. Other exceptions from Open, such as
                // InvalidOperationException, reach the caller's own catch, which in most methods
                // also only handles SqlException.
                connection.Open();
                return true;
            }
            catch (SqlException ex)
            {
                // Error numbers 0 and 1045 print a console hint. Any other error number falls
                // through the switch and returns false with nothing printed.
                switch (ex.Number)
                {
                    case 0://Cannot connect to server
                        Console.WriteLine("Cannot connect to server.  Contact administrator");
                        break;
                    case 1045://Invalid user name and/or pw
                        Console.WriteLine("Invalid username/password, please try again");
                        break;
                }
                return false;
            }
        }
        //close connection to  database
        public Boolean CloseSqlConnection()
        {
            // Close works on whichever connection the last OpenSqlConection created. SqlConnection
            // allows Close on an already closed connection, so the failure branches that call this
            // after a failed open do not throw.
            try
            {
                connection.Close();
                return true;
            }
            catch (SqlException e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Opens and closes one connection to test that the database is reachable, and reports the
        /// result only on the console. Callers get no return value.
        /// </summary>
        public void ConnectToDB()
        {
            // A false result returns before CloseSqlConnection. That is acceptable because a false
            // here means no connection was opened.
            bool flexWorks = checkDataBaseExists();
            if (flexWorks == false)
            {
                Console.WriteLine("GALNODEXManager DataBase doesn't exist");
                return;
            }
            else
            {
                Console.WriteLine("DataBase connection is successfull");
            }
            CloseSqlConnection();
        }

        /// <summary>
        /// Adds one membership row to target. A target is stored as one row per (targetname, host)
        /// pair, so adding three hosts to the same target takes three calls and leaves three rows
        /// sharing a targetname.
        /// </summary>
        public Boolean InsertTargetToDB(TargetDBItem item)
        {
            try
            {
                // Every command in this method runs on the connection opened here. The else branch
                // calls CloseSqlConnection anyway, which is harmless on a connection that never
                // opened.
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        var insertQuery = "Insert into target(targetname,host) values(@target,@host)";

                        command.Connection = connection;
                        command.CommandText = insertQuery;
                        // AddWithValue binds the values as parameters, so a target or host name
                        // containing quotes is stored as given. A null property value leaves the
                        // parameter unsupplied, and SqlClient reports that as a SqlException,
                        // which the catch turns into false.
                        command.Parameters.AddWithValue("@target", item.targetName);
                        command.Parameters.AddWithValue("@host", item.host);

                        // The adapter only carries the command. ExecuteNonQuery runs the insert
                        // immediately and its affected-row count is discarded, so true means no
                        // SqlException was raised.
                        using (SqlDataAdapter adapter = new SqlDataAdapter())
                        {
                            adapter.InsertCommand = command;
                            adapter.InsertCommand.ExecuteNonQuery();
                        }
                    }
                    CloseSqlConnection();
                    return true;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                // SqlException is printed, the connection is closed and false is returned. A null
                // item instead raises NullReferenceException, which is not caught and propagates
                // to the caller.
                Console.WriteLine(ex.Message);
                CloseSqlConnection();
                return false;
            }
        }

        /// <summary>
        /// Adds one clients row for a computer. The product version, license status and backup
        /// status columns take their column defaults and are filled later by
        /// UpdateComputersAfterConnect.
        /// </summary>
        public Boolean InsertComputersToDB(Computer item)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        // Default is the SQL keyword for each column's default, so the insert
                        // supplies nine columns while the caller provides only six values.
                        var insertQuery = "Insert into clients(host,username,pwd,domain,globalcredentials,platform,productversion,licensestatus,backupstatus) values(@name,@username,@password,@domain,@globalCred,@platform,Default,Default,Default)";

                        command.Connection = connection;
                        command.CommandText = insertQuery;
                        command.Parameters.AddWithValue("@name", item.Name);
                        command.Parameters.AddWithValue("@username", item.UserName);
                        command.Parameters.AddWithValue("@password", item.Password);
                        command.Parameters.AddWithValue("@domain", item.Domain);
                        // Booleans are stored as bool.ToString text, "True" or "False". The
                        // readers compare the trimmed text against "True", and getPlatform maps
                        // the platform text to an OsPlatform value.
                        command.Parameters.AddWithValue("@globalCred", (item.UseGlobalDomainCredentials).ToString());
                        command.Parameters.AddWithValue("@platform", (item.IsPlatformChecked).ToString());
                        using (SqlDataAdapter adapter = new SqlDataAdapter())
                        {
                            adapter.InsertCommand = command;
                            adapter.InsertCommand.ExecuteNonQuery();
                        }
                    }
                    CloseSqlConnection();
                    return true;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.Message);
                CloseSqlConnection();
                return false;
            }
        }

        /// <summary>
        /// Inserts a job row without naming columns, so the twelve values must follow the job
        /// table's physical column order. The readers rely on that order by position: 0 jobname, 4
        /// compression, 7 encryption level, 8 encryption password, 10 recovery point limit, 11 file
        /// size limit.
        /// </summary>
        public Boolean InsertImageDB(ImageJob item, AdvancedOptions items)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        // With no column list, adding or reordering a column in job makes this
                        // statement fail with a SqlException, which is returned as false.
                        var insertQuery = "Insert into job values(@jobname,@type,@drives,@destination,@compression,@destination_username,@destination_pwd,@encryptionlevel,@encryption_pwd,@isscheduled,@recoverpointlimit,@filesizelimit)";

                        command.Connection = connection;
                        command.CommandText = insertQuery;
                        command.Parameters.AddWithValue("@jobname", item.JobName);
                        command.Parameters.AddWithValue("@type", item.JobType.ToString());
                        command.Parameters.AddWithValue("@drives", item.SourceDrives);
                        command.Parameters.AddWithValue("@destination", item.Location);
                        command.Parameters.AddWithValue("@compression", items.Compression.ToString());
                        command.Parameters.AddWithValue("@destination_username", item.NetUserName);
                        command.Parameters.AddWithValue("@destination_pwd", item.NetPass);
                        // The encryption level is stored only for password-protected images, and
                        // an empty string otherwise. AllImageJobsViewModelCollectionInfo reads ""
                        // back as EncryptionType.std.
                        if (item.isPasswordProtected == true)
                            command.Parameters.AddWithValue("@encryptionlevel", item.Encryption.ToString());
                        else
                            command.Parameters.AddWithValue("@encryptionlevel", "");
                        // The image password is written whatever isPasswordProtected says. On
                        // reading, a non-empty password alone sets isPasswordProtected to true.
                        command.Parameters.AddWithValue("@encryption_pwd", item.ImgPass);
                        // Stored in lowercase, "true" or "false", because the job reader compares
                        // against "true" exactly after trimming.
                        command.Parameters.AddWithValue("@isscheduled", item.isScheduled.ToString().ToLower());
                        // An empty string marks that no recovery point limit is set.
                        // AllAdvancedOptionsInfo reads "" back as IsLimitSelected false.
                        if (items.IsLimitSelected)
                            command.Parameters.AddWithValue("@RecoverpointLimit", items.RecoveryPointLimit);
                        else
                            command.Parameters.AddWithValue("@RecoverpointLimit", "");
                        // "" stands for no splitting; the reader then sets _640 and
                        // IsDivideFileSelected false.
                        if (items.IsDivideFileSelected)
                            command.Parameters.AddWithValue("@FileSizeLimit", items.DivideSize.ToString());
                        else
                            command.Parameters.AddWithValue("@FileSizeLimit", "");
                        // The insert runs immediately. A failure raises SqlException, and the
                        // method then prints the message, closes the connection and returns false.
                        using (SqlDataAdapter adapter = new SqlDataAdapter())
                        {
                            adapter.InsertCommand = command;
                            adapter.InsertCommand.ExecuteNonQuery();
                        }
                    }
                    CloseSqlConnection();
                    return true;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.Message);
                CloseSqlConnection();
                return false;
            }
        }

        /// <summary>
        /// Adds one schedule row for an RPS-type schedule. It derives the next scheduleid from the
        /// rows already present, then encodes the arrays and enums of the item into the text forms
        /// that AllScheduleRPSInfo and GetScheduleRPSDataFromDB parse back.
        /// </summary>
        public Boolean InsertScheduleRPSDB(ScheduleRPS item)
        {
            // The id starts at 0 and is raised to 1 for an empty table, or to MAX(scheduleid) + 1
            // otherwise. For example, an existing largest id of "4" gives 5.
            int id = 0;
            try
            {
                if (OpenSqlConection() == true)
                {
                    // rowCount runs on the connection opened just above and opens none of its own,
                    // so this call must stay after OpenSqlConection.
                    if (rowCount()==0)//for insert for the first time
                        id++;
                    else
                    {
                        // MAX comes back as an object and is parsed through its text. A value that
                        // is not an integer raises FormatException, which the SqlException catch
                        // does not handle.
                        id = Int32.Parse(new SqlCommand("SELECT MAX(scheduleid) FROM schedule", connection).ExecuteScalar().ToString());
                        id++;
                    }
                    using (SqlCommand command = new SqlCommand())
                    {
                        var insertQuery = "Insert into schedule(scheduleid,jobname,datetime,dayofweek,baseinterval,basedayofweek,basedatetime,basedayofmonth,runmorethanonceperday,timebetweenbackups,consolidatefrequency,numberoftimes) values(@scheduleid,@jobname,@datetime,@dayofweek,@baseinterval,@basedayofweek,@basedatetime,@basedayofmonth,@runmorethanonceperday,@timebetweenbackups,@consolidatefrequency,@numberoftimes)";

                        command.Connection = connection;
                        command.CommandText = insertQuery;
                        // The start time parts are joined with ':', so {"14","30"} becomes
                        // "14:30". An empty first part stores "", which the reader replaces with
                        // the current time plus five minutes.
                        string start;
                        if (item.startTime[0].Length > 0)
                            start = String.Join(":", item.startTime);
                        else
                            start = "";

                        // The day flags are concatenated one digit per element, so {0,1,0,0,1,0,0}
                        // becomes "0100100". The reader converts each character back with
                        // Convert.ToInt32, so every element has to be a single digit.
                        string week = String.Concat(item.weekDays);
                        string baseR = item.baseInterval.ToString();
                        string baseInter;
                        // The custom base interval is stored as "custom " plus the custom enum
                        // name, for example "custom weekly". AllScheduleRPSInfo splits that text
                        // on the space. Any other interval is stored as its enum name alone.
                        if (baseR == "custom")
                            baseInter = baseR + " " + item.customBaseInterval.ToString();
                        else
                            baseInter = baseR;
                        string baseWeek = String.Concat(item.baseWeekDays);

                        // Encoded the same way as the start time: joined with ':' when its first
                        // part is non-empty, otherwise stored as "".
                        string baseStart;
                        if (item.baseStartTime[0].Length > 0)
                            baseStart = String.Join(":", item.baseStartTime);
                        else
                            baseStart = "";
                        string baseMonth = String.Concat(item.baseMonthDays);

                        // The id is stored as text, and the readers cast column 0 straight to
                        // string.
                        command.Parameters.AddWithValue("@scheduleid", id.ToString());
                        command.Parameters.AddWithValue("@jobname", item.JobName);
                        command.Parameters.AddWithValue("@datetime", start);
                        command.Parameters.AddWithValue("@dayofweek", week);
                        command.Parameters.AddWithValue("@baseinterval", baseInter);
                        command.Parameters.AddWithValue("@basedayofweek", baseWeek);
                        command.Parameters.AddWithValue("@basedatetime", baseStart);
                        command.Parameters.AddWithValue("@basedayofmonth", baseMonth);
                        // Lowercase "true" or "false", matching the reader's comparison with
                        // "true".
                        command.Parameters.AddWithValue("@runmorethanonceperday", item.runMoreThanOnce.ToString().ToLower());
                        command.Parameters.AddWithValue("@timebetweenbackups", item.timeBtwBackup);
                        // The consolidation option is meaningful only when backups run more than
                        // once a day; otherwise "" is stored, and the reader maps "" to
                        // OptimizeType.never.
                        if (item.runMoreThanOnce)
                            command.Parameters.AddWithValue("@consolidatefrequency", item.optimizeOption.ToString());
                        else
                            command.Parameters.AddWithValue("@consolidatefrequency", "");
                        // Stored as given. The reader substitutes "2" only when the stored text is
                        // empty.
                        command.Parameters.AddWithValue("@numberoftimes", item.noOfTimes);

                        using (SqlDataAdapter adapter = new SqlDataAdapter())
                        {
                            adapter.InsertCommand = command;
                            adapter.InsertCommand.ExecuteNonQuery();
                        }
                    }
                    CloseSqlConnection();
                    return true;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.Message);
                CloseSqlConnection();
                return false;
            }
        }

        /// <summary>
        /// Adds one schedule row for an IND-type schedule into the same twelve-column table the RPS
        /// form uses. The RPS-only columns get empty strings, so the table holds both kinds of row.
        /// </summary>
        public Boolean InsertScheduleINDDB(ScheduleIND item)
        {
            int id = 0;
            try
            {
                if (OpenSqlConection() == true)
                {
                    // Uses the same id rule as the RPS insert: 1 for an empty table, otherwise
                    // MAX(scheduleid) + 1, read on the connection already open.
                    if (rowCount() == 0)//for insert for the first time
                        id++;
                    else
                    {
                        id = Int32.Parse(new SqlCommand("SELECT MAX(scheduleid) FROM schedule", connection).ExecuteScalar().ToString());
                        id++;
                    }
                    using (SqlCommand command = new SqlCommand())
                    {
                        var insertQuery = "Insert into schedule(scheduleid,jobname,datetime,dayofweek,baseinterval,basedayofweek,basedatetime,basedayofmonth,runmorethanonceperday,timebetweenbackups,consolidatefrequency,numberoftimes) values(@scheduleid,@jobname,@datetime,@dayofweek,@baseinterval,@basedayofweek,@basedatetime,@basedayofmonth,@runmorethanonceperday,@timebetweenbackups,@consolidatefrequency,@numberoftimes)";

                        command.Connection = connection;
                        command.CommandText = insertQuery;
                        string start = "";
                        string baseInter = "";
                        // For example, {"9","5"} becomes "9:5". There is no zero padding, so the
                        // reader gets back the same two parts when it splits on ':'.
                        if (item.StartTime[0].Length > 0)
                            start = String.Join(":", item.StartTime);
                        else
                            start = "";
                        // The interval is stored only when a start time exists. An empty interval
                        // is read back by AllScheduleINDInfo as INDInterval.weekly.
                        if (start == "")
                            baseInter = "";
                        else
                            baseInter = item.IndInterval.ToString();
                        // Both day sets are stored whatever the interval, as digit strings in
                        // dayofweek and basedayofmonth. AllScheduleINDInfo reads them back from
                        // columns 3 and 7.
                        string week = String.Concat(item.IndWeekDays);
                        string baseMonth = String.Concat(item.IndMonthDays);
                        command.Parameters.AddWithValue("@scheduleid", id.ToString());
                        id++;
                        command.Parameters.AddWithValue("@jobname", item.JobName);
                        command.Parameters.AddWithValue("@datetime", start);
                        command.Parameters.AddWithValue("@dayofweek", week);
                        command.Parameters.AddWithValue("@baseinterval", baseInter);
                        // The base and repeat columns belong to the RPS form and are left empty
                        // here. GetScheduleRPSDataFromDB returns them as empty strings for an IND
                        // row.
                        command.Parameters.AddWithValue("@basedayofweek", "");
                        command.Parameters.AddWithValue("@basedatetime", "");
                        command.Parameters.AddWithValue("@basedayofmonth", baseMonth);
                        command.Parameters.AddWithValue("@runmorethanonceperday", "");
                        command.Parameters.AddWithValue("@timebetweenbackups", "");
                        command.Parameters.AddWithValue("@consolidatefrequency", "");
                        command.Parameters.AddWithValue("@numberoftimes", "");

                        using (SqlDataAdapter adapter = new SqlDataAdapter())
                        {
                            adapter.InsertCommand = command;
                            adapter.InsertCommand.ExecuteNonQuery();
                        }
                    }
                    CloseSqlConnection();
                    return true;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.Message);
                CloseSqlConnection();
                return false;
            }
        }

        public Boolean UpdateImageDB(ImageJob item, AdvancedOptions items, string name)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        var insertQuery = "Update job set jobname=@jobname, type=@type,drives=@drives,destination=@destination,compression=@compression,destination_username=@destination_username,destination_pwd=@destination_pwd,encryptionlevel=@encryptionlevel,encryption_pwd=@encryption_pwd,isscheduled=@isscheduled,recoverypointlimit=@recoverypointlimit,filesizelimit=@filesizelimit where jobname=@name";

                        command.Connection = connection;
                        command.CommandText = insertQuery;
                        // Named parameters bind by name, so the order of these AddWithValue calls
                        // does not have to follow the SET list.
                        command.Parameters.AddWithValue("@name", name);
                        command.Parameters.AddWithValue("@jobname", item.JobName);
                        command.Parameters.AddWithValue("@type", item.JobType.ToString());
                        command.Parameters.AddWithValue("@drives", item.SourceDrives);
                        command.Parameters.AddWithValue("@destination", item.Location);
                        command.Parameters.AddWithValue("@compression", items.Compression.ToString());
                        command.Parameters.AddWithValue("@destination_username", item.NetUserName);
                        command.Parameters.AddWithValue("@destination_pwd", item.NetPass);
                        // Unlike the insert, clearing password protection also blanks the stored
                        // image password. After reading back, isPasswordProtected then comes out
                        // false.
                        if (item.isPasswordProtected)
                        {
                            command.Parameters.AddWithValue("@encryption_pwd", item.ImgPass);
                            command.Parameters.AddWithValue("@encryptionlevel", item.Encryption.ToString());
                        }
                        else
                        {
                            command.Parameters.AddWithValue("@encryption_pwd", "");
                            command.Parameters.AddWithValue("@encryptionlevel", "");
                        }
                        command.Parameters.AddWithValue("@isscheduled", item.isScheduled.ToString().ToLower());
                        // Uses the same empty-string convention as the insert, so switching a
                        // limit off stores "" and the reader shows it as not selected.
                        if (items.IsLimitSelected)
                            command.Parameters.AddWithValue("@recoverypointlimit", items.RecoveryPointLimit);
                        else
                            command.Parameters.AddWithValue("@recoverypointlimit", "");
                        if (items.IsDivideFileSelected)
                            command.Parameters.AddWithValue("@filesizelimit", items.DivideSize.ToString());
                        else
                            command.Parameters.AddWithValue("@filesizelimit", "");
                        // Only the InsertCommand slot of the adapter is used as a holder;
                        // ExecuteNonQuery runs the UPDATE directly. No matching row is not an
                        // error, and the method still returns true.
                        using (SqlDataAdapter adapter = new SqlDataAdapter())
                        {
                            adapter.InsertCommand = command;
                            adapter.InsertCommand.ExecuteNonQuery();
                        }
                    }
                    CloseSqlConnection();
                    return true;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.Message);
                CloseSqlConnection();
                return false;
            }
        }

        /// <summary>
        /// Overwrites the schedule row for the job called name with the same encodings
        /// InsertScheduleRPSDB uses. The scheduleid comes from the item, normally as
        /// AllScheduleRPSInfo read it, so the id is kept rather than recomputed.
        /// </summary>
        public Boolean UpdateScheduleRPSDB(ScheduleRPS item, string name)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        var insertQuery = "Update schedule set scheduleid=@scheduleid,jobname=@jobname,datetime=@datetime,dayofweek=@dayofweek,baseinterval=@baseinterval,basedayofweek=@basedayofweek,basedatetime=@basedatetime,basedayofmonth=@basedayofmonth,runmorethanonceperday=@runmorethanonceperday,timebetweenbackups=@timebetweenbackups,consolidatefrequency=@consolidatefrequency,numberoftimes=@numberoftimes where jobname=@name";

                        command.Connection = connection;
                        command.CommandText = insertQuery;
                        command.Parameters.AddWithValue("@name", name);
                        string start;
                        // Encoded exactly as in the insert, so "14:30" text and digit-string day
                        // sets remain readable by AllScheduleRPSInfo.
                        if (item.startTime[0].Length > 0)
                            start = String.Join(":", item.startTime);
                        else
                            start = "";

                        string week = String.Concat(item.weekDays);
                        string baseR = item.baseInterval.ToString();
                        string baseInter;
                        // A custom interval again gets its custom part appended, for example
                        // "custom monthly", so the reader's split on the space still finds both
                        // enum names.
                        if (baseR == "custom")
                            baseInter = baseR + " " + item.customBaseInterval.ToString();
                        else
                            baseInter = baseR;
                        string baseWeek = String.Concat(item.baseWeekDays);

                        string baseStart;
                        if (item.baseStartTime[0].Length > 0)
                            baseStart = String.Join(":", item.baseStartTime);
                        else
                            baseStart = "";
                        string baseMonth = String.Concat(item.baseMonthDays);
                        // Reused as is. Passing an item whose scheduleid was never read leaves the
                        // column set to whatever the item holds.
                        command.Parameters.AddWithValue("@scheduleid", item.scheduleid);
                        command.Parameters.AddWithValue("@jobname", item.JobName);
                        command.Parameters.AddWithValue("@datetime", start);
                        command.Parameters.AddWithValue("@dayofweek", week);
                        command.Parameters.AddWithValue("@baseinterval", baseInter);
                        command.Parameters.AddWithValue("@basedayofweek", baseWeek);
                        command.Parameters.AddWithValue("@basedatetime", baseStart);
                        command.Parameters.AddWithValue("@basedayofmonth", baseMonth);
                        command.Parameters.AddWithValue("@runmorethanonceperday", item.runMoreThanOnce.ToString().ToLower());
                        command.Parameters.AddWithValue("@timebetweenbackups", item.timeBtwBackup);
                        if (item.RunMoreThanOnce)
                            command.Parameters.AddWithValue("@consolidatefrequency", item.optimizeOption.ToString());
                        else
                            command.Parameters.AddWithValue("@consolidatefrequency", "");
                        command.Parameters.AddWithValue("@numberoftimes", item.noOfTimes);

                        using (SqlDataAdapter adapter = new SqlDataAdapter())
                        {
                            adapter.InsertCommand = command;
                            adapter.InsertCommand.ExecuteNonQuery();
                        }
                    }
                    CloseSqlConnection();
                    return true;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.Message);
                CloseSqlConnection();
                return false;
            }
        }

        /// <summary>
        /// Overwrites the IND schedule row for the job called name. Before encoding, it clears the
        /// day set that the chosen interval does not use, and it changes the item passed in.
        /// </summary>
        public Boolean UpdateScheduleINDDB(ScheduleIND item, string name)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        var insertQuery = "Update schedule set scheduleid=@scheduleid,jobname=@jobname,datetime=@datetime,dayofweek=@dayofweek,baseinterval=@baseinterval,basedayofweek=@basedayofweek,basedatetime=@basedatetime,basedayofmonth=@basedayofmonth,runmorethanonceperday=@runmorethanonceperday,timebetweenbackups=@timebetweenbackups,consolidatefrequency=@consolidatefrequency,numberoftimes=@numberoftimes where jobname=@name";

                        command.Connection = connection;
                        command.CommandText = insertQuery;
                        command.Parameters.AddWithValue("@name", name);
                        string start;
                        // Encoded as in the insert. An empty first part stores "", which the
                        // reader turns into the current time plus five minutes.
                        if (item.StartTime[0].Length > 0)
                            start = String.Join(":", item.StartTime);
                        else
                            start = "";

                        string baseInter = "";
                        // The interval is taken from the enum name. The checks below decide
                        // whether it is actually stored.
                        string cus = item.IndInterval.ToString();
                        if (cus.Length > 0)
                            baseInter = cus;
                        else
                            baseInter = "";
                        string week = "";
                        string baseMonth= "";
                        // A monthly schedule replaces the week days with seven zeros, and a weekly
                        // one replaces the month days with thirty-two zeros. This changes the
                        // caller's item, so after the call its unused day set reads as all zeros.
                        if (item.IndInterval == INDInterval.monthly)
                            item.IndWeekDays = new int[7];
                        else if (item.IndInterval == INDInterval.weekly)
                            item.IndMonthDays = new int[32];
                        week = String.Concat(item.IndWeekDays);
                        baseMonth = String.Concat(item.IndMonthDays);
                        // When neither digit string contains a 1, the interval is stored as "".
                        // For example, weekly with no day ticked gives "0000000" and thirty-two
                        // zeros, so baseinterval is stored as "", which the reader maps back to
                        // weekly.
                        if (!week.Contains("1") && !baseMonth.Contains("1"))
                            baseInter = "";
                        command.Parameters.AddWithValue("@scheduleid", item.scheduleid);
                        command.Parameters.AddWithValue("@jobname", item.JobName);
                        command.Parameters.AddWithValue("@datetime", start);
                        command.Parameters.AddWithValue("@dayofweek", week);
                        command.Parameters.AddWithValue("@baseinterval", baseInter);
                        command.Parameters.AddWithValue("@basedayofweek", "");
                        command.Parameters.AddWithValue("@basedatetime", "");
                        command.Parameters.AddWithValue("@basedayofmonth", baseMonth);
                        command.Parameters.AddWithValue("@runmorethanonceperday", "");
                        command.Parameters.AddWithValue("@timebetweenbackups", "");
                        command.Parameters.AddWithValue("@consolidatefrequency", "");
                        command.Parameters.AddWithValue("@numberoftimes", "");

                        using (SqlDataAdapter adapter = new SqlDataAdapter())
                        {
                            adapter.InsertCommand = command;
                            adapter.InsertCommand.ExecuteNonQuery();
                        }
                    }
                    CloseSqlConnection();
                    return true;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.Message);
                CloseSqlConnection();
                return false;
            }
        }

        /// <summary>
        /// Rewrites the credentials and flags of the clients row whose host equals item.Name. The
        /// host itself cannot be changed here, and an unknown host updates nothing but still
        /// returns true.
        /// </summary>
        public Boolean UpdateComputersToDB(Computer item)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        var insertQuery = "Update clients set username=@username, pwd=@password, domain=@domain, globalcredentials=@globalCred, platform=@platform where host=@name";

                        command.Connection = connection;
                        command.CommandText = insertQuery;
                        command.Parameters.AddWithValue("@name", item.Name);
                        command.Parameters.AddWithValue("@username", item.UserName);
                        command.Parameters.AddWithValue("@password", item.Password);
                        command.Parameters.AddWithValue("@domain", item.Domain);
                        // Uses the same "True"/"False" text form as InsertComputersToDB, so the
                        // readers' comparisons and getPlatform keep working.
                        command.Parameters.AddWithValue("@globalCred", (item.UseGlobalDomainCredentials).ToString());
                        command.Parameters.AddWithValue("@platform", (item.IsPlatformChecked).ToString());

                        using (SqlDataAdapter adapter = new SqlDataAdapter())
                        {
                            adapter.UpdateCommand = command;
                            adapter.UpdateCommand.ExecuteNonQuery();
                        }
                    }
                    CloseSqlConnection();
                    return true;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.Message);
                CloseSqlConnection();
                return false;
            }
        }

        /// <summary>
        /// Writes the agent version, license status and backup status of each view model back to
        /// its clients row, matched by host. These are the three columns that InsertComputersToDB
        /// leaves at their defaults.
        /// </summary>
        public Boolean UpdateComputersAfterConnect(ComputerViewModelCollection allComputers)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    // One UPDATE per computer runs on the single connection opened above, with no
                    // transaction. If one update throws, the rows already updated stay changed and
                    // the method returns false.
                    foreach (ComputerViewModel item in allComputers)
                    {
                        using (SqlCommand command = new SqlCommand())
                        {
                            var insertQuery = "Update clients set productversion=@productVersion, licensestatus=@licensestatus, backupstatus=@bkpStatus where host=@name";
                            command.Connection = connection;
                            command.CommandText = insertQuery;
                            command.Parameters.AddWithValue("@name", item.Name);
                            command.Parameters.AddWithValue("@productVersion", item.AgentVersion);
                            // The enums are stored by name, and the readers Enum.Parse that text
                            // back. Renaming an enum member makes older rows fail to parse.
                            command.Parameters.AddWithValue("@licensestatus", (item.LicenseInfo).ToString());
                            command.Parameters.AddWithValue("@bkpStatus", (item.ProtectionData.Status).ToString());

                            using (SqlDataAdapter adapter = new SqlDataAdapter())
                            {
                                adapter.UpdateCommand = command;
                                adapter.UpdateCommand.ExecuteNonQuery();
                            }
                        }
                    }
                    CloseSqlConnection();
                    return true;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.Message);
                CloseSqlConnection();
                return false;
            }
        }

        /// <summary>
        /// Deletes the clients row for the host. Any target rows naming that host stay in place,
        /// and the target join in AllTargetsList no longer returns that host.
        /// </summary>
        public Boolean DeleteComputersFromDB(Computer item)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        var deleteQuery = "Delete from clients where host=@name";

                        command.Connection = connection;
                        command.CommandText = deleteQuery;
                        command.Parameters.AddWithValue("@name", item.Name);
                        using (SqlDataAdapter adapter = new SqlDataAdapter())
                        {
                            adapter.DeleteCommand = command;
                            adapter.DeleteCommand.ExecuteNonQuery();
                        }
                    }
                    CloseSqlConnection();
                    return true;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.Message);
                CloseSqlConnection();
                return false;
            }
        }

        /// <summary>
        /// Lists the computers that belong to a target by joining target to clients on host. It
        /// builds one view model per matching clients row in a new collection on each call.
        /// </summary>
        public ObservableCollection<ComputerViewModel> AllTargetsList(string targetName)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        // computers.* returns the clients columns in table order, and the loop
                        // below reads them by position: host, username, pwd, domain,
                        // globalcredentials, platform, productversion, licensestatus,
                        // backupstatus.
                        var selectQuery = "Select computers.* from target tr, clients computers where computers.host=tr.host And tr.targetname=@Name";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        cmd.Parameters.AddWithValue("@Name", targetName);
                        ObservableCollection<ComputerViewModel> myCollection = new ObservableCollection<ComputerViewModel>();
                        // The reader uses the connection captured by cmd. Closing the reader does
                        // not close that connection.
                        SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            var item = new ComputerViewModel(new Computer());
                            string prdVer = "";
                            string licStat = "";
                            // The direct (string) casts throw InvalidCastException on a NULL
                            // column. Only SqlException is caught, so that exception reaches the
                            // caller.
                            item.Name = (string)reader.GetValue(0);
                            item.UserName = (string)reader.GetValue(1);
                            item.EncryptedPwd = (string)reader.GetValue(2);
                            item.Domain = (string)reader.GetValue(3);
                            // Any stored text other than "True" after trimming, including "False"
                            // and "", gives false.
                            item.UseGlobalDomainCredentials = reader.GetValue(4).ToString().Trim().CompareTo("True") == 0 ? true : false;
                            item.IsPlatformSelected = reader.GetValue(5).ToString().Trim().CompareTo("True") == 0 ? true : false;
                            // The same platform text is also mapped by getPlatform: "False" to
                            // Windows, "True" to Linux, anything else to Unknown.
                            item.PlatformInfo = getPlatform(reader.GetValue(5).ToString());
                            item.ProtectionData.AgentVersion = Convert.ToString(reader.GetValue(6).ToString());
                            licStat = reader.GetValue(7).ToString();
                            // Enum.Parse here has no empty-string guard, unlike
                            // AllTargetsVersionInfo. An empty or unknown license or status text
                            // throws ArgumentException, which is not caught.
                            item.ProtectionData.LicenseInfo = (LicenseStatus)Enum.Parse(typeof(LicenseStatus), licStat);
                            prdVer = reader.GetValue(8).ToString();
                            item.ProtectionData.Status = (BackupProtectionStatus)Enum.Parse(typeof(BackupProtectionStatus), prdVer);
                            myCollection.Add(item);
                        }
                        reader.Close();
                        return myCollection;
                    }
                }
                else
                {
                    CloseSqlConnection();
                    Console.WriteLine("Failed to connect to DB");
                    return null;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs the same target join as AllTargetsList but fills a single view model. Each row
        /// overwrites the previous values, so the result holds the last matching host. With no
        /// match, the result is a fresh default view model, not null.
        /// </summary>
        public ComputerViewModel AllTargetsVersionInfo(string targetName)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        var selectQuery = "Select computers.* from target tr, clients computers where computers.host=tr.host And tr.targetname=@Name";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        cmd.Parameters.AddWithValue("@Name", targetName);
                        SqlDataReader reader = cmd.ExecuteReader();
                        var item = new ComputerViewModel(new Computer());
                        while (reader.Read())
                        {
                            string prdVer = "";
                            string licStat = "";
                            item.Name = (string)reader.GetValue(0);
                            item.UserName = (string)reader.GetValue(1);
                            item.EncryptedPwd = (string)reader.GetValue(2);
                            item.Domain = (string)reader.GetValue(3);
                            item.UseGlobalDomainCredentials = reader.GetValue(4).ToString().Trim().CompareTo("True") == 0 ? true : false;
                            item.IsPlatformSelected = reader.GetValue(5).ToString().Trim().CompareTo("True") == 0 ? true : false;
                            item.PlatformInfo = getPlatform(reader.GetValue(5).ToString());
                            item.ProtectionData.AgentVersion = Convert.ToString(reader.GetValue(6).ToString());
                            licStat = reader.GetValue(7).ToString();
                            // An empty license text becomes LicenseStatus.Unknown instead of going
                            // to Enum.Parse. A NULL column also reaches this branch, because
                            // DBNull converts to "".
                            if((licStat == null) || (licStat == ""))
                            {
                                item.ProtectionData.LicenseInfo = LicenseStatus.Unknown;
                            }
                            else
                            {
                                item.ProtectionData.LicenseInfo = (LicenseStatus)Enum.Parse(typeof(LicenseStatus), licStat);
                            }
                            prdVer = reader.GetValue(8).ToString();
                            // The backup status gets the same guard, so empty or NULL status text
                            // gives BackupProtectionStatus.Unknown.
                            if((prdVer == null) || (prdVer == ""))
                            {
                                item.ProtectionData.Status = BackupProtectionStatus.Unknown;
                            }
                            else
                            {
                                item.ProtectionData.Status = (BackupProtectionStatus)Enum.Parse(typeof(BackupProtectionStatus), prdVer);
                            }
                        }
                        reader.Close();
                        return item;
                    }
                }
                else
                {
                    CloseSqlConnection();
                    Console.WriteLine("Failed to connect to DB");
                    return null;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills a caller-sized array with the distinct target names, usually sized from
        /// GetDistinctTargetCount. With count 3 and names "a" and "b", the result is
        /// {"a","b",null}. More names than count throw IndexOutOfRangeException, which is not
        /// caught.
        /// </summary>
        public string[] GetDistinctTargetNames(int count)
        {
            try
            {
                // The array is created before the database is touched, so a negative count throws
                // OverflowException before any connection is opened.
                string[] dTargets = new string[count];
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        var selectQuery = "Select Distinct targetname from target";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        SqlDataReader reader = cmd.ExecuteReader();
                        int i = 0;
                        while (reader.Read())
                        {
                            dTargets[i] = (string)reader.GetValue(0);
                            i++;
                        }
                        reader.Close();
                        return dTargets;
                    }
                }
                else
                {
                    CloseSqlConnection();
                    Console.WriteLine("Failed to connect to DB");
                    return null;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the number of distinct target names, or 0 when the connection fails or the query
        /// raises SqlException. Callers therefore cannot tell an empty table from an unreachable
        /// database.
        /// </summary>
        public int GetDistinctTargetCount()
        {
            try
            {
                string selectQuery = "SELECT COUNT(DISTINCT targetname) FROM target";
                if (OpenSqlConection() == true)
                {
                    // COUNT returns an int in SQL Server, so the unboxing cast matches the scalar
                    // type directly.
                    int count = (int)(new SqlCommand(selectQuery, connection).ExecuteScalar());
                    CloseSqlConnection();
                    return count;
                }
                else
                {
                    CloseSqlConnection();
                    return 0;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Removes one host from one target. The target's other hosts remain, and so does the
        /// target itself as long as any row is left.
        /// </summary>
        public Boolean DeleteTargetForHost(string targetName, string hostname)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        var deleteQuery = "Delete from target where targetname=@tname AND host=@hname";

                        command.Connection = connection;
                        command.CommandText = deleteQuery;
                        command.Parameters.AddWithValue("@hname", hostname);
                        command.Parameters.AddWithValue("@tname", targetName);
                        using (SqlDataAdapter adapter = new SqlDataAdapter())
                        {
                            adapter.DeleteCommand = command;
                            adapter.DeleteCommand.ExecuteNonQuery();
                        }
                    }
                    CloseSqlConnection();
                    return true;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.Message);
                CloseSqlConnection();
                return false;
            }
        }

        /// <summary>
        /// Deletes every row of the target, which removes the target name from
        /// GetDistinctTargetNames and its hosts from AllTargetsList.
        /// </summary>
        public Boolean DeleteTargetItem(string selectedTarget)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        var deleteQuery = "Delete from target where targetname=@name";

                        command.Connection = connection;
                        command.CommandText = deleteQuery;
                        command.Parameters.AddWithValue("@name", selectedTarget);
                        using (SqlDataAdapter adapter = new SqlDataAdapter())
                        {
                            adapter.DeleteCommand = command;
                            adapter.DeleteCommand.ExecuteNonQuery();
                        }
                    }
                    CloseSqlConnection();
                    return true;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.Message);
                CloseSqlConnection();
                return false;
            }
        }

        /// <summary>
        /// Deletes only the job row. The schedule row is removed separately by DeleteScheduleDB,
        /// and this method leaves the applyjob row alone.
        /// </summary>
        public Boolean DeleteImageDB(string item)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        var deleteQuery = "Delete from job where jobname=@jobname";

                        command.Connection = connection;
                        command.CommandText = deleteQuery;
                        command.Parameters.AddWithValue("@jobname", item);
                        using (SqlDataAdapter adapter = new SqlDataAdapter())
                        {
                            adapter.DeleteCommand = command;
                            adapter.DeleteCommand.ExecuteNonQuery();
                        }
                    }
                    CloseSqlConnection();
                    return true;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.Message);
                CloseSqlConnection();
                return false;
            }
        }

        /// <summary>
        /// Deletes every schedule row for the job name, whether it was written as an RPS or an IND
        /// schedule.
        /// </summary>
        public Boolean DeleteScheduleDB(string item)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        var deleteQuery = "Delete from schedule where jobname=@jobname";

                        command.Connection = connection;
                        command.CommandText = deleteQuery;
                        command.Parameters.AddWithValue("@jobname", item);
                        using (SqlDataAdapter adapter = new SqlDataAdapter())
                        {
                            adapter.DeleteCommand = command;
                            adapter.DeleteCommand.ExecuteNonQuery();
                        }
                    }
                    CloseSqlConnection();
                    return true;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                Console.WriteLine(ex.Message);
                CloseSqlConnection();
                return false;
            }
        }

        /// <summary>
        /// Reads the first six clients columns by position into Computer objects, appends them to
        /// the computers field, and returns that field. A second call on the same instance adds
        /// every row again.
        /// </summary>
        public ObservableCollection<Computer> LoadComputersFromDB()
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        var selectQuery = "Select * from clients";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            var item = new Computer();
                            item.Name = (string)reader.GetValue(0);
                            item.UserName = (string)reader.GetValue(1);
                            // The stored pwd text goes into Password as is. The view-model readers
                            // put the same column into EncryptedPwd instead.
                            item.Password = (string)reader.GetValue(2);
                            item.Domain = (string)reader.GetValue(3);
                            item.UseGlobalDomainCredentials = reader.GetValue(4).ToString().Trim().CompareTo("True") == 0 ? true : false;
                            item.IsPlatformChecked = reader.GetValue(5).ToString().Trim().CompareTo("True") == 0 ? true : false;
                            computers.Add(item);
                        }
                        reader.Close();
                        // This returns from inside the using block, and the using disposes only
                        // the command.
                        return computers;
                    }
                }
                else
                {
                    CloseSqlConnection();
                    Console.WriteLine("Failed to connect to DB");
                    return null;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Reads the clients platform flag, as Add writes it: "True" (Linux checked) gives Linux,
        /// "False" gives Windows, case-insensitively; anything else, including "", gives Unknown.
        /// A null argument throws NullReferenceException.
        /// </summary>
        private OsPlatform getPlatform(string platform)
        {
            if (platform.Equals("False", StringComparison.InvariantCultureIgnoreCase))
            {
                return OsPlatform.Windows;
            }
            else if (platform.Equals("True", StringComparison.InvariantCultureIgnoreCase))
            {
                return OsPlatform.Linux;
            }
            else
            {
                return OsPlatform.Unknown;
            }
        }
        /// <summary>
        /// Builds a view model per clients row, reading columns by name rather than by position. It
        /// appends them to cvmList and returns that list, so results accumulate across calls on one
        /// instance.
        /// </summary>
        public ObservableCollection<ComputerViewModel> AllComputersViewModelInfo()
        {
            try
            {
                var selectQuery = "SELECT * FROM clients";
                if (OpenSqlConection() == true)
                {
                    var cmd = new SqlCommand(selectQuery, connection);
                    var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        var item = new ComputerViewModel(new Computer());
                        string prdVer = "";
                        string licStat = "";
                        // Convert.ToString turns a NULL column (DBNull) into "", so NULL text
                        // columns do not throw here, unlike the casts in AllTargetsList.
                        item.Name = Convert.ToString(reader["host"]);
                        item.UserName = Convert.ToString(reader["username"]);
                        item.EncryptedPwd = Convert.ToString(reader["pwd"]);
                        item.Domain = Convert.ToString(reader["domain"]);
                        item.UseGlobalDomainCredentials = Convert.ToString(reader["globalcredentials"]).Trim().CompareTo("True") == 0 ? true : false;
                        item.IsPlatformSelected = Convert.ToString(reader["platform"]).Trim().CompareTo("True") == 0 ? true : false;
                        // DBNull.ToString() also gives "", which getPlatform maps to
                        // OsPlatform.Unknown.
                        item.PlatformInfo = getPlatform(reader["platform"].ToString());
                        item.ProtectionData.AgentVersion = Convert.ToString(reader["productversion"]);
                        // Empty status text maps to Unknown. Any non-empty text must be a
                        // BackupProtectionStatus member name, or Enum.Parse throws
                        // ArgumentException, which is not caught.
                        prdVer = reader["backupstatus"].ToString();
                        if((prdVer == null) || (prdVer == ""))
                        {
                            item.ProtectionData.Status = BackupProtectionStatus.Unknown;
                        }
                        else
                        {
                            item.ProtectionData.Status = (BackupProtectionStatus)Enum.Parse(typeof(BackupProtectionStatus), prdVer);
                        }
                        licStat = reader["licensestatus"].ToString();
                        if((licStat == null) || (licStat == ""))
                        {
                            item.ProtectionData.LicenseInfo = LicenseStatus.Unknown;
                        }
                        else
                        {
                            item.ProtectionData.LicenseInfo = (LicenseStatus)Enum.Parse(typeof(LicenseStatus), licStat);
                        }
                        // Appended to the field list, not to a new one. The list also serves
                        // ComputerViewModelsList, so its observers see each added item.
                        cvmList.Add(item);
                    }
                    reader.Close();
                    CloseSqlConnection();
                    return cvmList;
                }
                else
                {
                    CloseSqlConnection();
                    Console.WriteLine("Failed to connect to DB");
                    return null;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds image job view models from every job row and appends them to ivmCollection. For
        /// jobs that have an applyjob row, it also copies the assigned target and computer count
        /// into the view model.
        /// </summary>
        public ObservableCollection<ImageJobViewModel> AllImageJobsViewModelCollectionInfo()
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        var selectQuery = "SELECT * from job";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            var item = new ImageJob();
                            string jtype = "";
                            string cpr = "";
                            // The columns are read by position in the insert order of
                            // InsertImageDB. Compression (4) and the limits (10, 11) are skipped
                            // here and read by AllAdvancedOptionsInfo.
                            item.JobName = (string)reader.GetValue(0);
                            jtype = reader.GetValue(1).ToString();
                            // The job type is stored as the enum name. An empty or unknown name
                            // throws ArgumentException, which is not caught.
                            item.JobType = (BackupJobType)Enum.Parse(typeof(BackupJobType), jtype);
                            item.SourceDrives = (string)reader.GetValue(2);
                            item.Location = (string)reader.GetValue(3);
                            item.NetUserName = reader.GetValue(5).ToString();
                            item.NetPass = reader.GetValue(6).ToString();
                            cpr = reader.GetValue(7).ToString();
                            // Empty encryption text, which the insert writes for unprotected
                            // images, defaults to EncryptionType.std.
                            if(cpr == "")
                                item.Encryption = EncryptionType.std;
                            else
                                item.Encryption = (EncryptionType)Enum.Parse(typeof(EncryptionType), cpr);
                            item.ImgPass = reader.GetValue(8).ToString();
                            // Compared with lowercase "true", matching the lowercase text the
                            // inserts and updates write.
                            item.isScheduled = reader.GetValue(9).ToString().Trim().CompareTo("true") == 0 ? true : false;
                            // Password protection is derived only from a non-empty stored
                            // password. It is not stored as its own column.
                            if (item.ImgPass != "")
                                item.isPasswordProtected = true;
                            else
                                item.isPasswordProtected = false;
                            var irp = new ImageJobViewModel(item);

                            // JobExists and GetApplyJobDataFromDB each open a connection through
                            // the shared property while this reader is still running. The reader
                            // keeps reading on the connection object its command captured earlier.
                            if (JobExists(irp.Jobname))
                            {
                                string[] aData = GetApplyJobDataFromDB(irp.Jobname);
                                // Element 0 holds the trimmed target name and element 1 the
                                // trimmed applied count, both taken from applyjob.
                                irp.AssignedTarget = aData[0];
                                irp.AssignedComputers = aData[1];
                            }
                            ivmCollection.Add(irp);
                        }
                        reader.Close();
                        return ivmCollection;
                    }
                }
                else
                {
                    CloseSqlConnection();
                    Console.WriteLine("Failed to connect to DB");
                    return null;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Tells whether the applyjob table has a row for the job name. TOP 1 1 returns the value 1
        /// when a row exists, and ExecuteScalar returns null when none does.
        /// </summary>
        public Boolean JobExists(string name)
        {
            try
            {
                var selectQuery = "SELECT TOP 1 1 FROM applyjob WHERE jobname = @name;";
                if (OpenSqlConection() == true)
                {
                    var cmd = new SqlCommand(selectQuery, connection);
                    cmd.Parameters.AddWithValue("@name", name);
                    // The connection is closed before the result is tested, so the method always
                    // leaves it closed on this path.
                    var exists = cmd.ExecuteScalar();
                    CloseSqlConnection();
                    if (exists != null)
                        return true;
                    else
                        return false;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Stores or updates the target and applied count that a job was assigned, keyed by
        /// jobname. Progress and failures go to the Logger instead of the console, and callers get
        /// no result to check.
        /// </summary>
        public void InsertApplyJobData(ImageJobViewModel ImageJobObj)
        {
            try
            {
                Log.WriteLogClass("Class Execution Started for filling Apply Job Data to DB", LogMessageType.Info, LogFileLabel.WebAPI, 1589);
                Log.WriteLog("Opening SQL connection", LogMessageType.Info, LogFileLabel.WebAPI, 1590);
                if (OpenSqlConection() == true)
                {
                    Log.WriteLog("SQL connection setted up", LogMessageType.Info, LogFileLabel.WebAPI, 1593);
                    using (SqlCommand command = new SqlCommand())
                    {
                        Log.WriteLog("Writing data using SqlCommand", LogMessageType.Info, LogFileLabel.WebAPI, 1596);
                        // The batch tests for an existing row and then either updates it or
                        // inserts a new one, so a job has at most one applyjob row written through
                        // this method. The same three parameters feed both branches.
                        var insertQuery = @"if exists(SELECT * from applyjob where jobname = @assignedjob)
                                          BEGIN
                                          update applyjob set targetname = @assignedtarget,appliedcount = @assignedcomputers where jobname = @assignedjob
                                          END
                                          ELSE
                                          BEGIN
                                          insert into applyjob(jobname,targetname,appliedcount) values(@assignedjob, @assignedtarget, @assignedcomputers)
                                          END";

                        command.Connection = connection;
                        command.CommandText = insertQuery;
                        command.Parameters.AddWithValue("@assignedjob", ImageJobObj.Jobname);
                        command.Parameters.AddWithValue("@assignedtarget", ImageJobObj.AssignedTarget);
                        // AssignedComputers is stored as given, in the appliedcount column.
                        // GetApplyJobDataFromDB returns it trimmed as text.
                        command.Parameters.AddWithValue("@assignedcomputers", ImageJobObj.AssignedComputers);

                        using (SqlDataAdapter adapter = new SqlDataAdapter())
                        {
                            adapter.InsertCommand = command;
                            adapter.InsertCommand.ExecuteNonQuery();
                        }
                    }
                    CloseSqlConnection();
                    Log.WriteLog("Data Inserted Successfully", LogMessageType.Info, LogFileLabel.WebAPI, 1618);
                }
                else
                {
                    Log.WriteLog("Failed connecting to DB", LogMessageType.Error, LogFileLabel.WebAPI, 1622);
                    CloseSqlConnection();
                }
            }
            catch (SqlException ex)
            {
                // The full exception text is logged, and the connection is closed. Exceptions
                // other than SqlException are not caught here.
                Log.WriteLog(ex.ToString(), LogMessageType.Error, LogFileLabel.WebAPI, 1628);
                CloseSqlConnection();
            }
        }

        /// <summary>
        /// Returns {targetname, appliedcount} for a job, both trimmed. When the job has no row,
        /// both elements stay null. When it has several, the last row read wins. A connection
        /// failure returns null instead of the array.
        /// </summary>
        public string[] GetApplyJobDataFromDB(string JobName)
        {
            string[] AppliedJobData = new string[2];
            //target name and host count
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        var selectQuery = "SELECT * from applyjob where jobname = @JobName";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        cmd.Parameters.AddWithValue("@jobname", JobName);
                        SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            // Positions 1 and 2 follow the insert column list jobname, targetname,
                            // appliedcount. A NULL in either column throws InvalidCastException,
                            // which is not caught.
                            AppliedJobData[0] = ((string)reader.GetValue(1)).Trim();
                            AppliedJobData[1] = ((string)reader.GetValue(2)).Trim();
                        }
                        reader.Close();
                        return AppliedJobData;
                    }
                }
                else
                {
                    CloseSqlConnection();
                    Console.WriteLine("Failed to connect to DB");
                    return null;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the raw advanced-option texts of a job: compression, recovery point limit and
        /// file size limit, trimmed. Unlike AllAdvancedOptionsInfo, it leaves the empty-string
        /// meanings for the caller to interpret.
        /// </summary>
        public string[] GetAdvanceOptionsDataFromDB(string JobName)
        {
            Log.WriteLogClass("Class Execution Started for filling Advance Options Data from DB", LogMessageType.Info, LogFileLabel.WebAPI, 1686);
            // The three elements stay null when no job row matches.
            string[] aODB = new string[3];
            try
            {
                if (OpenSqlConection() == true)
                {
                    Log.WriteLog("Opening SQL connection", LogMessageType.Info, LogFileLabel.WebAPI, 1692);
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        Log.WriteLog("SQL Connection Setted up", LogMessageType.Info, LogFileLabel.WebAPI, 1695);
                        var selectQuery = "SELECT * from job where jobname = @JobName";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        cmd.Parameters.AddWithValue("@jobname", JobName);
                        ScheduleRPS items = new ScheduleRPS();
                        SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            // Positions 4, 10 and 11 follow the value order of InsertImageDB, so
                            // reordering the job columns would make these reads return other
                            // fields.
                            aODB[0] = ((string)reader.GetValue(4)).Trim(); //Compression
                            aODB[1] = ((string)reader.GetValue(10)).Trim();//Recoverypointlimit
                            aODB[2] = ((string)reader.GetValue(11)).Trim();//FileSplit option
                            
                        }
                        reader.Close();
                        Log.WriteLog("Advance Options data fetched successfully", LogMessageType.Info, LogFileLabel.WebAPI, 1709);
                        return aODB;
                    }
                }
                else
                {
                    CloseSqlConnection();
                    Log.WriteLog("Failed connecting to DB", LogMessageType.Error, LogFileLabel.WebAPI, 1716);
                    return null;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Log.WriteLog(ex.ToString(), LogMessageType.Error, LogFileLabel.WebAPI, 1723);
                return null;
            }
        }

        /// <summary>
        /// Returns six trimmed texts from the job's schedule row as written by the IND insert.
        /// Element 3 is the week-day digit string and element 5 the month-day digit string from
        /// column 7, for example "0100100" and a 32-digit string.
        /// </summary>
        public string[] GetScheduleIRPDataFromDB(string JobName)
        {
            Log.WriteLogClass("Class Execution Started for filling schedule IRP Data from DB", LogMessageType.Info, LogFileLabel.WebAPI, 1736);
            // Unmatched jobs leave all six elements null.
            string[] sData = new string[6];
            //scheduleid,jobname,start time,selected days,interval,combination of MnW
            try
            {
                if (OpenSqlConection() == true)
                {
                    Log.WriteLog("Opening SQL connection", LogMessageType.Info, LogFileLabel.WebAPI, 1742);
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        Log.WriteLog("SQL Connection Setted up", LogMessageType.Info, LogFileLabel.WebAPI, 1745);
                        var selectQuery = "SELECT * from schedule where jobname = @JobName";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        cmd.Parameters.AddWithValue("@jobname", JobName);
                        ScheduleRPS items = new ScheduleRPS();
                        SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            sData[0] = ((string)reader.GetValue(0)).Trim(); //Scheduleid
                            sData[1] = ((string)reader.GetValue(1)).Trim();//jobname
                            sData[2] = ((string)reader.GetValue(2)).Trim();//start time
                            sData[3] = ((string)reader.GetValue(3)).Trim();//selected days
                            sData[4] = ((string)reader.GetValue(4)).Trim(); //interval
                            sData[5] = ((string)reader.GetValue(7)).Trim();//MnW combination
                        }
                        reader.Close();
                        Log.WriteLog("Schedule IRP data fetched successfully", LogMessageType.Info, LogFileLabel.WebAPI, 1762);
                        return sData;
                    }
                }
                else
                {
                    CloseSqlConnection();
                    Log.WriteLog("Failed connecting to DB", LogMessageType.Error, LogFileLabel.WebAPI, 1769);
                    return null;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Log.WriteLog(ex.ToString(), LogMessageType.Error, LogFileLabel.WebAPI, 1776);
                return null;
            }
        }

        /// <summary>
        /// Returns all twelve schedule columns of the job as trimmed text, in table order. A row
        /// written by InsertScheduleINDDB comes back with empty strings in the RPS-only columns.
        /// </summary>
        public string[] GetScheduleRPSDataFromDB(string JobName)
        {
            Log.WriteLogClass("Class Execution Started for filling schedule RPS Data from DB", LogMessageType.Info, LogFileLabel.WebAPI, 1791);
            string[] sData = new string[12];
            //scheduleid,jobname,start time,selected days,base interval/combination,base start time,Base month,combintion of MW,runmorethan,time between,optimize,numberoftimes
            try
            {
                Log.WriteLog("Opening SQL connection", LogMessageType.Info, LogFileLabel.WebAPI, 1797);
                if (OpenSqlConection() == true)
                {
                    Log.WriteLog("SQL Connection Setted up", LogMessageType.Info, LogFileLabel.WebAPI, 1800);
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        Log.WriteLog("Reading data using SqlCommand", LogMessageType.Info, LogFileLabel.WebAPI, 1803);
                        var selectQuery = "SELECT * from schedule where jobname = @JobName";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        cmd.Parameters.AddWithValue("@jobname", JobName);
                        ScheduleRPS items = new ScheduleRPS();
                        SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            // The positional reads must match the column list of the schedule
                            // inserts. A NULL column would throw InvalidCastException, which the
                            // SqlException catch does not handle.
                            sData[0] = ((string)reader.GetValue(0)).Trim();//scheduleid
                            sData[1] = ((string)reader.GetValue(1)).Trim(); // jobname
                            sData[2] = ((string)reader.GetValue(2)).Trim();//start time
                            sData[3] = ((string)reader.GetValue(3)).Trim();//selected days
                            sData[4] = ((string)reader.GetValue(4)).Trim();//base interval/combination
                            sData[5] = ((string)reader.GetValue(5)).Trim();//base start time
                            sData[6] = ((string)reader.GetValue(6)).Trim();//Base month
                            sData[7] = ((string)reader.GetValue(7)).Trim();//combintion of MW
                            sData[8] = ((string)reader.GetValue(8)).Trim(); //runmorethan every day
                            sData[9] = ((string)reader.GetValue(9)).Trim();//time between backups
                            sData[10] = ((string)reader.GetValue(10)).Trim();//optimize
                            sData[11] = ((string)reader.GetValue(11)).Trim();//numberoftimes
                        }
                        reader.Close();
                        Log.WriteLog("Schedule RPS data fetched successfully", LogMessageType.Info, LogFileLabel.WebAPI, 1828);
                        return sData;
                    }
                }
                else
                {
                    CloseSqlConnection();
                    Log.WriteLog("Failed connecting to DB", LogMessageType.Error, LogFileLabel.WebAPI, 1835);
                    return null;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Log.WriteLog(ex.ToString(), LogMessageType.Error, LogFileLabel.WebAPI, 1842);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds a ScheduleRPS from the job's schedule row. It undoes the encodings of
        /// InsertScheduleRPSDB and fills defaults for empty columns: start time now plus five
        /// minutes, monthly interval, "1 Hour", never, and "2".
        /// </summary>
        public ScheduleRPS AllScheduleRPSInfo(string JobName)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        var selectQuery = "SELECT * from schedule where jobname = @JobName";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        cmd.Parameters.AddWithValue("@jobname", JobName);
                        ScheduleRPS items = new ScheduleRPS();
                        SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            string start = "";
                            string weekDays = "";
                            string baseMn = "";
                            items.scheduleid = (string)reader.GetValue(0);
                            items.JobName = (string)reader.GetValue(1);
                            // Read as text, for example "14:30". Only the empty string triggers
                            // the default below.
                            start = (string)reader.GetValue(2);

                            // The default start is five minutes after now, stored without zero
                            // padding. At 09:58 this gives {"10","3"}, which the next save writes
                            // as "10:3".
                            if(start == "")
                            {
                                DateTime fiveMinutesFromNow = DateTime.Now.AddMinutes(5);
                                items.startTime[0] = fiveMinutesFromNow.Hour.ToString();
                                items.startTime[1] = fiveMinutesFromNow.Minute.ToString();
                            }
                            else
                            {
                                // Split on ':' replaces the whole array, so "14:30" gives
                                // {"14","30"}, and text with more colons gives more elements.
                                items.startTime = start.Split(':');
                            }
                            
                            weekDays = (string)reader.GetValue(3);
                            // One digit per character is copied into the existing array, so
                            // "0100100" sets elements 1 and 4 to 1. A string longer than the array
                            // throws IndexOutOfRangeException. A non-digit character throws
                            // FormatException. Neither is caught.
                            for (int i = 0; i < weekDays.Length; i++)
                            {
                                items.weekDays[i] = Convert.ToInt32(weekDays[i].ToString());
                            }
                            baseMn = reader.GetValue(4).ToString();
                            // Only these two texts take the custom path. "custom weekly" splits
                            // into BaseInterval "custom" and RPSBaseCustomInterval "weekly",
                            // mirroring how the insert appends the custom part.
                            if ((baseMn == "custom weekly") || (baseMn == "custom monthly"))
                            {
                                string[] temp = baseMn.Split(' ');
                                items.baseInterval = (BaseInterval)Enum.Parse(typeof(BaseInterval), temp[0]);
                                items.customBaseInterval = (RPSBaseCustomInterval)Enum.Parse(typeof(RPSBaseCustomInterval), temp[1]);
                            }
                            else if (baseMn == "")
                            {
                                // An empty base interval defaults to monthly. Any other text must
                                // be a BaseInterval name, or the Enum.Parse below throws
                                // ArgumentException, which is not caught.
                                items.baseInterval = BaseInterval.monthly;
                            }
                            else
                            {
                                items.baseInterval = (BaseInterval)Enum.Parse(typeof(BaseInterval), baseMn);
                            }

                            string bWeen = "";
                            bWeen = (string)reader.GetValue(5);
                            for (int i = 0; i < bWeen.Length; i++)
                            {
                                items.baseWeekDays[i] = Convert.ToInt32(bWeen[i].ToString());
                            }
                            string bTim = "";
                            bTim = (string)reader.GetValue(6);
                            // The base start time gets the same five-minute default as the start
                            // time when the column is empty.
                            if (bTim == "")
                            {
                                DateTime fiveMinutesFromNow = DateTime.Now.AddMinutes(5);
                                items.baseStartTime[0] = fiveMinutesFromNow.Hour.ToString();
                                items.baseStartTime[1] = fiveMinutesFromNow.Minute.ToString();
                            }
                            else
                            {
                                items.baseStartTime = bTim.Split(':');
                            }
                            string bmon = "";
                            bmon = (string)reader.GetValue(7);
                            // The base month days come from column 7, one digit per day, with the
                            // same length limit as the week days.
                            for (int i = 0; i < bmon.Length; i++)
                            {
                                items.baseMonthDays[i] = Convert.ToInt32(bmon[i].ToString());
                            }
                            // Compared with lowercase "true", matching the text written by both
                            // RPS writers.
                            items.runMoreThanOnce = reader.GetValue(8).ToString().Trim().CompareTo("true") == 0 ? true : false;
                            string btw = "";
                            btw = (string)reader.GetValue(9);
                            // Empty time-between-backups text becomes "1 Hour". Any stored text is
                            // kept without validation.
                            if (btw == "")
                                items.timeBtwBackup = "1 Hour";
                            else
                                items.timeBtwBackup = btw;
                            string optimizeOP = "";
                            optimizeOP = reader.GetValue(10).ToString();
                            if (optimizeOP == "")
                                items.optimizeOption = OptimizeType.never;
                            else
                                items.optimizeOption = (OptimizeType)Enum.Parse(typeof(OptimizeType), optimizeOP);
                            string noOfTimes = "";
                            noOfTimes = (string)reader.GetValue(11);
                            // An empty number of times becomes "2". IND rows always store "" here,
                            // so reading one through this method also gives "2".
                            if (noOfTimes == "")
                                items.noOfTimes = "2";
                            else
                                items.noOfTimes = noOfTimes;
                        }
                        reader.Close();
                        // With no matching row, this returns the ScheduleRPS as its constructor
                        // built it, not null.
                        return items;
                    }
                }
                else
                {
                    CloseSqlConnection();
                    Console.WriteLine("Failed to connect to DB");
                    return null;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds a ScheduleIND from the job's schedule row, reading the week days from column 3
        /// and the month days from column 7. The interval defaults to weekly when none is stored.
        /// </summary>
        public ScheduleIND AllScheduleINDInfo(string JobName)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        var selectQuery = "SELECT * from schedule where jobname = @JobName";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        cmd.Parameters.AddWithValue("@jobname", JobName);
                        ScheduleIND items = new ScheduleIND();
                        SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            string start = "";
                            string baseInt = "";
                            items.scheduleid = (string)reader.GetValue(0);
                            items.JobName = (string)reader.GetValue(1);
                            start = (string)reader.GetValue(2);
                            // An empty start time gets the same five-minute-ahead default as the
                            // RPS reader, for example {"10","3"} at 09:58.
                            if (start == "")
                            {
                                DateTime fiveMinutesFromNow = DateTime.Now.AddMinutes(5);
                                items.StartTime[0] = fiveMinutesFromNow.Hour.ToString();
                                items.StartTime[1] = fiveMinutesFromNow.Minute.ToString();
                            }
                            else
                            {
                                items.StartTime = start.Split(':');
                            }

                            string baseWeek = "";
                            baseWeek = (string)reader.GetValue(3);
                            // Each character fills one element of IndWeekDays, so "0010000" sets
                            // element 2. A longer string than the array overflows it and throws
                            // IndexOutOfRangeException.
                            for (int i = 0; i < baseWeek.Length; i++)
                            {
                                items.IndWeekDays[i] = Convert.ToInt32(baseWeek[i].ToString());
                            }
                            string baseMonth = "";
                            baseMonth = (string)reader.GetValue(7);
                            for (int i = 0; i < baseMonth.Length; i++)
                            {
                                items.IndMonthDays[i] = Convert.ToInt32(baseMonth[i].ToString());
                            }
                            baseInt = reader.GetValue(4).ToString();
                            // Only text that starts with "weekly" or "monthly" is parsed. Anything
                            // else, including the "" that UpdateScheduleINDDB stores when no day
                            // is ticked, gives INDInterval.weekly.
                            if ((baseInt.Length > 0) && (baseInt.StartsWith("weekly")|| baseInt.StartsWith("monthly")))
                                items.IndInterval = (INDInterval)Enum.Parse(typeof(INDInterval), baseInt);
                            else
                                items.IndInterval = INDInterval.weekly;
                        }
                        reader.Close();
                        return items;
                    }
                }
                else
                {
                    CloseSqlConnection();
                    Console.WriteLine("Failed to connect to DB");
                    return null;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds AdvancedOptions for a job from columns 4, 10 and 11 of its job row, turning
        /// empty strings back into "not selected" flags.
        /// </summary>
        public AdvancedOptions AllAdvancedOptionsInfo(string JobName)
        {
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        var selectQuery = "SELECT * from job where jobname = @JobName";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        cmd.Parameters.AddWithValue("@jobname", JobName);
                        AdvancedOptions items = new AdvancedOptions();
                        SqlDataReader reader = cmd.ExecuteReader();
                        while (reader.Read())
                        {
                            string cte="" ;
                            string fst = "";
                            cte = reader.GetValue(4).ToString();
                            // Compression has no empty-string fallback. Empty or unknown text
                            // throws ArgumentException, which is not caught here.
                            items.Compression = (CompressionType)Enum.Parse(typeof(CompressionType), cte);
                            // The limit stays as text, and an empty string is the only marker that
                            // no limit is set.
                            items.RecoveryPointLimit = (string)reader.GetValue(10);
                            if(items.RecoveryPointLimit == "")
                                items.IsLimitSelected = false;
                            else
                                items.IsLimitSelected = true;
                            fst = reader.GetValue(11).ToString();
                            // An empty file size means no splitting, and DivideSize then defaults
                            // to _640.
                            if (fst == "")
                            {
                                items.DivideSize = DivideSizeType._640;
                                items.IsDivideFileSelected = false;
                            }
                            else
                            {
                                // A non-empty size must be a DivideSizeType member name, because
                                // the insert stores DivideSize.ToString().
                                items.DivideSize = (DivideSizeType)Enum.Parse(typeof(DivideSizeType), fst);
                                items.IsDivideFileSelected = true;
                            }    
                        }
                        reader.Close();
                        return items;
                    }
                }
                else
                {
                    CloseSqlConnection();
                    Console.WriteLine("Failed to connect to DB");
                    return null;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        // Gets all the computers from the database

        public ObservableCollection<Computer> GetComputersFromDB()
        {
            try
            {
                // Unlike LoadComputersFromDB, this builds a new local list on each call, so
                // repeated calls do not pile up rows. Columns are read by name, with NULL becoming
                // "".
                ObservableCollection<Computer> computers = new ObservableCollection<Computer> { };
                var selectQuery = "SELECT * FROM clients";
                if (OpenSqlConection() == true)
                {
                    var cmd = new SqlCommand(selectQuery, connection);
                    var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        var item = new Computer();
                        item.Name = Convert.ToString(reader["host"]);
                        item.UserName = Convert.ToString(reader["username"]);
                        item.Password = Convert.ToString(reader["pwd"]);
                        item.Domain = Convert.ToString(reader["domain"]);
                        // Compared after trimming against "True", the text InsertComputersToDB and
                        // UpdateComputersToDB write.
                        item.UseGlobalDomainCredentials = Convert.ToString(reader["globalcredentials"]).Trim().CompareTo("True") == 0 ? true : false;
                        item.IsPlatformChecked = Convert.ToString(reader["platform"]).Trim().CompareTo("True") == 0 ? true : false;
                        computers.Add(item);
                    }
                    reader.Close();
                    CloseSqlConnection();
                    return computers;
                }
                else
                {
                    CloseSqlConnection();
                    Console.WriteLine("Failed to connect to DB");
                    return null;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Uses the same by-name mapping and Unknown fallbacks as AllComputersViewModelInfo, but
        /// appends into cvmCollection and returns it. Each call therefore adds every clients row
        /// again.
        /// </summary>
        public ComputerViewModelCollection AllComputersViewModelCollectionInfo()
        {
            try
            {
                var selectQuery = "SELECT * FROM clients";
                if (OpenSqlConection() == true)
                {
                    var cmd = new SqlCommand(selectQuery, connection);
                    var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        var item = new ComputerViewModel(new Computer());
                        string prdVer = "";
                        string licStat = "";
                        item.Name = Convert.ToString(reader["host"]);
                        item.UserName = Convert.ToString(reader["username"]);
                        item.EncryptedPwd = Convert.ToString(reader["pwd"]);
                        item.Domain = Convert.ToString(reader["domain"]);
                        item.UseGlobalDomainCredentials = Convert.ToString(reader["globalcredentials"]).Trim().CompareTo("True") == 0 ? true : false;
                        item.IsPlatformSelected = Convert.ToString(reader["platform"]).Trim().CompareTo("True") == 0 ? true : false;
                        item.PlatformInfo = getPlatform(reader["platform"].ToString());
                        item.ProtectionData.AgentVersion = Convert.ToString(reader["productversion"]);
                        // ToString on DBNull gives "", so a NULL status takes the Unknown branch.
                        // Only non-empty text goes through Enum.Parse.
                        prdVer = reader["backupstatus"].ToString();
                        if ((prdVer == null) || (prdVer == ""))
                        {
                            item.ProtectionData.Status = BackupProtectionStatus.Unknown;
                        }
                        else
                        {
                            item.ProtectionData.Status = (BackupProtectionStatus)Enum.Parse(typeof(BackupProtectionStatus), prdVer);
                        }
                        licStat = reader["licensestatus"].ToString();
                        if ((licStat == null) || (licStat == ""))
                        {
                            item.ProtectionData.LicenseInfo = LicenseStatus.Unknown;
                        }
                        else
                        {
                            item.ProtectionData.LicenseInfo = (LicenseStatus)Enum.Parse(typeof(LicenseStatus), licStat);
                        }
                        cvmCollection.Add(item);
                    }
                    reader.Close();
                    CloseSqlConnection();
                    return cvmCollection;
                }
                else
                {
                    CloseSqlConnection();
                    Console.WriteLine("Failed to connect to DB");
                    return null;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns false when the connection cannot be opened or when running the batch raises a
        /// SqlException.
        /// </summary>
        public bool ContainsViewModel(ComputerViewModel item)
        {
            try
            {
                var selectQuery = @"if exists(select 1 from clients where host = @name)";
                    if (OpenSqlConection() == true)
                {
                    var cmd = new SqlCommand(selectQuery, connection);                    
                    command.Parameters.AddWithValue("@name", item.Name);
                    return (bool)cmd.ExecuteScalar();
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Follows the same open, run and return-false-on-SqlException pattern as
        /// ContainsViewModel.
        /// </summary>
        public bool CanRemoveComputer(Computer item)
        {
            try
            {
                var selectQuery = @"if exists(select 1 from clients where host = @name)";
                if (OpenSqlConection() == true)
                {
                    var cmd = new SqlCommand(selectQuery, connection);
                    command.Parameters.AddWithValue("@name", item.Name);
                    return (bool)cmd.ExecuteScalar();
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Checks only the clients table, so a database with jobs or schedules but no computers
        /// counts as empty. Connection failures and SqlException also return true, so callers
        /// cannot tell an empty database from an unreachable one.
        /// </summary>
        public bool IsDataBaseEmpty()
        {
            try
            {
                var selectQuery = "SELECT TOP 1 1 FROM clients";
                if (OpenSqlConection() == true)
                {
                    var cmd = new SqlCommand(selectQuery, connection);
                    // ExecuteScalar returns null when the query yields no row, which is the empty
                    // case.
                    var exists = cmd.ExecuteScalar();
                    CloseSqlConnection();
                    if (exists != null)
                        return false;
                    else
                        return true;
                }
                else
                {
                    CloseSqlConnection();
                    return true;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return true;
            }
        }
        // Check whether the Computer item is already exists in database 

        public bool ItemExists(Computer item)
        {
            try
            {
                var selectQuery = "SELECT TOP 1 1 FROM clients WHERE host = @name;";
                if (OpenSqlConection() == true)
                {
                    var cmd = new SqlCommand(selectQuery, connection);
                    cmd.Parameters.AddWithValue("@name", item.Name);
                    var exists = cmd.ExecuteScalar();
                    CloseSqlConnection();
                    if (exists != null)
                        return true;
                    else
                        return false;
                }
                else
                {
                    CloseSqlConnection();
                    return false;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return false;
            }

        }

        // To calculate the row count for the table
        public int rowCount()
        {
            try
            {
                // Runs on the connection property as it stands and opens nothing itself, so the
                // caller must already hold an open connection, as the schedule inserts do. On
                // SqlException it closes that connection and returns 0, which those inserts treat
                // as an empty table.
                int count = (int)(new SqlCommand("SELECT COUNT(*) FROM schedule", connection).ExecuteScalar());
                return count;
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return 0;
            }

        }

        // To collect backup status chart info

        public int[] CollectBackupStatus()
        {
            // The four slots hold counts of AtRisk, BackedUp and NeedAttention clients, then all
            // the rest. On a failed open or a SqlException, the array comes back as all zeros.
            int[] chartArray = new int[4];
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        // LIKE without wildcards matches the whole stored text, so only the exact
                        // enum name counts. Case sensitivity follows the column collation.
                        var selectQuery = "SELECT Count(*) FROM clients WHERE backupstatus like 'AtRisk'";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        chartArray[0] = (int)(cmd.ExecuteScalar());
                        selectQuery = "SELECT Count(*) FROM clients WHERE backupstatus like 'BackedUp'";
                        cmd.CommandText = selectQuery;
                        chartArray[1] = (int)(cmd.ExecuteScalar());
                        selectQuery = "SELECT Count(*) FROM clients WHERE backupstatus like 'NeedAttention'";
                        cmd.CommandText = selectQuery;
                        chartArray[2] = (int)(cmd.ExecuteScalar());
                        selectQuery = "SELECT Count(*) FROM clients";
                        cmd.CommandText = selectQuery;
                        // The last slot is the remainder: 10 clients with 3 at risk, 4 backed up
                        // and 1 needing attention give 2. It includes rows still empty or Unknown.
                        chartArray[3] = ((int)(cmd.ExecuteScalar())) - chartArray[0] - chartArray[1] - chartArray[2];
                        CloseSqlConnection();
                        return chartArray;
                    }
                }
                else
                {
                    CloseSqlConnection();
                    return chartArray;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return chartArray;
            }
        }

        // To collect license status chart info

        public int[] CollectLicenseStatus()
        {
            // The slots hold counts of Activated, Expired and TrialPeriod licenses, plus the
            // remainder. The names match the text UpdateComputersAfterConnect writes from
            // LicenseStatus.
            int[] chartArray = new int[4];
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        var selectQuery = "SELECT Count(*) FROM clients WHERE licensestatus like 'Activated'";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        chartArray[0] = (int)(cmd.ExecuteScalar());
                        selectQuery = "SELECT Count(*) FROM clients WHERE licensestatus like 'Expired'";
                        cmd.CommandText = selectQuery;
                        chartArray[1] = (int)(cmd.ExecuteScalar());
                        selectQuery = "SELECT Count(*) FROM clients WHERE licensestatus like 'TrialPeriod'";
                        cmd.CommandText = selectQuery;
                        chartArray[2] = (int)(cmd.ExecuteScalar());
                        selectQuery = "SELECT Count(*) FROM clients";
                        cmd.CommandText = selectQuery;
                        // The remainder works the same way: with 8 clients and 5, 1 and 1 in the
                        // first three slots, slot 3 holds 1. It covers empty or Unknown licenses.
                        chartArray[3] = ((int)(cmd.ExecuteScalar())) - chartArray[0] - chartArray[1] - chartArray[2];
                        CloseSqlConnection();
                        return chartArray;
                    }
                }
                else
                {
                    CloseSqlConnection();
                    return chartArray;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return chartArray;
            }
        }
        // To collect version info chart info
        public int[] CollectVersionInfo()
        {
            // Groups clients by the first two characters of the stored version text, with a
            // remainder slot for everything else.
            int[] chartArray = new int[4];
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        // Each bracket matches one character, so '[2][2]%' matches any
                        // productversion text that starts with "22". The next two patterns do the
                        // same for "23" and "24".
                        var selectQuery = "SELECT Count(*) FROM clients WHERE productversion like '[2][2]%'";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        chartArray[0] = (int)(cmd.ExecuteScalar());
                        selectQuery = "SELECT Count(*) FROM clients WHERE productversion like '[2][3]%'";
                        cmd.CommandText = selectQuery;
                        chartArray[1] = (int)(cmd.ExecuteScalar());
                        selectQuery = "SELECT Count(*) FROM clients WHERE productversion like '[2][4]%'";
                        cmd.CommandText = selectQuery;
                        chartArray[2] = (int)(cmd.ExecuteScalar());
                        selectQuery = "SELECT Count(*) FROM clients";
                        cmd.CommandText = selectQuery;
                        // Versions that start otherwise, including empty defaults, fall into the
                        // remainder. For example, 6 clients with 2, 1 and 0 in the first three
                        // slots give 3.
                        chartArray[3] = ((int)(cmd.ExecuteScalar())) - chartArray[0] - chartArray[1] - chartArray[2];
                        CloseSqlConnection();
                        return chartArray;
                    }
                }
                else
                {
                    CloseSqlConnection();
                    return chartArray;
                }
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return chartArray;
            }
        }

        // To collect platform chart info
        public int[] CollectPlatformInfo()
        {
            // Slot 0 counts platform text starting with "F", which getPlatform reads as Windows.
            // Slot 1 counts text starting with "T", read as Linux. Other text is counted in
            // neither slot, and there is no remainder slot.
            int[] chartArray = new int[2];
            try
            {
                if (OpenSqlConection() == true)
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        var selectQuery = "SELECT Count(*) FROM clients WHERE platform like '[F]%'";

                        cmd.Connection = connection;
                        cmd.CommandText = selectQuery;
                        chartArray[0] = (int)(cmd.ExecuteScalar());
                        selectQuery = "SELECT Count(*) FROM clients WHERE platform like '[T]%'";
                        cmd.CommandText = selectQuery;
                        chartArray[1] = (int)(cmd.ExecuteScalar());
                    }
                    CloseSqlConnection();
                    return chartArray;
                }
                // Reached only when OpenSqlConection returned false, so the array is still all
                // zeros.
                CloseSqlConnection();
                return chartArray;
            }
            catch (SqlException ex)
            {
                CloseSqlConnection();
                Console.WriteLine(ex.Message);
                return chartArray;
            }
        }

        /// <summary>
        /// Returns true when at least one client has platform text 'False', which getPlatform reads
        /// as Windows, and a productversion other than '-'. It returns false when there is none or
        /// the connection fails.
        /// </summary>
        public Boolean PlatformConnectionCheck()
        {
            try
            {
                if(OpenSqlConection() == true)
                {
                    // The count goes through ToString and Int32.Parse rather than a direct cast.
                    // The result is the same int for a COUNT.
                    if (Int32.Parse(new SqlCommand("SELECT Count(*) FROM clients WHERE platform = 'False' and productversion != '-'", connection).ExecuteScalar().ToString()) > 0)//for connection attempt, to show loader screen
                        return true;
                }
            }
            catch(Exception)
            {
                // Unlike the other methods, this catches every exception type and returns false
                // after closing the connection.
                CloseSqlConnection();
            }
            return false;
        }
    }
}
