/*
 * Represents one node of a datastore tree: a store root or a folder, with its name,
 * datastore-style path, parent, children and free space. The three permission flags are fixed at
 * construction and gate Create, Delete and Rename. When a flag is false, the matching method does
 * nothing and raises no error. Each of those methods opens its own connection from the host, user,
 * password and URL of the EsxSupport passed in, makes one file-manager call, and disconnects in
 * finally when a service reference exists. None of them changes this node's Name, Path, Parent or
 * children, so the local tree no longer matches the host after a call.
 */
using System;
using System.Collections.Generic;

using VProEsxConnection;
using System.ServiceModel;
using Vim25Api;



namespace EsxSupport
{
    public class Folder
    {
        private bool               m_bCanCreate;
        private bool               m_bCanDelete;
        private bool               m_bCanRename;
        /// <summary>
        /// In EsxSupport only store roots get a value, from the datastore summary; folders keep 0.
        /// </summary>
        private long               m_lFreeSpace;
        protected string           m_Name;
        /// <summary>
        /// Store roots hold the search's folderPath, and folders hold '[store] name' or the parent
        /// path + '/' + name. Delete and Rename send this string as the datastore path.
        /// </summary>
        protected string           m_Path;
        /// <summary>
        /// Null for a store root. Rename relies on this to choose the separator for the new path.
        /// </summary>
        protected Folder           m_Parent;
        protected List<Folder>     m_ChildItems;

        public Folder()
        {
            m_bCanCreate = false;
            m_bCanDelete = false;
            m_bCanRename = false;
            m_lFreeSpace = 0;
            m_Parent     = null;
            m_Name       = string.Empty;
            m_Path       = string.Empty;
            m_ChildItems = new List<Folder>();
        }

        /// <summary>
        /// The flags are create, delete and rename, in that order. In EsxSupport, with the 4.0
        /// library, store roots get (true, false, false) and folders get all true; with older
        /// libraries both get all false.
        /// </summary>
        public Folder(bool cC, bool cD, bool cR)
        {
            m_bCanCreate = cC;
            m_bCanDelete = cD;
            m_bCanRename = cR;
            m_lFreeSpace = 0;
            m_Parent     = null;
            m_Name       = string.Empty;
            m_Path       = string.Empty;
            m_ChildItems = new List<Folder>();
        }

        public bool CanCreate
        {
            get
            {
                return m_bCanCreate;
            }
        }

        public bool CanDelete
        {
            get
            {
                return m_bCanDelete;
            }
        }

        public bool CanRename
        {
            get
            {
                return m_bCanRename;
            }
        }

