// Stand-in for the backup engine's type library VProScheduler: a job's schedule.
namespace VProScheduler
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.InteropServices;

    public enum eINTERVAL
    {
        eINTERVAL_NONE = 0,
        eINTERVAL_ONCE = 1,
        eINTERVAL_HOURLY = 2,
        eINTERVAL_DAILY = 3,
        eINTERVAL_WEEKLY = 4,
        eINTERVAL_MONTHLY = 5,
        eINTERVAL_QUARTERLY = 6,
        eINTERVAL_ANNUAL = 7,
    }

    /// <summary>The days AddRepeatDay takes for a weekly schedule.</summary>
    public enum DAYSOFWEEK
    {
        SUNDAY = 0,
        MONDAY = 1,
        TUESDAY = 2,
        WEDNESDAY = 3,
        THURSDAY = 4,
        FRIDAY = 5,
        SATURDAY = 6,
    }

    public interface IPQTask
    {
        string Description { get; set; }

        string DisplayName { get; }

        string ExpandedDisplayName { get; }

        bool Enabled { get; set; }

        /// <summary>UTC.</summary>
        DateTime StartDateTime { get; set; }

        eINTERVAL RepeatInterval { get; set; }

        /// <summary>Bit n set: day n (day of the week for weekly, day of the month - 1 for monthly).</summary>
        uint RepeatOn { get; set; }

        /// <summary>UTC.</summary>
        DateTime RepeatHourEndTime { get; set; }

        /// <summary>The next time the schedule runs (UTC); DateTime.MinValue when it does not run again.</summary>
        DateTime NextRunTime { get; }

        /// <summary>When the schedule last ran its job (local time).</summary>
        DateTime LastExecuted { get; set; }

        void AddRepeatDay(short Day);

        void GetRepeatHourInterval(ref short Hours);

        void SetRepeatHourInterval(short Hours);
    }

    public interface IPQTask2 : IPQTask
    {
        uint DistributeBackupMinutes { get; set; }

        int RepeatOnMinutes { get; set; }

        int RepeatOnDays { get; set; }
    }

    [ComImport, Guid("6B1E2A0C-3D47-5F2E-8A61-0C9E4D7B2F33"), CoClass(typeof(TaskClass))]
    public interface Task : IPQTask2
    {
    }

    /// <summary>When a job runs: a start, a repeat interval and the days it repeats on.</summary>
    public class TaskClass : Task
    {
        public TaskClass()
        {
            this.Enabled = true;
            this.StartDateTime = DateTime.UtcNow;
        }

        public string Description { get; set; }

        public bool Enabled { get; set; }

        public DateTime StartDateTime { get; set; }

        public eINTERVAL RepeatInterval { get; set; }

        public uint RepeatOn { get; set; }

        public DateTime RepeatHourEndTime { get; set; }

        public short RepeatHourInterval { get; set; }

        public DateTime LastExecuted { get; set; }

        public uint DistributeBackupMinutes { get; set; }

        public int RepeatOnMinutes { get; set; }

        public int RepeatOnDays { get; set; }

        public string DisplayName
        {
            get
            {
                DateTime start = this.StartDateTime.ToLocalTime();
                switch (this.RepeatInterval)
                {
                    case eINTERVAL.eINTERVAL_NONE:
                        return "None";
                    case eINTERVAL.eINTERVAL_ONCE:
                        return "Once at " + start.ToString("g", CultureInfo.CurrentCulture);
                    case eINTERVAL.eINTERVAL_WEEKLY:
                        return "Weekly at " + start.ToShortTimeString();
                    case eINTERVAL.eINTERVAL_MONTHLY:
                        return "Monthly at " + start.ToShortTimeString();
                    default:
                        return this.RepeatInterval.ToString().Substring("eINTERVAL_".Length).ToLowerInvariant() + " at " + start.ToShortTimeString();
                }
            }
        }

        public string ExpandedDisplayName
        {
            get
            {
                List<string> days = new List<string>();
                for (int i = 0; i < 31; i++)
                {
                    if ((this.RepeatOn & (1 << i)) != 0)
                    {
                        days.Add(this.RepeatInterval == eINTERVAL.eINTERVAL_WEEKLY ? ((DayOfWeek)(i % 7)).ToString() : (i + 1).ToString(CultureInfo.CurrentCulture));
                    }
                }
                return (days.Count > 0) ? this.DisplayName + " on " + string.Join(", ", days.ToArray()) : this.DisplayName;
            }
        }

        public DateTime NextRunTime
        {
            get
            {
                if (!this.Enabled || this.RepeatInterval == eINTERVAL.eINTERVAL_NONE)
                {
                    return DateTime.MinValue;
                }
                DateTime now = DateTime.UtcNow;
                DateTime next = this.StartDateTime;
                if (this.RepeatInterval == eINTERVAL.eINTERVAL_ONCE)
                {
                    return (next > now) ? next : DateTime.MinValue;
                }
                for (int guard = 0; guard < 100000 && (next <= now || !this.RunsOn(next)); guard++)
                {
                    next = this.Step(next);
                }
                return next;
            }
        }

        public void AddRepeatDay(short Day)
        {
            this.RepeatOn |= 1u << Math.Min((int)Day, 30);
        }

        public void GetRepeatHourInterval(ref short Hours)
        {
            Hours = this.RepeatHourInterval;
        }

        public void SetRepeatHourInterval(short Hours)
        {
            this.RepeatHourInterval = Hours;
        }

        private bool RunsOn(DateTime t)
        {
            DateTime local = t.ToLocalTime();
            switch (this.RepeatInterval)
            {
                case eINTERVAL.eINTERVAL_WEEKLY:
                    return this.RepeatOn == 0 || (this.RepeatOn & (1 << (int)local.DayOfWeek)) != 0;
                case eINTERVAL.eINTERVAL_MONTHLY:
                    return this.RepeatOn == 0 || (this.RepeatOn & (1 << Math.Min(local.Day - 1, 30))) != 0;
                default:
                    return true;
            }
        }

        private DateTime Step(DateTime t)
        {
            switch (this.RepeatInterval)
            {
                case eINTERVAL.eINTERVAL_HOURLY:
                    return t.AddHours(Math.Max(1, (int)this.RepeatHourInterval));
                case eINTERVAL.eINTERVAL_QUARTERLY:
                    return t.AddMonths(3);
                case eINTERVAL.eINTERVAL_ANNUAL:
                    return t.AddYears(1);
                default:
                    return t.AddDays(1);
            }
        }
    }
}
