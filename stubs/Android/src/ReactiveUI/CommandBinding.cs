// Stand-in for the command binding ReactiveUI registers on Android (its net8.0-android build): a
// command bound to a View runs on the view's Click and keeps View.Enabled equal to CanExecute
// (so a button is disabled while its command runs). Registered with Splat by MainLoop.Install.
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Input;
using Android.Views;
using Splat;

namespace ReactiveUI
{
    public sealed class ViewCommandBinder : ICreatesCommandBinding
    {
        private static bool _registered;

        /// <summary>Registers the binder with ReactiveUI (once).</summary>
        public static void Register()
        {
            if (_registered) return;
            _registered = true;
            Locator.CurrentMutable.Register(() => new ViewCommandBinder(), typeof(ICreatesCommandBinding));
        }

        public int GetAffinityForObject(Type type, bool hasEventTarget) =>
            !hasEventTarget && typeof(View).IsAssignableFrom(type) ? 9 : 0;

        public IDisposable BindCommandToObject(ICommand command, object target, IObservable<object> commandParameter)
        {
            var view = (View)target;
            object latest = null;
            var d = new CompositeDisposable();
            d.Add(commandParameter.Subscribe(p => latest = p));
            void Sync() => view.Enabled = command.CanExecute(latest);
            EventHandler canExecuteChanged = (s, e) => Sync();
            EventHandler click = (s, e) => { if (command.CanExecute(latest)) command.Execute(latest); };
            command.CanExecuteChanged += canExecuteChanged;
            view.Click += click;
            Sync();
            d.Add(Disposable.Create(() => { command.CanExecuteChanged -= canExecuteChanged; view.Click -= click; }));
            return d;
        }

        public IDisposable BindCommandToObject<TEventArgs>(ICommand command, object target, IObservable<object> commandParameter, string eventName) => Disposable.Empty;
    }
}
