using System.ComponentModel;

using DevExpress.XtraReports;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.Shots;

/// <summary>
/// Report of a game from the perspective of the goalie, displaying an image of the goal.
/// </summary>
/// <seealso cref="DevExpress.XtraReports.UI.XtraReport"/>
public class GoalieImage : ImageReportBase
{
	/// <summary>
	/// These are looked up by name in InitializeComponent, so they must match the names in the
	/// layout.
	/// </summary>
	private TopMarginBand TopMargin;
	private BottomMarginBand BottomMargin;
	private DetailBand Detail;
	private XRPictureBox imgGoal;
	private Parameter imgUri;

	/// <summary>
	/// Initializes a new instance of the <see cref="GoalieImage"/> class.
	/// </summary>
	public GoalieImage()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Handles the <see cref="XRControl.BeforePrint"/> event of the <see cref="imgGoal"/> control.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The event argument that contains the event data.</param>
	private void imgGoal_BeforePrint(object sender, CancelEventArgs e)
	{
		// Get the image URI and add it to the tag for later processing.
		string? uri = Parameters[0]?.Value as string;

		// Hide the images if the URI is missing or blank.
		if (string.IsNullOrEmpty(uri) || uri == null)
		{
			// Parameters[0] is read by position, so the URI parameter must come first. A missing
			// or non-string value hides the picture, but a whitespace-only string is not empty and
			// still reaches SetImage.
			imgGoal.Visible = false;
		}
		else
		{
			// Show the image and attempt to load the URI.
			imgGoal.Visible = true;
			// SetImage is given only the control, so the URI travels in Tag and must be set before
			// the call.
			imgGoal.Tag = uri;
			SetImage(imgGoal);
		}
	}

	#region Auto-Generated Initialize Component Method

	/// <summary>
	/// Initializes the component for the <see cref="GoalieImage"/>.
	/// </summary>
	private void InitializeComponent()
	{
		// Context
		ReportInitializer reportInitializer = new ReportInitializer(this, "RENTELIO.Reports.Game.Shots.GoalieImage.vsrepx");

		// Main Elements
		this.TopMargin = reportInitializer.GetControl<TopMarginBand>("TopMargin");
		this.BottomMargin = reportInitializer.GetControl<BottomMarginBand>("BottomMargin");
		this.Detail = reportInitializer.GetControl<DetailBand>("Detail");
		this.imgGoal = reportInitializer.GetControl<XRPictureBox>("imgGoal");

		// Parameters
		this.imgUri = reportInitializer.GetParameter("imgUri");
	}
	#endregion
}
