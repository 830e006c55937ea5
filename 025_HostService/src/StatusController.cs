using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using VProObj;

namespace HostService
{
    /// <summary>
    /// api/v1|v2/Status/GetOverallStatus: this computer's protection status from the engine's alert policies;
    /// nothing is reported while no backup job is defined.
    /// </summary>
    public class StatusController : ApiController
    {
        [HttpGet]
        public HttpResponseMessage GetOverallStatus()
        {
            VProAuto.ProtectorAutoClass engine = JobsController.Connect();
            object volumes, policies;
            eALERTPOLICY_LEVEL level = engine.get_ComputerPolicyLevel(true, out volumes, out policies);
            string status = engine.ImageJobs.Length == 0 ? Strings.NOT_REPORTED
                : level == eALERTPOLICY_LEVEL.ALERTPOLICY_ERROR ? Strings.AT_RISK
                : level == eALERTPOLICY_LEVEL.ALERTPOLICY_NONE ? Strings.BACKED_UP : Strings.ATTENTION_NEEDED;
            return Request.CreateResponse(HttpStatusCode.OK, new Dictionary<string, string> { { Strings.OVERALL_STATUS, status } });
        }
    }
}
