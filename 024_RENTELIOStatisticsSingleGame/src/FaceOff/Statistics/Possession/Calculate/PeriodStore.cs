/*
 * Holds the records of one period, kept second by second, and its goal, shot-on-goal and shot
 * counts for each team and advantage.
 */
using FO = RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Calculate
{
    internal class PeriodStore
    {
        public int PeriodNumber { get; private set; }
        public int PeriodLength { get; private set; }
        public SecondStore[] AllSeconds { get; private set; }
        public FO.Zone HomeTeamDefensiveZone { get; private set; }
        public IntStore Goals=new IntStore();
        public IntStore SOGs =new IntStore();
        public IntStore Shots =new IntStore();

       public PeriodStore(int periodnumber, int secondscount, FO.Zone zone)
        {
            PeriodNumber = periodnumber;
            PeriodLength = secondscount;
            HomeTeamDefensiveZone = zone;
            // Has one extra slot so seconds are addressed 1..PeriodLength. Calculate never reads
            // slot 0 and dereferences every other slot, so those slots must be filled first.
            AllSeconds = new SecondStore[secondscount+1];
        }
    }
}
