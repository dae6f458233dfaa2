using System.Collections.Generic;
using Newtonsoft.Json;

namespace CaldaTia.Core.Helper;

/// <summary>
/// Helpers for filling screens with test data in debug runs.
/// </summary>
public static class DebugHelper
{
    /// <summary>
    /// Each item `times` times, in order, every one a separate copy (a JSON round trip), so changing
    /// one copy leaves the others and the originals alone. A null list gives an empty sequence.
    /// </summary>
    public static IEnumerable<T> CreateCopies<T>(IEnumerable<T> items, int times)
    {
        if (items == null)
        {
            yield break;
        }

        foreach (var item in items)
        {
            var json = JsonConvert.SerializeObject(item);
            for (var i = 0; i < times; i++)
            {
                yield return JsonConvert.DeserializeObject<T>(json);
            }
        }
    }
}
