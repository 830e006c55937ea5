/*
 * Holds a shared company-name constant plus a download attempt limit of 3 and a 10000 ms wait,
 * which stay writable at runtime.
 */
namespace VxUpdate
{
    public class VxUpdateStatics
    {
        public const string company_Name = "Gardetec Technologies LLC";        
        public static int MAX_ATTEMPTS_FOR_DOWNLOADING_PACKAGES = 3;
        public static int WAIT_TIME_BETWEEN_DOWNLOAD_ATTEMPTS = 10000; // 10 secs
    }
}
