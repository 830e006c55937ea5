/*
 * Reads an ExchangeInfo object from an XML file opened through UnmanagedFileLoader, deserializing
 * it from a read-only stream over the loader's handle and trimming a trailing backslash from its
 * binary path.
 */
using System;
using System.IO;
using System.Security.Permissions;
using System.Xml.Serialization;
using MIBELIX.MIBELIXObjects;
using MIBELIX.MessageObjectProcessor;

namespace MIBELIX.MessageObjectProcessor
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public sealed class ExchangeInfoHelper
    {
        private ExchangeInfoHelper()
        {
        }

        public static MIBELIX.MIBELIXObjects.ExchangeInfo Load(string filename)
        {
            //open the file
            UnmanagedFileLoader fileLoader = new UnmanagedFileLoader(filename);

            MIBELIX.MIBELIXObjects.ExchangeInfo exchangeInfo = new MIBELIX.MIBELIXObjects.ExchangeInfo();
            try
            {
                using (FileStream fs = new FileStream(fileLoader.GetHandle(), FileAccess.Read))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ExchangeInfo));
                    exchangeInfo = (ExchangeInfo)serializer.Deserialize(fs);

                    // Example: "C:\Bin\" becomes "C:\Bin", cut at the last backslash.
                    if (exchangeInfo._binaryPath.EndsWith(@"\"))
                    {
                        exchangeInfo._binaryPath = exchangeInfo._binaryPath.Substring(0, exchangeInfo._binaryPath.LastIndexOf('\\'));
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors are only logged. If deserializing fails, the caller gets the
                // default-constructed ExchangeInfo and cannot tell it from loaded data. Exceptions
                // from the UnmanagedFileLoader constructor are outside the try and propagate.
                DebugController.OutputDebugInfo(exception.Message);
            }
            finally
            {
                //close filehandle to the file
                fileLoader.GetHandle().Close();
            }
            return exchangeInfo;
        }
    }
}
