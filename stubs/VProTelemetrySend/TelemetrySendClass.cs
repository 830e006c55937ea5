// Stand-in for the COM telemetry sender VProTelemetrySend (absent): no network; each payload is
// appended, with the site and URL it was meant for, to VProTelemetrySend.log in the temp folder.
using System;
using System.IO;

namespace VProTelemetrySend
{
    public class TelemetrySendClass
    {
        public static readonly string OutboxPath = Path.Combine(Path.GetTempPath(), "VProTelemetrySend.log");

        public int RetryCount { get; set; }

        public void SendDataToServer(string data, string intSite, string intUrl, string extSite, string extUrl, int flags)
        {
            File.AppendAllText(OutboxPath, string.Format("{0:u} {1}{2}{3}{4}", DateTime.Now, extSite, extUrl, data, Environment.NewLine));
        }
    }
}
