/*
 * Sets each listed referee's order and role in the game, matching entries by Id against the game's
 * existing referees. No referee is added or removed.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.Setup;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Events
{
    class GameRefereesEventParser : EventParserBase
    {
        public GameRefereesEventParser(XElement element) : base(GameFileEvent.GameReferees, element)
        {
        }

        public override void Run(Domain.Game game)
        {
            var docElement = Element.Element("GameReferees");
            if(docElement == null) return;

            foreach (var element in docElement.Elements("GameReferee"))
            {
                var rid = element.ReadAInt("Id");
                // Single throws if the id matches no referee, so every listed referee must already
                // be in the game.
                var referee = game.Referees.Single(x => x.Id == rid);
                referee.SortInGame = element.ReadAIntNull("SortInGame");
                // The integer id is cast straight to the enum.
                referee.TypeInGame = (RefereeEnums.Type?) element.ReadAIntNull("TypeInGameId");

            }
        }
    }
}
