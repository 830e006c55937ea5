using System;
using System.Collections.Generic;
using ELNETEC.SharePoint.Interop;
using MIBELIX.MessageObjectProcessor;


namespace ELNETEC.SharePoint
{
    #region SharePointFile

    /// <summary>
    /// Represents a file on a SharePoint site.
    /// </summary>
    public class SharePointFile : ManagedSharePointObject
    {
        #region Constructor
        /// <summary>
        /// Instantiate SharePointFile type.
        /// </summary>
        /// <param name="sharePointObject"></param>
        public SharePointFile(SharePointObject sharePointObject)
            : base(sharePointObject)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies file on the SharePoint site to a specified path.
        /// </summary>
        /// <param name="destination">The target path where to save the file.</param>
        public void CopyTo(string destination)
        {
            // Check the SharePointObject for null
            // Check if the file supports retrieval (IsRetrievable)
            if (this.SharePointObject != null && this.IsRetrievable == true)
            {
                // The object stays open only for the copy; the finally block below closes it even
                // when creating the destination file or a read throws.
                this.Open();
                try
                {
                    // FileMode.Create truncates an existing file at the destination, so a failed
                    // copy can leave a partial or empty file where an older one stood.
                    using (System.IO.FileStream fs = new System.IO.FileStream(destination, System.IO.FileMode.Create))
                    {

                        // The buffer is 16 KB, and the first read asks for at most that many
                        // bytes.
                        uint bufferSize = (uint)(16 * 1024);
                        byte[] buffer = new byte[bufferSize];

                        // The reader fills the array through a reference to its first element, so
                        // the array must hold at least the requested size or the native side
                        // writes past it.
                        bufferSize = this.Read(bufferSize, ref buffer[0]);

                        // A return of zero ends the loop, so an empty file produces a zero-length
                        // destination file.
                        while (bufferSize > 0)
                        {
                            fs.Write(buffer, 0, (int)bufferSize);
                            // Each later read asks for only as many bytes as the previous read
                            // returned. After a short read of 1000 bytes, the next request is 1000
                            // rather than 16384, so requests can only shrink or stay the same.
                            bufferSize = this.Read(bufferSize, ref buffer[0]);
                        }
                        fs.Close();
                    }
                }
                finally
                {
                    this.Close();
                }
            }
        }
        #endregion
    }

    #endregion

    #region SharePointFolder

    /// <summary>
    /// Represents a folder on a SharePoint Site.
    /// </summary>
    public class SharePointFolder : ManagedSharePointObject
    {
        #region Constructor
        /// <summary>
        /// Instantiate SharePointFolder type.
        /// </summary>
        /// <param name="sharePointObject"></param>
        public SharePointFolder(SharePointObject sharePointObject)
            : base(sharePointObject)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies folder structure on the SharePoint Site to a specified path.
        /// </summary>
        /// <param name="destination"></param>
        public void CopyTo(string destination)
        {
        }
        #endregion
    }

    #endregion

    #region SharePoint Manager

    /// <summary>
    /// Enumeration that provides SharePoint version specification.
    /// </summary>
    public enum SharePointVersion : uint
    {
        /// <summary>
        /// The value is cast to int and passed as the last argument to the reader's Open, so these
        /// numbers must match what the native reader expects.
        /// </summary>
        SP2003 = 0,
        SP2007 = 1,
        SP2010 = 2,
        Unknown = SP2003,
        SharePoint2016FE = SP2003,
        SharePoint2007 = SP2007,
        SharePointServer2007 = SP2007,
        SharePoint2010 = SP2010,
        SharePointServer2010 = SP2010
    }

    /// <summary>
    /// The status of the SharePoint Database.
    /// </summary>
    public enum SPDataBaseAccessStatus : uint
    {
        Opened = 0,
        Closed = 1
    }

    /// <summary>
    /// Represents a manager to manage the content on the SharePoint Site.
    /// </summary>
    public class SharePointManager : ISharePointManager
    {
        #region Private Data Members

        private string mSharePointDatabaseName = null;
        private string mSharePointDatabaseMDFFilePath = null;
        private string mSharePointMetadataFolder = null;
        private string mSharePointMetadataFile = null;
        private SharePointVersion mSharePointVersion;
        /// <summary>
        /// A new manager starts Closed, so the first listing call tries to open the database.
        /// </summary>
        private SPDataBaseAccessStatus mSPDBAccessStatus = SPDataBaseAccessStatus.Closed;

