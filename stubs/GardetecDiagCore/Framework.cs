// Stand-in for the Gardetec.Diag host framework: products, collectors, scripts, registry and
// file collection, log checks and the small helpers the plug-ins call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Gardetec.Diag.Tables;
using Gardetec.Help.Database;
using Gardetec.Help.Database.ProdScan;

namespace Gardetec.Common { /// <summary>Placeholder so the plug-ins' using directive resolves.</summary>
    public static class Namespace { } }
namespace Gardetec.ComponentModel { /// <summary>Placeholder so the plug-ins' using directive resolves.</summary>
    public static class Namespace { } }
namespace Gardetec.Diag.Framework.Wizard { /// <summary>Placeholder so the plug-ins' using directive resolves.</summary>
    public static class Namespace { } }
namespace Gardetec.Diag.Framework.Language { public class LocalizeAttribute : Attribute { } }

namespace Gardetec.Help.Database.ProdScan
{
    public enum CategoryType { Install, Misc, IndexEngine, Indexing, SMTP, EdpOptions, CMSIntegration, ElasticSearchIntegration, LDAPIntegration, SPOSAlicesMode, SPOSQAMode, SPOSTroubleShootingMode, Collection, EV }
}

namespace Gardetec.Help
{
    public class Task
    {
        public TaskGroup TaskGroup { get; set; }
        public virtual void DoTask() { }
    }

    public class TaskGroup
    {
        private int count;
        public int Count => System.Threading.Volatile.Read(ref count);
        public void Increment() { System.Threading.Interlocked.Increment(ref count); }
        public void Decrement() { System.Threading.Interlocked.Decrement(ref count); }
    }

    /// <summary>Translates "_LT" ids from the table LtStrings.txt (id TAB text); unknown ids stay as they are.</summary>
    public static class LtStringEx
    {
        private static readonly Dictionary<string, string> Table = new StreamReader(typeof(LtStringEx).Assembly.GetManifestResourceStream("LtStrings.txt"))
            .ReadToEnd().Split('\n').Select(l => l.TrimEnd('\r').Split('\t')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);

        public static string Translate(string id)
        {
            string text;
            return id != null && Table.TryGetValue(id, out text) ? text : id;
        }
    }
}

namespace Gardetec.Help.DC
{
    public interface IDirectoryInfo : Gardetec.Diag.Framework.IFsObject { bool Exists { get; } }
    public interface IFileInfo { string CollectedText { get; } }
}

namespace Gardetec.Diag.Framework.Views
{
    public class ScUserControlView : TableRow
    {
        private readonly ObjectName source;
        private readonly string path, dll, typeName;
        public ScUserControlView(ObjectName source, string path, string dll, string typeName) { this.source = source; this.path = path; this.dll = dll; this.typeName = typeName; }
        public override void Write(Db db) { Insert(db, "SdViewTbl", "Path", path, "Kind", "UserControl", "Target", dll + "|" + typeName, "Source", source?.ToString()); }
    }
}

namespace Gardetec.Diag.Framework.Win
{
    /// <summary>A registry key through Microsoft.Win32.Registry (Mono keeps it in files, see MONO_REGISTRY_PATH).</summary>
    public class RegKey : IDisposable
    {
        private readonly RegistryKey key;
        private RegKey(RegistryKey key) { this.key = key; }

        public static RegKey Open(string path, SystemView view)
        {
            var i = path.IndexOf('\\');
            var hive = path.Substring(0, i).ToUpperInvariant();
            var root = hive == "HKLM" || hive == "HKEY_LOCAL_MACHINE" ? Registry.LocalMachine
                : hive == "HKCU" || hive == "HKEY_CURRENT_USER" ? Registry.CurrentUser : Registry.Users;
            var key = root.OpenSubKey(path.Substring(i + 1));
            return key == null ? null : new RegKey(key);
        }

        public string GetStringValue(string name, string defaultValue)
        {
            var value = key.GetValue(name);
            return value == null ? defaultValue : value is string[] ? string.Join("\n", (string[])value) : value.ToString();
        }

        public void Dispose() { key.Close(); }
    }
}

