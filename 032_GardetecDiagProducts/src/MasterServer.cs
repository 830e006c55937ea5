/*
 * Describes a NetBackup master server as a diagnostic product: OnInit reads the NetBackup
 * CurrentVersion registry key to set Status and a four-part Version, and CollectProduct writes
 * product records into the shared Db. CollectProductInfo maps the install and log directories and
 * derives the NetBackup database path, keeping it in both the static NBUVar.DBDataPath and the Db.
 * ReadProduct later restores that path and the status from the Db. The summary page in
 * CollectProduct is gated on the Status that OnInit set, so OnInit must run first to get it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Gardetec.Help;
using Gardetec.Help.Database;
using Gardetec.Help.DC;
using Gardetec.Diag;
using Gardetec.Diag.Framework;
using Gardetec.Diag.Framework.Win;
using Gardetec.Diag.Os;
using Gardetec.Diag.Tables;

namespace Gardetec.Diag.Products
{
    public class MasterServer : ProductWrite
    {
        /// <summary>
        /// Public, static and writable: CollectProductInfo replaces it with "NetBackup Master
        /// Server" when the install type matches, which changes Name for every instance and the
        /// name passed to RecognizedVersions after that point.
        /// </summary>
        public static string ProductName = "NBU_LT";
        public static string ProductShortName = "NBU";
        /// <summary>
        /// Starts as NotInstalled and is overwritten with the current Status at the end of
        /// CollectProductInfo and in ReadProduct, so the static getter reflects only the last
        /// product object that ran either step.
        /// </summary>
        static ProductStatus isMasterBasic = ProductStatus.NotInstalled;        
        public override ProductBrand Brand { get { return ProductBrand.NBU; } }
        public static ProductStatus IsMasterServerBasicInstalled { get { return isMasterBasic; } }

        /// <summary>
        /// Setters here and on ShortName, Type, IsDisplayed and Source discard the assigned value,
        /// so the getters always report the fixed or static values.
        /// </summary>
        public override string Name
        {
            get
            {
                return ProductName;
            }
            set
            {
            }
        }

        public override string ShortName
        {
            get
            {
                return ProductShortName;
            }
            set
            {
            }
        }

        public override string FamilyName
        {
            get
            {
                return "NetBackup";
            }
        }

        public override string ShortDisplayName
        {
            get
            {
                return "Master Server";
            }
        }

        public override ProductType Type
        {
            get
            {
                return ProductType.Primary;
            }
            set
            {
            }
        }

        public override bool IsDisplayed
        {
            get
            {
                // default is true
                return true;
            }
            set
            {
            }
        }

        public override List<string> ProductFileXml
        {
            get
            {
                return new List<string> { "MasterServer.xml" };
            }
        }

        public override Assembly Assembly
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly();
            }
        }

        public override ObjectName Source
        {
            get
            {
                return new ObjectName(this);
            }
            set
            {
            }
        }

        protected override System.Collections.Generic.ICollection<Gardetec.Diag.Tables.SdProdVersion> RecognizedVersions
        {
            get
            {
                // Reads the static names at call time, so a lookup made after CollectProductInfo
                // has renamed the product uses the new ProductName.
                return Utils.GetRecognizedVersions(Gardetec.Diag.Products.MasterServer.ProductShortName, Gardetec.Diag.Products.MasterServer.ProductName);
            }
        }

        /// <summary>
        /// Called Product framework of InitProduct() as part of the product discovery process.
        /// Initialize the product object.
        /// </summary>
        public override void OnInit()
        {
            try
            {
                using (RegKey key = RegKey.Open(@"HKLM\SOFTWARE\Gardetec\NetBackup\CurrentVersion", SystemView.Default))
                {
                    // A missing key or any other install type leaves Status and Version untouched
                    // here.
                    if (key != null && (key.GetStringValue("Install Type", "") == "NetBackup Master Server"))
                    {
                        string version = key.GetStringValue("VERSION", "");                        
                        if (version.Split('.').Length < 4)
                        {
                            // no 4 decimals string version
                            version += ".0.0";
                        }
                        Version = version;
                        // Status is set last, so an exception while reading the version still ends
                        // as NotInstalled in the catch.
                        Status = ProductStatus.Installed;
                    }
                }
            }
            catch
            {
                Status = ProductStatus.NotInstalled;
            }
        }

        #region data collection
        /// <summary>
        /// Called Product framework of CollectProduct() as part of the product data collection process.
        /// Collect the data from the product real-time object then store it in the product object.
        /// </summary>
        public override void CollectProduct()
        {
            // The product variable and DbVar entry are written before CollectProductInfo and
            // regardless of Status.
            SdProdVar var = new SdProdVar(ProductShortName, ProductShortName, SdProdVarTbl.ValueType.string_value, "Gardetec NetBackup Master Server");
            var.Write(this.Db);
            DbVar.Set(this.Db, ProductShortName, "Gardetec NetBackup Master Server", new ObjectName(this));
            CollectProductInfo();

            Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The summary FlowDoc text comes from the embedded INFO_MasterServer.xaml resource and
            // is written only when OnInit found an installation.
            if (this.Status == ProductStatus.Installed)
            {
                //Add summary page for nbu_lt product
                string[] resource = thisAssembly.GetManifestResourceNames();
                var resourceStream = thisAssembly.GetManifestResourceStream("Gardetec.Diag.Products.Scripts.INFO_MasterServer.xaml");                
                (new Gardetec.Diag.Tables.FlowDoc("NetBackup Master Server Summary", SdResource.GetString(System.Reflection.Assembly.GetExecutingAssembly(), "Gardetec.Diag.Products.Scripts.INFO_MasterServer.xaml"), new ObjectName(), SdProd.ProductShortName.NBU_LT.ToString())).Write(this.Db);
            }

            // Both VQA links are written even when the product is not installed, linking NBU_LT to
            // NBU.0 under the numeric brand value.
            VQALink linkV = new VQALink(VQALink.Key.NbuPres, "NBU_LT", "NBU.0", (int)Brand);
            linkV.Write(this.Db);

            VQALink link = new VQALink(VQALink.Key.License, "NBU_LT", "NBU.0", (int)Brand);
            link.Write(this.Db);
        }

        public override void ReadProduct()
        {
            // Restores state kept by collection without touching the registry; the path value is
            // the one stored under "NBUVar.DBDataPath" in CollectProductInfo.
            isMasterBasic = this.Status;
            NBUVar.DBDataPath = DbVar.Get<string>(this.Db, "NBUVar.DBDataPath");
        }
        #endregion

        private void CollectProductInfo()
        {
            try
            {
                Gardetec.Help.DC.IDirectoryInfo masterdir = Os.DirectoryInfo.LookupFromRegistryValue(this.Db,
                   "HKEY_LOCAL_MACHINE\\SOFTWARE\\Gardetec\\NetBackup\\CurrentVersion", "INI Directory", SystemView.Default);
                // If the INI directory is absent the whole collection is skipped, but
                // isMasterBasic is still updated below.
                if(masterdir != null && masterdir.Exists)
                {
                    long regValue = (new RegistryCollector(this.Db)).CollectValue(@"HKLM\SOFTWARE\Gardetec\NetBackup\CurrentVersion",
                        "Install Type", SystemView.Default);
                    // CollectValue returns an identifier, and StRegValue.Lookup resolves it to the
                    // stored string for comparison.
                    if (string.Compare(StRegValue.Lookup(this.Db, regValue).Value, "NetBackup Master Server") == 0)
                    {
                        //differentiate Master Server Media Basic from Master Server Enterprise
                        ProductName = "NetBackup Master Server";
                    }
                    string fullPath = ((IFsObject)masterdir).NativePath;  
                    this.MapDir(Framework.SystemView.Default, fullPath, "NBU.InstallPath");
                    RegistryCollector col = new RegistryCollector(this.Db);
                    col.CollectValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Gardetec\NetBackup\CurrentVersion", "VERSION", Framework.SystemView.Default);
                    // Any exception from here on, such as a null directory result, jumps to the
                    // empty catch, so the remaining mappings and the database path are skipped
                    // silently.
                    masterdir = Os.DirectoryInfo.LookupFromRegistryValue(this.Db, "HKEY_LOCAL_MACHINE\\SOFTWARE\\Gardetec\\NetBackup\\CurrentVersion", "Log Directory", SystemView.Default);
                    this.MapDir(Framework.SystemView.Default, ((IFsObject)masterdir).NativePath, NBUVar.DebuLogsPath);
                    
                    //find the NetBackup's database path
                    long regPhysicalPath = col.CollectValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Gardetec\NetBackup\CurrentVersion", "INSTALLDIR", SystemView.Default);
                    // Plain concatenation with no separator added: an INSTALLDIR of "C:\NBU\"
                    // gives "C:\NBU\NetBackupDB\data", so the path is well formed only when the
                    // stored value ends in a backslash.
                    NBUVar.DBDataPath = StRegValue.Lookup(this.Db, regPhysicalPath).Value + @"NetBackupDB\data";
                    // Persisting the path lets ReadProduct set NBUVar.DBDataPath again from the
                    // Db.
                    DbVar.Set<string>(this.Db, "NBUVar.DBDataPath", NBUVar.DBDataPath, new ObjectName());                    
                }
            }
            catch (Exception)
            {

            }
            isMasterBasic = this.Status;
        }        
    }
}
