using System.Collections.Generic;
using Gardetec.Diag.Framework;
using Gardetec.Diag.Tables;
using Gardetec.Help.Database;

namespace Gardetec.Diag.Products
{
    /// <summary>
    /// The licence file NBULicense.JSON: { "keys": [ { "registered_key": ..., "features": [...] } ] }.
    /// </summary>
    public class RootObject
    {
        /// <summary>
        /// Property names match the file's keys, which is how a key in the file is tied to a
        /// property.
        /// </summary>
        public List<Key> keys { get; set; }
    }

    public class Key
    {
        public string registered_key { get; set; }
        public int hard_endmonth { get; set; }
        public int hard_endyear { get; set; }
        public int hard_expired { get; set; }
        public string product_id_str { get; set; }
        public string type_str { get; set; }
        public List<Feature> features { get; set; }
    }

    public class Feature
    {
        public string feature_str { get; set; }
        public string feature_id_str { get; set; }
    }

    public class NBULicenseProperties
    {
        public string License { get; set; }
        public string LicenseDetails { get; set; }
    }

    public class NBULicenseFeatures
    {
        public string LicenseFeature { get; set; }
        public string FeatureStatus { get; set; }
    }

    /// <summary>
    /// The licence report: key details in section NBULicenseKey, features in NBULicenseFeatures
    /// (installed ones Good, the others Unknown).
    /// </summary>
    public class NBULicense : TableRow
    {
        public List<NBULicenseProperties> LicenseKeyList { get; } = new List<NBULicenseProperties>();
        public List<NBULicenseFeatures> LicenseKeyInstalledFeatureList { get; } = new List<NBULicenseFeatures>();
        public List<NBULicenseFeatures> LicenseKeyNotInstalledFeatureList { get; } = new List<NBULicenseFeatures>();

        public override void Write(Db db)
        {
            // Rows go out in list order: key details as Collected, then installed features as
            // Good, then the rest as Unknown, all under this product's short name.
            foreach (var p in LicenseKeyList)
                new SdKeyValue(MasterServer.ProductShortName, "NBULicenseKey", p.License, p.LicenseDetails, SdKeyValueTbl.Status.Collected).Write(db);
            foreach (var f in LicenseKeyInstalledFeatureList)
                new SdKeyValue(MasterServer.ProductShortName, "NBULicenseFeatures", f.LicenseFeature, f.FeatureStatus, SdKeyValueTbl.Status.Good).Write(db);
            foreach (var f in LicenseKeyNotInstalledFeatureList)
                new SdKeyValue(MasterServer.ProductShortName, "NBULicenseFeatures", f.LicenseFeature, f.FeatureStatus, SdKeyValueTbl.Status.Unknown).Write(db);
        }
    }

    /// <summary>
    /// Names shared by the NBU products.
    /// </summary>
    public static class NBUVar
    {
        /// <summary>
        /// Shared by every NBU product and null until something sets it.
        /// </summary>
        public static string DBDataPath { get; set; }
        public const string DebuLogsPath = "NBU.DebugLogsPath";
    }

    public static class Utils
    {
        /// <summary>
        /// The NetBackup releases known to this plug-in, in the form OnInit gives them (VERSION
        /// with ".0.0" added when it has fewer than four parts).
        /// </summary>
        public static ICollection<SdProdVersion> GetRecognizedVersions(string shortName, string name)
        {
            var versions = new List<SdProdVersion>();
            foreach (var v in new[] { "7.7.3", "8.0", "8.1", "8.1.1", "8.1.2", "8.2", "8.3" })
            {
                var version = v.Split('.').Length < 4 ? v + ".0.0" : v;
                versions.Add(new SdProdVersion { VersionString = version, DisplayVersionString = v, ShortName = shortName, Name = name, SfdcProduct = "NetBackup", Status = SdProdVersionTbl.VersionStatus.Supported });
            }
            return versions;
        }
    }
}
