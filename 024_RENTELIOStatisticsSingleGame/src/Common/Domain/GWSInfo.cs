namespace RENTELIO.Statistics.SingleGame.Common.Domain
{
    class GWSInfo
    {
        internal int GWSCount { get; set; }

        internal int HomeTotal { get; set; }

        internal int HomeGoals { get; set; }

        internal int GuestTotal { get; set; }

        internal int GuestGoals { get; set; }

        /// <summary>
        /// Calculates whethet GWS has been decided, and if so, which team won.
        /// </summary>
        /// <param name="hometeam">Home team</param>
        /// <param name="guestteam">Guestteam</param>
        /// <returns>TeamBase object of winning team. null if GWS not over.</returns>
        internal TeamBase CheckIfDecided(TeamBase hometeam, TeamBase guestteam)
        {
            if (HomeGoals == GuestGoals)
            {
                return null;
            }

            // Past the regular GWSCount rounds the shootout goes round by round, so a winner is
            // only decided after both teams have shot the same number of times.
            if (HomeTotal > GWSCount || GuestTotal > GWSCount)
            {
                if (HomeTotal == GuestTotal)
                {
                    return HomeGoals > GuestGoals ? hometeam : guestteam;
                }
                return null;
            }

            if (HomeTotal == GuestTotal && HomeTotal == GWSCount)
            {
                return HomeGoals > GuestGoals ? hometeam : guestteam;
            }

            // Home wins early once its lead is greater than the guest's remaining shots, e.g.
            // count 5, guest has shot 3 and home leads 3 to 0: 3 > 2.
            if (HomeGoals - GuestGoals > GWSCount - GuestTotal)
            {
                return hometeam;
            }

            // The same early win for the guest, using the shots home has left.
            if (GuestGoals - HomeGoals > GWSCount - HomeTotal)
            {
                return guestteam;
            }

            return null;
        }
    }
}
