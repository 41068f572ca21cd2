// Stand-in plumbing of the phone (stubs/Phone): the Android main thread's message loop, played
// by a SynchronizationContext whose queue the thread that runs the phone's commands works off.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Diagnostics.Tracing;
using System.Threading;

namespace Phone
{
    /// <summary>
    /// The phone's main thread: work posted to it (BeginInvokeOnMainThread, Device.StartTimer,
    /// await continuations) waits in a queue until the command thread runs it. It counts the HTTP
    /// requests that its own work has in flight, through HttpClient's events (the System.Net.Http
    /// event source), so that it can tell when the app is idle.
    /// </summary>
    sealed class MainThread : SynchronizationContext
    {
        // The phone whose work is running: it flows into timers, tasks and requests started from
        // that work, and tells this phone's requests from those of another phone in the process.
        static readonly AsyncLocal<MainThread> Owner = new AsyncLocal<MainThread>();

        static readonly HttpEvents Requests = new HttpEvents();

        static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(150);

        readonly BlockingCollection<(SendOrPostCallback Work, object State)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        int requests;

        public MainThread(Action<Exception> crashed)
        {
            Crashed = crashed;
        }

        /// <summary>
        /// Told of an exception that main-thread work left unhandled (the app would stop on a phone).
        /// </summary>
        public Action<Exception> Crashed { get; }

        /// <summary>
        /// Makes this the calling thread's main thread; returns the context to restore afterwards.
        /// </summary>
        public SynchronizationContext Enter()
        {
            var previous = Current;
            SetSynchronizationContext(this);
            Owner.Value = this;
            return previous;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            queue.Add((d, state));
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        /// <summary>
        /// Posts work and runs what is queued, the work included.
        /// </summary>
        public void Run(Action work)
        {
            Post(_ => work(), null);
            while (queue.TryTake(out var item))
            {
                Execute(item);
            }
        }

        /// <summary>
        /// Runs work until the app is idle: nothing queued and no request in flight for a short
        /// while. False if it was still busy when the bound ran out.
        /// </summary>
        public bool Settle(TimeSpan bound)
        {
            var clock = Stopwatch.StartNew();
            var quiet = Stopwatch.StartNew();
            while (clock.Elapsed < bound)
            {
                if (queue.TryTake(out var item, 10))
                {
                    Execute(item);
                    quiet.Restart();
                }
                else if (Volatile.Read(ref requests) > 0)
                {
                    quiet.Restart();
                }
                else if (quiet.Elapsed >= Quiet)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs work as it comes for a time.
        /// </summary>
        public void Pump(TimeSpan time)
        {
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed < time)
            {
                if (queue.TryTake(out var item, 10))
                {
                    Execute(item);
                }
            }
        }

        void Execute((SendOrPostCallback Work, object State) item)
        {
            try
            {
                item.Work(item.State);
            }
            catch (Exception e)
            {
                Crashed(e);
            }
        }

        /// <summary>
        /// Hears HttpClient start and stop each request (the stop after the response's content is
        /// read), in the flow of the code that sent it.
        /// </summary>
        sealed class HttpEvents : EventListener
        {
            protected override void OnEventSourceCreated(EventSource eventSource)
            {
                if (eventSource.Name == "System.Net.Http")
                {
                    EnableEvents(eventSource, EventLevel.Informational);
                }
            }

            protected override void OnEventWritten(EventWrittenEventArgs eventData)
            {
                var phone = Owner.Value;
                if (phone != null && eventData.EventName == "RequestStart")
                {
                    Interlocked.Increment(ref phone.requests);
                }
                else if (phone != null && eventData.EventName == "RequestStop")
                {
                    Interlocked.Decrement(ref phone.requests);
                }
            }
        }
    }
}
