using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ZalviVio.Client.ClassLibrary {
    public class AboutProductViewModel : AlertInfoViewModel{

        #region Private Members
        private AboutProduct about;
        #endregion

        #region Constructor
        public AboutProductViewModel() {
            about = new AboutProduct();
            // Any exception ends filling silently, for example a null entry assembly or a missing
            // attribute, since indexing [0] on an empty array throws. Fields assigned before the
            // failure keep their values, and the rest stay at AboutProduct's defaults.
            try {
                Assembly assy = System.Reflection.Assembly.GetEntryAssembly();
                AssemblyTitleAttribute titleAttrib = (AssemblyTitleAttribute)assy.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0];
                AssemblyCompanyAttribute companyAttrib = (AssemblyCompanyAttribute)assy.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)[0];
                AssemblyCopyrightAttribute copyrightAttrib = (AssemblyCopyrightAttribute)assy.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0];
                about.CopyrightHeader = copyrightAttrib.Copyright;
                about.ProductName = titleAttrib.Title;
                // Version is read from Utility, not from an assembly attribute, so the empty-value
                // fallback in the Version property covers cases where Utility returns nothing.
                about.Version = Utility.GetProductVersion();
                about.Company = companyAttrib.Company;
                about.InstallPath = Utility.GetProductInstallPath();
                about.CopyrightDescription = Resources.StringTable.GetString("INFO_ABOUT_COPYRIGHT_WARNING");
                about.LicenceEULA = Resources.StringTable.GetString("LABEL_THRID_PARTY_LICENSE_MSG");
                about.LicenceEULAUrl = Resources.StringTable.GetString("LABEL_THRID_PARTY_LICENSE_MSG_URL");
                about.WebLinkPatent = Resources.StringTable.GetString("LABEL_WEB_LINK_PATENTS_MSG");
                about.WebLinkPatentUrl = Resources.StringTable.GetString("LABEL_WEB_LINK_PATENTS_MSG_URL");
            }
            catch {

            }
        }


        #endregion

        /// <summary>
        /// Drops the first 8 characters of the assembly title. For example, "Abcdefg Viewer" gives
        /// "Viewer". Remove throws when the title is null or shorter than 8 characters.
        /// </summary>
        public string ProductNameWithoutCompanyName { get { return about.ProductName.Remove(0, 8); } }
        public string ProductName { get { return about.ProductName; } }
        /// <summary>
        /// Covers both null and empty, including the case where the constructor stopped before
        /// setting Version.
        /// </summary>
        public string Version { get { return string.IsNullOrEmpty( about.Version) ? Resources.StringTable.GetString("INFO_NOT_AVAILABLE") : about.Version; } }
        public string Company { get { return about.Company; } }
        public string InstallPath { get { return string.IsNullOrEmpty(about.InstallPath) ? Resources.StringTable.GetString("INFO_NOT_AVAILABLE") : about.InstallPath; } }
        public string CopyrightHeader { get { return about.CopyrightHeader; } }
        public string CopyrightDescription { get { return about.CopyrightDescription; } }
        public string LicenceEULA { get { return about.LicenceEULA; } }
        public string LicenceEULAUrl { get { return about.LicenceEULAUrl; } }
        public string WebLinkPatent { get { return about.WebLinkPatent; } }
        public string WebLinkPatentUrl { get { return about.WebLinkPatentUrl; } }
    }
}
