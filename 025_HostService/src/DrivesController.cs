using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using VProObj;

namespace HostService
{
    /// <summary>
    /// api/v1|v2/Drives/GetDrives: this computer's volumes as the engine sees them; those it cannot back up
    /// are listed apart.
    /// </summary>
    public class DrivesController : ApiController
    {
        [HttpGet]
        public HttpResponseMessage GetDrives()
        {
            Volume[] volumes = JobsController.Connect().Volumes.Cast<Volume>().ToArray();
            return Request.CreateResponse(HttpStatusCode.OK, new Dictionary<string, object>
            {
                { Strings.GET_DRIVES, volumes.Where(v => v.Valid).Select(v => new { v.ID, v.DisplayName, v.FileSystem, v.SizeMB, v.FreeSpaceMB }).ToArray() },
                { Strings.EXCLUDED_INVALID_DRIVES, volumes.Where(v => !v.Valid).Select(v => v.ID).ToArray() }
            });
        }
    }
}
