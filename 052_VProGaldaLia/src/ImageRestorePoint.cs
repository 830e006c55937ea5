/*
 * Pairs a volume with one of its images as a restore point, with a settable validation flag and an
 * optional location that overrides the image's own. FileFolderList holds a file and folder history
 * object and returns it unchanged.
 */
using VProAuto;

namespace VPro.GaldaLia
{
    public class ImageRestorePoint
    {
        private VProObj.Volume m_Volume = null;
        private VProObj.Image m_Image = null;
        private bool m_ImageValidated = false;
        private VProObj.IImageLocation m_imageLocation;

        /// <summary>
        /// Leaves the location override null, so Location reports the image's own location.
        /// </summary>
        public ImageRestorePoint(VProObj.Volume vol, VProObj.Image img)
        {
            m_Volume = vol;
            m_Image = img;
            m_ImageValidated = false;
        }

         public ImageRestorePoint(VProObj.Volume vol, VProObj.Image img, VProObj.IImageLocation iLoc)
        {
            m_Volume = vol;
            m_Image = img;
            m_ImageValidated = false;
            m_imageLocation = iLoc;
        }

        public VProObj.Image Image
        {
            get { return m_Image; }
        }

        public VProObj.Volume Volume
        {
            get { return m_Volume; }
        }

        public bool Validated
        {
            get { return m_ImageValidated; }
            set { m_ImageValidated = value; }
        }

        public string Contents
        {
            get
            {
                // With no volume, Contents is an empty string rather than null.
                if (m_Volume != null)
                {
                    return VProUtils.GetVolumeDisplayText(m_Volume);
                }
                return "";
            }
        }

        public VProObj.IImageLocation Location
        {
            get
            {
                // An override, whether from the three-argument constructor or the setter, takes
                // precedence over the image's location; setting it back to null restores the
                // fallback.
                if (m_imageLocation != null)
                {
                    return m_imageLocation;
                }
                return (m_Image as VProObj.IImage).Location;
            }
            set { m_imageLocation = value; }
        }
    }

    public class FileFolderList
{
        private VProObj.FileFolderHistory m_ffh;

        public FileFolderList(VProObj.FileFolderHistory ffh)
        {
            m_ffh = ffh;
        }
        public VProObj.FileFolderHistory ffh
        {
            get
            {
                return m_ffh;
            }
        }
}
}
