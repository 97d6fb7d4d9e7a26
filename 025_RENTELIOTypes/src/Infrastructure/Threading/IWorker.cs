using System;

namespace RENTELIO.Types.Infrastructure.Threading
{
    /// <summary>
    /// Generellt arbetarobjekt som kan schemaläggas
    /// </summary>
    public interface IWorker
    {
        void Start();
        void Stop();
        /// <summary>
        /// Waits up to the given time; returns whether the worker finished.
        /// </summary>
        bool Join(TimeSpan t);
        bool Join(int t);
        void Join();
    }

}