        private SharePointDatabaseReader mSharePointDatabaseReader = null;

        #endregion

        #region Public Data Members

        public string SharePointDatabaseName
        {
            get { return this.mSharePointDatabaseName; }
            set { this.mSharePointDatabaseName = value; }
        }

        public string SharePointDatabaseFilePath
        {
            get { return this.mSharePointDatabaseMDFFilePath; }
            set { this.mSharePointDatabaseMDFFilePath = value; }
        }

        public string SharePointMetadataFolder
        {
            get { return this.mSharePointMetadataFolder; }
            set { this.mSharePointMetadataFolder = value; }
        }

        public string SharePointMetadataFile
        {
            get { return this.mSharePointMetadataFile; }
            set { this.mSharePointMetadataFile = value; }
        }

        public SharePointVersion SPVersion
        {
            get { return this.mSharePointVersion; }
            set { this.mSharePointVersion = value; }
        }

        /// <summary>
        /// The setter is public, so a caller setting Opened skips the open attempt even when no
        /// reader exists; the listing methods then yield nothing because they also check for a
        /// reader.
        /// </summary>
        public SPDataBaseAccessStatus SPDBAccessStatus
        {
            get { return this.mSPDBAccessStatus; }
            set { this.mSPDBAccessStatus = value; }
        }

        #endregion

        #region Constructors

        public SharePointManager()
        {
        }

