/*
 * Identifies a game by its game id, its season and its game number.
 */
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Selderex.Client.Common.CommonTypes.Support;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public class GameIdentification
    {
        public int GameId { get; set; }

        public int SeasonId { get; set; }

        public int GameNumber { get; set; }

        /// <summary>
        /// Leaves all three values at zero until they are set.
        /// </summary>
        public GameIdentification()
        {

        }

        public GameIdentification(int gameid, int seasonid, int gamenumber)
        {
            GameId = gameid;
            SeasonId = seasonid;
            GameNumber = gamenumber;
        }

    }
}
