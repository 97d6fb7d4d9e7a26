using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup.Periods;


namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Setup
{
	/// <summary>
	/// The setup domain class
	/// </summary>
	public class Setup : GameSetupBase
	{
		/// <summary>
		/// Game time options
		/// </summary>
		public TimeOnIce TimeOnIce { get; internal set; }


		/// <summary>
		/// Game allowed action types
		/// </summary>
		public ActionTypes ActionTypes { get; internal set; }


		/// <summary>
		/// Game allowed causing situations for actions setup
		/// </summary>
		public CausingSituations CausingSituations { get; internal set; }


		/// <summary>
		/// Gamse allowed goalshottype setup
		/// </summary>
		public GoalShotTypes GoalShotTypes { get; internal set; }


		/// <summary>
		/// Game goalkeeper positions settings
		/// </summary>
		public GoalKeeperPositions GoalKeeperPositions { get; internal set; }


		/// <summary>
		/// Game pass options settings
		/// </summary>
		public Passes Passes { get; internal set; }


		/// <summary>
		/// Game created report setup
		/// </summary>
		public new GameReports GameReports { get; internal set; }


		/// <summary>
		/// Setup constructor
		/// </summary>
		public Setup()
		{
			ActionTypes = new ActionTypes();
			CausingSituations = new CausingSituations();
			GoalShotTypes = new GoalShotTypes();
			GoalKeeperPositions = new GoalKeeperPositions();
			Passes = new Passes();
			TimeOnIce = new TimeOnIce();
			// Every sub-setup is created here so that Parse can fill them in place and none of
			// them is null.
			GameReports = new GameReports();
		}
	}


	/// <summary>
	/// Setup domaine class XARowMessages extensions
	/// </summary>
	public static class SetupExtension
	{
		/// <summary>
		/// Parse extension
		/// </summary>
		/// <param name="setup"></param>
		/// <param name="node"></param>
		/// <returns></returns>
		public static Setup Parse(this Setup setup, XElement node)
		{
			if (node == null)
			{
				// Fails at once when the whole Setup node is absent instead of reading the parts
				// one by one.
				throw new ValidationException("Missing Setup node");
			}

			// The other parts are passed straight to their Parse methods even when missing, so
			// each Parse gets node.Element's null for an absent child.
			setup.Periods.Parse(node.Element("Periods"));
			setup.Roster.Parse(node.Element("Roster"));
			setup.ActionTypes.Parse(node.Element("ActionTypes"));
			setup.CausingSituations.Parse(node.Element("CausingSituations"));
			setup.GoalShotTypes.Parse(node.Element("GoalShotTypes"));
			setup.GoalKeeperPositions.Parse(node.Element("GKPositions"));
			setup.Passes.Parse(node.Element("Passes"));
			setup.TimeOnIce.Parse(node.Element("ToI"));

			var rep = node.Element("ReportSetup");
			// ReportSetup may be left out; GameReports then keeps the object made in the
			// constructor.
			if (rep != null)
			{
				setup.GameReports.Parse(rep);
			}

			return setup;
		}
	} // class SetupExtension
}
