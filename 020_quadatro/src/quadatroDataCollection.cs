/*
 * Gathers network diagnostics from the local machine over a set number of cycles and hands each
 * cycle's results, serialized as indented JSON, to the zip packager. Process first waits for a
 * requested start time. For each cycle it then builds a fresh result object: host names and
 * addresses, details and IPv4 counters for the interfaces whose names were requested, a
 * netstat-style connection list, and, for every hop of every target route, ping, MTU, jitter and
 * interface-load figures. All cycles share one options object, which is written back to when the
 * packet count is raised to two. SerializeWork2JSON is the single output path, and Process returns
 * the highest status code recorded, or 1 as soon as networking is found to be unavailable.
 */
using System;
using System.Net;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using log4net;
using Newtonsoft.Json.Converters;
using _quadatro.Helpers;
using _quadatro.Model;
using _quadatro.Model.DTO;
using System.IO.Compression;
using System.Globalization;

namespace _quadatro
{
    /// <summary>
    /// Runs the whole collection. Each cycle builds one DRABERA_NetworkInfo, fills it with host,
    /// interface, connection and per-hop route data, and writes it to the zip archive before the
    /// optional pause that precedes the next cycle.
    /// </summary>
    class quadatroDataCollection
    {
        /// <summary>
        /// Agent work process
        /// </summary>
        /// <param name="quadatroOptions"></param>
        /// <param name="log"></param>
        /// <returns>1 = Networking interfaced not available; 0 = Successful</returns>
        internal static int Process(QuadatroOptions quadatroOptions, ILog log)
        {
            //Address for LastStatusCode default
            int vResult = 0;

            // The subtraction gives a TimeSpan from now until the requested start. Now is first
            // round-tripped through an invariant-culture string, which drops the fractional
            // seconds, so the span is measured against a whole-second current time. Any exception
            // from the subtraction or from PauseProcessing.Sleep is logged, and collection starts
            // at once instead of aborting.
            try
            {
                //If the user requested a date and time to start execution
                //then we pause processing until that time arrives begin
                //execution.
                PauseProcessing.Sleep(
                    quadatroOptions.RequestedStartExecutionDateTime - DateTime.Parse(DateTime.Now.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture),
                    quadatroOptions.VqaExecution);
            }
            catch (Exception ex)
            {
                log.ErrorFormat(
                    "Exception detected during processing pause. Potential cause date and time entered " +
                    "that is prior to date and time of execution. Exception message: {0}",
                    ex.Message);
                log.WarnFormat("Data collection is continuing.");
            }

            // Each pass is one collection cycle. A cycle count of zero or less skips the loop, and
            // Process returns 0 without writing anything.
            for (var i = 0; i < quadatroOptions.RequestedExecutionCycles; i++)
            {
                // A new result object is made per cycle, so nothing gathered in one cycle leaks
                // into the next. Only vResult and the options object carry over between passes.
                DRABERA_NetworkInfo oDTO = new DRABERA_NetworkInfo();
                //Add data collection information
                oDTO.DataCollectorInfo.CollectionStartUTC = DateTime.UtcNow;
                // This only records whether sanitization was asked for. The rewriting itself
                // happens near the end of the cycle, after all data has been gathered.
                oDTO.DataCollectorInfo.CollectionSanitized = quadatroOptions.SanitizeHostnamesDomainsAndIpAddresses;
                oDTO.DataCollectorExtendedInfo.RequestedNumberOfCollections = quadatroOptions.RequestedExecutionCycles;
                // The cycle number is 1-based, so the first cycle records 1 and the last records
                // RequestedExecutionCycles.
                oDTO.DataCollectorExtendedInfo.CollectionExecution = (i + 1);
                oDTO.DataCollectorExtendedInfo.CollectionDataPacketSizeBytes = quadatroOptions.RequestedPacketSizeBytes;
                // The packet count is copied before the hop loop may raise it to 2. A first cycle
                // run with a value of 1 therefore records 1, while later cycles record 2.
                oDTO.DataCollectorExtendedInfo.CollectionDataPacketsSent = quadatroOptions.RequestedPacketsToSend;
                oDTO.DataCollectorExtendedInfo.CollectionDealyBetweenExecutions = quadatroOptions.RequestedDelayBetweenExecutionCycles;

                #region Add host information

                // Originating endpoint
                try
                {
                    // OriginationHostname is later split at its first dot to name the JSON file.
                    // The "unavailable" fallback keeps that step from working on a missing value.
                    oDTO.Results.OriginationHostname = Dns.GetHostName();
                }
                catch (Exception ex)
                {
                    log.WarnFormat("Unable to set originating hostname. Exception: {0}", ex.Message);
                    // This literal "unavailable" differs from the longer notAvailable text used
                    // for the interface fields further down.
                    oDTO.Results.OriginationHostname = "unavailable";
                }

                //Target hostnames and IP addresses
                try
                {
                    // Targets are copied into the result, and the route loop below walks the
                    // result's list rather than the options. If RequestedTargets is null, the
                    // foreach throws and the outer catch stores the single placeholder
                    // "unavailable". That placeholder is then traced and pinged like any other
                    // target.
                    foreach (var item1 in quadatroOptions.RequestedTargets)
                    {
                        try
                        {
                            oDTO.Results.TargetHostnameOrIP.Add(item1);
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to set target hostname or IPs. Exception: {0}", ex.Message);
                            // The placeholder is added only while nothing has been copied yet. A
                            // failure after some targets were added keeps those targets and adds
                            // no marker.
                            if (oDTO.Results.TargetHostnameOrIP.Count == 0)
                            {
                                oDTO.Results.TargetHostnameOrIP.Add("unavailable");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    log.WarnFormat("Unable to set target hostname or IPs. Exception: {0}", ex.Message);
                    if (oDTO.Results.TargetHostnameOrIP.Count == 0)
                    {
                        oDTO.Results.TargetHostnameOrIP.Add("unavailable");
                    }
                }

                //Origin IP address
                try
                {
                    // GetHostEntry resolves the local name, and the first IPv4 address wins. When
                    // no IPv4 address exists, FirstOrDefault returns null and ToString throws,
                    // which lands in the catch and stores "unavailable".
                    oDTO.Results.OriginationIpAddress = Dns.GetHostEntry(Dns.GetHostName()).AddressList
                        .FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork).ToString();
                }
                catch (Exception ex)
                {
                    log.WarnFormat("Unable to set originating IP address. Exception: {0}", ex.Message);
                    oDTO.Results.OriginationIpAddress = "unavailable";
                }

                #endregion


                // This check runs inside the loop, after the host details are filled in. Returning
                // here drops the current cycle's object unwritten and skips every remaining cycle.
                // Earlier cycles have already been handed to SerializeWork2JSON.
                if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                {
                    Console.WriteLine("Exception: Networking connections are not currently available.");
                    return 1; // Exit code 1
                }

                // This fallback text is stored in string fields whose read fails. Numeric and flag
                // fields fall back to 0, -1, false or true instead, as each catch below shows.
                var notAvailable = "Information requested is unavailable on current platform.";
                //Retrieve requested network interface information
                Console.WriteLine("Gathering requested OS level network information and statistics ...");
                log.InfoFormat("Gathering requested OS level network information and statistics ...");

                // One MTU helper per cycle serves every hop of every target in the route loop.
                MTU MTU = new MTU();

                // Get all network interfaces
                var networkInterfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
                // Every interface the platform reports is visited, but only those whose Name
                // matches a requested entry through Equals are recorded; for strings that is an
                // exact, case-sensitive comparison. The test runs once per interface, so a name
                // requested twice still yields one record, and a requested name with no match
                // yields nothing.
                foreach (var ni in networkInterfaces)
                {
                    // Match against user requested interface(s) to collect data from 
                    if (quadatroOptions.RequestedInterfaces.Any(x => x.Equals(ni.Name)))
                    {
                        // A fresh record is made per matched interface. Each property read below
                        // has its own try, so one property a platform cannot supply does not lose
                        // the rest.
                        var interfaceInformation = new Model.NetworkInterface();
                        try
                        {
                            interfaceInformation.Id = ni.Id;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network interface ID. Exception: {0}", ex.Message);
                            interfaceInformation.Id = notAvailable;
                        }
                        try
                        {
                            interfaceInformation.Name = ni.Name;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network interface name. Exception: {0}", ex.Message);
                            interfaceInformation.Name = notAvailable;
                        }
                        try
                        {
                            interfaceInformation.Description = ni.Description;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network interface description. Exception: {0}.", ex.Message);
                            interfaceInformation.Description = notAvailable;
                        }
                        try
                        {
                            interfaceInformation.PhysicalAddress = ni.GetPhysicalAddress().ToString();
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network physical address. Exception: {0}.", ex.Message);
                            interfaceInformation.PhysicalAddress = notAvailable;
                        }

                        //IP Address information
                        foreach (var item1 in ni.GetIPProperties().UnicastAddresses)
                        {
                            var info = new IpAddressInfo();
                            info.IpAddress = item1.Address.ToString();
                            try
                            {
                                // A failed mask read is swallowed and leaves SubnetMask at
                                // whatever value IpAddressInfo starts with.
                                info.SubnetMask = item1.IPv4Mask.ToString();
                            }
                            catch
                            {
                            }

                            try
                            {
                                // The lease end is local now plus DhcpLeaseLifetime seconds, so a
                                // lifetime of 86400 gives a time one day ahead, written in the
                                // invariant "MM/dd/yyyy HH:mm:ss" form. The checked cast throws on
                                // a lifetime above int.MaxValue seconds. That, or any other
                                // failure reading the lifetime, stores the fallback text.
                                info.LeaseExpires = DateTime.Now.AddSeconds(checked((int)item1.DhcpLeaseLifetime))
                                    .ToString(CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                info.LeaseExpires = notAvailable;
                            }
                            interfaceInformation.IpAddressInfos.Add(info);
                        }
                        // An interface with no unicast address gets a single default-constructed
                        // entry, so the list is never empty after this point.
                        if (interfaceInformation.IpAddressInfos == null ||
                            !interfaceInformation.IpAddressInfos.Any())
                        {
                            interfaceInformation.IpAddressInfos.Add(new IpAddressInfo());
                        }

                        //Network interface physical address 
                        try
                        {
                            interfaceInformation.PhysicalAddress = ni.GetPhysicalAddress().ToString();
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network interface physical address. Exception: {0}", ex.Message);
                            interfaceInformation.PhysicalAddress = notAvailable;
                        }

                        //Network interface is receive only network interface
                        try
                        {
                            interfaceInformation.IsReceiveOnly = ni.IsReceiveOnly;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network interface is receive only. Setting to default of false. Exception: {0}", ex.Message);
                            interfaceInformation.IsReceiveOnly = false;
                        }

                        //Network interface type
                        try
                        {
                            interfaceInformation.NetworkInterfaceType = ni.NetworkInterfaceType.ToString();
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network interface type. Exception: {0}.", ex.Message);
                            interfaceInformation.NetworkInterfaceType = notAvailable;
                        }

                        //Network interface operational status
                        try
                        {
                            interfaceInformation.OperationalStatus = ni.OperationalStatus.ToString();
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network interface operational status. Exception: {0}.", ex.Message);
                            interfaceInformation.OperationalStatus = notAvailable;
                        }

                        try
                        {
                            // NetworkInterface reports Speed in bits per second.
                            interfaceInformation.SpeedBits = ni.Speed;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network interface speed bits. Exception: {0}.", ex.Message);
                            // Zero stands for an unreadable speed, and the megabyte figure below
                            // falls back the same way.
                            interfaceInformation.SpeedBits = 0;
                        }
                        try
                        {
                            // Integer division is used throughout, so the result is whole
                            // megabytes per second, truncated. For example, 1,000,000,000 bits/s
                            // gives 125,000,000 bytes and then 125, while 100,000,000 bits/s gives
                            // 12,500,000 bytes and then 12 rather than 12.5. Speed is read again
                            // here, so a failure above repeats and stores 0.
                            interfaceInformation.SpeedMegabytes = (ni.Speed / 8 / 1000 / 1000);
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network interface speed mega bytes. Exception: {0}.", ex.Message);
                            interfaceInformation.SpeedMegabytes = 0;
                        }

                        //Network interface supports multicast 
                        try
                        {
                            interfaceInformation.SupportsMulticast = ni.SupportsMulticast;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network interface supports multicast. Setting to default of false. Exception: {0}.", ex.Message);
                            interfaceInformation.SupportsMulticast = false;
                        }

                        //Ipv4 network interface statistic information 
                        //These are OS level network interface level statistics
                        //while the custom ping results index the actual network 
                        //connection

                        //Get bytes sent
                        try
                        {
                            // Each counter below calls GetIPv4Statistics afresh. The values
                            // therefore come from separate snapshots taken moments apart, and a
                            // failure on one counter zeroes only that counter.
                            interfaceInformation.IPv4Statistics.BytesSent = ni.GetIPv4Statistics().BytesSent;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network Ipv4 statistic bytes sent. Exception: {0}.", ex.Message);
                            interfaceInformation.IPv4Statistics.BytesSent = 0;
                        }

                        //Get bytes received
                        try
                        {
                            interfaceInformation.IPv4Statistics.BytesReceived = ni.GetIPv4Statistics().BytesReceived;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network Ipv4 statistic bytes received. Exception: {0}.", ex.Message);
                            interfaceInformation.IPv4Statistics.BytesReceived = 0;
                        }

                        //Latency is often calculated via an outgoing data necessitating
                        //a returned acknowledgement. That data is kept in small packets
                        //organized in queues. Information queues contain other data that
                        //is often the cause of network saturation.

                        //NIC Incoming packets discarded
                        try
                        {
                            interfaceInformation.IPv4Statistics.IncomingPacketsDiscarded = ni.GetIPv4Statistics().IncomingPacketsDiscarded;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network Ipv4 statistic incoming packets discarded. Exception: {0}.", ex.Message);
                            interfaceInformation.IPv4Statistics.IncomingPacketsDiscarded = 0;
                        }

                        //NIC Incoming packets with erros
                        try
                        {
                            interfaceInformation.IPv4Statistics.IncomingPacketsWithErrors = ni.GetIPv4Statistics().IncomingPacketsWithErrors;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network Ipv4 statistic incoming packets with errors. Exception: {0}.", ex.Message);
                            interfaceInformation.IPv4Statistics.IncomingPacketsWithErrors = 0;
                        }

                        //NIC Incoming unknown procotol packets
                        try
                        {
                            interfaceInformation.IPv4Statistics.IncomingUnknownProtocolPackets = ni.GetIPv4Statistics().IncomingUnknownProtocolPackets;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network Ipv4 statistic incoming unknown protocol packets. Exception: {0}.", ex.Message);
                            interfaceInformation.IPv4Statistics.IncomingUnknownProtocolPackets = 0;
                        }

                        //NIC NON Unicast packets received
                        try
                        {
                            interfaceInformation.IPv4Statistics.NonUnicastPacketsReceived = ni.GetIPv4Statistics().NonUnicastPacketsReceived;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network Ipv4 statistic non unicast packets received. Exception: {0}.", ex.Message);
                            interfaceInformation.IPv4Statistics.NonUnicastPacketsReceived = 0;
                        }

                        //NIC NON Unicast packets sent
                        try
                        {
                            interfaceInformation.IPv4Statistics.NonUnicastPacketsSent = ni.GetIPv4Statistics().NonUnicastPacketsSent;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network Ipv4 statistic non unicast packets sent. Exception: {0}.", ex.Message);
                            interfaceInformation.IPv4Statistics.NonUnicastPacketsSent = 0;
                        }

                        //NIC Outgoing packets discarded
                        try
                        {
                            interfaceInformation.IPv4Statistics.OutgoingPacketsDiscarded = ni.GetIPv4Statistics().OutgoingPacketsDiscarded;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network Ipv4 statistic outgoing packets discarded. Exception: {0}.", ex.Message);
                            interfaceInformation.IPv4Statistics.OutgoingPacketsDiscarded = 0;
                        }

                        //NIC Outgoing packets with erros
                        try
                        {
                            interfaceInformation.IPv4Statistics.OutgoingPacketsWithErrors = ni.GetIPv4Statistics().OutgoingPacketsWithErrors;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network Ipv4 statistic outgoing packets with errors. Exception: {0}.", ex.Message);
                            interfaceInformation.IPv4Statistics.OutgoingPacketsWithErrors = 0;
                        }

                        //Ouput queue length
                        try
                        {
                            interfaceInformation.IPv4Statistics.OutputQueueLength = ni.GetIPv4Statistics().OutputQueueLength;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network Ipv4 statistic output queue length. Exception: {0}.", ex.Message);
                            interfaceInformation.IPv4Statistics.OutputQueueLength = 0;
                        }

                        //Unicast packets received
                        try
                        {
                            interfaceInformation.IPv4Statistics.UnicastPacketsReceived = ni.GetIPv4Statistics().UnicastPacketsReceived;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get network Ipv4 statistic unicast packets received. Exception: {0}.", ex.Message);
                            interfaceInformation.IPv4Statistics.UnicastPacketsReceived = 0;
                        }

                        //Anycast addresses
                        try
                        {
                            // Each address list below follows one pattern: copy every address as
                            // text, add one descriptive line when the collection is empty, or add
                            // the fallback text on an exception. An exception partway through the
                            // loop keeps the addresses already added and then appends the
                            // fallback, so a list can mix real addresses with the marker.
                            if (ni.GetIPProperties().AnycastAddresses.Count > 0)
                            {
                                foreach (var item1 in ni.GetIPProperties().AnycastAddresses)
                                {
                                    interfaceInformation.IPv4Statistics.IpProperties.AnycastAddresses.Add(item1.Address.ToString());
                                }
                            }
                            else
                            {
                                // Because of these descriptive lines, an empty collection never
                                // appears as an empty list in the JSON.
                                interfaceInformation.IPv4Statistics.IpProperties.AnycastAddresses.Add("Anycast address not configured for interface");
                            }
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get IP property anycast addresses. Exception: {0}", ex.Message);
                            interfaceInformation.IPv4Statistics.IpProperties.AnycastAddresses.Add(notAvailable);
                        }

                        //DHCP server addresses
                        try
                        {
                            // DHCP server entries are IPAddress values themselves, so ToString is
                            // called on them directly instead of through an Address property.
                            if (ni.GetIPProperties().DhcpServerAddresses.Count > 0)
                            {
                                foreach (var item1 in ni.GetIPProperties().DhcpServerAddresses)
                                {
                                    interfaceInformation.IPv4Statistics.IpProperties.DhcpServerAddresses.Add(item1.ToString());
                                }
                            }
                            else
                            {
                                interfaceInformation.IPv4Statistics.IpProperties.DhcpServerAddresses.Add("DHCP server address not configured for interface");
                            }
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get IP property DHCP server addresses. Exception: {0}", ex.Message);
                            interfaceInformation.IPv4Statistics.IpProperties.DhcpServerAddresses.Add(notAvailable);
                        }

                        //DNS server addresses
                        try
                        {
                            if (ni.GetIPProperties().DnsAddresses.Count > 0)
                            {
                                foreach (var item1 in ni.GetIPProperties().DnsAddresses)
                                {
                                    interfaceInformation.IPv4Statistics.IpProperties.DnsAddresses.Add(item1.ToString());
                                }
                            }
                            else
                            {
                                interfaceInformation.IPv4Statistics.IpProperties.DnsAddresses.Add("DNS Server not configured for interface");
                            }
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get IP property DNS addresses. Exception: {0}", ex.Message);
                            interfaceInformation.IPv4Statistics.IpProperties.DnsAddresses.Add(notAvailable);
                        }

                        //DNS suffix
                        try
                        {
                            // DnsSuffix is already a string. ToString here throws if the platform
                            // returns null, which routes to the fallback text.
                            interfaceInformation.IPv4Statistics.IpProperties.DnsSuffix = ni.GetIPProperties().DnsSuffix.ToString();
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get IP property DNS suffix. Exception: {0}", ex.Message);
                            interfaceInformation.IPv4Statistics.IpProperties.DnsSuffix = notAvailable;
                        }

                        //Gateway addresses
                        try
                        {
                            if (ni.GetIPProperties().GatewayAddresses.Count > 0)
                            {
                                foreach (var item1 in ni.GetIPProperties().GatewayAddresses)
                                {
                                    interfaceInformation.IPv4Statistics.IpProperties.GatewayAddresses.Add(item1.Address.ToString());
                                }
                            }
                            else
                            {
                                interfaceInformation.IPv4Statistics.IpProperties.GatewayAddresses.Add("Gateway address not configured for interface");
                            }
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get IP property gateway addresses. Exception: {0}", ex.Message);
                            interfaceInformation.IPv4Statistics.IpProperties.GatewayAddresses.Add(notAvailable);
                        }

                        //Is DNS enabled
                        try
                        {
                            interfaceInformation.IPv4Statistics.IpProperties.IsDnsEnabled = ni.GetIPProperties().IsDnsEnabled;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get IP property is DNS enabled. Setting to default value of true. Exception: {0}", ex.Message);
                            // Unlike the other flags, a failed read here defaults to true.
                            interfaceInformation.IPv4Statistics.IpProperties.IsDnsEnabled = true;
                        }

                        //Is dynamic DNS enabled
                        try
                        {
                            interfaceInformation.IPv4Statistics.IpProperties.IsDynamicDnsEnabled = ni.GetIPProperties().IsDynamicDnsEnabled;
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get IP property is dynamic DNS enabled. Setting to default value of false. Exception: {0}", ex.Message);
                            interfaceInformation.IPv4Statistics.IpProperties.IsDynamicDnsEnabled = false;
                        }

                        //Multicast addresses
                        try
                        {
                            if (ni.GetIPProperties().MulticastAddresses.Count > 0)
                            {
                                foreach (var item1 in ni.GetIPProperties().MulticastAddresses)
                                {
                                    interfaceInformation.IPv4Statistics.IpProperties.MulticastAddresses.Add(item1.Address.ToString());
                                }
                            }
                            else
                            {
                                interfaceInformation.IPv4Statistics.IpProperties.MulticastAddresses.Add("Multicast address not configured for interface");
                            }
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get IP property multicase addresses. Exception: {0}", ex.Message);
                            interfaceInformation.IPv4Statistics.IpProperties.MulticastAddresses.Add(notAvailable);
                        }

                        //Unicast addresses
                        try
                        {
                            if (ni.GetIPProperties().UnicastAddresses.Count > 0)
                            {
                                foreach (var item1 in ni.GetIPProperties().UnicastAddresses)
                                {
                                    interfaceInformation.IPv4Statistics.IpProperties.UnicastAddresses.Add(item1.Address.ToString());
                                }
                            }
                            else
                            {
                                interfaceInformation.IPv4Statistics.IpProperties.UnicastAddresses.Add("Unicast address not configured for interface");
                            }
                        }
                        catch (Exception ex)
                        {
                            log.WarnFormat("Unable to get IP property unicast addresses. Exception: {0}", ex.Message);
                            interfaceInformation.IPv4Statistics.IpProperties.UnicastAddresses.Add(notAvailable);
                        }

                        // Interfaces that support IPv4 and expose IPv4 properties get real values.
                        // Both other paths store -1 for Index and MTU, false for every flag, and a
                        // "No IPv4" message. Inside the supported path a failed MTU read stores 0,
                        // so for MTU, 0 means a read failed while -1 means no IPv4 data at all.
                        // GetIPv4Properties itself is not inside a try.
                        if (ni.Supports(NetworkInterfaceComponent.IPv4) == true)
                        {
                            IPv4InterfaceProperties iPv4Properties = ni.GetIPProperties().GetIPv4Properties();
                            if (iPv4Properties != null)
                            {
                                try
                                {
                                    interfaceInformation.IPv4Statistics.IPv4PropertyInfo.Index = iPv4Properties.Index;
                                }
                                catch (Exception ex)
                                {
                                    log.WarnFormat("Unable to get IP property index. Setting value to -1. Exception: {0}", ex.Message);
                                    interfaceInformation.IPv4Statistics.IPv4PropertyInfo.Index = -1;
                                }

                                try
                                {
                                    interfaceInformation.IPv4Statistics.IPv4PropertyInfo.MTU = iPv4Properties.Mtu;
                                }
                                catch (Exception ex)
                                {
                                    log.WarnFormat("Unable to get property Mtu. Setting value to 0. Exception: {0}", ex.Message);
                                    interfaceInformation.IPv4Statistics.IPv4PropertyInfo.MTU = 0;
                                }

                                try
                                {
                                    interfaceInformation.IPv4Statistics.IPv4PropertyInfo.APIPA_active = iPv4Properties.IsAutomaticPrivateAddressingActive;
                                }
                                catch (Exception ex)
                                {
                                    log.WarnFormat("Unable to get property APIPA active. Setting value to false. Exception: {0}", ex.Message);
                                    interfaceInformation.IPv4Statistics.IPv4PropertyInfo.APIPA_active = false;
                                }

                                try
                                {
                                    interfaceInformation.IPv4Statistics.IPv4PropertyInfo.APIPA_enabled = iPv4Properties.IsAutomaticPrivateAddressingEnabled;
                                }
                                catch (Exception ex)
                                {
                                    log.WarnFormat("Unable to get property APIPA active. Setting value to false. Exception: {0}", ex.Message);
                                    interfaceInformation.IPv4Statistics.IPv4PropertyInfo.APIPA_enabled = false;
                                }

                                try
                                {
                                    interfaceInformation.IPv4Statistics.IPv4PropertyInfo.IsDhcpEnabled = iPv4Properties.IsDhcpEnabled;
                                }
                                catch (Exception ex)
                                {
                                    log.WarnFormat("Unable to get property is DHCP enabled. Setting value to false. Exception: {0}", ex.Message);
                                    interfaceInformation.IPv4Statistics.IPv4PropertyInfo.IsDhcpEnabled = false;
                                }

                                try
                                {
                                    interfaceInformation.IPv4Statistics.IPv4PropertyInfo.UsesWINS = iPv4Properties.UsesWins;
                                }
                                catch (Exception ex)
                                {
                                    log.WarnFormat("Unable to get property uses WINS. Setting value to false. Exception: {0}", ex.Message);
                                    interfaceInformation.IPv4Statistics.IPv4PropertyInfo.UsesWINS = false;
                                }

                                // The message is set after all the reads, including any that fell
                                // back. It therefore reports that the properties object existed,
                                // not that every read succeeded.
                                interfaceInformation.IPv4Statistics.IPv4PropertyInfo.Message = "IPv4 information is available for this interface.";
                            }
                            else
                            {
                                // Null properties on an interface that claims IPv4 support are
                                // recorded exactly like an interface without IPv4.
                                interfaceInformation.IPv4Statistics.IPv4PropertyInfo.Index = -1;
                                interfaceInformation.IPv4Statistics.IPv4PropertyInfo.MTU = -1;
                                interfaceInformation.IPv4Statistics.IPv4PropertyInfo.APIPA_active = false;
                                interfaceInformation.IPv4Statistics.IPv4PropertyInfo.APIPA_enabled = false;
                                interfaceInformation.IPv4Statistics.IPv4PropertyInfo.IsDhcpEnabled = false;
                                interfaceInformation.IPv4Statistics.IPv4PropertyInfo.UsesWINS = false;
                                interfaceInformation.IPv4Statistics.IPv4PropertyInfo.Message = "No IPv4 information is available for this interface.";
                            }
                        }
                        else
                        {
                            interfaceInformation.IPv4Statistics.IPv4PropertyInfo.Index = -1;
                            interfaceInformation.IPv4Statistics.IPv4PropertyInfo.MTU = -1;
                            interfaceInformation.IPv4Statistics.IPv4PropertyInfo.APIPA_active = false;
                            interfaceInformation.IPv4Statistics.IPv4PropertyInfo.APIPA_enabled = false;
                            interfaceInformation.IPv4Statistics.IPv4PropertyInfo.IsDhcpEnabled = false;
                            interfaceInformation.IPv4Statistics.IPv4PropertyInfo.UsesWINS = false;
                            interfaceInformation.IPv4Statistics.IPv4PropertyInfo.Message = "No IPv4 information is available for this interface.";
                        }

                        // IPv6 index and MTU are stored under the IPv4Statistics container, using
                        // the same -1 sentinel for missing data. Unlike the IPv4 block, these
                        // reads have no try of their own.
                        if (ni.Supports(NetworkInterfaceComponent.IPv6) == true)
                        {
                            IPv6InterfaceProperties iPv6Properties = ni.GetIPProperties().GetIPv6Properties();
                            if (iPv6Properties != null)
                            {
                                interfaceInformation.IPv4Statistics.IPv6PropertyInfo.Index = iPv6Properties.Index;
                                interfaceInformation.IPv4Statistics.IPv6PropertyInfo.MTU = iPv6Properties.Mtu;
                                interfaceInformation.IPv4Statistics.IPv6PropertyInfo.Message = "IPv6 information is available for this interface.";
                            }
                            else
                            {
                                interfaceInformation.IPv4Statistics.IPv6PropertyInfo.Index = -1;
                                interfaceInformation.IPv4Statistics.IPv6PropertyInfo.MTU = -1;
                                interfaceInformation.IPv4Statistics.IPv6PropertyInfo.Message = "No IPv6 information is available for this interface.";
                            }
                        }
                        else
                        {
                            interfaceInformation.IPv4Statistics.IPv6PropertyInfo.Index = -1;
                            interfaceInformation.IPv4Statistics.IPv6PropertyInfo.MTU = -1;
                            interfaceInformation.IPv4Statistics.IPv6PropertyInfo.Message = "No IPv6 information is available for this interface.";
                        }
                        // IP network statistics endpooint information
                        // DTO container class object data
                        oDTO.Results.NetworkInterfaceInfos.Add(interfaceInformation);
                    }

                }
                // IP Configuration of endpoint
                // DTO container class object data

                try
                {
                    // Each item from quadatroNetstat.an_option is copied field by field into a
                    // Netstat. The empty catch discards any failure silently and keeps entries
                    // already added, so a failing listing yields a short or empty list with no log
                    // entry.
                    foreach (var item in quadatroNetstat.an_option(log))
                    {
                        oDTO.Results.Netstats_an.Add(
                            new Netstat
                            {
                                Protocol = item.Protocol,
                                LocalAddress = item.LocalAddress,
                                ForeignAddress = item.ForeignAddress,
                                State = item.State
                            }
                        );
                    }
                }
                catch { }

                //Count the numner of hops that a packet requires to reach the destination. Each hop has a time for the packet to travel. The total time for all of the hops is the latency.
                Jitter hopJitter = new Jitter();
                // This walks the result's target list, which may hold the "unavailable"
                // placeholder set above. A single Jitter instance created just before this loop is
                // shared by every hop of every target in this cycle.
                foreach (var TargetHostnameOrIP in oDTO.Results.TargetHostnameOrIP)
                {
                    // One EndPoint is made per target, named by the target text, and its hop list
                    // fills in trace order.
                    Model.EndPoint jsonoDTOEndPointInfo = new Model.EndPoint();

                    Console.WriteLine("Gathering network route information for {0}", TargetHostnameOrIP);
                    log.InfoFormat("Gathering network route information for {0}", TargetHostnameOrIP);
                    jsonoDTOEndPointInfo.RouteName = TargetHostnameOrIP;

                    //Executing trace route test
                    var traceResults = quadatroTraceRoute.DoTraceRoute(TargetHostnameOrIP, false, log).ToList();

                    // The trace is materialized into a list once. An empty trace skips this loop
                    // and leaves an EndPoint with no hop statistics.
                    foreach (var traceRouteReplyInfo in traceResults)
                    {
                        // The Max over HopId rescans the fixed trace list for every hop, giving
                        // progress lines such as "hop id 3 information of 12".
                        Console.WriteLine("Gathering network route hop id {0} information of {1} ...", traceRouteReplyInfo.HopId, traceResults.Select(x => x.HopId).Max());
                        log.InfoFormat("Gathering network route hop id {0} information of {1} ...", traceRouteReplyInfo.HopId, traceResults.Select(x => x.HopId).Max());

                        // A fresh statistics object per hop keeps reply lists and derived figures
                        // from mixing between hops.
                        PingStatistics hopBasedPingStatistics = new PingStatistics();

                        // Ping hop
                        if (quadatroOptions.RequestedPacketsToSend <= 1)
                        {
                            log.WarnFormat("Requested packets to send is required to be greater than 1. Adjusting requested packets to send to 2");
                            quadatroOptions.RequestedPacketsToSend = 2;
                        }
                        // The hop is pinged by the Hostname from the trace reply, using the
                        // requested count and buffer size.
                        quadatroPing hopPing = new quadatroPing(log)
                        {
                            TargetHost = traceRouteReplyInfo.Hostname,
                            Count = quadatroOptions.RequestedPacketsToSend,
                            BufferSize = quadatroOptions.RequestedPacketSizeBytes,
                        };
                        // The replies are materialized once, and every figure below reads from
                        // this same list.
                        hopBasedPingStatistics.PingReplyInfos = hopPing.Send(log).ToList();

                        // Ping to self by using local device
                        PingStatistics localDeviceBasedPingStatistics = new PingStatistics();
                        // A second ping, with a fixed count of 4 and no buffer size set, goes to
                        // the local outbound interface address taken from the last hop reply.
                        // Last() needs at least one hop reply; an empty list throws here, and the
                        // exception leaves Process.
                        quadatroPing localDevicePing = new quadatroPing(log)
                        {
                            TargetHost = hopBasedPingStatistics.PingReplyInfos.Last().LocalOutboundInterfaceIpAddress,
                            Count = 4,
                        };
                        localDeviceBasedPingStatistics.PingReplyInfos = localDevicePing.Send(log).ToList();

                        hopBasedPingStatistics.PacketSizeBytes = quadatroOptions.RequestedPacketSizeBytes;
                        // PacketsSent counts the replies actually returned, not the requested
                        // count.
                        hopBasedPingStatistics.PacketsSent = hopBasedPingStatistics.PingReplyInfos.Count();
                        // A reply counts as received only when its Status text equals "Success",
                        // ignoring case.
                        hopBasedPingStatistics.PacketsReceived = hopBasedPingStatistics.PingReplyInfos.Where(item1 =>
                            item1.Status.Equals("Success", StringComparison.InvariantCultureIgnoreCase)).Count();
                        // Received cannot exceed sent, so the absolute value equals sent minus
                        // received. For example, 10 replies with 8 successes give 2 lost.
                        hopBasedPingStatistics.PacketsLost = Math.Abs(hopBasedPingStatistics.PacketsReceived - hopBasedPingStatistics.PacketsSent);
                        // The counts pass through strings to doubles so that the division is
                        // floating point: 2 / 10 * 100 gives 20.00, and 1 / 3 * 100 rounds to
                        // 33.33. With no replies this would be 0/0, but Last() above has already
                        // thrown in that case.
                        hopBasedPingStatistics.PacketsLostPercent = Math.Round(
                            double.Parse(hopBasedPingStatistics.PacketsLost.ToString()) /
                            double.Parse(hopBasedPingStatistics.PacketsSent.ToString()) * 100, 2);
                        // Min, max and average span all replies, including those whose Status was
                        // not "Success".
                        hopBasedPingStatistics.RTT_Min_ms = hopBasedPingStatistics.PingReplyInfos.Select(x => x.RTT_ms).Min();
                        hopBasedPingStatistics.RTT_Max_ms = hopBasedPingStatistics.PingReplyInfos.Select(x => x.RTT_ms).Max();
                        hopBasedPingStatistics.RTT_Avg_ms = hopBasedPingStatistics.PingReplyInfos.Select(x => x.RTT_ms).Average();

                        // Caculate takes the complete hop statistics. Only the average and maximum
                        // from its result are stored on the hop.
                        var pingJitterInfo = hopJitter.Caculate(hopBasedPingStatistics);

                        HopStatistic hop = new HopStatistic();
                        hop.Hop = traceRouteReplyInfo.HopId;
                        hop.IpAddress = traceRouteReplyInfo.IpAddress;
                        hop.Hostname = traceRouteReplyInfo.Hostname;
                        hop.DataPacketSizeBytes = hopBasedPingStatistics.PacketSizeBytes;
                        hop.DataPacketsSent = hopBasedPingStatistics.PacketsSent;
                        hop.DataPacketsLost = hopBasedPingStatistics.PacketsLost;
                        hop.DataLossPercent = hopBasedPingStatistics.PacketsLostPercent;
                        // The MTU probe targets the route's final destination, not the hop, and
                        // runs again for every hop of that route.
                        hop.MaxMeasuredMTUPayloadBytes = MTU.MaxMeasuredPayloadBytes(TargetHostnameOrIP, 20000, log);
                        // Latency is the average RTT of the four self-pings above, rounded to two
                        // decimals, not the average of the hop pings.
                        hop.Latency_ms = Math.Round(localDeviceBasedPingStatistics.PingReplyInfos.Select(x => x.RTT_ms).Average(), 2);
                        hop.Jitter_avg = pingJitterInfo.Jitter_Average;
                        hop.Jitter_max = pingJitterInfo.Jitter_Max;
                        hop.RTT_Min_ms = hopBasedPingStatistics.RTT_Min_ms;
                        hop.RTT_Avg_ms = hopBasedPingStatistics.RTT_Avg_ms;
                        hop.RTT_Max_ms = hopBasedPingStatistics.RTT_Max_ms;
                        // Total capacity takes the first reply's LocalOutboundInterfaceSpeedBytes
                        // and divides it by 8 and by 1,000,000, so a value of 1,000,000,000 gives
                        // 125.00.
                        hop.LocalInterfaceTotalCapacityMbps = Math.Round(double.Parse(hopBasedPingStatistics.PingReplyInfos.FirstOrDefault().LocalOutboundInterfaceSpeedBytes.ToString()) / 8 / (1000 * 1000), 2);

                        // The window runs from the first reply's DateTime to the last one's, and
                        // it is the denominator of the utilisation figure below.
                        var timeWindow = (hopBasedPingStatistics.PingReplyInfos.LastOrDefault().DateTime - hopBasedPingStatistics.PingReplyInfos.FirstOrDefault().DateTime);

                        // Utilisation adds the change in bytes sent and the change in bytes
                        // received between the first and last reply, each divided by 8 and by
                        // 1,000,000, then divides the sum by the window in seconds. For example,
                        // 5,000,000 more sent and 15,000,000 more received over 2 s gives (0.625 +
                        // 1.875) / 2 = 1.25. A zero-length window makes this a double division by
                        // zero, giving infinity, or NaN when both changes are also zero.
                        hop.LocalInterfaceUtilizedCapacityMbps = Math.Round((
                            ((hopBasedPingStatistics.PingReplyInfos.LastOrDefault().LocalOutboundInterfaceBytesSent - hopBasedPingStatistics.PingReplyInfos.FirstOrDefault().LocalOutboundInterfaceBytesSent) / 8.0) / (1000 * 1000) +
                            ((hopBasedPingStatistics.PingReplyInfos.LastOrDefault().LocalOutboundInterfaceBytesReceived - hopBasedPingStatistics.PingReplyInfos.FirstOrDefault().LocalOutboundInterfaceBytesReceived) / 8.0) / (1000 * 1000)) /
                            timeWindow.TotalSeconds, 2);

                        // Available capacity is total minus utilised, so it goes negative when the
                        // traffic figure exceeds the interface figure.
                        hop.LocalInterfaceAvailableCapacityMbps = Math.Round(hop.LocalInterfaceTotalCapacityMbps - hop.LocalInterfaceUtilizedCapacityMbps, 2);

                        // With 1.25 utilised out of 125 total, this gives 1.00. Only NaN is
                        // replaced by 0, which covers cases such as a zero total with zero
                        // traffic; an infinite result is stored as it is.
                        double percentUtilization = Math.Round((hop.LocalInterfaceUtilizedCapacityMbps / hop.LocalInterfaceTotalCapacityMbps) * 100, 2);
                        if (double.IsNaN(percentUtilization))
                        {
                            percentUtilization = 0;
                        }
                        hop.LocalInterfaceUtilizationPercent = percentUtilization;


                        // Only the hop ping statistics are kept with the hop. The local self-ping
                        // survives only as Latency_ms.
                        hop.pingStatistics.Add(hopBasedPingStatistics);

                        // Hops are appended in the order the trace returned them.
                        jsonoDTOEndPointInfo.hopStatistics.Add(hop);
                    }

                    // DTO container class object data
                    oDTO.Results.NetworkStatistics.Add(jsonoDTOEndPointInfo);

                }

                // One UTC timestamp, month-first and down to milliseconds, names both the sanitize
                // reference file and this cycle's JSON entry, so the two can be paired. The JSON
                // name is ExecutingAssembly, an underscore, the hostname up to its first dot,
                // another underscore, the timestamp, and ".json". For example, a host named
                // "host1.corp.local" contributes "host1".
                string outputFileNameTimestamp = DateTime.UtcNow.ToString("MM.dd.yyyy_HH.mm.ss.fff", CultureInfo.InvariantCulture);
                if (quadatroOptions.SanitizeHostnamesDomainsAndIpAddresses == true)
                {
                    // Sanitization runs on the finished object before the end time is stamped and
                    // before serialization. It receives the object by ref, together with a
                    // reference file name built from ExecutingAssembly and the timestamp.
                    Tokenization.HostnamesAndDomainsFromJsonOutput(ref oDTO, quadatroOptions.ExecutingAssembly
                        + "_RennomexDcResults_SanitizeReference_" + outputFileNameTimestamp + ".txt", log);
                }

                // The end time is stamped after sanitization, so the recorded collection window
                // covers that step as well.
                oDTO.DataCollectorInfo.CollectionEndUTC = DateTime.UtcNow;
                // The status is set to 0 just before it is tested, so the message stored is
                // "Successful" as written.
                oDTO.DataCollectorInfo.CollectionStatusCode = 0;
                if (oDTO.DataCollectorInfo.CollectionStatusCode == 0)
                {
                    oDTO.DataCollectorInfo.CollectionStatusMsg = "Successful";
                }
                else
                {
                    oDTO.DataCollectorInfo.CollectionStatusMsg = "Exceptions Detected";
                }

                //Ship work as JSON
                SerializeWork2JSON(log, oDTO, quadatroOptions.ZipArchive,
                    quadatroOptions.ExecutingAssembly + "_"
                    + oDTO.Results.OriginationHostname.Split(".")[0]
                    + "_" + outputFileNameTimestamp + ".json");

                // vResult keeps the highest status of all completed cycles and is what Process
                // returns. Process always passes an output name, so SerializeWork2JSON always
                // takes its zip path, and any failure it rethrows is not caught here.
                if (oDTO.DataCollectorInfo.CollectionStatusCode > vResult)
                {
                    vResult = oDTO.DataCollectorInfo.CollectionStatusCode;
                }

                //If requested we will pause execution between collection cycles
                if (quadatroOptions.RequestedExecutionCycles != (i + 1))
                {
                    // The pause runs only between cycles, so the last cycle ends without waiting.
                    PauseProcessing.Sleep(quadatroOptions.RequestedDelayBetweenExecutionCycles, quadatroOptions.VqaExecution);
                }

            }
            // Return code for process of work collection
            return vResult;

        }

        /// <summary>
        /// Takes a DRABERA_NetworkInfo object class and Json serializes it.
        /// </summary>
        /// <param name="log"></param>
        /// <param name="oDTO"></param>
        internal static void SerializeWork2JSON(ILog log, DRABERA_NetworkInfo oDTO, string ZipArchive, string OutputFile = null)
        {
            // Any failure while serializing or packaging is rethrown as a plain Exception carrying
            // only the message text. Callers therefore see neither the original exception type nor
            // its stack trace.
            try
            {
                // Null members are written explicitly and the output is indented, so missing
                // values still appear as fields in the JSON.
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.NullValueHandling = NullValueHandling.Include;
                settings.Formatting = Formatting.Indented;

                // Without an output name the JSON goes to the console. With one, the text is
                // handed to PackageResultsOutput.CreateZipBall along with the archive path and the
                // entry name.
                if (OutputFile == null)
                {
                    Console.WriteLine(JsonConvert.SerializeObject(oDTO, settings));
                }
                else
                {
                    // Zip the text file created
                    PackageResultsOutput.CreateZipBall(ZipArchive, OutputFile,
                        JsonConvert.SerializeObject(oDTO, settings), log);
                }
            }
            catch (Exception ex)
            {
                // Send back execption
                throw new Exception(ex.Message);
            }
        }
    }
}
