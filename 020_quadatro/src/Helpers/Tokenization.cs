/*
 * Replaces host names, IP addresses and DNS suffixes inside a network-info DTO with the text
 * returned by MD5_Hash.GetMd5Hash. It then writes the dictionary that the same MD5_Hash object
 * returns to a CSV file in a Log folder. One MD5_Hash instance is created per call and used for
 * every field, and the export reads from it only after all hashing is done. Fields are changed in
 * place on the object passed by reference. Most single-field hashes sit in empty catch blocks, so
 * a failure leaves that field unchanged and the walk goes on; entries marked "not configured" and
 * wildcard netstat addresses are left unhashed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using _quadatro.Model.DTO;
using log4net;

namespace _quadatro.Helpers
{
    /// <summary>
    /// Holds no state of its own; all of its work happens in the one static method below.
    /// </summary>
    class Tokenization
    {
        #region Hashing Hostnames and Domains
        /// <summary>
        /// Walks Results in a fixed order: origination host and IP, the target list, each adapter's
        /// DNS suffix, each adapter's address lists, route and hop statistics with their ping
        /// replies, and then the netstat rows. It finishes by exporting the CSV named by
        /// SanitizationExportFileName. Every list is walked by index so that each element can be
        /// replaced inside the list itself. The caller sees the hashed values on its own DTO
        /// afterwards, and nothing is returned.
        /// </summary>
        internal static void HostnamesAndDomainsFromJsonOutput(
            ref DRABERA_NetworkInfo DRABERA_NetworkInfo_DTO, String SanitizationExportFileName, ILog log)
        {
            // The export at the end calls GetHashDictionary on this instance, so this must be the
            // object used for every hash below.
            var md5Hash = new MD5_Hash(log);

            //OriginationHostname
            DRABERA_NetworkInfo_DTO.Results.OriginationHostname =
                md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.OriginationHostname);

            //OriginationIP
            DRABERA_NetworkInfo_DTO.Results.OriginationIpAddress =
                md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.OriginationIpAddress);

            //TargetHostname
            for (int TargetHostname = 0; TargetHostname < DRABERA_NetworkInfo_DTO.Results.TargetHostnameOrIP.Count; TargetHostname++)
            {
                // An exception on one target is swallowed and that entry keeps its original text,
                // while later targets are still processed.
                try
                {
                    DRABERA_NetworkInfo_DTO.Results.TargetHostnameOrIP[TargetHostname] =
                        md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.TargetHostnameOrIP[TargetHostname]);
                }
                catch { };
            };

            //DnsSuffix
            for (int NetworkAdapter = 0; NetworkAdapter < DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos.Count; NetworkAdapter++)
            {
                // As with the targets, a failure on one adapter leaves its suffix as it was and
                // does not stop the other adapters.
                try
                {
                    DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.DnsSuffix =
                        md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.DnsSuffix);
                }
                catch { };
            };

            //NICs
            for (int NetworkAdapter = 0;
                NetworkAdapter < DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos.Count;
                NetworkAdapter++)
            {
                //AddressInfo
                for (int AddressInfo = 0;
                    AddressInfo < DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IpAddressInfos.Count;
                    AddressInfo++)
                {
                    // Each address info is guarded on its own, so one bad entry does not stop the
                    // rest of this adapter's list.
                    try
                    {
                        DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IpAddressInfos[AddressInfo].IpAddress =
                            md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IpAddressInfos[AddressInfo].IpAddress);
                    }
                    catch { };
                };

                //AnycastAddresses
                for (int AddressList = 0;
                    AddressList < DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.AnycastAddresses.Count;
                    AddressList++)
                {
                    //Skip List Items that are marked not configured.
                    if (!DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.AnycastAddresses[AddressList]
                        .Contains("not configured"))
                    {
                        // Only entries without the "not configured" text are replaced, so the
                        // marker stays readable in the output. These address-list loops have no
                        // try block, so an exception from Contains or GetMd5Hash leaves the method
                        // before the CSV export is reached.
                        DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.AnycastAddresses[AddressList] =
                            md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.AnycastAddresses[AddressList]);
                    }
                };

                //DhcpServerAddresses
                for (int AddressList = 0;
                    AddressList < DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.DhcpServerAddresses.Count;
                    AddressList++)
                {
                    //Skip List Items that are marked not configured.
                    if (!DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.DhcpServerAddresses[AddressList]
                        .Contains("not configured"))
                    {
                        // Follows the same marker rule and has the same lack of a try block as the
                        // anycast loop.
                        DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.DhcpServerAddresses[AddressList] =
                            md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.DhcpServerAddresses[AddressList]);
                    }
                };

                //DnsAddresses
                for (int AddressList = 0;
                    AddressList < DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.DnsAddresses.Count;
                    AddressList++)
                {
                    //Skip List Items that are marked not configured.
                    if (!DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.DnsAddresses[AddressList]
                        .Contains("not configured"))
                    {
                        // DNS server entries are handled like the lists above: marked entries are
                        // kept, and every other entry is replaced by its hash.
                        DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.DnsAddresses[AddressList] =
                            md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.DnsAddresses[AddressList]);
                    }
                };

                //DNS Suffix
                if (!String.IsNullOrEmpty(DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.DnsSuffix))
                {
                    DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.DnsSuffix =
                        md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.DnsSuffix);
                }

                //GatewayAddresses
                for (int AddressList = 0;
                    AddressList < DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.GatewayAddresses.Count;
                    AddressList++)
                {
                    //Skip List Items that are marked not configured.
                    if (!DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.GatewayAddresses[AddressList]
                        .Contains("not configured"))
                    {
                        // Gateway entries follow the same marker rule, so an adapter with no
                        // gateway keeps its "not configured" text.
                        DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.GatewayAddresses[AddressList] =
                            md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.GatewayAddresses[AddressList]);
                    }
                };

                //MulticastAddresses
                for (int AddressList = 0;
                    AddressList < DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.MulticastAddresses.Count;
                    AddressList++)
                {
                    //Skip List Items that are marked not configured.
                    if (!DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.MulticastAddresses[AddressList]
                        .Contains("not configured"))
                    {
                        // Multicast entries are replaced one by one in place, and the list length
                        // never changes.
                        DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.MulticastAddresses[AddressList] =
                            md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.MulticastAddresses[AddressList]);
                    }
                };

                //UnicastAddresses
                for (int AddressList = 0;
                    AddressList < DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.UnicastAddresses.Count;
                    AddressList++)
                {
                    //Skip List Items that are marked not configured.
                    if (!DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.UnicastAddresses[AddressList]
                        .Contains("not configured"))
                    {
                        // Unicast entries are handled last for each adapter, before the loop moves
                        // on to the next adapter.
                        DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.UnicastAddresses[AddressList] =
                            md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.NetworkInterfaceInfos[NetworkAdapter].IPv4Statistics.IpProperties.UnicastAddresses[AddressList]);
                    }
                };
            };

            //NetworkStatistics
            for (int NetworkStatistic = 0;
                NetworkStatistic < DRABERA_NetworkInfo_DTO.Results.NetworkStatistics.Count;
                NetworkStatistic++)
            {
                //RouteName
                try
                {
                    // The route name is guarded, but the hop Hostname and IpAddress just below are
                    // not. An exception there propagates out of the method and skips the CSV
                    // export.
                    DRABERA_NetworkInfo_DTO.Results.NetworkStatistics[NetworkStatistic].RouteName =
                        md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.NetworkStatistics[NetworkStatistic].RouteName);
                }
                catch { };

                //HopStatistics
                for (int HopStatistic = 0;
                    HopStatistic < DRABERA_NetworkInfo_DTO.Results.NetworkStatistics[NetworkStatistic].hopStatistics.Count;
                    HopStatistic++)
                {
                    //Hopstatistic - Hostname
                    DRABERA_NetworkInfo_DTO.Results.NetworkStatistics[NetworkStatistic].hopStatistics[HopStatistic].Hostname =
                    md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.NetworkStatistics[NetworkStatistic].hopStatistics[HopStatistic].Hostname);

                    //Hopstatistic - IP Address
                    DRABERA_NetworkInfo_DTO.Results.NetworkStatistics[NetworkStatistic].hopStatistics[HopStatistic].IpAddress =
                    md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.NetworkStatistics[NetworkStatistic].hopStatistics[HopStatistic].IpAddress);

                    //Ping Info
                    for (int PingStatistic = 0;
                       PingStatistic < DRABERA_NetworkInfo_DTO.Results.NetworkStatistics[NetworkStatistic].hopStatistics[HopStatistic].pingStatistics.Count;
                       PingStatistic++)
                    {
                        //PingReplies
                        for (int PingReply = 0;
                           PingReply < DRABERA_NetworkInfo_DTO.Results.NetworkStatistics[NetworkStatistic].hopStatistics[HopStatistic].pingStatistics[PingStatistic].PingReplyInfos.Count;
                           PingReply++)
                        {
                            //Target Host
                            try
                            {
                                // Each of the three address fields of a ping reply has its own try
                                // block, so a failure on TargetHost does not stop ReplyFrom or the
                                // outbound interface address from being hashed.
                                DRABERA_NetworkInfo_DTO.Results.NetworkStatistics[NetworkStatistic].hopStatistics[HopStatistic].pingStatistics[PingStatistic].PingReplyInfos[PingReply].TargetHost =
                                   md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.NetworkStatistics[NetworkStatistic].hopStatistics[HopStatistic].pingStatistics[PingStatistic].PingReplyInfos[PingReply].TargetHost);
                            }
                            catch { };

                            //Reply From
                            try
                            {
                                DRABERA_NetworkInfo_DTO.Results.NetworkStatistics[NetworkStatistic].hopStatistics[HopStatistic].pingStatistics[PingStatistic].PingReplyInfos[PingReply].ReplyFrom =
                                    md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.NetworkStatistics[NetworkStatistic].hopStatistics[HopStatistic].pingStatistics[PingStatistic].PingReplyInfos[PingReply].ReplyFrom);
                            }
                            catch { };

                            //Local outbound interface
                            try
                            {
                                // This is the deepest level of the walk, covering route, then hop,
                                // then ping statistic, then reply. Every reply of every hop gets
                                // the same treatment.
                                DRABERA_NetworkInfo_DTO.Results.NetworkStatistics[NetworkStatistic].hopStatistics[HopStatistic].pingStatistics[PingStatistic].PingReplyInfos[PingReply].LocalOutboundInterfaceIpAddress =
                                    md5Hash.GetMd5Hash(DRABERA_NetworkInfo_DTO.Results.NetworkStatistics[NetworkStatistic].hopStatistics[HopStatistic].pingStatistics[PingStatistic].PingReplyInfos[PingReply].LocalOutboundInterfaceIpAddress);

                            }
                            catch { };
                        }
                    }
                }
            }

            // For netstat rows only the address part is hashed, and the port is appended again in
            // clear after the hash.
            for (int NetstatsInfo = 0;
            NetstatsInfo < DRABERA_NetworkInfo_DTO.Results.Netstats_an.Count;
            NetstatsInfo++)
            {
                // This outer try also covers the Equals, StartsWith and Split calls. If one of
                // them throws, for example on a null address, the rest of that row is skipped and
                // the loop moves to the next row.
                try
                {
                    if (!DRABERA_NetworkInfo_DTO.Results.Netstats_an[NetstatsInfo].LocalAddress.Equals("0.0.0.0:0")
                        && !DRABERA_NetworkInfo_DTO.Results.Netstats_an[NetstatsInfo].LocalAddress.StartsWith("::"))
                    {
                        var port = DRABERA_NetworkInfo_DTO.Results.Netstats_an[NetstatsInfo].LocalAddress.Split(':').Last();
                        var IP = DRABERA_NetworkInfo_DTO.Results.Netstats_an[NetstatsInfo].LocalAddress.Replace(port, "");

                        // If hashing fails, the local address stays exactly as it was.
                        try
                        {
                            DRABERA_NetworkInfo_DTO.Results.Netstats_an[NetstatsInfo].LocalAddress =
                                   md5Hash.GetMd5Hash(IP) + ":" + port;
                        }
                        catch { };
                    };

                    // The foreign address is checked and hashed on its own, so a skipped local
                    // address does not stop it. It is lost only when the local-address code above
                    // threw into the outer catch.
                    if (!DRABERA_NetworkInfo_DTO.Results.Netstats_an[NetstatsInfo].ForeignAddress.Equals("0.0.0.0:0")
                        && !DRABERA_NetworkInfo_DTO.Results.Netstats_an[NetstatsInfo].ForeignAddress.StartsWith("::"))
                    {
                        // The port is taken the same way as for the local address, using the text
                        // after the last ':'.
                        var port = DRABERA_NetworkInfo_DTO.Results.Netstats_an[NetstatsInfo].ForeignAddress.Split(':').Last();
                        // As with the local address, the hashed input keeps its trailing colon.
                        var IP = DRABERA_NetworkInfo_DTO.Results.Netstats_an[NetstatsInfo].ForeignAddress.Replace(port, "");

                        // A failure here leaves the foreign address unchanged, and the loop goes
                        // on to the next row.
                        try
                        {
                            DRABERA_NetworkInfo_DTO.Results.Netstats_an[NetstatsInfo].ForeignAddress =
                                   md5Hash.GetMd5Hash(IP) + ":" + port;
                        }
                        catch { };
                    }
                }
                catch { }
            };

            //Export Hashed Dictionary
            try
            {
                // The Log folder is relative to the process's current working directory and is
                // created on first use.
                if (!Directory.Exists("Log"))
                {
                    Directory.CreateDirectory("Log");
                }

                // Opening StreamWriter on a path replaces any existing file of that name. The
                // using block flushes and closes the file even if a write throws.
                using (StreamWriter swoutput = new StreamWriter("Log/" + SanitizationExportFileName))
                {
                    // The header row names the two columns; each row after it holds one key and
                    // its value from the hash dictionary.
                    swoutput.WriteLine("Sanitized Data,Hashed Value");
                    // Each pair is written as key,value with no quoting or escaping, and rows
                    // appear in whatever order the dictionary enumerates them.
                    foreach (KeyValuePair<string, string> item in md5Hash.GetHashDictionary())
                    {
                        // The header row is still written when the dictionary is empty, so the
                        // file then holds only that line.
                        swoutput.WriteLine("{0},{1}", item.Key.ToString(), item.Value.ToString());
                    }
                };
            }
            catch (Exception ex)
            {
                // Only the exception message is logged and nothing is rethrown. The DTO has
                // already been hashed at this point, so a failed export does not undo any
                // replacement.
                log.ErrorFormat("Unable to export sanitized items. Exception: {0}", ex.Message);
            };
        }
        #endregion
    }
}
