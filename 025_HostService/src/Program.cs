using System.ServiceProcess;

namespace HostService
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        private static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
            {
                new Service1()
            };
            // Blocks until the service control manager stops the service, so this process only
            // works when run as a service.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
