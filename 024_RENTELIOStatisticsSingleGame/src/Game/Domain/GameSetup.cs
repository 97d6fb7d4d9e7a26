/*
 * Holds the setup catalogues a single game uses on top of GameSetupBase, such as penalty, goal,
 * color, break and time-on-ice definitions. Most properties have internal setters, so only this
 * assembly fills them and other code just reads them; GameReports alone has a public setter.
 */
using System.Collections.Generic;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Game.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Game.Domain.Setup.Penalty;

namespace RENTELIO.Statistics.SingleGame.Game.Domain
{
    public class GameSetup : GameSetupBase
    {
        public Setup.Penalty.Group PenaltyGroup { get; internal set; }
        public GoalParticipation GoalParticipation { get; internal set; }
        public IntermissionStatistics IntermissionStatistics { get; internal set; }
        public CausingSituations CausingSituations { get; internal set; }
        public GoalShotTypes GoalShotTypes { get; internal set; }
        /// <summary>
        /// These lists have no initialiser, so they stay null until the assembly assigns them.
        /// </summary>
        public List<Color> Colors { get; internal set; }
        public List<TeamOfficialType> TeamOfficialTypes { get; internal set; }
        public List<GameBreak> GameBreaks { get; internal set; }

        public AccumulatedOffenceSetup PenaltyOffenceCategories { get; internal set; }

        public GameReports GameReports { get; set; }

        public TimeOnIce TimeOnIce { get; internal set; }
    }
}
