/*
 * Finds the largest ICMP payload a remote device accepts without fragmentation. It pings with the
 * don't-fragment flag set and a payload that grows by one byte per attempt, from 1240 up to
 * maxMtuToMeasure. A PacketTooBig reply ends the search with the size just below it, and an
 * exception ends it with the size below the failing one. Each listed error status logs and returns
 * 0, meaning undetermined. Any status not tested in the loop, including Success, moves on to the
 * next size, and finishing the loop returns the limit.
 */
using System;
using System.Net.NetworkInformation;

namespace _quadatro.Helpers
{
    class MTU
    {
        internal MTU()
        {
        }

        internal int MaxMeasuredPayloadBytes(string RemoteDevice, int maxMtuToMeasure, log4net.ILog log)
        {

            Ping ping = new Ping();
            PingOptions pingOptions = new PingOptions() { DontFragment = true };

            // When maxMtuToMeasure is below 1240 the loop body never runs and the limit itself is
            // returned without sending anything; for example a limit of 1200 returns 1200.
            for (int i = 1240; i <= maxMtuToMeasure; i++)
            {

                // A fresh buffer of exactly i bytes is made for each size, so the payload length
                // sent always equals the loop counter.
                byte[] buffer = new byte[i];
                new Random().NextBytes(buffer);

                try
                {
                    // The same Ping and don't-fragment options are reused for every size, and each
                    // attempt waits up to 10000 milliseconds, so the sweep runs one size at a
                    // time.
                    PingReply reply = ping.Send(RemoteDevice, 10000, buffer, pingOptions);
                    if (reply.Status == IPStatus.PacketTooBig)
                    {
                        log.DebugFormat("Measured Payload bytes MTU for remote device {0} is {1}.", RemoteDevice, i - 1);
                        // The previous size is the last one not rejected as too big; for example,
                        // if 1473 draws PacketTooBig, 1472 is returned.
                        return i - 1;
                    }

                    // A timeout returns 0 rather than the last size that got a reply; for example
                    // a timeout at 1400 after replies up to 1399 still yields 0.
                    if (reply.Status == IPStatus.TimedOut)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} timed out. Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }

                    // TimeExceeded and TtlExpired are checked separately but end the same way,
                    // each returning 0 with its own log text.
                    if (reply.Status == IPStatus.TimeExceeded)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received TTL value reached zero (time exceeded). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }

                    if (reply.Status == IPStatus.TtlExpired)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received TTL value reached zero (TTL expired). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }

                    // Reassembly time exceeded refers to fragments of a packet not all arriving in
                    // time; here it returns 0 like the other failures.
                    if (reply.Status == IPStatus.TtlReassemblyTimeExceeded)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received TTL Reassembly Time Exceeded). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }

                    if (reply.Status == IPStatus.Unknown)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received unknown error). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }

                    // UnrecognizedNextHeader and DestinationScopeMismatch are statuses that come
                    // from ICMPv6 errors, seen when RemoteDevice is reached over IPv6.
                    if (reply.Status == IPStatus.UnrecognizedNextHeader)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received unrecognized next header). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }

                    if (reply.Status == IPStatus.NoResources)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received no resources available). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }

                    // IcmpError stands for an ICMP protocol error that has no more specific status
                    // value.
                    if (reply.Status == IPStatus.IcmpError)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received ICMP error). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }

                    if (reply.Status == IPStatus.HardwareError)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received hardware error). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }

                    // The destination statuses from here down to DestinationHostUnreachable mean
                    // the target or its network could not be reached, so no size can be confirmed
                    // and 0 is returned.
                    if (reply.Status == IPStatus.DestinationUnreachable) 
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received destination unreachable). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }

                    if (reply.Status == IPStatus.DestinationScopeMismatch)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received destination scope mismatch). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }

                    if (reply.Status == IPStatus.DestinationProhibited)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received destination protocol unreachable). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }

                    if (reply.Status == IPStatus.DestinationProhibited)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received destination prohibited). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }

                    if (reply.Status == IPStatus.DestinationPortUnreachable)
                    { 
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received destination port unreachable). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }

                    if (reply.Status == IPStatus.DestinationNetworkUnreachable)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received destination network unreachable). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }
                    if (reply.Status == IPStatus.DestinationHostUnreachable)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received destination host unreachable). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }
                    // BadRoute, BadOption, BadHeader and BadDestination each end the search with
                    // 0, as the other failures do.
                    if (reply.Status == IPStatus.BadRoute)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received bad route). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }
                    if (reply.Status == IPStatus.BadOption)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received bad option). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }
                    if (reply.Status == IPStatus.BadHeader)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received bad header). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }
                    if (reply.Status == IPStatus.BadDestination)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received bad destination). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }
                    // SourceQuench asks the sender to slow down; here it ends the search with 0
                    // instead of retrying the size.
                    if (reply.Status == IPStatus.SourceQuench)
                    {
                        log.ErrorFormat("Measured Payload bytes MTU for remote device {0} received source quench). Unable to determine Measured Payload bytes MTU for remote device and setting to 0", RemoteDevice);
                        return 0;
                    }
                }
                catch (Exception ex)
                {
                    // A failure at size 1300, for example, reports 1299, the last size sent before
                    // the exception.
                    int measured = i == 1240 ? 0 : i - 1;
                    log.DebugFormat("Measured Payload bytes MTU for remote device {0} is {1}. Msg: {2}", RemoteDevice, measured, ex.Message);
                    // Returns 0, meaning undetermined, when the first size fails, since no size was confirmed by a reply.
                    return measured;
                }
            }

            // Reaching here means every size up to the limit drew a status that none of the checks
            // above tested.
            log.DebugFormat("Measured Payload bytes MTU for remote device {0} exceeds {1}. Returning max value of MTU to measure of {1}", RemoteDevice, maxMtuToMeasure);
            return maxMtuToMeasure;
        }
    }
}
