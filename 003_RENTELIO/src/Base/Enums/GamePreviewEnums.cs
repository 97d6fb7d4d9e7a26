/*
 * Game preview enums whose Description attributes hold @GPW tokens rather than readable text.
 */
using System.ComponentModel;

namespace RENTELIO.Base.Enums;

public static class GamePreviewEnums
{
    public enum KeyToGameType
    {
        [Description("@GPW4")]
        PowerplayBoxplay = 1,

        [Description("@GPW5")]
        PowerplayHome = 2,

        [Description("@GPW6")]
        PowerplayVisitor = 3,

        [Description("@GPW7")]
        FirstGoalScoredHome = 4,

        [Description("@GPW8")]
        FirstGoalScoredVisitor = 5
    }

    public enum MatchupType
    {
        [Description("@GPW1")]
        TotalRecord = 1,

        [Description("@GPW2")]
        RecordAtVenue = 2,

        [Description("@GPW3")]
        RecordAsVisitor = 3
    }
}
