using System;
using System.Collections.Generic;
using System.Threading;
using RENTELIO.Types.Infrastructure.Threading;

namespace RENTELIO.Selderex.Types.Utility.Threading
{
    /// <summary>
    /// A worker thread that handles queued objects one at a time, in the order they were put.
    /// When nothing arrives for Interval seconds it calls OnTimeout instead (a keep-alive or a
    /// reconnect). Stop (from Worker) ends the loop; OnStop then runs on the worker thread.
    /// </summary>
    public abstract class ThreadedQueue<T> : Worker
    {
        private readonly Queue<T> queue = new Queue<T>();
        private int interval = 60;

        /// <summary>
        /// Seconds without a queued object before OnTimeout is called.
        /// </summary>
        public int Interval
        {
            get { return interval; }
            set { if (value > 0) interval = value; }
        }

        /// <summary>
        /// Adds an object and wakes the worker thread; any thread may call it.
        /// </summary>
        public void Put(T obj)
        {
            lock (queue)
            {
                queue.Enqueue(obj);
                Monitor.Pulse(queue);
            }
        }

        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        protected virtual void OnTimeout() { }
        protected abstract void OnObject(T obj);

        /// <summary>
        /// A queue thread never keeps the program running after its last window closes.
        /// </summary>
        public override bool IsBackground()
        {
            return true;
        }

        public override void run()
        {
            try
            {
                OnStart();
            }
            catch (ThreadInterruptedException)
            {
                // Stopped while starting; the loop below ends at once.
            }

            while (!IsQuit)
            {
                try
                {
                    bool received = false;
                    T obj = default(T);
                    lock (queue)
                    {
                        if (queue.Count == 0)
                            Monitor.Wait(queue, TimeSpan.FromSeconds(Interval));
                        if (queue.Count > 0)
                        {
                            obj = queue.Dequeue();
                            received = true;
                        }
                    }

                    if (IsQuit)
                        break;

                    if (received)
                        OnObject(obj);
                    else
                        OnTimeout();
                }
                catch (ThreadInterruptedException)
                {
                    // Stop interrupts the wait; the loop condition decides whether to go on.
                }
                catch (Exception)
                {
                    // One failing object must not end the thread; the next object or timeout
                    // tries again.
                }
            }

            OnStop();
        }
    }
}
