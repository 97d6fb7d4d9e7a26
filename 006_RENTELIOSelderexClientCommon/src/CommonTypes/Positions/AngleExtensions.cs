/*
 * Moves and mirrors goalkeeper angles across five positions, from Left2 through Left1, Front and
 * Right1 to Right2, with the outermost positions acting as stops.
 */
namespace RENTELIO.Selderex.Client.Common.CommonTypes.Positions
{
	public static class AngleExtensions
	{
		/// <summary>
		/// Without mirroring, clockwise moves toward Right2; with mirroring, clockwise moves toward
		/// Left2. Stepping past an end returns that end, so Right2 clockwise unmirrored stays
		/// Right2. Front clockwise gives Right1 unmirrored and Left1 mirrored. Unknown values reset
		/// to Front.
		/// </summary>
		public static GoalAngle NextAngle(this GoalAngle angle, bool IsMirrored, bool cw)
		{
			switch (angle)
			{
				case GoalAngle.Left2:
					if (IsMirrored)
						return cw ? GoalAngle.Left2 : GoalAngle.Left1;
					return cw ? GoalAngle.Left1 : GoalAngle.Left2;
				case GoalAngle.Left1:
					if (IsMirrored)
						return cw ? GoalAngle.Left2 : GoalAngle.Front;
					return cw ? GoalAngle.Front : GoalAngle.Left2;
				case GoalAngle.Front:
					if (IsMirrored)
						return cw ? GoalAngle.Left1 : GoalAngle.Right1;
					return cw ? GoalAngle.Right1 : GoalAngle.Left1;
				case GoalAngle.Right1:
					if (IsMirrored)
						return cw ? GoalAngle.Front : GoalAngle.Right2;
					return cw ? GoalAngle.Right2 : GoalAngle.Front;
				case GoalAngle.Right2:
					if (IsMirrored)
						return cw ? GoalAngle.Right1 : GoalAngle.Right2;
					return cw ? GoalAngle.Right2 : GoalAngle.Right1;
				default:
					return GoalAngle.Front;
			}
		}
		public static GoalAngle Mirror(this GoalAngle angle)
		{
			switch (angle)
			{
				case GoalAngle.Right1: return GoalAngle.Left1;
				case GoalAngle.Right2: return GoalAngle.Left2;
				case GoalAngle.Left1: return GoalAngle.Right1;
				case GoalAngle.Left2: return GoalAngle.Right2;
				case GoalAngle.Front: return GoalAngle.Front;
				default: return GoalAngle.Front;		
			}
		}
	}
}
