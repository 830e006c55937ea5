using System;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// Contains the createIRPjob data deatils
    /// </summary>
    internal class CreateIRPjobData
    {
        /// <summary>
        /// Gets and sets Drives
        /// </summary>
        string Drives;
        /// <summary>
        /// Gets and sets Destpath
        /// </summary>
        string Destpath;
        /// <summary>
        /// Gets and sets network username
        /// </summary>
        string networkusername;
        /// <summary>
        /// Gets and sets networkpassword
        /// </summary>
        string networkpassword;
        /// <summary>
        /// Gets and sets imgPassword
        /// </summary>
        string ImgPassword;
        /// <summary>
        /// Gets and sets imgPasswordEncryption
        /// </summary>
        string ImgPasswordEncryption;
        /// <summary>
        /// Gets and sets scheduling
        /// </summary>
        string scheduling;
        /// <summary>
        /// Gets and sets DateTime
        /// </summary>
        string date_Time;
        /// <summary>
        /// Gets and sets Interval
        /// </summary>
        string interval;
        /// <summary>
        /// Gets and sets DayOfWeek
        /// </summary>
        string dayOfWeek;
        /// <summary>
        /// Gets and sets DayOfMonth
        /// </summary>
        string dayOfMonth;
        /// <summary>
        /// Gets and sets compression
        /// </summary>
        string compression;
        /// <summary>
        /// Gets and sets RetentionLimit
        /// </summary>
        int retentionLimit;
        /// <summary>
        /// Gets and sets SpansizeinMB
        /// </summary>
        int SpansizeinMB;

        /// <summary>
        /// Creates Instance for <see cref="CreateIRPjobData"/>
        /// </summary>
        public CreateIRPjobData()
        {
        }

        /// <summary>
        /// Creates Instance for <see cref="CreateIRPjobData"/> with parameter
        /// </summary>
        /// <param name="drives">drives</param>
        /// <param name="destpath">destination Path</param>
        /// <param name="Networkusername">NetworkUserName</param>
        /// <param name="Networkpassword">NetworkPassord</param>
        /// <param name="imgPassword">ImagePassword</param>
        /// <param name="imgPasswordEncryption">ImagePasswordEncryption</param>
        /// <param name="Scheduling">Scheduling</param>
        /// <param name="Date_Time">DateTime</param>
        /// <param name="Interval">Interval</param>
        /// <param name="DayOfWeek">DayOfWeek</param>
        /// <param name="DayOfMonth">DayOfMonth</param>
        /// <param name="Compression">Compression</param>
        /// <param name="RetentionLimit">RetentionLimit</param>
        /// <param name="spansizeinMB">SpansizeinMB</param>
        public CreateIRPjobData(string drives, string destpath, string Networkusername, string Networkpassword, string imgPassword, string imgPasswordEncryption, string Scheduling,
            string Date_Time, string Interval, string DayOfWeek, string DayOfMonth, string Compression, int RetentionLimit, int spansizeinMB)
        {
            // Every string getter returns "" when its field is null, so consumers never see null.
            // Set a property to null to get the empty-string result back.
            this.Drives = drives;
            this.Destpath = destpath;
            this.networkusername = Networkusername;
            this.networkpassword = Networkpassword;
            this.ImgPassword = imgPassword;
            this.ImgPasswordEncryption = imgPasswordEncryption;
            this.scheduling = Scheduling;
            this.date_Time = Date_Time;
            this.interval = Interval;
            this.dayOfWeek = DayOfWeek;
            this.dayOfMonth = DayOfMonth;
            this.compression = Compression;
            this.retentionLimit = RetentionLimit;
            this.SpansizeinMB = spansizeinMB;
        }

        /// <summary>
        /// Gets and sets drives
        /// </summary>
        public string drives
        { get
            {
                // This is the null-to-empty rule shared by all the string properties. Whether the
                // field is null or was set to "", the getter returns the same "", so callers can't
                // tell the two apart.
                if(Drives==null)
                {
                    return "";
                        
                }
                else
                {
                    return Drives;
                }
            }
            set
            { this.Drives = value; }
        }
        /// <summary>
        /// Gets and sets destpath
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
            { this.Destpath = value; }
        }
        /// <summary>
        /// Gets and sets network username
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
            { this.networkusername = value; }
        }
        /// <summary>
        /// Gets and sets Network password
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
            { this.networkpassword = value; }
        }
        /// <summary>
        /// Gets and sets ImgPassword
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
            { this.ImgPassword = value; }
        }
        /// <summary>
        /// Gets and sets imgPasswordEncryption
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
            { this.ImgPasswordEncryption = value; }
        }
        /// <summary>
        /// Gets and sets scheduling
        /// </summary>
        public string Scheduling
        {
            get
            {
                if (scheduling == null)
                {
                    return "";
                }
                else
                {
                    return scheduling;
                }
            }
            set
            { this.scheduling = value; }
        }
        /// <summary>
        /// Gets and sets DATE Time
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
            { this.date_Time = value; }
        }
        /// <summary>
        /// Gets and sets Interval
        /// </summary>
        public string Interval
        {
            get
            {
                if (interval == null)
                {
                    return "";
                }
                else
                {
                    return interval;
                }
            }
            set
            { this.interval = value; }
        }
        /// <summary>
        /// Gets and sets DayOfWeek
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
            { this.dayOfWeek = value; }
        }
        /// <summary>
        /// Gets and sets DayOfMonth
        /// </summary>
        public string DayOfMonth
        {
            get
            {
                if (dayOfMonth == null)
                {
                    return "";
                }
                else
                {
                    return dayOfMonth;
                }
            }
            set
            { this.dayOfMonth = value; }
        }
        /// <summary>
        /// Gets and sets Compression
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
            { this.compression = value; }
        }
        /// <summary>
        /// Gets and sets RetentionLimit
        /// </summary>
        public int RetentionLimit
        {
            get
            {
                // Zero means not set, and the getter reports a limit of 3 instead. An explicit 0
                // therefore can't be stored visibly: setting 0 reads back as 3, while any other
                // value, including a negative one, is returned unchanged. Example: new
                // CreateIRPjobData() gives RetentionLimit 3, and setting 5 gives 5.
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
            { this.retentionLimit = value; }
        }
        /// <summary>
        /// Gets and sets SpansizeinMB
        /// </summary>
        public int spansizeinMB
        {
            get
            {
                // Both branches return the stored value, so zero is reported as zero. The getter
                // behaves as a plain pass-through.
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
            { this.SpansizeinMB = value; }
        }
    }
}
