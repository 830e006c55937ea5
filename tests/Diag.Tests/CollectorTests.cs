using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Gardetec.Diag.Framework;
using Gardetec.Diag.Os;
using Gardetec.Diag.Products;
using Gardetec.Diag.Tables;
using Gardetec.Help;
using Xunit;

namespace Diag.Tests
{
    /// <summary>Each collector writing its rows, the log parsers, and the worker pool.</summary>
    public class CollectorTests : HostTest
    {
        /// <summary>
        /// Two policies, P1 and M1, each with extended settings; Banner is the only setting whose
        /// value is text and is read from settingValueText.
        /// </summary>
        const string EvServerTables = @"
CREATE TABLE dbo_PolicyEntry (PolicyEntryId TEXT, EntryType INT, potype INT, Name TEXT, Description TEXT, Flags INT, LastModified TEXT);
INSERT INTO dbo_PolicyEntry VALUES ('P1', 0, 13, 'Desk', 'Desktop policy', 0, '2024-01-01'), ('M1', 0, 8, 'Mbx', 'Mailbox policy', 0, '2024-01-02');
CREATE TABLE dbo_SettingType (settingTypeId INT, settingDisplayName TEXT, settingDataType INT);
INSERT INTO dbo_SettingType VALUES (456, 'Frequency', 0), (400, 'Offline', 0), (450, 'Vault cache', 0), (453, 'Local cache', 0), (900, 'Banner', 1), (1501, 'Archive', 0), (1502, 'Delete', 0), (1600, 'Other', 0);
CREATE TABLE dbo_ExtendedSetting (RootId TEXT, settingTypeId INT, settingValueNumeric INT, settingValueText TEXT);
INSERT INTO dbo_ExtendedSetting VALUES ('P1', 456, 15, NULL), ('P1', 400, 1, NULL), ('P1', 450, 1, NULL), ('P1', 453, 0, NULL), ('P1', 900, NULL, 'Hello'),
  ('M1', 1501, 0, NULL), ('M1', 1502, 1, NULL), ('M1', 1600, 5, NULL);";

        Db EvServer(string archiveType)
        {
            // The collectors find the server by EV.SqlServerName; OpenDb with true creates the
            // database under that name.
            DbVar.Set(Db, "EV.SqlServerName", "EVSQL", null);
            new SdProdVar("EV", "EVArchiveType", SdProdVarTbl.ValueType.Normal, archiveType).Write(Db);
            var server = Globals.UserSdb.Current.OpenDb("EVSQL", true);
            Rows(server, EvServerTables);
            return server;
        }

