using System.Threading;

namespace RENTELIO.Types.Infrastructure.Threading
{
    /// <summary>
    /// Calls process() repeatedly on the worker thread and waits Interval × PauseTime ms between
    /// passes; the defaults are 15 × 1000 ms = 15 s.
    /// </summary>
    public abstract class TimedProcessor : Worker
    {
        #region fields

        protected int pausetime = 1000;
        protected int interval = 15;
        private ProcessStatus status = ProcessStatus.notstarted;

        #endregion

        #region Enums
        public enum ProcessStatus { notstarted, running, sleeping, paused, ended };
        #endregion

        public abstract string Name { get; }

        protected abstract void process();

        public bool Enabled { get; set; }

        public ProcessStatus Status
        {
            // Locking on this serialises status reads and writes between the worker thread and
            // callers.
            get { lock (this) return this.status; }
            set { lock (this) this.status = value; }
        }

        public int PauseTime
        {
            get { return this.pausetime; }
            // Non-positive values are ignored and the previous setting is kept; the same holds for
            // Interval.
            set { if (value > 0) this.pausetime = value; }
        }

        public int Interval
        {
            get { return this.interval; }
            set { if (value > 0) this.interval = value; }
        }

        public override void Stop()
        {
            // While Enabled is false, Start and Stop do nothing, so Enabled must be set before
            // Start or the thread never runs.
            if (!Enabled) return;
            Status = ProcessStatus.ended;
            base.Stop();
        }

        public override void Start()
        {
            if (!Enabled) return;
            Status = ProcessStatus.running;
            base.Start();
        }

        public virtual void OnStart()
        {
            // This can be overridden by whoevers inheriting from this class.
        }

        public virtual void OnStop()
        {
            // This can be overridden by whoevers inheriting from this class.
        }

        public override void run()
        {
            Thread.CurrentThread.Name = this.Name;
            OnStart();
            while (this.Status != ProcessStatus.ended && !IsQuit)
            {
                // A pass runs only in running status; sleeping and paused skip processing.
                if (this.Status == ProcessStatus.running) process();
                //  since we cannot kill a thread (because it MIGHT be in a critical section, here we 
                // just set the status to "paused" or "sleeping", which simply causes the processor
                // threads to not process anything UNTIL they are restarted. It is like a thread sleep.
                if (this.Status == ProcessStatus.paused)
                {
                    // if paused only sleep for pausetime, if ended, exit the loop.
                    Thread.Sleep(this.PauseTime);
                }
                else
                {
                    // for both running and sleeping we pause for the interval.
                    ProcessStatus previousStatus = this.Status;
                    // Switching to sleeping lets an external status change during the wait be
                    // detected and end the wait early.
                    this.Status = ProcessStatus.sleeping;
                    // sleep in increments of interval because we might need to bail out when thread 
                    // is restarted in order to process.
                    try
                    {
                        // Status is checked once per PauseTime, so a change is noticed up to
                        // PauseTime ms late unless the thread is interrupted.
                        for (int i = 0; i < Interval; i++)
                        {   // this function does the following steps
                            // 1. set status to sleeping
                            // 2. sleep in increments of this.pausetime till Interval time has passed.
                            // 2. if status is still sleeping set it back to running
                            Thread.Sleep(this.PauseTime); // sleep for one pause time
                            // why the status check? because status will change externally by the quit & start interface.
                            if (Status != ProcessStatus.sleeping) break;
                        }
                        if (Status == ProcessStatus.sleeping) Status = previousStatus; // back to the previous status since we are still sleeping
                    }
                    catch (ThreadInterruptedException)
                    {  // Thread.Interrupt() will cause this exception to be thrown from the Sleep() call
                        // simply ignore and it will wake us up. The interrupt makes the thread 
                        // throw an exception at the Sleep() call, which when we catch here , will 
                        // allow it to continue its normal course.
                    }
                }
            }
            // Runs on the worker thread after the loop exits, not inside Stop.
            OnStop();
        }
    }
}
