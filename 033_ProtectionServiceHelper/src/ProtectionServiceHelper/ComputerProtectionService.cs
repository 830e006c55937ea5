/*
 * Reports the backup protection state of a Windows or Linux computer to a service caller.
 * ConnectToComputer chooses one of two paths. Windows hosts are reached through a COM automation
 * object, locally or with DPAPI-decrypted credentials. Linux hosts get two HTTPS GETs whose
 * plain-text bodies are parsed into protectionInfo. GetBackupProtectionStatus connects on demand
 * and maps the agent's alert policy level to a status, and GetBackupProtectionStatusDetails calls
 * it and then adds agent, OS, license, job-time and description data. All methods share the
 * connectionInfo, protectionInfo and protectionData fields, plus a debugTrace buffer that
 * BuildLogStream fills and WriteLogToDisk flushes and clears.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.Diagnostics;
using System.Text.RegularExpressions;

using VProObj;
using VProAuto;

using Security;
using dotNetBase;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Net.Http;
using System.Net;
using ProtectionServiceHelper.Resources;

namespace ProtectionServiceHelper
{
    /// <summary>
    /// WCF Reentrant mode lets a call re-enter this instance while it is calling out, and every
    /// call shares the instance fields below.
    /// </summary>
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class ComputerProtectionService
    {
        /// <summary>
        /// Holds the volume and policy arrays captured by GetBackupProtectionStatus, which
        /// GetBackupProtectionStatusDetails later requires to be non-null.
        /// </summary>
        ProtectionData protectionData;
        /// <summary>
        /// The COM automation object for all Windows queries; it is cast to IProtectorAuto4 when
        /// the status is read.
        /// </summary>
        IProtectorAuto6 protectorAuto6;
        ComputerProtectionServiceHelper helper;
        const UInt32 COMAdminErrServiceNotInstalled = 0x80110436; //-2146368458
        /// <summary>
        /// Signed form of the HRESULT, because COMException.ErrorCode is an int and is compared
        /// against this value.
        /// </summary>
        const int ServiceNotInstalled = -2146368458;
        const UInt32 COMErrCannotRemote = 0x80004013;
        const int RPCServerNotAvailable = -2147023174;
        const int CouldNotConnectoToRemoteComputer = -2147312566;
        /// <summary>
        /// Agent versions whose major number is below this get a not-supported suffix in
        /// UpdateClientAgentInfo; for example 20.x gets it and 21.x does not.
        /// </summary>
        const int SUPPORTED_VERSION_ONWARDS = 21;

        /// <summary>
        /// The result object filled across several calls and returned by
        /// GetBackupProtectionStatusDetails; fields set by an earlier call persist unless
        /// overwritten.
        /// </summary>
        ProtectionInfo protectionInfo;
        /// <summary>
        /// Buffers trace text until WriteLogToDisk writes it in one entry and clears it.
        /// </summary>
        private StringBuilder debugTrace;
        /// <summary>
        /// Shared connection state; GetBackupProtectionStatus calls ConnectToComputer only while
        /// its Status is Unknown, so later calls reuse the first outcome, whether it succeeded or
        /// failed.
        /// </summary>
        private ConnectionInfo connectionInfo;

        public ComputerProtectionService()
        {
            protectorAuto6 = new ProtectorAutoClass();
            protectionInfo = new ProtectionInfo();
            protectionData = new ProtectionData();
            helper = new ComputerProtectionServiceHelper();
            debugTrace = new StringBuilder();
            connectionInfo = new ConnectionInfo();
        }

        /// <summary>
        /// Connects to a client computer specified by COMPUTERNAME.
        /// providing COMPUTERNAME is equivalent to passing an argument to IProtector2::ConnectEx(). pass in any COMPUTERNAME you want.
        /// </summary>
        /// <param name="computer">Computer to connect to</param>
        public virtual ConnectionInfo ConnectToComputer(ComputerData computer)
        {
            #region Pre-condition checks
            if (computer == null)
            {
                throw new ArgumentNullException("computer");
            }
            #endregion
            // Only placeholder {1}, the computer name, appears in the message; the NewLine
            // argument at index 0 is not printed.
            WriteInfoToLog(string.Format("Connecting to computer: {1}",
                 Environment.NewLine, computer.Name));
            // Host name is recorded before either branch, so it is present even when the
            // connection fails.
            connectionInfo.HostName = computer.Name;

            // To ensure this version of Helper Service knows how to handle the call
            if (computer.IsLinuxChecked)
            {
                // ConnectLinux sets connectionInfo itself and catches its own exceptions, so
                // nothing propagates from this branch.
                ConnectLinux(computer);
                protectionInfo.PlatformInfo = OsPlatform.Linux;
            }
            else
            {
                protectionInfo.PlatformInfo = OsPlatform.Windows;
                // Reset before the attempt, so a Connected state from an earlier call cannot
                // survive a failed reconnect.
                connectionInfo.Status = ConnectionStatus.NotConnected;
                try
                {
                    if (computer.IsLocalComputer)
                    {
                        // A local connection needs only the name; remote connections pass explicit
                        // credentials to ConnectEx.
                        protectorAuto6.Connect(computer.Name);
                    }
                    else
                    {
                        // The stored password is DPAPI-protected and is decrypted to plain text
                        // only for this call.
                        string password = StringOperations.ToPlainString(StringOperations.DpapiDecryptUsingCustomEncoding(computer.Password));
                        protectorAuto6.ConnectEx(computer.Name, computer.UserName, password, computer.Domain);
                    }

                    // Reached only when Connect or ConnectEx returned without throwing.
                    connectionInfo.Status = ConnectionStatus.Connected;
                    connectionInfo.ErrorInfo = "Connected";
                }
                catch (COMException exception)
                {
                    if ((exception.ErrorCode == ServiceNotInstalled) | (exception.ErrorCode == ServiceNotInstalled))
                    {
                        // Known HRESULTs are turned into a localized cause that
                        // GetFormattedException puts before the exception type and message.
                        connectionInfo.ErrorInfo = GetFormattedException(exception, StringTable.GetString("ERROR_ZALVIVIO_NOT_INSTALLED"));
                    }
                    else if (exception.ErrorCode == -2147467245)
                    {
                        connectionInfo.ErrorInfo = GetFormattedException(exception, StringTable.GetString("ERROR_REMOTECONNECTION_FAILED"));
                    }
                    else if (exception.ErrorCode == RPCServerNotAvailable)
                    {
                        connectionInfo.ErrorInfo = GetFormattedException(exception, StringTable.GetString("ERROR_RPC_SERVER_UNAVAILABLE"));
                    }
                    else if (exception.ErrorCode == CouldNotConnectoToRemoteComputer)
                    {
                        connectionInfo.ErrorInfo = GetFormattedException(exception, StringTable.GetString("ERROR_COULDNOT_CONNECT_REMOTE_COMPUTER"));
                    }
                    else
                    {
                        // Unrecognized HRESULTs get no cause text, so the result is just "Type:
                        // Message".
                        connectionInfo.ErrorInfo = GetFormattedException(exception, string.Empty);
                    }
                }
                catch (UnauthorizedAccessException exception)
                {
                    connectionInfo.ErrorInfo = GetFormattedException(exception, StringTable.GetString("ERROR_UNAUTHORIZED"));
                }
                catch (ArgumentException exception)
                {
                    connectionInfo.ErrorInfo = GetFormattedException(exception, string.Empty);
                }
                catch (Exception ex)
                {
                    // Every remaining exception is stored in ErrorInfo rather than thrown, so
                    // callers always get a ConnectionInfo back.
                    connectionInfo.ErrorInfo = GetFormattedException(ex, string.Empty);
                }
                finally
                {
                    // Any status other than Connected ends up as NotConnected, whichever catch
                    // ran.
                    if (connectionInfo.Status != ConnectionStatus.Connected)
                    {
                        connectionInfo.Status = ConnectionStatus.NotConnected;
                    }
                }
            }
            

            if (connectionInfo.Status != ConnectionStatus.Connected)
            {
                // Logged at Error level, so BuildLogStream buffers it whatever the logger's trace
                // level is.
                BuildLogStream(string.Format("Connection failed {0}", connectionInfo.ErrorInfo), TraceLevel.Error);
            }
            else
            {
                WriteInfoToLog(string.Format("Connected"));
            }
            // Writes the buffered trace and empties it for the next call.
            WriteLogToDisk();

            return connectionInfo;
        }

        /// <summary>
        /// Reads the agent port from a per-user XML config file, builds HTTPS URLs for the version
        /// and backup-status documents, and parses their text bodies into protectionInfo. Any
        /// failure along the way, in XML, decryption, HTTP or parsing, marks the connection
        /// NotConnected.
        /// </summary>
        private void ConnectLinux(ComputerData computer)
        {
            try
            {
                string portNumber = "";

                string configPath = "%USERPROFILE%\\AppData\\Local\\Gardetec_Technologies_LLC\\SSRMonitor.exe_Url_3koqx45kp5gynx4nl423x2ttaiey4wpy\\1.0.0.0\\user.config";
                // Expands %USERPROFILE% for the account running this process, so the file looked
                // up belongs to that account.
                configPath = Environment.ExpandEnvironmentVariables(configPath);

                bool portFound = false;

                if (System.IO.File.Exists(configPath))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(configPath);

                    // An absolute XPath from the document root selects every setting element under
                    // the one settings section.
                    XmlNodeList nodeList = doc.DocumentElement.SelectNodes("/configuration/userSettings/ZalviVio.Client.ClassLibrary.AppSettings/setting");

                    String newPort = "";
                    
                    foreach(XmlNode node in nodeList) {

                        // The value is read for every node, but the loop breaks on the first node
                        // whose XML contains the port marker; for example a value of 5000 gives
                        // ":5000".
                        newPort = node.SelectSingleNode("value").InnerText;
                        if (node.OuterXml.Contains("PortNumberTextbox"))
                        {
                            portNumber = ":" + newPort;
                            portFound = true;
                            break;
                        }

                    }

                    // The default port ":4443" is used when the file exists but no node matches,
                    // and also when the file is missing.
                    if (!portFound)
                    {
                        // Continue with default port
                        portNumber = ":4443";
                    }
                }
                else
                {
                    // Continue with default port
                    portNumber = ":4443";
                }

                var hostName = computer.Name;
                var schemeType = "https://";
                String versionPath = "/version.json";
                String statusPath = "/backupStatus.json";
                String url = schemeType + hostName + portNumber + versionPath;
                String urlStatus = schemeType + hostName + portNumber + statusPath;

                BuildLogStream(Environment.NewLine + "Connecting to Linux Machine", TraceLevel.Info);
                BuildLogStream(Environment.NewLine + "URL for Agent version request : " + url, TraceLevel.Info);
                BuildLogStream(Environment.NewLine + "URL for Backup Status request : " + urlStatus, TraceLevel.Info);

                HttpClientHandler clientHandler = new HttpClientHandler();
                clientHandler.Credentials = CredentialCache.DefaultNetworkCredentials;

                string password = StringOperations.ToPlainString(StringOperations.DpapiDecryptUsingCustomEncoding(computer.Password));

                // The handler answers server authentication challenges with the computer's user
                // name, decrypted password and domain.
                clientHandler.Credentials = new NetworkCredential(computer.UserName, password, computer.Domain);
                HttpClient httpClient = new HttpClient(clientHandler);

                // Result blocks until the response arrives; a failed request surfaces as an
                // exception that the outer catch handles.
                HttpResponseMessage response = httpClient.GetAsync(url).Result;
                // Non-success HTTP codes throw here, so nothing is parsed from an error page.
                response.EnsureSuccessStatusCode();
                string responseBody = response.Content.ReadAsStringAsync().Result;
                // The version is the text between "Version" and the next "License", with tabs and
                // line breaks removed; for example "Version : 2.1\r\nLicense" yields " : 2.1".
                String agentVersion = System.Text.RegularExpressions.Regex.Replace(GetLinuxAgentVersion(responseBody, "Version", "License"), @"\t|\n|\r", "");
                agentVersion = String.Format("{0}{1}: {2}", Environment.NewLine, StringTable.GetString("INFO_VERSION"), agentVersion);
                // The name runs from a fixed marker word, which is kept, up to the first comma
                // after it; "(TM)" is then stripped out.
                String agentName = GetLinuxAgentName(responseBody, "Gardetec", ",");
                agentName = Regex.Replace(agentName, @"\(TM\)", "");

                protectionInfo.AgentVersion = agentVersion;
                protectionInfo.AgentName = agentName;

                // Get License Data
                if (responseBody.Contains("License       : Full"))
                {
                    // License is matched by exact substrings that include the padded spacing, so a
                    // change in the agent's column alignment falls through to Unknown.
                    protectionInfo.LicenseInfo = LicenseStatus.Activated;
                }
                else if (responseBody.Contains("License       : Trial"))
                {
                    protectionInfo.LicenseInfo = LicenseStatus.TrialPeriod;
                }
                else if (responseBody.Contains("License       : Expired"))
                {
                    protectionInfo.LicenseInfo = LicenseStatus.Expired;
                }
                else
                {
                    protectionInfo.LicenseInfo = LicenseStatus.Unknown;
                }

                // The connection counts as up once the version request succeeds; if the status
                // request then fails, the catch below resets it to NotConnected.
                connectionInfo.Status = ConnectionStatus.Connected;
                connectionInfo.ErrorInfo = "Connected";

                // Get Backup details

                HttpResponseMessage responseFromStatus = httpClient.GetAsync(urlStatus).Result;
                // The second request uses the same client and credentials for the backup status
                // document.
                responseFromStatus.EnsureSuccessStatusCode();
                string responseBodyStatus = responseFromStatus.Content.ReadAsStringAsync().Result;

                if (responseBodyStatus.Contains("Status         : Active"))
                {
                    // Only an Active status whose last result is SUCCESS counts as BackedUp;
                    // Active with any other result needs attention, and anything not Active is
                    // AtRisk.
                    if (responseBodyStatus.Contains("Last Result    : SUCCESS"))
                    {
                        protectionInfo.Status = BackupProtectionStatus.BackedUp;
                    }
                    else
                    {
                        protectionInfo.Status = BackupProtectionStatus.NeedAttention;
                    }
                }
                else
                {
                    protectionInfo.Status = BackupProtectionStatus.AtRisk;
                }


                // The Linux OS label comes from the string table, not from the agent's response.
                protectionInfo.OSVersion = StringTable.GetString("LINUX_OPERATING_SYSTEM_OSVERSION");

                connectionInfo.Status = ConnectionStatus.Connected;
                connectionInfo.ErrorInfo = "Connected";

                BuildLogStream(Environment.NewLine + "Computer Connected Successfully: " + computer.Name, TraceLevel.Info);
            }
            catch (Exception exception)
            {
                // Any exception in the steps above lands here and leaves earlier protectionInfo
                // fields as they were set.
                connectionInfo.Status = ConnectionStatus.NotConnected;
                connectionInfo.ErrorInfo = GetFormattedException(exception, string.Empty);
                BuildLogStream(Environment.NewLine + "Connection of Linux machine failed", TraceLevel.Error);
                BuildLogStream(Environment.NewLine + "Computer Connecion Failed : " + computer.Name, TraceLevel.Error);
            }
            
            // Flushes the Linux trace; the caller's own WriteLogToDisk then finds only what was
            // buffered afterwards.
            WriteLogToDisk();
        }

        /// <summary>
        /// To extract agent name
        /// </summary>
        public string GetLinuxAgentName(string strSource, string strStart, string strEnd)
        {
            // Returns text from the first strStart, inclusive, up to the next strEnd after it; for
            // example "Acme Agent, x" with "Acme" and "," gives "Acme Agent".
            if (strSource.Contains(strStart) && strSource.Contains(strEnd))
            {
                int start = strSource.IndexOf(strStart, 0);
                int end = strSource.IndexOf(strEnd, start);
                return strSource.Substring(start, end - start);
            }
            else
            {
                // Empty when either marker is absent anywhere in the source.
                return "";
            }
        }

        /// <summary>
        /// To extract agent version
        /// </summary>
        public string GetLinuxAgentVersion(string strSource, string strStart, string strEnd)
        {
            if (strSource.Contains(strStart) && strSource.Contains(strEnd))
            {
                // Unlike GetLinuxAgentName, start moves past strStart, so the marker itself is
                // excluded from the result.
                int start = strSource.IndexOf(strStart, 0) + strStart.Length;
                int end = strSource.IndexOf(strEnd, start);
                return strSource.Substring(start, end - start);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the cached Linux status, or for Windows queries the agent's alert policy level
        /// and stores the volume and policy lists it also returns.
        /// </summary>
        public BackupProtectionStatus GetBackupProtectionStatus(ComputerData computer)
        {
            #region Pre-condition checks
            if (computer == null)
            {
                throw new ArgumentNullException("computer");
            }
            #endregion
            if (connectionInfo.Status == ConnectionStatus.Unknown)
            {
                // Lazy connect: runs only on the first call, while the status is still Unknown.
                ConnectToComputer(computer);
            }
            // Attaches the connection so GetBackupProtectionStatusDetails can check it; this runs
            // for every non-null computer.
            protectionInfo.Connection = connectionInfo;

            if (connectionInfo.Status == ConnectionStatus.NotConnected)
            {
                // No agent query is attempted without a connection.
                return BackupProtectionStatus.Unknown;
            }

            if (!computer.IsLinuxChecked)
            {
                BuildLogStream(string.Concat(Environment.NewLine, "Getting protection status"), TraceLevel.Info);
                // The "as" cast yields null when the COM object does not expose IProtectorAuto4,
                // which is handled just below.
                IProtectorAuto4 iProtectorAuto = protectorAuto6 as IProtectorAuto4;
                if (iProtectorAuto == null)
                {
                    protectionInfo.Description = StringTable.GetString("ERROR_FAILED_PRO_STATUS");
                    BuildLogStream(string.Concat(Environment.NewLine, "Cound not extract an instance of IProtectorAuto4 interface from protectorAuto6 type instance."), TraceLevel.Error);
                    return BackupProtectionStatus.Unknown;
                }

                // An unsupported agent yields Unknown with a description, and the volume and
                // policy arrays are left as they were.
                if (iProtectorAuto.IsAgentSupported() == false)
                {
                    protectionInfo.Description = StringTable.GetString("ERROR_REMOTE_AGENT_NOTSUPPORTED");
                    return BackupProtectionStatus.Unknown;
                }

                object volumeListVarientPtr;
                object policyListVariantPtr;
                // Besides the level, the out parameters receive the volume and policy lists as COM
                // variants.
                eALERTPOLICY_LEVEL? alertPolicyLevel = iProtectorAuto.get_ComputerPolicyLevel(true, out volumeListVarientPtr, out policyListVariantPtr);
                if (alertPolicyLevel == null)
                {
                    protectionInfo.Description = StringTable.GetString("ERROR_FAILED_RETRIEVE_ALERTPOLICYLEVEL");
                    BuildLogStream(string.Concat(Environment.NewLine, StringTable.GetString("ERROR_FAILED_RETRIEVE_ALERTPOLICYLEVEL")), TraceLevel.Error);
                    return BackupProtectionStatus.Unknown;
                }

                // A variant that is not an array becomes null here, which
                // GetBackupProtectionStatusDetails later turns into a
                // Volume/PolicyNotFoundException.
                protectionData.Volumes = (volumeListVarientPtr as System.Array);
                protectionData.Policies = (policyListVariantPtr as System.Array);

                try
                {
                    if (alertPolicyLevel != null)
                    {
                        // NONE and INFO both map to BackedUp, WARN to NeedAttention and ERROR to
                        // AtRisk; any other level falls through to Unknown.
                        switch (alertPolicyLevel.GetValueOrDefault())
                        {
                            case eALERTPOLICY_LEVEL.ALERTPOLICY_NONE:
                                return BackupProtectionStatus.BackedUp;
                            case eALERTPOLICY_LEVEL.ALERTPOLICY_INFO:
                                return BackupProtectionStatus.BackedUp;
                            case eALERTPOLICY_LEVEL.ALERTPOLICY_WARN:
                                return BackupProtectionStatus.NeedAttention;
                            case eALERTPOLICY_LEVEL.ALERTPOLICY_ERROR:
                                return BackupProtectionStatus.AtRisk;
                            default: break;
                        }
                    }

                    return BackupProtectionStatus.Unknown;
                }
                finally
                {
                    // The finally block logs the level and flushes the trace even though each case
                    // returns from inside the try.
                    BuildLogStream(string.Format("{0}Protection status: {1}"
                            , Environment.NewLine, alertPolicyLevel.Value.ToString())
                            , TraceLevel.Info);
                    WriteLogToDisk();
                }
            }
            else
            {
                // Linux status was parsed from the backup-status response during ConnectLinux.
                return protectionInfo.Status;
            }
        }

        /// <summary>
        /// Calls GetBackupProtectionStatus, then fills the remaining protectionInfo fields and a
        /// description; all failures are logged and turned into description text rather than
        /// thrown.
        /// </summary>
        public ProtectionInfo GetBackupProtectionStatusDetails(ComputerData computer)
        {
            #region Pre-condition checks
            if (computer == null)
            {
                throw new ArgumentNullException("computer");
            }
            #endregion
            // The description is built here and assigned only in the finally block, so it is set
            // even after an exception.
            StringBuilder protectionDescription = new StringBuilder();
            try
            {
                // May connect as a side effect when no connection attempt has been made yet.
                protectionInfo.Status = GetBackupProtectionStatus(computer);

                if (!computer.IsLinuxChecked)
                {
                    if (protectionInfo.Connection.Status == ConnectionStatus.Connected)
                    {
                        BuildLogStream(Environment.NewLine + "Getting backup protection details", TraceLevel.Info);
                        // Agent, OS and license details are read from the same connected COM
                        // object before the job times.
                        UpdateClientAgentInfo();
                        UpdateOSInfo();
                        GetLicenseInfo();

                        BuildLogStream(Environment.NewLine + "Getting last job run time", TraceLevel.Info);
                        protectionInfo.LastJobRunTime = helper.GetLastJobRunTime(protectorAuto6);

                        BuildLogStream(Environment.NewLine + "Getting next scheduled job run time", TraceLevel.Info);
                        protectionInfo.NextJobRunTime = helper.GetNextJobRunTime(protectorAuto6);

                        // Null when the variant returned with the policy level was not an array,
                        // or when no level was ever read.
                        if (protectionData.Volumes == null)
                        {
                            throw new VolumeNotFoundException(StringTable.GetString("ERROR_NO_VOLUME_INFO"));
                        }

                        if (protectionData.Policies == null)
                        {
                            throw new PolicyNotFoundException(StringTable.GetString("ERROR_NO_POLICY_INFO"));
                        }

                        BuildLogStream(Environment.NewLine + "Getting protection status detail", TraceLevel.Info);
                        string detail = helper.GetStatusProblem(protectionData, protectorAuto6);
                        // A BackedUp computer whose problem text is the files/folders message gets
                        // an extra prefix before it.
                        if (protectionInfo.Status == BackupProtectionStatus.BackedUp && detail.Equals(Resources.StringTable.GetString("INFO_FILE_FOLDER_NOT_PROTECTED")))
                        {
                            protectionDescription.Append(Resources.StringTable.GetString("INFO_FILE_FOLDER_NOT_PROTECTED_EXTRA")+detail);
                        }
                        else
                        {
                            protectionDescription.Append(detail);
                        }
                        BuildLogStream(Environment.NewLine + "Protection status details determined", TraceLevel.Info);
                    }
                    else
                    {
                        protectionInfo.AgentName = string.Empty;
                        // Gives AgentVersion a value so the version check below has text to match
                        // when not connected.
                        protectionInfo.AgentVersion = StringTable.GetString("INFO_NOT_AVAILABLE");
                    }
                }

                // Matches major version 18, 16, 11 or 10 followed by a dot and not preceded by a
                // digit or dot; "Version: 16.2" matches, while "116.2" and "2.16.1" do not.
                if (Regex.IsMatch(protectionInfo.AgentVersion, @"(?<![\d.])(18|16|11|10)\."))
                {
                    // Forcing Unknown here also makes the finally block replace the description
                    // with the possible-causes text.
                    protectionInfo.Status = BackupProtectionStatus.Unknown;
                    protectionInfo.LicenseInfo = LicenseStatus.Unknown;
                }

                // Linux descriptions depend only on the status parsed by ConnectLinux.
                if (computer.IsLinuxChecked)
                {
                    if (protectionInfo.Status == BackupProtectionStatus.BackedUp)
                    {
                        protectionDescription.Append(StringTable.GetString("LINUX_BACKED_UP_DESCRIPTION"));
                    }
                    else if (protectionInfo.Status == BackupProtectionStatus.NeedAttention)
                    {
                        protectionDescription.Append(StringTable.GetString("LINUX_ATTENTION_NEEDED_DESCRIPTION"));
                    }
                    else if (protectionInfo.Status == BackupProtectionStatus.AtRisk)
                    {
                        protectionDescription.Append(StringTable.GetString("LINUX_AT_RISK_DESCRIPTION"));
                    }
                    else
                    {
                        protectionDescription.Append(StringTable.GetString("ERROR_FAILED_PRO_STATUS"));
                    }
                }
            }
            catch (ArgumentException exception)
            {
                BuildLogStream(GetFormattedException(exception
                            , StringTable.GetString("ERROR_CANNOT_RETRIEVE_STATUS")), TraceLevel.Error);
                // Each catch logs the exception with the same cause and appends the same failure
                // text; only the exception type differs.
                protectionDescription.Append(StringTable.GetString("ERROR_FAILED_PRO_STATUS"));
            }
            catch (VolumeNotFoundException noVolumes)
            {
                BuildLogStream(GetFormattedException(noVolumes
                            , StringTable.GetString("ERROR_CANNOT_RETRIEVE_STATUS")), TraceLevel.Error);
                protectionDescription.Append(StringTable.GetString("ERROR_FAILED_PRO_STATUS"));
            }
            catch (PolicyNotFoundException noPolicies)
            {
                BuildLogStream(GetFormattedException(noPolicies
                            , StringTable.GetString("ERROR_CANNOT_RETRIEVE_STATUS")), TraceLevel.Error);
                protectionDescription.Append(StringTable.GetString("ERROR_FAILED_PRO_STATUS"));
            }
            catch (Exception exception)
            {
                BuildLogStream(GetFormattedException(exception
                            , StringTable.GetString("ERROR_CANNOT_RETRIEVE_STATUS")), TraceLevel.Error);
                protectionDescription.Append(StringTable.GetString("ERROR_FAILED_PRO_STATUS"));
            }
            finally
            {
                // An Unknown status replaces whatever was appended with a single possible-causes
                // message.
                if (protectionInfo.Status == BackupProtectionStatus.Unknown)
                {
                    protectionDescription.Clear();
                    protectionDescription.Append(StringTable.GetString("ERROR_POSSIBLE_CAUSES"));
                }

                protectionInfo.Description = protectionDescription.ToString();
            }

            // Flushes everything buffered since the last flush, including status, details and any
            // errors.
            WriteLogToDisk();

            return protectionInfo;
        }

        protected virtual void UpdateClientAgentInfo()
        {
            BuildLogStream(Environment.NewLine + "Getting client/agent information", TraceLevel.Info);
            // When About does not yield an AgentInfo, the earlier AgentName and AgentVersion
            // values are kept.
            AgentInfo info = protectorAuto6.About as AgentInfo;
            if (info == null)
            {
                BuildLogStream(Environment.NewLine + "Failed to retrieve AgentInfo instance from ProtectorAuto.", TraceLevel.Error);
                return;
            }

            protectionInfo.AgentName = info.ProductName;
            // System.Version parses ProductVersion; a malformed string throws, and the exception
            // reaches GetBackupProtectionStatusDetails' catch blocks.
            Version version = new Version(info.ProductVersion);
            // For example "20.1.0" has Major 20, below 21, so the not-supported text is appended
            // after the version.
            if (version.Major < SUPPORTED_VERSION_ONWARDS)
            {
                //To handle a legacy case
                protectionInfo.AgentVersion = string.Format("{0}{1}: {2} {3}"
                    , Environment.NewLine, Resources.StringTable.GetString("INFO_VERSION"), info.ProductVersion, Resources.StringTable.GetString("ERROR_NOT_SUPPORTED_VERSION")); ;
            }
            else
            {
                protectionInfo.AgentVersion = string.Format("{0}{1}: {2}"
                    , Environment.NewLine, Resources.StringTable.GetString("INFO_VERSION"), info.ProductVersion); ;
            }
        }

        protected virtual void UpdateOSInfo()
        {
            if (protectorAuto6 == null) return;

            BuildLogStream(Environment.NewLine + "Getting computer operating system information", TraceLevel.Info);

            // OS types other than these three leave OSVersion unchanged.
            switch (protectorAuto6.OSType)
            {
                case ePPI_OSTYPE.ePPI_OSTYPE_WORKSTATION: protectionInfo.OSVersion = StringTable.GetString("INFO_WIN_DESKTOP");
                    break;
                case ePPI_OSTYPE.ePPI_OSTYPE_SMALLBIZ: protectionInfo.OSVersion = StringTable.GetString("INFO_WIN_SBS");
                    break;
                case ePPI_OSTYPE.ePPI_OSTYPE_SERVER:
                    protectionInfo.OSVersion = StringTable.GetString("INFO_WIN_SERVER");
                    break;
            }            
        }

        protected virtual void GetLicenseInfo()
        {
            try
            {
                if (protectorAuto6 == null)
                {
                    throw new ArgumentNullException("protectorAuto4");
                }

                // If the returned object is not an AgentLicense, the cast gives null and the
                // property read below throws into the catch.
                AgentLicense license = protectorAuto6.get_LicenseEx(null, null) as AgentLicense;
                // Expired is tested first, so an expired license reports Expired even when it is
                // also installed or a trial.
                if (license.Expired)
                {
                    protectionInfo.LicenseInfo = LicenseStatus.Expired;
                }
                else if (license.LicenseInstalled)
                {
                    protectionInfo.LicenseInfo = LicenseStatus.Activated;
                }
                else if (license.TrialVersion)
                {
                    protectionInfo.LicenseInfo = LicenseStatus.TrialPeriod;
                }
                else
                {
                    protectionInfo.LicenseInfo = LicenseStatus.Unknown;
                }
            }
            catch (Exception exception)
            {
                // Errors are logged and swallowed, so LicenseInfo keeps its previous value.
                BuildLogStream(GetFormattedException(exception, "LicenseInfo"), TraceLevel.Error);
                return;
            }
            

        }

        /// <summary>
        /// Error text is always buffered; other levels are buffered only while the logger's level
        /// is not Error.
        /// </summary>
        private void BuildLogStream(string value, TraceLevel level)
        {
            if (level == TraceLevel.Error)
            {
                debugTrace.Append(value);
                return;
            }

            if (TextLogger.Log.TraceLevel.Level == TraceLevel.Error)
            {
                return; //dont add as the mode is TraceLevel.Error. Only error traces should be dumped.
            }

            debugTrace.Append(value);
        }

        private void WriteInfoToLog(string value)
        {
            TraceLevel currentLevel = TextLogger.Log.TraceLevel.Level;
            // Temporarily raises the level to Info so this message is written whatever the
            // configured level, then restores it.
            TextLogger.Log.TraceLevel.Level = TraceLevel.Info;
            TextLogger.Log.LogInfo(value);
            TextLogger.Log.TraceLevel.Level = currentLevel;
        }


        /// <summary>
        /// Log the internal monologues only when submitting the caller.
        /// </summary>
        private void WriteLogToDisk()
        {
            string log = debugTrace.ToString();
            // An empty buffer writes nothing, so repeated flushes produce no blank entries.
            if (log.Length == 0)
            {
                return;
            }

            switch (TextLogger.Log.TraceLevel.Level)
            {
                case TraceLevel.Error:
                    TextLogger.Log.LogError(log);
                    break;
                // Verbose and Info both go through LogInfo; any level not listed writes nothing,
                // but the buffer is still cleared.
                case TraceLevel.Verbose:
                    TextLogger.Log.LogInfo(log);
                    break;
                case TraceLevel.Warning:
                    TextLogger.Log.LogWarning(log);
                    break;
                case TraceLevel.Info:
                    TextLogger.Log.LogInfo(log);
                    break;
            }

            // Clearing keeps the next flush from repeating text already written.
            debugTrace.Clear();
        }

        #region static methods
        /// <summary>
        /// Without additional info this returns "Type: Message", for example
        /// "System.ArgumentException: bad"; with info "X" it returns a newline, "Cause: X", another
        /// newline, then "System.ArgumentException bad".
        /// </summary>
        public static string GetFormattedException<T>(T value, string additionalInfo) where T: Exception
        {
            if (value == null)
            {
                return string.Empty;
            }

            if(string.IsNullOrEmpty(additionalInfo))
            {
                return string.Format("{0}: {1}", value.GetType(), value.Message);
            }

            return string.Format("{0}Cause: {1}{2}{3} {4}"
                        , Environment.NewLine
                        , additionalInfo
                        , Environment.NewLine
                        , value.GetType()
                        , value.Message);
        }
        #endregion

    }
}
