/*
 * Builds a text report of SQL Server diagnostics for one product's database and hands it to the
 * collector framework as a captured file. Run picks a connection (the SQL database for "EV", the
 * product's configuration database otherwise), wraps it in a SqlScriptCollector, opens the capture
 * file, then calls the Get* section writers in a fixed order before closing and collecting the
 * file. Each section catches its own exceptions and writes the message followed by a marker naming
 * the section, so one failing query leaves a note in the report and the remaining sections still
 * run. The version string read once in Run is passed to the sections that choose a query or skip
 * themselves by version. Every section writes through the shared SqlCollector field and relies on
 * Run having opened the file first.
 */
using System;
using System.Data;
using Gardetec.Help;
using Gardetec.Diag.Framework;
using Gardetec.Diag.Tables;

namespace Gardetec.Diag.Products
{
	/// <summary>
	/// Collector step that writes the SQL Server report; its result reaches the framework only as
	/// the SdCmdTbl.Status returned from Run.
	/// </summary>
	public class ScSqlServerInfo : Collector
	{
	    /// <summary>
	    /// Created in Run once both databases are open, and null before that, which is why the
	    /// catch block in Run checks it before closing the file.
	    /// </summary>
	    private SqlScriptCollector SqlCollector;
	    /// <summary>
	    /// Connection that every section query runs on; its DataSource names the server in the
	    /// report, and its DbName feeds the backup filter, sp_helpdb and DBCC CHECKDB.
	    /// </summary>
	    private CommonDb SqlDb;
	    /// <summary>
	    /// Second database handed to SqlScriptCollector; for "EV" it is opened from the SQL server
	    /// named by SqlDb, otherwise it is the framework's own Db.
	    /// </summary>
	    private Db SvrVDB;

	    public string Product { get; set; }

	    public override string ProgressOperation { get { return "ScSqlServerInfo_LT"; } } 

		/// <summary>
		/// Returns Failed when a database can't be opened, the capture file can't be opened or the
		/// file can't be collected, and Error when an exception escapes. Otherwise it returns
		/// Success, even if some sections wrote error messages, because each section catches its
		/// own exceptions.
		/// </summary>
		public override SdCmdTbl.Status Run()
		{
		    try
		    {		       
		        // "EV" reads its SQL database directly; any other ForProduct value is passed on so
		        // that product's configuration database is found instead.
		        if (base.ForProduct == "EV")
		            this.SqlDb = EVUtils.GetSqlDb(base.Db);
		        else                
		            this.SqlDb = EVUtils.GetConfigDb(base.Db, base.ForProduct);                

                // With no SQL connection nothing can be queried, so the failure is logged to the
                // framework's Db and no capture file is created.
                if (this.SqlDb == null)
		        {
		            new CmdLogEntry(new ObjectName(this), SdCmdLogTbl.EntryType.Failure, "Not able to connect to database").Write(Db);
                    return SdCmdTbl.Status.Failed;
		        }

                // The second handle depends on the same product split as above: for "EV" it is
                // opened by the data source of the connection just found.
                if (base.ForProduct == "EV")
                    this.SvrVDB = Globals.UserSdb.Current.OpenDb(this.SqlDb.DataSource, true);
                else
                    this.SvrVDB = base.Db;

                // Checked separately because OpenDb can return null even when SqlDb was found; the
                // log entry again goes to the framework's Db.
                if (this.SvrVDB == null)
                {
                    new CmdLogEntry(new ObjectName(this), SdCmdLogTbl.EntryType.Failure, "Not able to open database").Write(Db);
                    return SdCmdTbl.Status.Failed;
                }

                // Both handles must be ready here, because every Append call below goes through
                // this collector.
                SqlCollector = new SqlScriptCollector(this.SqlDb, this.SvrVDB);

                string capturefile;
                // The file name carries the product, so "EV" gives SqlServerInfoEV.txt. The out
                // path in capturefile is needed later by CollectTempFile. If opening fails, Run
                // returns Failed before anything is written.
                if (!this.SqlCollector.OpenFile("SqlServerInfo" + base.ForProduct + ".txt", out capturefile))
                    return SdCmdTbl.Status.Failed;                

                this.SqlCollector.AppendToFile("SQL Server information begins");
                this.SqlCollector.AppendNewLine();

                this.SqlCollector.AppendToFile("SQL Server name: " + this.SqlDb.DataSource);
                this.SqlCollector.AppendNewLine();

                this.SqlCollector.AppendToFile("SQL Server Version information:");
                // Here AppendTable takes query text, which suits queries that return a single
                // result set. Batches that may return several sets are run through
                // Sql.ExecuteDataSet instead, and each table is passed in separately.
                this.SqlCollector.AppendTable(@"SELECT SERVERPROPERTY ('productversion') AS 'SQL Version', SERVERPROPERTY ('productlevel') AS 'SQL Release Level', SERVERPROPERTY ('edition') AS 'SQL Edition'");
                this.SqlCollector.AppendTable(@"SELECT SERVERPROPERTY('ComputerNamePhysicalNetBIOS') AS [CurrentNodeName]");                
                this.SqlCollector.AppendNewLine();

                // Read once as text such as "15.0.2000.5" and handed to each section that compares
                // it against "9" or "10". This call is outside any section's try block, so if it
                // throws, Run goes to its catch, closes the file without collecting it and returns
                // Error.
                string sVersion = Sql.ExecuteScalar<string>(this.SqlDb, @"select SERVERPROPERTY('ProductVersion')");

                //Server up time
                GetUptime(sVersion);

                //SQL Instances
                GetInstances(sVersion);
                
                //SQL Configurations
                GetServerConfig();

                //SQL Properties
                GetPropConfig(sVersion);

                //Database Compatibility Level
                GetCompatibilityInfo(sVersion);

                //Free Drive Space
                GetFreeDriveSpace(sVersion);

                //Transaction Log Information
                GetTransactioLogInfo();

                //Help Database Information
                GetHelpDbInfo();

                //Database File Information
                GetDBFileInfo();

                //Table Size Information
                GetTableSpaceUSed();

                //Table Indexes Information
                GetTableIndexInfo(sVersion);

                //Identity Information (Applicable to SQL Server 2005)
                GetIndentityInfo(sVersion);

                //Statistics Information (Applicable to SQL Server 2005)
                GetStatisticsInfo(sVersion);

                //Index Fragmentation(Applicable to SQL Server 2005)
                GetFragmentationInfo(sVersion);

                //Backup Information
                GetBackupInfo();

                //DBCC CheckDB Information
                this.GetCheckDBInfo();

                //SP_WHO2 Information
                this.Getsp_who2Info();

                //Database Roles
                this.GetPermRolesInfo();



                // The closing marker is written only when every section has returned, so a report
                // that lacks it was cut short by an exception in Run.
                this.SqlCollector.AppendToFile("SQL Server information ends.");
                // The file has to be closed before CollectTempFile takes it, so the collected copy
                // holds everything appended above.
                this.SqlCollector.CloseFile();

                // The destination folder is built from the product, so "EV" yields
                // DataByApplication_LT\Gardetec_LT\EV_LT\SQLServerInfo_LT.
                if (!this.SqlCollector.CollectTempFile(capturefile, null,
                        String.Format(@"DataByApplication_LT\Gardetec_LT\{0}_LT\SQLServerInfo_LT", base.ForProduct)))
                    return SdCmdTbl.Status.Failed;

                return SdCmdTbl.Status.Success;
		    }
		    catch(Exception e)
		    {
                // The exception may come from the lookups before the collector exists, so the null
                // check avoids a second exception here. On this path the file is closed but not
                // collected.
                if (this.SqlCollector != null)
                    this.SqlCollector.CloseFile();
                
                // Returning Error rather than Failed separates unexpected exceptions from the
                // checked failures above.
                e.ReportTo(ReportException.To.Log, Db);
                return SdCmdTbl.Status.Error;                
		    }
		}