        public SharePointManager(string sharePointDatabaseName, string sharePointDatabaseFilePath, string sharePointMetadataFolder, string sharePointMetadataFile, SharePointVersion sharePointVersion)
        {
            this.mSharePointDatabaseName = sharePointDatabaseName;
            this.mSharePointDatabaseMDFFilePath = sharePointDatabaseFilePath;
            this.mSharePointMetadataFolder = sharePointMetadataFolder;
            this.mSharePointMetadataFile = sharePointMetadataFile;
            this.mSharePointVersion = sharePointVersion;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Private method to Open SharePoint Database.
        /// </summary>
        private void OpenSharePointDatabase()
        {
            // Check SharePoint database status
            if (this.SPDBAccessStatus == SPDataBaseAccessStatus.Closed)
            {
                // All four paths must be non-empty before the reader is created; the version is
                // not checked.
                if (string.IsNullOrEmpty(this.mSharePointDatabaseName) || string.IsNullOrEmpty(this.mSharePointDatabaseMDFFilePath)
                    || string.IsNullOrEmpty(this.mSharePointMetadataFolder) || string.IsNullOrEmpty(this.mSharePointMetadataFile))
                {
                    throw new ArgumentException("Available database information is insufficient to open the data store.");
                }

                // Needed to initialize once in order to ensure proper release of underlying resources
                this.mSharePointDatabaseReader = null;

                // Instantiate an COM interop object and set required parameters
                try
                {
                    // Any failure while creating or opening the reader is caught below. It is
                    // logged, leaves the status Closed and is then rethrown, so the listing methods
                    // report the failure instead of returning an empty sequence.
                    this.mSharePointDatabaseReader = new SharePointDatabaseReaderClass();
                    if (this.mSharePointDatabaseReader != null)
                    {
                        this.mSharePointDatabaseReader.Open(this.mSharePointDatabaseName, this.mSharePointDatabaseMDFFilePath,
                            this.mSharePointMetadataFolder, this.mSharePointMetadataFile, (int)this.mSharePointVersion);
                        // Once Opened, later calls reuse this reader and never reopen it, even if
                        // the paths change afterwards.
                        this.SPDBAccessStatus = SPDataBaseAccessStatus.Opened;
                    }
                }
                catch (Exception ex)
                {
                    DebugController.OutputDebugInfo(ex.Message);
                    this.SPDBAccessStatus = SPDataBaseAccessStatus.Closed;
                    throw;
                }
            }
        }
        #endregion

        #region PublicMethods

        /// <summary>
        /// Provides access to a sequence of SharePoint folders at the specified site.
        /// </summary>
        /// <param name="path">Relative address path at the SharePoint site.</param>
        /// <returns></returns>
        public virtual IEnumerable<SharePointFolder> GetFolders(object path)
        {
            // The null check is in an iterator, so it runs on the first MoveNext, not when
            // GetFolders is called.
            if (path == null) { throw (new ArgumentNullException("path")); }
            this.OpenSharePointDatabase();

            // Results are collected into a stack and yielded in reverse order of discovery, after
            // the native search is closed. This means no search handle stays open while the caller
            // consumes the sequence.
            Stack<SharePointObject> folders = null;
            if (this.mSharePointDatabaseReader != null && this.SPDBAccessStatus == SPDataBaseAccessStatus.Opened)
            {
                folders = new Stack<SharePointObject>();
                try
                {
                    try
                    {
                        // The flag 1u is passed unchanged to the reader; the same value is used by
                        // all three listing methods.
                        SharePointObject sharepointObject = this.mSharePointDatabaseReader.FindFirstSpsObject(ref path, 1u);
                        if (sharepointObject != null && sharepointObject.IsFolder() > 0)
                        {
                            folders.Push(sharepointObject);
                        }
                        sharepointObject = null;

                        while ((sharepointObject = this.mSharePointDatabaseReader.FindNextSpsObject()) != null)
                        {
                            if (sharepointObject.IsFolder() > 0)
                            {
                                folders.Push(sharepointObject);
                            }
                            sharepointObject = null;
                        }
                    }
                    finally
                    {
                        // The search is closed here, even when an object's IsFolder throws, before
                        // any item is handed to the caller.
                        this.mSharePointDatabaseReader.FindSpsObjectClose();
                    }

                    foreach (SharePointObject item in folders)
                    {
                        yield return new SharePointFolder(item);
                    }
                }
                finally
                {
                    // This runs when enumeration finishes or the enumerator is disposed early.
                    folders.Clear();
                }
            }
        }

        /// <summary>
        /// Provides access to a sequence of SharePoint files at the specified site.
        /// </summary>
        /// <param name="path">Relative address path at the SharePoint site.</param>
        /// <returns></returns>
        public virtual IEnumerable<SharePointFile> GetFiles(object path)
        {
            // As an iterator, the argument check and the database open run only when enumeration
            // starts.
            if (path == null) { throw (new ArgumentNullException("path")); }
            this.OpenSharePointDatabase();

            if (this.mSharePointDatabaseReader != null && this.SPDBAccessStatus == SPDataBaseAccessStatus.Opened)
            {
                // Unlike GetFolders, this method yields while the native search is still open. A
                // caller that starts another search on the same manager before finishing this one
                // shares the same reader.
                SharePointObject sharepointObject = this.mSharePointDatabaseReader.FindFirstSpsObject(ref path, 1u);
                if (sharepointObject != null && sharepointObject.IsFolder() == 0)
                {
                    yield return new SharePointFile(sharepointObject);
                }
                sharepointObject = null;

                // The first lookup sits outside this try, so if the caller stops after the first
                // file, the search is not closed by this finally.
                try
                {
                    while ((sharepointObject = this.mSharePointDatabaseReader.FindNextSpsObject()) != null)
                    {
                        if (sharepointObject.IsFolder() == 0)
                        {
                            yield return new SharePointFile(sharepointObject);
                        }
                        sharepointObject = null;
                    }
                }
                finally
                {
                    // This runs on normal completion, when a call throws, or when the enumerator
                    // is disposed during the loop.
                    this.mSharePointDatabaseReader.FindSpsObjectClose();
                }
            }
        }

        ///<summary>
        ///Provides access to a sequence of SharePoint objects, both files and folders at the specified site.
        ///</summary>
        ///<param name="path">Relative address path at the SharePoint site.</param>
        ///<returns></returns>
        public virtual IEnumerable<ManagedSharePointObject> GetSharePointObjects(object path)
        {
            if (path == null) { throw (new ArgumentNullException("path")); }
            this.OpenSharePointDatabase();

            // Files and folders are both gathered and yielded in reverse order of discovery, after
            // the native search is closed.
            Stack<SharePointObject> sharepointobjects = null;
            if (this.mSharePointDatabaseReader != null && this.SPDBAccessStatus == SPDataBaseAccessStatus.Opened)
            {
                sharepointobjects = new Stack<SharePointObject>();
                try
                {
                    try
                    {
                        SharePointObject sharepointObject = this.mSharePointDatabaseReader.FindFirstSpsObject(ref path, 1u);
                        if (sharepointObject != null)
                        {
                            sharepointobjects.Push(sharepointObject);
                        }
                        sharepointObject = null;

                        while ((sharepointObject = this.mSharePointDatabaseReader.FindNextSpsObject()) != null)
                        {
                            sharepointobjects.Push(sharepointObject);
                            sharepointObject = null;
                        }
                    }
                    finally
                    {
                        this.mSharePointDatabaseReader.FindSpsObjectClose();
                    }

                    foreach (SharePointObject item in sharepointobjects)
                    {
                        yield return new ManagedSharePointObject(item);
                    }
                }
                finally
                {
                    sharepointobjects.Clear();
                }
            }
        }
        #endregion
    }

