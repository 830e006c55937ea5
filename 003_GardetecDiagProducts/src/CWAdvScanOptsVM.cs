// Namespace Declaration

namespace Gardetec.Diag.Products
{
    #region Imports
    // System Dependancies
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Net;
    using System.Linq;

    // Product Dependancies
    using Gardetec.Diag.Framework;
    using Gardetec.Diag.Ui.Net3;
    using Gardetec.Diag.Framework.Language;
    using Gardetec.Diag.Framework.Wizard;
    using Gardetec.Diag.Tables;
    using Gardetec.Help.Database.ProdScan;

    #endregion

    /// <summary>
    /// Backs the advanced scan options page and keeps state between three calls.
    /// OnCategorySelectionChanged stores the chosen categories. OnLoaded uses them once to decide
    /// which option groups show, then loads the version list. Apply writes service users, upload
    /// days, drive letter and target version as "EDP" product variables.
    /// </summary>
    [Localize]
    public  class CWAdvScanOptsVM : UserControlViewModel<CWAdvScanOpts>, IAdvancedScanOptionsUi
    {
        #region Constructor/Destructors
        /// <summary>
        /// This is set only in the constructor. When true, collection options can show and the
        /// target version is neither shown nor written. When false, user options and the target
        /// version picker show.
        /// </summary>
        private bool _IsInstalled;
        /// <summary>
        /// This holds a pending category selection. OnLoaded consumes it and sets it back to null,
        /// so visibility flags and the Days default are recomputed only after a new selection, not
        /// on every load.
        /// </summary>
        private IEnumerable<CategoryType> _ReloadCategories;

        private bool _ShowUserOptions;
        public bool ShowUserOptions
        {
            get{return _ShowUserOptions;}
            set{_ShowUserOptions = value; OnPropertyChanged("ShowUserOptions");}
        }
        
        private bool _ShowCollectionOptions;
        public bool ShowCollectionOptions
        {
            get{return _ShowCollectionOptions;}
            set{_ShowCollectionOptions = value; OnPropertyChanged("ShowCollectionOptions");}
        }

        private bool _IsMySQlOnRemoteServer;
        public bool IsMySQlOnRemoteServer
        {
            get { return _IsMySQlOnRemoteServer; }
            set { _IsMySQlOnRemoteServer = value; OnPropertyChanged("IsMySQlOnRemoteServer"); }
        }

        /// <summary>
        /// Filled by GetVersionSDProdVertionTbl, which appends without clearing. SelectedEDPVersion
        /// is an index into this list.
        /// </summary>
        private List<string> _EDPVersions = new List<string>();

        /// <summary>
        /// The list of entries is fixed, and only their User values are edited. The two EV entries
        /// share EVCrawlerRetrieverService, so WriteServiceUsers saves both under one variable
        /// name, and the later entry is written last.
        /// </summary>
        private List<CWUsers> _ServiceUsers = new List<CWUsers>()
        {
                                                            new CWUsers("EsaApplicationService", CWUserType.EsaApplicationService),
                                                            new CWUsers("EsaPSTCrawlerService", CWUserType.PSTCrawlerService),
                                                            new CWUsers("EsaPSTRetrieverService", CWUserType.PSTRetrieverService),
                                                            new CWUsers("EsaNSFCrawlerRetrieverService", CWUserType.NFSCrawlerRetrieverService),
                                                            new CWUsers("EsaExchangeCrawlerRetrieverService", CWUserType.ExchangeCrawlerRetrieverService),
                                                            new CWUsers("EsaEVCrawlerService", CWUserType.EVCrawlerRetrieverService),
                                                            new CWUsers("EsaEVRetrieverService", CWUserType.EVCrawlerRetrieverService),
                                                            new CWUsers("EsaRISSCrawlerRetrieverService", CWUserType.RISSCrawlerRetrieverService),
                                                            new CWUsers("EsaImageHelper", CWUserType.EsaImageHelper),
                                                        };

