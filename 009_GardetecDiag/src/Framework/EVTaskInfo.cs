/*
 * Builds a WPF flow document that lists, for each computer row in dbo_ComputerEntry, the tasks
 * configured on that computer. CreateDoc reads the computers and, for each one, adds a bold header
 * row to a single shared table. It then calls AddTasks, which runs each of the fixed SELECT
 * statements from GetQueryList against the inherited Db connection. For every statement that
 * returns rows, AddTasks adds an orange sub-header and a row that shows the statement's results,
 * with the Status column filled per task by GetTaskStatus. GetTaskStatus reads the status from a
 * stored EVTaskStatusVar object, not from the SQL tables, and yields "ERROR" when that lookup
 * fails. The table is attached to the document only once all computers are processed.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Gardetec.Diag.Products;
using Gardetec.Diag.Tables;
using Gardetec.Help;

namespace Gardetec.Diag.Framework
{

	/// <summary>
	/// Generates the EV tasks documentation
	/// </summary>
	public class EVTaskInfo : FlowDoc3
	{

		/// <summary>
		/// Create the task values document with all EV tasks information
		/// </summary>
		public override void CreateDoc()
		{

			// Any exception from the computer query or from building the header rows lands in the
			// catch below. Because the table is added to the document only after the loop, an
			// exception part way through drops the whole table, including rows already built for
			// earlier computers.
			try
			{
				// With no document database there is nothing to report, so the method returns
				// silently and leaves the document without an added table.
				if (FlowDocDB == null)
					return;

				// The database name must also be set before any query runs; a null name ends the
				// method the same way, with no logging.
				if (FlowDocDB.Name == null)
					return;

				// Column order matters here: the loop below reads ComputerEntryId as rw[0] and
				// ComputerName as rw[1] by position, not by name. No ORDER BY is given, so
				// computers appear in whatever order the server returns.
				DataTable dt = Sql.ExecuteRows(Db, "SELECT ComputerEntryId, ComputerName from dbo_ComputerEntry ");
				// A null result or an empty table adds nothing at all, not even an empty table, so
				// the document stays as it was.
				if (dt != null && dt.Rows.Count > 0)
				{

					// One table is created for the whole document, and every computer's header,
					// sub-headers and result rows are appended to its first row group in order.
					Table tbl = EVFlowDocUtils.CreateTable(1);
					// The "as" cast yields null when the resource is missing or is not a Style, in
					// which case the table keeps its default style instead of failing.
					tbl.Style = FlowDocument.Resources["SdFontStyle"] as Style;

					// Computers are processed one at a time, and each adds its rows directly under
					// the previous computer's rows in the same table.
					foreach (DataRow rw in dt.Rows)
					{
						// ToString on a DBNull value gives an empty string, so a null id becomes
						// '' in the WHERE clauses of the task queries and matches only tasks whose
						// ComputerEntryId equals ''.
						AddServerTasksInfo(tbl, rw[0].ToString(), rw[1].ToString());
					}

					// Added only after every computer has been processed, so the document receives
					// either the complete table or, after an exception, nothing from this method.
					FlowDocument.Blocks.Add(tbl);

				}

			}
			catch (System.Exception ex)
			{
				// The failure is logged through the Db connection and swallowed, so callers of
				// CreateDoc never see it and the document is left without the table.
				ex.ReportTo(ReportException.To.Log, Db);
			}

		}


		/// <summary>
		/// Adds one computer's block: a large bold title row naming the computer, followed by all
		/// of its task sections. The title is built from a localised format string with the
		/// computer name as its argument, so the wording comes from that resource and not from this
		/// code. An exception here is not caught locally and ends CreateDoc's whole loop.
		/// </summary>
		private void AddServerTasksInfo(Table MainTable, string CompID, string CompName)
		{
			
			// Add indexed title
			TableRow trwh = EVFlowDocUtils.EVHeaderRow(LtString.Format("EVServerInfoIndexed_LT", CompName));
			// Same resource lookup pattern as the table style: a missing key leaves the row
			// unstyled rather than throwing.
			trwh.Style = FlowDocument.Resources["SdBigBoldFontStyle"] as Style;
			// Rows are appended to RowGroups[0], which assumes the table built by CreateTable
			// already has at least one row group; AddTasks appends to the same group after this
			// title.
			MainTable.RowGroups[0].Rows.Add(trwh);

			// Add tasks
			AddTasks(0, CompID, MainTable);
		}

		/// <summary>
		/// Runs every task query for one computer and appends a section for each query that returns
		/// rows. For each task row returned, it calls GetTaskStatus, so the cost grows with the
		/// number of tasks. Each query has its own try block, so a failing query is logged and
		/// skipped while later queries still run.
		/// </summary>
		private void AddTasks(int SVRindex, string CompID, Table MainTable)
		{

			// The list order fixes the order of sections under the computer's title, and each
			// query is run once here to find its task ids.
			List<string> sQueryList = GetQueryList(CompID);

			// Queries that return no rows add nothing, so a computer with no tasks of a given kind
			// shows no sub-header for that kind.
			foreach (string sQuery in sQueryList)
			{
				// An exception from the first run of the query or from any GetTaskStatus call ends
				// only this query's section. Rows are added only at the end of the block, so a
				// failed query leaves no partial section.
				try
				{
					// This first run only supplies the task ids and the Name used in the
					// sub-header; the table shown to the reader comes from the rewritten query
					// built below.
					DataTable tskDt = Sql.ExecuteRows(Db, sQuery);
					// Both a null result and an empty result skip the section.
					if (tskDt != null && tskDt.Rows.Count > 0)
					{
						// Each task's status is looked up by its own TaskEntryId, and a CASE on
						// TaskEntryId gives every row the status of its task.
						string val = "CASE TSK.TaskEntryId";
						// Worked example: rows with TaskEntryId A1 and B2, whose statuses are
						// Running and ERROR, build "CASE TSK.TaskEntryId WHEN 'A1' THEN 'Running'
						// WHEN 'B2' THEN 'ERROR'", and " END" is appended at the replace step. A
						// null status becomes an empty string through the ?? so the Replace call
						// never runs on null.
						foreach (DataRow tsk in tskDt.Rows)
							val += " WHEN '" + tsk["TaskEntryId"].ToString().Replace("'", "''") + "' THEN '" + (GetTaskStatus(tsk["TaskEntryId"].ToString(), CompID) ?? string.Empty).Replace("'", "''") + "'";
						// Each query carries the placeholder 'NA' as the literal Status column
						// (see GetQueryList), so replacing "'NA'" swaps the CASE into the SQL
						// before it is run again for display. The replace is plain text over the
						// whole query, so any other occurrence of "'NA'" in the SQL text would be
						// rewritten too. Single quotes in the ids and statuses are doubled so each
						// value stays inside its SQL string literal.
						var sqlCmd = sQuery.Replace("'NA'", val + " END");
						// Removes the TaskEntryId column from the displayed query. It was selected
						// only so the status lookup could read it from each row.
						sqlCmd = sqlCmd.Replace(",TSK.TaskEntryId", "");

						// The sub-header text is the Name of only the first returned task, even
						// when the query returns several tasks; the other names appear only in the
						// result rows below it.
						TableRow trw2 = EVFlowDocUtils.EVSubHeaderRow(tskDt.Rows[0]["Name"].ToString());
						// As with the other styles, the "as" cast gives null when the resource is
						// absent, leaving the row's default style.
						trw2.Style = FlowDocument.Resources["SdFontStyle"] as Style;
						// The orange background sets these per-query sub-headers apart from the
						// bold computer titles and the result rows.
						trw2.Background = Brushes.Orange;
						// Appended after the computer title and any earlier sections, so the order
						// in the table follows the order of GetQueryList.
						MainTable.RowGroups[0].Rows.Add(trw2);

						// The row is built from the SQL text, not from tskDt, so the query runs
						// again with the status CASE in place and without the TaskEntryId column.
						// The meaning of the second argument is defined by EVFlowDocUtils.
						MainTable.RowGroups[0].Rows.Add(EVFlowDocUtils.EVSqlTableRow(sqlCmd, 10));
					}
				}
				catch (System.Exception ex)
				{
					// Logged and swallowed per query, so one bad query, for example against a
					// table that does not exist in this database, does not stop the rest of the
					// computer's sections.
					ex.ReportTo(ReportException.To.Log, Db);
				}
			}
		}


		//Looks up the status of a task
		private string GetTaskStatus(string taskEntryId, string computerEntryId)
		{
			// "ERROR" is the value returned whenever the status cannot be found: no matching
			// variable class, a loaded object that is not an EVTaskStatusVar, no entry for this
			// task and computer, or any exception inside the try block.
			string taskStatus = "ERROR";
			// The class is found by its Source value. This lookup sits outside the try below, so
			// an exception here propagates to the caller's per-query catch and drops that whole
			// section, not just this status. It runs once for every task row, so both lookups
			// repeat for each task.
			var varClass = SdVarClass.Lookup(Db, new SqlWhere("Source='Gardetec.Diag.Products.EVTaskStatusVar'"));

			// When no class matches, the default "ERROR" is returned without trying to load
			// anything.
			if (varClass != null)
			{
				// Everything below may throw and every exception is swallowed silently; the caller
				// then sees only "ERROR", with nothing logged.
				try
				{
					// Loads the stored object for the found class from the application's execution
					// directory. The "as" cast gives null if the loaded object is of another type,
					// which leaves the default status in place.
					var varLoaded = SdVarClass.Lookup(Db, varClass.RowId, App.Current.ExecutionDir) as EVTaskStatusVar;

					// A null here means no object was loaded or it was not an EVTaskStatusVar, so
					// the status stays "ERROR".
					if (varLoaded != null)
					{
						// Both ids must match with string.Equals, which is ordinal and
						// case-sensitive. When no entry matches, Find returns null and reading
						// TaskStatus throws, which the empty catch turns into "ERROR". When
						// several entries match, the first in list order wins. A null id on a list
						// entry also throws and ends the same way.
						taskStatus = varLoaded.EVTaskStatusList.Find(t => t.TaskEntryId.Equals(taskEntryId) && t.ComputerEntryId.Equals(computerEntryId)).TaskStatus;
					}

				}
				catch { }
			}

			// The returned value can be null only when a matching entry's TaskStatus is null;
			// AddTasks turns that into an empty string before quoting it.
			return taskStatus;
		}


		/// <summary>
		/// Returns the task queries for a computer
		/// </summary>
		/// <param name="CompID"></param>
		/// <returns></returns>
		private List<string> GetQueryList(string CompID)
		{
			// The list is rebuilt on every call, so each computer gets its own copies of the
			// queries with its id filled in.
			var arrStr = new List<string>();
			// Written into every query as the literal '{1}' Status column. AddTasks finds the text
			// "'NA'" and swaps a CASE expression in its place, so this value and that search
			// string must stay the same. None of the queries below contains another 'NA' literal.
			string status = "NA";
			// Doubling single quotes keeps the id inside the '{0}' string literal of each WHERE
			// clause, so O'Brien becomes O''Brien. A null id becomes an empty string, which
			// selects tasks whose ComputerEntryId is ''.
			CompID = (CompID ?? string.Empty).Replace("'", "''");
			// Every query returns Name, Type and StartupType (both decoded by the CASE blocks),
			// NumberOfThreads, the Status placeholder and TaskEntryId, in that order. Each one
			// writes the last column as ",TSK.TaskEntryId" with no space after the comma, which is
			// the exact text AddTasks removes. Its ON clauses put "=" or "ON" before
			// TSK.TaskEntryId, so they are left untouched. This first query keeps only tasks that
			// have a matching dbo_PstLocatorTask row, through the inner join.
			var sql = string.Format(@"SELECT     TSK.Name,
                                                                    CASE WHEN TSK.TaskType=9 Then 'Domino Journaling'
                                                                         WHEN TSK.TaskType=12 Then 'Domino Mailbox Archiving'
                                                                         WHEN TSK.TaskType=13 Then 'Domino Provisioning'
                                                                         WHEN TSK.TaskType=14 Then 'Exchange Provisioning'
                                                                         WHEN TSK.TaskType=17 Then 'Index Administration'
                                                                         WHEN TSK.TaskType=18 Then 'Client Access Provisioning'
                                                                         WHEN TSK.TaskType=0 Then 'Exchange Mailbox'
                                                                         WHEN TSK.TaskType=1 Then 'Exchange Journaling'
                                                                         WHEN TSK.TaskType=2 Then 'Exchange Public Folder'
                                                                         WHEN TSK.TaskType=3 Then 'File System Archiving'
                                                                         WHEN TSK.TaskType=4 Then 'SharePoint'
                                                                         WHEN TSK.TaskType=5 Then 'PST Locator'
                                                                         WHEN TSK.TaskType=6 Then 'PST Collector'
                                                                         WHEN TSK.TaskType=7 Then 'PST Migrator'
                                                                        END as Type,

                                                                        CASE WHEN TSK.StartupType=0 THEN 'Manual'
                                                                        WHEN TSK.StartupType=1 THEN 'Automatic'
                                                                        WHEN TSK.StartupType=2 THEN 'Disabled'
                                                                        END AS StartupType,

                                                                        TSK.NumberOfThreads,'{1}' as Status,TSK.TaskEntryId
                                                        FROM       dbo_Task TSK INNER JOIN
                                                                   dbo_PstLocatorTask PSTL ON PSTL.TaskEntryId = TSK.TaskEntryId
                                                        Where      TSK.ComputerEntryId ='{0}'", CompID, status);

			// Same columns as the first query, restricted by the inner join to tasks that also
			// have a dbo_PstCollectorTask row. Filtering comes from the join alone, with no
			// TaskType condition.
			var sql2 = string.Format(@"SELECT     TSK.Name,
                                                                    CASE WHEN TSK.TaskType=9 Then 'Domino Journaling'
                                                                         WHEN TSK.TaskType=12 Then 'Domino Mailbox Archiving'
                                                                         WHEN TSK.TaskType=13 Then 'Domino Provisioning'
                                                                         WHEN TSK.TaskType=14 Then 'Exchange Provisioning'
                                                                         WHEN TSK.TaskType=17 Then 'Index Administration'
                                                                         WHEN TSK.TaskType=18 Then 'Client Access Provisioning'
                                                                         WHEN TSK.TaskType=0 Then 'Exchange Mailbox'
                                                                         WHEN TSK.TaskType=1 Then 'Exchange Journaling'
                                                                         WHEN TSK.TaskType=2 Then 'Exchange Public Folder'
                                                                         WHEN TSK.TaskType=3 Then 'File System Archiving'
                                                                         WHEN TSK.TaskType=4 Then 'SharePoint'
                                                                         WHEN TSK.TaskType=5 Then 'PST Locator'
                                                                         WHEN TSK.TaskType=6 Then 'PST Collector'
                                                                         WHEN TSK.TaskType=7 Then 'PST Migrator'
                                                                        END as Type,

                                                                        CASE WHEN TSK.StartupType=0 THEN 'Manual'
                                                                        WHEN TSK.StartupType=1 THEN 'Automatic'
                                                                        WHEN TSK.StartupType=2 THEN 'Disabled'
                                                                        END AS StartupType,

                                                                     TSK.NumberOfThreads,'{1}' as Status,TSK.TaskEntryId
                                                          FROM       dbo_Task TSK INNER JOIN
                                                                     dbo_PstCollectorTask PSTC ON PSTC.TaskEntryId = TSK.TaskEntryId
                                                          Where    TSK.ComputerEntryId ='{0}'", CompID, status);
			// Adds PSTM.MigrationDirectory before Status, so this section has one more column than
			// the basic queries. Rows are limited to tasks with a dbo_PSTMigratorTask entry.
			var sql3 = string.Format(@"SELECT     TSK.Name,
                                                                    CASE WHEN TSK.TaskType=9 Then 'Domino Journaling'
                                                                         WHEN TSK.TaskType=12 Then 'Domino Mailbox Archiving'
                                                                         WHEN TSK.TaskType=13 Then 'Domino Provisioning'
                                                                         WHEN TSK.TaskType=14 Then 'Exchange Provisioning'
                                                                         WHEN TSK.TaskType=17 Then 'Index Administration'
                                                                         WHEN TSK.TaskType=18 Then 'Client Access Provisioning'
                                                                         WHEN TSK.TaskType=0 Then 'Exchange Mailbox'
                                                                         WHEN TSK.TaskType=1 Then 'Exchange Journaling'
                                                                         WHEN TSK.TaskType=2 Then 'Exchange Public Folder'
                                                                         WHEN TSK.TaskType=3 Then 'File System Archiving'
                                                                         WHEN TSK.TaskType=4 Then 'SharePoint'
                                                                         WHEN TSK.TaskType=5 Then 'PST Locator'
                                                                         WHEN TSK.TaskType=6 Then 'PST Collector'
                                                                         WHEN TSK.TaskType=7 Then 'PST Migrator'
                                                                        END as Type,

                                                                        CASE WHEN TSK.StartupType=0 THEN 'Manual'
                                                                        WHEN TSK.StartupType=1 THEN 'Automatic'
                                                                        WHEN TSK.StartupType=2 THEN 'Disabled'
                                                                        END AS StartupType,
																TSK.NumberOfThreads, PSTM.MigrationDirectory,'{1}' as Status,TSK.TaskEntryId
                                                          FROM         dbo_Task TSK INNER JOIN
																 dbo_PSTMigratorTask PSTM ON PSTM.TaskEntryId = TSK.TaskEntryId
                                                          Where    TSK.ComputerEntryId ='{0}'", CompID, status);

			// Basic column set, limited by the join to tasks that have a dbo_SharePointTask row;
			// the join condition lists TSK first, which does not affect the removal of
			// ",TSK.TaskEntryId".
			var sql4 = string.Format(@"SELECT    TSK.Name,
                                                                    CASE WHEN TSK.TaskType=9 Then 'Domino Journaling'
                                                                         WHEN TSK.TaskType=12 Then 'Domino Mailbox Archiving'
                                                                         WHEN TSK.TaskType=13 Then 'Domino Provisioning'
                                                                         WHEN TSK.TaskType=14 Then 'Exchange Provisioning'
                                                                         WHEN TSK.TaskType=17 Then 'Index Administration'
                                                                         WHEN TSK.TaskType=18 Then 'Client Access Provisioning'
                                                                         WHEN TSK.TaskType=0 Then 'Exchange Mailbox'
                                                                         WHEN TSK.TaskType=1 Then 'Exchange Journaling'
                                                                         WHEN TSK.TaskType=2 Then 'Exchange Public Folder'
                                                                         WHEN TSK.TaskType=3 Then 'File System Archiving'
                                                                         WHEN TSK.TaskType=4 Then 'SharePoint'
                                                                         WHEN TSK.TaskType=5 Then 'PST Locator'
                                                                         WHEN TSK.TaskType=6 Then 'PST Collector'
                                                                         WHEN TSK.TaskType=7 Then 'PST Migrator'
                                                                        END as Type,

                                                                        CASE WHEN TSK.StartupType=0 THEN 'Manual'
                                                                        WHEN TSK.StartupType=1 THEN 'Automatic'
                                                                        WHEN TSK.StartupType=2 THEN 'Disabled'
                                                                        END AS StartupType,
                                                                    TSK.NumberOfThreads,'{1}' as Status,TSK.TaskEntryId
                                                          FROM      dbo_Task TSK INNER JOIN
                                                                    dbo_SharePointTask SPT ON TSK.TaskEntryId = SPT.TaskEntryId
                                                          Where     TSK.ComputerEntryId ='{0}'", CompID, status);


			// Requires both a dbo_NotesJournalingTask row and TaskType = 9, so a task matches only
			// when both hold. The joined table is referred to by its full name, not by an alias.
			var sql5 = string.Format(@"SELECT     TSK.Name,
                                                                    CASE WHEN TSK.TaskType=9 Then 'Domino Journaling'
                                                                         WHEN TSK.TaskType=12 Then 'Domino Mailbox Archiving'
                                                                         WHEN TSK.TaskType=13 Then 'Domino Provisioning'
                                                                         WHEN TSK.TaskType=14 Then 'Exchange Provisioning'
                                                                         WHEN TSK.TaskType=17 Then 'Index Administration'
                                                                         WHEN TSK.TaskType=18 Then 'Client Access Provisioning'
                                                                         WHEN TSK.TaskType=0 Then 'Exchange Mailbox'
                                                                         WHEN TSK.TaskType=1 Then 'Exchange Journaling'
                                                                         WHEN TSK.TaskType=2 Then 'Exchange Public Folder'
                                                                         WHEN TSK.TaskType=3 Then 'File System Archiving'
                                                                         WHEN TSK.TaskType=4 Then 'SharePoint'
                                                                         WHEN TSK.TaskType=5 Then 'PST Locator'
                                                                         WHEN TSK.TaskType=6 Then 'PST Collector'
                                                                         WHEN TSK.TaskType=7 Then 'PST Migrator'
                                                                        END as Type,

                                                                        CASE WHEN TSK.StartupType=0 THEN 'Manual'
                                                                        WHEN TSK.StartupType=1 THEN 'Automatic'
                                                                        WHEN TSK.StartupType=2 THEN 'Disabled'
                                                                        END AS StartupType,

                                                                        TSK.NumberOfThreads,'{1}' as Status,TSK.TaskEntryId
                                                            FROM        dbo_Task TSK INNER JOIN
                                                                        dbo_NotesJournalingTask ON TSK.TaskEntryId = dbo_NotesJournalingTask.TaskEntryId
                                                            Where       TSK.ComputerEntryId ='{0}' and TSK.TaskType = 9", CompID, status);

			// No join: tasks are picked by TaskType = 16 alone, on the given computer.
			var sql6 = string.Format(@"SELECT     TSK.Name,
                                                                    CASE WHEN TSK.TaskType=9 Then 'Domino Journaling'
                                                                         WHEN TSK.TaskType=12 Then 'Domino Mailbox Archiving'
                                                                         WHEN TSK.TaskType=13 Then 'Domino Provisioning'
                                                                         WHEN TSK.TaskType=14 Then 'Exchange Provisioning'
                                                                         WHEN TSK.TaskType=17 Then 'Index Administration'
                                                                         WHEN TSK.TaskType=18 Then 'Client Access Provisioning'
                                                                         WHEN TSK.TaskType=0 Then 'Exchange Mailbox'
                                                                         WHEN TSK.TaskType=1 Then 'Exchange Journaling'
                                                                         WHEN TSK.TaskType=2 Then 'Exchange Public Folder'
                                                                         WHEN TSK.TaskType=3 Then 'File System Archiving'
                                                                         WHEN TSK.TaskType=4 Then 'SharePoint'
                                                                         WHEN TSK.TaskType=5 Then 'PST Locator'
                                                                         WHEN TSK.TaskType=6 Then 'PST Collector'
                                                                         WHEN TSK.TaskType=7 Then 'PST Migrator'
                                                                        END as Type,

                                                                        CASE WHEN TSK.StartupType=0 THEN 'Manual'
                                                                        WHEN TSK.StartupType=1 THEN 'Automatic'
                                                                        WHEN TSK.StartupType=2 THEN 'Disabled'
                                                                        END AS StartupType,

                                                                     TSK.NumberOfThreads,'{1}' as Status,TSK.TaskEntryId
                                                         FROM        dbo_Task TSK
                                                         Where       TSK.ComputerEntryId ='{0}' and TSK.TaskType = 16", CompID, status);

			// No join; tasks are chosen by TaskType = 17, which the Type CASE renders as 'Index
			// Administration'.
			var sql7 = string.Format(@"SELECT     TSK.Name,
                                                                    CASE WHEN TSK.TaskType=9 Then 'Domino Journaling'
                                                                         WHEN TSK.TaskType=12 Then 'Domino Mailbox Archiving'
                                                                         WHEN TSK.TaskType=13 Then 'Domino Provisioning'
                                                                         WHEN TSK.TaskType=14 Then 'Exchange Provisioning'
                                                                         WHEN TSK.TaskType=17 Then 'Index Administration'
                                                                         WHEN TSK.TaskType=18 Then 'Client Access Provisioning'
                                                                         WHEN TSK.TaskType=0 Then 'Exchange Mailbox'
                                                                         WHEN TSK.TaskType=1 Then 'Exchange Journaling'
                                                                         WHEN TSK.TaskType=2 Then 'Exchange Public Folder'
                                                                         WHEN TSK.TaskType=3 Then 'File System Archiving'
                                                                         WHEN TSK.TaskType=4 Then 'SharePoint'
                                                                         WHEN TSK.TaskType=5 Then 'PST Locator'
                                                                         WHEN TSK.TaskType=6 Then 'PST Collector'
                                                                         WHEN TSK.TaskType=7 Then 'PST Migrator'
                                                                        END as Type,

                                                                        CASE WHEN TSK.StartupType=0 THEN 'Manual'
                                                                        WHEN TSK.StartupType=1 THEN 'Automatic'
                                                                        WHEN TSK.StartupType=2 THEN 'Disabled'
                                                                        END AS StartupType,

                                                                     TSK.NumberOfThreads,'{1}' as Status,TSK.TaskEntryId
                                                         FROM        dbo_Task TSK
                                                         Where       TSK.ComputerEntryId ='{0}' and TSK.TaskType = 17", CompID, status);

			// Adds the connection point's SystemMailbox, the task's MaxNoOfMsgsPerPass and
			// MessageQueue, and the Exchange computer name. Three inner joins mean a task is
			// listed only when its dbo_PublicFolderTask row, its Exchange server entry and its
			// connection point all exist.
			var sql8 = string.Format(@"SELECT
                                                                   TSK.Name,
                                                                    CASE WHEN TSK.TaskType=9 Then 'Domino Journaling'
                                                                         WHEN TSK.TaskType=12 Then 'Domino Mailbox Archiving'
                                                                         WHEN TSK.TaskType=13 Then 'Domino Provisioning'
                                                                         WHEN TSK.TaskType=14 Then 'Exchange Provisioning'
                                                                         WHEN TSK.TaskType=17 Then 'Index Administration'
                                                                         WHEN TSK.TaskType=18 Then 'Client Access Provisioning'
                                                                         WHEN TSK.TaskType=0 Then 'Exchange Mailbox'
                                                                         WHEN TSK.TaskType=1 Then 'Exchange Journaling'
                                                                         WHEN TSK.TaskType=2 Then 'Exchange Public Folder'
                                                                         WHEN TSK.TaskType=3 Then 'File System Archiving'
                                                                         WHEN TSK.TaskType=4 Then 'SharePoint'
                                                                         WHEN TSK.TaskType=5 Then 'PST Locator'
                                                                         WHEN TSK.TaskType=6 Then 'PST Collector'
                                                                         WHEN TSK.TaskType=7 Then 'PST Migrator'
                                                                        END as Type,

                                                                        CASE WHEN TSK.StartupType=0 THEN 'Manual'
                                                                        WHEN TSK.StartupType=1 THEN 'Automatic'
                                                                        WHEN TSK.StartupType=2 THEN 'Disabled'
                                                                        END AS StartupType,
                                                                   TSK.NumberOfThreads,
                                                                   ECP.SystemMailbox,
                                                                   PFT.MaxNoOfMsgsPerPass,
                                                                   PFT.MessageQueue,

                                                                   ESE.ExchangeComputer  ,'{1}' as Status,TSK.TaskEntryId

                                                      FROM          dbo_Task TSK
                                                                    INNER JOIN dbo_PublicFolderTask PFT
                                                                    ON TSK.TaskEntryId = PFT.TaskEntryId
                                                                    INNER JOIN dbo_ExchangeServerEntry ESE
                                                                    ON PFT.ExchangeServerEntryId = ESE.ExchangeServerEntryId
                                                                    INNER JOIN dbo_ExchangeConnectionPoints ECP
                                                                    ON PFT.ConnectionPointIdentity = ECP.ConnectionPointIdentity

                                                          Where    TSK.ComputerEntryId ='{0}'", CompID, status);

			// Same extra columns as the previous query, taken from dbo_JournalTask. The join to
			// dbo_Organization selects no columns, but as an inner join it still drops tasks whose
			// Exchange server has no matching organization row, so removing it would change which
			// tasks appear.
			var sql9 = string.Format(@"SELECT
                                                                                TSK.Name,
                                                                    CASE WHEN TSK.TaskType=9 Then 'Domino Journaling'
                                                                         WHEN TSK.TaskType=12 Then 'Domino Mailbox Archiving'
                                                                         WHEN TSK.TaskType=13 Then 'Domino Provisioning'
                                                                         WHEN TSK.TaskType=14 Then 'Exchange Provisioning'
                                                                         WHEN TSK.TaskType=17 Then 'Index Administration'
                                                                         WHEN TSK.TaskType=18 Then 'Client Access Provisioning'
                                                                         WHEN TSK.TaskType=0 Then 'Exchange Mailbox'
                                                                         WHEN TSK.TaskType=1 Then 'Exchange Journaling'
                                                                         WHEN TSK.TaskType=2 Then 'Exchange Public Folder'
                                                                         WHEN TSK.TaskType=3 Then 'File System Archiving'
                                                                         WHEN TSK.TaskType=4 Then 'SharePoint'
                                                                         WHEN TSK.TaskType=5 Then 'PST Locator'
                                                                         WHEN TSK.TaskType=6 Then 'PST Collector'
                                                                         WHEN TSK.TaskType=7 Then 'PST Migrator'
                                                                        END as Type,

                                                                        CASE WHEN TSK.StartupType=0 THEN 'Manual'
                                                                        WHEN TSK.StartupType=1 THEN 'Automatic'
                                                                        WHEN TSK.StartupType=2 THEN 'Disabled'
                                                                        END AS StartupType,
                                                                               TSK.NumberOfThreads,
                                                                               ECP.SystemMailbox,
                                                                               JTSK.MaxNoOfMsgsPerPass,
                                                                               JTSK.MessageQueue,

                                                                               ESE.ExchangeComputer  ,'{1}' as Status,TSK.TaskEntryId

                                                              FROM           dbo_Task TSK
                                                                             INNER JOIN dbo_JournalTask JTSK
                                                                             ON TSK.TaskEntryId = JTSK.TaskEntryId
                                                                             INNER JOIN dbo_ExchangeServerEntry ESE
                                                                             ON JTSK.ExchangeServerEntryId = ESE.ExchangeServerEntryId
                                                                             INNER JOIN dbo_Organization ORG
                                                                             ON ORG.OrganizationEntryId = ESE.OrganizationEntryId
                                                                             INNER JOIN dbo_ExchangeConnectionPoints ECP
                                                                             ON JTSK.ConnectionPointIdentity = ECP.ConnectionPointIdentity

                                                          Where    TSK.ComputerEntryId ='{0}'", CompID, status);

			// Like the journal query, plus ART.NumberOfEnabledMailboxes, read from
			// dbo_ArchivingRetrievalTask. The dbo_Organization join again only filters rows. The
			// spaces before ",TSK.TaskEntryId" still leave that exact text intact for AddTasks to
			// remove.
			var sql10 = string.Format(@"SELECT
                                                                           TSK.Name,
                                                                             CASE WHEN TSK.TaskType=9 Then 'Domino Journaling'
                                                                         WHEN TSK.TaskType=12 Then 'Domino Mailbox Archiving'
                                                                         WHEN TSK.TaskType=13 Then 'Domino Provisioning'
                                                                         WHEN TSK.TaskType=14 Then 'Exchange Provisioning'
                                                                         WHEN TSK.TaskType=17 Then 'Index Administration'
                                                                         WHEN TSK.TaskType=18 Then 'Client Access Provisioning'
                                                                         WHEN TSK.TaskType=0 Then 'Exchange Mailbox'
                                                                         WHEN TSK.TaskType=1 Then 'Exchange Journaling'
                                                                         WHEN TSK.TaskType=2 Then 'Exchange Public Folder'
                                                                         WHEN TSK.TaskType=3 Then 'File System Archiving'
                                                                         WHEN TSK.TaskType=4 Then 'SharePoint'
                                                                         WHEN TSK.TaskType=5 Then 'PST Locator'
                                                                         WHEN TSK.TaskType=6 Then 'PST Collector'
                                                                         WHEN TSK.TaskType=7 Then 'PST Migrator'
                                                                        END as Type,

                                                                        CASE WHEN TSK.StartupType=0 THEN 'Manual'
                                                                        WHEN TSK.StartupType=1 THEN 'Automatic'
                                                                        WHEN TSK.StartupType=2 THEN 'Disabled'
                                                                        END AS StartupType,
                                                                           TSK.NumberOfThreads,
                                                                           ECP.SystemMailbox,
                                                                           ART.MaxNoOfMsgsPerPass,
                                                                           ART.MessageQueue,
                                                                          ART.NumberOfEnabledMailboxes,
                                                                          ESE.ExchangeComputer,'{1}' as Status  ,TSK.TaskEntryId

                                                               FROM      dbo_Task TSK
                                                                         INNER JOIN dbo_ArchivingRetrievalTask ART
                                                                         ON ART.TaskEntryId = TSK.TaskEntryId
                                                                         INNER JOIN dbo_ExchangeServerEntry ESE
                                                                         ON ESE.ExchangeServerEntryId = ART.ExchangeServerEntryId
                                                                         INNER JOIN dbo_Organization ORG
                                                                         ON ORG.OrganizationEntryId = ESE.OrganizationEntryId
                                                                         INNER JOIN dbo_ExchangeConnectionPoints ECP
                                                                         ON ART.ConnectionPointIdentity = ECP.ConnectionPointIdentity

                                                              Where    TSK.ComputerEntryId ='{0}'", CompID, status);


			// Adds the file system task's CheckPointFolder and UseCheckPointing columns, limited
			// to tasks with a dbo_FileSystemArchivingTask row.
			var sql11 = string.Format(@"SELECT
                                                                        TSK.Name,
                                                                    CASE WHEN TSK.TaskType=9 Then 'Domino Journaling'
                                                                         WHEN TSK.TaskType=12 Then 'Domino Mailbox Archiving'
                                                                         WHEN TSK.TaskType=13 Then 'Domino Provisioning'
                                                                         WHEN TSK.TaskType=14 Then 'Exchange Provisioning'
                                                                         WHEN TSK.TaskType=17 Then 'Index Administration'
                                                                         WHEN TSK.TaskType=18 Then 'Client Access Provisioning'
                                                                         WHEN TSK.TaskType=0 Then 'Exchange Mailbox'
                                                                         WHEN TSK.TaskType=1 Then 'Exchange Journaling'
                                                                         WHEN TSK.TaskType=2 Then 'Exchange Public Folder'
                                                                         WHEN TSK.TaskType=3 Then 'File System Archiving'
                                                                         WHEN TSK.TaskType=4 Then 'SharePoint'
                                                                         WHEN TSK.TaskType=5 Then 'PST Locator'
                                                                         WHEN TSK.TaskType=6 Then 'PST Collector'
                                                                         WHEN TSK.TaskType=7 Then 'PST Migrator'
                                                                        END as Type,

                                                                        CASE WHEN TSK.StartupType=0 THEN 'Manual'
                                                                        WHEN TSK.StartupType=1 THEN 'Automatic'
                                                                        WHEN TSK.StartupType=2 THEN 'Disabled'
                                                                        END AS StartupType,
                                                                       TSK.NumberOfThreads,FSAT.CheckPointFolder, FSAT.UseCheckPointing ,'{1}' as Status,TSK.TaskEntryId

                                                                FROM    dbo_Task TSK
                                                                        INNER JOIN
                                                                         dbo_FileSystemArchivingTask FSAT ON TSK.TaskEntryId = FSAT.TaskEntryId

                                                              Where    TSK.ComputerEntryId ='{0}'", CompID, status);

			// Adds DMAT.MaxNoOfMsgsPerPass, limited to tasks with a dbo_DominoMailboxArchivingTask
			// row.
			var sql12 = string.Format(@"SELECT
                                                                                TSK.Name,
                                                                                 CASE WHEN TSK.TaskType=9 Then 'Domino Journaling'
                                                                         WHEN TSK.TaskType=12 Then 'Domino Mailbox Archiving'
                                                                         WHEN TSK.TaskType=13 Then 'Domino Provisioning'
                                                                         WHEN TSK.TaskType=14 Then 'Exchange Provisioning'
                                                                         WHEN TSK.TaskType=17 Then 'Index Administration'
                                                                         WHEN TSK.TaskType=18 Then 'Client Access Provisioning'
                                                                         WHEN TSK.TaskType=0 Then 'Exchange Mailbox'
                                                                         WHEN TSK.TaskType=1 Then 'Exchange Journaling'
                                                                         WHEN TSK.TaskType=2 Then 'Exchange Public Folder'
                                                                         WHEN TSK.TaskType=3 Then 'File System Archiving'
                                                                         WHEN TSK.TaskType=4 Then 'SharePoint'
                                                                         WHEN TSK.TaskType=5 Then 'PST Locator'
                                                                         WHEN TSK.TaskType=6 Then 'PST Collector'
                                                                         WHEN TSK.TaskType=7 Then 'PST Migrator'
                                                                        END as Type,

                                                                        CASE WHEN TSK.StartupType=0 THEN 'Manual'
                                                                        WHEN TSK.StartupType=1 THEN 'Automatic'
                                                                        WHEN TSK.StartupType=2 THEN 'Disabled'
                                                                        END AS StartupType,
                                                                                TSK.NumberOfThreads,DMAT.MaxNoOfMsgsPerPass,'{1}' as Status,TSK.TaskEntryId

                                                                FROM            dbo_Task TSK
                                                                                INNER JOIN
                                                                                    dbo_DominoMailboxArchivingTask DMAT ON TSK.TaskEntryId = DMAT.TaskEntryId

                                                                 Where    TSK.ComputerEntryId ='{0}'", CompID, status);


			// No join; tasks are chosen by TaskType = 14, which the Type CASE shows as 'Exchange
			// Provisioning'.
			var sql13 = string.Format(@"SELECT
                                                                                TSK.Name,
                                                                                CASE WHEN TSK.TaskType=9 Then 'Domino Journaling'
                                                                                     WHEN TSK.TaskType=12 Then 'Domino Mailbox Archiving'
                                                                                     WHEN TSK.TaskType=13 Then 'Domino Provisioning'
                                                                                     WHEN TSK.TaskType=14 Then 'Exchange Provisioning'
                                                                                     WHEN TSK.TaskType=17 Then 'Index Administration'
                                                                                     WHEN TSK.TaskType=18 Then 'Client Access Provisioning'
                                                                                     WHEN TSK.TaskType=0 Then 'Exchange Mailbox'
                                                                                     WHEN TSK.TaskType=1 Then 'Exchange Journaling'
                                                                                     WHEN TSK.TaskType=2 Then 'Exchange Public Folder'
                                                                                     WHEN TSK.TaskType=3 Then 'File System Archiving'
                                                                                     WHEN TSK.TaskType=4 Then 'SharePoint'
                                                                                     WHEN TSK.TaskType=5 Then 'PST Locator'
                                                                                     WHEN TSK.TaskType=6 Then 'PST Collector'
                                                                                     WHEN TSK.TaskType=7 Then 'PST Migrator'
                                                                                END as Type,

                                                                        CASE WHEN TSK.StartupType=0 THEN 'Manual'
                                                                        WHEN TSK.StartupType=1 THEN 'Automatic'
                                                                        WHEN TSK.StartupType=2 THEN 'Disabled'
                                                                        END AS StartupType,
                                                                                TSK.NumberOfThreads,'{1}' as Status,TSK.TaskEntryId

                                                                FROM            dbo_Task TSK
                                                                Where    TSK.ComputerEntryId ='{0}' and TSK.TaskType = 14", CompID, status);

			// The order of these Add calls is the order in which sections appear under each
			// computer's title, so reordering them reorders the document.
			arrStr.Add(sql);
			arrStr.Add(sql2);
			arrStr.Add(sql3);
			arrStr.Add(sql4);
			arrStr.Add(sql5);
			arrStr.Add(sql6);
			arrStr.Add(sql7);
			arrStr.Add(sql8);
			arrStr.Add(sql9);
			arrStr.Add(sql10);
			arrStr.Add(sql11);
			arrStr.Add(sql12);
			arrStr.Add(sql13);
			// Always returns these thirteen queries, whatever the id. The caller runs each against
			// the database as given.
			return arrStr;
		}
	}

}
