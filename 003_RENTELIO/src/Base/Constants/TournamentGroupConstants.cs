/*
 * Default schedule timing and standings numbers. These are mutable static fields, not const, so
 * any assignment changes them for every later reader.
 */
namespace RENTELIO.Base.Constants;

public static class TournamentGroupConstants
{
    public static int DefaultPlannedLengthBeforeGame = 40;
    public static int DefaultPlannedGameLength = 130;

    public static class ScheduleSetuoConstants
    {
        public static int ScheduleSetupSortInterval = 10;
    }

    public static class StandingsConstants
    {
        public static int Last5Games = 5;
    }
}
