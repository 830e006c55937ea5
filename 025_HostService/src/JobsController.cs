using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using VProAuto;
using VProObj;

namespace HostService
{
    /// <summary>
    /// api/v1|v2/Jobs/{action}/{id}: the backup jobs of this computer's engine. Running or removing
    /// a job is refused while the engine's licence is expired or absent.
    /// </summary>
    public class JobsController : ApiController
    {
        /// <summary>
        /// Shared by every request and by RecoveryPointsController. It is set only under the lock
        /// in Connect.
        /// </summary>
        private static ProtectorAutoClass engine;

        /// <summary>The service's one connection to this computer's engine, so that every request sees the same jobs.</summary>
        internal static ProtectorAutoClass Connect()
        {
            // This is the same lock AddJob takes. Monitor locks are reentrant, so AddJobLocked can
            // call Connect while holding it.
            lock (typeof(JobsController))
            {
                if (engine == null)
                {
                    // engine is assigned only after Connect returns, so a failed connection leaves
                    // it null and the next request tries again.
                    ProtectorAutoClass connected = new ProtectorAutoClass();
                    connected.Connect(Environment.MachineName);
                    engine = connected;
                }
                return engine;
            }
        }

        [HttpGet]
        public HttpResponseMessage GetJobs()
        {
            // Full-image jobs are reported as "IRP" and every other type as "RPS". An empty list
            // still answers 200, with a different message.
            JobsConfigured[] jobs = Connect().ImageJobs.Cast<ImageJob>()
                .Select(job => new JobsConfigured(job.ID, job.DisplayName, job.Type == eIMAGE_TYPE.E_IMAGE_TYPE_FULL ? "IRP" : "RPS")).ToArray();
            return Request.CreateResponse(HttpStatusCode.OK, new { Message = jobs.Length == 0 ? Strings.BACKUP_JOBS_NOT_DEFINED : Strings.GET_BACKUP_JOBS, Jobs = jobs });
        }

        [HttpPost]
        public HttpResponseMessage RunJob(string id)
        {
            return OnJob(id, (engine, job) => { engine.RunJob(job, job.Type); return Strings.BACKUP_JOB_RUN_SUCCESSFULLY; });
        }

        [HttpPost]
        public HttpResponseMessage RemoveJob(string id)
        {
            return OnJob(id, (engine, job) => { engine.RemoveImageJob(job.ID); return Strings.REMOVED_BACKUP_JOB_SUCCESSFULLY; });
        }

        /// <summary>
        /// The checks run in this order: ID format (400), licence (403), then job exists (404).
        /// Only after all three does work run. Removing a job is gated by the licence just like
        /// running one.
        /// </summary>
        private HttpResponseMessage OnJob(string id, Func<ProtectorAutoClass, ImageJob, string> work)
        {
            Guid guid;
            if (!Guid.TryParse(id, out guid))
            {
                return Request.CreateResponse(HttpStatusCode.BadRequest, Strings.NOT_VALID_GUID_FORMAT);
            }
            ProtectorAutoClass engine = Connect();
            AgentLicense license = engine.get_LicenseEx(null, null) as AgentLicense;
            // Allowed only when a licence object exists, is not expired, and is either installed
            // or a trial.
            if (license == null || license.Expired || !(license.LicenseInstalled || license.TrialVersion))
            {
                return Request.CreateResponse(HttpStatusCode.Forbidden, Strings.TRAIL_VERSION_OF_GALNODEX_EXPIRED);
            }
            // The engine is always asked with the braced form, e.g.
            // "{3f2504e0-4f89-11d3-9a0c-0305e82c3301}", whatever form the request used.
            ImageJob job = engine.get_ImageJob(guid.ToString("B")) as ImageJob;
            if (job == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, Strings.BACKUP_JOB_DOES_NOT_EXIST);
            }
            return Request.CreateResponse(HttpStatusCode.OK, work(engine, job));
        }

        /// <summary>api/v1/Jobs/AddIRPJob?keepExisting=: a job of independent recovery points (full images each time).</summary>
        [HttpPost]
        public HttpResponseMessage AddIRPJob([FromBody] CreateJobData data, bool keepExisting)
        {
            return AddJob(data, keepExisting, eIMAGE_TYPE.E_IMAGE_TYPE_FULL, Strings.BACKUP_JOB_TYPE_IRP);
        }

        /// <summary>api/v1/Jobs/AddRPSJob?keepExisting=: a job of a recovery point set (a base image and its incrementals).</summary>
        [HttpPost]
        public HttpResponseMessage AddRPSJob([FromBody] CreateJobData data, bool keepExisting)
        {
            return AddJob(data, keepExisting, eIMAGE_TYPE.E_IMAGE_TYPE_INCREMENTAL, Strings.BACKUP_JOB_TYPE_RPS);
        }

