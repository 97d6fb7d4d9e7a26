/*
 * Roster players parsed from XML, plus a small record of a player on the ice. Both types compare
 * and hash by jersey number alone. As a result, a HashSet such as Team.Players keeps only the
 * first player with a given jersey, and a later one is dropped. Parse fills the fields in place
 * and returns the same instance.
 */
using System;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.ToI.Domain
{
    /// <summary>
    /// Equality ignores Id and Team, so players from different teams who share a jersey number
    /// compare equal.
    /// </summary>
    public class Player : IEquatable<Player>
    {
        public int Id { get; internal set; }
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

        public Player(Team team)
        {
            Team = team;
        }
        
        public override bool Equals(object obj)
        {
            Player p = obj as Player;
            if (p == null) return false;
            return Equals(p);
        }
        
        public bool Equals(Player other)
        {
            return Jerseynumber.Equals(other.Jerseynumber);
        }

        public override int GetHashCode()
        {
            return Jerseynumber.GetHashCode();
        }
    }

    /// <summary>
    /// HashSet's default comparer uses this typed Equals, so a set of these records holds one entry
    /// per jersey number.
    /// </summary>
    public class PlayerOnIce : IEquatable<PlayerOnIce>
    {
        public int JerseyNo { get; set; }

        public PlayerEnums.Position? CurrentPosition { get; set; }

        public Player PlayerOrNull { get; set; }

        public bool Equals(PlayerOnIce other)
        {
            return JerseyNo.Equals(other.JerseyNo);
        }
        
        public override int GetHashCode()
        {
            return JerseyNo.GetHashCode();
        }
    }


    internal static class PlayerExtensions
    {
        public static Player Parse(this Player player, XElement node)
        {
            player.Id = node.ReadAInt("Id");
            player.Birthdate = node.ReadADate("Birthdate");
            // Birthnumber and PreferredName may be absent. PreferredName is trimmed only when
            // present.
            player.Birthnumber = node.ReadAStringNull("Birthnumber");
            player.Jerseynumber = node.ReadAInt("JerseyNumber");
            player.Lastname = node.ReadAString("Lastname");
            player.Firstname = node.ReadAString("Firstname");
            player.PreferredName = node.ReadAStringNull("PreferredName")?.Trim();
            // Position and Line are cast straight from integers, so any number is accepted, even
            // one with no named enum member. Handed falls back to None when the attribute is
            // missing.
            player.Position = (PlayerEnums.Position)node.ReadAInt("Position");
            player.Handed = node.ReadAEnumNull<PlayerEnums.Handed>("Handed") ?? PlayerEnums.Handed.None;
            player.Line = (PlayerEnums.Line)node.ReadAInt("Line");
            return player;
        }
    }
}
