/*
 * Declares the per-team statistics contract for one game. Most metrics appear twice: once with a
 * For suffix or no suffix, and once with an Against suffix. Counts are int getters, and many also
 * have string Display and PercentDisplay twins plus a Get...Display(int periodno) method for one
 * period. Per-period and per-player detail comes from typed objects in the Game, Shots,
 * ShotsLight, FaceOff and ToI statistics namespaces, looked up by an int period number or player
 * id.
 */
using System.Collections.Generic;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Statistics
{
    public interface ITeamStatistics
    {
        /// <summary>
        /// Team comes from the Game.Domain namespace imported above.
        /// </summary>
        Team Team { get; }
        /// <summary>
        /// PlayerStats holds Game statistics Player objects. The Shots, FaceOff, ToI and ShotsLight
        /// player records are fetched one at a time by id through the Get...Stat methods further
        /// down.
        /// </summary>
        List<RENTELIO.Statistics.SingleGame.Game.Statistics.Player> PlayerStats { get; }
        /// <summary>
        /// The three per-period getters take the same int period number but return three different
        /// TeamPeriod types, from the Game, Shots and ShotsLight statistics namespaces.
        /// </summary>
        RENTELIO.Statistics.SingleGame.Game.Statistics.TeamPeriod GetGameTeamPeriodStat(int periodno);
        RENTELIO.Statistics.SingleGame.Shots.Statistics.TeamPeriod GetShotsTeamPeriodStat(int periodno);
        RENTELIO.Statistics.SingleGame.ShotsLight.Statistics.TeamPeriod GetShotsLightTeamPeriodStat(int periodno);

        //Game
        int SIP { get; }

        /// <summary>
        /// GoalFor has a per-period twin in GetGoalFor(periodno); GoalAgainst and ENGAgainst have
        /// no per-period method here.
        /// </summary>
        int GoalFor { get; }
        int GetGoalFor(int periodno);


        int GoalAgainst { get; }
        int ENGAgainst { get; }

        /// <summary>
        /// Shutout is the only bool among these goal totals; the rest are int counts.
        /// </summary>
        bool Shutout { get; }

        /*
         * General advantage situation :Goalies pulled
         */

        int GAADivider { get; }


        /*
         * Goal by game situation
         */

        int GoalForEQ { get; }

        /// <summary>
        /// Situation goals come in For/Against pairs over six suffixes: EQ, PP, SH, ENG, GWS and
        /// PS, twelve getters in all.
        /// </summary>
        int GoalForPP { get; }

        int GoalForSH { get; }

        int GoalAgainstEQ { get; }

        int GoalAgainstPP { get; }

        int GoalAgainstSH { get; }

        int GoalForENG { get; }

        int GoalForGWS { get; }

        int GoalForPS { get; }

        int GoalAgainstENG { get; }

        int GoalAgainstGWS { get; }

        int GoalAgainstPS { get; }

        /*
         * Goal by number of skaters
         */

        int GoalForFiveOnFive { get; }

        /// <summary>
        /// Skater-count goals use nine XOnY suffixes per side, including ThreeOnFive and
        /// FourOnFive, so For and Against each have nine getters.
        /// </summary>
        int GoalForFiveOnFour { get; }

        int GoalForFiveOnThree { get; }

        int GoalForFourOnFour { get; }

        int GoalForFourOnThree { get; }

        int GoalForThreeOnThree { get; }

        int GoalForThreeOnFour { get; }

        int GoalForThreeOnFive { get; }

        int GoalForFourOnFive { get; }

        int GoalAgainstFiveOnFive { get; }

        int GoalAgainstFiveOnFour { get; }

        int GoalAgainstFiveOnThree { get; }

        int GoalAgainstFourOnFour { get; }

        int GoalAgainstFourOnThree { get; }

        int GoalAgainstThreeOnThree { get; }

        int GoalAgainstThreeOnFour { get; }

        int GoalAgainstThreeOnFive { get; }

        int GoalAgainstFourOnFive { get; }

        /*
         * Penalty Shot
         */

        int PenaltyShotFor { get; }

        /// <summary>
        /// PenaltyShotFor and PenaltyShotAgainst are separate members from GoalForPS and
        /// GoalAgainstPS above.
        /// </summary>
        int PenaltyShotAgainst { get; }


        //Shots
        RENTELIO.Statistics.SingleGame.Shots.Statistics.ScoringChance GetTeamScoringChanceStat(int period, bool scFor);
        //S/C For
        string SCGZoneADisplayFor { get; }

        /// <summary>
        /// Scoring-chance Display strings exist only on the For side; the Against side has only the
        /// int counts. Per-period chances come from GetTeamScoringChanceStat, whose scFor flag
        /// picks the side.
        /// </summary>
        string SCSPGZoneADisplayFor { get; }

        string SCSOGZoneADisplayFor { get; }

        string SCSBLZoneADisplayFor { get; }

        string SCTotalZoneADisplayFor { get; }

        /// <summary>
        /// Each ZoneA int here has a string twin above with the same stem, such as SCGZoneAFor and
        /// SCGZoneADisplayFor.
        /// </summary>
        int SCGZoneAFor { get; }

        int SCSPGZoneAFor { get; }

        int SCSOGZoneAFor { get; }

        int SCSBLZoneAFor { get; }

        int SCTotalZoneAFor { get; }

        //SC Against

        int SCGZoneAAgainst { get; }

        int SCSPGZoneAAgainst { get; }

        int SCSOGZoneAAgainst { get; }

        int SCSBLZoneAAgainst { get; }

        int SCTotalZoneAAgainst { get; }

        /// <summary>
        /// The caller passes a function that reads one int from a Shots TeamPeriod, so this single
        /// method can format any such count for the given period as a string.
        /// </summary>
        string GetSCTypeByPeriod(System.Func<RENTELIO.Statistics.SingleGame.Shots.Statistics.TeamPeriod, int> func, int periodno);

        /*
         * Goals For Situation
         */
        /// <summary>
        /// Counterattacks
        /// CA
        /// </summary>
        int GFCounterAttacks { get; }

        /// <summary>
        /// Counter-attack, breakaway and XonY goals come in GF/GA pairs. Both XonY blocks list the
        /// same six shapes: 1on1, 2on1, 3on1, 2on2, 3on2 and 3on3.
        /// </summary>
        int GACounterAttacks { get; }

        int GFBreakAway { get; }

        /// <summary>
        /// GF-1on1
        /// </summary>
        int GF1on1 { get; }

        /// <summary>
        /// GF-2on1
        /// </summary>
        int GF2on1 { get; }

        /// <summary>
        /// GF-3on1
        /// </summary>
        int GF3on1 { get; }

        /// <summary>
        /// GF-2on2
        /// </summary>
        int GF2on2 { get; }

        /// <summary>
        /// GF-3on2
        /// </summary>
        int GF3on2 { get; }

        /// <summary>
        /// GF-3on3
        /// </summary>
        int GF3on3 { get; }

        int GABreakAway { get; }

        /// <summary>
        /// GA-1on1
        /// </summary>
        int GA1on1 { get; }

        /// <summary>
        /// GA-2on1
        /// </summary>
        int GA2on1 { get; }

        /// <summary>
        /// GA-3on1
        /// </summary>
        int GA3on1 { get; }

        /// <summary>
        /// GA-2on2
        /// </summary>
        int GA2on2 { get; }

        /// <summary>
        /// GA-3on2
        /// </summary>
        int GA3on2 { get; }

        /// <summary>
        /// GA-3on3
        /// </summary>
        int GA3on3 { get; }

        /// <summary>
        /// OffPlay and Forechecking goals also pair GF with GA.
        /// </summary>
        int GFOffPlay { get; }

        int GAOffPlay { get; }

        int GFForechecking { get; }

        int GAForechecking { get; }

        /// <summary>
        /// Corsi
        /// </summary>
        int CorsiFor { get; }

        /// <summary>
        /// Corsi
        /// </summary>
        int CorsiAgainst { get; }

        /// <summary>
        /// Fenwick
        /// </summary>
        int FenwickFor { get; }

        /// <summary>
        /// Fenwick
        /// </summary>
        int FenwickAgainst { get; }



        /// <summary>
        /// SOG/GA - Shots On Goal / Goals Against
        /// </summary>
        int SOG { get; }

        /// <summary>
        /// SOG and SOGAgainst are the int counts beside the SOG display strings. Saves has display
        /// strings only and no int getter in this contract.
        /// </summary>
        int SOGAgainst { get; }

        /// <summary>
        /// The set of int, Display, PercentDisplay and Get...Display(periodno) repeats for SOG,
        /// SBL, SBLA, SPG and SPGA.
        /// </summary>
        string SOGDisplay { get; }
        string SOGPercentDisplay { get; }
        string GetSOGDisplay(int periodno);
        string SavesDisplay { get; }
        string SavesPercentDisplay { get; }
        string GetSavesDisplay(int periodno);

        /*
         * Shots By Situation
         */

        int SOGForEQ { get; }

        /// <summary>
        /// SOG and SBL each split into For and Against triples of EQ, PP and SH. SPG has its For
        /// triple here, and its Against triple sits under SPGA.
        /// </summary>
        int SOGForPP { get; }

        int SOGForSH { get; }

        int SOGAgainstEQ { get; }

        int SOGAgainstPP { get; }

        int SOGAgainstSH { get; }

        /// <summary>
        /// SBL - Shots on goal Blocked (by opponent)
        /// </summary>
        int SBL { get; }

        /// <summary>
        /// SBL and SBLA are separate metrics, each with its own Display, PercentDisplay and
        /// per-period string.
        /// </summary>
        string SBLDisplay { get; }
        string SBLPercentDisplay { get; }
        string GetSBLDisplay(int periodno);

        /// <summary>
        /// SBL-A/ SBF - Shots on goal Blocked (by self)
        /// </summary>
        int SBLA { get; }

        string SBLADisplay { get; }
        string SBLAPercentDisplay { get; }
        string GetSBLADisplay(int periodno);

        /*
         * SBL By Situation
         */

        int SBLForEQ { get; }

        int SBLForPP { get; }

        int SBLForSH { get; }

        int SBLAgainstEQ { get; }

        int SBLAgainstPP { get; }

        int SBLAgainstSH { get; }

        /// <summary>
        /// SPG/SPSF
        /// </summary>
        int SPG { get; }

        /*
         * SPG By Situation
         */
        int SPGForEQ { get; }

        int SPGForPP { get; }

        int SPGForSH { get; }


        string SPGDisplay { get; }
        string SPGPercentDisplay { get; }
        string GetSPGDisplay(int periodno);


        int SPGA { get; }

        /*
         * SPGA By Situation
         */
        int SPGAgainstEQ { get; }

        int SPGAgainstPP { get; }

        int SPGAgainstSH { get; }

        string SPGADisplay { get; }
        string SPGAPercentDisplay { get; }

        string GetSPGADisplay(int periodno);
        /// <summary>
        /// GWY - Game Winning Shot
        /// </summary>
        int GWY { get; }

        /// <summary>
        /// TWY - Tying Shot
        /// </summary>
        int TWY { get; }

        /*
         * FaceOff
         */
        string FaceOffWonDisplay { get; }

        /// <summary>
        /// Face-off strings cover the whole game, each zone, and a single period through
        /// GetFaceOffWonDisplay. The int FaceOffWon and FaceOffLost counts have no zone split.
        /// </summary>
        string FaceOffPercentDisplay { get; }

        string OffensiveFaceOffWonDisplay { get; }

        string NeutralFaceOffWonDisplay { get; }

        string DefensiveFaceOffWonDisplay { get; }

        string GetFaceOffWonDisplay(int periodno);


        int FaceOffWon { get; }

        int FaceOffLost { get; }

        /// <summary>
        /// Player lookups take an int id and return the Player type from the FaceOff, Shots, ToI or
        /// ShotsLight statistics namespace, in that order.
        /// </summary>
        RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Player GetPlayerFOStat(int playerid);

        RENTELIO.Statistics.SingleGame.Shots.Statistics.Player GetPlayerShotStat(int playerid);

        RENTELIO.Statistics.SingleGame.ToI.Statistics.Player GetPlayerTOIStat(int playerid);

        RENTELIO.Statistics.SingleGame.ShotsLight.Statistics.Player GetPlayerShotsLightStat(int playerId);

        //Playing Time

        /// <summary>
        /// GF-PT Avg
        /// </summary>
        int GFPTAvg { get; }

        /// <summary>
        /// GFPTAvg and IcingsFor each have an Against twin.
        /// </summary>
        int GFPTAvgAgainst { get; }

        /*
        * Gain Zone Exit Impact(s)
        */
        /// <summary>
        /// Icings
        /// </summary>
        int IcingsFor { get; }

        int IcingsAgainst { get; }

        /// <summary>
        /// Possession has string displays for the total, each zone and percentages. Both
        /// Int-suffixed possession members return string.
        /// </summary>
        string PossessionDisplay { get; }
        string OffensivePossessionDisplay { get; }
        string NeutralPossessionDisplay { get; }
        string DefensivePossessionDisplay { get; }
        string PossessionPercentDisplay { get; }
        string PossessionPercentDisplayInt { get; }
        /// <summary>
        /// Zone possession ints appear without a suffix for this side and with Against for the
        /// other. TotalPossessionFor and TotalPossesionAgainst give one total per side.
        /// </summary>
        int OffensivePossession { get; }
        int NeutralPossession { get; }
        int DefensivePossession { get; }

        int OffensivePossessionAgainst { get; }
        int NeutralPossessionAgainst { get; }
        int DefensivePossessionAgainst { get; }
        int TotalPossessionFor { get; }
        int TotalPossesionAgainst { get; }

        /// <summary>
        /// Only the total, offensive and Int-suffixed possession displays have per-period methods;
        /// neutral and defensive do not.
        /// </summary>
        string GetPossessionDisplay(int periodno);
        string GetOffensivePossessionDisplay(int periodno);
        string GetPossessionDisplayInt( int periodno);

        /*
         * Possession
         */

        int OffensiveTimeTiedGameFor { get; }

        /// <summary>
        /// The score-state possession grid crosses three zones, three score states (tied, leading,
        /// trailing) and For/Against, for eighteen getters. The defensive members leave the word
        /// Time out of their names.
        /// </summary>
        int NeutralTimeTiedGameFor { get; }

        int DefensiveTiedGameFor { get; }

        int OffensiveTimeTiedGameAgainst { get; }

        int NeutralTimeTiedGameAgainst { get; }

        int DefensiveTiedGameAgainst { get; }


        int OffensiveTimeLeadingGameFor { get; }

        int NeutralTimeLeadingGameFor { get; }

        int DefensiveLeadingGameFor { get; }

        int OffensiveTimeLeadingGameAgainst { get; }

        int NeutralTimeLeadingGameAgainst { get; }

        int DefensiveLeadingGameAgainst { get; }


        int OffensiveTimeTrailingGameFor { get; }

        int NeutralTimeTrailingGameFor { get; }

        int DefensiveTrailingGameFor { get; }

        int OffensiveTimeTrailingGameAgainst { get; }

        int NeutralTimeTrailingGameAgainst { get; }

        int DefensiveTrailingGameAgainst { get; }


        /// <summary>
        /// A second eighteen-getter grid crosses the same three zones with EQ, PP and SH instead of
        /// score state.
        /// </summary>
        int DefensiveTimeEQFor { get; }

        int DefensiveTimeEQAgainst { get; }

        int OffensiveTimeEQFor { get; }

        int OffensiveTimeEQAgainst { get; }

        int NeutralTimeEQFor { get; }

        int NeutralTimeEQAgainst { get; }


        int DefensiveTimePPFor { get; }

        int DefensiveTimePPAgainst { get; }

        int OffensiveTimePPFor { get; }

        int OffensiveTimePPAgainst { get; }

        int NeutralTimePPFor { get; }

        int NeutralTimePPAgainst { get; }


        int DefensiveTimeSHFor { get; }

        int DefensiveTimeSHAgainst { get; }

        int OffensiveTimeSHFor { get; }

        int OffensiveTimeSHAgainst { get; }

        int NeutralTimeSHFor { get; }

        int NeutralTimeSHAgainst { get; }


        /// <summary>
        /// Power Play %
        /// </summary>
        string PPPercentDisplay { get; }

        /// <summary>
        /// Among the power-play members, PPPercentDisplay and TPPDisplay are strings and the rest
        /// are ints. PP and SH goals appear as PPGF, SHGA, SHGF and PPGA, plus SHGNet.
        /// </summary>
        string TPPDisplay { get; }

        int PPGF { get; }

        int SHGA { get; }

        /// <summary>
        /// PP Opportunity
        /// </summary>
        int PPOpp { get; }

        /// <summary>
        /// PP Time
        /// </summary>
        int PPTime { get; }

        /// <summary>
        /// SH Opportunity
        /// </summary>
        int SHOpp { get; }

        /// <summary>
        /// SH Time
        /// </summary>
        int SHTime { get; }

        int SHGF { get; }

        int PPGA { get; }

        int SHGNet { get; }

        /*
         * Gaining Impact(s)
         */

        int GainDefTimeNeutralToOffensiveFor { get; }

        /// <summary>
        /// Gain impacts pair a Time and a Count getter for each zone move, and the Neu members add
        /// ThenRegroups and ThenAttacks counts. That makes ten For getters, and the Against block
        /// repeats all ten.
        /// </summary>
        int GainDefCountNeutralToOffensiveFor { get; }

        /*
         * Time That Opposition Takes To Reposition
         */

        int GainDefTimeDefensiveToNeutralFor { get; }

        /*
         * Count Of Times Opposition Repositions
         */

        int GainDefCountDefensiveToNeutralFor { get; }

        /*
         * Opposition Holds Neutral Zone (Blocked Entry)
         */

        int GainDefTimeDefensiveToOffensiveFor { get; }

        int GainDefCountDefensiveToOffensiveFor { get; }


        int GainNeuCountNeutralToOffensiveFor { get; }

        /*
         * Opposition Skated It Back
         */

        int GainNeuTimeNeutralToOffensiveFor { get; }

        int GainNeuThenRegroupsFor { get; }

        int GainNeuThenAttacksFor { get; }

        /*
         * Gaining Impact(s)
         */

        int GainDefTimeNeutralToOffensiveAgainst { get; }

        int GainDefCountNeutralToOffensiveAgainst { get; }

        /*
         * Time That Opposition Takes To Reposition
         */

        int GainDefTimeDefensiveToNeutralAgainst { get; }

        /*
         * Count Of Times Opposition Repositions
         */

        int GainDefCountDefensiveToNeutralAgainst { get; }

        /*
         * Opposition Holds Neutral Zone (Blocked Entry)
         */

        int GainDefTimeDefensiveToOffensiveAgainst { get; }

        int GainDefCountDefensiveToOffensiveAgainst { get; }


        int GainNeuCountNeutralToOffensiveAgainst { get; }

        /*
         * Opposition Skated It Back
         */

        int GainNeuTimeNeutralToOffensiveAgainst { get; }

        int GainNeuThenRegroupsAgainst { get; }

        int GainNeuThenAttacksAgainst { get; }

        /*
        * Scoring Sequence Analysis
        */

        int FaceOffEntryGoalsFor { get; }

        /// <summary>
        /// Scoring-sequence goals are split by entry type for each side: face-off, skating,
        /// dump-in, pass and shot. The FaceOffEntrysFor group below counts the entries themselves
        /// under the same five types.
        /// </summary>
        int SkatingGoalsFor { get; }

        int DumpInGoalsFor { get; }

        int PassGoalsFor { get; }

        int ShotGoalsFor { get; }

        /// <summary>
        /// Controlled and Uncontrolled appear both as counts and as goal counts for each side. On
        /// the Against side they come after the entry counts rather than the goal counts.
        /// </summary>
        int ControlledFor { get; }

        int UncontrolledFor { get; }

        int ControlledGoalsFor { get; }

        int UncontrolledGoalsFor { get; }


        int FaceOffEntryGoalsAgainst { get; }

        int SkatingGoalsAgainst { get; }

        int DumpInGoalsAgainst { get; }

        int PassGoalsAgainst { get; }

        int ShotGoalsAgainst { get; }


        int FaceOffEntrysFor { get; }

        int SkatingFor { get; }

        int DumpInFor { get; }

        int PassFor { get; }

        int ShotFor { get; }


        int FaceOffEntryAgainst { get; }

        int SkatingAgainst { get; }

        int DumpInAgainst { get; }

        int PassAgainst { get; }

        int ShotAgainst { get; }

        int ControlledAgainst { get; }

        int UncontrolledAgainst { get; }

        int ControlledGoalsAgainst { get; }

        int UncontrolledGoalsAgainst { get; }

        /*
        * Game Management
        */

        int CalledTimeoutsFor { get; }

        /// <summary>
        /// Timeouts; Before and After Leading, Tied and Trailing; and Improven, Worsen and NoImpact
        /// each exist in a For and an Against form.
        /// </summary>
        int BeforeLeadingFor { get; }

        int BeforeTiedFor { get; }

        int BeforeTrailingFor { get; }

        int ImprovenFor { get; }

        int WorsenFor { get; }

        int NoImpactFor { get; }


        int CalledTimeoutsAgainst { get; }

        int BeforeLeadingAgainst { get; }

        int BeforeTiedAgainst { get; }

        int BeforeTrailingAgainst { get; }

        int ImprovenAgainst { get; }

        int WorsenAgainst { get; }

        int NoImpactAgainst { get; }


        int AfterLeadingFor { get; }

        int AfterTiedFor { get; }

        int AfterTrailingFor { get; }

        int AfterLeadingAgainst { get; }

        int AfterTiedAgainst { get; }

        int AfterTrailingAgainst { get; }


        /*
         * Before Each Goal (Leading, Tied, Trailing)
         */
        int BeforeGoalsFor { get; }

        /*
         * After Each Goal (Leading, Tied, Trailing)
         */
        int AfterGoalsFor { get; }

        /// <summary>
        /// BeforeGoalsFor, AfterGoalsFor and their Against twins are separate from the
        /// Leading/Tied/Trailing splits above.
        /// </summary>
        int BeforeGoalsAgainst { get; }

        int AfterGoalsAgainst { get; }

        /*
        * Discipline
        */
        string PIMDisplay { get; }

        /// <summary>
        /// PIM has a display string, a whole-game int and a per-period string through
        /// GetPIMDisplay. The other six penalty ints have no display form.
        /// </summary>
        int PIM { get; }

        int PIS { get; }

        int PMinor { get; }

        int PMajor { get; }

        int P10 { get; }

        int PGM { get; }

        int PMatch { get; }

        string GetPIMDisplay(int periodno);

        /// <summary>
        /// Period outcome getters return int? for Win, Tied and Lost across One, Two, Three, OT and
        /// GWS, fifteen in all, so callers must handle a missing value as well as zero.
        /// </summary>
        int? PeriodOneWin { get; }
        int? PeriodOneTied { get; }
        int? PeriodOneLost { get; }
        int? PeriodTwoWin { get; }
        int? PeriodTwoTied { get; }
        int? PeriodTwoLost { get; }
        int? PeriodThreeWin { get; }
        int? PeriodThreeTied { get; }
        int? PeriodThreeLost { get; }
        int? PeriodOTWin { get; }
        int? PeriodOTTied { get; }
        int? PeriodOTLost { get; }
        int? PeriodGWSWin { get; }
        int? PeriodGWSTied { get; }
        int? PeriodGWSLost { get; }
        
        /// <summary>
        /// First-goal outcomes are bools split AsHome, AsGuest and plain For. The Against block
        /// repeats all nine with an Against suffix, in a different order.
        /// </summary>
        bool FirstGoalWinAsHome { get; }
        bool FirstGoalTiedAsHome { get; }
        bool FirstGoalLostAsHome { get; }
        bool FirstGoalWinAsGuest { get; }
        bool FirstGoalTiedAsGuest { get; }
        bool FirstGoalLostAsGuest { get; }

        bool FirstGoalWinFor { get; }
        bool FirstGoalTiedFor { get; }
        bool FirstGoalLostFor { get; }


        /// <summary>
        /// Leading, Trailing and Tied cross Win, Tied and Lost as ints for period One and period
        /// Two. That gives nine per period per side, thirty-six in all.
        /// </summary>
        int LeadingPeriodOneWinFor { get; }
        int LeadingPeriodOneTiedFor { get; }
        int LeadingPeriodOneLostFor { get; }

        int TrailingPeriodOneWinFor { get; }
        int TrailingPeriodOneTiedFor { get; }
        int TrailingPeriodOneLostFor { get; }

        int TiedPeriodOneWinFor { get; }
        int TiedPeriodOneTiedFor { get; }
        int TiedPeriodOneLostFor { get; }


        int LeadingPeriodTwoWinFor { get; }
        int LeadingPeriodTwoTiedFor { get; }
        int LeadingPeriodTwoLostFor { get; }

        int TrailingPeriodTwoWinFor { get; }
        int TrailingPeriodTwoTiedFor { get; }
        int TrailingPeriodTwoLostFor { get; }

        int TiedPeriodTwoWinFor { get; }
        int TiedPeriodTwoTiedFor { get; }
        int TiedPeriodTwoLostFor { get; }




        bool FirstGoalWinAsHomeAgainst { get; }
        bool FirstGoalTiedAsHomeAgainst { get; }
        bool FirstGoalLostAsHomeAgainst { get; }
        bool FirstGoalWinAgainst { get; }
        bool FirstGoalTiedAgainst { get; }
        bool FirstGoalLostAgainst { get; }
        bool FirstGoalWinAsGuestAgainst { get; }
        bool FirstGoalTiedAsGuestAgainst { get; }
        bool FirstGoalLostAsGuestAgainst { get; }

        int LeadingPeriodOneWinAgainst { get; }
        int LeadingPeriodOneTiedAgainst { get; }
        int LeadingPeriodOneLostAgainst { get; }

        int TrailingPeriodOneWinAgainst { get; }
        int TrailingPeriodOneTiedAgainst { get; }
        int TrailingPeriodOneLostAgainst { get; }

        int TiedPeriodOneWinAgainst { get; }
        int TiedPeriodOneTiedAgainst { get; }
        int TiedPeriodOneLostAgainst { get; }


        int LeadingPeriodTwoWinAgainst { get; }
        int LeadingPeriodTwoTiedAgainst { get; }
        int LeadingPeriodTwoLostAgainst { get; }

        int TrailingPeriodTwoWinAgainst { get; }
        int TrailingPeriodTwoTiedAgainst { get; }
        int TrailingPeriodTwoLostAgainst { get; }

        int TiedPeriodTwoWinAgainst { get; }
        int TiedPeriodTwoTiedAgainst { get; }
        int TiedPeriodTwoLostAgainst { get; }

        /// <summary>
        /// StandingsInfo is not qualified here, so it resolves within RENTELIO.Statistics or the
        /// Game.Domain import.
        /// </summary>
        StandingsInfo LiveStandingsInfo { get; }
    }
}
