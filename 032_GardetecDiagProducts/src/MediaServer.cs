/*
 * Detects a media-server install from the Windows registry and records it in the diagnostics
 * database. OnInit reads the install type and version under the CurrentVersion key and sets
 * Version and Status. CollectProduct then calls CollectProductInfo, which collects registry values
 * and mapped directories and may rewrite the static ProductName. After that, CollectProduct writes
 * the product variable and help links. The static isMediaBasic field takes a copy of Status, and
 * the log conditions in NwLogParser.cs read it through IsMediaServerBasicInstalled to choose the
 * product name for a no-data message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;



namespace Gardetec.Diag.Products
{
    using System.Reflection;
    using Gardetec.Diag.Framework;
    using Gardetec.Diag.Os;
    using Gardetec.Diag.Tables;
    using Gardetec.Help;
    using Gardetec.Help.Database;
    using Win = Gardetec.Diag.Framework.Win;
    using DC = Gardetec.Help.DC;

    public class MediaServer : ProductWrite
    {
        /// <summary>
        /// Static, so one value is shared by every instance. It stays Missing until
        /// CollectProductInfo or ReadProduct copies an instance's Status into it.
        /// </summary>
        private static ProductStatus isMediaBasic = ProductStatus.Missing;
        /// <summary>
        /// Public and static: CollectProductInfo can overwrite it at run time, and every reader
        /// then sees the new name, including the no-data messages built in NwLogParser.cs.
        /// </summary>
        public static string ProductName = "EMM_LT";
        public static string ProductShortName = "EMM";

        public override ProductBrand Brand
        {
            get
            {
                return ProductBrand.NBU;
            }
        }
        public static ProductStatus IsMediaServerBasicInstalled
        {
            get
            {
                return isMediaBasic;
            }
        }
        public override string Name
        {
            get
            {
                return ProductName;
            }
            // The assigned value is discarded, so Name keeps returning ProductName; the other
            // ignored setters below behave the same way.
            set
            {
                //Do Nothing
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
                //Do Nothing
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
                return "Enterprise Media Manager";
            }
        }
        public override ProductType Type
        {
            get
            {
                return ProductType.Product;
            }
            set
            {
                //Do Nothing
            }
        }
        public override bool IsDisplayed
        {
            get
            {
                return true;
            }
            set
            {
                //Do Nothing
            }
        }
        public override List<string> ProductFileXml
        {
            get
            {
                return new List<string>() {"MediaServer.xml"};
            }
        }
        public override Assembly Assembly
        {
            get
            {
                return Assembly.GetExecutingAssembly();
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
                //Do Nothing
            }
        }
        protected override ICollection<SdProdVersion> RecognizedVersions
        {
            get
            {
                // The lookup uses the current ProductName, so a rename done by CollectProductInfo
                // changes the key used here.
                return Utils.GetRecognizedVersions(ProductShortName, ProductName);
            }
        }


        public override void OnInit()
        {


            try
            {
                // Opened in the real registry view; the using block disposes the key whether or
                // not the install type matches.
                using (Win.RegKey rkMsInfo = Win.RegKey.Open("HKLM\\SOFTWARE\\Gardetec\\NetBackup\\CurrentVersion", SystemView.Real))
                {
                    if (rkMsInfo != null)
                    {
                        // Only this exact, case-sensitive install type sets Version and Installed;
                        // any other value leaves Status unchanged.
                        if (rkMsInfo.GetStringValue("Install Type", "") == "NetBackup Media Server")
                        {
                            string sVersion = rkMsInfo.GetStringValue("VERSION", "");
                            if (sVersion.Split(new char[] { '.' }).Length < 4)
                            {
                                sVersion += ".0.0";
                            }
                            Version = sVersion;

                            Status = ProductStatus.Installed;
                        }
                    }
                }
            }
            catch
            {
                // Any exception while opening or reading the key marks the product Missing.
                Status = ProductStatus.Missing;
                return;
            }
        }

        public override void CollectProduct()
        {
            // Runs first so that ProductName has its final value before the product variable below
            // is written.
            CollectProductInfo();
            if (IsInstalled)
            {
                // The summary document is built from a XAML resource embedded in this assembly and
                // is written only when the product is installed.
                TableRow flowDoc = new FlowDoc("NBUMediaSummary", SdResource.GetString(Assembly.GetExecutingAssembly(), "Gardetec.Diag.Products.Scripts.INFO_MediaServer.xaml"), new ObjectName(), SdProd.ProductShortName.NBU.ToString());
                flowDoc.Write(Db);
            }

            // Written whether or not the product is installed, using whatever ProductName holds
            // after CollectProductInfo.
            SdProdVar distBrand = new SdProdVar(ShortName, ShortName, SdProdVarTbl.ValueType.String, ProductName);
            distBrand.Write(Db);
            DbVar.Set(Db, ShortName, ProductName, new ObjectName(this));

            // Both links use the literal key rather than ProductName, so they do not change when
            // the name is rewritten.
            VQALink desc_Product = new VQALink(VQALink.Key.Description, "EMM_LT", "NBU.0", (int)Brand);
            desc_Product.Write(Db);
            VQALink impact_Product = new VQALink(VQALink.Key.Impact, "EMM_LT", "NBU.0", (int)Brand);
            impact_Product.Write(Db);


        }
        public override void ReadProduct()
        {
            // Publishes this instance's Status through the shared static field.
            isMediaBasic = Status;
        }


        void CollectProductInfo()
        {
            try
            {
                DC.IDirectoryInfo dirInfo = Os.DirectoryInfo.LookupFromRegistryValue(Db,
                    "HKEY_LOCAL_MACHINE\\SOFTWARE\\Gardetec\\NetBackup\\CurrentVersion", "INI Directory", SystemView.Real);
                // All further collection depends on the directory named by the "INI Directory"
                // registry value existing on disk.
                if (dirInfo != null && dirInfo.Exists)
                {
                    RegistryCollector reg = new RegistryCollector(Db);
                    // CollectValue stores the registry value in the database and returns its row
                    // id, and StRegValue.Lookup reads the stored value back by that id.
                    long value_id = reg.CollectValue(@"HKLM\SOFTWARE\Gardetec\NetBackup\CurrentVersion", "Install Type", SystemView.Real);
                    if (String.Compare(StRegValue.Lookup(Db, value_id).Value, "NetBackup Media Server") == 0)
                    {
                        // collect config server
                        long server_value_id = reg.CollectValue(@"HKLM\SOFTWARE\Gardetec\NetBackup\CurrentVersion\Config", "Server", SystemView.Real);
                        // Only the first line of the newline-separated Server value is used. The
                        // case-sensitive comparison below checks it against EMMSERVER: if they are
                        // equal, the media-server name is chosen, otherwise the other name is.
                        string[] server_lines = StRegValue.Lookup(Db, server_value_id).Value.Split(new char[] { '\n' });
                        long emmserver_value_id = reg.CollectValue(@"HKLM\SOFTWARE\Gardetec\NetBackup\CurrentVersion\Config", "EMMSERVER", SystemView.Real);
                        StRegValue emmserver = StRegValue.Lookup(Db, emmserver_value_id);

                        if (server_lines != null)
                        {
                            if (String.Compare(server_lines[0], emmserver.Value) == 0)
                            {
                                ProductName = "NetBackup Media Server";
                            }
                            else
                            {
                                ProductName = "NetBackup Enterprise Media Manager";                              
                            }
                        }

                        // collect version
                        long version_value_id = reg.CollectValue(@"HKLM\SOFTWARE\Gardetec\NetBackup\CurrentVersion", "VERSION", SystemView.Real);
                        string sInstallPath = dirInfo.NativePath;
                        MapDir(SystemView.Real, sInstallPath, "NBU.InstallPath");

                        // collect log directory
                        dirInfo = Os.DirectoryInfo.LookupFromRegistryValue(Db,
                                "HKEY_LOCAL_MACHINE\\SOFTWARE\\Gardetec\\NetBackup\\CurrentVersion", "Log Directory", SystemView.Real);
                        // dirInfo is reused for the log directory; an exception in this lookup or
                        // mapping is absorbed by the empty catch below.
                        MapDir(SystemView.Real, dirInfo.NativePath, NBUVar.DebuLogsPath);
                    }
                }
            }
            catch (Exception)
            {
            }
            // Runs after the try/catch, so the shared field is refreshed even when collection
            // failed or was skipped.
            isMediaBasic = Status;
        }

    }


}
