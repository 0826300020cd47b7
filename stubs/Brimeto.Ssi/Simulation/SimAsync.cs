// Stand-in plumbing for the simulated instruments: the Begin/End pattern of the device SDK and
// timer-driven streams. Work runs on a worker thread after a short delay; End returns the result
// or rethrows the failure.
using System;
using System.Diagnostics;
using System.Threading;

namespace Brimeto.Ssi.Simulation
{
    public sealed class SimAsyncResult : IAsyncResult
    {
        private readonly ManualResetEvent _done = new ManualResetEvent(false);

        internal SimAsyncResult(object state)
        {
            AsyncState = state;
        }

        public object AsyncState { get; private set; }

        public WaitHandle AsyncWaitHandle { get { return _done; } }

        public bool CompletedSynchronously { get { return false; } }

        public bool IsCompleted { get; private set; }

        internal object Result { get; set; }

        internal Exception Error { get; set; }

        internal void Complete()
        {
            IsCompleted = true;
            _done.Set();
        }
    }

    public static class SimAsync
    {
        /// <summary>Delay before an operation completes, in milliseconds.</summary>
        public const int Delay = 50;

        public static IAsyncResult Run(Action work, AsyncCallback callback, object state, int delay = Delay)
        {
            return Run<object>(() => { work(); return null; }, callback, state, delay);
        }

        public static IAsyncResult Run<T>(Func<T> work, AsyncCallback callback, object state, int delay = Delay)
        {
            var result = new SimAsyncResult(state);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Thread.Sleep(delay);
                try
                {
                    result.Result = work();
                }
                catch (Exception x)
                {
                    result.Error = x;
                }

                result.Complete();
                if (callback != null)
                {
                    try
                    {
                        callback(result);
                    }
                    catch (Exception x)
                    {
                        Trace.WriteLine(x);
                    }
                }
            });
            return result;
        }

        public static void End(IAsyncResult asyncResult)
        {
            End<object>(asyncResult);
        }

        public static T End<T>(IAsyncResult asyncResult)
        {
            var result = (SimAsyncResult)asyncResult;
            result.AsyncWaitHandle.WaitOne();
            if (result.Error != null)
            {
                throw result.Error;
            }

            return (T)result.Result;
        }
    }

    /// <summary>
    /// A stream that calls its tick on a timer thread until stopped, one tick at a time. Stop never
    /// waits for a tick that is running, so it may be called from the UI thread while a tick
    /// invokes into it.
    /// </summary>
    public sealed class SimStream
    {
        private Timer _timer;

        public bool IsRunning { get { return _timer != null; } }

        public void Start(int intervalMs, Action tick)
        {
            Stop();
            Timer timer = null;
            timer = new Timer(_ =>
            {
                if (_timer != timer)
                {
                    return;
                }

                try
                {
                    tick();
                }
                catch (Exception x)
                {
                    // As an instrument would, the stream goes on when a subscriber fails (e.g.
                    // a panel closed while a value was on its way).
                    Trace.WriteLine(x);
                }

                // The next tick is armed only now, so ticks never overlap and values arrive in
                // order.
                try
                {
                    timer.Change(intervalMs, Timeout.Infinite);
                }
                catch (ObjectDisposedException)
                {
                }
            });
            _timer = timer;
            timer.Change(intervalMs, Timeout.Infinite);
        }

        public void Stop()
        {
            var timer = _timer;
            _timer = null;
            if (timer != null)
            {
                timer.Dispose();
            }
        }
    }

    public static class SimEvents
    {
        /// <summary>
        /// Raises an event to each subscriber; as an instrument would, it goes on when one fails
        /// (e.g. a panel closed while the change was on its way).
        /// </summary>
        public static void Raise<T>(EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            if (handler == null)
            {
                return;
            }

            foreach (EventHandler<T> subscriber in handler.GetInvocationList())
            {
                try
                {
                    subscriber(sender, args);
                }
                catch (Exception x)
                {
                    Trace.WriteLine(x);
                }
            }
        }
    }
}
