using System;
using System.Windows.Forms;
using IFrameSDK.Iframe2;
using IFrameSDK.CommonOps;

namespace BackupExec.SSRSeqDlgs
{
	/// <summary>
	/// Summary description for InstallState.
	/// </summary>
	public class InstallState
	{
		public const int INSTCOMPSTATE_NOTINSTALL = 0;
		public const int INSTCOMPSTATE_INSTALL = 1;
        public const int INSTCOMPSTATE_DISABLED = -1;
	}

	public class FeatureType
	{
        public const int SSR_FEATURE                        = 0;
	}

	/// <summary>
	/// Summary description for FeatureItem.
	/// </summary>
	public class FeatureItem : TreeNode
	{
		public int FeatureID;
		/// <summary>
		/// InitialStatus should be set before CurrentStatus, because the setter reads it to pick
		/// the image; both constructors set CurrentStatus while InitialStatus is still 0.
		/// </summary>
		public int InitialStatus;
		public int DiskSize;
		public string Switch;
		public string Description;
		public int Type;
		public string strDescription;
		public bool RequiresMedia;
		public bool bRequiresMSI;
		public string MSIFeatureName;

        protected int m_currentStatus;

		public FeatureItem()
		{
			CurrentStatus = InstallState.INSTCOMPSTATE_NOTINSTALL;
		}
		
		public FeatureItem( int nID )
		{
			CurrentStatus = InstallState.INSTCOMPSTATE_NOTINSTALL;
			FeatureID = nID;
		}

        public int CurrentStatus
        {
            get
            {
                return m_currentStatus;
            }
            set
            {
                m_currentStatus = value;

                // A negative status such as INSTCOMPSTATE_DISABLED is stored but leaves every
                // image index unchanged.
                if( m_currentStatus >= InstallState.INSTCOMPSTATE_NOTINSTALL )
                {
                    // Only a feature that was installed at first and is now set to not install
                    // shows image 0; every other case with a status of 0 or more shows the install
                    // image.
                    if( InstallState.INSTCOMPSTATE_NOTINSTALL == m_currentStatus
                                &&  InstallState.INSTCOMPSTATE_INSTALL == InitialStatus )
                    {
                        SelectedImageIndex = value;
                        ImageIndex = value;
                    }//if( install initially )
                    else
                    {
                        SelectedImageIndex = InstallState.INSTCOMPSTATE_INSTALL; 
                        ImageIndex = InstallState.INSTCOMPSTATE_INSTALL; 
                    }

                    // The state image always follows the new status, for example 1 when the
                    // feature is set to install.
                    StateImageIndex = value;
                }//if( disabled not specified )
            }
        }

        public bool IsInstalling
        {
            get
            {
                return (InstallState.INSTCOMPSTATE_INSTALL == m_currentStatus );
            }
        }

        public bool IsInstalled
        {
            get
            {
                // IsInstalled reflects InitialStatus, while IsInstalling reflects the current
                // selection.
                return (InstallState.INSTCOMPSTATE_INSTALL == InitialStatus );
            }
        }

        /// <summary>
        /// Get or set the name of this feature.
        /// </summary>
        public string FeatureName
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }

        /// <summary>
        /// Compare this FeatureItem to another
        /// </summary>
        /// <param name="obj">other feature item</param>
        /// <returns>true if the items are the same feature id</returns>
        public override bool Equals(System.Object obj)
        {
            // Check for null and compare run-time types.
            if (obj == null || GetType() != obj.GetType())
                return false;
            // Equality uses FeatureID alone, so two items with the same ID but different text are
            // treated as equal.
            return ((FeatureItem) obj).FeatureID == this.FeatureID;
        }

        /// <summary>
        /// Get the hash code for this install item
        /// </summary>
        /// <returns>The hash code for this item</returns>
        public override int GetHashCode()
        {
            // The hash is the ID itself, which stays consistent with Equals.
            return FeatureID;
        }

		/// <summary>
		/// Get the HTML (string) description of this feature
		/// </summary>
		/// <returns>The HTML rep of the feature description</returns>
		public string GetHTMLDescription()
		{
            return String.Format( SSRSeqRes.string_FEATURE_DESCRIPTION_HTML, this.FeatureName, this.strDescription );
		}
	}//FeatureItem
}//namespace
