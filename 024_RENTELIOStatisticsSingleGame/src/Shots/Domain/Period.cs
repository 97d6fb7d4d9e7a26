using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;


namespace RENTELIO.Statistics.SingleGame.Shots.Domain
{
	/// <summary>
	/// Period domain class
	/// 
	/// </summary>
	public class Period : PeriodBase
	{
		internal override GameSetupBase GetGameSetup() { return Game.Setup; }

		/// <summary>
		/// Game parent object
		/// </summary>
		internal Game Game { get; set; }


		/// <summary>
		/// This period can be played with reversed sides
		/// in both periods - hence we store the sides for this period
		/// here in the period
		/// </summary>
		public TeamEnums.Side HomeSide { get; internal set; }


		/// <summary>
		/// This period can be played with reversed sides
		/// in both periods - hence we store the sides for this period
		/// here in the period
		/// </summary>
		public TeamEnums.Side GuestSide { get; internal set; }


		/// <summary>
		/// Set how this period was set side side on
		/// </summary>
		public TeamEnums.SideOrigin SideOrigin { get; internal set; }


		/// <summary>
		/// Period construct only from game construct
		/// Period object are stored for each build-in period
		/// in the game.
		/// </summary>
		/// <param name="game"></param>
		/// <param name="number"></param>
		public Period(Game game, int number)
		{
			Game = game;
			Number = number;
		}

		/// <summary>
		/// Return fullname of period
		/// </summary>
		public string DisplayName
		{
			get { return FullName; }
		}


		/// <summary>
		/// Do actions exist in this period
		/// </summary>
		public bool HasActions
		{
			get
			{
				// Only ActionsFor is searched; a period counts as having actions if either team
				// has one whose PeriodNumber matches this period's Number.
				return Game.HomeTeam.ActionsFor.Any(x => x.PeriodNumber == Number) ||
								 Game.GuestTeam.ActionsFor.Any(x => x.PeriodNumber == Number);
			}
		}
	}


	/// <summary>
	/// Period object list
	/// </summary>
	public class PeriodList : System.Collections.Generic.HashSet<Period>
	{
	} // class PeriodList


	/// <summary>
	/// Extension to parse period from XARowMessage
	/// </summary>
	public static class PeriodExtension
	{
		/// <summary>
		/// Extension to parse XARowMessage
		/// </summary>
		/// <param name="period"></param>
		/// <param name="node"></param>
		/// <returns></returns>
		public static Period Parse(this Period period, XElement node)
		{
			// Every value is read from an attribute of the node; sides are stored per period
			// because they can change from one period to the next.
			period.Type = node.ReadAEnum<GameEnums.PeriodType>("PeriodType");
			period.HomeSide = node.ReadAEnum<TeamEnums.Side>("Home");
			period.GuestSide = node.ReadAEnum<TeamEnums.Side>("Guest");
			period.SideOrigin = node.ReadAEnum<TeamEnums.SideOrigin>("Origin");
			return period;
		}
	}
}
