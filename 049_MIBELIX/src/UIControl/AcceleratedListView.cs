namespace MIBELIX.UIControl
{
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// Windows System Image List
    /// </summary>
    public sealed class IconImageList
    {
        /// <summary>
        /// Instance object for singleton class
        /// </summary>
        private static readonly IconImageList instance = new IconImageList();

        /// <summary>
        /// large icon image list
        /// </summary>
        private SystemImageList m_largeImageList;

        /// <summary>
        /// private default constructor to avoid external instantiation
        /// </summary>
        private IconImageList()
        {
            // The large-icon system list is built once, when the singleton is first initialised,
            // and every caller of Instance.ImgList shares that one object.
            m_largeImageList = new SystemImageList(SystemImageListSize.LargeIcons);
        }

        /// <summary>
        /// Instance property to access the singleton class
        /// </summary>
        public static IconImageList Instance
        {
            // The static readonly field is set before first use, so this never returns null.
            get { return instance; }
        }

        /// <summary>
        /// Gets the large image list.
        /// </summary>
        /// <value>The large image list.</value>
        public SystemImageList ImgList
        {
            get { return m_largeImageList; }
        }
    }

    /// <summary>
    /// sys image list
    /// </summary>
    public sealed class SysImageList
    {
        /// <summary>
        /// Instance object for singleton class
        /// </summary>
        private static readonly SysImageList instance = new SysImageList();

        /// <summary>
        /// small icon image list
        /// </summary>
        private SystemImageList m_smallImageList;

        /// <summary>
        /// private default constructor to avoid external instantiation
        /// </summary>
        private SysImageList()
        {
            // The small-icon counterpart of IconImageList. Its list is likewise built once and
            // shared by all callers.
            m_smallImageList = new SystemImageList(SystemImageListSize.SmallIcons);
        }

        /// <summary>
        /// Instance property to access the singleton class
        /// </summary>
        public static SysImageList Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Gets the small image list.
        /// </summary>
        /// <value>The small image list.</value>
        public SystemImageList ImgList
        {
            get { return m_smallImageList; }
        }
    }
}
