/*
 * Updates the game's officials from a GameOfficials list, keyed by official type. Each entry
 * replaces the official of the same type or adds a new one, so for each type only the latest entry
 * remains. Without the list element the game is left as it is.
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
    class GameOfficialsEventParser : EventParserBase
    {
        public GameOfficialsEventParser(XElement element) : base(GameFileEvent.GameOfficials, element)
        {
        }

        public override void Run(Domain.Game game)
        {
            var docElement = Element.Element("GameOfficials");
            if(docElement == null) return;

            foreach (var element in docElement.Elements("GameOfficial"))
            {
                var type = element.ReadAEnum<GameEnums.OfficialType>("Type");
                // Name may be null and is stored as read.
                var name = element.ReadAStringNull("Name");

                var official = new GameOfficial(type){Name = name};

                var o = game.GameOfficials.SingleOrDefault(x => x.Type == official.Type);
                if(o != null)
                {
                    game.GameOfficials.Remove(o);
                }

                game.GameOfficials.Add(official);
            }
        }
    }
}