        public long FreeSpace
        {
            get
            {
                return m_lFreeSpace;
            }
            set
            {
                m_lFreeSpace = value;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }
        public string Path
        {
            get
            {
                return m_Path;
            }
            set
            {
                m_Path = value;
            }
        }
        public Folder Parent
        {
            get
            {
                return m_Parent;
            }
            set
            {
                m_Parent = value;
            }
        }

        public List<Folder> ChildItems
        {
            get
            {
                return m_ChildItems;
            }
            set
            {
                m_ChildItems = value;
            }
        }

        /// <summary>
        /// Makes Path + "/" + newName (a space instead of "/" for a volume root) with a fresh
        /// connection; with Path "[store1] a" and newName
        /// "b" that gives "[store1] a/b". The final false argument means parent folders are not
        /// created.
        /// </summary>
        public void Create(string newName, EsxSupport esxSupport)
        {
            SvcConnection servConn = new SvcConnection(esxSupport.HostName, esxSupport.UserName, esxSupport.Password, esxSupport.Url);

            // When the flag is false, the connection built above is never opened, and the call
            // returns quietly.
            if (m_bCanCreate)
            {
                try
                {
                    servConn.CreateServiceRef("ServiceInstance");
                    servConn.Connect();

                    ManagedObjectReference fileManager = servConn._Sic.fileManager;
                    servConn._Service.MakeDirectory(fileManager, Path + (Path.IndexOf(']') == Path.Length - 1 ? " " : "/") + newName, null, false);
                }
                catch(Exception e)
                {
                    throw e;
                }
                finally
                {
                    // Disconnect is called only when a service reference exists, on success and on
                    // failure alike.
                    if (servConn._Service != null)
                    {
                        servConn.Disconnect();
                    }//End-If 
                }//End-Finally 
            }//End-If m_bCanCreate
        }

        public void Delete(EsxSupport esxSupport)
        {
            SvcConnection servConn = new SvcConnection(esxSupport.HostName, esxSupport.UserName, esxSupport.Password, esxSupport.Url);

            if (m_bCanDelete)
            {
                try
                {
                    servConn.CreateServiceRef("ServiceInstance");
                    servConn.Connect();

                    ManagedObjectReference fileManager = servConn._Sic.fileManager;
                    ManagedObjectReference task;

                    // Removes whatever sits at this node's Path. The null datacenter leaves the
                    // datacenter unspecified.
                    task = servConn._Service.DeleteDatastoreFile_Task(
                                                                  fileManager,
                                                                  Path,
                                                                  null);
                    // The wait returns on either terminal state. A task that does not end in
                    // success raises an exception here.
                    object[] result = servConn.WaitForValues(
                                   task,
                                   new string[] { "info.state", "info.result" },
                                   new string[] { "state" },
                                   new object[][] { new object[] 
                                   { TaskInfoState.success, 
                                     TaskInfoState.error } });
                    if (!TaskInfoState.success.Equals(result[0]))
                    {
                        throw new Exception("Error: Could not delete the folder.");
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (servConn._Service != null)
                    {
                        servConn.Disconnect();
                    }//End-If 
                }//End-Finally 
            }//End-If m_bCanDelete
        }

        public void Rename(string newName, EsxSupport esxSupport)
        {
            SvcConnection servConn = new SvcConnection(esxSupport.HostName, esxSupport.UserName, esxSupport.Password, esxSupport.Url);
            string newPath;

            if (m_bCanRename)
            {
                try
                {
                    servConn.CreateServiceRef("ServiceInstance");
                    servConn.Connect();

                    // The datacenter is looked up at the inventory path ha-datacenter. If nothing
                    // is found there, the exception below is raised and no move is attempted.
                    ManagedObjectReference dcMor = servConn._Service.FindByInventoryPath(servConn._Sic.searchIndex, "ha-datacenter");
                    if (dcMor != null)
                    {
                        // The new path keeps the current parent, so only the last name changes.
                        // Under a store root, whose Parent is null, a space is used: parent
                        // '[store1]' and name 'b' give '[store1] b'. Deeper, parent '[store1] a'
                        // gives '[store1] a/b'. Parent must be set, which holds for every folder
                        // BrowseDataStore builds, and store roots are never renameable there.
                        newPath = Parent.Path;
                        if (Parent.Parent != null)
                        {
                            newPath = newPath + "/" + newName;
                        }
                        else
                        {
                            newPath = newPath + " " + newName;
                        }

                        ManagedObjectReference fileManager = servConn._Sic.fileManager;
                        // dcMor is the source datacenter and null leaves the destination
                        // datacenter unspecified. false for force keeps an existing item at the
                        // new path from being overwritten.
                        ManagedObjectReference task = servConn._Service.MoveDatastoreFile_Task(fileManager,
                                                                                                this.Path,
                                                                                                dcMor,
                                                                                                newPath,
                                                                                                null,
                                                                                                false);
                        // As in Delete, an error state ends the wait and raises an exception.
                        object[] result = servConn.WaitForValues(
                               task,
                               new string[] { "info.state", "info.result" },
                               new string[] { "state" },
                               new object[][] { new object[] 
                               { TaskInfoState.success, 
                                 TaskInfoState.error } });
                        if (!TaskInfoState.success.Equals(result[0]))
                        {
                            throw new Exception("Error: Could not rename the folder.");
                        }
                    }//End-If Datacenter object reference
                    else
                    {
                        throw new Exception("Error: Could not locate the datacenter.");
                    }
                
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (servConn._Service != null)
                    {
                        servConn.Disconnect();
                    }//End-If 
                }//End-Finally 
            }//End-If m_bCanRename
        }
    }//End- Class
}//End-Namespace
