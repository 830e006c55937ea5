/*
 * Two bindable schedule models, ScheduleIND and ScheduleRPS. Each setter stores its value and then
 * raises PropertyChanged for its own name, followed by a second event for "HasError". The
 * constructors copy only the day arrays that match the chosen interval, so the other arrays keep
 * their zero-filled defaults. Both validation methods return true without checking anything.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace ZalviVio.Client.ClassLibrary
{
    public class ScheduleIND : INotifyPropertyChanged
    {
        private INDInterval indInterval;
        /// <summary>
        /// Public fields: writing them directly raises no PropertyChanged.
        /// </summary>
        public string scheduleid;
        public string JobName;
        /// <summary>
        /// Defaults to a two-element array of nulls until a caller supplies one.
        /// </summary>
        private string[] startTime = new string[2];
        /// <summary>
        /// Seven zero-filled slots; replaced only by the setter or by the constructor for a weekly
        /// interval.
        /// </summary>
        private int[] indWeekDays = new int[7];
        /// <summary>
        /// Thirty-two zero-filled slots; replaced only by the setter or by the constructor for a
        /// monthly interval.
        /// </summary>
        private int[] indMonthDays = new int[32];
        public INDInterval IndInterval
        {
            get { return indInterval; }
            set
            {
                indInterval = value;
                OnPropertyChanged("IndInterval");
            }
        }

        public string[] StartTime
        {

            get { return startTime; }
            set
            {
                startTime = value;
                OnPropertyChanged("StartTime");
            }
        }

        public int[] IndWeekDays
        {

            get { return indWeekDays; }
            set
            {
                indWeekDays = value;
                OnPropertyChanged("IndWeekDays");
            }
        }

        public int[] IndMonthDays
        {

            get { return indMonthDays; }
            set
            {
                indMonthDays = value;
                OnPropertyChanged("IndMonthDays");
            }
        }

        public ScheduleIND()
        {

        }
        /// <summary>
        /// IndInterval is set first because the two checks below read it. For weekly only wDays is
        /// stored, and for monthly only mDays, so an interval that is neither leaves both default
        /// arrays in place. No handler can be attached yet, so the setters raise nothing here.
        /// </summary>
        public ScheduleIND(string Jobname, INDInterval interval, string[] time, int[] wDays, int[] mDays)
        {
            JobName = Jobname;
            IndInterval = interval;
            StartTime = time;
            if (IndInterval == INDInterval.weekly)
                IndWeekDays = wDays;
            if (IndInterval == INDInterval.monthly)
                IndMonthDays = mDays;
        }
        /// <summary>
        /// Returns true unconditionally; no field is inspected.
        /// </summary>
        public bool ValidateINDSchedule()
        {
           
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// params allows several names in one call, each raised in order. "HasError" is raised once
        /// after all of them and is not declared in this class, so binders re-read whatever
        /// HasError they resolve.
        /// </summary>
        protected void OnPropertyChanged(params string[] propertyNames)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                foreach (var propertyName in propertyNames)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
                // validate
                handler(this, new PropertyChangedEventArgs("HasError"));
            }
        }
    }


    /// <summary>
    /// Every backing field is public, so code that writes the fields directly bypasses the
    /// notifications the properties raise.
    /// </summary>
    public class ScheduleRPS : INotifyPropertyChanged
    {
        public string scheduleid;
        public  string JobName;
        public string[] startTime = new string[2];
        public int[] weekDays = new int[7];
        public bool runMoreThanOnce;
        public string timeBtwBackup;
        public string noOfTimes;
        public OptimizeType optimizeOption;
        public BaseInterval baseInterval;
        public RPSBaseCustomInterval customBaseInterval;
        public string[] baseStartTime = new string[2];
        public int[] baseWeekDays = new int[7];
        public int[] baseMonthDays = new int[32];
        public string[] StartTime
        {
            get { return startTime; }
            set
            {
                startTime = value;
                OnPropertyChanged("StartTime");
            }
        }

        public int[] WeekDays
        {
            get { return weekDays; }
            set
            {
                weekDays = value;
                OnPropertyChanged("WeekDays");
            }
        }

        public bool RunMoreThanOnce
        {
            get { return runMoreThanOnce; }
            set
            {
                runMoreThanOnce = value;
                OnPropertyChanged("RunMoreThanOnce");
            }
        }

        public string TimeBetweenBackup
        {
            get { return timeBtwBackup; }
            set
            {
                timeBtwBackup = value;
                OnPropertyChanged("TimeBetweenBackup");
            }
        }

        public string Frequency
        {
            get { return noOfTimes; }
            set
            {
                noOfTimes = value;
                OnPropertyChanged("Frequency");
            }
        }

        public OptimizeType Optimize
        {
            get { return optimizeOption; }
            set
            {
                optimizeOption = value;
                OnPropertyChanged("Optimize");
            }
        }
        public BaseInterval Baseinterval
        {
            get { return baseInterval; }
            set
            {
                baseInterval = value;
                OnPropertyChanged("Baseinterval");
            }
        }

        public RPSBaseCustomInterval BaseCustominterval
        {
            get { return customBaseInterval; }
            set
            {
                customBaseInterval = value;
                OnPropertyChanged("BaseCustominterval");
            }
        }

        public string[] BaseStartTime
        {
            get { return baseStartTime; }
            set
            {
                baseStartTime = value;
                OnPropertyChanged("BaseStartTime");
            }
        }

        public int[] BaseWeekDays
        {
            get { return baseWeekDays; }
            set
            {
                baseWeekDays = value;
                OnPropertyChanged("BaseWeekDays");
            }
        }

        public int[] BaseMonthDays
        {

            get { return baseMonthDays; }
            set
            {
                baseMonthDays = value;
                OnPropertyChanged("BaseMonthDays");
            }
        }
        public ScheduleRPS()
        {

        }

        /// <summary>
        /// The scheduleid field needs this. because the parameter has the same name. When runMTO is
        /// false, TimeBetweenBackup and Frequency become empty strings and the interval and
        /// frequency arguments are ignored; for example runMTO false with interval "30" gives
        /// TimeBetweenBackup "". Optimize is set in both branches. The base custom interval and
        /// base day arrays are applied only when Baseinterval is custom, and then weekly stores
        /// baseWDays and monthly stores baseMdays.
        /// </summary>
        public ScheduleRPS(string scheduleid, string jobName, string[] sTime, int[] wDays, bool runMTO, string interval, string frequency, OptimizeType optimize,BaseInterval baseIntervalobj, RPSBaseCustomInterval rPSBaseCustom, string[] basetime, int[] baseWDays, int[] baseMdays)
        {
            this.scheduleid = scheduleid;
            StartTime = sTime;
            WeekDays = wDays;
            RunMoreThanOnce = runMTO;
            if (runMTO)
            {
                TimeBetweenBackup = interval;
                Frequency = frequency;
                Optimize = optimize;
            }
            else
            {
                TimeBetweenBackup = "";
                Frequency = "";
                Optimize = optimize;
            }
            Baseinterval = baseIntervalobj;
            BaseStartTime = basetime;
            if (Baseinterval == BaseInterval.custom)
            {
                BaseCustominterval = rPSBaseCustom;
                if (BaseCustominterval == RPSBaseCustomInterval.weekly)
                    BaseWeekDays = baseWDays;
                if (BaseCustominterval == RPSBaseCustomInterval.monthly)
                    BaseMonthDays = baseMdays;
            }
           
            // JobName is a plain field, so this assignment raises no notification.
            JobName = jobName;
        }

        /// <summary>
        /// Returns true unconditionally, like ValidateINDSchedule.
        /// </summary>
        public bool ValidateRPSSchedule()
        {
            
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Behaves the same as ScheduleIND.OnPropertyChanged: each name is raised in turn, then
        /// "HasError" once.
        /// </summary>
        protected void OnPropertyChanged(params string[] propertyNames)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                foreach (var propertyName in propertyNames)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
                // validate
                handler(this, new PropertyChangedEventArgs("HasError"));
            }
        }
    }
}
