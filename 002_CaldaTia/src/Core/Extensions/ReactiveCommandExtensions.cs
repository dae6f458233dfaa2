/*
 * Lets callers start a ReactiveUI command without handling its observable. Errors are either
 * discarded or passed to a callback, and the run can be awaited, observed or reported to a success
 * callback.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;

namespace CaldaTia.Core.Extensions;

public static class ReactiveCommandExtensions
{
    public static void ExecuteCommand<TParam, TResult>(this ReactiveCommand<TParam, TResult> command, TParam p = default(TParam))
    {
        // Fire and forget: Catch turns any error into an empty sequence, so the subscription never
        // throws.
        command.Execute(p).Catch<TResult, Exception>(x => Observable.Empty<TResult>()).Subscribe();
    }

    public static async Task ExecuteCommandAsync<TParam, TResult>(this ReactiveCommand<TParam, TResult> command, TParam p = default(TParam))
    {
        command.Catch<TResult, Exception>(x => Observable.Empty<TResult>()).Subscribe();
        // Awaiting the observable that Execute returns waits until the run completes; the result
        // value is discarded.
        await command.Execute(p);
    }

    public static IObservable<TResult> ExecuteCommandWithResult<TParam, TResult>(
        this ReactiveCommand<TParam, TResult> command, TParam p = default(TParam))
    {
        command.Execute(p).Catch<TResult, Exception>(x => Observable.Empty<TResult>()).Subscribe();
        // Returns the command itself, which as an observable emits the results of its executions.
        return command;
    }

    public static void ExecuteCommand<TParam, TResult>(
        this ReactiveCommand<TParam, TResult> command, TParam p,
        Action<TResult> onSuccess, Action<Exception> onError = null)
    {
        command.Execute(p)
            .Catch<TResult, Exception>(x =>
            {
                // On failure, onError runs and the empty sequence ends the run, so onSuccess is
                // not called.
                onError?.Invoke(x);
                return Observable.Empty<TResult>();
            })
            .Subscribe(x =>
            {
                onSuccess?.Invoke(x);
            }, CancellationToken.None);
    }

    public static void ExecuteCommand<TParam, TResult>(
        this ReactiveCommand<TParam, TResult> command,
        Action<TResult> onSuccess, Action<Exception> onError = null)
    {
        // Runs the command with the default parameter value.
        ExecuteCommand(command, default(TParam), onSuccess, onError);
    }
}
