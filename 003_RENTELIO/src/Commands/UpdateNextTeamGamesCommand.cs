/*
 * Command carrying a game id together with home and guest team ids.
 */
namespace RENTELIO.Commands
{
    public class UpdateNextTeamGamesCommand
    {
        public int GameId { get; set; }
        public int HomeTeamId { get; set; }
        public int GuestTeamId { get; set; }
    }
}
