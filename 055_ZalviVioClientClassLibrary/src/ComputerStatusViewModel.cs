/*
 * Presents one ProtectionInfo snapshot as read-only properties for binding. Replacing
 * ProtectionData raises change notifications for six of the getters; the constructor goes through
 * the same setter. Every getter reads through ProtectionData, so it must be non-null whenever a
 * binding reads a value.
 */
using System;

namespace ZalviVio.Client.ClassLibrary
{
    public class ComputerStatusViewModel : AlertInfoViewModel
    {
        public const int SUPPORTED_VERSION_ONWARDS = 16;

        ProtectionInfo protectionInfo;

        public ComputerStatusViewModel(ProtectionInfo protectionInfo)
        {
            ProtectionData = protectionInfo;
        }

        public ProtectionInfo ProtectionData
        {
            get { return protectionInfo; }
            set
            {
                // Stores the value without an equality check, so assigning the same object again
                // still raises every notification.
                protectionInfo = value;
                this.RaisePropertyChanged(() => this.Status);
                this.RaisePropertyChanged(() => this.Description);
                this.RaisePropertyChanged(() => this.OSInfo);
                this.RaisePropertyChanged(() => this.AgentNameAndVersion);
                this.RaisePropertyChanged(() => this.LastUpdateTime);
                this.RaisePropertyChanged(() => this.LicenseInfo);
            }
        }

        public BackupProtectionStatus Status
        {
            get { return ProtectionData.Status; }
        }

        public string Description
        {
            get { return ProtectionData.Description; }
        }

        public string OSInfo
        {
            get { return ProtectionData.OSVersion; }
        }

        public string HostName
        {
            // Also goes through Connection, which must be non-null as well.
            get { return ProtectionData.Connection.HostName; }
        }


        public DateTime? LastUpdateTime
        {
            // A null update time from ProtectionData is passed through as null.
            get { return ProtectionData.RecentUpdateTime; }
        }

        public string AgentNameAndVersion
        {
            // The two parts are joined with no separator; for example, "Agent" and "2.1" become
            // "Agent2.1".
            get { return ProtectionData.AgentName + ProtectionData.AgentVersion; }
        }

        public LicenseStatus LicenseInfo
        {
            get { return ProtectionData.LicenseInfo; }
        }

        /// <summary>
        /// Turns the license enum into a localized string; any value other than TrialPeriod,
        /// Activated or Expired falls through to the LICENSE_UNKNOWN text.
        /// </summary>
        public string LicenseData
        {
            get
            {
                if (ProtectionData.LicenseInfo == LicenseStatus.TrialPeriod)
                {
                    return Resources.StringTable.GetString("LICENSE_TRIALPERIOD");
                }
                else if (ProtectionData.LicenseInfo == LicenseStatus.Activated)
                {
                    return Resources.StringTable.GetString("LICENSE_ACTIVATED");
                }
                else if (ProtectionData.LicenseInfo == LicenseStatus.Expired)
                {
                    return Resources.StringTable.GetString("LICENSE_EXPIRED");
                }
                else
                {
                    return Resources.StringTable.GetString("LICENSE_UNKNOWN");
                }
            }
        }
    }
}
