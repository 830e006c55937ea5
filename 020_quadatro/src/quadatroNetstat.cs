/*
 * Builds a netstat -an style table from the framework's IPGlobalProperties. Active TCP connections
 * come first, then TCP listeners, then UDP listeners; each becomes a Netstat row and is also
 * written to the debug log. A section with no entries gets a single placeholder row whose Protocol
 * holds a message and whose other columns are "-", so without an exception each of the three
 * sections leaves at least one row. Any exception stops collection and returns the rows gathered
 * up to that point.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using _quadatro.Model;

namespace _quadatro
{
    internal class quadatroNetstat
    {
        /// <summary>
        /// Uses the logger only for debug and error output; each call builds a new list, and the
        /// list returned is never null.
        /// </summary>
        internal static List<Netstat> an_option(ILog log)
        {
            List<Netstat> netstatOutput = new List<Netstat>();

            try
            {
                // All three snapshots are taken before any rows are built; if one of these calls
                // throws, the catch below returns an empty list.
                IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
                TcpConnectionInformation[] tcpConnections = ipGlobalProperties.GetActiveTcpConnections();
                IPEndPoint[] tcplisteners = ipGlobalProperties.GetActiveTcpListeners();
                IPEndPoint[] udplisteners = ipGlobalProperties.GetActiveUdpListeners();

                if (tcpConnections.Count() != 0)
                {
                    for (int i = 0; i < tcpConnections.Count(); i++)
                    {
                        // Local and remote endpoints become address:port text through
                        // IPEndPoint.ToString, and State is the TcpState enum name, such as
                        // Established.
                        log.DebugFormat("TCP {0} {1} {2}", tcpConnections[i].LocalEndPoint, tcpConnections[i].RemoteEndPoint, tcpConnections[i].State);

                        netstatOutput.Add(new Netstat()
                        {
                            Protocol = "TCP",
                            LocalAddress = tcpConnections[i].LocalEndPoint.ToString(),
                            ForeignAddress = tcpConnections[i].RemoteEndPoint.ToString(),
                            State = tcpConnections[i].State.ToString()
                        });

                    }
                }
                else
                {
                    log.DebugFormat("No active TCP connection detected.");

                    netstatOutput.Add(new Netstat()
                    {
                        Protocol = "No active TCP connection detected.",
                        LocalAddress = "-",
                        ForeignAddress = "-",
                        State = "-"
                    });
                }

                if (tcplisteners.Count() != 0)
                {

                    for (int i = 0; i < tcplisteners.Count(); i++)
                    {
                        log.DebugFormat("TCP {0} {1} {2}", tcplisteners[i].Address?.ToString() + ":" + tcplisteners[i].Port.ToString(), "0.0.0.0:0", "LISTENING");

                        netstatOutput.Add(new Netstat()
                        {
                            Protocol = "TCP",
                            LocalAddress = tcplisteners[i].Address.ToString() + ":" + tcplisteners[i].Port.ToString(),
                            ForeignAddress = "0.0.0.0:0",
                            State = "LISTENING"
                        });

                    }
                }
                else
                {
                    log.DebugFormat("No active TCP listners detected.");

                    netstatOutput.Add(new Netstat()
                    {
                        Protocol = "No TCP listners detected.",
                        LocalAddress = "-",
                        ForeignAddress = "-",
                        State = "-"
                    });
                }

                if (udplisteners.Count() != 0)
                {

                    for (int i = 0; i < udplisteners.Count(); i++)
                    {
                        log.DebugFormat("UDP {0} {1} {2}", udplisteners[i].Address?.ToString() + ":" + udplisteners[i].Port.ToString(), "*:*", "");

                        netstatOutput.Add(new Netstat()
                        {
                            Protocol = "UDP",
                            LocalAddress = udplisteners[i].Address.ToString() + ":" + udplisteners[i].Port.ToString(),
                            ForeignAddress = "0.0.0.0:0",
                            State = "LISTENING"
                        });

                    }
                }
                else
                {
                    log.DebugFormat("No active UDP listners detected.");

                    netstatOutput.Add(new Netstat()
                    {
                        Protocol = "No active UDP listners detected.",
                        LocalAddress = "-",
                        ForeignAddress = "-",
                        State = "-"
                    });
                }



            }
            catch (Exception ex)
            {

                // Rows added before the exception stay in the list; for example, a failure while
                // reading UDP listeners still returns every TCP row.
                log.ErrorFormat("Exception encountered collecting netstat -an type information. All entries may not be present. Exception: {0}",ex.Message);
             
                return netstatOutput;   
            }

            return netstatOutput;  
        }


    }
}
