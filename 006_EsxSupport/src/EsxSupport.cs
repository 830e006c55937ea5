/*
 * Reads the datastores of one ESX host over the vSphere web service into trees of Folder nodes,
 * and checks an import path, licence state and product version against the same host. Every public
 * operation builds its own SvcConnection from the four stored strings, calls CreateServiceRef,
 * connects, and disconnects afterwards, so no session is kept between calls. GetDataStores sets
 * IsNewLib from the API versions the URL reports before BrowseDataStore runs. BrowseDataStore
 * reads that flag to choose the permissions given to each Folder, so the version check must come
 * first. Store trees build up in one list held by the instance.
 */
using System;
using System.Collections.Generic;

using VProEsxConnection;
using System.Net;
using System.Collections;
using System.ServiceModel;
using Vim25Api;


namespace EsxSupport
{
    public class EsxSupport
    {
        private string             m_Url;
        /// <summary>
        /// Filled by BrowseDataStore and returned by GetDataStores. It is never cleared, so each
        /// successful GetDataStores call appends another full set of store nodes.
        /// </summary>
        private List<Folder>       m_DtStores = new List<Folder>();
        private string             m_HostName;
        private string             m_UserName;
        private string             m_Password;
        /// <summary>
        /// False until GetDataStores has connected. It becomes true when the URL reports support
        /// for API version 4.0, and that makes the Folder nodes built afterwards creatable, and
        /// also deletable and renameable below the store roots.
        /// </summary>
        private bool m_bIsNewLib = false;

        public EsxSupport()
        {
            m_HostName = string.Empty;
            m_UserName = string.Empty;
            m_Password = string.Empty;
            m_Url = string.Empty;
        }

        /// <summary>
        /// Arguments are host name, user name, password and service URL, in the same order
        /// SvcConnection takes them.
        /// </summary>
        public EsxSupport(string hN, string uN, string p, string u)
        {
            m_HostName = hN;
            m_UserName = uN;
            m_Password = p;
            m_Url = u;
        }


        public string HostName
        {
            get
            {
                return m_HostName;
            }
            set
            {
                m_HostName = value;
            }
        }

        public string UserName
        {
            get
            {
                return m_UserName;
            }
            set
            {
                m_UserName = value;
            }
        }