        /// <summary>
        /// CWAdvScanOptsVM
        /// </summary>
        public CWAdvScanOptsVM(bool installed)
        {
            // Every option group starts hidden until OnLoaded runs. The two labels are
            // localization keys cast to LtString.
            _IsInstalled = installed;
            ShowCollectionOptions = false;
            ShowUserOptions = false;
            IsMySQlOnRemoteServer = false;
            ShowTargetVersion = false;
            DaysLabel = (LtString)"EVDaysLabel_LT";
            MySQLDriveLetter = (LtString)"eDPMySQLDrive_LT";
        }

        #endregion

        #region Public

        /// <summary>
        /// Title
        /// </summary>
        public string TitleLTID { get { return "EDP_LT"; } }

        public bool IsVisible { get { return true; } }

        /// <summary>
        /// Key
        /// </summary>
        public string Key { get { return "CWAdvScanOpts"; } }

        /// <summary>
        /// This only records the selection. Its effect on visibility is applied at the next
        /// OnLoaded.
        /// </summary>
        public void OnCategorySelectionChanged (IEnumerable<CategoryType> categories)
        {
            _ReloadCategories = categories;
        }

        public bool IsNextEnabled { get { return true; } }

        public LtString MySQLDriveLetter { get; set; }

        public LtString DaysLabel { get; set; }

        /// <summary>
        /// Paired with DaysLabelB, this splits the localized days sentence around its "{1}"
        /// placeholder so the days input can sit between the two parts. Any exception, such as a
        /// null DaysLabel, yields an empty string.
        /// </summary>
        [DependsOn("DaysLabel")]
        public string DaysLabelA
        {
            get
            {
                try
                {
                    return DaysLabel.Text.TruncateAt("{1}");
                }
                catch
                {
                    return "";
                }
            }
        }

