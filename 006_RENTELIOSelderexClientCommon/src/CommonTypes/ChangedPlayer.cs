/*
 * Turns a list of pending player changes into an ExecutionResult of readable messages. ToDiffER
 * walks the list in order and hands each ChangedPlayer to AddDiffText. AddDiffText builds the text
 * through ToDiffText and BuildEditText and files it as a warning or as info. ChangedPlayer holds
 * the selected player as it is now, together with the new jersey, line and position it should get.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Common.CommonTypes
{
    public static class ChangedPlayerExtensions
    {
        /// <summary>
        /// Picks the message by ChangeType; every message starts with the team's
        /// DisplayNameMaxLength value and the player's DisplayNameFull.
        /// </summary>
        private static string ToDiffText(this ChangedPlayer diff, Team team)
        {

            switch (diff.ChangeType)
            {
                case ChangeType.Add:
                    return $"{team.DisplayNameMaxLength}: {diff.Player.DisplayNameFull} will be added";

                case ChangeType.Delete:
                    return $"{team.DisplayNameMaxLength}: {diff.Player.DisplayNameFull} will be removed";

                case ChangeType.Edit:
                    return BuildEditText(diff, team);
                default:
                    // A ChangeType other than Add, Delete or Edit ends the whole ToDiffER run with
                    // an exception.
                    throw new NotImplementedException(nameof(ChangeType));
            }
        }

        /// <summary>
        /// Adds one part for each property whose new value is set and differs from the current one,
        /// and returns an empty string if none differ. Example: jersey 12 to 15, with NewLine and
        /// NewPosition null, gives only the jersey part.
        /// </summary>
        private static string BuildEditText(this ChangedPlayer diff, Team team)
        {
            StringBuilder bld = new StringBuilder();

            if (diff.NewJerseyNumber != null && diff.NewJerseyNumber != diff.Player.JerseyNumber)
            {
                bld.Append($"{team.DisplayNameMaxLength}: {diff.Player.DisplayNameFull} changed jersey from {diff.Player.JerseyNumber} to {diff.NewJerseyNumber}");
            }

            if (diff.NewLine != null && diff.NewLine != (int)diff.Player.Line)
            {
                // A line break goes before the line part and before the position part, so each
                // change stands on its own line.
                bld.AppendLine();
                bld.Append($"{team.DisplayNameMaxLength}: {diff.Player.DisplayNameFull} changed line from {diff.Player.Line} to {(PlayerEnums.Line)diff.NewLine.Value}");
            }

            if (diff.NewPosition != null && diff.NewPosition != diff.Player.PositionInGame)
            {
                bld.AppendLine();
                bld.Append($"{team.DisplayNameMaxLength}: {diff.Player.DisplayNameFull} changed position from {diff.Player.PositionInGame} to {diff.NewPosition}");
            }

            return bld.ToString();
        }


        /// <summary>
        /// An added player never produces a warning. For a removed or edited player, the callback
        /// is asked with the current jersey number, and a true answer makes the message a warning
        /// with " and has events" appended.
        /// </summary>
        private static void AddDiffText(this ExecutionResult er, ChangedPlayer diff, Team team, Func<int, bool> plrHasEvents)
        {
            string sText = ToDiffText(diff, team);

            if (diff.ChangeType != ChangeType.Add && plrHasEvents(diff.Player.JerseyNumber))
            {
                er.AddWarning("{0} and has events", sText);
            }
            else
            {
                er.AddInfo("{0}", sText);
            }
        }

        public static ExecutionResult ToDiffER(this List<ChangedPlayer> diffList, Team team, Func<int, bool> plrHasEvents)
        {
            ExecutionResult er = new ExecutionResult();
            // A null list yields an empty result rather than an exception.
            if (diffList == null) return er;

            diffList.ForEach(x => { er.AddDiffText(x, team, plrHasEvents); });


            return er;
        }
    }


    public class ChangedPlayer
    {
        public SelectedPlayer Player { get; private set; }
        public ChangeType ChangeType { get; private set; }
        public int? NewJerseyNumber { get; internal set;}
        public int? NewLine { get; internal set; }
        public PlayerEnums.Position? NewPosition { get; internal set; }

        public ChangedPlayer(SelectedPlayer plr, ChangeType type) 
        { 
            Player = plr; 
            ChangeType = type; 
        }

        /// <summary>
        /// A call with only a player and a type binds to the two-argument constructor, so this one
        /// runs only when a jersey argument is passed.
        /// </summary>
        public ChangedPlayer(SelectedPlayer plr, ChangeType type, int? jerseynumber = null) : this(plr, type)
        {
            NewJerseyNumber = jerseynumber;
        }

    }
    
}