        /// <summary>
        /// Checks the job data the monitor sends and adds the job to the engine. Without keepExisting the
        /// engine's jobs are removed first; with it, a job of the same type may not back up the same volume twice.
        /// </summary>
        private HttpResponseMessage AddJob(CreateJobData data, bool keepExisting, eIMAGE_TYPE type, string name)
        {
            // One request at a time checks and changes the shared engine's jobs.
            lock (typeof(JobsController))
            {
                return AddJobLocked(data, keepExisting, type, name);
            }
        }

        private HttpResponseMessage AddJobLocked(CreateJobData data, bool keepExisting, eIMAGE_TYPE type, string name)
        {
            // data is null when the body is missing or cannot be bound. drives must name at least
            // one volume.
            if (data == null || string.IsNullOrEmpty(data.drives))
            {
                return Request.CreateResponse(HttpStatusCode.BadRequest, Strings.INPUT_NOT_VALID);
            }
            ProtectorAutoClass engine = Connect();
            Volume[] all = engine.Volumes.Cast<Volume>().ToArray();
            // "All" anywhere in the text, even inside a longer name, selects every valid volume.
            // Otherwise "C;D:" picks two volumes, and an unknown name becomes null.
            Volume[] volumes = data.drives.Contains("All") ? all.Where(v => v.Valid).ToArray()
                : data.drives.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(d => FindVolume(all, d)).ToArray();
            // An empty selection or any unknown name is refused before validity is checked.
            if (volumes.Length == 0 || volumes.Contains(null))
            {
                return Request.CreateResponse(HttpStatusCode.BadRequest, Strings.ERR_CREATE_BACKUP_INVALID_VOLUME);
            }
            if (volumes.Any(v => !v.Valid))
            {
                return Request.CreateResponse(HttpStatusCode.BadRequest, Strings.VPRO_ERR_SOURCE_VOLUME_INVALID);
            }
            // An empty password means no password; 1 to 3 characters are refused.
            if (data.imgPassword.Length > 0 && data.imgPassword.Length < 4)
            {
                return Request.CreateResponse(HttpStatusCode.BadRequest, Strings.VPRO_ERR_IMAGEJOB_SHORT_PASSWORD);
            }
            DateTime start;
            // Only the exact text "true" turns scheduling on. Date_Time must then parse in the
            // service's current culture.
            if (data.Scheduling == "true" && !DateTime.TryParse(data.Date_Time, out start))
            {
                return Request.CreateResponse(HttpStatusCode.BadRequest, Strings.VPRO_ERROR_INVALID_DATE_TIME);
            }
            FolderLocationClass location;
            string destination = data.destpath.Trim();
            // Both \\server\share and //server/share count as network paths, and they need a user
            // name.
            if (destination.StartsWith(@"\\") || destination.StartsWith("//"))
            {
                if (data.Networkusername.Length == 0)
                {
                    return Request.CreateResponse(HttpStatusCode.BadRequest, Strings.ERR_CREDENTIALS_REQUIRED);
                }
                location = new NetworkLocationClass { NetworkUser = data.Networkusername, NetworkPassword = data.Networkpassword };
            }
            else if (destination.Length == 0)
            {
                return Request.CreateResponse(HttpStatusCode.BadRequest, Strings.ERR_CREATE_BACKUP_INVALID_DESTINATION);
            }
            else
            {
                string root;
                // GetFullPath resolves a relative path against the service's current directory,
                // and a malformed path gives 400. For example, "D:\Backups" has the root "D:\",
                // which FindVolume matches to volume "D".
                try { root = Path.GetPathRoot(Path.GetFullPath(destination)); }
                catch (Exception) { return Request.CreateResponse(HttpStatusCode.BadRequest, string.Format(Strings.NOT_VALID_V2I_PATH_2, destination)); }
                if (FindVolume(all, root) == null)
                {
                    return Request.CreateResponse(HttpStatusCode.BadRequest, string.Format(Strings.NOT_VALID_V2I_PATH_1, root));
                }
                location = new FolderLocationClass();
            }
            // The trimmed path is stored as sent, not in its full form.
            location.Path = destination;
            ImageJob[] existing = engine.ImageJobs.Cast<ImageJob>().ToArray();
            string removed = "";
            if (keepExisting)
            {
                // A conflict arises only when a job of the same type already covers one of the
                // chosen volumes. A full job and an incremental job may share a volume.
                if (existing.Any(job => job.Type == type && job.Volumes.Any(id => volumes.Any(v => v.IsID(id)))))
                {
                    return Request.CreateResponse(HttpStatusCode.Conflict, Strings.VPRO_ERR_VOLUME_ALREADY_TRACKED);
                }
            }
            else if (existing.Length > 0)
            {
                // Without keepExisting, every existing job is removed, whatever its type, before
                // the new one is added.
                foreach (ImageJob job in existing) engine.RemoveImageJob(job.ID);
                removed = string.Format(Strings.REMOVED_BACKUP_JOB_SUCCESSFULLY_WITH_COUNT, existing.Length) + Environment.NewLine;
            }
            // RunOnce is true unless scheduling is on. IncrementalSupport is set only for RPS
            // jobs.
            ImageJobClass added = new ImageJobClass
            {
                DisplayName = name, Type = type, IncrementalSupport = type == eIMAGE_TYPE.E_IMAGE_TYPE_INCREMENTAL,
                Volumes = volumes.Select(v => (object)v.ID).ToArray(), Compression = Compression(data.Compression),
                PasswordProtected = data.imgPassword.Length > 0, Password = data.imgPassword, Encryption = Encryption(data.imgPasswordEncryption),
                Quota = data.RetentionLimit, SpanSizeMB = data.spansizeinMB, RunOnce = data.Scheduling != "true"
            };
            added.set_Location("", location);
            try
            {
                // Only a COMException becomes 500; any other exception leaves the method.
                engine.AddImageJob(added);
            }
            catch (COMException)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, Strings.ERR_CREATE_BACKUP_JOB);
            }
            return Request.CreateResponse(HttpStatusCode.OK, removed + Strings.BACKUP_JOB_ADDED_SUCCESSFULLY);
        }

        /// <summary>The volume a drive letter ("C", "C:", "C:\\") or mount point names.</summary>
        internal static Volume FindVolume(Volume[] volumes, string drive)
        {
            // "C", "C:" and "C:\" all reduce to "C". IDs are reduced the same way and compared
            // ignoring case.
            string name = drive.Trim().TrimEnd(':', '\\', '/');
            return volumes.FirstOrDefault(v => string.Equals(v.ID.TrimEnd(':', '\\', '/'), name, StringComparison.OrdinalIgnoreCase));
        }

        private static eIMAGE_COMPRESSION Compression(string compression)
        {
            // Matching is exact and case-sensitive. "Medium" maps to OPTIMAL, and empty or unknown
            // text maps to STANDARD.
            switch (compression)
            {
                case "None": return eIMAGE_COMPRESSION.COMPRESSION_NONE;
                case "Medium": return eIMAGE_COMPRESSION.COMPRESSION_OPTIMAL;
                case "High": return eIMAGE_COMPRESSION.COMPRESSION_HIGH;
                default: return eIMAGE_COMPRESSION.COMPRESSION_STANDARD;
            }
        }

        private static eIMAGE_ENCRYPTION Encryption(string encryption)
        {
            // "std" gives AES-128, and "medium" and "high" both give AES-256. Anything else, "Std"
            // and "" included, gives no encryption.
            switch (encryption)
            {
                case "std": return eIMAGE_ENCRYPTION.eIMAGE_ENCRYPTION_AES_128;
                case "medium": case "high": return eIMAGE_ENCRYPTION.eIMAGE_ENCRYPTION_AES_256;
                default: return eIMAGE_ENCRYPTION.ENCRYPTION_NONE;
            }
        }
    }

    /// <summary>
    /// The job data the monitor posts to AddIRPJob and AddRPSJob (its CreateIRPjobData and CreateRPSjobData): the
    /// fields both share that make the engine's job. Text left out reads as "".
    /// </summary>
    public class CreateJobData
    {
        private string Drives, Destpath, networkusername, networkpassword, ImgPassword, ImgPasswordEncryption, scheduling, date_Time, compression;

        /// <summary>
        /// Every text getter returns "" for null, so AddJobLocked can use Length and Trim without
        /// null checks. RetentionLimit and spansizeinMB are 0 when left out.
        /// </summary>
        public string drives { get { return Drives ?? ""; } set { Drives = value; } }
        public string destpath { get { return Destpath ?? ""; } set { Destpath = value; } }
        public string Networkusername { get { return networkusername ?? ""; } set { networkusername = value; } }
        public string Networkpassword { get { return networkpassword ?? ""; } set { networkpassword = value; } }
        public string imgPassword { get { return ImgPassword ?? ""; } set { ImgPassword = value; } }
        public string imgPasswordEncryption { get { return ImgPasswordEncryption ?? ""; } set { ImgPasswordEncryption = value; } }
        public string Scheduling { get { return scheduling ?? ""; } set { scheduling = value; } }
        public string Date_Time { get { return date_Time ?? ""; } set { date_Time = value; } }
        public string Compression { get { return compression ?? ""; } set { compression = value; } }
        public int RetentionLimit { get; set; }
        public int spansizeinMB { get; set; }
    }
}
