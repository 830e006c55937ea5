using System;
using System.Collections.Generic;

namespace VxUpdate
{
    /// <summary>
    /// A name/value flag. The parameterless form starts both parts as empty strings rather than
    /// null.
    /// </summary>
    public class KeyPair
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public KeyPair(string key, string value)
        {
            Key = key;
            Value = value;
        }
        public KeyPair()
        {
            Key = string.Empty;
            Value = string.Empty;
        }
    }
    public class AvailableUpdates
    {
        public string Title { get; set; }
        public string BuildVersion { get; set; }
        public string Package { get; set; }
        public string downloadURL { get; set; }
        public string PubDate { get; set; }
        public string betaKey { get; set; }
        /// <summary>
        /// CacheDownloadPath, CacheDownloadTime and IsCached are set together by FileDownloader,
        /// and only after a successful download.
        /// </summary>
        public string CacheDownloadPath { get; set; }
        public bool IsCached = false;
        // Initialized to false because when a client wants to download they can just 
        // start downloading without updating this value.  Once downloading begins 
        // this should be set to true.  There is not get or set method for this 
        // reason.  Just don't let the client access this variable and manipulate
        // it directly. 
        public bool IsDownloading = false;
        // isMeetsDependencies specifies whether a package has met all of its
        // dependencies.  When isMeetsDependencies is true the client would be told
        // it can download it.  This state should only be true after all
        // dependencies are installed!
        public bool IsMeetsDependencies = true;
        public DateTime CacheDownloadTime { get; set;}
        public Guid Guid { get; set; }
        
        public List<Guid> DependencyGuids { get; set; }
        public int SequenceNumber { get; set; }
        public int FeaturePackNumber { get; set; }
        public int HotFixNumber { get; set; }
        /// <summary>
        /// Type is written and read by enum name, so renaming a member stops existing update files
        /// from parsing.
        /// </summary>
        public UpdateType Type { get; set; }

        /// <summary>
        /// This is a set of key value pair that allow product specicif defintions like product 
        /// edition.  The code will pass/fail if the key does not exist or if the key value doesn't match.
        /// </summary>
        public List<KeyPair> ProductCustomFlags { get; set; }

        /// <summary>
        /// Both lists start empty so the parser can add entries without null checks.
        /// </summary>
        public AvailableUpdates()
        {
            DependencyGuids = new List<Guid>();
            ProductCustomFlags = new List<KeyPair>();
        }

        /// <summary>
        /// ProductCustomFlags starts empty here, and the cache fields keep their defaults until a
        /// download completes.
        /// </summary>
        public AvailableUpdates(UpdateInfo info)
        {
            DependencyGuids = new List<Guid>();
            this.Title = info.title;
            this.BuildVersion = info.buildVersion;
            this.Guid = info.updateGuid;
            this.DependencyGuids = info.dependencyGuids;
            this.Type = info.type;
            this.FeaturePackNumber = info.featurePackNumber;
            this.SequenceNumber = info.SequenceNumber;
            this.HotFixNumber = info.hotfixNumber;
            this.PubDate = info.pubDate;
            this.downloadURL = info.downloadURL;
            this.betaKey = info.betaKey;
            this.ProductCustomFlags = new List<KeyPair>();
        }
    }
}
