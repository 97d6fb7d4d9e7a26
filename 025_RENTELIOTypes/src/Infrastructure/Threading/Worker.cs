/*
 * Runs a derived class's run method on a dedicated thread that is created in the constructor and
 * started at most once. Stop raises a quit flag that run can read through IsQuit, and interrupts
 * the thread to wake it from sleeps or waits. The Join methods stop the worker if it is not
 * already quitting and then wait for the thread. WorkerList starts a group of workers in order and
 * stops or joins them in reverse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace RENTELIO.Types.Infrastructure.Threading
{
    /// <summary>
    /// Abstract class for a thread.
    /// </summary>
    public abstract class Worker : IWorker
    {
        Thread thread;
        bool quit;

        public abstract void run();

        public Thread Thread
        {
            get { return thread; }
        }

        public Worker()
        {
            thread = new Thread(this.run);
            // IsBackground is virtual and called from the base constructor, so an override runs
            // before the derived constructor body; returning false keeps the process alive until
            // run returns.
            thread.IsBackground = IsBackground();
        }

        public virtual void Start()
        {
            // Later calls, including after the thread has ended, do nothing, since a .NET thread
            // cannot be restarted.
            if ((this.thread.ThreadState & ThreadState.Unstarted) == ThreadState.Unstarted)
            {
                this.thread.Start();
            }
        }

        /// <summary>
        /// this makes it exit the while loop, you may have to override it.
        /// </summary>
        public virtual void Stop()
        {
            this.IsQuit = true;
            // Interrupt raises ThreadInterruptedException in the thread at once if it is blocked,
            // or at its next Sleep, Wait or Join; run has to catch it to end cleanly.
            this.thread.Interrupt();
        }

        protected bool IsQuit
        {
            get { return quit; }
            set { quit = value; }
        }

        public void Join()
        {
            // Stopping comes before the wait, so Join on a running worker always asks it to quit
            // and never waits on a loop that has not been told to stop.
            if ((this.thread.ThreadState & ThreadState.Unstarted) != ThreadState.Unstarted)
            {
                if (!IsQuit)
                {
                    this.Stop();
                }
                this.thread.Join();
            }

        }

        public bool Join(TimeSpan t)
        {
            if ((this.thread.ThreadState & ThreadState.Unstarted) != ThreadState.Unstarted)
            {
                if (!IsQuit)
                {
                    this.Stop();
                }
                return this.thread.Join(t);
            }
            // A worker that was never started counts as already finished.
            return true;

        }

        public bool Join(int t)
        {
            if ((this.thread.ThreadState & ThreadState.Unstarted) != ThreadState.Unstarted)
            {
                if (!IsQuit)
                {
                    this.Stop();
                }
                return this.thread.Join(t);
            }
            return true;

        }

        public virtual bool IsBackground()
        {
            return false;
        }

    }

    public class WorkerList: List<IWorker>
    {
        public void Start()
        {
            foreach (var w in this)
            {
                w.Start();
            }
        }

        public void Stop()
        {
            // Reverse order stops the last-added worker first, the mirror of Start.
            foreach (var w in Enumerable.Reverse(this))
            {
                w.Stop();
            }
        }

        public void Join()
        {
            foreach (var w in Enumerable.Reverse(this))
            {
                w.Join();
            }
        }

        public void Join(TimeSpan timeout)
        {
            foreach (var w in Enumerable.Reverse(this))
            {
                // Each worker gets the full timeout in turn, so three workers can take up to three
                // timeouts; whether each join succeeded is discarded.
                w.Join(timeout);
            }
        }
    }
}
