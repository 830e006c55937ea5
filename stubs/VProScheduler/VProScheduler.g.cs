// Stand-in for the backup engine's COM automation library "VProScheduler" (the engine itself cannot be had here).
// Generated from the members the console, granular restore and the protection service call; behaviour is in the other files.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace VProScheduler
{
    public enum eDAYS
    {
        eDAY_FRI = 0,
        eDAY_MON = 1,
        eDAY_SAT = 2,
        eDAY_SUN = 3,
        eDAY_THU = 4,
        eDAY_TUE = 5,
        eDAY_WED = 6
    }

    public enum eINTERVAL
    {
        DAY_OF_THE_MONTH = 0,
        INTERVAL_6_MONTHLY = 1,
        INTERVAL_ANNUAL = 2,
        INTERVAL_MONTHLY = 3,
        INTERVAL_ONCE = 4,
        INTERVAL_QUARTERLY = 5,
        INTERVAL_SEMI_ANNUAL = 6,
        INTERVAL_WEEKLY = 7,
        INTERVAL_YEARLY = 8,
        NONE = 9,
        ONCE = 10,
        eINTERVAL_DAILY = 11,
        eINTERVAL_FOUR_WEEKLY = 12,
        eINTERVAL_HALFYEAR = 13,
        eINTERVAL_MONTHLY = 14,
        eINTERVAL_ONCE = 15,
        eINTERVAL_QUARTERLY = 16,
        eINTERVAL_SELECTED_DAYS = 17,
        eINTERVAL_WEEKLY = 18,
        eINTERVAL_YEARLY = 19
    }

    public interface IPQTask
    {
        void AddRepeatDay(object a0);
        eINTERVAL RepeatInterval { get; set; }
        short RepeatOn { get; set; }
        DateTime StartDateTime { get; set; }
    }

    public interface IPQTask2 : IPQTask
    {
        string DailyRepeatIntervalDisplayName { get; set; }
        uint DistributeBackupMinutes { get; set; }
        bool Enabled { get; set; }
        uint RepeatOnDays { get; set; }
        int RepeatOnMinutes { get; set; }
        DateTime get_FutureRunTime(object a0);
    }

    [ComImport, Guid("161ac467-5129-6358-da7f-5e61050db975"), CoClass(typeof(TaskClass))]
    public interface Task : IPQTask2
    {
        string Description { get; set; }
        string DisplayName { get; set; }
        void GetRepeatHourInterval(ref short hours);
        DateTime LastExecuted { get; set; }
        DateTime NextRunTime { get; set; }
        DateTime RepeatHourEndTime { get; set; }
        void SetRepeatHourInterval(object a0);
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class TaskClass : Task
    {
        public void AddRepeatDay(object a0) { RepeatOnDays |= 1u << Convert.ToInt32(a0); RepeatOn = unchecked((short)RepeatOnDays); }
        public eINTERVAL RepeatInterval { get; set; }
        public short RepeatOn { get; set; }
        public DateTime StartDateTime { get; set; }
        public string DailyRepeatIntervalDisplayName { get; set; }
        public uint DistributeBackupMinutes { get; set; }
        public bool Enabled { get; set; }
        public uint RepeatOnDays { get; set; }
        public int RepeatOnMinutes { get; set; }
        public DateTime get_FutureRunTime(object a0) { return default; }
        public string Description { get; set; }
        public string DisplayName { get; set; }
        public void GetRepeatHourInterval(ref short hours) { }
        public DateTime LastExecuted { get; set; }
        public DateTime NextRunTime { get; set; }
        public DateTime RepeatHourEndTime { get; set; }
        public void SetRepeatHourInterval(object a0) { }
    }

}
