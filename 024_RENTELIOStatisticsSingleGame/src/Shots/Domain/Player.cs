using System;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;


namespace RENTELIO.Statistics.SingleGame.Shots.Domain
{
	/// <summary>
	/// Player domain object.
	/// </summary>
	public class Player : IEquatable<Player>
	{
		/// <summary>
		/// Player ID
		/// </summary>
		public int Id { get; internal set; }


		/// <summary>
		/// Get the player's team
		/// </summary>
		public Team Team { get; private set; }


		/// <summary>
		/// Radix Birthdate
		/// </summary>
		public DateTime Birthdate { get; internal set; }


		/// <summary>
		/// Radix birthnumber
		/// </summary>
		public string Birthnumber { get; internal set; }


		/// <summary>
		/// Registered jesey number
		/// </summary>
		public int Jerseynumber { get; internal set; }


		/// <summary>
		/// Players lastname
		/// </summary>
		public string Lastname { get; set; }


		/// <summary>
		/// Players firstname
		/// </summary>
		public string Firstname { get; internal set; }


		/// <summary>
		/// Player preferred name
		/// </summary>
		public string PreferredName { get; internal set; }


		/// <summary>
		/// Player position
		/// </summary>
		public PlayerEnums.Position Position { get; internal set; }


		/// <summary>
		/// Used hand
		/// </summary>
		public PlayerEnums.Handed Handed { get; internal set; }


		/// <summary>
		/// Line he plays on
		/// </summary>
		public PlayerEnums.Line Line { get; internal set; }


		/// <summary>
		/// Create a new player instance based on team
		/// </summary>
		/// <param name="team">Team assigned to player</param>
		public Player(Team team)
		{
			Team = team;
		}


		/// <summary>
		/// Check for equality
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool Equals(Player other)
		{
			// Two players are equal when their jersey numbers match, whatever their Id or name.
			return Jerseynumber.Equals(other.Jerseynumber);
		}


		/// <summary>
		/// Jersey is valid player hashcode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// This has to match Equals, so a team's HashSet of players keeps only one player per
			// jersey number.
			return Jerseynumber.GetHashCode();
		}
	}


	/// <summary>
	/// Extension to parse an XARowMessage into a Player object
	/// </summary>
	internal static class PlayerExtensions
	{
		/// <summary>
		/// Extension to parse an XARowMessage into a Player object
		/// </summary>
		/// <param name="player"></param>
		/// <param name="node"></param>
		/// <returns></returns>
		public static Player Parse(this Player player, XElement node)
		{
			player.Id = node.ReadAInt("Id");
			player.Birthdate = node.ReadADate("Birthdate");
			player.Birthnumber = node.ReadAStringNull("Birthnumber");
			player.Jerseynumber = node.ReadAInt("JerseyNumber");
			player.Lastname = node.ReadAString("Lastname");
			player.Firstname = node.ReadAString("Firstname");
			// Trimmed when present; a missing attribute leaves it null.
			player.PreferredName = node.ReadAStringNull("PreferredName")?.Trim();
			player.Position = node.ReadAEnum<PlayerEnums.Position>("Position");
			// Left is used when the Handed attribute is missing.
			player.Handed = node.ReadAEnumNull<PlayerEnums.Handed>("Handed") ?? PlayerEnums.Handed.L;
			// Position and Line are read with ReadAEnum and Handed with ReadAEnumNull, so Handed
			// is the only one of the three given a default.
			player.Line = node.ReadAEnum<PlayerEnums.Line>("Line");
			return player;
		}
	}
}
