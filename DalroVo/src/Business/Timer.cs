/*
 * Runs a callback again and again at a fixed interval through Device.StartTimer until Stop is
 * called. Start hands the loop the token source that is current at that moment, and the loop
 * checks it on each tick, returning false to end once it is cancelled. Stop swaps in a fresh
 * source, so a later Start begins a new loop that is not cancelled.
 */
using Xamarin.Forms;
using System;
using System.Threading;

namespace DalroVo.Business
{
    public class Timer
    {
        private readonly TimeSpan _timeSpan;
        private readonly Action _callback;
        /// <summary>
        /// Each instance has its own token source, so Stop ends only this timer's loops.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        public Timer(TimeSpan timeSpan, Action callback)
        {
            _timeSpan = timeSpan;
            _callback = callback;
            _cancellationTokenSource = new CancellationTokenSource();
        }

        public void Start()
        {
            var cts = _cancellationTokenSource; // safe copy
            Device.StartTimer(_timeSpan, () =>
            {
                if (cts.IsCancellationRequested) return false;

                _callback.Invoke();

                return true;
            });
        }

        public void Stop()
        {
            var cts = Interlocked.Exchange(ref _cancellationTokenSource, new CancellationTokenSource());
            cts.Cancel();
        }
    }
}
