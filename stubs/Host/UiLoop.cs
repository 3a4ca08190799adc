// Stand-in for the phone's UI thread (Android's main looper): one thread runs the queued work,
// the await continuations (it is their SynchronizationContext) and the Device.StartTimer ticks.
using System.Globalization;

namespace Host
{
    public class UiLoop : SynchronizationContext, IDisposable
    {
        readonly object gate = new();
        readonly Queue<Action> queue = new();
        readonly List<(DateTime Due, TimeSpan Every, Func<bool> Tick, int Count)> timers = new();
        readonly Thread thread;
        readonly Action<Exception> onError;
        readonly Action afterWork;
        int operations;
        bool busy, polling, stopped;
        DateTime lastWork = DateTime.UtcNow;

        public UiLoop(Action<Exception> onError, Action afterWork)
        {
            this.onError = onError;
            this.afterWork = afterWork;
            thread = new Thread(Loop) { IsBackground = true, Name = "UI" };
            thread.Start();
        }

        public bool OnUiThread => Thread.CurrentThread == thread;

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override SynchronizationContext CreateCopy() => this;

        // An async void method (every event handler, OnAppearing, OnStart) runs from start to end,
        // awaits (HTTP calls) included, between these two.
        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref operations);

        public void Enqueue(Action work)
        {
            lock (gate)
            {
                if (!stopped)
                    queue.Enqueue(work);
                Monitor.Pulse(gate);
            }
        }

        public void StartTimer(TimeSpan every, Func<bool> tick)
        {
            lock (gate)
                timers.Add((DateTime.UtcNow + every, every, tick, 0));
        }

        /// <summary>Runs f on the UI thread and returns its result.</summary>
        public T Invoke<T>(Func<T> f)
        {
            if (OnUiThread)
                return f();
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Enqueue(() =>
            {
                try { done.SetResult(f()); }
                catch (Exception e) { done.SetException(e); }
            });
            return done.Task.WaitAsync(TimeSpan.FromSeconds(60)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Waits (at most max) till the app is idle: nothing queued or run for 200 ms, no async void
        /// method under way unless onUser (it waits for the user), no timer due within 1.5 s (one
        /// that has ticked 3 times is polling and does not count). Returns whether it got idle.
        /// </summary>
        public bool WaitIdle(TimeSpan max, Func<bool> onUser)
        {
            for (var end = DateTime.UtcNow + max; DateTime.UtcNow < end; Thread.Sleep(20))
                lock (gate)
                {
                    var now = DateTime.UtcNow;
                    if (!busy && queue.Count == 0 && now - lastWork > TimeSpan.FromMilliseconds(200)
                        && (Volatile.Read(ref operations) <= 0 || onUser())
                        && !timers.Any(t => t.Count < 3 && t.Due - now < TimeSpan.FromSeconds(1.5)))
                        return true;
                }
            return false;
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            while (true)
            {
                Action work = null;
                lock (gate)
                {
                    while (!stopped && work == null)
                    {
                        int due = timers.FindIndex(t => t.Due <= DateTime.UtcNow);
                        if (queue.Count > 0)
                            work = queue.Dequeue();
                        else if (due >= 0)
                        {
                            var timer = timers[due];
                            timers.RemoveAt(due);
                            work = () =>
                            {
                                bool again = timer.Tick();
                                lock (gate)
                                    if (again)
                                        timers.Add((DateTime.UtcNow + timer.Every, timer.Every, timer.Tick, timer.Count + 1));
                                polling = again && timer.Count >= 2;
                            };
                        }
                        else
                            Monitor.Wait(gate, 10);
                    }
                    if (stopped)
                        return;
                    busy = true;
                    polling = false;
                }
                try
                {
                    work();
                    afterWork();
                }
                catch (Exception e)
                {
                    onError(e);
                }
                lock (gate)
                {
                    busy = false;
                    if (!polling)
                        lastWork = DateTime.UtcNow;
                }
            }
        }

        public void Dispose()
        {
            lock (gate)
            {
                stopped = true;
                queue.Clear();
                timers.Clear();
            }
        }
    }
}
