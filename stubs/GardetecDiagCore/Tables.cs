// Stand-in for the Gardetec.Diag host framework: the diagnostic tables (Gardetec.Diag.Tables),
// each written as plain rows of a SQLite table.
using System;
using Gardetec.Diag.Framework;
using Gardetec.Help.Database;

namespace Gardetec.Diag.Tables
{
    public static class SdCmdTbl
    {
        public enum Status { Success, Failed, Error, Terminated, Cancelled, NotFound, Completed, SKIPPED, INCOMPLETE, NOT_APPLICABLE, FAILED = Failed, COMPLETED = Completed }
    }

    public static class SdCmdLogTbl
    {
        public enum EntryType { Failure, Error, EXCEPTION, ERROR = Error }
    }

    public static class SdProdVarTbl
    {
        public enum ValueType { Normal, Advanced, String, FILE, string_value = String }
    }

    public static class SdKeyValueTbl
    {
        public enum Status { Collected, Unknown, Good }
    }

    public static class SdProdVersionTbl
    {
        public enum VersionStatus { Supported, NotSupported, Eol, Unreleased }
    }

    public class CmdLogEntry : TableRow
    {
        private readonly ObjectName source;
        private readonly SdCmdLogTbl.EntryType type;
        private readonly string message;
        public CmdLogEntry(ObjectName source, SdCmdLogTbl.EntryType type, string message) { this.source = source; this.type = type; this.message = message; }
        public override void Write(Db db) { Insert(db, "SdCmdLogTbl", "Source", source?.ToString(), "EntryType", type, "Message", message); }
    }

    public class SdProdVar : TableRow
    {
        private readonly string product, name, value;
        private readonly SdProdVarTbl.ValueType type;
        public SdProdVar(string product, string name, SdProdVarTbl.ValueType type, string value) { this.product = product; this.name = name; this.type = type; this.value = value; }
        public override void Write(Db db) { Insert(db, "SdProdVarTbl", "Product", product, "Name", name, "Type", type, "Value", value); }

        /// <summary>Replaces the stored value.</summary>
        public void Set(Db db)
        {
            try { Sql.Execute(db, "DELETE FROM SdProdVarTbl WHERE Product = @p0 AND Name = @p1", product, name); } catch (Mono.Data.Sqlite.SqliteException) { }
            Write(db);
        }

        public static T Get<T>(Db db, string name, string product = null)
        {
            var value = Sql.Lookup<string>(db, "SELECT Value FROM SdProdVarTbl WHERE Name = @p0 AND (@p1 IS NULL OR Product = @p1) ORDER BY RowId DESC", name, product);
            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T));
        }
    }

    public class SdKeyValue : TableRow
    {
        private readonly string product, section, key, value;
        private readonly SdKeyValueTbl.Status status;
        public SdKeyValue(string product, string section, string key, string value, SdKeyValueTbl.Status status) { this.product = product; this.section = section; this.key = key; this.value = value; this.status = status; }
        public override void Write(Db db) { Insert(db, "SdKeyValueTbl", "Product", product, "Section", section, "KeyName", key, "Value", value, "Status", status); }
    }

    public class SdCriticalDataError : TableRow
    {
        private readonly string product, label, variable;
        public SdCriticalDataError(string product, string label, string variable) { this.product = product; this.label = label; this.variable = variable; }
        public override void Write(Db db) { Insert(db, "SdCriticalDataErrorTbl", "Product", product, "Label", label, "Var", variable); }
    }

    public class VQALink : TableRow
    {
        public enum Key { Product, ProductDetail, ProductScanCategory, NbuPres, License, Description, Impact }
        private readonly Key key;
        private readonly string ltid, id;
        private readonly int brand;
        public VQALink(Key key, string ltid, string id, int brand) { this.key = key; this.ltid = ltid; this.id = id; this.brand = brand; }
        public override void Write(Db db) { Insert(db, "VQALinkTbl", "LinkKey", key, "LtId", ltid, "LinkId", id, "Brand", brand); }
    }

    public class FlowDoc : TableRow
    {
        private readonly string title, xaml, product;
        private readonly ObjectName source;
        public FlowDoc(string title, string xaml, ObjectName source, string product) { this.title = title; this.xaml = xaml; this.source = source; this.product = product; }
        public override void Write(Db db) { Insert(db, "FlowDocTbl", "Title", title, "Xaml", xaml, "Source", source?.ToString(), "Product", product); }
    }

    public class SdProdVersion : TableRow
    {
        public string VersionString { get; set; }
        public string DisplayVersionString { get; set; }
        public string SfdcVersion { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        public string SfdcProduct { get; set; }
        public bool HasSfdcEntry { get; set; }
        public SdProdVersionTbl.VersionStatus Status { get; set; }
        public override void Write(Db db) { Insert(db, "SdProdVersionTbl", "ShortName", ShortName, "Name", Name, "Version", VersionString, "DisplayVersion", DisplayVersionString, "Status", Status); }
    }

    /// <summary>The products found by the host: SdProdTbl(ShortName, Name, Version, Status).</summary>
    public static class SdProd
    {
        public enum ProductShortName { NBU, NBU_LT }

        public static bool IsInstalled(Db db, string shortName)
        {
            return Sql.Lookup<long>(db, "SELECT COUNT(*) FROM SdProdTbl WHERE ShortName = @p0 AND Status = @p1", shortName, ProductStatus.Installed.ToString()) > 0;
        }
    }

    public class MSExchangeTbl
    {
        public const string sKey_LTH = "sKey", sValue_LTH = "sValue", iNodeNumber_LTH = "iNodeNumber", sCmdName_LTH = "sCmdName";
    }
}
