/*
 * Represents a rostered player of one team and fills it from XML attributes. Equality and hashing
 * use only the jersey number and ignore Id, names and team. A HashSet of players, such as a team's
 * roster, therefore keeps at most one player per jersey number.
 */
using System;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain
{
    public class Player : IEquatable<Player>
    {

        /// <summary>
        /// Die syncronisierte Spieler-Nummer 
        /// </summary>
        public int Id { get; internal set; }

        #region constructor
        public Player(Team team)
        {
            Team = team;
        }
        #endregion

        #region Property
        public Team Team { get; private set; }

        public DateTime Birthdate { get; internal set; }

        public string Birthnumber { get; internal set; }

        public int Jerseynumber { get; internal set; }

        public string Lastname { get; set; }

        public string Firstname { get; internal set; }

        public string PreferredName { get; internal set; }

        public PlayerEnums.Position Position { get; internal set; }

        public PlayerEnums.Handed Handed { get; internal set; }

        public PlayerEnums.Line Line { get; internal set; }
        #endregion


        #region Equals
        /// <summary>
        /// Compares jersey numbers only, so two players with different Id values but the same
        /// number are equal.
        /// </summary>
        public bool Equals(Player other)
        {
            return Jerseynumber.Equals(other.Jerseynumber);
        }
        #endregion

        #region GetHashCode
        /// <summary>
        /// Must stay consistent with Equals: hashing the jersey number alone keeps equal players in
        /// the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return Jerseynumber.GetHashCode();
        }
        #endregion

    } //Player


    static class PlayerExtensions
    {
        /// <summary>
        /// A missing Handed attribute defaults to PlayerEnums.Handed.L. PreferredName is trimmed
        /// when present and stays null when absent.
        /// </summary>
        public static Player Parse(this Player player, XElement node)
        {
            player.Id=node.ReadAInt("Id");
            player.Birthdate = node.ReadADate("Birthdate");
            player.Birthnumber=node.ReadAStringNull("Birthnumber");
            player.Jerseynumber=node.ReadAInt("JerseyNumber");
            player.Lastname=node.ReadAString("Lastname");
            player.Firstname=node.ReadAString("Firstname");
            player.PreferredName=node.ReadAStringNull("PreferredName")?.Trim();
            player.Position=node.ReadAEnum<PlayerEnums.Position>("Position");
            player.Handed=node.ReadAEnumNull<PlayerEnums.Handed>("Handed") ?? PlayerEnums.Handed.L;
            player.Line=node.ReadAEnum<PlayerEnums.Line>("Line");

            return player;
        }
    }
}
