/*
 * Each factory hands its arguments unchanged to the ReactiveCommand factory of the same shape and
 * passes the new command through Checked, which attaches the logging subscriber before the command
 * is returned. The class sits in the ReactiveUI namespace, so any file importing ReactiveUI can
 * call CheckedCommand without another using. A null canExecute or outputScheduler is passed on as
 * null, leaving ReactiveCommand's own defaults in force.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Threading;
using System.Threading.Tasks;
using Splat;

namespace ReactiveUI
{
    /// <summary>
    /// Builds ReactiveCommands with the same factory forms as ReactiveCommand, but whose failures
    /// are checked: every exception the command throws is logged through its ThrownExceptions
    /// instead of reaching RxApp.DefaultExceptionHandler, which would end the app. Callers can
    /// still subscribe to ThrownExceptions themselves to react to a failure.
    /// </summary>
    public static class CheckedCommand
    {
        /// <summary>
        /// Synchronous forms: the delegate runs when the command executes and its return value, if
        /// any, becomes the command's output; a parameterless delegate takes Unit as the command's
        /// input.
        /// </summary>
        public static ReactiveCommand<Unit, Unit> Create(Action execute, IObservable<bool> canExecute = null, IScheduler outputScheduler = null)
            => Checked(ReactiveCommand.Create(execute, canExecute, outputScheduler));

        public static ReactiveCommand<Unit, TResult> Create<TResult>(Func<TResult> execute, IObservable<bool> canExecute = null, IScheduler outputScheduler = null)
            => Checked(ReactiveCommand.Create(execute, canExecute, outputScheduler));

        public static ReactiveCommand<TParam, Unit> Create<TParam>(Action<TParam> execute, IObservable<bool> canExecute = null, IScheduler outputScheduler = null)
            => Checked(ReactiveCommand.Create(execute, canExecute, outputScheduler));

        public static ReactiveCommand<TParam, TResult> Create<TParam, TResult>(Func<TParam, TResult> execute, IObservable<bool> canExecute = null, IScheduler outputScheduler = null)
            => Checked(ReactiveCommand.Create(execute, canExecute, outputScheduler));

        /// <summary>
        /// Observable forms: every value the returned observable produces is an output of one
        /// execution, and an error it raises goes to ThrownExceptions.
        /// </summary>
        public static ReactiveCommand<Unit, TResult> CreateFromObservable<TResult>(Func<IObservable<TResult>> execute, IObservable<bool> canExecute = null, IScheduler outputScheduler = null)
            => Checked(ReactiveCommand.CreateFromObservable(execute, canExecute, outputScheduler));

        public static ReactiveCommand<TParam, TResult> CreateFromObservable<TParam, TResult>(Func<TParam, IObservable<TResult>> execute, IObservable<bool> canExecute = null, IScheduler outputScheduler = null)
            => Checked(ReactiveCommand.CreateFromObservable(execute, canExecute, outputScheduler));

        /// <summary>
        /// Task forms without a parameter: the command's input is Unit and the awaited result, or
        /// Unit for a plain Task, is its output.
        /// </summary>
        public static ReactiveCommand<Unit, TResult> CreateFromTask<TResult>(Func<Task<TResult>> execute, IObservable<bool> canExecute = null, IScheduler outputScheduler = null)
            => Checked(ReactiveCommand.CreateFromTask(execute, canExecute, outputScheduler));

        /// <summary>
        /// The token forms let the delegate stop early: ReactiveUI cancels the token when the
        /// subscription to that execution is disposed.
        /// </summary>
        public static ReactiveCommand<Unit, TResult> CreateFromTask<TResult>(Func<CancellationToken, Task<TResult>> execute, IObservable<bool> canExecute = null, IScheduler outputScheduler = null)
            => Checked(ReactiveCommand.CreateFromTask(execute, canExecute, outputScheduler));

        public static ReactiveCommand<Unit, Unit> CreateFromTask(Func<Task> execute, IObservable<bool> canExecute = null, IScheduler outputScheduler = null)
            => Checked(ReactiveCommand.CreateFromTask(execute, canExecute, outputScheduler));

        public static ReactiveCommand<Unit, Unit> CreateFromTask(Func<CancellationToken, Task> execute, IObservable<bool> canExecute = null, IScheduler outputScheduler = null)
            => Checked(ReactiveCommand.CreateFromTask(execute, canExecute, outputScheduler));

        /// <summary>
        /// Task forms with a parameter: the value passed to Execute reaches the delegate as TParam.
        /// </summary>
        public static ReactiveCommand<TParam, TResult> CreateFromTask<TParam, TResult>(Func<TParam, Task<TResult>> execute, IObservable<bool> canExecute = null, IScheduler outputScheduler = null)
            => Checked(ReactiveCommand.CreateFromTask(execute, canExecute, outputScheduler));

        public static ReactiveCommand<TParam, TResult> CreateFromTask<TParam, TResult>(Func<TParam, CancellationToken, Task<TResult>> execute, IObservable<bool> canExecute = null, IScheduler outputScheduler = null)
            => Checked(ReactiveCommand.CreateFromTask(execute, canExecute, outputScheduler));

        public static ReactiveCommand<TParam, Unit> CreateFromTask<TParam>(Func<TParam, Task> execute, IObservable<bool> canExecute = null, IScheduler outputScheduler = null)
            => Checked(ReactiveCommand.CreateFromTask(execute, canExecute, outputScheduler));

        public static ReactiveCommand<TParam, Unit> CreateFromTask<TParam>(Func<TParam, CancellationToken, Task> execute, IObservable<bool> canExecute = null, IScheduler outputScheduler = null)
            => Checked(ReactiveCommand.CreateFromTask(execute, canExecute, outputScheduler));

        /// <summary>
        /// Once ThrownExceptions has a subscriber, ReactiveUI no longer hands the command's errors
        /// to the default handler; each one is logged here with the command's type.
        /// </summary>
        private static ReactiveCommand<TParam, TResult> Checked<TParam, TResult>(ReactiveCommand<TParam, TResult> command)
        {
            // Subscribing here, before the command escapes, means no caller can see a
            // ThrownExceptions without a subscriber. The message names only the type arguments, so
            // a failing CreateFromTask(Func<Task>) command logs as "CheckedCommand<Unit, Unit>
            // failed".
            command.ThrownExceptions.Subscribe(ex =>
                LogHost.Default.Error(ex, $"{nameof(CheckedCommand)}<{typeof(TParam).Name}, {typeof(TResult).Name}> failed"));
            // The same instance comes back, so canExecute, IsExecuting and the output scheduler
            // set by ReactiveCommand are untouched.
            return command;
        }
    }
}