    #endregion

    #region Managed SharePoint Object

    /// <summary>
    /// A type that represents and manages a SharePoint object, that is either a folder or a file.
    /// </summary>
    public class ManagedSharePointObject
    {
        #region Private Data Members

        private SharePointObject mSharePointObject = null;

        #endregion

        #region Public Properties

        public SharePointObject SharePointObject
        {
            get { return this.mSharePointObject; }
        }

        /// <summary>
        /// Gets the name of the object on the SharePoint site.
        /// </summary>
        public string Name
        {
            get
            {
                // Name returns a variant. When it holds a string array, the last element is taken
                // as the item's name; any other shape gives an empty string.
                string[] list = this.mSharePointObject.Name() as string[];
                if (list != null && list.Length > 0)
                {
                    // For example, a path array of three parts yields the third part.
                    return list[list.Length - 1];
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the path of the file on the SharePoint site.
        /// </summary>
        public object FolderPathHierarchy
        {
            // This returns the raw variant from the reader, the same value Name uses.
            get { return this.mSharePointObject.Name() ; }
        }

        /// <summary>
        /// Gets the last modification date of the file.
        /// </summary>
        public DateTime ModificationDate
        {
            get { return this.mSharePointObject.ModificationTime(); }
        }

        /// <summary>
        /// Gets file size.
        /// </summary>
        public long Size
        {
            get { return this.mSharePointObject.Size(); }
        }

        /// <summary>
        /// Specify if a SharePoint object is a file or a folder type.
        /// </summary>
        public bool IsFolder
        {
            get 
            { 
                // Any non-zero value from the reader counts as a folder.
                if (this.mSharePointObject.IsFolder() > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Identifies the type of SharePoint object (Standard Document, Standard Folder, etc.)
        /// </summary>
        public uint SharePointObjectType
        {
            get {return this.mSharePointObject.Type();}
        }

        /// <summary>
        /// Specifies the template server (SharePoint 2003: WSS 2.0, SPS 2003; 
        /// SharePoint 2007: WSS 3.0, SPS 2007; SharePoint 2010: MOSS 2010).
        /// </summary>
        public uint ServerTemplate
        {
            get { return this.mSharePointObject.ServerTemplate(); }
        }

        /// <summary>
        /// Checks if SharePoint object can be retrieved.
        /// </summary>
        public bool IsRetrievable
        {
            get
            {
                // Only a positive value counts as retrievable; zero and negative values both mean
                // false.
                if (this.mSharePointObject.IsRetrievable() > 0)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region Constructors

        public ManagedSharePointObject(SharePointObject sharePointObject)
        {
            this.mSharePointObject = sharePointObject;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Opens the SharePoint object.
        /// </summary>
        public void Open()
        {
            this.mSharePointObject.Open();
        }

        /// <summary>
        /// Closes the SharePoint object.
        /// </summary>
        public void Close()
        {
            this.mSharePointObject.Close();
        }

        /// <summary>
        /// Reads the content of the SharePoint object.
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public virtual uint Read(uint size, ref byte buffer)
        {
            // The buffer is passed by reference to its first byte, and the native call may write
            // up to size bytes from there, so the caller's array must be at least that long.
            return this.mSharePointObject.Read(size, ref buffer);
        }
        #endregion
    }

    #endregion
}
