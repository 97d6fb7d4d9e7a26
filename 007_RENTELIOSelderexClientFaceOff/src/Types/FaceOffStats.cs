/*
 * Holds per-period face-off tallies: a won/lost counter pair for each of the defensive, neutral
 * and offensive zones, plus a plain won/lost pair for display.
 */
using RENTELIO.Selderex.Client.Infrastructure.Base;
using System.Linq.Expressions;

namespace RENTELIO.Selderex.Client.FaceOff.Types
{
    public class FaceOffStats
    {
        /// <summary>
        /// The three zone counters are created up front, so DefZone, NeuZone and OffZone are
        /// non-null after construction and callers can increment Won or Lost directly.
        /// </summary>
        public FaceOffStats()
        {
            DefZone = new ZoneFaceOffs();
            NeuZone = new ZoneFaceOffs();
            OffZone = new ZoneFaceOffs();
        }
        public FaceOffStats(int periodnumber): this()
        {
            PeriodNumber = periodnumber;
        }

        public int PeriodNumber { get; internal set; }
        public ZoneFaceOffs DefZone { get; internal set; }
        public ZoneFaceOffs NeuZone { get; internal set; }
        public ZoneFaceOffs OffZone { get; internal set; }
    }

    /// <summary>
    /// Counters start at 0 and notify only on an actual change, so moving Won from 3 to 4 raises
    /// one PropertyChanged for Won.
    /// </summary>
    public class ZoneFaceOffs : NotificationObject
    {

        private int _Lost = 0;
        public int Lost
        {
            get => _Lost;
            set
            {
                if (_Lost == value) { return; }
                _Lost = value;
                RaisePropertyChanged(() => Lost);
            }
        }

        private int _Won = 0;
        public int Won
        {
            get => _Won;
            set
            {
                if (_Won == value) { return; }
                _Won = value;
                RaisePropertyChanged(() => Won);
            }
        }
    }

    public class FaceOffDisplay
    {
        public int Won { get; set; }
        public int Lost { get; set; }
    }
}
