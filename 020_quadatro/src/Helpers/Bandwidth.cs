/*
 * Measures a rough two-way throughput to one host by sending a set number of ICMP echo requests
 * that all carry the same random payload. The per-request records are then reduced to byte totals,
 * an average round trip time and a rate. Callers set TargetHost, TimeOut and DontFragement before
 * calling SymmetricLink, and one Ping and one PingOptions serve every request. Replies other than
 * Success, and PingExceptions, are kept as records holding only host and status. Their zero byte
 * counts and zero RTT still take part in the sums and the average.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace _quadatro.Helpers
{
   class Bandwidth
   {
      internal bool DontFragement { get; set; }
      internal string TargetHost { get; set; }
      internal int TimeOut { get; set; }

      internal Bandwidth()
      {
      }

      /// <summary>
      /// Summary returned by SymmetricLink; RTT_Avg_ms includes the zero RTT of failed attempts, so
      /// failures pull the average toward zero.
      /// </summary>
      internal class SymmetricLinkResults
      {
         internal long BytesSent { get; set; }
         internal long BytesReceived { get; set; }
         internal double RTT_Avg_ms { get; set; }
         internal double MegabitsPerSecond { get; set; }
      }

      internal SymmetricLinkResults SymmetricLink(int bufferSize, int numberOfPacketsToSend, ILog log)
      {
         byte[] buffer = new byte[bufferSize];
         // The payload is filled once, so every request sends the same bufferSize bytes.
         new Random().NextBytes(buffer);
         var pingReplyInfo = new List<Model.PingReplyInfo>();

         Ping ping = new Ping();
         PingOptions pingOptions = new PingOptions { DontFragment = DontFragement };

         if (log.IsDebugEnabled)
            log.DebugFormat("Sending bandwidth ICMP requests to destination {0}", TargetHost);

         for (int i = 0; i < numberOfPacketsToSend; i++)
         {
            try
            {
               // TimeOut is the wait per request in milliseconds; requests run one after another,
               // each waiting for its reply or timeout before the next.
               PingReply reply = ping.Send(TargetHost, TimeOut, buffer, pingOptions);
               if (reply.Status == IPStatus.Success)
                  pingReplyInfo.Add(new Model.PingReplyInfo
                  {
                     TargetHost = TargetHost,
                     ReplyFrom = reply.Address.ToString(),
                     BytesSent = buffer.Length,
                     BytesReceived = reply.Buffer.Length,
                     RTT_ms = reply.RoundtripTime,
                     TTL = reply.Options.Ttl,
                     DontFragement = reply.Options.DontFragment,
                     Status = reply.Status.ToString()
                  });
               else
                  pingReplyInfo.Add(new Model.PingReplyInfo
                  {
                     TargetHost = TargetHost,
                     Status = reply.Status.ToString()
                  });
            }
            catch (PingException ex)
            {
               // Exceptions from Send are recorded through the inner exception's message, which
               // becomes the record's status.
               pingReplyInfo.Add(new Model.PingReplyInfo
               {
                  TargetHost = TargetHost,
                  Status = ex.InnerException.Message
               });

               log.ErrorFormat("ICMP bandwidth requests to destination {0}. Exception: {1}", TargetHost, ex.InnerException.Message);
            }
         }

         var symmetricLinkResults = new SymmetricLinkResults();
         symmetricLinkResults.BytesSent = pingReplyInfo.Select(x => x.BytesSent).Sum();
         symmetricLinkResults.BytesReceived = pingReplyInfo.Select(x => x.BytesReceived).Sum();
         // With numberOfPacketsToSend of 0 the list is empty and Average throws
         // InvalidOperationException.
         symmetricLinkResults.RTT_Avg_ms = pingReplyInfo.Select(x => x.RTT_ms).Average();
         // Bits in both directions divided by the average RTT in ms. Example: 10 replies of 1000
         // bytes each way give 160000 bits; at 20 ms that is 8000 bits per ms, reported as 8. If every attempt failed, the
         // average RTT is 0 and the result is Infinity or NaN.
         symmetricLinkResults.MegabitsPerSecond = Math.Round(((symmetricLinkResults.BytesSent + symmetricLinkResults.BytesReceived) * 8) / symmetricLinkResults.RTT_Avg_ms / 1000, 2);

         if (log.IsDebugEnabled)
            log.DebugFormat("ICMP requests completed to destination {0}", TargetHost);

         return symmetricLinkResults;
      }

   }
}
