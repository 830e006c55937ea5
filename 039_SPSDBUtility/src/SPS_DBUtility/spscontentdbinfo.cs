/*
 * Walks a SharePoint configuration database, records its web services, farms, web applications and
 * content databases, and writes them under a metadata folder. SPSInfo.GetSPSInfo resolves a
 * connection string through GetDsn and opens the shared _sqlConn inherited from SpsDBReader. It
 * then picks the 2003 or the 2007-style query path from the detected version and fills a tree:
 * WebSvcList holds web services, each with a farm and WebAppList, each application with
 * ContentDBList, and each content database with SiteMapList. Branches without children are pruned
 * while the tree is built. After the connection closes, the tree is serialized to spsinfo.xml and
 * each node's raw Properties text goes to its own file.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using System.Xml.Serialization;


namespace SPS_DBUtility
{
    /// <summary>
    /// Base of the MDF and LDF holders; FileName has no initializer, so it stays null until
    /// GetSPSContentDBInfo reads a path from sysfiles.
    /// </summary>
    public abstract class SPSDBInfoBase
    {
        public string FileName;
    }

    public class SPSMDFInfo : SPSDBInfoBase
    {

    }

    public class SPSLDFInfo : SPSDBInfoBase
    {

    }

    /// <summary>
    /// Common fields of every configuration object read from the database; Properties is left out
    /// of spsinfo.xml because GetSPSInfo writes each object's Properties text to a separate file.
    /// </summary>
    public class SPSObjectInfo
    {
        public string Id = string.Empty;
        public string Name = string.Empty;
        public string ClassId = string.Empty;
        public string ParentId = string.Empty;

        [XmlIgnore()]
        public string Properties = string.Empty;
    }

    /// <summary>
    /// One site row of a content database: the 2007-style path fills every field from siteMap,
    /// while the 2003 path fills only Id, Path and DatabaseId from sites, leaving ApplicationId
    /// empty and HostHeaderIsSiteName false.
    /// </summary>
    public class SPSSiteMap
    {
        public string Id = string.Empty;
        public string ApplicationId = string.Empty;
        public string DatabaseId = string.Empty;
        public string Path = string.Empty;
        public bool HostHeaderIsSiteName = false;
    }

    /// <summary>
    /// Each XmlInclude here names the element type of that class's own ArrayList, since an untyped
    /// ArrayList tells XmlSerializer nothing about its items: SPSSiteMap here, SPSContentDBInfo on
    /// SPSWebApplication, and so on up to SPSInfo.
    /// </summary>
    [XmlInclude(typeof(SPSSiteMap))]
    public class SPSContentDBInfo : SPSObjectInfo
    {
        /// <summary>
        /// The holders and the list are created up front so GetSPSContentDBInfo and the site-map
        /// loops can write into them directly.
        /// </summary>
        public SPSContentDBInfo() 
        {
            MDFInfo = new SPSMDFInfo();
            LDFInfo = new SPSLDFInfo(); 
            SiteMapList = new ArrayList();
        }

        public ArrayList SiteMapList;
        
        public bool UseHostHeader;

        public SPSMDFInfo MDFInfo;

        public SPSLDFInfo LDFInfo;

        /// <summary>
        /// Both query paths set this to "sps_table_info_" plus Name plus ".txt"; its path under the
        /// metadata folder is passed to SpsTableInfo.GetSpsDatabaseInfo2.
        /// </summary>
        public string MetaDataFileName = string.Empty;

        /// <summary>
        /// Looks up the physical data and log file paths of this content database. dsn must end
        /// with a catalog key, as SPSInfo.DSN does, so appending Name selects the database, e.g.
        /// "Data Source=S;Initial Catalog=" plus "Content1".
        /// </summary>
        public void GetSPSContentDBInfo(string dsn)
        {
            SqlConnection sqlConn = new SqlConnection(dsn + Name);
            Console.WriteLine("                GetSPSContentDBInfo SqlConnection.Open(\"" + SpsDBReader.HidePassword(sqlConn.ConnectionString) + "\")" );
            // Open sits outside both try blocks, so a failure to connect propagates to the caller;
            // under GetSPSInfo it reaches that method's catch, and no output files are written.
            sqlConn.Open();

            // The MDF and LDF lookups are independent: an error in one, including an empty result
            // that makes Rows[0] throw, is only logged, the other still runs, and the failed side
            // keeps FileName null.
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter();
                SqlCommand myCmd = new SqlCommand(SpsDBReader.MDFSQLCommand(Name), sqlConn);
                myCmd.CommandType = CommandType.Text;
                adapter.SelectCommand = myCmd;
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                DataRow row;
                row = dataSet.Tables[0].Rows[0];

                MDFInfo.FileName = (string)row["filename"];
                Console.WriteLine("                GetSPSContentDBInfo(\"" + Name + "\") ... MDF:\"" + MDFInfo.FileName + "\"");
            }
            catch (Exception ex)
            {
                Console.WriteLine("\n!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                Console.WriteLine("GetSPSContentDBInfo - MDF ...");
                Console.WriteLine(ex);
            }

            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter();
                SqlCommand myCmd = new SqlCommand(SpsDBReader.LDFSQLCommand(Name), sqlConn);
                myCmd.CommandType = CommandType.Text;
                adapter.SelectCommand = myCmd;
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                DataRow row;
                row = dataSet.Tables[0].Rows[0];

                LDFInfo.FileName = (string)row["filename"];
                Console.WriteLine("                GetSPSContentDBInfo(\"" + Name + "\") ... LDF:\"" + LDFInfo.FileName + "\"");
            }
            catch (Exception ex)
            {
                Console.WriteLine("\n!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                Console.WriteLine("GetSPSContentDBInfo - MDF ...");
                Console.WriteLine(ex);
            }

            // Neither catch rethrows, so control reaches this Close after either lookup fails.
            sqlConn.Close();
        }
    }

    [XmlInclude(typeof(SPSContentDBInfo))]
    public class SPSWebApplication : SPSObjectInfo
    {
        public SPSWebApplication()
        {
            ContentDBList = new ArrayList();
        }

        public ArrayList ContentDBList;
    }

    [XmlInclude(typeof(SPSWebApplication))]
    public class SPSWebService : SPSObjectInfo
    {
        public SPSWebService()
        {
            WebAppList = new ArrayList();
            SPSFarm = new SPSObjectInfo();
        }

        /// <summary>
        /// Filled from the object whose Id is this service's ParentId; it keeps empty strings when
        /// no such row exists, and the 2003 path never fills it.
        /// </summary>
        public SPSObjectInfo SPSFarm;

        public ArrayList WebAppList;
    }

    /// <summary>
    /// Root of the tree and the only type handed to XmlSerializer; it reuses the SpsDBReader
    /// connection helpers through _sqlConn, which stays out of the XML. GetSPSInfo sets at most one
    /// IsSPS flag.
    /// </summary>
    [XmlInclude(typeof(SPSWebService))]
    public class SPSInfo : SpsDBReader
    {
        public bool IsSPS2013;
        public bool IsSPS2010;
        public bool IsSPS2007;
        public bool IsSPS2003;
        public ArrayList WebSvcList;

        /// <summary>
        /// Server-level connection string that GetDsn builds on the side: it omits Provider,
        /// Database and Initial Catalog and ends with "Initial Catalog=" or "Database=", so each
        /// content database name can be appended to it.
        /// </summary>
        [XmlIgnore()]
        string DSN;
        /// <summary>
        /// The leading backslash makes this a folder at the root of the current drive, not one
        /// relative to the working directory.
        /// </summary>
        const string METADATAFOLDER = "\\Backup Information";

        public SPSInfo()
        {
            WebSvcList = new ArrayList();
        }

        /// <summary>
        /// Drives the whole run: connection-string resolution, one connect and disconnect around
        /// the version-specific queries, then file output. Nothing is written when the DSN is
        /// empty, the version is unknown or any query throws.
        /// </summary>
        public void GetSPSInfo(string dsnIn)
        {
            // Try to Get the DSN from the registry ...
            // If unable, use the registry DSN that was passed in ...

            string dsn = GetDsn(dsnIn);

            if ((dsn == null) || (dsn.Length == 0))
            {
                Console.WriteLine("\n Unable to get DSN !!!");
                return;
            }

            Console.WriteLine("\n===========================================================");
            Console.WriteLine("SPSInfo::GetSPSInfo()");

            // _sqlConn uses the returned dsn, which keeps the configuration database's catalog,
            // while content databases connect later through the separate DSN field.
            _sqlConn = new SqlConnection(dsn);

            // Connect returns true on every path, and this call is outside the try, so an open
            // failure throws out of GetSPSInfo instead of returning here.
            if (Connect() == false)
                return;
            // Create the Metadata folder, where the output for
            // all meta data will be placed.  If the folder does
            // exist, the does nothing ...

            Directory.CreateDirectory(METADATAFOLDER);

            // Get the SPS version and retreive the SPS info based
            // on the version ...

            try
            {
                // SP2010 and SP2013 reuse the 2007 query path and differ only in the flag; Unknown
                // returns before any output, and the finally block still closes the connection.
                switch (SPSVersion.GetSharePointVersion(_sqlConn))
                {
                    case SharePointVersion.SP2003:
                        IsSPS2003 = true;
                        GetSPS2003Info();
                        break;

                    case SharePointVersion.SP2007:
                        IsSPS2007 = true;
                        GetSPS2007Info();
                        break;

                    case SharePointVersion.SP2010:
                        IsSPS2010 = true;
                        GetSPS2007Info();
                        break;

                    case SharePointVersion.SP2013:
                        IsSPS2013 = true;
                        GetSPS2007Info();
                        break;

                    case SharePointVersion.Unknown:
                        return;
                }
            }
            catch (Exception err)
            {
                // The error is reported by message only and ends the run; the finally then closes
                // the connection, and neither spsinfo.xml nor any Properties file is written.
                Console.WriteLine("Error occured in GetSPSInfo():\n{0}", err.Message);
                return;
            }
            finally
            {
                Disconnect();
            }

            // Write out Sps information to an XML file 

            XmlSerializer mySerializer = new XmlSerializer(typeof(SPSInfo));
            // FileMode.Create overwrites an existing spsinfo.xml; this runs after Disconnect and
            // uses only the in-memory tree.
            TextWriter WriteXmlFileStream = new StreamWriter(new FileStream(METADATAFOLDER + @"\spsinfo.xml", FileMode.Create), new UTF8Encoding());
            mySerializer.Serialize(WriteXmlFileStream, this);
            WriteXmlFileStream.Close();

            // Write out the Databases as text files ...

            foreach (SPSWebService spsws in WebSvcList)
            {
                // Write out Web Application Information
                foreach (SPSWebApplication spswa in spsws.WebAppList)
                {
                    // Write out Web Application Information
                    StreamWriter webappinfowriter = new StreamWriter(METADATAFOLDER + @"\WebApplication_" + spsws.Name + "_" + spswa.Name + ".xml");
                    // Each node's Properties goes to a file named after the names along its path,
                    // e.g. service "S", application "A" and database "D" give
                    // WebApplication_S_A.xml and ContentDb_S_A_D.xml; an existing file of that
                    // name is overwritten.
                    webappinfowriter.WriteLine(spswa.Properties);
                    webappinfowriter.Close();

                    foreach (SPSContentDBInfo spsdb in spswa.ContentDBList)
                    {
                        StreamWriter contentdbinfowriter = new StreamWriter(METADATAFOLDER + @"\ContentDb_" + spsws.Name + "_" + spswa.Name + "_" + spsdb.Name + ".xml");
                        contentdbinfowriter.WriteLine(spsdb.Properties);
                        contentdbinfowriter.Close();
                    }
                }

                // Write out Sps Web Service Information
                StreamWriter spswebservicewriter = new StreamWriter(METADATAFOLDER + @"\WebService_" + spsws.Name + ".xml");
                spswebservicewriter.WriteLine(spsws.Properties);
                spswebservicewriter.Close();
                // Write Out Sps Farm Information
                StreamWriter spsfarmwriter = new StreamWriter(METADATAFOLDER + @"\Farm_" + spsws.SPSFarm.Name + ".xml");
                spsfarmwriter.WriteLine(spsws.SPSFarm.Properties);
                spsfarmwriter.Close();
            }
        }

        /// <summary>
        /// Returns the connection string for the configuration database and, as a side effect,
        /// appends the server-level form to the DSN field.
        /// </summary>
        public string GetDsn(string dsn)
        {
            bool initialCatalog = true;
            // A caller-supplied value skips the registry and counts as the Initial Catalog form.
            // Otherwise the versioned ConfigDB keys are tried newest first, then the unversioned
            // key and its Wow6432Node copy (the 32-bit registry view); only those last two switch
            // the catalog key to Database.
            if (String.IsNullOrEmpty(dsn))
            {
                dsn = SPSDBConnectionInfo.GetDSNInfoFromRegistry(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\15.0\Secure\ConfigDB");
                if (String.IsNullOrEmpty(dsn))
                {
                    dsn = SPSDBConnectionInfo.GetDSNInfoFromRegistry(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\14.0\Secure\ConfigDB");
                }
                if (String.IsNullOrEmpty(dsn))
                {
                    dsn = SPSDBConnectionInfo.GetDSNInfoFromRegistry(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\12.0\Secure\ConfigDB");
                }
                if (String.IsNullOrEmpty(dsn))
                {
                    initialCatalog = false;

                    // old way ...
                    dsn = SPSDBConnectionInfo.GetDSNInfoFromRegistry(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\Secure\ConfigDB");
                    if (String.IsNullOrEmpty(dsn))
                    {
                        dsn = SPSDBConnectionInfo.GetDSNInfoFromRegistry(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Shared Tools\Web Server Extensions\Secure\ConfigDB");
                    }
                }
            }

            if (String.IsNullOrEmpty(dsn))
            {
                return (String.Empty);
            }

            // Rebuilds both strings field by field. Example: "Provider=P;Data Source=S;Initial
            // Catalog=Cfg;User Id=;Password=" returns "Data Source=S;Initial
            // Catalog=Cfg;Integrated Security=True;" and leaves DSN as "Data Source=S;Integrated
            // Security=True;Initial Catalog=".
            string[] fields = dsn.Split(';');
            dsn = String.Empty;

            for (int i = 0; i < fields.Length; ++i)
            {
                string fieldValue = fields[i];
                if (fieldValue.StartsWith("Provider", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                // Catalog fields go only into the returned string, so DSN stays server-level until
                // the catalog key is added at the end.
                if (fieldValue.StartsWith("Database", StringComparison.OrdinalIgnoreCase))
                {
                    dsn += fieldValue;
                    dsn += ";";
                }
                else if (fieldValue.StartsWith("Initial Catalog", StringComparison.OrdinalIgnoreCase))
                {
                    dsn += fieldValue;
                    dsn += ";";
                }
                else if (fieldValue.StartsWith("Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    // A Data Source ending with this instance name is replaced in both strings by
                    // the fixed local named-pipe address.
                    if (fieldValue.EndsWith(@"Microsoft##SSEE", StringComparison.OrdinalIgnoreCase))
                    {
                        dsn += @"Data Source=\\.\pipe\mssql$microsoft##ssee\sql\query;";
                        DSN += @"Data Source=\\.\pipe\mssql$microsoft##ssee\sql\query;";
                    }
                    else
                    {
                        dsn += fieldValue + ";";
                        DSN += fieldValue + ";";
                    }
                }
                else if (string.Compare(fieldValue, "User Id=", true) == 0)
                {
                    // Only an exactly empty "User Id=" field, in any letter case, becomes
                    // Integrated Security; an exactly empty "Password=" field is dropped by the
                    // branch below.
                    dsn += "Integrated Security=True;";
                    DSN += "Integrated Security=True;";
                }
                else if (string.Compare(fieldValue, "Password=", true) == 0)
                { 
                }
                else
                {
                    // Everything else is copied into both strings, including a non-empty user id
                    // or password, which then fail the exact-match tests above.
                    dsn += fieldValue;
                    dsn += ";";
                    DSN += fieldValue;
                    DSN += ";";
                }
            }
            // The trailing catalog key lets callers complete DSN by appending a database name.
            if(initialCatalog) { DSN += "Initial Catalog="; } else { DSN += "Database="; }

            Console.WriteLine("[DSN] {0}", HidePassword(dsn.ToString()));

            return (dsn);
        }

        /// <summary>
        /// Shared by the 2007, 2010 and 2013 layouts; every query below reads the Objects table
        /// through the already open _sqlConn.
        /// </summary>
        void GetSPS2007Info()
        {
            Console.WriteLine("\nSPSInfo::GetSPS2007Info()");
            Console.WriteLine("-------------------------");
            GetSPS2007SPWebService();
        }

        void GetSPS2007SPWebService()
        {
            Console.WriteLine("    SPSInfo::GetSPS2007SPWebService()");

            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.TableMappings.Add("Table", "Object");
            // Each row with this fixed ClassId becomes one web service; its farm and web
            // applications are then loaded, and the service is kept only if at least one web
            // application survived.
            SqlCommand myCmd = new SqlCommand("select Id, ClassId, ParentId, Name, Properties from Objects where ClassId = '45AD2BF2-4E3E-46A1-B477-126944C0ACEF'", this._sqlConn);
            myCmd.CommandType = CommandType.Text;
            adapter.SelectCommand = myCmd;
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet);
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                SPSWebService spsws = new SPSWebService();
                spsws.Id = row["Id"].ToString();
                spsws.Name = row["Name"].ToString();
                spsws.ParentId = row["ParentId"].ToString();
                spsws.ClassId = row["ClassId"].ToString();
                spsws.Properties = row["Properties"].ToString();
                // An empty Name is replaced by a fixed label, which then also names the service's
                // WebService_ file.
                if (spsws.Name.Length == 0) 
                    spsws.Name = "Windows SharePoint Services Web Apllication";

                Console.WriteLine("    ======================================================");
                Console.WriteLine("    GetSPS2007SPWebService() ... " + spsws.Id + " | \"" + spsws.Name + "\"");

                GetSPS2007Farm(spsws);
                GetSPS2007WebApplication(spsws);

                if (spsws.WebAppList.Count > 0)
                    this.WebSvcList.Add(spsws);
            }       
        }

        /// <summary>
        /// Fills spsws.SPSFarm from the object whose Id is the service's ParentId; only the first
        /// row is used, and with no match the farm keeps its empty strings.
        /// </summary>
        void GetSPS2007Farm(SPSWebService spsws)
        {
            Console.WriteLine("        SPSInfo::GetSPS2007Farm()");

            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.TableMappings.Add("Table", "Object");
            SqlCommand myCmd = new SqlCommand("select Id, ClassId, ParentId, Name, Properties from Objects where  Id = @Id", this._sqlConn);
            myCmd.Parameters.AddWithValue("@Id", spsws.ParentId.ToString());
            myCmd.CommandType = CommandType.Text;
            adapter.SelectCommand = myCmd;
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet);
            DataTable sites = dataSet.Tables[0];
            if(sites.Rows.Count>0)
            {
                DataRow row = sites.Rows[0];
                spsws.SPSFarm.Id = row["Id"].ToString();
                spsws.SPSFarm.Name = row["Name"].ToString();
                spsws.SPSFarm.ParentId = row["ParentId"].ToString();
                spsws.SPSFarm.ClassId = row["ClassId"].ToString();
                spsws.SPSFarm.Properties = row["Properties"].ToString();

                Console.WriteLine("        GetSPS2007Farm() ... " + spsws.SPSFarm.Id + " | \"" + spsws.SPSFarm.Name + "\"");
            }    
        }

        void GetSPS2007WebApplication(SPSWebService spsws)
        {
            Console.WriteLine("            SPSInfo::GetSPS2007WebApplication()");

            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.TableMappings.Add("Table", "Object");
            // Web applications are children of the service carrying either of the two fixed
            // ClassIds. A child with an empty Name takes the service's name, and it is added only
            // when it has at least one content database.
            SqlCommand myCmd = new SqlCommand("select Id, ClassId, ParentId, Name, Properties from Objects where  ParentId = @ParentId AND (ClassId = '113FB569-7520-4651-8FC4-E9F4F5887618' OR ClassId = '4C0FA7BC-0812-4ED2-80AB-89D752898BC6')", this._sqlConn);
            myCmd.Parameters.AddWithValue("@ParentId", spsws.Id.ToString());
            myCmd.CommandType = CommandType.Text;
            adapter.SelectCommand = myCmd;
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet);
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                SPSWebApplication spswa = new SPSWebApplication();
                spswa.Id = row["Id"].ToString();
                spswa.Name = row["Name"].ToString();
                spswa.ParentId = row["ParentId"].ToString();
                spswa.ClassId = row["ClassId"].ToString();
                spswa.Properties = row["Properties"].ToString();


                if (spswa.Name.Length == 0) 
                    spswa.Name = spsws.Name;

                Console.WriteLine("            GetSPS2007WebApplication() ... " + spswa.Id + " | \"" + spswa.Name + "\"");
  
                GetSPS2007ContentDatabase(spswa);

                if (spswa.ContentDBList.Count > 0)
                    spsws.WebAppList.Add(spswa);
            }       
        }

        /// <summary>
        /// Content database ids come from the web application's Properties XML, not from a parent
        /// link; each id is looked up in Objects, and an id with no row adds nothing.
        /// </summary>
        void GetSPS2007ContentDatabase(SPSWebApplication spswa)
        {
            Console.WriteLine("\n");
            Console.WriteLine("                SPSInfo::GetSPS2007ContentDatabase()");
            Console.WriteLine("                ------------------------------------");

            ArrayList CDBIdList = GetSPS2007ContentDatabaseIds(spswa.Properties);

            for (int i = 0; i < CDBIdList.Count; i++)
            {
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.TableMappings.Add("Table", "Object");
                SqlCommand myCmd = new SqlCommand("select Id, ClassId, ParentId, Name, Properties from Objects where  Id = @Id", this._sqlConn);
                myCmd.Parameters.AddWithValue("@Id", ((string)CDBIdList[i]).ToString());
                myCmd.CommandType = CommandType.Text;
                adapter.SelectCommand = myCmd;
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    SPSContentDBInfo content = new SPSContentDBInfo();
                    content.Id = row["Id"].ToString();
                    content.Name = row["Name"].ToString();
                    content.ParentId = row["ParentId"].ToString();
                    content.ClassId = row["ClassId"].ToString();
                    content.Properties = row["Properties"].ToString();
                    content.MetaDataFileName = "sps_table_info_" + content.Name + ".txt";

                    //pulling IIS settings
                    SqlDataAdapter siteMapAdapter = new SqlDataAdapter();
                    siteMapAdapter.TableMappings.Add("Table", "SiteMap");
                    // Site rows of this database; the ids are upper-cased so every id in
                    // SiteMapList uses one letter case, while Path keeps its case.
                    myCmd = new SqlCommand("select ApplicationId, Id, Path, DatabaseId, HostHeaderIsSiteName from siteMap where DatabaseId = @DatabaseId", this._sqlConn);
                    myCmd.Parameters.AddWithValue("@DatabaseId", content.Id);
                    siteMapAdapter.SelectCommand = myCmd;
                    DataSet siteMapset = new DataSet();
                    siteMapAdapter.Fill(siteMapset);
                    foreach (DataRow siteRow in siteMapset.Tables[0].Rows)
                    {
                        SPSSiteMap site = new SPSSiteMap();
                        site.ApplicationId = siteRow["ApplicationId"].ToString().ToUpper();
                        site.Id = siteRow["Id"].ToString().ToUpper();
                        site.Path = siteRow["Path"].ToString();
                        site.DatabaseId = siteRow["DatabaseId"].ToString().ToUpper();
                        // The direct bool cast requires a non-null value; a DBNull would throw and
                        // end the run through the catch in GetSPSInfo.
                        site.HostHeaderIsSiteName = (bool)siteRow["HostHeaderIsSiteName"];
                        content.SiteMapList.Add(site);
                    }
                    // This path always uses false, while the 2003 path reads the flag from
                    // Globals.
                    content.UseHostHeader = false;

                    Console.WriteLine("                GetSPS2007ContentDatabase() ... " + content.Id + " | " + content.Name + " | " + HidePassword(DSN));
                    // Runs against the content database itself through DSN plus Name, on its own
                    // connection next to _sqlConn.
                    content.GetSPSContentDBInfo(DSN);

                    spswa.ContentDBList.Add(content);
                    String metadatafullpath = METADATAFOLDER + @"\" + content.MetaDataFileName;

                    // The third argument is true on this path and false on the 2003 path; the rest
                    // are the server-level DSN, the database name, its site rows, the host-header
                    // flag and the metadata file path.
                    SpsTableInfo.GetSpsDatabaseInfo2(DSN, content.Name, true, content.SiteMapList, content.UseHostHeader, metadatafullpath);
                }
            }
        }

        /// <summary>
        /// Scans the Properties XML for nodes whose type attribute, cut at the first comma, is the
        /// SPContentDatabase class name, and takes the following node's value as an id. Example:
        /// type "Microsoft.SharePoint.Administration.SPContentDatabase, X" followed by the text
        /// "abc" yields "abc".
        /// </summary>
        System.Collections.ArrayList GetSPS2007ContentDatabaseIds(string property)
        {

            ArrayList CDBIdList = new ArrayList();
            XmlReader reader = XmlReader.Create(new StringReader(property));
            if (reader != null)
            {
                while (reader.Read())
                {
                    if (reader.HasAttributes)
                    {
                        // A node with no type attribute gets an empty class name and never
                        // matches.
                        String className = reader.GetAttribute("type");
                        if (className != null && className.Length > 0)
                        {
                            String[] classNameParts = className.Split(',');
                            if (classNameParts.Length > 0)
                            {
                                className = classNameParts[0];
                            }
                        }
                        else
                        {
                            className = "";
                        }

                        if (className == "Microsoft.SharePoint.Administration.SPContentDatabase")
                        {
                            // One extra Read moves onto the node after the matching element,
                            // normally its text; if that node has no value, no id is recorded.
                            reader.Read();

                            if (reader.HasValue)
                            {
                                string id = reader.Value.ToString();
                                Console.WriteLine("                GetSPS2007ContentDatabaseIds() ... " + id);
                                CDBIdList.Add(id);
                            }
                        }
                    }
                }
                reader.Close();
            }
            return (CDBIdList);
        }

        void GetSPS2003Info()
        {
            Console.WriteLine("SPSInfo::GetSPS2003Info()");

            GetSPS2003SPWebService();
        }

        /// <summary>
        /// This path queries no web service or farm rows: one unnamed SPSWebService with an empty
        /// farm wraps all virtual servers, and it is kept only if any of them has a content
        /// database.
        /// </summary>
        void GetSPS2003SPWebService() 
        {
            Console.WriteLine("SPSInfo::GetSPS2003SPWebService()");

            SPSWebService spsws = new SPSWebService();
            GetSPS2003WebApplication(spsws);

            if (spsws.WebAppList.Count > 0)
                this.WebSvcList.Add(spsws);
        }

        void GetSPS2003WebApplication(SPSWebService spsws)
        {
            Console.WriteLine("SPSInfo::GetSPS2003WebApplication()");

            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.TableMappings.Add("Table", "VirtualServers");
            // Every virtual server becomes a web application with empty ClassId and ParentId; it
            // is kept only when it has at least one content database.
            SqlCommand myCmd = new SqlCommand("select VirtualServerId, Name, Properties from VirtualServers;", this._sqlConn);
            myCmd.CommandType = CommandType.Text;
            adapter.SelectCommand = myCmd;
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet);
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                SPSWebApplication spswa = new SPSWebApplication();
                spswa.Id = row["VirtualServerId"].ToString();
                spswa.Name = row["Name"].ToString ();
                spswa.Properties = row["Properties"].ToString();

                Console.WriteLine("    GetSPS2003WebApplication() ... " + spswa.Id + " | " + spswa.Name);

                GetSPS2003ContentDatabase(spswa);

                if (spswa.ContentDBList.Count > 0)
                    spsws.WebAppList.Add(spswa);
            }
        }

        void GetSPS2003ContentDatabase(SPSWebApplication spswa)
        {
            Console.WriteLine("SPSInfo::GetSPS2003ContentDatabase()");

            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.TableMappings.Add("Table", "Databases");
            // Each database of this virtual server becomes an SPSContentDBInfo whose ParentId is
            // the virtual server id and whose ClassId stays empty.
            SqlCommand myCmd = new SqlCommand("select DatabaseId, VirtualServerId, Name, DatabaseServiceId, Properties from Databases where VirtualServerId = @VirtualServerId", this._sqlConn);
            myCmd.Parameters.AddWithValue("@VirtualServerId", spswa.Id.ToString());
            myCmd.CommandType = CommandType.Text;
            adapter.SelectCommand = myCmd;
            DataSet dataSet = new DataSet();
            adapter.Fill(dataSet);

            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                SPSContentDBInfo scdb = new SPSContentDBInfo();
                scdb.Id = row["DatabaseId"].ToString();
                scdb.Name = row["Name"].ToString();
                scdb.ParentId = row["VirtualServerId"].ToString();
                scdb.Properties = row["Properties"].ToString();
                scdb.MetaDataFileName = "sps_table_info_" + scdb.Name + ".txt";

                //pulling IIS settings
                SqlDataAdapter siteMapAdapter = new SqlDataAdapter();
                siteMapAdapter.TableMappings.Add("Table", "Sites");
                // Sites rows supply Id, Path and DatabaseId; ApplicationId and
                // HostHeaderIsSiteName keep their defaults.
                myCmd = new SqlCommand("select * from sites where DatabaseId = @DatabaseId", this._sqlConn);
                myCmd.Parameters.AddWithValue("@DatabaseId", scdb.Id);
                siteMapAdapter.SelectCommand = myCmd;
                DataSet siteMapset = new DataSet();
                siteMapAdapter.Fill(siteMapset);
                foreach (DataRow siteRow in siteMapset.Tables[0].Rows)
                {
                    SPSSiteMap site = new SPSSiteMap();
                    site.Id = siteRow["SiteId"].ToString().ToUpper();
                    site.Path = siteRow["UrlPath"].ToString();
                    site.DatabaseId = siteRow["DatabaseId"].ToString().ToUpper();
                    scdb.SiteMapList.Add(site);
                }

                SqlDataAdapter globalsAdapter = new SqlDataAdapter();
                globalsAdapter.TableMappings.Add("Table", "Globals");
                // Globals is read with no filter and only its first row counts, so every database
                // in the run gets the same UseHostHeader, or false when the table is empty.
                myCmd = new SqlCommand("select UseHostHeader from Globals", this._sqlConn);
                globalsAdapter.SelectCommand = myCmd;
                DataSet globalsdataSet = new DataSet();
                globalsAdapter.Fill(globalsdataSet);
                DataTable globalssites = globalsdataSet.Tables[0];
                if (globalssites.Rows.Count > 0)
                {
                    DataRow globalsrow = globalssites.Rows[0];
                    scdb.UseHostHeader = (bool)globalsrow["UseHostHeader"];
                }
                else
                {
                    scdb.UseHostHeader = false;
                }

                Console.WriteLine("    GetSPS2003ContentDatabase() ... " + scdb.Id + " | " + scdb.Name + " | " + HidePassword(DSN));
                scdb.GetSPSContentDBInfo(DSN);

                spswa.ContentDBList.Add(scdb);
                String metadatafullpath = METADATAFOLDER + @"\" + scdb.MetaDataFileName;

                SpsTableInfo.GetSpsDatabaseInfo2(DSN, scdb.Name, false, scdb.SiteMapList, scdb.UseHostHeader, metadatafullpath);
            }
        }

    }
 }
