using System.Collections.ObjectModel;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// The computer whose backup jobs are shown, and its jobs. Kept in static fields, since the
    /// jobs window reads them through a new instance.
    /// </summary>
    public class AllComputersViewModel
    {
        private static string hostIP;
        private static ObservableCollection<JobsConfigured> jobList = new ObservableCollection<JobsConfigured>();

        public string HostIP
        {
            get { return hostIP; }
            set { hostIP = value; }
        }

        public ObservableCollection<JobsConfigured> JobList
        {
            get { return jobList; }
            set { jobList = value; }
        }
    }
}
