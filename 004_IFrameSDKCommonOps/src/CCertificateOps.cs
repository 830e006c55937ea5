/*
 * Adds a certificate file to, or removes certificates from, a named store at the local machine
 * location. Each method reports its outcome through a ref message and an int return: 0 when the
 * operation runs, and 1627 when any exception is caught, with the exception text placed in the
 * message. The "already exists" and "not found" outcomes still return 0. Each call opens and
 * closes its own store and no state is kept between calls, so the methods can run in any order.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace IFrameSDK.CommonOps
{
    public class CCertificateOps
    {

        public int InstallCertificate(string certificateFile, StoreName storeName, bool checkExists, ref string strMsg)
        {
            int errorCode = 0;

            try
            {
                // Loading from the path throws if the file cannot be read as a certificate, and
                // that ends in the catch blocks and code 1627.
                X509Certificate2 cert = new X509Certificate2(certificateFile);
                X509Store store = new X509Store(storeName, StoreLocation.LocalMachine);

                bool alreadyPresent = false;
                string issuerName = cert.IssuerName.Name;
                // ReadWrite is required because store.Add modifies the store.
                store.Open(OpenFlags.ReadWrite);
                
                // The duplicate check matches on the certificate thumbprint, so only the same
                // certificate counts as present. With an empty issuer the check is
                // skipped and the certificate is always added.
                if(checkExists && !string.IsNullOrEmpty(issuerName) )
                {
                    if (store.Certificates.Find(X509FindType.FindByThumbprint, cert.Thumbprint, false).Count > 0)
                    {
                        alreadyPresent = true;
                    }
                }

                if (!alreadyPresent)
                {
                    store.Add(cert);
                    strMsg = string.Format("Added certificate '{0}' to the {1} store", certificateFile, storeName.ToString());
                }
                else
                {
                    // This message names the issuer, unlike the success message, which names the
                    // file path.
                    strMsg = string.Format("Certificate '{0}' in store {1} already exists", issuerName, storeName);
                }

                store.Close();
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                strMsg = string.Format("Error adding the certificate '{0}' to the store {1}: {2}",
                    certificateFile, storeName.ToString(), ex.ToString());
                errorCode = 1627;
            }
            catch (Exception ex)
            {
                strMsg = string.Format("Error adding the certificate '{0}' to the store {1}: {2}",
                    certificateFile, storeName.ToString(), ex.ToString());
                errorCode = 1627;
            }

            return errorCode;
        }

        public int RemoveCertificate(string certificateName, StoreName storeName, ref string strMsg)
        {
            int errorCode = 0;

            try
            {
                X509Store store = new X509Store(storeName, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadWrite);
                // certificateName is matched against the issuer name, not the subject, and false
                // means certificates are matched whether or not they are valid. Every match is
                // removed in one RemoveRange call.
                X509Certificate2Collection destCerts = store.Certificates.Find(X509FindType.FindByIssuerName, 
                    certificateName, false);           
                // Finding no match is reported in the message but is not treated as an error.
                if (destCerts.Count > 0)
                {
                    store.RemoveRange(destCerts);
                    strMsg = string.Format("Removed certificate '{0}' from the {1} store",
                        certificateName, storeName.ToString());
                }
                else
                {
                    strMsg = string.Format("Certificate '{0}' in store {1} was not found", certificateName, storeName);
                }
                store.Close();
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                strMsg = string.Format("Error removing the certificate '{0}' from the store {1}: {2}",
                    certificateName, storeName.ToString(), ex.ToString());
                errorCode = 1627;
            }
            catch (Exception ex)
            {
                strMsg = string.Format("Error removing the certificate '{0}' from the store {1}: {2}",
                    certificateName, storeName.ToString(), ex.ToString());
                errorCode = 1627;
            }

            return errorCode;
        }
    }
}
