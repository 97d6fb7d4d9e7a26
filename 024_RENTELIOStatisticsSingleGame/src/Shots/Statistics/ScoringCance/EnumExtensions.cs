/*
 * Converts between game action types and scoring chance types in both directions. SSG and SOG are
 * the only pair whose names differ.
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Shots.Statistics.ScoringCance
{
    public static class EnumExtensions
    {
        public static ScoringChanceType ToScoringChanceType(this GameEnums.ActionType type)
        {
            switch (type)
            {
                case GameEnums.ActionType.G:
                    return ScoringChanceType.G;
                case GameEnums.ActionType.SSG:
                    return ScoringChanceType.SOG;

                case GameEnums.ActionType.SPG:
                    return ScoringChanceType.SPG;

                case GameEnums.ActionType.SBL:
                    return ScoringChanceType.SBL;

                // Every other action type collapses to Total, so for those types the mapping
                // cannot be reversed.
                default:
                    return ScoringChanceType.Total;

            }
        }

        public static GameEnums.ActionType ToActionType(this ScoringChanceType type)
        {
            switch (type)
            {
                case ScoringChanceType.G:
                    return GameEnums.ActionType.G;
                case ScoringChanceType.SOG:
                    return GameEnums.ActionType.SSG;
                case ScoringChanceType.SPG:
                    return GameEnums.ActionType.SPG;
                case ScoringChanceType.SBL:
                    return GameEnums.ActionType.SBL;
                // Total and any other unmapped value throw here. ToActionType therefore only
                // inverts the four mapped cases, for example SSG to SOG and back to SSG.
                default:
                    throw new ArgumentOutOfRangeException(nameof(type));
            }
        }
    }
}
