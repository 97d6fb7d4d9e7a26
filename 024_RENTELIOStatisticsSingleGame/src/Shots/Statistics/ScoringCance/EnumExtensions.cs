using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Shots.Statistics.ScoringCance
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Any action outside the four shot types maps to Total, so this method never throws.
        /// </summary>
        public static ScoringChanceType ToScoringChanceType(this GameEnums.ActionType type)
        {
            switch (type)
            {
                case GameEnums.ActionType.Goal:
                    return ScoringChanceType.G;
                case GameEnums.ActionType.ShotSaveGoalie:
                    return ScoringChanceType.SOG;

                case GameEnums.ActionType.ShotPostGoal:
                    return ScoringChanceType.SPG;

                case GameEnums.ActionType.ShotBlocked:
                    return ScoringChanceType.SBL;

                default:
                    return ScoringChanceType.Total;

            }
        }

        /// <summary>
        /// This is the inverse for the four shot types only. Total, or any other value, throws
        /// ArgumentOutOfRangeException, so Total cannot be converted back to an action.
        /// </summary>
        public static GameEnums.ActionType ToActionType(this ScoringChanceType type)
        {
            switch (type)
            {
                case ScoringChanceType.G:
                    return GameEnums.ActionType.Goal;
                case ScoringChanceType.SOG:
                    return GameEnums.ActionType.ShotSaveGoalie;
                case ScoringChanceType.SPG:
                    return GameEnums.ActionType.ShotPostGoal;
                case ScoringChanceType.SBL:
                    return GameEnums.ActionType.ShotBlocked;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type));
            }
        }
    }
}
