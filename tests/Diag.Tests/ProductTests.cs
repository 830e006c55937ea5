using System.IO;
using Gardetec.Diag.Framework;
using Gardetec.Diag.Products;
using Gardetec.Diag.Tables;
using Microsoft.Win32;
using Xunit;

namespace Diag.Tests
{
    /// <summary>Product detection from registry values, collection, and the products' scripts.</summary>
    public class ProductTests : HostTest
    {
        const string EsaKey = @"SYSTEM\CurrentControlSet\Services\EsaApplicationService\Parameters";
        const string NbuKey = @"SOFTWARE\Gardetec\NetBackup\CurrentVersion";

        /// <summary>
        /// The key and all its subkeys are removed first (no error if absent), so values from an
        /// earlier test never linger. Names and values alternate; an odd count throws on the last
        /// index.
        /// </summary>
        static void SetKey(string key, params object[] namesAndValues)
        {
            Registry.LocalMachine.DeleteSubKeyTree(key, false);
            using (var k = Registry.LocalMachine.CreateSubKey(key))
                for (int i = 0; i < namesAndValues.Length; i += 2) k.SetValue((string)namesAndValues[i], namesAndValues[i + 1]);
        }

        /// <summary>
        /// Newest product row by RowId; throws if the table is empty.
        /// </summary>
        object[] Product() { return Rows("SELECT Version, Status, VersionStatus FROM SdProdTbl ORDER BY RowId DESC").Rows[0].ItemArray; }
        /// <summary>
        /// First result row with that name; throws if there is none.
        /// </summary>
        object[] LogResult(string name) { return Rows("SELECT ResultCode, ResultText FROM SdLogResultTbl WHERE Name = '" + name + "'").Rows[0].ItemArray; }

        /// <summary>
        /// Writes the one line to logs\&lt;folder&gt;\log.txt and returns the logs root, the value
        /// given as "Log Directory".
        /// </summary>
        string Logs(string folder, string line)
        {
            var logs = Path.Combine(Dir, "logs");
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(logs, folder)).FullName, "log.txt"), line + "\n");
            return logs;
        }

        [Fact]
        public void Lanmeto_VersionFromFolderAndNewestHotfix_IsCollected()
        {
            // The hotfix folder is "<dir>\patches\<3rd segment>_CHFn"; here the backslashes are part of one folder name.
            var wdir = Dir + @"/w\ESA\v95";
            Directory.CreateDirectory(wdir + @"\patches/v95_CHF1");
            Directory.CreateDirectory(wdir + @"\patches/v95_CHF2");
            SetKey(EsaKey, "ServiceWorkingDir", wdir);
            // Folder v95 gives 9.5 and the highest hotfix, CHF2, gives the last part: 9.5.2.
            new Lanmeto().Run(Db);

            Assert.Equal(new object[] { "9.5.2", "Installed", "Supported" }, Product());
            Assert.Equal(wdir, FsRegMap.GetPath(Db, "EDP.InstallPath"));
            Assert.Equal("9.5.2", SdProdVar.Get<string>(Db, "EDPVersion", "EDP"));
            Assert.Equal(3, Rows("SELECT * FROM VQALinkTbl").Rows.Count);
        }

        [Fact]
        public void Lanmeto_V91IsRecognised_AndNoKeyIsNotInstalled()
        {
            SetKey(EsaKey, "ServiceWorkingDir", @"D:\ESA\v91");
            new Lanmeto().Run(Db);
            Assert.Equal(new object[] { "9.1.0", "Installed", "Supported" }, Product());

            // Without the false flag this throws if the key is missing; here it exists from the
            // run above.
            Registry.LocalMachine.DeleteSubKeyTree(EsaKey);
            new Lanmeto().Run(Db);
            Assert.Equal("NotInstalled", Product()[1]);
            // Each run adds three links, so two runs give six, found or not.
            Assert.Equal(6, Rows("SELECT * FROM VQALinkTbl").Rows.Count);
        }

        [Fact]
        public void MasterServer_IsDetectedCollected_AndItsScriptChecksTheLogs()
        {
            var logs = Logs("bpbkar", "10:15:00.000 PM: [4711.1] <16> TransporterRemote::write: SocketWriteException broken pipe");
            SetKey(NbuKey, "Install Type", "NetBackup Master Server", "VERSION", "8.1.2", "INI Directory", Dir, "Log Directory", logs, "INSTALLDIR", Dir + "/");
            new MasterServer().Run(Db);

            // The three-part registry version is stored padded to five parts: 8.1.2 becomes
            // 8.1.2.0.0.
            Assert.Equal(new object[] { "8.1.2.0.0", "Installed", "Supported" }, Product());
            Assert.Equal(logs, FsRegMap.GetPath(Db, NBUVar.DebuLogsPath));
            // INSTALLDIR keeps its trailing "/" and the data folder is appended to it as given.
            Assert.Equal(Dir + @"/NetBackupDB\data", DbVar.Get<string>(Db, "NBUVar.DBDataPath"));
            Assert.Contains("NetBackup Master Server", Rows("SELECT Xaml FROM FlowDocTbl").Rows[0][0].ToString());
            Assert.Equal("NotFound", Rows("SELECT Status FROM SdCmdTbl WHERE Name = 'NBULicense'").Rows[0][0]);
            // The bpbkar line with SocketWriteException is what makes NetworkWrite an error; no
            // backup job line leaves BackupJob with no data.
            Assert.Equal(new object[] { (int)Helper.WrResultCode.Wr_ERROR, "NetworkWriteFailed_LT" }, LogResult("NetworkWrite"));
            Assert.Equal((int)Helper.WrResultCode.Wr_NODATA, LogResult("BackupJob")[0]);
        }

        [Fact]
        public void MediaServer_NamesItselfFromEmmServer_AndReportsSocketWriteFailure()
        {
            var logs = Logs("bpbrm", "10:40:01.123 [1234.5678] <16> bpbrm handle_backup: FTL - socket write failed");
            SetKey(NbuKey, "Install Type", "NetBackup Media Server", "VERSION", "8.3", "INI Directory", Dir, "Log Directory", logs);
            // Must come after the NbuKey call: SetKey deletes the whole subtree, so the reverse
            // order would drop Config.
            SetKey(NbuKey + @"\Config", "Server", new[] { "media1", "master1" }, "EMMSERVER", "media1");
            new MediaServer().Run(Db);

            // Here two parts are padded to four: 8.3 becomes 8.3.0.0.
            Assert.Equal(new object[] { "8.3.0.0", "Installed", "Supported" }, Product());
            Assert.Equal("NetBackup Media Server", MediaServer.ProductName);
            Assert.Equal(new object[] { (int)Helper.WrResultCode.Wr_ERROR, "Socket write failed: FTL - socket write failed" }, LogResult("SocketWrite"));
            Assert.Equal(new object[] { (int)Helper.WrResultCode.Wr_OK, "SocketOk_LT" }, LogResult("Socket"));
        }
    }
}