        [DependsOn("DaysLabel")]
        public string DaysLabelB
        {
            get
            {
                try
                {
                    return DaysLabel.Text.StartAfter("{1}");
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// A uint, so negative day counts cannot be stored. OnLoaded sets it to 30 whenever
        /// collection options appear.
        /// </summary>
        private uint _Days;
        public uint Days
        {
            get
            {
                return _Days;
            }
            set
            {
                _Days = value;
                OnPropertyChanged("Days");
            }
        }


        private string _DriveLetter;
        public string DriveLetter
        {
            get
            {
                return _DriveLetter;
            }
            set
            {
                _DriveLetter = value;
                OnPropertyChanged("DriveLetter");
            }
        }

        private bool _ShowTargetVersion;
        public bool ShowTargetVersion
        {
            get { return _ShowTargetVersion; }
            set { _ShowTargetVersion = value; OnPropertyChanged("ShowTargetVersion"); }
        }

        /// <summary>
        /// This is an index into EDPVersions, not a version string. It is clamped to the list range
        /// when read and when written.
        /// </summary>
        private int _SelectedEDPVersion;
        public int SelectedEDPVersion
        {
            get { return _SelectedEDPVersion; }
            set { _SelectedEDPVersion = value; OnPropertyChanged("SelectedEDPVersion"); }
        }

        public List<string> EDPVersions { get { return _EDPVersions; } }

        public List<CWUsers> ServiceUsers { get { return _ServiceUsers; } }

        /// <summary>
        /// Runs a query for the distinct EDP versions and adds each one not already in the cached
        /// list, so repeated calls add no duplicates. Any failure is swallowed. The method then
        /// returns the same list instance, which may be empty, that EDPVersions exposes.
        /// </summary>
        public List<string> GetVersionSDProdVertionTbl()
        {
            try
            {
                using (Db db = App.Current.Sdb.OpenDb())
                {
                    string sql = String.Format("select distinct Version from SdProdVersionTbl where ShortName ='EDP'");
                    DataTable dt = Sql.ExecuteRows(db, sql, DbException.Throw.Yes);
                    // A null or empty result leaves the list as it was.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            string version = dr[0].ToString();
                            if (!_EDPVersions.Contains(version))
                            {
                                _EDPVersions.Add(version);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // no-op...failure is not critical
            }
            return _EDPVersions;
        }
        #endregion

        #region Private

        /// <summary>
        /// OnLoaded
        /// </summary>
        protected override void OnLoaded()
        {
            if(_ReloadCategories != null)
            {
                // Collection options apply to either the Collection category or the EV category.
                var hasCollection = _ReloadCategories.TrueForAny(cat=>(cat==CategoryType.Collection||cat==CategoryType.EV));
                ShowCollectionOptions = _IsInstalled && hasCollection;
                ShowUserOptions = !_IsInstalled;

                // In remote mode ShowTargetVersion keeps its earlier value, so WriteTargetVersion
                // then falls back to index 0.
                if(!App.Current.IsRemoteMode)
                {
                    ShowTargetVersion = !_IsInstalled;
                }

                if (ShowCollectionOptions)
                {
                    // This resets any earlier user edit to Days each time a new selection with
                    // collection options is loaded.
                    Days = 30;
                    GetMySqlLocation();
                }

                _ReloadCategories = null;
            }

            // Runs on every load, whether or not a new selection was pending.
            LoadData();


        }

        /// <summary>
        /// Reads the database server name from esa.properties under the EDP install path and
        /// compares it with this machine's DNS host name. The server counts as remote only when the
        /// name is non-empty, is not "localhost", and differs from the host name ignoring case. For
        /// example, "db01" against host "app01" gives true. The flag is reset first, so any
        /// exception leaves it false.
        /// </summary>
        private bool GetMySqlLocation()
        {
            IsMySQlOnRemoteServer = false;
            try
            {
                using (Db db = App.Current.Sdb.OpenDb())
                {
                    string scaratchpad = FsRegMap.GetPath(db, "EDP.InstallPath")+ "\\scratch\\esa\\esa.properties";
                    string dbServerName = ReadeDPPropertiesFile(scaratchpad, "esa.common.db.servername");
                    // If this resolves to a fully qualified name, a bare machine name in the file
                    // will not match and is treated as remote.
                    string localmachinename = System.Net.Dns.GetHostEntry(Environment.MachineName).HostName;

                    if (String.IsNullOrEmpty(dbServerName))
                        return IsMySQlOnRemoteServer;
                    if (dbServerName.ToLower().Equals("localhost"))
                        return IsMySQlOnRemoteServer;
                    if (!dbServerName.ToLower().Equals(localmachinename.ToLower()))
                    {
                        IsMySQlOnRemoteServer = true;
                    }
                }


            }
            catch
            { }
            return IsMySQlOnRemoteServer;
        }

        /// <summary>
        /// Checks every line and keeps the last one that contains the key anywhere in its text. It
        /// returns the text between the first and second '=' of that line, so
        /// "esa.common.db.servername=db01" gives "db01". A missing file gives an empty string. A
        /// matching line with no '=' throws, and GetMySqlLocation catches that.
        /// </summary>
        private string ReadeDPPropertiesFile(string propertyFilePath, string key)
        {
            string value = string.Empty;
            if (System.IO.File.Exists(propertyFilePath))
            {
                string[] fileLines = System.IO.File.ReadAllLines(propertyFilePath);

                foreach (string info in fileLines)
                {
                    string line = info.Trim();
                    if (!string.IsNullOrEmpty(line))
                    {
                        if (line.Contains(key))
                        {
                            value = line.Split('=')[1].ToString();
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Loads the data
        /// </summary>
        private void LoadData()
        {
            try
            {
                using (Db db = App.Current.Sdb.OpenDb())
                {
                    // Versions must be loaded before ReadTargetVersion, because that method looks
                    // up an index in the list.
                    GetVersionSDProdVertionTbl();
                    ReadTargetVersion(db);
                }
            }
            catch
            {
                //no-op
            }
        }

        /// <summary>
        /// Store the data onto the database...
        /// </summary>
        public void Apply()
        {
            // Each writer checks its own conditions. Unlike loading, exceptions from opening the
            // database or from Set reach the caller.
            using (Db db = App.Current.Sdb.OpenDb())
            {
                WriteServiceUsers(db);
                WriteDataCollectionDays(db);
                WriteDataCollectionDriveLetter(db);
                WriteTargetVersion(db);
            }
        }

        public ExtUiOption GetExtUiOption()
        {
            return null;
        }

        private void WriteServiceUsers(Db db)
        {
            //Store all our users into the database
            foreach (var user in ServiceUsers)
            {
                // Entries left empty are skipped, so their stored values are not written.
                if(!string.IsNullOrEmpty(user.User))
                    new SdProdVar("EDP", user.UserType.ToString(), SdProdVarTbl.ValueType.Advanced, user.User).Set(db);
            }
        }

        /// <summary>
        /// Writes the days collection value into the database
        /// </summary>
        private void WriteDataCollectionDays(Db db)
        {
            // Days is written only while collection options are visible.
            if(ShowCollectionOptions)
                new SdProdVar("EDP","SupportUploadDays", SdProdVarTbl.ValueType.Advanced, Days.ToString()).Set(db);
        }
        private void WriteDataCollectionDriveLetter(Db db)
        {
            // The drive letter matters only for a remote MySQL server with collection options
            // shown and a letter entered.
            if(IsMySQlOnRemoteServer && ShowCollectionOptions && !String.IsNullOrEmpty(DriveLetter))
                 new SdProdVar("EDP", "MySQLDriveLetter", SdProdVarTbl.ValueType.Advanced, DriveLetter).Set(db);
        }

        /// <summary>
        /// Looks up the stored EDPVersion in the list, first as an exact match and then with "+"
        /// appended, because WriteTargetVersion strips that suffix. For example, a stored "7.1"
        /// with list ["6.5","7.1+"] gives index 1. A value that is not found gives -1, which is
        /// clamped to 0. Any exception sets 0.
        /// </summary>
        private void ReadTargetVersion(Db db)
        {
            try
            {
                string currentVersion = SdProdVar.Get<string>(db, "EDPVersion", "EDP");
                int index = _EDPVersions.IndexOf(currentVersion);

                if (index < 0)
                    index = _EDPVersions.IndexOf(currentVersion + "+");

                SelectedEDPVersion = index.Constrain(0, _EDPVersions.Count - 1);
            }
            catch
            {
                SelectedEDPVersion = 0;
            }
        }

        private void WriteTargetVersion(Db db)
        {
            
            if (_IsInstalled)
                return;

            // With no versions there is no index to write, so the stored value is left unchanged.
            if (_EDPVersions == null || _EDPVersions.Count <= 0)
                return;

            int version = SelectedEDPVersion.Constrain(0, _EDPVersions.Count - 1);
            // A hidden picker always writes the first list entry, whatever was selected.
            if (!ShowTargetVersion)
                version = 0;

            if (version >= 0)
            {
                // Contains checks for 'x' anywhere, but TrimEnd removes only trailing characters.
                // For example, "7.x" becomes "7." and "7.1+" becomes "7.1".
                if (_EDPVersions[version].Contains("x"))
                    new SdProdVar("EDP", "EDPVersion", SdProdVarTbl.ValueType.Advanced, _EDPVersions[version].TrimEnd('x')).Set(db);
                else
                    new SdProdVar("EDP", "EDPVersion", SdProdVarTbl.ValueType.Advanced, _EDPVersions[version].TrimEnd('+')).Set(db);
            }

        }

        #endregion
    }
}
