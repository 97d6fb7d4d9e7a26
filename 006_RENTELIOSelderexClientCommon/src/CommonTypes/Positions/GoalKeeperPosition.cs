/*
 * Builds the goalkeeper view for a goal action. It starts from a standing, front-facing default
 * and adds the computed incoming shot angle, then lays any stored goalkeeper data over that
 * default. ToXml writes a position back as a GKPosition element, and NextStyle cycles the stance.
 */
using System;
using System.Xml.Linq;

namespace RENTELIO.Selderex.Client.Common.CommonTypes.Positions
{
	public static class GoalKeeperPositionExtension
	{
		public static GoalKeeperPosition Translate(this Statistics.SingleGame.Shots.Domain.Actions.GoalkeeperPosition x, Statistics.SingleGame.Shots.Domain.Actions.ActionGoalFor action)
		{
			// HomeSide is used for the home team and GuestSide otherwise; only Side.Left counts as
			// the left side.
			Base.Enums.TeamEnums.Side TeamSide;
			if (action.Team.IsHome)
			{
				TeamSide = action.Period.HomeSide;
			}
			else
			{
				TeamSide = action.Period.GuestSide;
			}
			GoalKeeperPosition ret = new GoalKeeperPosition(action.Position.Translate(), TeamSide == Base.Enums.TeamEnums.Side.Left);
			// With no stored data, the defaults stay: Stand, X 5, Z 0, shown and GKAngle Front.
			// Stored data replaces them, but ShotAngle always stays as computed. Angle and Style
			// are cast by numeric value.
			if (x != null)
			{
				ret.GKAngle = (GoalAngle)x.Angle;
				ret.Show = x.Show;
				ret.Style = (GKStyle)x.Style;
				ret.XPos = x.X;
				ret.ZPos = x.Z;
			}
			return ret;
		}

		internal static XElement ToXml(this GoalKeeperPosition gkp, SelectedPlayer gk)
		{
			// A null position gives a null element, which the caller must handle.
			if (gkp == null) return null;
			GoalAngle angle = gkp.GKAngle;
			return new XElement("GKPosition",
				new XAttribute("Show", (gkp.Show ? 1 : 0)),
				new XAttribute("X", Statistics.SingleGame.Shots.Domain.Actions.GoalkeeperPosition.ConvertX(gkp.XPos)),
				new XAttribute("Z", Statistics.SingleGame.Shots.Domain.Actions.GoalkeeperPosition.ConvertZ(gkp.ZPos)),
				new XAttribute("Style", gkp.Style.ToString()),
				new XAttribute("Angle", angle.ToString()));
		}
	}

	public class GoalKeeperPosition
	{
		/// <summary>
		/// should the position be shown
		/// </summary>
		public bool Show { get; set; }


		/// <summary>
		/// angle on which shot came in
		/// </summary>
		public GoalAngle ShotAngle { get; set; }

		/// <summary>
		/// angle to which GK is turned
		/// </summary>
		public GoalAngle GKAngle { get; set; }

		/// <summary>
		/// GK style
		/// </summary>
		public GKStyle Style { get; set; }

		/// <summary>
		/// position on field
		/// </summary>
		public double XPos { get; set; }
		public double ZPos { get; set; }

		/// <summary>
		/// constructor used for init
		/// </summary>
		public GoalKeeperPosition()
		{ }

		/// <summary>
		/// constructor used for calculation
		/// </summary>
		public GoalKeeperPosition(XYPosition shotFrom, bool teamOnLeftSide)
		{
			// set style and position
			this.Style = GKStyle.Stand;
			this.XPos = 5.0;
			this.ZPos = 0.0;
			this.Show = true;

			// calculate angle
			this.ShotAngle = CalculateShotAngle(shotFrom, teamOnLeftSide);
			this.GKAngle = GoalAngle.Front;
		}

		/// <summary>
		/// Measures from (60, 15) for a left-side team and from (0, 15) otherwise. Example: a
		/// left-side team shoots from (45, 5), so deltax is 15 and deltay is 10. atan(10/15) is
		/// about 33.7 degrees, which is above 30 and not on the flipped side, so the result is
		/// Left2.
		/// </summary>
		private static GoalAngle CalculateShotAngle(XYPosition shotFrom, bool teamOnLeftSide)
		{
			double deltax;
			if (teamOnLeftSide)
			{
				deltax = 60.0 - shotFrom.XPos;
			}
			else
			{
				deltax = shotFrom.XPos;
			}
			double deltay = 15.0 - shotFrom.YPos;
			bool leftSide = false;
			if (deltay < 0.0)
			{
				deltay = -deltay;
				leftSide = true;
			}
			// If deltax is 0 and deltay is above 0, the result is 90 degrees, an outer angle. If
			// both are 0 the result is NaN, both tests fail and Front is returned, which also
			// happens for a negative deltax.
			double angle = Math.Atan(deltay / deltax) * 180.0 / Math.PI;
			if (angle > 30.0)
			{
				if (leftSide)
				{
					return (teamOnLeftSide ? GoalAngle.Right2 : GoalAngle.Left2);
				}
				else
				{
					return (teamOnLeftSide ? GoalAngle.Left2 : GoalAngle.Right2);
				}
			}
			else if (angle > 15.0)
			{
				if (leftSide)
				{
					return (teamOnLeftSide ? GoalAngle.Right1 : GoalAngle.Left1);
				}
				else
				{
					return (teamOnLeftSide ? GoalAngle.Left1 : GoalAngle.Right1);
				}
			}
			return GoalAngle.Front;
		}

	}
	public static class GKStyleExtensions
	{
		/// <summary>
		/// Cycles Stand, Butterfly, OnePadLeft, OnePadRight, Laying and back to Stand. Unknown
		/// values restart at Stand.
		/// </summary>
		public static GKStyle NextStyle(this GKStyle style)
		{
			switch (style)
			{
				case GKStyle.Stand: return GKStyle.Butterfly;
				case GKStyle.Butterfly: return GKStyle.OnePadLeft;
				case GKStyle.OnePadLeft: return GKStyle.OnePadRight;
				case GKStyle.OnePadRight: return GKStyle.Laying;
				case GKStyle.Laying: return GKStyle.Stand;
				default: return GKStyle.Stand;
			}
		}
	}
}
