/*
 * Team side and side-origin enums, an extension method that flips a side, and official type ids in
 * the 5900s.
 */
using System.ComponentModel;

namespace RENTELIO.Base.Enums;

public static class TeamEnums
{
    /// <summary>
    /// Only Left maps to Right; Right and any undefined value, such as 0, map to Left.
    /// </summary>
    public static Side OtherSide(this Side side) => side == Side.Left ? Side.Right : Side.Left;

    public enum Side
    {
        Left = 1,
        Right = 2
    }

    public enum SideOrigin
    {
        Source = 1,
        Auto = 2,
        Override = 3
    }

    public enum OfficialType
    {
        [Description("Head Coach")]
        HeadCoach = 5900,

        [Description("Assistant Coach")]
        AssistantCoach = 5901,

        [Description("Team Manager")]
        TeamManager = 5902,

        [Description("Team Leader")]
        TeamLeader = 5911,

        [Description("Coach")]
        Coach = 5910,

        [Description("Goalie Coach")]
        GoalieCoach = 5909,
        TeamAssistant2 = 5912
    }
}
