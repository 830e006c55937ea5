/*
 * Carries the settings for one job as twenty plain values, eighteen strings and two integers, set
 * either all at once through the long constructor or one by one through the properties. Each
 * public property wraps a private field whose name differs from it only in letter case; for
 * example, the property drives reads the field Drives and the property Scheduling reads the field
 * scheduling. On read, every string property turns null into an empty string, so callers never see
 * null. RetentionLimit turns 0 into 3, and spansizeinMB returns its stored value unchanged.
 * Setters store what they are given, null included.
 */
using System;
using System.Runtime.Serialization.Json;
using ZalviVio.Client.ClassLibrary;

namespace ZalviVio.Client.ClassLibrary
{
    internal class CreateRPSjobData
    {
        string Drives;
        string Destpath;
        string networkusername;
        string networkpassword;
        string ImgPassword;
        string scheduling;
        string date_Time;
        string dayOfWeek;
        string base_Interval;
        string baseDayOfWeek;
        string baseDate_Time;
        string basedayOfMonth;
        string runMorethanOncePerDay;
        string timeBetweenBackups;
        string noOfTimes;
        string consolidateFrequency;
        string compression;
        string ImgPasswordEncryption;
        int retentionLimit;
        int SpansizeinMB;

        /// <summary>
        /// Leaves every string null and both integers 0, which the getters then report as empty
        /// strings, a retention limit of 3 and a span size of 0.
        /// </summary>
        public CreateRPSjobData()
        {
        }

        /// <summary>
        /// Copies each argument into its field in declaration order; nothing is checked or trimmed,
        /// so nulls are stored here and only masked later by the getters.
        /// </summary>
        public CreateRPSjobData(string drives, string destpath, string Networkusername, string Networkpassword, string imgPassword, string Scheduling, string Date_Time, string DayOfWeek, string Base_Interval, string BaseDayOfWeek, string BaseDate_Time, string BaseDayOfMonth, string RunMorethanOncePerDay, string TimeBetweenBackups, string NoOfTimes, string ConsolidateFrequency, string Compression, string imgPasswordEncryption, int RetentionLimit, int spansizeinMB)
        {
            Drives = drives;
            Destpath = destpath;
            networkusername = Networkusername;
            networkpassword = Networkpassword;
            ImgPassword = imgPassword;
            scheduling = Scheduling;
            date_Time = Date_Time;
            dayOfWeek = DayOfWeek;
            base_Interval = Base_Interval;
            baseDayOfWeek = BaseDayOfWeek;
            baseDate_Time = BaseDate_Time;
            basedayOfMonth = BaseDayOfMonth;
            runMorethanOncePerDay = RunMorethanOncePerDay;
            timeBetweenBackups = TimeBetweenBackups;
            noOfTimes = NoOfTimes;
            consolidateFrequency = ConsolidateFrequency;
            compression = Compression;
            ImgPasswordEncryption = imgPasswordEncryption;
            retentionLimit = RetentionLimit;
            SpansizeinMB = spansizeinMB;            
        }

        /// <summary>
        /// Returns the stored drive text, or "" when it was never set or was set to null.
        /// </summary>
        public string drives
        {
            get
            {
                if (Drives == null)
                {
                    return "";
                }
                else
                {
                    return Drives;
                }
            }

            set
            {
                Drives = value;
            }
        }


        /// <summary>
        /// Same null-to-empty rule for the destination path; a set value comes back exactly as
        /// stored, with no trimming or path checks.
        /// </summary>
        public string destpath
        {
            get
            {
                if (Destpath == null)
                {
                    return "";
                }
                else
                {

                    return Destpath;
                }
            }

            set
            {
                Destpath = value;
            }
        }


        /// <summary>
        /// An unset network user name and an empty one read the same, since null becomes "".
        /// </summary>
        public string Networkusername
        {
            get
            {
                if (networkusername == null)
                {
                    return "";
                }
                else
                {
                    return networkusername;
                }
            }

            set
            {
                networkusername = value;
            }
        }


        /// <summary>
        /// The network password is returned exactly as stored; only null is changed, to "".
        /// </summary>
        public string Networkpassword
        {
            get
            {
                if (networkpassword == null)
                {
                    return "";
                }
                else
                {
                    return networkpassword;
                }
            }

            set
            {
                networkpassword = value;
            }
        }


        /// <summary>
        /// imgPassword reads the field ImgPassword; only letter case separates the two, so renaming
        /// either one needs care.
        /// </summary>
        public string imgPassword
        {
            get
            {
                if (ImgPassword == null)
                {
                    return "";
                }
                else
                {
                    return ImgPassword;
                }
            }

            set
            {
                ImgPassword = value;
            }
        }


        /// <summary>
        /// Reads scheduling with the same null-to-empty rule; no value is parsed or validated here.
        /// </summary>
        public string Scheduling
        {
            get
            {
                if(scheduling == null)
                {
                    return "";
                }
                else
                {
                    return scheduling;
                }
            }

            set
            {
                scheduling = value;
            }
        }


        /// <summary>
        /// Date_Time is held as a string, not a DateTime, so whatever format the setter receives is
        /// kept.
        /// </summary>
        public string Date_Time
        {
            get
            {
                if (date_Time == null)
                {
                    return "";
                }
                else
                {
                    return date_Time;
                }
            }

            set
            {
                date_Time = value;
            }
        }

