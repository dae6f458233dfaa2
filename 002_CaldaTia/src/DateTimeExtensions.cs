using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CaldaTia.Localization.Resources;

namespace CaldaTia;

/// <summary>
/// Date and time texts for the screens, in the app's language (AppResources.Culture, else the
/// current culture). A UTC value is shown in local time; other values are shown as they are. A null
/// value gives an empty text.
/// </summary>
public static class DateTimeExtensions
{
    private static CultureInfo Culture => AppResources.Culture ?? CultureInfo.CurrentCulture;

    private static DateTime ToDisplayTime(DateTime value) =>
        value.Kind == DateTimeKind.Utc ? value.ToLocalTime() : value;

    /// <summary>Long date and time, e.g. "Monday, 4 March 2024 14:30".</summary>
    public static string ToFullDateAtTimeString(this DateTime value)
    {
        var local = ToDisplayTime(value);
        return $"{local.ToString("D", Culture)} {local.ToString("t", Culture)}";
    }

    /// <summary>Short date and 24-hour time, e.g. "04/03/2024 14:30".</summary>
    public static string To24HourDateAtTimeString(this DateTime value)
    {
        var local = ToDisplayTime(value);
        return $"{local.ToString("d", Culture)} {local.ToString("HH:mm", CultureInfo.InvariantCulture)}";
    }

    /// <summary>Short date and time, e.g. "04/03/2024 14:30".</summary>
    public static string ToDateAtTimeString(this DateTime? value)
    {
        if (!value.HasValue) return string.Empty;
        var local = ToDisplayTime(value.Value);
        return $"{local.ToString("d", Culture)} {local.ToString("t", Culture)}";
    }

    /// <summary>Time, then short date, e.g. "14:30 04/03/2024".</summary>
    public static string ToTimeAndDateString(this DateTime? value)
    {
        if (!value.HasValue) return string.Empty;
        var local = ToDisplayTime(value.Value);
        return $"{local.ToString("t", Culture)} {local.ToString("d", Culture)}";
    }

    /// <summary>Short date, e.g. "04/03/2024".</summary>
    public static string ToDateString(this DateTime? value)
    {
        return value.HasValue ? ToDisplayTime(value.Value).ToString("d", Culture) : string.Empty;
    }

    /// <summary>Time of day with milliseconds, e.g. "14:30:05.123", for logs.</summary>
    public static string ToTimeWithMilliseconds(this DateTime value)
    {
        return value.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture);
    }

    /// <summary>The value as a query-string parameter: sortable ISO 8601, escaped ("2024-03-04T00%3A00%3A00").</summary>
    public static string AsUrlParameter(this DateTime value)
    {
        return Uri.EscapeDataString(value.ToString("s", CultureInfo.InvariantCulture));
    }

    /// <summary>First letter of the day's name, e.g. "M" for Monday.</summary>
    public static string ToFirstLetterDay(this DateTime value)
    {
        var name = Culture.DateTimeFormat.GetDayName(value.DayOfWeek);
        return string.IsNullOrEmpty(name) ? string.Empty : name.Substring(0, 1).ToUpper(Culture);
    }

    /// <summary>Name of the month, e.g. "March".</summary>
    public static string ToMonthName(this DateTime value)
    {
        return Culture.DateTimeFormat.GetMonthName(value.Month);
    }

    /// <summary>
    /// [0] the start (midnight) of the week holding the value, weeks starting on startOfWeek; [1] the
    /// last second of that week.
    /// </summary>
    public static DateTime[] GetWeekStartEnd(this DateTime value, DayOfWeek startOfWeek)
    {
        var offset = (7 + (value.DayOfWeek - startOfWeek)) % 7;
        var start = value.Date.AddDays(-offset);
        return new[] { start, start.AddDays(7).AddSeconds(-1) };
    }

    /// <summary>The seven dates (midnight) of the week holding the value, Monday first.</summary>
    public static IEnumerable<DateTime> GetCurrentWeekDatesStartingFromMonday(this DateTime value)
    {
        var monday = value.GetWeekStartEnd(DayOfWeek.Monday)[0];
        return Enumerable.Range(0, 7).Select(i => monday.AddDays(i));
    }
}
