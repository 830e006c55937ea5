/*
 * Collects the settings for a network data-collection run from command-line switches or from
 * console prompts, and keeps them in public properties for the rest of the program. The
 * constructor first lists the machine's network interfaces and keeps those that report all the
 * data it needs, are up and are not loopback, numbering them from 1. Parse, PromptUser and
 * DisplayInterfaces all read that list, so an interface can be chosen by its name or its number.
 * Bad numeric or date input is logged and a default or the current value is used, and packet sizes
 * are clamped to 32..65500. A successful PromptUser, or a Parse that received both interfaces and
 * targets, ends by building the ZipArchive path from the output directory and a UTC timestamp.
 */
using System.Linq;
using System.Text;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Collections.Generic;
using System;
using System.IO;
using System.Reflection;
using log4net;
using System.Globalization;
using log4net.Repository.Hierarchy;

namespace _quadatro.Helpers
{
    public class QuadatroOptions
    {
        /// <summary>
        /// One row of the interface table: a selectable interface, the number shown for it, and the
        /// status, type and speed captured when it was listed.
        /// </summary>
        internal class InterfaceNumericToNameMapping
        {
            /// <summary>
            /// Assigned in discovery order by PopulateInterfaces, starting at 1. Users can type
            /// this number in place of the interface name.
            /// </summary>
            internal int InterfaceNumber { get; set; } = 1;
            internal string Name { get; set; } = "";
            internal OperationalStatus OperationalStatus { get; set; } = OperationalStatus.Unknown;
            internal NetworkInterfaceType NetworkInterfaceType { get; set; } = NetworkInterfaceType.Unknown;
            /// <summary>
            /// Raw NetworkInterface.Speed, which is in bits per second. DisplayInterfaces converts
            /// it to megabits.
            /// </summary>
            internal long Speed { get; set; }
        }

