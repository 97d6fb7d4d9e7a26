/*
 * Sets the game status from the event's GameStatus child. The first time the game is Ended or
 * Official, it stores the event's UserId as scorekeeper. It then has both teams' penalty helpers
 * recompute penalty end times.
 */
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
    internal class GameStatusEventParser : EventParserBase
    {
        public GameStatusEventParser(XElement element)
            : base(GameFileEvent.GameStatus, element)
        {
        }

        public override void Run(Domain.Game game)
        {
            game.Status = Element.Element(XName.Get("GameStatus")).ReadAEnum<GameEnums.GameStatus>("Status");
            // Any exception while reading or storing UserId is swallowed, so a bad UserId never
            // blocks the status change or the penalty update.
            try
            {
                int? userid = this.Element.ReadAIntNull("UserId");
                if (game.Status == GameEnums.GameStatus.Ended)
                {
                    // A scorekeeper already set is kept; a missing UserId leaves it empty, so a
                    // later Ended or Official event can still fill it.
                    if (!game.ScorekeeperUserId.HasValue)
                    {
                        game.ScorekeeperUserId = userid;
                    }
                }
                if (game.Status == GameEnums.GameStatus.Official)
                {
                    if (!game.ScorekeeperUserId.HasValue)
                    {
                        game.ScorekeeperUserId = userid;
                    }
                }
            }
            catch
            {
            }

            // This runs for every status, after the new status is set.
            game.HomeTeam.Helper.Penalty.updatePenaltyEndtime();
            game.GuestTeam.Helper.Penalty.updatePenaltyEndtime();
        }
    }
}