        /// <summary>
        /// This DayOfWeek is a string property, not the System.DayOfWeek enum; null reads as "".
        /// </summary>
        public string DayOfWeek
        {
            get
            {
                if (dayOfWeek == null)
                {
                    return "";
                }
                else
                {
                    return dayOfWeek;
                }
            }

            set
            {
                dayOfWeek = value;
            }
        }

        /// <summary>
        /// Base_Interval is kept as text; null reads as "", and no interval is parsed.
        /// </summary>
        public string Base_Interval
        {
            get
            {
                if (base_Interval == null)
                {
                    return "";
                }
                else
                {
                    return base_Interval;
                }
            }

            set
            {
                base_Interval = value;
            }
        }

        /// <summary>
        /// BaseDayOfWeek follows the same null-to-empty rule as DayOfWeek, with its own separate
        /// field.
        /// </summary>
        public string BaseDayOfWeek
        {
            get
            {
                if (baseDayOfWeek == null)
                {
                    return "";
                }
                else
                {
                    return baseDayOfWeek;
                }
            }

            set
            {
                baseDayOfWeek = value;
            }
        }

        /// <summary>
        /// BaseDate_Time is text, like Date_Time, and stored separately from it.
        /// </summary>
        public string BaseDate_Time
        {
            get
            {
                if (baseDate_Time == null)
                {
                    return "";
                }
                else
                {
                    return baseDate_Time;
                }
            }

            set
            {
                baseDate_Time = value;
            }
        }

        /// <summary>
        /// BaseDayOfMonth reads the field basedayOfMonth, whose case differs in the middle of the
        /// name, not just the first letter.
        /// </summary>
        public string BaseDayOfMonth
        {
            get
            {
                if (basedayOfMonth == null)
                {
                    return "";
                }
                else
                {
                    return basedayOfMonth;
                }
            }

            set
            {
                basedayOfMonth = value;
            }
        }

        /// <summary>
        /// Kept as a string rather than a bool, so callers testing it must expect "" when it is
        /// unset.
        /// </summary>
        public string RunMorethanOncePerDay
        {
            get
            {
                if (runMorethanOncePerDay == null)
                {
                    return "";
                }
                else
                {
                    return runMorethanOncePerDay;
                }
            }

            set
            {
                runMorethanOncePerDay = value;
            }
        }

        /// <summary>
        /// TimeBetweenBackups is text; null reads as "", and no time span is parsed here.
        /// </summary>
        public string TimeBetweenBackups
        {
            get
            {
                if (timeBetweenBackups == null)
                {
                    return "";
                }
                else
                {
                    return timeBetweenBackups;
                }
            }

            set
            {
                timeBetweenBackups = value;
            }
        }

        /// <summary>
        /// NoOfTimes is text, not a count; no number is parsed or range-checked.
        /// </summary>
        public string NoOfTimes
        {
            get
            {
                if (noOfTimes == null)
                {
                    return "";
                }
                else
                {
                    return noOfTimes;
                }
            }

            set
            {
                noOfTimes = value;
            }
        }

        /// <summary>
        /// ConsolidateFrequency is returned as stored, with null mapped to "".
        /// </summary>
        public string ConsolidateFrequency
        {
            get
            {
                if (consolidateFrequency == null)
                {
                    return "";
                }
                else
                {
                    return consolidateFrequency;
                }
            }

            set
            {
                consolidateFrequency = value;
            }
        }

        /// <summary>
        /// Compression is a free string; no allowed values are enforced here.
        /// </summary>
        public string Compression
        {
            get
            {
                if (compression == null)
                {
                    return "";
                }
                else
                {
                    return compression;
                }
            }

            set
            {
                compression = value;
            }
        }


        /// <summary>
        /// imgPasswordEncryption reads the field ImgPasswordEncryption, following the same
        /// case-swap pattern as imgPassword.
        /// </summary>
        public string imgPasswordEncryption
        {
            get
            {
                if (ImgPasswordEncryption == null)
                {
                    return "";
                }
                else
                {
                    return ImgPasswordEncryption;
                }
            }

            set
            {
                ImgPasswordEncryption = value;
            }
        }

        /// <summary>
        /// Zero reads as 3, whether it was never set or set explicitly, so a limit of 0 can never
        /// be read back; any other value, negative included, is returned as stored. Example: after
        /// setting 0 the getter returns 3, and after setting 5 it returns 5.
        /// </summary>
        public int RetentionLimit
        {
            get
            {
                if (retentionLimit == 0)
                {
                    return 3;
                }
                else
                {
                    return retentionLimit;
                }
            }

            set
            {
                retentionLimit = value;
            }
        }

        /// <summary>
        /// Both branches return the stored value, so zero reads as zero and, unlike RetentionLimit,
        /// no default is substituted.
        /// </summary>
        public int spansizeinMB
        {
            get
            {
                if (SpansizeinMB == 0)
                {
                    return 0;
                }
                else
                {
                    return SpansizeinMB;
                }
            }

            set
            {
                SpansizeinMB = value;
            }
        }

    }
}
