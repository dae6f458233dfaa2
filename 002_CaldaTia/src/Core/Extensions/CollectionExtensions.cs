using System;
using System.Collections.Generic;

namespace CaldaTia.Core.Extensions;

public static class CollectionExtensions
{
    /// <summary>
    /// Adds map(item) to the list for each source item, in order. A null source adds nothing.
    /// </summary>
    public static void SafeMapList<TSource, TTarget>(this List<TTarget> target, IEnumerable<TSource> source, Func<TSource, TTarget> map)
    {
        if (target == null || source == null || map == null)
        {
            return;
        }

        foreach (var item in source)
        {
            target.Add(map(item));
        }
    }

    /// <summary>
    /// Runs the action on every item, in order.
    /// </summary>
    public static void ForAll<T>(this IEnumerable<T> items, Action<T> action)
    {
        foreach (var item in items)
        {
            action(item);
        }
    }
}
