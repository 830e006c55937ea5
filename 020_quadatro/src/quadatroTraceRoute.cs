/*
 * Performs a traceroute by sending ICMP echo requests with the TTL rising from 1 to 30. For each
 * hop it yields one TraceRouteReplyInfo with the replying address, a reverse-DNS name when the
 * lookup succeeds, the measured time and the reply status. The method is an iterator, so each
 * probe is sent only as the caller enumerates, and the sequence ends after the first Success reply
 * or the thirtieth hop.
 */
using static _quadatro.Model.TraceRoute;
using log4net;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace _quadatro
{
    internal class quadatroTraceRoute
    {
        internal static IEnumerable<TraceRouteReplyInfo> DoTraceRoute(string hostname, bool dontFragmentData, ILog log)
        {
            int count = 32;

            byte[] buffer = new byte[count];

            new System.Random().NextBytes(buffer);

            Ping pinger = new Ping();

            var ttl = 1;

            while(ttl <= 30)
            {

                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();

                PingOptions options = new PingOptions(ttl, dontFragmentData);

                watch.Start();

                // Each hop can wait up to 10000 ms, so a path of 30 silent hops can take about
                // five minutes to enumerate.
                PingReply reply = pinger.Send(hostname, 10000, buffer, options);

                watch.Stop();

                // If the lookup fails, including when the address is null, the name falls back to
                // the address text or "n/a".
                string hostName = "n/a";

                // Optionally retrieve the hostname from the IP address in the reply.
                try { hostName = System.Net.Dns.GetHostEntry(reply.Address).HostName; }
                catch { hostName = (reply.Address == null) ? "n/a" : reply.Address.ToString(); }
                
                var ipType = "";

                // A null address makes the switch value null, which goes to the default label.
                switch (reply.Address?.AddressFamily)
                {
                    case System.Net.Sockets.AddressFamily.InterNetwork:
                        ipType = "(IPv4)";
                        break;
                    case System.Net.Sockets.AddressFamily.InterNetworkV6:
                        ipType = "(IPv6)";
                        break;
                    default:
                        ipType = "is not an IPv4 or IPv6 IP address";
                        break;
                }

                if (log.IsDebugEnabled)
                    log.DebugFormat("Hop id {0} detected with resolved hostname {1} / ipaddress {2} {3}. Reply time was {4} with reply status of {5}.",
                        options.Ttl,
                        hostName,
                        (reply.Address == null) ? "n/a" : reply.Address.ToString(),
                        ipType,
                        watch.ElapsedMilliseconds - 1,
                        reply.Status.ToString());


                // One millisecond is subtracted from the stopwatch reading, so 15 ms elapsed is
                // reported as 14, and 0 ms as -1.
                yield return new TraceRouteReplyInfo()
                {
                    HopId = options.Ttl,
                    IpAddress = (reply.Address == null) ? "n/a" : reply.Address.ToString(),
                    Hostname = hostName,
                    ReplyTime = watch.ElapsedMilliseconds - 1,
                    ReplyStatus = reply.Status.ToString()
                };

                if (reply.Status == IPStatus.Success)
                    break;

                ttl++;
            }

        }
    }
}