        /// <summary>
        /// Doubles each single quote so the value can sit inside a T-SQL '...' literal, and turns
        /// null into an empty string. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Wraps the value in brackets and doubles each closing bracket so it reads as one T-SQL
        /// identifier. For example, a]b becomes [a]]b], and null becomes [].
        /// </summary>
        private static string QuoteIdentifier(string value)
        {
            return "[" + (value ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Writes the server start time and splits the time since then into days, hours, minutes
        /// and seconds. For example, 93784 seconds gives 93784 / 86400 = 1 day, 7384 / 3600 = 2
        /// hours (7384 is the remainder), 184 / 60 = 3 minutes and 93784 % 60 = 4 seconds.
        /// </summary>
        private void GetUptime(string version)
        {
            // The version comparison is outside the try, so if it throws, the exception reaches
            // Run, which stops the whole report with Error.
            SdVersion.Result result = new SdVersion(SdVersion.Type.SqlServer, version).CompareTo("10");
            try
            {
                if (SdVersion.IsResultGreaterThanOrEqual(result))
                {
                    // Versions at or above "10" read the start time from
                    // sys.dm_os_sys_info.sqlserver_start_time.
                    this.SqlCollector.AppendTable(@"SELECT sqlserver_start_time Server_Start_Time
							, (DATEDIFF(SECOND, sqlserver_start_time, GETDATE()) / 86400) Days_online
							, ((DATEDIFF(SECOND, sqlserver_start_time, GETDATE()) % 86400) / 3600) Hours_online
							, (((DATEDIFF(SECOND, sqlserver_start_time, GETDATE()) % 86400) % 3600) / 60) Minutes_online
							, DATEDIFF(SECOND, sqlserver_start_time, GETDATE()) % 60 Seconds_online
							FROM sys.dm_os_sys_info");
                }
                else
                {
                    // Older versions use the login time of session 1 in sysprocesses as the server
                    // start time.
                    this.SqlCollector.AppendTable(@"SELECT login_time AS Server_Start_Time
							, (DATEDIFF(SECOND, login_time, GETDATE()) / 86400) Days_online
							, ((DATEDIFF(SECOND, login_time, GETDATE()) % 86400) / 3600) Hours_online
							, (((DATEDIFF(SECOND, login_time, GETDATE()) % 86400) % 3600) / 60) Minutes_online
							, DATEDIFF(SECOND, login_time, GETDATE()) % 60 Seconds_online
							FROM master.sys.sysprocesses
							WHERE spid = 1");
                }
            }
            catch(Exception ex)            
            {
                // Every section follows this pattern: the message and a marker with the method
                // name go into the report, and the section ends without rethrowing.
                this.SqlCollector.AppendToFile(ex.Message + "===========GetUptime");
                return;                
            }            
        }

        /// <summary>
        /// Runs only for version "9" and above. Below that nothing is written, not even the
        /// heading. The query reads the InstalledInstances registry value through xp_regread into a
        /// table variable and then selects the names from it.
        /// </summary>
        private void GetInstances(string version)
        {
            SdVersion.Result result = new SdVersion(SdVersion.Type.SqlServer, version).CompareTo("9");
            if (SdVersion.IsResultGreaterThanOrEqual(result))
            {
                this.SqlCollector.AppendToFile("SQL Instances on SQL Server:");
                try
                {
                    // INSERT ... EXECUTE returns no result set of its own, so the tables returned
                    // come from the final SELECT. Each one is written followed by a blank line.
                    foreach (DataTable table in Sql.ExecuteDataSet(SqlDb, @"DECLARE @GetInstances TABLE
							( Value nvarchar(100),
							 InstanceNames nvarchar(100),
							 Data nvarchar(100))
							INSERT INTO @GetInstances
							EXECUTE xp_regread
							  @rootkey = 'HKEY_LOCAL_MACHINE',
							  @key = 'SOFTWARE\Microsoft\Microsoft SQL Server',
							  @value_name = 'InstalledInstances'
							SELECT InstanceNames FROM @GetInstances", DbException.ThrowProgrammingError).Tables)
                    {
                        this.SqlCollector.AppendTable(table);
                        this.SqlCollector.AppendNewLine();
                    }
                }
                catch(Exception ex)            
                {
                    this.SqlCollector.AppendToFile(ex.Message + "===========GetInstances");
                    return;
                }
                // Reached only when the query succeeds, because the catch returns first.
                this.SqlCollector.AppendNewLine();
            }
        }

        /// <summary>
        /// Has no version check, so it runs on every server. xp_msver may return one or more
        /// tables, and each is written with no blank line between them.
        /// </summary>
        private void GetServerConfig()
        {
            this.SqlCollector.AppendToFile("SQL Server Configuration:");
            try
            {
                foreach (DataTable table in Sql.ExecuteDataSet(SqlDb, @"EXEC xp_msver", DbException.ThrowProgrammingError).Tables)
                {
                    this.SqlCollector.AppendTable(table);
                }
                this.SqlCollector.AppendNewLine();
            }
            catch(Exception ex)            
            {
                this.SqlCollector.AppendToFile(ex.Message + "===========GetServerConfig");
                return;
            }            
        }

        private void GetPropConfig(string version)
        {
            SdVersion.Result result = new SdVersion(SdVersion.Type.SqlServer, version).CompareTo("9");
            if (SdVersion.IsResultGreaterThanOrEqual(result))
            {
                try
                {
                    // The batch turns on 'show advanced options' and runs RECONFIGURE so the
                    // sp_configure list includes advanced settings, then ends by setting the
                    // option back to 0. This changes server configuration for as long as the batch
                    // runs.
                    DataSet ds = Sql.ExecuteDataSet(SqlDb, @"EXEC sp_configure 'show advanced options', 1
														RECONFIGURE
														EXEC sp_configure
														SELECT * FROM sys.dm_os_cluster_nodes
														PRINT 'SQL Server Memory Configuration:'
														EXEC sp_configure 'min server memory (MB)'
														EXEC sp_configure 'max server memory (MB)'
														EXEC sp_configure 'show advanced options', 0
														RECONFIGURE", DbException.ThrowProgrammingError);
                    // Fewer than four result sets means the batch did not reach the memory
                    // settings, so nothing is written and the report moves on.
                    if (ds == null || ds.Tables.Count < 4)
                        return;


                    this.SqlCollector.AppendToFile("SQL Server Properties Configuration:");
                    // Result sets are taken by position: the full sp_configure list, the cluster
                    // nodes, then min server memory, then max server memory. The memory header
                    // comes from this code because the PRINT in the batch does not produce a
                    // table. Adding a query to the batch shifts these indexes.
                    this.SqlCollector.AppendTable(ds.Tables[0]);
                    this.SqlCollector.AppendNewLine();
                    this.SqlCollector.AppendTable(ds.Tables[1]);
                    this.SqlCollector.AppendNewLine();
                    this.SqlCollector.AppendToFile("SQL Server Memory Configuration:");
                    this.SqlCollector.AppendTable(ds.Tables[2]);
                    this.SqlCollector.AppendNewLine();
                    this.SqlCollector.AppendTable(ds.Tables[3]);
                    this.SqlCollector.AppendNewLine();
                    this.SqlCollector.AppendNewLine();
                }
                catch(Exception ex)            
                {
                    this.SqlCollector.AppendToFile(ex.Message + "===========GetPropConfig");
                    return;
                }
            }
        }

        /// <summary>
        /// Runs only for version "9" and above and lists one row per database from sys.databases,
        /// in database ID order.
        /// </summary>
        private void GetCompatibilityInfo(string version)
        {
            SdVersion.Result result = new SdVersion(SdVersion.Type.SqlServer, version).CompareTo("9");
            if (SdVersion.IsResultGreaterThanOrEqual(result))
            {
                try
                {
                    this.SqlCollector.AppendToFile("Database Compatibility, Recovery, State and Collation information:");
                    this.SqlCollector.AppendTable(@"SELECT database_id 'Database ID', Name 'Database Name', Compatibility_Level 'Compatibility Level', recovery_model_desc 'Recovery Model', state_desc 'Database State', user_access_desc 'User Access', collation_name 'Collation'
											FROM sys.databases WITH (NOLOCK)
											ORDER BY database_id");
                    this.SqlCollector.AppendNewLine();
                }
                catch(Exception ex)            
                {
                    this.SqlCollector.AppendToFile(ex.Message + "===========GetCompatibilityInfo");
                    return;
                }                
            }
        }

        /// <summary>
        /// Has two try blocks. The inner one catches errors from xp_fixeddrives and writes only the
        /// message, without the marker. The outer one catches errors from the version comparison
        /// and writes the message with the marker.
        /// </summary>
        private void GetFreeDriveSpace(string version)
        {
            try
            {
                SdVersion.Result result = new SdVersion(SdVersion.Type.SqlServer, version).CompareTo("9");
                if (SdVersion.IsResultGreaterThanOrEqual(result))
                {
                    try
                    {
                        this.SqlCollector.AppendToFile("Free Drive Space information:");
                        this.SqlCollector.AppendTable(@"EXEC xp_fixeddrives");
                        this.SqlCollector.AppendNewLine();
                    }
                    catch (Exception ex)
                    {
                        this.SqlCollector.AppendToFile(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                this.SqlCollector.AppendToFile(ex.Message + "===========GetFreeDriveSpace");
                return;
            }
        }

        private void GetTempDbInfo()
        {
            try
            {
                this.SqlCollector.AppendToFile("TempDB information:");
                this.SqlCollector.AppendTable(@"SELECT name, fileid, filename,
											 filegroup = filegroup_name(groupid),
											 'size' = CONVERT(nvarchar(15), CONVERT (bigint, size) * 8) + N' KB',
											 'maxsize' = (CASE maxsize WHEN -1 THEN 'Unlimited'
											 ELSE CONVERT(nvarchar(15), CONVERT (bigint, maxsize) * 8) + N' KB' END),
											 'growth' = (CASE STATUS & 0x100000 WHEN 0x100000 THEN CONVERT(nvarchar(15), growth) + N'%'
											 ELSE CONVERT(nvarchar(15), CONVERT (bigint, growth) * 8) + N' KB' END),
											 'usage' = (CASE STATUS & 0x40 WHEN 0x40 THEN 'log only' ELSE 'data only' END)
										FROM tempdb.dbo.sysfiles WITH (NOLOCK)
										ORDER BY fileid");
                this.SqlCollector.AppendNewLine();
            }
            catch(Exception ex)            
            {
                this.SqlCollector.AppendToFile(ex.Message + "===========GetTempDbInfo");
                return;
            }
        }

        /// <summary>
        /// DBCC SQLPERF(LOGSPACE) returns four columns, which the temporary table mirrors so they
        /// can be sorted with the fullest log first. The table is created, filled, read and dropped
        /// in one batch.
        /// </summary>
        private void GetTransactioLogInfo()
        {
            try
            {
                this.SqlCollector.AppendToFile("Transaction Log space used information:");
                foreach (DataTable table in Sql.ExecuteDataSet(SqlDb, @"CREATE TABLE #TLTEMP (""Database Name"" sysname, ""Log Size (MB)"" float, ""Log Space Used (%)"" float, Status int) INSERT INTO #TLTEMP
EXEC ('DBCC SQLPERF(LOGSPACE) WITH NO_INFOMSGS ')
SELECT * FROM #TLTEMP ORDER BY ""Log Space Used (%)"" DESC 
DROP TABLE #TLTEMP", DbException.ThrowProgrammingError).Tables)
                {
                    this.SqlCollector.AppendTable(table);
                    this.SqlCollector.AppendNewLine();
                }
                this.SqlCollector.AppendNewLine();
            }
            catch(Exception ex)            
            {
                this.SqlCollector.AppendToFile(ex.Message + "===========GetTransactioLogInfo");
                return;
            }
        }

        /// <summary>
        /// sp_helpdb for a single database returns more than one result set, so each table is
        /// written with its own blank line. The name goes through QuoteLiteral so it stays inside
        /// the N'...' literal.
        /// </summary>
        private void GetHelpDbInfo()
        {
            try
            {
                this.SqlCollector.AppendToFile("HelpDB information:");
                foreach (DataTable table in Sql.ExecuteDataSet(SqlDb, "EXEC sp_helpdb N'" + QuoteLiteral(SqlDb.DbName) + "'", DbException.ThrowProgrammingError).Tables)
                {
                    this.SqlCollector.AppendTable(table);
                    this.SqlCollector.AppendNewLine();
                }
                this.SqlCollector.AppendNewLine();
            }
            catch(Exception ex)            
            {
                this.SqlCollector.AppendToFile(ex.Message + "===========GetHelpDbInfo");
                return;
            }
        }

        /// <summary>
        /// sp_spaceused with no arguments and sys.database_files both describe whatever database
        /// the SqlDb connection is using. Size and Max_Size are page counts of 8 KB each, so 1280
        /// pages means 10 MB.
        /// </summary>
        private void GetDBFileInfo()
        {
            try
            {

                this.SqlCollector.AppendToFile("Database space used information:");
                // If this query fails, the catch skips the file list below as well, because both
                // queries share one try block.
                this.SqlCollector.AppendTable("EXEC sp_spaceused");
                this.SqlCollector.AppendNewLine();

                this.SqlCollector.AppendToFile("Database file information:");
                this.SqlCollector.AppendTable(@"SELECT Name AS 'File Name', Physical_Name AS 'File Location', State_Desc AS 'Current Status', Size AS 'Current Size on Disk', Max_Size AS 'Maximum Size', Growth AS 'Autogrowth Setting', Is_Percent_Growth AS 'Autogrowth Type: 0=MB, 1=%' FROM sys.database_files WITH (NOLOCK)");
                this.SqlCollector.AppendNewLine();
            }
            catch(Exception ex)            
            {
                this.SqlCollector.AppendToFile(ex.Message + "===========GetDBFileInfo");
                return;
            }
        }

        /// <summary>
        /// sp_msforeachtable runs sp_spaceused once per user table, with ? replaced by each table's
        /// name, and the rows are collected in #TblSize. Joining to information_schema.columns and
        /// grouping gives a column count per table.
        /// </summary>
        private void GetTableSpaceUSed()
        {
            try
            {
                this.SqlCollector.AppendToFile("Tables space used information (in descending order):");
                // data_size arrives as text such as "1234 KB". The ORDER BY strips " KB" and casts
                // the rest to an integer so the largest tables come first.
                foreach (DataTable table in Sql.ExecuteDataSet(SqlDb, @"CREATE TABLE #TblSize (
													 table_name sysname ,
													 row_count int,
													 reserved_size varchar(50),
													 data_size varchar(50),
													 index_size varchar(50),
													 unused_size varchar(50))
												INSERT #TblSize EXEC sp_msforeachtable 'sp_spaceused ''?'''
												SELECT ts.table_name AS 'Table Name'
													 , ts.row_count AS 'Row Count'
													 , COUNT(*) AS 'Column Count'
													 , ts.data_size AS 'Table Size in KB'
												FROM #TblSize ts WITH (NOLOCK)
												JOIN information_schema.columns isc WITH (NOLOCK) ON ts.table_name = isc.table_name
												GROUP BY ts.table_name, ts.row_count, ts.data_size
												ORDER BY CAST(REPLACE(ts.data_size, ' KB', '') AS integer) DESC
												DROP TABLE #TblSize", DbException.ThrowProgrammingError).Tables)
                {
                    this.SqlCollector.AppendTable(table);
                    this.SqlCollector.AppendNewLine();
                }
                this.SqlCollector.AppendNewLine();
            }
            catch(Exception ex)            
            {
                this.SqlCollector.AppendToFile(ex.Message + "===========GetTableSpaceUSed");
                return;
            }
        }

        /// <summary>
        /// Runs only for version "9" and above. It reads sys.dm_db_index_physical_stats in
        /// 'DETAILED' mode, which reads every page of each index, so its cost grows with database
        /// size. LOB_DATA allocation units are left out.
        /// </summary>
        private void GetTableIndexInfo(string version)
        {
            SdVersion.Result result = new SdVersion(SdVersion.Type.SqlServer, version).CompareTo("9");
            if (SdVersion.IsResultGreaterThanOrEqual(result))
            {
                try
                {
                    this.SqlCollector.AppendToFile("Table Index information:");
                    // Key columns are joined with FOR XML PATH(''), each followed by two spaces,
                    // then trimmed, and the double spaces are replaced with ", ". For example, "Id
                    // " and "Name DESC  " become "Id, Name DESC". page_count / 128.0 converts 8-KB
                    // pages to MB, so 640 pages is 5 MB. Heaps have no name, so the index type is
                    // shown in its place.
                    this.SqlCollector.AppendTable(@"SELECT      OBJECT_NAME(ips.object_id) AS table_name,
															ips.index_type_desc,
															ISNULL(i.name, ips.index_type_desc) AS index_name,
															ISNULL(REPLACE(RTRIM((  SELECT      c.name + CASE WHEN c.is_identity = 1 THEN ' (IDENTITY)' ELSE '' END + CASE WHEN ic.is_descending_key = 0 THEN '  ' ELSE ' DESC  ' END
																							FROM        sys.index_columns ic
																										INNER JOIN sys.columns c
																										  ON ic.object_id = c.object_id
																												AND ic.column_id = c.column_id
																							WHERE       ic.object_id = ips.object_id
																										  AND ic.index_id = ips.index_id
																												AND ic.is_included_column = 0
																							ORDER BY    ic.key_ordinal
																							FOR XML PATH(''))), '  ', ', '), ips.index_type_desc)  AS index_keys,
															ips.record_count,
															(ips.page_count / 128.0) AS space_used_in_MB,
															ips.avg_page_space_used_in_percent,
															CASE WHEN i.fill_factor = 0 THEN 100 ELSE i.fill_factor END AS fill_factor---,
														---            8096 / (ips.max_record_size_in_bytes + 2.00) AS min_rows_per_page,
														---            8096 / (ips.avg_record_size_in_bytes + 2.00) AS avg_rows_per_page,
														---            8096 / (ips.min_record_size_in_bytes + 2.00) AS max_rows_per_page,
														---            8096 * ((100 - (CASE WHEN i.fill_factor = 0 THEN 100.00 ELSE i.fill_factor END)) / 100.00) / (ips.avg_record_size_in_bytes + 2.0000) AS defined_free_rows_per_page,
														---            8096 * ((100 - ips.avg_page_space_used_in_percent) / 100.00) / (ips.avg_record_size_in_bytes + 2) AS actual_free_rows_per_page,
														---            reads = ISNULL(ius.user_seeks, 0) + ISNULL(ius.user_scans, 0) + ISNULL(ius.user_lookups, 0),
														---            writes =  ISNULL(ius.user_updates, 0),
														---            1.00 * (ISNULL(ius.user_seeks, 0) + ISNULL(ius.user_scans, 0) + ISNULL(ius.user_lookups, 0)) / ISNULL(CASE WHEN ius.user_updates > 0 THEN ius.user_updates END, 1) AS reads_per_write
														FROM        sys.dm_db_index_physical_stats(DB_ID(), NULL, NULL, NULL, 'DETAILED') ips
															INNER JOIN sys.indexes i
																ON ips.object_id = i.object_id
																	AND ips.index_id = i.index_id
															LEFT OUTER JOIN sys.dm_db_index_usage_stats ius
																ON ius.database_id = DB_ID()
																	AND ips.object_id = ius.object_id
																		AND ips.index_id = ius.index_id
														WHERE       ips.alloc_unit_type_desc != 'LOB_DATA'
														ORDER BY    OBJECT_NAME(ips.object_id),
															ips.index_type_desc,
															(ips.page_count / 128.0)");
                    this.SqlCollector.AppendNewLine();
                }
                catch(Exception ex)            
                {
                    this.SqlCollector.AppendToFile(ex.Message + "===========GetTableIndexInfo");
                    return;
                }
            }
        }

        /// <summary>
        /// Lists at most 10 identity columns, ranked by how much of their type's range the current
        /// identity value has used. For example, an int at 1073741823 shows about 50. For any type
        /// other than the four listed, DataType and PercentageUsed come back NULL.
        /// </summary>
        private void GetIndentityInfo(string version)
        {
            SdVersion.Result result = new SdVersion(SdVersion.Type.SqlServer, version).CompareTo("9");
            if (SdVersion.IsResultGreaterThanOrEqual(result))
            {
                try
                {
                    this.SqlCollector.AppendToFile("Table Index information:");
                    this.SqlCollector.AppendTable(@"SELECT TOP 10 QUOTENAME(SCHEMA_NAME(t.schema_id)) + '.' +  QUOTENAME(t.name) AS TableName
												 , c.name AS ColumnName
												 , CASE c.system_type_id WHEN 127 THEN 'bigint'
												 WHEN 56 THEN 'int'
												 WHEN 52 THEN 'smallint'
												 WHEN 48 THEN 'tinyint' END AS 'DataType'
												 , IDENT_CURRENT(SCHEMA_NAME(t.schema_id)  + '.' + t.name) AS CurrentIdentityValue
												 , CASE c.system_type_id WHEN 127 THEN (IDENT_CURRENT(SCHEMA_NAME(t.schema_id)  + '.' + t.name) * 100.) / 9223372036854775807
												 WHEN 56 THEN (IDENT_CURRENT(SCHEMA_NAME(t.schema_id)  + '.' + t.name) * 100.) / 2147483647
												 WHEN 52 THEN (IDENT_CURRENT(SCHEMA_NAME(t.schema_id)  + '.' + t.name) * 100.) / 32767
												 WHEN 48 THEN (IDENT_CURRENT(SCHEMA_NAME(t.schema_id)  + '.' + t.name) * 100.) / 255 END AS 'PercentageUsed'
											FROM sys.columns AS c WITH (NOLOCK)
											INNER JOIN sys.tables AS t WITH (NOLOCK) ON t.[object_id] = c.[object_id]
											WHERE c.is_identity = 1
											ORDER BY PercentageUsed DESC");
                    this.SqlCollector.AppendNewLine();
                }
                catch(Exception ex)            
                {
                    this.SqlCollector.AppendToFile(ex.Message + "===========GetIndentityInfo");
                    return;
                }
            }
        }

        /// <summary>
        /// Runs only for version "9" and above. The rows are ordered by last statistics update
        /// first and then by percent change.
        /// </summary>
        private void GetStatisticsInfo(string version)
        {
            SdVersion.Result result = new SdVersion(SdVersion.Type.SqlServer, version).CompareTo("9");
            if (SdVersion.IsResultGreaterThanOrEqual(result))
            {
                try
                {
                    this.SqlCollector.AppendToFile("Determine when UPDATE STATISTICS was last run and the percent change since last run:");
                    // Lists indexes whose modification counter is above 0, below the row count and
                    // more than 5% of it. For example, 10000 rows with 2000 changes gives 2000 /
                    // 10000 = 20% changed.
                    this.SqlCollector.AppendTable(@"SELECT object_name(i.object_id) as 'table_name', i.name as 'index_name', STATS_DATE(i.object_id, i.index_id) as 'last_stat_update',
												(case WHEN rowcnt>rowmodctr THEN abs((cast(rowmodctr AS float)/cast(rowcnt AS float))*100)
												WHEN rowcnt<rowmodctr THEN abs((1-(cast(rowcnt AS float)/cast(rowmodctr AS float)))*100)
												ELSE 0.0 END) as 'percent_change'
												FROM sys.indexes i WITH (NOLOCK)
												LEFT JOIN sys.objects o WITH (NOLOCK) ON o.object_id = i.object_id
												LEFT JOIN sys.sysindexes si WITH (NOLOCK) ON o.object_id = si.id AND i.index_id = si.indid
												WHERE o.type='U' AND rowmodctr>0 AND rowmodctr<rowcnt
												AND (case WHEN rowcnt>rowmodctr THEN abs((cast(rowmodctr AS float)/cast(rowcnt AS float))*100)
												WHEN rowcnt<rowmodctr THEN abs((1-(cast(rowcnt AS float)/cast(rowmodctr AS float)))*100) ELSE 0.0 END) > 5
												ORDER BY 'last_stat_update', 'percent_change' DESC");
                    this.SqlCollector.AppendNewLine();
                }
                catch(Exception ex)            
                {
                    this.SqlCollector.AppendToFile(ex.Message + "===========GetStatisticsInfo");
                    return;
                }
            }
        }

        /// <summary>
        /// The version comparison is inside the try here, so even a failure to parse the version
        /// stays within this section. Only indexes more than 5% fragmented and larger than 1000
        /// pages are listed, the most fragmented first.
        /// </summary>
        private void GetFragmentationInfo(string version)
        {
            try
            {
                SdVersion.Result result = new SdVersion(SdVersion.Type.SqlServer, version).CompareTo("9");
                if (SdVersion.IsResultGreaterThanOrEqual(result))
                {
                    this.SqlCollector.AppendToFile(@"Table Index fragmentation information:
	Examine the results for Indexes that have over 1,000 pages scanned.
	Recommended values for optimum Database health:
	- Average Fragmentation: under 10%.
	--- Latency occurs once fragmentation exceeds 10%.
	--- Once fragmentation exceeds 50%, indexes are no longer used.

	Table Index fragmentation information:");
                    this.SqlCollector.AppendTable(@"SELECT '[' + DB_NAME() + '].[' + OBJECT_SCHEMA_NAME(ddips.[object_id], DB_ID()) + '].[' + OBJECT_NAME(ddips.[object_id], DB_ID()) + ']' AS [Object],
		 i.[name] AS [Index],
		 ddips.[index_type_desc] AS [Index Type],
		 ddips.[index_id] AS [Index ID],
		 ddips.avg_fragmentation_in_percent AS [Average Fragmentation (%)],
	--     CAST(ddips.[avg_fragmentation_in_percent] AS SMALLINT) AS [Average Fragmentation (%)],
		 CAST(ddips.[avg_fragment_size_in_pages] AS INT) AS [Average Fragment Size (pages)],
		 ddips.[fragment_count] AS [Fragments],
		 ddips.[page_count] AS [Pages]
	FROM sys.dm_db_index_physical_stats(DB_ID(), NULL, NULL, NULL, 'DETAILED') ddips
	INNER JOIN sys.[indexes] i ON ddips.[object_id] = i.[object_id] AND ddips.[index_id] = i.[index_id]
	WHERE ddips.[avg_fragmentation_in_percent] > 5 AND ddips.[page_count] > 1000
	--ORDER BY OBJECT_NAME(ddips.[object_id], DB_ID()), ddips.[index_id]
	ORDER BY ddips.avg_fragmentation_in_percent DESC");
                    this.SqlCollector.AppendNewLine();
                }
            }
            catch(Exception ex)            
            {
                this.SqlCollector.AppendToFile(ex.Message + "===========GetFragmentationInfo");
                return;
            }
        }

        /// <summary>
        /// Joins msdb backup sets to their media families for the current database over the last 30
        /// days. GETDATE() - 30 subtracts days. Backup types other than 'D' and 'L' show NULL. The
        /// name is escaped with QuoteLiteral for the query but written unchanged into the heading.
        /// </summary>
        private void GetBackupInfo()
        {
            try
            {
                this.SqlCollector.AppendToFile("Backup information for the " + this.SqlDb.DbName + " Database for the last 30 days:");
                this.SqlCollector.AppendTable(string.Format(@"SELECT CONVERT(CHAR(100), SERVERPROPERTY('Servername')) AS 'SQL Server Name',
	msdb.dbo.backupset.database_name AS 'Database Name',
	CASE msdb..backupset.type
		 WHEN 'D' THEN 'Database'
		 WHEN 'L' THEN 'Log'
	END AS 'Backup Type',
	msdb.dbo.backupset.backup_start_date AS 'Last Backup Start Date',
	msdb.dbo.backupset.backup_finish_date AS 'Last Backup End Date',
	msdb.dbo.backupset.backup_size AS 'Backup Size',
	msdb.dbo.backupmediafamily.logical_device_name AS 'Logical Device Name',
	msdb.dbo.backupmediafamily.physical_device_name AS 'Physical Device Name',
	msdb.dbo.backupset.user_name AS 'User Name'
FROM msdb.dbo.backupmediafamily  WITH (NOLOCK)
INNER JOIN msdb.dbo.backupset WITH (NOLOCK) ON msdb.dbo.backupmediafamily.media_set_id = msdb.dbo.backupset.media_set_id
WHERE (msdb.dbo.backupset.database_name = '{0}') AND (CONVERT(datetime, msdb.dbo.backupset.backup_start_date, 102) >= GETDATE() - 30)
ORDER BY msdb.dbo.backupset.backup_start_date", QuoteLiteral(this.SqlDb.DbName)));
                this.SqlCollector.AppendNewLine();
            }
            catch(Exception ex)            
            {
                this.SqlCollector.AppendToFile(ex.Message + "===========GetBackupInfo");
                return;
            }
        }

        /// <summary>
        /// NO_INFOMSGS suppresses informational messages, so when the check finds nothing the loop
        /// writes no table and only the blank line follows the heading. CHECKDB reads the entire
        /// database, so this section can take a long time.
        /// </summary>
        private void GetCheckDBInfo()
        {
            try
            {
                this.SqlCollector.AppendToFile(@"DBCC CHECKDB output using the NO_INFOMSGS switch
(no output indicates all is well with the Database):");
                // The database name goes through QuoteIdentifier because here it is an identifier,
                // not a string literal.
                foreach (DataTable table in Sql.ExecuteDataSet(SqlDb, "DBCC CHECKDB (" + QuoteIdentifier(this.SqlDb.DbName) + ") WITH NO_INFOMSGS", DbException.ThrowProgrammingError).Tables)
                    this.SqlCollector.AppendTable(table);
                this.SqlCollector.AppendNewLine();
            }
            catch(Exception ex)            
            {
                this.SqlCollector.AppendToFile(ex.Message + "===========GetCheckDBInfo");
                return;
            }
        }

        /// <summary>
        /// The 'active' argument makes sp_who2 leave out idle sessions, so the snapshot shows only
        /// sessions that were busy when it was taken.
        /// </summary>
        private void Getsp_who2Info()
        {
            try
            {
                this.SqlCollector.AppendToFile(@"Point-in-time snapshot of SQL activity (sp_who2 active):");
                foreach (DataTable table in Sql.ExecuteDataSet(SqlDb, "exec sp_who2 active", DbException.ThrowProgrammingError).Tables)
                    this.SqlCollector.AppendTable(table);
                this.SqlCollector.AppendNewLine();
            }
            catch(Exception ex)            
            {
                this.SqlCollector.AppendToFile(ex.Message + "===========Getsp_who2Info");
                return;
            }
        }

        /// <summary>
        /// Writes four lists inside one try block, so a failure in any of them skips the lists
        /// after it. The first two use AppendTable with query text, and the two msdb lists run
        /// through ExecuteDataSet.
        /// </summary>
        private void GetPermRolesInfo()
        {
            try
            {
                this.SqlCollector.AppendToFile("Database ' " + this.SqlDb.DbName + " ' access list:");
                // Database users are matched to their logins by SID.
                this.SqlCollector.AppendTable(@"SELECT UserName = dp.name
		 , UserType = dp.type_desc
		 , LoginName = sp.name
		 , LoginType = sp.type_desc
	FROM sys.database_principals dp WITH (NOLOCK)
	JOIN sys.server_principals sp WITH (NOLOCK) ON dp.sid = sp.sid");
                this.SqlCollector.AppendNewLine();

                this.SqlCollector.AppendToFile("Database ' " + this.SqlDb.DbName + " ' Server Roles:");
                // sys.server_role_members holds server-wide role memberships, so this list is the
                // same whichever database SqlDb points at.
                this.SqlCollector.AppendTable(@"SELECT p.name
		 , p.type_desc
		 , pp.name
		 , pp.type_desc
	FROM sys.server_role_members roles WITH (NOLOCK)
	JOIN sys.server_principals p WITH (NOLOCK) ON roles.member_principal_id = p.principal_id
	JOIN sys.server_principals pp WITH (NOLOCK) ON roles.role_principal_id = pp.principal_id");
                this.SqlCollector.AppendNewLine();

                this.SqlCollector.AppendToFile("MSDB Database Roles list:");
                // The batch switches to msdb and keeps only rows where the member or the role is
                // in the fixed list of names. Members whose names contain "SQL" are excluded.
                foreach (DataTable table in Sql.ExecuteDataSet(SqlDb, @"USE MSDB
	SELECT USER_NAME(memberuid) 'User', USER_NAME(groupuid) 'Role'
	FROM sys.sysmembers
	WHERE USER_NAME(memberuid) NOT LIKE '%SQL%'
	AND (USER_NAME(memberuid) IN ('EVAdminRole', 'EVRuntimeRole', 'EVUpgradeRole', 'EVReportingRole', 'EVAnalyticsOperator', 'EVScheduledSearchOperator', 'SQLAgentUserRole')
	OR USER_NAME(groupuid) IN ('EVAdminRole', 'EVRuntimeRole', 'EVUpgradeRole', 'EVReportingRole', 'EVAnalyticsOperator', 'EVScheduledSearchOperator', 'SQLAgentUserRole'))
	ORDER BY USER_NAME(memberuid), USER_NAME(groupuid)", DbException.ThrowProgrammingError).Tables)
                {
                    this.SqlCollector.AppendTable(table);
                    this.SqlCollector.AppendNewLine();
                }

                this.SqlCollector.AppendToFile("MSDB Database user Permissions and Securables:");
                // Class 0 is the database, 1 an object and 3 a schema. minor_id = 0 keeps grants
                // on whole objects and leaves out column-level grants. A row is kept when the
                // grantee is one of the listed roles or the securable is one of the listed msdb
                // job tables and procedures.
                foreach (DataTable table in Sql.ExecuteDataSet(SqlDb, @"USE MSDB
	SELECT USER_NAME(grantee_principal_id) AS 'Role or User'
		, state_desc AS 'Permission'
		, permission_name AS 'Action'
		, CASE class WHEN 0 THEN 'Database::' + DB_NAME()
		WHEN 1 THEN OBJECT_NAME(major_id)
		WHEN 3 THEN 'Schema::' + OBJECT_NAME(major_id) END AS 'Securable'
	FROM sys.database_permissions dp
	WHERE (class IN (0, 1, 3) AND minor_id = 0)
	AND (USER_NAME(grantee_principal_id) IN ('EVAdminRole', 'EVRuntimeRole', 'EVUpgradeRole', 'EVReportingRole', 'EVAnalyticsOperator', 'EVScheduledSearchOperator')
	OR OBJECT_NAME(major_id) IN ('sysjobhistory', 'sysjobs', 'sysjobschedules', 'sysjobsteps', 'sysjobservers', 'sysjobactivity', 'sysschedules', 'sp_add_category', 'sp_add_job', 'sp_add_jobschedule', 'sp_add_jobserver', 'sp_add_jobstep'))
	ORDER BY 'Role or User', 'Securable', 'Permission', 'Action'", DbException.ThrowProgrammingError).Tables)
                {
                    this.SqlCollector.AppendTable(table);
                    this.SqlCollector.AppendNewLine();
                }
            }
            catch(Exception ex)            
            {
                this.SqlCollector.AppendToFile(ex.Message + "===========GetPermRolesInfo");
                return;
            }
        }
	}

}
