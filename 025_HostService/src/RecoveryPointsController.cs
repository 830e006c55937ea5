using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using VProObj;

namespace HostService
{
    /// <summary>
    /// api/v1|v2/RecoveryPoints/GetRecoveryPoints/{drive}: the recovery points the engine holds of one volume,
    /// with the job that made each and where it is stored.
    /// </summary>
    public class RecoveryPointsController : ApiController
    {
        [HttpGet]
        public HttpResponseMessage GetRecoveryPoints(string id)
        {
            // Uses the same shared engine connection as JobsController.
            VProAuto.ProtectorAutoClass engine = JobsController.Connect();
            // A missing id is passed as "", so FindVolume never gets null.
            Volume volume = JobsController.FindVolume(engine.Volumes.Cast<Volume>().ToArray(), id ?? "");
            // No matching volume, no image list and an empty list all answer 404.
            if (volume == null || volume.Images == null || volume.Images.Length == 0)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, Strings.RECOVERY_POINTS_NOT_FOUND);
            }
            // The job name falls back to the image's own recorded name when the engine gives no
            // ImageJob for the image's JobID.
            return Request.CreateResponse(HttpStatusCode.OK, new Dictionary<string, object>
            {
                { Strings.RECOVERYPOINT_DETAILS, volume.Images.Cast<Image>().Select(image => new Dictionary<string, object>
                    {
                        { Strings.BACKUP_JOB_NAME, (engine.get_ImageJob(image.JobID) as ImageJob)?.DisplayName ?? image.DisplayJobName },
                        { Strings.BACKUP_DESTINATION, image.DisplayFilename },
                        { "Timestamp", image.Timestamp },
                        { "Type", image.Type.ToString() }
                    }).ToArray() }
            });
        }
    }
}
