/*
 * Copies a statistics draw event into the client's DrawEvent shape. Team and both positions go
 * through their own Translate extensions, and DrawingText becomes Text.
 */
namespace RENTELIO.Selderex.Client.Common.CommonTypes.Positions
{
	using Types = RENTELIO.Selderex.Client.Common.CommonTypes;

	public static class DrawEventExtensions
	{
		/// <summary>
		/// Values are copied straight across. Null handling of Team, Position and PassPosition is
		/// left to those Translate calls.
		/// </summary>
		public static Types.Positions.DrawEvent Translate(this Statistics.SingleGame.Shots.Display.DrawEvent x)
		{
			return new Types.Positions.DrawEvent()
			{
				ActionType = x.ActionType,
				PeriodNumber = x.PeriodNumber,
				Team = x.Team.Translate(),
				Text = x.DrawingText,
				Position = x.Position.Translate(),
				PassPosition= x.PassPosition.Translate(),
				EventID= x.EventId

			};
		}
	}

	public class DrawEvent
	{
		public RENTELIO.Base.Enums.GameEnums.ActionType ActionType { get; internal set; }
		public int EventID { get; set; }
		public int PeriodNumber { get; internal set; }
		public Types.Team Team { get; internal set; }
		public string Text { get; internal set; }
		public Types.Positions.XYPosition Position { get; internal set; }
		public Types.Positions.XYPosition PassPosition { get; internal set; }
	}
}