        public string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                m_Password = value;
            }
        }

        public string Url
        {
            get
            {
                return m_Url;
            }
            set
            {
                m_Url = value;
            }
        }

        public bool IsNewLib
        {
            get
            {
                return m_bIsNewLib;
            }
        }

        /// <summary>
        /// Returns the shared list. If Connect returns false, nothing is read and the list is
        /// returned as it stands, with no exception.
        /// </summary>
        public List<Folder> GetDataStores()
        {
            try
            {
                SvcConnection servConn = new SvcConnection(m_HostName, m_UserName, m_Password, m_Url);
                servConn.CreateServiceRef("ServiceInstance");

                // ORs TLS 1.2 into the process-wide ServicePointManager setting and keeps any
                // protocols already enabled. The change applies to every later connection in the
                // process, not only this one.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.ServicePointManager.SecurityProtocol | SecurityProtocolType.Tls12;

                if (servConn.Connect())
                {
                    // The version list is fetched from the URL apart from the login. Support for
                    // 4.0 decides IsNewLib before BrowseDataStore reads it.
                    ArrayList ary = VersionUtil.getSupportedVersions(m_Url);
                    m_bIsNewLib = VersionUtil.isApiVersionSupported(ary, "4.0");

                    BrowseDataStore(servConn);
                    servConn.Disconnect();
                }//End-if logged in
            }
            catch (Exception er)
            {
                throw er;
            }
            return m_DtStores;
        }

        /// <summary>
        /// Does not log in itself. When the URL reports API 4.0 support, the licence check goes to
        /// EsxSupport25 with the same credentials; otherwise the answer is false without contacting
        /// the licence manager.
        /// </summary>
        public bool HasExpired()
        {
            ArrayList ary = VersionUtil.getSupportedVersions(m_Url);

            if (VersionUtil.isApiVersionSupported(ary, "4.0"))
            {
                EsxSupport25 esxSupport = new EsxSupport25(m_HostName, m_UserName, m_Password, m_Url);
                return esxSupport.HasExpired();
            }//End-If supported

            return false;
        }

        /// <summary>
        /// Builds one Folder per datastore of this host, with the store as root and the results of
        /// a recursive subfolder search hung beneath it, and appends it to m_DtStores. If the root
        /// result's folderPath is '[store1]' and the store holds vm1 and vm1/logs, the paths become
        /// '[store1]', '[store1] vm1' and '[store1] vm1/logs'.
        /// </summary>
        private void BrowseDataStore(SvcConnection servConn)
        {
            IPAddress[] addr = Dns.GetHostAddresses(m_HostName);
            // Only the first address DNS returns is used. A 4-byte address is IPv4 and is searched
            // by IP; any other length, such as 16 for IPv6, is turned back into a host name by
            // reverse lookup and searched by DNS name.
            int addrLen = addr[0].GetAddressBytes().Length;

            ManagedObjectReference mor_host;
            if(addrLen == 4)
            {
                // The null datacenter searches the whole inventory, and false asks for a host
                // rather than a virtual machine.
                mor_host = servConn._Service.FindByIp(servConn._Sic.searchIndex, null, addr[0].ToString(), false);
            }
            else
            {
                string hostName = Dns.GetHostEntry(addr[0].ToString()).HostName;
                mor_host = servConn._Service.FindByDnsName(servConn._Sic.searchIndex, null, hostName, false);
            }
            try
            {
                // The host's datastore property comes back as the first element of the property
                // array and holds one reference per datastore.
                Array dataStoreMors = (Array)((object[])servConn.GetProperties(mor_host, new string[] { "datastore" }))[0];

                foreach (ManagedObjectReference mor_dtStore in dataStoreMors)
                {
                    Folder dtStore;
                    // With the 4.0 library, store roots allow subfolders to be created but never
                    // deletion or renaming. Folder() leaves all three flags false.
                    if (m_bIsNewLib)
                    {
                        dtStore = new Folder(true, false, false);
                    }
                    else
                    {
                        dtStore = new Folder();
                    }

                    // The subfolder search below is started on this browser object.
                    ManagedObjectReference mor_browser = GetMoRefProp(mor_dtStore, "browser", servConn);
                    
                    // Name and free space come from the store's summary property, read through the
                    // property collector; freeSpace is in bytes.
                    DatastoreSummary dtsSummary = (DatastoreSummary)((ObjectContent)(servConn.GetObjectProperties(servConn._Sic.propertyCollector, mor_dtStore, new string[] { "summary" })[0])).propSet[0].val;
                    dtStore.Name = dtsSummary.name;
                    dtStore.FreeSpace = dtsSummary.freeSpace;
                    string storeName = dtsSummary.name;

                    HostDatastoreBrowserSearchSpec searchSpec = new HostDatastoreBrowserSearchSpec();
                    // A FolderFileQuery limits matches to folders, and the flags ask for the type,
                    // size, modification time and owner of each.
                    FolderFileQuery folderFileQuery = new FolderFileQuery();
                    FileQueryFlags queryFlags = new FileQueryFlags();
                    queryFlags.fileType = true;
                    queryFlags.fileSize = true;
                    queryFlags.modification = true;
                    queryFlags.fileOwner = true;
                    // fileOwner is an optional bool, so its Specified companion must be true or
                    // the serializer leaves it out of the request.
                    queryFlags.fileOwnerSpecified = true;
                    searchSpec.query = new FileQuery[] { folderFileQuery };
                    searchSpec.details = queryFlags;
                    // '[name]' is datastore path notation for the root of that store, and the
                    // subfolder variant of the search recurses below it.
                    ManagedObjectReference task = servConn._Service.SearchDatastoreSubFolders_Task(mor_browser, "[" + storeName + "]", searchSpec);

                    //first get the query task
                    object[] result = servConn.WaitForValues(task,
                                                             new string[] { "info.state", "info.result" },
                                                             new string[] { "state" },
                                                             new object[][] { new object[] { TaskInfoState.success, TaskInfoState.error } });

                    // result[0] holds info.state. When the task ends in error, the store is still
                    // added with its name and free space but with an empty Path and no children.
                    if (result[0].Equals(TaskInfoState.success))
                    {
                        // The task's info is read again to get its result, one entry per folder
                        // searched. Entry 0 is taken as the store root.
                        HostDatastoreBrowserSearchResults[] browserResults = (HostDatastoreBrowserSearchResults[])((TaskInfo)servConn.GetObjectProperties(servConn._Sic.propertyCollector, task, new string[] { "info" })[0].propSet[0].val).result;
                        HostDatastoreBrowserSearchResults browserResult = browserResults[0];

                        dtStore.Path = browserResult.folderPath;
                        if (browserResult.file!=null)
                        {
                            FileInfo[] fileInfos = browserResult.file;

                            for (int i = 0; i < fileInfos.Length; i++)
                            {
                                Folder store = null;

                                if (m_bIsNewLib)
                                {
                                    store = new Folder(true, true, true);
                                }
                                else
                                {
                                    store = new Folder(false, false, false);
                                }
                                store.Name = fileInfos[i].path;
                                store.Parent = dtStore;
                                // A direct child of the root is joined with a space, in '[store]
                                // folder' notation.
                                store.Path = browserResult.folderPath + " " + store.Name;
                                dtStore.ChildItems.Add(store);
                            }//End-For fileInfos
                            int totalBrowserResults = browserResults.Length;
                            // Entries after the first describe deeper folders. An entry whose file
                            // list is null has nothing to add and is skipped.
                            for (int i = 1; i < totalBrowserResults; i++)
                            {
                                browserResult = browserResults[i];
                                fileInfos = browserResult.file;
                                if (fileInfos == null)
                                {
                                    continue;
                                }

                                string folderName = browserResult.folderPath;
                                for (int j = 0; j < fileInfos.Length; j++)
                                {
                                    Folder store = null;

                                    if (m_bIsNewLib)
                                    {
                                        store = new Folder(true, true, true);
                                    }
                                    else
                                    {
                                        store = new Folder(false, false, false);
                                    }
                                    store.Name = fileInfos[j].path;

                                    // The parent is found by comparing folderPath with Path
                                    // strings already built. folderPath must equal one of them
                                    // exactly, and the folder it names must already be in the
                                    // tree. That holds when each entry comes after the entry that
                                    // lists its folder.
                                    Folder parentStore = FindParentNode(folderName, dtStore);

                                    // Below the first level, a '/' joins the parent path and the
                                    // name.
                                    store.Path = parentStore.Path + "/" + store.Name;
                                    store.Parent = parentStore;
                                    parentStore.ChildItems.Add(store);
                                }//End-For Filinfos
                            }//End- For resuts
                        }//End-If result has files
                    }//End-If task status is success
                    // Added whether or not the search task succeeded.
                    m_DtStores.Add(dtStore);
                }//End-For mor_dtStore
            }
            catch (FaultException<RuntimeFault> er1)
            {
                throw er1;
            }
            catch (FaultException<NotFound> er3)
            {
                throw er3;
            }
            catch (FaultException<HostConfigFault> er2)
            {
                throw er2;
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        //Gets various profiles like childEntity, parent, parentVApp, Datastore
        private ManagedObjectReference GetMoRefProp(ManagedObjectReference objMor, String propName, SvcConnection servConn)
        {
            if (objMor == null)
            {
                throw new Exception("Need an Object Reference to get Contents from.");
            }
            if (propName == null)
            {
                propName = "childEntity";
            }
            // Only the first property value of the first returned object is used and cast to a
            // reference. An empty reply raises an exception naming the property and the object's
            // type.
            ObjectContent[] ocary = servConn.GetObjectProperties(null, objMor, new string[] { propName });
            ManagedObjectReference propMor = null;
            if (ocary.Length > 0 && ocary[0].propSet.Length > 0)
            {
                propMor = (ManagedObjectReference)ocary[0].propSet[0].val;
            }
            else
            {
                throw new Exception("Did not find first " + propName +
                                    " in " + objMor.type);
            }
            return propMor;
        }//End-Func getMoRefProp


        /// <summary>
        /// Depth-first search of the nodes below dtStore for one whose Path equals folderName
        /// exactly; dtStore itself is not compared. Children are checked in list order, and each
        /// subtree is searched fully before the next sibling. Returns the first match, or null when
        /// none matches.
        /// </summary>
        private Folder FindParentNode(string folderName, Folder dtStore)
        {
            Folder resultFolder = null;
            foreach (Folder currStore in dtStore.ChildItems)
            {
                if (currStore.Path == folderName)
                {
                    return currStore;
                }
                else
                {
                    if (currStore.ChildItems.Count != 0)
                    {
                        resultFolder = FindParentNode(folderName, currStore);
                        if (resultFolder != null)
                        {
                            return resultFolder;
                        }
                    }
                }//End-Else
            }//End-Foreach 
            return resultFolder;
        }


        /// <summary>
        /// This method checks the importlocation string is valid or not, If its format is /vmfs/volumes/<datastore_name>/<path_to_file> convert it Correctly
        /// then validate accordingly
        /// </summary>
        /// <param name="importLocation"></param>
        /// <returns>Valid Impoort location in <datastore_name> <path_to_file> format</returns>
        private string fixImportLocation(string importLocation)
        {
            string newImportLocation = importLocation;
            
            if (newImportLocation.Contains("/vmfs/volumes/"))
            {
                // Replace acts on every occurrence of the prefix, not only a leading one.
                newImportLocation = newImportLocation.Replace("/vmfs/volumes/", "[");

                // Splitting on the first '/' only keeps the rest of the path whole.
                // '/vmfs/volumes/store1/dir/a.ovf' becomes '[store1/dir/a.ovf', splits into
                // '[store1' and 'dir/a.ovf', and ends as '[store1] dir/a.ovf'.
                string[] lastSplit = newImportLocation.Split(new char[] { '/' }, 2);

                newImportLocation = lastSplit[0] + "] " + lastSplit[1];
            }
            else
            {
                newImportLocation = importLocation;
            }
            return newImportLocation;
        }
        /// <summary>
        /// Returns false without an exception when login fails or the host has no datastores.
        /// Otherwise the converted location goes to SearchDatastore_Task, and true means that call
        /// returned without a fault. The task it starts is not awaited, so a later error in the
        /// search does not change the result.
        /// </summary>
        public bool Validate(string importLocation)
        {
            bool bResult = false; ;
            bool bLoggedIn = false; ;

            SvcConnection servConn = new SvcConnection(m_HostName, m_UserName, m_Password, m_Url);
            servConn.CreateServiceRef("ServiceInstance");

            bLoggedIn = servConn.Connect();

            if (bLoggedIn)
            {
                string newImportLocation = fixImportLocation(importLocation);

                IPAddress[] addr = Dns.GetHostAddresses(m_HostName);
                int addrLen = addr[0].GetAddressBytes().Length;

                ManagedObjectReference mor_host;
                if (addrLen == 4)
                {
                    mor_host = servConn._Service.FindByIp(servConn._Sic.searchIndex, null, addr[0].ToString(), false);
                }
                else
                {
                    string hostName = Dns.GetHostEntry(addr[0].ToString()).HostName;
                    mor_host = servConn._Service.FindByDnsName(servConn._Sic.searchIndex, null, hostName, false);
                }

                try
                {
                    Array dataStoreMors = (Array)((object[])servConn.GetProperties(mor_host, new string[] { "datastore" }))[0];

                    ManagedObjectReference mor_dtStore;
                    ManagedObjectReference mor_browser;

                    // The first datastore decides the outcome. A normal return sets true and
                    // leaves the loop, and any fault leaves it by an exception, so no later store
                    // is tried.
                    for (int i = 0; i < dataStoreMors.Length; i++)
                    {
                        mor_dtStore = ((ManagedObjectReference)dataStoreMors.GetValue(i));
                        mor_browser = GetMoRefProp(mor_dtStore, "browser", servConn);

                        HostDatastoreBrowserSearchSpec searchSpec = new HostDatastoreBrowserSearchSpec();
                        try
                        {
                            servConn._Service.SearchDatastore_Task(mor_browser, newImportLocation, searchSpec);
                            bResult = true;
                            break;
                        }
                        catch (FaultException<InvalidDatastore> er1)
                        {
                            // An invalid-datastore fault is rethrown as a plain Exception that
                            // carries only its message.
                            throw new Exception(er1.Message);
                        }
                    }//End-For mor_dtStore
                }
                catch (Exception er)
                {
                    throw er;
                }
                finally
                {
                    // Once the try block is entered, this runs whether the loop finished or threw,
                    // so the session opened above is closed in both cases.
                    if (bLoggedIn)
                    {
                        servConn.Disconnect();
                        bLoggedIn = false;
                    }
                }//End-Finally 
            }

            return bResult;
        }

        /// <summary>
        /// Returns the product's full name from the service content's about data, or an empty
        /// string when login fails. Disconnect follows only a successful login.
        /// </summary>
        public string getVersion()
        {
            string version = "";

            SvcConnection servConn = new SvcConnection(m_HostName, m_UserName, m_Password, m_Url);
            bool bLoggedIn = false;

            try
            {
                servConn.CreateServiceRef("ServiceInstance");
                bLoggedIn = servConn.Connect();
                if (bLoggedIn)
                {
                    version = servConn._Sic.about.fullName;
                }//End-If
            }
            catch (Exception er)
            {
                throw er;
            }
            finally
            {
                if (bLoggedIn)
                {
                    servConn.Disconnect();
                }
            }

            return version;
        }//End-Func
    }//End-Class
}//End-Namespace
