/*
 * Static helpers for the console UI: byte counts as text with size suffixes, free-space queries, a
 * management-mode registry check, English language names, license key layout, shortening text to a
 * pixel width, and starting or checking Windows services. The static constructor fills the
 * language table before any member is used. The other helpers keep no state and work independently
 * of each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;

namespace UI.Common
{
    public static class UtilityMethods
    {
        /// <summary>
        /// Index n names units of 1024 to the power n bytes; DiskSizeSuffix picks the index by
        /// repeated division.
        /// </summary>
        public static readonly string[] SizeSuffixes =
                    { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };

        private static Dictionary<string, string> languageIDToEnglishNames;

        static UtilityMethods()
        {
            FillLanguagesEnglishNames();
        }

        public static string DiskSizeSuffix(decimal value)
        {
            int suffixIndex = 0;
            decimal sValue = value;

            // Math.Round on decimal rounds halves to even, so a step is taken once the quotient
            // rounds to 1. 1536 gives 1.5, rounds to 2, and ends as 1.5 KB. 513 gives about 0.501,
            // rounds to 1, and ends as 0.5 KB. 512 gives exactly 0.5, rounds to 0, and stays 512.0
            // bytes.
            while (Math.Round(sValue / 1024) >= 1)
            {
                sValue = sValue / 1024;
                suffixIndex++;
            }

            // Zero and negative sizes skip scaling, because their quotient never rounds to 1 or
            // more, and are always labelled MB, so 0 becomes 0.0 MB.
            if (value > 0)
            {
                return string.Format("{0:n1} {1}", sValue, SizeSuffixes[suffixIndex]);
            }
            else
            {
                return string.Format("{0:n1} {1}", value, SizeSuffixes[2]);
            }
        }

        public static void GetFreeDiskSpace(string directoryName, out UInt64 FreeBytesAvailable, out UInt64 TotalNumberOfBytes, out UInt64 TotalNumberOfFreeBytes)
        {
            // A false return becomes a Win32Exception built from the last Win32 error; on success
            // the three out values come straight from the API call.
            if(!WinApiWrapper.GetDiskFreeSpaceEx(directoryName, out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        public static bool IsRunningInManagementMode
        {
            get
            {
                // True only when ManagedSRDTool under the versioned product key holds a non-empty
                // string; a missing key, a missing value or a non-string value gives false. With
                // no installed short version, TrimEnd turns the versioned path into the
                // unversioned product key.
                return RegistryHelper.LocalMachine.KeyExists(RegistryHelper.ProductRegistryKeyWithVersion, "ManagedSRDTool");
            }
        }

        /// <summary>
        /// Gets English name of a language using its LanguageID
        /// </summary>
        /// <param name="languageID">The language Id</param>
        /// <returns></returns>
        public static string GetEnglishName(string languageID)
        {
            string englishName;
            // ToLower makes the lookup case-insensitive, but region codes must use an underscore:
            // zh_CN matches, while zh-CN returns an empty string. A null id throws from ToLower.
            if (!languageIDToEnglishNames.TryGetValue(languageID.ToLower(), out englishName))
                return string.Empty;
            return englishName;
        }

        public static string GetFormattedLicenseKey(string licenseKey)
        {
            string formattedLicenseKey;
            // Only 16-character keys are grouped 2-4-4-6, so ABCDEFGHIJKLMNOP becomes
            // AB-CDEF-GHIJ-KLMNOP. Any other length is returned unchanged, and null throws.
            if (licenseKey.Length == 16)
                formattedLicenseKey = string.Format("{0}-{1}-{2}-{3}", licenseKey.Substring(0, 2),
                                                    licenseKey.Substring(2, 4), licenseKey.Substring(6, 4),
                                                    licenseKey.Substring(10, 6));
            else
                formattedLicenseKey = licenseKey;
            return formattedLicenseKey;
        }

        public static string GetCompactedText(string textToCompact, Font font, int maxWidth, TextFormatFlags formatOptions)
        {
            // Null or empty text and a null font return an empty string without any measuring.
            if (string.IsNullOrEmpty(textToCompact) || font == null)
                return string.Empty;

            string compactedText = string.Copy(textToCompact);
            Size size = new Size(maxWidth, 0);
            // Measured on one line, then shortened a character at a time until it fits, then ended
            // with an ellipsis.
            formatOptions = (formatOptions | TextFormatFlags.SingleLine) & ~TextFormatFlags.WordBreak;
            // Text that already fits is returned as is; only overflowing text is trimmed and given
            // the ellipsis.
            if (TextRenderer.MeasureText(compactedText, font, size, formatOptions).Width <= maxWidth)
                return compactedText;
            // If even the ellipsis alone is wider than maxWidth, the loop empties the string and
            // the result is just the three dots.
            while (compactedText.Length > 0 && TextRenderer.MeasureText(compactedText + "...", font, size, formatOptions).Width > maxWidth)
                compactedText = compactedText.Substring(0, compactedText.Length - 1);

            return compactedText + "...";
        }

        /// <summary>
        /// Starts the ServiceController
        /// </summary>
        /// <param name="serviceName">ServiceController service name</param>
        /// <returns></returns>
        public static bool StartService(string serviceName)
        {
            if (string.IsNullOrEmpty(serviceName))
                return false;

            try
            {
                ServiceController serviceController = new ServiceController(serviceName);
                // A service that is already running is left alone and counts as success.
                if (serviceController.Status != ServiceControllerStatus.Running)
                {
                    // Start returns before the service is up, so WaitForStatus blocks for up to 3
                    // seconds. A service still starting after that throws TimeoutException, and
                    // the method returns false even though the start may still complete.
                    TimeSpan timeout = TimeSpan.FromMilliseconds(3000);
                    serviceController.Start();
                    serviceController.WaitForStatus(ServiceControllerStatus.Running, timeout);
                }

                return true;
            }
            catch (System.ServiceProcess.TimeoutException)
            {
                return false;
            }
            catch (Exception)
            {
                // Any other failure, such as an unknown service name or a refused start, is also
                // reported as false without logging.
                return false;
            }
        }

        /// <summary>
        /// Checks whether the service is running
        /// </summary>
        /// <param name="serviceName">ServiceController service name</param>
        /// <returns></returns>
        public static bool VerifyServiceIsRunning(string serviceName)
        {
            if (string.IsNullOrEmpty(serviceName))
                return false;

            try
            {
                ServiceController serviceController = new ServiceController(serviceName);
                // Only the Running state counts; pending, paused and stopped states all return
                // false.
                if (serviceController.Status != ServiceControllerStatus.Running)
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                // Exceptions, such as the one raised for a service name that does not exist, also
                // yield false.
                return false;
            }
        }

		private static void FillLanguagesEnglishNames()
        {
            // The null check makes a repeat call do nothing; the static constructor runs it once.
            if (languageIDToEnglishNames == null)
            {
				languageIDToEnglishNames = new Dictionary<string, string>();
                // Keys are lower case to match the ToLower call in GetEnglishName.
                languageIDToEnglishNames.Add("en", "English");
                languageIDToEnglishNames.Add("de", "German");
                languageIDToEnglishNames.Add("es", "Spanish");
                languageIDToEnglishNames.Add("fr", "French");
                languageIDToEnglishNames.Add("it", "Italian");
                languageIDToEnglishNames.Add("nl", "Dutch");
                languageIDToEnglishNames.Add("pl", "Polish");
                languageIDToEnglishNames.Add("pt", "Portuguese");
                languageIDToEnglishNames.Add("sv", "Swedish");
				languageIDToEnglishNames.Add("ru", "Russian");
				languageIDToEnglishNames.Add("ko", "Korean");
				languageIDToEnglishNames.Add("ja", "Japanese");
				languageIDToEnglishNames.Add("zh_cn", "Simplified Chinese");
				languageIDToEnglishNames.Add("zh_tw", "Traditional Chinese");
            }
        }
    }
}
