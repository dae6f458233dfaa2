using StudentEngage.Models.Interfaces;
using System;

namespace StudentEngage.Models.Dto.Groups
{
    /// <summary>
    /// When notifications are muted: all weekend, and/or on weekdays between WeekdayStart and
    /// WeekdayEnd (local time of a device UtcOffset minutes from UTC). GroupId is null for the
    /// user's own notifications and set for one group's.
    /// </summary>
    public class MuteSettingsDTO : IMuteSettingsData
    {
        public int? GroupId { get; set; }
        public bool WeekendMuted { get; set; }
        public bool WeekdaysMuted { get; set; }
        public TimeSpan WeekdayStart { get; set; }
        public TimeSpan WeekdayEnd { get; set; }
        public int UtcOffset { get; set; }
    }
}
