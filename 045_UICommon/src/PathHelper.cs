using System;
using System.Collections.Generic;
using System.IO;

namespace UI.Common
{
    public static class PathHelper
    {
        /// <summary>The absolute path, or "" when the path cannot be parsed.</summary>
        public static string GetFullPath(string path)
        {
            try
            {
                return string.IsNullOrEmpty(path) ? string.Empty : Path.GetFullPath(path);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static string GetPathWithTrailingSeparator(string path)
        {
            if (string.IsNullOrEmpty(path) || path.EndsWith(Path.DirectorySeparatorChar.ToString()) || path.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                return path;
            return path + Path.DirectorySeparatorChar;
        }

        /// <summary>True when the path is the root of a drive or share.</summary>
        public static bool IsPathDriveRoot(string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            string root = Path.GetPathRoot(path);
            return !string.IsNullOrEmpty(root) && string.Equals(GetPathWithTrailingSeparator(root), GetPathWithTrailingSeparator(path), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the path has the form \\server\share[\...] and can be reached: the folder
        /// itself when isDirectory, else its share.
        /// </summary>
        public static bool IsValidUNCPath(string path, bool isDirectory)
        {
            if (!path.IsUNCPath())
                return false;
            string[] parts = path.Substring(2).Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2)
                return false;
            try
            {
                return Directory.Exists(isDirectory ? path : @"\\" + parts[0] + @"\" + parts[1]);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public static class Extensions
    {
        public static bool IsUNCPath(this string path)
        {
            return !string.IsNullOrEmpty(path) && path.StartsWith(@"\\") && !path.StartsWith(@"\\?\");
        }

        /// <summary>6.1 gives Version 6.1: the whole part is the major, the first decimal the minor.</summary>
        public static Version ConvertToMajorWithSingleDecimalMinorVersion(this double version)
        {
            int tenths = (int)Math.Round(version * 10);
            return new Version(tenths / 10, tenths % 10);
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
                action(item);
        }
    }
}