        /// <summary>
        /// Builds the interface table before any parsing, so -i, -l and the prompts can resolve
        /// names and numbers. Any failure is rethrown as a plain Exception that keeps only the
        /// message.
        /// </summary>
        public QuadatroOptions(ILog log)
        {
            try
            {
                PopulateInterfaces(log);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Stays null until -i or PromptUser fills it. Parse treats null as "not supplied" and
        /// switches to interactive input.
        /// </summary>
        public List<string> RequestedInterfaces { get; set; }
        /// <summary>
        /// Stays null until -t or PromptUser fills it. Parse uses the same null check for it as for
        /// RequestedInterfaces.
        /// </summary>
        public List<string> RequestedTargets { get; set; }
        public long RequestedPacketsToSend { get; set; } = 4;
        public int RequestedPacketSizeBytes { get; set; } = 32;
        /// <summary>
        /// Lower clamp bound for packet size. It has a private setter, so the clamping range is
        /// fixed for the object's lifetime.
        /// </summary>
        internal int RequestedPacketSizeBytesMin { get; private set; } = 32;
        /// <summary>
        /// Upper clamp bound for packet size. Larger requests are reduced to this value, not
        /// rejected.
        /// </summary>
        internal int RequestedPacketSizeBytesMax { get; private set; } = 65500;
        public bool SanitizeHostnamesDomainsAndIpAddresses { get; set; }
        public DateTime RequestedStartExecutionDateTime { get; set; } = DateTime.Now;
        public long RequestedExecutionCycles { get; set; } = 1;
        public TimeSpan RequestedDelayBetweenExecutionCycles { get; set; } = TimeSpan.FromSeconds(0);
        /// <summary>
        /// Measured in minutes, according to the -pto usage text and warning. Both input paths
        /// accept only values greater than zero.
        /// </summary>
        public int ProcessTimeOut { get; set; } = 10;
        public string OutputDirectory { get; set; } = "DataCollectionResults";
        internal string ExecutingAssembly { get;} = Assembly.GetExecutingAssembly().FullName.Split(" ")[0].TrimEnd(',');
        /// <summary>
        /// Set to true by Parse when there are no arguments at all, or when the interface list or
        /// the target list was not supplied.
        /// </summary>
        internal bool PromptForInteractiveInput { get; private set; }
        /// <summary>
        /// Path of the results archive. It is set only at the end of a successful Parse with both
        /// lists, or at the end of a successful PromptUser.
        /// </summary>
        public string ZipArchive { get; set; }
        public bool VqaExecution { get; set; }

        /// <summary>
        /// Filled once by PopulateInterfaces in the constructor. Every lookup for -i, the prompts
        /// and the -l listing reads this list.
        /// </summary>
        internal List<InterfaceNumericToNameMapping> interfaceNumericToNameMappings = new List<InterfaceNumericToNameMapping>();

        /// <summary>
        /// Reads switches left to right and returns false when the program should stop (-v, -l, -h,
        /// an unknown switch, or an output directory that cannot be created). Otherwise it returns
        /// true. Switches that take a value advance i to read the next argument, so that argument
        /// must exist. A repeated switch overwrites the earlier one, because -i and -t start a new
        /// list each time.
        /// </summary>
        internal bool Parse(string[] args, ILog log)
        {
            // An empty command line skips all parsing and goes straight to interactive mode.
            // ZipArchive stays unset until PromptUser runs.
            if (args.Length == 0)
            {
                PromptForInteractiveInput = true;
                return true;
            }

            for (var i = 0; i < args.Length; i++)
                switch (args[i])
                {
                    case "-vqa":
                        VqaExecution = true;
                        break;
                    case "-v":
                        Console.WriteLine("Version: {0}", Assembly.GetEntryAssembly().GetName().Version.Major.ToString() + "." + Assembly.GetEntryAssembly().GetName().Version.Minor.ToString() + "." + Assembly.GetEntryAssembly().GetName().Version.Build.ToString() + "." + Assembly.GetEntryAssembly().GetName().Version.Revision.ToString());
                        return false;
                    case "-debug":
                        LoggerLevel.ChangeTo("DEBUG");
                        break;
                    case "-l":
                        // Shows the table already built by the constructor and stops, because
                        // listing interfaces does not start a run.
                        DisplayInterfaces();
                        return false;
                    case "-i":
                        i++;
                        // Each item is first matched against interface names after trimming. Only
                        // if no name matches is it read as a number. So "2" picks an interface
                        // literally named "2" before it picks interface number 2.
                        RequestedInterfaces = new List<string>();
                        // a comma delimited list is possible, attain the interfaces and place them in RequestedInterfaces.
                        foreach (var item in args[i].Split(",").ToList())
                        {
                            try
                            {
                                if (interfaceNumericToNameMappings.Where(x => x.Name.Trim() == item.Trim()).Any())
                                {
                                    // Stores the trimmed table name, not the user's text, so later
                                    // code always sees the canonical interface name. Duplicate
                                    // items are added twice.
                                    RequestedInterfaces.Add(interfaceNumericToNameMappings.Where(x => x.Name.Trim() == item.Trim()).Select(x => x.Name.Trim()).FirstOrDefault());
                                }
                                else if (int.TryParse(item, out var result))
                                    if (interfaceNumericToNameMappings.Where(x => x.InterfaceNumber == result).Any())
                                        RequestedInterfaces.Add(interfaceNumericToNameMappings.Where(x => x.InterfaceNumber == result).Select(x => x.Name.Trim()).FirstOrDefault());
                            }
                            catch (Exception ex)
                            {
                                log.ErrorFormat("Value of '{0}' is invalid. Unable to add to requested interfaces. Exception message: {1}", item, ex.Message.Trim());
                                Console.WriteLine("Exception: Value of '{0}' is invalid. Unable to add to requested interfaces. Exception message: {1}", item, ex.Message.Trim());
                            }
                        }
                        // Items that match neither a name nor a number are skipped without a
                        // message. The list can end up empty but not null, which still counts as
                        // supplied for the check after the loop.
                        break;
                    case "-t":
                        i++;
                        // Targets are not checked here. Trimmed items are stored as given, and an
                        // empty item from input such as "a,,b" is kept as an empty string.
                        RequestedTargets = new List<string>();
                        // a comma delimited list is possible, attain the targets and place them in RequestedTargets.
                        foreach (var item in args[i].Split(",").ToList())
                        {
                            try
                            {
                                RequestedTargets.Add(item.Trim());
                            }
                            catch (Exception ex)
                            {
                                log.ErrorFormat("Value of '{0}' is invalid. Unable to add to requested targets. Exception message: {1}", item, ex.Message.Trim());
                                Console.WriteLine("Exception: Value of '{0}' is invalid. Unable to add to requested targets. Exception message: {1}", item, ex.Message.Trim());
                            }
                        }
                        break;
                    case "-r":
                        SanitizeHostnamesDomainsAndIpAddresses = true;
                        break;
                    case "-pc":
                        i++;
                        try
                        {
                            // No range check is made, so zero or negative counts are accepted. A
                            // non-numeric value keeps the previous value, 4 by default.
                            RequestedPacketsToSend = long.Parse(args[i].Trim());
                        }
                        catch (Exception ex)
                        {
                            log.ErrorFormat("Value of '{0}' is an invalid number of packets to send. Default value {1} utilized. Exception message: {2}", args[i].Trim(), RequestedPacketsToSend, ex.Message.Trim());
                            Console.WriteLine("Exception: Value of '{0}' is an invalid number of packets to send. Default value {1} utilized. Exception message: {2}", args[i].Trim(), RequestedPacketsToSend, ex.Message.Trim());
                        }
                        break;
                    case "-ps":
                        i++;
                        try
                        {
                            // Sizes outside 32..65500 are clamped to the bound they pass, e.g.
                            // 10 gives 32 and 70000 gives 65500.
                            if (int.Parse(args[i].Trim()) < RequestedPacketSizeBytesMin)
                            {
                                log.ErrorFormat("Value of '{0}' is not a supported packet/buffer to send. Using min value of {1} for packet size.", args[i].Trim(), RequestedPacketSizeBytesMin);
                                Console.WriteLine("Exception: Value of '{0}' is not a supported packet/buffer to send. Using min value of {1} for packet size.", args[i].Trim(), RequestedPacketSizeBytesMin);
                                RequestedPacketSizeBytes = RequestedPacketSizeBytesMin;
                            }
                            else if (int.Parse(args[i].Trim()) > RequestedPacketSizeBytesMax)
                            {
                                log.ErrorFormat("Value of '{0}' is not a supported packet/buffer to send. Using max value of {1} for packet size.", args[i].Trim(), RequestedPacketSizeBytesMax);
                                Console.WriteLine("Exception: Value of '{0}' is not a supported packet/buffer to send. Using max value of {1} for packet size.", args[i].Trim(), RequestedPacketSizeBytesMax);
                                RequestedPacketSizeBytes = RequestedPacketSizeBytesMax;
                            }
                            else
                                RequestedPacketSizeBytes = int.Parse(args[i].Trim());
                        }
                        catch (Exception ex)
                        {
                            // Reached for non-numeric text or for a value outside int range. For
                            // example, "abc" or "99999999999" leaves the size at its current
                            // value, 32 by default.
                            log.ErrorFormat("Value of '{0}' is an invalid size of packet/buffer to send. Default value {1} utilized. Exception message: {2}", args[i].Trim(), RequestedPacketSizeBytes, ex.Message.Trim());
                            Console.WriteLine("Exception: Value of '{0}' is an invalid size of packet/buffer to send. Default value {1} utilized. Exception message: {2}", args[i].Trim(), RequestedPacketSizeBytes, ex.Message.Trim());
                        }
                        break;
                    case "-pto":
                        i++;
                        try
                        {
                            // Zero or negative timeouts are thrown, so the shared catch logs
                            // the rejection and the current value stays.
                            if (int.Parse(args[i].Trim()) <= 0)
                            {
                                throw new Exception();
                            }
                            ProcessTimeOut = int.Parse(args[i].Trim());
                        }
                        catch
                        {
                            // Unlike the other switches, this rejection is only logged and is not
                            // printed to the console.
                            log.WarnFormat("option -pto value [{0}] is invalid - default value of {1} minutes retained", args[i].Trim(), ProcessTimeOut);
                        }
                        break;
                    case "-s":
                        // -s takes two arguments, a date and a time, joined with a space before
                        // parsing. Two argument positions are therefore consumed.
                        var datetime = new StringBuilder(); //yyyy-mm-dd hh:mm[:ss]
                        i++;
                        datetime.Append(args[i].Trim() + " ");
                        i++;
                        datetime.Append(args[i].Trim());
                        try
                        {
                            // The invariant culture reads numeric dates month first, matching the
                            // MM/dd/yyyy form shown in the usage text.
                            RequestedStartExecutionDateTime = DateTime.Parse(datetime.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch (Exception ex)
                        {
                            log.ErrorFormat("Non compliant date time value passed of '{0}'. Using current date time for processing. Exception message: {1}", datetime.ToString(),  ex.Message.Trim());
                            Console.WriteLine("Exception: Non compliant date time value passed of '{0}'. Using current date time for processing.", datetime.ToString());
                            RequestedStartExecutionDateTime = DateTime.Parse(DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), System.Globalization.CultureInfo.InvariantCulture);
                        }
                        break;
                    case "-c":
                        i++;
                        try
                        {
                            // Unlike -pc, the argument is not trimmed before parsing. A failure
                            // keeps the previous cycle count, 1 by default.
                            RequestedExecutionCycles = long.Parse(args[i]);
                        }
                        catch (Exception ex)
                        {
                            log.ErrorFormat("Value of '{0}' is invalid. Using default value {2} for Requested Execution Cycles. Exception message: {1}", args[i].Trim(), ex.Message.Trim(), RequestedExecutionCycles);
                            Console.WriteLine("Exception: Value of '{0}' is invalid. Using default value {2} for Requested Execution Cycles. Exception message: {1}", args[i].Trim(), ex.Message.Trim(), RequestedExecutionCycles);
                        }
                        break;
                    case "-d":
                        i++;
                        // Input is split into hours:minutes:seconds. Each part that is missing or
                        // unparsable adds zero. For example, "1:30" gives 1 hour plus 30 minutes,
                        // and the absent seconds index throws and is caught, for a total of
                        // 01:30:00.
                        var hoursMinutesSeconds = args[i].Split(":");
                        var timeSpan = new TimeSpan();
                        try
                        {
                            // Fractional parts are allowed because they are parsed as double. For
                            // example, "0.5:0:0" gives 30 minutes.
                            timeSpan = TimeSpan.FromHours(double.Parse(hoursMinutesSeconds[0]));
                        }
                        catch (Exception ex)
                        {
                            log.ErrorFormat("Non compliant hour delay value of '{0}' passed for hours. Using default hour value of 0 for processing. Exception message: {1}", args[i], ex.Message.Trim());
                            Console.WriteLine("Non compliant hour delay value of '{0}' passed for hours. Using default hour value of 0 for processing.", args[i]);
                            RequestedDelayBetweenExecutionCycles = TimeSpan.FromHours(0);
                        }
                        try
                        {
                            timeSpan += TimeSpan.FromMinutes(double.Parse(hoursMinutesSeconds[1]));
                        }
                        catch (Exception ex)
                        {
                            log.ErrorFormat("Non compliant hour delay value of '{0}' passed for minute. Using default minute value of 0 for processing. Exception message: {1}", args[i], ex.Message.Trim());
                            Console.WriteLine("Non compliant hour delay value of '{0}' passed for minute. Using default minute value of 0 for processing.", args[i]);
                            RequestedDelayBetweenExecutionCycles += TimeSpan.FromMinutes(0);
                        }
                        try
                        {
                            timeSpan += TimeSpan.FromSeconds(double.Parse(hoursMinutesSeconds[2]));
                        }
                        catch (Exception ex)
                        {
                            log.ErrorFormat("Non compliant hour delay value of '{0}' passed for second. Using default second value of 0 for processing. Exception message: {1}", args[i], ex.Message.Trim());
                            Console.WriteLine("Non compliant hour delay value of '{0}' passed for second. Using default second value of 0 for processing.", args[i]);
                            RequestedDelayBetweenExecutionCycles += TimeSpan.FromSeconds(0);
                        }
                        // Only the accumulated timeSpan is stored. The property updates in the
                        // catch blocks above are replaced by this assignment.
                        RequestedDelayBetweenExecutionCycles = timeSpan;
                        break;
                    case "-o":
                        i++;
                        OutputDirectory = args[i].Trim();
                        // An existing directory is accepted as is. Here continue moves on to the
                        // next argument, which has the same effect as break.
                        if (Directory.Exists(OutputDirectory))
                            continue;

                        try
                        {
                            Directory.CreateDirectory(OutputDirectory);
                        }
                        catch (Exception ex)
                        {
                            log.ErrorFormat("Specified directory [{0}] does not exist. Unable to create specified directory. Exception: {1}", OutputDirectory, ex.Message);
                            Console.WriteLine("Specified directory [{0}] does not exist. Unable to create specified directory. Exception: {1}", OutputDirectory, ex.Message);
                            // Failing to create the directory prints usage and returns false, so
                            // the run stops.
                            return Usage();
                        }

                        break;
                    case "-h":
                        // Usage always returns false, so -h prints help and stops processing.
                        return Usage();
                    default:
                        Console.WriteLine("\nInvalid option: {0}\n", args[i]);
                        // Any unrecognised argument, including a stray value after a switch that
                        // takes none, prints usage and stops.
                        return Usage();
                }

            // Both interfaces and targets must be supplied on the command line. If either is
            // missing, the whole configuration is collected interactively.
            if (RequestedInterfaces == null || RequestedTargets == null)
            {
                PromptForInteractiveInput = true;
            }
            
            else
                ZipArchive = $"{OutputDirectory}/RennomexDcResults_" + DateTime.UtcNow.ToString("MM.dd.yyyy_HH.mm.ss.fff", CultureInfo.InvariantCulture) + ".quadatro";

            return true;
        }
        
        /// <summary>
        /// Asks for each setting in a fixed order: interfaces, targets, packet count, packet size,
        /// output directory, timeout, start time, cycles and delay. Interfaces, output directory
        /// and timeout repeat until valid. A bad packet count or packet size returns false. Start
        /// time, cycles and delay fall back to defaults. Returns true after setting ZipArchive.
        /// </summary>
        internal bool PromptUser(ILog log)
        {
            // The table is printed first so the user can answer with the interface numbers shown.
            DisplayInterfaces();

            string response;

            var displayInvalidInputMessage = true;

            while (displayInvalidInputMessage)
            {
                // The list is reset on each attempt, so items kept from a rejected attempt never
                // carry over.
                RequestedInterfaces = new List<string>();
                // The first listed interface is offered as the default, so pressing Enter selects
                // it.
                response = RequestUserInputAndValidation("System interface name(s) or numbers to gather information for? [comma separated]", interfaceNumericToNameMappings.FirstOrDefault().Name);

                var interfaces = response.Trim().Split(",");

                // a comma delimited list is possible, attain the interfaces and place them in RequestedInterfaces.
                foreach (var item in interfaces)
                {
                    try
                    {
                        if (interfaceNumericToNameMappings.Where(x => x.Name.Trim() == item.Trim()).Any()) {
                            RequestedInterfaces.Add(interfaceNumericToNameMappings.Where(x => x.Name.Trim() == item.Trim()).Select(x => x.Name.Trim()).FirstOrDefault());
                            // One matching item is enough to leave the loop. Other items that do
                            // not match are dropped without a message, e.g. "1,foo" keeps only
                            // interface 1.
                            displayInvalidInputMessage = false;
                        }
                        else if (int.TryParse(item, out var result))
                            if (interfaceNumericToNameMappings.Where(x => x.InterfaceNumber == result).Any()) {
                                RequestedInterfaces.Add(interfaceNumericToNameMappings.Where(x => x.InterfaceNumber == result).Select(x => x.Name.Trim()).FirstOrDefault());
                                displayInvalidInputMessage = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        log.ErrorFormat("Value of '{0}' is invalid. Unable to add to requested interfaces. Exception message: {1}", item, ex.Message.Trim());
                        Console.WriteLine("Exception: Value of '{0}' is invalid. Unable to add to requested interfaces. Exception message: {1}", item, ex.Message.Trim());
                        return false;
                    }
                }
                // The prompt repeats only when no item matched at all.
                if (displayInvalidInputMessage) Console.WriteLine("     *** Invalid response ***");
            }

            RequestedTargets = new List<string>();

            // With no default, RequestUserInputAndValidation keeps asking until a non-blank line
            // is entered, so at least one target item exists.
            response = RequestUserInputAndValidation("Target system or IP address(es) to gather information for? [comma separated]", null);

            // a comma delimited list is possible, attain the targets and place them in RequestedTargets.
            foreach (var item in response.Split(",").ToList())
            {
                RequestedTargets.Add(item.Trim());
            }

            response = RequestUserInputAndValidation("Number of packets to send during execution?", RequestedPacketsToSend.ToString());

            try
            {
                // A parse failure here ends the prompting with false. The -pc switch handles the
                // same failure by keeping the default.
                RequestedPacketsToSend = long.Parse(response.Trim());
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Value of '{0}' is an invalid number of packets to send. Default value {1} utilized. Exception message: {2}", response.Trim(), RequestedPacketsToSend, ex.Message.Trim());
                Console.WriteLine("Exception: Value of '{0}' is an invalid number of packets to send. Default value {1} utilized. Exception message: {2}", response.Trim(), RequestedPacketsToSend, ex.Message.Trim());
                return false;
            }

            response = RequestUserInputAndValidation("Size of packet/buffer to send in bytes?", RequestedPacketSizeBytes.ToString());

            try
            {
                // The same clamping as -ps: values below 32 become 32 and values above 65500
                // become 65500. Non-numeric input returns false.
                if (int.Parse(response.Trim()) < RequestedPacketSizeBytesMin)
                {
                    log.ErrorFormat("Value of '{0}' is not a supported packet/buffer to send. Using min value of {1} for packet size.", response.Trim(), RequestedPacketSizeBytesMin);
                    Console.WriteLine("Exception: Value of '{0}' is not a supported packet/buffer to send. Using min value of {1} for packet size.", response.Trim(), RequestedPacketSizeBytesMin);
                    RequestedPacketSizeBytes = RequestedPacketSizeBytesMin;
                }
                else if (int.Parse(response.Trim()) > RequestedPacketSizeBytesMax)
                {
                    log.ErrorFormat("Value of '{0}' is not a supported packet/buffer to send. Using max value of {1} for packet size.", response.Trim(), RequestedPacketSizeBytesMax);
                    Console.WriteLine("Exception: Value of '{0}' is not a supported packet/buffer to send. Using max value of {1} for packet size.", response.Trim(), RequestedPacketSizeBytesMax);
                    RequestedPacketSizeBytes = RequestedPacketSizeBytesMax;
                }
                else
                    RequestedPacketSizeBytes = int.Parse(response.Trim());
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Value of '{0}' is an invalid size of packet/buffer to send. Default value {1} utilized. Exception message: {2}", response.Trim(), RequestedPacketSizeBytes, ex.Message.Trim());
                Console.WriteLine("Exception: Value of '{0}' is an invalid size of packet/buffer to send. Default value {1} utilized. Exception message: {2}", response.Trim(), RequestedPacketSizeBytes, ex.Message.Trim());
                return false;
            }

            displayInvalidInputMessage = true;

            while (displayInvalidInputMessage)
            {
                // The current OutputDirectory is offered as the default. It is only replaced once
                // the entered path exists or has been created.
                response = RequestUserInputAndValidation("Data Collection Output Directory?", OutputDirectory);

                try
                {
                    if (!Directory.Exists(response.Trim()))
                    {
                        // attempt to create specified directory
                        try
                        {
                            // OutputDirectory is updated only after creation succeeds. If creation
                            // fails, the loop asks again.
                            Directory.CreateDirectory(response.Trim());
                            OutputDirectory = response.Trim();
                            displayInvalidInputMessage = false;
                        }
                        catch
                        {
                            Console.WriteLine("MSG: Specified directory [{0}] does not exist. Unable to create specified directory.", OutputDirectory);
                            log.WarnFormat("Output location [{0}] does not exist. Unable to create specified directory. Please enter another output location.", OutputDirectory);
                            Console.WriteLine("MSG: Please enter another output location.", OutputDirectory);
                        }

                    }
                    else
                    {
                        OutputDirectory = response.Trim();
                        displayInvalidInputMessage = false;
                    }
                }
                catch (Exception ex)
                {
                    log.ErrorFormat("Processing exception occured during prompted request for data collection output directory. Exception: {0}", ex.Message);
                    Console.WriteLine("Processing exception occured during prompted request for data collection output directory. Exception: {0}", ex.Message);
                    return false;
                }
            }

            displayInvalidInputMessage = true;

            // Repeats until a positive whole number is given.
            while (displayInvalidInputMessage)
            {
                // Any value that does not parse, or that is zero or less, is rejected by the
                // catch, and the same question is asked again.
                response = RequestUserInputAndValidation("Process time out in minutes", ProcessTimeOut.ToString());
                try
                {
                    if (int.Parse(response.Trim()) <= 0)
                    {
                        throw new Exception();
                    }
                    ProcessTimeOut = int.Parse(response.Trim());

                    displayInvalidInputMessage = false;
                }
                catch
                {
                    log.WarnFormat("Process time out value [{0}] is invalid", response, ProcessTimeOut);
                    Console.WriteLine("     *** Process time out value [{0}] is invalid ***", response, ProcessTimeOut);
                }
            }

            // Pressing Enter accepts the current local time as the start.
            response = RequestUserInputAndValidation("Start execution at specified Date Time mm:dd:yyyy hh:mm:ss", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
            try
            {
                // Parsed with the invariant culture, so numeric dates are read month first.
                RequestedStartExecutionDateTime = DateTime.Parse(response, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Non compliant date time value passed of '{0}'. Using current date time for processing. Exception message: {1}", response,  ex.Message.Trim());
                Console.WriteLine("Exception: Non compliant date time value passed of '{0}'. Using current date time for processing.", response);
                // This fallback parses with the invariant culture, like the user's input.
                RequestedStartExecutionDateTime = DateTime.Parse(DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }

            // The default offered is "1", not the current RequestedExecutionCycles value.
            response = RequestUserInputAndValidation("Execute process x number of cycles/itterations?", "1");
            try
            {
                // A failure keeps the current cycle count and prompting continues.
                RequestedExecutionCycles = long.Parse(response.Trim());
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Non compliant cycles/itterations value passed of '{0}'. Using default value of {1} for processing. Exception message: {2}", response, RequestedExecutionCycles, ex.Message.Trim());
                Console.WriteLine("Exception: Non compliant cycles/itterations value passed of '{0}'. Using default value of {1} for processing.", response, RequestedExecutionCycles);
            }

            // The default "00:00:00" means no delay between cycles.
            response = RequestUserInputAndValidation("Delay cycle/itteration execution for specified time hh:mm:ss?", "00:00:00");

            // Each part is added to the property in turn. The first part replaces any earlier
            // value and later parts add to it. For example, "0:5" gives 5 minutes, and the missing
            // seconds part adds zero.
            var hoursMinutesAndSeconds = response.Trim().Split(":");
            try
            {
                // This assignment also clears any delay set earlier, so the parts below add to a
                // fresh value.
                RequestedDelayBetweenExecutionCycles = TimeSpan.FromHours(double.Parse(hoursMinutesAndSeconds[0]));
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Non compliant hour delay value of '{0}' passed for hours. Using default hour value of 0 for processing. Exception message: {1}", response, ex.Message.Trim());
                Console.WriteLine("Non compliant hour delay value of '{0}' passed for hours. Using default hour value of 0 for processing.", response);
                RequestedDelayBetweenExecutionCycles = TimeSpan.FromHours(0);
            }
            try
            {
                RequestedDelayBetweenExecutionCycles += TimeSpan.FromMinutes(double.Parse(hoursMinutesAndSeconds[1]));
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Non compliant hour delay value of '{0}' passed for minute. Using default minute value of 0 for processing. Exception message: {1}", response, ex.Message.Trim());
                Console.WriteLine("Non compliant hour delay value of '{0}' passed for minute. Using default minute value of 0 for processing.", response);
                RequestedDelayBetweenExecutionCycles += TimeSpan.FromMinutes(0);
            }
            try
            {
                RequestedDelayBetweenExecutionCycles += TimeSpan.FromSeconds(double.Parse(hoursMinutesAndSeconds[2]));
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Non compliant hour delay value of '{0}' passed for second. Using default second value of 0 for processing. Exception message: {1}", response, ex.Message.Trim());
                Console.WriteLine("Non compliant hour delay value of '{0}' passed for second. Using default second value of 0 for processing.", response);
                RequestedDelayBetweenExecutionCycles += TimeSpan.FromSeconds(0);
            }

            Console.WriteLine("------------------------------------------------------------------------------------------------------{0}", Environment.NewLine);

            // Built the same way as in Parse, so both input paths produce archive names of the
            // same form.
            ZipArchive = $"{OutputDirectory}/RennomexDcResults_" + DateTime.UtcNow.ToString("MM.dd.yyyy_HH.mm.ss.fff", CultureInfo.InvariantCulture) + ".quadatro";

            return true;
        }

        /// <summary>
        /// Adds interfaces in three stages. An interface is excluded if any of its name, type,
        /// status or speed throws. It is also excluded if it is loopback or not Up. Otherwise it is
        /// numbered. For example, with loopback, eth0 (up), wifi (down) and eth1 (up), the result
        /// is eth0=1 and eth1=2. It always returns true unless enumeration itself throws.
        /// </summary>
        private bool PopulateInterfaces(ILog log)
        {
            var interfaceNumber = 0;
            try
            {
                var networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

                for (var i = 0; i < networkInterfaces.Length; i++)
                {
                    // Some platforms throw when reading certain properties, so each property is
                    // probed on its own and any failure marks the interface invalid.
                    bool validInterface = true;

                    var logData = new StringBuilder();

                    // Attempt to attain data needed for selection

                    try
                    {
                        logData.Append(" Interface Name: " + networkInterfaces[i].Name);
                    }
                    catch
                    {
                        validInterface = false;
                    }

                    try
                    {
                        logData.Append(" Interface Type: " + networkInterfaces[i].NetworkInterfaceType.ToString());
                    }
                    catch
                    {
                        validInterface = false;
                    }
                    try
                    {
                        logData.Append(" Interface Operational Status: " + networkInterfaces[i].OperationalStatus.ToString());
                    }
                    catch
                    {
                        validInterface = false;
                    }
                    try
                    {
                        logData.Append(" Interface Speed: " + networkInterfaces[i].Speed.ToString());
                    }
                    catch
                    {
                        validInterface = false;
                    }

                    if (!validInterface)
                    {
                        log.WarnFormat("Interface [{0}] is unable to provide all of the required information on current platform and is being excluded from selection.", networkInterfaces[i].Name);
                        continue;
                    }

                    // Validate type and operational status
                    try
                    {
                        // Only interfaces that are not loopback and report Up are offered, so down
                        // adapters never receive a number.
                        if ( networkInterfaces[i].NetworkInterfaceType.Equals(NetworkInterfaceType.Loopback) || !networkInterfaces[i].OperationalStatus.Equals(OperationalStatus.Up))
                        {
                            log.WarnFormat("Interface [{0}] is invalid for process selection. Type: [{1}] Speed: [{2}] Operational Status: [{3}]", networkInterfaces[i].Name, networkInterfaces[i].NetworkInterfaceType, networkInterfaces[i].Speed, networkInterfaces[i].OperationalStatus);
                            continue;
                        }

                        log.InfoFormat("Interface [{0}] is valid for process selection. Type: [{1}] Speed: [{2}] Operational Status: [{3}]", networkInterfaces[i].Name, networkInterfaces[i].NetworkInterfaceType, networkInterfaces[i].Speed, networkInterfaces[i].OperationalStatus);
                    }
                    catch
                    {
                        log.WarnFormat("Interface [{0}] is unable to provide all of the required information on current platform and is being excluded from selection.", networkInterfaces[i].Name);
                        continue;
                    }

                    try
                    {
                        // The number is taken before the record is built, so numbers follow the
                        // order of the included interfaces.
                        interfaceNumber++;
                        interfaceNumericToNameMappings.Add(new InterfaceNumericToNameMapping
                        {
                            InterfaceNumber = interfaceNumber,
                            Name = networkInterfaces[i].Name,
                            NetworkInterfaceType = networkInterfaces[i].NetworkInterfaceType,
                            Speed = networkInterfaces[i].Speed,
                            OperationalStatus = networkInterfaces[i].OperationalStatus
                        });
                    }
                    catch
                    {
                        Console.WriteLine("Interface [{0}] is unable to provide all of the required information on current platform and is being excluded from selection.", networkInterfaces[i].Name, networkInterfaces[i].NetworkInterfaceType);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Rethrows with the inner exception's message when there is one, otherwise with
                // the exception's own message.
                throw new Exception(ex.InnerException?.Message ?? ex.Message);
            }
        }

        /// <summary>
        /// Prints a fixed-width table of the selectable interfaces, built only from the stored list
        /// and not from a new enumeration. Status, type and speed therefore reflect the moment the
        /// object was constructed.
        /// </summary>
        internal void DisplayInterfaces()
        {
            Console.WriteLine();

            // get the assembly name
            Console.WriteLine("{0}", Assembly.GetExecutingAssembly().FullName.Split(" ")[0].TrimEnd(','));

            Console.WriteLine("----------------");

            Console.WriteLine("\nAvailable Network Interfaces");
            Console.WriteLine("------------------------------------------------------------------------------------");
            Console.WriteLine("{0,-3} {1,-35} {2,-8} {3,-18} {4,-10}", "Num", "InterfaceName", "State", "InterfaceType", "Speed (Megabits)");
            Console.WriteLine("------------------------------------------------------------------------------------");

            for (var index = 0; index < interfaceNumericToNameMappings.Count; index++)
                Console.WriteLine("{0,3} {1,-35} {2,-8} {3,-18} {4,-10}",
                    interfaceNumericToNameMappings[index].InterfaceNumber,
                    interfaceNumericToNameMappings[index].Name,
                    interfaceNumericToNameMappings[index].OperationalStatus,
                    interfaceNumericToNameMappings[index].NetworkInterfaceType,
                    Math.Round(double.Parse((interfaceNumericToNameMappings[index].Speed / 1000000).ToString()), 2)
                );

            Console.WriteLine("------------------------------------------------------------------------------------");
        }

        /// <summary>
        /// Prints the question, with the default when one exists, and returns the trimmed reply. A
        /// blank reply returns the default. When the default is null, blank replies are asked for
        /// again until text is entered. An empty-string default is returned as is.
        /// </summary>
        internal string RequestUserInputAndValidation(string Question, string DefaultValue)
        {
            // format prompting based on whether a default value was supplied
            if (string.IsNullOrEmpty(DefaultValue))
                Console.Write("{0} : ", Question);
            else
                Console.Write("{0} (default: {1}): ", Question, DefaultValue);

            var response = Console.ReadLine().Trim();
            if (response.Trim() == "")
                response = DefaultValue;

            // This loop only runs when DefaultValue is null, because any non-null default ends the
            // loop after the first reply.
            while (response == null)
            {
                Console.Write("{0} : ", Question);
                response = Console.ReadLine().Trim();
                if (response.Trim() == "")
                    response = DefaultValue;
            }
            return response;
        }

        /// <summary>
        /// Prints the switch summary. It always returns false, so callers can write "return
        /// Usage()" to print help and stop processing in one step.
        /// </summary>
        internal bool Usage()
        {
            Console.WriteLine("{0} Usage", Assembly.GetExecutingAssembly().FullName.Split(" ")[0].TrimEnd(','));
            Console.WriteLine("-----------------------------------------------------------------------------------------------");
            Console.WriteLine("-i <interface name>         - Multiple interface names are comma delimited");
            Console.WriteLine("-t <target hostname or IP>  - Multiple target hostname or IP addresses are comma delimited");
            Console.WriteLine("[-l]                        - List known network interfaces");
            Console.WriteLine("[-o] <directory location>   - Fully qualified output directory location");
            Console.WriteLine("[-pc <number>]              - X packet count to send during execution (default value: 4)");
            Console.WriteLine("[-ps <bytes>]               - Size of packets to send in bytes (default value: 32 max: 65500)");
            Console.WriteLine("[-pto <minutes>             - Process execution time out in minutes (default value: 10 minutes)");
            Console.WriteLine("[-v]                        - Display executable version");
            Console.WriteLine("[-r]                        - Replace hostnames, domains and IP addresses with MD5 hashes");
            Console.WriteLine("[-debug]                    - Log at DEBUG level");
            Console.WriteLine("[-vqa]                      - Run for a host program (console title and cursor untouched)");
            Console.WriteLine("[-h]                        - Display this usage");
            Console.WriteLine();
            Console.WriteLine("  Optional Scheduling Parameters");
            Console.WriteLine("  [-s <MM/dd/yyyy HH:mm:ss>]- Start execution at specified date and time MM/dd/yyyy HH:mm:ss");
            Console.WriteLine("  [-c <number>]             - Execute process x number of cycles/itterations");
            Console.WriteLine("  [-d <hh:mm:ss>]           - Delay cycle execution for specified time");
            Console.WriteLine("-----------------------------------------------------------------------------------------------");
            Console.WriteLine(" - Note: Advanced scheduling should utilize alternate scheduling methods. This process");
            Console.WriteLine("         does not persist in the event of a system reboot or process interruption.");

            return false;
        }
    }
}
