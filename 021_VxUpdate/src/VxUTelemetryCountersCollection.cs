/*
 * Keeps usage counters in memory, keyed by source, counter name and metadata string, and stores
 * them as binary-serialized blobs under an HKLM subkey. Setting RegistryBasePath selects the
 * subkey and calls InitCounters, which merges each stored counter, letting the later LastUpdateDT
 * win over one already in memory. GetCounter and IncrementCounter create counters on demand.
 * FlushCounters writes every counter back as a registry value named by its dictionary key, and the
 * finalizer calls it too. GenerateXml renders TelemetryVersion and the counter list through
 * XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;

namespace VxUpdate
{    
    /// <summary>
    /// Names the root element &lt;VxUpdateApiTelemetry&gt;, the text VxUTelemetryHelper searches
    /// for to strip the XML declaration.
    /// </summary>
    [XmlRoot("VxUpdateApiTelemetry")]
    public class VxUTelemetryCountersCollection : IVxUTelemetryCountersCollection
    {
        string _sRegistryBasePath;

        /// <summary>
        /// The base path plus "\VxUpdateApiTelemetry"; InitCounters and FlushCounters both open it
        /// with CreateSubKey, which creates it when absent.
        /// </summary>
        string _regRoot;

        static IVxUTelemetryCountersCollection _instance =null;
        
        string _telemetryXmlVersion = "21.0";

        /// <summary>
        /// Sorted by key, so serialization and CounterList both list counters in key order.
        /// </summary>
        SortedDictionary<string, VxUTelemetryCounter> _counterDict;

        /// <summary>
        /// Written as an attribute on the root element.
        /// </summary>
        [XmlAttribute]
        public string TelemetryVersion
        {
            get { return _telemetryXmlVersion; }
            set { _telemetryXmlVersion = value; }
        }
        [XmlIgnore]
        public string RegistryBasePath { get { return _sRegistryBasePath; } set 
            { _sRegistryBasePath = value.TrimEnd(new char[]{'\\'}); _regRoot = _sRegistryBasePath + @"\VxUpdateApiTelemetry"; InitCounters(); } 
        }
        [XmlIgnore]
        public static IVxUTelemetryCountersCollection Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VxUTelemetryCountersCollection();                                        
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }        
        
        [XmlArray("VxUTelemetryCounters")]
        public List<VxUTelemetryCounter> CounterList
        {
            get { return _counterDict.Values.ToList(); }
            set {  }  // this function should never get called
        }

        /// <summary>
        /// Having no access modifier, this constructor is private, so only Instance creates one;
        /// the registry is not read until RegistryBasePath is set.
        /// </summary>
        VxUTelemetryCountersCollection()
        {
            _telemetryXmlVersion = "21.0";
            _sRegistryBasePath = @"\Gardetec\Backup Exec For Windows\Common\VxUpdate\21.0";
            _regRoot = _sRegistryBasePath + @"\VxUpdateApiTelemetry";
            _counterDict = new SortedDictionary<string, VxUTelemetryCounter>(); //use the Kvp string as the indexer/key
                    
        }
        /// <summary>
        /// Writes the in-memory counters to the registry when the object is finalized, on the
        /// finalizer thread.
        /// </summary>
        ~VxUTelemetryCountersCollection()
        {
            FlushCounters();
        }

        internal string GenerateDictionaryKeyString(IVxUTelemetryMetadataCollection cCollection)
        {            
            return GenerateDictionaryKeyString(cCollection.SourceName, cCollection.CounterName, cCollection.MDKeyString);
        }

        internal string GenerateDictionaryKeyString(VxUTelemetryCounter counter)
        {            
            return GenerateDictionaryKeyString(counter.SourceName, counter.CounterName, counter.CounterKeyString);
        }

        internal string GenerateDictionaryKeyString(string sourceName, string counterName, string counterKeyString)
        {
            // Parts are lower-cased and joined with "-", e.g. "Api", "NumFailed", "K1" give
            // "api-numfailed-k1", so lookups ignore case.
            return sourceName.ToLower() + "-" + counterName.ToLower() + "-" + counterKeyString.ToLower();
        }

        /// <summary>
        /// Read values from the registry.  The deserialized counters will be 
        /// passed to the UpdateCounterIfNecessary fuction to replace the matched counters in dictionary
        /// </summary>
        public void InitCounters()
        {
            // CreateSubKey opens the key writable and creates it if missing, so on a first run
            // there are no values and nothing is loaded.
            RegistryKey rk = Registry.LocalMachine.CreateSubKey(_regRoot);            
            using (MemoryStream ms = new MemoryStream())
            {
                foreach (string regValue in rk.GetValueNames())
                {
                    try
                    {
                        // BinaryFormatter records the full assembly name of each counter type;
                        // this handler lets deserialization bind to an already loaded assembly
                        // with the same simple name when that exact name cannot be resolved.
                        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolveEventHandler);

                        Logger.Instance.LogVerbose(String.Format("VxUTelemetryCountersCollection::InitCounters:Reading Registry value '{0}'", regValue));
                        // Each value must be REG_BINARY; another kind fails the cast, is logged
                        // below and is skipped.
                        byte[] bytes = (byte[])rk.GetValue(regValue);
                        ms.Write(bytes, 0, bytes.Length);
                        ms.Flush();
                        // Rewinds so Deserialize reads this blob from its first byte.
                        ms.Seek(0, SeekOrigin.Begin);

                        BinaryFormatter binFormatter = new BinaryFormatter();
                        VxUTelemetryCounter counter = (VxUTelemetryCounter)binFormatter.Deserialize(ms); //this is slow-ish
                        Logger.Instance.LogVerbose(String.Format("InitCounters: Found counter '{0}' in reg value '{1}'", counter, regValue));
                        UpdateCounterIfNecessary(counter);
                        binFormatter = null;
                    }
                    catch (Exception error)
                    {
                        string ErrMsg = String.Format("VxUTelemetryCountersCollection::InitCounters: Error reading reg value '{0}', error='{1}'", regValue, error.Message);
                        Logger.Instance.LogError(ErrMsg);
                        // oh well, we tried
                    }
                    // Runs after both success and failure, and also moves the position back to 0,
                    // so the next value is written into an empty stream.
                    ms.SetLength(0); //empty the stream so it can be reused                    
                }
                rk.Close();
            }
        }

        private Assembly CurrentDomain_AssemblyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            Assembly retAssembly = null;           
            // Takes the text before the first comma, e.g. "Name, Version=…, Culture=…" gives
            // "Name", and returns the first loaded assembly with that simple name, or null so the
            // normal load failure follows.
            string[] nameParts = args.Name.Split(new char[] {','});
            string shortAssemblyName = nameParts[0];

            Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();

            foreach (Assembly a in loadedAssemblies)
            {
                if (shortAssemblyName == a.FullName.Split(new char[] { ',' })[0])
                {
                    retAssembly = a;
                    break;
                }
            }
            return retAssembly;
        }

        /// <summary>
        /// Replace this counter with value if value is newer
        /// </summary>
        /// <param name="counter"></param>
        protected void UpdateCounterIfNecessary(VxUTelemetryCounter counter)
        {
            // An unknown key is added; a known one is replaced only when the incoming counter is
            // strictly newer, so an equal timestamp keeps the in-memory counter.
            string sKey = GenerateDictionaryKeyString(counter);
            if (!_counterDict.ContainsKey(sKey))
            {
                Logger.Instance.LogVerbose(String.Format("UpdateCounterIfNecessary:  Adding counter '{0}' to dictionary", counter));
                _counterDict.Add(sKey, counter);
                return;
            }
            IVxUTelemetryCounter dictCounter = _counterDict[sKey];
            if (dictCounter.LastUpdateDT < counter.LastUpdateDT)
            {               
                // replace the old count with the new count
                Logger.Instance.LogVerbose(String.Format("UpdateCounterIfNecessary:  Replacing counter '{0}' in dictionary", counter));
                _counterDict[sKey] = counter;                
            }
            else
            {
                Logger.Instance.LogVerbose(String.Format("UpdateCounterIfNecessary:  Skipping counter '{0}' because it is older than the current counter", counter));
            }
        }        

        /// <summary>
        /// write metadata to registry.  Relies on dictionary being ordered the same way as is read back
        /// </summary>
        public void FlushCounters()
        {
            // Registry values whose counters are no longer in memory stay untouched; an exception
            // from SetValue stops writing the remaining values, and every error is logged rather
            // than thrown.
            try
            {
                Dictionary<string, byte[]> serialCnts = new Dictionary<string,byte[]>();
                // The Success or Failure result is not checked; whatever serialized before a
                // failure is still written.
                SerializeCounters(serialCnts);

                using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(_regRoot))
                {
                    Logger.Instance.LogVerbose(String.Format("FlushCounters: Writing serialized counters to registry {0}", rk.Name));
                    try
                    {
                        foreach (KeyValuePair<string, byte[]> kvp in serialCnts)
                        {
                            rk.SetValue(kvp.Key, kvp.Value);
                        }
                    }
                    catch (Exception error)
                    {
                        Logger.Instance.LogError(String.Format("FlushCounters:  Error message {0}", error.Message));
                    }
                    rk.Close(); //minimize the amount of time the registry is open
                }                
            }
            catch (Exception error)
            {
                Logger.Instance.LogError(String.Format("FlushCounters:  Error message {0}", error.Message));
            }            
        }

        public void IncrementCounter(IVxUTelemetryMetadataCollection iValues)
        {
            // GetCounter returns null after an error, and the resulting exception is caught and
            // logged here, so increments do not throw; the count changes only in memory until
            // FlushCounters.
            try
            {
                VxUTelemetryCounter counter = (VxUTelemetryCounter)GetCounter(iValues);
                counter.Count++;
            }
            catch (Exception error)
            {
                Logger.Instance.LogError(String.Format("IncrementCounter:  Error message {0}", error.Message));
            }
        }

        public void IncrementCounter(string sourceName, string counterName, VxUTelemetryMetadata[] mdA)
        {
            try
            {
                VxUTelemetryCounter counter = (VxUTelemetryCounter)GetCounter(sourceName, counterName, mdA);
                counter.Count++;
            }
            catch (Exception error)
            {
                Logger.Instance.LogError(String.Format("IncrementCounter:  Error message {0}", error.Message));
            }
        }

        public IVxUTelemetryCounter GetCounter(string sourceName, string counterName, VxUTelemetryMetadata[] mdA)
        {
            // Wraps the arguments in a metadata collection so the key uses its MDKeyString, the
            // same key the interface overload builds.
            VxUTelemetryMetadataCollection values = new VxUTelemetryMetadataCollection(sourceName, counterName, mdA);
            return GetCounter((IVxUTelemetryMetadataCollection)values);
        }

        public IVxUTelemetryCounter GetCounter(IVxUTelemetryMetadataCollection iValues)
        {
            try
            {
                string sKey = GenerateDictionaryKeyString(iValues);
                if (!_counterDict.ContainsKey(sKey))
                {
                    // Needs the concrete VxUTelemetryMetadataCollection; another implementation
                    // fails this cast, is logged, and null is returned. A new counter starts at
                    // count 0.
                    VxUTelemetryMetadataCollection c_values = (VxUTelemetryMetadataCollection)iValues;
                    VxUTelemetryCounter counter = new VxUTelemetryCounter(iValues.SourceName, iValues.CounterName, 0, c_values);
                    _counterDict.Add(sKey, counter);
                    return counter;
                }
                else
                {
                    return _counterDict[sKey];
                }
            }
            catch (Exception error)
            {
                Logger.Instance.LogError(String.Format("GetCounter:  Error message {0}", error.Message));
            }
            return null;
        }

        /// <param name="bFlush">Set TRUE to flush in mem counters to registry</param>
        public string GetTelemetryXml(bool bFlush)
        {
            // serialize to XML string
            if (bFlush)
                FlushCounters();
            // With bFlush true, the counters are written to the registry before the XML is built
            // from memory.
            return GenerateXml();
        }

        public IVxUTelemetryMetadataCollection GetNewValues(string sourceName, string counterName)
        {
            return new VxUTelemetryMetadataCollection(sourceName, counterName);
        }

        public string GenerateXml()
        {
            try
            {
                // Serializes this object through its public properties; on any error the error is
                // logged and "" is returned.
                XmlSerializer s = new XmlSerializer(this.GetType());
                using (StringWriter output = new UTF8StringWriter())
                {            
                    s.Serialize(output, this);                                           
                    output.Flush();                    
                    return output.ToString();
                }
            }
            catch (Exception error)
            {
                Logger.Instance.LogError(String.Format("ToXML: error msg: {0}", error.Message));
            }
            return "";
        }
             
        public VxUpdateErrors SerializeCounters(Dictionary<string, byte[]> serialCounters)
        {
            try
            {                                            
                // One stream is reused for every counter and cleared after each, so ToArray
                // returns only the current counter's bytes.
                using (MemoryStream ms = new MemoryStream())
                {
                    foreach (KeyValuePair<string, VxUTelemetryCounter> kvp in _counterDict)
                    {
                        try
                        {
                            VxUTelemetryCounter counter = kvp.Value;
                            Logger.Instance.LogVerbose(String.Format("SerializeCounters:  Serializing counter {0}", counter));
                            BinaryFormatter binFormatter = new BinaryFormatter();
                            binFormatter.Serialize(ms, counter);
                            ms.Flush();

                            // get memory and write to byte[]
                            byte[] bytes = ms.ToArray();
                            // Dictionary.Add throws on a key already present, so the caller should
                            // pass a dictionary without these keys; such a failure is caught and
                            // logged for that counter only.
                            serialCounters.Add(kvp.Key, bytes);
                            binFormatter = null;
                        }
                        catch (Exception error)
                        {
                            Logger.Instance.LogError(string.Format("SerializeCounters:  Error Serializing counter {0}, Error message = '{1}'", kvp, error.Message));
                        }
                        ms.SetLength(0); //empty the stream so it can be reused
                    }                    
                }                
            }
            catch (Exception error)
            {
                string LogMessage = String.Format("SerializeCounters: error msg: '{0}'", error.Message);
                Logger.Instance.LogError(LogMessage);                
                return VxUpdateErrors.Failure;                
            }
            return VxUpdateErrors.Success;
        }

        /// <summary>
        ///  This function is needed for unit tests that insert counters into the dictionary with specific date time values
        /// </summary>
        /// <param name="counter"></param>
        public void Add(VxUTelemetryCounter counter)
        {
            // Unlike UpdateCounterIfNecessary, this throws ArgumentException when a counter with
            // the same key already exists.
            string sKey = GenerateDictionaryKeyString(counter);
            _counterDict.Add(sKey, counter);
        }
    }
}
