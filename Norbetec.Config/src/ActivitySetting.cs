using System;

namespace Norbetec.Config
{
    /// <summary>
    /// An activity a notice schedules for the record on the day given by DaySetting.
    /// </summary>
    public class ActivitySetting
    {
        public DayObject DaySetting { get; set; }

        /// <summary>
        /// Days before the notice day the activity starts and ends.
        /// </summary>
        public int DueDaysInSchedulerCalendar { get; set; }
        public int EndInDays { get; set; }

        /// <summary>
        /// Start and end time of day.
        /// </summary>
        public DateTime Time { get; set; }
        public DateTime TimeEndTime { get; set; }

        public bool IsTimeless { get; set; }
        public string ActivityCategory { get; set; }
        public string Priority { get; set; }
        public string Regarding { get; set; }

        /// <summary>
        /// The user login the activity is scheduled for, unless ScheduleWithRecordManager.
        /// </summary>
        public string ScheduleWith { get; set; }
        public bool ScheduleWithRecordManager { get; set; }

        public bool IsAlarmEnabled { get; set; }

        /// <summary>
        /// Alarm lead in minutes.
        /// </summary>
        public int Alarm { get; set; }

        public bool ContactInactive { get; set; }

        public ActivitySetting()
        {
            DaySetting = new DayObject();
        }
    }
}
