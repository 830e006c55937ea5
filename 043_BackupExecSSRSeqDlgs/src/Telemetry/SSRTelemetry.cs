/*
 * Collects installer telemetry from the shared setup data and posts it over HTTP.
 * TransmitTelemetry runs two steps in a fixed order. Gather asks each item from GetTelemetryList
 * for its value and appends name=value pairs to a buffer kept on the instance. SendTelemetry posts
 * that buffer through TransmitMessage, first to an internal address and then to an external one.
 * If both posts fail and the run is not an uninstall, the buffer is written to a registry value
 * instead, and every step reports 0 for success or -1 for failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Management;
using System.Security.Principal;


using IFrameSDK.CommonOps;
using IFrameSDK.Iframe2;
using Microsoft.Win32;
using System.Resources;
using System.Windows.Forms;

namespace BackupExec.SSRSeqDlgs.Telemetry
{
    public class SSRTelemetry
    {
        /// <summary>
        /// Shared setup data handed to every item's GetValue; the instance only reads it here,
        /// apart from what individual items write back.
        /// </summary>
        SharedData m_SharedData;
        /// <summary>
        /// Payload filled by Gather and read by SendTelemetry. It is never cleared, so a second
        /// Gather on the same instance appends a new set of pairs after the first, separated by
        /// another '&amp;'.
        /// </summary>
        StringBuilder strTelemetryData;

        public SSRTelemetry(SharedData sd)
        {
            this.m_SharedData = sd;
            this.strTelemetryData = new StringBuilder("");
            return;
        }

        /// <summary>
        /// Returns 0 only when gathering succeeded and one of the posts went through; otherwise it
        /// returns the first nonzero result. Gather has to run before SendTelemetry because it
        /// fills the buffer that gets sent.
        /// </summary>
        public int TransmitTelemetry()
        {
            int retVal = 0;
            
            //Set wait cursor
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // gather all the items 
            // returns list of telemetry items. Need to
            // traverse the list to gather.
            retVal = Gather();
            // A failed gather stops the run here, so a partly built payload is never posted.
            if (0 != retVal)
            {
                return retVal;
            }

            // build telemetry buffer, send to server
            retVal = SendTelemetry();
            if (0 != retVal)
            {
                return retVal;
            }

            //Set wait cursor back to default
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            return retVal;
        }
      
        /// <summary>
        /// Builds a payload such as "product=SSR&amp;version=10.0&amp;e=1033..." in list order,
        /// appending each value exactly as its item returns it. Any exception from an item, for
        /// example a version string without two dots, abandons the whole gather and returns -1.
        /// </summary>
        int Gather()
        {
            int retVal = 0;
            string name;
            string value;
            TelemetryItem ti;

            List<TelemetryItem> TelemetryList;


            try
            {
                Logger.Log_Write("Gathering Telemetry items");

                TelemetryList = GetTelemetryList();
                //loop through all the telemetry items
                foreach (TelemetryItem item in TelemetryList)
                {
                    ti = item;
                    name = ti.Name;

                    // The separator is added only before the second and later pairs, so the buffer
                    // never starts with '&'.
                    if (this.strTelemetryData.Length > 0)
                    {
                        strTelemetryData.Append("&");
                    }
                    strTelemetryData.Append(name);
                    strTelemetryData.Append("=");

                    // Each item computes its value only at this point, so it sees the shared data
                    // as it stands when telemetry is sent.
                    value = ti.GetValue(m_SharedData);
                    strTelemetryData.Append(value);
                }
                Logger.Log_Write("Telemetry Data: " + strTelemetryData.ToString());
            }
            catch (Exception ex)
            {
                //Brush it off.  
                Logger.Log_Warning("Could not gather telemetry items.  Data will not be sent to Jalnelor");
                Logger.Log_Warning(ex.Message);
                return (-1);
            }

            return retVal;
        }

        /// <summary>
        /// Tries the internal address first and uses the external one only if that post fails.
        /// Returns 0 if either post succeeds and -1 otherwise, including when an exception escapes
        /// TransmitMessage.
        /// </summary>
        int SendTelemetry()
        {
            int retVal = -1;

            try
            {
                Logger.Log_Write("Sending Telemetry items....");

                //internal
                string internalWebAddress = "http://telemetry-internal.example/stats.php?";
                string externalWebAddress = "http://telemetry.example/n/p?";

                // send stats to internal site.
                int InternalSendRet = -1;
                InternalSendRet = TransmitMessage(internalWebAddress, this.strTelemetryData.ToString());
                if (InternalSendRet != 0)
                {
                    Logger.Log_Write("Sending telemetry data to internal site failed. Installer will send data to external site.");
                    
                    // send stats to external site.
                    InternalSendRet = TransmitMessage(externalWebAddress, this.strTelemetryData.ToString());
                    if (InternalSendRet != 0)
                    {
                        Logger.Log_Write("Sending telemetry data to external site failed.");
                        CRegOps CROps = new CRegOps();
                        // The fallback save is skipped whenever the /UNINSTALL: switch is present
                        // in shared data.
                        if (!m_SharedData.stringDictionary.ContainsKey("/UNINSTALL:"))
                        {
                            // Keeps the unsent payload under the value InstallTelemetryData in the
                            // product key of HKLM, using the same string that was posted.
                            CROps.WriteRegValue(this.strTelemetryData.ToString(), "InstallTelemetryData", "SOFTWARE\\Gardetec\\Gardetec System Recovery", Microsoft.Win32.RegistryHive.LocalMachine, "");
                        }
                        else
                        {
                            Logger.Log_Write("Its Uninstall Do not save telemetry");
                        }
                    }
                }

                // InternalSendRet holds the result of the last post attempted, so 0 here means
                // that either the internal or the external post succeeded. Saving the payload to
                // the registry does not count as success.
                if (InternalSendRet == 0)
                    retVal = 0;
            }
            catch (Exception exm)
            {
                Logger.Log_Warning(exm.Message);
                retVal = -1;
            }
            if (retVal != 0)
            {
                Logger.Log_Warning("Telemetry transmission failed.  Data was not sent.");
            }
            else
            {
                Logger.Log_Write("Telemetry data was successfully sent to Jalnelor");
            }
            return retVal;
        }

        /// <summary>
        /// The order of this list sets the order of the pairs in the payload, and the strings
        /// passed in, such as "a" through "s", become the keys that are sent. Twenty-six items are
        /// added.
        /// </summary>
        List<TelemetryItem> GetTelemetryList()
        {
            List<TelemetryItem> TelemetryList = new List<TelemetryItem>();
            TelemetryItem ti;


            ti = new ProductIT("product");
            TelemetryList.Add(ti);

            ti = new SSRVersionTI("version");
            TelemetryList.Add(ti);

            ti = new SSRLangIT("e");
            TelemetryList.Add(ti);

            ti = new ModuleIT("module");
            TelemetryList.Add(ti);

            ti = new MessageTypeIT("error");
            TelemetryList.Add(ti);

            ti = new SSRBuildIT("build");
            TelemetryList.Add(ti);

            ti = new MachineGUIDTI("MID");
            TelemetryList.Add(ti);

            ti = new OSVerTI("OS");
            TelemetryList.Add(ti);

            ti = new InstallStatusTI("a");
            TelemetryList.Add(ti);

            ti = new IsUpgradeTI("b");
            TelemetryList.Add(ti);

            ti = new IsSSRManagedTI("c");
            TelemetryList.Add(ti);

            ti = new IsSilentTI("d");
            TelemetryList.Add(ti);

            ti = new TypicalInstallTI("f");
            TelemetryList.Add(ti);

            ti = new IsDefaultInstallPathTI("g");
            TelemetryList.Add(ti);

            ti = new InstalledOptionsTI("h");
            TelemetryList.Add(ti);

            ti = new InstallErrorCodeTI("i");
            TelemetryList.Add(ti);

            ti = new InstallErrorStringTI("j");
            TelemetryList.Add(ti);

            ti = new IsPlateform64BitIT("k");
            TelemetryList.Add(ti);

            ti = new NPSSymIT("l");
            TelemetryList.Add(ti);

            ti = new NPSBEIT("m");
            TelemetryList.Add(ti);

            ti = new NPSInstallIT("n");
            TelemetryList.Add(ti);

            ti = new NPSCommentsIT("o");
            TelemetryList.Add(ti);

            ti = new MachineUEFI("p");
            TelemetryList.Add(ti);

            // Add the Telemetry defines for the previous Version
            ti = new PreviousVersion("q");
            TelemetryList.Add(ti);

            // Add the Telemetry defines for the installer Code
            ti = new ProdInstallCode("r");
            TelemetryList.Add(ti);

            // Add the Telemetry defines for the Surface Pro Hardware            
            ti = new IsSurfacePro("s");
            TelemetryList.Add(ti);

            return TelemetryList;
        }

        /// <summary>
        /// Posts buf as a UTF-8 form-encoded body and returns 0 if the request and response finish
        /// without an exception, or -1 if a WebException or other SystemException occurs.
        /// </summary>
        int TransmitMessage(string webAddress, string buf) {
            int retVal = 0;

            try {
                WebRequest req = WebRequest.Create(webAddress);
                byte[] textToSend = Encoding.UTF8.GetBytes(buf);
                req.Method = "POST";
                req.ContentLength = textToSend.Length;
                req.ContentType = "application/x-www-form-urlencoded";
                Stream tostream = req.GetRequestStream();
                tostream.Write(textToSend, 0, textToSend.Length);
                tostream.Close();

                // GetResponse throws a WebException on a failed connection or an HTTP error
                // status, so reaching the reads means the server answered with success. The body
                // is read and then discarded.
                WebResponse resp = req.GetResponse();
                Stream respStream = resp.GetResponseStream();
                StreamReader respSReader = new StreamReader(respStream);

                string ret = respSReader.ReadToEnd();

                respSReader.Close();
                respStream.Close();
                resp.Close();
            }
            catch (System.Net.WebException exWeb) {
                Logger.Log_Write("WebException while sending telemetry data: " + exWeb.Message);
                retVal = -1;
            }
            catch (System.SystemException exSys) {
                // Exceptions that are not SystemException subclasses are not caught here; they
                // reach the catch in SendTelemetry instead.
                Logger.Log_Write("SystemException while sending telemetry data: " + exSys.Message);
                Logger.Log_Write("Call Stack: " + exSys.StackTrace);
                retVal = -1;
            }
            return retVal;
        }

    }
    
}
