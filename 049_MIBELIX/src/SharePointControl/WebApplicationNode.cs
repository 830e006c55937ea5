using MIBELIX.MIBELIXObjects;
using MIBELIX.UIControl;
using MIBELIX.UIControl.Properties;
using MIBELIX.MessageObjectProcessor;
using MIBELIX.SharePointControl;
using ELNETEC.SharePoint;
using System.Windows.Forms;

namespace MIBELIX.SharePointControl
{
	/// <summary>
	/// Class for web application node.
	/// </summary>
	public class WebApplicationNode : DirectoryNode
	{
		private SharePointVersion mSharePointVersion;
		private SPSWebApplication webApp;

		/// <summary>
		/// Construct AplicationNode
		/// </summary>
		/// <param name="parent">SharePoint server node</param>
		/// <param name="webApp">Web application</param>
		/// <param name="sharePointVersion">SharePoint version</param>
		public WebApplicationNode(SharePointServerNode parent, SPSWebApplication webApp, SharePointVersion sharePointVersion)
            : base(parent, string.Empty)
		{
			this.webApp = webApp;
			Text = webApp.Name;
			// The version comes from the server's SPS info and is passed on to each
			// SharePointManager built for this application.
			this.mSharePointVersion = sharePointVersion;
            // Web application paths hang under the server's display path, and the filter engine
            // looks up check state by this path.
            DisplayPath = ActualPath = parent.DisplayPath + "\\" + Text;
		}

		/// <summary>
		/// Gets the web application
		/// </summary>
		public SPSWebApplication WebApplication
		{
			get
			{
				return this.webApp;
			}
		}

		/// <summary>
		/// Gets the SharePoint version
		/// </summary>
		public SharePointVersion SPVersion
		{
			get
			{
				return this.mSharePointVersion;
			}
		}
	}  // WebApplicationNode
} // MIBELIX.SharePointControl
