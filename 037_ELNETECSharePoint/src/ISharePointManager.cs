using System.Collections.Generic;

namespace ELNETEC.SharePoint
{
    /// <summary>
    /// Represents a manager to manage the content on the SharePoint Site.
    /// </summary>
    public interface ISharePointManager
    {
        /// <summary>
        /// Provides access to a sequence of SharePoint folders at the specified site.
        /// </summary>
        /// <param name="path">Relative address path at the SharePoint site.</param>
        /// <returns></returns>
        IEnumerable<SharePointFolder> GetFolders(object path);

        /// <summary>
        /// Provides access to a sequence of SharePoint files at the specified site.
        /// </summary>
        /// <param name="path">Relative address path at the SharePoint site.</param>
        /// <returns></returns>
        IEnumerable<SharePointFile> GetFiles(object path);

        ///<summary>
        ///Provides access to a sequence of SharePoint objects, both files and folders at the specified site.
        ///</summary>
        ///<param name="path">Relative address path at the SharePoint site.</param>
        ///<returns></returns>
        IEnumerable<ManagedSharePointObject> GetSharePointObjects(object path);
    }
}
