using System;

namespace VxUpdate
{
    /// <summary>
    /// Object that stores the product vxupdate specific registry values
    /// </summary>
    public class ProductSpecificInfo
    {        
        /// <summary>
        /// Plain data holder with no validation. String properties start null and int properties
        /// start at 0, which per the comments below means normal logging, TCP and the live stream.
        /// </summary>
        public ProductSpecificInfo()
        { }
        /// <summary>
        /// product working directory
        /// </summary>
        public string sVxUpdateBasePath { get; set; }
        /// <summary>
        /// product registry for vxupdate
        /// </summary>
        public string sVxUpdateBaseRegistry { get; set; }
        /// <summary>
        /// language id of the product
        /// </summary>
        public string sLanguageID { get; set; }
        /// <summary>
        /// path of available updates file
        /// </summary>
        public string sAvailableUpdateFile { get; set; }
        /// <summary>
        /// url of the update feeds file *.upd
        /// </summary>
        public string sFeedFileURL { get; set; }
        /// <summary>
        /// download folder for the product feeds
        /// </summary>
        public string sDownloadsPath { get; set; }
        /// <summary>
        /// The loglevel (0 - normal, 1 - verbose) for the product
        /// </summary>
        public int nLogLevel { get; set; }
        /// <summary>
        /// The path of optimization (0 - TCP, 1 - HTTP, 2 - HTTP use cache first) for the product
        /// </summary>
        public int nPatchOptimization { get; set; }
        /// <summary>
        /// Flag indicating product stream 0=live, 1=beta
        /// </summary>
        public int nBeta { get; set; }
    }
}
