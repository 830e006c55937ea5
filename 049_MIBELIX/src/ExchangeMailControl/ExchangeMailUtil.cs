using System;
using System.Globalization;
using System.IO;
using ShimLibrary;

using MIBELIX.UIControl;
using MIBELIX.UIControl.Properties;

namespace MIBELIX.ExchangeMailControl
{
    public sealed class ExchangeMailUtil
    {
        /// <summary>
        /// time counts seconds from 1970-01-01 local midnight; a second is 10,000,000 ticks. For
        /// example, 86400 gives origin plus one day. A result that falls in daylight saving time
        /// gets that year's daylight delta added.
        /// </summary>
        public static DateTime ToDateTime(int time)
        {
            // determine the origin time.
            DateTime originTime = origin + new TimeSpan((long)time * 10000000);

            // see if the time is DST
            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(originTime))
            {
                DaylightTime dst;
                dst = TimeZone.CurrentTimeZone.GetDaylightChanges(originTime.Year);
                originTime = originTime + dst.Delta;
            }

            return originTime;
        }

        /// <summary>
        /// A simple method to check if a file exists or we have wrong permissions to access it.
        /// </summary>
        public static bool IsNetworkAccessible()
        {
            // The recovery point file must be reachable. Otherwise an error is shown and false is
            // returned.
            if (!File.Exists(GlobalSettings.Instance.RecoveryPointPath))
            {
                string displayMsg = string.Format(Resources.NetworkError);
                ErrBox.Show(Resources.ProductName, displayMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces invalid file name characters with '_'.
        /// </summary>
        /// <param name="origName">origName</param>
        /// <returns>string</returns>
        public static string GetSafeName(string origName)
        {
            // We need to resolve invalid character before opening the file.
            string resultName = origName;
            // Every invalid file-name character becomes '_', for example "a/b:c" becomes "a_b_c".
            char[] list = Path.GetInvalidFileNameChars();
            foreach (char c in list)
            {
                resultName = resultName.Replace(c, '_');
            }

            return resultName;
        }

        /// <summary>
        /// Builds a valid, unique file name in the temporary directory for saving a mail object.
        /// </summary>
        /// <param name="origName">origName</param>
        /// <returns>string</returns>
        public static string GetSafeFileName(string origName, bool isModifyName = true)
        {
            string resultName = origName;
            if (string.IsNullOrEmpty(resultName))
            {
                // Null or empty names fall back to the NoSubject text.
                resultName = Resources.NoSubject;
            }

            // validate string
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
            foreach (char c in invalidFileNameChars)
            {
                resultName = resultName.Replace(c, '_');
            }

            // truncate long file name
            if (resultName.Length > 100)
            {
                // Keeps the first 100 characters and re-appends the extension. A 120-character
                // "...msg" name becomes 100 characters plus ".msg".
                resultName = resultName.Substring(0, 100) + Path.GetExtension(resultName);
            }

            if (!isModifyName)
            {
                // Without modification only the bare cleaned name is returned, with no directory
                // and no uniqueness check.
                return (resultName);
            }

            // make directory
            string directoryName = GlobalSettings.Instance.TemporaryDirectory + Path.DirectorySeparatorChar;
            if ((directoryName + resultName).Length > 248)
            {
                // Trims the name so directory plus name fit in 248 characters, then re-appends the
                // extension.
                resultName = resultName.Substring(0, 248 - directoryName.Length) + Path.GetExtension(resultName);
            }

            // if a file exists, rename an unique name for new file name
            // separated by '_'
            if (File.Exists(directoryName + resultName))
            {
                // Tries name_0 through name_99 first, then up to 100 random suffixes from 1000 to
                // 9999. For example, "Report.msg" becomes "Report_0.msg". If every candidate
                // exists, the colliding name is returned unchanged.
                for (int i = 0; i < 200; i++)
                {
                    // We use Sequential number as extension for first 100 versions and 
                    // then go to random.
                    if (i < 100)
                    {
                        string newFileName = Path.GetFileNameWithoutExtension(resultName) + "_" + i.ToString() + Path.GetExtension(resultName);
                        if (!File.Exists(directoryName + newFileName))
                        {
                            resultName = newFileName;
                            break;
                        }
                    }
                    else
                    {
                        Random random = new Random();
                        string newFileName = Path.GetFileNameWithoutExtension(resultName) +
                                             "_" + random.Next(1000, 10000) + Path.GetExtension(resultName);
                        if (!File.Exists(directoryName + newFileName))
                        {
                            resultName = newFileName;
                            break;
                        }
                    }
                }
            }

            // return file name for saving a mail object
            return directoryName + resultName;
        }

        /// <summary>
        /// Write access is tested by deleting any existing file, so an existing file is removed as
        /// a side effect. Returns true if the file was absent or was deleted. Any failure shows an
        /// error and returns false.
        /// </summary>
        public static bool CheckForWriteAccess(string filename)
        {
            // Check for write access to the file.
            try
            {
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
            }
            catch (Exception)
            {
                string displayMsg = string.Format(Resources.NoWriteAccess, filename);
                ErrBox.Show(Resources.ProductName, displayMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Computed once, using the time zone current when the type is first used.
        /// </summary>
        private static DateTime origin = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
    }
}
