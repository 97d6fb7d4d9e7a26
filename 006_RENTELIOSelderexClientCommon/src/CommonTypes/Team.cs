/*
 * Maps team records from the game, faceoff, shots and time-on-ice domains onto one client Team
 * through a shared SetData. The class also derives home/guest flags and a shortened display name.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Common.CommonTypes
{
	public static class TeamExtensions
	{
		/// <summary>
		/// Returns the same instance it was given, so the Translate methods can create and fill a
		/// team in one expression. JerseyColor is not set here.
		/// </summary>
		public static T SetData<T>(this T res, Statistics.SingleGame.Common.Domain.TeamBase x) where T : Team
		{
			res.Id = x.Id;
			res.Name = x.Name;
			res.ShortName = x.Shortname;
			res.Type = x.TeamType;
			res.ClubId = x.ClubId;
			return res;
		}
		public static Team Translate(this Statistics.SingleGame.Game.Domain.Team x)
		{
			// Of the Translate overloads, only this one returns null for null input.
			if (x == null) return null;
			return new Team().SetData(x);
		}
		public static Team Translate(this Statistics.SingleGame.FaceOff.Domain.Team x)
		{
			return new Team().SetData(x);
		}
		public static Team Translate(this Statistics.SingleGame.Shots.Domain.Team x)
		{
			return new Team().SetData(x);
		}
		public static Team Translate(this Statistics.SingleGame.ToI.Domain.Team x)
		{
			return new Team().SetData(x);
		}
	}

	public class Team
	{
		// Properties
		public int Id { get; internal set; }
		public int? ClubId { get; set; }
		public string JerseyColor { get; internal set; }
		public string Name { get; set; }
		public string ShortName { get; internal set; }
		public GameEnums.HomeGuest Type { get; internal set; }
		public bool IsHome { get { return this.Type == GameEnums.HomeGuest.Home; } }
		public bool IsGuest { get { return this.Type == GameEnums.HomeGuest.Guest; } }
		/// <summary>
		/// Name must be non-null. A 20-character name gives its first 18 characters plus "...", 21
		/// characters in all; 18 characters or fewer are returned unchanged.
		/// </summary>
		public string DisplayNameMaxLength
		{
			get
			{
				int a = 18;
				if (this.Name.Length > a)
				{
					return string.Format("{0}...", this.Name.Substring(0, a));
				}
				else
				{
					return this.Name;
				}
			}
		}
	}
}
