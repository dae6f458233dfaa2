/*
 * Small helpers over Rx observables: logging each value, reading a value under a virtual-time
 * scheduler, filtering boolean streams down to true or false values, and bridging to an awaitable
 * AsyncSubject.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using CaldaTia.Core.Helper;

namespace CaldaTia.Core.Extensions;

public static class IObservableExtensions
{
    public static void Write<T>(this IObservable<T> observable, Func<T, string> getMessage)
    {
        // The subscription is not returned, so logging continues until the source completes or
        // errors.
        observable.Subscribe(x =>
        {
            Dbg.Write(getMessage(x));
        });
    }

    public static T GetValue<T>(this IObservable<T> observable, VirtualTimeScheduler<long, long> scheduler)
    {
        T result = default(T);
        observable.Subscribe(x =>
        {
            result = x;
        });
        // Values arrive only as the virtual clock moves, so the scheduler is advanced by 4 ticks.
        // The result is the last value seen by then, or default(T) if none arrived.
        scheduler.AdvanceBy(4);
        return result;
    }

    public static IObservable<bool> WhereTrue(this IObservable<bool> observable)
    {
        return observable.Where(x => x);
    }

    public static IObservable<bool> WhereFalse(this IObservable<bool> observable)
    {
        return observable.Where(x => !x);
    }

    /// <summary>
    /// Subscribes at once and gives an AsyncSubject that, when awaited, yields the source's last
    /// value once it completes, or throws its error.
    /// </summary>
    public static AsyncSubject<T> ToAsyncSubject<T>(this IObservable<T> observable)
    {
        var subject = new AsyncSubject<T>();
        observable.Subscribe(subject);
        return subject;
    }
}
