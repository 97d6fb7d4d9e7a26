/*
 * Helpers that rebuild tournaments around a chosen set of games and turn game data into the
 * GameDisplay rows the admin views bind to.
 */
using System.Collections.Generic;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.AdminTool.Types;

namespace RENTELIO.Selderex.Gui.AdminTool.DTO
{
    internal static class DTOExtensions
    {
        internal static TournamentDTO CopyWithGames(this TournamentDTO dto, List<GameDTO> games)
        {
            // Only Id and Name come from the source; the given list is assigned as is, not copied.
            return new TournamentDTO { Id = dto.Id, Name = dto.Name, Games = games };
        }

        internal static TournamentDTO CopyWithGames(this TournamentDTO dto, GameDTO game)
        {
            // Wraps the single game in a new one-item list.
            return new TournamentDTO { Id = dto.Id, Name = dto.Name, Games = new List<GameDTO> { game } };
        }

        internal static GameDisplay Translate(this GameDTO gd)
        {
            // GameDateDisplay holds the date already formatted, while Date keeps the raw value.
            return new GameDisplay
            {
                GameId = gd.Id,
                GameNumber = gd.GameNumber,
                HomeTeam = gd.HomeTeamName,
                GuestTeam = gd.GuestTeamName,
                SeasonId = gd.SeasonId,
                Date = gd.GameDate,
                GameDateDisplay = gd.GameDate.ToRENTELIODateFormat()
            };
        }
    }
}
