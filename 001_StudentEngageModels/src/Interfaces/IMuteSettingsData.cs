/*
 * Read-only mute schedule: weekend and weekday flags, a weekday TimeSpan window, a UTC offset and
 * an optional group.
 */
using System;

namespace StudentEngage.Models.Interfaces
{
    public interface IMuteSettingsData
    {
        bool WeekendMuted { get; }
        bool WeekdaysMuted { get; }
        TimeSpan WeekdayStart { get; }
        TimeSpan WeekdayEnd { get; }
        int UtcOffset { get; }
        int? GroupId { get; }
    }
}
