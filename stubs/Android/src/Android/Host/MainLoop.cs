// Stand-in for the Android main (UI) thread's message loop, which Looper.MainLooper, Handler,
// Activity.RunOnUiThread, await continuations on the UI thread and RxApp.MainThreadScheduler all run on.
// Here it is a single-threaded queue: whoever hosts the app (the Device, a test) installs it on its
// thread and pumps it (RunPending / RunUntilIdle); nothing runs the queue by itself.
using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Threading;
using ReactiveUI;

namespace Android.Host
{
    public sealed class MainLoop
    {
        private sealed class Item
        {
            public long Seq;
            public DateTime Due;
            public Action Action;
            public bool Cancelled;
        }

        private readonly object _gate = new object();
        private readonly List<Item> _queue = new List<Item>();
        private long _seq;
        private int _pendingOperations;
        private Thread _thread;

        /// <summary>The one main loop of the process.</summary>
        public static MainLoop Current { get; } = new MainLoop();

        private MainLoop()
        {
            SynchronizationContext = new MainLoopSynchronizationContext(this);
            Scheduler = new MainLoopScheduler(this);
        }

        /// <summary>Posts to this loop; async-void methods started on the loop count as pending operations.</summary>
        public SynchronizationContext SynchronizationContext { get; private set; }

        /// <summary>Schedules on this loop; Install() makes it RxApp.MainThreadScheduler.</summary>
        public IScheduler Scheduler { get; }

        /// <summary>How long RunUntilIdle waits, after the queue empties, for work still coming in (await continuations from other threads).</summary>
        public TimeSpan QuietPeriod { get; set; } = TimeSpan.FromMilliseconds(60);

        /// <summary>Delayed posts due within this span are waited for by RunUntilIdle; later ones (timers) are not.</summary>
        public TimeSpan IdleHorizon { get; set; } = TimeSpan.FromSeconds(1.5);

        /// <summary>An exception thrown by a posted action. Unhandled (no subscriber) it is rethrown from the pump, as it would crash the app.</summary>
        public event Action<Exception> UnhandledException;

        public bool IsInstalled => _thread != null;
        public bool IsMainThread => Thread.CurrentThread == _thread;
        public int PendingOperations => Volatile.Read(ref _pendingOperations);

        /// <summary>Makes the calling thread the main thread: sets its SynchronizationContext and RxApp.MainThreadScheduler (and registers the View command binder with ReactiveUI; HTTP requests in flight count as pending operations, see HttpWork).</summary>
        public void Install()
        {
            _thread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(SynchronizationContext);
            RxApp.MainThreadScheduler = Scheduler;
            ViewCommandBinder.Register();
            HttpWork.Install();
        }

        private int _pumpDepth;

        /// <summary>The pumping thread is the main thread; a pump from another thread (a new test) moves the loop there, unless a pump is running.</summary>
        private void EnsureThread()
        {
            if (_thread != Thread.CurrentThread)
            {
                if (_pumpDepth > 0) throw new InvalidOperationException("The main loop is being pumped on another thread.");
                Install();
            }
            if (SynchronizationContext.Current != SynchronizationContext)
                SynchronizationContext.SetSynchronizationContext(SynchronizationContext);
        }

        /// <summary>Queues an action (after delay, if given). Safe from any thread. Dispose the result to cancel it.</summary>
        public IDisposable Post(Action action, TimeSpan delay = default)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            var item = new Item { Action = action, Due = DateTime.UtcNow + (delay < TimeSpan.Zero ? TimeSpan.Zero : delay) };
            lock (_gate)
            {
                item.Seq = ++_seq;
                int i = _queue.Count;
                while (i > 0 && _queue[i - 1].Due > item.Due) i--;
                _queue.Insert(i, item);
                Monitor.PulseAll(_gate);
            }
            return Disposable.Create(() => { lock (_gate) { item.Cancelled = true; _queue.Remove(item); } });
        }

        /// <summary>Runs the action now if called on the main thread, else posts it (Activity.RunOnUiThread).</summary>
        public void RunOnMainThread(Action action)
        {
            if (IsMainThread) action(); else Post(action);
        }

