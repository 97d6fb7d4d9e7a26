/*
 * An event with a shooter slot and an opposing-goalie slot, plus two independent scored/not-scored
 * flags that start as "not scored".
 */
namespace RENTELIO.Selderex.Gui.Game.DuringGame.Types
{
    using System.Linq.Expressions;

    public class GWSDTO : GameEventDTO
    {
        private bool _GoalScored;
        /// <summary>
        /// The two flags are separate fields and neither setter updates the other, so keeping them
        /// opposite is up to the caller.
        /// </summary>
        private bool _GoalNotScored = true;
        /// <summary>
        /// This Sort is separate from the players' Sort values and the constructor never sets it.
        /// </summary>
        public int Sort {get; set; }

        public GWSDTO()
        {
            var sort = 1;

            // The counter gives the shooter sort 1 and the goalie sort 2, matching the order they
            // are added to Players.
            GWSShotBy   = new DuringPlayerDTO(sort++, "GWSShotBy", DuringPlayerDTOType.PenaltyShooter);
            OGK         = new DuringPlayerDTO(sort++, "OGK", DuringPlayerDTOType.NegPartGoalie);

            Players.Add(GWSShotBy);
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

        public DuringPlayerDTO GWSShotBy { get; set; }

        public DuringPlayerDTO OGK { get; set; }
    }
}