namespace Gardetec.Diag.Framework.NativeApi
{
    public class NativeApiServer
    {
        public static NativeApiServer Current { get; } = new NativeApiServer();
    }
}

namespace Gardetec.Diag.Framework.NativeApi.Cmd
{
    /// <summary>
    /// Runs a command in the Exchange Management Shell. That shell cannot be had here: the command is
    /// not run and the status stays OK, so whatever output file already exists is what gets collected.
    /// </summary>
    public class ExchangeShellCmd
    {
        public enum CmdStatus { OK, ERROR, WARINING }
        public class ExchangeShellCmdInfo { public string CmdType; public string Parameters; }
        public class CmdData { public CmdStatus Status; public string Filename; }

        public void Run(NativeApiServer server, ExchangeShellCmdInfo info, ref CmdData data, int timeoutMs)
        {
            data.Status = CmdStatus.OK;
            data.Filename = string.Empty;
        }
    }
}

namespace Gardetec.Diag.Framework
{
    using Gardetec.Diag.Framework.Win;

    public enum SystemView { Default, Real, FMW, SDB }
    public enum ExpandBy { None }
    public enum FormatType { TEXT }
    public enum ProductBrand { EDP, NBU, EV }
    public enum ProductType { NativeService, Primary, Product }
    public enum ProductDataCollectionType { MinimalServices }

    public class ObjectName
    {
        private readonly string name;
        public ObjectName() { }
        public ObjectName(object source) { name = source?.GetType().FullName; }
        public override string ToString() { return name ?? string.Empty; }
    }

    public class Parameter { }
    public class ExtUiOption { }
    public interface IFsObject { string NativePath { get; } }

    public interface ISfdcProduct
    {
        string SfdcName { get; }
        string SfdcFamily { get; }
        string SfdcFamilyLTID { get; }
    }

    public interface IAdvancedScanOptionsUi
    {
        string TitleLTID { get; }
        bool IsVisible { get; }
        string Key { get; }
        void OnCategorySelectionChanged(IEnumerable<CategoryType> categories);
        bool IsNextEnabled { get; }
        void Apply();
        ExtUiOption GetExtUiOption();
    }

    public static class AdvScanOptionsUI
    {
        public static T CreateUi<T>(string dll, string typeName, bool installed) where T : class
        {
            var type = Assembly.LoadFrom(Path.Combine(App.Current.ExecutionDir, dll)).GetType(typeName, true);
            return (T)Activator.CreateInstance(type, installed);
        }
    }

