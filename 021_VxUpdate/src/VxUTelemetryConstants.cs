/*
 * Holds the shared names for the telemetry code: the registry location and key under which API
 * call counters are kept, the version and element names of the telemetry XML, the success and
 * failure counter names, and the metadata names (product id, error, download flag) attached to
 * counters.
 */
namespace VxUpdate
{
	public class VxUTelemetryConstants
	{
		public const string TELEMETRY_DEFAULT_REG_ROOT = @"\Gardetec\Backup Exec For Windows\Common\VxUpdate\21.0";
		public const string TELEMETRY_REG_KEY = @"\VxUpdateApiTelemetry";
		public const string TELEMETRY_XML_VERSION = "21.0";
		public const string TELEMETRY_XML_ROOT = "VxUpdateApiTelemetry";
		public const string TELEMETRY_XML_COUNTERS_ROOT_ELEMENT_NAME = "VxUTelemetryCounters";
		public const string TELEMETRY_COUNTER_NAME_NUM_SUCCEEDED = "NumSucceeded";
		public const string TELEMETRY_COUNTER_NAME_NUM_FAILED = "NumFailed";
		public const string TELEMETRY_METADATA_NAME_PID = "ProductId";
        public const string TELEMETRY_METADATA_NAME_ERROR = "Error";
        public const string TELEMETRY_METADATA_NAME_DOWNLOAD_FIRST = "DownloadFirst";

    }
}
