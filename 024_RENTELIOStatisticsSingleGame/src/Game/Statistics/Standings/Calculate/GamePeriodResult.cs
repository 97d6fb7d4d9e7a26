/*
 * Holds the home and guest score of one period, set after construction, and answers from that
 * score whether a given side leads.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics.Standings.Calculate
{
    internal class GamePeriodResult
    {
        GameEnums.HomeGuest team;
        int PeriodNo;
        GameEnums.PeriodType _PeriodType;

        private int HomeGoals;
        private int GuestGoals;

        public GamePeriodResult(GameEnums.HomeGuest team, int period, GameEnums.PeriodType type)
        {
            this.team = team;
            PeriodNo = period;
            _PeriodType = type;
        }

        /// <summary>
        /// Null when scores are equal; otherwise whether the asked side has more, e.g. 2 to 1 gives
        /// true for Home and false for Guest.
        /// </summary>
        public bool? this[GameEnums.HomeGuest team]
        {
            get 
            {
                if (HomeGoals == GuestGoals)
                    return null;

                return team == GameEnums.HomeGuest.Home ? HomeGoals > GuestGoals : GuestGoals > HomeGoals;
            }
        }

        public void SetHomeGoals(int c)
        {
            HomeGoals = c;
        }

        public void SetGuestGoals(int c)
        {
            GuestGoals = c;
        }
    }
}
