using System;
using System.Threading;
using RENTELIO.Types.Infrastructure.Threading;

namespace RENTELIO.Selderex.Types.Utility.Threading
{
    /// <summary>
    /// A worker thread that holds at most one object: Put replaces an object that was not yet
    /// taken, so only the newest one is handled. OnObject is called after a Put; the subclass
    /// takes the object with GetNowait. When nothing is put for Interval seconds it calls
    /// OnTimeout instead. Stop (from Worker) ends the loop; OnStop then runs on the worker thread.
    /// </summary>
    public abstract class SingleObjectQueue<T> : Worker
        where T : class
    {
        private readonly object sync = new object();
        private T item;
        private bool signaled;
        private int interval = 60;

        /// <summary>
        /// Seconds without a Put before OnTimeout is called.
        /// </summary>
        public int Interval
        {
            get { return interval; }
            set { if (value > 0) interval = value; }
        }

        /// <summary>
        /// Stores the object in place of any earlier one and wakes the worker thread.
        /// </summary>
        public void Put(T obj)
        {
            lock (sync)
            {
                item = obj;
                signaled = true;
                Monitor.Pulse(sync);
            }
        }

        /// <summary>
        /// Takes the stored object without waiting; null when there is none. A Put that is taken
        /// here needs no OnObject of its own.
        /// </summary>
        public T GetNowait()
        {
            lock (sync)
            {
                T obj = item;
                item = null;
                signaled = false;
                return obj;
            }
        }


        protected virtual void OnStart() { }
        protected virtual void OnStop() { }
        protected virtual void OnTimeout() { }
        protected abstract void OnObject();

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
                    bool received;
                    lock (sync)
                    {
                        if (!signaled)
                            Monitor.Wait(sync, TimeSpan.FromSeconds(Interval));
                        received = signaled;
                        signaled = false;
                    }

                    if (IsQuit)
                        break;

                    if (received)
                        OnObject();
                    else
                        OnTimeout();
                }
                catch (ThreadInterruptedException)
                {
                    // Stop interrupts the wait; the loop condition decides whether to go on.
                }
                catch (Exception)
                {
                    // A failed round must not end the thread; the next Put or timeout tries again.
                }
            }

            OnStop();
        }
    }
}
