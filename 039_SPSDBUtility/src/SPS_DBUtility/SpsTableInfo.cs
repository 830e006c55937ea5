/*
 * Reads column, clustered-key and index-allocation metadata for chosen tables from the system
 * catalog and writes it to a text file as numbered, tab-indented key=value records.
 * GetSpsTableInfo drives one table: it connects through the inherited SpsDBReader members, fills
 * spsIndexTableList, then spsIndexInfoList, then spsTableList, writes the index and column records
 * and disconnects. The key list must be filled before the column list, because each column looks
 * up its key number there. The two static entry points open the output file and choose which
 * tables are written; GetSpsDatabaseInfo2 also writes site-map and flag records between them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;

using CommandLine.Utility;

namespace SPS_DBUtility
{
    /// <summary>
    /// One syscolumns row of the named table plus its position in the clustered key;
    /// GetTableColInfo sets table_name through xtype and KeyIndex and leaves the other fields at
    /// their defaults.
    /// </summary>
    public struct SpsTable
    {
        public string table_name;
        public short colid;                 // column byte 0-1
        public string name;                 // column Name 
        public long colorder;               // column order  2
        public long xoffset;                // offset from start of row to fixed length columns 8
        public long offset;                 // offset order  14
        public long status;                 // status        16
        public long xtype;                  // xtype         17
        public long type;                   // type (real type)  18
        public long isNullable;             // isNullable    19
        public long length;                 // column length 20
        public string Data;                 // Not to be used
        public long cbData;                 // Not to be used
        public long BLOBfile;               // Used by index file PB
        public long BLOBPage;               // Used by index file PB
        public long BLOBSlot;               // Used by index file PB
        public uint TextTimeStamp;          // Used by index file PB
        public int bIsNull;                 // is Null!
        public short KeyIndex;              // Index key number in the table or 0
    };

    public struct SpsIndexKey
    {
        public short colid;                 // column Id byte 0-1
        public string name;                 // column Name 
        public long colorder;               // column order  2
        public long xoffset;                // offset from start of row to fixed length columns 8
        public long status;                 // status        16
        public long type;                   // type (real type)  18
        public long length;                 // column length 20
        public bool SearchParameter;        // valid SearchParameter
        public int bIsNull;                 // is Null!
        public string Data;                 // Index Key Data
    };


    /// <summary>
    /// One sysindexes row; GetTableIndexInfo splits each page pointer into a 4-byte page number and
    /// a 2-byte file number.
    /// </summary>
    public struct SpsIndexTable
    {
        public string table_name;
        public long FirstIAMFile;           // First IAM Page file
        public long FirstIAMPage;           // First IAM page
        public long firstFile;              // First Page File for Clustered Index (Root)
        public long firstPage;              // First Page for Clustered Index (Root)
        public long rootFile;               // Root Page File for Nonclustered Index 
        public long rootPage;               // Root Page for Nonclustered Index 
        public long indid;                  // index ID 1=Clustered or 2=different
        public long dpages;                 // number of data pages
        public long groupid;                // file # o f Partition (1)
        public long keycnt;                 // index keys count (1-16)
        public string Description;          // Description
    };

    /// <summary>
    /// One sysindexkeys row of the clustered index: which column (colid) sits at which key position
    /// (keyno).
    /// </summary>
    public struct SpsIndexInfo
    {
        public short colid;                 // SPS_KEY_INDEXKEY_COLID coliD in index table
        public short keyno;                 // SPS_KEY_INDEX_KEY_NO for order in the index
    };

    /// <summary>
    /// The three ArrayList fields are replaced on every GetSpsTableInfo call, so afterwards they
    /// hold only the last table's data; they store boxed structs that the foreach loops unbox
    /// again.
    /// </summary>
    public class SpsTableInfo : SpsDBReader
    {
        // Index database table list
        public ArrayList spsIndexTableList;

        // Database Table List of column definition
        public ArrayList spsTableList;

        // Index key list
        public ArrayList spsIndexInfoList;

        private void GetTableColInfo(string tableName)
        {
            Console.WriteLine("                        SpsTableInfo::GetTableColInfo(\"{0}\")",
                tableName);

            SqlDataAdapter adapter = new SqlDataAdapter();
            // The mapping only renames the DataSet table; the rows are still read by position
            // through Tables[0].
            adapter.TableMappings.Add("Table", "sysobjects");

            string statement = Get_TableCollInfo_SqlStatement();

            SqlCommand command = new SqlCommand(statement, _sqlConn);
            command.CommandType = CommandType.Text;
            command.Parameters.AddWithValue("@TableName", tableName ?? string.Empty);

            adapter.SelectCommand = command;

            DataSet _ds = new DataSet();
            adapter.Fill(_ds);

            spsTableList = new ArrayList();

            foreach (DataRow dr in _ds.Tables[0].Rows)
            {
                SpsTable tbl = new SpsTable();

                tbl.table_name = tableName;
                tbl.name = dr["name"].ToString();
                tbl.colid = (short)dr["colid"];
                tbl.colorder = (short)dr["colorder"];
                tbl.xoffset = (short)dr["xoffset"];
                tbl.status = (byte)dr["status"];
                tbl.type = (byte)dr["type"];
                tbl.bIsNull = 0;
                tbl.isNullable = (int)dr["isNullable"];
                tbl.length = (short)dr["length"];
                tbl.offset = (short)dr["offset"];
                tbl.xtype = (byte)dr["xtype"];

                // Key number from the index key list, or 0 if the column is not a key
                tbl.KeyIndex = GetIndexKeyNo(tbl.colid);

                spsTableList.Add(tbl);
            }
        }

        /// <summary>
        /// Builds spsIndexInfoList from the clustered index's key columns only, ordered by keyno; a
        /// table without a clustered index gives an empty list, so every column later gets KeyIndex
        /// 0.
        /// </summary>
        private void GetTableKeyInfo(string tableName)
        {
            Console.WriteLine("                        SpsTableInfo::GetTableKeyInfo(\"{0}\")",
                tableName);

            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.TableMappings.Add("Table", "sysobjects");

            string statement = Get_TableKeyInfo_SqlStatement();

            SqlCommand command = new SqlCommand(statement, _sqlConn);
            command.CommandType = CommandType.Text;
            command.Parameters.AddWithValue("@TableName", tableName ?? string.Empty);

            adapter.SelectCommand = command;

            DataSet _ds = new DataSet();
            adapter.Fill(_ds);

            DataTable _dt = _ds.Tables[0];

            spsIndexInfoList = new ArrayList();

            foreach (DataRow dr in _dt.Rows)
            {
                SpsIndexInfo ikCol;

                ikCol.colid = (short)dr["colid"];
                ikCol.keyno = (short)dr["keyno"];

                spsIndexInfoList.Add(ikCol);
            }
        }

        /// <summary>
        /// Linear search of spsIndexInfoList, which GetTableKeyInfo must have filled first, or the
        /// foreach over a null list throws. Example: if colid 3 is the second key column, the list
        /// holds {colid 3, keyno 2} and this returns 2; a column outside the key returns 0.
        /// </summary>
        private short GetIndexKeyNo(short colid)
        {
            foreach (SpsIndexInfo indexInfo in spsIndexInfoList)
            {
                // Is this a part of the index key ? the colId is asomewhat index in the table
                // to the column so we can match it here
                if (indexInfo.colid == colid)
                {
                    return indexInfo.keyno;
                }
            }

            return 0;
        }

        /// <summary>
        /// Builds spsIndexTableList from the sysindexes rows whose FirstIAM, first and root
        /// pointers are all non-zero, so rows without allocated pages are left out.
        /// </summary>
        private void GetTableIndexInfo(string tableName)
        {
            Console.WriteLine("                        SpsTableInfo::GetTableIndexInfo(\"{0}\")",
                tableName);

            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.TableMappings.Add("Table", "sysobjects");

            string statement = Get_TableIndexInfo_SqlStatement();

            SqlCommand command = new SqlCommand(statement, _sqlConn);
            command.CommandType = CommandType.Text;
            command.Parameters.AddWithValue("@TableName", tableName ?? string.Empty);

            adapter.SelectCommand = command;

            DataSet _ds = new DataSet();
            adapter.Fill(_ds);

            spsIndexTableList = new ArrayList();

            foreach (DataRow dr in _ds.Tables[0].Rows)
            {
                SpsIndexTable IndexTable;

                IndexTable.table_name = tableName;
                // Each pointer is cast straight to byte[], so it must be binary and at least 6
                // bytes long for the reads below.
                byte[] FirstIAM = (byte[])dr["FirstIAM"];
                byte[] first = (byte[])dr["first"];
                byte[] root = (byte[])dr["root"];
                // Bytes 0-3 give the page and bytes 4-5 the file, in the machine's byte order; on
                // a little-endian machine the bytes 10 00 00 00 01 00 give page 16 in file 1.
                IndexTable.FirstIAMPage = System.BitConverter.ToInt32(FirstIAM, 0);
                IndexTable.FirstIAMFile = System.BitConverter.ToInt16(FirstIAM, 4);
                IndexTable.firstPage = System.BitConverter.ToInt32(first, 0);
                IndexTable.firstFile = System.BitConverter.ToInt16(first, 4);
                IndexTable.rootPage = System.BitConverter.ToInt32(root, 0);
                IndexTable.rootFile = System.BitConverter.ToInt16(root, 4);
                IndexTable.indid = (short)dr["indid"];
                IndexTable.dpages = (int)dr["dpages"];
                IndexTable.groupid = (short)dr["groupid"];
                IndexTable.keycnt = (short)dr["keycnt"];
                // indid chooses the label: 0, 1 and 255 have their own text, and any other value,
                // such as 2 or 5, is labelled a nonclustered index.
                switch (IndexTable.indid)
                {
                    case 0:
                        IndexTable.Description = "IAM Page";
                        break;
                    case 1:
                        IndexTable.Description = "Clustered Index";
                        break;
                    case 255:
                        IndexTable.Description = "Text/Image Data";
                        break;
                    default:
                        IndexTable.Description = "Nonclustered Index";
                        break;
                }

                spsIndexTableList.Add(IndexTable);
            }
        }

        /// <summary>
        /// Writes one table's index records and then its column records to writer, which the caller
        /// owns and closes. If Connect returns false nothing is written for this table and the
        /// method returns without disconnecting.
        /// </summary>
        public void GetSpsTableInfo(string connString, string tableName, StreamWriter writer)
        {
            Console.WriteLine("                        SpsTableInfo::GetSpsTableInfo(\"{0}\")",
                tableName);

           // A new connection per call lets one instance be reused for several tables in a row.
           _sqlConn = new SqlConnection(connString);

            if (!(Connect()))
            {
                // we need to know why here to avoid this function call!
                return;
            }

            // Order matters: GetTableKeyInfo has to run before GetTableColInfo, because column
            // rows take KeyIndex from spsIndexInfoList.
            GetTableIndexInfo(tableName);

            GetTableKeyInfo(tableName);
            GetTableColInfo(tableName);

            Console.WriteLine("                        SpsTableInfo::GetSpsTableInfo(\"{0}\") Write Table Index information",
                tableName);

            // Record numbers restart at 0 for each table, so the table name inside a record is
            // what tells records of different tables apart.
            int indT = 0;

            foreach (SpsIndexTable indTable in spsIndexTableList)
            {
                // Each record opens with a marker carrying its number in lowercase hex, has
                // tab-indented fields, and closes with a matching _END marker; record 10, for
                // example, opens with iSPS_INDEX_TABLE=0xa.
                writer.WriteLine("iSPS_INDEX_TABLE=0x{0:x}", indT);
                writer.WriteLine("\tszSPS_INDEX_TABLE_NAME=" + indTable.table_name);
                writer.WriteLine("\tiSPS_FIRST_IA_FILE=0x{0:x}", indTable.FirstIAMFile);
                writer.WriteLine("\tiSPS_FIRST_IA_PAGE=0x{0:x}", indTable.FirstIAMPage);
                writer.WriteLine("\tiSPS_FIRST_FILE=0x{0:x}", indTable.firstFile);
                writer.WriteLine("\tiSPS_FIRST_PAGE=0x{0:x}", indTable.firstPage);
                writer.WriteLine("\tiSPS_ROOT_FILE=0x{0:x}", indTable.rootFile);
                writer.WriteLine("\tiSPS_ROOT_PAGE=0x{0:x}", indTable.rootPage);
                writer.WriteLine("\tiSPS_INDID=0x{0:x}", indTable.indid);
                writer.WriteLine("\tiSPS_DPAGES=0x{0:x}", indTable.dpages);
                writer.WriteLine("\tiSPS_GROUPID=0x{0:x}", indTable.groupid);
                writer.WriteLine("iSPS_INDEX_TABLE_END=0x{0:x}", indT);
                indT++;
            }

            Console.WriteLine("                        SpsTableInfo::GetSpsTableInfo(\"{0}\") Write Table information",
                tableName);

            int i = 0;

            foreach (SpsTable spsColumn in spsTableList)
            {
                writer.WriteLine("iSPS_TABLE=0x{0:x}", i);
                writer.WriteLine("\tszSPS_TABLE_NAME=" + spsColumn.table_name);
                writer.WriteLine("\tiSPS_COL_ID=0x{0:x}", spsColumn.colid);
                writer.WriteLine("\tszSPS_COL_NAME=" + spsColumn.name);
                writer.WriteLine("\tiSPS_COL_ORDER=0x{0:x}", spsColumn.colorder);
                writer.WriteLine("\tiSPS_COL_XOFFSET=0x{0:x}", spsColumn.xoffset);
                // offset comes from a smallint, so for zero or positive values the upper 32 bits
                // are 0 and the single form is written; a negative value is sign-extended, so -1
                // produces iSPS_COL_OFFSET=0xffffffff:ffffffff.
                if (spsColumn.offset >> 32 != 0)
                {
                    writer.WriteLine("\tiSPS_COL_OFFSET=0x{0:x}:{1:x}",
                        (int)spsColumn.offset, (int)(spsColumn.offset >> 32));

                }
                else
                {
                    writer.WriteLine("\tiSPS_COL_OFFSET=0x{0:x}", (int)spsColumn.offset);
                }
                writer.WriteLine("\tiSPS_COL_STATUS=0x{0:x}", spsColumn.status);
                writer.WriteLine("\tiSPS_COL_TYPE=0x{0:x}", spsColumn.type);
                writer.WriteLine("\tiSPS_COL_XTYPE=0x{0:x}", spsColumn.xtype);
                writer.WriteLine("\tiSPS_COL_NULABLE=0x{0:x}", spsColumn.isNullable);
                writer.WriteLine("\tiSPS_COL_LENG=0x{0:x}", spsColumn.length);
                writer.WriteLine("\tiSPS_KEY_INDEX=0x{0:x}", spsColumn.KeyIndex);
                writer.WriteLine("iSPS_TABLE_END=0x{0:x}", i);
                i++;
            }

            Disconnect();
        }

        /// <summary>
        /// Writes AllDocStreams and then AllDocs records into fileName, overwriting it with
        /// StreamWriter's default UTF-8 encoding; the connection string comes from the inherited
        /// GetConnectionString.
        /// </summary>
        public static void GetSpsDatabaseInfo(string databaseName, string fileName)
        {
            Console.WriteLine("\nSpsTableInfo::GetSpsDatabaseInfo(\"{0}\", \"{1}\")",
                databaseName, fileName);

            string connString = GetConnectionString(databaseName);

            StreamWriter streamWriter = new StreamWriter(fileName);

            SpsTableInfo tblInfo = new SpsTableInfo();

            tblInfo.GetSpsTableInfo(connString, "AllDocStreams", streamWriter);

            tblInfo.GetSpsTableInfo(connString, "AllDocs", streamWriter);

            streamWriter.Close();
        }

        /// <summary>
        /// Writes one file in a fixed order: AllDocStreams records when hasDocStreams is set, then
        /// one record per site-map entry, then a flags block, and last either AllDocs or Docs
        /// depending on hasDocStreams.
        /// </summary>
        public static void GetSpsDatabaseInfo2(string dsn, string databaseName, bool hasDocStreams,
                ArrayList siteMapList, bool UseHostHeader, string fileName)
        {
            Console.WriteLine("\n");
            Console.WriteLine("                    SpsTableInfo::GetSpsDatabaseInfo2(\"{0}\", \"{1}\", \"{2}\")",
                dsn, databaseName, fileName);

            // Plain concatenation, so dsn must end exactly where the database value belongs:
            // "Server=S;Initial Catalog=" with database Content gives "Server=S;Initial
            // Catalog=Content;".
            string connString = dsn + databaseName + ";";

            // Make sure we have a Unicode file
            System.Text.UnicodeEncoding unicode = new System.Text.UnicodeEncoding(false, false);

            // FileMode.Create overwrites an existing file, and FileShare.None keeps other openers
            // out until Close.
            FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
            // The encoding above writes UTF-16 little-endian with no byte-order mark.
            StreamWriter streamWriter = new StreamWriter(fileStream, unicode);

            SpsTableInfo tblInfo = new SpsTableInfo();

            if (hasDocStreams)
            {
                // For all tables right now
                tblInfo.GetSpsTableInfo(connString, "AllDocStreams", streamWriter);
            }

            Console.WriteLine("                    SpsTableInfo::GetSpsDatabaseInfo2(...) Write siteMap");

            // Get VirtualServer SharePointSite informatio
            int st = 0;
            // The foreach casts every item to SPSSiteMap, so an element of another type throws
            // InvalidCastException; HostHeaderIsSiteName is written as 0x1 or 0x0.
            foreach (SPSSiteMap Map in siteMapList)
            {
                streamWriter.WriteLine("iSPS_SITE_TABLE=0x{0:x}", st);
                streamWriter.WriteLine("\tszSPS_VIRTUALSERVERID=" + Map.ApplicationId);
                streamWriter.WriteLine("\tszSPS_DATABASEID=" + Map.DatabaseId);
                streamWriter.WriteLine("\tszSPS_SITEID=" + Map.Id);
                streamWriter.WriteLine("\tszSPS_URLPATH=" + Map.Path);
                streamWriter.WriteLine("\tiSPS_HOSTHEADERISSITENAME=0x{0:x}",
                     Map.HostHeaderIsSiteName ? 1 : 0);
                streamWriter.WriteLine("iSPS_SITE_TABLE_END =0x{0:x}", st);
                st++;
            }

            Console.WriteLine("                    SpsTableInfo::GetSpsDatabaseInfo2(...) Write flag");

            // A single flags record with fixed 0x0 markers; UseHostHeader becomes iSPS_HOSTED_MODE
            // 0x1 or 0x0.
            streamWriter.WriteLine("iSPS_FLAGS_START=0x0");
            streamWriter.WriteLine("\tiSPS_HOSTED_MODE=0x{0:x}", UseHostHeader ? 1 : 0);
            streamWriter.WriteLine("iSPS_FLAGS_END=0x0");

            // For all tables right now
            if (hasDocStreams)
            {
                tblInfo.GetSpsTableInfo(connString, "AllDocs", streamWriter);
            }
            else
            {
                tblInfo.GetSpsTableInfo(connString, "Docs", streamWriter);
            }

            streamWriter.Close();
        }

        /// <summary>
        /// Finds the table's object id by name, then lists its syscolumns rows by colid; the
        /// selected column names must match the keys GetTableColInfo reads.
        /// </summary>
        private static string Get_TableCollInfo_SqlStatement()
        {
            return "DECLARE @DB_ID int " +
                   "select @DB_ID = id from sysobjects where name = @TableName " +
                   "select colid, name, colorder, xoffset, status, type, isnullable, length, offset, xtype " +
                   "from syscolumns where id  = @DB_ID order by colid asc ";
        }

        /// <summary>
        /// Returns the three pointers as binary plus the counters, only for rows where all three
        /// pointers are non-zero.
        /// </summary>
        private static string Get_TableIndexInfo_SqlStatement()
        {
            return "DECLARE @DB_ID int " +
                   "select @DB_ID = id from sysobjects where name = @TableName " +
                   "select FirstIAM, first, root, indid, dpages, groupid, keys, keycnt from sysindexes " +
                   " where sysindexes.id = @DB_ID AND FirstIAM <> 0 AND first <> 0 AND root <> 0 ";
        }

        /// <summary>
        /// Restricted to indid 1, the clustered index, and sorted by keyno so the keys come back in
        /// key order.
        /// </summary>
        private static string Get_TableKeyInfo_SqlStatement()
        {
            return "DECLARE @DB_ID int " +
                   "select @DB_ID = id from sysobjects where name = @TableName " +
                   "select * from sysindexkeys where sysindexkeys.id = @DB_ID and indid = 1 order by keyno asc ";
        }
    }
}
