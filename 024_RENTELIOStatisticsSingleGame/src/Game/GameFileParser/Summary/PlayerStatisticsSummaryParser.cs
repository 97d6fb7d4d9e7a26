/*
 * Applies one player's summary-statistics XML element to a team that already holds players and
 * summaries. Parse looks up the summary for the PlayerId, creates and registers one when the
 * player is on the team but has no summary yet, and returns without any change when the player is
 * unknown. Goalkeeper figures are written only for players marked as goalkeepers, and skater
 * figures only when the element carries a G attribute. One element may therefore fill both sets,
 * either one, or only games played.
 */
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Summary
{
    public class PlayerStatisticsSummaryParser
    {
        /// <summary>
        /// This is the team whose Players and PlayerSummaries are searched and extended; summaries
        /// created by Parse are added to its list.
        /// </summary>
        private Domain.Team Team;

        public PlayerStatisticsSummaryParser(Domain.Team team)
        {
            Team = team;
        }

        public void Parse(XElement pstats)
        {
            int Id = pstats.ReadAInt("PlayerId");

            // SingleOrDefault throws if two summaries refer to the same player Id.
            var PlayerStat = Team.PlayerSummaries.SingleOrDefault(x => x.Player.Id == Id);

            Domain.Player Player = null;
            if (PlayerStat == null)
            {
                Player = Team.Players.SingleOrDefault(x => x.Id == Id);

                if (Player == null)
                {
                    // An Id that is not on the team's roster is skipped quietly rather than
                    // reported.
                    return;
                }


                PlayerStat = new PlayerSummary(Player);
                Team.PlayerSummaries.Add(PlayerStat);
            }
            else
            {
                Player = PlayerStat.Player;
            }

            PlayerStat.SetGP(pstats.ReadAInt("GP"));

            // GPI is applied only to goalkeepers and only when present, so a missing value makes
            // no SetTotalPlayedIn call.
            var tpg = pstats.ReadAIntNull("GPI");

            // A player counts as a goalkeeper when flagged IsGK or when the default position is
            // GK.
            if (Player.IsGK || Player.DefaultPosition == Base.Enums.PlayerEnums.Position.GK)
            {
                // Missing goalkeeper attributes become 0 through GetValueOrDefault.
                PlayerStat.GKStat.SetGoalAgainst(pstats.ReadAIntNull("GA").GetValueOrDefault());
                PlayerStat.GKStat.SetShotsOnGoalAgainst(pstats.ReadAIntNull("SOGA").GetValueOrDefault());
                PlayerStat.GKStat.SetDressedIn(pstats.ReadAIntNull("GKD").GetValueOrDefault());
                if (tpg.HasValue)
                    PlayerStat.GKStat.SetTotalPlayedIn(tpg.Value);

                PlayerStat.GKStat.SetSecondsInPlay(pstats.ReadAIntNull("SIP").GetValueOrDefault());

                PlayerStat.GKStat.SetSO(pstats.ReadAIntNull("SO").GetValueOrDefault());
                PlayerStat.GKStat.SetWin(pstats.ReadAIntNull("W").GetValueOrDefault());
                PlayerStat.GKStat.SetTie(pstats.ReadAIntNull("T").GetValueOrDefault());
                PlayerStat.GKStat.SetLoss(pstats.ReadAIntNull("L").GetValueOrDefault());
            }

            var goal = pstats.ReadAIntNull("G");
            // The G attribute gates the whole skater block; without it none of these setters run.
            if (goal != null)
            {
                PlayerStat.SetGoals(goal.Value);
                PlayerStat.SetAssists(pstats.ReadAInt("A"));
                PlayerStat.SetPis(pstats.ReadAInt("PIS"));
                PlayerStat.SetPoPEQ(pstats.ReadAInt("Plus"));
                PlayerStat.SetNEPEQ(pstats.ReadAInt("Minus"));
                PlayerStat.SetShotsOnGoal(pstats.ReadAInt("SOG"));

                PlayerStat.SetFOWon(pstats.ReadAInt("FOWon"));
                PlayerStat.SetFOLost(pstats.ReadAInt("FOLost"));
                PlayerStat.SetTWY(pstats.ReadAInt("TWY"));
                PlayerStat.SetGWY(pstats.ReadAInt("GWY"));
                PlayerStat.SetPPGF(pstats.ReadAInt("PPG"));
                PlayerStat.SetPPAssist(pstats.ReadAInt("PPA"));
                PlayerStat.SetSHGF(pstats.ReadAInt("SHG"));
                PlayerStat.SetSHAssist(pstats.ReadAInt("SHA"));
                // From here on the attributes are optional and default to 0 when absent.
                PlayerStat.SetHitsFor(pstats.ReadAIntNull("HitsFor").GetValueOrDefault());
                PlayerStat.SetHitsAgainst(pstats.ReadAIntNull("HitsAgainst").GetValueOrDefault());
                PlayerStat.SetSCGZoneA(pstats.ReadAIntNull("SCGZoneA").GetValueOrDefault());
                PlayerStat.SetSCSPGZoneA(pstats.ReadAIntNull("SCSPGZoneA").GetValueOrDefault());
                PlayerStat.SetSCSOGZoneA(pstats.ReadAIntNull("SCSOGZoneA").GetValueOrDefault());
                PlayerStat.SetSCSBLZoneA(pstats.ReadAIntNull("SCSBLZoneA").GetValueOrDefault());

                //Old files supported a wrong time setting assuming MIP was only here to be computed
                var mip = pstats.ReadAIntNull("MIP");
                // Example: MIP=12 sets 720 seconds through SetSIP; without MIP, the SIP value (or
                // 0 if absent) goes to SetSIPToI instead.
                if (mip != null)
                {
                    PlayerStat.SetSIP(mip.Value * 60);
                }
                else
                {
                    PlayerStat.SetSIPToI(pstats.ReadAIntNull("SIP").GetValueOrDefault());
                }

                PlayerStat.SetShifts(pstats.ReadAIntNull("Shifts").GetValueOrDefault());
            }


        }
    }
}
