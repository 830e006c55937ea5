/*
 * Sits over the counter collection singleton: each Increment method builds metadata from its
 * arguments and increments "NumSucceeded" when error is 0 or "NumFailed" otherwise, under the
 * given source name. TelemetryXml flushes counters to the registry, then returns the XML from the
 * root element onward. RegistryBasePath forwards to the collection, whose setter reloads the
 * stored counters.
 */
using System;

namespace VxUpdate
{
    public class VxUTelemetryHelper : IVxUTelemetryHelper
    {
        static IVxUTelemetryHelper _instance = null;

        public static IVxUTelemetryHelper Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new VxUTelemetryHelper();
                return _instance;
            }
            set { _instance = value; }
        }

          public string TelemetryXml  
        { 
            get {
                string returnedString = VxUTelemetryCountersCollection.Instance.GetTelemetryXml(true);
            //remove the doctype string, so only the <VxUpdateApiTelemetry ...> is sent
                string findString = "<VxUpdateApiTelemetry ";
                // Takes the text from the first case-insensitive match of "<VxUpdateApiTelemetry
                // ", dropping the XML declaration before it; each read also flushes the counters.
                return returnedString.Substring(returnedString.IndexOf(findString, StringComparison.InvariantCultureIgnoreCase));
            }
        }

        VxUTelemetryHelper() {}

        /// <summary>
        /// Backslashes are trimmed from both ends here, and the collection's setter then trims
        /// trailing ones again.
        /// </summary>
        public string RegistryBasePath { get { return VxUTelemetryCountersCollection.Instance.RegistryBasePath; } set 
        { VxUTelemetryCountersCollection.Instance.RegistryBasePath = value.Trim(new char[] { '\\' }); }  }

        public void IncrementPIDCounter(string sourceName, Guid productId, int error)
        {
            // For example, error 0 gives NumSucceeded with metadata {ProductId, null}, while error
            // 5 gives NumFailed with ProductId and Error=5.
            VxUTelemetryMetadata idMd = new VxUTelemetryMetadata("ProductId", productId, true);
            VxUTelemetryMetadata errMd = null;
            string counterName = "";
            if (error != 0)
            {
                errMd = new VxUTelemetryMetadata("Error", error, true);
                counterName = "NumFailed";                
            }
            else
            {
                counterName = "NumSucceeded";                
            }
            VxUTelemetryMetadata[] mdArr = new VxUTelemetryMetadata[] { idMd, errMd };            

            VxUTelemetryCountersCollection.Instance.IncrementCounter(sourceName, counterName, mdArr);
        }

        public void IncrementBoolCounter(string sourceName, string boolName, bool bIsTrue, int error)
        {
            // Same pattern as IncrementPIDCounter, but the first metadata entry is the named
            // boolean instead of a product id.
            VxUTelemetryMetadata idMd = new VxUTelemetryMetadata(boolName, bIsTrue, true);
            VxUTelemetryMetadata errMd = null;
            string counterName = "";
            if (error != 0)
            {
                errMd = new VxUTelemetryMetadata("Error", error, true);
                counterName = "NumFailed";                
            }
            else
            {
                counterName = "NumSucceeded";                
            }
            VxUTelemetryMetadata[] mdArr = new VxUTelemetryMetadata[] { idMd, errMd };

            VxUTelemetryCountersCollection.Instance.IncrementCounter(sourceName, counterName, mdArr);
        }

        public void IncrementCounter(string callerName, int error)
        {
         
            // Error metadata is always included, even 0, so successes are recorded under a counter
            // keyed with an error value of 0.
            VxUTelemetryMetadata errMd = new VxUTelemetryMetadata("Error", error, true);
            string counterName = "";
            if (error != 0)
            {                
                counterName = "NumFailed";                
            }
            else
            {
                counterName = "NumSucceeded";                
            }

            VxUTelemetryMetadata[] mdArr = new VxUTelemetryMetadata[] { errMd };

            VxUTelemetryCountersCollection.Instance.IncrementCounter(callerName, counterName, mdArr);
        }

        public void FlushCounters()
        {
            VxUTelemetryCountersCollection.Instance.FlushCounters();
        }
    }
}
