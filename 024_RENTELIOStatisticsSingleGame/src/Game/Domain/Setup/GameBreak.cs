using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Setup
{
    /// <summary>
    /// Setup/GameBreaks/GameBreak: a kind of break that a GameBreak event refers to by Id.
    /// </summary>
    public class GameBreak
    {
        public int Id { get; internal set; }
        public string Code { get; internal set; }
        public string Name { get; internal set; }
        public string Description { get; internal set; }
        /// <summary>
        /// The break is registered for one team (for example a team that does not show up).
        /// </summary>
        public bool SelectTeam { get; internal set; }
        public GameEnums.GameBreakType? Type { get; internal set; }
    }
}
