// Stand-in for the backup engine's automation root (VProAuto.ProtectorAuto): removing a conversion job.
using System;

namespace VProAuto
{
    public partial class ProtectorAutoClass
    {
        public void RemoveConversionJob(object id) { conversionJobs.RemoveAll(x => x.ID == Convert.ToString(id)); }
    }
}
