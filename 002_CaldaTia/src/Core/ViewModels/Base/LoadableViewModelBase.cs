/*
 * Base view model for a single loaded value whose LoadCommand a subclass assigns. Each time a
 * non-null command is assigned, the constructor's subscription wires its execution into IsBusy,
 * IsErrored and AllDataLoaded. RefreshCommand re-runs the load and shows IsRefreshing while it
 * executes.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Core.Extensions;

namespace CaldaTia.Core.ViewModels.Base
{
    public abstract class LoadableViewModelBase<T> : ViewModelBase
    {
        [Reactive] public bool AllDataLoaded { get; protected set; }

        [Reactive] public bool IsErrored { get; private set; }

        [Reactive] public ReactiveCommand<Unit, T> LoadCommand { get; protected set; }

        public ReactiveCommand<Unit, Unit> RefreshCommand { get; }

        [Reactive] public bool IsRefreshing { get; set; }

        protected LoadableViewModelBase()
        {
            RefreshCommand = CheckedCommand.Create(Refresh);

            this.WhenAnyObservable(x => x.RefreshCommand.IsExecuting)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(x => { IsRefreshing = x; });

            // LoadCommand is null until a subclass sets it, so wiring happens on each non-null
            // assignment rather than here.
            this.WhenAnyValue(x => x.LoadCommand)
                .Where(x => x != null)
                .Subscribe(command =>
                {
                    command
                        .IsExecuting
                        .Subscribe(x => { IsBusy = x; });

                    command
                        .ThrownExceptions
                        .WhereNotNull()
                        .Subscribe(x => { IsErrored = true; });

                    // IsExecuting first emits its current false value; Skip(1) drops that, so
                    // AllDataLoaded is set only when a real run ends without error.
                    command
                        .IsExecuting
                        .Where(x => !x)
                        .Skip(1)
                        .Subscribe(x =>
                        {
                            if (!IsErrored)
                            {
                                AllDataLoaded = true;
                            }
                        });
                });
        }

        public void ExecuteRefreshCommand()
        {
            // A refresh is refused while the load is busy.
            if (IsBusy)
                return;

            IsRefreshing = true;
            RefreshCommand.ExecuteCommand();
        }

        void Refresh()
        {
            ExecuteLoadCommand();
        }

        public void ExecuteLoadCommand()
        {
            // Cleared before each run, because the ThrownExceptions subscription only ever sets it
            // to true.
            IsErrored = false;
            LoadCommand.ExecuteCommand();
        }
    }
}