    public class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name)); }
    }

    public class UserControlViewModel<TView> : NotifyPropertyChanged
    {
        protected virtual void OnLoaded() { }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class DependsOnAttribute : Attribute { public DependsOnAttribute(string name) { } }

    public class LtString
    {
        public string Text { get; private set; }
        public static explicit operator LtString(string id) { return new LtString { Text = Gardetec.Help.LtStringEx.Translate(id) }; }
        public static string Format(string id, params object[] args) { return string.Format(Gardetec.Help.LtStringEx.Translate(id), args); }
    }

    public static class Extensions
    {
        public static string TruncateAt(this string text, string marker) { return text.Substring(0, text.IndexOf(marker, StringComparison.Ordinal)); }
        public static string StartAfter(this string text, string marker) { return text.Substring(text.IndexOf(marker, StringComparison.Ordinal) + marker.Length); }
        public static bool TrueForAny<T>(this IEnumerable<T> items, Func<T, bool> test) { return items.Any(test); }

        public static int Constrain(this int value, int min, int max)
        {
            if (max < min) throw new ArgumentOutOfRangeException(nameof(max));
            return Math.Max(min, Math.Min(max, value));
        }
    }

    public static class ReportException
    {
        public enum To { Db, Log, Database }

        public static void ReportTo(this Exception e, To to, Db db)
        {
            if (to == To.Log || db == null) Console.Error.WriteLine(e);
            else new CmdLogEntry(new ObjectName(), SdCmdLogTbl.EntryType.EXCEPTION, e.ToString()).Write(db);
        }

        /// <summary>The maker's error-report service is not rebuilt: the report goes to the log.</summary>
        public static void ReportToGardetec(this Exception e) { Console.Error.WriteLine(e); }
    }

    public static class Helper
    {
        public enum WrResultCode { Wr_OK, Wr_ERROR, Wr_NODATA }
    }

    public abstract class ProductWrite
    {
        public abstract ProductBrand Brand { get; }
        public abstract string Name { get; set; }
        public abstract string ShortName { get; set; }
        public virtual string FamilyName { get { return Name; } }
        public virtual string ShortDisplayName { get { return ShortName; } }
        public abstract ProductType Type { get; set; }
        public virtual bool IsDisplayed { get; set; }
        public virtual List<string> ProductFileXml { get { return new List<string>(); } }
        public virtual Assembly Assembly { get { return GetType().Assembly; } }
        public virtual ObjectName Source { get; set; }
        public virtual IEnumerable<CategoryType> CategoriesWithAdvancedScanOptions { get { return new CategoryType[0]; } }
        protected virtual ICollection<SdProdVersion> RecognizedVersions { get { return new List<SdProdVersion>(); } }
        public virtual ProductDataCollectionType DataCollectionDefault { get { return ProductDataCollectionType.MinimalServices; } }
        public virtual void OnInit() { }
        public virtual void CollectProduct() { }
        public virtual void ReadProduct() { }
        public virtual IAdvancedScanOptionsUi CreateAdvancedScanOptionsUi() { return null; }

        public ProductStatus Status { get; set; } = ProductStatus.NotInstalled;
        public string Version { get; set; }
        public bool IsInstalled { get { return Status == ProductStatus.Installed; } }
        public Db Db { get; set; }
        public int RId { get; set; }
        public int RVersion { get; set; }

        public void MapDir(SystemView view, string path, string name)
        {
            TableRow.Insert(Db, "FsRegMapTbl", "Name", name, "Path", path, "View", view);
        }

        /// <summary>
        /// The host's pass over one product: detect it, record it (SdProdTbl, with the support status
        /// of its version) and its known versions, collect it, then run its scripts if it is installed.
        /// </summary>
        public void Run(Db db)
        {
            Db = db;
            OnInit();
            var versions = RecognizedVersions;
            foreach (var v in versions) v.Write(db);
            var known = versions.FirstOrDefault(v => v.VersionString == Version);
            TableRow.Insert(db, "SdProdTbl", "ShortName", ShortName, "Name", Name, "Version", Version, "Status", Status,
                "VersionStatus", known == null ? "Unknown" : known.Status.ToString());
            CollectProduct();
            ReadProduct();
            if (IsInstalled)
                foreach (var file in ProductFileXml)
                    Script.Run(Assembly, file, db, ShortName);
        }
    }

    public class ScriptItem
    {
        public string Name { get; set; }
    }

    public class ScriptCmd : ScriptItem
    {
        public Db Db { get; set; }
        public void Log(CmdLogEntry entry) { entry.Write(Db); }
    }

    public abstract class Collector : ScriptCmd
    {
        public virtual string ProgressOperation { get { return Name; } }
        protected virtual bool AddNameToSource { get { return false; } }
        public string ForProduct { get; set; }
        public string ShortName { get; set; }
        public ObjectName Source { get { return new ObjectName(this); } }
        public abstract SdCmdTbl.Status Run();
    }

    /// <summary>A collector script: XAML whose items are collectors and log checks.</summary>
    [System.Windows.Markup.ContentProperty("Items")]
    public class Script
    {
        public List<ScriptCmd> Items { get; } = new List<ScriptCmd>();

        /// <summary>Runs the script resource named "...&lt;file&gt;" of the product assembly; each result goes to SdCmdTbl.</summary>
        public static void Run(Assembly assembly, string file, Db db, string product)
        {
            var name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(file, StringComparison.OrdinalIgnoreCase));
            if (name == null) return;
            var script = (Script)System.Xaml.XamlServices.Load(assembly.GetManifestResourceStream(name));
            foreach (var item in script.Items)
            {
                item.Db = db;
                var collector = item as Collector;
                if (collector != null) { collector.ForProduct = product; collector.ShortName = product; }
                var status = collector != null ? collector.Run() : ((LogCheck)item).Run();
                TableRow.Insert(db, "SdCmdTbl", "Name", item.Name, "Product", product, "Status", status);
            }
        }
    }

    /// <summary>
    /// Script item: parses the newest log in the folder &lt;mapped Dir&gt;/&lt;Folder&gt; with the Parser
    /// type (ctor(logfile, folder)), hands the rows to the Condition type (properties from Set,
    /// "Name=value;..."), and writes its result to SdLogResultTbl.
    /// </summary>
    public class LogCheck : ScriptCmd
    {
        public string Dir { get; set; }
        public string Folder { get; set; }
        public string Parser { get; set; }
        public string Condition { get; set; }
        public string Set { get; set; }

        public SdCmdTbl.Status Run()
        {
            var assembly = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetType(Parser) != null);
            var folder = Path.Combine(FsRegMap.GetPath(Db, Dir) ?? "", Folder);
            var log = Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles().OrderBy(f => f.LastWriteTimeUtc).LastOrDefault() : null;
            var parser = (SdLogParser)Activator.CreateInstance(assembly.GetType(Parser), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { log?.FullName, Folder }, null);
            var condition = (SdLogCondition)Activator.CreateInstance(assembly.GetType(Condition), true);
            foreach (var pair in (Set ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
            {
                var property = condition.GetType().GetProperty(pair[0]);
                property.SetValue(condition, Convert.ChangeType(pair[1], property.PropertyType));
            }
            condition.Execute(parser.Parse());
            TableRow.Insert(Db, "SdLogResultTbl", "Name", Name, "ResultCode", condition.ResultCode, "ResultText", condition.ResultText);
            return SdCmdTbl.Status.Completed;
        }
    }

    public class SdLogField
    {
        public Type Type { get; }
        public string Name { get; }
        public SdLogField(Type type, string name) { Type = type; Name = name; }
    }

    public abstract class SdLogParser
    {
        private readonly List<SdLogField> fields = new List<SdLogField>();
        public string LogFileName { get; set; }
        public void AddField(SdLogField field) { fields.Add(field); }
        public abstract string[] ParseLine(string line);

        /// <summary>One row per parsed line of LogFileName (none if it is missing); lines that give no field are skipped.</summary>
        public DataTable Parse()
        {
            var dt = new DataTable();
            foreach (var f in fields) dt.Columns.Add(f.Name, f.Type);
            if (LogFileName == null || !File.Exists(LogFileName)) return dt;
            foreach (var line in File.ReadLines(LogFileName))
            {
                var values = ParseLine(line);
                if (values.All(v => v == null)) continue;
                dt.Rows.Add(values.Select((v, i) => v == null ? (object)DBNull.Value
                    : fields[i].Type == typeof(TimeSpan) ? (object)TimeSpan.Parse(v) : v).ToArray());
            }
            return dt;
        }
    }

    public abstract class SdLogCondition
    {
        public int ResultCode { get; set; }
        public string ResultText { get; set; }
        public abstract void Execute(DataTable dt);
    }

    /// <summary>The products' SQL Server databases. No SQL Server can be had here, so none of them opens.</summary>
    public static class EVUtils
    {
        public static CommonDb GetSqlDb(Db db) { return null; }
        public static CommonDb GetConfigDb(Db db, string product) { return null; }
        public static string GetSqlServerName(Db db) { return DbVar.Get<string>(db, "EV.SqlServerName"); }
    }

    /// <summary>Writes query results of a product database into a text file and collects it.</summary>
    public class SqlScriptCollector
    {
        private readonly CommonDb sqlDb;
        private readonly Db db;
        private StreamWriter writer;

        public SqlScriptCollector(CommonDb sqlDb, Db db) { this.sqlDb = sqlDb; this.db = db; }

        public bool OpenFile(string name, out string path)
        {
            path = Path.Combine(App.Current.PrivateTempDir, name);
            writer = new StreamWriter(path);
            return true;
        }

        public void AppendToFile(string text) { writer.WriteLine(text); }
        public void AppendNewLine() { writer.WriteLine(); }
        public void AppendTable(string sql) { AppendTable(Sql.ExecuteRows(sqlDb, sql, DbException.Throw.Yes)); }

        public void AppendTable(DataTable table)
        {
            writer.WriteLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            foreach (DataRow row in table.Rows) writer.WriteLine(string.Join("\t", row.ItemArray));
        }

        public void CloseFile() { writer?.Close(); }

        public bool CollectTempFile(string path, object options, string viewPath)
        {
            var id = new TextFileCollector(path, SystemView.SDB, FormatType.TEXT).Collect(db, new FileInfoCollector(db));
            if (id == 0) return false;
            new ViewTextFile { FileId = id, Format = FormatType.TEXT, Path = viewPath, Source = new ObjectName(this) }.Write(db);
            return true;
        }
    }

    public class SdVersion
    {
        public enum Type { SqlServer }
        public enum Result { Less, Equal, Greater }
        private readonly System.Version version;

        public SdVersion(Type type, string version) { this.version = Parse(version); }

        private static System.Version Parse(string text)
        {
            var parts = (text ?? "0").Split('.').Take(4).ToList();
            while (parts.Count < 2) parts.Add("0");
            return new System.Version(string.Join(".", parts));
        }

        public Result CompareTo(string other)
        {
            var c = version.CompareTo(Parse(other));
            return c < 0 ? Result.Less : c == 0 ? Result.Equal : Result.Greater;
        }

        public static bool IsResultGreaterThanOrEqual(Result result) { return result != Result.Less; }
    }

    public class ScBinaryFile
    {
        public string Path { get; set; }
        public ExpandBy ExpandBy { get; set; }
        public SystemView SystemView { get; set; }
    }

    /// <summary>Files for the binary support bundle: copied to &lt;DataDir&gt;/SDBZ/&lt;name&gt;.</summary>
    public class ScBinaryFiles
    {
        public List<ScBinaryFile> Items { get; } = new List<ScBinaryFile>();
        public string Name { get; set; }

        public void DirectCmd(ObjectName source, string name, object options)
        {
            var dir = Directory.CreateDirectory(Path.Combine(App.Current.DataDir, "SDBZ", name)).FullName;
            foreach (var item in Items) File.Copy(item.Path, Path.Combine(dir, Path.GetFileName(item.Path)), true);
        }
    }

    public class FileInfoCollector
    {
        public Db Db { get; }
        public FileInfoCollector(Db db) { Db = db; }
    }

    /// <summary>Stores a text file in SdFileTbl; returns its row id, 0 when the file is missing.</summary>
    public class TextFileCollector
    {
        private readonly string path;
        private readonly FormatType format;
        public TextFileCollector(string path, SystemView view, FormatType format) { this.path = path; this.format = format; }

        public long Collect(Db db, FileInfoCollector info)
        {
            return File.Exists(path) ? TableRow.Insert(db, "SdFileTbl", "Path", path, "Format", format, "Text", File.ReadAllText(path)) : 0;
        }
    }

    public class ViewTextFile : TableRow
    {
        public long FileId { get; set; }
        public FormatType Format { get; set; }
        public string Path { get; set; }
        public ObjectName Source { get; set; }
        public override void Write(Db db) { Insert(db, "SdViewTbl", "Path", Path, "Kind", "TextFile", "Target", FileId.ToString(), "Source", Source?.ToString()); }
    }

    /// <summary>Stores a registry value in StRegValueTbl; returns its row id, 0 when the value is missing.</summary>
    public class RegistryCollector
    {
        private readonly Db db;
        public RegistryCollector(Db db) { this.db = db; }

        public long CollectValue(string key, string valueName, SystemView view)
        {
            using (var regKey = RegKey.Open(key, view))
            {
                var value = regKey?.GetStringValue(valueName, null);
                return value == null ? 0 : TableRow.Insert(db, "StRegValueTbl", "KeyPath", key, "Name", valueName, "Value", value);
            }
        }
    }

    public class StRegValue
    {
        public string Value { get; private set; }

        public static StRegValue Lookup(Db db, long id)
        {
            return new StRegValue { Value = Sql.Lookup<string>(db, "SELECT Value FROM StRegValueTbl WHERE RowId = @p0", id) };
        }
    }
}
