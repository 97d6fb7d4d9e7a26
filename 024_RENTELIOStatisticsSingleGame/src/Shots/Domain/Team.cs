using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Display;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Helpers.Team;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;


namespace RENTELIO.Statistics.SingleGame.Shots.Domain
{
	/// <summary>
	/// Team domain class
	/// </summary>
	public class Team : TeamBase
	{
		/// <summary>
		/// Game reference object
		/// </summary>
		internal Game Game { get; private set; }


		/// <summary>
		/// Team players
		/// </summary>
		public HashSet<Player> Players { get; private set; }


		/// <summary>
		/// Get opponent team object
		/// </summary>
		public Team Opponent { get; set; }


		/// <summary>
		/// All team's own actions
		/// </summary>
		internal HashSet<ActionBase> ActionsFor { get; private set; }


		/// <summary>
		/// Actions where others scored against the team
		/// </summary>
		internal HashSet<ActionBase> ActionsAgainst { get; private set; }


		/// <summary>
		/// Get all team's own actions that are scored or missed game winning shots
		/// </summary>
		internal List<ActionBase> GWSFor => ActionsFor.Where(x => x.IsScoredGWS || x.IsMissedGWS).ToList();


		/// <summary>
		/// Get all team's own actions that are scored game winning shots
		/// </summary>
		internal List<ActionBase> GWSScoredFor => ActionsFor.Where(x => x.IsScoredGWS).ToList();


		/// <summary>
		/// Get all team's own actions that are missed game winning shots
		/// </summary>
		internal List<ActionBase> GWSMissedFor => ActionsFor.Where(x => x.IsMissedGWS).ToList();


		/// <summary>
		/// Find one item in all actions by this events' ID number
		/// </summary>
		/// <param name="eventid"></param>
		/// <returns></returns>
		internal ActionBase GetActionById(int eventid)
		{
			// SingleOrDefault throws when two actions share an EventId, so event ids must be
			// unique within a team.
			var action = ActionsFor.SingleOrDefault(x => x.EventId == eventid);
			if (action != null)
			{
				return action;
			}
			return null;
		}

		/// <summary>
		/// Team helper - performs complex operations on Team object
		/// </summary>
		public Helper Helper { get; private set; }


		/// <summary>
		/// Team constructor
		/// </summary>
		/// <param name="game"></param>
		/// <param name="teamtype"></param>
		public Team(Game game, GameEnums.HomeGuest teamtype)
			: base(teamtype)
		{
			Game = game;
			Players = new HashSet<Player>();
			ActionsFor = new HashSet<ActionBase>();
			ActionsAgainst = new HashSet<ActionBase>();
			Helper = new Helper(this);
		}


		/// <summary>
		/// Create display objects of istelf
		/// </summary>
		internal void CreateDisplayEvents(DisplayEventList list)
		{
			foreach (var action in ActionsFor)
			{
				list.Add(new DisplayEventAction(action));
			}
		}


		/// <summary>
		/// Create draw objects of istelf
		/// </summary>
		internal void CreateDrawEvents(DrawEventList list, bool mirrortext)
		{
			// Actions marked IsActionAgainst are left out of the draw list but still appear in the
			// display list.
			foreach (var action in ActionsFor.Where(x => !x.IsActionAgainst))
			{
				list.Add(new DrawEventAction(action, mirrortext));
			}
		}


		/// <summary>
		/// Apply game statistics into team actions
		/// </summary>
		internal void ApplyStatistics(Statistics.Team teamstat)
		{
			foreach (var action in ActionsFor)
			{
				action.CalculateStatistics(teamstat);
			}

			// Statistics are applied to the actions against the team as well as its own actions.
			foreach (var action in ActionsAgainst)
			{
				action.CalculateStatistics(teamstat);
			}
		}
	}


	/// <summary>
	/// Team XARowMessage extension
	/// </summary>
	public static class TeamExtensions
	{
		/// <summary>
		/// Team XARowMessage extension
		/// </summary>
		/// <param name="t"></param>
		/// <param name="node"></param>
		/// <returns></returns>
		public static Team Parse(this Team t, XElement node)
		{
			t.Id = node.ReadAInt("Id");
			t.Name = node.ReadAString("Name");
			t.Shortname = node.ReadAString("Shortname");
			t.ClubId = node.ReadAIntNull("ClubId");
			// Players with the same jersey number count as equal, so only the first of them is
			// kept in the set.
			node.Element("Players").Elements("Player").Select(x => new Player(t).Parse(x)).ToList().ForEach(x => t.Players.Add(x));
			return t;
		}
	}
}
