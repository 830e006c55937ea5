using System;
using System.Text;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// Contains information about the Product
    /// </summary>
    public class AboutProduct
    {
        /// <summary>
        /// Gets or sets the Product Name
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// Gets or sets the version
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// Gets or sets the Company
        /// </summary>
        public string Company { get; set; }
        /// <summary>
        /// Gets or sets the install path
        /// </summary>
        public string InstallPath { get; set; }
        /// <summary>
        /// Gets or sets the Copyright header
        /// </summary>
        public string CopyrightHeader { get; set; }
        /// <summary>
        /// Gets or sets the Copyright description
        /// </summary>
        public string CopyrightDescription { get; set; }
        /// <summary>
        /// Gets or sets the WebLink Patent
        /// </summary>
        public string WebLinkPatent { get; set; }
        /// <summary>
        /// Gets or sets the WebLink UrlPatent
        /// </summary>
        public string WebLinkPatentUrl { get; set; }
        /// <summary>
        /// Gets or sets the LicenceEULA
        /// </summary>
        public string LicenceEULA { get; set; }
        /// <summary>
        /// Gets or sets the LicenceEULAUrl
        /// </summary>
        public string LicenceEULAUrl { get; set; }

        /// <summary>
        /// Creates Instance for <see cref="AboutProduct"/>
        /// </summary>
        public AboutProduct()
        {
            // Every field starts as the same localized "unknown" text, so a page bound to an
            // instance never shows null even when a value was never read. A caller only overwrites
            // the fields it actually fills in.
            string Unknown = Resources.StringTable.GetString("INFO_UNKNOWN");
            this.ProductName = Unknown;
            this.Version = Unknown;
            this.Company = Unknown;
            this.InstallPath = Unknown;
            this.CopyrightHeader = Unknown;
            this.CopyrightDescription = Unknown;
            this.WebLinkPatent = Unknown;
            this.WebLinkPatentUrl = Unknown;
            this.LicenceEULA = Unknown;
            this.LicenceEULAUrl = Unknown;
        }
    }
}
