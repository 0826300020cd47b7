/*
 * Turns a growing value read through a delegate into a rate, and pushes notable rate changes to a
 * callback. Start and Stop only toggle the timer. Each tick reads the value, stores its difference
 * from the previous reading and may notify. The finalizer stops and closes the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace Brimeto.Csi.IO.Win32
{
    /// <summary>
    /// Samples a growing counter every 2000 ms and averages the differences between samples. Each
    /// queued value is the change over one timer interval; the average is turned into a change per
    /// second.
    /// </summary>
    class PerSecondCounter
    {
        /// <summary>
        /// Holds at most five differences; the oldest is dropped before a new one is added.
        /// </summary>
        private readonly Queue<long> _bytesQueue = new Queue<long>(5);
        private readonly System.Timers.Timer _bpsTimer = new System.Timers.Timer(2000);
        /// <summary>
        /// -1 means there is no reading yet, so the first tick only records a baseline.
        /// </summary>
        private long _lastLong = -1;
        private long _lastUpdate = -1;

        private readonly LongPerSecondUpdateDelegate  _longPerSecondUpdate;
        private readonly Func<long> _getLong;

        public PerSecondCounter(Func<long> getLong, LongPerSecondUpdateDelegate longPerSecondUpdate )
        {
            _getLong = getLong;
            _longPerSecondUpdate = longPerSecondUpdate;

            _bpsTimer.Elapsed += LpsTimerOnElapsed;
        }

        ~PerSecondCounter()
        {
            _bpsTimer.Stop();
            _bpsTimer.Close();
        }

        public void Start()
        {
            _bpsTimer.Start();
        }

        public void Stop()
        {
            _bpsTimer.Stop();
        }

        private void LpsTimerOnElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            long curByts;
            try
            {
                curByts = _getLong.Invoke();
                if (_bytesQueue.Count > 4)
                {
                    _bytesQueue.Dequeue();
                }

                if (_lastLong >= 0)
                {
                    long dif = curByts - _lastLong;
                    _bytesQueue.Enqueue(dif);
                }

                _lastLong = curByts;
            }
            catch
            {
                // If the getter throws, the tick ends with no change to the queue or baseline and
                // no callback.
                return;
            }

            if (_longPerSecondUpdate != null)
            {
                long current = GetLongPerSecond();
                // The first positive rate is always reported. After that, _lastUpdate equals
                // current, so the next check sees a ratio of 1 and does not report twice.
                if (_lastUpdate <= 0 && current >0)
                {
                    _longPerSecondUpdate(current);
                    _lastUpdate = current;
                }
                if (current > 0 && _lastUpdate> 0)
                {
                    // Reports only changes larger than a factor of 1.5 either way. From 100, a
                    // rate of 160 (1.6) is reported; 140 (1.4) or 70 (about 1.43) is not. A rate
                    // of zero never triggers a report.
                    if (((double)current / _lastUpdate > 1.5) || ((double)_lastUpdate / current > 1.5))
                    {
                        _longPerSecondUpdate(current);
                        _lastUpdate = current;
                    }
                }
            }
        }

        public long GetLongPerSecond()
        {
            // With no differences yet, the rate is 0.
            if (_bytesQueue.Count <= 0)
            {
                return 0;
            }

            // The result is truncated, e.g. differences 6 and 8 over 2000 ms give 3.
            return (long)(_bytesQueue.Sum() / (_bytesQueue.Count * _bpsTimer.Interval / 1000));
        }

        public delegate void LongPerSecondUpdateDelegate(long longPerSecond);
    }
}