        /// <summary>Runs from another thread on the loop and waits for it (the loop must be pumped meanwhile).</summary>
        public void Send(Action action)
        {
            if (IsMainThread || _thread == null) { action(); return; }
            using var done = new ManualResetEventSlim();
            Exception error = null;
            Post(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
            if (error != null) throw error;
        }

        public void BeginOperation() => Interlocked.Increment(ref _pendingOperations);
        public void EndOperation() => Interlocked.Decrement(ref _pendingOperations);

        private Item TakeDue()
        {
            lock (_gate)
            {
                if (_queue.Count == 0 || _queue[0].Due > DateTime.UtcNow) return null;
                var item = _queue[0];
                _queue.RemoveAt(0);
                return item;
            }
        }

        private void Run(Item item)
        {
            _pumpDepth++;
            try { item.Action(); }
            catch (Exception e)
            {
                var handler = UnhandledException;
                if (handler == null) throw;
                handler(e);
            }
            finally { _pumpDepth--; }
        }

        /// <summary>Runs one due action; false if none is due.</summary>
        public bool RunOne()
        {
            EnsureThread();
            var item = TakeDue();
            if (item == null) return false;
            Run(item);
            return true;
        }

        /// <summary>Runs every due action, including ones they post, until none is due. Returns how many ran.</summary>
        public int RunPending()
        {
            int n = 0;
            while (RunOne()) n++;
            return n;
        }

        /// <summary>
        /// Pumps until the app is idle: nothing due, no delayed post due within IdleHorizon, no pending
        /// operation (async-void methods, BeginOperation) but those awaiting an open picker or dialog, and nothing
        /// posted for QuietPeriod.
        /// Returns false if timeout passed first.
        /// </summary>
        public bool RunUntilIdle(TimeSpan timeout)
        {
            EnsureThread();
            var end = DateTime.UtcNow + timeout;
            while (true)
            {
                RunPending();
                var now = DateTime.UtcNow;
                if (now >= end) return false;
                lock (_gate)
                {
                    var next = _queue.Count > 0 ? _queue[0].Due : DateTime.MaxValue;
                    if (next <= now) continue;
                    bool waitingForDelayed = next <= now + IdleHorizon;
                    // Work awaiting an open picker or dialog waits for the person, not for the app.
                    bool working = PendingOperations > 0 && Pickers.Open == null && ActivityHost.TopDialog == null;
                    if (waitingForDelayed || working)
                    {
                        var until = next < end ? next : end;
                        var wait = until - now;
                        if (working && wait > TimeSpan.FromMilliseconds(50)) wait = TimeSpan.FromMilliseconds(50);
                        Monitor.Wait(_gate, wait > TimeSpan.Zero ? wait : TimeSpan.FromMilliseconds(1));
                        continue;
                    }
                    // Quiet period: wait for posts arriving from other threads.
                    long seqBefore = _seq;
                    var quiet = now + QuietPeriod < end ? QuietPeriod : end - now;
                    Monitor.Wait(_gate, quiet);
                    if (_seq == seqBefore && (PendingOperations == 0 || Pickers.Open != null || ActivityHost.TopDialog != null)) return true;
                }
            }
        }

        /// <summary>Removes every queued action (used when a host restarts the app).</summary>
        public void Clear()
        {
            lock (_gate) _queue.Clear();
            HttpWork.Forget();
            Interlocked.Exchange(ref _pendingOperations, 0);
            // A new context: async-void methods of the app before the restart that end later (a
            // delay, a hub call) no longer count against the restarted app's pending operations.
            SynchronizationContext = new MainLoopSynchronizationContext(this);
        }

        private sealed class MainLoopSynchronizationContext : SynchronizationContext
        {
            private readonly MainLoop _loop;
            public MainLoopSynchronizationContext(MainLoop loop) { _loop = loop; }
            public override void Post(SendOrPostCallback d, object state) => _loop.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => _loop.Send(() => d(state));
            public override void OperationStarted() { if (_loop.SynchronizationContext == this) _loop.BeginOperation(); }
            public override void OperationCompleted() { if (_loop.SynchronizationContext == this) _loop.EndOperation(); }
            public override SynchronizationContext CreateCopy() => this;
        }

        private sealed class MainLoopScheduler : LocalScheduler
        {
            private readonly MainLoop _loop;
            public MainLoopScheduler(MainLoop loop) { _loop = loop; }

            public override IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
            {
                var inner = new SingleAssignmentDisposable();
                var posted = _loop.Post(() =>
                {
                    if (!inner.IsDisposed) inner.Disposable = action(this, state);
                }, System.Reactive.Concurrency.Scheduler.Normalize(dueTime));
                return new CompositeDisposable(posted, inner);
            }
        }
    }
}
