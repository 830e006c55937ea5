using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// Applies a backup job to the computers of the chosen target: builds the job's options and schedule
    /// from the job store and sends them to the host service (025) on each computer,
    /// https://host:port/api/v1/Jobs/{AddIRPJob|AddRPSJob}?keepExisting=..., with the computer's
    /// credentials.
    /// </summary>
    public class WebAPIHandler
    {
        private static bool isApplying;
        private readonly string targetName;
        private readonly ImageJobViewModel job;
        private readonly bool keepExistingJobs;

        public WebAPIHandler()
        {
        }

        public WebAPIHandler(string target, ImageJobViewModel job, bool keepExistingJobs)
        {
            targetName = target;
            this.job = job;
            this.keepExistingJobs = keepExistingJobs;
        }

        /// <summary>
        /// True while a job is being sent to the computers of a target.
        /// </summary>
        public bool IsApplying
        {
            get { return isApplying; }
            private set { isApplying = value; }
        }

        public void TargetComputersForApplyJob()
        {
            if (job == null || string.IsNullOrEmpty(targetName))
            {
                return;
            }
            IsApplying = true;
            try
            {
                DatabaseConnection db = new DatabaseConnection();
                AdvancedOptions options = db.AllAdvancedOptionsInfo(job.Jobname) ?? job.AdvancedOptionsProperty;
                object jobData = job.Job.JobType == BackupJobType.RPS
                    ? (object)BuildRPSJobData(job.Job, options, db.AllScheduleRPSInfo(job.Jobname))
                    : BuildIRPJobData(job.Job, options, db.AllScheduleINDInfo(job.Jobname));
                string body = JsonConvert.SerializeObject(jobData);
                List<string> applied = new List<string>();
                foreach (ComputerViewModel computer in new ApplyJobViewModel().SelectedTargetComputers ?? Enumerable.Empty<ComputerViewModel>())
                {
                    Logger.Log.WriteLog("Applying job " + job.Jobname + " to " + computer.Name, LogMessageType.Info, LogFileLabel.ApplyJobAsync, 0);
                    try
                    {
                        using (WebClient client = Client(computer))
                        {
                            client.Headers[HttpRequestHeader.ContentType] = "application/json";
                            client.UploadString(Url(computer, string.Format("Add{0}Job?keepExisting={1}", job.Job.JobType, keepExistingJobs)), body);
                        }
                        applied.Add(computer.Name);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.WriteLog(computer.Name + ": " + ex.Message, LogMessageType.Error, LogFileLabel.WebAPI, 0);
                    }
                }
                job.AssignedTarget = targetName;
                job.AssignedComputers = string.Join(";", applied);
                db.InsertApplyJobData(job);
            }
            finally
            {
                IsApplying = false;
            }
        }

        /// <summary>
        /// The backup jobs of a computer, from its host service (api/v1/Jobs/GetJobs); none when it
        /// cannot be reached.
        /// </summary>
        public ObservableCollection<JobsConfigured> GetJobs(ComputerViewModel computer)
        {
            try
            {
                using (WebClient client = Client(computer))
                {
                    return JObject.Parse(client.DownloadString(Url(computer, "GetJobs")))["Jobs"].ToObject<ObservableCollection<JobsConfigured>>();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.WriteLog(computer.Name + ": " + ex.Message, LogMessageType.Error, LogFileLabel.WebAPI, 0);
                return new ObservableCollection<JobsConfigured>();
            }
        }

        private static WebClient Client(ComputerViewModel computer)
        {
            return new WebClient { Credentials = new NetworkCredential(computer.UserNameWithoutDomain, Security.StringOperations.ToPlainString(Security.StringOperations.DpapiDecryptUsingCustomEncoding(computer.EncryptedPwd)), computer.Domain) };
        }

        private static string Url(ComputerViewModel computer, string action)
        {
            return string.Format("https://{0}:{1}/api/v1/Jobs/{2}", computer.Name, new AppSettings().PortNumberTextbox, action);
        }

        private static int ToNumber(string text)
        {
            int number;
            return int.TryParse((text ?? "").TrimStart('_'), out number) ? number : 0;
        }

        private static string Digits(int[] flags)
        {
            return string.Concat((flags ?? new int[0]).Select(flag => flag.ToString()));
        }

        internal static CreateIRPjobData BuildIRPJobData(ImageJob job, AdvancedOptions options, ScheduleIND schedule)
        {
            schedule = schedule ?? new ScheduleIND();
            return new CreateIRPjobData(job.SourceDrives, job.Location, job.NetUserName, job.NetPass, job.ImgPass,
                job.isPasswordProtected ? job.Encryption.ToString() : "", job.isScheduled.ToString().ToLower(),
                string.Join(":", schedule.StartTime ?? new string[0]), schedule.IndInterval.ToString(),
                Digits(schedule.IndWeekDays), Digits(schedule.IndMonthDays), options.Compression.ToString(),
                options.IsLimitSelected ? ToNumber(options.RecoveryPointLimit) : 0,
                options.IsDivideFileSelected ? ToNumber(options.DivideSize.ToString()) : 0);
        }

        internal static CreateRPSjobData BuildRPSJobData(ImageJob job, AdvancedOptions options, ScheduleRPS schedule)
        {
            schedule = schedule ?? new ScheduleRPS();
            string baseInterval = schedule.Baseinterval == BaseInterval.custom ? "custom " + schedule.BaseCustominterval : schedule.Baseinterval.ToString();
            return new CreateRPSjobData(job.SourceDrives, job.Location, job.NetUserName, job.NetPass, job.ImgPass,
                job.isScheduled.ToString().ToLower(), string.Join(":", schedule.StartTime ?? new string[0]), Digits(schedule.WeekDays),
                baseInterval, Digits(schedule.BaseWeekDays), string.Join(":", schedule.BaseStartTime ?? new string[0]), Digits(schedule.BaseMonthDays),
                schedule.RunMoreThanOnce.ToString().ToLower(), schedule.TimeBetweenBackup, schedule.Frequency, schedule.Optimize.ToString(),
                options.Compression.ToString(), job.isPasswordProtected ? job.Encryption.ToString() : "",
                options.IsLimitSelected ? ToNumber(options.RecoveryPointLimit) : 0,
                options.IsDivideFileSelected ? ToNumber(options.DivideSize.ToString()) : 0);
        }
    }
}
