using System;
using Types = RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Selderex.Client.Common.CommonTypes.Positions
{
	public static class XYPositionExtension
	{
		public static XYPosition Translate(this Statistics.SingleGame.Shots.Domain.Actions.Position pos)
		{
			if (pos == null) return null;
			return new XYPosition()
			{
				XPos = pos.X,
				YPos = pos.Y
			};
		}

		/// <summary>
		/// Maps the 60x30 store space to pixels. For example, x 30 on a 600 wide canvas becomes
		/// 300.
		/// </summary>
		public static XYPosition ConvertToDrawingPos(this XYPosition pos, double currWidth, double currHeight)
		{
			if (pos == null) return null;
			return new XYPosition
			{
				XPos = pos.XPos / 60D * currWidth,
				YPos = pos.YPos / 30D * currHeight
			};
		}
		/// <summary>
		/// This is the inverse of ConvertToDrawingPos. A zero width or height gives infinity or
		/// NaN.
		/// </summary>
		public static XYPosition ConvertToPositionStore(this XYPosition pos, double currWidth, double currHeight)
		{
			if (pos == null) return null;
			return new XYPosition
			{
				XPos = pos.XPos / currWidth * 60D,
				YPos = pos.YPos / currHeight * 30D
			};
		}

		public static XYCoordinates GetStartEndCoordinates(this Base.Enums.GameEnums.Zone zone, double rinkWidth, double rinkHeight)
		{
			// The blue line sits at 0.359375 of the width, truncated to an int. For example, a
			// width of 1024 gives 368 and puts red at 656.
			var blue = (int)(0.359375D * (double)rinkWidth);
			var red = (int)(rinkWidth - 0.359375D * rinkWidth);
			if (zone == Base.Enums.GameEnums.Zone.Left)
			{
				return new XYCoordinates
				{
					Start = new XYPosition { XPos = 0D, YPos = 0D },
					End = new XYPosition { XPos = (double)blue, YPos = rinkHeight }
				};
			}
			if (zone == Base.Enums.GameEnums.Zone.Neutral)
			{
				return new XYCoordinates
				{
					Start = new XYPosition { XPos = (double)blue, YPos = 0D },
					End = new XYPosition { XPos = (double)red, YPos = rinkHeight }
				};
			}
			if (zone == Base.Enums.GameEnums.Zone.Right)
			{
				return new XYCoordinates
				{
					Start = new XYPosition { XPos = (double)red, YPos = 0D },
					End = new XYPosition { XPos = rinkWidth, YPos = rinkHeight }
				};
			}
			throw new NotImplementedException("GameEnums.Zone");
		}

		/// <summary>
		/// This uses a different ratio, 0.35546875, than GetStartEndCoordinates, so zone boundaries
		/// for hit testing and drawing differ slightly. For example, a width of 1024 gives blue at
		/// 364 and red at 660. X values exactly on blue fall in Left.
		/// </summary>
		public static Base.Enums.GameEnums.Zone GetZone(XYPosition pos, double rinkWidth, double rinkHeight)
		{
			var blue = (int)(0.35546875D * rinkWidth);
			var red = (int)(rinkWidth - blue);
			if (pos.XPos <= blue) { return Base.Enums.GameEnums.Zone.Left; }
			else if (pos.XPos >= blue && pos.XPos <= red) { return Base.Enums.GameEnums.Zone.Neutral; }
			else { return Base.Enums.GameEnums.Zone.Right; }
		}

		public static XYPosition GetCenter(this XYCoordinates coordinates)
		{
			return new XYPosition
			{
				XPos = (coordinates.End.XPos + coordinates.Start.XPos) / 2D,
				YPos = (coordinates.End.YPos + coordinates.Start.YPos) / 2D
			};
		}
	}


	/// <summary>
	/// X, Y Position relative to the Rect.
	/// In shot drawing the values range from 0..60 for the x and 0..30 for the Y
	/// </summary>
	public class XYPosition
	{
		public double XPos { get; set; }
		public double YPos { get; set; }
	}

	public class XYCoordinates
	{
		public XYPosition Start { get; set; }
		public XYPosition End { get; set; }
	}
}