        static string[] KeyValues(Db db, string section)
        {
            // Ordered by RowId so the assertions see rows in the order they were written.
            return Rows(db, "SELECT KeyName || '=' || Value FROM SdKeyValueTbl WHERE Section = '" + section + "' ORDER BY RowId").Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]).ToArray();
        }

        [Fact]
        public void DominoPolicies_WriteGeneralAdvancedAndOptionRows()
        {
            using (var server = EvServer("5"))
            {
                Assert.Equal(SdCmdTbl.Status.Terminated, new ScDominoDesktopPolicy { Db = Db }.Run());
                Assert.Equal(SdCmdTbl.Status.Terminated, new ScDominoMbxPolicy { Db = Db }.Run());

                Assert.Equal(new[] { "Name_LT=Desk", "Description_LT=Desktop policy", "LastModified_LT=2024-01-01" }, KeyValues(server, "DominoDeskPolicyGen0"));
                Assert.Equal(new[] { "Banner=Hello" }, KeyValues(server, "EVGeneral0"));
                // Worked values: numeric 15 becomes "15 mins", 1 becomes "On", 0 "Off", and Vault
                // cache 1 "Allow Users to Decide".
                Assert.Equal(new[] { "Frequency=15 mins" }, KeyValues(server, "DomDeskPolicyAdv0"));
                Assert.Equal(new[] { "Offline=On" }, KeyValues(server, "DomDeskPolicyOptions0"));
                Assert.Equal(new[] { "Local cache=Off", "Vault cache=Allow Users to Decide" }, KeyValues(server, "DomDeskPolicyVaultCache0"));
                Assert.Equal(new[] { "Archive=Off", "Delete=On" }, KeyValues(server, "DomMbxPolicyAdv0"));
                // Two views are expected in SdViewTbl after both policy collectors have run.
                Assert.Equal(2, Rows(server, "SELECT * FROM SdViewTbl").Rows.Count);
            }
        }

        [Fact]
        public void DominoPolicies_WithoutMailArchivingOrServer_WriteNothing()
        {
            using (var server = EvServer("1"))
                Assert.Equal(SdCmdTbl.Status.Terminated, new ScDominoDesktopPolicy { Db = Db }.Run());
            // Archive type "1" must not even create SdKeyValueTbl in the server database.
            Assert.Equal(0, Rows(Globals.UserSdb.Current.OpenDb("EVSQL", false), "SELECT name FROM sqlite_master WHERE name = 'SdKeyValueTbl'").Rows.Count);

            DbVar.Set(Db, "EV.SqlServerName", "", null);
            new SdProdVar("EV", "EVArchiveType", SdProdVarTbl.ValueType.Normal, "4").Write(Db);
            // With an empty server name the collector fails rather than skipping.
            Assert.Equal(SdCmdTbl.Status.Failed, new ScDominoMbxPolicy { Db = Db }.Run());
        }

        [Fact]
        public void SqlServerInfo_WithoutSqlServer_FailsAndLogs()
        {
            Assert.Equal(SdCmdTbl.Status.Failed, new ScSqlServerInfo { Db = Db, ForProduct = "EV" }.Run());
            Assert.Equal("Not able to connect to database", Rows("SELECT Message FROM SdCmdLogTbl").Rows[0][0]);
        }

        static ScExchangeCmds ExchangeScript()
        {
            return (ScExchangeCmds)System.Xaml.XamlServices.Parse(@"<ScExchangeCmds xmlns='clr-namespace:Gardetec.Diag.Os;assembly=Gardetec.Diag.Os'>
  <ScExchangeCmd Name='MailboxDatabases' Command='Get-MailboxDatabase' Format='XML' ParseXMLIntoDatabase='True' Destination='SDB' ViewPath='Exchange_LT\Databases' />
</ScExchangeCmds>");
        }

        void Exchange(string version)
        {
            // Deleted first so each call leaves exactly one Exchange version in SdProdTbl.
            Rows("CREATE TABLE IF NOT EXISTS SdProdTbl (ShortName TEXT, Version TEXT, Status TEXT); DELETE FROM SdProdTbl;"
                + "INSERT INTO SdProdTbl VALUES ('MsftExchange', '" + version + "', 'Installed'), ('MsftPowerShell', '2.0', 'Installed')");
        }

        [Fact]
        public void ExchangeCmds_ParseTheXmlOutputIntoRows_AndCollectTheFile()
        {
            Exchange("15.1.2044.4");
            // Stands in for the command's XML output, placed where the collector reads it.
            File.WriteAllText(Path.Combine(App.Current.PrivateTempDir, "MailboxDatabases.xml"),
                "<Objects><Object><Property Name='Name'>DB1</Property><Property Name='Size'>10</Property></Object><Object><Property Name='Name'>DB2</Property></Object></Objects>");
            var cmds = ExchangeScript();
            cmds.Db = Db;
            cmds.ShortName = "MsftExchange";

            Assert.Equal(SdCmdTbl.Status.COMPLETED, cmds.Run());
            // Each Object becomes a node numbered from 1; DB2 has no Size, so it yields a single
            // row.
            Assert.Equal(new[] { "Name=DB1@1", "Size=10@1", "Name=DB2@2" },
                Rows("SELECT sKey || '=' || sValue || '@' || iNodeNumber FROM MSExchangeTbl WHERE sCmdName = 'MailboxDatabases'").Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]));
            // The collected file's RowId in SdFileTbl is kept as a product variable named after
            // the command.
            var fileId = SdProdVar.Get<long>(Db, "MailboxDatabases", "MsftExchange");
            Assert.Contains("DB2", (string)Rows("SELECT Text FROM SdFileTbl WHERE RowId = " + fileId).Rows[0][0]);
            Assert.Equal(@"Exchange_LT\Databases", Rows("SELECT Path FROM SdViewTbl").Rows[0][0]);
        }

        [Fact]
        public void ExchangeCmds_SkipWithoutOutput_AndDoNotApplyBefore2007()
        {
            Exchange("15.0.1497.2");
            var cmds = ExchangeScript();
            cmds.Db = Db;
            // Without an output file the command is skipped.
            Assert.Equal(SdCmdTbl.Status.SKIPPED, cmds.Run());
            Exchange("6.5.7638.1");
            // A 6.5 version is before 2007, so the commands do not apply.
            Assert.Equal(SdCmdTbl.Status.NOT_APPLICABLE, cmds.Run());
        }

        [Fact]
        public void LicenseParser_ReportsTheNewestActiveKeyAndItsFeatures()
        {
            File.WriteAllText(Path.Combine(App.Current.PrivateTempDir, "NBULicense.JSON"), @"{""keys"": [
 {""registered_key"": ""OLD"", ""hard_endmonth"": 1, ""hard_endyear"": 2020, ""hard_expired"": 1, ""product_id_str"": ""NetBackup"", ""type_str"": ""Permanent"", ""features"": []},
 {""registered_key"": ""NEW"", ""hard_endmonth"": 2, ""hard_endyear"": 2030, ""hard_expired"": 0, ""product_id_str"": ""NetBackup"", ""type_str"": ""Subscription"",
  ""features"": [{""feature_str"": ""Base NetBackup"", ""feature_id_str"": ""1""}, {""feature_id_str"": ""X9""}]},
 {""registered_key"": ""LATE"", ""hard_endmonth"": 3, ""hard_endyear"": 2040, ""hard_expired"": 1, ""product_id_str"": ""NetBackup"", ""type_str"": ""Evaluation"", ""features"": []}]}");
            Assert.Equal(SdCmdTbl.Status.Completed, new ScLicenseParser { Db = Db }.Run());

            // LATE ends later but is expired, so NEW is reported; the date reads "month - year",
            // e.g. "2 - 2030".
            Assert.Equal(new[] { "=", "Registered Key=NEW", "Hard License End Date=2 - 2030", "Product Name=NetBackup", "License Type=Subscription" }, KeyValues(Db, "NBULicenseKey"));
            var features = KeyValues(Db, "NBULicenseFeatures");
            Assert.Equal(new[] { "Base NetBackup=Installed", "X9=Installed" }, features.Take(2));
            // A feature without feature_str is listed by its id (X9); the key's features come
            // first, then 70 others as not installed.
            Assert.Equal(70, features.Count(f => f.EndsWith("=Not installed")));
        }

        [Fact]
        public void LicenseParser_WithoutFile_IsNotFound_AndLeavesNoTransactionOpen()
        {
            Assert.Equal(SdCmdTbl.Status.NotFound, new ScLicenseParser { Db = Db }.Run());
            // Writing here and reading the value through a second connection shows the failed run
            // left no transaction holding the write.
            new SdProdVar("NBU", "After", SdProdVarTbl.ValueType.Normal, "1").Write(Db);
            using (var other = App.Current.Sdb.OpenDb())
                Assert.Equal("1", SdProdVar.Get<string>(other, "After"));
        }

        static System.Data.DataTable Parse(string folder, params string[] lines)
        {
            var file = Path.GetTempFileName();
            File.WriteAllLines(file, lines);
            var type = typeof(MasterServer).Assembly.GetType("Gardetec.Diag.Products.NetworkConnectionLogParser");
            // The parser type is not public, so it is built by reflection with its (file, folder)
            // constructor; the folder chooses the line layout.
            var parser = (SdLogParser)System.Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { file, folder }, null);
            try { return parser.Parse(); } finally { File.Delete(file); }
        }

        [Fact]
        public void LogParsers_SplitEachLayoutIntoFields_AndSkipOtherLines()
        {
            var bpbkar = Parse("bpbkar", "12:30:00.000 PM: [1.2] <4> tar_base::V_Setup: started", "03:15:00.000 PM: [1.2] <16> TransporterRemote::write: SocketWriteException", "continuation text");
            Assert.Equal(2, bpbkar.Rows.Count);
            // 12:30 PM stays 12:30 while 03:15 PM becomes 15:15; the continuation line matches no
            // layout and is dropped.
            Assert.Equal(new object[] { new System.TimeSpan(12, 30, 0), "PM", "[1.2]", "<4>", "tar_base", "V_Setup", "started" }, bpbkar.Rows[0].ItemArray);
            Assert.Equal(new System.TimeSpan(15, 15, 0), bpbkar.Rows[1][0]);

            var bpbrm = Parse("bpbrm", "10:00:00 [1.2]: <16> put_long: network write() error: broken");
            Assert.Equal(new object[] { "", "[1.2]", "<16>", "put_long", "network write() error", "broken" }, bpbrm.Rows[0].ItemArray.Skip(1));

            var bptm = Parse("bptm", "10:00:00 [1.2] <16> ConnectToServerInterface: failed to connect to master");
            Assert.Equal(new object[] { "ConnectToServerInterface", "", "failed to connect to master" }, bptm.Rows[0].ItemArray.Skip(4));
            // A folder with no known layout yields no rows.
            Assert.Equal(0, Parse("other", "10:00:00 [1.2] <16> x: y").Rows.Count);
        }

        class CountTask : Task
        {
            /// <summary>
            /// Static, so every CountTask instance adds to the same total.
            /// </summary>
            public static int Done;
            public override void DoTask() { Interlocked.Increment(ref Done); }
        }

        [Fact]
        public void TaskThreadPool_RunsEveryTaskOfTheGroup()
        {
            var group = new TaskGroup();
            // A single worker must still run all 200 tasks before the group's count reaches 0.
            var pool = new TaskThreadPool(1);
            for (int i = 0; i < 200; i++) pool.Enqueue(new CountTask { TaskGroup = group });
            Assert.True(SpinWait.SpinUntil(() => group.Count == 0, 10000));
            Assert.Equal(200, CountTask.Done);
        }
    }
}
