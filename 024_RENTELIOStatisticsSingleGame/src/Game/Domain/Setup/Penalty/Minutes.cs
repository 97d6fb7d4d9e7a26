using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Domain.Setup.Penalty
{
    /// <summary>
    /// One part of a penalty type (PenaltyGroup/Minutes/Minute): its text, its length in seconds
    /// (PIS) and its kind.
    /// </summary>
    public class Minutes
    {
        public int Id { get; internal set; }
        public int Sort { get; internal set; }
        public string Text { get; internal set; }
        public int PIS { get; internal set; }
        public GameEnums.PenaltyMinutesType MinuteType { get; internal set; }

        public bool IsGM => MinuteType == GameEnums.PenaltyMinutesType.GameMisconduct;
        public bool IsMP => MinuteType == GameEnums.PenaltyMinutesType.MatchPenalty;
        public bool IsP10 => MinuteType == GameEnums.PenaltyMinutesType.P10;

        /// <summary>
        /// Minor, major and match penalties are served on the game clock and change the strength
        /// on ice; ten minutes and game misconducts do not.
        /// </summary>
        public bool OnGameClock => MinuteType == GameEnums.PenaltyMinutesType.Minor
            || MinuteType == GameEnums.PenaltyMinutesType.Major
            || MinuteType == GameEnums.PenaltyMinutesType.MatchPenalty;

        /// <summary>
        /// Only a minor penalty ends when the other team scores.
        /// </summary>
        public bool CancelledByGoal => MinuteType == GameEnums.PenaltyMinutesType.Minor;

        public string TypeDisplay => MinuteType.ToEnumDescription();

        /// <summary>
        /// The initials of the kind, for example "GM" for a game misconduct.
        /// </summary>
        public string TypeDisplayShort
        {
            get
            {
                switch (MinuteType)
                {
                    case GameEnums.PenaltyMinutesType.GameMisconduct:
                        return "GM";
                    case GameEnums.PenaltyMinutesType.MatchPenalty:
                        return "MP";
                    case GameEnums.PenaltyMinutesType.P10:
                        return "10";
                    default:
                        return MinuteType.ToEnumDescription();
                }
            }
        }
    }
}
