using System.Collections.Generic;
using System.Linq;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Setup.Penalty
{
    /// <summary>
    /// Setup/PenaltyGroup: the offences of the game's penalty rules, with the two offences that
    /// stand for an awarded goal and a penalty shot.
    /// </summary>
    public class Group
    {
        public int Id { get; private set; }
        public string Name { get; internal set; }
        public bool CoincidentialAllowed { get; internal set; }
        public Offence AwardedGoalOffence { get; private set; }
        public Offence PenaltyShotOffence { get; private set; }
        public List<Offence> Offences { get; private set; }

        /// <summary>
        /// True when some penalty time is not a whole number of minutes, so minutes are shown with
        /// seconds.
        /// </summary>
        public bool HasNonEvenMinutePenalty
        {
            get
            {
                return Offences.SelectMany(x => x.Types).SelectMany(x => x.Minutes).Any(x => x.PIS % 60 != 0);
            }
        }

        public Group(int id, Offence awardedGoalOffence, Offence penaltyShotOffence)
        {
            Id = id;
            AwardedGoalOffence = awardedGoalOffence;
            PenaltyShotOffence = penaltyShotOffence;
            Offences = new List<Offence>();
        }
    }
}
