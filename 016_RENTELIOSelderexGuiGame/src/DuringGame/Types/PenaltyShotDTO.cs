/*
 * A penalty-shot event with a shooter slot and an opposing-goalie slot, sorted 1 and 2 and both
 * added to Players. It also has two separate scored flags.
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Types
{
    using System.Linq.Expressions;

    public class PenaltyShotDTO : GameEventDTO
    {
        private bool _GoalScored;
        /// <summary>
        /// GoalNotScored starts true and GoalScored false. Neither setter changes the other, so
        /// callers keep the pair consistent.
        /// </summary>
        private bool _GoalNotScored = true;

        public PenaltyShotDTO()
        {
            var sort = 1;

            // The shooter is a PenaltyShooter, so IsPositivePart is true; the goalie is
            // NegPartGoalie, so IsNegativePart is true.
            PenaltyShotBy   = new DuringPlayerDTO(sort++, "PenaltyShotBy", DuringPlayerDTOType.PenaltyShooter);
            OGK             = new DuringPlayerDTO(sort++, "OGK", DuringPlayerDTOType.NegPartGoalie);

            Players.Add(PenaltyShotBy);
            Players.Add(OGK);
        }

        public bool GoalScored
        {
            get
            {
                return _GoalScored;
            }

            set
            {
                if (_GoalScored == value)
                {
                    return;
                }

                _GoalScored = value;
                RaisePropertyChanged(() => this.GoalScored);
            }
        }

        public bool GoalNotScored
        {
            get
            {
                return _GoalNotScored;
            }

            set
            {
                if (_GoalNotScored == value)
                {
                    return;
                }

                _GoalNotScored = value;
                RaisePropertyChanged(() => this.GoalNotScored);
            }
        }

        public DuringPlayerDTO PenaltyShotBy { get; set; }

        public DuringPlayerDTO OGK { get; set; }
    }
}
