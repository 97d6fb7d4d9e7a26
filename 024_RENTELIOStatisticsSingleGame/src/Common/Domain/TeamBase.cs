/*
 * Base data for a team in a game, with a home or guest role fixed when it is built.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Common.Domain
{
    public abstract class TeamBase
    {
        public int Id { get; internal set; }
        public int? ClubId { get; internal set; }
        public GameEnums.HomeGuest TeamType { get; private set; }

        public string Name { get; internal set; }
        public string Shortname { get; internal set; }

        /// <summary>
        /// IsHome and IsGuest both read TeamType, so at most one of them is true.
        /// </summary>
        public bool IsHome => this.TeamType == GameEnums.HomeGuest.Home;

        public bool IsGuest => this.TeamType == GameEnums.HomeGuest.Guest;

        public TeamBase(GameEnums.HomeGuest teamtype)
        {
            this.TeamType = teamtype;
        }
    }
}
