/*
 * Three extension overloads decide whether an event counts as online: one for display event types,
 * one for face-off event types and one for action types. Each uses a switch with a default branch,
 * so values not listed fall to that branch. The display overload defaults to true, while the other
 * two default to false.
 */
using global::RENTELIO.Base.Enums;
using global::RENTELIO.Statistics.SingleGame.Game.Display;

namespace RENTELIO.Statistics
{
    using global::RENTELIO.Statistics.SingleGame.Common;

    internal static class XMLStatisticsExtensions
    {
        /// <summary>
        /// Only PeriodStart, PeriodEnd and GameTime are not online. Every other display type
        /// returns true, including any value added to the enum later.
        /// </summary>
        internal static bool IsOnlineEvent(this DisplayEventType etype)
        {
            switch (etype)
            {
                case DisplayEventType.PeriodStart:
                    return false;
                case DisplayEventType.PeriodEnd:
                    return false;
                case DisplayEventType.GameTime:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Only None returns true. FaceOff, Lineup and NoFaceoff return false, the same as the
        /// default.
        /// </summary>
        internal static bool IsOnlineEvent(this GameEnums.EventTypeFO etype)
        {
            switch (etype)
            {
                case GameEnums.EventTypeFO.None:
                    return true;
                case GameEnums.EventTypeFO.FaceOff:
                    return false;
                case GameEnums.EventTypeFO.Lineup:
                    return false;
                case GameEnums.EventTypeFO.NoFaceoff:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The seven listed action types return true. Every other action type, including any new
        /// one, returns false.
        /// </summary>
        internal static bool IsOnlineEvent(this GameEnums.ActionType etype)
        {
            switch (etype)
            {
                case GameEnums.ActionType.G:
                    return true;
                case GameEnums.ActionType.BDCK:
                    return true;
                case GameEnums.ActionType.SPG:
                    return true;
                case GameEnums.ActionType.SSG:
                    return true;
                case GameEnums.ActionType.GWY:
                    return true;
                case GameEnums.ActionType.TWY:
                    return true;
                case GameEnums.ActionType.SBL:
                    return true;
                default:
                    return false;
            }
        }
    }
}
