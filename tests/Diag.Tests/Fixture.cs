using System;
using System.Data;
using System.IO;
using Gardetec.Diag.Framework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Diag.Tests
{
    /// <summary>A fresh host data folder per test; the Mono registry lives in one temp folder.</summary>
    public abstract class HostTest : IDisposable
    {
        /// <summary>
        /// Set once, before any test touches Microsoft.Win32.Registry, so every test's registry
        /// keys go into this one temp folder.
        /// </summary>
        static HostTest()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "diag-registry-" + Guid.NewGuid()));
        }

        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "diag-" + Guid.NewGuid());
        protected readonly Db Db;

        protected HostTest()
        {
            // App.Current is static and replaced by each test, which is why parallel test runs are
            // turned off for the assembly.
            App.Current = new App(Dir);
            Db = App.Current.Sdb.OpenDb();
        }

        protected static DataTable Rows(Db db, string sql) { return Sql.ExecuteRows(db, sql, DbException.Throw.Yes); }
        protected DataTable Rows(string sql) { return Rows(Db, sql); }

        public void Dispose()
        {
            // Closed first, because an open database file inside Dir can make the recursive delete
            // fail.
            Db.Close();
            Directory.Delete(Dir, true);
        }
    }
}
