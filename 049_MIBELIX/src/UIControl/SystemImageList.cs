using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MIBELIX.UIControl
{
    public enum SystemImageListSize
    {
        SmallIcons,
        LargeIcons
    }

    /// <summary>
    /// The icons of file types, folders, drives and machines, one image per kind, indexed like
    /// the shell's image list.
    /// </summary>
    public class SystemImageList
    {
        private readonly ImageList imageList = new ImageList();
        private readonly List<Icon> icons = new List<Icon>();
        private readonly Dictionary<string, int> indexByKind = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        public SystemImageList(SystemImageListSize size)
        {
            // Small icons are 16 by 16 pixels and large ones 32 by 32.
            int side = size == SystemImageListSize.SmallIcons ? 16 : 32;
            imageList.ImageSize = new Size(side, side);
            imageList.ColorDepth = ColorDepth.Depth32Bit;
        }

        public ImageList ImageList
        {
            get { return imageList; }
        }

        public Icon Icon(int index)
        {
            return icons[index];
        }

        /// <summary>
        /// The index of the icon for the kind of path: a machine (\\name), a drive or folder
        /// (ending in a backslash) or a file type (its extension).
        /// </summary>
        public int IconIndex(string path)
        {
            string kind;
            Icon icon;
            // "\\name" with no further backslash is a machine. "\\name\share" falls through to the
            // checks below.
            if (path.StartsWith(@"\\") && path.IndexOf('\\', 2) < 0)
            {
                kind = "machine";
                icon = SystemIcons.WinLogo;
            }
            else if (path.EndsWith(@"\"))
            {
                kind = "folder";
                icon = SystemIcons.Shield;
            }
            else
            {
                // The extension includes its dot and is empty when there is none, so all files
                // without an extension share one image.
                kind = Path.GetExtension(path);
                icon = SystemIcons.Application;
            }

            int index;
            // Each kind is added only once. Kinds are matched ignoring case, so ".TXT" and ".txt"
            // share an index. Because icons and imageList are always appended together, an index
            // means the same image in both.
            if (!indexByKind.TryGetValue(kind, out index))
            {
                index = icons.Count;
                icons.Add(icon);
                imageList.Images.Add(icon);
                indexByKind[kind] = index;
            }
            return index;
        }
    }

    public static class SystemImageListHelper
    {
        public static void SetTreeViewImageList(TreeView treeView, SystemImageList imageList, bool forStateImages)
        {
            if (forStateImages)
                treeView.StateImageList = imageList.ImageList;
            else
                treeView.ImageList = imageList.ImageList;
        }

        public static void SetListViewImageList(ListView listView, SystemImageList imageList, bool forLargeIcons)
        {
            if (forLargeIcons)
                listView.LargeImageList = imageList.ImageList;
            else
                listView.SmallImageList = imageList.ImageList;
        }
    }
}
