/*
 * Copies a statistics-domain User into a game-log display object, taking UserId as Id, Name, and
 * the text Atdate as AtDate; its setters are internal, so only this assembly fills it.
 */
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Selderex.Client.Common.CommonTypes
{
    public class GameLogUserDisplay
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public string AtDate { get; internal set; }
    }

    public static class GameLogUserDisplayExtensions
    {
        public static GameLogUserDisplay Translate(this  User t)
        {
            return new GameLogUserDisplay
            {
                Id = t.UserId,
                Name = t.Name,
                AtDate = t.Atdate
            };
        }
    }
}
