/*
 * Runs one data-gathering job. Its settings come either from command-line arguments or from a
 * supplied options object. GatherData starts quadatroDataCollection.Process on a worker task and
 * waits for it within a timeout built from the start delay, cycle count, delay between cycles and
 * per-cycle timeout. The flag set by the chosen constructor decides whether GatherData parses the
 * arguments, prompts the user and retitles the console. GatherData returns the worker's result, or
 * 1 when parsing, prompting, waiting or anything else fails, including a timeout.
 */
using _quadatro.Helpers;
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace _quadatro
{
    public class QUADATRO
    {
        /// <summary>
        /// Read only on the argument path, by QuadatroOptions.Parse inside GatherData.
        /// </summary>
        internal string[] args { get; set; }
        internal ILog log { get; set; }
        public QuadatroOptions QuadatroOptions { get; set; }
        /// <summary>
        /// When true, GatherData skips parsing, prompting and both console title changes.
        /// </summary>
        internal bool QuadatroOptionsDirectlyPassed { get; set; }

        /// <summary>
        /// QuadatroOptions stays unset here; GatherData builds and parses it from args on each
        /// call.
        /// </summary>
        public QUADATRO(string[] args, ILog log)
        {
            this.args = args;
            this.log = log;
            QuadatroOptionsDirectlyPassed = false;
        }

        /// <summary>
        /// Copies each setting into a fresh QuadatroOptions built with this log. Each copy is
        /// wrapped so that any exception, for example from a null Options on the first access, is
        /// rethrown naming the option that failed.
        /// </summary>
        public QUADATRO(QuadatroOptions Options, ILog log)
        {
            QuadatroOptions = new QuadatroOptions(log);
            try { QuadatroOptions.OutputDirectory = Options.OutputDirectory; }
            catch (Exception E) { throw new Exception("OutputDirectory option missing: " + E.Message); };

            try { QuadatroOptions.ProcessTimeOut = Options.ProcessTimeOut; }
            catch (Exception E) { throw new Exception("ProcessTimeOut option missing: " + E.Message); };

            try { QuadatroOptions.RequestedDelayBetweenExecutionCycles = Options.RequestedDelayBetweenExecutionCycles; }
            catch (Exception E) { throw new Exception("RequestedDelayBetweenExecutionCycles option missing: " + E.Message); };

            try { QuadatroOptions.RequestedExecutionCycles = Options.RequestedExecutionCycles; }
            catch (Exception E) { throw new Exception("RequestedExecutionCycles option missing: " + E.Message); };

            try
            {
                // The list is rebuilt element by element, so later changes to the caller's list do
                // not reach this instance. A null source list throws inside the loop and is
                // reported as missing.
                QuadatroOptions.RequestedInterfaces = new List<string>();
                foreach (var i in Options.RequestedInterfaces)
                {
                    QuadatroOptions.RequestedInterfaces.Add(i);
                }
            }
            catch (Exception E) { throw new Exception("RequestedInterfaces option missing: " + E.Message); };

            try { QuadatroOptions.RequestedPacketSizeBytes = Options.RequestedPacketSizeBytes; }
            catch (Exception E) { throw new Exception("RequestedPacketSizeBytes option missing: " + E.Message); };

            try { QuadatroOptions.RequestedPacketsToSend = Options.RequestedPacketsToSend; }
            catch (Exception E) { throw new Exception("RequestedPacketsToSend option missing: " + E.Message); };

            try { QuadatroOptions.RequestedStartExecutionDateTime = Options.RequestedStartExecutionDateTime; }
            catch (Exception E) { throw new Exception("RequestedStartExecutionDataTime option missing: " + E.Message); };

            try
            {
                QuadatroOptions.RequestedTargets = new List<string>();
                foreach (var t in Options.RequestedTargets)
                {
                    QuadatroOptions.RequestedTargets.Add(t);
                }
            }
            catch (Exception E) { throw new Exception("RequestedTargets option missing: " + E.Message); };

            try { QuadatroOptions.SanitizeHostnamesDomainsAndIpAddresses = Options.SanitizeHostnamesDomainsAndIpAddresses; }
            catch (Exception E) { throw new Exception("SanitizeHostnamesDomainsAndIpAddresses option missing: " + E.Message); };

            try { QuadatroOptions.VqaExecution = Options.VqaExecution; }
            catch (Exception E) { throw new Exception("VqaExecution option missing: " + E.Message); };

            try { QuadatroOptions.ZipArchive = Options.ZipArchive; }
            catch (Exception E) { throw new Exception("ZipArchive option missing: " + E.Message); };

            this.log = log;
            QuadatroOptionsDirectlyPassed = true;
        }

        public int GatherData()
        {
            try
            {
                string OriginalConsoleTitle = "";

                if (!QuadatroOptionsDirectlyPassed)
                {
                    // A fresh instance each call, so a second GatherData run does not reuse state
                    // from an earlier parse.
                    QuadatroOptions = new QuadatroOptions(log);

                    // Parsed first, so that -vqa keeps the console title as it is.
                    if (!QuadatroOptions.Parse(args, log))
                    {
                        return 1;
                    }

                    if (!QuadatroOptions.VqaExecution)
                    {
                        try
                        {
                            OriginalConsoleTitle = Console.Title;
                            Console.Title = Assembly.GetExecutingAssembly().FullName.Split(" ")[0].TrimEnd(',') + " [Version " + Assembly.GetEntryAssembly().GetName().Version.Major + "." + Assembly.GetEntryAssembly().GetName().Version.Minor + "." + Assembly.GetEntryAssembly().GetName().Version.Build + "." + Assembly.GetEntryAssembly().GetName().Version.Revision + "]";
                        }
                        catch (Exception ex)
                        {
                            // Reading or setting Console.Title can throw on some platforms; that
                            // is only logged, so data gathering still goes ahead.
                            log.WarnFormat("Console window rename functionality is not supported. {0}", ex.Message);
                        }

                    }

                    if (QuadatroOptions.PromptForInteractiveInput)
                    {
                        if (!QuadatroOptions.PromptUser(log))
                        {
                            return 1;
                        }
                    }
                }

                // The worker starts before the timeout is worked out, so it runs during that
                // calculation.
                Task<int> ProcessTask = Task.Run(() => quadatroDataCollection.Process(QuadatroOptions, log));
                int ProcessResult;

                // Delay until the requested start; a start already in the past counts as zero.
                TimeSpan dtDelayTimeSpan = (QuadatroOptions.RequestedStartExecutionDateTime - DateTime.Now);
                if (dtDelayTimeSpan.TotalMinutes < 0)
                {
                    dtDelayTimeSpan = new TimeSpan(0);
                }
                long ProcessTimeOutMinutes = QuadatroOptions.ProcessTimeOut;
                try
                {
                    // Example: a start in 10 minutes, 3 cycles, 5 minutes between cycles and a
                    // ProcessTimeOut of 20 give 10 + 3×5 + 3×20 = 85 minutes. Convert.ToInt32
                    // rounds to the nearest minute and throws on out-of-range values, which leaves
                    // the single ProcessTimeOut in place.
                    ProcessTimeOutMinutes =
                        Convert.ToInt32(dtDelayTimeSpan.TotalMinutes) + (QuadatroOptions.RequestedExecutionCycles * Convert.ToInt32(QuadatroOptions.RequestedDelayBetweenExecutionCycles.TotalMinutes)) + (QuadatroOptions.RequestedExecutionCycles * QuadatroOptions.ProcessTimeOut);
                }
                catch (Exception ex)
                {
                    log.ErrorFormat("Exception detected while calculating overall process timeout, verify process inputs. Default value of {0} has been utilized for process. Exception message: {1}", QuadatroOptions.ProcessTimeOut, ex.Message);
                }
                // A negative total falls back to the single ProcessTimeOut.
                if (ProcessTimeOutMinutes < 0)
                {
                    ProcessTimeOutMinutes = QuadatroOptions.ProcessTimeOut;
                }

                // Wait returns false when the time runs out. If the task failed, Wait throws an
                // AggregateException, which reaches the outer catch and yields 1.
                if (ProcessTask.Wait(TimeSpan.FromMinutes(ProcessTimeOutMinutes)))
                {
                    log.InfoFormat("{0} process finished.", AppDomain.CurrentDomain.FriendlyName);
                    if (!QuadatroOptions.VqaExecution)
                    {
                        Console.WriteLine("{0} process finished.", AppDomain.CurrentDomain.FriendlyName);
                    }
                    ProcessResult = ProcessTask.Result;
                }
                else
                {
                    log.ErrorFormat("{0} process timed out", AppDomain.CurrentDomain.FriendlyName);
                    log.ErrorFormat(" Possible causes:");
                    log.ErrorFormat("     - network configuration");
                    log.ErrorFormat("     - number of packets sent");
                    log.ErrorFormat("     - size of packets/buffer sent");
                    log.ErrorFormat("     - network speed (increase timeout)");
                    log.ErrorFormat("     - intrusion detection devices in network path.");
                    // Thrown so that the outer catch prints the message and returns 1, like the
                    // other failures.
                    throw new Exception(AppDomain.CurrentDomain.FriendlyName + " process timed out");
                }

                // Mirrors the condition under which the title was changed, so the title is only
                // restored in that case.
                if (!QuadatroOptionsDirectlyPassed && !QuadatroOptions.VqaExecution)
                {
                    try
                    {
                        if (!Console.Title.Equals(""))
                        {
                            Console.Title = OriginalConsoleTitle;
                        }
                    }
                    catch (Exception ex)
                    {
                        log.WarnFormat("Console window rename functionality is not supported. {0}", ex.Message);
                    }
                }

                return ProcessResult;
            }
            catch (Exception E)
            {
                // The arguments are indexed in reverse, so a blank line is printed before the
                // message.
                Console.WriteLine("{1}{0}", E.Message, Environment.NewLine);
                log.ErrorFormat(E.Message);
                return 1;
            }
        }

    }
}
