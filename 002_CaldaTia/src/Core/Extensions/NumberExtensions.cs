/*
 * Shortens an optional count for display. Null gives an empty string, values under 1000 print
 * unchanged, and larger values are cut to whole thousands, so 1999 gives "1k".
 */
namespace CaldaTia.Core.Extensions;

public static class NumberExtensions
{
    private const int Thousand = 1000;

    public static string ConvertToKFormat(this int? number)
    {
        if (!number.HasValue)
        {
            return string.Empty;
        }

        if (number < Thousand)
        {
            return number.ToString();
        }

        return number / Thousand + "k";
    }
}
