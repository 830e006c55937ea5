/*
 * Sends a configurable series of ICMP echo requests to one host and records each outcome as a
 * PingReplyInfo, including which local interface carried the traffic. The constructor maps every
 * local unicast address to its adapter once. For each successful reply, Send finds the local
 * source address toward the replying host through getLocalEndpointUsedForTargetAddress, then looks
 * that address up in the map to attach the adapter's speed and byte counters. Failed replies and
 * caught exceptions also add an entry, so each attempt normally yields one.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Newtonsoft.Json;
using log4net;
using _quadatro.Model;
using _quadatro.Helpers;

namespace _quadatro
{
    internal class quadatroPing
    {
        internal bool DontFragement { get; set; }
        /// <summary>
        /// Size in bytes of the random payload sent with each request; 32 unless changed.
        /// </summary>
        internal long BufferSize { get; set; } = 32;
        internal string TargetHost { get; set; } = "www.gardetec.com";
        internal int TimeOut { get; set; } = 1024;
        /// <summary>
        /// Number of requests Send makes; zero or less gives an empty result.
        /// </summary>
        internal long Count { get; set; } = 4;

        /// <summary>
        /// Maps each local unicast address string to its interface. The type is fully qualified
        /// because _quadatro.Model also defines a NetworkInterface.
        /// </summary>
        private Dictionary<string, System.Net.NetworkInformation.NetworkInterface> NetworkIpAddressToInterface = new Dictionary<string, System.Net.NetworkInformation.NetworkInterface>();

        /// <summary>
        /// Builds the address map only once, so addresses added to the host later are missing from
        /// it, and lookups for them record zero speed and counters. Dictionary.Add throws on a
        /// duplicate key, so if the same address string appears on two adapters, the first adapter
        /// keeps the entry and the second is only logged.
        /// </summary>
        internal quadatroPing(ILog log)
        {
            // Index all ip address to local interface to local interface mappings
            foreach (var netInterface in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                foreach (var localIpAddress in netInterface.GetIPProperties().UnicastAddresses)
                {
                    try { NetworkIpAddressToInterface.Add(localIpAddress.Address.ToString(), netInterface); }
                    catch (Exception ex) { log.ErrorFormat("Unable to add reference to interface. {0}",ex.Message); }
                }
        }

        internal IEnumerable<PingReplyInfo> Send(ILog log)
        {

            List<PingReplyInfo> pingReplyHostDetails = new List<PingReplyInfo>();

            Ping pingSender = new Ping();
            PingOptions options = new PingOptions();

            // Use the default Ttl value which is 128,
            // but change the fragmentation behavior.
            options.DontFragment = DontFragement;

            // Create a buffer of BufferSize bytes of data to be transmitted.
            byte[] buffer = new byte[BufferSize];
            // The buffer is filled once and reused for every request, so all packets in a run
            // carry the same payload.
            new Random().NextBytes(buffer);

            if(log.IsDebugEnabled)
                log.DebugFormat("Sending ICMP requests to destination {0}", TargetHost);

            for (int i = 0; i < Count; i++)
            {
                // Reset on every iteration so an entry never carries the interface address found
                // for an earlier request.
                var networkInterface = "0.0.0.0";

                try
                {
                    // A timeout or a failure reported by the network comes back as a reply with a
                    // non-Success status; a problem sending the request raises PingException
                    // instead, which is handled below.
                    var reply = pingSender.Send(TargetHost, TimeOut, buffer, options);

                    // Reply from host meets basic requirements of having an actual response.
                    if (reply.Status == IPStatus.Success)
                    {
                        try { networkInterface = getLocalEndpointUsedForTargetAddress(reply, log).Address.ToString(); }
                        catch { networkInterface = new IPEndPoint(IPAddress.Parse("0.0.0.0"), 0).Address.ToString(); }

                        System.Net.NetworkInformation.NetworkInterface outboundInterface;
                        NetworkIpAddressToInterface.TryGetValue(networkInterface, out outboundInterface);

                        // Speed is in bits per second, so dividing by 8 gives bytes: a 1 Gbps link
                        // gives 125,000,000. If the detected address is not a key in the map, the
                        // interface speed and byte counts are recorded as 0.
                        pingReplyHostDetails.Add(new PingReplyInfo()
                        {
                            TargetHost = TargetHost,
                            ReplyFrom = reply.Address.ToString(),
                            BytesSent = buffer.Length,
                            BytesReceived = reply.Buffer.Length,
                            RTT_ms = reply.RoundtripTime,
                            TTL = reply.Options.Ttl,
                            DontFragement = reply.Options.DontFragment,
                            Status = Enum.GetName(typeof(IPStatus), reply.Status),
                            LocalOutboundInterfaceIpAddress = networkInterface?.ToString(),
                            LocalOutboundInterfaceSpeedBytes = outboundInterface != null ? outboundInterface.Speed / 8 : 0,
                            LocalOutboundInterfaceBytesSent = outboundInterface != null ? outboundInterface.GetIPStatistics().BytesSent : 0,
                            LocalOutboundInterfaceBytesReceived = outboundInterface != null ? outboundInterface.GetIPStatistics().BytesReceived : 0,
                            DateTime = System.DateTime.UtcNow
                        });

                    }
                    else
                    {
                        try { networkInterface = getLocalEndpointUsedForTargetAddress(reply, log).Address.ToString(); }
                        catch { networkInterface = new IPEndPoint(IPAddress.Parse("0.0.0.0"), 0).Address.ToString(); }

                        // Non-success replies keep only the status name and local address; timing,
                        // TTL and byte fields stay at their default values.
                        pingReplyHostDetails.Add(new PingReplyInfo()
                        {
                            TargetHost = TargetHost,
                            Status = Enum.GetName(typeof(IPStatus), reply.Status),
                            LocalOutboundInterfaceIpAddress = networkInterface?.ToString()
                        });
                    }
                }
                catch (PingException ex)
                {
                    pingReplyHostDetails.Add(new PingReplyInfo()
                    {
                        TargetHost = TargetHost,
                        Status = ex.InnerException.Message,
                        LocalOutboundInterfaceIpAddress = networkInterface?.ToString()
                    });

                    log.ErrorFormat("ICMP requests to destination {0}. Exception: {1}", TargetHost, ex.InnerException.Message);
                }
                catch (Exception ex)
                {

                    // Any other exception, including one thrown while reading interface
                    // statistics, still records an entry so the attempt appears in the results.
                    pingReplyHostDetails.Add(new PingReplyInfo()
                    {
                        TargetHost = TargetHost,
                        Status = ex.Message,
                        LocalOutboundInterfaceIpAddress = networkInterface?.ToString()
                    });

                    log.ErrorFormat("ICMP requests to destination {0}. Exception: {1}", TargetHost, ex.Message);
                    
                }
            }

            if (log.IsDebugEnabled)
                log.DebugFormat("ICMP requests completed to destination {0}", TargetHost);

            return pingReplyHostDetails;
        }

        private IPEndPoint getLocalEndpointUsedForTargetAddress(PingReply reply, ILog log)
        {
            try
            {
                try
                {
                    log.DebugFormat("Attempting detection of local endpoint outbound interface.");
                    return RoutingInterface.Query(new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp), new IPEndPoint(reply.Address, 0));
                }
                catch (Exception ex)
                {
                    log.DebugFormat("Attempting alternate method for detecting local endpoint outbound interface failed. Initial detection method exception message: {0}",ex.Message);
                    using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                    {
                        socket.Connect(reply.Address, 0);
                        // The as-cast gives null if LocalEndPoint is not an IPEndPoint; the
                        // callers' catch handles that case.
                        return socket.LocalEndPoint as IPEndPoint;
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("ERROR: {0}", ex.Message);
                log.ErrorFormat("Detection of local endpoint of outbound interface failed. Exception: {0}", ex.Message);
                return new IPEndPoint(IPAddress.Parse("0.0.0.0"), 0);
            }

            
           
        }
    }
}
