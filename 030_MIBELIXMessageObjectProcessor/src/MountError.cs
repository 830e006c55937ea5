using System.Collections.Generic;
using MIBELIX.MIBELIXObjects;
using Microsoft.Win32;
using System.Security.Principal;
using System.Security;

namespace MIBELIX.MessageObjectProcessor
{
    /// <summary>
    /// Collects mount failures per error code with a severity for FileSystemNotSupportedException.
    /// </summary>
    public class MountError
    {
        /// <summary>
        /// Only the first file seen for each error code is kept; later duplicates are skipped by
        /// AddFailure, which still counts them.
        /// </summary>
        public MountError() { this.FailedFileAndDate = new Dictionary<uint, string>(); }
        /// <summary>Every image that failed to mount, those whose error code is already listed included.</summary>
        public int FailedCount { get; private set; }
        public void AddFailure(uint code, string fileAndDate)
        {
            FailedCount++;
            if (!FailedFileAndDate.ContainsKey(code))
                FailedFileAndDate.Add(code, fileAndDate);
        }
        //one error code can maps to many files, actually only one file will be reserved.
        public Dictionary<uint, string> FailedFileAndDate
        {
            get;
            private set;
        }
        public MountErrorSeverity Severity
        {
            get;
            set;
        }
        public uint MountErrorCode
        {
            get;
            set;
        }
    }

}
