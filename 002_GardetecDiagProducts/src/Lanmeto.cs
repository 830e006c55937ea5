/*
 * Detects an installed product by reading a service's registry Parameters key and deriving a
 * version string from the service working directory path. For two version families, the version is
 * refined by scanning patch folder names. OnInit sets Status and Version. CollectProduct then
 * writes the install path, that Version and fixed record links to Db. LanmetoRecognizedVersion
 * supplies the fixed table of known versions, each tagged with a support status, which is exposed
 * through RecognizedVersions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Gardetec.Diag.Framework;
using Gardetec.Diag.Framework.Win;
using Gardetec.Diag.Tables;
using Gardetec.Help;
using Gardetec.Help.Database;
using Gardetec.Help.Database.ProdScan;

namespace Gardetec.Diag.Products {
	/// <summary>
	/// Product definition whose identity properties are constants; their setters ignore any
	/// assigned value.
	/// </summary>
	public class Lanmeto : ProductWrite, ISfdcProduct {
		private string version = string.Empty;
		/// <summary>
		/// Holds the chosen fragment of the newest matching patch folder name, filled by
		/// GetCHFVersion; stays empty when no folder is found or the scan fails.
		/// </summary>
		private string CHFversion = string.Empty;
        internal const string _SfdcName = "eDiscovery Platform";
		public const string ProductName = "EDP_LT";
		public const string ProductShortName = "EDP";
        /// <summary>
        /// Shared static array returned as is by CategoriesWithAdvancedScanOptions.
        /// </summary>
        private static readonly CategoryType[] AdvScanCategories =
        new CategoryType[]
		{
			CategoryType.Install, CategoryType.Misc, CategoryType.IndexEngine, CategoryType.Indexing, CategoryType.SMTP, CategoryType.EdpOptions
			, CategoryType.CMSIntegration, CategoryType.ElasticSearchIntegration, CategoryType.LDAPIntegration
			, CategoryType.SPOSAlicesMode , CategoryType.SPOSQAMode, CategoryType.SPOSTroubleShootingMode
		};
		public override ProductBrand Brand { get { return ProductBrand.EDP; } }
		public override string Name { get { return ProductName; } set { } }
		public override string ShortName { get { return ProductShortName; } set { } }
        public override string FamilyName { get { return _SfdcName; } }
		public override ProductType Type { get { return ProductType.NativeService; } set { } }
		public override bool IsDisplayed { get { return true; } set { } }
        /// <summary>
        /// A new list is built on every read.
        /// </summary>
        public override List<string> ProductFileXml { get { return new List<string>() { "Lanmeto.xml" }; } }
        public override Assembly Assembly { get { return Assembly.GetExecutingAssembly(); } }
		public override ObjectName Source { get { return new ObjectName(this); } set { } }
        public override IEnumerable<CategoryType> CategoriesWithAdvancedScanOptions { get { return AdvScanCategories; } }
        public string SfdcName { get { return _SfdcName; } }
        public string SfdcFamily { get { return ProductShortName; } }
        public string SfdcFamilyLTID { get { return ProductName; } }

        /// <summary>
        /// LanmetoRecognizedVersion.Versions constructs a fresh list on each access, so callers may
        /// modify it freely.
        /// </summary>
        protected override ICollection<SdProdVersion> RecognizedVersions { get { return LanmetoRecognizedVersion.Versions; } }

        #region ProductWrite Overrides

		public override ProductDataCollectionType DataCollectionDefault { get { return ProductDataCollectionType.MinimalServices; } }

		public override void OnInit() {
			try {
				// A null key means the service is not registered, which is treated as not
				// installed.
				using (var pKey = RegKey.Open(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\EsaApplicationService\Parameters", SystemView.Default)) {
					if (pKey == null) {
						Status = ProductStatus.NotInstalled;
						return;
					}

					// An empty or missing value leaves both Status and Version untouched. The path
					// is matched by substring, so order matters: a path ending in "v811" also
					// contains "v81", and the "v811" test therefore comes first. Unmatched paths
					// get an empty Version but still count as installed.
					var wdir = pKey.GetStringValue("ServiceWorkingDir", "");
					//"E:\\Gardetec\\ESA\\v100"
					if (!string.IsNullOrEmpty(wdir)) {
						//the actual versions can be different from these, but these are only known versions at
						// the time of writing this comment (Jul 7 2014).
						if (wdir.Trim().ToLower().Contains("v80")) { Version = "8.0.0.39.0"; }  //From eccdmonitor.exe properties
						else if (wdir.Trim().ToLower().Contains("v811")) { Version = "8.1.1.30.0"; } //From folder indexengine\patch\8_1_1_30
						else if (wdir.Trim().ToLower().Contains("v81")) { Version = "8.1.0.0.0"; }  //This doesn't actually exist as an installer of installed version...on eccdmonitor.exe properties, but assume it is
						else if (wdir.Trim().ToLower().Contains("v82")) { Version = "8.2.0.30.0"; }  //From eccdmonitor.exe properties
						else if (wdir.Trim().ToLower().Contains("v83")) { Version = "8.3.0.5.0"; }
						else if (wdir.Trim().ToLower().Contains("v90")) {
							// Fills CHFversion from the "patches" subfolder of the working
							// directory before the version is chosen.
							GetCHFVersion(wdir.Trim());
							// For example, a newest patch fragment "CHF2" gives 9.0.2. With no
							// patch fragment, the base 9.0.0.7.0 is used.
							if (!string.IsNullOrEmpty(CHFversion) && CHFversion.ToLower().Contains("chf1")) { Version = "9.0.1"; }
							else if (!string.IsNullOrEmpty(CHFversion) && CHFversion.ToLower().Contains("chf2")) { Version = "9.0.2"; }
							else Version = "9.0.0.7.0";

						}
						else if (wdir.Trim().ToLower().Contains("v91")) { Version = "9.1.0"; }
						else if (wdir.Trim().ToLower().Contains("v95")) {
							// Same patch lookup as the v90 branch, mapping chf1 and chf2 onto
							// 9.5.1 and 9.5.2.
							GetCHFVersion(wdir.Trim());
							if (!string.IsNullOrEmpty(CHFversion) && CHFversion.ToLower().Contains("chf1")) { Version = "9.5.1"; }
							else if (!string.IsNullOrEmpty(CHFversion) && CHFversion.ToLower().Contains("chf2")) { Version = "9.5.2"; }
							else Version = "9.5.0.0.0";
						}
                        else if (wdir.Trim().ToLower().Contains("v100")) { Version = "10.0.0.9.0"; }
						else Version = ""; //This version is unsupported.

                        

                        // Reached for any non-empty working directory, including unrecognised ones
                        // where Version is blank.
                        Status = ProductStatus.Installed;
					}
				}
			}catch {
				// Any exception while reading the key or choosing the version marks the product
				// not installed.
				Status = ProductStatus.NotInstalled;
			}
		}

        /// <summary>
        /// Takes the third backslash-separated path segment as a folder prefix. It then lists
        /// matching folders under path\patches and keeps the text after each name's first
        /// underscore. Sorting these descending by the text before any comma, it stores the first.
        /// Trace: with "E:\Gardetec\ESA\v90", the prefix is "ESA", and folders "ESA_CHF1" and
        /// "ESA_CHF2" yield "CHF2".
        /// </summary>
        private void GetCHFVersion(string path)
		{
			try
			{
				// A path with fewer than three segments throws here; the catch below reports it
				// and CHFversion keeps its prior value.
				string version = path.Split('\\')[2];
                var rootFolder = path + "\\patches";
                List<string> DaysCollection = new List<string>();
                DirectoryInfo dirInfo = new DirectoryInfo(rootFolder);
                // A missing patches folder throws DirectoryNotFoundException, which is also caught
                // and reported.
                var subDirectories = dirInfo.GetDirectories(version+"*");
                if (subDirectories != null)
                {
                    foreach (DirectoryInfo subdirectory in subDirectories)
                    {
                        // A matching folder name without an underscore throws and aborts the whole
                        // scan, not just that entry.
                        DaysCollection.Add(subdirectory.Name.Split('_')[1]);
                    }
                    if (DaysCollection.Count > 0)
                    {
                        // String ordering is textual, so "CHF2" sorts ahead of "CHF10".
                        var results = from line in DaysCollection
                                      let parts = line.Split(',')
                                      let sortKey = parts[0]
                                      orderby sortKey descending
                                      select line;
                        var first = results.First();
                        CHFversion = first.ToString();
                    }

                }
			}
			catch (Exception ex) { ex.ReportTo(ReportException.To.Db, Db); }
		}

		/// <summary>
		/// Writes collected data for this product. It depends on Version already set by OnInit.
		/// </summary>
		public override void CollectProduct() {
			if (IsInstalled) {
				string wdir = null;
				using (var pKey = RegKey.Open(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\EsaApplicationService\Parameters", SystemView.Default)) {
					if (pKey != null) {
						wdir = pKey.GetStringValue("ServiceWorkingDir", "");
						if (!string.IsNullOrEmpty(wdir))
							MapDir(SystemView.Default, wdir.Trim(), "EDP.InstallPath");
					}
				}
				// wdir is null when the key is absent and empty when the value is missing; both
				// cases record a critical data error.
				if (string.IsNullOrEmpty(wdir)) {
					new SdCriticalDataError(ShortName, "Installation Directory", "EDP.InstallPath").Write(Db);
				}

				// Written even when Version is empty for an unrecognised install.
				new SdProdVar(ShortName, "EDPVersion", SdProdVarTbl.ValueType.Normal, Version).Write(Db);
			}
            // Runs whether or not the product is installed, as do the three link writes below.
            SetRIDs();

			new VQALink(VQALink.Key.Product, ProductName, "EDP.0", (int)Brand).Write(Db);
			new VQALink(VQALink.Key.ProductDetail, ProductName, "EDP.0", (int)Brand).Write(Db);
			new VQALink(VQALink.Key.ProductScanCategory, ProductName, "EDP.0", (int)Brand).Write(Db);
		}

        /// <summary>
        /// Loads the options UI from a separate assembly by type name, passing whether the product
        /// is installed.
        /// </summary>
        public override IAdvancedScanOptionsUi CreateAdvancedScanOptionsUi() {
            return AdvScanOptionsUI.CreateUi<IAdvancedScanOptionsUi>("LanmetoUi3.dll", "Gardetec.Diag.Products.CWAdvScanOptsVM", IsInstalled);
        }

        private void SetRIDs() {
            // Base record ID used for every version.
            RId = 64398;
            //PublisherService does not have patch or rollup to increment RId.
            //E-Discovery_Platform_8.1_RU1_P03_8.1.1.30_Windows_64_Bit will be fixed in next release.
            if (this.Version != null && this.Version.StartsWith("8.1.0" )) {
           	 	// Only versions beginning "8.1.0" (the "8.1.0.0.0" assigned for v81 paths) get
           	 	// this override; "8.1.1.30.0" does not match.
           	 	RVersion = 64397;
            }
        }

		#endregion
	}

    #region "LanmetoRecognizedVersion"

    /// <summary>
    /// Table of versions known to this product, listed newest first; each entry's Status comes from
    /// its subclass constructor unless set explicitly.
    /// </summary>
    internal static class LanmetoRecognizedVersion {
        public static List<SdProdVersion> Versions {
            get {
                return new List<SdProdVersion>() {
                    new LanmetoProdVersion() { VersionString = "10.0.0.9.0", Status = SdProdVersionTbl.VersionStatus.Unreleased, DisplayVersionString = "10.0.0.9.0", SfdcVersion = "8.2", HasSfdcEntry = true },
                    new LanmetoProdVersionSupported() { VersionString = "9.5.2", DisplayVersionString = "9.5.2", SfdcVersion = "8.2", HasSfdcEntry = true },
                    new LanmetoProdVersionSupported() { VersionString = "9.5.1", DisplayVersionString = "9.5.1", SfdcVersion = "8.2", HasSfdcEntry = true },
                    new LanmetoProdVersionSupported() { VersionString = "9.5.0.0.0", DisplayVersionString = "9.5.0.0.0", SfdcVersion = "8.2", HasSfdcEntry = true },
                    new LanmetoProdVersionSupported() { VersionString = "9.1.0", DisplayVersionString = "9.1.0", SfdcVersion = "8.2", HasSfdcEntry = true },
                    new LanmetoProdVersionSupported() { VersionString = "9.0.2", DisplayVersionString = "9.0.2", SfdcVersion = "8.2", HasSfdcEntry = true },
                    new LanmetoProdVersionSupported() { VersionString = "9.0.1", DisplayVersionString = "9.0.1", SfdcVersion = "8.2", HasSfdcEntry = true },
                    new LanmetoProdVersionSupported() { VersionString = "9.0.0.7.0", DisplayVersionString = "9.0.0.7.0", SfdcVersion = "8.2", HasSfdcEntry = true },
                    new LanmetoProdVersionSupported() { VersionString = "8.3.0.5.0", DisplayVersionString = "8.3.0.5.0", SfdcVersion = "8.2", HasSfdcEntry = true },
                    new LanmetoProdVersionSupported() { VersionString = "8.2.0.30.0", DisplayVersionString = "8.2.0.30.0", SfdcVersion = "8.2", HasSfdcEntry = true },
                    new LanmetoProdVersionSupported() { VersionString = "8.1.1.30.0", DisplayVersionString = "8.1.1.30.0", SfdcVersion="8.1", HasSfdcEntry=true },
                    new LanmetoProdVersionSupported() { VersionString = "8.1.0.0.0", DisplayVersionString = "8.1.0.0.0", SfdcVersion="8.1", HasSfdcEntry=true },
                    new LanmetoProdVersionSupported() { VersionString = "8.0.0.39.0", DisplayVersionString = "8.0.0.39.0", SfdcVersion="8.1", HasSfdcEntry=true },
                    new LanmetoProdVersionSupported() { VersionString = "7.1.5.11.0", DisplayVersionString = "7.1.5.11.0", SfdcVersion="8.1", HasSfdcEntry=true },
                };
            }
        }

        /// <summary>
        /// Sets the identity fields every entry shares, matching the ShortName, Name and SfdcName
        /// of the product class.
        /// </summary>
        private class LanmetoProdVersion : SdProdVersion {
            public LanmetoProdVersion() {
                ShortName = "EDP";
                Name = "EDP_LT";
                SfdcProduct = "eDiscovery Platform";
            }
        }

        /// <summary>
        /// Variant whose constructor marks the version as not supported.
        /// </summary>
        private class LanmetoProdVersionNotSupported : LanmetoProdVersion {
            public LanmetoProdVersionNotSupported() {
                Status = SdProdVersionTbl.VersionStatus.NotSupported;
            }
        }

        /// <summary>
        /// Variant whose constructor marks the version as end of life.
        /// </summary>
        private class LanmetoProdVersionEol : LanmetoProdVersion {
            public LanmetoProdVersionEol() {
                Status = SdProdVersionTbl.VersionStatus.Eol;
            }
        }

        /// <summary>
        /// Variant used by most table entries; it marks the version as supported.
        /// </summary>
        private class LanmetoProdVersionSupported : LanmetoProdVersion {
            public LanmetoProdVersionSupported() {
                Status = SdProdVersionTbl.VersionStatus.Supported;
            }
        }
    }

    #endregion
}
