/*
 * Turns penalty differences between the game client and the ToI client into user messages.
 * ToDiffER walks a list of PlayerPenaltyDiff entries and builds one text per entry from its change
 * type. The text becomes an info message, or a warning when the caller's callback reports that the
 * player is on the ice. PlayerPenaltyDiff holds the data for one such difference.
 */
using System;
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.ToI.Types.Player
{
    internal static class PlayerPenaltyDiffExtensions
    {
        /// <summary>
        /// Returns an ExecutionResult with one message per diff, in list order. A null list gives
        /// an empty result.
        /// </summary>
        internal static ExecutionResult ToDiffER(this List<PlayerPenaltyDiff> diffList, Team team, Func<int, bool> plrIsOnIce)
        {
            ExecutionResult er = new ExecutionResult();

            if (diffList == null)
            {
                return er;
            }

            diffList.ForEach(x =>
            {
                er.AddDiffText(x, team, plrIsOnIce);
            });

            return er;
        }



        private static void AddDiffText(this ExecutionResult er, PlayerPenaltyDiff diff, Team team, Func<int, bool> plrIsOnIce)
        {
            // The text is built before the on-ice check, so an unsupported change type throws
            // before plrIsOnIce is ever called.
            string diffText = diff.ToDiffText(team);

            // The callback receives the player's jersey number, so Player must be set.
            if (plrIsOnIce(diff.Player.JerseyNumber))
            {
                // An on-ice player gets a warning: the diff text with " and will be shifted out"
                // appended.
                er.AddWarning(string.Format("{0} and will be shifted out", diffText));
            }
            else
            {
                er.AddInfo(diffText);
            }
        }


        private static string ToDiffText(this PlayerPenaltyDiff diff, Team team)
        {
            string txt = "";
            // For ToIHas the text reads "<team>: <player> is penalized <start> in ToIClient but
            // not in GameClient", with the start formatted as game time.
            switch (diff.ChangeType)
            {
                case GamePenaltyChangeType.GameHas:
                    // GameHas and ToIHas read PenaltyStartTime.Value, so a null start time throws
                    // InvalidOperationException.
                    txt = string.Format("{0}: {1} is penalized {2}  in Gameclient",
                                team.DisplayNameMaxLength,
                                diff.Player.DisplayNameFull,
                                diff.PenaltyStartTime.Value.ToRENTELIOGameTimeFormat());
                    break;
                case GamePenaltyChangeType.ToIHas:
                    txt = string.Format("{0}: {1} is penalized {2} in ToIClient but not in GameClient",
                              team.DisplayNameMaxLength,
                              diff.Player.DisplayNameFull,
                              diff.PenaltyStartTime.Value.ToRENTELIOGameTimeFormat());
                    break;
                case GamePenaltyChangeType.HasEndTime:
                    // HasEndTime reports PenaltyEndTime instead, which must be set.
                    txt = string.Format("{0}: {1} is penalized in GameClient and has endtime {2}",
                                team.DisplayNameMaxLength,
                                diff.Player.DisplayNameFull,
                                diff.PenaltyEndTime.Value.ToRENTELIOGameTimeFormat());
                    break;
                default:
                    // A null ChangeType also reaches this branch, because null matches no case.
                    throw new ArgumentOutOfRangeException("diff");
            }

            return txt;
        }
    }


    /// <summary>
    /// Data for one penalty difference. The shown code reads only ChangeType, Player,
    /// PenaltyStartTime and PenaltyEndTime.
    /// </summary>
    public class PlayerPenaltyDiff
    {
        public PlayerPenaltyDiff(SelectedPlayer plr)
        {
            Player = plr;
        }

        public int Period { get; set; }
        public int TimeInPeriod { get; set; }
        public SelectedPlayer Player { get; set; }
        public OutOfGame OutOfGame { get; set; }

        /// <summary>
        /// Nullable, but ToDiffText throws for null or any value other than GameHas, ToIHas and
        /// HasEndTime.
        /// </summary>
        public GamePenaltyChangeType? ChangeType { get; set; }
        public GameEnums.OutOfGameType OOGType { get; set; }
        public bool IsOutOfGame { get; set; }
        public bool IsGSAffecting { get; set; }
        public int? PenaltyStartTime { get; set; }
        public int? PenaltyEndTime { get; set; }
    }
}
