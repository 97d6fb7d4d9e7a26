using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Statistics.SingleGame.Game.Domain
{
    /// <summary>
    /// A team official (Teams/Team/Officials/Official of the game file). DefaultType is the role the
    /// official is registered with; TypeInGame is the role in this game, set by a TeamRoster event.
    /// </summary>
    public class TeamOfficial
    {
        public TeamOfficial(Team team, int id)
        {
            this.Team = team;
            Id = id;
        }

        public int Id { get; private set; }
        public Team Team { get; private set; }

        public int? PersonId { get; internal set; }
        public DateTime Birthdate { get; internal set; }
        public string Birthnumber { get; internal set; }
        public string Lastname { get; internal set; }
        public string Firstname { get; internal set; }
        public string Nationality { get; internal set; }

        public TeamEnums.OfficialType DefaultType { get; internal set; }
        public TeamEnums.OfficialType? TypeInGame { get; internal set; }
    }
}
