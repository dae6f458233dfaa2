using System;

namespace StudentEngage.Models.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Returns the value with an unspecified <see cref="DateTimeKind"/> marked as
        /// <see cref="DateTimeKind.Local"/> (the clock time is kept as it is); Utc and Local values
        /// and null pass through unchanged.
        /// </summary>
        public static DateTime? FixUnspecifiedTimeZone(this DateTime? value)
        {
            if (value == null || value.Value.Kind != DateTimeKind.Unspecified)
            {
                return value;
            }
            return DateTime.SpecifyKind(value.Value, DateTimeKind.Local);
        }
    }
}
