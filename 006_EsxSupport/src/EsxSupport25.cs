/*
 * Decides whether any licence on an ESX host has passed its expiration date, using its own
 * connection built from the four stored strings. HasExpired connects and reads the license
 * manager's licenses property through GetObjectProperty. It then disconnects in a finally block,
 * whatever happened. EsxSupport.HasExpired calls it when the host's API reports version 4.0
 * support.
 */
using System;
using VProEsxConnection;

using Vim25Api;



namespace EsxSupport
{
    public class EsxSupport25
    {
        private string m_Url;
        private string m_HostName;
        private string m_UserName;
        private string m_Password;

        public EsxSupport25()
        {
            m_HostName = string.Empty;
            m_UserName = string.Empty;
            m_Password = string.Empty;
            m_Url = string.Empty;
        }

        public EsxSupport25(string hN, string uN, string p, string u)
        {
            m_HostName = hN;
            m_UserName = uN;
            m_Password = p;
            m_Url = u;
        }

        public string HostName
        {
            get
            {
                return m_HostName;
            }
            set
            {
                m_HostName = value;
            }
        }

        public string UserName
        {
            get
            {
                return m_UserName;
            }
            set
            {
                m_UserName = value;
            }
        }

        public string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                m_Password = value;
            }
        }

        public string Url
        {
            get
            {
                return m_Url;
            }
            set
            {
                m_Url = value;
            }
        }

        public bool HasExpired()
        {
            // Now is read once, before connecting, and every expiration date is compared with that
            // local time.
            DateTime dtCurrentTime = DateTime.Now;
            SvcConnection servConn = new SvcConnection(m_HostName, m_UserName, m_Password, m_Url);

            servConn.CreateServiceRef("ServiceInstance");


            try
            {
                // If Connect returns false, the method falls through to false, and Disconnect
                // still runs in finally.
                if (servConn.Connect())
                {
                    ManagedObjectReference licManagerMoRef = servConn._Sic.licenseManager;

                    LicenseManagerLicenseInfo[] licenseManagerLicenseInfos = GetObjectProperty(servConn, licManagerMoRef, "licenses") as LicenseManagerLicenseInfo[];

                    // A null or empty licence list counts as nothing expired.
                    if ((licenseManagerLicenseInfos != null) && (licenseManagerLicenseInfos.Length != 0))
                    {
                        for (int i = 0; i < licenseManagerLicenseInfos.Length; i++)
                        {
                            KeyAnyValue[] keyAnyValues = licenseManagerLicenseInfos[i].properties;
                            if ((keyAnyValues != null) && (keyAnyValues.Length != 0))
                            {
                                for (int j = 0; j < keyAnyValues.Length; j++)
                                {


                                    // Only the first expirationDate key of each licence counts,
                                    // and its value is unboxed as a DateTime. A past date returns
                                    // true at once; otherwise the braced block after the if breaks
                                    // out, and the next licence is checked. With Now at noon, a
                                    // date on the previous day returns true, and a date next week
                                    // moves on.
                                    if (keyAnyValues[j].key.Equals("expirationDate"))
                                    {
                                        if (((DateTime)keyAnyValues[j].value) < dtCurrentTime)
                                        {
                                            return true;
                                        }
                                        {
                                            break;
                                        }
                                    }
                                }//End-For j

                            }//End- Props not empty


                        }//End-For i
                    }//End-If  the License manager exists
                }//End-If Connection established
            }
            finally
            {
                servConn.Disconnect();
            }//End-Finally
            // Reached when no licence has a past expiration date, including when no licence
            // carries that key.
            return false;
        }//End-Method 

        /// <summary>
        /// Reads through the caller's connected connection and returns the first value fetched.
        /// </summary>
        private object GetObjectProperty(SvcConnection servConn, ManagedObjectReference moRef, string propertyName)
        {
            object[] objContent = (object[])servConn.GetProperties(moRef, new string[] { propertyName });

            return objContent[0];
        }//End-Method 
    }//End-Class
}//End-NameSpace
