using System;
using System.Linq;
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
        private static ProtectorAutoClass Connect()
        {
            ProtectorAutoClass engine = new ProtectorAutoClass();
            engine.Connect(Environment.MachineName);
            return engine;
        }

        [HttpGet]
        public HttpResponseMessage GetJobs()
        {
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

        private HttpResponseMessage OnJob(string id, Func<ProtectorAutoClass, ImageJob, string> work)
        {
            Guid guid;
            if (!Guid.TryParse(id, out guid))
            {
                return Request.CreateResponse(HttpStatusCode.BadRequest, Strings.NOT_VALID_GUID_FORMAT);
            }
            ProtectorAutoClass engine = Connect();
            AgentLicense license = engine.get_LicenseEx(null, null) as AgentLicense;
            if (license == null || license.Expired || !(license.LicenseInstalled || license.TrialVersion))
            {
                return Request.CreateResponse(HttpStatusCode.Forbidden, Strings.TRAIL_VERSION_OF_GALNODEX_EXPIRED);
            }
            ImageJob job = engine.get_ImageJob(guid.ToString("B")) as ImageJob;
            if (job == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, Strings.BACKUP_JOB_DOES_NOT_EXIST);
            }
            return Request.CreateResponse(HttpStatusCode.OK, work(engine, job));
        }
    }
}
