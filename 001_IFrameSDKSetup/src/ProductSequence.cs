/*
 * Reads one product's settings from an XML file next to the executable, loads the product assembly
 * those settings name, creates the named class from it, and passes setup calls on to that object.
 * LoadXML must run first to fill the public fields. LoadClass then uses RelativeDir, ProductDll
 * and ProductClass to set m_Sequence, and until it does the pass-through methods return "", false
 * or null. CheckForIframeOverrides changes the frame's images, logo and title positions, using
 * loose files beside the executable or the fields read from the XML. BuildAssemblyString is shared
 * by LoadClass and the banner lookup, so both resolve the same DLL path.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Collections.Generic;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using IFrameSDK.Iframe2;
using IFrameSDK.CommonOps;


namespace IFrameSDK._Setup
{
    /// <summary>
    /// Description of ProductSequence.
    /// </summary>
    public class ProductSequence
    {
        /// <summary>
        /// File name used by LoadXML when no component name is given.
        /// </summary>
        public const String IFProductsXML = "IFProducts.xml";
        public String ProductName;
        public String ProductDll;
        public String ProductClass;
        public String RelativeDir;
        public String BannerPath;
        public String BannerName;
        public String OverrideLeftImg;
        public String OverrideTopImg;
        public String OverrideLogo;
        public String InstProdBaseUmi;
        public Point OverrideTitlePoint;
        public Point OverrideSubTitlePoint;
        public String CheckSumSaveDir;
        public String CheckSumRelRoot;
        public String CheckSumManifest;
        /// <summary>
        /// Product object behind the public pass-through methods; it stays null until LoadClass
        /// succeeds, and each of those methods checks for null first.
        /// </summary>
        public IFrameSDK.Iframe2.IProductSequence m_Sequence;

        /// <summary>
        /// Every string starts as "" so the required-field checks in LoadXML can compare against
        /// "". X = -1 on both points marks them as unset, and CheckForIframeOverrides tests that
        /// before applying them. Y keeps the struct default of 0.
        /// </summary>
        public ProductSequence()
        {
            ProductName = "";
            ProductDll = "";
            ProductClass = "";
            RelativeDir = "";
            BannerPath = "";
            BannerName = "";
            OverrideLeftImg = "";
            OverrideTopImg = "";
            OverrideLogo = "";
            InstProdBaseUmi = "";
            CheckSumSaveDir = "";
            CheckSumRelRoot = "";
            CheckSumManifest = "";
            m_Sequence = null;
            OverrideTitlePoint.X = -1;
            OverrideSubTitlePoint.X = -1;

            return;
        }

        /// <summary>
        /// Loads the supplied xml file and looks for our product info.
        /// </summary>
        /// <param Name="szComponet" Type="String"></param>
        /// <returns></returns>
        public Boolean LoadXML(String szComponet)
        {
            // A trailing backslash is removed before the file name is joined. For example,
            // component "Foo" gives StartupPath\Foo.xml, and an empty component gives
            // StartupPath\IFProducts.xml.
            String sPath = Application.StartupPath;
          	if( sPath.EndsWith("\\") )
            {
                sPath = sPath.TrimEnd('\\');
            }

            if (szComponet != String.Empty)
            {
                sPath = System.IO.Path.Combine(sPath, szComponet + ".xml");
            }
            else
            {
               
                sPath = System.IO.Path.Combine(sPath, IFProductsXML);
            }
            Logger.Log_Write("Loading XML from:");
            Logger.Log_Write(sPath);
            
			try
			{
	            XmlDocument doc = new XmlDocument();
	            doc.Load(sPath);
	            // Only the first child of the root element is read, so any later product entries
	            // are ignored. A root with no children leaves thenode null, and the exception on
	            // the next line is caught below as a failed load.
	            XmlNode thenode = doc.DocumentElement.FirstChild; //Gets the first one only
				XmlNodeList nodes;
				nodes = thenode.ChildNodes;
				
				// Element names are matched without regard to case by lowercasing both sides. Each
				// child is tested against every known name, unknown elements are skipped, and when
				// an element repeats, the last value wins.
				foreach(XmlNode node in nodes)
				{
					if (node.Name.ToLower() == "ProductName".ToLower())
					{
						ProductName = node.InnerText;
					}
					if (node.Name.ToLower() == "ProductDLL".ToLower())
					{
						ProductDll = node.InnerText;
					}
					if (node.Name.ToLower() == "ProductClass".ToLower())
					{
						ProductClass = node.InnerText;
					}
					if (node.Name.ToLower() == "RelativeDir".ToLower())
					{
						RelativeDir = node.InnerText;
					}
					if (node.Name.ToLower() == "BannerPath".ToLower())
					{
						BannerPath = node.InnerText;
					}
					if (node.Name.ToLower() == "BannerName".ToLower())
					{
						BannerName = node.InnerText;
					}
					if (node.Name.ToLower() == "CheckSumManifest".ToLower())
					{
						CheckSumManifest = node.InnerText;
					}
					if (node.Name.ToLower() == "CheckSumRelRoot".ToLower())
					{
						CheckSumRelRoot = node.InnerText;
					}
					if (node.Name.ToLower() == "CheckSumSaveDir".ToLower())
					{
						CheckSumSaveDir = node.InnerText;
					}
                    if (node.Name.ToLower() == "InstProdBaseUmi".ToLower())
                    {
                        InstProdBaseUmi = node.InnerText;
                    }
                    if (node.Name.ToLower() == "OverrideLeftImg".ToLower())
                    {
                        OverrideLeftImg = node.InnerText;
                    }
                    if (node.Name.ToLower() == "OverrideTopImg".ToLower())
                    {
                        OverrideTopImg = node.InnerText;
                    }
                    // The XML element is OverrideLogoImg, while the field it fills is
                    // OverrideLogo.
                    if (node.Name.ToLower() == "OverrideLogoImg".ToLower())
                    {
                        OverrideLogo = node.InnerText;
                    }
                    // Both point elements use the same parser. Child elements named x and y, in
                    // any case, are parsed as integers. Text that is not a number makes int.Parse
                    // throw, which the outer catch turns into a false return.
                    if ((node.Name.ToLower() == "OverrideTitlePoint".ToLower()) ||
                        (node.Name.ToLower() == "OverrideSubTitlePoint".ToLower()))
                    {
                        int x = -1;
                        int y = -1;

                        XmlNodeList nlPoints;

                        nlPoints = node.ChildNodes;

                        foreach (XmlNode pointNode in nlPoints)
                        {

                            if (pointNode.Name.ToLower() == "x")
                            {
                                x = int.Parse(pointNode.InnerText);
                            }
                            if (pointNode.Name.ToLower() == "y")
                            {
                                y = int.Parse(pointNode.InnerText);
                            }
                        }

                        // A point is stored only when both coordinates were read and neither is
                        // -1. For example, <x>10</x> alone leaves y at -1, so the field keeps X =
                        // -1 and no override is applied.
                        if ((x != -1) && (y != -1))
                        {
                            if (node.Name.ToLower() == "OverrideTitlePoint".ToLower())
                            {
                                OverrideTitlePoint = new Point(x, y);
                            }
                            else
                            {
                                OverrideSubTitlePoint = new Point(x, y);
                            }
                        }
                    }
				}

			}
			catch( Exception e )
			{
				// Any load or parse failure, such as a missing file, malformed XML or a bad
				// integer, returns false before the required-field checks. Fields read before the
				// failure stay set.
				Logger.Log_Error(e.Message);
				return false;
			}

			// MUST have a ProductName
			// MUST have a ProductDLL
			// MUST have a ProductClass
           // MUST have a InstProdBaseUmi
			// MUST have a RelativeDir
            if(ProductName == "")
				{
					// The required fields are checked in this order, and the first empty one is
					// logged and ends the load. The checksum, banner and override fields are
					// optional.
					Logger.Log_Error("Could not read ProductName from XML");
					return false;
				}
			if(ProductDll == "")
				{
					Logger.Log_Error("Could not read ProductDLL from XML");
					return false;
				}
			if(ProductClass == "")
				{
					Logger.Log_Error("Could not read ProductClass from XML");
					return false;
				}
			if(RelativeDir == "")
				{
					Logger.Log_Error("Could not read RelativeDir from XML");
					return false;
				}
			if( InstProdBaseUmi == "")
				{
					Logger.Log_Error("Could not read InstProdBaseUmi from XML");
					return false;
				}
			return true;
        }

        /// <summary>
        /// Returns false when the DLL cannot be loaded, when the class is not found, or when the
        /// created object cannot be cast. Any exception is logged, and m_Sequence is left unset in
        /// each failure case.
        /// </summary>
        public Boolean LoadClass()
        { 
            String assemblyString = BuildAssemblyString(Application.StartupPath, RelativeDir, ProductDll );

            try
            {

                Assembly SampleAssembly = Assembly.LoadFile(assemblyString);
                if (SampleAssembly != null)
                {
                    // Get an instance of our class
                    {
						// The type is looked up by its full name, ignoring case, and built through
						// its public parameterless constructor. A null result means no such type
						// exists in the assembly.
						object newObj = SampleAssembly.CreateInstance(ProductClass, true);

                        if (newObj != null)
                        {
                            // The cast throws InvalidCastException if the class does not implement
                            // IProductSequence. The catch below turns that into false.
                            m_Sequence = (IProductSequence)newObj;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log_Error(e.Message);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Builds the long string that points to our assembly
        /// </summary>
        /// <param name="sWorkingDir"></param>
        /// <param name="sRelativePath"></param>
        /// <param Name="sAssemblyDLL" Type="String"></param>
        /// <returns></returns>
        String BuildAssemblyString(String sWorkingDir, String sRelativePath, String sAssemblyDLL)
        {
            // Joins the working folder, relative folder and DLL name with the path separator.
            String returnvalue = "";

            // Example: "C:\Setup\", "\bin\" and "prod.dll" give C:\Setup\bin\prod.dll. The edge
            // backslashes are trimmed because Path.Combine returns the second part alone when that
            // part is rooted, which would drop the working folder.
            if (sWorkingDir.EndsWith("\\"))
                sWorkingDir = sWorkingDir.TrimEnd('\\');

            returnvalue = sWorkingDir;

            // A relative folder of length 0 or 1 adds nothing, so the DLL is looked for directly
            // under the working folder.
            if (sRelativePath.Length > 1)
            {
                if (sRelativePath.StartsWith("\\"))
                {
                    sRelativePath = sRelativePath.TrimStart('\\');
                }

                if (sRelativePath.EndsWith("\\"))
                {
                    sRelativePath = sRelativePath.TrimEnd('\\');
                }

                // Backslashes inside the relative folder become the platform separator before the
                // folder is joined.
                returnvalue = System.IO.Path.Combine(returnvalue, sRelativePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            }

            if (sAssemblyDLL.StartsWith("\\"))
            {
                sAssemblyDLL = sAssemblyDLL.TrimStart('\\');
            }

            if (sAssemblyDLL.EndsWith("\\"))
            {
                sAssemblyDLL = sAssemblyDLL.TrimEnd('\\');
            }

            returnvalue = System.IO.Path.Combine(returnvalue, sAssemblyDLL);

            return returnvalue;

        }

        #region Public Interfaces

        /// <summary>
        /// Gets the help URL
        /// </summary>
        /// <returns>Returns the product's chm file</returns>
        public String GetHtmlHelpUrl()
        {
            // Returns "" until a class is loaded. FormHelp then leaves its browser without a page.
            if( m_Sequence != null )
            {
                return m_Sequence.GetHtmlHelpUrl();
            }

            return "";
        }

        /// <summary>
        /// Validates the Command Line
        /// </summary>
        /// <returns></returns>
        public Boolean ValidateCommandLine()
        {
			// Returns false without a loaded class, and Main treats that as a failed validation
			// and exits.
			if ( m_Sequence != null)
			{
				return m_Sequence.ValidateCmdLine();
			}

			return false;
        }

        /// <summary>
        /// Gives the frame's shared data to the product before the run. Returns false when no class
        /// is loaded.
        /// </summary>
        public Boolean InitSharedData(SharedData data)
        {
			if ( m_Sequence != null)
			{
				return m_Sequence.InitSharedData(data);
			}
			
			return false;
        }

        /// <summary>
        /// Returns null when no class is loaded. Main calls this only after LoadClass has
        /// succeeded.
        /// </summary>
        public List<BaseDialog> GetDialogs()
        {
			if ( m_Sequence != null)
			{
				return m_Sequence.GetDialogs();
			}
			
			return null;
        }
		#endregion

		public void CheckForIframeOverrides(Iframe theIframe)
		{
			// Each override below is checked independently against files in the startup folder.
			String sWorkingDir = Application.StartupPath;
			sWorkingDir = sWorkingDir.TrimEnd('\\');
			
			String sLeftImage = System.IO.Path.Combine(sWorkingDir, "left.jpg");

			if( System.IO.File.Exists(sLeftImage) )
			{
				theIframe.SetLeftImage(sLeftImage);
			}

            String sTopImage = System.IO.Path.Combine(sWorkingDir, "top.jpg");
           
			// A top.jpg file takes priority over the banner. The banner resource is read only when
			// that file is absent and BannerPath is set.
			if( System.IO.File.Exists(sTopImage) )
			{
				theIframe.SetTopImage(sTopImage);
			}
			else
			{
				if( BannerPath != "" )
				{
                    // Loads the product DLL from the same path LoadClass used. BannerPath is the
                    // resource base name inside that assembly and BannerName is the object within
                    // it. Exceptions are not caught in this method, so they reach the caller.
                    String sFullPath = BuildAssemblyString(Application.StartupPath, RelativeDir, ProductDll);

                    Assembly a = Assembly.LoadFile(sFullPath);

                    ResourceManager m_resManager = new ResourceManager(BannerPath, a);

                    theIframe.SetTopImage((System.Drawing.Image)m_resManager.GetObject(BannerName));
				}
			}

            //The Logo Check
			String sLogo = System.IO.Path.Combine(sWorkingDir, "logo.jpg");
			
			// Logo order: logo.jpg is applied first, then the second file if it exists, so the
			// second file wins when both are present. OverrideLogo set to "NONE" is applied last
			// and clears the logo with an empty path, whichever files exist.
			if( System.IO.File.Exists(sLogo) )
			{
				theIframe.SetLogoImage(sLogo);
			}

            sLogo = System.IO.Path.Combine(sWorkingDir, "bexlogoinst.png");

            if (System.IO.File.Exists(sLogo))
            {
                theIframe.SetLogoImage(sLogo);
            }

            if (OverrideLogo == "NONE")
            {
                theIframe.SetLogoImage("");
            }

            // -1 is the unset marker from the constructor, and only X is tested.
            if (OverrideTitlePoint.X != -1)
            {
                theIframe.SetTitlePoint(OverrideTitlePoint);
            }

            if (OverrideSubTitlePoint.X != -1)
            {
                theIframe.SetSubTitlePoint(OverrideSubTitlePoint);
            }
        }
    }
}
