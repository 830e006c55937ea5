/*
 * Describes one image backup job and builds its display name from the chosen drives. The
 * nine-argument constructor copies the settings and clears passwords that do not apply. It then
 * composes JobName and renames it if an equal name already exists among the jobs of a freshly
 * created BackupJobSettingsViewModel. Equals compares all ten properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalviVio.Client.ClassLibrary;
using dotNetBase;
using System.Security.Principal;
using Newtonsoft.Json;

namespace ZalviVio.Client.ClassLibrary
{
    public class ImageJob : IEquatable<ImageJob>
    {
        public string JobName { get; set; }
        public BackupJobType JobType { get; set; }
        public EncryptionType Encryption { get; set; }
        public string Location { get; set; }
        public string NetUserName { get; set; }
        public string NetPass { get; set; }
        public string ImgPass { get; set; }
        public bool isPasswordProtected { get; set; }
        public bool isScheduled { get; set; }
        public string SourceDrives { get; set; }

        /// <summary>
        /// This initializer runs before any constructor body, so every ImageJob gets its own
        /// settings view model, whose AllBackupJobs the full constructor checks for name clashes.
        /// </summary>
        public BackupJobSettingsViewModel backupJobSettings = new BackupJobSettingsViewModel();
        public ImageJob()
        {
        }
        public ImageJob(string JobName)
        {

        }
        public ImageJob(string loc, BackupJobType jobtype, string sDrives, string netUser, string netPass, bool usePass, string imgPass, EncryptionType encryptionType, bool isSch)
        {
            JobType = jobtype;
            Encryption = encryptionType;
            Location = loc;
            SourceDrives = sDrives;
            // Only an exactly empty user name clears both network fields; a null user name does
            // not equal "" and is copied as given.
            if (netUser == "")
            {
                NetUserName = "";
                NetPass = "";
            }
            else
            {
                NetUserName = (netUser);
                NetPass = netPass;
            }
            isPasswordProtected = usePass;
            if (usePass)
                ImgPass = imgPass;
            else
                ImgPass = "";
            isScheduled = isSch;

            if (sDrives.Contains("All"))
                JobName = "Backup of all drives";
            else
            {
                string job = "Drive Backup of";
                string temp = "";
                int volNo = 0;
                // Example: "C;D;" splits into C, D and an empty part. C gives " New Volume (C:\)",
                // D adds a comma and " New Volume (D:\)", and the empty part is skipped, giving
                // "Drive Backup of New Volume (C:\), New Volume (D:\)".
                foreach (string drv in sDrives.Split(';'))
                {
                    volNo++;
                    if (drv.Length > 0)
                    {
                        if (volNo > 1)
                            temp += ",";
                        temp += " New Volume " + "(" + drv + ":\\)";
                    }
                }
                job += temp;
                JobName = job;
            }
            if (backupJobSettings.AllBackupJobs != null)
                foreach(ImageJobViewModel iv in backupJobSettings.AllBackupJobs)
                {
                    // On a clash, the second-to-last character of the name is read as one digit,
                    // so "Job (2)" becomes "Job (3)". A non-digit there, as in a name ending
                    // ":\)", appends " (2)" instead. Later entries are compared against the
                    // renamed JobName.
                    if (iv.Jobname.CompareTo(JobName) == 0)
                    {
                        string stringnumber = iv.Jobname;
                        string numberstring = stringnumber.Substring(stringnumber.Length - 2, 1);
                        int number = 0;
                        if (Int32.TryParse(numberstring, out number))
                        {
                            number++;
                            JobName = JobName.Remove(JobName.Length - 2);
                            JobName = JobName + number.ToString() + ")";
                        }
                        else
                        {
                            JobName += " (2)";
                        }

                    }
                }

        }

        /// <summary>
        /// Returns false for null. Otherwise compares the job's properties one by one.
        /// </summary>
        public bool Equals(ImageJob other)
        {
            bool result = false;
            if (other == null)
            {
                return result;
            }
            // The static string.Equals compares ordinally and treats two nulls as equal, so unset
            // properties do not throw.
            result = string.Equals(JobName, other.JobName) && JobType == other.JobType && Encryption == other.Encryption
                && string.Equals(Location, other.Location) && string.Equals(NetUserName, other.NetUserName)
                && string.Equals(NetPass, other.NetPass) && string.Equals(ImgPass, other.ImgPass)
                && isPasswordProtected == other.isPasswordProtected && isScheduled == other.isScheduled
                && string.Equals(SourceDrives, other.SourceDrives);
            return result;
        }
    }
}
