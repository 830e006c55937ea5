// Stand-in for the VProEsxConnection library (the vim25 connection helper). Connect logs on to the
// in-process ESX host stand-in (EsxHost.cs) instead of a host's SOAP service.
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using Vim25Api;

namespace VProEsxConnection
{
    public class SvcConnection
    {
        private readonly string m_hostName;
        private readonly string m_url;
        private EsxHost m_host;

        public SvcConnection(string hostName, string userName, string password, string url)
        {
            m_hostName = hostName;
            m_url = url;
        }

        public string HostName { get { return m_hostName; } }
        public string Url { get { return m_url; } }
        public VimPortType _Service { get { return m_host; } }
        public ServiceContent _Sic { get { return m_host == null ? null : m_host.Content; } }

        /// <summary>
        /// Names the root object of the service; the host stand-in has only "ServiceInstance".
        /// </summary>
        public void CreateServiceRef(string svcRefVal)
        {
            if (svcRefVal != "ServiceInstance")
                throw new ArgumentException("Unknown service reference " + svcRefVal);
        }

        public bool Connect()
        {
            m_host = new EsxHost();
            return true;
        }

        public void Disconnect()
        {
            m_host = null;
        }

        /// <summary>
        /// The values of the named properties of one object, in the order asked.
        /// </summary>
        public object[] GetProperties(ManagedObjectReference moRef, string[] properties)
        {
            return properties.Select(p => m_host.GetProperty(moRef, p)).ToArray();
        }

        public ObjectContent[] GetObjectProperties(ManagedObjectReference collector, ManagedObjectReference moRef, string[] properties)
        {
            DynamicProperty[] propSet = properties.Select(p => new DynamicProperty { name = p, val = m_host.GetProperty(moRef, p) }).ToArray();
            return new ObjectContent[] { new ObjectContent { obj = moRef, propSet = propSet } };
        }

        /// <summary>
        /// Waits until each property in endWaitProps (the end of a name in filterProps) has one of
        /// its expected values, then returns the values of filterProps.
        /// </summary>
        public object[] WaitForValues(ManagedObjectReference moRef, string[] filterProps, string[] endWaitProps, object[][] expectedVals)
        {
            while (!endWaitProps.Select((p, i) => expectedVals[i].Contains(m_host.GetProperty(moRef, filterProps.First(f => f.EndsWith(p))))).All(b => b))
            {
                Thread.Sleep(100);
            }
            return GetProperties(moRef, filterProps);
        }
    }

    public static class VersionUtil
    {
        /// <summary>
        /// The host's version, set by getSupportedVersions.
        /// </summary>
        public static string ESXVersion;

        public static ArrayList getSupportedVersions(string url)
        {
            EsxHost host = new EsxHost();
            ESXVersion = host.Content.about.version;
            return new ArrayList(EsxHost.ApiVersions);
        }

        public static bool isApiVersionSupported(ArrayList versions, string version)
        {
            return versions.Contains(version);
        }
    }
}
