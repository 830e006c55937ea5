// Stand-in for the Gardetec.Diag host framework: data access. Every Db is one SQLite file
// (Mono.Data.Sqlite); each TableRow class writes one table of the same name plus "Tbl".
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Mono.Data.Sqlite;
using Gardetec.Diag.Framework;

namespace Gardetec.Help.Database
{
    public enum ProductStatus { NotInstalled, Installed, Missing }

    public abstract class TableRow
    {
        public abstract void Write(Db db);

        /// <summary>Inserts one row (name, value, name, value ...), creating the table on first use.</summary>
        protected internal static long Insert(Db db, string table, params object[] nameValues)
        {
            var names = new List<string>();
            var values = new List<object>();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                names.Add((string)nameValues[i]);
                var v = nameValues[i + 1];
                values.Add(v is Enum ? v.ToString() : v ?? DBNull.Value);
            }
            Sql.Execute(db, "CREATE TABLE IF NOT EXISTS " + table + " (RowId INTEGER PRIMARY KEY, "
                + string.Join(", ", names.Select((n, i) => n + (values[i] is int || values[i] is long ? " INT" : " TEXT"))) + ")");
            Sql.Execute(db, "INSERT INTO " + table + " (" + string.Join(", ", names) + ") VALUES ("
                + string.Join(", ", names.Select((n, i) => "@p" + i)) + ")", values.ToArray());
            return Sql.ExecuteScalar<long>(db, "SELECT last_insert_rowid()");
        }
    }
}

namespace Gardetec.Diag.Framework
{
    using Gardetec.Help.Database;

    public class Db : IDisposable
    {
        internal readonly SqliteConnection Connection;
        internal SqliteTransaction Transaction;
        public string Name { get; }

        public Db(string file)
        {
            Name = file;
            Connection = new SqliteConnection("Data Source=" + file);
            Connection.Open();
        }

        internal SqliteCommand Command(string sql, object[] args)
        {
            var cmd = Connection.CreateCommand();
            cmd.CommandText = sql;
            cmd.Transaction = Transaction;
            for (int i = 0; args != null && i < args.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, args[i]);
            return cmd;
        }

        public void Close() { Connection.Close(); }
        public void Dispose() { Close(); }
    }

    /// <summary>A product's own database: here a SQLite file named after DataSource.</summary>
    public class CommonDb : Db
    {
        public string DataSource { get; }
        public string DbName { get; }
        public CommonDb(string file, string dataSource, string dbName) : base(file) { DataSource = dataSource; DbName = dbName; }
    }

    public class DbException : Exception
    {
        public enum Throw { No, Yes, NO = No, YES = Yes }
        public const Throw ThrowProgrammingError = Throw.Yes;
        public DbException(string message, Exception inner) : base(message, inner) { }
    }

    public class SqlWhere
    {
        public string Text { get; }
        public SqlWhere(string text) { Text = text; }
    }

    public static class Sql
    {
        internal static int Execute(Db db, string sql, params object[] args)
        {
            using (var cmd = db.Command(sql, args)) return cmd.ExecuteNonQuery();
        }

        internal static DataTable Query(Db db, string sql, params object[] args)
        {
            using (var cmd = db.Command(sql, args))
            using (var reader = cmd.ExecuteReader())
            {
                var dt = new DataTable();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    var name = reader.GetName(i);
                    dt.Columns.Add(dt.Columns.Contains(name) ? name + i : name, reader.GetFieldType(i) ?? typeof(object));
                }
                var values = new object[reader.FieldCount];
                while (reader.Read())
                {
                    reader.GetValues(values);
                    dt.Rows.Add(values);
                }
                return dt;
            }
        }

        public static DataTable ExecuteRows(Db db, string sql, DbException.Throw throwError = DbException.Throw.No)
        {
            try { return Query(db, sql); }
            catch (Exception e)
            {
                if (throwError == DbException.Throw.Yes) throw new DbException(e.Message, e);
                e.ReportTo(ReportException.To.Log, db);
                return null;
            }
        }

        public static DataSet ExecuteDataSet(Db db, string sql, DbException.Throw throwError)
        {
            var ds = new DataSet();
            ds.Tables.Add(ExecuteRows(db, sql, throwError) ?? new DataTable());
            return ds;
        }

        public static T ExecuteScalar<T>(Db db, string sql, params object[] args)
        {
            using (var cmd = db.Command(sql, args))
            {
                var value = cmd.ExecuteScalar();
                return value == null || value is DBNull ? default(T) : (T)Convert.ChangeType(value, typeof(T));
            }
        }

        /// <summary>Like ExecuteScalar, but a missing table gives the default.</summary>
        internal static T Lookup<T>(Db db, string sql, params object[] args)
        {
            try { return ExecuteScalar<T>(db, sql, args); }
            catch (SqliteException) { return default(T); }
        }

        public static void TransactionBegin(Db db) { db.Transaction = db.Connection.BeginTransaction(); }

        public static void TransactionEnd(Db db)
        {
            db.Transaction?.Commit();
            db.Transaction = null;
        }
    }

    public class Sql<TTable> : IDisposable
    {
        private readonly Db db;
        private readonly List<object> fields = new List<object>();
        public Sql(Db db) { this.db = db; }
        public void AddField(string name, object value) { fields.Add(name); fields.Add(value); }

        public long Insert(DbException.Throw throwError)
        {
            try { return TableRow.Insert(db, typeof(TTable).Name, fields.ToArray()); }
            catch (Exception e) when (throwError == DbException.Throw.No) { e.ReportTo(ReportException.To.Log, db); return 0; }
        }

        public void Dispose() { }
    }

    /// <summary>Host state: the data folder with the SDB (sdb.db), the per-server databases and the temp folder.</summary>
    public class App
    {
        public static App Current { get; set; } = new App(Path.Combine(Path.GetTempPath(), "GardetecDiag"));

        public string DataDir { get; }
        public string PrivateTempDir { get; }
        public string ExecutionDir { get; set; } = Path.GetDirectoryName(typeof(App).Assembly.Location);
        public bool IsRemoteMode { get; set; }
        public SdbFile Sdb { get; }

        public App(string dataDir)
        {
            DataDir = dataDir;
            PrivateTempDir = Path.Combine(dataDir, "tmp");
            Directory.CreateDirectory(PrivateTempDir);
            Sdb = new SdbFile(Path.Combine(dataDir, "sdb.db"));
        }
    }

    public class SdbFile
    {
        public string Path { get; }
        public SdbFile(string path) { Path = path; }
        public Db OpenDb() { return new Db(Path); }
    }

    public static class Globals
    {
        /// <summary>The per-server databases: "&lt;DataDir&gt;/&lt;server&gt;.db".</summary>
        public class UserSdb
        {
            public static UserSdb Current { get; } = new UserSdb();

            public Db OpenDb(string serverName, bool create)
            {
                var file = Path.Combine(App.Current.DataDir, serverName + ".db");
                return create || File.Exists(file) ? new Db(file) : null;
            }
        }
    }

    public static class FsRegMap
    {
        public static string GetPath(Db db, string name)
        {
            return Sql.Lookup<string>(db, "SELECT Path FROM FsRegMapTbl WHERE Name = @p0 ORDER BY RowId DESC", name);
        }
    }

    public static class DbVar
    {
        public static void Set<T>(Db db, string name, T value, ObjectName source)
        {
            TableRow.Insert(db, "DbVarTbl", "Name", name, "Value", Convert.ToString(value), "Source", source?.ToString());
        }

        public static T Get<T>(Db db, string name)
        {
            var value = Sql.Lookup<string>(db, "SELECT Value FROM DbVarTbl WHERE Name = @p0 ORDER BY RowId DESC", name);
            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T));
        }
    }

    public static class SdResource
    {
        public static string GetString(Assembly assembly, string resName)
        {
            using (var stream = assembly.GetManifestResourceStream(resName))
                return stream == null ? null : new StreamReader(stream).ReadToEnd();
        }
    }

    /// <summary>A stored variable object: SdVarClassTbl(Source = type name, Assembly = file, Data = XML).</summary>
    public class SdVarClass
    {
        public long RowId { get; private set; }

        public static SdVarClass Lookup(Db db, SqlWhere where)
        {
            var id = Sql.Lookup<long>(db, "SELECT RowId FROM SdVarClassTbl WHERE " + where.Text);
            return id == 0 ? null : new SdVarClass { RowId = id };
        }

        public static object Lookup(Db db, long rowId, string dir)
        {
            var row = Sql.Query(db, "SELECT Source, Assembly, Data FROM SdVarClassTbl WHERE RowId = @p0", rowId).Rows[0];
            var type = Assembly.LoadFrom(Path.Combine(dir, (string)row["Assembly"])).GetType((string)row["Source"], true);
            return new XmlSerializer(type).Deserialize(new StringReader((string)row["Data"]));
        }
    }
}
